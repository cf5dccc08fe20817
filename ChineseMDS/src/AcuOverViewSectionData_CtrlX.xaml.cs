/*
 * Shows one overview section: its chapter, a combo box of the chapter's sections, a list of the
 * section's subsections, and a content box. ShowACAcuOverViewSectionUI fills these from the
 * manager's aOverViewSection. It shows the section's own text when there are no subsections, and
 * the first subsection's text otherwise. Picking a subsection makes it current and shows its text,
 * while picking a section makes it current and passes it to aParent.XShowACUObject. The public
 * helpers at the end turn these objects into "IDX: name" entries, and AcuOverViewPartData_CtrlX
 * uses three of them.
 */
using System;
using System.Windows;
using System.Windows.Controls;


namespace ChineseMDS
{
  /// <summary>
  /// Interaction logic for AcuOverViewSectionData_CtrlX.xaml
  /// </summary>
  public partial class AcuOverViewSectionData_CtrlX : System.Windows.Controls.UserControl
  {
    #region Variable
    public AcupunctureData_Ctrl aParent;
    #endregion Variable

    #region Control
    public AcuOverViewSectionData_CtrlX()
    {
      WHelper.XSupport_LogInfo("AcuOverViewSectionData_CtrlX", "Starting");
      InitializeComponent();
      ShowStaticTextStr();
      SetActionTextAction();
    }
    public void Init()
    {
      WHelper.XSupport_LogInfo("AcuOverViewSectionData_CtrlX", "Starting (Init)");
      SetActionTextAction();
    }
    public void SetActionTextAction()
    {
      tbOverViewSectionContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
    }
    #endregion Control
    #region Page Update
    private void AcuOverViewSectionData_CtrlX_Loaded(object sender, RoutedEventArgs e)
    {

    }
    #endregion Page Update

    #region Body
    #region StaticTextStr
    void ShowStaticTextStr()
    {
      labelOverViewSection.Text = RS_ChineseMDS.RS_Chapter + ":";
      labelOverViewSectionContent.Text = RS_ChineseMDS.RS_Content + ":";
      labelAcuOverViewSubSection.Text = RS_ChineseMDS.RS_SubSection + ":";
      labelOverViewSectionSection.Text = RS_ChineseMDS.RS_Section + ":";
    }
    #endregion StaticExTextStr
    #region lb
    private void lbAcuOverViewSubSection_SelectionChanged(object sender, EventArgs e)
    {
      if (GlobalVarX.tp.iSelectAble == 0 || lbAcuOverViewSubSection.SelectedItem == null) return;
      ListBoxItem item = (ListBoxItem)lbAcuOverViewSubSection.SelectedItem;
      string[] sValues = item.Content.ToString().Split(':');
      int id = Int32.Parse(sValues[0].Trim());
      // An id of 0 or below is ignored; for example, "0: name" gives id 0 and the handler returns
      // without changing anything.
      if (id <= 0) return;
      // The lookup result is stored even when it is null. An id that isn't found therefore clears
      // the current subsection and leaves the content box unchanged.
      aParent.aAcupunctureDataMgr.aOverViewSubSection = aParent.aAcupunctureDataMgr.FindOverViewSubSection(id);

      if (aParent.aAcupunctureDataMgr.aOverViewSubSection != null)
      {
        if (aParent.aAcupunctureDataMgr.aOverViewSubSection.OverViewSubSectionContent == null)
          tbOverViewSectionContent.Text = "";
        else
          tbOverViewSectionContent.Text = aParent.aAcupunctureDataMgr.aOverViewSubSection.OverViewSubSectionContent;
        // Each pick that finds a subsection is recorded in the track; there is no iadd check here
        // as there is in ShowACAcuOverViewSectionUI.
        aParent.Add2Track("ACAcuOverViewSubSection", aParent.aAcupunctureDataMgr.aOverViewSubSection.IDX, aParent.aAcupunctureDataMgr.aOverViewSubSection.OverViewSubSectionName);
      }
    }
    #endregion lb
    #region EventProcess
    private void cbOverViewSectionSection_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (GlobalVarX.tp.iSelectAble == 0 || cbOverViewSectionSection.SelectedItem == null) return;
      ComboBoxItem item = (ComboBoxItem)cbOverViewSectionSection.SelectedItem;
      string[] sValues = item.Content.ToString().Split(':');
      // The section id is the text before the first colon of the chosen "IDX: name" entry.
      int id = Int32.Parse(sValues[0]);

