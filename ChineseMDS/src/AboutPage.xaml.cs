using ChineseMDS;
using System.Windows;
using System.Windows.Controls;

namespace ChineseMDS {
	public partial class AboutPage : UserControl {
		public AboutPage() {
			WHelper.XSupport_LogInfo("AboutPage", "Starting");
			this.InitializeComponent();

			ShowContent();
		}

		/// <summary>
		/// Text comes from resources, so it is set after InitializeComponent has created the
		/// labels.
		/// </summary>
		public void ShowContent() {
			labelAbstract.Text = RS_ChineseMDS.RS_AboutAbstract;
			labelContent.Text = RS_ChineseMDS.RS_AboutContent;
		}
	}
}
