// Stand-in for the LEADTOOLS imaging SDK codecs (namespace Leadtools.Codecs). This is not the real
// product: a small replacement that reads and writes images through System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace Leadtools.Codecs
{
	public enum CodecsLoadByteOrder
	{
		BgrOrGray
	}

	public class RasterCodecs : IDisposable
	{
		private const int TagBitsPerSample = 0x102;
		private const int TagSamplesPerPixel = 0x115;

		public static void Startup()
		{
		}

		public static void Shutdown()
		{
		}

		public void Dispose()
		{
		}

		/// <summary>Loads all pages in their stored bits per pixel.</summary>
		public RasterImage Load(string fileName)
		{
			return Load(fileName, 0, CodecsLoadByteOrder.BgrOrGray, 1, -1);
		}

		/// <summary>Loads all pages in their stored bits per pixel.</summary>
		public RasterImage Load(Stream stream)
		{
			return new RasterImage(ReadPages(stream, 0, 1, -1));
		}

		/// <summary>
		/// Loads pages firstPage to lastPage (1-based, -1 for the last page). bitsPerPixel 0 keeps
		/// the stored depth, 1, 8 or 24 converts to black and white, grey or colour.
		/// </summary>
		public RasterImage Load(string fileName, int bitsPerPixel, CodecsLoadByteOrder order, int firstPage, int lastPage)
		{
			using (FileStream stream = File.OpenRead(fileName))
			{
				return new RasterImage(ReadPages(stream, bitsPerPixel, firstPage, lastPage));
			}
		}

		/// <summary>
		/// Writes every page of image as one LZW-compressed multi-page TIFF, at bitsPerPixel (1 black
		/// and white, 8 grey, 24 colour; 0 keeps each page's own depth).
		/// </summary>
		public void Save(RasterImage image, Stream stream, RasterImageFormat format, int bitsPerPixel)
		{
			List<Bitmap> pages = new List<Bitmap>();
			foreach (Bitmap page in image.Pages)
			{
				int depth = bitsPerPixel != 0 ? bitsPerPixel : RasterImage.StandardDepth(Image.GetPixelFormatSize(page.PixelFormat));
				pages.Add(RasterImage.ConvertBitmap(page, depth));
			}

			// libgdiplus (System.Drawing under Mono) cannot write indexed pages or several frames and
			// ignores the compression, so the pages are written by TiffLzwWriter.
			TiffLzwWriter.Write(pages, stream);

			foreach (Bitmap page in pages)
				page.Dispose();
		}

		private static List<Bitmap> ReadPages(Stream stream, int bitsPerPixel, int firstPage, int lastPage)
		{
			List<Bitmap> pages = new List<Bitmap>();
			using (Bitmap file = new Bitmap(stream))
			{
				int count = file.FrameDimensionsList.Contains(FrameDimension.Page.Guid) ? file.GetFrameCount(FrameDimension.Page) : 1;
				if (lastPage == -1)
					lastPage = count;

				for (int page = firstPage; page <= lastPage; page++)
				{
					if (count > 1)
						file.SelectActiveFrame(FrameDimension.Page, page - 1);

					// libgdiplus loads every TIFF page as 32 bpp, so the stored depth comes from the
					// TIFF tags and the page is converted back to it.
					int stored = StoredBitsPerPixel(file);
					Bitmap bitmap = Image.GetPixelFormatSize(file.PixelFormat) == stored ? RasterImage.CopyBitmap(file) : RasterImage.ConvertBitmap(file, RasterImage.StandardDepth(stored));

					if (bitsPerPixel != 0 && bitsPerPixel != Image.GetPixelFormatSize(bitmap.PixelFormat))
					{
						Bitmap converted = RasterImage.ConvertBitmap(bitmap, bitsPerPixel);
						bitmap.Dispose();
						bitmap = converted;
					}
					pages.Add(bitmap);
				}
			}
			return pages;
		}

		/// <summary>The depth the file stores: for TIFF from its tags, otherwise the pixel format.</summary>
		private static int StoredBitsPerPixel(Image image)
		{
			if (image.RawFormat.Equals(ImageFormat.Tiff) && image.PropertyIdList.Contains(TagBitsPerSample) && image.PropertyIdList.Contains(TagSamplesPerPixel))
				return ShortTag(image, TagBitsPerSample) * ShortTag(image, TagSamplesPerPixel);
			return Image.GetPixelFormatSize(image.PixelFormat);
		}

		/// <summary>The first SHORT value of a tag, or 0 when the tag is missing.</summary>
		private static int ShortTag(Image image, int id)
		{
			if (!image.PropertyIdList.Contains(id))
				return 0;
			byte[] value = image.GetPropertyItem(id).Value;
			return BitConverter.ToUInt16(value, 0);
		}
	}
}
