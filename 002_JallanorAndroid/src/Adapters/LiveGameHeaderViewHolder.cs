using Java.Lang;
using Android.Widget;

/**
 * View Holder for Header Items
 */
namespace Jallanor.Android.Adapters
{
    /// <summary>
    /// Caches a header's text view so recycled headers skip the lookup.
    /// </summary>
    public class LiveGameHeaderViewHolder : Object
    {
        public TextView HeaderText { get; set; }
    }
}
