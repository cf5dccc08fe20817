/*
 * Shows one node of a three-level expert prescription hierarchy (chapter, section, subsection)
 * held by an ExpertPDataMgr. It switches between three panels and fills text blocks, data grids
 * and optional external combo boxes. ShowExpertPData is the tree entry: it looks up a record by
 * level and key, stores it as the manager's current chapter, section or subsection, and hands off
 * to the matching Show...UI method. Those methods read only the manager's current records, so the
 * current record must be set before calling them. Grid rows and the chapter panel's section combo
 * lead back into the same methods, and the shared GlobalVarX.tp.iSelectAble flag keeps handlers
 * from reacting while code changes selections.
 */
using Com.Torvilio.ExpertP_WCF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace ChineseMDS
{
    public partial class ExpertPData_Ctrl : UserControl
    {
        /// <summary>
        /// Holds the lookup methods and the current chapter, section and subsection records. Every
        /// Show method reads its current record from here, so whoever changes one must do so before
        /// calling the matching Show method.
        /// </summary>
        public ExpertPDataMgr aExpertPDataMgr = new ExpertPDataMgr();
        /// <summary>
        /// Used only as an argument to WHelper.Add2Track, together with cbPTrack, when a displayed
        /// node is recorded.
        /// </summary>
        public string sParent;
        /// <summary>
        /// These selector combos start null and are not created in this class; most methods skip
        /// them when null, but the level 1 and 2 branches of ShowExpertPData use cbTChapter,
        /// cbTSection and cbTSubSection directly, so those branches need them assigned.
        /// </summary>
        public ComboBox cbTChapter = null;
        public ComboBox cbTSection = null;
        public ComboBox cbTSubSection = null;
        public ComboBox cbPTrack = null;
        /// <summary>
        /// Set to 0 by ShowChapterData; nothing else in this class reads or writes it.
        /// </summary>
        public int iShowMode = 0;

        /// <summary>
        /// Labels and headers are filled after InitializeComponent because the named controls exist
        /// only once the markup is loaded; ShowStaticTextStr must also run before the first
        /// DataGridSetup, which copies the headers it sets.
        /// </summary>
        public ExpertPData_Ctrl()
        {
            WHelper.XSupport_LogInfo("ExpertPData_Ctrl", "Starting");
            InitializeComponent();

            ShowStaticTextStr();
            SetActionTextAction();
        }

        /// <summary>
        /// Assigns the current GlobalVarX.tp.ActionTextAction to the text blocks again and applies
        /// the size limit, which the Loaded handler applies once more.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("ExpertPData_Ctrl", "Starting (Init)");
            SetActionTextAction();
            GlobalVarX.tp.LimitUCSize(this);
        }

        /// <summary>
        /// Seven text blocks get the same left-mouse-up delegate; the delegate reference is stored
        /// at assignment, so if ActionTextAction later changes, this must run again for the blocks
        /// to use it.
        /// </summary>
        public void SetActionTextAction()
        {
            tbSSeUsage.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbSSeCureMeasure.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbSSeNote.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbSSePrescription.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbSSeMainCure.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbChDefinition.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbSeDefinition.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
        }

        private void ExpertPData_Ctrl_Loaded(object sender, RoutedEventArgs e)
        { GlobalVarX.tp.LimitUCSize(this); }  // Self Limit Size

        //--------------------------------------------------------------------------------------
        // common UI Control
        public void SetDataPanel(int ilevel)
        {
            if (ilevel == 0) { panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Hidden;
                panelSubSection.Visibility = Visibility.Hidden;
            }
            else if (ilevel == 1) { panelChapter.Visibility = Visibility.Hidden;
                panelSection.Visibility = Visibility.Visible;
                panelSubSection.Visibility = Visibility.Hidden;
            }
            else if (ilevel == 2) { panelChapter.Visibility = Visibility.Hidden;
                panelSection.Visibility = Visibility.Hidden;
                panelSubSection.Visibility = Visibility.Visible;
            }
            else { panelChapter.Visibility = Visibility.Visible;
                panelSection.Visibility = Visibility.Hidden;
                panelSubSection.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// itype is the level (0 chapter, 1 section, 2 subsection) and iIdx the record key. Levels
        /// 1 and 2 rebuild the section combo from the current chapter and the subsection combo from
        /// the current section, so the current chapter (and for level 2 the current section) must
        /// already be the parent of the found record.
        /// </summary>
        public void ShowExpertPData(int itype, int iIdx)  // for Tree process
        {
            // Paired with StatusNormal at the end and before the early return at level 1.
            GlobalVarX.tp.StatusWait();

            SetDataPanel(itype);
            if (itype == 0)
            {
                // Stored even when null; ShowChapterData then returns without changing the
                // display.
                aExpertPDataMgr.aXDGExpertPChapter = aExpertPDataMgr.FindExpertPChapter(iIdx);
                if ((cbTChapter != null) && (aExpertPDataMgr.aXDGExpertPChapter != null))   // UI Display
                {
                    WHelper.ComboBoxSetSelect(ref cbTChapter, aExpertPDataMgr.aXDGExpertPChapter.IDX + " : " + aExpertPDataMgr.aXDGExpertPChapter.ChName);
                }
                ShowChapterData();
            } //if (itype == 0)   

            else if (itype == 1)
            {
                aExpertPDataMgr.aXDGExpertPSection = aExpertPDataMgr.FindExpertPSection(iIdx);
                // If no section matches the key, the status is restored before returning so the
                // wait state does not persist.
                if (aExpertPDataMgr.aXDGExpertPSection == null) { GlobalVarX.tp.StatusNormal(); return; }
                cbTSection.Items.Clear();
                foreach (XDGExpertPSection aSection in aExpertPDataMgr.aXDGExpertPChapter.aExpertPSection)
                    WHelper.AddComboBoxItem(ref cbTSection, aSection.IDX + " : " + aSection.SeName, aSection);

                cbTSubSection.Items.Clear();
                foreach (XDGExpertPSubSection aSubSection in aExpertPDataMgr.aXDGExpertPSection.aExpertPSubSection)
                   WHelper.AddComboBoxItem(ref cbTSubSection, aSubSection.IDX + " : " + aSubSection.SSeName, aSubSection);
      
                if (aExpertPDataMgr.aXDGExpertPSection != null)
                {
                    WHelper.ComboBoxSetSelect(ref cbTChapter, aExpertPDataMgr.aXDGExpertPChapter.IDX + " : " + aExpertPDataMgr.aXDGExpertPChapter.ChName);
                    WHelper.ComboBoxSetSelect(ref cbTSection, aExpertPDataMgr.aXDGExpertPSection.IDX + " : " + aExpertPDataMgr.aXDGExpertPSection.SeName);
                    // GlobalVarX.tp.iAddTrack is forwarded; the Show methods record the node in
                    // the track only when it is 1.
                    ShowDGExpertPSectionUI(GlobalVarX.tp.iAddTrack);
                }
            } //if (itype == 1)   

            else if (itype == 2)
            {
                // A null result here does not return early: the combos are still rebuilt and only
                // the display block below is skipped.
                aExpertPDataMgr.aXDGExpertPSubSection = aExpertPDataMgr.FindExpertPSubSection(iIdx);
                
                cbTSection.Items.Clear();
                foreach (XDGExpertPSection aSection in aExpertPDataMgr.aXDGExpertPChapter.aExpertPSection)
                    WHelper.AddComboBoxItem(ref cbTSection, aSection.IDX + " : " + aSection.SeName, aSection);
                
                cbTSubSection.Items.Clear();
                foreach (XDGExpertPSubSection aSubSection in aExpertPDataMgr.aXDGExpertPSection.aExpertPSubSection)
                    WHelper.AddComboBoxItem(ref cbTSubSection, aSubSection.IDX + " : " + aSubSection.SSeName, aSubSection);
                
                if (aExpertPDataMgr.aXDGExpertPSubSection != null)
                {
                    WHelper.ComboBoxSetSelect(ref cbTChapter, aExpertPDataMgr.aXDGExpertPChapter.IDX + " : " + aExpertPDataMgr.aXDGExpertPChapter.ChName);
                    WHelper.ComboBoxSetSelect(ref cbTSection, aExpertPDataMgr.aXDGExpertPSection.IDX + " : " + aExpertPDataMgr.aXDGExpertPSection.SeName);
                    WHelper.ComboBoxSetSelect(ref cbTSubSection, aExpertPDataMgr.aXDGExpertPSubSection.IDX + " : " + aExpertPDataMgr.aXDGExpertPSubSection.SSeName);
                    ShowDGExpertPSubSectionUI(GlobalVarX.tp.iAddTrack);
                }
            } //if (itype == 2)   
            GlobalVarX.tp.StatusNormal();
        }  // ShowExpertPData

        //---------------------------------------------------------------------
        public void ShowChapterData()
        {
            // Makes the chapter's first section current (null when the list is absent or empty) so
            // that later section-level actions after a chapter display work on that section.
            if (aExpertPDataMgr.aXDGExpertPChapter == null) return;
            iShowMode = 0;  //0: like Section
            if (aExpertPDataMgr.aXDGExpertPChapter.aExpertPSection != null)
                aExpertPDataMgr.aXDGExpertPSection = aExpertPDataMgr.aXDGExpertPChapter.aExpertPSection.FirstOrDefault();
            else aExpertPDataMgr.aXDGExpertPSection = null;

            ShowDGExpertPChapterUI(GlobalVarX.tp.iAddTrack);
        }
        /// <summary>
        /// Fills the chapter panel and lists the chapter's sections in cbExpertPSection and, when
        /// assigned, cbTSection. Only the section at position 0 has its subsections listed in
        /// cbTSubSection and in the chapter grid lvExpertPPresp, because iindex stays 0 and ikey
        /// equals it only on the first pass. With no sections the grid keeps its earlier rows.
        /// </summary>
        public void ShowDGExpertPChapterUI(int iadd)
        {
            if (aExpertPDataMgr.aXDGExpertPChapter == null) return;

            GlobalVarX.tp.StatusWait();

            SetDataPanel(0);
            // Number and name pass through XStr.RemoveDBTag; the definition is shown as stored.
            tbChChapter.Text = XStr.RemoveDBTag(aExpertPDataMgr.aXDGExpertPChapter.ChChapter);
            tbChName.Text = XStr.RemoveDBTag(aExpertPDataMgr.aXDGExpertPChapter.ChName);
            tbChDefinition.Text = aExpertPDataMgr.aXDGExpertPChapter.ChDefinition;

            cbExpertPSection.Items.Clear();
            if (cbTSection != null) cbTSection.Items.Clear();
            int iindex = 0;
            int ikey = 0;
            if (aExpertPDataMgr.aXDGExpertPChapter.aExpertPSection != null)
            foreach (XDGExpertPSection aSection in aExpertPDataMgr.aXDGExpertPChapter.aExpertPSection)
            {
                // Items read "IDX: SeSection: SeName"; cbExpertPSection_SelectionChanged parses
                // the text before the first colon back into the key, so IDX must stay first.
                WHelper.AddComboBoxItem(ref cbExpertPSection, aSection.IDX + ": " + aSection.SeSection + ": " + aSection.SeName, aSection);
                if (cbTSection != null)
                { WHelper.AddComboBoxItem(ref cbTSection, aSection.IDX + ": " + aSection.SeSection + ": " + aSection.SeName, aSection); }

                // The null check lets a first section without a subsection list leave the combo
                // and grid unchanged.
                if ((ikey == iindex) && (aSection.aExpertPSubSection != null))
                {
                    int kndx = 0;
                    if (cbTSubSection != null) cbTSubSection.Items.Clear();
                    List<LVEXPERTPSUBSECTION> aList = new List<LVEXPERTPSUBSECTION>();
                    foreach (XDGExpertPSubSection aSubSection in aSection.aExpertPSubSection)
                    {
                        if (cbTSubSection != null)
                        {
                            WHelper.AddComboBoxItem(ref cbTSubSection, aSubSection.IDX + " : " + aSubSection.SSeName, aSubSection);
                            kndx++;
                        }
                       LVEXPERTPSUBSECTION aItem = new LVEXPERTPSUBSECTION();
                        aItem.Name = aSubSection.SSeName;
                        aItem.Note1 = aSubSection.SSeSymName;
                        aItem.Note2 = aSubSection.SSeMainCure;
                        aItem.Note3 = aSubSection.SSeCureMeasure;
                        aItem.IDX = aSubSection.IDX;
                        aList.Add(aItem);
                    }
                    if (cbTSubSection != null) cbTSubSection.SelectedIndex = 0;
                    DataGridSetup(lvExpertPPresp, aList);
                }
                ikey++;
            }
            // Setting the index can raise cbExpertPSection_SelectionChanged; unless
            // GlobalVarX.tp.iSelectAble is 0 at that moment, the handler shows the first section
            // again through ShowDGExpertPSectionUIX(1).
            cbExpertPSection.SelectedIndex = iindex;
            if (cbTSection != null) cbTSection.SelectedIndex = iindex;

            // Level 0 marks a chapter entry in the track.
            if (iadd == 1)
                WHelper.Add2Track(cbPTrack, sParent, 0, aExpertPDataMgr.aXDGExpertPChapter.IDX, aExpertPDataMgr.aXDGExpertPChapter.ChName);
            GlobalVarX.tp.StatusNormal();
        } //ShowDGExpertPChapterUI

        /// <summary>
        /// Variant used when a section is picked in the chapter panel's combo. It keeps the
        /// chapter panel shown and updates the selectors and its prescription grid, leaving the
        /// section text fields as they are.
        /// </summary>
        public void ShowDGExpertPSectionUIX(int iadd)
        {
            // Does nothing when no section is current, leaving the status untouched.
            if (aExpertPDataMgr.aXDGExpertPSection == null) return;
            GlobalVarX.tp.StatusWait();
            SetDataPanel(0);

            // Uses the three-part "IDX: SeSection: SeName" text, the form ShowDGExpertPChapterUI
            // gives the cbTSection items.
            if (cbTSection != null) WHelper.ComboBoxSetSelect(ref cbTSection, aExpertPDataMgr.aXDGExpertPSection.IDX + ": " + aExpertPDataMgr.aXDGExpertPSection.SeSection + ": " + aExpertPDataMgr.aXDGExpertPSection.SeName);


            if (aExpertPDataMgr.aXDGExpertPSection.aExpertPSubSection != null)
            {
                int kndx = 0;
                if (cbTSubSection != null) cbTSubSection.Items.Clear();
                List<LVEXPERTPSUBSECTION> aList = new List<LVEXPERTPSUBSECTION>();
                foreach (XDGExpertPSubSection aSubSection in aExpertPDataMgr.aXDGExpertPSection.aExpertPSubSection)
                {
                    if (cbTSubSection != null)
                    {
                        WHelper.AddComboBoxItem(ref cbTSubSection, aSubSection.IDX + " : " + aSubSection.SSeName, aSubSection);
                        kndx++;
                    }
                   LVEXPERTPSUBSECTION aItem = new LVEXPERTPSUBSECTION();
                    aItem.Name = aSubSection.SSeName;
                    aItem.Note1 = aSubSection.SSeSymName;
                    aItem.Note2 = aSubSection.SSeMainCure;
                    aItem.Note3 = aSubSection.SSeCureMeasure;
                    aItem.IDX = aSubSection.IDX;
                    aList.Add(aItem);
                }
                if (cbTSubSection != null) cbTSubSection.SelectedIndex = kndx;
                // Fills lvExpertPPresp, the grid on the chapter panel, since the chapter panel
                // stays shown.
                DataGridSetup(lvExpertPPresp, aList);
            }

            // Recorded as a level 1 entry even though the chapter panel remains visible.
            if (iadd == 1)
                WHelper.Add2Track(cbPTrack, sParent, 1, aExpertPDataMgr.aXDGExpertPSection.IDX, aExpertPDataMgr.aXDGExpertPSection.SeName);
            GlobalVarX.tp.StatusNormal();
        } //ShowDGExpertPSectionUIX

        /// <summary>
        /// Fills the section panel and its own grid lvExpertPSubSection. The subsection list is
        /// iterated without a null check, so the current section's aExpertPSubSection must not be
        /// null.
        /// </summary>
        public void ShowDGExpertPSectionUI(int iadd)
        {
            if (aExpertPDataMgr.aXDGExpertPSection == null) return;
            GlobalVarX.tp.StatusWait();
            SetDataPanel(1);

            // Two-part "IDX : SeName" text, the form ShowExpertPData adds to cbTSection at levels
            // 1 and 2.
            if (cbTSection != null)
            { WHelper.ComboBoxSetSelect(ref cbTSection, aExpertPDataMgr.aXDGExpertPSection.IDX + " : " + aExpertPDataMgr.aXDGExpertPSection.SeName); }

            tbSeSection.Text =  XStr.RemoveDBTag(aExpertPDataMgr.aXDGExpertPSection.SeSection);
            tbSeName.Text = XStr.RemoveDBTag(aExpertPDataMgr.aXDGExpertPSection.SeName);
            tbSeDefinition.Text = aExpertPDataMgr.aXDGExpertPSection.SeDefinition;

            int iindex = 0;
            if (cbTSubSection != null) cbTSubSection.Items.Clear();
            List<LVEXPERTPSUBSECTION> aList = new List<LVEXPERTPSUBSECTION>();
            foreach (XDGExpertPSubSection aSubSection in aExpertPDataMgr.aXDGExpertPSection.aExpertPSubSection)
            {  
                if (cbTSubSection != null)
                {
                    WHelper.AddComboBoxItem(ref cbTSubSection, aSubSection.IDX + " : " + aSubSection.SSeName, aSubSection);
                    iindex++;
                }
                LVEXPERTPSUBSECTION aItem = new LVEXPERTPSUBSECTION();
                aItem.Name = aSubSection.SSeName;
                aItem.Note1 = aSubSection.SSeSymName;
                aItem.Note2 = aSubSection.SSeMainCure;
                aItem.Note3 = aSubSection.SSeCureMeasure;
                aItem.IDX = aSubSection.IDX;
                aList.Add(aItem);
            }
            if (cbTSubSection != null) cbTSubSection.SelectedIndex = 0;
            // This grid is on the section panel, unlike lvExpertPPresp in the chapter variant.
            DataGridSetup(lvExpertPSubSection, aList);

            if (iadd == 1)
                WHelper.Add2Track(cbPTrack, sParent, 1, aExpertPDataMgr.aXDGExpertPSection.IDX, aExpertPDataMgr.aXDGExpertPSection.SeName);
            GlobalVarX.tp.StatusNormal();
        } //ShowDGExpertPSectionUI

        /// <summary>
        /// Fills the subsection panel. Only the symptom name and name go through RemoveDBTag, and
        /// the name is prefixed with its key: IDX 7 and name "X" display as "7: X".
        /// </summary>
        public void ShowDGExpertPSubSectionUI(int iadd)
        {
            if (aExpertPDataMgr.aXDGExpertPSubSection == null) return;
            GlobalVarX.tp.StatusWait();
            SetDataPanel(2);

            if (cbTSubSection != null)
            { WHelper.ComboBoxSetSelect(ref cbTSubSection, aExpertPDataMgr.aXDGExpertPSubSection.IDX + " : " + aExpertPDataMgr.aXDGExpertPSubSection.SSeName); }

            tbSSeSymName.Text = XStr.RemoveDBTag(aExpertPDataMgr.aXDGExpertPSubSection.SSeSymName);
            tbSSeName.Text = aExpertPDataMgr.aXDGExpertPSubSection.IDX + ": " + XStr.RemoveDBTag(aExpertPDataMgr.aXDGExpertPSubSection.SSeName);
            tbSSeMainCure.Text = aExpertPDataMgr.aXDGExpertPSubSection.SSeMainCure;
            tbSSeUsage.Text = aExpertPDataMgr.aXDGExpertPSubSection.SSeUsage;
            tbSSeCureMeasure.Text = aExpertPDataMgr.aXDGExpertPSubSection.SSeCureMeasure;
            tbSSeNote.Text = aExpertPDataMgr.aXDGExpertPSubSection.SSeNote;
            tbSSePrescription.Text = aExpertPDataMgr.aXDGExpertPSubSection.SSePrescription;

            // One author gives three lines, name, title and company; nothing is appended after the
            // company. The author list must not be null for the loop.
            string xString = "";
            foreach (XDGExpertPAuthor aAuthor in aExpertPDataMgr.aXDGExpertPSubSection.aExpertPAuthor)
            {
               xString = xString + aAuthor.AuName + "\r\n";
               xString = xString + aAuthor.AuTitle + "\r\n";
               xString = xString + aAuthor.AuCompany;
            }
            tbAuthor.Text = xString;

            // Level 2 marks a subsection entry in the track.
            if (iadd == 1)
            {
                WHelper.Add2Track(cbPTrack, sParent, 2, aExpertPDataMgr.aXDGExpertPSubSection.IDX, aExpertPDataMgr.aXDGExpertPSubSection.SSeName);
            }
            GlobalVarX.tp.StatusNormal();
        } //ShowDGExpertPSubSectionUI

        //=======================================================
        //EventTrigger lvExpertPSubSection
        private void lvExpertPSubSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // iSelectAble 0 means code is changing selections, so the event is ignored. An index
            // below 0 appears when DataGridSetup clears the grid's selection and source.
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if ((lvExpertPSubSection.SelectedIndex < 0) || (lvExpertPSubSection.SelectedItem == null)) return;

            ShowSubSectionX((LVEXPERTPSUBSECTION)(lvExpertPSubSection.SelectedItem));
        } //lvExpertPSubSection_SelectedIndexChanged

        /// <summary>
        /// Same guard for the chapter panel's grid; both grids lead to the same subsection view.
        /// </summary>
        private void lvExpertPPresp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0) return;
            if ((lvExpertPPresp.SelectedIndex < 0) || (lvExpertPPresp.SelectedItem == null)) return;

            ShowSubSectionX((LVEXPERTPSUBSECTION)(lvExpertPPresp.SelectedItem));
        } //lvExpertPPresp_SelectedIndexChanged

        /// <summary>
        /// A grid row carries display copies plus IDX, so the full record is looked up by key. The
        /// view is always recorded in the track (argument 1), whatever iAddTrack holds; a null
        /// lookup makes ShowDGExpertPSubSectionUI return without change.
        /// </summary>
        private void ShowSubSectionX(LVEXPERTPSUBSECTION aobj)
        {
            aExpertPDataMgr.aXDGExpertPSubSection = aExpertPDataMgr.FindExpertPSubSection(aobj.IDX);
            if (aExpertPDataMgr.aXDGExpertPSubSection == null)
            {
                aExpertPDataMgr.aXDGExpertPSubSection = aExpertPDataMgr.FindExpertPSubSection(aobj.IDX);
            }
            ShowDGExpertPSubSectionUI(1);
        } // ShowSubSectionX

        /// <summary>
        /// Sets iSelectAble to 0 while it works so selection changes made by the Show methods do
        /// not re-enter this or the grid handlers, then sets it to 1 rather than restoring the
        /// value it found.
        /// </summary>
        private void cbExpertPSection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((GlobalVarX.tp.iSelectAble == 0) || (cbExpertPSection.SelectedItem == null)) return;
            GlobalVarX.tp.iSelectAble = 0;
            ComboBoxItem aitem = cbExpertPSection.SelectedItem as ComboBoxItem;
            // For "12: 3: Name" the split gives "12", parsed to key 12; int.Parse allows
            // surrounding spaces, so "12 : Name" also yields 12.
            string[] xnstr = aitem.Content.ToString().Split(':');
            int nkey = int.Parse(xnstr[0]);

            aExpertPDataMgr.aXDGExpertPSection = aExpertPDataMgr.FindExpertPSection(nkey);
            if (aExpertPDataMgr.aXDGExpertPSection != null)
            { ShowDGExpertPSectionUIX(1); }
            GlobalVarX.tp.iSelectAble = 1;
        }

        //=========================================================================================
        private void ShowStaticTextStr()
        {
            labelSeName.Text = RS_ChineseMDS.RS_Name + ":";
            labelSeSection.Text = RS_ChineseMDS.RS_SectionNo + ":";
            labelSeDefinition.Text = RS_ChineseMDS.RS_Definition + ":";
            labelExpertPSubSection.Text = RS_ChineseMDS.RS_IdPrescribe + ":";

            labelChName.Text = RS_ChineseMDS.RS_Name + ":";
            labelChChapter.Text = RS_ChineseMDS.RS_SectionNo + ":";
            labelChDefinition.Text = RS_ChineseMDS.RS_Definition + ":";
            label2.Text = RS_ChineseMDS.RS_IdPrescribe + ":";

            labelExpertPSection.Text = RS_ChineseMDS.RS_Section + ":";
            labelSSeSymName.Text = RS_ChineseMDS.RS_SymName + ":";
            labelSSeName.Text = RS_ChineseMDS.RS_IdPrescribe + ":";

            labelSSeMainCure.Text = RS_ChineseMDS.RS_MainCure + ":";

            labelExpertPAuthor.Text = RS_ChineseMDS.RS_mnuDoctorList + ":";
            labelSSeCategory.Text = RS_ChineseMDS.RS_mnuPrescriptionTree + ":";

            labelSSeNote.Text = RS_ChineseMDS.RS_Note + ":";
            labelSSeCureMeasure.Text = RS_ChineseMDS.RS_CureMeasure + ":";
            labelSSeUsage.Text = RS_ChineseMDS.RS_MainApply + ":";

            lvExpertPSubSection.Columns[0].Header = RS_ChineseMDS.RS_Name;
            lvExpertPSubSection.Columns[1].Header = RS_ChineseMDS.RS_SymName;
            lvExpertPSubSection.Columns[2].Header = RS_ChineseMDS.RS_MainCure;
            lvExpertPSubSection.Columns[3].Header = RS_ChineseMDS.RS_CureMeasure;
            lvExpertPPresp.Columns[0].Header = RS_ChineseMDS.RS_Name;
            lvExpertPPresp.Columns[1].Header = RS_ChineseMDS.RS_SymName;
            lvExpertPPresp.Columns[2].Header = RS_ChineseMDS.RS_MainCure;
            lvExpertPPresp.Columns[3].Header = RS_ChineseMDS.RS_CureMeasure;
        }
        /// <summary>
        /// Binds a grid to rows, building bound columns the first time. First use is detected by
        /// the first column having no Binding; later calls only replace ItemsSource, so headers and
        /// widths set at first use stay.
        /// </summary>
        private void DataGridSetup(DataGrid dg, List<LVEXPERTPSUBSECTION> aList)
        {
            // Keeps the row class's public properties from producing extra generated columns.
            if (dg.AutoGenerateColumns) dg.AutoGenerateColumns = false;
            // Clearing selection and source before the new list is attached; the selection
            // handlers see index -1 and return.
            dg.SelectedItem = null;
            dg.ItemsSource = null;

            // The cast needs the first designer column to be a DataGridTextColumn.
            DataGridTextColumn dgtc0 = (DataGridTextColumn)dg.Columns[0];     //DataGrid DataContext Seq :0,1,2,3,IDX
            if (dgtc0.Binding == null)
            {
                // Designer headers and widths are copied before the columns are cleared so the
                // rebuilt columns keep them; slots beyond the designer's column count keep default
                // values.
                string[] xstr = new string[50]; DataGridLength[] xwidth = new DataGridLength[50]; int i = 0;
                foreach (DataGridColumn col in dg.Columns)
                {
                    xstr[i] = col.Header.ToString();
                    xwidth[i] = col.Width;
                    i++;
                }
                dg.Columns.Clear();

                DataGridTextColumn cl0 = new DataGridTextColumn(); cl0.Header = xstr[0]; cl0.Width = xwidth[0];
                // Columns 0 to 3 bind Name, Note1, Note2 and Note3, in the order of the designer
                // headers set in ShowStaticTextStr.
                cl0.Binding = new Binding("Name");
                cl0.IsReadOnly = true;
                dg.Columns.Add(cl0);

                DataGridTextColumn cl1 = new DataGridTextColumn(); cl1.Header = xstr[1]; cl1.Width = xwidth[1];
                cl1.Binding = new Binding("Note1");
                cl1.IsReadOnly = true;
                dg.Columns.Add(cl1);

                DataGridTextColumn cl2 = new DataGridTextColumn(); cl2.Header = xstr[2]; cl2.Width = xwidth[2];
                cl2.Binding = new Binding("Note2");
                cl2.IsReadOnly = true;
                dg.Columns.Add(cl2);

                DataGridTextColumn cl3 = new DataGridTextColumn(); cl3.Header = xstr[3]; cl3.Width = xwidth[3];
                cl3.Binding = new Binding("Note3");
                cl3.IsReadOnly = true;
                dg.Columns.Add(cl3);

                DataGridTextColumn cl4 = new DataGridTextColumn();
                cl4.Header = RS_ChineseMDS.RS_IDX;
                cl4.Width = xwidth[4]; cl4.Visibility = System.Windows.Visibility.Hidden;
                // Header and binding path both come from RS_ChineseMDS.RS_IDX, so that resource
                // must equal the property name IDX for the hidden key column to bind.
                cl4.Binding = new Binding(RS_ChineseMDS.RS_IDX);
                cl4.IsReadOnly = true;
                dg.Columns.Add(cl4);
            }

            dg.ItemsSource = aList;
            // Clearing the selection again after setting the source leaves no row selected.
            dg.SelectedItem = null;
        }

        private void splitContainer3_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The spec lists label names with two numbers each, separated by semicolons; how
            // ResizeGridRow applies them is decided there.
            GlobalVarX.tp.ResizeGridRow(splitContainer3, sender,
            "labelSSeUsage,50,110;labelSSeCureMeasure,60,106;labelSSeNote,-1,-1");
        } //splitContainer3_MouseLeftButtonUp

        //====================================================================================

        public class LVEXPERTPSUBSECTION
        {
            /// <summary>
            /// Row model shared by both grids: Name holds SSeName, Note1 SSeSymName, Note2
            /// SSeMainCure, Note3 SSeCureMeasure, and IDX the key ShowSubSectionX uses to find the
            /// full subsection.
            /// </summary>
            public string Name { get; set; }
            public string Note1 { get; set; }
            public string Note2 { get; set; }
            public string Note3 { get; set; }
            public int IDX { get; set; }
        } //LVEXPERTPSUBSECTION
    }  //class
} //namespace ChineseMDS
