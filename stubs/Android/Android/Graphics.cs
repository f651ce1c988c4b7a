// Stand-in of Mono.Android's Android.Graphics, Android.Graphics.Drawables, Android.Media and Android.Renderscripts: sizes kept, nothing drawn (no Android on this machine).
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using Android.App;
using Android.Content;
using Android.Content.Res;

namespace Android.Graphics {
	public struct Color {
		public Color (int r, int g, int b) : this (r, g, b, 255) {}
		public Color (int r, int g, int b, int a) { R = (byte) r; G = (byte) g; B = (byte) b; A = (byte) a; }
		public Color (int argb) : this ((argb >> 16) & 0xff, (argb >> 8) & 0xff, argb & 0xff, (argb >> 24) & 0xff) {}

		public byte A { get; set; }
		public byte R { get; set; }
		public byte G { get; set; }
		public byte B { get; set; }

		public int ToArgb () => (A << 24) | (R << 16) | (G << 8) | B;
		public static implicit operator int (Color c) => c.ToArgb ();
		public static Color Argb (int alpha, int red, int green, int blue) => new Color (red, green, blue, alpha);
		public static Color Rgb (int red, int green, int blue) => new Color (red, green, blue);

		public static Color Black => new Color (0, 0, 0);
		public static Color White => new Color (255, 255, 255);
		public static Color Transparent => new Color (0, 0, 0, 0);
		public static Color Red => new Color (255, 0, 0);
		public static Color Green => new Color (0, 255, 0);
		public static Color Blue => new Color (0, 0, 255);
		public static Color Gray => new Color (0x88, 0x88, 0x88);

		public static Color ParseColor (string colorString)
		{
			var s = colorString?.Trim () ?? "";
			if (s.StartsWith ("#") && (s.Length == 7 || s.Length == 9) && uint.TryParse (s.Substring (1), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out var v))
				return new Color ((int) (s.Length == 7 ? v | 0xff000000 : v));
			// Fewer names are known than in Android's parseColor, which also accepts cyan,
			// magenta, yellow, lightgray, darkgray and others. Unknown text throws
			// ArgumentException, where Android throws IllegalArgumentException.
			switch (s.ToLowerInvariant ()) {
			case "black": return Black;
			case "white": return White;
			case "red": return Red;
			case "green": return Green;
			case "blue": return Blue;
			case "gray": case "grey": return Gray;
			case "transparent": return Transparent;
			}
			throw new ArgumentException ("Unknown color: " + colorString);
		}

		public override string ToString () => "#" + ToArgb ().ToString ("x8");
	}

	public enum TypefaceStyle {
		Normal = 0,
		Bold = 1,
	}

	public class Typeface : Java.Lang.Object {
		Typeface (string family, TypefaceStyle style) { Family = family; Style = style; }
		internal string Family { get; }
		public TypefaceStyle Style { get; }
		public static Typeface Default { get; } = new Typeface ("sans-serif", TypefaceStyle.Normal);
		public static Typeface Create (string familyName, TypefaceStyle style) => new Typeface (familyName ?? "sans-serif", style);
		public static Typeface Create (Typeface family, TypefaceStyle style) => new Typeface ((family ?? Default).Family, style);
	}

	public class Rect : Java.Lang.Object {
		public Rect () {}
	}

	public class Matrix : Java.Lang.Object {
		internal float Rotation;
		/// <summary>
		/// Only an accumulated angle is kept, modulo 360, and the matrix itself is never
		/// multiplied. For example, rotating by 270 and then by 180 leaves Rotation at 90.
		/// </summary>
		public bool PostRotate (float degrees) { Rotation = (Rotation + degrees) % 360; return true; }
	}

	public class Shader : Java.Lang.Object {
		public sealed class TileMode : Java.Lang.Object {
			TileMode () {}
			public static TileMode Clamp { get; } = new TileMode ();
		}
	}

