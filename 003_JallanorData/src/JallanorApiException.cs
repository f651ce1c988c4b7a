using System;

namespace Jallanor.Data
{
    /// <summary>
    /// All exceptions thrown by the SDK inherit from this base exception class
    /// </summary>
    public class JallanorApiException : Exception
    {
        public const string DefaultErrorMessage = "An error occured. Please contact helpdesk@scoreapp.example if this persists";
        public const string HttpRequest = "An error occured with the HTTP request.";
        public const string Deserialization = "An error occured deserializing the HTTP response.";

        /// <summary>
        /// Values for the (code, message) constructor; none equals the -1 that Init sets.
        /// </summary>
        public static class ErrorCodes
        {
            public const int CustomDefaultError = 0;
            public const int LoginInvalidEmailPassword = 1;
            public const int ResetInvalidEmail = 2;
            public const int ResetInvalidDetails = 3;
        }

        /// <summary>
        /// Init sets this to -1 in every constructor except (code, message), which keeps the code
        /// it is given, including 0.
        /// </summary>
        public int Code { get; private set; }

        public JallanorApiException() : base(DefaultErrorMessage)
        {
            Init();
        }

        public JallanorApiException(string message) : base(message)
        {
            Init();
        }

        public JallanorApiException(string message, Exception innerException) : base(message, innerException)
        {
            Init();
        }

        /// <summary>
        /// Skips Init, so Code is exactly the value passed.
        /// </summary>
        public JallanorApiException(int code, string message) : base(message)
        {
            Code = code;
        }

        public JallanorApiException(Exception innerException) : base(DefaultErrorMessage, innerException)
        {
            Init();
        }

        void Init()
        {
            Code = -1;
        }
    }

    // This exception is used in place of all other exceptions thrown by HttpClient. A handler should
    // handle one exception to catch any misc. error from HttpClient
    public class JallanorApiHttpException : JallanorApiException
    {
        /// <summary>
        /// Wraps any HttpClient failure so callers catch one type; Code is -1.
        /// </summary>
        public JallanorApiHttpException(Exception innerException)
            : base(HttpRequest, innerException)
        {

        }
    }

    // This exception is used in place of all other exceptions thrown by Newtonsoft. A handler should
    // handle one exception to catch any misc. error from Newtonsoft
    public class JallanorApiDeserializationException : JallanorApiException
    {
        /// <summary>
        /// Wraps any Newtonsoft failure the same way; Code is -1.
        /// </summary>
        public JallanorApiDeserializationException(Exception innerException)
            : base(Deserialization, innerException)
        {

        }
    }
}
