/*
 * Leaderboard exposes DailyPlayers as a public field; DailyLeaderboard adds the effective date and
 * a message.
 */
using System.Collections.Generic;
using System;

namespace Jallanor.Data.Models
{
    public class Leaderboard
    {
        public IEnumerable<LeaderboardUser> DailyPlayers;
    }

    public class DailyLeaderboard : Leaderboard
    {
        public DateTime EffectiveDate { get; set; }

        public string Message { get; set; }
    }
}
