/*
 * Displays one record of a three-level hierarchy (chapter, section, prescription) in a WPF user
 * control. It shows one of three panels and fills its text boxes, tab pages and lists from objects
 * held in a PrescriptionDataMgr. The public entry points ShowPrescriptionData and XPrescripGetDB
 * take a level and an index, look the record up through the manager, and store it in the manager's
 * current chapter, section or prescription field. They then switch the visible panel with
 * SetDataPanel and call the matching Show…UI method. Each of the three top-level Show methods
 * clears the fields, sets the global status to waiting, can append the record to the track combo
 * box, fills the controls and sets the status back to normal. List rows are small row classes
 * whose IDX lets the selection handlers find the source record again, either to open another level
 * or to fill a detail box.
 */
using Com.Torvilio.Drug_WCF;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.Generic;

namespace ChineseMDS
{
    /// <summary>
    /// PrescriptionData_Ctrl.xaml 的互動邏輯
    /// </summary>
    public partial class PrescriptionData_Ctrl : UserControl
    {

        /// <summary>
        /// Row of the chapter's prescription list. IDX is the prescription's IDX, which
        /// lvChPrescription_SelectedIndexChanged hands back to ShowPrescriptionData. Item1 to Item3
        /// hold the name, the tag-stripped functionality and the comma-joined component names.
        /// </summary>
        public class XlvChPrescriptionDATA
        {
            public int IDX
            {
                set; get;
            }
            public string Item1 { set; get; }
            public string Item2 { set; get; }
            public string Item3 { set; get; }
        }
        /// <summary>
        /// Row of the section's prescription list, filled the same way as the chapter rows (name,
        /// stripped functionality, joined components) but from one section only. IDX is again the
        /// prescription's IDX, used to open the prescription view.
        /// </summary>
        public class XlvSectPrescriptionDATA
        {
            public int IDX
            {
                set; get;
            }
            public string Item1 { set; get; }
            public string Item2 { set; get; }
            public string Item3 { set; get; }
        }
        /// <summary>
        /// Component row of the prescription view. IDX is the component's IDX, Item1 is the
        /// component name and Item2 is its amount. lvComponent_SelectionChanged uses the name to
        /// look up a drug.
        /// </summary>
        public class XlvComponentDATA
        {
            public int IDX
            {
                set; get;
            }
            public string Item1 { set; get; }
            public string Item2 { set; get; }
        }
        /// <summary>
        /// Row of the compare list. Item1 and Item2 are the tag-stripped drugs and compare text.
        /// IDX is matched against the prescription's compare records to refill the detail boxes
        /// with the unstripped values.
        /// </summary>
        public class XlvPrescribeCompareDATA
        {
            public int IDX
            {
                set; get;
            }
            public string Item1 { set; get; }
            public string Item2 { set; get; }
        }
        /// <summary>
        /// Row of the table compare list with six tag-stripped columns in this order: drug name,
        /// component, functionality, main cure, cause and note. IDX links back to the table compare
        /// record for the detail boxes.
        /// </summary>
        public class XlvPrescribeTableCompareDATA
        {
            public int IDX
            {
                set; get;
            }
            public string Item1 { set; get; }
            public string Item2 { set; get; }
            public string Item3 { set; get; }
            public string Item4 { set; get; }
            public string Item5 { set; get; }
            public string Item6 { set; get; }
        }
        /// <summary>
        /// Row of the cure study list holding the tag-stripped tag and study text. IDX links back
        /// to the cure study record so the selection handler can show the unstripped content.
        /// </summary>
        public class XlvPrescribeCureStudyDATA
        {
            public int IDX
            {
                set; get;
            }
            public string Item1 { set; get; }
            public string Item2 { set; get; }
        }
        /// <summary>
        /// Row of the customize list, built from the customize entries of every cure apply record.
        /// Item1 joins the first two symptoms, Item2 is the third symptom, Item3 the drug and Item4
        /// the functionality.
        /// </summary>
        public class XlvApplyCustomerizeDATA
        {
            public int IDX
            {
                set; get;
            }
            public string Item1 { set; get; }
            public string Item2 { set; get; }
            public string Item3 { set; get; }
            public string Item4 { set; get; }
        }
        /// <summary>
        /// Callback type for a parent display handler; Init stores the instance passed to it in
        /// pParentDisplay.
        /// </summary>
        public delegate void ParentDisplayHandler(object o);
        public ParentDisplayHandler pParentDisplay = null;
        /// <summary>
        /// Parent identifier handed to WHelper.Add2Track with each track entry. It is not assigned
        /// in this class, so the owner sets it before any Show method runs with iadd equal to 1.
        /// </summary>
        public string sParent;
        /// <summary>
        /// Track combo box that receives an entry whenever a Show method runs with iadd equal to 1.
        /// It starts as null and is not assigned in this class.
        /// </summary>
        public ComboBox cbPTrack = null;
        /// <summary>
        /// Holds the lookup methods and the current chapter, section and prescription. Every Show
        /// method reads its record from these fields, so the record must be stored here before the
        /// method is called.
        /// </summary>
        public PrescriptionDataMgr aPrescriptionDataMgr = new PrescriptionDataMgr();

