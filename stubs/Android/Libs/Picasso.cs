// Stand-in of Square.Picasso and Square.OkHttp: records the URL on the target view and hands a Bitmap to targets and transformations; nothing is downloaded (no Android on this machine).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.Interop;

namespace Square.OkHttp {
	public class OkHttpClient : Java.Lang.Object {
		public OkHttpClient () {}
	}
}

namespace Square.Picasso {
	public interface ITarget : IJavaObject, IJavaPeerable {
		void OnBitmapFailed (Drawable errorDrawable);
		void OnBitmapLoaded (Bitmap bitmap, Picasso.LoadedFrom from);
		void OnPrepareLoad (Drawable placeHolderDrawable);
	}

	public interface ITransformation : IJavaObject, IJavaPeerable {
		string Key { get; }
		Bitmap Transform (Bitmap source);
	}

	public interface IDownloader : IJavaObject, IJavaPeerable {
	}

	public class OkHttpDownloader : Java.Lang.Object, IDownloader {
		public OkHttpDownloader (Context context) {}
	}

	public sealed class MemoryPolicy : Java.Lang.Enum {
		MemoryPolicy () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {}
		public static MemoryPolicy NoCache { get; } = new MemoryPolicy ();
	}

	public sealed class NetworkPolicy : Java.Lang.Enum {
		NetworkPolicy () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {}
		public static NetworkPolicy NoCache { get; } = new NetworkPolicy ();
	}

	public class Picasso : Java.Lang.Object {
		static Picasso _singleton;

		public static Picasso With (Context context) => _singleton ?? (_singleton = new Picasso ());

		public RequestCreator Load (string path)
		{
			if (path != null && path.Trim ().Length == 0)
				throw new ArgumentException ("Path must not be empty.");
			return new RequestCreator (path);
		}

		/// <summary>
		/// Empty here, whereas Picasso's Invalidate drops the cached image for the path so that a
		/// later load fetches it again.
		/// </summary>
		public void Invalidate (string path) {}

		// Drops the view's pending request, so its image no longer arrives.
		public void CancelRequest (ImageView view)
		{
			if (view == null)
				throw new ArgumentNullException (nameof (view), "view cannot be null.");
			view.ImageUrl = null;
		}

		public class Builder : Java.Lang.Object {
			public Builder (Context context) {}
			/// <summary>
			/// The downloader is ignored, and Build returns a Picasso that never uses it.
			/// </summary>
			public Builder Downloader (IDownloader downloader) => this;
			public Picasso Build () => new Picasso ();
		}

		public sealed class LoadedFrom : Java.Lang.Enum {
			LoadedFrom () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer) {}
			public static LoadedFrom Network { get; } = new LoadedFrom ();
		}
	}

	public class RequestCreator : Java.Lang.Object {
		readonly string _path;
		readonly List<ITransformation> _transformations = new List<ITransformation> ();
		int _placeholderId;
		Drawable _placeholder;
		bool _fit;

		internal RequestCreator (string path) { _path = path; }

		/// <summary>
		/// CenterCrop, Error, MemoryPolicy and NetworkPolicy only return this; the error drawable
		/// is never shown because no load fails here.
		/// </summary>
		public RequestCreator CenterCrop () => this;
		public RequestCreator Fit () { _fit = true; return this; }
		public RequestCreator Error (Drawable errorDrawable) => this;
		public RequestCreator Error (int errorResId) => this;
		public RequestCreator Placeholder (Drawable placeholderDrawable) { _placeholder = placeholderDrawable; return this; }
		public RequestCreator Placeholder (int placeholderResId) { _placeholderId = placeholderResId; return this; }
		public RequestCreator MemoryPolicy (MemoryPolicy policy, params MemoryPolicy[] additional) => this;
		public RequestCreator NetworkPolicy (NetworkPolicy policy, params NetworkPolicy[] additional) => this;
		public RequestCreator Transform (ITransformation transformation) { _transformations.Add (transformation ?? throw new ArgumentNullException (nameof (transformation))); return this; }

		// The image "arrives" on the next turn of the main looper, after the transformations.
		public void Into (ImageView target)
		{
			if (target == null)
				throw new ArgumentNullException (nameof (target), "Target must not be null.");
			if (_placeholderId != 0)
				target.SetImageResource (_placeholderId);
			else if (_placeholder != null)
				target.SetImageDrawable (_placeholder);
			target.ImageUrl = _path;
			if (_path == null)
				return;
			Context.Phone.Post (() => {
				if (target.ImageUrl == _path)
					target.SetImageDrawable (new BitmapDrawable (Load (target)));
			});
		}

		public void Into (ITarget target)
		{
			if (target == null)
				throw new ArgumentNullException (nameof (target), "Target must not be null.");
			target.OnPrepareLoad (_placeholder);
			if (target is View view)
				view.ImageUrl = _path;
			if (_path == null)
				return;
			Context.Phone.Post (() => target.OnBitmapLoaded (Load (target as View), Picasso.LoadedFrom.Network));
		}

		Bitmap Load (View target)
		{
			// The bitmap is a blank 480 by 480 ARGB image unless Fit was asked and the view has a
			// size, and nothing at the path is ever read.
			var bitmap = Bitmap.CreateBitmap (_fit && target?.Width > 0 ? target.Width : 480, _fit && target?.Height > 0 ? target.Height : 480, Bitmap.Config.Argb8888);
			foreach (var t in _transformations) {
				var result = t.Transform (bitmap) ?? throw new InvalidOperationException ($"Transformation {t.Key} returned null after 0 previous transformation(s).");
				if (result != bitmap && !bitmap.IsRecycled)
					throw new InvalidOperationException ($"Transformation {t.Key} mutated input Bitmap but failed to recycle the original.");
				bitmap = result;
			}
			return bitmap;
		}
	}
}
