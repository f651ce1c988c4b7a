/*
 * The current user's pick for one game: predicted scores, spreads and OU, points, a rationale, a
 * float confidence, and when it was made.
 */
using System;

namespace Jallanor.Data.Models
{
    public class ContestUserPrediction
    {
        public int Id { get; set; }

        public int GameId { get; set; }

        public int TeamAScore { get; set; }

        public int TeamBScore { get; set; }

        public double TeamASpread { get; set; }

        public double TeamBSpread { get; set; }

        public double OU { get; set; }

        public int Points { get; set; }

        public string Rationale { get; set; }

        public float Confidence { get; set; }

        public DateTime PredictedDateTime { get; set; }
    }
}
