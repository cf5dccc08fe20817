/*
 * Shows a header and a note in a window: the constructors only store them in public fields, and
 * Window_Loaded copies them into the title and the footnote control's text box, so values set
 * before the window loads are the ones shown.
 */
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;

using Com.Torvilio.XSupport_WCF;


namespace ChineseMDS
{
    /// <summary>
    /// FootNoteWindow.xaml 的互動邏輯
    /// </summary>
    public partial class FootNoteWindow : Window
    {
        public string sHeader;
        public string sFootNote;

        public FootNoteWindow()
        {
            InitializeComponent();
        }

        public FootNoteWindow(string _header, string _note)
        {
            InitializeComponent();
            sHeader = _header;
            sFootNote = _note;
        }

        public FootNoteWindow(
            double _left, double _top, double _width, double _height,
            string _header, string _note)
        {
            InitializeComponent();
            sHeader = _header;
            sFootNote = _note;
            // Any positive coordinate switches to manual placement, and only positive values are
            // applied; e.g. left 0, top 150 sets only Top. With neither one positive, the window
            // centres on its owner.
            if (_left > 0 || _top > 0)
            {
                if(_left > 0) this.Left = _left;
                if (_top > 0) this.Top = _top;
                this.WindowStartupLocation = WindowStartupLocation.Manual;
            }
            else
            {
                this.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            
            if (_width > 0) this.Width = _width;
            if (_height > 0) this.Height = _height;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Title = sHeader;
            aFootNote.tbFootNote.Text = sFootNote;
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // ShowDialog then returns true however the window was closed, including by the
            // title-bar button; WPF throws if DialogResult is set on a window not opened with
            // ShowDialog.
            this.DialogResult = true;
        }
    }
}
