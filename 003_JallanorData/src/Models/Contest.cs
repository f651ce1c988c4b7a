/*
 * Contest carries a contest's schedule, artwork and text, and DetailedContest adds the current
 * user's prediction count, rank and points. Extra settings travel as a JSON string in Metadata and
 * are read on demand.
 */
using Newtonsoft.Json.Linq;
using System;

namespace Jallanor.Data.Models
{
    public class Contest
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string BackgroundImageUrl { get; set; }

        public DateTime StartDateTime { get; set; }

        public DateTime EndDateTime { get; set; }

        public string FooterText { get; set; }

        public string HowToPlay { get; set; }

        public DateTime ExpirationDateTime { get; set; }

        public string ContestLogo { get; set; }

        public string Metadata { get; set; }

        /// <summary>
        /// Parses Metadata afresh on each call: null or empty gives null, {"PromoText":"Win"} gives
        /// "Win", and {} gives null. Text that is not a JSON object makes JObject.Parse throw, and
        /// the key match is case-sensitive.
        /// </summary>
        public string GetPromoText()
        {
            string result = null;

            if (!string.IsNullOrEmpty(Metadata))
            {
                var metadataObject = JObject.Parse(Metadata);

                if (metadataObject.ContainsKey("PromoText"))
                {
                    result = (string)metadataObject["PromoText"];
                }
            }

            return result;
        }
    }

    public class DetailedContest : Contest
    {
        public int UserPredictionCount { get; set; }

        public int GameCount { get; set; }

        public int UserRank { get; set; }

        public int UserPoints { get; set; }
    }
}
