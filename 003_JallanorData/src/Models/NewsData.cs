/*
 * Game and user ids, a first name, and team and crowd scores for both teams, each score stored as
 * long.
 */
namespace Jallanor.Data.Models
{
    public class NewsData
    {
        public int GameId { get; set; }
        public int UserId { get; set; }
        public string FirstName { get; set; }
        public long TeamAScore { get; set; }
        public long TeamBScore { get; set; }
        public long TeamACrowdScore { get; set; }
        public long TeamBCrowdScore { get; set; }
    }
}
