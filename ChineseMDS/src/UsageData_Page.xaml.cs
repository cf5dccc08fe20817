/*
 * A WPF user control that shows one usage-data record through an embedded UsageDataCtrl, backed by
 * a UsageDataMgr that the page owns and shares with that control. The record can be a chapter,
 * section, prescription group, prescription, class, drug, case type, case or summary. The
 * constructor maps a type string to a UsageData_Ctrl.MDUsageOType value and stores it with an
 * index, and the Loaded handler then looks the record up and displays it. A history combo box
 * holds entries of the form "type:index"; picking one, or stepping with the next and back buttons,
 * redisplays that record through the control. The shared flags GlobalVarX.tp.iSelectAble and
 * iAddTrack coordinate these paths: the first mutes history selection while a display runs, and
 * the second is passed to every show call.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;

namespace ChineseMDS
{
    public partial class UsageData_Page : UserControl
    {
        /// <summary>
        /// Handed to UsageDataCtrl in the constructor, so the record stored here by
        /// TopShowUsageData is the same one the control reads when it draws.
        /// </summary>
        public UsageDataMgr aUsageDataMgr = new UsageDataMgr();
        /// <summary>
        /// An MDUsageOType value held as an int, kept together with igDataIdx until Loaded can
        /// display it.
        /// </summary>
        public int igDataType = 0;
        public int igDataIdx = 0;

        public UsageData_Page(string sType, int iIdx)
        {
            WHelper.XSupport_LogInfo("UsageData_Page", "Starting");
            InitializeComponent();

            // FetchUsage only calls Init on the manager, and the Loaded handler calls Init again
            // before the first display.
            FetchUsage(1);
            UsageDataCtrl.aUsageDataMgr = this.aUsageDataMgr;
            ShowStaticTextStr();

            GlobalVarX.tp.iSelectAble = 1;
            // ParentShow is passed to the control as a callback that takes one object argument.
            UsageDataCtrl.Init(ParentShow);
            UsageDataCtrl.sParent = this.GetType().ToString();
            UsageDataCtrl.cbPTrack = cbTrack;

            igDataType = GetDataType(sType);
            igDataIdx = iIdx;
        }

        public void ParentShow(object o) 
        {
            UsageDataCtrl.SetDataPanel(1);
            UsageDataCtrl.ShowDGDrugUsageDrugUI(1);
        }
        public void XTopShowUsageData(string sType, int iIdx)
        {
            igDataType = GetDataType(sType);
            igDataIdx = iIdx;
            TopShowUsageData(igDataType, igDataIdx);
        }
        /// <summary>
        /// The tests are plain substring checks run in order, so the more specific names must come
        /// first. "CaseType" is tested before "Case" and "PrescripGrp" before "rescrip", which
        /// matches both "Prescrip" and "prescrip". Any unmatched string falls back to Chapter, and
        /// a null sType throws.
        /// </summary>
        private int GetDataType(string sType)
        {
            if (sType.IndexOf("Chapter") >=0 ) return (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageChapter;
            else if (sType.IndexOf("Section") >= 0) return (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageSection;
            else if (sType.IndexOf("PrescripGrp") >= 0) return (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsagePrescripGrp;
            else if (sType.IndexOf("rescrip") >= 0) return (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsagePrescrip;
            else if (sType.IndexOf("Class") >= 0) return (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageClass;
            else if (sType.IndexOf("Drug") >= 0) return (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageDrug;
            else if (sType.IndexOf("CaseType") >= 0) return (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageCaseType;
            else if (sType.IndexOf("Case") >= 0) return (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageCase;
            else if (sType.IndexOf("Summary") >= 0) return (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageSummary;
            else return (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageChapter;
        }

        private void UsageData_Page_Loaded(object sender, RoutedEventArgs e)
        {
            aUsageDataMgr.Init();
            TopShowUsageData(igDataType, igDataIdx);
        }
        private void FetchUsage(int iall)
        {
            aUsageDataMgr.Init();
        }
        private void ShowStaticTextStr()
        {

        }
        /// <summary>
        /// Looks up the record of type iType at index iIdx, stores it in the manager's matching
        /// current field, and asks the control to show it. If the lookup returns null, nothing is
        /// shown beyond the panel switch. With an unrecognised type, only SetDataPanel runs.
        /// </summary>
        private void TopShowUsageData(int iType, int iIdx)
        { 
            // Set to 0 so that cbTrack_SelectionChanged ignores any selection change raised while
            // the display is being built.
            GlobalVarX.tp.iSelectAble = 0;
            UsageDataCtrl.SetDataPanel(iType);
            if (iType == (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageChapter)
            {
                aUsageDataMgr.aXDGDrugUsageChapter = aUsageDataMgr.FindUsageChapter(iIdx);
                if (aUsageDataMgr.aXDGDrugUsageChapter != null)
                {
                    UsageDataCtrl.ShowDGDrugUsageChapterUI(GlobalVarX.tp.iAddTrack);                    
                }
            }
            else if (iType == (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageSection)
            {
                aUsageDataMgr.aXDGDrugUsageSection = aUsageDataMgr.FindUsageSection(iIdx);
                if (aUsageDataMgr.aXDGDrugUsageSection != null)
                {
                    UsageDataCtrl.ShowDGDrugUsageSectionUI(GlobalVarX.tp.iAddTrack);
                }
            }
            else if (iType == (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsagePrescripGrp)
            {
                aUsageDataMgr.aXDGDrugUsagePrescripGrp = aUsageDataMgr.FindUsagePrescripGrp(iIdx);
                if (aUsageDataMgr.aXDGDrugUsagePrescripGrp != null)
                {
                    if (aUsageDataMgr.aXDGDrugUsagePrescripGrp.aDrugUsagePrescrip != null)
                    {
                        // A prescription group has no view of its own; its first prescription is
                        // shown through the prescription UI instead.
                        aUsageDataMgr.aXDGDrugUsagePrescrip = aUsageDataMgr.aXDGDrugUsagePrescripGrp.aDrugUsagePrescrip[0];
                        UsageDataCtrl.ShowDGDrugUsagePrescripUI(GlobalVarX.tp.iAddTrack);
                    }
                }
            }
            else if (iType == (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsagePrescrip)
            {
                aUsageDataMgr.aXDGDrugUsagePrescrip = aUsageDataMgr.FindUsagePrescrip(iIdx);
                if (aUsageDataMgr.aXDGDrugUsagePrescrip != null)
                {
                    UsageDataCtrl.ShowDGDrugUsagePrescripUI(GlobalVarX.tp.iAddTrack);
                }
            }
            else if (iType == (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageClass)
            {
                aUsageDataMgr.aXDGDrugUsageClass = aUsageDataMgr.FindUsageClass(iIdx);
                if (aUsageDataMgr.aXDGDrugUsageClass != null)
                {
                    UsageDataCtrl.ShowDGDrugUsageClassUI(GlobalVarX.tp.iAddTrack);
                }
            }
            else if (iType == (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageDrug)
            {
                aUsageDataMgr.aXDGDrugUsageDrug = aUsageDataMgr.FindUsageDrug(iIdx, true);
                if (aUsageDataMgr.aXDGDrugUsageDrug != null)
                {
                    UsageDataCtrl.ShowDGDrugUsageDrugUI(GlobalVarX.tp.iAddTrack);
                }
            }
            else if (iType == (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageCaseType)
            {
                aUsageDataMgr.aXDGDrugUsageCaseType = aUsageDataMgr.FindUsageCaseType(iIdx);
                if (aUsageDataMgr.aXDGDrugUsageCaseType != null)
                {
                    UsageDataCtrl.ShowDGDrugUsageCaseTypeUI(GlobalVarX.tp.iAddTrack);
                }
            }
            else if (iType == (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageCase)
            {
                aUsageDataMgr.aXDGDrugUsageCase = aUsageDataMgr.FindUsageCase(iIdx);
                if (aUsageDataMgr.aXDGDrugUsageCase != null)
                {
                    UsageDataCtrl.ShowDGDrugUsageCaseUI(GlobalVarX.tp.iAddTrack);
                }
            }
            else if (iType == (int)UsageData_Ctrl.MDUsageOType.XDGDrugUsageSummary)
            {
                aUsageDataMgr.aXDGDrugUsageSummary = aUsageDataMgr.FindUsageSummary(iIdx);
                if (aUsageDataMgr.aXDGDrugUsageSummary != null)
                {
                    UsageDataCtrl.ShowDGDrugUsageSummaryUI(GlobalVarX.tp.iAddTrack, true);
                }
            } 
            // Both flags are reset after every call, whichever branch ran, so later selections are
            // handled and later displays get iAddTrack 1.
            GlobalVarX.tp.iSelectAble = 1;
            GlobalVarX.tp.iAddTrack = 1;
        }
        //====LocalCtrl
        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            WHelper.ClearCombBox(cbTrack);
        }
        private void cbTrack_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Skips selections made during TopShowUsageData and the null selection left after the
            // list is cleared.
            if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;
            ComboBoxItem cItem = (ComboBoxItem)cbTrack.SelectedItem;
            // Each entry reads "type:index"; "6:12", for example, gives type 6 and index 12.
            // int.Parse throws if either part is not a number.
            string[] astr = cItem.Content.ToString().Split(':');
            int iType = int.Parse(astr[0].Trim());
            int iIdx = int.Parse(astr[1].Trim());
            // Cleared before the redisplay so that the show call runs with iAddTrack 0 when
            // navigating from the history.
            GlobalVarX.tp.iAddTrack = 0;
            UsageDataCtrl.ShowUsageData(iType, iIdx);
        }
        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Changing SelectedIndex raises SelectionChanged, which performs the actual redisplay;
            // on the last entry nothing happens.
            if (cbTrack.SelectedIndex < (cbTrack.Items.Count - 1)) { cbTrack.SelectedIndex++; }
        }
        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // Moves one entry back through the same SelectionChanged path, and stops at the first
            // entry.
            if (cbTrack.SelectedIndex > 0) { cbTrack.SelectedIndex--; }
        }
     }
}
