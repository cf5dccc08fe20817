/*
 * Builds a WPF tree from the acupuncture data held by a client-side manager. The tree has eight
 * chapter families, each nested several levels deep. Every node's header is its IDX and name, and
 * every node's Tag holds the data object itself; selection, clicks and search all pass that Tag on
 * to the AcupunctureData control. When the page loads, it gives that control four callbacks into
 * this page, the track combobox and its own manager, and then fetches and builds the tree. Through
 * those callbacks the control can select nodes, clear the selection, refill a combobox with the
 * root chapters, or append children under an existing subsection node, which is found by reference
 * on Tag. Entries in the track combobox hold two integers separated by a colon, and choosing one
 * asks the control to show that pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Com.Torvilio.Acupuncture_WCF;

namespace ChineseMDS
{
    public partial class AcupunctureTree_Page : UserControl
    {
        /// <summary>
        /// Client-side data manager owned by this page. FetchAcupuncture calls its Init, and then
        /// each chapter builder reads one of its chapter lists. The Loaded handler hands the same
        /// instance to the AcupunctureData control, so the page and that control share one manager.
        /// FindTreeViewItemByObject matches Tags by reference, so an object passed back through
        /// Add2Tree is found only if it is the very instance placed in a node's Tag.
        /// </summary>
        public AcupunctureDataMgr aAcupunctureDataMgr = new AcupunctureDataMgr();

        public int iShowMode = 1;
        public int iPoint = 0;
        public int iSubject = 0;
        public int iCureTypeSection = 0;

        //<summary> 
        //  Constructor:
        //</summary> 
        public AcupunctureTree_Page()
        {
            // Logging runs first, so the start of construction is recorded even if
            // InitializeComponent throws afterwards.
            WHelper.XSupport_LogInfo("AcupunctureTree_Page", "Starting");
            InitializeComponent();
            // ShowStaticTextStr writes into btnFetch and label32, which exist only once
            // InitializeComponent has built the XAML, so this call must stay after it.
            ShowStaticTextStr();
        }

        //<summary> 
        //  Page_Loaded:
        //</summary>   
        private void AcupunctureTree_Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Each delegate wraps a method of this page so the AcupunctureData control can reach
            // back into the tree. ParentShow hands an object to GlobalVarX.tp.SetSelectInTreeView.
            // ClearTreeSelection drops the selection. Add2Tree appends children under a subsection
            // node. AddAllChapterInTree2CBList refills a combobox from the root nodes.
            AcupunctureData_Ctrl.ParentDisplayHandler eShow = new AcupunctureData_Ctrl.ParentDisplayHandler(ParentShow);
            AcupunctureData_Ctrl.ParentClearMasterSelectionHandler eClearSelect = new AcupunctureData_Ctrl.ParentClearMasterSelectionHandler(ClearTreeSelection);
            AcupunctureData_Ctrl.ParentAdd2MasterCtrlHandler eAdd2Tree = new AcupunctureData_Ctrl.ParentAdd2MasterCtrlHandler(Add2Tree);
            AcupunctureData_Ctrl.ParentAddChapters2CBHandler eAddChapters2CB = new AcupunctureData_Ctrl.ParentAddChapters2CBHandler(AddAllChapterInTree2CBList);

            // Init receives the four callbacks and cbTrack, the same combobox this page reads in
            // cbTrack_SelectionChanged and clears in btnLocalClear_Click, so both controls work on
            // one combobox instance.
            AcupunctureData.Init(eShow, cbTrack, eClearSelect, eAdd2Tree, eAddChapters2CB);
            AcupunctureData.SetupPanelList();
            // The manager and the parent name are assigned before FetchAcupuncture runs. By the
            // time the fetch asks the data control for its default panel, the control already
            // holds this page's manager.
            AcupunctureData.aAcupunctureDataMgr = aAcupunctureDataMgr;    // Client side manager
            // sParent receives the full runtime type name with its namespace, here
            // ChineseMDS.AcupunctureTree_Page, not just the class name.
            AcupunctureData.sParent = this.GetType().ToString();

            // The tree is first built when the page loads; btnFetch_Click repeats the same
            // clear-and-rebuild on demand.
            FetchAcupuncture();      // Fetch from Acupuncture System
        }
        public void ParentShow(Object o)
        {
            // Callback used by the data control. It does no searching itself: it hands the object
            // and this page's tree to the shared GlobalVarX.tp helper.
            GlobalVarX.tp.SetSelectInTreeView(tvAcupuncture, o);
        }
        //<summary> 
        //  Add2Tree
        //</summary>   
        public void Add2Tree(Object o)
        {
            // Dispatch tests for a substring of the runtime type's full name, so the namespace
            // prefix does not matter. Each handled type is a subsection, and the matching builder
            // appends that subsection's children under its existing node. An object whose type
            // name contains none of the seven names is ignored without error.
            String strT = o.GetType().ToString();
            // None of the seven tested names occurs inside another, so the order of these tests
            // does not change the branch taken. A path subsection goes to
            // XACAcuPathEachJix_ShowInTreeView, which adds all four of its child lists, not only
            // the Jix entries.
            if (strT.IndexOf("XACAcuPointEachSubSection") >= 0)
                XACAcuPointEachPoint_ShowInTreeView((XACAcuPointEachSubSection)o);
            else if (strT.IndexOf("XACAcu12PathSubSection") >= 0)
                XACAcu12PathPart_ShowInTreeView((XACAcu12PathSubSection)o);
            else if (strT.IndexOf("XACAcuCaseStudySubSection") >= 0)
                XACAcuCaseStudyCase_ShowInTreeView((XACAcuCaseStudySubSection)o);
            else if (strT.IndexOf("XACAcuCureEachSubSection") >= 0)
                XACAcuCureEachPart_ShowInTreeView((XACAcuCureEachSubSection)o);
            else if (strT.IndexOf("XACAcuCureTypeSubSection") >= 0)
                XACAcuCureTypePart_ShowInTreeView((XACAcuCureTypeSubSection)o);
            else if (strT.IndexOf("XACAcuPathEachSubSection") >= 0)
                XACAcuPathEachJix_ShowInTreeView((XACAcuPathEachSubSection)o);
            else if (strT.IndexOf("XACAcuPunchSubSection") >= 0)
                XACAcuPunchPart_ShowInTreeView((XACAcuPunchSubSection)o);
        }

        //<summary> 
        //  ClearTreeSelection:
        //</summary>   
        public void ClearTreeSelection()
        {
            // The null test covers both an empty tree and no selection. The cast holds because
            // every item is a TreeViewItem created in code and added directly, so SelectedItem is
            // the item itself and not a bound data object.
            if (tvAcupuncture.SelectedItem != null)
            {
                TreeViewItem mnI = (TreeViewItem)tvAcupuncture.SelectedItem;
                // Clearing IsSelected on the item removes the tree's selection. The data control
                // reaches this method through its clear-selection callback.
                mnI.IsSelected = false;
            }
        }

        //<summary> 
        //  FetchAcupuncture:
        //</summary>   
        public void FetchAcupuncture()
        {
            // Clearing first keeps a refetch from stacking a second copy of every chapter under
            // the first one, and it leaves the tree with no selection.
            tvAcupuncture.Items.Clear();
            // Init must run before MakeTree, because every chapter builder reads one of the
            // manager's chapter lists.
            aAcupunctureDataMgr.Init();

            MakeTree();
            // The default panel name has the same form that tvAcupuncture_AfterSelect derives from
            // a type name, with the namespace and the leading X removed. Here it names the
            // overview chapter.
            AcupunctureData.SetDataPanel("ACAcuOverViewChapter");  // Default
        }
        /*  XACAcuOverViewChapter-----------------aAcuOverViewSection[]--------------------aAcuOverViewSubSection[]-----------------aAcuOverViewPart[]
         *  XACAcuPathEachChapter-----------------aAcuPathEachSection[]-------------------aAcuPathEachSubSection[]------------------aAcuPathEachDif[]-------------aAcuPathEachJin[]-------------aAcuPathEachJix[]-------------aAcuPathEachLow[] 
         *  XACAcuPointEachChapter----------------aAcuPointEachSection[]------------------aAcuPointEachSubSection[]-----------------aAcuPointEachPoint[]
         *  XACAcuPunchChapter--------------------aAcuPunchSection[]---------------------aAcuPunchSubSection[]--------------------aAcuPunchPart[]------------aAcuPunchSubPart[]---------aAcuPunchPoint[]
         *  XACAcuCureTypeChapter-----------------aAcuCureTypeSection[]-------------------aAcuCureTypeSubSection[]-----------------aAcuCureTypePart[]--------aAcuCureTypeSubPart[]------aAcuCureTypeKey[] 
         *  XACAcuCureEachChapter-----------------aAcuCureEachSection[]-------------------aAcuCureEachSubSection[]-----------------aAcuCureEachPart[]
         *  XACAcu12PathChapter-------------------aAcu12PathSection[]---------------------aAcu12PathSubSection[]------------------aAcu12PathPart[]----------aAcu12PathSubPart[]-------aAcu12PathKey[] 
         *  XACAcuCaseStudyChapter----------------aAcuCaseStudySection[]-----------------aAcuCaseStudySubSection[]--------------aAcuCaseStudyCase[] 
          */
        
        public void MakeTree()
        {
            // The call order sets the order of the root nodes: overview, path, point, punch, cure
            // type, cure each, 12 path, then case study chapters. AddAllChapterInTree2CBList
            // copies the roots in this order, so reordering these calls also reorders that
            // combobox.
            XACAcuOverViewChapter_ShowInTreeView(tvAcupuncture);
            XACAcuPathEachChapter_ShowInTreeView(tvAcupuncture);
            XACAcuPointEachChapter_ShowInTreeView(tvAcupuncture);
            XACAcuPunchChapter_ShowInTreeView(tvAcupuncture);
            XACAcuCureTypeChapter_ShowInTreeView(tvAcupuncture);
            XACAcuCureEachChapter_ShowInTreeView(tvAcupuncture);
            XACAcu12PathChapter_ShowInTreeView(tvAcupuncture);
            XACAcuCaseStudyChapter_ShowInTreeView(tvAcupuncture);
        }
        //*********************************************** ACAcuOverViewChapter_ShowInTreeView ****************************************************/
        public void XACAcuOverViewChapter_ShowInTreeView(TreeView tvAcupuncture)
        {
            // Each chapter becomes one root. Its header joins IDX and name with " : ", so IDX 3
            // and name N give "3 : N". Tag keeps the chapter object, which the MouseEnter handler,
            // the selection handlers and FindTreeViewItemByObject all read back. The parameter
            // hides the page field of the same name; MakeTree passes that same control.
            foreach (XACAcuOverViewChapter ap in aAcupunctureDataMgr.aOverViewChapterList)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Header = ap.IDX.ToString() + " : " + ap.OverViewChapterName;
                mn.Tag = ap;

                // MouseEnter is attached to every node built by these fetch-time builders at every
                // level. Hovering any such node runs tvAcupuncture_MouseEnter with that node as
                // the sender.
                mn.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                // The root joins the tree before its children exist; the child builder then fills
                // the root in place through the node reference it receives.
                tvAcupuncture.Items.Add(mn);                 // Add Parent Root
                MakeXACAcuOverViewChapterTreeChild(mn, ap);    // Make Child
            }
        }
        private void MakeXACAcuOverViewChapterTreeChild(TreeViewItem pn, XACAcuOverViewChapter ap)
        {
            // A null chapter, or a chapter whose section array is null, leaves the root as a
            // childless node instead of failing.
            if (ap == null || ap.aAcuOverViewSection == null) return;

            foreach (XACAcuOverViewSection aOverViewSection in ap.aAcuOverViewSection)
            {
                TreeViewItem mnA = new TreeViewItem();
                mnA.Header = aOverViewSection.IDX.ToString() + " : " + aOverViewSection.OverViewSectionName;
                mnA.Tag = aOverViewSection;
                mnA.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                pn.Items.Add(mnA);

                // A null subsection array skips only this section's children. The section node
                // itself stays in the tree, and later sections are still built.
                if (aOverViewSection.aAcuOverViewSubSection == null) continue;
                foreach (XACAcuOverViewSubSection aSubRegion in aOverViewSection.aAcuOverViewSubSection)
                {
                    TreeViewItem mna = new TreeViewItem();
                    mna.Header = aSubRegion.IDX.ToString() + " : " + aSubRegion.OverViewSubSectionName;
                    mna.Tag = aSubRegion;
                    mna.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                    mnA.Items.Add(mna);

                    // The same rule one level down: a null part array leaves this subsection as a
                    // leaf, and the loop moves on to its next sibling.
                    if (aSubRegion.aAcuOverViewPart == null) continue;
                    foreach (XACAcuOverViewPart aPlace in aSubRegion.aAcuOverViewPart)
                    {
                        TreeViewItem mnb = new TreeViewItem();
                        mnb.Header = aPlace.IDX.ToString() + " : " + aPlace.OverViewPartName;
                        mnb.Tag = aPlace;
                        mnb.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                        mna.Items.Add(mnb);
                    }
                }
            }
        }

        //*********************************************** ACAcuPathEachChapter_ShowInTreeView ****************************************************/
        public void XACAcuPathEachChapter_ShowInTreeView(TreeView tvAcupuncture)
        {
            // Path chapters follow the same root pattern as the overview chapters, reading the
            // manager's path chapter list.
            foreach (XACAcuPathEachChapter ap in aAcupunctureDataMgr.aPathEachChapterList)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Header = ap.IDX.ToString() + " : " + ap.PathEachChapterName;
                mn.Tag = ap;

                mn.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                tvAcupuncture.Items.Add(mn);                 // Add Parent Root
                MakeXACAcuPathEachChapterTreeChild(mn, ap);    // Make Child
            }
        }
        private void MakeXACAcuPathEachChapterTreeChild(TreeViewItem pn, XACAcuPathEachChapter ap)
        {
            // The guard and the per-level skips work as in the overview builder: a null array ends
            // only its own branch.
            if (ap == null || ap.aAcuPathEachSection == null) return;

            foreach (XACAcuPathEachSection aPathEachSection in ap.aAcuPathEachSection)
            {
                TreeViewItem mnA = new TreeViewItem();
                mnA.Header = aPathEachSection.IDX.ToString() + " : " + aPathEachSection.PathEachSectionName;
                mnA.Tag = aPathEachSection;
                mnA.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                pn.Items.Add(mnA);

                if (aPathEachSection.aAcuPathEachSubSection == null) continue;
                foreach (XACAcuPathEachSubSection aSubRegion in aPathEachSection.aAcuPathEachSubSection)
                {
                    TreeViewItem mna = new TreeViewItem();
                    mna.Header = aSubRegion.IDX.ToString() + " : " + aSubRegion.PathEachSubSectionName;
                    mna.Tag = aSubRegion;
                    mna.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                    mnA.Items.Add(mna);

                    // Below a path subsection, four optional lists become siblings under one node,
                    // in the order Dif, Jin, Jix, Low. A null list is skipped. Only the type of
                    // each child's Tag shows which list it came from; the header has the same IDX
                    // and name form for all four.
                    if (aSubRegion.aAcuPathEachDif != null)
                    {
                        foreach (XACAcuPathEachDif aPlace in aSubRegion.aAcuPathEachDif)
                        {
                            TreeViewItem mnb = new TreeViewItem();
                            mnb.Header = aPlace.IDX.ToString() + " : " + aPlace.DifName;
                            mnb.Tag = aPlace;
                            mnb.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                            mna.Items.Add(mnb);
                        }
                    }
                    // Jin entries are added after all Dif entries, so with two Dif and one Jin the
                    // Jin node is the subsection's third child.
                    if (aSubRegion.aAcuPathEachJin != null)
                    {
                        foreach (XACAcuPathEachJin aPlace in aSubRegion.aAcuPathEachJin)
                        {
                            TreeViewItem mnb = new TreeViewItem();
                            mnb.Header = aPlace.IDX.ToString() + " : " + aPlace.JinName;
                            mnb.Tag = aPlace;
                            mnb.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                            mna.Items.Add(mnb);
                        }
                    }
                    // Jix entries follow every Dif and Jin entry under the same subsection node.
                    if (aSubRegion.aAcuPathEachJix != null)
                    {
                        foreach (XACAcuPathEachJix aPlace in aSubRegion.aAcuPathEachJix)
                        {
                            TreeViewItem mnb = new TreeViewItem();
                            mnb.Header = aPlace.IDX.ToString() + " : " + aPlace.JixName;
                            mnb.Tag = aPlace;
                            mnb.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                            mna.Items.Add(mnb);
                        }
                    }
                    // Low entries come last of the four lists.
                    if (aSubRegion.aAcuPathEachLow != null)
                    {
                        foreach (XACAcuPathEachLow aPlace in aSubRegion.aAcuPathEachLow)
                        {
                            TreeViewItem mnb = new TreeViewItem();
                            mnb.Header = aPlace.IDX.ToString() + " : " + aPlace.LowName;
                            mnb.Tag = aPlace;
                            mnb.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                            mna.Items.Add(mnb);
                        }
                    }
                }
            }
        }


        //*********************************************** ACAcuPointEachChapter_ShowInTreeView ****************************************************/
        public void XACAcuPointEachChapter_ShowInTreeView(TreeView tvAcupuncture)
        {
            // Point chapters nest three levels below the root: section, subsection, then point.
            foreach (XACAcuPointEachChapter ap in aAcupunctureDataMgr.aPointEachChapterList)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Header = ap.IDX.ToString() + " : " + ap.PointEachChapterName;
                mn.Tag = ap;

                mn.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                tvAcupuncture.Items.Add(mn);                 // Add Parent Root
                MakeXACAcuPointEachChapterTreeChild(mn, ap);    // Make Child
            }
        }
        private void MakeXACAcuPointEachChapterTreeChild(TreeViewItem pn, XACAcuPointEachChapter ap)
        {
            // A null chapter or section array again leaves the root without children.
            if (ap == null || ap.aAcuPointEachSection == null) return;

            foreach (XACAcuPointEachSection aPointEachSection in ap.aAcuPointEachSection)
            {
                TreeViewItem mnA = new TreeViewItem();
                mnA.Header = aPointEachSection.IDX.ToString() + " : " + aPointEachSection.PointEachSectionName;
                mnA.Tag = aPointEachSection;
                mnA.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                pn.Items.Add(mnA);

                if (aPointEachSection.aAcuPointEachSubSection == null) continue;
                foreach (XACAcuPointEachSubSection aSubRegion in aPointEachSection.aAcuPointEachSubSection)
                {
                    TreeViewItem mna = new TreeViewItem();
                    mna.Header = aSubRegion.IDX.ToString() + " : " + aSubRegion.PointEachSubSectionName;
                    mna.Tag = aSubRegion;
                    mna.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                    mnA.Items.Add(mna);

                    // Point headers use PEPName. The MouseEnter text and the nodes added later by
                    // XACAcuPointEachPoint_ShowInTreeView use the same field.
                    if (aSubRegion.aAcuPointEachPoint == null) continue;
                    foreach (XACAcuPointEachPoint aPlace in aSubRegion.aAcuPointEachPoint)
                    {
                        TreeViewItem mnb = new TreeViewItem();
                        mnb.Header = aPlace.IDX.ToString() + " : " + aPlace.PEPName;
                        mnb.Tag = aPlace;
                        mnb.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                        mna.Items.Add(mnb);
                    }
                }
            }
        }

        //*********************************************** ACAcuPunch ShowInTreeView ****************************************************/
        public void XACAcuPunchChapter_ShowInTreeView(TreeView tvAcupuncture)
        {
            // Punch chapters nest five levels below the root: section, subsection, part, subpart,
            // then point.
            foreach (XACAcuPunchChapter ap in aAcupunctureDataMgr.aPunchChapterList)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Header = ap.IDX.ToString() + " : " + ap.PunchChapterName;
                mn.Tag = ap;

                mn.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                tvAcupuncture.Items.Add(mn);                 // Add Parent Root
                MakeXACAcuPunchChapterTreeChild(mn, ap);    // Make Child
            }
        }
        private void MakeXACAcuPunchChapterTreeChild(TreeViewItem pn, XACAcuPunchChapter ap)
        {
            // A null chapter or section array leaves the punch root without children.
            if (ap == null || ap.aAcuPunchSection == null) return;

            foreach (XACAcuPunchSection aSection in ap.aAcuPunchSection)
            {
                TreeViewItem mnA = new TreeViewItem();
                mnA.Header = aSection.IDX.ToString() + " : " + aSection.PunchSectionName;
                mnA.Tag = aSection;
                mnA.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                pn.Items.Add(mnA);

                if (aSection.aAcuPunchSubSection == null) continue;
                foreach (XACAcuPunchSubSection aSubSection in aSection.aAcuPunchSubSection)
                {
                    TreeViewItem mna = new TreeViewItem();
                    mna.Header = aSubSection.IDX.ToString() + " : " + aSubSection.PunchSubSectionName;
                    mna.Tag = aSubSection;
                    mna.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                    mnA.Items.Add(mna);

                    if (aSubSection.aAcuPunchPart == null) continue;
                    foreach (XACAcuPunchPart aPart in aSubSection.aAcuPunchPart)
                    {
                        TreeViewItem mnb = new TreeViewItem();
                        mnb.Header = aPart.IDX.ToString() + " : " + aPart.PunchPartName;
                        mnb.Tag = aPart;
                        mnb.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                        mna.Items.Add(mnb);

                        // Each level checks its own array and continues on null, so a part without
                        // subparts still appears, and so does a subpart without points.
                        if (aPart.aAcuPunchSubPart == null) continue;
                        foreach (XACAcuPunchSubPart aSubPart in aPart.aAcuPunchSubPart)
                        {
                            TreeViewItem mnc = new TreeViewItem();
                            mnc.Header = aSubPart.IDX.ToString() + " : " + aSubPart.PunchSubPartName;
                            mnc.Tag = aSubPart;
                            mnc.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                            mnb.Items.Add(mnc);

                            if (aSubPart.aAcuPunchPoint == null) continue;
                            foreach (XACAcuPunchPoint aPoint in aSubPart.aAcuPunchPoint)
                            {
                                TreeViewItem mnd = new TreeViewItem();
                                // Point headers at this depth use PPName and keep the " : "
                                // separator used throughout the fetch-time build.
                                mnd.Header = aPoint.IDX.ToString() + " : " + aPoint.PPName;
                                mnd.Tag = aPoint;
                                mnd.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                                mnc.Items.Add(mnd);
                            }
                        }
                    }
                }
            }
        }

        //*********************************************** ACAcuCureType ShowInTreeView ****************************************************/
        public void XACAcuCureTypeChapter_ShowInTreeView(TreeView tvAcupuncture)
        {
            // Cure type chapters nest five levels like the punch chapters, ending in key nodes
            // below the subparts.
            foreach (XACAcuCureTypeChapter ap in aAcupunctureDataMgr.aCureTypeChapterList)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Header = ap.IDX.ToString() + " : " + ap.CureTypeChapterName;
                mn.Tag = ap;

                mn.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                tvAcupuncture.Items.Add(mn);                 // Add Parent Root
                MakeXACAcuCureTypeChapterTreeChild(mn, ap);    // Make Child
            }
        }
        private void MakeXACAcuCureTypeChapterTreeChild(TreeViewItem pn, XACAcuCureTypeChapter ap)
        {
            // A null chapter or section array leaves the cure type root without children.
            if (ap == null || ap.aAcuCureTypeSection == null) return;

            foreach (XACAcuCureTypeSection aSection in ap.aAcuCureTypeSection)
            {
                TreeViewItem mnA = new TreeViewItem();
                mnA.Header = aSection.IDX.ToString() + " : " + aSection.CureTypeSectionName;
                mnA.Tag = aSection;
                mnA.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                pn.Items.Add(mnA);

                if (aSection.aAcuCureTypeSubSection == null) continue;
                foreach (XACAcuCureTypeSubSection aSubSection in aSection.aAcuCureTypeSubSection)
                {
                    TreeViewItem mna = new TreeViewItem();
                    mna.Header = aSubSection.IDX.ToString() + " : " + aSubSection.CureTypeSubSectionName;
                    mna.Tag = aSubSection;
                    mna.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                    mnA.Items.Add(mna);

                    if (aSubSection.aAcuCureTypePart == null) continue;
                    foreach (XACAcuCureTypePart aPart in aSubSection.aAcuCureTypePart)
                    {
                        TreeViewItem mnb = new TreeViewItem();
                        mnb.Header = aPart.IDX.ToString() + " : " + aPart.CureTypePartName;
                        mnb.Tag = aPart;
                        mnb.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                        mna.Items.Add(mnb);

                        if (aPart.aAcuCureTypeSubPart == null) continue;
                        foreach (XACAcuCureTypeSubPart aSubPart in aPart.aAcuCureTypeSubPart)
                        {
                            TreeViewItem mnc = new TreeViewItem();
                            mnc.Header = aSubPart.IDX.ToString() + " : " + aSubPart.CureTypeSubPartName;
                            mnc.Tag = aSubPart;
                            mnc.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                            mnb.Items.Add(mnc);

                            if (aSubPart.aAcuCureTypeKey == null) continue;
                            foreach (XACAcuCureTypeKey aKey in aSubPart.aAcuCureTypeKey)
                            {
                                TreeViewItem mnd = new TreeViewItem();
                                // Key headers use CureTypeKeyName.
                                // XACAcuCureTypePart_ShowInTreeView builds the same header text
                                // when the data control later adds parts.
                                mnd.Header = aKey.IDX.ToString() + " : " + aKey.CureTypeKeyName;                                    
                                mnd.Tag = aKey;
                                mnd.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                                mnc.Items.Add(mnd);
                            }
                        }
                    }
                }
            }
        }
        //*********************************************** ACAcuCureEach ShowInTreeView ****************************************************/
        public void XACAcuCureEachChapter_ShowInTreeView(TreeView tvAcupuncture)
        {
            // Cure each chapters stop at parts, three levels below the root.
            foreach (XACAcuCureEachChapter ap in aAcupunctureDataMgr.aCureEachChapterList)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Header = ap.IDX.ToString() + " : " + ap.CureEachChapterName;
                mn.Tag = ap;

                mn.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                tvAcupuncture.Items.Add(mn);                 // Add Parent Root
                MakeXACAcuCureEachChapterTreeChild(mn, ap);    // Make Child
            }
        }
        private void MakeXACAcuCureEachChapterTreeChild(TreeViewItem pn, XACAcuCureEachChapter ap)
        {
            // A null chapter or section array leaves the cure each root without children; null
            // subsection or part arrays end only their own branch.
            if (ap == null || ap.aAcuCureEachSection == null) return;

            foreach (XACAcuCureEachSection aSection in ap.aAcuCureEachSection)
            {
                TreeViewItem mnA = new TreeViewItem();
                mnA.Header = aSection.IDX.ToString() + " : " + aSection.CureEachSectionName;
                mnA.Tag = aSection;
                mnA.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                pn.Items.Add(mnA);

                if (aSection.aAcuCureEachSubSection == null) continue;
                foreach (XACAcuCureEachSubSection aSubSection in aSection.aAcuCureEachSubSection)
                {
                    TreeViewItem mna = new TreeViewItem();
                    mna.Header = aSubSection.IDX.ToString() + " : " + aSubSection.CureEachSubSectionName;
                    mna.Tag = aSubSection;
                    mna.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                    mnA.Items.Add(mna);

                    if (aSubSection.aAcuCureEachPart == null) continue;
                    foreach (XACAcuCureEachPart aPart in aSubSection.aAcuCureEachPart)
                    {
                        TreeViewItem mnb = new TreeViewItem();
                        mnb.Header = aPart.IDX.ToString() + " : " + aPart.CureEachPartName;
                        mnb.Tag = aPart;
                        mnb.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                        mna.Items.Add(mnb);
                    }
                }
            }
        }
        //*********************************************** ACAcu12Path ShowInTreeView ****************************************************/
        public void XACAcu12PathChapter_ShowInTreeView(TreeView tvAcupuncture)
        {
            // Reads aA12PathChapterList from the manager. Nodes nest to keys, five levels below
            // the root, in the same shape as the cure type chapters.
            foreach (XACAcu12PathChapter ap in aAcupunctureDataMgr.aA12PathChapterList)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Header = ap.IDX.ToString() + " : " + ap.A12PathChapterName;
                mn.Tag = ap;

                mn.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                tvAcupuncture.Items.Add(mn);                 // Add Parent Root
                MakeXACAcu12PathChapterTreeChild(mn, ap);    // Make Child
            }
        }
        private void MakeXACAcu12PathChapterTreeChild(TreeViewItem pn, XACAcu12PathChapter ap)
        {
            // A null chapter or section array leaves the 12 path root without children.
            if (ap == null || ap.aAcu12PathSection == null) return;

            foreach (XACAcu12PathSection aSection in ap.aAcu12PathSection)
            {
                TreeViewItem mnA = new TreeViewItem();
                mnA.Header = aSection.IDX.ToString() + " : " + aSection.A12PathSectionName;
                mnA.Tag = aSection;
                mnA.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                pn.Items.Add(mnA);

                if (aSection.aAcu12PathSubSection == null) continue;
                foreach (XACAcu12PathSubSection aSubSection in aSection.aAcu12PathSubSection)
                {
                    TreeViewItem mna = new TreeViewItem();
                    mna.Header = aSubSection.IDX.ToString() + " : " + aSubSection.A12PathSubSectionName;
                    mna.Tag = aSubSection;
                    mna.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                    mnA.Items.Add(mna);

                    if (aSubSection.aAcu12PathPart == null) continue;
                    foreach (XACAcu12PathPart aPart in aSubSection.aAcu12PathPart)
                    {
                        TreeViewItem mnb = new TreeViewItem();
                        mnb.Header = aPart.IDX.ToString() + " : " + aPart.A12PathPartName;
                        mnb.Tag = aPart;
                        mnb.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                        mna.Items.Add(mnb);

                        if (aPart.aAcu12PathSubPart == null) continue;
                        foreach (XACAcu12PathSubPart aSubPart in aPart.aAcu12PathSubPart)
                        {
                            TreeViewItem mnc = new TreeViewItem();
                            mnc.Header = aSubPart.IDX.ToString() + " : " + aSubPart.A12PathSubPartName;
                            mnc.Tag = aSubPart;
                            mnc.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                            mnb.Items.Add(mnc);

                            if (aSubPart.aAcu12PathKey == null) continue;
                            foreach (XACAcu12PathKey aKey in aSubPart.aAcu12PathKey)
                            {
                                TreeViewItem mnd = new TreeViewItem();
                                mnd.Header = aKey.IDX.ToString() + " : " + aKey.A12PathKeyName;
                                mnd.Tag = aKey;
                                mnd.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                                mnc.Items.Add(mnd);
                            }
                        }
                    }
                }
            }
        }
        //*********************************************** ACAcuCaseStudy_ ShowInTreeView ****************************************************/
        public void XACAcuCaseStudyChapter_ShowInTreeView(TreeView tvAcupuncture)
        {
            // Case study chapters stop at case nodes, three levels below the root.
            foreach (XACAcuCaseStudyChapter ap in aAcupunctureDataMgr.aCaseStudyChapterList)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Header = ap.IDX.ToString() + " : " + ap.CaseStudyChapterName;
                mn.Tag = ap;

                mn.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                tvAcupuncture.Items.Add(mn);                 // Add Parent Root
                MakeXACAcuCaseStudyChapterTreeChild(mn, ap);    // Make Child
            }
        }
        private void MakeXACAcuCaseStudyChapterTreeChild(TreeViewItem pn, XACAcuCaseStudyChapter ap)
        {
            // A null chapter or section array leaves the case study root without children.
            if (ap == null || ap.aAcuCaseStudySection == null) return;

            foreach (XACAcuCaseStudySection aSection in ap.aAcuCaseStudySection)
            {
                TreeViewItem mnA = new TreeViewItem();
                mnA.Header = aSection.IDX.ToString() + " : " + aSection.CaseStudySectionName;
                mnA.Tag = aSection;
                mnA.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);
                pn.Items.Add(mnA);

                if (aSection.aAcuCaseStudySubSection == null) continue;
                foreach (XACAcuCaseStudySubSection aSubSection in aSection.aAcuCaseStudySubSection)
                {
                    TreeViewItem mna = new TreeViewItem();
                    mna.Header = aSubSection.IDX.ToString() + " : " + aSubSection.CaseStudySubSectionName;
                    mna.Tag = aSubSection;
                    mna.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                    mnA.Items.Add(mna);

                    if (aSubSection.aAcuCaseStudyCase == null) continue;
                    foreach (XACAcuCaseStudyCase aCase in aSubSection.aAcuCaseStudyCase)
                    {
                        TreeViewItem mnb = new TreeViewItem();
                        // Case nodes built here show CaseStudyCaseDescription. The MouseEnter text
                        // and the nodes added by XACAcuCaseStudyCase_ShowInTreeView use
                        // CaseStudyCasePatient, so a case's label depends on which path created
                        // its node.
                        mnb.Header = aCase.IDX.ToString() + " : " + aCase.CaseStudyCaseDescription;
                        mnb.Tag = aCase;
                        mnb.MouseEnter += new System.Windows.Input.MouseEventHandler(tvAcupuncture_MouseEnter);

                        mna.Items.Add(mnb);
                    }
                }
            }
        }
        /***********************************************************************************************************/
        private void tvAcupuncture_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The sender is the node whose handler fired. Every node that registers this handler
            // had its Tag set to a data object just before, so Tag is not null here.
            TreeViewItem mn = (TreeViewItem)sender;
            // The type is matched by a substring of the full type name, tested in a fixed order.
            // None of the tested names occurs inside another, so for these types the order does
            // not change which branch is taken.
            String strT = mn.Tag.GetType().ToString();
            String sToolTip;
            // Each branch casts Tag to the matched type and builds "IDX: name" with no space
            // before the colon, unlike the node headers. A punch part with IDX 4 named P gives "4:
            // P".
            if (strT.IndexOf("XACAcuOverViewChapter") >= 0)
            {
                XACAcuOverViewChapter o = (XACAcuOverViewChapter)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.OverViewChapterName;
            }
            else if (strT.IndexOf("XACAcuOverViewSection") >= 0)
            {
                XACAcuOverViewSection o = (XACAcuOverViewSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.OverViewSectionName;
            }
            else if (strT.IndexOf("XACAcuOverViewSubSection") >= 0)
            {
                XACAcuOverViewSubSection o = (XACAcuOverViewSubSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.OverViewSubSectionName;
            }
            else if (strT.IndexOf("XACAcuOverViewPart") >= 0)
            {
                XACAcuOverViewPart o = (XACAcuOverViewPart)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.OverViewPartName;
            }
            else if (strT.IndexOf("XACAcuPathEachChapter") >= 0)
            {
                XACAcuPathEachChapter o = (XACAcuPathEachChapter)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PathEachChapterName;
            }
            else if (strT.IndexOf("XACAcuPathEachSection") >= 0)
            {
                XACAcuPathEachSection o = (XACAcuPathEachSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PathEachSectionName;
            }
            else if (strT.IndexOf("XACAcuPathEachSubSection") >= 0)
            {
                XACAcuPathEachSubSection o = (XACAcuPathEachSubSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PathEachSubSectionName;
            }
            else if (strT.IndexOf("XACAcuPathEachJin") >= 0)
            {
                // Jin, Low, Dif and Jix each have their own branch, because all four can sit as
                // siblings under a single path subsection.
                XACAcuPathEachJin o = (XACAcuPathEachJin)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.JinName;
            }
            else if (strT.IndexOf("XACAcuPathEachLow") >= 0)
            {
                XACAcuPathEachLow o = (XACAcuPathEachLow)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.LowName;
            }
            else if (strT.IndexOf("XACAcuPathEachDif") >= 0)
            {
                XACAcuPathEachDif o = (XACAcuPathEachDif)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.DifName;
            }
            else if (strT.IndexOf("XACAcuPathEachJix") >= 0)
            {
                XACAcuPathEachJix o = (XACAcuPathEachJix)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.JixName;
            }
            else if (strT.IndexOf("XACAcuPointEachChapter") >= 0)
            {
                XACAcuPointEachChapter o = (XACAcuPointEachChapter)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PointEachChapterName;
            }
            else if (strT.IndexOf("XACAcuPointEachSection") >= 0)
            {
                XACAcuPointEachSection o = (XACAcuPointEachSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PointEachSectionName;
            }
            else if (strT.IndexOf("XACAcuPointEachSubSection") >= 0)
            {
                XACAcuPointEachSubSection o = (XACAcuPointEachSubSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PointEachSubSectionName;
            }
            else if (strT.IndexOf("XACAcuPointEachPoint") >= 0)
            {
                XACAcuPointEachPoint o = (XACAcuPointEachPoint)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PEPName;
            }

            else if (strT.IndexOf("XACAcuPunchChapter") >= 0)
            {
                // The punch branches cover all six levels of the punch family, from chapter down
                // to point, with points reading PPName.
                XACAcuPunchChapter o = (XACAcuPunchChapter)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PunchChapterName;
            }
            else if (strT.IndexOf("XACAcuPunchSection") >= 0)
            {
                XACAcuPunchSection o = (XACAcuPunchSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PunchSectionName;
            }
            else if (strT.IndexOf("XACAcuPunchSubSection") >= 0)
            {
                XACAcuPunchSubSection o = (XACAcuPunchSubSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PunchSubSectionName;
            }
            else if (strT.IndexOf("XACAcuPunchPart") >= 0)
            {
                XACAcuPunchPart o = (XACAcuPunchPart)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PunchPartName;
            }
            else if (strT.IndexOf("XACAcuPunchSubPart") >= 0)
            {
                XACAcuPunchSubPart o = (XACAcuPunchSubPart)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PunchSubPartName;
            }
            else if (strT.IndexOf("XACAcuPunchPoint") >= 0)
            {
                XACAcuPunchPoint o = (XACAcuPunchPoint)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.PPName;
            }
            else if (strT.IndexOf("XACAcuCureTypeChapter") >= 0)
            {
                // The cure type branches run from chapter down to key, reading CureTypeKeyName at
                // the deepest level.
                XACAcuCureTypeChapter o = (XACAcuCureTypeChapter)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CureTypeChapterName;
            }
            else if (strT.IndexOf("XACAcuCureTypeSection") >= 0)
            {
                XACAcuCureTypeSection o = (XACAcuCureTypeSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CureTypeSectionName;
            }
            else if (strT.IndexOf("XACAcuCureTypeSubSection") >= 0)
            {
                XACAcuCureTypeSubSection o = (XACAcuCureTypeSubSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CureTypeSubSectionName;
            }
            else if (strT.IndexOf("XACAcuCureTypePart") >= 0)
            {
                XACAcuCureTypePart o = (XACAcuCureTypePart)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CureTypePartName;
            }
            else if (strT.IndexOf("XACAcuCureTypeSubPart") >= 0)
            {
                XACAcuCureTypeSubPart o = (XACAcuCureTypeSubPart)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CureTypeSubPartName;
            }
            else if (strT.IndexOf("XACAcuCureTypeKey") >= 0)
            {
                XACAcuCureTypeKey o = (XACAcuCureTypeKey)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CureTypeKeyName;
            }
            else if (strT.IndexOf("XACAcuCureEachChapter") >= 0)
            {
                XACAcuCureEachChapter o = (XACAcuCureEachChapter)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CureEachChapterName;
            }
            else if (strT.IndexOf("XACAcuCureEachSection") >= 0)
            {
                XACAcuCureEachSection o = (XACAcuCureEachSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CureEachSectionName;
            }
            else if (strT.IndexOf("XACAcuCureEachSubSection") >= 0)
            {
                XACAcuCureEachSubSection o = (XACAcuCureEachSubSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CureEachSubSectionName;
            }
            else if (strT.IndexOf("XACAcuCureEachPart") >= 0)
            {
                XACAcuCureEachPart o = (XACAcuCureEachPart)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CureEachPartName;
            }
            else if (strT.IndexOf("XACAcu12PathChapter") >= 0)
            {
                // The 12 path branches run from chapter down to key, mirroring the cure type
                // family.
                XACAcu12PathChapter o = (XACAcu12PathChapter)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.A12PathChapterName;
            }
            else if (strT.IndexOf("XACAcu12PathSection") >= 0)
            {
                XACAcu12PathSection o = (XACAcu12PathSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.A12PathSectionName;
            }
            else if (strT.IndexOf("XACAcu12PathSubSection") >= 0)
            {
                XACAcu12PathSubSection o = (XACAcu12PathSubSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.A12PathSubSectionName;
            }
            else if (strT.IndexOf("XACAcu12PathPart") >= 0)
            {
                XACAcu12PathPart o = (XACAcu12PathPart)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.A12PathPartName;
            }
            else if (strT.IndexOf("XACAcu12PathSubPart") >= 0)
            {
                XACAcu12PathSubPart o = (XACAcu12PathSubPart)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.A12PathSubPartName;
            }
            else if (strT.IndexOf("XACAcu12PathKey") >= 0)
            {
                XACAcu12PathKey o = (XACAcu12PathKey)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.A12PathKeyName;
            }
            else if (strT.IndexOf("XACAcuCaseStudyChapter") >= 0)
            {
                XACAcuCaseStudyChapter o = (XACAcuCaseStudyChapter)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CaseStudyChapterName;
            }
            else if (strT.IndexOf("XACAcuCaseStudySection") >= 0)
            {
                XACAcuCaseStudySection o = (XACAcuCaseStudySection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CaseStudySectionName;
            }
            else if (strT.IndexOf("XACAcuCaseStudySubSection") >= 0)
            {
                XACAcuCaseStudySubSection o = (XACAcuCaseStudySubSection)mn.Tag;
                sToolTip = o.IDX.ToString() + ": " + o.CaseStudySubSectionName;
            }
            else if (strT.IndexOf("XACAcuCaseStudyCase") >= 0)
            {
                XACAcuCaseStudyCase o = (XACAcuCaseStudyCase)mn.Tag;
                // For case nodes the text uses CaseStudyCasePatient, matching the nodes added
                // later and not the description shown in nodes built at fetch time.
                sToolTip = o.IDX.ToString() + ": " + o.CaseStudyCasePatient;
            }
        }
        //<summary> 
        // Find
        //</summary>   
        private void btnFind_Click(object sender, RoutedEventArgs e)
        {
            // The Find button and the Return key in tbSearch both end in the same Find method.
            Find();
        }

        //<summary> 
        // FindTreeViewItemByObject
        //</summary>   
        public TreeViewItem FindTreeViewItemByObject(Object pobj)
        {
            // Depth-first search over the tree's own Items collections, which here hold the
            // TreeViewItems themselves, so collapsed branches are searched as well. Tag == pobj
            // compares references because both sides are typed Object; an equal-valued copy of a
            // data object does not match. The first match in document order is returned, or null
            // when nothing matches.
            TreeViewItem mnp = null;         // Found TreeView Item
            foreach (TreeViewItem mn in tvAcupuncture.Items)
            {
                // A root is checked before its descendants, so a root holding pobj is returned
                // ahead of any deeper node.
                if (mn.Tag == pobj) return mn;
                if (mn.Items != null && mn.Items.Count > 0)
                {
                    // The assignment inside the test keeps the recursive result, so a hit deep in
                    // one branch returns at once without visiting the later roots.
                    if ((mnp = FindTreeViewItemInChildByObject(mn, pobj)) != null) return mnp;
                }
            }
            return null;
        }
        private TreeViewItem FindTreeViewItemInChildByObject(TreeViewItem pp, Object pobj)
        {
            // Recursive step over one node's children with the same reference test. The recursion
            // goes as deep as the tree and stops at the first match.
            if (pp == null) return null;
            TreeViewItem mnp = null;
            foreach (TreeViewItem mn in pp.Items)
            {
                if (mn.Tag == pobj) return mn;
                if (mn.Items != null && mn.Items.Count > 0)
                {
                    if ((mnp = FindTreeViewItemInChildByObject(mn, pobj)) != null) return mnp;
                }
            }
            return null;
        }
        //<summary> 
        // btnFetch_Click -> Fetch Data From Database and create a new tree
        //</summary>   
        private void btnFetch_Click(object sender, RoutedEventArgs e)
        {
            // A refetch clears and rebuilds every node and resets the data control to the overview
            // panel. TreeViewItems from before the refetch are discarded.
            FetchAcupuncture();
        }

        //<summary> 
        // btnCollapse_Click -> Collapse Tree
        //</summary>   
        private void btnCollapse_Click(object sender, RoutedEventArgs e)
        {
            // Collapse and expand both go through WHelper.TVExpandAll, with false and true
            // respectively.
            WHelper.TVExpandAll(tvAcupuncture, false);
        }

        //<summary> 
        // btnExpand_Click -> Expanding Tree
        //</summary>   
        private void btnExpand_Click(object sender, RoutedEventArgs e)
        {
            WHelper.TVExpandAll(tvAcupuncture, true);
        }

        //<summary> 
        // tvAcupuncture_AfterSelect -> Perform when user choose something
        //</summary>   
        private void tvAcupuncture_AfterSelect(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            // SelectedItem is null when the change removed the selection, for example after
            // ClearTreeSelection or after FetchAcupuncture cleared the tree.
            if (tvAcupuncture.SelectedItem == null) return;
            TreeViewItem mn = (TreeViewItem)tvAcupuncture.SelectedItem;
            // Tag is read without a null check. Every node built in this page is given a data
            // object as its Tag.
            String strT = mn.Tag.GetType().ToString();
            // Strips the namespace and the leading X so the data control gets a bare type name.
            // For example, "Com.Torvilio.Acupuncture_WCF.XACAcuPunchPart" becomes "ACAcuPunchPart".
            // If there is no ".X", the full name passes through unchanged.
            int i = strT.IndexOf(".X");
            if (i >= 0)
            {
                i += 2;
                strT = strT.Substring(i);
            }

            // The data object is passed as both the first and the third argument, with the
            // stripped type name between them.
            AcupunctureData.ShowAcupunctureObjectUI(mn.Tag, strT, mn.Tag);
        }


        //<summary> 
        //  ShowStaticTextStr
        //</summary>   
        private void ShowStaticTextStr()
        {
            // Button and label text come from the resource strings, and a colon is appended to the
            // track label.
            btnFetch.Content = RS_ChineseMDS.RS_Fetch;
            label32.Text = RS_ChineseMDS.RS_Track + ":";
        }


        //<summary> 
        //  btnLocalClear_Click
        //</summary>   
        private void btnLocalClear_Click(object sender, RoutedEventArgs e)
        {
            // Clears the track combobox that the data control also received in Init, so both see
            // the emptied list.
            WHelper.ClearCombBox(cbTrack);    // Clear Track
        }


        //<summary> 
        //  cbTrack_SelectionChanged
        //</summary>   
        private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // While GlobalVarX.tp.iSelectAble is zero, combobox selection changes do nothing here,
            // including those made by btnLoalNext_Click and btnLocalBack_Click.
            if (GlobalVarX.tp.iSelectAble == 0) return;
            // Clearing the combobox or setting SelectedIndex to -1 raises this handler with no
            // selected item, which ends it here.
            if (cbTrack.SelectedItem == null) return;

            ComboBoxItem cbh = (ComboBoxItem)cbTrack.SelectedItem;
            // Each entry's content must be two integers separated by ':'. For example, "3:12"
            // gives i0 = 3 and i1 = 12. Spaces around each part are trimmed, and any parts after
            // the second are ignored. Content without a colon makes str[1] throw
            // IndexOutOfRangeException, and non-numeric parts make Int32.Parse throw
            // FormatException.
            String[] str = cbh.Content.ToString().Split(':');
            int i0 = Int32.Parse(str[0].Trim());
            int i1 = Int32.Parse(str[1].Trim());
                        
            // iAddTrack on the shared GlobalVarX.tp object is set to zero before the data control
            // is asked to show the pair.
            GlobalVarX.tp.iAddTrack = 0;            
            AcupunctureData.ShowAcupunctureData(i0, i1);
        }


        //<summary> 
        //  btnLoalNext_Click
        //</summary>   
        private void btnLoalNext_Click(object sender, RoutedEventArgs e)
        {
            // Changing SelectedIndex raises cbTrack_SelectionChanged, which does the display. At
            // the last entry nothing changes. With an empty list, Count - 1 is -1 and
            // SelectedIndex is -1, so the test also returns.
            if (cbTrack.SelectedIndex >= cbTrack.Items.Count - 1) return;
            cbTrack.SelectedIndex++;
        }


        //<summary> 
        //  btnLocalBack_Click
        //</summary>   
        private void btnLocalBack_Click(object sender, RoutedEventArgs e)
        {
            // At the first entry, or with nothing selected (index -1), the index stays where it
            // is.
            if (cbTrack.SelectedIndex <= 0) return;
            cbTrack.SelectedIndex--;
        }

        //<summary> 
        //  AddAllChapterInTree2CBList: Add chapters in TreeView into CB. 
        //  Called by UserControl AcupunctureData_Ctrl. 
        //</summary>   
        private void AddAllChapterInTree2CBList(ref System.Windows.Controls.ComboBox cbList, String sSelect)
        {
            // Refills cbList with one entry per root node, in MakeTree's order; deeper nodes never
            // appear. iSelect ends as the index of the root whose header equals sSelect exactly:
            // with roots "1 : A" and "2 : B" and sSelect "2 : B", it is 1. If several roots match,
            // the last one wins. With no match, SelectedIndex becomes -1 and nothing is selected.
            cbList.Items.Clear();
            int i = 0;
            int iSelect = -1;
            foreach (TreeViewItem mn in tvAcupuncture.Items)
            {
                if(mn.Header.ToString() == sSelect) iSelect = i;
                WHelper.AddComboBoxItem(ref cbList, mn.Header.ToString());                
                i++;
            }
            cbList.SelectedIndex = iSelect;
        }


        //<summary> 
        //  Additional show for each child
        //<summary> 
        public void XACAcuPathEachJix_ShowInTreeView(XACAcuPathEachSubSection aSubSection)
        {
            // Finds the subsection's existing node by reference. If that subsection object was
            // never placed in the tree, the call does nothing. New nodes are appended after any
            // children the node already has, and unlike fetch-time nodes they get no MouseEnter
            // handler.
            TreeViewItem mnp = FindTreeViewItemByObject(aSubSection);
            if (mnp == null) return;
            // Each of the four lists is optional, and a null list adds no children. The order of
            // the added children (Jin, Low, Dif, Jix) differs from the order used when the tree is
            // first built.
            if (aSubSection.aAcuPathEachJin != null)
            foreach(XACAcuPathEachJin aJin in aSubSection.aAcuPathEachJin)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Tag = aJin;
                mn.Header = aJin.IDX.ToString() + " : " + aJin.JinName;
                mnp.Items.Add(mn);
            }
            if (aSubSection.aAcuPathEachLow != null)
            foreach (XACAcuPathEachLow aLow in aSubSection.aAcuPathEachLow)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Tag = aLow;
                mn.Header = aLow.IDX.ToString() + " : " + aLow.LowName;
                mnp.Items.Add(mn);
            }
            if (aSubSection.aAcuPathEachDif != null)
            foreach (XACAcuPathEachDif aDif in aSubSection.aAcuPathEachDif)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Tag = aDif;
                mn.Header = aDif.IDX.ToString() + " : " + aDif.DifName;
                mnp.Items.Add(mn);
            }
            if (aSubSection.aAcuPathEachJix != null)
            foreach (XACAcuPathEachJix aJix in aSubSection.aAcuPathEachJix)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Tag = aJix;
                mn.Header = aJix.IDX.ToString() + " : " + aJix.JixName;
                mnp.Items.Add(mn);
            }
        }
        public void XACAcuPointEachPoint_ShowInTreeView(XACAcuPointEachSubSection aSubSection)
        {
            // The subsection's point list must be set: it is iterated without a null check, and a
            // null list makes the foreach throw NullReferenceException. Each new point node uses
            // PEPName and the " : " separator.
            TreeViewItem mnp = FindTreeViewItemByObject(aSubSection);
            if (mnp == null) return;
            foreach (XACAcuPointEachPoint aPEPoint in aSubSection.aAcuPointEachPoint)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Tag = aPEPoint;
                mn.Header = aPEPoint.IDX.ToString() + " : " + aPEPoint.PEPName;
                mnp.Items.Add(mn);
            }
        }

        public void XACAcuPunchPart_ShowInTreeView(XACAcuPunchSubSection aSubSection)
        {
            // Builds each part's whole subtree of subparts and their points before attaching the
            // part to the subsection node, so every part arrives fully formed. The part list must
            // be non-null; subpart and point lists are optional.
            TreeViewItem mnp = FindTreeViewItemByObject(aSubSection);
            if (mnp == null) return;
            foreach (XACAcuPunchPart aPPart in aSubSection.aAcuPunchPart)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Tag = aPPart;
                // These headers use "IDX: name" with no space before the colon, while punch nodes
                // built at fetch time use "IDX : name", so header text differs between the two
                // ways a punch node is created.
                mn.Header = aPPart.IDX.ToString() + ": " + aPPart.PunchPartName;

                if (aPPart.aAcuPunchSubPart != null)
                {
                    foreach (var aSP in aPPart.aAcuPunchSubPart)
                    {
                        var tSP = new TreeViewItem();
                        tSP.Tag = aSP;
                        tSP.Header = aSP.IDX.ToString() + ": " + aSP.PunchSubPartName;

                        if (aSP.aAcuPunchPoint != null)
                        {
                            foreach (var aP in aSP.aAcuPunchPoint)
                            {
                                var tP = new TreeViewItem();
                                tP.Tag = aP;
                                tP.Header = aP.IDX.ToString() + ": " + aP.PPName;
                                tSP.Items.Add(tP);
                            }
                        }

                        mn.Items.Add(tSP);
                    }
                }
                mnp.Items.Add(mn);
            }
        }


        public void XACAcuCureTypePart_ShowInTreeView(XACAcuCureTypeSubSection aSubSection)
        {
            // Same bottom-up build for cure type parts: subparts and keys are filled in before the
            // part joins the subsection node. The part list must be non-null; subpart and key
            // lists may be null.
            TreeViewItem mnp = FindTreeViewItemByObject(aSubSection);
            if (mnp == null) return;
            foreach (var aPart in aSubSection.aAcuCureTypePart)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Tag = aPart;
                mn.Header = aPart.IDX.ToString() + " : " + aPart.CureTypePartName;

                if (aPart.aAcuCureTypeSubPart != null)
                {
                    foreach (var aSP in aPart.aAcuCureTypeSubPart)
                    {
                        var tSP = new TreeViewItem();
                        tSP.Tag = aSP;
                        tSP.Header = aSP.IDX.ToString() + " : " + aSP.CureTypeSubPartName;

                        if (aSP.aAcuCureTypeKey != null)
                        {
                            foreach (var aKey in aSP.aAcuCureTypeKey)
                            {
                                var tKey = new TreeViewItem();
                                tKey.Tag = aKey;
                                tKey.Header = aKey.IDX.ToString() + " : " + aKey.CureTypeKeyName;
                                tSP.Items.Add(tKey);
                            }
                        }

                        mn.Items.Add(tSP);
                    }
                }
                mnp.Items.Add(mn);
            }
        }

        public void XACAcuCureEachPart_ShowInTreeView(XACAcuCureEachSubSection aSubSection)
        {
            // Cure each parts are a flat list with no deeper levels, appended one per part; the
            // list must be non-null.
            TreeViewItem mnp = FindTreeViewItemByObject(aSubSection);
            if (mnp == null) return;
            foreach (var aPart in aSubSection.aAcuCureEachPart)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Tag = aPart;
                mn.Header = aPart.IDX.ToString() + " : " + aPart.CureEachPartName;
                mnp.Items.Add(mn);
            }
        }

        public void XACAcu12PathPart_ShowInTreeView(XACAcu12PathSubSection aSubSection)
        {
            // Same bottom-up build for 12 path parts, with subparts and keys optional and the part
            // list required.
            TreeViewItem mnp = FindTreeViewItemByObject(aSubSection);
            if (mnp == null) return;
            foreach (var aPart in aSubSection.aAcu12PathPart)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Tag = aPart;
                mn.Header = aPart.IDX.ToString() + " : " + aPart.A12PathPartName;

                if (aPart.aAcu12PathSubPart != null)
                {
                    foreach (var aSP in aPart.aAcu12PathSubPart)
                    {
                        var tSP = new TreeViewItem();
                        tSP.Tag = aSP;
                        tSP.Header = aSP.IDX.ToString() + " : " + aSP.A12PathSubPartName;

                        if (aSP.aAcu12PathKey != null)
                        {
                            foreach (var aKey in aSP.aAcu12PathKey)
                            {
                                var tKey = new TreeViewItem();
                                tKey.Tag = aKey;
                                tKey.Header = aKey.IDX.ToString() + " : " + aKey.A12PathKeyName;
                                tSP.Items.Add(tKey);
                            }
                        }

                        mn.Items.Add(tSP);
                    }
                }
                mnp.Items.Add(mn);
            }
        }

        public void XACAcuCaseStudyCase_ShowInTreeView(XACAcuCaseStudySubSection aSubSection)
        {
            // Case nodes added here show CaseStudyCasePatient; the case list must be non-null.
            TreeViewItem mnp = FindTreeViewItemByObject(aSubSection);
            if (mnp == null) return;
            foreach (var aCase in aSubSection.aAcuCaseStudyCase)
            {
                TreeViewItem mn = new TreeViewItem();
                mn.Tag = aCase;
                mn.Header = aCase.IDX.ToString() + " : " + aCase.CaseStudyCasePatient;
                mnp.Items.Add(mn);
            }
        }


        private void tvAcupuncture_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Reads whichever node is selected when the left button is released and passes its Tag
            // to XShowACUObject. With no selection, nothing happens.
            if (tvAcupuncture.SelectedItem == null) return;
            TreeViewItem mn = (TreeViewItem)tvAcupuncture.SelectedItem;
            AcupunctureData.XShowACUObject(mn.Tag);
        }

        private void tbSearch_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // Only the Return key starts a search; any other key just edits tbSearch.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                Find();
            }
        }

        public void Find()
        {
            // Expanding every node first opens the ancestors of whatever node is found, so
            // BringIntoView at the end can reach it.
            WHelper.TVExpandAll(tvAcupuncture, true);  // Force All Open
            // WHelper.FindInTree does the matching on tbSearch.Text. A null result is reported in
            // a message box and leaves the current selection as it was.
            TreeViewItem mn = WHelper.FindInTree(tvAcupuncture, tbSearch.Text);
            if (mn == null)
            {
                MessageBox.Show("End of List!  Cannot find: " + tbSearch.Text);
                return;
            }
            // The previous item is deselected before the found one is selected. The found node's
            // Tag then goes to XShowACUObject, the same call a mouse click makes.
            if (tvAcupuncture.SelectedItem != null) (tvAcupuncture.SelectedItem as TreeViewItem).IsSelected = false;
            mn.IsSelected = true;
            AcupunctureData.XShowACUObject(mn.Tag);
            // Scrolling comes last, after the node has been selected and its object shown.
            mn.BringIntoView();
        }



    }
}
