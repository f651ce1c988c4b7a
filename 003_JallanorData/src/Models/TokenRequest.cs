/*
 * Fields for an access token request: GrantType, credentials or a Token, and the registration
 * source (Mobile, Web or Widget) with its id.
 */
namespace Jallanor.Data.Models
{
    public class TokenRequest
    {
        public string GrantType { get; set; }

        public string Email { get; set; }

        public string Password { get; set; }

        public string Token { get; set; }

        public RegistrationSource RegistrationSource { get; set; }

        public string RegistrationSourceId { get; set; }
    }

    public enum RegistrationSource
    {
        Mobile,
        Web,
        Widget
    }
}
