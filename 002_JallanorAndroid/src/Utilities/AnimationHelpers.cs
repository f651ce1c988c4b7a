/*
 * Animates a view's height open or shut over 300 ms by rewriting its layout height on each frame
 * and requesting layout. Expand first measures the content to find its natural height, then grows
 * from zero. Collapse shrinks from the current measured height and hides the view at the end. Both
 * return the started animation.
 */
using Android.Views;
using Android.Views.Animations;

namespace Jallanor.Android.Utilities
{
	public class AnimationHelpers
	{
		public static Animation Expand(View view)
		{
			// Width is capped at the parent's width and height is unspecified, so the view reports
			// its full wanted height at that width.
			view.Measure(View.MeasureSpec.MakeMeasureSpec(((View)view.Parent).Width, MeasureSpecMode.AtMost), View.MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified));
			int targetHeight = view.MeasuredHeight;

			// Height is zeroed before the view becomes visible so it never shows at full size
			// first.
			view.LayoutParameters.Height = 0;
			view.Visibility = ViewStates.Visible;

			var animation = new ExpandAnimation(view, targetHeight);
			animation.Duration = 300;
			view.StartAnimation(animation);

			return animation;
		}

		public static Animation Collapse(View view)
		{
			// Uses the last measured height, so the view must already have been laid out.
			var initialHeight = view.MeasuredHeight;

			var animation = new CollapseAnimation(view, initialHeight);
			animation.Duration = 300;
			view.StartAnimation(animation);

			return animation;
		}

		#region Inner Classes
		private class ExpandAnimation : Animation
		{
			private readonly View _view;

			private readonly int _targetHeight;

			public ExpandAnimation(View view, int targetHeight)
			{
				this._view = view;
				this._targetHeight = targetHeight;
			}

			protected override void ApplyTransformation(float interpolatedTime, Transformation t)
			{
				// E.g. target 200 gives 100 at time 0.5; at 1 it switches to WrapContent so later
				// content changes still size the view.
				_view.LayoutParameters.Height = interpolatedTime == 1
								 ? ViewGroup.LayoutParams.WrapContent
								 : (int)(_targetHeight * interpolatedTime);
				_view.RequestLayout();
			}

			/// <summary>
			/// Tells the animation framework that the view's bounds change.
			/// </summary>
			public override bool WillChangeBounds()
			{
				return true;
			}
		}

		private class CollapseAnimation : Animation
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
				if (interpolatedTime == 1)
				{
					// Gone removes the view from layout; its last height stays in
					// LayoutParameters, which Expand resets to 0.
					_view.Visibility = ViewStates.Gone;
				}
				else
				{
					// E.g. initial 200 at time 0.25 gives 200 - 50 = 150.
					_view.LayoutParameters.Height = _initialHeight - (int)(_initialHeight * interpolatedTime);
					_view.RequestLayout();
				}
			}

			public override bool WillChangeBounds()
			{
				return true;
			}
		}
		#endregion
	}
}
