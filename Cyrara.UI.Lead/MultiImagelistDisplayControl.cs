/*
 * Shows a list of raster images as a vertical stack of RasterImageViewer child controls inside one
 * scrollable area, with zoom and fit commands, selection tracking and print preview. Images come
 * in through AddImage or AddMultiPageImage, which wrap each image or page in a hidden viewer kept
 * both in list and in Controls. AdjustRasterImageViewerSizes then sizes, positions and reveals the
 * viewers, and SetScrollMinSize sets the scroll extent from those sizes, so the two run in that
 * order after every change to the images or their scale. Printing walks list one viewer per page,
 * with m_PrintPageNumber shared between ShowPrintPreview and the PrintPage handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Leadtools.Codecs;
using Leadtools.WinForms;
using Leadtools;
using System.Drawing.Printing;

namespace Cyrara.UI.Lead
{
    public class MultiImagelistDisplayControl : ScrollableControl
    {
        /// <summary>
        /// One viewer per shown image, in top-to-bottom display order; its indexes are the ones
        /// SelectedImageIndex, ScrollToImage, DeleteImage and printing use.
        /// </summary>
        private List<RasterImageViewer> list;

        /// <summary>
        /// Zero-based index into list of the next viewer to print; reset to 0 after the last page
        /// and after the preview dialog closes.
        /// </summary>
        private int m_PrintPageNumber;

        private System.ComponentModel.IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem zoomToolStripMenuItem;
        private ToolStripMenuItem zoominToolStripMenuItem;
        private ToolStripMenuItem zoomoutToolStripMenuItem;
        private ToolStripMenuItem zoomnormalToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem;
        /// <summary>
        /// Reads only the first viewer's mode, which matches the others after
        /// SetRasterViewerSizeModeAll has set them all; None while the list is empty.
        /// </summary>
        public RasterPaintSizeMode SizeMode
        {
            get
            {
                if (ImageCount == 0)
                {
                    return RasterPaintSizeMode.None;
                }

                return list[0].SizeMode;
            }
        }
        public int ImageCount
        {
            get
            {
                return list.Count;
            }
        }

        public event EventHandler SelectedImageIndexChanged;
        private int m_SelectedImageIndex;
        /// <summary>
        /// -1 means no selection. The setter raises SelectedImageIndexChanged on every assignment,
        /// even when the value is unchanged, and does not check the range.
        /// </summary>
        public int SelectedImageIndex
        {
            get { return m_SelectedImageIndex; }
            set
            {
                m_SelectedImageIndex = value;
                if (SelectedImageIndexChanged != null)
                    SelectedImageIndexChanged(this, null);
            }
        }

        /// <summary>
        /// list must exist before SetScrollMinSize runs, which here yields an empty scroll size;
        /// the field is set directly so no change event fires during construction.
        /// </summary>
        public MultiImagelistDisplayControl()
        {
            list = new List<RasterImageViewer>();

            InitializeComponent();

            InitTestimages();

            SetScrollMinSize();

            m_SelectedImageIndex = -1;
        }

        public void InitTestimages()
        {
        }

        /// <summary>
        /// The viewer stays hidden until a layout pass makes it visible, so with DoUpdate false it
        /// appears only after DoUpdate or another update runs. Enter and MouseHover share one
        /// handler, so hovering over a viewer also selects it.
        /// </summary>
        public void AddImage(RasterImage image, bool DoUpdate)
        {
            RasterImageViewer rasterImageViewer = new RasterImageViewer();

            rasterImageViewer.Image = image;
            rasterImageViewer.Visible = false;

            list.Add(rasterImageViewer);            
            
            this.Controls.Add(rasterImageViewer);

            rasterImageViewer.Enter += new EventHandler(rasterImageViewer_Enter);
            rasterImageViewer.MouseHover += new EventHandler(rasterImageViewer_Enter);

            if (DoUpdate)
            {
                AdjustRasterImageViewerSizes();
                SetScrollMinSize();
            }
        }

        /// <summary>
        /// Loads only page 1 (the two 1 arguments are first and last page); Startup and Shutdown
        /// bracket the codecs for this one call.
        /// </summary>
        public void AddImage(string Path, bool DoUpdate)
        {
            RasterCodecs.Startup();
            RasterCodecs codecs = new RasterCodecs();

            RasterImage image = codecs.Load(Path, 0, CodecsLoadByteOrder.BgrOrGray, 1, 1);

            AddImage(image, DoUpdate);

            codecs.Dispose();
            RasterCodecs.Shutdown();
        }

        public void AddMultiPageImage(string FileName)
        {
            RasterCodecs.Startup();
            RasterCodecs codecs = new RasterCodecs();

            RasterImage image = codecs.Load(FileName);
            AddMultiPageImage(image);

            codecs.Dispose();
            RasterCodecs.Shutdown();
        }

        /// <summary>
        /// The stream covers the whole array, and Load(stream) reads all pages for the RasterImage
        /// overload to split.
        /// </summary>
        public void AddMultiPageImage(byte[] imgdata)
        {
            System.IO.MemoryStream mem = new System.IO.MemoryStream(imgdata, 0, imgdata.Length);
            RasterCodecs.Startup();
            RasterCodecs codecs = new RasterCodecs();

            RasterImage image = codecs.Load(mem);
            AddMultiPageImage(image);

            codecs.Dispose();
            RasterCodecs.Shutdown();
        }


        public void AddMultiPageImage(RasterImage image)
        {
            int pageNumber;
            // RasterImage pages are 1-based, so a 3-page image gives pages 1, 2, 3 and three
            // viewers in that order.
            int pageCount = image.PageCount;
            for (pageNumber = 1; pageNumber <= pageCount; pageNumber++)
            {
                // Selects the page and hands each viewer its own copy of it, so every viewer keeps
                // its page. The layout runs only once, after the last page, instead of once per page.
                image.Page = pageNumber;
                AddImage(image.Clone(), false);
            }
            DoUpdate();
        }
        public void DoUpdate()
        {
            AdjustRasterImageViewerSizes();
            SetScrollMinSize();
        }
        /// <summary>
        /// index must lie within list. The handlers are removed before disposal; removing with a
        /// new delegate works because delegates compare equal by target and method.
        /// SelectedImageIndex is not adjusted here.
        /// </summary>
        public void DeleteImage(int index, bool DoUpdate)
        {
            RasterImageViewer ctrl = list[index];

            list.Remove(ctrl);
            ctrl.Enter -= new EventHandler(rasterImageViewer_Enter);
            ctrl.MouseHover -= new EventHandler(rasterImageViewer_Enter);
            this.Controls.Remove(ctrl);
            ctrl.Dispose();

            if (DoUpdate)
            {
                AdjustRasterImageViewerSizes();
                SetScrollMinSize();
            }
        }

        /// <summary>
        /// Always deletes index 0 until the list is empty and runs layout once at the end, which
        /// leaves a scroll size of 0 by 0.
        /// </summary>
        public void DeleteAllImages()
        {
            while(list.Count > 0)
            {
                DeleteImage(0, false);
            }
        
            AdjustRasterImageViewerSizes();
            SetScrollMinSize();
        }

        /// <summary>
        /// Height is the sum and width the maximum of the viewer sizes: viewers of 300x400 and
        /// 500x200 give 500x600. It reads the sizes AdjustRasterImageViewerSizes sets, so it runs
        /// after that.
        /// </summary>
        private void SetScrollMinSize()
        {
            Size size = new Size();

            for (int i = 0; i < list.Count; i++)
            {
                size.Height += list[i].Height;

                if (size.Width < list[i].Width)
                {
                    size.Width = list[i].Width;
                }
            }

            this.AutoScrollMinSize = size;
        }

        /// <summary>
        /// Starting from AutoScrollPosition, which is zero or negative when scrolled, places the
        /// viewers in client coordinates that follow the current scroll offset.
        /// </summary>
        private void AdjustRasterImageViewerSizes()
        {
            Point autoPos = this.AutoScrollPosition;

            int Y = autoPos.Y;
            int X = autoPos.X;

            for (int i = 0; i < list.Count; i++)
            {
                RasterImageViewer rasterImageViewer = list[i];

                int width;
                int height;

                // Size is the logical view scaled plus 4 pixels: width 200 at ScaleFactor 1.5
                // gives 304.
                width = (int)(rasterImageViewer.LogicalViewRectangle.Width * rasterImageViewer.ScaleFactor + 4);
                height = (int)(rasterImageViewer.LogicalViewRectangle.Height * rasterImageViewer.ScaleFactor + 4);

                rasterImageViewer.Left = X;
                rasterImageViewer.Top = Y;
                rasterImageViewer.Size = new Size(width, height);

                // Each viewer starts at the previous one's bottom, so the stack has no gaps.
                Y = rasterImageViewer.Bottom;
                if (!rasterImageViewer.Visible)
                {
                    rasterImageViewer.Visible = true;
                }
            }
        }

        /// <summary>
        /// Only the upper bound is checked; an index at or above ImageCount does nothing and leaves
        /// the selection unchanged.
        /// </summary>
        public void ScrollToImage(int index)
        {
            //check if the index exceed our image count
            if (index < list.Count)
            {
                ScrollControlIntoView(list[index]);
                SelectedImageIndex = index;
            }
        }

        public void ScrollToTop()
        {
            if (list.Count > 0)
            {
                ScrollControlIntoView(list[0]);
                SelectedImageIndex = 0;
            }
        }

        public void ScrollToBottom()
        {
            if (list.Count > 0)
            {
                ScrollControlIntoView(list[list.Count - 1]);
                SelectedImageIndex = (list.Count - 1);
            }
        }

        #region zoom 
        /// <summary>
        /// Halves each viewer's current factor, so repeated calls go 1, 0.5, 0.25; zoomIn doubles
        /// it the same way.
        /// </summary>
        public void zoomOut()
        {
            ZoomAll(.5f);
            AdjustRasterImageViewerSizes();
            SetScrollMinSize();
        }

        public void zoomIn()
        {
            ZoomAll(2);
            AdjustRasterImageViewerSizes();
            SetScrollMinSize();
        }

        public void zoomNormal()
        {
            Normal();
        }

        /// <summary>
        /// Multiplies rather than sets, so zoom steps compound on whatever scale each viewer
        /// already has.
        /// </summary>
        private void ZoomAll(float ScaleFactor)
        {
            for (int i = 0; i < list.Count; i++)
            {
                RasterImageViewer rasterImageViewer = list[i];
                rasterImageViewer.ScaleFactor *= ScaleFactor;
            }
        }

        /// <summary>
        /// Border padding is cleared for every mode except None.
        /// </summary>
        private void SetRasterViewerSizeModeAll(RasterPaintSizeMode SizeMode)
        {
            for (int i = 0; i < list.Count; i++)
            {
                RasterImageViewer rasterImageViewer = list[i];
                rasterImageViewer.SizeMode = SizeMode;

                if (SizeMode == RasterPaintSizeMode.None)
                    continue;

                rasterImageViewer.BorderPadding.Left = 0;
                rasterImageViewer.BorderPadding.Top = 0;
            }
        }

        /// <summary>
        /// Sets mode None and ScaleFactor 1 on every viewer, undoing both fit modes and any zoom
        /// steps before relayout.
        /// </summary>
        private void Normal()
        {
            SetRasterViewerSizeModeAll(RasterPaintSizeMode.None);
            for (int i = 0; i < list.Count; i++)
            {
                RasterImageViewer rasterImageViewer = list[i];

                rasterImageViewer.ScaleFactor = 1;
            }

            AdjustRasterImageViewerSizes();
            SetScrollMinSize();

        }

        public void Fit()
        {
            SetRasterViewerSizeModeAll(RasterPaintSizeMode.Fit);
            AdjustRasterImageViewerSizes();
            SetScrollMinSize();
        }

        public void FitWidth()
        {
            SetRasterViewerSizeModeAll(RasterPaintSizeMode.FitWidth);
            AdjustRasterImageViewerSizes();
            SetScrollMinSize();            
        }

        public void Stretch()
        {
            SetRasterViewerSizeModeAll(RasterPaintSizeMode.Stretch);
            AdjustRasterImageViewerSizes();
            SetScrollMinSize();  
        }
        #endregion

        /// <summary>
        /// Shared by the three zoom menu items and tells them apart by reference to the sender.
        /// </summary>
        private void ContextMenuStripItemClicked(object sender, EventArgs e)
        {
            if (sender == zoominToolStripMenuItem)
            {
                zoomIn();
            }

            if (sender == zoomoutToolStripMenuItem)
            {
                zoomOut();
            }

            if (sender == zoomnormalToolStripMenuItem)
            {
                zoomNormal();
            }
        }

        /// <summary>
        /// Selection becomes the viewer's position in list, on focus entry or mouse hover.
        /// </summary>
        private void rasterImageViewer_Enter(object sender, EventArgs e)
        {
            if (sender is RasterImageViewer)
            {
                SelectedImageIndex = list.IndexOf((RasterImageViewer)sender);
            }
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPrintPreview();
        }

        private void ShowPrintPreview()
        {
            // Nothing is printed, and no preview shown, while no image is loaded.
            if (list.Count == 0)
            {
                return;
            }

            // Create and initialize a PrintDocument object
            PrintDocument printDocument = new PrintDocument();

            // Assign an event handler for the PrintPage event
            printDocument.PrintPage += new PrintPageEventHandler(this.PrintDocument_PrintPage);

            // Create and initialize the Print Preview dialog box
            PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog();
            // The preview dialog drives PrintDocument_PrintPage, one call per page, until
            // HasMorePages is false.
            printPreviewDialog.Document = printDocument;

            // Show the Print Preview dialog box
            printPreviewDialog.ShowDialog(this);
            // ShowDialog blocks until the dialog closes, so the disposals and the reset below run
            // after all printing is done.
            printPreviewDialog.Dispose();
            printDocument.Dispose();

            // Reset the page number
            m_PrintPageNumber = 0;
        }

        /// <summary>
        /// Prints one viewer per call, fitted and centered, using the page of the image that viewer
        /// holds.
        /// </summary>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Create a RasterImagePrinter and setup the painter to print, fit, align, and crop the image
            RasterImagePrinter printer = new RasterImagePrinter();
            printer.SizeMode = RasterPaintSizeMode.Fit;
            printer.HorizontalAlignMode = RasterPaintAlignMode.Center;
            printer.VerticalAlignMode = RasterPaintAlignMode.Center;
            printer.ImageRectangle = Rectangle.Empty;
            printer.PageRectangle = RectangleF.Empty;

            printer.PaintProperties = RasterPaintProperties.Default;

            // Each PrintPage call prints the viewer at m_PrintPageNumber. This needs at least one
            // image in list, which ShowPrintPreview makes sure of.
            RasterImageViewer rasterImageViewer = list[m_PrintPageNumber];

            // Print the image
            printer.Print(rasterImageViewer.Image, rasterImageViewer.Image.Page, e);


            // For the third of five viewers this reads "Page 3 of 5", drawn in a 500 by 50 box 50
            // units from the left edge whose top is 50 units above the page bottom.
            string text = "Page " + (m_PrintPageNumber + 1).ToString() + " of " + list.Count.ToString();
            Font font = new Font("Arial", 16);
            SolidBrush solidBrush = new SolidBrush(Color.Black);
            float xvalue = 50f;
            float yvalue = e.PageBounds.Bottom - 50f;

            float height = 50f;
            float width = 500f;

            RectangleF rectangleF = new RectangleF(xvalue, yvalue, width, height);
            e.Graphics.DrawString(text, font, solidBrush, rectangleF);
            font.Dispose();
            solidBrush.Dispose();

            // Increment the page number
            m_PrintPageNumber++;

            // Set HasMorePages so that PrintPage is called again
            if (m_PrintPageNumber < list.Count)
            {
                e.HasMorePages = true;
            }
            else
            {
                // Resetting here lets the next preview or print start again at the first viewer.
                e.HasMorePages = false;
                m_PrintPageNumber = 0;
            }
        }
        #region Visual Stuff

        /// <summary>
        /// components owns the context menu; the viewers are child controls, which the base
        /// Control.Dispose disposes along with the rest of Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.zoomToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoominToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomoutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zoomnormalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoomToolStripMenuItem,
            this.printToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(225, 70);
            // 
            // zoomToolStripMenuItem
            // 
            this.zoomToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.zoominToolStripMenuItem,
            this.zoomoutToolStripMenuItem,
            this.zoomnormalToolStripMenuItem});
            this.zoomToolStripMenuItem.Name = "zoomToolStripMenuItem";
            this.zoomToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.zoomToolStripMenuItem.Text = "Zoom";
            // 
            // zoominToolStripMenuItem
            // 
            this.zoominToolStripMenuItem.Name = "zoominToolStripMenuItem";
            this.zoominToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.zoominToolStripMenuItem.Text = "In";
            this.zoominToolStripMenuItem.Click += new System.EventHandler(this.ContextMenuStripItemClicked);
            // 
            // zoomoutToolStripMenuItem
            // 
            this.zoomoutToolStripMenuItem.Name = "zoomoutToolStripMenuItem";
            this.zoomoutToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.zoomoutToolStripMenuItem.Text = "Out";
            this.zoomoutToolStripMenuItem.Click += new System.EventHandler(this.ContextMenuStripItemClicked);
            // 
            // zoomnormalToolStripMenuItem
            // 
            this.zoomnormalToolStripMenuItem.Name = "zoomnormalToolStripMenuItem";
            this.zoomnormalToolStripMenuItem.Size = new System.Drawing.Size(137, 22);
            this.zoomnormalToolStripMenuItem.Text = "Normal";
            this.zoomnormalToolStripMenuItem.Click += new System.EventHandler(this.ContextMenuStripItemClicked);
            // 
            // printToolStripMenuItem
            // 
            this.printToolStripMenuItem.Name = "printToolStripMenuItem";
            this.printToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.printToolStripMenuItem.Text = "Print";
            this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
            // 
            // MultiImagelistDisplayControl
            // 
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
