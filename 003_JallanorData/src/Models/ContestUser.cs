/*
 * Contest players and their leaderboard variants: ContestUser holds identity fields,
 * LeaderboardUser adds points and accuracy, and the daily and contest subclasses add an effective
 * date or a prize. Source falls back to Password until a value is assigned.
 */
using System;
using Jallanor.Data.Models.V2;

namespace Jallanor.Data.Models
{
    public class ContestUser
    {
        public int Id { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Username { get; set; }

        public string Gender { get; set; }

        public string Email { get; set; }

        /// <summary>
        /// Null means never assigned; the getter maps that to Password, and once a value is set it
        /// cannot return to null.
        /// </summary>
        private AccountSource? _source;
        public AccountSource Source
        {
            get
            {
                if(!_source.HasValue)
                {
                    return AccountSource.Password;
                }
                return _source.Value;
            }
            set
            {
                _source = value;
            }
        }

        public string SourceId { get; set; }

        public string Avatar { get; set; }

        /// <summary>
        /// Obsolete with the error flag set, so any reference fails to compile; it would build a
        /// Facebook Graph picture URL from SourceId.
        /// </summary>
        [Obsolete("Use the ContestUser.Avatar property.", true)]
        public string AvatarUrl
        {
            get
            {
                return $"https://graph.facebook.com/{SourceId}/picture?type=large";
            }
        }

        [Obsolete("Use the ContestUser.Avatar property.", true)]
        public string AvatarUrlSquare
        {
            get
            {
                return $"https://graph.facebook.com/{SourceId}/picture?type=square";
            }
        }

        /// <summary>
        /// Joins the names with one space: "A" and "B" give "A B", and null names interpolate as
        /// empty, so two nulls give a single space.
        /// </summary>
        public override string ToString()
        {
            return $"{FirstName} {LastName}";
        }
    }

    public class LeaderboardUser : ContestUser
    {
        public int Points { get; set; }

        public double Accuracy { get; set; }
    }

    public class DailyLeaderboardUser : LeaderboardUser
    {
        public DateTime EffectiveDate { get; set; }
    }

    public class ContestLeaderboardUser : LeaderboardUser
    {
        public ContestPrize Prize { get; set; }
    }
}
