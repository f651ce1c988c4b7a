/*
 * Profile statistics for a user: prediction count, win percent and per-league statistics, plus an
 * avatar derived from the account source rather than stored.
 */
using System.Collections.Generic;

namespace Jallanor.Data.Models.V2
{
    public class UserProfile
    {
        public int Id { get; set; }

        public string Username { get; set; }

        /// <summary>
        /// Kept nullable; an unset source reads as Password.
        /// </summary>
        private AccountSource? _source;
        public AccountSource Source
        {
            get
            {
                if (!_source.HasValue)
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

        /// <summary>
        /// Computed on every read: with Source Facebook and SourceId "42" it yields the large Graph
        /// picture URL for 42; with Source Password or unset it yields an empty string.
        /// </summary>
        public string Avatar
        {
            get
            {
                // Only a Facebook account has a Facebook picture.
                if (_source == AccountSource.Facebook)
                {
                    return $"https://graph.facebook.com/{SourceId}/picture?type=large";
                }
                else
                {
                    return string.Empty;
                }
            }
            // Any assigned value is discarded; change Source or SourceId to change what the getter
            // returns.
            set
            {
                // Do nothing
            }
        }

        public int PredictionCount { get; set; }

        public double WinPercent { get; set; }

        public bool WinPercentIncreased { get; set; }

        public IEnumerable<LeagueStatistics> LeagueStatistics { get; set; }
    }
}
