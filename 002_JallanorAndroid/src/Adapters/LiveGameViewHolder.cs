/*
 * Holds references to the views of one contest game row, so a recycled row can be rebound without
 * repeated view lookups. The adapter's GetView fills every field when it first inflates a row. It
 * stores the holder on the row's Tag and on the ripple view's Tag, and reads it back from the
 * row's Tag on reuse.
 */
using Android.Views;
using Android.Widget;
using Java.Lang;
using Jallanor.Android.Controls;

/**
 * View Holder for Contest Items
 */
namespace Jallanor.Android.Adapters
{
    public class LiveGameViewHolder : Object
    {
        /// <summary>
        /// Reassigned from the bound game's Id on every bind, so on a recycled row it names the
        /// game currently shown.
        /// </summary>
        public int Id { get; set; }
        public TextView League { get; set; }
        public TextView DateTime { get; set; }
        public ImageView TeamAWinnerIndicator { get; set; }
        public TextView TeamAName { get; set; }
        public TextView TeamAFinalScore { get; set; }
        public TextView TeamAUserScore { get; set; }
        public TextView TeamACrowdScore { get; set; }
        public TextView TeamAVegasScore { get; set; }
        public ImageView TeamACrowdChange { get; set; }
        public ImageView TeamAVegasChange { get; set; }
        public ImageView TeamBWinnerIndicator { get; set; }
        public TextView TeamBName { get; set; }
        public TextView TeamBFinalScore { get; set; }
        public TextView TeamBUserScore { get; set; }
        public TextView TeamBCrowdScore { get; set; }
        public TextView TeamBVegasScore { get; set; }
        public ImageView TeamBCrowdChange { get; set; }
        public ImageView TeamBVegasChange { get; set; }

        public ViewGroup ContestGameInfo { get; set; }
        public ViewGroup TapToPredictContainer { get; set; }
        public TextView TapToPredict { get; set; }
        public RippleView Ripple { get; set; }
    }
}
