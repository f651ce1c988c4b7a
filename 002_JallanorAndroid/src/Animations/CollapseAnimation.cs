/*
 * Animates a view closed: each frame shrinks its layout height linearly from the measured height
 * toward zero, and the final frame hides the view with Gone instead of setting a height.
 */
using Android.OS;
using Android.Views;
using Android.Views.Animations;

namespace Jallanor.Android.Animations
{
    public class CollapseAnimation : Animation
    {
        private readonly View _view;
        private readonly int _initialHeight;

        public CollapseAnimation(View view, int initialHeight)
        {
            _view = view;
            _initialHeight = initialHeight;
        }

        protected override void ApplyTransformation(float interpolatedTime, Transformation t)
        {
            if (interpolatedTime == 1) _view.Visibility = ViewStates.Gone;
            else
            {
                _view.LayoutParameters.Height = _initialHeight - (int)(_initialHeight * interpolatedTime);
                _view.RequestLayout();
            }
        }

        /// <summary>
        /// True because the layout height changes on every frame.
        /// </summary>
        public override bool WillChangeBounds()
        {
            return true;
        }

        public static void Collapse(View view)
        {
            var initialHeight = view.MeasuredHeight;
            var animation = new CollapseAnimation(view, initialHeight);
            // About 4 ms per density-independent pixel: 300 px at density 2.0 gives (int)150 * 4 =
            // 600 ms.
            animation.Duration = (int)(initialHeight / view.Context.Resources.DisplayMetrics.Density) * 4;
            view.StartAnimation(animation);
        }
    }
}
