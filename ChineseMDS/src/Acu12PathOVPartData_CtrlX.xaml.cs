/*
 * Drives the parent control's part panel: section and subsection combo boxes, a part list and the
 * part content text. Selection handlers read the leading IDX from an item's "IDX: ..." text.
 * Section and subsection picks go back to the parent through XShowACUObject, while a part pick
 * only fills the local content box. The Show methods do not fill this panel. They pass the data
 * manager's current subsection, part, subpart or key IDX to the parent's Acu12PathOVSectionData,
 * and they can also add the item to the parent's track.
 */
using Com.Torvilio.Acupuncture_WCF;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ChineseMDS
{
    public partial class Acu12PathOVPartData_CtrlX : UserControl
    {
        public AcupunctureData_Ctrl aParent;
        public Acu12PathOVPartData_CtrlX()
        {
            WHelper.XSupport_LogInfo("Acu12PathOVPartData_CtrlX", "Starting");
            InitializeComponent();
            ShowStaticTextStr();
            SetActionTextAction();
        }

        public void Init()
        {
            WHelper.XSupport_LogInfo("Acu12PathOVPartData_CtrlX", "Starting (Init)");
            SetActionTextAction();
        }

        public void SetActionTextAction()
        {
            // Sets the shared mouse-up action on the part content text. It is called from the
            // constructor and again from Init.
            tbA12PathOVPartPartContent.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }

        private void Acu12PathOVPartData_CtrlX_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void ShowStaticTextStr()
        {
            labelSection.Text = RS_ChineseMDS.RS_Section + ":";
            labelChapter.Text = RS_ChineseMDS.RS_Chapter + ":";
            labelContent.Text = RS_ChineseMDS.RS_Content + ":";
            labelPart.Text = RS_ChineseMDS.RS_SubPart + ":";
            labelSubSection.Text = RS_ChineseMDS.RS_SubSection + ":";
        }

        private void cbA12PathOVPartSubSection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Ignored while global selection is off (iSelectAble 0), the box is empty or nothing
            // is selected. Otherwise the master selection is cleared before the lookup.
            if ((GlobalVarX.tp.iSelectAble == 0) || (cbA12PathOVPartSubSection.Items.Count <= 0) || (cbA12PathOVPartSubSection.SelectedItem == null)) return;
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
            ComboBoxItem cmbItem = (ComboBoxItem)cbA12PathOVPartSubSection.SelectedItem;
            string[] ss = cmbItem.Content.ToString().Split(':');
            // This is the leading field of the "IDX: ..." text; for example, "15: Foo" gives 15.
            // Only values above 0 are looked up.
            int idx = int.Parse(ss[0]);
            if (idx > 0)
            {
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.Find12PathSubSection(idx));
            }
        }

        private void lbA12PathOVPartPart_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            if ((GlobalVarX.tp.iSelectAble == 0) || (lbA12PathOVPartPart.Items.Count <= 0) || (lbA12PathOVPartPart.SelectedItem == null)) return;
            ListBoxItem lbItem = (ListBoxItem)lbA12PathOVPartPart.SelectedItem;
            string[] ss = lbItem.Content.ToString().Split(':');
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
            int idx = int.Parse(ss[0]);
            if (idx > 0)
            {
                // Unlike the combo boxes, a part click stays local: the part's content replaces
                // the content box text and nothing goes to XShowACUObject.
                XACAcu12PathPart t = aParent.aAcupunctureDataMgr.Find12PathPart(idx);
                tbA12PathOVPartPartContent.Text = t.A12PathPartContent;
            }
        }

        private void cbA12PathOVPartSection_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if ((GlobalVarX.tp.iSelectAble == 0) || (cbA12PathOVPartSection.Items.Count <= 0) || (cbA12PathOVPartSection.SelectedItem == null)) return;
            if (aParent.pParentClearMasterSelect != null) aParent.pParentClearMasterSelect();
            ComboBoxItem cmbItem = (ComboBoxItem)cbA12PathOVPartSection.SelectedItem;
            string[] ss = cmbItem.Content.ToString().Split(':');
            int idx = int.Parse(ss[0]);
            if (idx > 0)
            {
                aParent.XShowACUObject(aParent.aAcupunctureDataMgr.Find12PathSection(idx));
            }
        }
        public void A12PathPart2LB(ListBox lb, ObservableCollection<XACAcu12PathPart> aList, int selIDX)
        {
            if (aList == null)
                return;
            // A non-negative result is used both as the list box position and as an index into
            // aList, so aList must follow the list box's item order.
            int iLBidx = WHelper.ExistItemLB(lb, selIDX);
            if (iLBidx >= 0)
            {
                tbA12PathOVPartPartContent.Text = aList[iLBidx].A12PathPartContent;
                lbA12PathOVPartPart.SelectedIndex = iLBidx;
            }
            else
            {
                // Otherwise the list is rebuilt from aList as "IDX: name" items.
                lbA12PathOVPartPart.Items.Clear();
                int icnt = 0;
                iLBidx = -1;
                // A non-positive selIDX defaults the position to the first item. The loop
                // overwrites it with the position of the part whose IDX equals selIDX.
                if (selIDX <= 0)
                    iLBidx = 0;
                foreach (XACAcu12PathPart t in aList)
                {
                    var item = t.IDX.ToString() + ": " + t.A12PathPartName;
                    WHelper.AddListBoxItem(ref lbA12PathOVPartPart, item);
                    if (t.IDX == selIDX) iLBidx = icnt;
                    icnt++;
                }
            }
        }
        public void ShowACAcu12PathPartUI(int iadd)
        {

            // Only the part is null-checked, yet the subsection's IDX is read too, so
            // aA12PathSubSection must also be set.
            if (aParent.aAcupunctureDataMgr.aA12PathPart == null) return;
            GlobalVarX.tp.StatusWait();

            // Passes -1 in the last two positions. For example, subsection 3 and part 8 give (1,
            // 3, 8, -1, -1).
            aParent.Acu12PathOVSectionData.DisplayA12PathSection(1,
                aParent.aAcupunctureDataMgr.aA12PathSubSection.IDX,
                aParent.aAcupunctureDataMgr.aA12PathPart.IDX, -1, -1);
            if (iadd == 1)
            aParent.Add2Track("ACAcu12PathPart", aParent.aAcupunctureDataMgr.aA12PathPart.IDX, aParent.aAcupunctureDataMgr.aA12PathPart.A12PathPartName);
            GlobalVarX.tp.StatusNormal();
        }

        public void ShowACAcu12PathSubPartUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aA12PathSubPart == null)
                return;
            GlobalVarX.tp.StatusWait();
            // The subpart IDX fills both of the last two positions. The subsection and part must
            // also be set.
            aParent.Acu12PathOVSectionData.DisplayA12PathSection(1,
                aParent.aAcupunctureDataMgr.aA12PathSubSection.IDX,
                aParent.aAcupunctureDataMgr.aA12PathPart.IDX,
                aParent.aAcupunctureDataMgr.aA12PathSubPart.IDX,
                aParent.aAcupunctureDataMgr.aA12PathSubPart.IDX);

            if (iadd == 1)
                aParent.Add2Track("ACAcu12PathSubPart", aParent.aAcupunctureDataMgr.aA12PathSubPart.IDX, aParent.aAcupunctureDataMgr.aA12PathSubPart.A12PathSubPartName);
            GlobalVarX.tp.StatusNormal();
        }

        public void ShowACAcu12PathKeyUI(int iadd)
        {
            if (aParent.aAcupunctureDataMgr.aA12PathKey == null)
                return;
            GlobalVarX.tp.StatusWait();

            // All four current objects are read here, but only the key is checked for null.
            aParent.Acu12PathOVSectionData.DisplayA12PathSection(1,
                aParent.aAcupunctureDataMgr.aA12PathSubSection.IDX,
                aParent.aAcupunctureDataMgr.aA12PathPart.IDX,
                aParent.aAcupunctureDataMgr.aA12PathSubPart.IDX,
                aParent.aAcupunctureDataMgr.aA12PathKey.IDX);


            // iadd 1 adds the key to the parent's track. Other values only refresh the display.
            if (iadd == 1)
                aParent.Add2Track("ACAcu12PathKey", aParent.aAcupunctureDataMgr.aA12PathKey.IDX, aParent.aAcupunctureDataMgr.aA12PathKey.A12PathSubPartName);
            GlobalVarX.tp.StatusNormal();
        }
    }
}
