/*
 * Routes a selected acupuncture record to the child view that displays it. A record comes in
 * either as an object, through XShowACUObject, whose runtime type name picks the view, or as a
 * type number and record index from the track combo box, through ShowAcupunctureData, which looks
 * the record up in aAcupunctureDataMgr. Both routes end in ShowAcupunctureObjectUI. That method
 * picks a panel through panelNameList, stores the record in the manager's current-item fields, and
 * calls the matching child data control; the helper methods first default the lower levels to
 * their first child. The type number is a position in panelNameList, so the order in
 * SetupPanelList ties what Add2Track records to what the track later replays. aAcupunctureDataMgr
 * must be assigned before any show call, and panelNameList is filled by the Loaded handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Com.Torvilio.Acupuncture_WCF;
using static ChineseMDS.WHelper;
using EvriVo;

namespace ChineseMDS
{
	///-------------------------------------------------------------------------------------------------
	/// <summary>   Acupuncture data. </summary>
	///-------------------------------------------------------------------------------------------------
	public partial class AcupunctureData_Ctrl : UserControl
	{
		/// <summary>
		/// Passed unchanged to WHelper.Add2Track as the owner name for each track entry this
		/// control adds.
		/// </summary>
		public string sParent;

		/// <summary>
		/// Holds the loaded data and the current item at each level of each hierarchy. It starts
		/// null and has to be assigned by the owner before any show or track call, because the show
		/// paths read and write its fields directly.
		/// </summary>
		public AcupunctureDataMgr aAcupunctureDataMgr = null;
		/// <summary>
		/// Navigation combo box handed in through Init. The selection handler expects each item's
		/// text to begin with a panel-list position and a record index separated by a colon.
		/// </summary>
		public ComboBox cbTrack = null;

		/// <summary>
		/// Maps type names to panels. The position of an entry in this list is the type number
		/// stored in track items and read back by ShowAcupunctureData.
		/// </summary>
		public XPanelList panelNameList = new XPanelList();

		/// <summary>
		/// Reset to 0 at the start of each ShowAcupunctureObjectUI call. It is set to 100, 101, 102
		/// or 103 only when a leaf record is missing and the fallback object is shown through its
		/// subsection view instead.
		/// </summary>
		public int iGMode = 0;
		public int iShowMode = 1;
		public int iPoint = 0;
		public int iSubject = 0;
		public int iCureTypeSection = 0;

		/// <summary>
		/// Callbacks into the owning window. All four are supplied through Init and stay null until
		/// it runs.
		/// </summary>
		public delegate void ParentDisplayHandler(object o);
		public ParentDisplayHandler pParentDisplay = null;

		public delegate void ParentClearMasterSelectionHandler();
		public ParentClearMasterSelectionHandler pParentClearMasterSelect = null;

		public delegate void ParentAdd2MasterCtrlHandler(object o);
		public ParentAdd2MasterCtrlHandler pParentAdd2MasterCtrl = null;

		public delegate void ParentAddChapters2CBHandler(ref ComboBox cb, string sSelect);
		public ParentAddChapters2CBHandler pParentAddChapters2CB = null;

		public GridLength gGridLength0 = new GridLength(0);
		public GridLength gGridLength200 = new GridLength(200);

		/// <summary>
		/// Builds only the XAML tree; the child links, callbacks and panel list are set up later by
		/// Init and the Loaded handler.
		/// </summary>
		public AcupunctureData_Ctrl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Points aParent on each of the fourteen child data controls back at this control. Init
		/// and the Loaded handler both call it, so the links exist whichever of the two runs first.
		/// </summary>
		public void SetupCtrlX()
		{
			AcuCaseStudyData.aParent = this;
			Acu12PathData.aParent = this;
			AcuCureTypeData.aParent = this;
			AcuCureEachData.aParent = this;

			AcuPunchPointData.aParent = this;

			AcuPointEachData.aParent = this;
			AcuPathEachData.aParent = this;

			Acu12PathOVPartData.aParent = this;
			Acu12PathOVSectionData.aParent = this;
			Acu12PathOVChapterData.aParent = this;

			AcuOverViewChapterData.aParent = this;
			AcuOverViewSectionData.aParent = this;
			AcuOverViewSubSectionData.aParent = this;
			AcuOverViewPartData.aParent = this;
		}

		///-------------------------------------------------------------------------------------------------
		/// <summary>   Initialise this object. </summary>
		///
		/// <param name="aHandler">         The handler. </param>
		/// <param name="cbLocalTrack">     The combine local track. </param>
		/// <param name="pClear">           The clear. </param>
		/// <param name="pAdd">             The add. </param>
		/// <param name="pAddCB">           The add cb. </param>
		///-------------------------------------------------------------------------------------------------
		public void Init(ParentDisplayHandler aHandler,
			ComboBox cbLocalTrack, ParentClearMasterSelectionHandler pClear,
			ParentAdd2MasterCtrlHandler pAdd, ParentAddChapters2CBHandler pAddCB)
		{
			// Linking comes first so the children already point back here when SetActionTextAction
			// is called on them below.
			SetupCtrlX();

			WHelper.XSupport_LogInfo("AcupunctureData_Ctrl", "Starting (Init)");

			// Stores the owner's callbacks and the track combo; cbTrack must be set before the
			// Back, Next or selection handlers run, since they dereference it.
			pParentDisplay = aHandler;
			cbTrack = cbLocalTrack;
			pParentClearMasterSelect = pClear;
			pParentAdd2MasterCtrl = pAdd;
			pParentAddChapters2CB = pAddCB;

			SetActionTextAction();

			// Applies the size limit held by GlobalVarX.tp to this control; the Loaded handler
			// applies it again.
			GlobalVarX.tp.LimitUCSize(this);
		}

		///-------------------------------------------------------------------------------------------------
		/// <summary>   Sets an action text action. </summary>
		///-------------------------------------------------------------------------------------------------
		public void SetActionTextAction()
		{
			// Forwards to the same fourteen child controls, in the same order that SetupCtrlX
			// links them.
			AcuCaseStudyData.SetActionTextAction();
			Acu12PathData.SetActionTextAction();
			AcuCureTypeData.SetActionTextAction();
			AcuCureEachData.SetActionTextAction();

			AcuPunchPointData.SetActionTextAction();

			AcuPointEachData.SetActionTextAction();
			AcuPathEachData.SetActionTextAction();

			Acu12PathOVPartData.SetActionTextAction();
			Acu12PathOVSectionData.SetActionTextAction();
			Acu12PathOVChapterData.SetActionTextAction();

			AcuOverViewChapterData.SetActionTextAction();
			AcuOverViewSectionData.SetActionTextAction();
			AcuOverViewSubSectionData.SetActionTextAction();
			AcuOverViewPartData.SetActionTextAction();
		}

		///-------------------------------------------------------------------------------------------------
		/// <summary>   Event handler. Called by AcupunctureData_Ctrl_Loaded for loaded events. </summary>
		///
		/// <param name="sender">   Source of the event. </param>
		/// <param name="e">        Routed event information. </param>
		///-------------------------------------------------------------------------------------------------
		private void AcupunctureData_Ctrl_Loaded(object sender, RoutedEventArgs e)
		{
			WHelper.XSupport_LogInfo("AcupunctureData_Ctrl", "Starting");

			ShowStaticTextStr();
			// Repeats the linking and action setup done in Init, so a control that reaches Loaded
			// without Init still has its child links in place.
			SetupCtrlX();

			SetActionTextAction();
			
			// The panel list is built here. Before this runs the list is empty, so
			// ShowAcupunctureData returns at its range check and SetDataPanel finds no name.
			SetupPanelList();

			GlobalVarX.tp.LimitUCSize(this);
		}

		/// <summary>
		/// Has an empty body, so the call from the Loaded handler changes nothing.
		/// </summary>
		private void ShowStaticTextStr()
		{
		}

		public void SetupPanelList()
		{
			// Resets the list first so that a repeated Loaded event rebuilds the same entries in
			// the same order. ShowAcupunctureData reads XPanelNameList by position, so inserting,
			// removing or reordering any Add line below changes which record type a stored track
			// item opens.
			panelNameList.Reset();

			panelNameList.Add("ACAcuOverViewChapter", panelOverviewChapter);
			panelNameList.Add("ACAcuOverViewSection", panelOverviewSection);
			panelNameList.Add("ACAcuOverViewSubSection", panelOverviewSubSection);
			panelNameList.Add("ACAcuOverViewPart", panelOverviewPart);

			// Several names share one panel: all seven PathEach names show panelPathEachJix, and
			// the PointEach, Punch, CureType, CureEach and CaseStudy groups likewise map each of
			// their names to a single panel.
			panelNameList.Add("ACAcuPathEachChapter", panelPathEachJix);
			panelNameList.Add("ACAcuPathEachSection", panelPathEachJix);
			panelNameList.Add("ACAcuPathEachSubSection", panelPathEachJix);
			panelNameList.Add("ACAcuPathEachJin", panelPathEachJix);
			panelNameList.Add("ACAcuPathEachLow", panelPathEachJix);
			panelNameList.Add("ACAcuPathEachDif", panelPathEachJix);
			panelNameList.Add("ACAcuPathEachJix", panelPathEachJix);

			panelNameList.Add("ACAcuPointEachChapter", panelPointEachPoint);
			panelNameList.Add("ACAcuPointEachSection", panelPointEachPoint);
			panelNameList.Add("ACAcuPointEachSubSection", panelPointEachPoint);
			panelNameList.Add("ACAcuPointEachPoint", panelPointEachPoint);

			panelNameList.Add("ACAcuPunchChapter", panelPunchPoint);
			panelNameList.Add("ACAcuPunchSection", panelPunchPoint);
			panelNameList.Add("ACAcuPunchSubSection", panelPunchPoint);
			panelNameList.Add("ACAcuPunchPart", panelPunchPoint);
			panelNameList.Add("ACAcuPunchSubPart", panelPunchPoint);
			panelNameList.Add("ACAcuPunchPoint", panelPunchPoint);

			panelNameList.Add("ACAcuCureTypeChapter", panelCureTypeChapter);
			panelNameList.Add("ACAcuCureTypeSection", panelCureTypeChapter);
			panelNameList.Add("ACAcuCureTypeSubSection", panelCureTypeChapter);
			panelNameList.Add("ACAcuCureTypePart", panelCureTypeChapter);
			panelNameList.Add("ACAcuCureTypeSubPart", panelCureTypeChapter);
			panelNameList.Add("ACAcuCureTypeKey", panelCureTypeChapter);

			panelNameList.Add("ACAcuCureEachChapter", panelCureEachPart);
			panelNameList.Add("ACAcuCureEachSection", panelCureEachPart);
			panelNameList.Add("ACAcuCureEachSubSection", panelCureEachPart);
			panelNameList.Add("ACAcuCureEachPart", panelCureEachPart);

			panelNameList.Add("ACAcu12PathChapter", panel12PathOVChapter);
			// From here the 12Path names also pass a second panel and the value 1. Section and
			// subsection swap which of panel12PathOVSection and panel12PathPart comes first, while
			// part, subpart and key pair panel12PathPart with panel12PathOVPart.
			panelNameList.Add("ACAcu12PathSection", panel12PathOVSection, panel12PathPart, 1);
			panelNameList.Add("ACAcu12PathSubSection", panel12PathPart, panel12PathOVSection, 1);
			panelNameList.Add("ACAcu12PathPart", panel12PathPart, panel12PathOVPart, 1);
			panelNameList.Add("ACAcu12PathSubPart", panel12PathPart, panel12PathOVPart, 1);
			panelNameList.Add("ACAcu12PathKey", panel12PathPart, panel12PathOVPart, 1);

			panelNameList.Add("ACAcuCaseStudyChapter", panelCaseStudyCase);
			panelNameList.Add("ACAcuCaseStudySection", panelCaseStudyCase);
			panelNameList.Add("ACAcuCaseStudySubSection", panelCaseStudyCase);
			panelNameList.Add("ACAcuCaseStudyCase", panelCaseStudyCase);
		}

		public void SetDataPanel(string sType)
		{
			// A name not registered in SetupPanelList gives a negative Find result and returns at
			// once, leaving the current panels as they are. Otherwise SetVisible runs straight
			// after that lookup.
			if (panelNameList.Find(sType) < 0) return;
			panelNameList.SetVisible();
		}

		///-------------------------------------------------------------------------------------------------
		/// <summary>   Show acupuncture object. </summary>
		///
		/// <param name="sObject">  The object. </param>
		///-------------------------------------------------------------------------------------------------
		public void XShowACUObject(object sObject)
		{
			// Returns without doing anything while GlobalVarX.tp.iSelectAble is 0, or when no
			// object is given.
			if (GlobalVarX.tp.iSelectAble == 0 || sObject == null) return;

			// Takes the last dot-separated piece of the full runtime type name and drops one
			// leading X. For example, a type named Some.Space.XACAcuPunchPoint gives
			// ACAcuPunchPoint, the same form used in panelNameList. Passing null as aXObject means
			// the leaf fallback in ShowAcupunctureObjectUI does not apply on this path.
			string sTypeX = sObject.GetType().ToString();
			string[] sTypeArr = sTypeX.Split('.');
			int iIdx = sTypeArr.Length - 1;
			string sType = sTypeArr[iIdx];
			if (sTypeArr[iIdx].StartsWith("X")) sType = sTypeArr[iIdx].Substring(1);
			ShowAcupunctureObjectUI(null, sType, sObject);
		}

		public void ShowAcupunctureObjectUI(string sType, object sObject)
		{
			// Shortcut with no fallback object, used by the two-argument ShowAcupunctureData.
			ShowAcupunctureObjectUI(null, sType, sObject);
		}

		public void ShowAcupunctureObjectUI(object aXObject, string sType, object sObject)
		{
			// Panel selection happens before any branch and regardless of whether sObject is null.
			SetDataPanel(sType);

			// Cleared on every call so that a fallback mode from an earlier call does not carry
			// over to this one.
			iGMode = 0;

			// Types are matched by substring and the first match wins, so a name containing an
			// earlier tested name would land in that earlier branch; the names in use here each
			// reach their own branch. Each branch makes the record the manager's current item,
			// either by a direct cast or by a Find call on its IDX, and then shows it, passing
			// GlobalVarX.tp.iAddTrack as the track value.
			if (sType.IndexOf("AcuOverViewChapter") >= 0)
			{
				// Overview chapters are assigned directly instead of looked up. A null object
				// leaves the field null, and the display is then skipped.
				aAcupunctureDataMgr.aOverViewChapter = (XACAcuOverViewChapter)sObject;
				if (aAcupunctureDataMgr.aOverViewChapter != null) AcuOverViewChapterData.ShowACAcuOverViewChapterUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("AcuOverViewSection") >= 0)
			{
				// The Find call is expected to set aOverViewSection, which the next check reads.
				// If it leaves the field null, nothing is shown.
				aAcupunctureDataMgr.FindOverViewSection((sObject as XACAcuOverViewSection).IDX);
				if (aAcupunctureDataMgr.aOverViewSection != null) AcuOverViewSectionData.ShowACAcuOverViewSectionUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("AcuOverViewSubSection") >= 0)
			{
				aAcupunctureDataMgr.FindOverViewSubSection((sObject as XACAcuOverViewSubSection).IDX);
				if (aAcupunctureDataMgr.aOverViewSubSection != null) AcuOverViewSubSectionData.ShowACAcuOverViewSubSectionUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("AcuOverViewPart") >= 0)
			{
				aAcupunctureDataMgr.FindOverViewPart((sObject as XACAcuOverViewPart).IDX);
				if (aAcupunctureDataMgr.aOverViewPart != null) AcuOverViewPartData.ShowACAcuOverViewPartUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("AcuPathEachChapter") >= 0)
			{
				// Chapter records go through XShowACAcuPathEachChapterUI, which also makes the
				// chapter's first section and first subsection current.
				aAcupunctureDataMgr.aPathEachChapter = (XACAcuPathEachChapter)sObject;
				XShowACAcuPathEachChapterUI();
			}
			else if (sType.IndexOf("AcuPathEachSection") >= 0)
			{
				aAcupunctureDataMgr.FindPathEachSection((sObject as XACAcuPathEachSection).IDX);
				XShowACAcuPathEachSectionUI();
			}
			else if (sType.IndexOf("AcuPathEachSubSection") >= 0)
			{
				aAcupunctureDataMgr.FindPathEachSubSection((sObject as XACAcuPathEachSubSection).IDX);
				XShowACAcuPathEachSubSectionUI();
			}
			else if (sType.IndexOf("AcuPathEachJin") >= 0)
			{
				// Leaf fallback. When no record was found for the index but the caller passed
				// aXObject, that object's IDX is looked up instead, iGMode becomes 100, and the
				// current PathEach subsection view is shown in place of the leaf view. If both are
				// null nothing is shown. The Low, Dif and Jix branches below do the same with 101,
				// 102 and 103.
				if (sObject == null)
				{
					if (aXObject != null)
					{
						aAcupunctureDataMgr.FindPathEachJin((aXObject as XACAcuPathEachJin).IDX);
						iGMode = 100;
						XShowACAcuPathEachSubSectionUI();
					}
				}
				else
				{
					aAcupunctureDataMgr.FindPathEachJin((sObject as XACAcuPathEachJin).IDX);
					// A found Jin record goes straight to its leaf view. The extra true argument
					// appears only on the four PathEach leaf displays.
					if (aAcupunctureDataMgr.aPathEachJin != null) AcuPathEachData.ShowACAcuPathEachJinUI(GlobalVarX.tp.iAddTrack, true);
				}
			}
			else if (sType.IndexOf("AcuPathEachLow") >= 0)
			{
				if (sObject == null)
				{
					if (aXObject != null)
					{
						aAcupunctureDataMgr.FindPathEachLow((aXObject as XACAcuPathEachLow).IDX);
						iGMode = 101;
						XShowACAcuPathEachSubSectionUI();
					}
				}
				else
				{
					aAcupunctureDataMgr.FindPathEachLow((sObject as XACAcuPathEachLow).IDX);
					if (aAcupunctureDataMgr.aPathEachLow != null) AcuPathEachData.ShowACAcuPathEachLowUI(GlobalVarX.tp.iAddTrack, true);
				}
			}
			else if (sType.IndexOf("AcuPathEachDif") >= 0)
			{
				if (sObject == null)
				{
					if (aXObject != null)
					{
						aAcupunctureDataMgr.FindPathEachDif((aXObject as XACAcuPathEachDif).IDX);
						iGMode = 102;
						XShowACAcuPathEachSubSectionUI();
					}
				}
				else
				{
					aAcupunctureDataMgr.FindPathEachDif((sObject as XACAcuPathEachDif).IDX);
					if (aAcupunctureDataMgr.aPathEachDif != null) AcuPathEachData.ShowACAcuPathEachDifUI(GlobalVarX.tp.iAddTrack, true);
				}
			}
			else if (sType.IndexOf("AcuPathEachJix") >= 0)
			{
				if (sObject == null)
				{
					if (aXObject != null)
					{
						aAcupunctureDataMgr.FindPathEachJix((aXObject as XACAcuPathEachJix).IDX);
						iGMode = 103;
						XShowACAcuPathEachSubSectionUI();
					}
				}
				else
				{
					aAcupunctureDataMgr.FindPathEachJix((sObject as XACAcuPathEachJix).IDX);
					if (aAcupunctureDataMgr.aPathEachJix != null) AcuPathEachData.ShowACAcuPathEachJixUI(GlobalVarX.tp.iAddTrack, true);
				}
			}
			else if (sType.IndexOf("AcuPointEachChapter") >= 0)
			{
				// Like PathEach chapters, the record is assigned directly and shown through the
				// chapter helper, which picks default lower levels.
				aAcupunctureDataMgr.aPointEachChapter = (XACAcuPointEachChapter)sObject;
				XShowACAcuPointEachChapterUI();
			}
			else if (sType.IndexOf("AcuPointEachSection") >= 0)
			{
				aAcupunctureDataMgr.FindPointEachSection((sObject as XACAcuPointEachSection).IDX);
				XShowACAcuPointEachSectionUI();
			}
			else if (sType.IndexOf("AcuPointEachSubSection") >= 0)
			{
				aAcupunctureDataMgr.FindPointEachSubSection((sObject as XACAcuPointEachSubSection).IDX);
				XShowACAcuPointEachSubSectionUI();
			}
			else if (sType.IndexOf("AcuPointEachPoint") >= 0)
			{
				// Same fallback as the PathEach leaves, using iGMode 100 and the PointEach
				// subsection view.
				if (sObject == null)
				{
					if (aXObject != null)
					{
						aAcupunctureDataMgr.FindPointEachPoint((aXObject as XACAcuPointEachPoint).IDX);
						iGMode = 100;
						XShowACAcuPointEachSubSectionUI();
					}
				}
				else
				{
					aAcupunctureDataMgr.FindPointEachPoint((sObject as XACAcuPointEachPoint).IDX);
					if (aAcupunctureDataMgr.aPointEachPoint != null) AcuPointEachData.ShowACAcuPointEachPointUI(GlobalVarX.tp.iAddTrack);
				}
			}
			else if (sType.IndexOf("AcuPunchChapter") >= 0)
			{
				// Punch chapter, section and subsection go through their helpers, which default
				// the lower levels. Part, subpart and point are displayed directly by
				// AcuPunchPointData.
				aAcupunctureDataMgr.FindPunchChapter((sObject as XACAcuPunchChapter).IDX);
				XShowACAcuPunchChapterUI();
			}
			else if (sType.IndexOf("AcuPunchSection") >= 0)
			{
				aAcupunctureDataMgr.FindPunchSection((sObject as XACAcuPunchSection).IDX);
				XShowACAcuPunchSectionUI();
			}
			else if (sType.IndexOf("AcuPunchSubSection") >= 0)
			{
				aAcupunctureDataMgr.FindPunchSubSection((sObject as XACAcuPunchSubSection).IDX);
				XShowACAcuPunchSubSectionUI();
			}
			else if (sType.IndexOf("AcuPunchPart") >= 0)
			{
				aAcupunctureDataMgr.FindPunchPart((sObject as XACAcuPunchPart).IDX);
				AcuPunchPointData.ShowAcuPunchPartUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("AcuPunchSubPart") >= 0)
			{
				aAcupunctureDataMgr.FindPunchSubPart((sObject as XACAcuPunchSubPart).IDX);
				if (aAcupunctureDataMgr.aPunchSubPart != null) AcuPunchPointData.ShowAcuPunchSubPartUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("AcuPunchPoint") >= 0)
			{
				aAcupunctureDataMgr.FindPunchPoint((sObject as XACAcuPunchPoint).IDX);
				if (aAcupunctureDataMgr.aPunchPoint != null) AcuPunchPointData.ShowAcuPunchPointUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("AcuCureTypeChapter") >= 0)
			{
				// CureType chapter to subsection use the helpers further down. Part, subpart and
				// key are shown only when the Find call leaves a current item.
				aAcupunctureDataMgr.FindCureTypeChapter((sObject as XACAcuCureTypeChapter).IDX);
				XShowACAcuCureTypeChapterUI();
			}
			else if (sType.IndexOf("AcuCureTypeSection") >= 0)
			{
				aAcupunctureDataMgr.FindCureTypeSection((sObject as XACAcuCureTypeSection).IDX);
				XShowACAcuCureTypeSectionUI();
			}
			else if (sType.IndexOf("AcuCureTypeSubSection") >= 0)
			{
				aAcupunctureDataMgr.FindCureTypeSubSection((sObject as XACAcuCureTypeSubSection).IDX);
				XShowACAcuCureTypeSubSectionUI();
			}
			else if (sType.IndexOf("AcuCureTypePart") >= 0)
			{
				aAcupunctureDataMgr.FindCureTypePart((sObject as XACAcuCureTypePart).IDX);
				if (aAcupunctureDataMgr.aCureTypePart != null) AcuCureTypeData.ShowACAcuCureTypePartUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("AcuCureTypeSubPart") >= 0)
			{
				aAcupunctureDataMgr.FindCureTypeSubPart((sObject as XACAcuCureTypeSubPart).IDX);
				if (aAcupunctureDataMgr.aCureTypeSubPart != null) AcuCureTypeData.ShowACAcuCureTypeSubPartUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("AcuCureTypeKey") >= 0)
			{
				aAcupunctureDataMgr.FindCureTypeKey((sObject as XACAcuCureTypeKey).IDX);
				if (aAcupunctureDataMgr.aCureTypeKey != null) AcuCureTypeData.ShowACAcuCureTypeKeyUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("AcuCureEachChapter") >= 0)
			{
				aAcupunctureDataMgr.FindCureEachChapter((sObject as XACAcuCureEachChapter).IDX);
				XShowACAcuCureEachChapterUI();
			}
			else if (sType.IndexOf("AcuCureEachSection") >= 0)
			{
				aAcupunctureDataMgr.FindCureEachSection((sObject as XACAcuCureEachSection).IDX);
				XShowACAcuCureEachSectionUI();
			}
			else if (sType.IndexOf("AcuCureEachSubSection") >= 0)
			{
				aAcupunctureDataMgr.FindCureEachSubSection((sObject as XACAcuCureEachSubSection).IDX);
				XShowACAcuCureEachSubSectionUI();
			}
			else if (sType.IndexOf("AcuCureEachPart") >= 0)
			{
				// Same fallback as the leaf branches above, using iGMode 100 and the CureEach
				// subsection view.
				if (sObject == null)
				{
					if (aXObject != null)
					{
						aAcupunctureDataMgr.FindCureEachPart((aXObject as XACAcuCureEachPart).IDX);
						iGMode = 100;
						XShowACAcuCureEachSubSectionUI();
					}
				}
				else
				{
					aAcupunctureDataMgr.FindCureEachPart((sObject as XACAcuCureEachPart).IDX);
					if (aAcupunctureDataMgr.aCureEachPart != null) AcuCureEachData.ShowACAcuCureEachPartUI(GlobalVarX.tp.iAddTrack);
				}
			}
			else if (sType.IndexOf("Acu12PathChapter") >= 0)
			{
				// 12Path chapter to subsection go through helpers that call
				// Acu12PathOVSectionData. Part, subpart and key are all shown by
				// Acu12PathOVPartData.
				aAcupunctureDataMgr.Find12PathChapter((sObject as XACAcu12PathChapter).IDX);
				XShowACAcu12PathChapterUI();
			}
			else if (sType.IndexOf("Acu12PathSection") >= 0)
			{
				aAcupunctureDataMgr.Find12PathSection((sObject as XACAcu12PathSection).IDX);
				XShowACAcu12PathSectionUI();
			}
			else if (sType.IndexOf("Acu12PathSubSection") >= 0)
			{
				aAcupunctureDataMgr.Find12PathSubSection((sObject as XACAcu12PathSubSection).IDX);
				XShowACAcu12PathSubSectionUI();
			}
			else if (sType.IndexOf("Acu12PathPart") >= 0)
			{
				aAcupunctureDataMgr.Find12PathPart((sObject as XACAcu12PathPart).IDX);
				if (aAcupunctureDataMgr.aA12PathPart != null) Acu12PathOVPartData.ShowACAcu12PathPartUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("Acu12PathSubPart") >= 0)
			{
				aAcupunctureDataMgr.Find12PathSubPart((sObject as XACAcu12PathSubPart).IDX);
				if (aAcupunctureDataMgr.aA12PathSubPart != null) Acu12PathOVPartData.ShowACAcu12PathSubPartUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("Acu12PathKey") >= 0)
			{
				aAcupunctureDataMgr.Find12PathKey((sObject as XACAcu12PathKey).IDX);
				if (aAcupunctureDataMgr.aA12PathKey != null) Acu12PathOVPartData.ShowACAcu12PathKeyUI(GlobalVarX.tp.iAddTrack);
			}
			else if (sType.IndexOf("AcuCaseStudyChapter") >= 0)
			{
				aAcupunctureDataMgr.FindCaseStudyChapter((sObject as XACAcuCaseStudyChapter).IDX);
				XShowACAcuCaseStudyChapterUI();
			}
			else if (sType.IndexOf("AcuCaseStudySection") >= 0)
			{
				aAcupunctureDataMgr.FindCaseStudySection((sObject as XACAcuCaseStudySection).IDX);
				XShowACAcuCaseStudySectionUI();
			}
			else if (sType.IndexOf("AcuCaseStudySubSection") >= 0)
			{
				aAcupunctureDataMgr.FindCaseStudySubSection((sObject as XACAcuCaseStudySubSection).IDX);
				XShowACAcuCaseStudySubSectionUI();
			}
			else if (sType.IndexOf("AcuCaseStudyCase") >= 0)
			{
				aAcupunctureDataMgr.FindCaseStudyCase((sObject as XACAcuCaseStudyCase).IDX);
				// The case view takes 1 as an extra first argument, ahead of the track value.
				if (aAcupunctureDataMgr.aCaseStudyCase != null) AcuCaseStudyData.ShowACAcuCaseStudyCaseUI(1, GlobalVarX.tp.iAddTrack);
			}
		}

		///-------------------------------------------------------------------------------------------------
		/// <summary>   Show acu cure type chapter. </summary>
		///-------------------------------------------------------------------------------------------------
		public void XShowACAcuCureTypeChapterUI()
		{
			// Makes the chapter's first section, and that section's first subsection, the current
			// ones before showing the chapter. If the section list is null or empty, the earlier
			// section and subsection stay current. Nothing happens when no chapter is current.
			if (aAcupunctureDataMgr.aCureTypeChapter != null)
			{
				if (aAcupunctureDataMgr.aCureTypeChapter.aAcuCureTypeSection != null && aAcupunctureDataMgr.aCureTypeChapter.aAcuCureTypeSection.Count > 0)
				{
					aAcupunctureDataMgr.aCureTypeSection = aAcupunctureDataMgr.aCureTypeChapter.aAcuCureTypeSection[0];
					if (aAcupunctureDataMgr.aCureTypeSection.aAcuCureTypeSubSection != null && aAcupunctureDataMgr.aCureTypeSection.aAcuCureTypeSubSection.Count > 0)
					{
						aAcupunctureDataMgr.aCureTypeSubSection = aAcupunctureDataMgr.aCureTypeSection.aAcuCureTypeSubSection[0];
					}
				}
				AcuCureTypeData.ShowACAcuCureTypeChapterUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuCureTypeSectionUI()
		{
			// Defaults the current subsection to the first one of the current section, then shows
			// the section. A null or empty subsection list keeps the previous subsection.
			if (aAcupunctureDataMgr.aCureTypeSection != null)
			{
				if (aAcupunctureDataMgr.aCureTypeSection.aAcuCureTypeSubSection != null && aAcupunctureDataMgr.aCureTypeSection.aAcuCureTypeSubSection.Count > 0)
				{
					aAcupunctureDataMgr.aCureTypeSubSection = aAcupunctureDataMgr.aCureTypeSection.aAcuCureTypeSubSection[0];
				}
				AcuCureTypeData.ShowACAcuCureTypeSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuCureTypeSubSectionUI()
		{
			// Shows the current subsection if there is one and changes no defaults.
			if (aAcupunctureDataMgr.aCureTypeSubSection != null)
			{
				AcuCureTypeData.ShowACAcuCureTypeSubSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuPointEachChapterUI()
		{
			// Same first-child defaulting as the CureType chapter helper, ending in the PointEach
			// chapter view.
			if (aAcupunctureDataMgr.aPointEachChapter != null)
			{
				if (aAcupunctureDataMgr.aPointEachChapter.aAcuPointEachSection != null && aAcupunctureDataMgr.aPointEachChapter.aAcuPointEachSection.Count > 0)
				{
					aAcupunctureDataMgr.aPointEachSection = aAcupunctureDataMgr.aPointEachChapter.aAcuPointEachSection[0];
					if (aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection != null && aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection.Count > 0)
					{
						aAcupunctureDataMgr.aPointEachSubSection = aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection[0];
					}
				}
				aAcupunctureDataMgr.aPointEachSection = null;
				AcuPointEachData.ShowACAcuPointEachChapterUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuPointEachSectionUI()
		{
			// Runs only when a PointEach section is current, and ends in the PointEach section
			// view.
			if (aAcupunctureDataMgr.aPointEachSection != null)
			{
				if (aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection != null && aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection.Count > 0)
				{
					aAcupunctureDataMgr.aPointEachSubSection = aAcupunctureDataMgr.aPointEachSection.aAcuPointEachSubSection[0];
				}
				aAcupunctureDataMgr.aPointEachSubSection = null;
				AcuPointEachData.ShowACAcuPointEachSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuPointEachSubSectionUI()
		{
			// Also the target of the PointEach leaf fallback, which shows whatever subsection is
			// current at that moment.
			if (aAcupunctureDataMgr.aPointEachSubSection != null)
			{
				AcuPointEachData.ShowACAcuPointEachSubSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuPathEachChapterUI()
		{
			// Same first-child defaulting. The subsection picked here stays current and is the one
			// the PathEach leaf fallback later displays.
			if (aAcupunctureDataMgr.aPathEachChapter != null)
			{
				if (aAcupunctureDataMgr.aPathEachChapter.aAcuPathEachSection != null && aAcupunctureDataMgr.aPathEachChapter.aAcuPathEachSection.Count > 0)
				{
					aAcupunctureDataMgr.aPathEachSection = aAcupunctureDataMgr.aPathEachChapter.aAcuPathEachSection[0];
					if (aAcupunctureDataMgr.aPathEachSection.aAcuPathEachSubSection != null && aAcupunctureDataMgr.aPathEachSection.aAcuPathEachSubSection.Count > 0)
					{
						aAcupunctureDataMgr.aPathEachSubSection = aAcupunctureDataMgr.aPathEachSection.aAcuPathEachSubSection[0];
					}
				}
				AcuPathEachData.ShowACAcuPathEachChapterUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuPathEachSectionUI()
		{
			if (aAcupunctureDataMgr.aPathEachSection != null)
			{
				if (aAcupunctureDataMgr.aPathEachSection.aAcuPathEachSubSection != null && aAcupunctureDataMgr.aPathEachSection.aAcuPathEachSubSection.Count > 0)
				{
					aAcupunctureDataMgr.aPathEachSubSection = aAcupunctureDataMgr.aPathEachSection.aAcuPathEachSubSection[0];
				}
				AcuPathEachData.ShowACAcuPathEachSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuPathEachSubSectionUI()
		{
			// Target of all four PathEach leaf fallbacks; with no current subsection they show
			// nothing.
			if (aAcupunctureDataMgr.aPathEachSubSection != null)
			{
				AcuPathEachData.ShowACAcuPathEachSubSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuCureEachChapterUI()
		{
			// Unlike the CureType and PathEach helpers, the chapter view is shown only when the
			// chapter has at least one section. A chapter with a null or empty section list
			// displays nothing.
			if (aAcupunctureDataMgr.aCureEachChapter != null)
			{
				if (aAcupunctureDataMgr.aCureEachChapter.aAcuCureEachSection != null && aAcupunctureDataMgr.aCureEachChapter.aAcuCureEachSection.Count > 0)
				{
					aAcupunctureDataMgr.aCureEachSection = aAcupunctureDataMgr.aCureEachChapter.aAcuCureEachSection[0];
					if (aAcupunctureDataMgr.aCureEachSection.aAcuCureEachSubSection != null && aAcupunctureDataMgr.aCureEachSection.aAcuCureEachSubSection.Count > 0)
					{
						aAcupunctureDataMgr.aCureEachSubSection = aAcupunctureDataMgr.aCureEachSection.aAcuCureEachSubSection[0];
					}
					AcuCureEachData.ShowACAcuCureEachChapterUI(GlobalVarX.tp.iAddTrack);
				}
			}
		}

		public void XShowACAcuCureEachSectionUI()
		{
			// Defaults to the section's first subsection when there is one, then shows the
			// section.
			if (aAcupunctureDataMgr.aCureEachSection != null)
			{
				if (aAcupunctureDataMgr.aCureEachSection.aAcuCureEachSubSection != null && aAcupunctureDataMgr.aCureEachSection.aAcuCureEachSubSection.Count > 0)
				{
					aAcupunctureDataMgr.aCureEachSubSection = aAcupunctureDataMgr.aCureEachSection.aAcuCureEachSubSection[0];
				}
				AcuCureEachData.ShowACAcuCureEachSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuCureEachSubSectionUI()
		{
			// Also the target of the CureEach part fallback; it shows nothing when no subsection
			// is current.
			if (aAcupunctureDataMgr.aCureEachSubSection != null)
			{
				AcuCureEachData.ShowACAcuCureEachSubSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcu12PathChapterUI()
		{
			// Makes the chapter's first section and first subsection current, then calls
			// Acu12PathOVSectionData to display them.
			if (aAcupunctureDataMgr.aA12PathChapter != null)
			{
				if (aAcupunctureDataMgr.aA12PathChapter.aAcu12PathSection != null && aAcupunctureDataMgr.aA12PathChapter.aAcu12PathSection.Count > 0)
				{
					aAcupunctureDataMgr.aA12PathSection = aAcupunctureDataMgr.aA12PathChapter.aAcu12PathSection[0];
					if (aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection != null && aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection.Count > 0)
					{
						aAcupunctureDataMgr.aA12PathSubSection = aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection[0];
					}
				}
				Acu12PathOVSectionData.ShowACAcu12PathSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcu12PathSectionUI()
		{
			// Defaults the first subsection of the current section and shows it through the same
			// section display.
			if (aAcupunctureDataMgr.aA12PathSection != null)
			{
				if (aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection != null && aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection.Count > 0)
				{
					aAcupunctureDataMgr.aA12PathSubSection = aAcupunctureDataMgr.aA12PathSection.aAcu12PathSubSection[0];
				}
				Acu12PathOVSectionData.ShowACAcu12PathSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcu12PathSubSectionUI()
		{
			// Shows the current 12Path subsection, if any, and changes no defaults.
			if (aAcupunctureDataMgr.aA12PathSubSection != null)
			{
				Acu12PathOVSectionData.ShowACAcu12PathSubSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuCaseStudyChapterUI()
		{
			// As with CureEach, the display runs only when the chapter has sections.
			if (aAcupunctureDataMgr.aCaseStudyChapter != null)
			{
				if (aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection != null && aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection.Count > 0)
				{
					aAcupunctureDataMgr.aCaseStudySection = aAcupunctureDataMgr.aCaseStudyChapter.aAcuCaseStudySection[0];
					if (aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection != null && aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection.Count > 0)
					{
						aAcupunctureDataMgr.aCaseStudySubSection = aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection[0];
					}
					AcuCaseStudyData.ShowACAcuCaseStudyChapterUI(GlobalVarX.tp.iAddTrack);
				}
			}
		}

		public void XShowACAcuCaseStudySectionUI()
		{
			// Defaults to the section's first subsection when there is one, then shows the
			// case-study section.
			if (aAcupunctureDataMgr.aCaseStudySection != null)
			{
				if (aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection != null && aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection.Count > 0)
				{
					aAcupunctureDataMgr.aCaseStudySubSection = aAcupunctureDataMgr.aCaseStudySection.aAcuCaseStudySubSection[0];
				}
				AcuCaseStudyData.ShowACAcuCaseStudySectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuCaseStudySubSectionUI()
		{
			// Shows the current case-study subsection, if any.
			if (aAcupunctureDataMgr.aCaseStudySubSection != null)
			{
				AcuCaseStudyData.ShowACAcuCaseStudySubSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}
		///-------------------------------------------------------------------------------------------------
		/// <summary>   Show acupuncture data. </summary>
		///
		/// <param name="iType">    Type the i. </param>
		/// <param name="iIdx">     Zero-based index of the. </param>
		/// <param name="aObject">  The object. </param>
		///-------------------------------------------------------------------------------------------------
		public void ShowAcupunctureData(int iType, int iIdx, object aObject)
		{
			// Rejects a type number outside panelNameList and any index of 0 or less, so a record
			// index of 0 cannot be shown through this method. The type number selects a name, the
			// matching Find call looks the record up, and the result, possibly null, goes on to
			// ShowAcupunctureObjectUI with aObject as the leaf fallback.
			if (iType < 0 || iType >= panelNameList.XPanelNameList.Count || iIdx <= 0)
				return;

			// Example: iType 4 gives ACAcuPathEachChapter, the fifth entry added in
			// SetupPanelList, and FindPathEachChapter(iIdx) supplies the record.
			string sType = panelNameList.XPanelNameList[iType].panelName;
			// Branch order and the substring rule match ShowAcupunctureObjectUI, so a name reaches
			// the same kind of record here as there.
			if (sType.IndexOf("AcuOverViewChapter") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindOverViewChapter(iIdx));
			}
			else if (sType.IndexOf("AcuOverViewSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindOverViewSection(iIdx));
			}
			else if (sType.IndexOf("AcuOverViewSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindOverViewSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuOverViewPart") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindOverViewPart(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachChapter") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPathEachChapter(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPathEachSection(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPathEachSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachJin") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPathEachJin(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachLow") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPathEachLow(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachDif") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPathEachDif(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachJix") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPathEachJix(iIdx));
			}
			else if (sType.IndexOf("AcuPointEachChapter") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPointEachChapter(iIdx));
			}
			else if (sType.IndexOf("AcuPointEachSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPointEachSection(iIdx));
			}
			else if (sType.IndexOf("AcuPointEachSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPointEachSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuPointEachPoint") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPointEachPoint(iIdx));
			}
			else if (sType.IndexOf("AcuPunchChapter") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPunchChapter(iIdx));
			}
			else if (sType.IndexOf("AcuPunchSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPunchSection(iIdx));
			}
			else if (sType.IndexOf("AcuPunchSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPunchSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuPunchPart") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPunchPart(iIdx));
			}
			else if (sType.IndexOf("AcuPunchSubPart") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPunchSubPart(iIdx));
			}
			else if (sType.IndexOf("AcuPunchPoint") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindPunchPoint(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypeChapter") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCureTypeChapter(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypeSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCureTypeSection(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypeSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCureTypeSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypePart") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCureTypePart(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypeSubPart") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCureTypeSubPart(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypeKey") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCureTypeKey(iIdx));
			}
			else if (sType.IndexOf("AcuCureEachChapter") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCureEachChapter(iIdx));
			}
			else if (sType.IndexOf("AcuCureEachSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCureEachSection(iIdx));
			}
			else if (sType.IndexOf("AcuCureEachSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCureEachSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuCureEachPart") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCureEachPart(iIdx));
			}
			else if (sType.IndexOf("Acu12PathChapter") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.Find12PathChapter(iIdx));
			}
			else if (sType.IndexOf("Acu12PathSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.Find12PathSection(iIdx));
			}
			else if (sType.IndexOf("Acu12PathSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.Find12PathSubSection(iIdx));
			}
			else if (sType.IndexOf("Acu12PathPart") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.Find12PathPart(iIdx));
			}
			else if (sType.IndexOf("Acu12PathSubPart") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.Find12PathSubPart(iIdx));
			}
			else if (sType.IndexOf("Acu12PathKey") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.Find12PathKey(iIdx));
			}
			else if (sType.IndexOf("AcuCaseStudyChapter") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCaseStudyChapter(iIdx));
			}
			else if (sType.IndexOf("AcuCaseStudySection") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCaseStudySection(iIdx));
            }
            else if (sType.IndexOf("AcuCaseStudySubSection") >= 0)
            {
                ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCaseStudySubSection(iIdx));
            }
            else if (sType.IndexOf("AcuCaseStudyCase") >= 0)
			{
				ShowAcupunctureObjectUI(aObject, sType, aAcupunctureDataMgr.FindCaseStudyCase(iIdx));
			}
		}

		public void XShowACAcuPunchChapterUI()
		{
			// Makes the chapter's first section and first subsection current, then shows the Punch
			// chapter. Empty lists keep the earlier choices.
			if (aAcupunctureDataMgr.aPunchChapter != null)
			{
				if (aAcupunctureDataMgr.aPunchChapter.aAcuPunchSection != null && aAcupunctureDataMgr.aPunchChapter.aAcuPunchSection.Count > 0)
				{
					aAcupunctureDataMgr.aPunchSection = aAcupunctureDataMgr.aPunchChapter.aAcuPunchSection[0];
					if (aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection != null && aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection.Count > 0)
					{
						aAcupunctureDataMgr.aPunchSubSection = aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection[0];
					}
				}
				AcuPunchPointData.ShowAcuPunchChapterUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuPunchSectionUI()
		{
			// Defaults to the section's first subsection when there is one, then shows the Punch
			// section.
			if (aAcupunctureDataMgr.aPunchSection != null)
			{
				if (aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection != null && aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection.Count > 0)
				{
					aAcupunctureDataMgr.aPunchSubSection = aAcupunctureDataMgr.aPunchSection.aAcuPunchSubSection[0];
				}
				AcuPunchPointData.ShowAcuPunchSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		public void XShowACAcuPunchSubSectionUI()
		{
			// Shows the current Punch subsection, if any.
			if (aAcupunctureDataMgr.aPunchSubSection != null)
			{
				AcuPunchPointData.ShowAcuPunchSubSectionUI(GlobalVarX.tp.iAddTrack);
			}
		}

		private void cbTrack_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Ignored while selection is disabled, or when the combo has no selected item.
			if (GlobalVarX.tp.iSelectAble == 0 || cbTrack.SelectedItem == null) return;

			// The cast means items must be ComboBoxItem instances. Their text is split on colons:
			// for content "12: 5: name" the type is 12, which is ACAcuPointEachSection in
			// SetupPanelList order, and the index is 5. int.Parse throws if either piece is not an
			// integer.
			ComboBoxItem comboBoxItem = (ComboBoxItem)(cbTrack.SelectedItem);
			string[] sArr = comboBoxItem.Content.ToString().Split(':');
			int iType = int.Parse(sArr[0].Trim());
			int iIdx = int.Parse(sArr[1].Trim());

			// Setting iAddTrack to 0 first means every display call reached from here receives 0
			// as its track argument.
			GlobalVarX.tp.iAddTrack = 0;
			ShowAcupunctureData(iType, iIdx);
		}

		private void btnLoalNext_Click(object sender, RoutedEventArgs e)
		{
			// Moves one item forward and stops at the last one. With nothing selected (index -1)
			// it moves to the first item. The index change raises the combo's SelectionChanged
			// event.
			if (cbTrack.SelectedIndex < cbTrack.Items.Count - 1) cbTrack.SelectedIndex += 1;
		}

		private void btnLocalBack_Click(object sender, RoutedEventArgs e)
		{
			// Moves one item back. Does nothing at the first item or when nothing is selected.
			if (cbTrack.SelectedIndex > 0) cbTrack.SelectedIndex -= 1;
		}

		public void ShowAcupunctureData(int iType, int iIdx)
		{
			// Same checks and lookups as the three-argument overload but with no fallback object,
			// so a leaf record that is not found is not displayed. This is the overload the track
			// selection calls.
			if (iType < 0 || iType >= panelNameList.XPanelNameList.Count || iIdx <= 0)
				return;

			string sType = panelNameList.XPanelNameList[iType].panelName;
			if (sType.IndexOf("AcuOverViewChapter") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindOverViewChapter(iIdx));
			}
			else if (sType.IndexOf("AcuOverViewSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindOverViewSection(iIdx));
			}
			else if (sType.IndexOf("AcuOverViewSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindOverViewSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuOverViewPart") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindOverViewPart(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachChapter") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPathEachChapter(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPathEachSection(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPathEachSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachJin") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPathEachJin(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachLow") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPathEachLow(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachDif") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPathEachDif(iIdx));
			}
			else if (sType.IndexOf("AcuPathEachJix") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPathEachJix(iIdx));
			}
			else if (sType.IndexOf("AcuPointEachChapter") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPointEachChapter(iIdx));
			}
			else if (sType.IndexOf("AcuPointEachSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPointEachSection(iIdx));
			}
			else if (sType.IndexOf("AcuPointEachSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPointEachSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuPointEachPoint") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPointEachPoint(iIdx));
			}
			else if (sType.IndexOf("AcuPunchChapter") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPunchChapter(iIdx));
			}
			else if (sType.IndexOf("AcuPunchSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPunchSection(iIdx));
			}
			else if (sType.IndexOf("AcuPunchSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPunchSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuPunchPart") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPunchPart(iIdx));
			}
			else if (sType.IndexOf("AcuPunchSubPart") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPunchSubPart(iIdx));
			}
			else if (sType.IndexOf("AcuPunchPoint") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindPunchPoint(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypeChapter") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCureTypeChapter(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypeSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCureTypeSection(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypeSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCureTypeSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypePart") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCureTypePart(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypeSubPart") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCureTypeSubPart(iIdx));
			}
			else if (sType.IndexOf("AcuCureTypeKey") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCureTypeKey(iIdx));
			}
			else if (sType.IndexOf("AcuCureEachChapter") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCureEachChapter(iIdx));
			}
			else if (sType.IndexOf("AcuCureEachSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCureEachSection(iIdx));
			}
			else if (sType.IndexOf("AcuCureEachSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCureEachSubSection(iIdx));
			}
			else if (sType.IndexOf("AcuCureEachPart") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCureEachPart(iIdx));
			}
			else if (sType.IndexOf("Acu12PathChapter") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.Find12PathChapter(iIdx));
			}
			else if (sType.IndexOf("Acu12PathSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.Find12PathSection(iIdx));
			}
			else if (sType.IndexOf("Acu12PathSubSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.Find12PathSubSection(iIdx));
			}
			else if (sType.IndexOf("Acu12PathPart") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.Find12PathPart(iIdx));
			}
			else if (sType.IndexOf("Acu12PathSubPart") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.Find12PathSubPart(iIdx));
			}
			else if (sType.IndexOf("Acu12PathKey") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.Find12PathKey(iIdx));
			}
			else if (sType.IndexOf("AcuCaseStudyChapter") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCaseStudyChapter(iIdx));
			}
			else if (sType.IndexOf("AcuCaseStudySection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCaseStudySection(iIdx));
			}
			else if (sType.IndexOf("AcuCaseStudySubSection") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCaseStudySubSection(iIdx));
			}
			else if (sType.IndexOf("AcuCaseStudyCase") >= 0)
			{
				ShowAcupunctureObjectUI(sType, aAcupunctureDataMgr.FindCaseStudyCase(iIdx));
			}
		}

		private void btnLocalClear_Click(object sender, RoutedEventArgs e)
		{
			ClearCombBox(cbTrack);
		}

		public void Add2Track(string stype, int idx, string sName)
		{
			// FindX turns the type name into the number stored in the track entry.
			// ShowAcupunctureData later uses that number as a position in XPanelNameList, so both
			// must follow the order set in SetupPanelList. The record index and display name are
			// passed to WHelper.Add2Track with sParent.
			int iType = panelNameList.FindX(stype);
			WHelper.Add2Track(cbTrack, sParent, iType, idx, sName);
		}
	}
}
