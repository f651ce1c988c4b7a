/*
 * Extends ArrayAdapter so single positions can be disabled: IsEnabled reports them to the list,
 * and GetView sets each row view's Enabled to match. Flags live in a dictionary keyed by position,
 * and a position without an entry counts as enabled.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;

namespace Jallanor.Android.Adapters
{
    public class DisableArrayAdapter<T> : ArrayAdapter<T>
    {
        private readonly IDictionary<int, bool> _enabledState;

        public DisableArrayAdapter(Context context, int textViewResourceId, IList<T> objects) 
            : base(context, textViewResourceId, objects)
        {
            _enabledState = new Dictionary<int, bool>();
        }

        public void SetObjects(IEnumerable<T> objects)
        {
            Clear();
            AddAll(objects.ToList());
        }

        public void SetEnabled(int position, bool enabled)
        {
            // Flags are keyed by position, not item. SetObjects leaves them in place, so a flag
            // applies to whatever item later sits at that position.
            _enabledState[position] = enabled;
        }

        public override bool IsEnabled(int position)
        {
            return !_enabledState.ContainsKey(position) || _enabledState[position];
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            View view = base.GetView(position, convertView, parent);

            // The row view's Enabled is set on every call, so recycled views do not keep another
            // position's state.
            view.Enabled = IsEnabled(position);

            return view;
        }
    }
}