        public PrescriptionData_Ctrl()
        {
            // Named controls exist only after InitializeComponent. So the label texts, the click
            // wiring and the field clearing all come after it, in that order.
            WHelper.XSupport_LogInfo("PrescriptionData_Ctrl", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();

            ClearAllFields();
        }

        public void Init(ParentDisplayHandler aHandler)
        {
            WHelper.XSupport_LogInfo("PrescriptionData_Ctrl", "Starting (Init)");
            // Second-stage setup by the owner: it stores the parent callback, rewires the text
            // actions, clears the fields again and applies the size limit. SetActionTextAction
            // assigns rather than adds delegates, so calling it again here still leaves exactly
            // one handler per control.
            pParentDisplay = aHandler;
            SetActionTextAction();

            ClearAllFields();
            GlobalVarX.tp.LimitUCSize(this);
        }
        //--------------------------------

        public void SetActionTextAction()
        {
            // Gives every ActionText on the three panels the same left-mouse-up action,
            // GlobalVarX.tp.ActionTextAction. Each line assigns the delegate field and replaces
            // any earlier value, so repeating the method does not stack handlers.
            tbChWhy.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbChAdapt.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbChAvoidApplyX.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbAdaptApplyType.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPage1Text.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPage2Text.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPage3Text.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPage4Text.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPage5Text.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPage6Text.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPage7Text.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSummaryDefinition.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbAdapt.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSong.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbFunctionality.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPresExplain5.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPresExplain6.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPresExplain7.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPresExplain8.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbPresExplain9.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbMainApply.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbMakeNote.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbUseMethod.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbTeachSummary.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbCompareContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbTblComponent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbTblFunctionality.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbTblMainCure.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbTblCause.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbTblNote.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSelCureStudyContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbApplyUseNote.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbApplyCurrentApply.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbApplyAttention.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbOrigCureContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbOldArticleContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbRepresentiveDrug.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbMainCure.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbSymton.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbDrugUsed.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbWhy.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbGeneralMix.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            tbAvoidApply.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        private void PrescriptionData_Ctrl_Loaded(object sender, RoutedEventArgs e)
        {
            // Applies the same size limit as Init when this Loaded handler runs, after WPF has
            // laid the control out.
            GlobalVarX.tp.LimitUCSize(this);
        }

        // ========================================
        public void SetDataPanel(int ilevel)
        {
            // Exactly one of the three panels is visible after this call. Level values come from
            // XPrescriptionLevel. Any other value, such as -1, falls into the last branch and
            // shows the chapter panel, just like cChapter.
            if (ilevel == (int)XPrescriptionLevel.cChapter)
            {
                //章
                panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Collapsed;
            }
            else if (ilevel == (int)XPrescriptionLevel.cSection)
            {
                //節
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Visible;
                panelPrescrip.Visibility = Visibility.Collapsed;
            }
            else if (ilevel == (int)XPrescriptionLevel.cPrescrip)
            {
                //主方
                panelChapter.Visibility = Visibility.Collapsed;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Visible;
            }
            else
            {
                //default=章
                panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Collapsed;
                panelPrescrip.Visibility = Visibility.Collapsed;
            }
        }
        //--------------------------------
        public void XPrescripGetDB(int iID, int cLevel, int maxLevel)
        {
            // Looks the prescription up by iID and stores it as the manager's current
            // prescription, then switches to the prescription panel. The global iAddTrack flag
            // decides whether it is added to the track. The manager's current chapter and section,
            // which ShowPBPrescribePrescripUI also reads, are left as they are.
            aPrescriptionDataMgr.aXPBPrescribePrescrip = aPrescriptionDataMgr.FindPrescribePrescrip(iID);
            SetDataPanel((int)XPrescriptionLevel.cPrescrip);
            ShowPBPrescribePrescripUI(GlobalVarX.tp.iAddTrack);
        }
        //--------------------------------
        public void ShowPrescriptionData(int iType, int iIdx)
        {
            // The panel switches before the lookup. So when a chapter or section lookup returns
            // null, the chosen panel appears with whatever text it held before, because the
            // clearing happens inside the Show method that is then skipped.
            SetDataPanel(iType);

            if (iType == (int)XPrescriptionLevel.cChapter)
            {
                // The lookup result replaces the manager's current chapter even when it is null;
                // the chapter view is only built for a found record.
                aPrescriptionDataMgr.aXPBPrescribeChapter = aPrescriptionDataMgr.FindPrescribeChapter(iIdx);
                if (aPrescriptionDataMgr.aXPBPrescribeChapter != null)
                    ShowPBPrescribeChapterUI(GlobalVarX.tp.iAddTrack);
            }
            else if (iType == (int)XPrescriptionLevel.cSection)
            {
                // As for chapters: the current section is overwritten by the lookup result, and
                // the section view runs only when a record was found.
                aPrescriptionDataMgr.aXPBPrescribeSection = aPrescriptionDataMgr.FindPrescribeSection(iIdx);
                if (aPrescriptionDataMgr.aXPBPrescribeSection != null)
                    ShowPBPrescribeSectionUI(GlobalVarX.tp.iAddTrack);
            }
            else if (iType == (int)XPrescriptionLevel.cPrescrip)
            {
                // For a prescription, this lookup only decides whether to continue. XPrescripGetDB
                // then receives the same index and performs the lookup and store itself.
                aPrescriptionDataMgr.aXPBPrescribePrescrip = aPrescriptionDataMgr.FindPrescribePrescrip(iIdx);
                if (aPrescriptionDataMgr.aXPBPrescribePrescrip != null)
                {
                    XPrescripGetDB(iIdx, (int)XPrescriptionLevel.cChapter, -1);
                }
            }
        }   
        //========================================
        public void ShowPBPrescribeChapterUI(int iadd)
        {
            // Fills the chapter panel from the manager's current chapter. It shows the basic
            // fields, the first adapt entry, a section selector, one tab per summary explanation,
            // the review questions, and a flat list of the prescriptions of all sections.
            int ii = 0;
            // Clearing runs before the null check, so a missing chapter leaves the panel empty
            // rather than showing the previous record.
            ClearAllFields();

            if (aPrescriptionDataMgr.aXPBPrescribeChapter == null)
                return;

            // Paired with StatusNormal at the end of the method. Because it comes after the null
            // check, the early return never leaves the status waiting.
            GlobalVarX.tp.StatusWait();
            VideoHelper.SetVideoCtrlData(amXPlayV, aPrescriptionDataMgr.aXPBPrescribeChapter.ChVideoFile,
                RS_ChineseMDS.RS_Prescription, aPrescriptionDataMgr.aXPBPrescribeChapter.ChName);

            // Only iadd equal to 1 appends the chapter (level, IDX and name) to the track combo
            // box. Callers pass either GlobalVarX.tp.iAddTrack or a literal 1.
            if( iadd == 1)
                WHelper.Add2Track(cbPTrack, sParent, (int)XPrescriptionLevel.cChapter, aPrescriptionDataMgr.aXPBPrescribeChapter.IDX,
                    aPrescriptionDataMgr.aXPBPrescribeChapter.ChName);

            // Plain text boxes get values passed through XStr.RemoveDBTag. The ActionText boxes
            // below, such as tbChWhy, get the stored text unchanged.
            tbChapter.Text = XStr.RemoveDBTag(aPrescriptionDataMgr.aXPBPrescribeChapter.Chapter);
            tbChapName.Text = XStr.RemoveDBTag(aPrescriptionDataMgr.aXPBPrescribeChapter.ChName);
            tbChEnglishName.Text = XStr.RemoveDBTag(aPrescriptionDataMgr.aXPBPrescribeChapter.ChEnglishName);
            tbCureMethod.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.ChCureMethod;
            tbDefinition.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.ChDefinition;
            tbChWhy.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.ChWhy;

            // Only the first adapt entry is shown. With a null or empty adapt list, the three
            // boxes are set to empty.
            if (aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeAdapt != null &&
                aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeAdapt.Count > 0)
            {
                tbChAdapt.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeAdapt[0].AdAdapt;
                tbChAvoidApplyX.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeAdapt[0].AdAvoidApply;
                tbAdaptApplyType.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeAdapt[0].AdApplyType;
            }
            else
            {
                tbChAdapt.Text = "";
                tbChAvoidApplyX.Text = "";
                tbAdaptApplyType.Text = "";
            }
            //第二分頁
            tabControlUnitExplain.Items.Clear();

            ii = 0;
            // Each section becomes an item reading "IDX: name". cbSection_SelectedIndexChanged
            // later splits that text at the colon and parses the number, so this format must stay
            // in step with the handler.
            cbSection.Items.Clear();
            if (aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSection != null)
            {
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeSection aSec in aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSection)
                {
                    WHelper.AddComboBoxItem(ref cbSection, aSec.IDX.ToString() + ": " + aSec.SeName);
                }
                // ii is still 0 at this point, so the first section in the list is preselected.
                cbSection.SelectedIndex = ii;
            }

            ii = 0;
            // Only the first summary is read, both here and for the definition and questions
            // further down; a null or empty summary list adds no tabs.
            if (aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSummary != null &&
                aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSummary.Count > 0)
            {
                if (aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSummary[0].aPrescribeExplanation != null)
                {
                    foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeExplanation aEx in aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSummary[0].aPrescribeExplanation)
                    {
                        // The branches for positions 0 to 5 run identical code. So each of the
                        // first six explanations becomes a tab, and a seventh or later explanation
                        // is counted but gets no tab.
                        if (ii == 0)
                        {
                            // Each tab gets a new Grid as content and an ActionText created inside
                            // it by CreateActionTextCtrl. The header is the tag-stripped
                            // functionality and the body is the unstripped explanation.
                            TabItem xTabItem = new TabItem();
                            xTabItem.Header = XStr.RemoveDBTag(aEx.ExFunctionality);
                            Grid tabPageGrid1 = new Grid();
                            xTabItem.Content = tabPageGrid1;
                            ActionText AB1 = GlobalVarX.tp.CreateActionTextCtrl(tabPageGrid1);
                            AB1.Text = aEx.ExExplanation;
                            tabControlUnitExplain.Items.Add(xTabItem);
                        }
                        else if (ii == 1)
                        {
                            TabItem xTabItem = new TabItem();
                            xTabItem.Header = XStr.RemoveDBTag(aEx.ExFunctionality);
                            Grid tabPageGrid1 = new Grid();
                            xTabItem.Content = tabPageGrid1;
                            ActionText AB1 = GlobalVarX.tp.CreateActionTextCtrl(tabPageGrid1);
                            AB1.Text = aEx.ExExplanation;
                            tabControlUnitExplain.Items.Add(xTabItem);
                        }
                        else if (ii == 2)
                        {
                            TabItem xTabItem = new TabItem();
                            xTabItem.Header = XStr.RemoveDBTag(aEx.ExFunctionality);
                            Grid tabPageGrid1 = new Grid();
                            xTabItem.Content = tabPageGrid1;
                            ActionText AB1 = GlobalVarX.tp.CreateActionTextCtrl(tabPageGrid1);
                            AB1.Text = aEx.ExExplanation;
                            tabControlUnitExplain.Items.Add(xTabItem);
                        }
                        else if (ii == 3)
                        {
                            TabItem xTabItem = new TabItem();
                            xTabItem.Header = XStr.RemoveDBTag(aEx.ExFunctionality);
                            Grid tabPageGrid1 = new Grid();
                            xTabItem.Content = tabPageGrid1;
                            ActionText AB1 = GlobalVarX.tp.CreateActionTextCtrl(tabPageGrid1);
                            AB1.Text = aEx.ExExplanation;
                            tabControlUnitExplain.Items.Add(xTabItem);
                        }
                        else if (ii == 4)
                        {
                            TabItem xTabItem = new TabItem();
                            xTabItem.Header = XStr.RemoveDBTag(aEx.ExFunctionality);
                            Grid tabPageGrid1 = new Grid();
                            xTabItem.Content = tabPageGrid1;
                            ActionText AB1 = GlobalVarX.tp.CreateActionTextCtrl(tabPageGrid1);
                            AB1.Text = aEx.ExExplanation;
                            tabControlUnitExplain.Items.Add(xTabItem);
                        }
                        else if (ii == 5)
                        {
                            TabItem xTabItem = new TabItem();
                            xTabItem.Header = XStr.RemoveDBTag(aEx.ExFunctionality);
                            Grid tabPageGrid1 = new Grid();
                            xTabItem.Content = tabPageGrid1;
                            ActionText AB1 = GlobalVarX.tp.CreateActionTextCtrl(tabPageGrid1);
                            AB1.Text = aEx.ExExplanation;
                            tabControlUnitExplain.Items.Add(xTabItem);
                        }
                        // Counts every explanation, shown or not, so the position tests above
                        // follow the explanation's place in the list.
                        ++ii;
                    }
                }
            }

            //第三分頁
            tbChCureMethod.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.ChCureMethod;
            // The third page repeats the cure method and adapt text in its own boxes and adds the
            // first summary's definition; missing lists give empty boxes.
            if (aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSummary != null &&
                aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSummary.Count > 0)
            {
                tbSummaryDefinition.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSummary[0].SuDefinition;
            }
            else
                tbSummaryDefinition.Text = "";


            if (aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeAdapt != null &&
                aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeAdapt.Count > 0)
            {
                tbAdapt.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeAdapt[0].AdAdapt;
            }
            else
                tbAdapt.Text = "";
   
            // Builds the question list numbered from zero, one question per line. Two questions A
            // and B give "0: A", a line break, then "1: B". With no summary or no questions, the
            // box is set to an empty string.
            string strQ = "";
            ii = 0;
            if (aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSummary != null &&
                aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSummary.Count > 0)
            {
                if (aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSummary[0].aPrescribeQuestion != null)
                {
                    foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeQuestion aQ in aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSummary[0].aPrescribeQuestion)
                    {
                        if (ii == 0)
                            strQ += ii.ToString() + ": " + aQ.Question;
                        else
                            strQ += "\r\n" + ii.ToString() +": "+ aQ.Question;
                        ++ii;
                    }
                }
            }
            tbPrescribeQuestion.Text = strQ;

