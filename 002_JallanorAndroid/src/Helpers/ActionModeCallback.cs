/*
 * Adapts four delegates into an Android action mode callback, so callers can supply the create,
 * prepare, click and destroy handlers as lambdas instead of writing a subclass. Each interface
 * method passes its arguments straight to the matching delegate and returns that delegate's
 * result.
 */
using System;
using Android.Views;

namespace Jallanor.Android.Helpers
{
	/// <summary>
	/// Derives from Java.Lang.Object so that an instance can be handed to Android as a Java
	/// callback object.
	/// </summary>
	public class ActionModeCallback : Java.Lang.Object, ActionMode.ICallback
	{
		private readonly Func<ActionMode, IMenu, Boolean> _create;
		private readonly Func<ActionMode, IMenu, Boolean> _prepare;
		private readonly Func<ActionMode, IMenuItem, Boolean> _clicked;
		private readonly Action<ActionMode> _destroy;

		public ActionModeCallback(Func<ActionMode, IMenu, Boolean> create, Func<ActionMode, IMenu, Boolean> prepare, Func<ActionMode, IMenuItem, Boolean> clicked, Action<ActionMode> destroy)
		{
			_create = create;
			_prepare = prepare;
			_clicked = clicked;
			_destroy = destroy;
		}

		public bool OnActionItemClicked(ActionMode mode, IMenuItem item)
		{
			return _clicked(mode, item);
		}

		public bool OnCreateActionMode(ActionMode mode, IMenu menu)
		{
			return _create(mode, menu);
		}

		public void OnDestroyActionMode(ActionMode mode)
		{
			_destroy(mode);
		}

		public bool OnPrepareActionMode(ActionMode mode, IMenu menu)
		{
			return _prepare(mode, menu);
		}
	}
}
