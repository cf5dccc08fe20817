/*
 * Shows one entry at a time from a tree of drug-usage data: chapters, sections, classes and drugs,
 * prescription groups and prescriptions, case types and cases, and summaries. Each entry type has
 * its own panel in this control. The ShowUsageData overloads and the XShow…ByIdx methods look an
 * entry up through the shared aUsageDataMgr and store it in that manager's current-entry fields.
 * The matching Show…UI method then picks the panel with SetDataPanel, fills the text boxes, list
 * boxes and data grids, and can record the entry in the cbPTrack history. List rows start with the
 * entry's IDX and a colon, and grid rows carry IDX, so the selection handlers can map a click back
 * to an entry and re-enter the same Show methods. aUsageDataMgr must be assigned before any
 * display method runs.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Com.Torvilio.Usage_WCF;

namespace ChineseMDS
{
    public partial class UsageData_Ctrl : UserControl
    {
        /// <summary>
        /// Passed to WHelper.Add2Track with every history entry this control records.
        /// </summary>
        public string sParent;
        /// <summary>
        /// Holds the entry currently shown at each level, such as the chapter, section, class or
        /// drug, and is read and overwritten by nearly every method here. It is null until a caller
        /// assigns it, and every Show or XShow method dereferences it.
        /// </summary>
        public UsageDataMgr aUsageDataMgr = null;
        /// <summary>
        /// Track or history combo box that WHelper.Add2Track writes to when a Show…UI method runs
        /// with its add flag set to 1.
        /// </summary>
        public ComboBox cbPTrack = null;
        /// <summary>
        /// Set by Init from the handler passed in.
        /// </summary>
        public ParentDisplayHandler pParentDisplay = null;
        public int iShowMode = 0;
        /// <summary>
        /// Lookup list of class-to-drug pairings, searched by FindXClassDrug and updated by
        /// Add2XClassDrug. The class display builds its own local pairing and does not add it here.
        /// </summary>
        public List<XClassDrug> curXClassDrugList = new List<XClassDrug>();
        /// <summary>
        /// InitializeComponent must run before ShowStaticTextStr and SetActionTextAction, because
        /// both write to labels, grids and text controls created from the XAML.
        /// </summary>
        public UsageData_Ctrl()
        {
            WHelper.XSupport_LogInfo("UsageData_Ctrl", "Starting");
            this.InitializeComponent();
            this.ShowStaticTextStr();
            this.SetActionTextAction();
        }

        /// <summary>
        /// Stores the parent handler and binds the clickable text boxes again, so they point at
        /// whatever GlobalVarX.tp holds at the time Init is called.
        /// </summary>
        public void Init(ParentDisplayHandler aHandler)
        {
            WHelper.XSupport_LogInfo("UsageData_Ctrl", "Starting (Init)");
            pParentDisplay = aHandler;
            this.SetActionTextAction();
        }

        /// <summary>
        /// Gives all ten content text boxes the same mouse-up action from GlobalVarX.tp. Each line
        /// assigns the delegate and does not add to it, so calling this from both the constructor
        /// and Init replaces the earlier binding instead of stacking a second one.
        /// </summary>
        public void SetActionTextAction()
        {
            tbUseExperience.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbOldBook.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbUseWarning.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbClassContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSectionContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbChapterContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSummaryContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPrescripSummary.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPrescripContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbCaseContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        /// <summary>
        /// Applies the application-wide size limit to this control once WPF has loaded it.
        /// </summary>
        private void UsageData_Ctrl_Loaded(object sender, RoutedEventArgs e)
        {
            GlobalVarX.tp.LimitUCSize(this);
        }

        #region Usage Methods
        /// <summary>
        /// Makes the chapter with this IDX current. If the chapter's first section has at least one
        /// class, that class also becomes current. Otherwise the previously current class stays as
        /// it was. The chapter is shown whenever the lookup finds it, even if it has no sections,
        /// and it is added to history according to GlobalVarX.tp.iAddTrack.
        /// </summary>
        public void XShowChapterByIdx(int iIdx)
        {
            aUsageDataMgr.aXDGDrugUsageChapter = aUsageDataMgr.FindUsageChapter(iIdx);
            if (aUsageDataMgr.aXDGDrugUsageChapter != null)
            {
                if (aUsageDataMgr.aXDGDrugUsageChapter.aDrugUsageSection.Count > 0 && aUsageDataMgr.aXDGDrugUsageChapter.aDrugUsageSection[0].aDrugUsageClass != null && aUsageDataMgr.aXDGDrugUsageChapter.aDrugUsageSection[0].aDrugUsageClass.Count > 0)
                {
                    aUsageDataMgr.aXDGDrugUsageClass = aUsageDataMgr.aXDGDrugUsageChapter.aDrugUsageSection[0].aDrugUsageClass[0];
                }
                this.ShowDGDrugUsageChapterUI(GlobalVarX.tp.iAddTrack);
            }
        }

        /// <summary>
        /// The section is shown only when it has at least one class, and that first class becomes
        /// current. A section with no classes leaves the panel chosen by the caller but does not
        /// refresh its content.
        /// </summary>
        public void XShowSectionByIdx(int iIdx)
        {
            aUsageDataMgr.aXDGDrugUsageSection = aUsageDataMgr.FindUsageSection(iIdx);
            if (aUsageDataMgr.aXDGDrugUsageSection != null && aUsageDataMgr.aXDGDrugUsageSection.aDrugUsageClass != null && aUsageDataMgr.aXDGDrugUsageSection.aDrugUsageClass.Count > 0)
            {
                aUsageDataMgr.aXDGDrugUsageClass = aUsageDataMgr.aXDGDrugUsageSection.aDrugUsageClass[0];
                this.ShowDGDrugUsageSectionUI(GlobalVarX.tp.iAddTrack);
            }
        }

        /// <summary>
        /// Switches to the prescription panel with the literal 2, which is
        /// MDUsageOType.XDGDrugUsagePrescripGrp. It then shows the group's first prescription.
        /// ShowDGDrugUsagePrescripUI finds the group again through that prescription's XParent_IDX,
        /// so an empty group shows nothing new.
        /// </summary>
        public void XShowPrescripGrpByIdx(int iIdx)
        {
            this.SetDataPanel(2);
            aUsageDataMgr.aXDGDrugUsagePrescripGrp = aUsageDataMgr.FindUsagePrescripGrp(iIdx);
            if (aUsageDataMgr.aXDGDrugUsagePrescripGrp != null && aUsageDataMgr.aXDGDrugUsagePrescripGrp.aDrugUsagePrescrip != null && aUsageDataMgr.aXDGDrugUsagePrescripGrp.aDrugUsagePrescrip.Count > 0)
            {
                aUsageDataMgr.aXDGDrugUsagePrescrip = aUsageDataMgr.aXDGDrugUsagePrescripGrp.aDrugUsagePrescrip[0];
                this.ShowDGDrugUsagePrescripUI(GlobalVarX.tp.iAddTrack);
            }
        }

        public void XShowPrescripByIdx(int iIdx)
        {
            aUsageDataMgr.aXDGDrugUsagePrescrip = aUsageDataMgr.FindUsagePrescrip(iIdx);
            if (aUsageDataMgr.aXDGDrugUsagePrescrip != null)
            {
                this.ShowDGDrugUsagePrescripUI(GlobalVarX.tp.iAddTrack);
            }
        }

        /// <summary>
        /// Makes the class with this IDX current and shows it. If the lookup returns null, the
        /// displayed content is left unchanged.
        /// </summary>
        public void XShowClassByIdx(int iIdx)
        {
            aUsageDataMgr.aXDGDrugUsageClass = aUsageDataMgr.FindUsageClass(iIdx);
            if (aUsageDataMgr.aXDGDrugUsageClass != null)
            {
                this.ShowDGDrugUsageClassUI(GlobalVarX.tp.iAddTrack);
            }
        }

        /// <summary>
        /// The second argument to FindUsageDrug is passed as true here, the same as in the drug
        /// grid selection handler.
        /// </summary>
        public void XShowDrugByIdx(int iIdx)
        {
            aUsageDataMgr.aXDGDrugUsageDrug = aUsageDataMgr.FindUsageDrug(iIdx, true);
            if (aUsageDataMgr.aXDGDrugUsageDrug != null)
            {
                this.ShowDGDrugUsageDrugUI(GlobalVarX.tp.iAddTrack);
            }
        }

        /// <summary>
        /// Makes the first case of the case type current when the type has any cases. The type
        /// panel is then filled, and its list selects that first case.
        /// </summary>
        public void XShowCaseTypeByIdx(int iIdx)
        {
            aUsageDataMgr.aXDGDrugUsageCaseType = aUsageDataMgr.FindUsageCaseType(iIdx);
            if (aUsageDataMgr.aXDGDrugUsageCaseType != null)
            {
                if (aUsageDataMgr.aXDGDrugUsageCaseType.aDrugUsageCase != null && aUsageDataMgr.aXDGDrugUsageCaseType.aDrugUsageCase.Count > 0)
                {
                    aUsageDataMgr.aXDGDrugUsageCase = aUsageDataMgr.aXDGDrugUsageCaseType.aDrugUsageCase[0];
                }
                this.ShowDGDrugUsageCaseTypeUI(GlobalVarX.tp.iAddTrack);
            }
        }

        /// <summary>
        /// Shows a single case inside the case-type layout. ShowDGDrugUsageCaseUI finds the owning
        /// case type again from the case.
        /// </summary>
        public void XShowCaseByIdx(int iIdx)
        {
            aUsageDataMgr.aXDGDrugUsageCase = aUsageDataMgr.FindUsageCase(iIdx);
            if (aUsageDataMgr.aXDGDrugUsageCase != null)
            {
                this.ShowDGDrugUsageCaseUI(GlobalVarX.tp.iAddTrack);
            }
        }

        /// <summary>
        /// Passes true so the summary list box is rebuilt from the owning chapter's summaries.
        /// </summary>
        public void XShowSummaryByIdx(int iIdx)
        {
            aUsageDataMgr.aXDGDrugUsageSummary = aUsageDataMgr.FindUsageSummary(iIdx);
            if (aUsageDataMgr.aXDGDrugUsageSummary != null)
            {
                this.ShowDGDrugUsageSummaryUI(GlobalVarX.tp.iAddTrack, true);
            }
        }

        /// <summary>
        /// Entry point for callers that already hold an entry object. iType must be an MDUsageOType
        /// value, and obj must be of the matching class. The object is stored in the matching
        /// current field, and its IDX is read.
        /// </summary>
        public void ShowUsageData(int iType, Object obj)
        {
            int iIdx = 0;
            if (iType == (int)MDUsageOType.XDGDrugUsageChapter) { aUsageDataMgr.aXDGDrugUsageChapter = obj as XDGDrugUsageChapter;iIdx = aUsageDataMgr.aXDGDrugUsageChapter.IDX; }
            else if (iType == (int)MDUsageOType.XDGDrugUsageSection) { aUsageDataMgr.aXDGDrugUsageSection = obj as XDGDrugUsageSection; iIdx = aUsageDataMgr.aXDGDrugUsageSection.IDX; }
            else if (iType == (int)MDUsageOType.XDGDrugUsagePrescripGrp) { aUsageDataMgr.aXDGDrugUsagePrescripGrp = obj as XDGDrugUsagePrescripGrp; iIdx = aUsageDataMgr.aXDGDrugUsagePrescripGrp.IDX; }
            else if (iType == (int)MDUsageOType.XDGDrugUsagePrescrip) { aUsageDataMgr.aXDGDrugUsagePrescrip = obj as XDGDrugUsagePrescrip; iIdx = aUsageDataMgr.aXDGDrugUsagePrescrip.IDX; }
            else if (iType == (int)MDUsageOType.XDGDrugUsageClass) { aUsageDataMgr.aXDGDrugUsageClass = obj as XDGDrugUsageClass; iIdx = aUsageDataMgr.aXDGDrugUsageClass.IDX; }
            else if (iType == (int)MDUsageOType.XDGDrugUsageDrug) { aUsageDataMgr.aXDGDrugUsageDrug = obj as XDGDrugUsageDrug; iIdx = aUsageDataMgr.aXDGDrugUsageDrug.IDX; }
            else if (iType == (int)MDUsageOType.XDGDrugUsageCaseType) { aUsageDataMgr.aXDGDrugUsageCaseType = obj as XDGDrugUsageCaseType; iIdx = aUsageDataMgr.aXDGDrugUsageCaseType.IDX; }
            else if (iType == (int)MDUsageOType.XDGDrugUsageCase) { aUsageDataMgr.aXDGDrugUsageCase = obj as XDGDrugUsageCase; iIdx = aUsageDataMgr.aXDGDrugUsageCase.IDX; }
            else if (iType == (int)MDUsageOType.XDGDrugUsageSummary) { aUsageDataMgr.aXDGDrugUsageSummary = obj as XDGDrugUsageSummary; iIdx = aUsageDataMgr.aXDGDrugUsageSummary.IDX; }
            // Continues only for a positive IDX. An unknown iType leaves iIdx at 0, so nothing
            // further happens. The index overload then looks the entry up again through the
            // manager, so the displayed entry is the lookup result, not obj itself.
            if (iIdx > 0) this.ShowUsageData(iType, iIdx);
        }

        /// <summary>
        /// Picks the panel first and then sends the call to the lookup-and-show method for that
        /// type. If the lookup fails, the panel has still been switched but keeps its earlier
        /// content.
        /// </summary>
        public void ShowUsageData(int iType, int iIdx)
        {
            this.SetDataPanel(iType);
            if (iType == (int)MDUsageOType.XDGDrugUsageChapter) XShowChapterByIdx(iIdx);
            else if (iType == (int)MDUsageOType.XDGDrugUsageSection) XShowSectionByIdx(iIdx);
            else if (iType == (int)MDUsageOType.XDGDrugUsagePrescripGrp) XShowPrescripGrpByIdx(iIdx);
            else if (iType == (int)MDUsageOType.XDGDrugUsagePrescrip) XShowPrescripByIdx(iIdx);
            else if (iType == (int)MDUsageOType.XDGDrugUsageClass) XShowClassByIdx(iIdx);
            else if (iType == (int)MDUsageOType.XDGDrugUsageDrug) XShowDrugByIdx(iIdx);
            else if (iType == (int)MDUsageOType.XDGDrugUsageCaseType) XShowCaseTypeByIdx(iIdx);
            else if (iType == (int)MDUsageOType.XDGDrugUsageCase) XShowCaseByIdx(iIdx);
            else if (iType == (int)MDUsageOType.XDGDrugUsageSummary) XShowSummaryByIdx(iIdx);
        }

        /// <summary>
        /// Maps a type name to its MDUsageOType number. Only the text after the last dot counts,
        /// and case is ignored. For example, "A.B.xdgdrugusagedrug" becomes "xdgdrugusagedrug",
        /// which parses to XDGDrugUsageDrug, which is 5.
        /// </summary>
        public int GetMDUsageID(string sName)
        {
            string[] names = sName.Split(new char[] { '.' });
            String Name = names[names.Length - 1];
            object obj = Enum.Parse(typeof(MDUsageOType), Name, true);
            if (obj == null) return -1;
            return (int)obj;
        }

        /// <summary>
        /// Makes exactly one of the seven panels visible and collapses the other six, which are
        /// Chapter, Section, Prescrip, Class, Drug, CaseType and Summary.
        /// </summary>
        public void SetDataPanel(int itype)
        {
            if (itype == (int)MDUsageOType.XDGDrugUsageChapter)
            {
                panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Collapsed;
                panelClass.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Collapsed;
                panelCaseType.Visibility = Visibility.Collapsed;
                panelSummary.Visibility = Visibility.Collapsed;
            }
            else if (itype == (int)MDUsageOType.XDGDrugUsageSection)
            {
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Visible;
                panelPrescrip.Visibility = Visibility.Collapsed;
                panelClass.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Collapsed;
                panelCaseType.Visibility = Visibility.Collapsed;
                panelSummary.Visibility = Visibility.Collapsed;
            }
            else if (itype == (int)MDUsageOType.XDGDrugUsagePrescripGrp)
            {
                // Prescription groups and single prescriptions share panelPrescrip, so types 2 and
                // 3 give the same layout.
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Visible;
                panelClass.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Collapsed;
                panelCaseType.Visibility = Visibility.Collapsed;
                panelSummary.Visibility = Visibility.Collapsed;
            }
            else if (itype == (int)MDUsageOType.XDGDrugUsagePrescrip)
            {
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Visible;
                panelClass.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Collapsed;
                panelCaseType.Visibility = Visibility.Collapsed;
                panelSummary.Visibility = Visibility.Collapsed;
            }
            else if (itype == (int)MDUsageOType.XDGDrugUsageClass)
            {
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Collapsed;
                panelClass.Visibility = Visibility.Visible;
                panelDrug.Visibility = Visibility.Collapsed;
                panelCaseType.Visibility = Visibility.Collapsed;
                panelSummary.Visibility = Visibility.Collapsed;
            }
            else if (itype == (int)MDUsageOType.XDGDrugUsageDrug)
            {
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Collapsed;
                panelClass.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Visible;
                panelCaseType.Visibility = Visibility.Collapsed;
                panelSummary.Visibility = Visibility.Collapsed;
            }
            else if (itype == (int)MDUsageOType.XDGDrugUsageCaseType)
            {
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Collapsed;
                panelClass.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Collapsed;
                panelCaseType.Visibility = Visibility.Visible;
                panelSummary.Visibility = Visibility.Collapsed;
            }
            else if (itype == (int)MDUsageOType.XDGDrugUsageCase)
            {
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Collapsed;
                panelClass.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Collapsed;
                // A single case is shown in the case-type panel, next to the list of its siblings,
                // so types 6 and 7 share panelCaseType.
                panelCaseType.Visibility = Visibility.Visible;
                panelSummary.Visibility = Visibility.Collapsed;
            }
            else if (itype == (int)MDUsageOType.XDGDrugUsageSummary)
            {
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Collapsed;
                panelClass.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Collapsed;
                panelCaseType.Visibility = Visibility.Collapsed;
                panelSummary.Visibility = Visibility.Visible;
            }
            else
            {
                // Any other number, including -1, falls back to the chapter panel.
                panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Collapsed;
                panelClass.Visibility = Visibility.Collapsed;
                panelDrug.Visibility = Visibility.Collapsed;
                panelCaseType.Visibility = Visibility.Collapsed;
                panelSummary.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Returns before StatusWait when no chapter is current, so the wait and normal status
        /// calls stay paired. The content text box shows ChapterContent as it is, with no tag
        /// removal.
        /// </summary>
        public void ShowDGDrugUsageChapterUI(int iadd)
        {
            if (aUsageDataMgr.aXDGDrugUsageChapter == null) return;
            GlobalVarX.tp.StatusWait();
            this.SetDataPanel((int)MDUsageOType.XDGDrugUsageChapter);
            tbChapter.Text = aUsageDataMgr.aXDGDrugUsageChapter.Chapter;
            tbChapName.Text = aUsageDataMgr.aXDGDrugUsageChapter.ChName;
            tbChapterContent.Text = aUsageDataMgr.aXDGDrugUsageChapter.ChapterContent;
            // A chapter with no summaries is shown as a section, class and drug drill-down. A
            // chapter with one or more summaries swaps the drill-down for the summary grid, and
            // the section lists are then not refilled.
            if (aUsageDataMgr.aXDGDrugUsageChapter.aDrugUsageSummary.Count <= 0)
            {
                splitContainerChapter.Visibility = Visibility.Visible;
                splitContainerChapterSummary.Visibility = Visibility.Collapsed;
                lbUsageSection.Items.Clear();
                lbChapClass.Items.Clear();
                lvChapDrug.ItemsSource = null;
                // Every section is listed, but classes are filled only for the first section (i ==
                // 0), and drugs only for that section's first class (k == 0). For example, a
                // chapter with sections A and B, where A has classes A1 and A2, lists A and B,
                // lists A1 and A2, and fills the grid with A1's drugs.
                int i = 0;
                foreach (XDGDrugUsageSection aSection in aUsageDataMgr.aXDGDrugUsageChapter.aDrugUsageSection)
                {
                    WHelper.AddListBoxItem(ref lbUsageSection, aSection.IDX + ": " + aSection.Section + ": " + aSection.SeName, aSection);
                    if (i == 0 && aSection.aDrugUsageClass != null)
                    {
                        int k = 0;
                        foreach (XDGDrugUsageClass aClass in aSection.aDrugUsageClass)
                        {
                            WHelper.AddListBoxItem(ref lbChapClass, aClass.IDX + ": " + aClass.ClName, aClass);
                            if (k == 0 && aClass.aDrugUsageDrug != null)
                            {
                                // The grid and lists were cleared above, so if the first section
                                // or class has no drugs the grid stays empty.
                                SetLVDrugData(aClass.aDrugUsageDrug, lvChapDrug);
                            }
                            k++;
                        }
                    }
                    i++;
                }
            }
            else
            {
                splitContainerChapter.Visibility = Visibility.Collapsed;
                splitContainerChapterSummary.Visibility = Visibility.Visible;
                SetLVSummaryData(aUsageDataMgr.aXDGDrugUsageChapter.aDrugUsageSummary, lvSummary);
            }
            // History is recorded only when iadd is exactly 1. Any other value redraws the chapter
            // without adding a history entry.
            if (iadd == 1) WHelper.Add2Track(cbPTrack, sParent, (int)MDUsageOType.XDGDrugUsageChapter, aUsageDataMgr.aXDGDrugUsageChapter.IDX, aUsageDataMgr.aXDGDrugUsageChapter.ChName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Lists every class of the current section and fills the drug grid with the drugs of the
        /// first class only. The section text fields show Section, SeName and SectionContent as
        /// they are.
        /// </summary>
        public void ShowDGDrugUsageSectionUI(int iadd)
        {
            if (aUsageDataMgr.aXDGDrugUsageSection == null) return;
            this.SetDataPanel((int)MDUsageOType.XDGDrugUsageSection);
            GlobalVarX.tp.StatusWait();
            tbSection.Text = aUsageDataMgr.aXDGDrugUsageSection.Section;
            tbSectName.Text = aUsageDataMgr.aXDGDrugUsageSection.SeName;
            tbSectionContent.Text = aUsageDataMgr.aXDGDrugUsageSection.SectionContent;
            lbUsageClass.Items.Clear();
            lvUsageDrug.ItemsSource = null;
            int i = 0;
            if (aUsageDataMgr.aXDGDrugUsageSection.aDrugUsageClass != null)
            foreach (XDGDrugUsageClass aClass in aUsageDataMgr.aXDGDrugUsageSection.aDrugUsageClass)
            {
                WHelper.AddListBoxItem(ref lbUsageClass, aClass.IDX + ": " + aClass.ClTag + ": " + aClass.ClName, aClass);
                if (i == 0 && aClass.aDrugUsageDrug != null)
                {
                    // Copying into a List<XDGDrugUsageDrug> makes the compiler pick the List
                    // overload of SetLVDrugData.
                    List<XDGDrugUsageDrug> aList = new List<XDGDrugUsageDrug>();
                    foreach (XDGDrugUsageDrug aDrug in aClass.aDrugUsageDrug)
                    {
                        aList.Add(aDrug);
                    }
                    SetLVDrugData(aList, lvUsageDrug);
                }
                i++;
            }
            if (iadd == 1) WHelper.Add2Track(cbPTrack, sParent, (int)MDUsageOType.XDGDrugUsageSection, aUsageDataMgr.aXDGDrugUsageSection.IDX, aUsageDataMgr.aXDGDrugUsageSection.SeName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Fills two drug grids. lvPreDrug lists the drugs named in the class's tagged DrugList
        /// string. lvDrug lists the drug objects attached to the class.
        /// </summary>
        public void ShowDGDrugUsageClassUI(int iadd)
        {
            if (aUsageDataMgr.aXDGDrugUsageClass == null) return;
            GlobalVarX.tp.StatusWait();
            this.SetDataPanel((int)MDUsageOType.XDGDrugUsageClass);
            tbTag.Text = aUsageDataMgr.aXDGDrugUsageClass.ClTag;
            tbClassName.Text = aUsageDataMgr.aXDGDrugUsageClass.ClName;
            lvPreDrug.ItemsSource = null;
            if (!string.IsNullOrEmpty(aUsageDataMgr.aXDGDrugUsageClass.DrugList))
            {
                // The text box gets DrugList with its tags removed. The dictionary built from the
                // tags supplies the drug names to resolve.
                tbPreDrug.Text = XStr.RemoveDBTag(aUsageDataMgr.aXDGDrugUsageClass.DrugList);
                // A Dictionary cannot hold duplicate keys, so each drug name gets one row in
                // lvPreDrug.
                Dictionary<string, string> dTagList = XStr.SplitDBTags(aUsageDataMgr.aXDGDrugUsageClass.DrugList);
                XClassDrug aXClassDrug = new XClassDrug();
                aXClassDrug.aXDrugXList = new ObservableCollection<XDrugX>();
                aXClassDrug.aClass = aUsageDataMgr.aXDGDrugUsageClass;
                foreach (KeyValuePair<string, string> kvp in dTagList)
                {
                    // Each name is matched against the manager's drugs by name. A name with no
                    // match is still listed, because the XDrugX keeps a null drug, which becomes a
                    // row with blank columns and IDX -1.
                    XDGDrugUsageDrug aUDrug = aUsageDataMgr.FindUsageDrugByName(kvp.Key);
                    aXClassDrug.aXDrugXList.Add(new XDrugX(kvp.Key, aUDrug));
                }
                if (aXClassDrug != null)
                {
                    SetLVDrugData(aXClassDrug.aXDrugXList, lvPreDrug);
                }
            }
            else tbPreDrug.Text = "";
            // The current class, its grids and tbPreDrug are all refilled, so nothing from a
            // previously shown class remains.
            tbClassContent.Text = aUsageDataMgr.aXDGDrugUsageClass.ClassContent;
            lvDrug.ItemsSource = null;
            if (aUsageDataMgr.aXDGDrugUsageClass.aDrugUsageDrug != null)
            {
                List<XDGDrugUsageDrug> aList = new List<XDGDrugUsageDrug>();
                foreach (XDGDrugUsageDrug aDrug in aUsageDataMgr.aXDGDrugUsageClass.aDrugUsageDrug)
                {
                    aList.Add(aDrug);
                }
                SetLVDrugData(aList, lvDrug);
            }
            if (iadd == 1) WHelper.Add2Track(cbPTrack, sParent, (int)MDUsageOType.XDGDrugUsageClass, aUsageDataMgr.aXDGDrugUsageClass.IDX, aUsageDataMgr.aXDGDrugUsageClass.ClName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// The case-type name is shown with its tags removed. The first case fills the name and
        /// content boxes and is selected. A type with no cases clears the list but leaves the
        /// previous case text in the boxes.
        /// </summary>
        public void ShowDGDrugUsageCaseTypeUI(int iadd)
        {
            if (aUsageDataMgr.aXDGDrugUsageCaseType == null) return;
            GlobalVarX.tp.StatusWait();
            this.SetDataPanel((int)MDUsageOType.XDGDrugUsageCaseType);
            tbCaseTypeName.Text = XStr.RemoveDBTag(aUsageDataMgr.aXDGDrugUsageCaseType.CtName);
            lbUsageCase.Items.Clear();
            int i = 0;
            foreach (XDGDrugUsageCase aCase in aUsageDataMgr.aXDGDrugUsageCaseType.aDrugUsageCase)
            {
                WHelper.AddListBoxItem(ref lbUsageCase, aCase.IDX + ": " + aCase.CaName, aCase);
                if (i == 0)
                {
                    tbCaseName.Text = aCase.CaName;
                    tbCaseContent.Text = aCase.CaseContent;
                    // Assigning SelectedIndex raises lbUsageCase's SelectionChanged handler. That
                    // handler returns at once only when GlobalVarX.tp.iSelectAble is 0 and
                    // otherwise calls ShowDGDrugUsageCaseUI.
                    lbUsageCase.SelectedIndex = 0;
                }
                i++;
            }
            if (iadd == 1) WHelper.Add2Track(cbPTrack, sParent, (int)MDUsageOType.XDGDrugUsageCaseType, aUsageDataMgr.aXDGDrugUsageCaseType.IDX, aUsageDataMgr.aXDGDrugUsageCaseType.CtName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Shows one case together with its siblings.
        /// </summary>
        public void ShowDGDrugUsageCaseUI(int iadd)
        {
            if (aUsageDataMgr.aXDGDrugUsageCase == null) return;
            this.SetDataPanel((int)MDUsageOType.XDGDrugUsageCase);
            GlobalVarX.tp.StatusWait();
            // Key for finding the current case among the rebuilt rows, in the same "IDX: name"
            // form that AddListBoxItem receives. For example, case 7 named "X" gives "7: X".
            string sCurDataMode = aUsageDataMgr.aXDGDrugUsageCase.IDX + ": " + aUsageDataMgr.aXDGDrugUsageCase.CaName;
            // The owning case type is looked up from the case's XParent_IDX and replaces the
            // current case type. The next line reads CtName from it without a null check.
            aUsageDataMgr.aXDGDrugUsageCaseType = aUsageDataMgr.FindUsageCaseType(aUsageDataMgr.aXDGDrugUsageCase.XParent_IDX);
            tbCaseTypeName.Text = aUsageDataMgr.aXDGDrugUsageCaseType.CtName;
            lbUsageCase.Items.Clear();
            int i = 0;
            foreach (XDGDrugUsageCase aCase in aUsageDataMgr.aXDGDrugUsageCaseType.aDrugUsageCase)
            {
                string sName = aCase.IDX + ": " + aCase.CaName;
                WHelper.AddListBoxItem(ref lbUsageCase, sName, aCase);
                if (sCurDataMode == sName)
                {
                    tbCaseName.Text = aCase.CaName;
                    tbCaseContent.Text = aCase.CaseContent;
                    // Only the row whose text equals the key is selected and copied into the name
                    // and content boxes. Setting SelectedIndex here also raises lbUsageCase's
                    // selection handler, which calls this method again unless iSelectAble is 0.
                    lbUsageCase.SelectedIndex = i;
                }
                i++;
            }
            if (iadd == 1) WHelper.Add2Track(cbPTrack, sParent, (int)MDUsageOType.XDGDrugUsageCase, aUsageDataMgr.aXDGDrugUsageCase.IDX, aUsageDataMgr.aXDGDrugUsageCase.CaName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Shows one prescription, then finds its group through XParent_IDX, makes it current, and
        /// fills the group name, the group's PrescripPoint text and the list of sibling
        /// prescriptions.
        /// </summary>
        public void ShowDGDrugUsagePrescripUI(int iadd)
        {
            if (aUsageDataMgr.aXDGDrugUsagePrescrip == null) return;
            GlobalVarX.tp.StatusWait();
            this.SetDataPanel((int)MDUsageOType.XDGDrugUsagePrescrip);
            tbPrescrip.Text = aUsageDataMgr.aXDGDrugUsagePrescrip.PrName;
            tbPrescripContent.Text = aUsageDataMgr.aXDGDrugUsagePrescrip.PrescripContent;
            string sCurDataMode = aUsageDataMgr.aXDGDrugUsagePrescrip.IDX + ": " + aUsageDataMgr.aXDGDrugUsagePrescrip.PrName;
            aUsageDataMgr.aXDGDrugUsagePrescripGrp = aUsageDataMgr.FindUsagePrescripGrp(aUsageDataMgr.aXDGDrugUsagePrescrip.XParent_IDX);
            tbPrescripGrp.Text = aUsageDataMgr.aXDGDrugUsagePrescripGrp.GpName;
            tbPrescripSummary.Text = aUsageDataMgr.aXDGDrugUsagePrescripGrp.PrescripPoint;
            lbPrescripList.Items.Clear();
            int i = 0;
            foreach (XDGDrugUsagePrescrip aPre in aUsageDataMgr.aXDGDrugUsagePrescripGrp.aDrugUsagePrescrip)
            {
                string sName = aPre.IDX + ": " + aPre.PrName;
                WHelper.AddListBoxItem(ref lbPrescripList, sName, aPre);
                if (sName == sCurDataMode)
                {
                    // Selects the sibling row whose text equals this prescription's "IDX: PrName"
                    // key. Like the case list, this raises the list's selection handler, which
                    // checks GlobalVarX.tp.iSelectAble.
                    lbPrescripList.SelectedIndex = i;
                }
                i++;
            }
            if (iadd == 1) WHelper.Add2Track(cbPTrack, sParent, (int)MDUsageOType.XDGDrugUsagePrescrip, aUsageDataMgr.aXDGDrugUsagePrescrip.IDX, aUsageDataMgr.aXDGDrugUsagePrescrip.PrName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Fills the drug detail panel. Character, organ, work and amount are shown with tags
        /// removed, while warning, experience, alias and old-book text are shown as stored.
        /// </summary>
        public void ShowDGDrugUsageDrugUI(int iadd)
        {
            if (aUsageDataMgr.aXDGDrugUsageDrug == null) return;
            this.SetDataPanel((int)MDUsageOType.XDGDrugUsageDrug);
            GlobalVarX.tp.StatusWait();
            tbDrugName.Text = aUsageDataMgr.aXDGDrugUsageDrug.DgName;
            tbChar.Text = XStr.RemoveDBTag(aUsageDataMgr.aXDGDrugUsageDrug.DgChar);
            tbOrgan.Text = XStr.RemoveDBTag(aUsageDataMgr.aXDGDrugUsageDrug.DgOrgan);
            tbWork.Text = XStr.RemoveDBTag(aUsageDataMgr.aXDGDrugUsageDrug.DgWork);
            tbUseAmount.Text = XStr.RemoveDBTag(aUsageDataMgr.aXDGDrugUsageDrug.DgUseAmount);
            tbUseWarning.Text = aUsageDataMgr.aXDGDrugUsageDrug.DgUseWarning;
            tbUseExperience.Text = aUsageDataMgr.aXDGDrugUsageDrug.DgUseExperience;
            tbUseAlias.Text = aUsageDataMgr.aXDGDrugUsageDrug.DgUseAlias;
            tbOldBook.Text = aUsageDataMgr.aXDGDrugUsageDrug.DgOldBook;
            if (iadd == 1) WHelper.Add2Track(cbPTrack, sParent, (int)MDUsageOType.XDGDrugUsageDrug, aUsageDataMgr.aXDGDrugUsageDrug.IDX, aUsageDataMgr.aXDGDrugUsageDrug.DgName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// fSetLB controls whether the sibling summary list is rebuilt. The lbSummaryList handler
        /// passes false, so clicking a row does not clear and refill the list being clicked. The
        /// grid handler and XShowSummaryByIdx pass true.
        /// </summary>
        public void ShowDGDrugUsageSummaryUI(int iAddTrack, Boolean fSetLB)
        {
            if (aUsageDataMgr.aXDGDrugUsageSummary == null) return;
            GlobalVarX.tp.StatusWait();
            SetDataPanel((int)MDUsageOType.XDGDrugUsageSummary);
            tbSummaryTag.Text = XStr.RemoveDBTag(aUsageDataMgr.aXDGDrugUsageSummary.SuTag);
            tbSummaryName.Text = XStr.RemoveDBTag(aUsageDataMgr.aXDGDrugUsageSummary.SuName);
            tbSummaryContent.Text= aUsageDataMgr.aXDGDrugUsageSummary.SummaryContent;

            // The owning chapter, found by XParent_IDX, replaces the current chapter. This happens
            // even when fSetLB is false, because tbSummaryChap needs its name.
            aUsageDataMgr.aXDGDrugUsageChapter = aUsageDataMgr.FindUsageChapter(aUsageDataMgr.aXDGDrugUsageSummary.XParent_IDX);
            tbSummaryChap.Text = aUsageDataMgr.aXDGDrugUsageChapter.ChName;
            if (fSetLB)
            {
                lbSummaryList.Items.Clear();
                string sCurDataMode = aUsageDataMgr.aXDGDrugUsageSummary.IDX + ": " + aUsageDataMgr.aXDGDrugUsageSummary.SuTag + ": " + aUsageDataMgr.aXDGDrugUsageSummary.SuName;
                int i = 0;
                foreach (XDGDrugUsageSummary aSummary in aUsageDataMgr.aXDGDrugUsageChapter.aDrugUsageSummary)
                {
                    string sName = aSummary.IDX + ": " + aSummary.SuTag + ": " + aSummary.SuName;
                    WHelper.AddListBoxItem(ref lbSummaryList, sName, aSummary);
                    // The key includes IDX, SuTag and SuName. For example, summary 4 with tag "T"
                    // and name "N" matches the row "4: T: N", which is then selected.
                    if (sCurDataMode == sName) lbSummaryList.SelectedIndex = i;
                    i++;
                }
            }
            if (iAddTrack == 1) WHelper.Add2Track(cbPTrack, sParent, (int)MDUsageOType.XDGDrugUsageSummary, aUsageDataMgr.aXDGDrugUsageSummary.IDX, aUsageDataMgr.aXDGDrugUsageSummary.SuName);
            GlobalVarX.tp.StatusNormal();
        }
        #endregion

        #region Index Changed
        /// <summary>
        /// The shared handler pattern works like this. Rows were added with text that starts with
        /// the IDX, so splitting on ':' and parsing the first piece gets the IDX back. For example,
        /// "12: Name" gives 12. Any change to the row text format must keep the leading number.
        /// </summary>
        private void lbUsageCase_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbUsageCase.SelectedItem == null) return;
            ListBoxItem aObj = (ListBoxItem)lbUsageCase.SelectedItem;
            string[] sItems = aObj.Content.ToString().Split(new char[] { ':' });
            int iIdx = int.Parse(sItems[0]);
            aUsageDataMgr.aXDGDrugUsageCase = aUsageDataMgr.FindUsageCase(iIdx);
            // Always records history (1), whatever GlobalVarX.tp.iAddTrack says.
            ShowDGDrugUsageCaseUI(1);
        }

        /// <summary>
        /// Maps the clicked prescription row back to its IDX, makes that prescription current and
        /// shows it with history recorded.
        /// </summary>
        private void lbPrescripList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbPrescripList.SelectedItem == null) return;
            ListBoxItem aObj = (ListBoxItem)lbPrescripList.SelectedItem;
            string[] sItems = aObj.Content.ToString().Split(new char[] { ':' });
            int iIdx = int.Parse(sItems[0]);
            aUsageDataMgr.aXDGDrugUsagePrescrip = aUsageDataMgr.FindUsagePrescrip(iIdx);
            ShowDGDrugUsagePrescripUI(1);
        }

        /// <summary>
        /// The row text is "IDX: SuTag: SuName", and only the part before the first colon is
        /// parsed.
        /// </summary>
        private void lbSummaryList_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbSummaryList.SelectedItem == null) return;
            ListBoxItem aObj = (ListBoxItem)lbSummaryList.SelectedItem;
            string[] sItems = aObj.Content.ToString().Split(new char[] { ':' });
            int iIdx = int.Parse(sItems[0]);
            aUsageDataMgr.aXDGDrugUsageSummary = aUsageDataMgr.FindUsageSummary(iIdx);
            ShowDGDrugUsageSummaryUI(1, false);
        }

        /// <summary>
        /// Class rows in the chapter view and in the section view both parse "IDX: …". Unlike the
        /// case, prescription and summary lists, these handlers use GlobalVarX.tp.iAddTrack to
        /// decide whether to record history.
        /// </summary>
        private void lbChapClass_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbChapClass.SelectedItem == null) return;
            ListBoxItem aObj = (ListBoxItem)lbChapClass.SelectedItem;
            string[] sItems = aObj.Content.ToString().Split(new char[] { ':' });
            int iIdx = int.Parse(sItems[0]);
            aUsageDataMgr.aXDGDrugUsageClass = aUsageDataMgr.FindUsageClass(iIdx);
            if (aUsageDataMgr.aXDGDrugUsageClass != null)
            {
                this.ShowDGDrugUsageClassUI(GlobalVarX.tp.iAddTrack);
            }
        }

        private void lbUsageSection_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbUsageSection.SelectedItem == null) return;
            ListBoxItem aObj = (ListBoxItem)lbUsageSection.SelectedItem;
            string[] sItems = aObj.Content.ToString().Split(new char[] { ':' });
            int iIdx = int.Parse(sItems[0]);
            aUsageDataMgr.aXDGDrugUsageSection = aUsageDataMgr.FindUsageSection(iIdx);
            if (aUsageDataMgr.aXDGDrugUsageSection != null)
            {
                // The first class of the section becomes current only when the class list is
                // non-empty. The section is shown either way, unlike XShowSectionByIdx.
                if (aUsageDataMgr.aXDGDrugUsageSection.aDrugUsageClass != null && aUsageDataMgr.aXDGDrugUsageSection.aDrugUsageClass.Count > 0)
                    aUsageDataMgr.aXDGDrugUsageClass = aUsageDataMgr.aXDGDrugUsageSection.aDrugUsageClass[0];
                this.ShowDGDrugUsageSectionUI(GlobalVarX.tp.iAddTrack);
            }
        }

        /// <summary>
        /// Same mapping as lbChapClass_SelectedIndexChanged, for the class list on the section
        /// panel.
        /// </summary>
        private void lbUsageClass_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lbUsageClass.SelectedItem == null) return;
            ListBoxItem aObj = (ListBoxItem)lbUsageClass.SelectedItem;
            string[] sItems = aObj.Content.ToString().Split(new char[] { ':' });
            int iIdx = int.Parse(sItems[0]);
            aUsageDataMgr.aXDGDrugUsageClass = aUsageDataMgr.FindUsageClass(iIdx);
            if (aUsageDataMgr.aXDGDrugUsageClass != null)
            {
                this.ShowDGDrugUsageClassUI(GlobalVarX.tp.iAddTrack);
            }
        }
        #endregion
        #region StatisStr
        /// <summary>
        /// Sets the label captions from the resource strings, most of them followed by a colon. It
        /// then sets the grid column headers, which needs the columns declared in the XAML.
        /// </summary>
        private void ShowStaticTextStr()
        {
            label6.Text = RS_ChineseMDS.RS_Name + ":";
            label5.Text = RS_ChineseMDS.RS_Case + ":";
            label7.Text = RS_ChineseMDS.RS_CaseName2 + ":";
            label8.Text = RS_ChineseMDS.RS_Name + ":";
            label4.Text = RS_ChineseMDS.RS_CasePrescription + ":";
            label3.Text = RS_ChineseMDS.RS_PresName + ":";
            label11.Text = RS_ChineseMDS.RS_KeyPoint + ":";
            labelSummaryContent.Text = RS_ChineseMDS.RS_Content + ":";
            label20.Text = RS_ChineseMDS.RS_DiscussName + ":";
            label19.Text = RS_ChineseMDS.RS_DiscussSeq + ":";
            label2.Text = RS_ChineseMDS.RS_SectionNo + ":";
            labelName.Text = RS_ChineseMDS.RS_Name + ":";
            labelChapter.Text = RS_ChineseMDS.RS_SectionNo + ":";
            labelUsageSummary.Text = RS_ChineseMDS.RS_Drug + ":";
            label10.Text = RS_ChineseMDS.RS_Style + ":";
            labelUsageSection.Text = RS_ChineseMDS.RS_Section + ":";
            labelContent.Text = RS_ChineseMDS.RS_Content + ":";
            label16.Text = RS_ChineseMDS.RS_Name + ":";
            labelSection.Text = RS_ChineseMDS.RS_SectionNo + ":";
            labelUseApply.Text = RS_ChineseMDS.RS_Drug;
            labelUsageClass.Text = RS_ChineseMDS.RS_Style + ":";
            labelSectionContent.Text = RS_ChineseMDS.RS_Content + ":";
            label12.Text = RS_ChineseMDS.RS_Name + ":";
            labelTag.Text = RS_ChineseMDS.RS_TypeSeq + ":";
            labelUsageDrug.Text = RS_ChineseMDS.RS_Drug + ":";
            labelPreDrug.Text = RS_ChineseMDS.RS_SeePrevDrug + ":";
            label13.Text = RS_ChineseMDS.RS_Content + ":";
            labelChar.Text = RS_ChineseMDS.RS_DaChar + ":";
            label9.Text = RS_ChineseMDS.RS_Name + ":";
            labelWork.Text = RS_ChineseMDS.RS_DaWork + ":";
            labelUseWarning.Text = RS_ChineseMDS.RS_UseWarning + ":";
            labelUseAmount.Text = RS_ChineseMDS.RS_UseAmount + ":";
            labelUseAlias.Text = RS_ChineseMDS.RS_DgAlias + ":";
            labelOldBook.Text = RS_ChineseMDS.RS_DgOldArticle + ":";
            labelUseExperience.Text = RS_ChineseMDS.RS_Experience + ":";
            label14.Text = RS_ChineseMDS.RS_DaOrgan + ":";
            // The four drug grids share one four-column layout, and the summary grid has three
            // columns.
            SetLVDrugHeader(lvChapDrug);
            SetLVDrugHeader(lvPreDrug);
            SetLVDrugHeader(lvDrug);
            SetLVDrugHeader(lvUsageDrug);
            SetLVSummaryHeader(lvSummary);
        }
        #endregion

        #region Usage ClassDrug
        /// <summary>
        /// Pairs a class with the drug rows resolved for it.
        /// </summary>
        public class XClassDrug
        {
            public XDGDrugUsageClass aClass;
            public ObservableCollection<XDrugX> aXDrugXList;
        }

        /// <summary>
        /// One drug name together with the drug found for it. aDrug is null when no drug matched
        /// the name.
        /// </summary>
        public class XDrugX
        {
            public string aName;
            public XDGDrugUsageDrug aDrug;
            public XDrugX()
            {

            }

            public XDrugX(string _name, XDGDrugUsageDrug _a)
            {
                aName = _name;
                aDrug = _a;
            }
        }

        /// <summary>
        /// Returns the cached pairing whose class is the given class, compared with ==, or null
        /// when none is cached.
        /// </summary>
        public XClassDrug FindXClassDrug(XDGDrugUsageClass c)
        {
            foreach (XClassDrug aXClassDrug in curXClassDrugList)
            {
                if (c == aXClassDrug.aClass) return aXClassDrug;
            }
            return null;
        }

        /// <summary>
        /// Builds a fresh row list from dList, using each drug's DgName as the row name. If the
        /// class is already cached, only its row list is replaced, so each class has at most one
        /// entry. Otherwise a new entry is appended.
        /// </summary>
        public void Add2XClassDrug(XDGDrugUsageClass c, ObservableCollection<XDGDrugUsageDrug> dList)
        {
            ObservableCollection<XDrugX> aXDrugXList = new ObservableCollection<XDrugX>();
            foreach (XDGDrugUsageDrug d in dList)
            {
                XDrugX aXDrugX = new XDrugX(d.DgName, d);
                aXDrugXList.Add(aXDrugX);
            }
            foreach (XClassDrug aXClassDrug in curXClassDrugList)
            {
                if (c == aXClassDrug.aClass)
                {
                    aXClassDrug.aXDrugXList = aXDrugXList;
                    return;
                }
            }
            XClassDrug xClassDrug = new XClassDrug();
            xClassDrug.aClass = c;
            xClassDrug.aXDrugXList = aXDrugXList;
            curXClassDrugList.Add(xClassDrug);
        }
        #endregion

        #region ListUpdate
        /// <summary>
        /// Assumes the grid has at least four columns. Indexes 0 to 3 hold the drug, character,
        /// organ and work headers.
        /// </summary>
        private void SetLVDrugHeader(DataGrid lvList)
        {
            lvList.Columns[0].Header = RS_ChineseMDS.RS_Drug;
            lvList.Columns[1].Header = RS_ChineseMDS.RS_DaChar;
            lvList.Columns[2].Header = RS_ChineseMDS.RS_DaOrgan;
            lvList.Columns[3].Header = RS_ChineseMDS.RS_DaWork;
        }

        /// <summary>
        /// Assumes at least three columns: the sequence, name and content headers.
        /// </summary>
        private void SetLVSummaryHeader(DataGrid lvList)
        {
            lvList.Columns[0].Header = RS_ChineseMDS.RS_DiscussSeq;
            lvList.Columns[1].Header = RS_ChineseMDS.RS_DiscussName;
            lvList.Columns[2].Header = RS_ChineseMDS.RS_Content;
        }

        /// <summary>
        /// Builds detached row objects for the summary grid. Clearing ItemsSource first means a
        /// null list leaves the grid empty.
        /// </summary>
        private void SetLVSummaryData(ObservableCollection<XDGDrugUsageSummary> aList, DataGrid lvList)
        {
           lvList.ItemsSource = null;
            if (aList == null) return;
           string sContent = "";
           List<LVSUMMARYLISTDATA> dataList = new List<LVSUMMARYLISTDATA>();
           foreach (XDGDrugUsageSummary aSum in aList)
           {
              LVSUMMARYLISTDATA aLVData = new LVSUMMARYLISTDATA();
                aLVData.sumTag = aSum.SuTag;
                aLVData.sumName = aSum.SuName;
                sContent = XStr.RemoveDBTag(aSum.SummaryContent);
                // Content is cut to 128 characters after tag removal. For example, a 200-character
                // text shows its first 128 characters plus "...", 131 in total, while text of 128
                // characters or fewer is kept whole.
                if (sContent.Length > 128) sContent = sContent.Substring(0, 128) + "...";
                aLVData.sumContent = sContent;
              aLVData.IDX = aSum.IDX;
              dataList.Add(aLVData);
           }
           lvList.ItemsSource = dataList;
        }

        /// <summary>
        /// Builds grid rows from drug objects. Only the work column has its tags removed, while
        /// character and organ are shown as stored. The selection is reset to -1 before the rows
        /// are replaced.
        /// </summary>
        private void SetLVDrugData(ObservableCollection<XDGDrugUsageDrug> aList, DataGrid lvList)
        {
            lvList.ItemsSource = null;
            lvList.SelectedIndex = -1;
            if (aList == null) return;
            List<LVDRUGLISTDATA> dataList = new List<LVDRUGLISTDATA>();
            foreach (XDGDrugUsageDrug ev in aList)
            {
                LVDRUGLISTDATA aLVData = new LVDRUGLISTDATA();
                aLVData.dgName = ev.DgName;
                aLVData.dgChar = ev.DgChar;
                aLVData.dgOrgan = ev.DgOrgan;
                aLVData.dgWork = XStr.RemoveDBTag(ev.DgWork);
                aLVData.IDX = ev.IDX;
                dataList.Add(aLVData);
            }
            lvList.ItemsSource = dataList;
        }

        /// <summary>
        /// Row builder for name-to-drug pairs from a class's DrugList.
        /// </summary>
        private void SetLVDrugData(ObservableCollection<XDrugX> aList, DataGrid lvList)
        {
            lvList.ItemsSource = null;
            lvList.SelectedIndex = -1;
            if (aList == null) return;
            List<LVDRUGLISTDATA> dataList = new List<LVDRUGLISTDATA>();
            foreach (XDrugX ev in aList)
            {
                LVDRUGLISTDATA aLVData = new LVDRUGLISTDATA();
                aLVData.dgName = ev.aName;
                if (ev.aDrug != null)
                {
                    aLVData.dgChar = ev.aDrug.DgChar;
                    aLVData.dgOrgan = ev.aDrug.DgOrgan;
                    aLVData.dgWork = XStr.RemoveDBTag(ev.aDrug.DgWork);
                    aLVData.IDX = ev.aDrug.IDX;
                }
                else
                {
                    aLVData.dgChar = "";
                    aLVData.dgOrgan = "";
                    aLVData.dgWork = "";
                    // -1 marks a name with no matching drug. Clicking such a row passes -1 to
                    // FindUsageDrug, and a null result makes ShowDGDrugUsageDrugUI return without
                    // changing the panel.
                    aLVData.IDX = -1;
                }
                dataList.Add(aLVData);
            }
            lvList.ItemsSource = dataList;
        }

        /// <summary>
        /// Same row mapping as the ObservableCollection overload, but it does not reset
        /// SelectedIndex.
        /// </summary>
        private void SetLVDrugData(List<XDGDrugUsageDrug> aList, DataGrid lvList)
        {
            lvList.ItemsSource = null;
            if (aList == null) return;
            List<LVDRUGLISTDATA> dataList = new List<LVDRUGLISTDATA>();
            foreach (XDGDrugUsageDrug ev in aList)
            {
                LVDRUGLISTDATA aLVData = new LVDRUGLISTDATA();
                aLVData.dgName = ev.DgName;
                aLVData.dgChar = ev.DgChar;
                aLVData.dgOrgan = ev.DgOrgan;
                aLVData.dgWork = XStr.RemoveDBTag(ev.DgWork);
                aLVData.IDX = ev.IDX;
                dataList.Add(aLVData);
            }
            lvList.ItemsSource = dataList;
        }
        #endregion

        #region selectchange
        /// <summary>
        /// All four drug grids send their selection to XLVDrug_SelectionChange.
        /// </summary>
        private void lvUsageDrug_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            XLVDrug_SelectionChange(lvUsageDrug.SelectedItem);
        }

        private void lvDrug_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            XLVDrug_SelectionChange(lvDrug.SelectedItem);
        }

        private void lvPreDrug_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            XLVDrug_SelectionChange(lvPreDrug.SelectedItem);
        }

        private void lvChapDrug_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            XLVDrug_SelectionChange(lvChapDrug.SelectedItem);
        }

        /// <summary>
        /// Uses the IDX stored in the clicked row to make that drug current and show it with
        /// history recorded. Rows of any other type, and clearing the selection, are ignored.
        /// </summary>
        private void XLVDrug_SelectionChange(Object aObj)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || aObj == null) return;
            LVDRUGLISTDATA aLVData = aObj as LVDRUGLISTDATA;
            if (aLVData == null) return;
            aUsageDataMgr.aXDGDrugUsageDrug = aUsageDataMgr.FindUsageDrug(aLVData.IDX, true);
            this.ShowDGDrugUsageDrugUI(1);
        }

        /// <summary>
        /// The cast assumes lvSummary's rows are the LVSUMMARYLISTDATA objects built by
        /// SetLVSummaryData. The chosen summary is shown with its sibling list rebuilt.
        /// </summary>
        private void lvSummary_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lvSummary.SelectedItem == null) return;
            LVSUMMARYLISTDATA aLVData = (LVSUMMARYLISTDATA)lvSummary.SelectedItem;
            aUsageDataMgr.aXDGDrugUsageSummary = aUsageDataMgr.FindUsageSummary(aLVData.IDX);
            this.ShowDGDrugUsageSummaryUI(1, true);
        }
        #endregion

        #region enum
        /// <summary>
        /// The numbers 0 to 8 are the iType codes used throughout, passed to SetDataPanel and
        /// stored in history entries: Chapter 0, Section 1, PrescripGrp 2, Prescrip 3, Class 4,
        /// Drug 5, CaseType 6, Case 7, Summary 8. Reordering the members changes those codes.
        /// </summary>
        public enum MDUsageOType {XDGDrugUsageChapter = 0, XDGDrugUsageSection, XDGDrugUsagePrescripGrp,
            XDGDrugUsagePrescrip, XDGDrugUsageClass, XDGDrugUsageDrug, XDGDrugUsageCaseType,
        XDGDrugUsageCase, XDGDrugUsageSummary };
        #endregion

       #region deleget
        /// <summary>
        /// Callback type accepted by Init and kept in pParentDisplay.
        /// </summary>
        public delegate void ParentDisplayHandler(Object o);
        #endregion

        #region LVDataSource
        /// <summary>
        /// Row object bound to the drug grids through its public properties. The columns read the
        /// property names, so renaming a property breaks the binding.
        /// </summary>
        public class LVDRUGLISTDATA
        {
           public string dgName { get; set; }
           public string dgChar { get; set; }
           public string dgOrgan { get; set; }
           public string dgWork { get; set; }
           /// <summary>
           /// Drug key used by XLVDrug_SelectionChange to find the drug again. It is -1 for
           /// unmatched names.
           /// </summary>
           public int IDX { get; set; }
        }
        /// <summary>
        /// Row object for the summary grid. IDX lets lvSummary_SelectedIndexChanged find the
        /// summary again.
        /// </summary>
        public class LVSUMMARYLISTDATA
        {
            public string sumTag { get; set; }
            public string sumName { get; set; }
            public string sumContent { get; set; }
            public int IDX { get; set; }
        }
        #endregion
    }
}
