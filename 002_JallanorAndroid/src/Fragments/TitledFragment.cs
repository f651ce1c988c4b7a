using Android.Support.V4.App;

namespace Jallanor.Android.Fragments
{
    /// <summary>
    /// Fragment with a title, shown as its tab label by TitledFragmentPagerAdapter.
    /// </summary>
    public abstract class TitledFragment : Fragment
    {
        protected TitledFragment(string title)
        {
            Title = title;
        }

        public string Title { get; private set; }
    }
}
