/*
 * Shows one record from a four-level hierarchy held on the parent's data manager: a chapter, a
 * section, a subsection, and then an entry of one of four kinds (Jin, Low, Dif or Jix). Three
 * combo boxes let the user move through that hierarchy. The chapter, section and subsection Show
 * methods pick the first child for each level below their own. Every Show method then rebuilds the
 * combos through the ...2CB helpers, calls the matching Display...Data to fill text boxes,
 * buttons, picture and video, and may add a track entry. Combo handlers go the other way: they
 * parse the ID out of the selected item's text, look the object up through the manager, store it
 * as current and pass it to aParent.XShowACUObject. All state is shared through
 * aParent.aAcupunctureDataMgr's current-object fields and GlobalVarX.tp, so aParent must be
 * assigned before any handler or Show method runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using Com.Torvilio.Acupuncture_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// AcuPathEachData_CtrlX.xaml 的互動邏輯
    /// </summary>
    public partial class AcuPathEachData_CtrlX : UserControl
    {
        /// <summary>
        /// Owner that supplies the data manager, XShowACUObject and Add2Track. Every handler and
        /// Show method dereferences it without a null check, so it must be assigned before the
        /// control is used.
        /// </summary>
        public AcupunctureData_Ctrl aParent;
        /// <summary>
        /// Builds the UI and fills the captions but attaches no mouse-up actions to the text boxes;
        /// Init must be called afterwards to wire them.
        /// </summary>
        public AcuPathEachData_CtrlX()
        {
            InitializeComponent();
            ShowStaticTextStr();
        }
        /// <summary>
        /// Builds the UI and wires the text-box actions in one step, logging the start first.
        /// </summary>
        public AcuPathEachData_CtrlX(CHMain t)
        {
            WHelper.XSupport_LogInfo("AcuPathEachData_CtrlX", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }
        /// <summary>
        /// Second step for controls built with the parameterless constructor: attaches the text-box
        /// actions that constructor leaves out.
        /// </summary>
        public void Init()
        {
            WHelper.XSupport_LogInfo("AcuPathEachData_CtrlX", "Starting (Init)");
            SetActionTextAction();
        }
        /// <summary>
        /// Copies the single shared action from GlobalVarX.tp into nine text boxes. The reference
        /// is read at call time, so GlobalVarX.tp must already exist. Calling this again picks up
        /// whatever action tp holds at that moment.
        /// </summary>
        public void SetActionTextAction()
        {
            tbJixCirculate.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbJixFootNote.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbJixSymptom.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbJixBasePoint.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbJixJoinPoint.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbJixExplain.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbJixFootNote2.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbJixExplain2.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
            tbJixNote.pActionLeftMouseUp = GlobalVarX.tp.ActionTextAction;
        }
        private void AcuPathEachData_CtrlX_Loaded(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Fills every caption from resource strings. Labels get a trailing colon appended; tab
        /// headers and button captions are used as they are.
        /// </summary>
        private void ShowStaticTextStr()
        {
            labelChapter.Text = RS_ChineseMDS.RS_Chapter + ":";
            labelSection.Text = RS_ChineseMDS.RS_Section + ":";
            labelSubSection.Text = RS_ChineseMDS.RS_SubSection + ":";
            labelAcuPath.Text = RS_ChineseMDS.RS_AcuPath + ":";
            labelJixNote.Text = RS_ChineseMDS.RS_AttachNote + ":";
            tabExplain.Header = RS_ChineseMDS.RS_Explain;
            labelJixExplain2.Text = RS_ChineseMDS.RS_Translate2 + ":";
            labelJixFootNote2.Text = RS_ChineseMDS.RS_Explain2 + ":";
            labelJixExplain.Text = RS_ChineseMDS.RS_Translate + ":";

            tabSymptom.Header = RS_ChineseMDS.RS_Symptom;
            labelJixJoinPoint.Text = RS_ChineseMDS.RS_JoinPoint + ":";
            labelJixBasePoint.Text = RS_ChineseMDS.RS_AcuBasePoint + ":";
            labelJixSymptom.Text = RS_ChineseMDS.RS_Symptom + ":";
            btnSymptomExplain.Content = RS_ChineseMDS.RS_SymptomExplain;
            btnSymptonNote.Content = RS_ChineseMDS.RS_SymptonNote;
            labelJixFootNote.Text = RS_ChineseMDS.RS_Explain + ":";

            tabContent.Header = RS_ChineseMDS.RS_Content;
            labelJixCirculate.Text = RS_ChineseMDS.RS_Circulate + ":";
            labelJixName.Text = RS_ChineseMDS.RS_Name + ":";
            btnCirculateExplain.Content = RS_ChineseMDS.RS_CirculateExplain;

            tabVideo.Header = RS_ChineseMDS.RS_Video;
            tabPicture.Header = RS_ChineseMDS.RS_Picture;
        }

        /// <summary>
        /// Runs when the section combo changes. It returns at once while GlobalVarX.tp.iSelectAble
        /// is 0, and also when SelectedItem is null, which happens after Items.Clear. Item text is
        /// "IDX: Name" as built by PathEachSection2CB. For example, "12: Foo" splits into "12" and
        /// " Foo", and int.Parse gives 12. Only the first part is used, so a colon inside the name
        /// does no harm.
        /// </summary>
        private void cbPathEachSection_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbPathEachSection.SelectedItem == null) return;

            ComboBoxItem acmbi = (ComboBoxItem)cbPathEachSection.SelectedItem;
            string[] acss = acmbi.Content.ToString().Split(new Char[] { ':' });
            int pathEachSectionID = int.Parse(acss[0]);
            // The found section becomes the manager's current one before XShowACUObject sees it,
            // because the Show methods read that field rather than a parameter.
            aParent.aAcupunctureDataMgr.aPathEachSection = aParent.aAcupunctureDataMgr.FindPathEachSection(pathEachSectionID);
            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aPathEachSection);
        }

        /// <summary>
        /// Same flow as the section handler, for the subsection combo. The "IDX: Name" text comes
        /// from PathEachSubSection2CB.
        /// </summary>
        private void cbPathEachSubSection_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbPathEachSubSection.SelectedItem == null) return;

            ComboBoxItem acmbi = (ComboBoxItem)cbPathEachSubSection.SelectedItem;
            string[] acss = acmbi.Content.ToString().Split(new Char[] { ':' });
            int acaid = int.Parse(acss[0]);
            aParent.aAcupunctureDataMgr.aPathEachSubSection = aParent.aAcupunctureDataMgr.FindPathEachSubSection(acaid);
            aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aPathEachSubSection);
        }

        /// <summary>
        /// Entry items read "type: IDX: Name" as built by PathEachPath2CB. For example, "2: 45:
        /// Foo" splits into "2", " 45" and " Foo", giving jixType 2 and acdbid 45, which leads to
        /// FindPathEachDif(45). The prefixes 0, 1, 2 and 3 select Jin, Low, Dif and Jix. Any other
        /// prefix changes nothing.
        /// </summary>
        private void cbPathEachJix_SelectedIndexChanged(object sender, SelectionChangedEventArgs e)
        {
            if (GlobalVarX.tp.iSelectAble == 0 || cbPathEachJix.SelectedItem == null) return;

            ComboBoxItem acmbi = (ComboBoxItem)cbPathEachJix.SelectedItem;
            string[] acss = acmbi.Content.ToString().Split(new Char[] { ':' });
            int acdbid = int.Parse(acss[1].Trim());
            int jixType = int.Parse(acss[0].Trim());

            if (jixType == 0)
            {
                aParent.aAcupunctureDataMgr.aPathEachJin = aParent.aAcupunctureDataMgr.FindPathEachJin(acdbid);
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aPathEachJin);
            }
            else if (jixType == 1)
            {
                aParent.aAcupunctureDataMgr.aPathEachLow = aParent.aAcupunctureDataMgr.FindPathEachLow(acdbid);
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aPathEachLow);
            }
            else if (jixType == 2)
            {
                aParent.aAcupunctureDataMgr.aPathEachDif = aParent.aAcupunctureDataMgr.FindPathEachDif(acdbid);
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aPathEachDif);
            }
            else if (jixType == 3)
            {
                aParent.aAcupunctureDataMgr.aPathEachJix = aParent.aAcupunctureDataMgr.FindPathEachJix(acdbid);
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.aPathEachJix);
            }
        }

        /// <summary>
        /// Shows the current entry's Explain2 text in a footnote dialog titled "Name: caption". The
        /// kind is chosen by searching the selected item's ToString text for RS_Low, then RS_Dif,
        /// then RS_Jix, falling back to Jin. The first match wins. The text comes from the
        /// manager's current object of that kind, so a selection or Show call must have set it.
        /// </summary>
        private void btnSymptomExplain_Click(object sender, RoutedEventArgs e)
        {
            if (cbPathEachJix.SelectedItem == null) return;

            string jixName = cbPathEachJix.SelectedItem.ToString();
            string sContent = ""; string sTitle = RS_ChineseMDS.RS_SymptomExplain;
            if (jixName.IndexOf(RS_ChineseMDS.RS_Low) >= 0)
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachLow.LowExplain2;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachLow.LowName + ": " + RS_ChineseMDS.RS_SymptomExplain;
            }
            else if (jixName.IndexOf(RS_ChineseMDS.RS_Dif) >= 0)
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachDif.DifExplain2;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachDif.DifName + ": " + RS_ChineseMDS.RS_SymptomExplain;
            }
            else if (jixName.IndexOf(RS_ChineseMDS.RS_Jix) >= 0)
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachJix.JixExplain2;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachJix.JixName + ": " + RS_ChineseMDS.RS_SymptomExplain;
            }
            else
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachJin.JinExplain2;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachJin.JinName + ": " + RS_ChineseMDS.RS_SymptomExplain;
            }

            // The button is enabled only when this text is non-empty; the matching Display...Data
            // method decides that.
            WHelper.ShowFootNoteDlg(this, -1, -1, 560, 240, sTitle, sContent);
        }

        /// <summary>
        /// Same kind detection and dialog as the symptom-explain button, but shows the FootNote2
        /// field under the RS_SymptonNote caption.
        /// </summary>
        private void btnSymptonNote_Click(object sender, RoutedEventArgs e)
        {
            if (cbPathEachJix.SelectedItem == null) return;

            string jixName = cbPathEachJix.SelectedItem.ToString();
            string sContent = ""; string sTitle = RS_ChineseMDS.RS_SymptonNote;
            if (jixName.IndexOf(RS_ChineseMDS.RS_Low) >= 0)
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachLow.LowFootNote2;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachLow.LowName + ": " + RS_ChineseMDS.RS_SymptonNote;
            }
            else if (jixName.IndexOf(RS_ChineseMDS.RS_Dif) >= 0)
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachDif.DifFootNote2;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachDif.DifName + ": " + RS_ChineseMDS.RS_SymptonNote;
            }
            else if (jixName.IndexOf(RS_ChineseMDS.RS_Jix) >= 0)
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachJix.JixFootNote2;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachJix.JixName + ": " + RS_ChineseMDS.RS_SymptonNote;
            }
            else
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachJin.JinFootNote2;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachJin.JinName + ": " + RS_ChineseMDS.RS_SymptonNote;
            }

            WHelper.ShowFootNoteDlg(this, -1, -1, 560, 240, sTitle, sContent);
        }

        /// <summary>
        /// Same kind detection and dialog again, this time showing the plain Explain field under
        /// the RS_CirculateExplain caption.
        /// </summary>
        private void btnCirculateExplain_Click(object sender, RoutedEventArgs e)
        {
            if (cbPathEachJix.SelectedItem == null) return;
            string jixName = cbPathEachJix.SelectedItem.ToString();
            string sContent = ""; string sTitle = RS_ChineseMDS.RS_CirculateExplain;
            if (jixName.IndexOf(RS_ChineseMDS.RS_Low) >= 0)
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachLow.LowExplain;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachLow.LowName + ": " + RS_ChineseMDS.RS_CirculateExplain;
            }
            else if (jixName.IndexOf(RS_ChineseMDS.RS_Dif) >= 0)
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachDif.DifExplain;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachDif.DifName + ": " + RS_ChineseMDS.RS_CirculateExplain;
            }
            else if (jixName.IndexOf(RS_ChineseMDS.RS_Jix) >= 0)
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachJix.JixExplain;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachJix.JixName + ": " + RS_ChineseMDS.RS_CirculateExplain;
            }
            else
            {
                sContent = aParent.aAcupunctureDataMgr.aPathEachJin.JinExplain;
                sTitle = aParent.aAcupunctureDataMgr.aPathEachJin.JinName + ": " + RS_ChineseMDS.RS_CirculateExplain;
            }

            WHelper.ShowFootNoteDlg(this, -1, -1, 560, 240, sTitle, sContent);
        }

        /// <summary>
        /// Shows a chapter by walking down to the first section, the first subsection and the first
        /// Jin. Each step happens only when the list above it is non-null. Only null is checked, so
        /// non-null lists are expected to hold at least one element. Low, Dif and Jix are not
        /// touched here, and the detail panes always show Jin data.
        /// </summary>
        public void ShowACAcuPathEachChapterUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aPathEachChapter == null) return;

            // Every path after this line reaches StatusNormal. Any early return after this call
            // must call StatusNormal first.
            GlobalVarX.tp.StatusWait();
            // The old section, subsection and Jin are cleared first, so a chapter lacking a lower
            // level leaves that level null instead of keeping the previous chapter's object.
            aParent.aAcupunctureDataMgr.aPathEachSection = null;
            aParent.aAcupunctureDataMgr.aPathEachSubSection = null;
            aParent.aAcupunctureDataMgr.aPathEachJin = null;

            if (aParent.aAcupunctureDataMgr.aPathEachChapter.aAcuPathEachSection != null)
            {
                aParent.aAcupunctureDataMgr.aPathEachSection = aParent.aAcupunctureDataMgr.aPathEachChapter.aAcuPathEachSection[0];
                if (aParent.aAcupunctureDataMgr.aPathEachSection.aAcuPathEachSubSection != null)
                {
                    aParent.aAcupunctureDataMgr.aPathEachSubSection = aParent.aAcupunctureDataMgr.aPathEachSection.aAcuPathEachSubSection[0];
                    if (aParent.aAcupunctureDataMgr.aPathEachSubSection.aAcuPathEachJin != null)
                        aParent.aAcupunctureDataMgr.aPathEachJin = aParent.aAcupunctureDataMgr.aPathEachSubSection.aAcuPathEachJin[0];
                }
            }

            // The chapter name is written even on the early-return path below.
            tbPathEachChapter2.Text = aParent.aAcupunctureDataMgr.aPathEachChapter.PathEachChapterName;
            // With no subsection, the combos and detail panes keep their earlier contents and no
            // track entry is added.
            if (aParent.aAcupunctureDataMgr.aPathEachSubSection == null) { GlobalVarX.tp.StatusNormal(); return; }
            string sSelect = aParent.aAcupunctureDataMgr.aPathEachSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSection.PathEachSectionName;
            PathEachSection2CB(cbPathEachSection, aParent.aAcupunctureDataMgr.aPathEachChapter, sSelect);
            sSelect = aParent.aAcupunctureDataMgr.aPathEachSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSubSection.PathEachSubSectionName;
            PathEachSubSection2CB(cbPathEachSubSection, aParent.aAcupunctureDataMgr.aPathEachSection, sSelect);
            // When the first subsection has no Jin list, sSelect still holds the subsection text
            // from the line above when it is passed on to PathEachPath2CB, and
            // DisplayPathEachJinData then returns at once.
            if (aParent.aAcupunctureDataMgr.aPathEachJin != null)
                sSelect = aParent.aAcupunctureDataMgr.aPathEachJin.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachJin.JinName;
            PathEachPath2CB(cbPathEachJix, aParent.aAcupunctureDataMgr.aPathEachSubSection, sSelect);

            DisplayPathEachJinData();

            // Only iadd equal to 1 records the chapter in the parent's track; any other value
            // skips it.
            if (iadd == 1) aParent.Add2Track("ACAcuPathEachChapter", aParent.aAcupunctureDataMgr.aPathEachChapter.IDX, aParent.aAcupunctureDataMgr.aPathEachChapter.PathEachChapterName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Shows a given section. It sets the first subsection and that subsection's first Jin
        /// without null checks, so the section needs a subsection list and that subsection needs a
        /// Jin list. The chapter text is read from the manager's current chapter, which must be
        /// non-null.
        /// </summary>
        public void ShowACAcuPathEachSectionUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aPathEachSection == null) return;
            GlobalVarX.tp.StatusWait();

            aParent.aAcupunctureDataMgr.aPathEachSubSection = aParent.aAcupunctureDataMgr.aPathEachSection.aAcuPathEachSubSection[0];
            aParent.aAcupunctureDataMgr.aPathEachJin = aParent.aAcupunctureDataMgr.aPathEachSubSection.aAcuPathEachJin[0];

            tbPathEachChapter2.Text = aParent.aAcupunctureDataMgr.aPathEachChapter.PathEachChapterName;
            string sSelect = aParent.aAcupunctureDataMgr.aPathEachSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSection.PathEachSectionName;
            PathEachSection2CB(cbPathEachSection, aParent.aAcupunctureDataMgr.aPathEachChapter, sSelect);
            sSelect = aParent.aAcupunctureDataMgr.aPathEachSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSubSection.PathEachSubSectionName;
            PathEachSubSection2CB(cbPathEachSubSection, aParent.aAcupunctureDataMgr.aPathEachSection, sSelect);
            sSelect = aParent.aAcupunctureDataMgr.aPathEachJin.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachJin.JinName;
            PathEachPath2CB(cbPathEachJix, aParent.aAcupunctureDataMgr.aPathEachSubSection, sSelect);

            DisplayPathEachJinData();

            if (iadd == 1) aParent.Add2Track("ACAcuPathEachSection", aParent.aAcupunctureDataMgr.aPathEachSection.IDX, aParent.aAcupunctureDataMgr.aPathEachSection.PathEachSectionName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Shows a given subsection. It takes the first Jin without a null check and reads the
        /// current chapter and section, which must both be set.
        /// </summary>
        public void ShowACAcuPathEachSubSectionUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aPathEachSubSection == null) return;
            GlobalVarX.tp.StatusWait();

            aParent.aAcupunctureDataMgr.aPathEachJin = aParent.aAcupunctureDataMgr.aPathEachSubSection.aAcuPathEachJin[0];

            tbPathEachChapter2.Text = aParent.aAcupunctureDataMgr.aPathEachChapter.PathEachChapterName;
            string sSelect = aParent.aAcupunctureDataMgr.aPathEachSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSection.PathEachSectionName;
            PathEachSection2CB(cbPathEachSection, aParent.aAcupunctureDataMgr.aPathEachChapter, sSelect);
            sSelect = aParent.aAcupunctureDataMgr.aPathEachSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSubSection.PathEachSubSectionName;
            PathEachSubSection2CB(cbPathEachSubSection, aParent.aAcupunctureDataMgr.aPathEachSection, sSelect);
            sSelect = aParent.aAcupunctureDataMgr.aPathEachJin.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachJin.JinName;
            PathEachPath2CB(cbPathEachJix, aParent.aAcupunctureDataMgr.aPathEachSubSection, sSelect);

            DisplayPathEachJinData();

            if (iadd == 1) aParent.Add2Track("ACAcuPathEachSubSection", aParent.aAcupunctureDataMgr.aPathEachSubSection.IDX, aParent.aAcupunctureDataMgr.aPathEachSubSection.PathEachSubSectionName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Shows the current Jin entry. With iShowAll true it also rewrites the chapter text and
        /// all three combos, which needs the current chapter, section and subsection to be set.
        /// With false, only the detail panes change.
        /// </summary>
        public void ShowACAcuPathEachJinUI(int iadd, bool iShowAll)
        {
            if (aParent.aAcupunctureDataMgr.aPathEachJin == null) return;
            GlobalVarX.tp.StatusWait();

            if (iShowAll)
            {
                tbPathEachChapter2.Text = aParent.aAcupunctureDataMgr.aPathEachChapter.PathEachChapterName;
                string sSelect = aParent.aAcupunctureDataMgr.aPathEachSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSection.PathEachSectionName;
                PathEachSection2CB(cbPathEachSection, aParent.aAcupunctureDataMgr.aPathEachChapter, sSelect);
                sSelect = aParent.aAcupunctureDataMgr.aPathEachSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSubSection.PathEachSubSectionName;
                PathEachSubSection2CB(cbPathEachSubSection, aParent.aAcupunctureDataMgr.aPathEachSection, sSelect);
                sSelect = aParent.aAcupunctureDataMgr.aPathEachJin.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachJin.JinName;
                PathEachPath2CB(cbPathEachJix, aParent.aAcupunctureDataMgr.aPathEachSubSection, sSelect);
            }
            DisplayPathEachJinData();

            if (iadd == 1) aParent.Add2Track("ACAcuPathEachJin", aParent.aAcupunctureDataMgr.aPathEachJin.IDX, aParent.aAcupunctureDataMgr.aPathEachJin.JinName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Low version of the entry display. The combos are rebuilt only when iShowAll is true, and
        /// the entry combo selection uses "IDX: LowName".
        /// </summary>
        public void ShowACAcuPathEachLowUI(int iadd, bool iShowAll)
        {
            if (aParent.aAcupunctureDataMgr.aPathEachLow == null) return;
            GlobalVarX.tp.StatusWait();

            if (iShowAll)
            {
                tbPathEachChapter2.Text = aParent.aAcupunctureDataMgr.aPathEachChapter.PathEachChapterName;
                string sSelect = aParent.aAcupunctureDataMgr.aPathEachSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSection.PathEachSectionName;
                PathEachSection2CB(cbPathEachSection, aParent.aAcupunctureDataMgr.aPathEachChapter, sSelect);
                sSelect = aParent.aAcupunctureDataMgr.aPathEachSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSubSection.PathEachSubSectionName;
                PathEachSubSection2CB(cbPathEachSubSection, aParent.aAcupunctureDataMgr.aPathEachSection, sSelect);
                sSelect = aParent.aAcupunctureDataMgr.aPathEachLow.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachLow.LowName;
                PathEachPath2CB(cbPathEachJix, aParent.aAcupunctureDataMgr.aPathEachSubSection, sSelect);
            }
            DisplayPathEachLowData();

            if (iadd == 1) aParent.Add2Track("ACAcuPathEachLow", aParent.aAcupunctureDataMgr.aPathEachLow.IDX, aParent.aAcupunctureDataMgr.aPathEachLow.LowName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Dif version of the entry display. It has the same iShowAll rule and, with it true, the
        /// same need for a current chapter, section and subsection.
        /// </summary>
        public void ShowACAcuPathEachDifUI(int iadd, bool iShowAll)
        {
            if (aParent.aAcupunctureDataMgr.aPathEachDif == null) return;
            GlobalVarX.tp.StatusWait();

            if (iShowAll)
            {
                tbPathEachChapter2.Text = aParent.aAcupunctureDataMgr.aPathEachChapter.PathEachChapterName;
                string sSelect = aParent.aAcupunctureDataMgr.aPathEachSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSection.PathEachSectionName;
                PathEachSection2CB(cbPathEachSection, aParent.aAcupunctureDataMgr.aPathEachChapter, sSelect);
                sSelect = aParent.aAcupunctureDataMgr.aPathEachSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSubSection.PathEachSubSectionName;
                PathEachSubSection2CB(cbPathEachSubSection, aParent.aAcupunctureDataMgr.aPathEachSection, sSelect);
                sSelect = aParent.aAcupunctureDataMgr.aPathEachDif.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachDif.DifName;
                PathEachPath2CB(cbPathEachJix, aParent.aAcupunctureDataMgr.aPathEachSubSection, sSelect);
            }
            DisplayPathEachDifData();

            if (iadd == 1) aParent.Add2Track("ACAcuPathEachDif", aParent.aAcupunctureDataMgr.aPathEachDif.IDX, aParent.aAcupunctureDataMgr.aPathEachDif.DifName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Jix version of the entry display. Its track entry stores the raw JixName, not the
        /// cleaned name shown in the text box.
        /// </summary>
        public void ShowACAcuPathEachJixUI(int iadd, bool iShowAll)
        {
            if (aParent.aAcupunctureDataMgr.aPathEachJix == null) return;
            GlobalVarX.tp.StatusWait();

            if (iShowAll)
            {
                tbPathEachChapter2.Text = aParent.aAcupunctureDataMgr.aPathEachChapter.PathEachChapterName;
                string sSelect = aParent.aAcupunctureDataMgr.aPathEachSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSection.PathEachSectionName;
                PathEachSection2CB(cbPathEachSection, aParent.aAcupunctureDataMgr.aPathEachChapter, sSelect);
                sSelect = aParent.aAcupunctureDataMgr.aPathEachSubSection.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachSubSection.PathEachSubSectionName;
                PathEachSubSection2CB(cbPathEachSubSection, aParent.aAcupunctureDataMgr.aPathEachSection, sSelect);
                sSelect = aParent.aAcupunctureDataMgr.aPathEachJix.IDX.ToString() + ": " + aParent.aAcupunctureDataMgr.aPathEachJix.JixName;
                PathEachPath2CB(cbPathEachJix, aParent.aAcupunctureDataMgr.aPathEachSubSection, sSelect);
            }
            DisplayPathEachJixData();

            if (iadd == 1) aParent.Add2Track("ACAcuPathEachJix", aParent.aAcupunctureDataMgr.aPathEachJix.IDX, aParent.aAcupunctureDataMgr.aPathEachJix.JixName);
            GlobalVarX.tp.StatusNormal();
        }

        /// <summary>
        /// Fills the section combo from the chapter's sections. If the selected item's text already
        /// equals sSelect, it returns without clearing, so an unchanged selection raises no
        /// selection events. Otherwise it rebuilds the list and selects the match. For example,
        /// with items A, B, C and sSelect B: n is 0 at i=0, then 1 at i=1, and B is selected. With
        /// no match, index 0 is selected; with duplicates, the last match wins.
        /// </summary>
        public void PathEachSection2CB(ComboBox cbList, XACAcuPathEachChapter apChapter, string sSelect)
        {
            if (cbList.Items != null && cbList.SelectedItem != null)
            {
                ComboBoxItem cbi = cbList.SelectedItem as ComboBoxItem;
                if (cbi != null)
                    if (sSelect == cbi.Content.ToString()) return;
            }

            // Clearing the items drops the selection, so the section handler runs and sees a null
            // SelectedItem, which it ignores.
            cbList.Items.Clear();
            int i = 0; int n = 0;
            foreach (var iter in apChapter.aAcuPathEachSection)
            {
                string item = iter.IDX.ToString() + ": " + iter.PathEachSectionName;
                // This text must stay in the "IDX: Name" form because
                // cbPathEachSection_SelectedIndexChanged parses the ID back out of it.
                WHelper.AddComboBoxItem(ref cbList, item);
                if (i == 0 || item == sSelect) n = i;
                i++;
            }
            // Setting the index raises SelectionChanged. Unless iSelectAble is 0, the section
            // handler then looks the section up again and calls XShowACUObject.
            cbList.SelectedIndex = n;
        }

        /// <summary>
        /// Same rebuild-or-skip logic as PathEachSection2CB, applied to the subsections of the
        /// given section. Its items feed cbPathEachSubSection_SelectedIndexChanged.
        /// </summary>
        public void PathEachSubSection2CB(ComboBox cbList, XACAcuPathEachSection apSection, string sSelect)
        {
            if (cbList.Items != null && cbList.SelectedItem != null)
            {
                ComboBoxItem cbi = cbList.SelectedItem as ComboBoxItem;
                if (cbi != null)
                    if (sSelect == cbi.Content.ToString()) return;
            }

            cbList.Items.Clear();
            int i = 0; int n = 0;
            foreach (var iter in apSection.aAcuPathEachSubSection)
            {
                string item = iter.IDX.ToString() + ": " + iter.PathEachSubSectionName;
                WHelper.AddComboBoxItem(ref cbList, item);
                if (i == 0 || item == sSelect) n = i;
                i++;
            }
            cbList.SelectedIndex = n;
        }

        /// <summary>
        /// Fills the entry combo with all four kinds of the subsection, in the order Jin, Low, Dif,
        /// Jix, skipping any null list. Each item is prefixed with its kind number so the entry
        /// handler can tell the kinds apart.
        /// </summary>
        public void PathEachPath2CB(ComboBox cbList, XACAcuPathEachSubSection ap, string sSelect)
        {
            if (cbList.Items != null && cbList.SelectedItem != null)
            {
                ComboBoxItem cbi = cbList.SelectedItem as ComboBoxItem;
                if (cbi != null)
                {
                    // Only names are compared here. With sSelect "7: Foo", st[1] is " Foo". With
                    // the item "1: 7: Foo", st2[2] is also " Foo", so the rebuild is skipped even
                    // when the IDX or kind differs. A name that contains a colon is compared only
                    // up to that colon.
                    string[] st = sSelect.Split(new Char[] { ':' });
                    string[] st2 = cbi.Content.ToString().Split(new Char[] { ':' });
                    if (st[1] == st2[2]) return;
                }
            }

            // The kind prefixes 0 to 3 added below are the ones parsed back in
            // cbPathEachJix_SelectedIndexChanged.
            cbList.Items.Clear();
            if (ap.aAcuPathEachJin != null)
            {
                foreach (var iter in ap.aAcuPathEachJin)
                {
                    string item = "0: " + iter.IDX.ToString() + ": " + iter.JinName;
                    WHelper.AddComboBoxItem(ref cbList, item);
                }
            }
            if (ap.aAcuPathEachLow != null)
            {
                foreach (var iter in ap.aAcuPathEachLow)
                {
                    string item = "1: " + iter.IDX.ToString() + ": " + iter.LowName;
                    WHelper.AddComboBoxItem(ref cbList, item);
                }
            }
            if (ap.aAcuPathEachDif != null)
            {
                foreach (var iter in ap.aAcuPathEachDif)
                {
                    string item = "2: " + iter.IDX.ToString() + ": " + iter.DifName;
                    WHelper.AddComboBoxItem(ref cbList, item);
                }
            }
            if (ap.aAcuPathEachJix != null)
            {
                foreach (var iter in ap.aAcuPathEachJix)
                {
                    string item = "3: " + iter.IDX.ToString() + ": " + iter.JixName;
                    WHelper.AddComboBoxItem(ref cbList, item);
                }
            }
            // sSelect has the form "IDX: Name" without a kind prefix; how it is matched against
            // the prefixed items is left to WHelper.ComboBoxSetSelect2.
            WHelper.ComboBoxSetSelect2(ref cbList, sSelect);
        }

        /// <summary>
        /// Copies the current Jin into the shared detail panes. When the current Jin is null, it
        /// returns and leaves the previous entry's text, buttons and media in place. Each of the
        /// three buttons is enabled only when the field its click handler shows is non-empty.
        /// </summary>
        public void DisplayPathEachJinData()
        {
            if (aParent.aAcupunctureDataMgr.aPathEachJin == null) return;
            //btnSymptomExplain -- 症狀解釋/參考原文 PathEachJin.JinExplain2
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachJin.JinExplain2)) btnSymptomExplain.IsEnabled = false;
            else btnSymptomExplain.IsEnabled = true;
            //btnSymptonNote -- 症狀註譯 PathEachJin.JinFootNote2
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachJin.JinFootNote2)) btnSymptonNote.IsEnabled = false;
            else btnSymptonNote.IsEnabled = true;
            //btnCirculateExplain -- 流注解釋 PathEachJin.JinExplain
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachJin.JinExplain)) btnCirculateExplain.IsEnabled = false;
            else btnCirculateExplain.IsEnabled = true;
            //Content
            tbJixName.Text = aParent.aAcupunctureDataMgr.aPathEachJin.JinName; //名稱
            tbJixCirculate.Text = aParent.aAcupunctureDataMgr.aPathEachJin.JinCirculate; //流注
            tbJixBasePoint.Text = aParent.aAcupunctureDataMgr.aPathEachJin.JinBasePoint;
            tbJixJoinPoint.Text = aParent.aAcupunctureDataMgr.aPathEachJin.JinJoinPoint; //交會穴
            tbJixFootNote.Text = aParent.aAcupunctureDataMgr.aPathEachJin.JinFootNote; //說明
            tbJixExplain.Text = aParent.aAcupunctureDataMgr.aPathEachJin.JinExplain; //流注解釋
            tbJixSymptom.Text = aParent.aAcupunctureDataMgr.aPathEachJin.JinSymptom;
            tbJixFootNote2.Text = aParent.aAcupunctureDataMgr.aPathEachJin.JinFootNote2;
            tbJixExplain2.Text = aParent.aAcupunctureDataMgr.aPathEachJin.JinExplain2;
            tbJixNote.Text = aParent.aAcupunctureDataMgr.aPathEachJin.JinNote;
            //Picture
            string picFile = PictureHelper.GetPictureFiles(JixPicture, GlobalVarX.PictureDir,
                aParent.aAcupunctureDataMgr.aPathEachJin.JinPictureFile, RS_ChineseMDS.RS_AcuPathEachJin, aParent.aAcupunctureDataMgr.aPathEachJin.JinName);
            // The file name chosen by GetPictureFiles is loaded, using the same picture directory,
            // into the picture control's player. The video control is then set from the entry's
            // own video field.
            PictureHelper.SetPlayerSource(JixPicture.aPictureCtrl, GlobalVarX.PictureDir, picFile);
            VideoHelper.SetVideoCtrlData(amXPlayV, aParent.aAcupunctureDataMgr.aPathEachJin.JinVideoFile, RS_ChineseMDS.RS_AcuPathEachJin, aParent.aAcupunctureDataMgr.aPathEachJin.JinName);
        }

        /// <summary>
        /// Low counterpart of DisplayPathEachJinData. It writes into the same text boxes and
        /// controls, so whichever Display method runs last decides what is shown.
        /// </summary>
        public void DisplayPathEachLowData()
        {
            if (aParent.aAcupunctureDataMgr.aPathEachLow == null) return;
            //btnSymptomExplain -- 症狀解釋/參考原文 PathEachLow.LowExplain2
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachLow.LowExplain2)) btnSymptomExplain.IsEnabled = false;
            else btnSymptomExplain.IsEnabled = true;
            //btnSymptonNote -- 症狀註譯 PathEachLow.LowFootNote2
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachLow.LowFootNote2)) btnSymptonNote.IsEnabled = false;
            else btnSymptonNote.IsEnabled = true;
            //btnCirculateExplain -- 流注解釋 PathEachLow.LowExplain
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachLow.LowExplain)) btnCirculateExplain.IsEnabled = false;
            else btnCirculateExplain.IsEnabled = true;
            //Content
            tbJixName.Text = aParent.aAcupunctureDataMgr.aPathEachLow.LowName; //名稱
            tbJixCirculate.Text = aParent.aAcupunctureDataMgr.aPathEachLow.LowCirculate; //流注
            tbJixBasePoint.Text = aParent.aAcupunctureDataMgr.aPathEachLow.LowBasePoint;
            tbJixJoinPoint.Text = aParent.aAcupunctureDataMgr.aPathEachLow.LowJoinPoint; //交會穴
            tbJixFootNote.Text = aParent.aAcupunctureDataMgr.aPathEachLow.LowFootNote; //說明
            tbJixExplain.Text = aParent.aAcupunctureDataMgr.aPathEachLow.LowExplain; //流注解釋
            tbJixSymptom.Text = aParent.aAcupunctureDataMgr.aPathEachLow.LowSymptom;
            tbJixFootNote2.Text = aParent.aAcupunctureDataMgr.aPathEachLow.LowFootNote2;
            tbJixExplain2.Text = aParent.aAcupunctureDataMgr.aPathEachLow.LowExplain2;
            tbJixNote.Text = aParent.aAcupunctureDataMgr.aPathEachLow.LowNote;
            //Picture
            string picFile = PictureHelper.GetPictureFiles(JixPicture, GlobalVarX.PictureDir,
                aParent.aAcupunctureDataMgr.aPathEachLow.LowPictureFile, RS_ChineseMDS.RS_AcuPathEachLow, aParent.aAcupunctureDataMgr.aPathEachLow.LowName);
            PictureHelper.SetPlayerSource(JixPicture.aPictureCtrl, GlobalVarX.PictureDir, picFile);
            VideoHelper.SetVideoCtrlData(amXPlayV, aParent.aAcupunctureDataMgr.aPathEachLow.LowVideoFile, RS_ChineseMDS.RS_AcuPathEachLow, aParent.aAcupunctureDataMgr.aPathEachLow.LowName);
        }

        /// <summary>
        /// Dif counterpart of DisplayPathEachJinData, with the same button rules and the same null
        /// early return.
        /// </summary>
        public void DisplayPathEachDifData()
        {
            if (aParent.aAcupunctureDataMgr.aPathEachDif == null) return;
            //btnSymptomExplain -- 症狀解釋/參考原文 PathEachDif.DifExplain2
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachDif.DifExplain2)) btnSymptomExplain.IsEnabled = false;
            else btnSymptomExplain.IsEnabled = true;
            //btnSymptonNote -- 症狀註譯 PathEachDif.DifFootNote2
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachDif.DifFootNote2)) btnSymptonNote.IsEnabled = false;
            else btnSymptonNote.IsEnabled = true;
            //btnCirculateExplain -- 流注解釋 PathEachDif.DifExplain
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachDif.DifExplain)) btnCirculateExplain.IsEnabled = false;
            else btnCirculateExplain.IsEnabled = true;
            //Content
            tbJixName.Text = aParent.aAcupunctureDataMgr.aPathEachDif.DifName; //名稱
            tbJixCirculate.Text = aParent.aAcupunctureDataMgr.aPathEachDif.DifCirculate; //流注
            tbJixBasePoint.Text = aParent.aAcupunctureDataMgr.aPathEachDif.DifBasePoint;
            tbJixJoinPoint.Text = aParent.aAcupunctureDataMgr.aPathEachDif.DifJoinPoint; //交會穴
            tbJixFootNote.Text = aParent.aAcupunctureDataMgr.aPathEachDif.DifFootNote; //說明
            tbJixExplain.Text = aParent.aAcupunctureDataMgr.aPathEachDif.DifExplain; //流注解釋
            tbJixSymptom.Text = aParent.aAcupunctureDataMgr.aPathEachDif.DifSymptom;
            tbJixFootNote2.Text = aParent.aAcupunctureDataMgr.aPathEachDif.DifFootNote2;
            tbJixExplain2.Text = aParent.aAcupunctureDataMgr.aPathEachDif.DifExplain2;
            tbJixNote.Text = aParent.aAcupunctureDataMgr.aPathEachDif.DifNote;
            //Picture
            string picFile = PictureHelper.GetPictureFiles(JixPicture, GlobalVarX.PictureDir, 
                aParent.aAcupunctureDataMgr.aPathEachDif.DifPictureFile, RS_ChineseMDS.RS_AcuPathEachDif, aParent.aAcupunctureDataMgr.aPathEachDif.DifName);
            PictureHelper.SetPlayerSource(JixPicture.aPictureCtrl, GlobalVarX.PictureDir, picFile);
            VideoHelper.SetVideoCtrlData(amXPlayV, aParent.aAcupunctureDataMgr.aPathEachDif.DifVideoFile, RS_ChineseMDS.RS_AcuPathEachDif, aParent.aAcupunctureDataMgr.aPathEachDif.DifName);
        }

        /// <summary>
        /// Jix counterpart of DisplayPathEachJinData. Unlike the other three, it passes the name
        /// through XStr.RemoveDBTag for the name box only. The picture and video lookups below
        /// still receive the raw JixName.
        /// </summary>
        public void DisplayPathEachJixData()
        {
            if (aParent.aAcupunctureDataMgr.aPathEachJix == null) return;
            //btnSymptomExplain -- 症狀解釋/參考原文 PathEachJix.JixExplain2
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachJix.JixExplain2)) btnSymptomExplain.IsEnabled = false;
            else btnSymptomExplain.IsEnabled = true;
            //btnSymptonNote -- 症狀註譯 PathEachJix.JixFootNote2
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachJix.JixFootNote2)) btnSymptonNote.IsEnabled = false;
            else btnSymptonNote.IsEnabled = true;
            //btnCirculateExplain -- 流注解釋 PathEachJix.JixExplain
            if (string.IsNullOrEmpty(aParent.aAcupunctureDataMgr.aPathEachJix.JixExplain)) btnCirculateExplain.IsEnabled = false;
            else btnCirculateExplain.IsEnabled = true;
            //Content
            tbJixName.Text = XStr.RemoveDBTag(aParent.aAcupunctureDataMgr.aPathEachJix.JixName); //名稱
            tbJixCirculate.Text = aParent.aAcupunctureDataMgr.aPathEachJix.JixCirculate; //流注
            tbJixBasePoint.Text = aParent.aAcupunctureDataMgr.aPathEachJix.JixBasePoint;
            tbJixJoinPoint.Text = aParent.aAcupunctureDataMgr.aPathEachJix.JixJoinPoint; //交會穴
            tbJixFootNote.Text = aParent.aAcupunctureDataMgr.aPathEachJix.JixFootNote; //說明
            tbJixExplain.Text = aParent.aAcupunctureDataMgr.aPathEachJix.JixExplain; //流注解釋
            tbJixSymptom.Text = aParent.aAcupunctureDataMgr.aPathEachJix.JixSymptom;
            tbJixFootNote2.Text = aParent.aAcupunctureDataMgr.aPathEachJix.JixFootNote2;
            tbJixExplain2.Text = aParent.aAcupunctureDataMgr.aPathEachJix.JixExplain2;
            tbJixNote.Text = aParent.aAcupunctureDataMgr.aPathEachJix.JixNote;
            //Picture
            string picFile = PictureHelper.GetPictureFiles(JixPicture, GlobalVarX.PictureDir, 
                aParent.aAcupunctureDataMgr.aPathEachJix.JixPictureFile, RS_ChineseMDS.RS_AcuPathEachJix, aParent.aAcupunctureDataMgr.aPathEachJix.JixName);
            PictureHelper.SetPlayerSource(JixPicture.aPictureCtrl, GlobalVarX.PictureDir, picFile);
            VideoHelper.SetVideoCtrlData(amXPlayV, aParent.aAcupunctureDataMgr.aPathEachJix.JixVideoFile, RS_ChineseMDS.RS_AcuPathEachJix, aParent.aAcupunctureDataMgr.aPathEachJix.JixName);
        }
    }
}
