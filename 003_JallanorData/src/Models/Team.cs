/*
 * A team with its league and home venue, referenced both by id strings and as objects; Alias is
 * shortened on read.
 */
using System;

namespace Jallanor.Data.Models
{
    public class Team
    {
        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// The setter turns null into an empty string, so the getter never sees null; the full
        /// value stays stored, and "ABCDE" reads "ABC", "NY" reads "NY", null reads "".
        /// </summary>
        public string Alias
        {
            get
            {
                return _alias.Substring(0, Math.Min(3, _alias.Length)); // Take first three letters, or entire string if it's less than three
            }
            set
            {
                _alias = value ?? String.Empty;
            }
        }

        private string _alias = String.Empty;

        public string ShortName { get; set; }
        public string LeagueId { get; set; }
        public League League { get; set; }

        public string VenueId { get; set; }
        public Venue Venue { get; set; }
    }
}
