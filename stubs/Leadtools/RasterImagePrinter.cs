// Stand-in for the LEADTOOLS imaging SDK printer (namespace Leadtools.WinForms). This is not the
// real product: it draws a RasterImage page onto a print page with System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace Leadtools.WinForms
{
	/// <summary>
	/// Prints one page of a RasterImage fitted and centred on the page. The size, align, image
	/// rectangle and paint settings are kept but only Fit and Center are drawn.
	/// </summary>
	public class RasterImagePrinter
	{
		public RasterPaintSizeMode SizeMode { get; set; }
		public RasterPaintAlignMode HorizontalAlignMode { get; set; }
		public RasterPaintAlignMode VerticalAlignMode { get; set; }
		public Rectangle ImageRectangle { get; set; }
		public RectangleF PageRectangle { get; set; }
		public RasterPaintProperties PaintProperties { get; set; }

		/// <summary>
		/// Draws page pageNumber (1-based) of image fitted and centred on PageRectangle, or on the
		/// margin bounds when PageRectangle is empty. image.Page is not changed.
		/// </summary>
		public void Print(RasterImage image, int pageNumber, PrintPageEventArgs e)
		{
			Bitmap bitmap = image.Pages[pageNumber - 1];
			RectangleF area = PageRectangle.IsEmpty ? (RectangleF)e.MarginBounds : PageRectangle;

			float scale = Math.Min(area.Width / bitmap.Width, area.Height / bitmap.Height);
			float width = bitmap.Width * scale;
			float height = bitmap.Height * scale;
			e.Graphics.DrawImage(bitmap, area.X + (area.Width - width) / 2, area.Y + (area.Height - height) / 2, width, height);
		}
	}
}
