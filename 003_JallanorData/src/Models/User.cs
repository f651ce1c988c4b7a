/*
 * A user with identity fields, registration time, points, accuracy and rank statistics, and
 * account source. Legacy members remain: some only raise compiler warnings, while others fail the
 * build.
 */
using System;
using Jallanor.Data.Models.V2;

namespace Jallanor.Data.Models
{
    public class User
    {
        public int UserId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// Obsolete without the error flag, so references still compile with a warning; it is a
        /// string while UserId is an int.
        /// </summary>
        [Obsolete("Use the User.UserId property.")]
        public string Id
        {
            get;
            set;
        }

        /// <summary>
        /// Error-level obsolete, so any use fails to compile; the same holds for DateRegistered and
        /// both avatar URL properties.
        /// </summary>
        [Obsolete("This property is no longer available", true)]
        public string Link { get; set; }

        public string Username { get; set; }
        public string Gender { get; set; }
        public string Email { get; set; }
        public DateTime RegisteredDateTime { get; set; }
        public int Points { get; set; }
        public int Accuracy { get; set; }
        public int Rank { get; set; }
        public int AccuracyRank { get; set; }
        public int UserCount { get; set; }
        public AccountSource Source { get; set; }
        public DateTime? EffectiveDate { get; set; }

        [Obsolete( "Use the User.RegisteredDateTime property.", true)]
        public DateTime DateRegistered { get; set; }

        [Obsolete("Use the User.Avatar property.", true)]
        public string AvatarUrl
        {
            get
            {
                return $"https://graph.facebook.com/{Id}/picture?type=large";
            }
        }

        [Obsolete("Use the User.Avatar property.", true)]
        public string AvatarUrlSquare
        {
            get
            {
                return $"https://graph.facebook.com/{Id}/picture?type=square";
            }
        }

        /// <summary>
        /// Both accessors map null to an empty string, so Avatar never returns null, even on a
        /// fresh instance.
        /// </summary>
        private string _avatar;

        public string Avatar
        {
            get
            {
                return _avatar ?? string.Empty;
            }
            set
            {
                _avatar = value ?? string.Empty;
            }
        }
    }
}
