namespace Jallanor.Data
{
    /// <summary>
    /// Codes carried by JallanorApiException for errors that come with their own message, from the
    /// server or from the client's own checks before a request.
    /// </summary>
    public enum ApiError
    {
        NoNetwork = 1,
        RequestPasswordReset,
        RequestNewPasswordReset,
        Prediction
    }
}
