using System.Collections.Generic;
using Android.Support.V4.App;
using Android.Support.V4.View;
using Java.Lang;
using Jallanor.Android.Fragments;
using Fragment = Android.Support.V4.App.Fragment;

namespace Jallanor.Android.Adapters
{
    /// <summary>
    /// Pager of titled fragments, where each page's tab title comes from the fragment's Title.
    /// </summary>
    public class TitledFragmentPagerAdapter : FragmentPagerAdapter
    {
        private readonly List<TitledFragment> _fragments;
        private long _firstItemId;
        public TitledFragmentPagerAdapter(FragmentManager fm) : base(fm)
        {
            _fragments = new List<TitledFragment>();
        }

        public TitledFragmentPagerAdapter(FragmentManager fm, IEnumerable<TitledFragment> fragments) : base(fm)
        {
            _fragments = new List<TitledFragment>();
            foreach (var fragment in fragments)
            {
                _fragments.Add(fragment);
            }
        }

        public void AddFragment(TitledFragment fragment)
        {
            _fragments.Add(fragment);
        }

        /// <summary>
        /// Old fragments are removed before the new ones are added; the pager still has to be told
        /// about the change through NotifyDataSetChanged. The new pages get ids no page had
        /// before, so the pager does not reattach the old fragments cached under their ids.
        /// </summary>
        public void SetFragments(IEnumerable<TitledFragment> fragments)
        {
            _firstItemId += _fragments.Count;
            ClearFragments();
            _fragments.AddRange(fragments);
        }

        public void ClearFragments()
        {
            _fragments.Clear();
        }

        public override int Count => _fragments.Count;

        public override Fragment GetItem(int position)
        {
            // Positions at or past the end give null instead of throwing.
            return position < Count ? _fragments[position] : null;
        }

        public override long GetItemId(int position)
        {
            return _firstItemId + position;
        }

        public override int GetItemPosition(Object @object)
        {
            var position = _fragments.IndexOf(@object as TitledFragment);
            return position < 0 ? PositionNone : position;
        }

        public override ICharSequence GetPageTitleFormatted(int position)
        {
            return new Java.Lang.String(_fragments[position].Title);
        }
    }
}
