namespace Jallanor.Data
{
    /// <summary>
    /// Codes carried by JallanorApiException for errors whose message comes from the server.
    /// </summary>
    public enum ApiError
    {
        NoNetwork = 1,
        RequestPasswordReset,
        RequestNewPasswordReset,
        Prediction
    }
}
