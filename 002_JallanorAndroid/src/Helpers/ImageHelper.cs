/*
 * Picks a density-specific image URL, and loads a user-chosen image from a content URI at reduced
 * size and upright orientation. GetResizedImage maps the screen density to a scale factor and
 * inserts that factor into the file name. DecodeAndScaleDownStream first reads only the image
 * bounds and picks a power-of-two sample size. It then decodes the image and rotates it by the
 * angle GetOrientation finds. GetOrientation tries the content provider's orientation column
 * first. Failing that, it reads EXIF data from a file path that GetRealPathFromUri resolves
 * according to the platform version.
 */
using Android.Net;
using Android.OS;
using Android.Util;
using Android.Database;
using Android.Graphics;
using Android.Provider;
using Android.Content;
using Android.Media;

using Encoding = System.Text.Encoding;

namespace Jallanor.Android.Helpers
{
    public static class ImageHelper
    {
        public static string GetResizedImage(Context context, string originalUrl)
        {
            var density = context.Resources.DisplayMetrics.DensityDpi;

            // Any density not matched below keeps scale 1, so the original URL comes back
            // unchanged.
            var scale = 1;
            switch (density)
            {
                case DisplayMetricsDensity.Ldpi:
                    scale = 1;
                    break;
                case DisplayMetricsDensity.Mdpi:
                    scale = 1;
                    break;
                case DisplayMetricsDensity.Hdpi:
                    scale = 2;
                    break;
                case DisplayMetricsDensity.Xhdpi:
                    scale = 2;
                    break;
                case DisplayMetricsDensity.Xxhdpi:
                    scale = 3;
                    break;
                case DisplayMetricsDensity.Xxxhdpi:
                    scale = 4;
                    break;
            }
            if (scale == 1)
            {
                return originalUrl;
            }
            else
            {
                var lastIndex = originalUrl.LastIndexOf('.');
                var imageType = originalUrl.Substring(lastIndex);
                var resizedUrl = string.Format(originalUrl.Substring(0, lastIndex) + "@{0}x_android" + imageType, scale);
                // Also swaps one fixed host prefix for another, but only on resized URLs; the
                // scale-1 branch above returns the URL with no host change.
                return resizedUrl.Replace("https://storage.gamepicks.example/", "https://cdn.gamepicks.example/");
            }
        }

        public static Bitmap DecodeAndScaleDownStream(Context context, global::Android.Net.Uri selectedImageUri, int requiredSize)
        {
            var orientation = GetOrientation(context, selectedImageUri);

            // The first pass decodes only the dimensions into options and no pixels, so the sample
            // size is known before any bitmap is allocated.
            var options = new BitmapFactory.Options();
            options.InJustDecodeBounds = true;
            using (var stream = context.ContentResolver.OpenInputStream(selectedImageUri))
            {
                BitmapFactory.DecodeStream(stream, null, options);
            }

            // Keeps halving while both halves stay at or above requiredSize. Example: 4000x3000
            // with requiredSize 700 goes to 2000x1500, then 1000x750, then stops because 500 <
            // 700, giving scale 4.
            int width_tmp = options.OutWidth, height_tmp = options.OutHeight;
            int scale = 1;
            while (true)
            {
                if (width_tmp / 2 < requiredSize || height_tmp / 2 < requiredSize)
                {
                    break;
                }
                width_tmp /= 2;
                height_tmp /= 2;
                scale *= 2;
            }

            var opts = new BitmapFactory.Options {InJustDecodeBounds = false, InSampleSize = scale};
	        Bitmap bitmap;
	        // The stream is opened again because the first one was disposed after the bounds pass.
	        using (var stream = context.ContentResolver.OpenInputStream(selectedImageUri))
	        {
	            bitmap = BitmapFactory.DecodeStream(stream, null, opts);
	        }
	        return GetBitmapWithProperOrientation(bitmap, orientation);
	    }

