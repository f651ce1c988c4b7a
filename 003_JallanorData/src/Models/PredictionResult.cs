namespace Jallanor.Data.Models
{
    /// <summary>
    /// Crowd averages are decimal, so fractional scores are kept.
    /// </summary>
    public class PredictionResult
    {
        /// <summary>
        ///     The average score for team a, over all the users
        /// </summary>
        public decimal TeamAScore { get; set; }

        /// <summary>
        ///     The average score for team b, over all the users
        /// </summary>
        public decimal TeamBScore { get; set; }

        /// <summary>
        ///     The id of the team that is predicted to win by the most users.
        /// </summary>
        public int Winner { get; set; }
    }
}
