using Android.OS;
using Android.Views;

namespace Jallanor.Android.Fragments
{
    /// <summary>
    /// Fragment that only inflates a fixed layout under a title.
    /// </summary>
    public class SimpleLayoutFragment : TitledFragment
    {
        public App JallanorApp => (App)Activity.Application;
        public int LayoutId { get; private set; }

        /// <summary>
        /// Private, so instances come only from NewInstance. The layout id is kept in a field
        /// rather than in arguments, so it is not restored when the system recreates the fragment.
        /// </summary>
        private SimpleLayoutFragment(string title, int layout)
            : base(title)
        {
            LayoutId = layout;
        }

        public static SimpleLayoutFragment NewInstance(string title, int layout)
        {
            return new SimpleLayoutFragment(title, layout);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            return inflater.Inflate(LayoutId, container, false);
        }
    }
}
