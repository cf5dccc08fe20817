/*
 * Shows one overview part together with the chapter, section and subsection above it, all read
 * from the parent's data manager. ShowACAcuOverViewPartUI writes the chapter label and fills three
 * combo boxes through the section control's helpers. It passes each helper the current item's
 * "IDX: name" label so that item comes up selected, then shows the part's text. Choosing another
 * combo entry makes that item the manager's current section, subsection or part and passes it to
 * aParent.XShowACUObject. The combo handlers do nothing while GlobalVarX.tp.iSelectAble is 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace ChineseMDS
{
  /// <summary>
  /// Interaction logic for AcuOverViewPartData_CtrlX.xaml
  /// </summary>
  public partial class AcuOverViewPartData_CtrlX : System.Windows.Controls.UserControl
  {
    #region Variable
    public AcupunctureData_Ctrl aParent;
    #endregion Variable

    #region Control
    public AcuOverViewPartData_CtrlX()
    {
      WHelper.XSupport_LogInfo("AcuOverViewPartData_CtrlX", "Starting");
      InitializeComponent();

      ShowStaticTextStr();
      SetActionTextAction();
    }
    public void Init()
    {
      WHelper.XSupport_LogInfo("AcuOverViewPartData_CtrlX", "Starting (Init)");
      SetActionTextAction();
    }
    public void SetActionTextAction()
    {
      tbOverViewPartContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
    }
    #endregion Control
    #region Page Update
    private void AcuOverViewPartData_CtrlX_Loaded(object sender, RoutedEventArgs e)
    {

    }
    #endregion Page Update

    #region Body
    #region StaticTextStr
    void ShowStaticTextStr()
    {

      labelOverViewPartSubSection.Text = RS_ChineseMDS.RS_SubSection + ":";
      labelOverViewPartContent.Text = RS_ChineseMDS.RS_Content + ":";
      label10.Text = RS_ChineseMDS.RS_Chapter + ":";
      labelOverViewPartSection.Text = RS_ChineseMDS.RS_Section + ":";
      labelOverViewPartPart.Text = RS_ChineseMDS.RS_Part2 + ":";

    }
    #endregion StaticExTextStr

    #region EventProcess
    public void ShowACAcuOverViewPartUI(int iadd)
    {
      // Only aOverViewPart is checked here, but the chapter, section and subsection are also
      // dereferenced below, so they must be set too.
      if (aParent.aAcupunctureDataMgr.aOverViewPart == null) return;
      GlobalVarX.tp.StatusWait();
      // Makes the header combo boxes and their labels visible on every call.
      tbOverViewPartChapter.Visibility = Visibility.Visible;
      cbOverViewPartSection.Visibility = Visibility.Visible;
      cbOverViewPartSubSection.Visibility = Visibility.Visible;
      cbOverViewPartPart.Visibility = Visibility.Visible;

      labelOverViewPartSection.Visibility = Visibility.Visible;
      labelOverViewPartSubSection.Visibility = Visibility.Visible;
      labelOverViewPartPart.Visibility = Visibility.Visible;

      string sChapter;
      // Only the chapter name goes through XStr.RemoveDBTag, and its label has " : " with a space
      // before the colon, unlike the three combo labels.
      sChapter = aParent.aAcupunctureDataMgr.aOverViewChapter.IDX.ToString() + " : " + XStr.RemoveDBTag(aParent.aAcupunctureDataMgr.aOverViewChapter.OverViewChapterName);
      tbOverViewPartChapter.Text = sChapter;

      // The label matches the "IDX: name" text that the fill helpers give their items, so the
      // current section can be picked out; for example, IDX 4 and name "A" give "4: A".
      sChapter = aParent.aAcupunctureDataMgr.aOverViewSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aOverViewSection.OverViewSectionName;
      aParent.AcuOverViewSectionData.OverViewSection2CB(ref cbOverViewPartSection, aParent.aAcupunctureDataMgr.aOverViewChapter, sChapter);

      sChapter = aParent.aAcupunctureDataMgr.aOverViewSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aOverViewSubSection.OverViewSubSectionName;
      aParent.AcuOverViewSectionData.OverViewSubSection2CB(cbOverViewPartSubSection, aParent.aAcupunctureDataMgr.aOverViewSection, sChapter);

      sChapter = aParent.aAcupunctureDataMgr.aOverViewPart.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aOverViewPart.OverViewPartName;
      aParent.AcuOverViewSectionData.OverViewPart2CB(cbOverViewPartPart, aParent.aAcupunctureDataMgr.aOverViewSubSection, sChapter);

      tbOverViewPartContent.Text = aParent.aAcupunctureDataMgr.aOverViewPart.OverViewPartContent;

      // Replaces the RS_Content label set in ShowStaticTextStr with RS_PartContent, which has no
      // colon appended.
      labelOverViewPartContent.Text = RS_ChineseMDS.RS_PartContent;
      if (iadd == 1) aParent.Add2Track("ACAcuOverViewPart", aParent.aAcupunctureDataMgr.aOverViewPart.IDX, aParent.aAcupunctureDataMgr.aOverViewPart.OverViewPartName);

      GlobalVarX.tp.StatusNormal();
    }
    #endregion EventProcess

    #region CB
    private void cbOverViewPartSection_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (GlobalVarX.tp.iSelectAble == 0 || cbOverViewPartSection.SelectedItem == null)
        return;
      // Entries read "IDX: name", and the text before the first colon is parsed as the section id;
      // a non-numeric prefix makes Int32.Parse throw.
      ComboBoxItem item = (ComboBoxItem)cbOverViewPartSection.SelectedItem;
      string[] sValues = item.Content.ToString().Split(':');
      int id = Int32.Parse(sValues[0]);

      aParent.aAcupunctureDataMgr.aOverViewSection = aParent.aAcupunctureDataMgr.FindOverViewSection(id);
      aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aOverViewSection);
    }
    private void cbOverViewPartSubSection_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (GlobalVarX.tp.iSelectAble == 0 || cbOverViewPartSubSection.SelectedItem == null)
        return;
      ComboBoxItem item = (ComboBoxItem)cbOverViewPartSubSection.SelectedItem;
      string[] sValues = item.Content.ToString().Split(':');
      int id = Int32.Parse(sValues[0]);

      // Only the current subsection changes here; the stored section and part stay as they were
      // when XShowACUObject displays it.
      aParent.aAcupunctureDataMgr.aOverViewSubSection = aParent.aAcupunctureDataMgr.FindOverViewSubSection(id);
      aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aOverViewSubSection);
    }
    private void cbOverViewPartPart_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (GlobalVarX.tp.iSelectAble == 0 || cbOverViewPartPart.SelectedItem == null) return;
      ComboBoxItem item = (ComboBoxItem)cbOverViewPartPart.SelectedItem;
      string[] sValues = item.Content.ToString().Split(':');
      // Same parsing as the section combo box, here giving a part id.
      int id = Int32.Parse(sValues[0]);

      aParent.aAcupunctureDataMgr.aOverViewPart = aParent.aAcupunctureDataMgr.FindOverViewPart(id);
      aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aOverViewPart);
    }
    #endregion CB

    #endregion Body
  }
}
