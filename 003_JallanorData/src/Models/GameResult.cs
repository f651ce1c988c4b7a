/*
 * Final result of a game; unlike ContestGameResult, the scores here are strings.
 */
using System;

namespace Jallanor.Data.Models
{
    public class GameResult
    {
        public int Id { get; set; }
        public int GameId { get; set; }
        public string TeamAScore { get; set; }
        public string TeamBScore { get; set; }
        public DateTime DateTimeComplete { get; set; }
    }
}
