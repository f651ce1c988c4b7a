/*
 * A prize belonging to the contest named by ContestId, with the rank it corresponds to in
 * UserRank.
 */
namespace Jallanor.Data.Models
{
    public class ContestPrize
    {
        public int Id { get; set; }

        public string Title { get; set; }

        public string PrizeDescription { get; set; }

        public int UserRank { get; set; }

        public string ThumbnailImageUrl { get; set; }

        public int ContestId { get; set; }
    }
}
