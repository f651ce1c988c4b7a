using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Jallanor.Android.Controls
{
    public delegate void ExpandableLayoutEventHandler(ExpandableLayout layout);

    /// <summary>
    /// A header with collapsible content below it. In a layout file its first child is the header
    /// and its second the content; once inflated they are moved into HeaderLayout and
    /// ContentLayout. The content starts collapsed and a click on the header toggles it.
    /// </summary>
    public class ExpandableLayout : RelativeLayout
    {
        public event ExpandableLayoutEventHandler Expand;
        public event ExpandableLayoutEventHandler Collapse;

        public ExpandableLayout(Context context) : base(context)
        {
        }

        public ExpandableLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FrameLayout HeaderLayout { get; private set; }

        public FrameLayout ContentLayout { get; private set; }

        public bool IsOpened => ContentLayout.Visibility == ViewStates.Visible;

        protected override void OnFinishInflate()
        {
            base.OnFinishInflate();

            var header = GetChildAt(0);
            var content = GetChildAt(1);
            RemoveView(header);
            RemoveView(content);

            HeaderLayout = new FrameLayout(Context);
            HeaderLayout.AddView(header);
            ContentLayout = new FrameLayout(Context);
            ContentLayout.AddView(content);
            ContentLayout.Visibility = ViewStates.Gone;

            var column = new LinearLayout(Context) { Orientation = Orientation.Vertical };
            column.AddView(HeaderLayout);
            column.AddView(ContentLayout);
            AddView(column);

            HeaderLayout.Click += (sender, args) =>
            {
                if (IsOpened)
                {
                    Hide();
                }
                else
                {
                    Show();
                }
            };
        }

        public void Show()
        {
            ContentLayout.Visibility = ViewStates.Visible;
            Expand?.Invoke(this);
        }

        public void Hide()
        {
            ContentLayout.Visibility = ViewStates.Gone;
            Collapse?.Invoke(this);
        }
    }
}
