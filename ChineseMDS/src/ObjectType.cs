
/*
 * Declares MDObjectType, listing login and page kinds, and PMode, the text editor's action and
 * edit modes. It also holds a small panel struct and a static class whose single field keeps one
 * shared PMode.
 */
namespace ChineseMDS
{

    /// <summary>
    /// 展示需要的对象类型.
    /// </summary>
    public enum MDObjectType
    {
        /// <summary>
        /// Member order sets the underlying values, starting with Login as 0, so inserting a member
        /// renumbers all later ones.
        /// </summary>
        Login,
        AcupunctureData_Page,
        AcupunctureQuery_Page,
        AcupunctureTree_Page,
        DrugData_Page,
        DrugQueryOne_Page,
        DrugQuery_Page,
        DrugTreeOne_Page,
        DrugTree_Page,
        ExpertPData_Page,
        ExpertPQuery_Page,
        ExpertPTree_Page,
        MDCureQueryUI_Page,
        MDCureUI_Page,
        MDPatientUI_Page,
        MDRoleUI_Page,
        MDUserUI_Page,
        MediaPlayCtrl_Page,
        PairData_Page,
        PairQuery_Page,
        PairTree_Page,
        Patient_Page,
        PrescriptionData_Page,
        PrescriptionQuery_Page,
        PrescriptionTree_Page,
        ReasonData_Page,
        ReasonQuery_Page,
        ReasonTree_Page,
        SongData_Page,
        SongQuery_Page,
        SongTree_Page,
        UsageData_Page,
        UsageQuery_Page,
        UsageTree_Page,
        WMediaPlayCtrl_Page,
        XDGDrugChapter_Page,
        XFrontPageTree_Page,
        XFrontPage_Page,
        XMDXBook_Page,
        XRoleAdmin_Page,
        XUserAdmin_Page,
    }
    /// <summary>
    /// 文本编辑器动作枚举模式
    /// </summary>
    public enum PMode
    {
        ActionMode,
        EditMode
    }
    /// <summary>
    /// As a value type, each copy is independent, so changing a copy's fields leaves the original
    /// unchanged.
    /// </summary>
    public struct XPANELITEM
    {
        public string panelName;
        public int panelIdx;
        public int panelIdx2;
        public int setByFunc;
    }
    public static class ActionTextPMode
    {
        /// <summary>
        /// This static field is shared by all callers and reads as ActionMode, the zero value,
        /// until it is assigned.
        /// </summary>
        public static ChineseMDS.PMode pmode ;
    }

}
