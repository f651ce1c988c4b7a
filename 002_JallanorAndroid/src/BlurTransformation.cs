/*
 * Blurs an image as a Picasso transformation. The radius is clamped once in the constructor.
 * Transform copies the source into a mutable ARGB_8888 bitmap, runs RenderScript's intrinsic blur
 * from an input allocation into an output allocation, and copies that result into the copy.
 */
using System;
using Square.Picasso;
using Android.Content;
using Android.Graphics;
using Android.Renderscripts;
using Element = Android.Renderscripts.Element;

namespace Jallanor.Android
{
	public class BlurTransformation : Java.Lang.Object, ITransformation
	{
		protected Context Context;
		protected int Radius;

		public BlurTransformation(Context context, int radius)
		{
			Context = context;
			// The clamp keeps the radius inside the 1 to 25 range that the intrinsic blur accepts,
			// so 40 becomes 25 and 0 becomes 1; the static bounds are initialised before any
			// constructor runs.
			Radius = 
				radius < MinRadius ? MinRadius : radius > MaxRadius ? MaxRadius : radius;
		}

		#region ITransformation implementation

		public Bitmap Transform(Bitmap source)
		{
			Bitmap input = source;

			Bitmap output = source.Copy(Bitmap.Config.Argb8888, true);

			var rs = RenderScript.Create(Context);
			var allocIn = Allocation.CreateFromBitmap(rs, input, Allocation.MipmapControl.MipmapFull,
				AllocationUsage.Script);
			var allocOut = Allocation.CreateTyped(rs, allocIn.Type);

			var blur = ScriptIntrinsicBlur.Create(rs, Element.U8_4(rs));
			blur.SetInput(allocIn);
			blur.SetRadius(Radius);
			blur.ForEach(allocOut);

			allocOut.CopyTo(output);
			allocIn.Destroy();
			allocOut.Destroy();
			blur.Destroy();
			rs.Destroy();
			// The source is recycled only after the copy and the blur are done, because Picasso
			// expects a transformation that returns a new bitmap to recycle its input.
			source.Recycle();

			return output;
		}

		public string Key
		{
			get
			{
				return "blurred";
			}
		}

		#endregion

		protected static int MaxRadius = 25;
		protected static int MinRadius = 1;
	}
}
