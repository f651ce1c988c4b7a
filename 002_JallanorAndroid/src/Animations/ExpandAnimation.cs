/*
 * Animates a hidden view open. Expand measures the height its content needs at the parent's width,
 * then starts the view visible at zero height, and each frame grows the height linearly toward
 * that target.
 */
using Android.Views;
using Android.Views.Animations;

namespace Jallanor.Android.Animations
{
    public class ExpandAnimation : Animation
    {
        private readonly View _view;
        private readonly int _targetHeight;

        public ExpandAnimation(View view, int targetHeight)
        {
            _view = view;
            _targetHeight = targetHeight;
        }
        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            // The last frame switches to WrapContent rather than the fixed target, so the view can
            // still resize when its content changes.
            _view.LayoutParameters.Height = interpolatedTime == 1 ? ViewGroup.LayoutParams.WrapContent : (int)(_targetHeight * interpolatedTime);
            _view.RequestLayout();
        }

        public override bool WillChangeBounds()
        {
            return true;
        }

        public static void Expand(View view)
        {
            // The parent must be a View that is already laid out; its current width caps the
            // measured width while the height is left unbounded.
            var widthSpec = View.MeasureSpec.MakeMeasureSpec(((View)view.Parent).Width, MeasureSpecMode.AtMost);
            var heightSpec = View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
            view.Measure(widthSpec, heightSpec);
            var targetHeight = view.MeasuredHeight;
            view.LayoutParameters.Height = 0;
            view.Visibility = ViewStates.Visible;

            var animation = new ExpandAnimation(view, targetHeight);
            // Same 4 ms per density-independent pixel rule as CollapseAnimation.
            animation.Duration = (int)(targetHeight / view.Context.Resources.DisplayMetrics.Density) * 4;
            view.StartAnimation(animation);
        }
    }
}
