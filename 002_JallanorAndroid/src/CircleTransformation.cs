// A class which defines how the picasso image library should process downloaded images
using System;
using Object = Java.Lang.Object;
using Square.Picasso;
using Android.Graphics;

namespace Jallanor.Android
{
	public class CircleTransformation : Object, Square.Picasso.ITransformation
	{
		#region ITransformation implementation

		public Bitmap Transform(Bitmap source)
		{
			// The crop is the largest centred square; for example, 300x200 gives size 200 at x 50,
			// y 0.
			int size = Math.Min(source.Width, source.Height);

			int x = (source.Width - size) / 2;
			int y = (source.Height - size) / 2;

			Bitmap squaredBitmap = Bitmap.CreateBitmap(source, x, y, size, size);
			// CreateBitmap may return the source itself when the crop covers it entirely, and that
			// bitmap must stay alive for the shader.
			if (squaredBitmap != source)
			{
				source.Recycle();
			}

			// The config is read from the squared bitmap, which stays alive until the end.
			Bitmap bitmap = Bitmap.CreateBitmap(size, size, squaredBitmap.GetConfig());

			Canvas canvas = new Canvas(bitmap);
			Paint paint = new Paint();
			BitmapShader shader = new BitmapShader(squaredBitmap,
				Shader.TileMode.Clamp, Shader.TileMode.Clamp);
			paint.SetShader(shader);
			paint.AntiAlias = true;

			float r = size / 2f;
			// Clamp tiling with a circle of radius size/2 leaves the corners transparent.
			canvas.DrawCircle(r, r, r, paint);

			squaredBitmap.Recycle();
			return bitmap;
		}

		public string Key
		{
			get
			{
				return "circle";
			}
		}

		#endregion
	}
}