      aParent.aAcupunctureDataMgr.aOverViewSection = aParent.aAcupunctureDataMgr.FindOverViewSection(id);
      aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aOverViewSection);
    }
    #endregion EventProcess
    #region UI
    public void ShowACAcuOverViewSectionUI(int iadd)
    {
      // Only aOverViewSection is checked here; aOverViewChapter is also dereferenced below and
      // must be set.
      if (aParent.aAcupunctureDataMgr.aOverViewSection == null) return;
      GlobalVarX.tp.StatusWait();
      string sChapter;
      sChapter = aParent.aAcupunctureDataMgr.aOverViewChapter.IDX.ToString() + " : " + aParent.aAcupunctureDataMgr.aOverViewChapter.OverViewChapterName;
      tbOverViewSectionChapter.Text = sChapter;
      sChapter = aParent.aAcupunctureDataMgr.aOverViewSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aOverViewSection.OverViewSectionName;
      OverViewSection2CB(ref cbOverViewSectionSection, aParent.aAcupunctureDataMgr.aOverViewChapter, sChapter);

      // If the subsection collection is null or empty, the section's own text is shown and the
      // list column takes aParent.gGridLength0. Otherwise the column takes aParent.gGridLength200
      // and the text comes from the first subsection.
      if (            aParent.aAcupunctureDataMgr.aOverViewSection.aAcuOverViewSubSection == null            || 
              ! (aParent.aAcupunctureDataMgr.aOverViewSection.aAcuOverViewSubSection.Count > 0)              )
      {
        lbAcuOverViewSubSection.Items.Clear();
        tbOverViewSectionContent.Text = aParent.aAcupunctureDataMgr.aOverViewSection.OverViewSectionContent;
        splitContainer118.ColumnDefinitions[0].Width = aParent.gGridLength0;

      }
      else
      {
        splitContainer118.ColumnDefinitions[0].Width = aParent.gGridLength200;
        OverViewSubSection2LB(ref lbAcuOverViewSubSection, tbOverViewSectionContent, aParent.aAcupunctureDataMgr.aOverViewSection);
      }
      // Only iadd == 1 adds the section to the track.
      if (iadd == 1) aParent.Add2Track("ACAcuOverViewSection", aParent.aAcupunctureDataMgr.aOverViewSection.IDX, aParent.aAcupunctureDataMgr.aOverViewSection.OverViewSectionName);

      GlobalVarX.tp.StatusNormal();
    }
    #endregion UI


    #region AL2C

    /// <summary>
    /// Lists every section of apChapter as "IDX: name" and hands sSelect to
    /// WHelper.ComboBoxSetSelect to pick the current one; a null chapter leaves the box empty.
    /// </summary>
    public void OverViewSection2CB(ref ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcuOverViewChapter apChapter, string sSelect)
    {
      cbList.Items.Clear();
      if (apChapter == null) return;
      foreach (var m in apChapter.aAcuOverViewSection)
      {
        string sItem = m.IDX.ToString() + ": " + m.OverViewSectionName;

        WHelper.AddComboBoxItem(ref cbList, sItem);
      }
      WHelper.ComboBoxSetSelect(ref cbList, sSelect);
    }
    /// <summary>
    /// Each list item carries its subsection object, and the first subsection's text goes into tb.
    /// Index 0 is selected only when at least one item was added, so a null section or collection
    /// leaves lb empty and tb unchanged.
    /// </summary>
    public void OverViewSubSection2LB(ref ListBox lb, ActionText tb, Com.Torvilio.Acupuncture_WCF.XACAcuOverViewSection apSection)
    {
      lb.Items.Clear();

      if (apSection == null || apSection.aAcuOverViewSubSection == null) return;

      int iCount = 0;
      foreach (var m in apSection.aAcuOverViewSubSection)
      {
        string sItem = m.IDX.ToString() + ": " + m.OverViewSubSectionName;
        WHelper.AddListBoxItem(ref lb, sItem, m);

        if (iCount == 0)
        {
          tb.Text = m.OverViewSubSectionContent;
        }
        iCount++;
      }
      if (iCount > 0) lb.SelectedIndex = 0;
    }
    /// <summary>
    /// Follows the same pattern as OverViewSubSection2LB for the parts of a subsection: each item
    /// carries its part object, and the first part's text goes into tb.
    /// </summary>
    public void OverViewPart2LB(ref ListBox lb, ActionText tb, Com.Torvilio.Acupuncture_WCF.XACAcuOverViewSubSection apSubSection)
    {
      lb.Items.Clear();

      if (apSubSection == null || apSubSection.aAcuOverViewPart == null) return;

      int iCount = 0;
      foreach (var m in apSubSection.aAcuOverViewPart)
      {
        string sItem = m.IDX.ToString() + ": " + m.OverViewPartName;
        WHelper.AddListBoxItem(ref lb, sItem, m);
        if (iCount == 0)
        {
          tb.Text = m.OverViewPartContent;
        }
        iCount++;
      }
      lb.SelectedIndex = 0;
    }
    /// <summary>
    /// Selects the last item whose text equals sSelect, or the first item if none does. For
    /// example, items "5: A" and "7: B" with sSelect "7: B" end with iSelect 1. Null or empty input
    /// returns after clearing, before any selection is set.
    /// </summary>
    public void OverViewSubSection2CB(ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcuOverViewSection apSection, string sSelect)
    {
      cbList.Items.Clear();
      if (! (apSection != null && apSection.aAcuOverViewSubSection != null) )
        return;
      if (apSection.aAcuOverViewSubSection.Count == 0) return;
      int iCount = 0, iSelect= 0;
      foreach (var m in apSection.aAcuOverViewSubSection)
      {
        string sItem = m.IDX.ToString() + ": " + m.OverViewSubSectionName;
        WHelper.AddComboBoxItem(ref cbList, sItem);
        if (iCount == 0 || sItem == sSelect)
          iSelect = iCount;
        iCount++;
      }
      cbList.SelectedIndex = iSelect;
    }
    /// <summary>
    /// Uses the same selection rule as OverViewSubSection2CB, applied to the parts of apSubSection.
    /// </summary>
    public void OverViewPart2CB(ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcuOverViewSubSection apSubSection, string sSelect)
    {
      cbList.Items.Clear();

      if (!(apSubSection != null && apSubSection.aAcuOverViewPart != null))
        return;
      if (apSubSection.aAcuOverViewPart.Count == 0) return;
      int iCount = 0, iSelect = 0;
      foreach (var m in apSubSection.aAcuOverViewPart)
      {
        string sItem = m.IDX.ToString() + ": " + m.OverViewPartName;
        WHelper.AddComboBoxItem(ref cbList, sItem);
        if (iCount == 0 || sItem == sSelect)
          iSelect = iCount;
        iCount++;
      }
      cbList.SelectedIndex = iSelect;
    }

    #endregion AL2C
    #endregion Body
  }
}
