/*
 * Shows one acupuncture point reference entry inside a four-level hierarchy of chapter, section,
 * subsection and point, whose current selection lives on aParent.aAcupunctureDataMgr. The
 * Show...UI methods take the selection at one level and default each lower level to its first
 * child. They then refill the section, subsection and point combo boxes with "IDX: name" items and
 * copy the point's fields, picture and video into the form. The combo selection handlers run the
 * other way: they parse the IDX from the chosen item, look the object up through the data manager
 * and hand it to aParent.XShowACUObject. Each Show method brackets its work with
 * GlobalVarX.tp.StatusWait and StatusNormal.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Com.Torvilio.Acupuncture_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// AcuPointEachData_CtrlX.xaml 
    /// </summary>
    public partial class AcuPointEachData_CtrlX : UserControl
    {
        /// <summary>
        /// Owner control whose aAcupunctureDataMgr holds the current chapter, section, subsection
        /// and point; every Show method and selection handler dereferences it, so it has to be
        /// assigned before any of them is called.
        /// </summary>
        public AcupunctureData_Ctrl aParent;

        /// <summary>
        /// Labels are filled once here from the resource strings, while the click actions are wired
        /// here and again by Init.
        /// </summary>
        public AcuPointEachData_CtrlX()
        {
            WHelper.XSupport_LogInfo("AcuPointEachData_CtrlX", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }
        /// <summary>
        /// Reassigns the current value of GlobalVarX.tp.ActionTextAction to the text boxes, so a
        /// delegate set after construction reaches them only once this is called.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("AcuPointEachData_CtrlX", "Starting (Init)");
            SetActionTextAction();
        }
        /// <summary>
        /// Gives one shared left-mouse-up delegate to the subsection content box, the descriptive
        /// point fields and the experience box; the code, name and pronunciation boxes are not
        /// wired here.
        /// </summary>
        public void SetActionTextAction()
        {
            // Section
            this.tbPEPSubSectionContent.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;

            // Point
            this.tbPEPNote.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPEPFunction.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPEPFixPoint.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;

            this.tbPEPNameNote.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPEPOtherName.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPEPNameFrom.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;

            this.tbPEPMainCure.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPEPPair.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPEPDocNote.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;

            this.tbPEPPartialAu.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            this.tbPEPMethod.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;

            // 使用經驗
            this.tbPEPExperience.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
        }

        /// <summary>
        /// Empties every point field that DisplayPointEachData fills; the subsection content box is
        /// not touched here because PEPSubSection2CB writes it separately.
        /// </summary>
        public void ClearField()
        {
            this.tbPEPCode.Text = "";
            this.tbPEPName.Text = "";
            this.tbPEPProunce.Text = "";
            this.tbPEPNameFrom.Text = "";
            this.tbPEPOtherName.Text = "";
            this.tbPEPNameNote.Text = "";
            this.tbPEPFixPoint.Text = "";
            this.tbPEPPartialAu.Text = "";
            this.tbPEPFunction.Text = "";
            this.tbPEPMainCure.Text = "";
            this.tbPEPMethod.Text = "";
            this.tbPEPPair.Text = "";
            this.tbPEPDocNote.Text = "";
            this.tbPEPNote.Text = "";

            this.tbPEPExperience.Text = "";

            // 清除欄位時，一併清除圖片與視頻的狀態
            PictureHelper.GetPictureFiles(this.PEPPicture, GlobalVarX.PictureDir, "", "針灸腧穴各論穴", "");
            PictureHelper.SetPlayerSource(this.PEPPicture.aPictureCtrl, GlobalVarX.PictureDir, "");

            // The video gets the same category label as the picture calls and an empty file name,
            // mirroring the call in DisplayPointEachData.
            VideoHelper.SetVideoCtrlData(amXPlayV, "", "針灸腧穴各論穴", "");
        }

        #region 基本控制項
        /// <summary>
        /// 載入時設訂控制項
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AcuPointEachData_CtrlX_Loaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// 顯示靜態資料
        /// </summary>
        private void ShowStaticTextStr()
        {
            // 目錄 - 章節 , 節 , 
            this.labelChapter.Text = RS_ChineseMDS.RS_Chapter + ":";
            // Field labels get a trailing colon appended to the resource text, while the tab
            // headers below use the resource text unchanged.
            this.labelSection.Text = RS_ChineseMDS.RS_Section + ":";
            this.labelSubSection.Text = RS_ChineseMDS.RS_SubSection + ":";
            this.labelPEPoint.Text = RS_ChineseMDS.RS_PEPoint + ":";

            // 中文名稱, 穴位編碼
            this.labelPEPName.Text = RS_ChineseMDS.RS_PEPName + ":";
            this.labelPEPCode.Text = RS_ChineseMDS.RS_PEPCode + ":";

            // 使用經驗
            this.tabPageUsageExper.Header = RS_ChineseMDS.RS_UsageExperience;

            // 腧穴操作: 操作方法, 配穴方法
            this.labelPEPMethod.Text = RS_ChineseMDS.RS_PEPMethod + ":";
            this.labelPEPPartialAu.Text = RS_ChineseMDS.RS_PPPartialAu + ":";
            this.tabPagePEPMethod.Header = RS_ChineseMDS.RS_PEPMethod;

            // 醫學攷證: 文獻考證內容, 配伍/穴位處方, 主治
            this.labelPEPDocNote.Text = RS_ChineseMDS.RS_PEPDocNote + ":";
            this.labelPEPPair.Text = RS_ChineseMDS.RS_PEPPair + ":";
            this.labelPEPMainCure.Text = RS_ChineseMDS.RS_PEPMainCure + ":";
            this.tabPageDrContent.Header = RS_ChineseMDS.RS_DrContent;

            // 穴位參考: 穴位來源, 穴 (別名), 穴名用字說明
            this.labelPEPNameFrom.Text = RS_ChineseMDS.RS_PEPNameFrom + ":";
            this.labelPEPOtherName.Text = RS_ChineseMDS.RS_PEPOtherName + ":";
            this.labelPEPProunce.Text = RS_ChineseMDS.RS_ChinesePronouce + ":";
            this.labelPEPNameNote.Text = RS_ChineseMDS.RS_PEPNameNote + ":";
            this.tabPageBaseContent.Header = RS_ChineseMDS.RS_BaseContent;

            // 基本内容: 定位取穴, 穴位功效; 佐註
            this.labelPEPFixPoint.Text = RS_ChineseMDS.RS_PEPFixPoint + ":";
            this.labelPEPFunction.Text = RS_ChineseMDS.RS_PEPFunction + ":";
            this.labelPEPNote.Text = RS_ChineseMDS.RS_AttachNote + ":";
            this.tabPageVideo.Header = RS_ChineseMDS.RS_Video;
            this.tabPagePicture.Header = RS_ChineseMDS.RS_Picture;

            // 內容
            this.labelContent.Text = RS_ChineseMDS.RS_Content + ":";
        }
        #endregion
        /// <summary>
        /// 設定目前選取的腧穴各論節
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbPointEachPointSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing while GlobalVarX.tp.iSelectAble is 0 or nothing is selected. Otherwise
            // the item text has the "IDX: name" form built by PEPSection2CB, so the part before
            // the first colon is the index: "12: some name" splits into "12" and " some name", and
            // 12 is looked up. Extra colons in the name are harmless since only element 0 is read,
            // but a non-numeric prefix makes Int32.Parse throw.
            if (GlobalVarX.tp.iSelectAble == 0 || cbPointEachPointSection.SelectedItem == null) return;
            ComboBoxItem xItemObject = (ComboBoxItem)cbPointEachPointSection.SelectedItem;
            string sSelect = xItemObject.Content.ToString();
            string[] sResult = sSelect.Split(new char[] { ':' });
            int iSelectIdx = Int32.Parse(sResult[0]);
            // The found section becomes the manager's current section before XShowACUObject is
            // asked to show that same object.
            aParent.aAcupunctureDataMgr.aPointEachSection = aParent.aAcupunctureDataMgr.FindPointEachSection(iSelectIdx);
            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aPointEachSection);
        }

        /// <summary>
        /// 設定目前選取的腧穴各論小節
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbPointEachPointSubSection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same guard and "IDX: name" parsing as the section handler, applied to the subsection
            // combo.
            if (GlobalVarX.tp.iSelectAble == 0 || cbPointEachPointSubSection.SelectedItem == null) return;
            ComboBoxItem xItemObject = (ComboBoxItem)cbPointEachPointSubSection.SelectedItem;
            string sSelect = xItemObject.Content.ToString();
            string[] sResult = sSelect.Split(new char[] { ':' });
            int iSelectIdx = Int32.Parse(sResult[0]);
            aParent.aAcupunctureDataMgr.aPointEachSubSection = aParent.aAcupunctureDataMgr.FindPointEachSubSection(iSelectIdx);
            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aPointEachSubSection);
        }

        /// <summary>
        /// 設定目前選取的腧穴各論穴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbPointEachPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same guard and parsing again; the found point becomes the manager's current point.
            if (GlobalVarX.tp.iSelectAble == 0 || cbPointEachPoint.SelectedItem == null) return;
            ComboBoxItem xItemObject = (ComboBoxItem)cbPointEachPoint.SelectedItem;
            string sSelect = xItemObject.Content.ToString();
            string[] sResult = sSelect.Split(new char[] { ':' });
            int iSelectIdx = Int32.Parse(sResult[0]);
            aParent.aAcupunctureDataMgr.aPointEachPoint = aParent.aAcupunctureDataMgr.FindPointEachPoint(iSelectIdx);
            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aPointEachPoint);
        }

        #region 顯示物件項目

        /// <summary>
        /// 顯示指定Chapter ID 的資料
        /// </summary>
        public void ShowACAcuPointEachChapterUI(int iadd)
        {
            // Starts from the current chapter and resets everything below it: its first section,
            // then that section's first subsection and first point, or null where a level is
            // empty. The chapter must contain at least one section, since index 0 is read without
            // a count check.
            if (aParent.aAcupunctureDataMgr.aPointEachChapter == null) return;

            // StatusWait is matched by StatusNormal at the end; the early return above runs before
            // it, so that path never enters the wait state.
            GlobalVarX.tp.StatusWait();

            // 處理Section
            aParent.aAcupunctureDataMgr.aPointEachSection = aParent.aAcupunctureDataMgr.aPointEachChapter.aAcuPointEachSection[0];

            // 處理 SubSection
            if (aParent.aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection == null ||
                aParent.aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection.Count <= 0)
            {
                // With no subsections there can be no point, so both lower levels are cleared
                // together.
                aParent.aAcupunctureDataMgr.aPointEachSubSection = null;
                aParent.aAcupunctureDataMgr.aPointEachPoint = null;
            }
            else
            {
                // 處理 Point
                aParent.aAcupunctureDataMgr.aPointEachSubSection = aParent.aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection[0];
                // A subsection whose point list is null or empty leaves no current point.
                if (aParent.aAcupunctureDataMgr.aPointEachSubSection.aAcuPointEachPoint == null ||
                    aParent.aAcupunctureDataMgr.aPointEachSubSection.aAcuPointEachPoint.Count <= 0)
                    aParent.aAcupunctureDataMgr.aPointEachPoint = null;
                else
                    aParent.aAcupunctureDataMgr.aPointEachPoint = aParent.aAcupunctureDataMgr.aPointEachSubSection.aAcuPointEachPoint[0];
            }

            this.tbPointEachPointChapter.Text = aParent.aAcupunctureDataMgr.aPointEachChapter.PointEachChapterName;
            if (aParent.aAcupunctureDataMgr.aPointEachSection != null)
            {
                string sSection = aParent.aAcupunctureDataMgr.aPointEachSection.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachSection.PointEachSectionName;
                // The combo is rebuilt from the whole chapter, with sSection marking which item to
                // select; passing null means no text box receives the section content.
                PEPSection2CB(cbPointEachPointSection, aParent.aAcupunctureDataMgr.aPointEachChapter, sSection, null);
            }
            if (aParent.aAcupunctureDataMgr.aPointEachSubSection != null)
            {
                string sSubSection = aParent.aAcupunctureDataMgr.aPointEachSubSection.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachSubSection.PointEachSubSectionName;
                // Passing tbPEPSubSectionContent makes the rebuild also write the selected
                // subsection's content into that box.
                PEPSubSection2CB(cbPointEachPointSubSection, aParent.aAcupunctureDataMgr.aPointEachSection, sSubSection, tbPEPSubSectionContent);
            }
            if (aParent.aAcupunctureDataMgr.aPointEachPoint != null)
            {
                // The point label and combo are made visible again because an earlier call with no
                // point may have hidden them.
                labelPEPoint.Visibility = Visibility.Visible;
                cbPointEachPoint.Visibility = Visibility.Visible;
                string sPoint = aParent.aAcupunctureDataMgr.aPointEachPoint.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachPoint.PEPName;
                PEPPoint2CB(cbPointEachPoint, aParent.aAcupunctureDataMgr.aPointEachSubSection, sPoint, null);
            }
            else
            {
                // Without a point, the point selector is hidden and ClearField wipes the previous
                // point's values; DisplayPointEachData below then returns at once because the
                // point is null.
                labelPEPoint.Visibility = Visibility.Hidden;
                cbPointEachPoint.Visibility = Visibility.Hidden;
                ClearField();
            }

            // 顯示章節內容
            DisplayPointEachData();

            // Only iadd == 1 records the chapter through Add2Track with its IDX and name; any
            // other value shows it without recording.
            if (iadd == 1)
                aParent.Add2Track("ACAcuPointEachChapter", aParent.aAcupunctureDataMgr.aPointEachChapter.IDX, aParent.aAcupunctureDataMgr.aPointEachChapter.PointEachChapterName);

            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// 顯示指定Section ID 的資料
        /// </summary>
        public void ShowACAcuPointEachSectionUI(int iadd)
        {
            // Keeps the current chapter and section and re-derives only the lower levels: the
            // first subsection and its first point, or null for an empty level. aPointEachChapter
            // is read below without a check, so the chapter must already be set.
            if (aParent.aAcupunctureDataMgr.aPointEachSection == null) return;
            GlobalVarX.tp.StatusWait();

            // 處理 SubSection
            if (aParent.aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection == null ||
                aParent.aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection.Count <= 0)
            {
                aParent.aAcupunctureDataMgr.aPointEachSubSection = null;
                aParent.aAcupunctureDataMgr.aPointEachPoint = null;
            }
            else
            {
                // 處理 Point
                aParent.aAcupunctureDataMgr.aPointEachSubSection = aParent.aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection[0];
                if (aParent.aAcupunctureDataMgr.aPointEachSubSection.aAcuPointEachPoint == null ||
                    aParent.aAcupunctureDataMgr.aPointEachSubSection.aAcuPointEachPoint.Count <= 0)
                    aParent.aAcupunctureDataMgr.aPointEachPoint = null;
                else
                    aParent.aAcupunctureDataMgr.aPointEachPoint = aParent.aAcupunctureDataMgr.aPointEachSubSection.aAcuPointEachPoint[0];
            }

            this.tbPointEachPointChapter.Text = aParent.aAcupunctureDataMgr.aPointEachChapter.PointEachChapterName;
            if (aParent.aAcupunctureDataMgr.aPointEachSection != null)
            {
                string sSection = aParent.aAcupunctureDataMgr.aPointEachSection.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachSection.PointEachSectionName;
                PEPSection2CB(cbPointEachPointSection, aParent.aAcupunctureDataMgr.aPointEachChapter, sSection, null);
            }
            if (aParent.aAcupunctureDataMgr.aPointEachSubSection != null)
            {
                string sSubSection = aParent.aAcupunctureDataMgr.aPointEachSubSection.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachSubSection.PointEachSubSectionName;
                PEPSubSection2CB(cbPointEachPointSubSection, aParent.aAcupunctureDataMgr.aPointEachSection, sSubSection, tbPEPSubSectionContent);
            }
            // Without a point, the point label and combo are hidden rather than emptied, and the
            // fields, picture and video are cleared.
            if (aParent.aAcupunctureDataMgr.aPointEachPoint == null)
            {
                labelPEPoint.Visibility = Visibility.Hidden;
                cbPointEachPoint.Visibility = Visibility.Hidden;
                ClearField();
            }
            else
            {
                labelPEPoint.Visibility = Visibility.Visible;
                cbPointEachPoint.Visibility = Visibility.Visible;
                string sPoint = aParent.aAcupunctureDataMgr.aPointEachPoint.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachPoint.PEPName;
                PEPPoint2CB(cbPointEachPoint, aParent.aAcupunctureDataMgr.aPointEachSubSection, sPoint, null);
                // 顯示章節內容
                DisplayPointEachData();
            }

            // As in the chapter method, only iadd == 1 records the item, here the section under
            // the key "ACAcuPointEachSection".
            if (iadd == 1)
                aParent.Add2Track("ACAcuPointEachSection", aParent.aAcupunctureDataMgr.aPointEachSection.IDX, aParent.aAcupunctureDataMgr.aPointEachSection.PointEachSectionName);

            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// 顯示指定SubSection ID 的資料
        /// </summary>
        public void ShowACAcuPointEachSubSectionUI(int iadd)
        {
            // Keeps chapter, section and subsection and picks only the subsection's first point.
            // The chapter and section are read without null checks, so they must already be set on
            // the manager as this subsection's ancestors.
            if (aParent.aAcupunctureDataMgr.aPointEachSubSection == null) return;
            GlobalVarX.tp.StatusWait();

            // 處理 Point
            if (aParent.aAcupunctureDataMgr.aPointEachSubSection.aAcuPointEachPoint == null ||
                aParent.aAcupunctureDataMgr.aPointEachSubSection.aAcuPointEachPoint.Count <= 0)
                aParent.aAcupunctureDataMgr.aPointEachPoint = null;
            else
                aParent.aAcupunctureDataMgr.aPointEachPoint = aParent.aAcupunctureDataMgr.aPointEachSubSection.aAcuPointEachPoint[0];

            this.tbPointEachPointChapter.Text = aParent.aAcupunctureDataMgr.aPointEachChapter.PointEachChapterName;
            string sSection = aParent.aAcupunctureDataMgr.aPointEachSection.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachSection.PointEachSectionName;
            PEPSection2CB(cbPointEachPointSection, aParent.aAcupunctureDataMgr.aPointEachChapter, sSection, null);
            string sSubSection = aParent.aAcupunctureDataMgr.aPointEachSubSection.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachSubSection.PointEachSubSectionName;
            PEPSubSection2CB(cbPointEachPointSubSection, aParent.aAcupunctureDataMgr.aPointEachSection, sSubSection, tbPEPSubSectionContent);
            if (aParent.aAcupunctureDataMgr.aPointEachPoint == null)
            {
                labelPEPoint.Visibility = Visibility.Hidden;
                cbPointEachPoint.Visibility = Visibility.Hidden;
                ClearField();
            }
            else
            {
                labelPEPoint.Visibility = Visibility.Visible;
                cbPointEachPoint.Visibility = Visibility.Visible;
                // sSubSection is reused here to hold the point's "IDX: PEPName" text, which
                // PEPPoint2CB matches against the rebuilt list.
                sSubSection = aParent.aAcupunctureDataMgr.aPointEachPoint.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachPoint.PEPName;
                PEPPoint2CB(cbPointEachPoint, aParent.aAcupunctureDataMgr.aPointEachSubSection, sSubSection, null);
                // 顯示章節內容
                DisplayPointEachData();
            }

            // Only iadd == 1 records the subsection through Add2Track.
            if (iadd == 1)
                aParent.Add2Track("ACAcuPointEachSubSection", aParent.aAcupunctureDataMgr.aPointEachSubSection.IDX, aParent.aAcupunctureDataMgr.aPointEachSubSection.PointEachSubSectionName);

            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// 顯示指定Point ID 的資料
        /// </summary>
        public void ShowACAcuPointEachPointUI(int iadd)
        {
            // Changes no selection and derives no defaults: it rebuilds all three combos and the
            // fields from the chapter, section, subsection and point already on the manager. All
            // four must therefore be set and must belong together, or the point text will not
            // match any rebuilt item.
            if (aParent.aAcupunctureDataMgr.aPointEachPoint == null) return;

            GlobalVarX.tp.StatusWait();
            this.tbPointEachPointChapter.Text = aParent.aAcupunctureDataMgr.aPointEachChapter.PointEachChapterName;
            string sSection = aParent.aAcupunctureDataMgr.aPointEachSection.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachSection.PointEachSectionName;
            PEPSection2CB(cbPointEachPointSection, aParent.aAcupunctureDataMgr.aPointEachChapter, sSection, null);
            string sSubSection = aParent.aAcupunctureDataMgr.aPointEachSubSection.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachSubSection.PointEachSubSectionName;
            PEPSubSection2CB(cbPointEachPointSubSection, aParent.aAcupunctureDataMgr.aPointEachSection, sSubSection, tbPEPSubSectionContent);
            string sSelect = aParent.aAcupunctureDataMgr.aPointEachPoint.IDX + ": " + aParent.aAcupunctureDataMgr.aPointEachPoint.PEPName;
            PEPPoint2CB(cbPointEachPoint, aParent.aAcupunctureDataMgr.aPointEachSubSection, sSelect, null);

            // 顯示章節內容
            DisplayPointEachData();

            // Only iadd == 1 records the point through Add2Track.
            if (iadd == 1)
                aParent.Add2Track("ACAcuPointEachPoint", aParent.aAcupunctureDataMgr.aPointEachPoint.IDX, aParent.aAcupunctureDataMgr.aPointEachPoint.PEPName);

            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// 顯示腧穴各論節項目
        /// </summary>
        /// <param name="cbList"></param>
        /// <param name="apChapter"></param>
        /// <param name="sSelect"></param>
        /// <param name="tbDispData"></param>
        private void PEPSection2CB(ComboBox cbList, XACAcuPointEachChapter apChapter, string sSelect, TextBox tbDispData)
        {
            // The list is rebuilt from scratch on every call, so items from a previous chapter
            // never remain.
            cbList.Items.Clear();
            int iSelect = 0;
            int iSelectIndex = 0;

            foreach (XACAcuPointEachSection cSection in apChapter.aAcuPointEachSection)
            {
                string sData = cSection.IDX + ": " + cSection.PointEachSectionName;

                WHelper.AddComboBoxItem(ref cbList, sData);
                // Item 0 is chosen by default and a later exact text match overrides it; if
                // several items match, the last one wins. Example: with sSelect "3: X" and items
                // "1: A", "3: X", index 1 is selected, and its content replaces item 0's in the
                // text box if one was passed.
                if (iSelect == 0 || sData == sSelect)
                {
                    iSelectIndex = iSelect;
                    if (tbDispData != null)
                        tbDispData.Text = cSection.PointEachSectionContent;
                }

                iSelect += 1;
            }
            // If sSelect matched nothing, iSelectIndex is still 0 and the first item is selected.
            cbList.SelectedIndex = iSelectIndex;
        }

        /// <summary>
        /// 顯示腧穴各論小節項目
        /// </summary>
        /// <param name="cbList"></param>
        /// <param name="apSection"></param>
        /// <param name="sSelect"></param>
        /// <param name="tbDispData"></param>
        private void PEPSubSection2CB(ComboBox cbList, XACAcuPointEachSection apSection, string sSelect, ActionText tbDispData)
        {
            cbList.Items.Clear();
            int iSelect = 0;
            int iSelectIndex = 0;

            foreach (XACAcuPointEachSubSection cSubSection in apSection.aAcuPointEachSubSection)
            {
                string sData = cSubSection.IDX + ": " + cSubSection.PointEachSubSectionName;

                // Same first-or-match rule as PEPSection2CB. The item is added after the check
                // here, which does not change the chosen index because iSelect counts positions on
                // its own.
                if (iSelect == 0 || sData == sSelect)
                {
                    iSelectIndex = iSelect;
                    if (tbDispData != null)
                        tbDispData.Text = cSubSection.PointEachSubSectionContent;
                }

                WHelper.AddComboBoxItem(ref cbList, sData);
                iSelect += 1;
            }
            cbList.SelectedIndex = iSelectIndex;
        }

        /// <summary>
        /// 顯示腧穴各論穴項目
        /// </summary>
        /// <param name="cbList"></param>
        /// <param name="apSubSection"></param>
        /// <param name="sSelect"></param>
        /// <param name="tbDispData"></param>
        private void PEPPoint2CB(ComboBox cbList, XACAcuPointEachSubSection apSubSection, string sSelect, TextBox tbDispData)
        {
            cbList.Items.Clear();
            int iSelect = 0;
            int iSelectIndex = 0;

            foreach (XACAcuPointEachPoint cPoint in apSubSection.aAcuPointEachPoint)
            {
                string sData = cPoint.IDX + ": " + cPoint.PEPName;

                // Same first-or-match rule; when a text box is passed, the selected point's
                // PEPMainCure is shown in it, but the callers here pass null.
                if (iSelect == 0 || sData == sSelect)
                {
                    iSelectIndex = iSelect;
                    if (tbDispData != null)
                        tbDispData.Text = cPoint.PEPMainCure;
                }

                WHelper.AddComboBoxItem(ref cbList, sData);
                iSelect += 1;
            }
            cbList.SelectedIndex = iSelectIndex;
        }

        #endregion

        #region 顯示/移動/處理 物件
        /// <summary>
        /// 顯示腧穴各論穴
        /// </summary>
        private void DisplayPointEachData()
        {
            // Returns without touching the form when no point is selected, so callers use
            // ClearField when they need the fields emptied.
            if (aParent.aAcupunctureDataMgr.aPointEachPoint == null) return;

            // Only the code goes through XStr.RemoveDBTag; every other field below is copied as
            // stored.
            this.tbPEPCode.Text = XStr.RemoveDBTag(aParent.aAcupunctureDataMgr.aPointEachPoint.PEPCode);
            this.tbPEPName.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPName;
            this.tbPEPProunce.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPProunce;
            this.tbPEPNameFrom.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPNameFrom;
            this.tbPEPOtherName.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPOtherName;
            this.tbPEPNameNote.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPNameNote;
            this.tbPEPFixPoint.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPFixPoint;
            this.tbPEPPartialAu.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPPartialAu;
            this.tbPEPFunction.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPFunction;
            this.tbPEPMainCure.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPMainCure;
            this.tbPEPMethod.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPMethod;
            this.tbPEPPair.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPPair;
            this.tbPEPDocNote.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPDocNote;
            this.tbPEPNote.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPNote;

            this.tbPEPExperience.Text = aParent.aAcupunctureDataMgr.aPointEachPoint.PEPExperience;

            // 顯示圖片
            string sPicFile = PictureHelper.GetPictureFiles(this.PEPPicture, GlobalVarX.PictureDir, aParent.aAcupunctureDataMgr.aPointEachPoint.PEPPictureFile, "針灸腧穴各論穴", aParent.aAcupunctureDataMgr.aPointEachPoint.PEPName);
            // The player receives the file name returned by GetPictureFiles rather than
            // PEPPictureFile itself.
            PictureHelper.SetPlayerSource(this.PEPPicture.aPictureCtrl, GlobalVarX.PictureDir, sPicFile);

            // 顯示視頻
            VideoHelper.SetVideoCtrlData(this.amXPlayV, aParent.aAcupunctureDataMgr.aPointEachPoint.PEPVideoFile, "針灸腧穴各論穴", aParent.aAcupunctureDataMgr.aPointEachPoint.PEPName);

        }

        #endregion
    }
}
