/*
 * Displays the picture pictureBoxD inside the scroll viewer svPictureBoxD, with stretch modes
 * chosen from a menu, left-drag panning, zoom steps and a fit toggle. Size-changed handlers keep
 * the recorded viewport and image extent current and pass the stored stretch mode back to
 * PictureHelper.SetImageStretch whenever the viewer resizes. The fUpdateSize flag links the zoom
 * buttons to the image's size-changed handler, so that a zoomed size is recorded without being
 * written back. The mouse handlers share fMouseDown and the last pointer position to turn drags
 * into scroll offsets.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows;

/*************************************************************************************
 UCPictureCtrl Usercontrol
 pictureBoxD-------------svPictureBoxD-----------gridPictureBoxD--------
***************************************************************************************/

namespace ChineseMDS
{
    public partial class UCPictureCtrl : UserControl
    {
        public string sImageFile { get; set; }
        public Stretch gStretch = Stretch.Uniform;
        /// <summary>
        /// These are expected to hold the image's original size. Only the return branch of the fit
        /// toggle reads them; if they are 0 there, the image is scaled to zero width and height.
        /// </summary>
        public double originWidth = 0;
        public double originHeight = 0;
        /// <summary>
        /// InitX and the viewer handler fill the extent only while it is 0, whereas
        /// pictureBoxD_SizeChanged overwrites it with each new image size.
        /// </summary>
        public double dExtentWidth = 0;
        public double dExtentHeight = 0;
        public double dViewportWidth = 0;
        public double dViewportHeight = 0;

        public bool fMouseDown = false;
        public double mouseX = 0;
        public double mouseY = 0;
        /// <summary>
        /// True by default. A zoom clears it, so the next image size change records the new extent
        /// but skips pinning Width and Height, and then sets it back to true.
        /// </summary>
        private bool fUpdateSize = true;
        /// <summary>
        /// 0 means the next fit-button press fits the image to the viewer; 1 means it returns the
        /// image to its original size.
        /// </summary>
        public int iFit = 0;

        public UCPictureCtrl()
        {
            this.InitializeComponent();
            this.ShowStaticTextStr();

            PictureHelper.SetPlayerSource(this, GlobalVarX.PictureDir, "");
        }
        private void ShowStaticTextStr()
        {
            labelPictureFile.Text = RS_ChineseMDS.RS_Mode;
        }
        private void PictureCtrl_Page_Loaded(object sender, System.EventArgs e)
        {
        }
        public void InitX()
        {
            if (dExtentWidth == 0) dExtentWidth = svPictureBoxD.ExtentWidth;
            if (dExtentHeight == 0) dExtentHeight = svPictureBoxD.ExtentHeight;
        }
        //*************************************************
        //  Stretch
        //*************************************************
        private void ImageStretch_Click(object sender, RoutedEventArgs e)
        {
            MenuItem mi = sender as MenuItem;
            if (mi == null) return;

            // The clicked menu item's Name selects the mode; any name not listed leaves the
            // stretch unchanged.
            string sStretch = mi.Name;

            switch (sStretch)
            {
                case "ImageNone":
                    PictureHelper.SetImageStretch(this,Stretch.None, true);
                    break;
                case "ImageFill":
                    PictureHelper.SetImageStretch(this, Stretch.Fill, true);
                    break;
                case "ImageUniform":
                    PictureHelper.SetImageStretch(this, Stretch.Uniform, true);
                    break;
                case "ImageUniformToFill":
                    PictureHelper.SetImageStretch(this, Stretch.UniformToFill, true);
                    break;
            }
        }
        public void SetImageStretchX(Stretch s,bool fSetSize)
        {
            if (fSetSize)
            {
                // None sizes the image to its content extent and disables zoom; every other mode
                // sizes it to the viewport and enables zoom.
                if (s == Stretch.None)
                {
                    pictureBoxD.Width = dExtentWidth;
                    pictureBoxD.Height = dExtentHeight;
                    btnZoomIn.IsEnabled = false;
                    btnZoomOut.IsEnabled = false;
                }
                else
                {
                    pictureBoxD.Width = dViewportWidth;
                    pictureBoxD.Height = dViewportHeight;
                    btnZoomIn.IsEnabled = true;
                    btnZoomOut.IsEnabled = true;
                }
            }
            pictureBoxD.Stretch = s;
            gStretch = s;

            // All four checks are cleared, then the one matching the mode is set. Stretch has
            // exactly these four values, so exactly one item ends up checked.
            ImageNone.IsChecked = false;
            ImageFill.IsChecked = false;
            ImageUniform.IsChecked = false;
            ImageUniformToFill.IsChecked = false;

            if (s == Stretch.Fill)
                ImageFill.IsChecked = true;
            else if (s == Stretch.None)
                ImageNone.IsChecked = true;
            else if (s == Stretch.Uniform)
                ImageUniform.IsChecked = true;
            else if (s == Stretch.UniformToFill)

                ImageUniformToFill.IsChecked = true;
        }
        private void svPictureBoxD_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The viewport is recorded on every resize, then the stored mode is passed back to
            // PictureHelper.SetImageStretch with sizing requested.
            dViewportWidth = svPictureBoxD.ViewportWidth;
            dViewportHeight = svPictureBoxD.ViewportHeight;
            if (dExtentWidth == 0) dExtentWidth = svPictureBoxD.ExtentWidth;
            if (dExtentHeight == 0) dExtentHeight = svPictureBoxD.ExtentHeight;

