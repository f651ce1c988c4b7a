/*
 * Animates the expand and collapse of a tapped game row in a sticky-header list. LiveGameStatus
 * holds the state both animations read: the clicked row, the row clicked before it, the detail and
 * spacer views, the list, and whether the game is upcoming. ExpandAnimation either shrinks the
 * previous row's tap-to-predict panel or grows the detail and spacer views. For upcoming games it
 * also grows the clicked row's panel, and it scrolls the list so the opened detail fits.
 * CollapseAnimation shrinks the detail, the spacer and, for upcoming games, the panel, then hides
 * them. Both measure their target heights in the constructor and interpolate layout heights over
 * 300 ms.
 */
using Jallanor.Data.Models;
using Jallanor.Android.Adapters;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Views.Animations;
using Android.Graphics;
using Android.Content;

namespace Jallanor.Android.Utilities
{
    public class LiveGameAnimationHelpers
    {
        public LiveGameAnimationHelpers() { }

        /// <summary>
        /// The caller fills this before creating an animation; the Previous* members describe the
        /// row clicked before the current one.
        /// </summary>
        public class LiveGameStatus
        {
            public int ClickedPosition { get; set; }
            public ViewGroup ClickedView { get; set; }
            public ContestGame ClickedGame { get; set; }

            public int PreviousClickedPosition { get; set; }
            public ViewGroup PreviousClickedView { get; set; }
            public ContestGame PreviousClickedGame { get; set; }

            public ViewGroup DetailToggle { get; set; }
            public ViewGroup DetailView { get; set; }
            public bool IsDetailViewExpanded { get; set; }

            public ViewGroup ListSpace { get; set; }

            public global::com.refractored.components.stickylistheaders.StickyListHeadersListView ListView { get; set; }

            public bool IsUpcoming { get; set; }
        }
        public class ExpandAnimation : Animation
        {
            readonly LiveGameStatus _status;

            ViewGroup _previousTapToPredict;
            ViewGroup _clickedTapToPredict;
            ViewGroup _detailToggle;
            ViewGroup _detailView;
            ViewGroup _listSpace;
            global::com.refractored.components.stickylistheaders.StickyListHeadersListView _listView;

            /// <summary>
            /// Full heights measured in the constructor; each frame scales them by the interpolated
            /// time.
            /// </summary>
            readonly int _previousTapToPredictHeight;
            readonly int _clickedTapToPredictHeight;
            readonly int _detailViewHeight;
            readonly int _listSpaceHeight;

            /// <summary>
            /// Set when the clicked item's grandparent reports a top and bottom of 0. In that case
            /// the last frame scrolls to the item's position instead of stepping by pixels.
            /// </summary>
            readonly bool _scrollToPosition;

            /// <summary>
            /// _scrollHeight is the total number of pixels to scroll. _scrolledByHeight counts what
            /// has already been applied, so each frame scrolls only the difference.
            /// </summary>
            int _scrolledByHeight;
            int _scrollHeight;

            int _clickedPosition;

