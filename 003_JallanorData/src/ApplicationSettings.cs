/*
 * Holds app-wide constants that are read once when the class is first used: service keys for iOS
 * and Android, fixed help and scoring page addresses, and the API and blog base URLs. Changing the
 * environment after that first use has no effect.
 */
namespace Jallanor.Data
{
    public class ApplicationSettings
    {
        public static readonly string Key_Facebook = "<FACEBOOK_APP_ID>";
        public static readonly string WordPressSharedKey = "<WORDPRESS_SHARED_KEY>";

        /// <summary>
        /// The ?? fallback only applies when the variable is missing; an empty value is kept and
        /// used as the URI.
        /// </summary>
        public static readonly string Endpoint_Api = System.Environment.GetEnvironmentVariable("JALLANOR_API_URL") ?? "https://api.scoreapp.example/api/";

        public static readonly string Key_Google_Analytics_iOS = "<GOOGLE_ANALYTICS_IOS_ID>";
        public static readonly string Key_Google_Analytics_Droid = "<GOOGLE_ANALYTICS_ANDROID_ID>";

        public static readonly string Key_Mixpanel = "<MIXPANEL_TOKEN>";

        public static readonly string Key_AppCenter_iOS = "<APPCENTER_IOS_SECRET>";
        public static readonly string Key_AppCenter_Droid = "<APPCENTER_ANDROID_SECRET>";

        public static readonly string Url_Help = "https://web.scoreapp.example/mobile/help";
        public static readonly string Url_Scoring = "https://web.scoreapp.example/mobile/scoring";
        public static readonly string WordPressUrl = System.Environment.GetEnvironmentVariable("JALLANOR_BLOG_URL") ?? "https://blog.scoreapp.example/wp-api/";
    }
}
