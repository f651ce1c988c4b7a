/*
 * An access token with its refresh token, expiry, account source and a message; an unset Source
 * reads Password, the enum's zero value.
 */
using System;

namespace Jallanor.Data.Models.V2
{
    public class AccessTokenResult
    {
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public DateTime ExpiresOn { get; set; }
        public AccountSource Source { get; set; }
        public string Message { get; set; }
    }

    public enum AccountSource
    {
        Password,
        Facebook
    }
}
