/*
 * Provides static service wrappers for three levels of cure-type records (subsection, part and
 * subpart), converting between the database-bound model classes (AC...) and the view-model classes
 * (XAC...) that callers receive. Each query wrapper creates an empty model, lets the model's own
 * load method fill it, and then turns the resulting chain, linked through next, into an
 * ObservableCollection. Each write wrapper goes the other way: it converts the view model to a
 * model, calls the model's add, edit or delete, and converts the result back. Conversions recurse
 * down the hierarchy, so a subsection carries its parts and a part carries its subparts. Every
 * wrapper sets its ServiceError out parameter to null, and nothing here assigns it any other
 * value.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using Com.Torvilio.Acupuncture;

namespace Com.Torvilio.Acupuncture_WCF
{
    /// <summary>
    /// acupoint: 針灸穴位
    /// Acuneedle: 針灸針刺工具鋼針
    /// Accuherb: 針灸用藥條
    /// Acumedicine: 針灸中草藥工具
    /// AcuCureType: 針灸療法名稱
    /// Acu_Drugs:針灸用藥工具
    /// AcuUsing: 針灸療法用針工具
    /// </summary>
    public partial class Acupuncture_WCF
    {
        #region AcuCureTypeSubSection
        /// <summary>
        /// Lists full subsection rows by building a WHERE clause from the optional filters, then
        /// loading them through the model's GetDBbySql. A negative iSource, iParent or iStatus, or
        /// a null or empty XOwner, drops that filter. iCurrent is always applied. cLevel and
        /// maxLevel are passed to the model unchanged.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection>
        XACAcuCureTypeSubSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubSection s = new ACAcuCureTypeSubSection();
            string myQuery = "SELECT * from AcuCureTypeSubSection WHERE ";
            // Single quotes in the owner are doubled so the value stays inside one SQL string
            // literal. Because the match uses like, any pattern characters in XOwner still act as
            // wildcards.
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // Each optional clause ends in " AND " so the next clause can follow it directly. The
            // XCurrent clause added last closes the chain, so the WHERE is never left dangling.
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            // Example: XOwner "a", iSource -1, iParent 5, iStatus -1 and iCurrent 1 produce
            // "SELECT * from AcuCureTypeSubSection WHERE  XOwner like 'a' AND  XParent_IDX = 5 AND
            // XCurrent = 1".
            myQuery += " XCurrent = " + iCurrent.ToString();
            // The model object fills itself, and any further rows hang off it through next. The
            // list conversion below walks that chain.
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureTypeSubSection_M2VMList(s);
        }
        /// <summary>
        /// Runs a caller-supplied SQL text as-is through the model and returns every loaded
        /// subsection with its nested parts.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection>
        XACAcuCureTypeSubSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubSection s = new ACAcuCureTypeSubSection();
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuCureTypeSubSection_M2VMList(s);
        }
        /// <summary>
        /// Delegates the name search, including the source and parent filters, entirely to the
        /// model's FindByCureTypeSubSectionName, and then converts whatever chain it leaves.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection>
        XACAcuCureTypeSubSection_FindByCureTypeSubSectionName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubSection s = new ACAcuCureTypeSubSection();
            s.FindByCureTypeSubSectionName(connectStr, sValue, iSource, iParent);
            return ACAcuCureTypeSubSection_M2VMList(s);
        }
        /// <summary>
        /// Loads one subsection head by id. Only the head object is converted; any record linked
        /// through next is not included in the result.
        /// </summary>
        public static XACAcuCureTypeSubSection
        XACAcuCureTypeSubSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubSection s = new ACAcuCureTypeSubSection();
            s.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureTypeSubSection_M2VM(s);
        }
        /// <summary>
        /// Loads the subsection heads that belong to parent iPar and returns them as a collection.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection>
        XACAcuCureTypeSubSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubSection s = new ACAcuCureTypeSubSection();
            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureTypeSubSection_M2VMList(s);
        }
        /// <summary>
        /// Returns the column list used for head queries. It must stay identical to the column list
        /// in ListDBHead so that callers that rely on it see the same fields.
        /// </summary>
        public static string
        XACAcuCureTypeSubSection_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureTypeSubSectionName";
        }
        /// <summary>
        /// Works like ListDB, with the same filter rules, but selects only the head columns and
        /// loads them through GetDBHeadbySql. Fields outside that list are left as the model's
        /// defaults, and the conversion turns null strings into "".
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection>
        XACAcuCureTypeSubSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubSection s = new ACAcuCureTypeSubSection();
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureTypeSubSectionName from AcuCureTypeSubSection WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureTypeSubSection_M2VMList(s);
        }
        /// <summary>
        /// Passes sFilter unchanged to the model's GetDBHeadbyFilter. How the filter text is
        /// combined into SQL is decided by the model.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection>
        XACAcuCureTypeSubSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubSection s = new ACAcuCureTypeSubSection();
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuCureTypeSubSection_M2VMList(s);
        }
        /// <summary>
        /// Adds the distinct flag and the nMax limit to the filter query. Both are forwarded
        /// unchanged to the model.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection>
        XACAcuCureTypeSubSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubSection s = new ACAcuCureTypeSubSection();
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuCureTypeSubSection_M2VMList(s);
        }
        /// <summary>
        /// Runs sQuery through the model's GetDBHeadbySqlX variant rather than GetDBHeadbySql.
        /// Otherwise it is the same as the wrapper below.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection>
        XACAcuCureTypeSubSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubSection s = new ACAcuCureTypeSubSection();
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCureTypeSubSection_M2VMList(s);
        }
        /// <summary>
        /// Runs a caller-supplied head query through the model's GetDBHeadbySql and converts the
        /// chain it loads.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection>
        XACAcuCureTypeSubSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubSection s = new ACAcuCureTypeSubSection();
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureTypeSubSection_M2VMList(s);
        }
        /// <summary>
        /// Converts one subsection view model into a model and recurses into its part list. The
        /// view model must not be null, because its fields are read without a check.
        /// </summary>
        public static ACAcuCureTypeSubSection
        ACAcuCureTypeSubSection_VM2M(XACAcuCureTypeSubSection s)
        {
            ACAcuCureTypeSubSection t = new ACAcuCureTypeSubSection();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;
            // A record with no creation time is treated as new. It is stamped with the current
            // time and given default privilege, current and status values. These defaults are
            // written onto the incoming view model itself before being copied, so the caller's
            // object is changed too. XOwner is never defaulted.
            if (s.XCreateTime == null || !s.XCreateTime.HasValue)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            t.XCreateTime = s.XCreateTime;
            t.XTime = s.XTime;
            t.XOwner = s.XOwner;
            t.XReadPrvg = s.XReadPrvg;
            t.XWritePrvg = s.XWritePrvg;
            t.XCurrent = s.XCurrent;
            t.XStatus = s.XStatus;
            // Null strings become "" so the model never carries null text fields. The same rule is
            // applied again in the model-to-view-model direction.
            if (s.CureTypeSubSection != null) t.CureTypeSubSection = s.CureTypeSubSection; else t.CureTypeSubSection = "";
            if (s.CureTypeSubSectionName != null) t.CureTypeSubSectionName = s.CureTypeSubSectionName; else t.CureTypeSubSectionName = "";
            if (s.CureTypeSubSectionContent != null) t.CureTypeSubSectionContent = s.CureTypeSubSectionContent; else t.CureTypeSubSectionContent = "";
            if (s.CureTypeSubSectionPictureFile != null) t.CureTypeSubSectionPictureFile = s.CureTypeSubSectionPictureFile; else t.CureTypeSubSectionPictureFile = "";
            if (s.CureTypeSubSectionVideoFile != null) t.CureTypeSubSectionVideoFile = s.CureTypeSubSectionVideoFile; else t.CureTypeSubSectionVideoFile = "";
            // A null or empty part collection becomes a null part chain (see
            // ACAcuCureTypePart_VM2MList).
            t.aAcuCureTypePart = ACAcuCureTypePart_VM2MList(s.aAcuCureTypePart);
            return t;
        }
        /// <summary>
        /// Converts a single model into a view model without following next. The nested part chain
        /// is converted fully by the list method.
        /// </summary>
        public static XACAcuCureTypeSubSection
        ACAcuCureTypeSubSection_M2VM(ACAcuCureTypeSubSection s)
        {
            XACAcuCureTypeSubSection t = new XACAcuCureTypeSubSection();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;
            t.XCreateTime = s.XCreateTime;
            t.XTime = s.XTime;
            t.XOwner = s.XOwner;
            t.XReadPrvg = s.XReadPrvg;
            t.XWritePrvg = s.XWritePrvg;
            t.XCurrent = s.XCurrent;
            t.XStatus = s.XStatus;
            if (s.CureTypeSubSection != null) t.CureTypeSubSection = s.CureTypeSubSection; else t.CureTypeSubSection = "";
            if (s.CureTypeSubSectionName != null) t.CureTypeSubSectionName = s.CureTypeSubSectionName; else t.CureTypeSubSectionName = "";
            if (s.CureTypeSubSectionContent != null) t.CureTypeSubSectionContent = s.CureTypeSubSectionContent; else t.CureTypeSubSectionContent = "";
            if (s.CureTypeSubSectionPictureFile != null) t.CureTypeSubSectionPictureFile = s.CureTypeSubSectionPictureFile; else t.CureTypeSubSectionPictureFile = "";
            if (s.CureTypeSubSectionVideoFile != null) t.CureTypeSubSectionVideoFile = s.CureTypeSubSectionVideoFile; else t.CureTypeSubSectionVideoFile = "";
            // A null part chain yields a null collection, not an empty one.
            t.aAcuCureTypePart = ACAcuCureTypePart_M2VMList(s.aAcuCureTypePart);
            return t;
        }
        /// <summary>
        /// Walks the model chain through next and appends one view model per node, keeping the
        /// chain's order.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubSection>
        ACAcuCureTypeSubSection_M2VMList(ACAcuCureTypeSubSection s)
        {
            // A null head yields null. A non-null head whose IDX is 0 or less yields an empty
            // collection, so callers must handle both results.
            if (s == null) return null;
            ObservableCollection<XACAcuCureTypeSubSection> aL = new ObservableCollection<XACAcuCureTypeSubSection>();
            // The walk stops at the first node with IDX 0 or less, even if later nodes exist. An
            // unfilled placeholder model therefore never appears in the result.
            while (s != null && s.IDX > 0)
            {
                XACAcuCureTypeSubSection t = new XACAcuCureTypeSubSection();
                t.IDX = s.IDX;
                t.XSource_IDX = s.XSource_IDX;
                t.XParent_IDX = s.XParent_IDX;
                t.XParent_TBL = s.XParent_TBL;
                t.XParent_OBJ = s.XParent_OBJ;
                t.XCreateTime = s.XCreateTime;
                t.XTime = s.XTime;
                t.XOwner = s.XOwner;
                t.XReadPrvg = s.XReadPrvg;
                t.XWritePrvg = s.XWritePrvg;
                t.XCurrent = s.XCurrent;
                t.XStatus = s.XStatus;
                if (s.CureTypeSubSection != null) t.CureTypeSubSection = s.CureTypeSubSection; else t.CureTypeSubSection = "";
                if (s.CureTypeSubSectionName != null) t.CureTypeSubSectionName = s.CureTypeSubSectionName; else t.CureTypeSubSectionName = "";
                if (s.CureTypeSubSectionContent != null) t.CureTypeSubSectionContent = s.CureTypeSubSectionContent; else t.CureTypeSubSectionContent = "";
                if (s.CureTypeSubSectionPictureFile != null) t.CureTypeSubSectionPictureFile = s.CureTypeSubSectionPictureFile; else t.CureTypeSubSectionPictureFile = "";
                if (s.CureTypeSubSectionVideoFile != null) t.CureTypeSubSectionVideoFile = s.CureTypeSubSectionVideoFile; else t.CureTypeSubSectionVideoFile = "";
                t.aAcuCureTypePart = ACAcuCureTypePart_M2VMList(s.aAcuCureTypePart);
                aL.Add(t);
                // Advances to the next loaded record. The loop ends when next is null.
                s = s.next;
            }
            return aL;
        }
        /// <summary>
        /// Rebuilds a linked model chain from a collection and returns its head. Example: view
        /// models A, B, C become A.next = B, B.next = C, and A is returned.
        /// </summary>
        public static ACAcuCureTypeSubSection
        ACAcuCureTypeSubSection_VM2MList(ObservableCollection<XACAcuCureTypeSubSection> aList)
        {
            // A null or empty collection returns null rather than an empty model.
            // ACAcuCureTypeSubSection_M2VMList maps a null chain back to null, not to an empty
            // collection.
            if (aList == null || aList.Count <= 0) return null;
            ACAcuCureTypeSubSection tHdr = null;
            ACAcuCureTypeSubSection sPrev = null;
            foreach (XACAcuCureTypeSubSection x in aList)
            {
                ACAcuCureTypeSubSection s = ACAcuCureTypeSubSection_VM2M(x);
                // The first converted node becomes the head. Each later node is attached to the
                // previous one, which preserves the collection's order.
                if (sPrev == null) tHdr = s; else sPrev.next = s;
                sPrev = s;
            }
            return tHdr;
        }
        #endregion

        #region AcuCureTypePart
        /// <summary>
        /// Converts the part, with its subparts, to a model and asks the model to insert itself.
        /// fChild and fCheckName are forwarded unchanged. The model is converted back after the
        /// call, so any values AddDB sets on it reach the caller.
        /// </summary>
        public static XACAcuCureTypePart
        XACAcuCureTypePart_AddDB(string connectStr, XACAcuCureTypePart s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart a = ACAcuCureTypePart_VM2M(s);
            // Because the conversion above stamps defaults onto a part with no creation time, a
            // new part is saved with those defaults.
            a.AddDB(connectStr, fChild, fCheckName);
            return ACAcuCureTypePart_M2VM(a);
        }
        /// <summary>
        /// Same flow as AddDB, but calls the model's EditDB. The returned view model reflects the
        /// model's state after the edit.
        /// </summary>
        public static XACAcuCureTypePart
        XACAcuCureTypePart_EditDB(string connectStr, XACAcuCureTypePart s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart a = ACAcuCureTypePart_VM2M(s);
            a.EditDB(connectStr, fChild, fCheckName);
            return ACAcuCureTypePart_M2VM(a);
        }
        /// <summary>
        /// Converts the part and returns the model's DeleteDB result as-is. The meaning of the
        /// integer is defined by the model.
        /// </summary>
        public static int
        XACAcuCureTypePart_DeleteDB(string connectStr, XACAcuCureTypePart s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart a = ACAcuCureTypePart_VM2M(s);
            return a.DeleteDB(connectStr, fChild);
        }
        /// <summary>
        /// Loads a single part by id with the model's GetDB and converts only that head node,
        /// including its subparts.
        /// </summary>
        public static XACAcuCureTypePart
        XACAcuCureTypePart_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            s.GetDB(connectStr, iID, cLevel, maxLevel);

            return ACAcuCureTypePart_M2VM(s);
        }
        /// <summary>
        /// Loads through the model's GetDBx using IDX and returns the whole loaded chain rather
        /// than a single part.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart>
        XACAcuCureTypePart_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            s.GetDBx(connectStr, IDX, cLevel, maxLevel);

            return ACAcuCureTypePart_M2VMList(s);
        }
        /// <summary>
        /// Loads every part under parent iPar and returns them in chain order.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart>
        XACAcuCureTypePart_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return ACAcuCureTypePart_M2VMList(s);
        }
        /// <summary>
        /// Same filter-building rules as the subsection ListDB, applied to the AcuCureTypePart
        /// table with all columns selected.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart>
        XACAcuCureTypePart_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            // The table name is fixed, and all later clauses are appended to this WHERE.
            string myQuery = "SELECT * from AcuCureTypePart WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuCureTypePart_M2VMList(s);
        }
        /// <summary>
        /// Runs caller-supplied SQL unchanged through the model's GetDBbySql and converts the
        /// loaded chain.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart>
        XACAcuCureTypePart_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuCureTypePart_M2VMList(s);
        }
        /// <summary>
        /// Delegates the name search to the model, then converts the chain it leaves, stopping at
        /// the first node with IDX 0 or less.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart>
        XACAcuCureTypePart_FindByCureTypePartName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            s.FindByCureTypePartName(connectStr, sValue, iSource, iParent);
            return ACAcuCureTypePart_M2VMList(s);
        }
        /// <summary>
        /// Loads one part head by id. Records linked after it through next are not returned.
        /// </summary>
        public static XACAcuCureTypePart
        XACAcuCureTypePart_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            s.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureTypePart_M2VM(s);
        }
        public static ObservableCollection<XACAcuCureTypePart>
        XACAcuCureTypePart_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureTypePart_M2VMList(s);
        }
        /// <summary>
        /// Head column list for parts. It must match the column list in the part ListDBHead query.
        /// </summary>
        public static string
        XACAcuCureTypePart_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureTypePartName";
        }
        /// <summary>
        /// Head-only variant of the part listing. It uses the same optional filters and the
        /// mandatory XCurrent clause as ListDB.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart>
        XACAcuCureTypePart_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureTypePartName from AcuCureTypePart WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuCureTypePart_M2VMList(s);
        }
        /// <summary>
        /// Forwards sFilter to the model's GetDBHeadbyFilter and converts the result.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart>
        XACAcuCureTypePart_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuCureTypePart_M2VMList(s);
        }
        /// <summary>
        /// Forwards the distinct flag and the nMax limit with the filter. All filtering and
        /// limiting happens in the model.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart>
        XACAcuCureTypePart_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuCureTypePart_M2VMList(s);
        }
        /// <summary>
        /// Uses the model's GetDBHeadbySqlX variant with the caller's query text.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart>
        XACAcuCureTypePart_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCureTypePart_M2VMList(s);
        }
        /// <summary>
        /// Uses the model's GetDBHeadbySql with the caller's query text.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart>
        XACAcuCureTypePart_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypePart s = new ACAcuCureTypePart();
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuCureTypePart_M2VMList(s);
        }
        /// <summary>
        /// Converts one part view model into a model. The input must be non-null, and it is
        /// modified when it lacks a creation time.
        /// </summary>
        public static ACAcuCureTypePart
        ACAcuCureTypePart_VM2M(XACAcuCureTypePart s)
        {
            ACAcuCureTypePart t = new ACAcuCureTypePart();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;
            // Same new-record defaults as for subsections: the current time for both timestamps,
            // Group read privilege, ALL write privilege, Current, and CheckIn. They are applied to
            // the incoming view model before copying.
            if (s.XCreateTime == null || !s.XCreateTime.HasValue)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            t.XCreateTime = s.XCreateTime;
            t.XTime = s.XTime;
            t.XOwner = s.XOwner;
            t.XReadPrvg = s.XReadPrvg;
            t.XWritePrvg = s.XWritePrvg;
            t.XCurrent = s.XCurrent;
            t.XStatus = s.XStatus;
            // Every text field, including the sequence text, maps null to "".
            if (s.CureTypePartSeq != null) t.CureTypePartSeq = s.CureTypePartSeq; else t.CureTypePartSeq = "";
            if (s.CureTypePartName != null) t.CureTypePartName = s.CureTypePartName; else t.CureTypePartName = "";
            if (s.CureTypePartContent != null) t.CureTypePartContent = s.CureTypePartContent; else t.CureTypePartContent = "";
            if (s.CureTypePartPictureFile != null) t.CureTypePartPictureFile = s.CureTypePartPictureFile; else t.CureTypePartPictureFile = "";
            if (s.CureTypePartVideoFile != null) t.CureTypePartVideoFile = s.CureTypePartVideoFile; else t.CureTypePartVideoFile = "";
            // Recurses into the subpart collection. Its conversion is handled by the
            // ACAcuCureTypeSubPart_VM2MList method.
            t.aAcuCureTypeSubPart = ACAcuCureTypeSubPart_VM2MList(s.aAcuCureTypeSubPart);
            return t;
        }
        /// <summary>
        /// Converts a single part model, ignoring next, and converts its subpart chain into a
        /// collection.
        /// </summary>
        public static XACAcuCureTypePart
        ACAcuCureTypePart_M2VM(ACAcuCureTypePart s)
        {
            XACAcuCureTypePart t = new XACAcuCureTypePart();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;
            t.XCreateTime = s.XCreateTime;
            t.XTime = s.XTime;
            t.XOwner = s.XOwner;
            t.XReadPrvg = s.XReadPrvg;
            t.XWritePrvg = s.XWritePrvg;
            t.XCurrent = s.XCurrent;
            t.XStatus = s.XStatus;
            if (s.CureTypePartSeq != null) t.CureTypePartSeq = s.CureTypePartSeq; else t.CureTypePartSeq = "";
            if (s.CureTypePartName != null) t.CureTypePartName = s.CureTypePartName; else t.CureTypePartName = "";
            if (s.CureTypePartContent != null) t.CureTypePartContent = s.CureTypePartContent; else t.CureTypePartContent = "";
            if (s.CureTypePartPictureFile != null) t.CureTypePartPictureFile = s.CureTypePartPictureFile; else t.CureTypePartPictureFile = "";
            if (s.CureTypePartVideoFile != null) t.CureTypePartVideoFile = s.CureTypePartVideoFile; else t.CureTypePartVideoFile = "";
            // Subpart conversion happens per part, so each part in a list carries its own subpart
            // collection.
            t.aAcuCureTypeSubPart = ACAcuCureTypeSubPart_M2VMList(s.aAcuCureTypeSubPart);
            return t;
        }
        /// <summary>
        /// Walks the part chain like the subsection version, ending at null or at the first node
        /// whose IDX is 0 or less.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart>
        ACAcuCureTypePart_M2VMList(ACAcuCureTypePart s)
        {
            if (s == null) return null;
            ObservableCollection<XACAcuCureTypePart> aL = new ObservableCollection<XACAcuCureTypePart>();
            // The IDX check keeps an empty, never-loaded model out of the collection.
            while (s != null && s.IDX > 0)
            {
                XACAcuCureTypePart t = new XACAcuCureTypePart();
                t.IDX = s.IDX;
                t.XSource_IDX = s.XSource_IDX;
                t.XParent_IDX = s.XParent_IDX;
                t.XParent_TBL = s.XParent_TBL;
                t.XParent_OBJ = s.XParent_OBJ;
                t.XCreateTime = s.XCreateTime;
                t.XTime = s.XTime;
                t.XOwner = s.XOwner;
                t.XReadPrvg = s.XReadPrvg;
                t.XWritePrvg = s.XWritePrvg;
                t.XCurrent = s.XCurrent;
                t.XStatus = s.XStatus;
                if (s.CureTypePartSeq != null) t.CureTypePartSeq = s.CureTypePartSeq; else t.CureTypePartSeq = "";
                if (s.CureTypePartName != null) t.CureTypePartName = s.CureTypePartName; else t.CureTypePartName = "";
                if (s.CureTypePartContent != null) t.CureTypePartContent = s.CureTypePartContent; else t.CureTypePartContent = "";
                if (s.CureTypePartPictureFile != null) t.CureTypePartPictureFile = s.CureTypePartPictureFile; else t.CureTypePartPictureFile = "";
                if (s.CureTypePartVideoFile != null) t.CureTypePartVideoFile = s.CureTypePartVideoFile; else t.CureTypePartVideoFile = "";
                t.aAcuCureTypeSubPart = ACAcuCureTypeSubPart_M2VMList(s.aAcuCureTypeSubPart);
                aL.Add(t);
                s = s.next;
            }
            return aL;
        }
        /// <summary>
        /// Links converted parts into a chain in collection order and returns the first one. A null
        /// or empty collection returns null.
        /// </summary>
        public static ACAcuCureTypePart
        ACAcuCureTypePart_VM2MList(ObservableCollection<XACAcuCureTypePart> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            ACAcuCureTypePart tHdr = null;
            ACAcuCureTypePart sPrev = null;
            foreach (XACAcuCureTypePart x in aList)
            {
                ACAcuCureTypePart s = ACAcuCureTypePart_VM2M(x);
                // The head is set only once. Each later node is attached through the previous
                // node's next.
                if (sPrev == null) tHdr = s; else sPrev.next = s;
                sPrev = s;
            }
            return tHdr;
        }
        #endregion

        #region AcuCureTypeSubPart
        /// <summary>
        /// Converts the subpart, asks the model to insert itself with the given flags, and returns
        /// the model converted back.
        /// </summary>
        public static XACAcuCureTypeSubPart
        XACAcuCureTypeSubPart_AddDB(string connectStr, XACAcuCureTypeSubPart s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubPart a = ACAcuCureTypeSubPart_VM2M(s);
            a.AddDB(connectStr, fChild, fCheckName);
            return ACAcuCureTypeSubPart_M2VM(a);
        }
        /// <summary>
        /// Converts the subpart, asks the model to update itself, and returns the model's state
        /// after the edit.
        /// </summary>
        public static XACAcuCureTypeSubPart
        XACAcuCureTypeSubPart_EditDB(string connectStr, XACAcuCureTypeSubPart s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureTypeSubPart a = ACAcuCureTypeSubPart_VM2M(s);
            a.EditDB(connectStr, fChild, fCheckName);
            return ACAcuCureTypeSubPart_M2VM(a);
        }
        #endregion

    }
}