            PictureHelper.SetImageStretch(this, gStretch, true);
        }
        private void pictureBoxD_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (dExtentWidth != e.NewSize.Width || dExtentHeight != e.NewSize.Height)
            {
                dExtentWidth = e.NewSize.Width;
                dExtentHeight = e.NewSize.Height;
                if (fUpdateSize)
                {
                    // Only a real size change gets here; pinning explicit Width and Height fixes
                    // the image at its newly measured size.
                    pictureBoxD.Width = dExtentWidth;
                    pictureBoxD.Height = dExtentHeight;
                }
                else
                    fUpdateSize = true;
            }
        }
        private void pictureBoxD_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Positions are taken relative to gridPictureBoxD and serve as the drag origin in
            // pictureBoxD_MouseMove.
            mouseX = e.GetPosition(gridPictureBoxD).X;
            mouseY = e.GetPosition(gridPictureBoxD).Y;
            svPictureBoxD.Cursor = Cursors.Hand;
            fMouseDown = true;
        }
        private void pictureBoxD_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            fMouseDown = false;
            svPictureBoxD.Cursor = Cursors.Arrow;
        }

        private void pictureBoxD_MouseMove(object sender, MouseEventArgs e)
        {
            if (fMouseDown)
            {
                // The scroll offset moves opposite to the pointer: dragging 10 pixels right with
                // HorizontalOffset at 100 scrolls to 90, so the content follows the mouse.
                double newOffsetX = e.GetPosition(gridPictureBoxD).X - mouseX;
                double newOffsetY = e.GetPosition(gridPictureBoxD).Y - mouseY;

                double newOffsetHoriz = svPictureBoxD.HorizontalOffset - newOffsetX;
                double newOffsetYeVert = svPictureBoxD.VerticalOffset - newOffsetY;
                // An offset is applied only when it lies strictly between 0 and the scrollable
                // range, so a step that would reach or pass an edge is dropped on that axis.
                if (newOffsetHoriz > 0 && newOffsetHoriz < svPictureBoxD.ScrollableWidth)
                    svPictureBoxD.ScrollToHorizontalOffset(newOffsetHoriz);
                if (newOffsetYeVert > 0 && newOffsetYeVert < svPictureBoxD.ScrollableHeight)
                    svPictureBoxD.ScrollToVerticalOffset(newOffsetYeVert);

                // Advancing the origin by the step makes the next move measure from the current
                // pointer position.
                mouseX += newOffsetX;
                mouseY += newOffsetY;
            }
        }
        private void pictureBoxD_MouseLeave(object sender, MouseEventArgs e)
        {
            // Leaving the image ends the drag, so a button released outside the image does not
            // leave fMouseDown set.
            fMouseDown = false;
            svPictureBoxD.Cursor = Cursors.Arrow;
        }


        //************************************
        // Zoom In/Out
        //************************************
        private void btnZoomIn_Click(object sender, RoutedEventArgs e)
        {
            fUpdateSize = false;
            // Dividing by 0.75 enlarges the image by a third, for example 300 to 400, and zoom out
            // multiplies back, 400 to 300.
            pictureBoxD.Width /= 0.75;
            pictureBoxD.Height /= 0.75;
        }

        private void btnZoomOut_Click(object sender, RoutedEventArgs e)
        {
            fUpdateSize = false;
            pictureBoxD.Width *= 0.75;
            pictureBoxD.Height *= 0.75;
        }
        private void btnZoomFit_Click(object sender, RoutedEventArgs e)
        {
            // A zero actual size would make the ratios below divide by zero, so the button does
            // nothing until the image has been laid out.
            if (pictureBoxD.ActualWidth <= 0 || pictureBoxD.ActualHeight <= 0)
                return;
            fUpdateSize = false;

            double rWidth = 1;
            double rHeight = 1;

            Button btAction = sender as Button;

            if (iFit == 0)
            {
                // Both axes use the smaller ratio so the aspect ratio holds. A 1600 by 800 image
                // in an 800 by 600 viewer gets 0.5 and 0.75, keeps 0.5, and becomes 800 by 400.
                rWidth = svPictureBoxD.ActualWidth / pictureBoxD.ActualWidth;
                rHeight = svPictureBoxD.ActualHeight / pictureBoxD.ActualHeight;
                if (rHeight < rWidth) rWidth = rHeight; else rHeight = rWidth;
                iFit = 1;
                if (btAction != null)
                {
                    btAction.ToolTip = "Go original image size";
                }
            }
            else
            {
                iFit = 0;
                // Each axis is scaled separately, back to originWidth and originHeight.
                rWidth = originWidth / pictureBoxD.ActualWidth;
                rHeight = originHeight / pictureBoxD.ActualHeight;
                if (btAction != null)
                {
                    btAction.ToolTip = "Go Fit";
                }
            }

            // The ratios come from actual sizes but are applied to the set Width and Height.
            pictureBoxD.Width *= rWidth;
            pictureBoxD.Height *= rHeight;
        }
    }
}
