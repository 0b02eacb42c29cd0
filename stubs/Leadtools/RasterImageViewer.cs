// Stand-in for the LEADTOOLS imaging SDK viewer (namespace Leadtools.WinForms). This is not the
// real product: a plain control that draws a RasterImage page with System.Drawing.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Leadtools.WinForms
{
	public enum RasterPaintSizeMode
	{
		None,
		Fit,
		FitWidth,
		Stretch
	}

	public enum RasterPaintAlignMode
	{
		Center
	}

	public class RasterPaintProperties
	{
		public static RasterPaintProperties Default
		{
			get { return new RasterPaintProperties(); }
		}
	}

	/// <summary>The space between the viewer's edge and the image, in pixels.</summary>
	public class RasterViewerBorderPadding
	{
		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
	}

	/// <summary>Shows the current page of Image, drawn as SizeMode and ScaleFactor say.</summary>
	public class RasterImageViewer : Control
	{
		private RasterImage image;
		private double scaleFactor = 1;
		private RasterPaintSizeMode sizeMode = RasterPaintSizeMode.None;
		private readonly RasterViewerBorderPadding borderPadding;

		public RasterImageViewer()
		{
			// 2 pixels on every side, so a viewer sized to the image plus 4 shows it whole.
			borderPadding = new RasterViewerBorderPadding { Left = 2, Top = 2, Right = 2, Bottom = 2 };
			DoubleBuffered = true;
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		public RasterImage Image
		{
			get { return image; }
			set
			{
				image = value;
				Invalidate();
			}
		}

		public double ScaleFactor
		{
			get { return scaleFactor; }
			set
			{
				scaleFactor = value;
				Invalidate();
			}
		}

		public RasterPaintSizeMode SizeMode
		{
			get { return sizeMode; }
			set
			{
				sizeMode = value;
				Invalidate();
			}
		}

		public RasterViewerBorderPadding BorderPadding
		{
			get { return borderPadding; }
		}

		/// <summary>
		/// The size the image is laid out at, before ScaleFactor: its own size in None mode (or with
		/// no parent), otherwise fitted, fitted to the width or stretched into the parent's client
		/// area less 4 pixels.
		/// </summary>
		public Rectangle LogicalViewRectangle
		{
			get
			{
				if (image == null)
					return Rectangle.Empty;

				Size size = new Size(image.Width, image.Height);
				if (Parent == null || sizeMode == RasterPaintSizeMode.None)
					return new Rectangle(Point.Empty, size);

				Size area = new Size(Math.Max(1, Parent.ClientSize.Width - 4), Math.Max(1, Parent.ClientSize.Height - 4));
				return new Rectangle(Point.Empty, Layout(size, area, sizeMode));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (image == null)
				return;

			Bitmap bitmap = image.CurrentBitmap;
			Size size;
			if (sizeMode == RasterPaintSizeMode.None)
			{
				size = new Size((int)(bitmap.Width * scaleFactor), (int)(bitmap.Height * scaleFactor));
			}
			else
			{
				Size area = new Size(ClientSize.Width - borderPadding.Left - borderPadding.Right, ClientSize.Height - borderPadding.Top - borderPadding.Bottom);
				size = Layout(bitmap.Size, area, sizeMode);
			}
			e.Graphics.DrawImage(bitmap, new Rectangle(new Point(borderPadding.Left, borderPadding.Top), size));
		}

		/// <summary>The size of an image of imageSize fitted, fitted to the width or stretched into area.</summary>
		internal static Size Layout(Size imageSize, Size area, RasterPaintSizeMode mode)
		{
			switch (mode)
			{
				case RasterPaintSizeMode.Fit:
					double scale = Math.Min((double)area.Width / imageSize.Width, (double)area.Height / imageSize.Height);
					return new Size((int)(imageSize.Width * scale), (int)(imageSize.Height * scale));
				case RasterPaintSizeMode.FitWidth:
					return new Size(area.Width, (int)((double)area.Width * imageSize.Height / imageSize.Width));
				case RasterPaintSizeMode.Stretch:
					return area;
				default:
					return imageSize;
			}
		}
	}
}
