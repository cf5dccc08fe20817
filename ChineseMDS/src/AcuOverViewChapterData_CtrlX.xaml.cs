/*
 * Shows one overview chapter from the parent's data manager: its number and name, a list of its
 * sections, and the text of one section. ShowACAcuOverViewChapterUI fills the list from
 * aOverViewChapter and shows the first section's text. Picking a list entry makes that section the
 * manager's aOverViewSection, shows its text and records it through aParent.Add2Track. aParent
 * must be assigned before either of these runs, because both dereference it.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace ChineseMDS
{
  /// <summary>
  /// Interaction logic for AcuOverViewChapterData_CtrlX.xaml
  /// </summary>
  public partial class AcuOverViewChapterData_CtrlX : System.Windows.Controls.UserControl
  {
    #region Variable
    /// <summary>
    /// Owner whose aAcupunctureDataMgr holds the current chapter and section and whose Add2Track
    /// records visits; this class never assigns it.
    /// </summary>
    public AcupunctureData_Ctrl aParent;
    #endregion Variable

    #region Control
    public AcuOverViewChapterData_CtrlX()
    {
      WHelper.XSupport_LogInfo("AcuOverViewChapterData_CtrlX", "Starting");
      InitializeComponent();
      ShowStaticTextStr();
      SetActionTextAction();
    }
    public void Init()
    {
      WHelper.XSupport_LogInfo("AcuOverViewChapterData_CtrlX", "Starting (Init)");
      // Binds the content box's left-mouse-up action to GlobalVarX.tp.ActionTextAction again, as
      // the constructor already did.
      SetActionTextAction();
    }
    public void SetActionTextAction()
    {
      tbOverViewChapterContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
    }
    #endregion Control
    #region Page Update
    private void AcuOverViewChapterData_CtrlX_Loaded(object sender, RoutedEventArgs e)
    {

    }
    #endregion Page Update

    #region Body
    #region StaticTextStr
    void ShowStaticTextStr()
    {
      labelOverViewChapter.Text = RS_ChineseMDS.RS_Chapter + ":";
      labelOverViewChapterContent.Text = RS_ChineseMDS.RS_Content + ":";
      labelAcuOverViewSection.Text = RS_ChineseMDS.RS_Section + ":";
    }
    #endregion StaticExTextStr

    #region lb
    /// <summary>
    /// Unlike the other selection handlers, this one does not check GlobalVarX.tp.iSelectAble, so
    /// it acts on any non-null selection.
    /// </summary>
    private void lbAcuOverViewSection__SelectionChanged(object sender, EventArgs e)
    {
      if (lbAcuOverViewSection.SelectedItem == null) return;
      ListBoxItem item = (ListBoxItem)lbAcuOverViewSection.SelectedItem;
      // Entries are built as "IDX: OverViewSection: name", so the text before the first colon is
      // the section id; for "12: 3: name", sValues[0] is "12" and id is 12.
      string[] sValues = item.Content.ToString().Split(':');
      int id = Int32.Parse(sValues[0].Trim());

      aParent.aAcupunctureDataMgr.aOverViewSection = aParent.aAcupunctureDataMgr.FindOverViewSection(id);

      tbOverViewChapterContent.Text = aParent.aAcupunctureDataMgr.aOverViewSection.OverViewSectionContent;
      aParent.Add2Track("ACAcuOverViewSection", aParent.aAcupunctureDataMgr.aOverViewSection.IDX, aParent.aAcupunctureDataMgr.aOverViewSection.OverViewSectionName);
    }

    #endregion lb

    #region UI
    public void ShowACAcuOverViewChapterUI(int iadd)
    {
      if (aParent.aAcupunctureDataMgr.aOverViewChapter == null) return;
      GlobalVarX.tp.StatusWait();
      string sChapter = aParent.aAcupunctureDataMgr.aOverViewChapter.IDX.ToString() + " : " + aParent.aAcupunctureDataMgr.aOverViewChapter.OverViewChapterName;
      tbOverViewChapterName.Text = sChapter;

      lbAcuOverViewSection.Items.Clear();
      int iCount = 0;
      foreach (Com.Torvilio.Acupuncture_WCF.XACAcuOverViewSection aSection in aParent.aAcupunctureDataMgr.aOverViewChapter.aAcuOverViewSection)
      {
        string sSection = aSection.IDX.ToString() + ": " + aSection.OverViewSection + ": " + aSection.OverViewSectionName;
        // Only the first section's text is written while filling, so the content box matches the
        // entry selected after the loop.
        if (iCount == 0)
        {
          tbOverViewChapterContent.Text = aSection.OverViewSectionContent;
        }
        WHelper.AddListBoxItem(ref lbAcuOverViewSection, sSection, aSection);
        iCount++;
      }
      lbAcuOverViewSection.SelectedIndex = 0;
      // Only iadd == 1 records the chapter in the track; any other value shows the chapter without
      // recording it.
      if (iadd == 1) aParent.Add2Track("ACAcuOverViewChapter", aParent.aAcupunctureDataMgr.aOverViewChapter.IDX, aParent.aAcupunctureDataMgr.aOverViewChapter.OverViewChapterName);
      GlobalVarX.tp.StatusNormal();
    }
    #endregion UI
    #endregion Body
  }
}
