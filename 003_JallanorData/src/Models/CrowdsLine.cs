/*
 * Line for one game with float scores, double spreads and OU, and a boolean Increased flag per
 * team.
 */
namespace Jallanor.Data.Models
{
    public class CrowdsLine
    {
        public int Id { get; set; }

        public int GameId { get; set; }

        public float TeamAScore { get; set; }

        public float TeamBScore { get; set; }

        public double TeamASpread { get; set; }

        public double TeamBSpread { get; set; }

        public bool TeamAIncreased { get; set; }

        public bool TeamBIncreased { get; set; }

        public double OU { get; set; }


    }
}