            public ExpandAnimation(LiveGameStatus status)
            {
                _status = status;
                _clickedPosition = status.ClickedPosition;

                Duration = 300;

                // When a previous row exists, its panel collapses from its current height to 0 and
                // the detail view is not animated. For upcoming games the clicked row's panel
                // grows in its place.
                if (_status.PreviousClickedView != null)
                {
                    _previousTapToPredict = (_status.PreviousClickedView.Tag as LiveGameViewHolder).TapToPredictContainer;

                    // Read without remeasuring, so this is the height from the panel's last layout
                    // pass.
                    _previousTapToPredictHeight = (_previousTapToPredict.MeasuredHeight);
                    _previousTapToPredict.LayoutParameters.Height = 0;
                    _previousTapToPredict.Visibility = ViewStates.Visible;

                    if (status.IsUpcoming)
                    {
                        _clickedTapToPredict = (_status.ClickedView.Tag as LiveGameViewHolder).TapToPredictContainer;
                        // Measured at most the parent's width with unlimited height to get its
                        // natural height, then set to 0 so the animation grows it from nothing.
                        _clickedTapToPredict.Measure(View.MeasureSpec.MakeMeasureSpec(((View)_clickedTapToPredict.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                        _clickedTapToPredictHeight = (_clickedTapToPredict.MeasuredHeight);
                        _clickedTapToPredict.LayoutParameters.Height = 0;
                        _clickedTapToPredict.Visibility = ViewStates.Visible;
                    }

                    _detailView = status.DetailView;
                }
                else
                {
                    // First expansion: the detail view and list spacer are measured for their
                    // natural heights and made visible; their heights grow from 0 frame by frame.
                    _detailView = status.DetailView;
                    _detailView.Measure(View.MeasureSpec.MakeMeasureSpec(((View)_detailView.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                    _detailViewHeight = (_detailView.MeasuredHeight);
                    _detailView.Visibility = ViewStates.Visible;

                    _listSpace = status.ListSpace;
                    _listSpace.Measure(View.MeasureSpec.MakeMeasureSpec(((View)_listSpace.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                    _listSpaceHeight = (_listSpace.MeasuredHeight);
                    _listSpace.Visibility = ViewStates.Visible;

                    if (status.IsUpcoming)
                    {
                        _clickedTapToPredict = (_status.ClickedView.Tag as LiveGameViewHolder).TapToPredictContainer;
                        _clickedTapToPredict.Measure(View.MeasureSpec.MakeMeasureSpec(((View)_clickedTapToPredict.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                        _clickedTapToPredictHeight = (_clickedTapToPredict.MeasuredHeight);
                        _clickedTapToPredict.LayoutParameters.Height = 0;
                        _clickedTapToPredict.Visibility = ViewStates.Visible;
                    }
                }

                _detailToggle = status.DetailToggle;
                _detailToggle.Measure(View.MeasureSpec.MakeMeasureSpec(((View)_detailToggle.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                // Measured again here so that detailHeight, the space the detail plus the toggle
                // need, is current in both branches.
                _detailView.Measure(View.MeasureSpec.MakeMeasureSpec(((View)_detailView.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                var detailHeight = _detailView.MeasuredHeight + _detailToggle.MeasuredHeight;

                var itemTop = (_status.ClickedView.Parent.Parent as ViewGroup).Top;
                var itemBottom = (_status.ClickedView.Parent.Parent as ViewGroup).Bottom;
                _listView = status.ListView;

                // Example: list height 1000, detailHeight 300, itemTop 500, itemBottom 750. Since
                // 500 + 300 = 800 is not above 1000, the second test applies: 750 > 700, so the
                // list scrolls 50 px. A negative itemTop scrolls by that negative amount to bring
                // the item down into view.
                if (itemTop == 0 && itemBottom == 0)
                {
                    _scrollToPosition = true;
                }
                else if (itemTop + detailHeight > _listView.Height)
                {
                    _scrollHeight = _detailToggle.Height + itemBottom - (_listView.Height - detailHeight) + _clickedTapToPredictHeight;
                }
                else if (itemBottom > _listView.Height - detailHeight)
                {
                    _scrollHeight = itemBottom - (_listView.Height - detailHeight);
                }
                else if(itemTop < 0)
                {
                    _scrollHeight = itemTop;
                }
            }

            /// <summary>
            /// Called once per frame with interpolatedTime rising from 0 to 1. The last frame sets
            /// WrapContent or hides the old panel instead of fixing a pixel height, so the views
            /// can still resize later.
            /// </summary>
            protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            {
                if (interpolatedTime == 1)
                {
                    if(_previousTapToPredict != null)
                    {
                        _previousTapToPredict.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        _detailView.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
                        _detailView.RequestLayout();

                        _listSpace.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
                        _listSpace.RequestLayout();
                    }

                    if (_status.IsUpcoming)
                    {
                        _clickedTapToPredict.LayoutParameters.Height = ViewGroup.LayoutParams.WrapContent;
                        _clickedTapToPredict.RequestLayout();
                    }

                    if (!_scrollToPosition)
                    {
                        // Scrolls whatever remains of _scrollHeight, so the total equals
                        // _scrollHeight despite rounding on earlier frames.
                        int scrollBy = (int)(_scrollHeight * interpolatedTime) - _scrolledByHeight;
                        _scrolledByHeight += scrollBy;
                        _listView.ScrollListBy(scrollBy);
                    }
                    else
                    {
                        // With no on-screen position to measure from, smoothly scrolls so that the
                        // clicked row sits at the top of the list.
                        _listView.SmoothScrollToPositionFromTop(_clickedPosition, 0);
                    }    
                }
                else
                {
                    if (_previousTapToPredict != null)
                    {
                        // Shrinks linearly: a 120 px panel at t = 0.25 is 120 − 30 = 90 px tall.
                        _previousTapToPredict.LayoutParameters.Height = _previousTapToPredictHeight - (int)(_previousTapToPredictHeight * interpolatedTime);
                        _previousTapToPredict.RequestLayout();
                    }
                    else
                    {
                        _detailView.LayoutParameters.Height = (int)(_detailViewHeight * interpolatedTime);
                        _detailView.RequestLayout();

                        _listSpace.LayoutParameters.Height = (int)(_listSpaceHeight * interpolatedTime);
                        _listSpace.RequestLayout();
                    }

                    if (_status.IsUpcoming)
                    {
                        _clickedTapToPredict.LayoutParameters.Height = (int)(_clickedTapToPredictHeight * interpolatedTime);
                        _clickedTapToPredict.RequestLayout();
                    }

                    if (!_scrollToPosition)
                    {
                        // Example: with _scrollHeight 50, a frame at t = 0.3 scrolls 15, and a
                        // frame at t = 0.7 scrolls 35 − 15 = 20.
                        int scrollBy = (int)(_scrollHeight * interpolatedTime) - _scrolledByHeight;
                        _scrolledByHeight += scrollBy;
                        _listView.ScrollListBy(scrollBy);
                    }
                }
            }

            /// <summary>
            /// Tells the animation framework that this animation changes the views' layout bounds.
            /// </summary>
            public override bool WillChangeBounds()
            {
                return true;
            }
        }

        /// <summary>
        /// Runs the expansion's first-open case in reverse: it measures the current natural
        /// heights, shrinks them to 0 and sets the views to Gone on the last frame. It never
        /// scrolls the list.
        /// </summary>
        public class CollapseAnimation : Animation
        {
            readonly LiveGameStatus _status;

            readonly View _view;
            readonly int _targetHeight;
            readonly ViewGroup _clickedTapToPredict;
            readonly ViewGroup _detailView;
            readonly ViewGroup _listSpace;
            global::com.refractored.components.stickylistheaders.StickyListHeadersListView _listView;

            readonly int _clickedTapToPredictHeight;
            readonly int _detailViewHeight;
            readonly int _listSpaceHeight;

            public CollapseAnimation(LiveGameStatus status)
            {
                _status = status;

                Duration = 300;

                // Read for every game, but only measured and animated when the game is upcoming.
                _clickedTapToPredict = (_status.ClickedView.Tag as LiveGameViewHolder).TapToPredictContainer;
                if (status.IsUpcoming)
                {
                    _clickedTapToPredict.Measure(View.MeasureSpec.MakeMeasureSpec(((View)_clickedTapToPredict.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                    _clickedTapToPredictHeight = (_clickedTapToPredict.MeasuredHeight);
                    _clickedTapToPredict.Visibility = ViewStates.Visible;
                }

                _detailView = status.DetailView;
                _detailView.Measure(View.MeasureSpec.MakeMeasureSpec(((View)_detailView.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                _detailViewHeight = (_detailView.MeasuredHeight);
                _detailView.Visibility = ViewStates.Visible;

                _listSpace = status.ListSpace;
                _listSpace.Measure(View.MeasureSpec.MakeMeasureSpec(((View)_listSpace.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
                _listSpaceHeight = (_listSpace.MeasuredHeight);
                _listSpace.Visibility = ViewStates.Visible;
            }

            protected override void ApplyTransformation(float interpolatedTime, Transformation t)
            {
                // The last frame hides the views instead of setting their heights to 0. A later
                // first-open expansion sets those heights again, starting from 0.
                if (interpolatedTime == 1)
                {   
                    if (_status.IsUpcoming)
                    { 
                        _clickedTapToPredict.Visibility = ViewStates.Gone;
                    }

                    _detailView.Visibility = ViewStates.Gone;
                    _listSpace.Visibility = ViewStates.Gone;
                }
                else
                {
                    if (_status.IsUpcoming)
                    {
                        _clickedTapToPredict.LayoutParameters.Height = _clickedTapToPredictHeight - (int)(_clickedTapToPredictHeight * interpolatedTime);
                        _clickedTapToPredict.RequestLayout();
                    }

                    _detailView.LayoutParameters.Height = _detailViewHeight - (int)(_detailViewHeight * interpolatedTime);
                    _detailView.RequestLayout();

                    _listSpace.LayoutParameters.Height = _listSpaceHeight - (int)(_listSpaceHeight * interpolatedTime);
                    _listSpace.RequestLayout();
                }
            }

            public override bool WillChangeBounds()
            {
                return true;
            }
        }
    }
}
