/*
 * Vegas line for one game with double scores, spreads and OU, and a boolean Increased flag per
 * team.
 */
namespace Jallanor.Data.Models
{
    public class VegasLine
    {
        public int Id { get; set; }

        public int GameId { get; set; }

        public double TeamAScore { get; set; }

        public double TeamBScore { get; set; }

        public double TeamASpread { get; set; }

        public double TeamBSpread { get; set; }

        public bool TeamAIncreased { get; set; }

        public bool TeamBIncreased { get; set; }

        public double OU { get; set; }
    }
}
