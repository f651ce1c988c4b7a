/*
 * Final outcome of one game, linked by GameId: integer scores, completion time, and the spreads
 * and OU as doubles.
 */
using System;

namespace Jallanor.Data.Models
{
    public class ContestGameResult
    {
        public int Id { get; set; }

        public int GameId { get; set; }

        public int TeamAScore { get; set; }

        public int TeamBScore { get; set; }

        public DateTime CompletedDateTime { get; set; }

        public double TeamASpread { get; set; }

        public double TeamBSpread { get; set; }

        public double OU { get; set; }
    }
}
