/*
 * Shows a list of text and drawable-resource pairs in a layout chosen by the caller, writing the
 * text and the image into views found by the given ids. A text id of 0 skips the text so the
 * layout can be icon only. The items list is kept by reference, not copied.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;

namespace Jallanor.Android.Adapters
{
    public class IconTextAdapter : BaseAdapter<Tuple<string, int>>
    {
        private readonly Activity _context;
        private readonly int _layoutId;
        private readonly int _textId;
        private readonly int _imageId;
        private readonly List<Tuple<string, int>> _items;

        public IconTextAdapter(Activity context, int layoutId, int textId, int imageId, List<Tuple<string, int>> items)
        {
            _context = context;
            _layoutId = layoutId;
            _textId = textId;
            _imageId = imageId;
            _items = items;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override Tuple<string, int> this[int position] => _items[position];

        public override int Count => _items.Count;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // Recycled rows are reused as they are; new ones are inflated with no parent.
            var view = convertView ?? _context.LayoutInflater.Inflate(_layoutId, null);

            if (_textId != 0)
            {
                var text = view.FindViewById<TextView>(_textId);
                text.Text = _items[position].Item1;
            }
            // Item2 is a drawable resource id.
            var image = view.FindViewById<ImageView>(_imageId);
            image.SetImageResource(_items[position].Item2);
            return view;
        }


    }
}
