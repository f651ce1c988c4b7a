/*
 * Per-league win percentages for spread, OU and underdog picks, each paired with a flag for
 * whether it increased.
 */
namespace Jallanor.Data.Models.V2
{
    public class LeagueStatistics
    {
        public string LeagueName { get; set; }

        public float SpreadWinPercent { get; set; }

        public bool SpreadWinPercentIncreased { get; set; }

        public float OUWinPercent { get; set; }

        public bool OUWinPercentIncreased { get; set; }

        public float UnderdogWinPercent { get; set; }

        public bool UnderdogWinPercentIncreased { get; set; }
    }
}