		/// <summary>
		/// Returns the bitmap unchanged for a zero or negative angle; otherwise it returns a
		/// filtered, rotated copy.
		/// </summary>
		private static Bitmap GetBitmapWithProperOrientation(Bitmap bitmap, float orientation)
		{
			// If there isn't image orientation return the original image.
			if (orientation > 0)
			{
				var matrix = new Matrix();
				matrix.PostRotate(orientation);
				bitmap = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, matrix, true);
			}
			return bitmap;
		}

		/// <summary>
		/// A provider orientation of 1 or more is used as is. Otherwise the EXIF rotate tags map to
		/// 90, 180 or 270, and anything else leaves 0. Exceptions are swallowed, so the value found
		/// before a failure is returned.
		/// </summary>
		private static float GetOrientation(Context context, global::Android.Net.Uri selectedImageUri)
			{
				var imageRotation = 0f;
				var select = new [] { "orientation" };

				try
				{
					var cursor = context.ContentResolver.Query(selectedImageUri, select, null, null, null);
					// If image return image orientation value otherwise set as default value 
					if (cursor != null && cursor.MoveToFirst())
					{
						imageRotation = cursor.GetInt(0);
					}
					if (cursor != null)
					{
						cursor.Close();
					}

					// A missing EXIF tag defaults to Normal, which matches no case and keeps 0.
					if (imageRotation < 1)
					{
						var ei = new ExifInterface(GetRealPathFromUri(context, selectedImageUri));
						int orientation = ei.GetAttributeInt(ExifInterface.TagOrientation,
							(int)Orientation.Normal);

						switch (orientation)
						{
							case (int) Orientation.Rotate90:
								imageRotation = 90;
								break;
							case (int) Orientation.Rotate180:
								imageRotation = 180;
								break;
							case (int) Orientation.Rotate270:
								imageRotation = 270;
								break;
						}
					}

				}
				catch
				{
				}

				return imageRotation;
			}

        /// <summary>
        /// Uses the document-ID lookup on KitKat and later and a direct _data query on earlier
        /// versions. An exception or a null result falls back to the URI's own path component.
        /// </summary>
        private static string GetRealPathFromUri(Context context, global::Android.Net.Uri contentUri)
        {
            string realPath = null;
            try
            {
                if (Build.VERSION.SdkInt >= BuildVersionCodes.Kitkat)
                {
                    realPath = GetPathForV19AndUp(context, contentUri);
                }
                else
                {
                    realPath = GetPathForPreV19(context, contentUri);
                }
            }
            catch { }

            if (realPath == null)
            {
                return contentUri.Path;
            }

            return realPath;
        }

        /// <summary>
        /// Returns the _data column of the first row, or null when the query has no rows.
        /// </summary>
        private static string GetPathForPreV19(Context context, global::Android.Net.Uri contentUri)
        {
            string path = null;

            var projection = new string[] {"_data"};

            var cursor = context.ContentResolver.Query(contentUri, projection, null, null, null);

            if (cursor != null && cursor.MoveToFirst())
            {
                var column_index = cursor.GetColumnIndexOrThrow("_data");
                path = cursor.GetString(column_index);
            }

            cursor.Close();

            return path;
        }

        /// <summary>
        /// Takes the part of the document ID after the first colon as the media ID, so "image:42"
        /// gives "42", and looks up its _data column among external images. An ID with no colon
        /// throws here, and GetRealPathFromUri then falls back to the URI path.
        /// </summary>
        private static string GetPathForV19AndUp(Context context, global::Android.Net.Uri contentUri)
        {
            var docId = DocumentsContract.GetDocumentId(contentUri);
            var id = docId.Split(':')[1];

            var projection = new string[] {"_data"};
            var selection = "_id=?";

            var cursor = context.ContentResolver
                .Query(MediaStore.Images.Media.ExternalContentUri, projection, selection, new []{id}, null);
            string path = null;
            var columnIndex = cursor.GetColumnIndex(projection[0]);
            if (cursor != null && cursor.MoveToFirst())
            {
                path = cursor.GetString(columnIndex);
            }

            cursor.Close();

            return path;
        }
    }
}
