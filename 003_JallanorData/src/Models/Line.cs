/*
 * Links a user, a game and teams by string ids, with an integer score and a win flag.
 */
namespace Jallanor.Data.Models
{
    public class Line
    {
        public string GameId { get; set; }
        public string LineTeamId { get; set; }
        public int Score { get; set; }
        public string TeamId { get; set; }
        public string UserId { get; set; }
        public bool Win { get; set; }
    }
}
