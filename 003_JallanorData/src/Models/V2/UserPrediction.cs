/*
 * A user-submitted prediction with its origin in PredictionSource and an optional SourceId; the
 * enum runs Mobile 0, Web 1, Widget 2.
 */
namespace Jallanor.Data.Models.V2
{
    public class UserPrediction
    {
        public int GameId { get; set; }
        public int TeamAScore { get; set; }
        public int TeamBScore { get; set; }
        public PredictionSource Source { get; set; }
        public int? SourceId { get; set; }
        public string Rationale { get; set; }
        public float Confidence { get; set; }
    }

    public enum PredictionSource
    {
        Mobile,
        Web,
        Widget
    }
}
