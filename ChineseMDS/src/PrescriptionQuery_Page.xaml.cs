/*
 * A WPF search page over a chapter, section and prescription tree held in
 * BPXPBPrescribeChapterMgr.aXPBPrescribeChapterList. Fetch either lists the whole tree, or runs a
 * general text search at all three levels plus field-by-field matching of prescriptions, and fills
 * lbResultList with lines of the form "1: IDX: kind: name". Clicking a line parses it back and
 * hands the level and IDX to PrescriptionDataCtrl for display. Sets of query fields can be saved
 * and reloaded as named filters of type "Prescribe", using a '|'-joined text string and a string
 * of '0'/'1' checkbox flags. A second combo box, cbTrack, lets the user step back and forth
 * between entries already shown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WelnoLio.CoreVM;
using System.Collections.ObjectModel;
using Com.Torvilio.Drug_WCF;
using WelnoLio.CoreBT;
using Com.Torvilio.Prescribe_WCF;
using System.Linq;

namespace ChineseMDS
{
    public partial class PrescriptionQuery_Page : System.Windows.Controls.UserControl
    {

        /// <summary>
        /// Created with the page, then given an Init call and handed to PrescriptionDataCtrl in the
        /// Loaded handler, so the data control uses this same manager instance.
        /// </summary>
        public PrescriptionDataMgr aPrescriptionDataMgr = new PrescriptionDataMgr();
        /// <summary>
        /// Saved filters of type "Prescribe", reloaded by ShowQueryList; the combo box handler
        /// looks up the chosen filter in this list by its IDX.
        /// </summary>
        public  ObservableCollection<XQueryFilter> aQueryFilterList = new ObservableCollection<XQueryFilter>();
        /// <summary>
        /// The filter last chosen in cbQueryList, or a fresh empty one if none was chosen;
        /// btnSave_Click passes it to SaveQueryFilter.
        /// </summary>
        public  XQueryFilter aQueryFilter = new XQueryFilter();

        /// <summary>
        /// The order matters: InitializeComponent must run before ShowStaticTextStr, because that
        /// method writes to controls the XAML creates.
        /// </summary>
        public PrescriptionQuery_Page()
        {
            WHelper.XSupport_LogInfo("PrescriptionQuery_Page", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            PrescriptionDataCtrl.Init(null);
            // Tells the embedded data control which page hosts it, using this page's full type
            // name.
            PrescriptionDataCtrl.sParent = this.GetType().ToString();
        }
        /// <summary>
        /// Runs when the page is loaded rather than in the constructor. It empties the query text
        /// boxes, fills the saved-filter list and only then connects the initialised data manager
        /// to the data control.
        /// </summary>
        private void PrescriptionQuery_Page_Loaded(object sender, RoutedEventArgs e)
        {
            ClearQueryFields();
            ShowQueryList();
            aPrescriptionDataMgr.Init();
            PrescriptionDataCtrl.aPrescriptionDataMgr = aPrescriptionDataMgr;

        }
        /// <summary>
        /// Each combo item reads "IDX: QName". The selection handler parses the part before the
        /// first colon as the filter ID, and btnSave_Click reads the part between the first and
        /// second colons as the name.
        /// </summary>
        private void ShowQueryList()
        {
            aQueryFilterList = XQueryFilterMgr.ListByType("Prescribe");
            cbQueryList.Items.Clear();
            foreach (XQueryFilter aQF in aQueryFilterList)
            {
                WHelper.AddComboBoxItem( ref cbQueryList , aQF.IDX.ToString() + ": " + aQF.QName);
            }

        }
        /// <summary>
        /// If iall is 1, the whole tree is listed depth-first. Each chapter line is followed by its
        /// sections, and each section line by its prescriptions. Chapters and sections with a null
        /// child collection are still listed, with nothing beneath them. Any other value runs the
        /// query methods. The count label always shows the total number of lines in the list.
        /// </summary>
        private void FetchPrescribe(int iall)
        {

            lbResultList.Items.Clear();
            if(iall ==1)
            {
                foreach (XPBPrescribeChapter aPrescribeChapter in WelnoLio.CoreBT.BPXPBPrescribeChapterMgr.aXPBPrescribeChapterList)
                {
                    // The leading "1" field is not read back: the click handler takes IDX from the
                    // second field and the kind from the third.
                    WHelper.AddListBoxItem( ref lbResultList,"1: " + aPrescribeChapter.IDX.ToString() + ": " + RS_ChineseMDS.RS_Chapter + ": " +  aPrescribeChapter.ChName, true);
                    if (aPrescribeChapter.aPrescribeSection == null) continue;
                    foreach (XPBPrescribeSection aPrescribeSection in aPrescribeChapter.aPrescribeSection)
                    {
                        WHelper.AddListBoxItem(ref lbResultList, "1: " + aPrescribeSection.IDX.ToString() + ": " + RS_ChineseMDS.RS_Section + ": " + aPrescribeSection.SeName, true);
                        if (aPrescribeSection.aPrescribePrescrip == null) continue;
                        foreach (XPBPrescribePrescrip aPrescribePrescrip in aPrescribeSection.aPrescribePrescrip)
                        {
                            WHelper.AddListBoxItem(ref lbResultList, "1: " + aPrescribePrescrip.IDX.ToString() + ": " + RS_ChineseMDS.RS_Prescription + ": " + aPrescribePrescrip.PrName, true);
                        }
                    }
                }
            }
            else
            {
                // The three query methods add lines to the cleared list in this order, so
                // prescription matches come first, then sections, then chapters.
                QueryFetchPrescribePrescrip();
                QueryFetchPrescribeSection();
                QueryFetchPrescribeChapter();
            }
            labelN.Content = "#: " + lbResultList.Items.Count.ToString();


        }


        /// <summary>
        /// Stops at once, adding nothing, when all nine query boxes are blank after trimming.
        /// Otherwise it makes two passes over every section's prescriptions, a general search and a
        /// field-specific match, and collects the results in one list.
        /// </summary>
        private void QueryFetchPrescribePrescrip()
        {
            if (tbNameQ.Text.Trim() == "" && tbSongQ.Text.Trim() == "" && tbComponentQ.Text.Trim() == "" && tbUseMethodQ.Text.Trim() == ""
                 && tbFunctionalityQ.Text.Trim() == "" && tbMainApplyQ.Text.Trim() == "" && tbExplainQ.Text.Trim() == ""
                 && tbUseWarningQ.Text.Trim() == "" && tbGeneralQ.Text.Trim() == "") return;

            // Match list shared by both passes, so the second pass can skip prescriptions the
            // general search already found.
            ObservableCollection<XPBPrescribePrescrip> aPrescribePrescripListMatch = new ObservableCollection<XPBPrescribePrescrip>();

            // general
            string sGeneralQ = tbGeneralQ.Text.Trim();
            foreach (XPBPrescribeChapter aPrescribeChapter in WelnoLio.CoreBT.BPXPBPrescribeChapterMgr.aXPBPrescribeChapterList)
            {
                if (aPrescribeChapter.aPrescribeSection == null) continue;
                foreach (XPBPrescribeSection aPrescribeSection in aPrescribeChapter.aPrescribeSection)
                {
                    if (aPrescribeSection.aPrescribePrescrip == null) continue;
                    // General search: a prescription is kept when the term occurs in any of its
                    // text fields, with RemoveDBTag applied to each first, or when any of the
                    // QueryFilter_SF collection matchers returns true. String.IndexOf(string) is
                    // case-sensitive, so "abc" does not match "ABC".
                    if (!string.IsNullOrEmpty(sGeneralQ))
                    {
                        foreach (XPBPrescribePrescrip aPrescribePrescrip in aPrescribeSection.aPrescribePrescrip)
                        {
                            if (  XStr.RemoveDBTag(aPrescribePrescrip.PrName).IndexOf(sGeneralQ) == -1
                                   && XStr.RemoveDBTag(aPrescribePrescrip.PrEnglishName).IndexOf(sGeneralQ) == -1
                                   && XStr.RemoveDBTag(aPrescribePrescrip.PrChinesePron).IndexOf(sGeneralQ) == -1
                                   && XStr.RemoveDBTag(aPrescribePrescrip.PrOriginate).IndexOf(sGeneralQ) == -1
                                   && XStr.RemoveDBTag(aPrescribePrescrip.PrAlias).IndexOf(sGeneralQ) == -1
                                   && XStr.RemoveDBTag(aPrescribePrescrip.PrSource).IndexOf(sGeneralQ) == -1
                                   && XStr.RemoveDBTag(aPrescribePrescrip.PrUseMethod).IndexOf(sGeneralQ) == -1
                                   && XStr.RemoveDBTag(aPrescribePrescrip.PrFunctionality).IndexOf(sGeneralQ) == -1
                                   && XStr.RemoveDBTag(aPrescribePrescrip.PrMainApply).IndexOf(sGeneralQ) == -1
                                   && XStr.RemoveDBTag(aPrescribePrescrip.PrSong).IndexOf(sGeneralQ) == -1
                                   && QueryFilter_SF.MatchPrescribeComponent(aPrescribePrescrip.aPrescribeComponent, sGeneralQ) == false
                                   && QueryFilter_SF.MatchPrescribeTeach(aPrescribePrescrip.aPrescribeTeach, sGeneralQ) == false
                                   && QueryFilter_SF.MatchPrescribeLatestArticle(aPrescribePrescrip.aPrescribeLatestArticle, sGeneralQ) == false
                                   && QueryFilter_SF.MatchPrescribeExplain(aPrescribePrescrip.aPrescribeExplain, sGeneralQ) == false
                                   && QueryFilter_SF.MatchPrescribeMakeNote(aPrescribePrescrip.aPrescribeMakeNote, sGeneralQ) == false
                                   && QueryFilter_SF.MatchPrescribeCompare(aPrescribePrescrip.aPrescribeCompare, sGeneralQ) == false
                                   && QueryFilter_SF.MatchPrescribeTableCompare(aPrescribePrescrip.aPrescribeTableCompare, sGeneralQ) == false
                                   && QueryFilter_SF.MatchPrescribeOrigCure(aPrescribePrescrip.aPrescribeOrigCure, sGeneralQ) == false
                                   && QueryFilter_SF.MatchPrescribeOldArticle(aPrescribePrescrip.aPrescribeOldArticle, sGeneralQ) == false
                                   && QueryFilter_SF.MatchPrescribeCureStudy(aPrescribePrescrip.aPrescribeCureStudy, sGeneralQ) == false
                                   && QueryFilter_SF.MatchPrescribeCureApply(aPrescribePrescrip.aPrescribeCureApply, sGeneralQ) == false) continue;
                            // Reached only when at least one of the tests above found the term,
                            // because the continue fires only if all of them failed.
                            aPrescribePrescripListMatch.Add(aPrescribePrescrip);
                        }
                    }

                    // Field-specific pass. This runs for every section even when the general box
                    // is empty, because it sits outside the general-search block.
                    foreach (XPBPrescribePrescrip aPrescribePrescrip in aPrescribeSection.aPrescribePrescrip)
                    {
                        // ik starts at 0 for each prescription and is passed by reference through
                        // every matcher. The prescription is added only if ik is 1 after all eight
                        // calls.
                        int ik = 0;
                        // Each field uses its own text box and checkbox. The first matcher that
                        // returns MatchRtn.Continue skips the prescription, so the later fields
                        // are not checked for it.
                        if (QueryFilter_SF.MatchStr(aPrescribePrescrip.PrName, tbNameQ.Text.Trim(), ckNameQ.IsChecked.GetValueOrDefault(), ref ik) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(aPrescribePrescrip.PrSong, tbSongQ.Text.Trim(), ckSongQ.IsChecked.GetValueOrDefault(), ref ik) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(aPrescribePrescrip.PrUseMethod, tbUseMethodQ.Text.Trim(), ckUseMethodQ.IsChecked.GetValueOrDefault(), ref ik) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(aPrescribePrescrip.PrFunctionality, tbFunctionalityQ.Text.Trim(), ckFunctionalityQ.IsChecked.GetValueOrDefault(), ref ik) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchStr(aPrescribePrescrip.PrMainApply, tbMainApplyQ.Text.Trim(), ckMainApplyQ.IsChecked.GetValueOrDefault(), ref ik) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchPrescribeComponent2(aPrescribePrescrip.aPrescribeComponent, tbComponentQ.Text.Trim(), ckComponentQ.IsChecked.GetValueOrDefault(), ref ik) == MatchRtn.Continue) continue;
                        if (QueryFilter_SF.MatchPrescribeExplain2(aPrescribePrescrip.aPrescribeExplain, tbExplainQ.Text.Trim(), ckExplainQ.IsChecked.GetValueOrDefault(), ref ik) == MatchRtn.Continue) continue;
                        // The use-warning box is matched against the aPrescribeCureApply
                        // collection.
                        if (QueryFilter_SF.MatchPrescribeCureApply2(aPrescribePrescrip.aPrescribeCureApply, tbUseWarningQ.Text.Trim(), ckUseWarningQ.IsChecked.GetValueOrDefault(), ref ik) == MatchRtn.Continue) continue;
                        if (ik == 1)
                        {
                            // The Contains check keeps a prescription found by both passes from
                            // showing twice.
                            if (!aPrescribePrescripListMatch.Contains(aPrescribePrescrip)) aPrescribePrescripListMatch.Add(aPrescribePrescrip);
                        }
                    }

                }
            }
            // Lines use the same "1: IDX: kind: name" layout as the full listing, so the click
            // handler can parse them.
            foreach (XPBPrescribePrescrip aPrescribePrescrip in aPrescribePrescripListMatch)
            {
                WHelper.AddListBoxItem(ref lbResultList,"1: " + aPrescribePrescrip.IDX.ToString() +": " + RS_ChineseMDS.RS_Prescription + ": " +aPrescribePrescrip.PrName , true);
            }


        }
        /// <summary>
        /// Chapter-level general search. It returns when the general box is blank. A chapter
        /// matches when the term occurs in any of its four text fields after RemoveDBTag, or when
        /// the adapt or summary matcher returns true.
        /// </summary>
        private void QueryFetchPrescribeChapter()
        {
            if (tbGeneralQ.Text.Trim()  == "") return;
            string sGeneralQ = tbGeneralQ.Text.Trim();
            ObservableCollection<XPBPrescribeChapter> aPrescribeChapterList = new ObservableCollection<XPBPrescribeChapter>();

            // general

            if (!string.IsNullOrEmpty(sGeneralQ))
            {
                foreach (XPBPrescribeChapter aPrescribeChapter in WelnoLio.CoreBT.BPXPBPrescribeChapterMgr.aXPBPrescribeChapterList)
                {
                    // Every condition must fail for the continue to run; a single hit sends the
                    // chapter to the else branch and adds it.
                    if(  XStr.RemoveDBTag(aPrescribeChapter.ChEnglishName).IndexOf(sGeneralQ) == -1
                        && XStr.RemoveDBTag(aPrescribeChapter.ChDefinition).IndexOf(sGeneralQ) == -1
                        && XStr.RemoveDBTag(aPrescribeChapter.ChCureMethod).IndexOf(sGeneralQ) == -1
                        && XStr.RemoveDBTag(aPrescribeChapter.ChWhy).IndexOf(sGeneralQ) == -1
                        && QueryFilter_SF.MatchPresribeAdapt(aPrescribeChapter.aPrescribeAdapt , sGeneralQ) == false
                        && QueryFilter_SF.MatchPresribeSummary(aPrescribeChapter.aPrescribeSummary, sGeneralQ) == false

                        ) continue;
                      else aPrescribeChapterList.Add(aPrescribeChapter);

                }
            }

            foreach (XPBPrescribeChapter aPrescribeChapter in aPrescribeChapterList)
            {
                WHelper.AddListBoxItem(ref lbResultList, "1: " + aPrescribeChapter.IDX.ToString() + ": " + RS_ChineseMDS.RS_Chapter + ": " + aPrescribeChapter.ChName, true);
            }
        }
        /// <summary>
        /// Section-level general search, built like the chapter search. A section matches when the
        /// term occurs in any of its nine listed text fields after RemoveDBTag. Sections with a
        /// null collection under a chapter are skipped.
        /// </summary>
        private void QueryFetchPrescribeSection()
        {
            if (tbGeneralQ.Text.Trim() == "") return;
            ObservableCollection<XPBPrescribeSection> aPrescribeSectionList = new ObservableCollection<XPBPrescribeSection>();

            string sGeneralQ = tbGeneralQ.Text.Trim();
            if (!string.IsNullOrEmpty(sGeneralQ))
            {
                foreach (XPBPrescribeChapter aPrescribeChapter in WelnoLio.CoreBT.BPXPBPrescribeChapterMgr.aXPBPrescribeChapterList)
                {
                    if (aPrescribeChapter.aPrescribeSection == null) continue;
                    foreach (XPBPrescribeSection aPrescribeSection in aPrescribeChapter.aPrescribeSection)
                    {
                        // The IsNullOrEmpty test here repeats the early return above, so sGeneralQ
                        // is never empty at this point.
                        if(  !string.IsNullOrEmpty(sGeneralQ) && XStr.RemoveDBTag(aPrescribeSection.SeName).IndexOf(sGeneralQ) == -1
                            && XStr.RemoveDBTag(aPrescribeSection.SeEnglishName).IndexOf(sGeneralQ) == -1
                            && XStr.RemoveDBTag(aPrescribeSection.SeMainCure).IndexOf(sGeneralQ) == -1
                            && XStr.RemoveDBTag(aPrescribeSection.SeSymton).IndexOf(sGeneralQ) == -1
                            && XStr.RemoveDBTag(aPrescribeSection.SeDrugUsed).IndexOf(sGeneralQ) == -1
                            && XStr.RemoveDBTag(aPrescribeSection.SeWhy).IndexOf(sGeneralQ) == -1
                            && XStr.RemoveDBTag(aPrescribeSection.SeGeneralMix).IndexOf(sGeneralQ) == -1
                            && XStr.RemoveDBTag(aPrescribeSection.SeRepresentiveDrug).IndexOf(sGeneralQ) == -1
                            && XStr.RemoveDBTag(aPrescribeSection.SeAvoidApply).IndexOf(sGeneralQ) == -1


                            ) continue;
                          else aPrescribeSectionList.Add(aPrescribeSection);

                    }
                }

            }
            // The list is created just above and is never null, so this test always passes.
            if (aPrescribeSectionList != null)
            {
                foreach (XPBPrescribeSection aPrescribeSection in aPrescribeSectionList)
                {
                    WHelper.AddListBoxItem(ref lbResultList, "1: " + aPrescribeSection.IDX.ToString() + ": " + RS_ChineseMDS.RS_Section + ": " + aPrescribeSection.SeName, true);
                }
            }


        }
        /// <summary>
        /// Parses the selected line back into a level and IDX. For "1: 12: &lt;Section&gt;: name",
        /// Split(':') gives "1", " 12", " &lt;Section&gt;" and " name". int.Parse accepts the
        /// surrounding spaces and gives 12. The trimmed third part is then compared with the
        /// resource strings.
        /// </summary>
        private void lbResultList_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if ( lbResultList.SelectedItem == null) return;
            ListBoxItem lbi = ( ListBoxItem ) lbResultList.SelectedItem;


            // This parse depends on every result line being built with colons in the same
            // positions as in the FetchPrescribe and query methods.
            string[] sParts = lbi.Content.ToString().Split(new Char[] { ':' });
            int IDX = int.Parse(sParts[1]);

            // Only the chapter and section texts are tested directly. Any other kind text falls
            // through to the prescription level.
            if( sParts[2].Trim() == RS_ChineseMDS.RS_Chapter)
            {
                PrescriptionDataCtrl.ShowPrescriptionData((int)XPrescriptionLevel.cChapter, IDX);

            }
            else if( sParts[2].Trim() == RS_ChineseMDS.RS_Section)
            {
                PrescriptionDataCtrl.ShowPrescriptionData((int)XPrescriptionLevel.cSection, IDX);
            }
            else
            {
                PrescriptionDataCtrl.ShowPrescriptionData((int)XPrescriptionLevel.cPrescrip, IDX);
            }


        }

        /// <summary>
        /// Runs the query path, because any value other than 1 selects it in FetchPrescribe.
        /// </summary>
        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            FetchPrescribe(0);
        }

        /// <summary>
        /// Lists the full tree and ignores the query boxes.
        /// </summary>
        private void btnFetchAll_Click(object sender, RoutedEventArgs e)
        {
            FetchPrescribe(1);
        }

        /// <summary>
        /// Loads a saved filter back into the form. The part of "IDX: QName" before the first colon
        /// gives the ID. The query fields and checkboxes are filled only when a matching filter
        /// with an IDX above zero is found.
        /// </summary>
        private void cbQueryList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbQueryList.SelectedItem == null) return;
            ComboBoxItem cbi = (ComboBoxItem)(cbQueryList.SelectedItem);
            string[] sParts = cbi.Content.ToString().Split(new Char[] { ':' });

            int QID = int.Parse(sParts[0].Trim());
            aQueryFilter = QueryFilter_SF.FindQueryFilter(aQueryFilterList, QID);
            if( aQueryFilter != null && aQueryFilter.IDX > 0)
            {
                // QString is split on '|' into nine parts. They are read in the same order
                // btnSave_Click joins them: name, song, component, use method, functionality, main
                // apply, explain, use warning, general.
                string[] Qstr = aQueryFilter.QString.Split(new Char[] { '|' });
                int ik = 0;
                tbNameQ.Text = Qstr[ik++].Trim();
                tbSongQ.Text = Qstr[ik++].Trim();
                tbComponentQ.Text = Qstr[ik++].Trim();
                tbUseMethodQ.Text = Qstr[ik++].Trim();
                tbFunctionalityQ.Text = Qstr[ik++].Trim();
                tbMainApplyQ.Text = Qstr[ik++].Trim();
                tbExplainQ.Text = Qstr[ik++].Trim();
                tbUseWarningQ.Text = Qstr[ik++].Trim();
                tbGeneralQ.Text = Qstr[ik++].Trim();
                // A 128-character buffer is first filled with '0', and the stored AndOr characters
                // are copied over its start. Positions AndOr does not reach, or every position
                // when AndOr is null, read as '0' and leave that checkbox unchecked.
                char[] cQ = new Char[128];
                for (int il = 0; il < 128; il++) cQ[il] = '0';
                if (aQueryFilter.AndOr != null)
                {
                    char[] bQ = aQueryFilter.AndOr.ToCharArray();
                    for (int il = 0; il < bQ.Length; il++) cQ[il] = bQ[il];
                }
                // Only the first eight flags are read, in the order btnSave_Click writes them. For
                // example, "10100000" checks only the name and component boxes.
                ik = 0;
                if (cQ[ik++] == '1') ckNameQ.IsChecked = true;
                else ckNameQ.IsChecked = false;
                if (cQ[ik++] == '1') ckSongQ.IsChecked = true;
                else ckSongQ.IsChecked = false;
                if (cQ[ik++] == '1') ckComponentQ.IsChecked = true;
                else ckComponentQ.IsChecked = false;
                if (cQ[ik++] == '1') ckUseMethodQ.IsChecked = true;
                else ckUseMethodQ.IsChecked = false;
                if (cQ[ik++] == '1') ckFunctionalityQ.IsChecked = true;
                else ckFunctionalityQ.IsChecked = false;
                if (cQ[ik++] == '1') ckMainApplyQ.IsChecked = true;
                else ckMainApplyQ.IsChecked = false;
                if (cQ[ik++] == '1') ckExplainQ.IsChecked = true;
                else ckExplainQ.IsChecked = false;
                if (cQ[ik++] == '1') ckUseWarningQ.IsChecked = true;
                else ckUseWarningQ.IsChecked = false;

            }
        }

        /// <summary>
        /// Saves the current form as a "Prescribe" filter. The nine trimmed text boxes are joined
        /// with '|', so an empty form gives eight pipes and nothing else. QC holds one '0' or '1'
        /// per field-specific checkbox, eight in all, with an unset checkbox counted as '0'.
        /// </summary>
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            string Qstr = tbNameQ.Text.Trim() + '|' + tbSongQ.Text.Trim() + '|' + tbComponentQ.Text.Trim() + '|' + tbUseMethodQ.Text.Trim() + '|'
                              + tbFunctionalityQ.Text.Trim() + '|' + tbMainApplyQ.Text.Trim() + '|' + tbExplainQ.Text.Trim() + '|' + tbUseWarningQ.Text.Trim() + '|'
                              + tbGeneralQ.Text.Trim();
            string QC = "";
            if (ckNameQ.IsChecked.GetValueOrDefault()) QC += "1"; else QC += "0";
            if (ckSongQ.IsChecked.GetValueOrDefault()) QC += "1"; else QC += "0";
            if (ckComponentQ.IsChecked.GetValueOrDefault()) QC += "1"; else QC += "0";
            if (ckUseMethodQ.IsChecked.GetValueOrDefault()) QC += "1"; else QC += "0";
            if (ckFunctionalityQ.IsChecked.GetValueOrDefault()) QC += "1"; else QC += "0";
            if (ckMainApplyQ.IsChecked.GetValueOrDefault()) QC += "1"; else QC += "0";
            if (ckExplainQ.IsChecked.GetValueOrDefault()) QC += "1"; else QC += "0";
            if (ckUseWarningQ.IsChecked.GetValueOrDefault()) QC += "1"; else QC += "0";
            // QName stays empty when no saved filter is selected. Otherwise it is the text between
            // the first and second colons of the selected "IDX: QName" item.
            string QName = "";
            if( cbQueryList.SelectedItem != null)
            {
                ComboBoxItem cbi = (ComboBoxItem)(cbQueryList.SelectedItem);
                string[] sParts = cbi.Content.ToString().Split(new Char[] { ':' });
                QName = sParts[1].Trim();
            }

            // The saved-filter list is rebuilt only when SaveQueryFilter returns true, so the
            // combo box shows the saved entry.
            if (QueryFilter_SF.SaveQueryFilter("Prescribe", QName, Qstr, QC, aQueryFilter))
            {
                ShowQueryList();


            }

        }

        /// <summary>
        /// Fills labels and buttons from the RS_ChineseMDS resources, adding a colon to each
        /// label's text.
        /// </summary>
        private void ShowStaticTextStr()
        {
            labelQ.Text = RS_ChineseMDS.RS_Query + ":";
            btnFetch.Content = RS_ChineseMDS.RS_Fetch;
            btnFetchAll.Content = RS_ChineseMDS.RS_FetchAll;
            labelNameQ.Text = RS_ChineseMDS.RS_Name + ":";
            labelFunctionalityQ.Text = RS_ChineseMDS.RS_Functionality + ":";
            labelSongQ.Text = RS_ChineseMDS.RS_Song + ":";
            labelComponentQ.Text = RS_ChineseMDS.RS_CompDetail + ":";
            labelUseMethodQ.Text = RS_ChineseMDS.RS_MainApply + ":";
            labelMainCureQ.Text = RS_ChineseMDS.RS_MainCure + ":";
            labelExplainQ.Text = RS_ChineseMDS.RS_ExplainQ + ":";
            labelUseWarningQ.Text = RS_ChineseMDS.RS_Warning + ":";
            labelGeneralQ.Text = RS_ChineseMDS.RS_GeneralQuery + ":";
            btnSave.Content = RS_ChineseMDS.RS_Save;
        }

        private void btnClearAll_Click(object sender, RoutedEventArgs e)
        {
            ClearQueryFields();

        }
        /// <summary>
        /// Empties the nine query text boxes. The checkboxes and the result list are left as they
        /// are.
        /// </summary>
        private void ClearQueryFields()
        {
            tbComponentQ.Text = "";
            tbExplainQ.Text = "";
            tbFunctionalityQ.Text = "";
            tbGeneralQ.Text = "";
            tbMainApplyQ.Text = "";
            tbNameQ.Text = "";
            tbSongQ.Text = "";
            tbUseMethodQ.Text = "";
            tbUseWarningQ.Text = "";


        }

        /// <summary>
        /// Empties the cbTrack list through WHelper.ClearCombBox.
        /// </summary>
        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }

        /// <summary>
        /// Does nothing while GlobalVarX.tp.iSelectAble is 0 or nothing is selected. Track items
        /// read "type: idx", and both parts are parsed as integers and passed to
        /// ShowPrescriptionData as level and IDX.
        /// </summary>
        private void cbTrack_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;
            ComboBoxItem cbi = (ComboBoxItem)(cbTrack.SelectedItem);
            string[] sParts = cbi.Content.ToString().Split(new Char[] { ':' });
            int iType = int.Parse(sParts[0].Trim());
            int iIdx = int.Parse(sParts[1].Trim());

            // Reset before the call, so ShowPrescriptionData runs with iAddTrack at 0 whenever the
            // page is showing an entry picked from the track list.
            GlobalVarX.tp.iAddTrack = 0;
            PrescriptionDataCtrl.ShowPrescriptionData(iType, iIdx);
        }

        /// <summary>
        /// Moving SelectedIndex raises SelectionChanged on cbTrack, so stepping forward shows that
        /// entry through cbTrack_SelectionChanged. The bounds check stops it at the last item.
        /// </summary>
        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            if (cbTrack.SelectedIndex < cbTrack.Items.Count - 1) cbTrack.SelectedIndex++;
        }

        /// <summary>
        /// Stepping back also goes through the selection handler and stops at index 0.
        /// </summary>
        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            if (cbTrack.SelectedIndex > 0) cbTrack.SelectedIndex--;
        }

        /// <summary>
        /// Copies the master checkbox's IsChecked to the eight field checkboxes, including a null
        /// indeterminate state. A null value is later read as unchecked by GetValueOrDefault.
        /// </summary>
        private void ckCheckAll_Click(object sender, RoutedEventArgs e)
        {
            ckUseWarningQ.IsChecked = ckCheckAll.IsChecked;
            ckExplainQ.IsChecked = ckCheckAll.IsChecked;
            ckFunctionalityQ.IsChecked = ckCheckAll.IsChecked;
            ckMainApplyQ.IsChecked = ckCheckAll.IsChecked;
            ckNameQ.IsChecked = ckCheckAll.IsChecked;
            ckSongQ.IsChecked = ckCheckAll.IsChecked;
            ckUseMethodQ.IsChecked = ckCheckAll.IsChecked;
            ckComponentQ.IsChecked = ckCheckAll.IsChecked;
         }
    }
}
