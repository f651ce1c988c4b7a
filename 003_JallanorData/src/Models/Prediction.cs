/*
 * One user's predicted score for a game, with optional points and confidence, a rationale and a
 * link back to the game.
 */
using System;

namespace Jallanor.Data.Models
{
    public class Prediction
    {
        public int Id { get; set; }
        public int GameId { get; set; }
        public DateTime DateTime { get; set; }
        public int UserId { get; set; }
        public int TeamAScore { get; set; }
        public int TeamBScore { get; set; }
        public int? Points { get; set; }
        public float? Confidence { get; set; }
        public string Rationale { get; set; }
        public Game Game { get; set; }

        /// <summary>
        /// Copies Id, GameId, DateTime, UserId, both scores and Points into a new instance;
        /// Confidence, Rationale and Game stay null in the copy.
        /// </summary>
        public Prediction Clone()
        {
            return new Prediction
            {
                Id = Id,
                GameId = GameId,
                DateTime = DateTime,
                UserId = UserId,
                TeamAScore = TeamAScore,
                TeamBScore = TeamBScore,
                Points = Points
            };
        }
    }
}
