/*
 * Drives a WPF panel for browsing cure-type records, arranged as chapter, section, subsection,
 * part and subpart, whose current objects are held on aParent.aAcupunctureDataMgr. The public
 * Show…UI methods read those current objects. They fill the combo boxes that show the upper
 * levels, fill lbCureTypeSection with the children or siblings of the current level, and record in
 * aParent.iCureTypeSection which level the list box holds. When the user picks an entry in a combo
 * box or the list box, the handler parses the numeric IDX from the entry text, looks the record up
 * through the manager's Find methods and passes it to aParent.XShowACUObject. The fill helpers
 * also overwrite the manager's current objects, so within a Show method each level is filled
 * before the next level reads that state.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ChineseMDS
{
    /// <summary>
    /// AcuCureTypeData_CtrlX.xaml 的互動邏輯
    /// </summary>
    public partial class AcuCureTypeData_CtrlX : UserControl
    {
        /// <summary>
        /// Owning control that holds the data manager, the level indicator and the navigation
        /// callbacks. Every handler and Show method dereferences it without a null check, so it
        /// must be assigned before the control receives input or any Show method is called.
        /// </summary>
        public AcupunctureData_Ctrl aParent = null;

        /// <summary>
        /// Fills the static captions first and then binds the two clickable text boxes, so both are
        /// ready before the control is first displayed.
        /// </summary>
        public AcuCureTypeData_CtrlX()
        {
            WHelper.XSupport_LogInfo("AcuCureTypeData_CtrlX", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }

        /// <summary>
        /// Repeats the binding from the constructor, so both delegates point at whatever object
        /// GlobalVarX.tp holds at the time Init runs rather than at construction time.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("AcuCureTypeData_CtrlX", "Starting (Init)");
            SetActionTextAction();
        }

        /// <summary>
        /// Each text box gets a new delegate bound to the current GlobalVarX.tp instance, so both
        /// content boxes route a left-mouse-up to the same ActionTextAction.
        /// </summary>
        public void SetActionTextAction()
        {
            tbCureTypeChapterContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbCureTypeSectionContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        private void AcuCureTypeData_CtrlX_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Captions come from the RS_ChineseMDS resource strings with a trailing colon.
        /// labelCureTypeSection is set again by every Show method, because its text names the level
        /// the list box currently holds.
        /// </summary>
        private void ShowStaticTextStr()
        {
            labelCBSection.Text = RS_ChineseMDS.RS_Section + ":";
            labelCureTypeChapter.Text = RS_ChineseMDS.RS_Chapter + ":";
            labelCBSubSection.Text = RS_ChineseMDS.RS_SubSection + ":";
            labelCBPart.Text = RS_ChineseMDS.RS_Part + ":";
            labelCureTypeSection.Text = RS_ChineseMDS.RS_CureTypeSection + ":";
            labelCureTypeChapterContent.Text = RS_ChineseMDS.RS_Content + ":";
        }

        /// <summary>
        /// The list box can hold sections, subsections, parts or subparts, so the Find call depends
        /// on aParent.iCureTypeSection. For example, with the value 2 and a click on "7: name", the
        /// handler calls FindCureTypePart(7) and shows the result.
        /// </summary>
        private void lbCureTypeSection_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // While GlobalVarX.tp.iSelectAble is 0, clicks are ignored completely, including the
            // parent clear callback.
            if(GlobalVarX.tp.iSelectAble != 0)
                if (lbCureTypeSection.Items.Count > 0)
                {
                    if (lbCureTypeSection.SelectedItem != null)
                    {
                        String[] sSplit;
                        // The cast assumes every entry is a ListBoxItem whose Content text starts
                        // with "IDX:", the format the …2LB helpers build from IDX plus ": " plus
                        // the name.
                        ListBoxItem lb = (ListBoxItem)lbCureTypeSection.SelectedItem;
                        // Only the text before the first colon is used, so a name that contains
                        // its own colons does not affect the ID. int.Parse accepts the leading
                        // part, such as "12", and throws if it is not an integer.
                        sSplit = lb.Content.ToString().Split(':');
                        // The parent's master selection is cleared before navigating, and only
                        // when a callback has been supplied.
                        if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
                        int iGID = int.Parse(sSplit[0]);
                        // An ID of 0 or below is treated as "no record", so nothing is shown for
                        // it.
                        if (iGID > 0)
                        {
                            // The level numbers match those set by the Show methods: 0 is the
                            // sections of a chapter, 1 is subsections, 2 is parts and 3 is
                            // subparts. The value 4 is mapped to FindCureTypeKey.
                            if (aParent.iCureTypeSection == 0)                // XACAcuCureTypeChapter
                            {
                                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.FindCureTypeSection(iGID));
                            }
                            else if (aParent.iCureTypeSection == 1)           // XACAcuCureTypeSection
                            {
                                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.FindCureTypeSubSection(iGID));
                            }
                            else if (aParent.iCureTypeSection == 2)           // XACAcuCureTypeSubSection  -> aAcuCureTypePart
                            {
                                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.FindCureTypePart(iGID));
                            }
                            else if (aParent.iCureTypeSection == 3)           // XACAcuCureTypePart -> aAcuCureTypeSubPart
                            {
                                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.FindCureTypeSubPart(iGID));
                            }
                            else if (aParent.iCureTypeSection == 4)           // XACAcuCureTypeSubPart
                            {
                                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.FindCureTypeKey(iGID));
                            }
                        }
                    }
                }
        }

        /// <summary>
        /// The section combo always holds sections, so this handler always uses FindCureTypeSection
        /// regardless of aParent.iCureTypeSection.
        /// </summary>
        private void cbCureTypeSection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The fill helpers set SelectedIndex themselves, which raises SelectionChanged.
            // Whether that programmatic change navigates depends only on this flag.
            if(GlobalVarX.tp.iSelectAble != 0)
                if (cbCureTypeSection.Items.Count > 0)
                {
                    // Items.Clear in the fill helpers can leave the combo with no selected item.
                    // That case falls through without navigating.
                    if (cbCureTypeSection.SelectedItem != null)
                    {
                        if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
                        ComboBoxItem cbi = (ComboBoxItem)cbCureTypeSection.SelectedItem;
                        // Combo entries are plain strings added by AddComboBoxItem with no record
                        // attached, so the record is recovered by parsing the IDX prefix and
                        // looking it up again.
                        String[] sSplit = cbi.Content.ToString().Split(':');
                        int iGID = int.Parse(sSplit[0]);
                        if (iGID > 0)
                        {
                            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.FindCureTypeSection(iGID));
                        }
                    }
                }
        }

        /// <summary>
        /// Same flow as the section combo, one level down, resolving the chosen entry with
        /// FindCureTypeSubSection.
        /// </summary>
        private void cbCureTypeSubSection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(GlobalVarX.tp.iSelectAble != 0)
                if (cbCureTypeSubSection.Items.Count > 0)
                {
                    if (cbCureTypeSubSection.SelectedItem != null)
                    {
                        if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
                        ComboBoxItem cbi = (ComboBoxItem)cbCureTypeSubSection.SelectedItem;
                        String[] sSplit = cbi.Content.ToString().Split(':');
                        int iGID = int.Parse(sSplit[0]);
                        if (iGID > 0)
                        {
                            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.FindCureTypeSubSection(iGID));
                        }
                    }
                }
        }

        /// <summary>
        /// Same flow, resolving the chosen part entry with FindCureTypePart.
        /// </summary>
        private void cbCureTypePart_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(GlobalVarX.tp.iSelectAble != 0)
                if (cbCureTypePart.Items.Count > 0)
                {
                    if (cbCureTypePart.SelectedItem != null)
                    {
                        if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
                        ComboBoxItem cbi = (ComboBoxItem)cbCureTypePart.SelectedItem;
                        String[] sSplit = cbi.Content.ToString().Split(':');
                        int iGID = int.Parse(sSplit[0]);
                        if (iGID > 0)
                        {
                            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.FindCureTypePart(iGID));
                        }
                    }
                }
        }

        /// <summary>
        /// Top level of the hierarchy: it shows the chapter's name and content and lists its
        /// sections. The iadd parameter decides whether the visit is added to the parent's track,
        /// and only the value 1 adds it.
        /// </summary>
        public void ShowACAcuCureTypeChapterUI(int iadd)
        {
            try
            {
                // With no current chapter the method returns before StatusWait, so the busy status
                // is never raised.
                if (aParent.aAcupunctureDataMgr.aCureTypeChapter == null)
                    return;
                GlobalVarX.tp.StatusWait();
                tbCureTypeChapter.Text = aParent.aAcupunctureDataMgr.aCureTypeChapter.CureTypeChapterName;
                // A null or empty chapter content is normalized to an empty string for the content
                // box.
                if (aParent.aAcupunctureDataMgr.aCureTypeChapter.CureTypeChapterContent == null || aParent.aAcupunctureDataMgr.aCureTypeChapter.CureTypeChapterContent == "")
                {
                    tbCureTypeChapterContent.Text = "";
                }
                else
                {
                    tbCureTypeChapterContent.Text = aParent.aAcupunctureDataMgr.aCureTypeChapter.CureTypeChapterContent;
                }
                labelCureTypeSection.Text = RS_ChineseMDS.RS_Section;
                // Level 0 tells the list-box click handler that entries are sections.
                aParent.iCureTypeSection = 0;
                if (lbCureTypeSection.Items.Count > 0 && lbCureTypeSection.SelectedIndex >= 0)
                    lbCureTypeSection.SelectedIndex = -1;
                // Passing an empty sSelect makes the helper pick the first section. That also
                // makes the first section the manager's current aCureTypeSection and puts its
                // content in tbCureTypeSectionContent.
                CureTypeSection2LB(lbCureTypeSection, aParent.aAcupunctureDataMgr.aCureTypeChapter, "");
                // A chapter has no upper levels to show, so all three breadcrumb combos and their
                // labels are hidden.
                labelCBSection.Visibility = Visibility.Hidden;
                cbCureTypeSection.Visibility = Visibility.Hidden;
                labelCBSubSection.Visibility = Visibility.Hidden;
                cbCureTypeSubSection.Visibility = Visibility.Hidden;
                labelCBPart.Visibility = Visibility.Hidden;
                cbCureTypePart.Visibility = Visibility.Hidden;
                if (iadd == 1)
                    aParent.Add2Track("ACAcuCureTypeChapter", aParent.aAcupunctureDataMgr.aCureTypeChapter.IDX, aParent.aAcupunctureDataMgr.aCureTypeChapter.CureTypeChapterName);
                GlobalVarX.tp.StatusNormal();
            }
            catch (Exception ex)
            {
                // Any exception, including a null reference from the manager's objects, is
                // reported in a message box showing the full exception text.
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Shows a section: the section combo lists the chapter's sections with this one selected,
        /// and the list box holds this section's subsections (level 1).
        /// </summary>
        public void ShowACAcuCureTypeSectionUI(int iadd)
        {
            try
            {
                if (aParent.aAcupunctureDataMgr.aCureTypeSection == null)
                    return;
                GlobalVarX.tp.StatusWait();
                tbCureTypeChapter.Text = aParent.aAcupunctureDataMgr.aCureTypeChapter.CureTypeChapterName;
                // The selection string is built before CureTypeSection2CB runs, because that
                // helper reassigns aCureTypeSection while it iterates. The string must match the
                // "IDX: name" format exactly for the current section to stay selected.
                String sSelect = aParent.aAcupunctureDataMgr.aCureTypeSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypeSection.CureTypeSectionName;
                // dispData is true here, so the chapter content box shows the selected section's
                // content instead of the chapter text.
                CureTypeSection2CB(cbCureTypeSection, aParent.aAcupunctureDataMgr.aCureTypeChapter, sSelect, true);
                labelCureTypeSection.Text = RS_ChineseMDS.RS_SubSection;
                // An empty sSelect makes the first subsection the manager's current
                // aCureTypeSubSection.
                CureTypeSubSection2LB(lbCureTypeSection, aParent.aAcupunctureDataMgr.aCureTypeSection, "");
                aParent.iCureTypeSection = 1;
                labelCBSection.Visibility = Visibility.Visible;
                cbCureTypeSection.Visibility = Visibility.Visible;

                labelCBSubSection.Visibility = Visibility.Hidden;
                cbCureTypeSubSection.Visibility = Visibility.Hidden;
                // The deeper combos are emptied, not only hidden, so entries from a previously
                // shown subsection or part are not left behind.
                cbCureTypeSubSection.Items.Clear();

                labelCBPart.Visibility = Visibility.Hidden;
                cbCureTypePart.Visibility = Visibility.Hidden;
                cbCureTypePart.Items.Clear();
                if (iadd == 1)
                    aParent.Add2Track("ACAcuCureTypeSection", aParent.aAcupunctureDataMgr.aCureTypeSection.IDX, aParent.aAcupunctureDataMgr.aCureTypeSection.CureTypeSectionName);
                GlobalVarX.tp.StatusNormal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Shows a subsection. What the list box holds depends on whether the subsection has parts.
        /// </summary>
        public void ShowACAcuCureTypeSubSectionUI(int iadd)
        {
            try
            {
                if (aParent.aAcupunctureDataMgr.aCureTypeSubSection == null)
                    return;
                GlobalVarX.tp.StatusWait();
                tbCureTypeChapter.Text = aParent.aAcupunctureDataMgr.aCureTypeChapter.CureTypeChapterName;
                String sSelect = aParent.aAcupunctureDataMgr.aCureTypeSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypeSection.CureTypeSectionName;
                // At this level the section combo is filled with dispData false, so only the
                // subsection combo writes into the chapter content box.
                CureTypeSection2CB(cbCureTypeSection, aParent.aAcupunctureDataMgr.aCureTypeChapter, sSelect, false);
                sSelect = aParent.aAcupunctureDataMgr.aCureTypeSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypeSubSection.CureTypeSubSectionName;
                CureTypeSubSection2CB(cbCureTypeSubSection, aParent.aAcupunctureDataMgr.aCureTypeSection, sSelect, true);
                // If the subsection has parts, the list box holds those parts (level 2) and the
                // subsection combo is shown. Otherwise the list box holds the sibling subsections
                // with this one selected (level 1), and the subsection combo is hidden.
                if (aParent.aAcupunctureDataMgr.aCureTypeSubSection.aAcuCureTypePart != null && aParent.aAcupunctureDataMgr.aCureTypeSubSection.aAcuCureTypePart.Count > 0)
                {
                    labelCureTypeSection.Text = RS_ChineseMDS.RS_Part2;
                    // An empty sSelect makes the first part the manager's current aCureTypePart.
                    CureTypePart2LB(lbCureTypeSection, aParent.aAcupunctureDataMgr.aCureTypeSubSection, "");
                    aParent.iCureTypeSection = 2;

                    labelCBSubSection.Visibility = Visibility.Visible;
                    cbCureTypeSubSection.Visibility = Visibility.Visible;
                }
                else
                {
                    labelCureTypeSection.Text = RS_ChineseMDS.RS_SubSection;
                    // sSelect is rebuilt from aCureTypeSubSection, which the combo fill on the
                    // line above has just set to the matching entry, so the same subsection is
                    // selected in the list box.
                    sSelect = aParent.aAcupunctureDataMgr.aCureTypeSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypeSubSection.CureTypeSubSectionName;
                    CureTypeSubSection2LB(lbCureTypeSection, aParent.aAcupunctureDataMgr.aCureTypeSection, sSelect);
                    // This overwrites the subsection content written by the combo fill, so in the
                    // no-parts case the chapter content box shows the parent section's content.
                    tbCureTypeChapterContent.Text = aParent.aAcupunctureDataMgr.aCureTypeSection.CureTypeSectionContent;
                    aParent.iCureTypeSection = 1;

                    labelCBSubSection.Visibility = Visibility.Hidden;
                    cbCureTypeSubSection.Visibility = Visibility.Hidden;
                }

                labelCBSection.Visibility = Visibility.Visible;
                cbCureTypeSection.Visibility = Visibility.Visible;

                labelCBPart.Visibility = Visibility.Hidden;
                cbCureTypePart.Visibility = Visibility.Hidden;
                if (iadd == 1)
                    aParent.Add2Track("ACAcuCureTypeSubSection", aParent.aAcupunctureDataMgr.aCureTypeSubSection.IDX, aParent.aAcupunctureDataMgr.aCureTypeSubSection.CureTypeSubSectionName);
                GlobalVarX.tp.StatusNormal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Shows a part. The list box holds its subparts when there are any, and otherwise the
        /// sibling parts.
        /// </summary>
        public void ShowACAcuCureTypePartUI(int iadd)
        {
            try
            {
                if (aParent.aAcupunctureDataMgr.aCureTypePart == null)
                    return;
                GlobalVarX.tp.StatusWait();
                tbCureTypeChapter.Text = aParent.aAcupunctureDataMgr.aCureTypeChapter.CureTypeChapterName;
                String sSelect = aParent.aAcupunctureDataMgr.aCureTypeSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypeSection.CureTypeSectionName;
                CureTypeSection2CB(cbCureTypeSection, aParent.aAcupunctureDataMgr.aCureTypeChapter, sSelect, false);
                sSelect = aParent.aAcupunctureDataMgr.aCureTypeSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypeSubSection.CureTypeSubSectionName;
                // The subsection combo uses dispData true, so the chapter content box shows the
                // subsection's content. The part combo below overwrites it only when that combo is
                // filled.
                CureTypeSubSection2CB(cbCureTypeSubSection, aParent.aAcupunctureDataMgr.aCureTypeSection, sSelect, true);
                labelCBSection.Visibility = Visibility.Visible;
                cbCureTypeSection.Visibility = Visibility.Visible;
                labelCBSubSection.Visibility = Visibility.Visible;
                cbCureTypeSubSection.Visibility = Visibility.Visible;
                // If the part has subparts, the part combo is shown with this part selected and
                // the list box holds the subparts (level 3). Otherwise the part combo is hidden
                // and the list box holds the sibling parts with this part selected (level 2).
                if (aParent.aAcupunctureDataMgr.aCureTypePart.aAcuCureTypeSubPart != null && aParent.aAcupunctureDataMgr.aCureTypePart.aAcuCureTypeSubPart.Count > 0)
                {
                    labelCBPart.Visibility = Visibility.Visible;
                    cbCureTypePart.Visibility = Visibility.Visible;
                    // sSelect must be built before CureTypePart2CB, because that helper reassigns
                    // aCureTypePart while it iterates.
                    sSelect = aParent.aAcupunctureDataMgr.aCureTypePart.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypePart.CureTypePartName;
                    CureTypePart2CB(cbCureTypePart, aParent.aAcupunctureDataMgr.aCureTypeSubSection, sSelect, true);
                    labelCureTypeSection.Text = RS_ChineseMDS.RS_SubPart;
                    aParent.iCureTypeSection = 3;
                    // The subpart list uses an empty sSelect, so the first subpart becomes the
                    // manager's current aCureTypeSubPart.
                    CureTypeSubPart2LB(lbCureTypeSection, aParent.aAcupunctureDataMgr.aCureTypePart, "");
                }
                else
                {
                    labelCBPart.Visibility = Visibility.Hidden;
                    cbCureTypePart.Visibility = Visibility.Hidden;
                    sSelect = aParent.aAcupunctureDataMgr.aCureTypePart.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypePart.CureTypePartName;
                    labelCureTypeSection.Text = RS_ChineseMDS.RS_Part2;
                    aParent.iCureTypeSection = 2;
                    // Re-listing the sibling parts with sSelect keeps the current part as
                    // aCureTypePart, as long as its "IDX: name" text still matches an entry.
                    CureTypePart2LB(lbCureTypeSection, aParent.aAcupunctureDataMgr.aCureTypeSubSection, sSelect);
                }

                if (iadd == 1)
                    aParent.Add2Track("ACAcuCureTypePart", aParent.aAcupunctureDataMgr.aCureTypePart.IDX, aParent.aAcupunctureDataMgr.aCureTypePart.CureTypePartName);
                GlobalVarX.tp.StatusNormal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// Shows a subpart. All three combos are visible, and the list box holds the sibling
        /// subparts of the current part with this one selected (level 3).
        /// </summary>
        public void ShowACAcuCureTypeSubPartUI(int iadd)
        {
            try
            {
                if (aParent.aAcupunctureDataMgr.aCureTypeSubPart == null)
                    return;
                GlobalVarX.tp.StatusWait();
                tbCureTypeChapter.Text = aParent.aAcupunctureDataMgr.aCureTypeChapter.CureTypeChapterName;
                String sSelect = aParent.aAcupunctureDataMgr.aCureTypeSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypeSection.CureTypeSectionName;
                CureTypeSection2CB(cbCureTypeSection, aParent.aAcupunctureDataMgr.aCureTypeChapter, sSelect, false);
                sSelect = aParent.aAcupunctureDataMgr.aCureTypeSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypeSubSection.CureTypeSubSectionName;
                // The subsection combo uses dispData false here, so the part combo filled below is
                // what writes the chapter content box.
                CureTypeSubSection2CB(cbCureTypeSubSection, aParent.aAcupunctureDataMgr.aCureTypeSection, sSelect, false);
                labelCBSection.Visibility = Visibility.Visible;
                cbCureTypeSection.Visibility = Visibility.Visible;
                labelCBSubSection.Visibility = Visibility.Visible;
                cbCureTypeSubSection.Visibility = Visibility.Visible;
                labelCBPart.Visibility = Visibility.Visible;
                cbCureTypePart.Visibility = Visibility.Visible;
                sSelect = aParent.aAcupunctureDataMgr.aCureTypePart.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypePart.CureTypePartName;
                CureTypePart2CB(cbCureTypePart, aParent.aAcupunctureDataMgr.aCureTypeSubSection, sSelect, true);

                labelCureTypeSection.Text = RS_ChineseMDS.RS_SubPart;
                aParent.iCureTypeSection = 3;
                // This selection string is taken from aCureTypeSubPart, which no earlier step of
                // this method reassigns, so it still names the subpart being shown.
                sSelect = aParent.aAcupunctureDataMgr.aCureTypeSubPart.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aCureTypeSubPart.CureTypeSubPartName;
                CureTypeSubPart2LB(lbCureTypeSection, aParent.aAcupunctureDataMgr.aCureTypePart, sSelect);
                if (iadd == 1)
                    aParent.Add2Track("ACAcuCureTypeSubPart", aParent.aAcupunctureDataMgr.aCureTypeSubPart.IDX, aParent.aAcupunctureDataMgr.aCureTypeSubPart.CureTypeSubPartName);
                GlobalVarX.tp.StatusNormal();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        public void ShowACAcuCureTypeKeyUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aCureTypeKey == null)
                return;
        }

        /// <summary>
        /// Rebuilds the list box from a chapter's sections. As a side effect, it sets the manager's
        /// current section and tbCureTypeSectionContent to the chosen entry.
        /// </summary>
        private void CureTypeSection2LB(ListBox lbList, Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeChapter apChapter, String sSelect)
        {
            lbList.Items.Clear();
            int iSelectIndex = 0;
            int iLoop = 0;
            // apChapter and its collection are iterated without null checks. An empty collection
            // leaves the manager's current section and the content box unchanged.
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeSection item in apChapter.aAcuCureTypeSection)
            {
                String s = item.IDX.ToString() + ": " + item.CureTypeSectionName;
                WHelper.AddListBoxItem(ref lbList, s, item);
                // The first entry is always taken, and a later entry whose text equals sSelect
                // replaces it. With no match, for example an empty sSelect, the first entry stays
                // selected. With a match at index 2, the index ends at 2.
                if (iLoop == 0 || s == sSelect)
                {
                    aParent.aAcupunctureDataMgr.aCureTypeSection = item;
                    tbCureTypeSectionContent.Text = item.CureTypeSectionContent;
                    iSelectIndex = iLoop;
                }
                iLoop++;
            }
            lbList.SelectedIndex = iSelectIndex;
        }

        /// <summary>
        /// Same selection rule as CureTypeSection2LB, applied to a section's subsections and
        /// writing aCureTypeSubSection.
        /// </summary>
        private void CureTypeSubSection2LB(ListBox lbList, Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeSection apSection, String sSelect)
        {
            lbList.Items.Clear();
            int iSelectIndex = 0;
            int iLoop = 0;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeSubSection item in apSection.aAcuCureTypeSubSection)
            {
                String s = item.IDX.ToString() + ": " + item.CureTypeSubSectionName;
                WHelper.AddListBoxItem(ref lbList, s, item);
                if (iLoop == 0 || s == sSelect)
                {
                    aParent.aAcupunctureDataMgr.aCureTypeSubSection = item;
                    tbCureTypeSectionContent.Text = item.CureTypeSubSectionContent;
                    iSelectIndex = iLoop;
                }
                iLoop++;
            }
            lbList.SelectedIndex = iSelectIndex;
        }

        /// <summary>
        /// Same selection rule, applied to a subsection's parts and writing aCureTypePart.
        /// </summary>
        private void CureTypePart2LB(ListBox lbList, Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeSubSection apSubSection, String sSelect)
        {
            lbList.Items.Clear();
            int iSelectIndex = 0;
            int iLoop = 0;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuCureTypePart item in apSubSection.aAcuCureTypePart)
            {
                String s = item.IDX.ToString() + ": " + item.CureTypePartName;
                WHelper.AddListBoxItem(ref lbList, s, item);
                if (iLoop == 0 || s == sSelect)
                {
                    aParent.aAcupunctureDataMgr.aCureTypePart = item;
                    tbCureTypeSectionContent.Text = item.CureTypePartContent;
                    iSelectIndex = iLoop;
                }
                iLoop++;
            }
            lbList.SelectedIndex = iSelectIndex;
        }

        /// <summary>
        /// Unlike the other list fills, this one returns early on a null part or an empty subpart
        /// collection. The list is already cleared at that point, but aCureTypeSubPart and the
        /// content box keep their previous values.
        /// </summary>
        private void CureTypeSubPart2LB(ListBox lbList, Com.Torvilio.Acupuncture_WCF.XACAcuCureTypePart apPart, String sSelect)
        {
            lbList.Items.Clear();
            if (apPart == null || apPart.aAcuCureTypeSubPart == null || apPart.aAcuCureTypeSubPart.Count <= 0)
                return;
            int iSelectIndex = 0;
            int iLoop = 0;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeSubPart item in apPart.aAcuCureTypeSubPart)
            {
                String s = item.IDX.ToString() + ": " + item.CureTypeSubPartName;
                WHelper.AddListBoxItem(ref lbList, s, item);
                // Records are attached to the list entries through AddListBoxItem, but the click
                // handler still resolves the record from the IDX text through the manager.
                if (iLoop == 0 || s == sSelect)
                {
                    aParent.aAcupunctureDataMgr.aCureTypeSubPart = item;
                    tbCureTypeSectionContent.Text = item.CureTypeSubPartContent;
                    iSelectIndex = iLoop;
                }
                iLoop++;
            }
            lbList.SelectedIndex = iSelectIndex;
        }

        /// <summary>
        /// Fills a combo with a chapter's sections and sets the manager's current section, using
        /// the same "first entry, or the one matching sSelect" rule. It returns early with an empty
        /// combo when there is nothing to list.
        /// </summary>
        private void CureTypeSection2CB(ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeChapter apChapter, String sSelect, bool dispData)
        {
            cbList.Items.Clear();
            if (apChapter == null || apChapter.aAcuCureTypeSection == null || apChapter.aAcuCureTypeSection.Count <= 0)
                return;
            int iSelectIndex = 0;
            int iLoop = 0;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeSection item in apChapter.aAcuCureTypeSection)
            {
                String s = item.IDX.ToString() + ": " + item.CureTypeSectionName;
                WHelper.AddComboBoxItem(ref cbList, s);
                if (iLoop == 0 || s == sSelect)
                {
                    aParent.aAcupunctureDataMgr.aCureTypeSection = item;
                    // The content box is written only when dispData is true. Each Show method
                    // passes true for exactly one combo, so that combo's selected item decides
                    // what the chapter content box shows.
                    if (dispData) tbCureTypeChapterContent.Text = item.CureTypeSectionContent;
                    iSelectIndex = iLoop;
                }
                iLoop++;
            }
            // Setting SelectedIndex raises the combo's SelectionChanged handler, which navigates
            // again only if GlobalVarX.tp.iSelectAble is non-zero.
            cbList.SelectedIndex = iSelectIndex;
        }

        /// <summary>
        /// Same pattern for a section's subsections, writing aCureTypeSubSection and, when dispData
        /// is true, the subsection's content.
        /// </summary>
        private void CureTypeSubSection2CB(ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeSection apSection, String sSelect, bool dispData)
        {
            cbList.Items.Clear();
            if (apSection == null || apSection.aAcuCureTypeSubSection == null || apSection.aAcuCureTypeSubSection.Count <= 0)
                return;
            int iSelectIndex = 0;
            int iLoop = 0;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeSubSection item in apSection.aAcuCureTypeSubSection)
            {
                String s = item.IDX.ToString() + ": " + item.CureTypeSubSectionName;
                WHelper.AddComboBoxItem(ref cbList, s);
                if (iLoop == 0 || s == sSelect)
                {
                    aParent.aAcupunctureDataMgr.aCureTypeSubSection = item;
                    if (dispData) tbCureTypeChapterContent.Text = item.CureTypeSubSectionContent;
                    iSelectIndex = iLoop;
                }
                iLoop++;
            }
            cbList.SelectedIndex = iSelectIndex;
        }

        /// <summary>
        /// Same pattern for a subsection's parts, writing aCureTypePart and, when dispData is true,
        /// the part's content.
        /// </summary>
        private void CureTypePart2CB(ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeSubSection apSubSection, String sSelect, bool dispData)
        {
            cbList.Items.Clear();
            if (apSubSection == null || apSubSection.aAcuCureTypePart == null || apSubSection.aAcuCureTypePart.Count <= 0)
                return;
            int iSelectIndex = 0;
            int iLoop = 0;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuCureTypePart item in apSubSection.aAcuCureTypePart)
            {
                String s = item.IDX.ToString() + ": " + item.CureTypePartName;
                WHelper.AddComboBoxItem(ref cbList, s);
                if (iLoop == 0 || s == sSelect)
                {
                    aParent.aAcupunctureDataMgr.aCureTypePart = item;
                    if (dispData) tbCureTypeChapterContent.Text = item.CureTypePartContent;
                    iSelectIndex = iLoop;
                }
                iLoop++;
            }
            cbList.SelectedIndex = iSelectIndex;
        }

        /// <summary>
        /// Same pattern for a part's subparts, writing aCureTypeSubPart and, when dispData is true,
        /// the subpart's content into tbCureTypeChapterContent.
        /// </summary>
        private void CureTypeSubPart2CB(ComboBox cbList, Com.Torvilio.Acupuncture_WCF.XACAcuCureTypePart apPart, String sSelect, bool dispData)
        {
            cbList.Items.Clear();
            if (apPart == null || apPart.aAcuCureTypeSubPart == null || apPart.aAcuCureTypeSubPart.Count <= 0)
                return;
            int iSelectIndex = 0;
            // The loop counter tracks the entry's position, so iSelectIndex ends at the last entry
            // chosen, or at 0 when only the first entry was taken.
            int iLoop = 0;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuCureTypeSubPart item in apPart.aAcuCureTypeSubPart)
            {
                String s = item.IDX.ToString() + ": " + item.CureTypeSubPartName;
                WHelper.AddComboBoxItem(ref cbList, s);
                if (iLoop == 0 || s == sSelect)
                {
                    aParent.aAcupunctureDataMgr.aCureTypeSubPart = item;
                    if (dispData) tbCureTypeChapterContent.Text = item.CureTypeSubPartContent;
                    iSelectIndex = iLoop;
                }
                iLoop++;
            }
            cbList.SelectedIndex = iSelectIndex;
        }
    }
}
