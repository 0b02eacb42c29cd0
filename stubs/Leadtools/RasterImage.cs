// Stand-in for the LEADTOOLS imaging SDK (namespace Leadtools). This is not the real product:
// it is a small replacement, built on System.Drawing, with only the members this solution uses.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace Leadtools
{
	public enum RasterImageFormat
	{
		TifLzw
	}

	/// <summary>
	/// One or more pages, each held as a System.Drawing Bitmap in its own depth: 1 bpp black and
	/// white, 8 bpp grey, 24 bpp colour or 32 bpp colour with alpha. Page is 1-based.
	/// </summary>
	public class RasterImage
	{
		private readonly List<Bitmap> pages;

		internal RasterImage(List<Bitmap> pages)
		{
			this.pages = pages;
			Page = 1;
		}

		public int Page { get; set; }

		public int PageCount
		{
			get { return pages.Count; }
		}

		public int BitsPerPixel
		{
			get { return Image.GetPixelFormatSize(CurrentBitmap.PixelFormat); }
		}

		public int Width
		{
			get { return CurrentBitmap.Width; }
		}

		public int Height
		{
			get { return CurrentBitmap.Height; }
		}

		/// <summary>A new one-page image holding a copy of the current page.</summary>
		public RasterImage Clone()
		{
			return new RasterImage(new List<Bitmap> { CopyBitmap(CurrentBitmap) });
		}

		internal Bitmap CurrentBitmap
		{
			get { return pages[Page - 1]; }
		}

		internal List<Bitmap> Pages
		{
			get { return pages; }
		}

		/// <summary>A copy in the same pixel format and resolution.</summary>
		internal static Bitmap CopyBitmap(Bitmap source)
		{
			Bitmap copy = source.Clone(new Rectangle(0, 0, source.Width, source.Height), source.PixelFormat);
			CopyResolution(source, copy);
			return copy;
		}

		/// <summary>libgdiplus gives new bitmaps 0 dpi and refuses 0 in SetResolution, so 0 is not copied.</summary>
		internal static void CopyResolution(Bitmap source, Bitmap target)
		{
			if (source.HorizontalResolution > 0 && source.VerticalResolution > 0)
				target.SetResolution(source.HorizontalResolution, source.VerticalResolution);
		}

		/// <summary>
		/// The depth a page is kept in: 1 and 8 (grey) stay, other indexed depths become 8, 32 stays,
		/// everything else becomes 24.
		/// </summary>
		internal static int StandardDepth(int bitsPerPixel)
		{
			if (bitsPerPixel == 1 || bitsPerPixel == 32)
				return bitsPerPixel;
			return bitsPerPixel <= 8 ? 8 : 24;
		}

		/// <summary>
		/// A new Bitmap with the picture of source at 1 bpp (black and white, threshold at mid grey),
		/// 8 bpp (grey), 24 bpp (colour) or 32 bpp (colour with alpha). Indexed bitmaps cannot be
		/// drawn on, so 1 and 8 bpp are filled through LockBits from a 24 bpp copy.
		/// </summary>
		internal static Bitmap ConvertBitmap(Bitmap source, int bitsPerPixel)
		{
			int width = source.Width;
			int height = source.Height;
			Rectangle rect = new Rectangle(0, 0, width, height);

			Bitmap colour = new Bitmap(width, height, bitsPerPixel == 32 ? PixelFormat.Format32bppArgb : PixelFormat.Format24bppRgb);
			CopyResolution(source, colour);
			using (Graphics g = Graphics.FromImage(colour))
			{
				if (bitsPerPixel != 32)
					g.Clear(Color.White);
				g.DrawImage(source, rect);
			}
			if (bitsPerPixel != 1 && bitsPerPixel != 8)
				return colour;

			Bitmap result = new Bitmap(width, height, bitsPerPixel == 1 ? PixelFormat.Format1bppIndexed : PixelFormat.Format8bppIndexed);
			CopyResolution(source, result);
			ColorPalette palette = result.Palette;
			for (int i = 0; i < palette.Entries.Length; i++)
			{
				int v = bitsPerPixel == 1 ? i * 255 : i;
				palette.Entries[i] = Color.FromArgb(v, v, v);
			}
			result.Palette = palette;

			BitmapData src = colour.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			BitmapData dst = result.LockBits(rect, ImageLockMode.WriteOnly, result.PixelFormat);
			byte[] srcRow = new byte[width * 3];
			byte[] dstRow = new byte[bitsPerPixel == 1 ? (width + 7) / 8 : width];
			for (int y = 0; y < height; y++)
			{
				Marshal.Copy(src.Scan0 + y * src.Stride, srcRow, 0, srcRow.Length);
				Array.Clear(dstRow, 0, dstRow.Length);
				for (int x = 0; x < width; x++)
				{
					int grey = (srcRow[x * 3 + 2] * 299 + srcRow[x * 3 + 1] * 587 + srcRow[x * 3] * 114) / 1000;
					if (bitsPerPixel == 8)
						dstRow[x] = (byte)grey;
					else if (grey >= 128)
						dstRow[x >> 3] |= (byte)(0x80 >> (x & 7));
				}
				Marshal.Copy(dstRow, 0, dst.Scan0 + y * dst.Stride, dstRow.Length);
			}
			result.UnlockBits(dst);
			colour.UnlockBits(src);
			colour.Dispose();
			return result;
		}
	}
}
