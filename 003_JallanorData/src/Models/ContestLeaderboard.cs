/*
 * Adds a public ContestUsers field alongside the inherited DailyPlayers field.
 */
using System.Collections.Generic;

namespace Jallanor.Data.Models
{
    public class ContestLeaderboard : Leaderboard
    {
        public IEnumerable<ContestLeaderboardUser> ContestUsers;
    }
}
