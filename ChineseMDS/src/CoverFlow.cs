using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace ChineseMDS
{
    /// <summary>
    /// The front page's picture carousel: the page at Index in the middle with its description
    /// under it, its neighbours smaller at either side. A click on a neighbour makes it the
    /// current page; a click on the current page hands its tag to pParentNavigate.
    /// </summary>
    public class CoverFlow : Grid
    {
        public delegate void ParentNavigate(object o);
        public ParentNavigate pParentNavigate = null;
        /// <summary>
        /// Where Add takes the pictures from; with none, each picture is read from its file.
        /// </summary>
        public ThumbnailManager Cache = null;

        private class FlowPage
        {
            public ImageSource image;
            public object tag;
            public string description;
        }
        private List<FlowPage> pages = new List<FlowPage>();
        private int index = 0;
        private Image imgPrev = new Image();
        private Image imgCur = new Image();
        private Image imgNext = new Image();
        private TextBlock tbDescription = new TextBlock();

        public CoverFlow()
        {
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
            RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
            RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            Image[] imgs = { imgPrev, imgCur, imgNext };
            for (int i = 0; i < 3; i++)
            {
                imgs[i].Margin = new Thickness(i == 1 ? 4 : 24);
                imgs[i].Opacity = (i == 1) ? 1.0 : 0.5;
                imgs[i].Cursor = Cursors.Hand;
                imgs[i].MouseLeftButtonUp += Image_MouseLeftButtonUp;
                SetColumn(imgs[i], i);
                Children.Add(imgs[i]);
            }
            tbDescription.HorizontalAlignment = HorizontalAlignment.Center;
            tbDescription.FontFamily = GlobalVarX.gFontFamily;
            tbDescription.FontSize = GlobalVarX.gFontSize;
            SetRow(tbDescription, 1);
            SetColumn(tbDescription, 1);
            Children.Add(tbDescription);
        }

        public int Count
        {
            get { return pages.Count; }
        }

        /// <summary>
        /// The current page; a value outside 0..Count-1 is ignored.
        /// </summary>
        public int Index
        {
            get { return index; }
            set
            {
                if (value < 0 || value >= pages.Count) return;
                index = value;
                ShowPages();
            }
        }

        /// <summary>
        /// The tag of the current page, null while there is none.
        /// </summary>
        public object cTag
        {
            get { return GetTag(index); }
        }

        public object GetTag(int idx)
        {
            if (idx < 0 || idx >= pages.Count) return null;
            return pages[idx].tag;
        }

        /// <summary>
        /// Adds a page with the picture in the file imagePath, read on the host's behalf.
        /// </summary>
        public void Add(string host, string imagePath, object tag, string description)
        {
            FlowPage pg = new FlowPage();
            pg.image = (Cache != null) ? Cache.GetThumbnail(host, imagePath) : ThumbnailManager.LoadThumbnail(imagePath);
            pg.tag = tag;
            pg.description = description;
            pages.Add(pg);
            ShowPages();
        }

        /// <summary>
        /// Both wrap around, from the last page to the first and back.
        /// </summary>
        public void GoToNext()
        {
            if (pages.Count > 0) Index = (index + 1) % pages.Count;
        }

        public void GoToPrevious()
        {
            if (pages.Count > 0) Index = (index + pages.Count - 1) % pages.Count;
        }

        private void ShowPages()
        {
            imgPrev.Source = (index > 0) ? pages[index - 1].image : null;
            imgCur.Source = (index < pages.Count) ? pages[index].image : null;
            imgNext.Source = (index + 1 < pages.Count) ? pages[index + 1].image : null;
            tbDescription.Text = (index < pages.Count) ? pages[index].description : "";
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if (sender == imgPrev) GoToPrevious();
            else if (sender == imgNext) GoToNext();
            else if (pParentNavigate != null && cTag != null) pParentNavigate(cTag);
        }
    }
}
