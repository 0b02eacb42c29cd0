// Stand-in for the LEADTOOLS imaging SDK codecs (namespace Leadtools.Codecs). This is not the real
// product. libgdiplus (Mono) cannot write LZW or indexed TIFF, so this writes the TIFF itself.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace Leadtools.Codecs
{
	/// <summary>
	/// Writes pages (1 bpp black and white, 8 bpp grey, 24 bpp RGB or 32 bpp RGBA bitmaps, as made
	/// by RasterImage.ConvertBitmap) as a little-endian multi-page TIFF, one LZW strip per page.
	/// </summary>
	internal static class TiffLzwWriter
	{
		private const ushort TypeShort = 3;
		private const ushort TypeLong = 4;
		private const ushort TypeRational = 5;

		public static void Write(List<Bitmap> pages, Stream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);
			writer.Write((byte)'I');
			writer.Write((byte)'I');
			writer.Write((ushort)42);
			writer.Write(8u);
			uint position = 8;

			for (int i = 0; i < pages.Count; i++)
			{
				Bitmap page = pages[i];
				int samples;
				int bitsPerSample;
				byte[] data = Lzw(PixelBytes(page, out samples, out bitsPerSample));

				// Layout of a page: the directory, then the values too big for it, then the strip.
				int entries = samples == 4 ? 13 : 12;
				uint valuesOffset = position + 2 + 12 * (uint)entries + 4;
				uint bitsOffset = valuesOffset;
				uint resolutionOffset = bitsOffset + (samples > 1 ? 2 * (uint)samples : 0);
				uint dataOffset = resolutionOffset + 16;
				uint end = dataOffset + (uint)data.Length + (uint)(data.Length % 2);
				uint next = i < pages.Count - 1 ? end : 0;

				writer.Write((ushort)entries);
				Entry(writer, 0x100, TypeLong, 1, (uint)page.Width);
				Entry(writer, 0x101, TypeLong, 1, (uint)page.Height);
				Entry(writer, 0x102, TypeShort, (uint)samples, samples > 1 ? bitsOffset : (uint)bitsPerSample);
				Entry(writer, 0x103, TypeShort, 1, 5);
				Entry(writer, 0x106, TypeShort, 1, samples == 1 ? 1u : 2u);
				Entry(writer, 0x111, TypeLong, 1, dataOffset);
				Entry(writer, 0x115, TypeShort, 1, (uint)samples);
				Entry(writer, 0x116, TypeLong, 1, (uint)page.Height);
				Entry(writer, 0x117, TypeLong, 1, (uint)data.Length);
				Entry(writer, 0x11A, TypeRational, 1, resolutionOffset);
				Entry(writer, 0x11B, TypeRational, 1, resolutionOffset + 8);
				Entry(writer, 0x128, TypeShort, 1, 2);
				if (samples == 4)
					Entry(writer, 0x152, TypeShort, 1, 2);
				writer.Write(next);

				if (samples > 1)
				{
					for (int s = 0; s < samples; s++)
						writer.Write((ushort)bitsPerSample);
				}
				writer.Write(Resolution(page.HorizontalResolution));
				writer.Write(100u);
				writer.Write(Resolution(page.VerticalResolution));
				writer.Write(100u);
				writer.Write(data);
				if (data.Length % 2 == 1)
					writer.Write((byte)0);
				position = end;
			}
			writer.Flush();
		}

		/// <summary>Dots per inch times 100; libgdiplus leaves new bitmaps at 0 dpi, written as 96.</summary>
		private static uint Resolution(float dpi)
		{
			return (uint)((dpi > 0 ? dpi : 96) * 100);
		}

		private static void Entry(BinaryWriter writer, ushort tag, ushort type, uint count, uint value)
		{
			writer.Write(tag);
			writer.Write(type);
			writer.Write(count);
			writer.Write(value);
		}

		/// <summary>The rows of page as TIFF stores them: packed bits, grey bytes or RGB(A).</summary>
		private static byte[] PixelBytes(Bitmap page, out int samples, out int bitsPerSample)
		{
			int bitsPerPixel = Image.GetPixelFormatSize(page.PixelFormat);
			samples = bitsPerPixel <= 8 ? 1 : bitsPerPixel / 8;
			bitsPerSample = bitsPerPixel == 1 ? 1 : 8;
			int rowLength = (page.Width * bitsPerPixel + 7) / 8;
			byte[] pixels = new byte[rowLength * page.Height];

			BitmapData data = page.LockBits(new Rectangle(0, 0, page.Width, page.Height), ImageLockMode.ReadOnly, page.PixelFormat);
			for (int y = 0; y < page.Height; y++)
				Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * rowLength, rowLength);
			page.UnlockBits(data);

			// Bitmaps keep BGR(A), TIFF wants RGB(A).
			if (samples > 1)
			{
				for (int i = 0; i < pixels.Length; i += samples)
				{
					byte blue = pixels[i];
					pixels[i] = pixels[i + 2];
					pixels[i + 2] = blue;
				}
			}
			return pixels;
		}

		/// <summary>
		/// TIFF LZW: codes of 9 to 12 bits, most significant bit first, starting with Clear (256) and
		/// ending with EndOfInformation (257). The code width grows one code early, as TIFF readers expect.
		/// </summary>
		private static byte[] Lzw(byte[] input)
		{
			MemoryStream output = new MemoryStream();
			Dictionary<int, int> table = new Dictionary<int, int>();
			int width = 9;
			int next = 258;
			int bits = 0;
			int bitCount = 0;

			void Put(int code)
			{
				bits = (bits << width) | code;
				bitCount += width;
				while (bitCount >= 8)
				{
					bitCount -= 8;
					output.WriteByte((byte)(bits >> bitCount));
				}
				bits &= (1 << bitCount) - 1;
			}

			void Added()
			{
				next++;
				if (next == 4094)
				{
					Put(256);
					table.Clear();
					next = 258;
					width = 9;
				}
				else if (next > (1 << width) - 1)
				{
					width++;
				}
			}

			Put(256);
			int prefix = -1;
			foreach (byte b in input)
			{
				if (prefix < 0)
				{
					prefix = b;
					continue;
				}
				int key = (prefix << 8) | b;
				int code;
				if (table.TryGetValue(key, out code))
				{
					prefix = code;
					continue;
				}
				Put(prefix);
				table[key] = next;
				Added();
				prefix = b;
			}
			if (prefix >= 0)
			{
				Put(prefix);
				Added();
			}
			Put(257);
			if (bitCount > 0)
				output.WriteByte((byte)(bits << (8 - bitCount)));
			return output.ToArray();
		}
	}
}
