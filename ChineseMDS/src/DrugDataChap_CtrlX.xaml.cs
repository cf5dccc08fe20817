/*
 * XAML code-behind for a view that shows five text fields, each with a caption. The constructor
 * logs, builds the XAML tree, and fills each caption label from the RS_ChineseMDS resource strings
 * with a trailing colon. It then attaches the shared GlobalVarX.tp.ActionTextAction handler to the
 * five tbCh* elements. Init repeats that attachment. Releasing the left mouse button on
 * splitContainer20 sends a fixed row spec to GlobalVarX.tp.ResizeGridRow.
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
    /// The drug data chapter _ ctrl x.
    /// </summary>
    public partial class DrugDataChap_CtrlX
    {
        #region Fields

        public string sParent;

        #endregion
        public XDGDrug aXDGDrug = null;
        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DrugDataChap_CtrlX"/> class.
        /// </summary>
        public DrugDataChap_CtrlX()
        {
            WHelper.XSupport_LogInfo("DrugDataChap_CtrlX", "Starting");
            // InitializeComponent must run before the two calls below, because they write to
            // labelCh* and tbCh* elements that exist only once the XAML tree is built.
            this.InitializeComponent();

            this.ShowStaticTextStr();
            this.SetActionTextAction();
        }

        #endregion

        #region Public Methods and Operators

        public void Init()
        {
            WHelper.XSupport_LogInfo("DrugDataChap_CtrlX", "Starting (Init)");

            // Each call builds new delegates bound to whatever object GlobalVarX.tp refers to at
            // that moment. Calling Init after GlobalVarX.tp has been replaced points the five
            // elements at the new object's ActionTextAction.
            this.SetActionTextAction();
        }

        /// <summary>
        /// The set action text action.
        /// </summary>
        public void SetActionTextAction()
        {
            this.tbChDefinition.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbChApply.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbChAvoidApply.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbChCharacter.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
            this.tbChCurrentStudy.pActionLeftMouseUp = new ActionText.ActionLeftMouseUp(GlobalVarX.tp.ActionTextAction);
        }
        #endregion

        #region Methods

        private void DrugDataChap_CtrlX_Loaded(object sender, EventArgs e)
        {
        }

        private void ShowStaticTextStr()
        {
            this.labelChCurrentStudy.Text = $"{RS_ChineseMDS.RS_CurrentStudy}:";
            this.labelChCharacter.Text = $"{RS_ChineseMDS.RS_Character}:";
            this.labelChAvoidApply.Text = $"{RS_ChineseMDS.RS_AvoidApply}:";             
            // labelChApply shows the RS_Diagnose string, not a resource named after Apply.
            this.labelChApply.Text = $"{RS_ChineseMDS.RS_Diagnose}:";
            this.labelChDefinition.Text = $"{RS_ChineseMDS.RS_Definition}:";
        }
        private void splitContainer20_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The spec has one entry per row, made of a label name and two integers separated by
            // commas, with entries split by semicolons. The last entry, labelChCurrentStudy,
            // carries -1,-1, where the others carry values such as 40,55.
            GlobalVarX.tp.ResizeGridRow(splitContainer20, sender, "labelChDefinition,40,55;labelChApply,60,230;labelChAvoidApply,50,110;labelChCharacter,40,70;labelChCurrentStudy,-1,-1");
        }
        #endregion
    }
}
