/*
 * Hosts the footnote control defined in XAML; the code only runs InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;


namespace ChineseMDS
{
    public partial class FootNote : UserControl
    {
        public FootNote()
        {
            InitializeComponent();
        }
    }
}
