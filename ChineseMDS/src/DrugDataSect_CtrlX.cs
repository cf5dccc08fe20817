
/*
 * A WPF user control that fills a list's column headers and a label from resource strings, and
 * passes the clicked list item to a callback supplied by the caller. The constructor sets these
 * texts and wires the text block's left-mouse-up action, and Init stores the callback and wires
 * that action again.
 */
namespace ChineseMDS
{
	public partial class DrugDataSect_CtrlX : System.Windows.Controls.UserControl 
	{
		public delegate void CBHandler(object o);
		public string	sParent;

		public Com.Torvilio.Drug_WCF.XDGDrug	aXDGDrug = null;
		/// <summary>
		/// Stays null until Init sets it, and while it is null, clicks on the list do nothing.
		/// </summary>
		public CBHandler pLVDrugSelectProc = null;
		public bool iLvSelectable = false;

		public DrugDataSect_CtrlX()
		{
			WHelper.XSupport_LogInfo("DrugDataSect_CtrlX", "Starting");
			InitializeComponent();
			ShowStaticTextStr();
			SetActionTextAction();
		}

		public void Init(CBHandler aHandler)
		{
			WHelper.XSupport_LogInfo("DrugDataSect_CtrlX", "Starting (Init)");
			pLVDrugSelectProc = aHandler;
			SetActionTextAction();
		}

		public void SetActionTextAction()
		{
			tbSeCharacter.pActionLeftMouseUp	= new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
		}

#region Get & SetInfo

		private void ShowStaticTextStr()
		{
			labelSeCharacter.Text		= RS_ChineseMDS.RS_Character + ":";//中性
			lvDrugList.Columns[0].Header	= RS_ChineseMDS.RS_Drug;		//中藥
			lvDrugList.Columns[1].Header	= RS_ChineseMDS.RS_DaChar;		//五性
			lvDrugList.Columns[2].Header	= RS_ChineseMDS.RS_DaOrgan;		//歸經
			lvDrugList.Columns[3].Header	= RS_ChineseMDS.RS_DaWork;		//主治
		}

#endregion

		private void lvDrugList_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Skips clicks made while no item is selected, so the callback never receives null.
			if (lvDrugList.SelectedIndex < 0 || lvDrugList.SelectedItem == null)	return;

			if (pLVDrugSelectProc != null)	pLVDrugSelectProc(lvDrugList.SelectedItem);
		}
	}
}