	public class BitmapShader : Shader {
		public BitmapShader (Bitmap bitmap, TileMode tileX, TileMode tileY) { Bitmap = bitmap ?? throw new ArgumentNullException (nameof (bitmap)); }
		internal Bitmap Bitmap { get; }
	}

	public class Paint : Java.Lang.Object {
		public bool AntiAlias { get; set; }
		public Color Color { get; set; }
		public float TextSize { get; set; }
		public Shader Shader { get; private set; }
		public Typeface Typeface { get; private set; }
		public virtual Shader SetShader (Shader shader) => Shader = shader;
		public virtual Typeface SetTypeface (Typeface typeface) => Typeface = typeface;
	}

	public class Canvas : Java.Lang.Object {
		readonly Bitmap _bitmap;
		public Canvas (Bitmap bitmap)
		{
			if (!(bitmap ?? throw new ArgumentNullException (nameof (bitmap))).IsMutable)
				throw new InvalidOperationException ("Immutable bitmap passed to Canvas constructor");
			_bitmap = bitmap;
		}
		/// <summary>
		/// Nothing is drawn; the only check is that a BitmapShader's bitmap has not been recycled.
		/// </summary>
		public void DrawCircle (float cx, float cy, float radius, Paint paint) => Check (paint);
		static void Check (Paint paint)
		{
			if ((paint?.Shader as BitmapShader)?.Bitmap.IsRecycled == true)
				throw Recycled ();
		}
		static Exception Recycled () => new InvalidOperationException ("Canvas: trying to use a recycled bitmap");
	}

	public sealed class Bitmap : Java.Lang.Object {
		Config _config;

		internal Bitmap (int width, int height, Config config, bool mutable)
		{
			if (width <= 0 || height <= 0)
				throw new ArgumentException ("width and height must be > 0");
			Width = width; Height = height; _config = config ?? Config.Argb8888; IsMutable = mutable;
		}

		public int Width { get; }
		public int Height { get; }
		public bool IsMutable { get; }
		public bool IsRecycled { get; private set; }
		public Config GetConfig () => _config;
		public void Recycle () => IsRecycled = true;

		void Alive () { if (IsRecycled) throw new InvalidOperationException ("Can't use a recycled bitmap"); }

		public Bitmap Copy (Config config, bool isMutable) { Alive (); return new Bitmap (Width, Height, config, isMutable); }

		public static Bitmap CreateBitmap (int width, int height, Config config) => new Bitmap (width, height, config, true);
		public static Bitmap CreateBitmap (Bitmap src) => CreateBitmap (src, 0, 0, src.Width, src.Height);
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height) => CreateBitmap (source, x, y, width, height, null, false);
		public static Bitmap CreateBitmap (Bitmap source, int x, int y, int width, int height, Matrix m, bool filter)
		{
			if (source == null)
				throw new ArgumentNullException (nameof (source));
			source.Alive ();
			if (x < 0 || y < 0) throw new ArgumentException ("x and y must be >= 0");
			if (x + width > source.Width) throw new ArgumentException ("x + width must be <= bitmap.width()");
			if (y + height > source.Height) throw new ArgumentException ("y + height must be <= bitmap.height()");
			if (!source.IsMutable && x == 0 && y == 0 && width == source.Width && height == source.Height && (m == null || m.Rotation == 0))
				return source;
			var turned = m != null && Math.Abs (m.Rotation) % 180 == 90;
			return new Bitmap (turned ? height : width, turned ? width : height, source._config, false);
		}

		// Writes a small real PNG of the bitmap's size (every pixel black).
		public bool Compress (CompressFormat format, int quality, Stream stream)
		{
			// The format and the quality are ignored, and the output is a PNG every time.
			Alive ();
			Png.Write (stream, Width, Height);
			return true;
		}

		public sealed class CompressFormat : Java.Lang.Object {
			CompressFormat () {}
			public static CompressFormat Png { get; } = new CompressFormat ();
		}

