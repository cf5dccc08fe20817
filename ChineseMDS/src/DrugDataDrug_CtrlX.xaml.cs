/*
 * XAML code-behind for a tabbed drug view. It fills tab headers, caption labels and four list-view
 * column headers from RS_ChineseMDS resource strings, and hooks eleven tb* elements to the shared
 * GlobalVarX.tp.ActionTextAction handler. It also forwards selections in lvDrugAssDrug to a
 * callback supplied by the caller. The constructor sets the captions and binds the handlers; Init
 * then stores that callback and binds the handlers again. Three splitter handlers pass fixed row
 * specs to GlobalVarX.tp.ResizeGridRow when the left mouse button is released.
 */
namespace ChineseMDS
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Animation;

    using Com.Torvilio.Drug_WCF;

    /// <summary>
    /// The drug data drug _ ctrl x.
    /// </summary>
    public partial class DrugDataDrug_CtrlX
    {
        #region Fields

        public string sParent;

        public XDGDrug aXDGDrug = null;

        /// <summary>
        /// Callback that receives the selected lvDrugAssDrug item. It stays null until Init
        /// supplies one, and while it is null, selections are ignored.
        /// </summary>
        public CBHandler pLVDrugAssSelectProc = null;
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DrugDataDrug_CtrlX"/> class.
        /// </summary>
        public DrugDataDrug_CtrlX()
        {
            WHelper.XSupport_LogInfo("DrugDataDrug_CtrlX", "Starting");
           // InitializeComponent has to come first, because the next two calls write to elements
           // created from the XAML.
           this.InitializeComponent();
            this.ShowStaticTextStr();
            this.SetActionTextAction();
        }

        #endregion

        #region Public Methods and Operators
        /// <summary>
        /// The selected list item arrives as a plain object, so any cast to the bound item type is
        /// left to the receiver.
        /// </summary>
        public delegate void CBHandler(object o);

        /// <summary>
        /// Passing null is accepted: the selection handler checks for null before invoking, so
        /// selections are then dropped.
        /// </summary>
        public void Init(CBHandler aHandler)
        {
            WHelper.XSupport_LogInfo("DrugDataDrug_CtrlX", "Starting (Init)");

            pLVDrugAssSelectProc = aHandler;
            // This builds the delegates again against the current GlobalVarX.tp, so they follow
            // that object if it changed after construction.
            this.SetActionTextAction();
        }

        /// <summary>
        /// The set action text action.
        /// </summary>
        public void SetActionTextAction()
        {
            // Each line assigns with "=", which replaces any earlier delegate instead of adding
            // one. Calls from both the constructor and Init therefore leave one handler per
            // element.
            this.tbDgApply.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbDgSpecialChar.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbDrChem.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbDrWork.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbDrReport.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbDrReaction.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbDgOldArticle.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbDgOrigin.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbDgIdUsage.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbDgNote.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbDgUsage.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }
        #endregion

        #region Methods

 
        private void DrugDataDrug_CtrlX_Loaded(object sender, EventArgs e)
        {

        }

        private void ShowStaticTextStr()
        {
            #region tabPagePicVideo 图像视频
            // Tab headers take the resource text as it is, while the labels below get a colon
            // appended through string interpolation.
            this.tabPagePicVideo.Header = RS_ChineseMDS.RS_PicVideo;
            #endregion tabPagePicVideo 图像视频

            #region labelDgNote
            this.labelDgNote.Text = $"{RS_ChineseMDS.RS_AttachNote}:";
            #endregion labelDgNote

            #region labelDaName
            this.labelDaName.Text = $"{RS_ChineseMDS.RS_DgAddDrugName}:";
            #endregion labelDaName

            #region labelDaChar
            this.labelDaChar.Text = $"{RS_ChineseMDS.RS_DaChar}:";
            #endregion labelDaChar

            #region labelDaUsage
            this.labelDaUsage.Text = $"{RS_ChineseMDS.RS_DaUsage}:";
            #endregion labelDaUsage

            #region labelDaWork
            this.labelDaWork.Text = $"{RS_ChineseMDS.RS_DaWork}:";
            #endregion labelDaWork

            #region labelDaOrigin
            // labelDaOrigin and labelDgOrigin both show RS_Origin. Other pairs share one string as
            // well, such as labelDaUsage and labelDgUsage with RS_DaUsage, and labelDaUseNote and
            // labelDgUseNote with RS_UseWarning.
            this.labelDaOrigin.Text = $"{RS_ChineseMDS.RS_Origin}:";
            #endregion labelDaOrigin

            #region labelDaApply
            this.labelDaApply.Text = $"{RS_ChineseMDS.RS_DaApply}:";
            #endregion labelDaApply

            #region labelDaNote
            this.labelDaNote.Text = $"{RS_ChineseMDS.RS_DgAddDrug}:";
            #endregion labelDaNote

            #region labelDaAlias
            this.labelDaAlias.Text = $"{RS_ChineseMDS.RS_DgAlias}:";
            #endregion labelDaAlias

            #region labelDaUseNote
            this.labelDaUseNote.Text = $"{RS_ChineseMDS.RS_UseWarning}:";
            #endregion labelDaUseNote

            #region labelDaOrgan
            this.labelDaOrgan.Text = $"{RS_ChineseMDS.RS_DaOrgan}:";
            #endregion labelDaOrgan

            #region tabPageAdditional 附加说明
            this.tabPageAdditional.Header = RS_ChineseMDS.RS_DgAdditional;
            #endregion tabPageAdditional 附加说明

            #region labelDgIdUsage
            this.labelDgIdUsage.Text = $"{RS_ChineseMDS.RS_DgIdUsage}:";
            #endregion labelDgIdUsage

            #region labelDgOrigin
            this.labelDgOrigin.Text = $"{RS_ChineseMDS.RS_Origin}:";
            #endregion labelDgOrigin

            #region labelDgOldArticle
            this.labelDgOldArticle.Text = $"{RS_ChineseMDS.RS_DgOldArticle}:";
            #endregion labelDgOldArticle

            #region labelDgPronounce
            this.labelDgPronounce.Text = $"{RS_ChineseMDS.RS_ChinesePronouce}:";
            #endregion labelDgPronounce

            #region labelDgFrom
            this.labelDgFrom.Text = $"{RS_ChineseMDS.RS_Originate}:";
            #endregion labelDgFrom

            #region labelDgEnglishName
            this.labelDgEnglishName.Text = $"{RS_ChineseMDS.RS_EnglishName}:";
            #endregion labelDgEnglishName

            #region labelDgAlias
            this.labelDgAlias.Text = $"{RS_ChineseMDS.RS_DgAlias}:";
            #endregion labelDgAlias

            #region tabPageBaseData 文献基本资料
            this.tabPageBaseData.Header = RS_ChineseMDS.RS_BaseData;

            #endregion tabPageBaseData 文献基本资料

            #region labelDrReaction
            this.labelDrReaction.Text = $"{RS_ChineseMDS.RS_Reaction}:";
            #endregion labelDrReaction

            #region labelDrReport
            this.labelDrReport.Text = $"{RS_ChineseMDS.RS_DrReport}:";
            #endregion labelDrReport

            #region labelDrWork
            this.labelDrWork.Text = $"{RS_ChineseMDS.RS_DrWork}:";
            #endregion labelDrWork

            #region labelChem
            this.labelDrChem.Text = $"{RS_ChineseMDS.RS_DrChem}:";
            #endregion labelChem

            #region tabPageCurrentStudy 现代研究
            this.tabPageCurrentStudy.Header = RS_ChineseMDS.RS_CurrentStudy;
            #endregion tabPageCurrentStudy 现代研究

            #region labelDgUseNote
            this.labelDgUseNote.Text = $"{RS_ChineseMDS.RS_UseWarning}:";
            #endregion labelDgUseNote

            #region labelDgUsage
            this.labelDgUsage.Text = $"{RS_ChineseMDS.RS_DaUsage}:";
            #endregion labelDgUsage

            #region labelDgSpecialChar
            // labelDgSpecialChar reuses RS_Character, and labelDgApply shares RS_UsageApply with
            // the tabPageUsageApply header.
            this.labelDgSpecialChar.Text = $"{RS_ChineseMDS.RS_Character}:";
            #endregion labelDgSpecialChar

            #region labelDgApply
            this.labelDgApply.Text = $"{RS_ChineseMDS.RS_UsageApply}:";
            #endregion labelDgApply

            #region tabPageUsageApply 用药分析
            this.tabPageUsageApply.Header = RS_ChineseMDS.RS_UsageApply;
            #endregion tabPageUsageApply 用药分析

            #region lvDrugAssDrug
            // Column headers are set by position, so they follow the column order declared in the
            // XAML. Index 0 gets the added-drug name, and indexes 1 to 3 reuse the same strings as
            // labelDaChar, labelDaOrgan and labelDaWork.
            this.lvDrugAssDrug.Columns[0].Header = RS_ChineseMDS.RS_DgAddDrugName;
            this.lvDrugAssDrug.Columns[1].Header = RS_ChineseMDS.RS_DaChar;
            this.lvDrugAssDrug.Columns[2].Header = RS_ChineseMDS.RS_DaOrgan;
            this.lvDrugAssDrug.Columns[3].Header = RS_ChineseMDS.RS_DaWork;
            #endregion lvDrugAssDrug
        }

        private void lvDrugAssDrug_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns early when the index is negative or the item is null, so the callback is
            // never handed a null item.
            if (this.lvDrugAssDrug.SelectedIndex < 0 || this.lvDrugAssDrug.SelectedItem == null) return;

            // The item is passed on unchanged; if Init stored no callback, the selection has no
            // further effect.
            if (pLVDrugAssSelectProc != null) pLVDrugAssSelectProc(this.lvDrugAssDrug.SelectedItem);
        }


        private void splitContainer10_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The spec uses the same format as the other splitters: name,int,int entries split by
            // semicolons, with the last row, labelDgUseNote, carrying -1,-1. For example, the
            // first entry gives labelDgApply the values 40 and 138.
            GlobalVarX.tp.ResizeGridRow(splitContainer10, sender, "labelDgApply,40,138;labelDgSpecialChar,40,114;labelDgUsage,40,63;labelDgUseNote,-1,-1");
        }

        private void splitContainer13_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // This spec covers the four rows from labelDrChem to labelDrReaction, and
            // labelDrReaction takes the -1,-1 entry.
            GlobalVarX.tp.ResizeGridRow(splitContainer13, sender, "labelDrChem,40,76;labelDrWork,40,114;labelDrReport,40,91;labelDrReaction,-1,-1");
            
        }
        private void splitContainer16_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // This spec covers the four rows from labelDgPronounce to labelDgIdUsage, and
            // labelDgIdUsage takes the -1,-1 entry.
            GlobalVarX.tp.ResizeGridRow(splitContainer16, sender, "labelDgPronounce,40,91;labelDgOldArticle,40,105;labelDgOrigin,40,89;labelDgIdUsage,-1,-1");
        }
        #endregion

  
    }
}