            // Flattens the prescriptions of every section into one list, in section order and then
            // list order within each section. Sections with a null prescription list add nothing.
            // If the chapter has no section list at all, lvChPrescription keeps the rows it
            // already had.
            if (aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSection != null)
            {
                List<XlvChPrescriptionDATA> strRow = new List<XlvChPrescriptionDATA>();
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeSection aSec in aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSection)
                {
                    if( aSec.aPrescribePrescrip != null)
                    {
                        foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribePrescrip aPr in aSec.aPrescribePrescrip)
                        {
                            // A new array is made for each prescription. Its strings are copied
                            // into the row object, so the row keeps its values after the loop
                            // moves on.
                            string[] asAry = new string[3];
                            asAry[0] = aPr.PrName;
                            asAry[1] = XStr.RemoveDBTag(aPr.PrFunctionality);
                            asAry[2] = "";
                            // Joins component names with a comma and a space, adding the separator
                            // only once the text is non-empty. Components A, B and C give "A, B,
                            // C". An empty first name leaves the text empty, so the second name
                            // gets no separator before it.
                            if (aPr.aPrescribeComponent != null)
                            {
                                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeComponent aComp in aPr.aPrescribeComponent)
                                {
                                    if (asAry[2] != "")
                                        asAry[2] += ", ";
                                    asAry[2] += aComp.CoName;
                                }
                            }
                            XlvChPrescriptionDATA lvItem = new XlvChPrescriptionDATA();
                            lvItem.IDX = aPr.IDX;
                            lvItem.Item1 = asAry[0];
                            lvItem.Item2 = asAry[1];
                            lvItem.Item3 = asAry[2];
                            strRow.Add(lvItem);
                        }
                    }
                }
                // The rows are handed over as a plain List, which does not notify the view of
                // later changes. Any refresh therefore means assigning a new list, as done here.
                lvChPrescription.ItemsSource = strRow;
            }

            // The video control gets the same file and title it received at the start of the
            // method, now after all fields are filled.
            VideoHelper.SetVideoCtrlData(amXPlayV, aPrescriptionDataMgr.aXPBPrescribeChapter.ChVideoFile, 
                RS_ChineseMDS.RS_Prescription, aPrescriptionDataMgr.aXPBPrescribeChapter.ChName);
            // Closes the waiting state opened after the null check.
            GlobalVarX.tp.StatusNormal();
        }
        //====================================================
        public void ShowPBPrescribeSectionUI(int iadd)
        {
            // Prepares the section panel in three steps. It looks up the parent chapter from the
            // section's XParent_IDX and stores it as the manager's current chapter. It fills the
            // section selector with all sections of that chapter. It then leaves the section's own
            // fields and prescription list to ShowPBPrescribeSectionUIX.
            int ii = 0;
            ClearAllFields();


            if (aPrescriptionDataMgr.aXPBPrescribeSection == null)
                return;

            GlobalVarX.tp.StatusWait();
            VideoHelper.SetVideoCtrlData(amXPlayV, aPrescriptionDataMgr.aXPBPrescribeSection.SeVideoFile,
                RS_ChineseMDS.RS_Prescription, aPrescriptionDataMgr.aXPBPrescribeSection.SeName);
            //-----------------------------------
            aPrescriptionDataMgr.aXPBPrescribeChapter = aPrescriptionDataMgr.FindPrescribeChapter(
                aPrescriptionDataMgr.aXPBPrescribeSection.XParent_IDX);
            // The parent chapter stored just above replaces whatever chapter was current.
            // ShowPBPrescribeSectionUIX, and a prescription view opened from this section, read
            // the chapter name from it.
            cbSectionX.Items.Clear();
            ii = 0;
            // i1 stays -1 unless the current section's IDX is found among the chapter's sections;
            // then it becomes that section's position. With sections 3, 5 and 8 and current
            // section 5, i1 becomes 1. A value of -1 leaves cbSectionX with no selection.
            int i1 = -1;
            foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeSection aSec in aPrescriptionDataMgr.aXPBPrescribeChapter.aPrescribeSection)
            {
                if (aSec.IDX == aPrescriptionDataMgr.aXPBPrescribeSection.IDX)
                    i1 = ii;
                // Same "IDX: name" format as cbSection, since cbSectionX_SelectedIndexChanged
                // parses it the same way.
                WHelper.AddComboBoxItem(ref cbSectionX, aSec.IDX.ToString() + ": " + aSec.SeName);
                ++ii;
            }
            cbSectionX.SelectedIndex = i1;

            tbChCureMethodX.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.ChCureMethod;

            // The inner method issues its own StatusWait and StatusNormal pair; the StatusNormal
            // below follows it.
            ShowPBPrescribeSectionUIX(iadd); //顯示基本資料
            GlobalVarX.tp.StatusNormal();
        }
        //--------------------------------
        public void ShowPBPrescribeSectionUIX(int iadd)
        {
            // This method does not clear the fields and reads the chapter name from the manager's
            // current chapter. It relies on ShowPBPrescribeSectionUI having cleared the panel and
            // stored the parent chapter first.
            if (aPrescriptionDataMgr.aXPBPrescribeSection == null)
                return;

            GlobalVarX.tp.StatusWait();

            // With iadd equal to 1, the section is appended to the track as level cSection with
            // its IDX and name.
            if(iadd == 1)
                WHelper.Add2Track(cbPTrack, sParent, (int)XPrescriptionLevel.cSection, aPrescriptionDataMgr.aXPBPrescribeSection.IDX, aPrescriptionDataMgr.aXPBPrescribeSection.SeName);

            //1.基本類別
            tbChapterS.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.ChName;
            // Identifiers and names are tag-stripped. The descriptive fields that follow go into
            // ActionText boxes unchanged.
            tbSection.Text = XStr.RemoveDBTag(aPrescriptionDataMgr.aXPBPrescribeSection.Section);
            tbSectName.Text = XStr.RemoveDBTag(aPrescriptionDataMgr.aXPBPrescribeSection.SeName);
            tbSeEnglishName.Text = XStr.RemoveDBTag(aPrescriptionDataMgr.aXPBPrescribeSection.SeEnglishName);
            tbMainCure.Text = aPrescriptionDataMgr.aXPBPrescribeSection.SeMainCure;
            tbSymton.Text = aPrescriptionDataMgr.aXPBPrescribeSection.SeSymton;
            tbDrugUsed.Text = aPrescriptionDataMgr.aXPBPrescribeSection.SeDrugUsed;
            tbWhy.Text = aPrescriptionDataMgr.aXPBPrescribeSection.SeWhy;
            tbGeneralMix.Text = aPrescriptionDataMgr.aXPBPrescribeSection.SeGeneralMix;
            tbRepresentiveDrug.Text = aPrescriptionDataMgr.aXPBPrescribeSection.SeRepresentiveDrug;
            tbAvoidApply.Text = aPrescriptionDataMgr.aXPBPrescribeSection.SeAvoidApply;

            //7.影片影音
            VideoHelper.SetVideoCtrlData(amXPlayV, aPrescriptionDataMgr.aXPBPrescribeSection.SeVideoFile, 
                RS_ChineseMDS.RS_Prescription, aPrescriptionDataMgr.aXPBPrescribeSection.SeName);
            //4.處方列表
            if (aPrescriptionDataMgr.aXPBPrescribeSection.aPrescribePrescrip != null)
            {
                // Builds the section's prescription rows with the same name, functionality and
                // joined-component layout as the chapter list.
                List<XlvSectPrescriptionDATA> strRow = new List<XlvSectPrescriptionDATA>();
                // One array is reused for every row. This works because each slot's string is
                // copied into the new row object before the next iteration overwrites the slot.
                string[] asAry = new string[3];
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribePrescrip aPr in aPrescriptionDataMgr.aXPBPrescribeSection.aPrescribePrescrip)
                {
                    asAry[0] = aPr.PrName;
                    asAry[1] = XStr.RemoveDBTag(aPr.PrFunctionality);
                    asAry[2] = "";
                    if (aPr.aPrescribeComponent != null)
                    {
                        foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeComponent aComp in aPr.aPrescribeComponent)
                        {
                            // Separator only after a non-empty text, so components A and B give
                            // "A, B".
                            if (asAry[2] != "")
                                asAry[2] += ", ";
                            asAry[2] += aComp.CoName;
                        }
                    }
                    XlvSectPrescriptionDATA lvItem = new XlvSectPrescriptionDATA();
                    lvItem.IDX = aPr.IDX;
                    lvItem.Item1 = asAry[0];
                    lvItem.Item2 = asAry[1];
                    lvItem.Item3 = asAry[2];
                    strRow.Add(lvItem);
                }
                // When the section has no prescription list, lvSectPrescription keeps its earlier
                // rows.
                lvSectPrescription.ItemsSource = strRow;
            }
            GlobalVarX.tp.StatusNormal();
        }
        //***********************************************************************
        public void ShowPBPrescribePrescripUI(int iadd)
        {
            // Clearing comes before the null check, as in the other Show methods.
            ClearAllFields();

            if (aPrescriptionDataMgr.aXPBPrescribePrescrip == null)
                return;

            // The chapter and section names come from the manager's current chapter and section,
            // which this method does not set. They are read before the status is set to waiting.
            tbChapterP.Text = aPrescriptionDataMgr.aXPBPrescribeChapter.ChName;
            tbSectionP.Text = aPrescriptionDataMgr.aXPBPrescribeSection.SeName;

            GlobalVarX.tp.StatusWait();

            //99.影片影音 優先處理
            VideoHelper.SetVideoCtrlData(amXPlayV, aPrescriptionDataMgr.aXPBPrescribePrescrip.PrVideoFile,
                RS_ChineseMDS.RS_Prescription, aPrescriptionDataMgr.aXPBPrescribePrescrip.PrName);

            // With iadd equal to 1, the prescription is appended to the track as level cPrescrip
            // with its IDX and name.
            if (iadd == 1)
                WHelper.Add2Track(cbPTrack, sParent, (int)XPrescriptionLevel.cPrescrip, aPrescriptionDataMgr.aXPBPrescribePrescrip.IDX,
                    aPrescriptionDataMgr.aXPBPrescribePrescrip.PrName);

            // The name is tag-stripped. Song and functionality go into ActionText boxes unchanged.
            tbName.Text = XStr.RemoveDBTag(aPrescriptionDataMgr.aXPBPrescribePrescrip.PrName);
            tbSong.Text = aPrescriptionDataMgr.aXPBPrescribePrescrip.PrSong;
            tbFunctionality.Text = aPrescriptionDataMgr.aXPBPrescribePrescrip.PrFunctionality;
            //3.組成成分
            if (aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeComponent != null)
            {
                // One row per component with name and amount. With no component list, the grid is
                // emptied by setting its source to null.
                List<XlvComponentDATA> strRow = new List<XlvComponentDATA>();
                string[] asAry = new string[2];
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeComponent aComp in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeComponent)
                {
                    asAry[0] = aComp.CoName;
                    asAry[1] = aComp.CoNewAmount;
                    XlvComponentDATA lvItem = new XlvComponentDATA();
                    lvItem.IDX = aComp.IDX;
                    lvItem.Item1 = asAry[0];
                    lvItem.Item2 = asAry[1];
                    strRow.Add(lvItem);
                }
                lvComponent.ItemsSource = strRow;
            }
            else
                lvComponent.ItemsSource = null;
            //4.處方解釋
            if(  aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeExplain != null)
            {
                // iii records which explanation tab to select. Only the first explanation with
                // non-null text sets it, using 0 to 4 for the five boxes; later entries never
                // change it. Entries with null text are skipped entirely. A later entry matching
                // the same box overwrites its text, so the last one wins.
                int iii = -1;
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeExplain aEx in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeExplain)
                {
                    // Tags are tested in order, so a tag containing both RS_N5 and RS_N6 lands in
                    // tbPresExplain5. A tag matching none of the four tests goes to tbPresExplain9
                    // with tab index 4. For example, tags in the order N6 then N5 fill both boxes
                    // and select tab 1.
                    if( aEx.ExPresExplain == null)
                    {

                    }                    
                    else if (aEx.ExTag.IndexOf(RS_ChineseMDS.RS_N5) >= 0)
                    {
                        if (iii < 0)
                            iii = 0;
                        tbPresExplain5.Text = aEx.ExPresExplain.Trim();
                    }
                    else if (aEx.ExTag.IndexOf(RS_ChineseMDS.RS_N6) >= 0)
                    {
                        if (iii < 0)
                            iii = 1;
                        tbPresExplain6.Text = aEx.ExPresExplain.Trim();
                    }
                    else if (aEx.ExTag.IndexOf(RS_ChineseMDS.RS_N7) >= 0)
                    {
                        if (iii < 0)
                            iii = 2;
                        tbPresExplain7.Text = aEx.ExPresExplain.Trim();
                    }
                    else if (aEx.ExTag.IndexOf("人") >= 0)
                    {
                        if (iii < 0)
                            iii = 3;
                        tbPresExplain8.Text = aEx.ExPresExplain.Trim();
                    }
                    else
                    {
                        if (iii < 0)
                            iii = 4;
                        tbPresExplain9.Text = aEx.ExPresExplain.Trim();
                    }
                }
                // With no explanation that has text, iii stays -1 and tabControl1 keeps its
                // current selection.
                if( iii >= 0)
                    tabControl1.SelectedIndex = iii;
            }
            //5.上方類別       
            tbEnglishName.Text = XStr.RemoveDBTag(aPrescriptionDataMgr.aXPBPrescribePrescrip.PrEnglishName);
            tbChinesePron.Text = XStr.RemoveDBTag(aPrescriptionDataMgr.aXPBPrescribePrescrip.PrChinesePron);
            tbOriginate.Text = aPrescriptionDataMgr.aXPBPrescribePrescrip.PrOriginate;
            tbSource.Text = aPrescriptionDataMgr.aXPBPrescribePrescrip.PrSource;
            tbMainApply.Text = aPrescriptionDataMgr.aXPBPrescribePrescrip.PrMainApply;
            tbUseMethod.Text = aPrescriptionDataMgr.aXPBPrescribePrescrip.PrUseMethod;
            // The box is emptied first because the loop appends with +=. Each make note is
            // followed by a line break, so the text ends with one.
            tbMakeNote.Text = "";
            if ( aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeMakeNote != null)
            {
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeMakeNote aEx in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeMakeNote)
                {
                    tbMakeNote.Text += aEx.MaMakeNote+ "\r\n";
                }
            }
            // The alias is written first. Each teach entry is appended as "tag: summary", or just
            // the tag when the summary is null or empty, and each ends with a line break. No break
            // is inserted between the alias and the first entry.
            tbTeachSummary.Text = aPrescriptionDataMgr.aXPBPrescribePrescrip.PrAlias;           
            if (aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeTeach != null)
            {
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeTeach aEx in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeTeach)
                {
                    if( !string.IsNullOrEmpty(aEx.TeTeachSummary))
                        tbTeachSummary.Text += aEx.TeTag + ": " +aEx.TeTeachSummary + "\r\n";
                    else
                        tbTeachSummary.Text += aEx.TeTag + "\r\n";
                }
            }
            //6.比較表格
            if (aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeCompare != null)
            {
                // The grid shows tag-stripped text, while the detail boxes get unstripped values.
                // Here they come from the first record; lvPrescribeCompare_SelectionChanged uses
                // the record whose IDX matches the selected row.
                List<XlvPrescribeCompareDATA> strRow = new List<XlvPrescribeCompareDATA>();
                int iii = 0;
                // Reused for each record; the strings are copied into the row before the next
                // iteration.
                string[] asAry = new string[2];
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeCompare aCompare in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeCompare)
                {
                    asAry[0] = XStr.RemoveDBTag(aCompare.CpDrugs);
                    asAry[1] = XStr.RemoveDBTag(aCompare.CpCompare);
                    XlvPrescribeCompareDATA lvItem = new XlvPrescribeCompareDATA();
                    if (iii == 0)
                    {
                        tbCompareDrug.Text = aCompare.CpDrugs;
                        tbCompareContent.Text = aCompare.CpCompare;
                    }
                    lvItem.IDX = aCompare.IDX;
                    lvItem.Item1 = asAry[0];
                    lvItem.Item2 = asAry[1];
                    strRow.Add(lvItem);
                    ++iii;
                }
                lvPrescribeCompare.ItemsSource = strRow;
            }
            else
                lvPrescribeCompare.ItemsSource = null;
            //===========
            if (aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeTableCompare != null)
            {
                // As with the compare list, the first record fills the detail boxes.
                // tbSelTblCompare gets the tag-stripped name here, while the other detail boxes
                // get unstripped values.
                List<XlvPrescribeTableCompareDATA> strRow = new List<XlvPrescribeTableCompareDATA>();
                string[] asAry = new string[6];
                int iii = 0;
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeTableCompare aCompare in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeTableCompare)
                {
                    asAry[0] = XStr.RemoveDBTag(aCompare.CoDrugName);
                    asAry[1] = XStr.RemoveDBTag(aCompare.CoComponent);
                    asAry[2] = XStr.RemoveDBTag(aCompare.CoFunctionality);
                    asAry[3] = XStr.RemoveDBTag(aCompare.CoMainCure);
                    asAry[4] = XStr.RemoveDBTag(aCompare.CoCause);
                    asAry[5] = XStr.RemoveDBTag(aCompare.CoNote);
                    XlvPrescribeTableCompareDATA lvItem = new XlvPrescribeTableCompareDATA();
                    lvItem.IDX = aCompare.IDX;
                    lvItem.Item1 = asAry[0];
                    lvItem.Item2 = asAry[1];
                    lvItem.Item3 = asAry[2];
                    lvItem.Item4 = asAry[3];
                    lvItem.Item5 = asAry[4];
                    lvItem.Item6 = asAry[5];
                    strRow.Add(lvItem);
                    if (iii == 0)
                    {
                        tbSelTblCompare.Text = asAry[0];
                        tbTblDrugName.Text = aCompare.CoDrugName;
                        tbTblComponent.Text = aCompare.CoComponent;
                        tbTblFunctionality.Text = aCompare.CoFunctionality;
                        tbTblMainCure.Text = aCompare.CoMainCure;
                        tbTblCause.Text = aCompare.CoCause;
                        tbTblNote.Text = aCompare.CoNote;
                    }
                    ++iii;
                }
                lvPrescribeTableCompare.ItemsSource = strRow;
            }
            else
                lvPrescribeTableCompare.ItemsSource = null;
            //===========
            if (aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeCureStudy != null)
            {
                // The first record fills tbSelCureStudy with its stripped tag and the content box
                // with the unstripped study text. The grid rows are stripped.
                List<XlvPrescribeCureStudyDATA> strRow = new List<XlvPrescribeCureStudyDATA>();
                string[] asAry = new string[2];
                int iii = 0;
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeCureStudy aStudy in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeCureStudy)
                {
                    asAry[0] = XStr.RemoveDBTag(aStudy.CsTag);
                    asAry[1] = XStr.RemoveDBTag(aStudy.CsCureStudy);
                    XlvPrescribeCureStudyDATA lvItem = new XlvPrescribeCureStudyDATA();
                    lvItem.IDX = aStudy.IDX;
                    lvItem.Item1 = asAry[0];
                    lvItem.Item2 = asAry[1];
                    strRow.Add(lvItem);
                    if (iii == 0)
                    {
                        tbSelCureStudy.Text = asAry[0];
                        tbSelCureStudyContent.Text = aStudy.CsCureStudy;

                    }
                    ++iii;
                }
                lvPrescribeCureStudy.ItemsSource = strRow; 
            }
            else
                lvPrescribeCureStudy.ItemsSource = null;

            //===========
            //8.經文使用註解
            tbApplyUseNote.Text = "";
            tbApplyCurrentApply.Text = "";
            tbApplyAttention.Text = "";
            // The three boxes were emptied just above because the loop appends. Each cure apply
            // record adds one line to each box, so two records leave every box with two lines,
            // each ending in a line break.
            if ( aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeCureApply != null)
            {
                List<XlvApplyCustomerizeDATA> strRow = new List<XlvApplyCustomerizeDATA>();
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeCureApply aCure in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeCureApply)
                {
                    tbApplyUseNote.Text += aCure.ApUseNote + "\r\n";
                    tbApplyCurrentApply.Text += aCure.ApCurrentApply + "\r\n";
                    tbApplyAttention.Text += aCure.ApAttention + "\r\n";
                    // Customize entries from every cure apply record are flattened into one list,
                    // in record order.
                    foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeCustomerize aCustomerize in aCure.aPrescribeCustomerize)
                    {
                        XlvApplyCustomerizeDATA lvItem = new XlvApplyCustomerizeDATA();
                        lvItem.IDX = aCustomerize.IDX;
                        // Item1 joins the first two symptoms as "S1, S2" when both have text. It
                        // uses S1 alone when only S1 has text. Otherwise it takes S2 as stored,
                        // which may itself be null or empty.
                        if (!string.IsNullOrEmpty( aCustomerize.CmSymptom1))
                        {
                            if(!string.IsNullOrEmpty(aCustomerize.CmSymptom2))
                                lvItem.Item1 = aCustomerize.CmSymptom1 + ", " + aCustomerize.CmSymptom2;
                            else
                                lvItem.Item1 = aCustomerize.CmSymptom1;
                        }
                        else
                            lvItem.Item1 = aCustomerize.CmSymptom2;
                        lvItem.Item2 = aCustomerize.CmSymptom3;
                        lvItem.Item3 = aCustomerize.CmDrug;
                        lvItem.Item4 = aCustomerize.CmFunctionality;
                        strRow.Add(lvItem);
                    }
                }
                lvApplyCustomerize.ItemsSource = strRow;
            }
            else
                lvApplyCustomerize.ItemsSource = null;
            // Each origin cure record adds its tag-stripped origin line, then its cure text, then
            // a blank line. Without a list, the box stays empty.
            tbOrigCureContent.Text = "";
            if (aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeOrigCure != null)
            {
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeOrigCure aOrig in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeOrigCure)
                {
                    tbOrigCureContent.Text += XStr.RemoveDBTag(aOrig.OcOriginated) + "\r\n";
                    tbOrigCureContent.Text += XStr.RemoveDBTag(aOrig.OcOriginCure) + "\r\n\r\n";
                }
            }
            // Same layout as the origin cure text: origin line, article text and a blank line for
            // each record.
            tbOldArticleContent.Text = "";
            if (aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeOldArticle != null)
            {
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeOldArticle aOrig in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeOldArticle)
                {
                    tbOldArticleContent.Text += XStr.RemoveDBTag(aOrig.OaOriginated) + "\r\n";
                    tbOldArticleContent.Text += XStr.RemoveDBTag(aOrig.OaOldArticle) + "\r\n\r\n";
                }
            }
            //97.10.20: 配合影音0
            string iActive = PictureHelper.GetPictureFiles(PrPicture, GlobalVarX.PictureDir, 
                aPrescriptionDataMgr.aXPBPrescribePrescrip.PrPictureFile, "", "");
            // This runs after GetPictureFiles because it uses the file that call returned.
            PictureHelper.SetPlayerSource(PrPicture.aPictureCtrl, GlobalVarX.PictureDir, iActive);
            // The video is set once at the start of the method and again here with the same file
            // and title, after the rest of the view is filled.
            VideoHelper.SetVideoCtrlData(amXPlayV, aPrescriptionDataMgr.aXPBPrescribePrescrip.PrVideoFile, 
                RS_ChineseMDS.RS_Prescription, aPrescriptionDataMgr.aXPBPrescribePrescrip.PrName);
            // Ends the waiting state opened after the early null checks.
            GlobalVarX.tp.StatusNormal();
        }
 
        //========================================
        private void lvChPrescription_SelectedIndexChanged(object sender, EventArgs e)
        {
            // GlobalVarX.tp.iSelectAble at 0 turns this navigation off. The selected row's IDX is
            // a prescription IDX. It opens the prescription view through ShowPrescriptionData, so
            // the global add-track flag applies.
            if (GlobalVarX.tp.iSelectAble == 0 ||  lvChPrescription.SelectedItem == null)
                return;
            XlvChPrescriptionDATA aXlvChPrescriptionDATA = (XlvChPrescriptionDATA)lvChPrescription.SelectedItem;
            ShowPrescriptionData((int)XPrescriptionLevel.cPrescrip, aXlvChPrescriptionDATA.IDX);
        }

        private void cbSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbSection.SelectedItem == null)
                return;

            // The item text has the "IDX: name" form written when the chapter view filled
            // cbSection. Only the part before the first colon is parsed, so "12: name" gives 12,
            // and int.Parse throws if that part is not a whole number.
            ComboBoxItem aItem = (ComboBoxItem)cbSection.SelectedItem;
            string[] asAry = aItem.Content.ToString().Split(':');
            int iIdx = int.Parse(asAry[0]);
            // This sets the section directly and calls the section view with 1, unlike cbSectionX.
            // So the section is added to the track whatever iAddTrack holds, and a null lookup
            // still switches to the section panel.
            aPrescriptionDataMgr.aXPBPrescribeSection = aPrescriptionDataMgr.FindPrescribeSection(iIdx);
            SetDataPanel((int)XPrescriptionLevel.cSection);
            ShowPBPrescribeSectionUI(1);
        }
        //-----------------------------------------------------------
        private void lvSectPrescription_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Opens the prescription view for the selected row. The section view has already
            // stored the chapter and section whose names that view reads.
            if (GlobalVarX.tp.iSelectAble == 0 || lvSectPrescription.SelectedItem == null)
                return;
            XlvSectPrescriptionDATA aXlvSectPrescriptionDATA = (XlvSectPrescriptionDATA)lvSectPrescription.SelectedItem;
            ShowPrescriptionData((int)XPrescriptionLevel.cPrescrip, aXlvSectPrescriptionDATA.IDX);
        }
        //--------------------------------
        private void cbSectionX_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbSectionX.SelectedItem == null)
                return;

            // Parses the "IDX: name" text the same way as cbSection. It goes through
            // ShowPrescriptionData, so adding to the track follows the global flag, and a section
            // that is not found leaves the old field values.
            ComboBoxItem aItem = (ComboBoxItem)cbSectionX.SelectedItem;
            string[] asAry = aItem.Content.ToString().Split(':');
            int iIdx = int.Parse(asAry[0]);
            ShowPrescriptionData((int)XPrescriptionLevel.cSection, iIdx);
        }
        //--------------------------------
        private void btnCompDetail_Click(object sender, RoutedEventArgs e)
        {
        }
        // -------------------------------------

        private void ShowStaticTextStr()
        {
            // Sets every tab header, label and list column header from the RS_ChineseMDS
            // resources. Labels get a trailing colon; tab and column headers do not. Column
            // headers are set by position, so each index must match the column order of its list.
            tabPage3.Header = RS_ChineseMDS.RS_PicVideo;
            tabPage14.Header = RS_ChineseMDS.RS_mnuPrescriptionTree;

            labelPrescribeQuestion.Text = RS_ChineseMDS.RS_ReviewQuestion + ":";
            labelAdapt.Text = RS_ChineseMDS.RS_Adapt + ":";
            labelSummaryDefinition.Text = RS_ChineseMDS.RS_Definition + ":";
            labelChCureMethod.Text = RS_ChineseMDS.RS_CureMethod + ":";

            tabPage13.Header = RS_ChineseMDS.RS_BriefSummary;
            tabPageX7.Header = RS_ChineseMDS.RS_Page7;
            tabPageX6.Header = RS_ChineseMDS.RS_Page6;
            tabPageX5.Header = RS_ChineseMDS.RS_Page5;
            tabPageX4.Header = RS_ChineseMDS.RS_Page4;
            tabPageX3.Header = RS_ChineseMDS.RS_Page3;
            tabPageX2.Header = RS_ChineseMDS.RS_Page2;
            tabPageX1.Header = RS_ChineseMDS.RS_Page1;

            label9.Text = RS_ChineseMDS.RS_OneApplyType + ":";
            labelAdaptApplyType.Text = RS_ChineseMDS.RS_AdaptApplyType + ":";
            tabPage2.Header = RS_ChineseMDS.RS_AdaptApplyType;

            labelChAvoidApplyX.Text = RS_ChineseMDS.RS_AvoidApply + ":";
            labelPrescribeAdapt.Text = RS_ChineseMDS.RS_Adapt + ":";
            labelChWhy.Text = RS_ChineseMDS.RS_Why + ":";
            labelDefinition.Text = RS_ChineseMDS.RS_Definition + ":";
            tabPage1.Header = RS_ChineseMDS.RS_GeneralContent;

            labelChName.Text = RS_ChineseMDS.RS_Name + ":";
            labelChapter.Text = RS_ChineseMDS.RS_SectionNo + ":";
            label4.Text = RS_ChineseMDS.RS_AdaptApplyType + ":";
            labelChEnglishName.Text = RS_ChineseMDS.RS_EnglishName + ":";
            labelCureMethod.Text = RS_ChineseMDS.RS_CureMethod + ":";

            tabPage6.Header = RS_ChineseMDS.RS_PicVideo;
            tabPage5.Header = RS_ChineseMDS.RS_mnuPrescriptionTree;

            labelAvoidApply.Text = RS_ChineseMDS.RS_AvoidApply + ":";
            labelGeneralMix.Text = RS_ChineseMDS.RS_GeneralMix + ":";
            labelWhy.Text = RS_ChineseMDS.RS_Why + ":";
            labelDrugUsed.Text = RS_ChineseMDS.RS_DrugUsed + ":";
            labelSymton.Text = RS_ChineseMDS.RS_Symptom + ":";
            labelMainCure.Text = RS_ChineseMDS.RS_MainCure + ":";
            labelRepresentiveDrug.Text = RS_ChineseMDS.RS_RepresentiveDrug + ":";
            tabPage4.Header = RS_ChineseMDS.RS_GeneralContent;

            label2.Text = RS_ChineseMDS.RS_Name + ":";
            labelSection.Text = RS_ChineseMDS.RS_SerialNo + ":";
            labelSeEnglishName.Text = RS_ChineseMDS.RS_EnglishName + ":";
            label15.Text = RS_ChineseMDS.RS_AdaptApplyType + ":";
            label14.Text = RS_ChineseMDS.RS_CureMethod + ":";

            tabPage12.Header = RS_ChineseMDS.RS_PicVideo;
            labelPrescribeOldArticle.Text = RS_ChineseMDS.RS_PrescribeOldArticle + ":";
            tabPage11.Header = RS_ChineseMDS.RS_PrescribeOldArticle;
            labelPrescribeOrigCure.Text = RS_ChineseMDS.RS_PrescribeOrigCure + ":";
            tabPage9.Header = RS_ChineseMDS.RS_PrescribeOrigCure;
            labelApplyCustomersize.Text = RS_ChineseMDS.RS_ApplyCustomersize + ":";
            labelApplyAttention.Text = RS_ChineseMDS.RS_Warning + ":";
            labelApplyCurrentApply.Text = RS_ChineseMDS.RS_ApplyCurrentApply + ":";
            labelApplyUseNote.Text = RS_ChineseMDS.RS_ApplyUseNote + ":";
            tabPage8.Header = RS_ChineseMDS.RS_UsageApply;

            label28.Text = RS_ChineseMDS.RS_DrResearch + ":";
            tabPage17.Header = RS_ChineseMDS.RS_DrResearch;

            label21.Text = RS_ChineseMDS.RS_PrescribeCompare + ":";
            label23.Text = RS_ChineseMDS.RS_PresName + ":";
            labelTblNote.Text = RS_ChineseMDS.RS_NoteX + ":";
            labelTblCause.Text = RS_ChineseMDS.RS_Why + ":";
            labelTblMainCure.Text = RS_ChineseMDS.RS_TblMainCure + ":";
            labelTblFunctionality.Text = RS_ChineseMDS.RS_Functionality + ":";
            labelTblComponent.Text = RS_ChineseMDS.RS_CompDetail + ":";
            labelPrescribeTableCompare.Text = RS_ChineseMDS.RS_PrescribeTableCompare + ":";
            tabPage16.Header = RS_ChineseMDS.RS_PrescribeCompare;

            label20.Text = RS_ChineseMDS.RS_ComparePres + ":";
            labelPrescribeCompare.Text = RS_ChineseMDS.RS_PrescribeCompare + ":";
            tabPage10.Header = RS_ChineseMDS.RS_PrescribeCompare2; 

            labelChinesePron.Text = RS_ChineseMDS.RS_ChinesePronouce + ":";
            labelEnglishName.Text = RS_ChineseMDS.RS_EnglishName + ":";
            labelSource.Text = RS_ChineseMDS.RS_MainSource + ":";
            labelTeachSummary.Text = RS_ChineseMDS.RS_TeachSummary + ":";
            labelMainApply.Text = RS_ChineseMDS.RS_MainCure + ":";
            labelMakeNote.Text = RS_ChineseMDS.RS_MakeNote + ":";
            labelUseMethod.Text = RS_ChineseMDS.RS_UseMethod + ":";
            labelOriginate.Text = RS_ChineseMDS.RS_Originate + ":";
            tabPage7.Header = RS_ChineseMDS.RS_GeneralDesp;           
            
            tabPage22.Header = RS_ChineseMDS.RS_Wang;
            tabPage21.Header = RS_ChineseMDS.RS_GeneralVersion;
            tabPage20.Header = RS_ChineseMDS.RS_Version7;
            tabPage19.Header = RS_ChineseMDS.RS_Version6;
            tabPage18.Header = RS_ChineseMDS.RS_Version5;

            labelCompDetail.Text = RS_ChineseMDS.RS_CompDetail+ ":";
            btnCompDetail.Content = RS_ChineseMDS.RS_CompDetail;

            tabPage15.Header = RS_ChineseMDS.RS_OrigExplain;           
            labelName.Text = RS_ChineseMDS.RS_Name + ":";
            labelFunctionality.Text = RS_ChineseMDS.RS_Functionality + ":";
            labelSong.Text = RS_ChineseMDS.RS_Song + ":";

            lvChPrescription.Columns[0].Header = RS_ChineseMDS.RS_Name;
            lvChPrescription.Columns[1].Header = RS_ChineseMDS.RS_Functionality;
            lvChPrescription.Columns[2].Header = RS_ChineseMDS.RS_PresComponent;

            lvSectPrescription.Columns[0].Header = RS_ChineseMDS.RS_Name;
            lvSectPrescription.Columns[1].Header = RS_ChineseMDS.RS_Functionality;
            lvSectPrescription.Columns[2].Header = RS_ChineseMDS.RS_PresComponent;

            lvApplyCustomerize.Columns[0].Header = RS_ChineseMDS.RS_Symptom2;
            lvApplyCustomerize.Columns[1].Header = RS_ChineseMDS.RS_MinusDrug;
            lvApplyCustomerize.Columns[2].Header = RS_ChineseMDS.RS_AddDrug;
            lvApplyCustomerize.Columns[3].Header = RS_ChineseMDS.RS_Functionality;

            lvPrescribeCureStudy.Columns[0].Header = RS_ChineseMDS.RS_IDX;
            // This column header is a fixed literal, the only one not taken from the resources.
            lvPrescribeCureStudy.Columns[1].Header = "TAG";
            lvPrescribeCureStudy.Columns[2].Header = RS_ChineseMDS.RS_DrResearch;

            lvPrescribeCompare.Columns[0].Header = RS_ChineseMDS.RS_ComparePres;
            lvPrescribeCompare.Columns[1].Header = RS_ChineseMDS.RS_Compare;

            lvComponent.Columns[0].Header = RS_ChineseMDS.RS_Drug;
            lvComponent.Columns[1].Header = RS_ChineseMDS.RS_DaUsageAmount;

            lvPrescribeTableCompare.Columns[0].Header = RS_ChineseMDS.RS_PresName;
            lvPrescribeTableCompare.Columns[1].Header = RS_ChineseMDS.RS_CompDetail;
            lvPrescribeTableCompare.Columns[2].Header = RS_ChineseMDS.RS_Functionality;
            lvPrescribeTableCompare.Columns[3].Header = RS_ChineseMDS.RS_TblMainCure;
            lvPrescribeTableCompare.Columns[4].Header = RS_ChineseMDS.RS_Why;
            lvPrescribeTableCompare.Columns[5].Header = RS_ChineseMDS.RS_NoteX;

            labelChapterP.Text = RS_ChineseMDS.RS_Chapter;
            labelSectionP.Text = RS_ChineseMDS.RS_Section;
            labelChapterS.Text = RS_ChineseMDS.RS_Chapter;
        }        
        //------------------------
        private void ClearAllFields()
        {
            // Only text fields and the picture file list are cleared here. Grid item sources keep
            // their rows until a Show method assigns a new list; the prescription grids are
            // emptied when the matching collection is null.
            tbAdapt.Text = ""; tbAdaptApplyType.Text = ""; tbApplyAttention.Text = ""; tbApplyCurrentApply.Text = "";
            tbApplyUseNote.Text = ""; tbAvoidApply.Text = ""; tbChAdapt.Text = ""; tbChapName.Text = "";
            tbChapter.Text = ""; tbChAvoidApplyX.Text = ""; tbChCureMethod.Text = ""; tbChCureMethodX.Text = "";
            tbChEnglishName.Text = ""; tbChinesePron.Text = ""; tbChWhy.Text = ""; tbCompareContent.Text = ""; tbCompareDrug.Text = "";
            tbCureMethod.Text = ""; tbDefinition.Text = ""; tbDrugUsed.Text = ""; tbEnglishName.Text = ""; tbFunctionality.Text = "";
            tbGeneralMix.Text = ""; tbMainApply.Text = ""; tbMainCure.Text = ""; tbMakeNote.Text = ""; tbName.Text = "";
            tbOldArticleContent.Text = ""; tbOrigCureContent.Text = ""; tbOriginate.Text = "";
            tbPage1Text.Text = ""; tbPage2Text.Text = ""; tbPage3Text.Text = ""; tbPage4Text.Text = "";
            tbPage5Text.Text = ""; tbPage6Text.Text = ""; tbPage7Text.Text = "";
            PrPicture.cbPictureFile.Items.Clear();
            tbPresExplain5.Text = ""; tbPresExplain6.Text = ""; tbPresExplain7.Text = ""; tbPresExplain8.Text = ""; 
            tbPresExplain9.Text = "";
            tbRepresentiveDrug.Text = ""; tbSection.Text = ""; tbSectName.Text = ""; tbSeEnglishName.Text = "";
            tbSelCureStudy.Text = ""; tbSelCureStudyContent.Text = ""; tbSelTblCompare.Text = ""; tbSong.Text = "";
            tbSource.Text = ""; tbSummaryDefinition.Text = ""; tbSymton.Text = "";
            tbTblCause.Text = ""; tbTblComponent.Text = ""; tbTblDrugName.Text = ""; tbTblFunctionality.Text = "";
            tbTblMainCure.Text = ""; tbTblNote.Text = "";
            tbTeachSummary.Text = ""; tbUseMethod.Text = ""; tbWhy.Text = "";
            tbChapterS.Text = ""; tbChapterP.Text = ""; tbSectionP.Text = "";
        }
        // -------------------------------------
        private void splitContainer2_SizeAction(object sender, MouseButtonEventArgs e)
        {
            // Each SizeAction handler passes its panel, the clicked element, a comma-separated
            // list of label names, and a small and a large row height to
            // GlobalVarX.tp.ResizeGridRow. The first three handlers use the shared heights from
            // GlobalVarX.tp.
            GlobalVarX.tp.ResizeGridRow(splitContainer2, sender, "labelDefinition,labelChWhy,labelChAvoidApplyX,labelPrescribeAdapt", 
                GlobalVarX.tp.smallGridHeightT, GlobalVarX.tp.largeGridHeightT);
        }
        //--------------------------
        private void splitContainer6_SizeAction(object sender, MouseButtonEventArgs e)
        {
            // Resizes the rows of the chapter's third page, named by its four labels.
            GlobalVarX.tp.ResizeGridRow(splitContainer6, sender,
                "labelChCureMethod,labelSummaryDefinition,labelAdapt,labelPrescribeQuestion",
                GlobalVarX.tp.smallGridHeightT, GlobalVarX.tp.largeGridHeightT);
        }

        private void splitContainer5_SizeAction(object sender, MouseButtonEventArgs e)
        {
            // Uses the same shared heights for the adapt-type row.
            GlobalVarX.tp.ResizeGridRow(splitContainer5, sender, "labelAdaptApplyType,NONE",
                GlobalVarX.tp.smallGridHeightT, GlobalVarX.tp.largeGridHeightT);
        }

        private void splitContainer11_SizeAction(object sender, MouseButtonEventArgs e)
        {
            // The remaining handlers build their own fixed heights in device-independent pixels;
            // here they are 40 and 80.
            GridLength xGridLengthS = new GridLength(40);
            GridLength xGridLengthL = new GridLength(80);
            GlobalVarX.tp.ResizeGridRow(splitContainer11, sender, 
                "labelApplyUseNote,labelApplyCurrentApply,labelApplyAttention,labelApplyCustomersize", 
                xGridLengthS, xGridLengthL);
        }

        private void splitContainer31_SizeAction(object sender, MouseButtonEventArgs e)
        {
            // The table compare rows use a smaller collapsed height of 30 with the same large
            // height of 80.
            GridLength xGridLengthS = new GridLength(30);
            GridLength xGridLengthL = new GridLength(80);
            GlobalVarX.tp.ResizeGridRow(splitContainer31, sender, 
                "labelTblComponent,labelTblFunctionality,labelTblMainCure,labelTblCause,labelTblNote", 
                xGridLengthS, xGridLengthL);
        }

        private void panelPrescrip_SizeAction(object sender, MouseButtonEventArgs e)
        {
            // Same 40 and 80 heights for the song and functionality rows of the prescription
            // panel.
            GridLength xGridLengthS = new GridLength(40);
            GridLength xGridLengthL = new GridLength(80);
            GlobalVarX.tp.ResizeGridRow(panelPrescrip, sender, "labelSong,labelFunctionality,NONE",
                xGridLengthS, xGridLengthL);
        }

        private void splitContainer8_SizeAction(object sender, MouseButtonEventArgs e)
        {
            // Same 40 and 80 heights for the four general-description rows.
            GridLength xGridLengthS = new GridLength(40);
            GridLength xGridLengthL = new GridLength(80);
            GlobalVarX.tp.ResizeGridRow(splitContainer8, sender, 
                "labelMainApply,labelMakeNote,labelUseMethod,labelTeachSummary", 
                xGridLengthS, xGridLengthL);
        }

        private void splitContainer18_SizeAction(object sender, MouseButtonEventArgs e)
        {
            // The compare panel uses larger rows, 70 and 168.
            GridLength xGridLengthS = new GridLength(70);
            GridLength xGridLengthL = new GridLength(168);
            GlobalVarX.tp.ResizeGridRow(splitContainer18, sender, "labelPrescribeCompare,NONE",
                xGridLengthS, xGridLengthL);
        }

        private void splitContainer23_SizeAction(object sender, MouseButtonEventArgs e)
        {
            // The six section description rows use 40 and 100.
            GridLength xGridLengthS = new GridLength(40);
            GridLength xGridLengthL = new GridLength(100);
            GlobalVarX.tp.ResizeGridRow(splitContainer23, sender, 
                "labelMainCure,labelSymton,labelDrugUsed,labelWhy,labelGeneralMix,labelAvoidApply",
                xGridLengthS, xGridLengthL);
        }

        private void lvPrescribeCompare_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lvPrescribeCompare.SelectedItem == null)
                return;
            // Needs both a current prescription and its compare list. The boxes are cleared before
            // the search, so a row with no matching IDX leaves them empty. With duplicate IDX
            // values, the first match wins because of the break.
            if (aPrescriptionDataMgr.aXPBPrescribePrescrip == null || aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeCompare == null)
                return;
            tbCompareDrug.Text = ""; tbCompareContent.Text = "";
            XlvPrescribeCompareDATA aHL = lvPrescribeCompare.SelectedItem as XlvPrescribeCompareDATA;
            if (aHL != null)
            {
                foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeCompare aCompare in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeCompare)
                {
                    if (aCompare.IDX == aHL.IDX)
                    {
                        tbCompareDrug.Text = aCompare.CpDrugs;
                        tbCompareContent.Text = aCompare.CpCompare;
                        break;
                    }
                }
            }
        }

        private void lvComponent_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || lvComponent.SelectedItem == null)
                return;
            XlvComponentDATA aXlvComponentDAT = lvComponent.SelectedItem as XlvComponentDATA;
            // Acts only when GlobalVarX.tp.TopMDrugData is non-null. The component name in Item1
            // is looked up as a drug name through a new DrugDataMgr. A match opens the "DGDrug"
            // data dialog with that drug's IDX, and no match does nothing.
            if (GlobalVarX.tp.TopMDrugData != null && aXlvComponentDAT != null)
            {
                DrugDataMgr aDrugDataMgr = new DrugDataMgr();
                Com.Torvilio.Drug_WCF.XDGDrug aXDGDrug = aDrugDataMgr.FindDrugByName(aXlvComponentDAT.Item1);
                if (aXDGDrug != null)
                    GlobalVarX.tp.ShowDataDialog("DGDrug", aXDGDrug.IDX);
            }
        }

        private void lvPrescribeTableCompare_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This handler does not consult iSelectAble, so it also acts while that flag is 0.
            if (lvPrescribeTableCompare.SelectedItem == null)
                return;
            if (aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeTableCompare == null)
                return;
            XlvPrescribeTableCompareDATA aCompare = lvPrescribeTableCompare.SelectedItem as XlvPrescribeTableCompareDATA;
            if (aCompare == null)
                return;
            // Finds the record by IDX and fills the detail boxes with unstripped values,
            // tbSelTblCompare included, then moves focus there. The first match wins.
            foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeTableCompare aTable in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeTableCompare)
            {
                if (aCompare.IDX == aTable.IDX)
                {
                    tbSelTblCompare.Text = aTable.CoDrugName;
                    tbTblDrugName.Text = aTable.CoDrugName;
                    tbTblComponent.Text = aTable.CoComponent;
                    tbTblFunctionality.Text = aTable.CoFunctionality;
                    tbTblMainCure.Text = aTable.CoMainCure;
                    tbTblCause.Text = aTable.CoCause;
                    tbTblNote.Text = aTable.CoNote;
                    tbSelTblCompare.Focus();
                    break;
                }
            }
        }
        private void lvPrescribeCureStudy_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Like the table compare handler, this does not consult iSelectAble.
            if (lvPrescribeCureStudy.SelectedItem == null)
                return;
            if (aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeCureStudy == null)
                return;
            XlvPrescribeCureStudyDATA aLVData = lvPrescribeCureStudy.SelectedItem as XlvPrescribeCureStudyDATA;
            if (aLVData == null)
                return;
            // Matches the row to its record by IDX, shows the unstripped tag and study text, and
            // moves focus to the tag box; the first match wins.
            foreach (Com.Torvilio.Prescribe_WCF.XPBPrescribeCureStudy aCureStudy in aPrescriptionDataMgr.aXPBPrescribePrescrip.aPrescribeCureStudy)
            {
                if (aLVData.IDX == aCureStudy.IDX)
                {
                    tbSelCureStudy.Text = aCureStudy.CsTag;
                    tbSelCureStudyContent.Text = aCureStudy.CsCureStudy;
                    tbSelCureStudy.Focus();
                    break;
                }
            }
        }
   }
}