		public sealed class Config : Java.Lang.Object {
			Config () {}
			public static Config Argb8888 { get; } = new Config ();
		}
	}

	public class BitmapFactory : Java.Lang.Object {
		public class Options : Java.Lang.Object {
			public bool InJustDecodeBounds { get; set; }
			public int InSampleSize { get; set; }
			public Bitmap.Config InPreferredConfig { get; set; }
			public int OutHeight { get; set; }
			public int OutWidth { get; set; }
		}

		/// <summary>
		/// Only the size in a PNG, GIF or JPEG header is read, and no pixels are decoded. Any other
		/// format gives null, with OutWidth and OutHeight set to -1, even where Android could
		/// decode it.
		/// </summary>
		public static Bitmap DecodeStream (Stream @is, Rect outPadding, Options opts)
		{
			var size = Png.SizeOf (@is);
			if (opts != null) {
				opts.OutWidth = size?.Width ?? -1;
				opts.OutHeight = size?.Height ?? -1;
			}
			if (size == null || opts?.InJustDecodeBounds == true)
				return null;
			var sample = 1;
			while (sample * 2 <= (opts?.InSampleSize ?? 1))
				sample *= 2;
			return new Bitmap ((size.Value.Width + sample - 1) / sample, (size.Value.Height + sample - 1) / sample, opts?.InPreferredConfig, false);
		}

		public static Bitmap DecodeFile (string pathName) => DecodeFile (pathName, null);

		public static Bitmap DecodeFile (string pathName, Options opts)
		{
			if (!File.Exists (pathName))
				return null;
			using (var s = File.OpenRead (pathName))
				return DecodeStream (s, null, opts);
		}

		public static Bitmap DecodeResource (Resources res, int id)
		{
			var path = Context.Phone.Package.DrawableFile (id);
			return path == null ? null : DecodeFile (path);
		}
	}

	// PNG writing and image-size reading (PNG, GIF, JPEG) for the stand-in bitmaps.
	static class Png {
		static readonly uint[] Crc = new uint [256];

		static Png ()
		{
			for (uint n = 0; n < 256; n++) {
				var c = n;
				for (var k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xedb88320 ^ (c >> 1) : c >> 1;
				Crc [n] = c;
			}
		}

		public static void Write (Stream stream, int width, int height)
		{
			void Chunk (string type, byte[] data)
			{
				var body = new byte [4 + data.Length];
				Encoding.ASCII.GetBytes (type, 0, 4, body, 0);
				data.CopyTo (body, 4);
				var crc = 0xffffffffu;
				foreach (var b in body)
					crc = Crc [(crc ^ b) & 0xff] ^ (crc >> 8);
				stream.Write (BigEndian ((uint) data.Length), 0, 4);
				stream.Write (body, 0, body.Length);
				stream.Write (BigEndian (~crc), 0, 4);
			}
			stream.Write (new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new byte [13];
			BigEndian ((uint) width).CopyTo (header, 0);
			BigEndian ((uint) height).CopyTo (header, 4);
			header [8] = 8;
			Chunk ("IHDR", header);
			var pixels = new MemoryStream ();
			using (var z = new ZLibStream (pixels, CompressionLevel.Fastest, true)) {
				var row = new byte [width + 1];
				for (var y = 0; y < height; y++)
					z.Write (row, 0, row.Length);
			}
			Chunk ("IDAT", pixels.ToArray ());
			Chunk ("IEND", new byte [0]);
		}

		static byte[] BigEndian (uint v) => new[] { (byte) (v >> 24), (byte) (v >> 16), (byte) (v >> 8), (byte) v };

		public static (int Width, int Height)? SizeOf (Stream s)
		{
			var head = new byte [26];
			if (s == null || s.Read (head, 0, head.Length) < 10)
				return null;
			int Be (byte[] b, int i, int n) { var v = 0; for (var k = 0; k < n; k++) v = (v << 8) | b [i + k]; return v; }
			if (head [0] == 137 && head [1] == 'P')
				return (Be (head, 16, 4), Be (head, 20, 4));
			if (head [0] == 'G' && head [1] == 'I')
				return (head [6] | head [7] << 8, head [8] | head [9] << 8);
			if (head [0] != 0xff || head [1] != 0xd8)
				return null;
			var rest = new MemoryStream ();
			rest.Write (head, 0, head.Length);
			s.CopyTo (rest);
			var d = rest.ToArray ();
			for (var i = 2; i + 9 < d.Length;) {
				if (d [i] != 0xff) { i++; continue; }
				var marker = d [i + 1];
				if (marker >= 0xc0 && marker <= 0xcf && marker != 0xc4 && marker != 0xc8 && marker != 0xcc)
					return (Be (d, i + 7, 2), Be (d, i + 5, 2));
				i += 2 + Be (d, i + 2, 2);
			}
			return null;
		}
	}
}

namespace Android.Graphics.Drawables {
	public abstract class Drawable : Java.Lang.Object {
		internal int ResourceId;
	}

	public class BitmapDrawable : Drawable {
		public BitmapDrawable (Bitmap bitmap) { Bitmap = bitmap; }
		public Bitmap Bitmap { get; }
	}

	public class ColorDrawable : Drawable {
		public ColorDrawable (Color color) { Color = color; }
		public Color Color { get; set; }
	}
}

namespace Android.Media {
	public enum Orientation {
		Normal = 1,
		Rotate180 = 3,
		Rotate90 = 6,
		Rotate270 = 8,
	}

	// The stand-in's images carry no EXIF data, so every tag reads as its default.
	public class ExifInterface : Java.Lang.Object {
		public const string TagOrientation = "Orientation";

		public ExifInterface (string filename)
		{
			if (!File.Exists (filename))
				throw new FileNotFoundException (filename + ": open failed: ENOENT (No such file or directory)", filename);
		}

		public int GetAttributeInt (string tag, int defaultValue) => defaultValue;
	}
}

namespace Android.Renderscripts {
	using Android.Graphics;

	public class BaseObj : Java.Lang.Object {
		public virtual void Destroy () {}
	}

	public class RenderScript : Java.Lang.Object {
		public static RenderScript Create (Context ctx) => new RenderScript ();
		public void Destroy () {}
	}

	public class Element : BaseObj {
		public static Element U8_4 (RenderScript rs) => new Element ();
	}

	public class Type : BaseObj {
		internal int X, Y;
	}

	[Flags]
	public enum AllocationUsage {
		Script = 1,
	}

	public class Allocation : BaseObj {
		public Type Type { get; private set; }

		public sealed class MipmapControl : Java.Lang.Object {
			MipmapControl () {}
			public static MipmapControl MipmapFull { get; } = new MipmapControl ();
		}

		public static Allocation CreateFromBitmap (RenderScript rs, Bitmap b, MipmapControl mips, AllocationUsage usage) =>
			new Allocation { Type = new Type { X = b.Width, Y = b.Height } };
		public static Allocation CreateTyped (RenderScript rs, Type type) => new Allocation { Type = type };

		/// <summary>
		/// No pixels are copied; only the sizes are compared.
		/// </summary>
		public void CopyTo (Bitmap b)
		{
			if (b.Width != Type.X || b.Height != Type.Y)
				throw new ArgumentException ("Cannot update allocation from bitmap, sizes mismatch");
		}
	}

	public sealed class ScriptIntrinsicBlur : BaseObj {
		Allocation _input;
		public static ScriptIntrinsicBlur Create (RenderScript rs, Element e) => new ScriptIntrinsicBlur ();
		public void SetInput (Allocation ain) => _input = ain;
		public void SetRadius (float radius)
		{
			if (radius <= 0 || radius > 25)
				throw new ArgumentException ("Radius out of range (0 < r <= 25).");
		}
		/// <summary>
		/// No blur is computed; only the presence of an input and a matching output size are
		/// checked.
		/// </summary>
		public void ForEach (Allocation aout)
		{
			if (_input == null || aout.Type.X != _input.Type.X || aout.Type.Y != _input.Type.Y)
				throw new InvalidOperationException ("Blur needs an input allocation of the output's size.");
		}
	}
}
