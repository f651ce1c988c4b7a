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
        public int LayoutId => Arguments.GetInt("LayoutId");

        /// <summary>
        /// Public and empty, as the system recreates the fragment through this constructor.
        /// </summary>
        public SimpleLayoutFragment() : base(null)
        {
        }

        /// <summary>
        /// Used by NewInstance. The layout id is kept in the arguments, so it is restored when the
        /// system recreates the fragment.
        /// </summary>
        private SimpleLayoutFragment(string title, int layout)
            : base(title)
        {
            Arguments = new Bundle();
            Arguments.PutInt("LayoutId", layout);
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
