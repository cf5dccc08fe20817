/*
 * Converts acupuncture overview records between two shapes and runs database operations on them.
 * The view-model types, prefixed X, hold their children in ObservableCollection instances. The
 * model types link siblings through a next field and reach the database. Each X..._DB wrapper
 * converts its input with a VM2M method, calls the matching model method with the connection
 * string, and converts the model back with M2VM or M2VMList. Conversion recurses downward from
 * sections to subsections to parts, so one call converts a whole tree; the wrappers share no
 * state, and nothing here catches exceptions thrown by the model calls.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Torvilio.Acupuncture;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
        #region ACAcuOverViewSection
        /// <summary>
        /// Builds a model section from a view-model section. It copies the record header fields and
        /// the text fields, then converts the nested subsection collection into a linked chain.
        /// </summary>
        public static ACAcuOverViewSection ACAcuOverViewSection_VM2M(XACAcuOverViewSection s)
        {
            ACAcuOverViewSection u = new ACAcuOverViewSection();
            u.IDX = s.IDX;
            u.XSource_IDX = s.XSource_IDX;
            u.XParent_IDX = s.XParent_IDX;
            u.XParent_TBL = s.XParent_TBL;
            u.XParent_OBJ = s.XParent_OBJ;
            // A view model with no creation time is treated as new. Creation time, edit time,
            // privileges, current flag and status are filled with defaults on the input object
            // itself, so the caller's view model changes too, and a second conversion of it keeps
            // the same values.
            if (!s.XCreateTime.HasValue)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            u.XCreateTime = s.XCreateTime;
            u.XTime = s.XTime;
            u.XOwner = s.XOwner;
            u.XReadPrvg = s.XReadPrvg;
            u.XWritePrvg = s.XWritePrvg;
            u.XCurrent = s.XCurrent;
            u.XStatus = s.XStatus;
            // Null text fields become empty strings here and in every conversion below. XOwner,
            // XParent_TBL and XParent_OBJ are copied as they are and can stay null.
            if (s.OverViewSection != null) u.OverViewSection = s.OverViewSection; else u.OverViewSection = "";
            if (s.OverViewSectionName != null) u.OverViewSectionName = s.OverViewSectionName; else u.OverViewSectionName = "";
            if (s.OverViewSectionContent != null) u.OverViewSectionContent = s.OverViewSectionContent; else u.OverViewSectionContent = "";
            if (s.OverViewSectionPictureFile != null) u.OverViewSectionPictureFile = s.OverViewSectionPictureFile; else u.OverViewSectionPictureFile = "";
            if (s.OverViewSectionVideoFile != null) u.OverViewSectionVideoFile = s.OverViewSectionVideoFile; else u.OverViewSectionVideoFile = "";
            // A null or empty subsection collection yields a null chain, as
            // ACAcuOverViewSubSection_VM2MList returns null for both.
            u.aAcuOverViewSubSection = ACAcuOverViewSubSection_VM2MList(s.aAcuOverViewSubSection);
            return u;
        }

        /// <summary>
        /// Reverse of the method above for a single node. Its next field is not followed, so only
        /// this section and its own subsection tree are converted; unlike VM2M, no defaults are
        /// filled in.
        /// </summary>
        public static XACAcuOverViewSection ACAcuOverViewSection_M2VM(ACAcuOverViewSection s)
        {
            XACAcuOverViewSection u = new XACAcuOverViewSection();
            u.IDX = s.IDX;
            u.XSource_IDX = s.XSource_IDX;
            u.XParent_IDX = s.XParent_IDX;
            u.XParent_TBL = s.XParent_TBL;
            u.XParent_OBJ = s.XParent_OBJ;
            u.XCreateTime = s.XCreateTime;
            u.XTime = s.XTime;
            u.XOwner = s.XOwner;
            u.XReadPrvg = s.XReadPrvg;
            u.XWritePrvg = s.XWritePrvg;
            u.XCurrent = s.XCurrent;
            u.XStatus = s.XStatus;
            if (s.OverViewSection != null) u.OverViewSection = s.OverViewSection; else u.OverViewSection = "";
            if (s.OverViewSectionName != null) u.OverViewSectionName = s.OverViewSectionName; else u.OverViewSectionName = "";
            if (s.OverViewSectionContent != null) u.OverViewSectionContent = s.OverViewSectionContent; else u.OverViewSectionContent = "";
            if (s.OverViewSectionPictureFile != null) u.OverViewSectionPictureFile = s.OverViewSectionPictureFile; else u.OverViewSectionPictureFile = "";
            if (s.OverViewSectionVideoFile != null) u.OverViewSectionVideoFile = s.OverViewSectionVideoFile; else u.OverViewSectionVideoFile = "";
            u.aAcuOverViewSubSection = ACAcuOverViewSubSection_M2VMList(s.aAcuOverViewSubSection);
            return u;
        }

        /// <summary>
        /// Walks a model chain through next and returns one view model per node. The field copying
        /// is written inline rather than by calling ACAcuOverViewSection_M2VM, so a field added to
        /// one must be added to the other.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSection> ACAcuOverViewSection_M2VMList(ACAcuOverViewSection s)
        {
            // A null head gives null, while a non-null head whose IDX is zero or less gives an
            // empty collection; callers must handle both.
            if (s == null) return null;
            ObservableCollection<XACAcuOverViewSection> aList = new ObservableCollection<XACAcuOverViewSection>();
            // The walk stops at the first node with an IDX of zero or less, even if further nodes
            // follow. Example: a chain with IDX 4, 9, 0, 7 yields two view models, for 4 and 9.
            while (s != null && s.IDX > 0)
            {
                XACAcuOverViewSection u = new XACAcuOverViewSection();
                u.IDX = s.IDX;
                u.XSource_IDX = s.XSource_IDX;
                u.XParent_IDX = s.XParent_IDX;
                u.XParent_TBL = s.XParent_TBL;
                u.XParent_OBJ = s.XParent_OBJ;
                u.XCreateTime = s.XCreateTime;
                u.XTime = s.XTime;
                u.XOwner = s.XOwner;
                u.XReadPrvg = s.XReadPrvg;
                u.XWritePrvg = s.XWritePrvg;
                u.XCurrent = s.XCurrent;
                u.XStatus = s.XStatus;
                if (s.OverViewSection != null) u.OverViewSection = s.OverViewSection; else u.OverViewSection = "";
                if (s.OverViewSectionName != null) u.OverViewSectionName = s.OverViewSectionName; else u.OverViewSectionName = "";
                if (s.OverViewSectionContent != null) u.OverViewSectionContent = s.OverViewSectionContent; else u.OverViewSectionContent = "";
                if (s.OverViewSectionPictureFile != null) u.OverViewSectionPictureFile = s.OverViewSectionPictureFile; else u.OverViewSectionPictureFile = "";
                if (s.OverViewSectionVideoFile != null) u.OverViewSectionVideoFile = s.OverViewSectionVideoFile; else u.OverViewSectionVideoFile = "";
                // Each node's subsection chain is converted recursively, so the whole tree below
                // every section is copied.
                u.aAcuOverViewSubSection = ACAcuOverViewSubSection_M2VMList(s.aAcuOverViewSubSection);
                aList.Add(u);
                s = s.next;
            }
            return aList;
        }

        /// <summary>
        /// Links converted sections in collection order. head keeps the first node, and v trails as
        /// the last linked node so each new node is attached to its next field. Example: items A,
        /// B, C give head A, with A.next B and B.next C.
        /// </summary>
        public static ACAcuOverViewSection ACAcuOverViewSection_VM2MList(ObservableCollection<XACAcuOverViewSection> aList)
        {
            // Null and empty input both give null rather than an empty chain.
            if (aList == null || aList.Count <= 0) return null;
            ACAcuOverViewSection head = null;
            ACAcuOverViewSection u, v = null;
            foreach (XACAcuOverViewSection s in aList)
            {
                u = Acupuncture_WCF.ACAcuOverViewSection_VM2M(s);
                if (v == null) head = u; else v.next = u;
                v = u;
            }
            return head;
        }
        #endregion

        #region ACAcuOverViewSubSection
        /// <summary>
        /// Inserts one subsection by converting the input to a model, running AddDB with fChild and
        /// fCheckName passed through, and converting the model back. The result therefore shows the
        /// model's state after the insert, not the caller's input. Because VM2M fills defaults on
        /// s, a new record gets its creation time and privileges at this point.
        /// </summary>
        public static XACAcuOverViewSubSection XACAcuOverViewSubSection_AddDB(string connectStr, XACAcuOverViewSubSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection u = ACAcuOverViewSubSection_VM2M(s);
            u.AddDB(connectStr, fChild, fCheckName);
            return ACAcuOverViewSubSection_M2VM(u);
        }

        /// <summary>
        /// Same shape as the add wrapper, but it calls EditDB; the returned view model again comes
        /// from the model after the call.
        /// </summary>
        public static XACAcuOverViewSubSection XACAcuOverViewSubSection_EditDB(string connectStr, XACAcuOverViewSubSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection u = ACAcuOverViewSubSection_VM2M(s);
            u.EditDB(connectStr, fChild, fCheckName);
            return ACAcuOverViewSubSection_M2VM(u);
        }

        /// <summary>
        /// Deletes through the model and returns DeleteDB's integer unchanged. The input is still
        /// converted first, so defaults are filled on s if it has no creation time.
        /// </summary>
        public static int XACAcuOverViewSubSection_DeleteDB(string connectStr, XACAcuOverViewSubSection s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection u = ACAcuOverViewSubSection_VM2M(s);
            return u.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads by iID into a fresh model and converts that single node, with cLevel and maxLevel
        /// passed through unchanged. Whatever GetDB leaves in the model, even when nothing matches,
        /// is converted as is.
        /// </summary>
        public static XACAcuOverViewSubSection XACAcuOverViewSubSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection s = new ACAcuOverViewSubSection();
            s.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VM(s);
        }

        /// <summary>
        /// Like GetDB, but the result is converted as a chain. It comes back as a collection that
        /// ends at the first node with an IDX of zero or less.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> XACAcuOverViewSubSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection s = new ACAcuOverViewSubSection();
            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VMList(s);
        }

        /// <summary>
        /// Loads by iPar and returns the resulting chain as a collection. A fresh model whose IDX
        /// stays zero or less becomes an empty collection.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> XACAcuOverViewSubSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection s = new ACAcuOverViewSubSection();
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VMList(s);
        }

        /// <summary>
        /// Builds a SELECT over all columns of AcuOverViewSubSection from optional filters and
        /// hands it to GetDBbySql. Each optional condition ends in AND, and the XCurrent test is
        /// always appended last, so the WHERE clause never ends on a dangling AND.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> XACAcuOverViewSubSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection lms = new ACAcuOverViewSubSection();
            string sQuery = "SELECT * from AcuOverViewSubSection WHERE ";
            // A null or empty XOwner skips the owner test. Otherwise single quotes are doubled so
            // the value stays inside one SQL string literal, and because it is matched with LIKE,
            // percent and underscore characters in it act as wildcards.
            if (XOwner != null && XOwner != "") sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // A negative iSource, iParent or iStatus drops its condition. Example: XOwner "a'b",
            // iSource -1, iParent 5, iStatus -1 and iCurrent 1 give WHERE  XOwner like 'a''b' AND
            // XParent_IDX = 5 AND  XCurrent = 1.
            if (iSource >= 0) sQuery = sQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sQuery = sQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) sQuery = sQuery + " XStatus = " + iStatus + " AND ";
            // iCurrent has no skip value, so a negative iCurrent is still compared and matches
            // only rows holding that same value.
            sQuery = sQuery + " XCurrent = " + iCurrent;
            lms.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VMList(lms);
        }

        /// <summary>
        /// Runs the caller's query text unchanged through GetDBbySql and returns the rows as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> XACAcuOverViewSubSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection s = new ACAcuOverViewSubSection();
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VMList(s);
        }

        /// <summary>
        /// Searches by subsection name, with sValue, iSource and iParent passed straight to the
        /// model; this wrapper takes no level arguments.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> XACAcuOverViewSubSection_FindByOverViewSubSectionName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection s = new ACAcuOverViewSubSection();
            s.FindByOverViewSubSectionName(connectStr, sValue, iSource, iParent);
            return ACAcuOverViewSubSection_M2VMList(s);
        }

        /// <summary>
        /// Loads through GetDBHead by iID and converts one node; text fields the model leaves null
        /// arrive as empty strings.
        /// </summary>
        public static XACAcuOverViewSubSection XACAcuOverViewSubSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection s = new ACAcuOverViewSubSection();
            s.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VM(s);
        }

        /// <summary>
        /// Chain form of the head load by parent, returned as a collection.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> XACAcuOverViewSubSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection s = new ACAcuOverViewSubSection();
            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VMList(s);
        }

        /// <summary>
        /// Returns a fixed column list that matches the SELECT in
        /// XACAcuOverViewSubSection_ListDBHead, so the two must be changed together. It makes no
        /// database call.
        /// </summary>
        public static string XACAcuOverViewSubSection_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,OverViewSubSectionName";
        }

        /// <summary>
        /// Same filter building as XACAcuOverViewSubSection_ListDB, but it selects only the listed
        /// header columns and reads through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> XACAcuOverViewSubSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection lms = new ACAcuOverViewSubSection();
            // Content, picture and video columns are not selected. After conversion those fields
            // hold whatever GetDBHeadbySql leaves in the model, and any null becomes an empty
            // string.
            string sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,OverViewSubSectionName from AcuOverViewSubSection WHERE ";
            if (XOwner != null && XOwner != "") sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sQuery = sQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sQuery = sQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) sQuery = sQuery + " XStatus = " + iStatus + " AND ";
            sQuery = sQuery + " XCurrent = " + iCurrent;
            lms.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VMList(lms);
        }

        /// <summary>
        /// Passes sFilter to GetDBHeadbyFilter unchanged; how it becomes SQL is decided by the
        /// model.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> XACAcuOverViewSubSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection s = new ACAcuOverViewSubSection();
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VMList(s);
        }

        /// <summary>
        /// Filter load with IsDistinct and nMax passed through to GetDBHeadbyFilterX. The result
        /// list still stops at the first node with an IDX of zero or less.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> XACAcuOverViewSubSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection s = new ACAcuOverViewSubSection();
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VMList(s);
        }

        /// <summary>
        /// Passes sQuery to GetDBHeadbySqlX and converts the chain it leaves.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> XACAcuOverViewSubSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection s = new ACAcuOverViewSubSection();
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VMList(s);
        }

        /// <summary>
        /// Passes myQuery to GetDBHeadbySql, so callers supply the full statement.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> XACAcuOverViewSubSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewSubSection s = new ACAcuOverViewSubSection();
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuOverViewSubSection_M2VMList(s);
        }

        /// <summary>
        /// Subsection counterpart of ACAcuOverViewSection_VM2M, with the same default filling on
        /// the input and the same null-to-empty rule. Its part collection becomes a linked chain
        /// through ACAcuOverViewPart_VM2MList.
        /// </summary>
        public static ACAcuOverViewSubSection ACAcuOverViewSubSection_VM2M(XACAcuOverViewSubSection s)
        {
            ACAcuOverViewSubSection u = new ACAcuOverViewSubSection();
            u.IDX = s.IDX;
            u.XSource_IDX = s.XSource_IDX;
            u.XParent_IDX = s.XParent_IDX;
            u.XParent_TBL = s.XParent_TBL;
            u.XParent_OBJ = s.XParent_OBJ;
            // Defaults are written to s before copying so that model and view model agree. An
            // input that already has a creation time keeps all its own privilege and status
            // values, even zero ones.
            if (!s.XCreateTime.HasValue)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            u.XCreateTime = s.XCreateTime;
            u.XTime = s.XTime;
            u.XOwner = s.XOwner;
            u.XReadPrvg = s.XReadPrvg;
            u.XWritePrvg = s.XWritePrvg;
            u.XCurrent = s.XCurrent;
            u.XStatus = s.XStatus;
            if (s.OverViewSubSection != null) u.OverViewSubSection = s.OverViewSubSection; else u.OverViewSubSection = "";
            if (s.OverViewSubSectionName != null) u.OverViewSubSectionName = s.OverViewSubSectionName; else u.OverViewSubSectionName = "";
            if (s.OverViewSubSectionContent != null) u.OverViewSubSectionContent = s.OverViewSubSectionContent; else u.OverViewSubSectionContent = "";
            if (s.OverViewSubSectionPictureFile != null) u.OverViewSubSectionPictureFile = s.OverViewSubSectionPictureFile; else u.OverViewSubSectionPictureFile = "";
            if (s.OverViewSubSectionVideoFile != null) u.OverViewSubSectionVideoFile = s.OverViewSubSectionVideoFile; else u.OverViewSubSectionVideoFile = "";
            // Converting parts here means a section conversion reaches down two levels, from
            // sections to subsections to parts.
            u.aAcuOverViewPart = ACAcuOverViewPart_VM2MList(s.aAcuOverViewPart);
            return u;
        }

        /// <summary>
        /// Single-node conversion back to a view model. next is not followed, so sibling
        /// subsections are dropped, while this node's parts are converted as a collection.
        /// </summary>
        public static XACAcuOverViewSubSection ACAcuOverViewSubSection_M2VM(ACAcuOverViewSubSection s)
        {
            XACAcuOverViewSubSection u = new XACAcuOverViewSubSection();
            u.IDX = s.IDX;
            u.XSource_IDX = s.XSource_IDX;
            u.XParent_IDX = s.XParent_IDX;
            u.XParent_TBL = s.XParent_TBL;
            u.XParent_OBJ = s.XParent_OBJ;
            u.XCreateTime = s.XCreateTime;
            u.XTime = s.XTime;
            u.XOwner = s.XOwner;
            u.XReadPrvg = s.XReadPrvg;
            u.XWritePrvg = s.XWritePrvg;
            u.XCurrent = s.XCurrent;
            u.XStatus = s.XStatus;
            if (s.OverViewSubSection != null) u.OverViewSubSection = s.OverViewSubSection; else u.OverViewSubSection = "";
            if (s.OverViewSubSectionName != null) u.OverViewSubSectionName = s.OverViewSubSectionName; else u.OverViewSubSectionName = "";
            if (s.OverViewSubSectionContent != null) u.OverViewSubSectionContent = s.OverViewSubSectionContent; else u.OverViewSubSectionContent = "";
            if (s.OverViewSubSectionPictureFile != null) u.OverViewSubSectionPictureFile = s.OverViewSubSectionPictureFile; else u.OverViewSubSectionPictureFile = "";
            if (s.OverViewSubSectionVideoFile != null) u.OverViewSubSectionVideoFile = s.OverViewSubSectionVideoFile; else u.OverViewSubSectionVideoFile = "";
            u.aAcuOverViewPart = ACAcuOverViewPart_M2VMList(s.aAcuOverViewPart);
            return u;
        }

        /// <summary>
        /// Chain walk for subsections, with the field copying repeated inline; keep it in step with
        /// ACAcuOverViewSubSection_M2VM. The same null-head and IDX stop rules apply as in the
        /// section walk.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewSubSection> ACAcuOverViewSubSection_M2VMList(ACAcuOverViewSubSection s)
        {
            if (s == null) return null;
            ObservableCollection<XACAcuOverViewSubSection> aList = new ObservableCollection<XACAcuOverViewSubSection>();
            // Example: a head with IDX 3 followed by IDX 8 and then null gives a two-item
            // collection; a head with IDX 0 gives an empty collection.
            while (s != null && s.IDX > 0)
            {
                XACAcuOverViewSubSection u = new XACAcuOverViewSubSection();
                u.IDX = s.IDX;
                u.XSource_IDX = s.XSource_IDX;
                u.XParent_IDX = s.XParent_IDX;
                u.XParent_TBL = s.XParent_TBL;
                u.XParent_OBJ = s.XParent_OBJ;
                u.XCreateTime = s.XCreateTime;
                u.XTime = s.XTime;
                u.XOwner = s.XOwner;
                u.XReadPrvg = s.XReadPrvg;
                u.XWritePrvg = s.XWritePrvg;
                u.XCurrent = s.XCurrent;
                u.XStatus = s.XStatus;
                if (s.OverViewSubSection != null) u.OverViewSubSection = s.OverViewSubSection; else u.OverViewSubSection = "";
                if (s.OverViewSubSectionName != null) u.OverViewSubSectionName = s.OverViewSubSectionName; else u.OverViewSubSectionName = "";
                if (s.OverViewSubSectionContent != null) u.OverViewSubSectionContent = s.OverViewSubSectionContent; else u.OverViewSubSectionContent = "";
                if (s.OverViewSubSectionPictureFile != null) u.OverViewSubSectionPictureFile = s.OverViewSubSectionPictureFile; else u.OverViewSubSectionPictureFile = "";
                if (s.OverViewSubSectionVideoFile != null) u.OverViewSubSectionVideoFile = s.OverViewSubSectionVideoFile; else u.OverViewSubSectionVideoFile = "";
                u.aAcuOverViewPart = ACAcuOverViewPart_M2VMList(s.aAcuOverViewPart);
                aList.Add(u);
                s = s.next;
            }
            return aList;
        }

        /// <summary>
        /// Same linking as ACAcuOverViewSection_VM2MList, with one VM2M call per item in collection
        /// order. Each item's defaults and part chain are built as it is linked.
        /// </summary>
        public static ACAcuOverViewSubSection ACAcuOverViewSubSection_VM2MList(ObservableCollection<XACAcuOverViewSubSection> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            ACAcuOverViewSubSection head = null;
            ACAcuOverViewSubSection u, v = null;
            foreach (XACAcuOverViewSubSection s in aList)
            {
                u = Acupuncture_WCF.ACAcuOverViewSubSection_VM2M(s);
                // The first converted node becomes head, and every later one is attached to the
                // previous node's next.
                if (v == null) head = u; else v.next = u;
                v = u;
            }
            return head;
        }
        #endregion

        #region ACAcuOverViewPart
        /// <summary>
        /// Part insert with the same convert, AddDB, convert shape as the subsection wrapper, using
        /// ACAcuOverViewPart_VM2M and ACAcuOverViewPart_M2VM.
        /// </summary>
        public static XACAcuOverViewPart XACAcuOverViewPart_AddDB(string connectStr, XACAcuOverViewPart s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart u = ACAcuOverViewPart_VM2M(s);
            u.AddDB(connectStr, fChild, fCheckName);
            return ACAcuOverViewPart_M2VM(u);
        }

        /// <summary>
        /// Part edit; the view model returned is built from the model after EditDB.
        /// </summary>
        public static XACAcuOverViewPart XACAcuOverViewPart_EditDB(string connectStr, XACAcuOverViewPart s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart u = ACAcuOverViewPart_VM2M(s);
            u.EditDB(connectStr, fChild, fCheckName);
            return ACAcuOverViewPart_M2VM(u);
        }

        /// <summary>
        /// Part delete; returns DeleteDB's result as is, after VM2M has filled defaults on s if
        /// needed.
        /// </summary>
        public static int XACAcuOverViewPart_DeleteDB(string connectStr, XACAcuOverViewPart s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart u = ACAcuOverViewPart_VM2M(s);
            return u.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads one part by iID and converts only that node, ignoring any next link.
        /// </summary>
        public static XACAcuOverViewPart XACAcuOverViewPart_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart s = new ACAcuOverViewPart();
            s.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuOverViewPart_M2VM(s);
        }

        /// <summary>
        /// Loads parts with GetDBx and converts the resulting chain into a collection.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewPart> XACAcuOverViewPart_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart s = new ACAcuOverViewPart();
            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuOverViewPart_M2VMList(s);
        }

        /// <summary>
        /// Loads parts by iPar and returns them as a collection; an empty result gives an empty
        /// collection, not null.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewPart> XACAcuOverViewPart_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart s = new ACAcuOverViewPart();
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuOverViewPart_M2VMList(s);
        }

        /// <summary>
        /// Same WHERE building as XACAcuOverViewSubSection_ListDB, but against AcuOverViewPart. The
        /// owner is matched by LIKE, a negative iSource, iParent or iStatus is skipped, and
        /// XCurrent is always tested.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewPart> XACAcuOverViewPart_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart lms = new ACAcuOverViewPart();
            string sQuery = "SELECT * from AcuOverViewPart WHERE ";
            if (XOwner != null && XOwner != "") sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sQuery = sQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sQuery = sQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) sQuery = sQuery + " XStatus = " + iStatus + " AND ";
            // Example: an empty XOwner, with iSource, iParent and iStatus all -1 and iCurrent 1,
            // gives SELECT * from AcuOverViewPart WHERE  XCurrent = 1.
            sQuery = sQuery + " XCurrent = " + iCurrent;
            lms.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuOverViewPart_M2VMList(lms);
        }

        /// <summary>
        /// Runs the caller's statement through the part model's GetDBbySql and converts the chain.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewPart> XACAcuOverViewPart_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart s = new ACAcuOverViewPart();
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuOverViewPart_M2VMList(s);
        }

        /// <summary>
        /// Name search for parts, with sValue, iSource and iParent passed straight through.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewPart> XACAcuOverViewPart_FindByOverViewPartName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart s = new ACAcuOverViewPart();
            s.FindByOverViewPartName(connectStr, sValue, iSource, iParent);
            return ACAcuOverViewPart_M2VMList(s);
        }

        /// <summary>
        /// Loads one part through GetDBHead and converts only that node.
        /// </summary>
        public static XACAcuOverViewPart XACAcuOverViewPart_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart s = new ACAcuOverViewPart();
            s.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuOverViewPart_M2VM(s);
        }

        /// <summary>
        /// Head load of parts by parent, returned as a collection.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewPart> XACAcuOverViewPart_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart s = new ACAcuOverViewPart();
            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuOverViewPart_M2VMList(s);
        }

        /// <summary>
        /// Column list matching the SELECT in XACAcuOverViewPart_ListDBHead, so the two must be
        /// changed together. It makes no database call.
        /// </summary>
        public static string XACAcuOverViewPart_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,OverViewPartName";
        }

        /// <summary>
        /// Lists parts using only the header columns, with the same optional filters as
        /// XACAcuOverViewPart_ListDB, read through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewPart> XACAcuOverViewPart_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart lms = new ACAcuOverViewPart();
            // Only the listed header columns are selected; the other text fields come back empty
            // when the model leaves them null.
            string sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,OverViewPartName from AcuOverViewPart WHERE ";
            if (XOwner != null && XOwner != "") sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sQuery = sQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sQuery = sQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) sQuery = sQuery + " XStatus = " + iStatus + " AND ";
            sQuery = sQuery + " XCurrent = " + iCurrent;
            lms.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuOverViewPart_M2VMList(lms);
        }

        /// <summary>
        /// Passes sFilter to the part model's GetDBHeadbyFilter and converts the chain it leaves
        /// into a collection.
        /// </summary>
        public static ObservableCollection<XACAcuOverViewPart> XACAcuOverViewPart_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuOverViewPart s = new ACAcuOverViewPart();
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuOverViewPart_M2VMList(s);
        }
        #endregion
    }
}
