/*
 * Bridges acupuncture section and subsection records between the view-side types
 * (XACAcuPunchSection, XACAcuPunchSubSection) and the model-side types that do the database work.
 * Each public wrapper follows the same path: it sets ServiceError to null, converts any incoming
 * view object to a model with the _VM2M mappers, calls the matching model method with the
 * connection string, and converts the result back with _M2VM or _M2VMList. Models hold multiple
 * results as a singly linked chain through their next field, while the view side uses
 * ObservableCollection, so the list mappers walk or build that chain. Each mapper also converts
 * the nested children: a section's subsections and a subsection's punch parts.
 */
using System;
using System.Collections.ObjectModel;
using Com.Torvilio.Acupuncture;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
        #region ACAcuPunchSection
        /// <summary>
        /// Converts the view record to a model, lets the model save its changes, and returns a
        /// fresh view object built from the model after the save, so any values the model changes
        /// during EditDB reach the caller. The flags fChild and fCheckName are passed through
        /// unchanged.
        /// </summary>
        public static XACAcuPunchSection XACAcuPunchSection_EditDB(string connectStr, XACAcuPunchSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Every wrapper in this class sets the out parameter to null and never sets it to
            // anything else.
            ServiceError = null;
            // When the record has no XCreateTime, VM2M also writes default audit values into the
            // caller's own object s before copying, so the caller sees them after this call.
            ACAcuPunchSection d = ACAcuPunchSection_VM2M(s);
            d.EditDB(connectStr, fChild, fCheckName);
            return ACAcuPunchSection_M2VM(d);
        }

        /// <summary>
        /// Returns the model's DeleteDB result unchanged; the record is converted first, so the
        /// model works with the view's IDX and, through VM2M, its subsection chain.
        /// </summary>
        public static int XACAcuPunchSection_DeleteDB(string connectStr, XACAcuPunchSection s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection d = ACAcuPunchSection_VM2M(s);
            return d.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads one section by id into a new model. M2VM copies whatever the model holds without
        /// checking IDX, so unlike the list methods a record that was not found still comes back as
        /// an object and not as null.
        /// </summary>
        public static XACAcuPunchSection XACAcuPunchSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection d = new ACAcuPunchSection();
            d.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuPunchSection_M2VM(d);
        }

        /// <summary>
        /// Returns a list, not a single object: the model may load a chain of records, and M2VMList
        /// turns each node with a positive IDX into one element.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> XACAcuPunchSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection s = new ACAcuPunchSection();
            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuPunchSection_M2VMList(s);

        }
        /// <summary>
        /// Loads the sections under parent iPar. If the chain's head has IDX of zero or less, the
        /// result is an empty collection.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> XACAcuPunchSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection s = new ACAcuPunchSection();
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPunchSection_M2VMList(s);

        }

        /// <summary>
        /// Builds a filtered SELECT over AcuPunchSection and returns full records. XOwner is
        /// skipped when null or empty, and iSource, iParent and iStatus are skipped when negative.
        /// iCurrent is always applied, even when negative.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> XACAcuPunchSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            ACAcuPunchSection s = new ACAcuPunchSection();
            // Each optional clause below ends in " AND ", and the XCurrent clause is always
            // appended last, so the WHERE clause always has at least one condition and never ends
            // in a dangling AND.
            string myQuery = "SELECT * from AcuPunchSection WHERE ";
            // Single quotes are doubled so the owner text stays inside the SQL string literal. For
            // example, XOwner "ab'c" becomes  XOwner like 'ab''c' AND . Because this is LIKE, %
            // and _ in XOwner act as wildcards.
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // Worked example: iSource -1, iParent 12, iStatus -1, iCurrent 1 and an empty XOwner
            // give "SELECT * from AcuPunchSection WHERE  XParent_IDX = 12 AND  XCurrent = 1".
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            // This line closes the WHERE clause for every combination of the optional filters
            // above.
            myQuery += " XCurrent = " + iCurrent.ToString();

            // The finished query runs through the same model method that
            // XACAcuPunchSection_GetDBbySql uses, so both return the same shape of result.
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuPunchSection_M2VMList(s);

        }

        /// <summary>
        /// Passes the caller's SQL text straight to the model without changing it, then maps the
        /// resulting chain to a collection.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> XACAcuPunchSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection s = new ACAcuPunchSection();
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchSection_M2VMList(s);

        }

        /// <summary>
        /// The model searches by section name within the given source and parent, and every match
        /// in the returned chain becomes one list element.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> XACAcuPunchSection_FindByPunchSectionName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection s = new ACAcuPunchSection();
            s.FindByPunchSectionName(connectStr, sValue, iSource, iParent);
            return ACAcuPunchSection_M2VMList(s);
        }
        #region GetDBHead
        /// <summary>
        /// Head variant of GetDB: it goes through the model's GetDBHead and is mapped the same way,
        /// including the case where nothing is found.
        /// </summary>
        public static XACAcuPunchSection XACAcuPunchSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection d = new ACAcuPunchSection();
            d.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuPunchSection_M2VM(d);
        }

        /// <summary>
        /// Head variant of GetDBbyPar; the results are mapped with the same list mapper as full
        /// records.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> XACAcuPunchSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection s = new ACAcuPunchSection();
            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPunchSection_M2VMList(s);
        }
        /// <summary>
        /// Returns the same column list that ListDBHead selects. If one of the two changes, the
        /// other must change with it, or callers that rely on this list will disagree with the
        /// query.
        /// </summary>
        public static string XACAcuPunchSection_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PunchSectionName";
        }


        /// <summary>
        /// Same filter-building rules as ListDB: quotes in XOwner are doubled, negative filters are
        /// skipped, and XCurrent is always applied. This version selects only the head columns and
        /// runs through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> XACAcuPunchSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            ACAcuPunchSection s = new ACAcuPunchSection();
            // PunchSection, PunchSectionContent, PunchSectionPictureFile and PunchSectionVideoFile
            // are not selected here. Whatever the model leaves in those fields is mapped as usual,
            // with null becoming "".
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PunchSectionName from AcuPunchSection WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();

            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuPunchSection_M2VMList(s);

        }

        /// <summary>
        /// Passes sFilter through to the model's filter-based head query and maps the resulting
        /// chain.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> XACAcuPunchSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection s = new ACAcuPunchSection();
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuPunchSection_M2VMList(s);
        }
        /// <summary>
        /// Extends the filter query with IsDistinct and nMax, both passed unchanged to the model.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> XACAcuPunchSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection s = new ACAcuPunchSection();
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuPunchSection_M2VMList(s);
        }


        /// <summary>
        /// Passes sQuery unchanged to the model's GetDBHeadbySqlX and maps the chain.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> XACAcuPunchSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection s = new ACAcuPunchSection();
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPunchSection_M2VMList(s);

        }

        /// <summary>
        /// Same as GetDBHeadbySqlX except that it calls the model's GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> XACAcuPunchSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSection s = new ACAcuPunchSection();
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchSection_M2VMList(s);

        }
        #endregion


        /// <summary>
        /// Maps a view section to a new model section. Null text fields become "", and the nested
        /// subsection collection becomes a linked chain. A null s throws at the first property
        /// read.
        /// </summary>
        public static ACAcuPunchSection ACAcuPunchSection_VM2M(XACAcuPunchSection s)
        {
            ACAcuPunchSection d = new ACAcuPunchSection();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            // A missing XCreateTime marks a record that has not been stored yet. Only in that case
            // are XTime, the read and write privileges, XCurrent and XStatus reset to the defaults
            // below, overwriting any values the caller set. XOwner is never defaulted.
            if (!s.XCreateTime.HasValue)
            {
                // XCreateTime and XTime read DateTime.Now separately, so the two values can differ
                // by a few ticks.
                s.XCreateTime = System.DateTime.Now;
                s.XTime = System.DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            // Null strings become "" so the model never receives null text. The same rule applies
            // to each of the five text fields, in both directions.
            if (s.PunchSection != null)
                d.PunchSection = s.PunchSection;
            else
                d.PunchSection = "";
            if (s.PunchSectionName != null)
                d.PunchSectionName = s.PunchSectionName;
            else
                d.PunchSectionName = "";
            if (s.PunchSectionContent != null)
                d.PunchSectionContent = s.PunchSectionContent;
            else
                d.PunchSectionContent = "";
            if (s.PunchSectionPictureFile != null)
                d.PunchSectionPictureFile = s.PunchSectionPictureFile;
            else
                d.PunchSectionPictureFile = "";
            if (s.PunchSectionVideoFile != null)
                d.PunchSectionVideoFile = s.PunchSectionVideoFile;
            else
                d.PunchSectionVideoFile = "";
            // A null or empty subsection collection becomes a null chain, because
            // ACAcuPunchSubSection_VM2MList returns null in both cases.
            d.aAcuPunchSubSection = ACAcuPunchSubSection_VM2MList(s.aAcuPunchSubSection);

            return d;
        }

        /// <summary>
        /// Copies a model section into a new view object with the same field rules as VM2M, but it
        /// sets no defaults and does not read next. Only this node and its own subsections are
        /// mapped.
        /// </summary>
        public static XACAcuPunchSection ACAcuPunchSection_M2VM(ACAcuPunchSection d)
        {
            XACAcuPunchSection s = new XACAcuPunchSection();
            s.IDX = d.IDX;
            s.XSource_IDX = d.XSource_IDX;
            s.XParent_IDX = d.XParent_IDX;
            s.XParent_TBL = d.XParent_TBL;
            s.XParent_OBJ = d.XParent_OBJ;
            s.XCreateTime = d.XCreateTime;
            s.XTime = d.XTime;
            s.XOwner = d.XOwner;
            s.XReadPrvg = d.XReadPrvg;
            s.XWritePrvg = d.XWritePrvg;
            s.XCurrent = d.XCurrent;
            s.XStatus = d.XStatus;
            if (d.PunchSection != null)
                s.PunchSection = d.PunchSection;
            else
                s.PunchSection = "";
            if (d.PunchSectionName != null)
                s.PunchSectionName = d.PunchSectionName;
            else
                s.PunchSectionName = "";
            if (d.PunchSectionContent != null)
                s.PunchSectionContent = d.PunchSectionContent;
            else
                s.PunchSectionContent = "";
            if (d.PunchSectionPictureFile != null)
                s.PunchSectionPictureFile = d.PunchSectionPictureFile;
            else
                s.PunchSectionPictureFile = "";
            if (d.PunchSectionVideoFile != null)
                s.PunchSectionVideoFile = d.PunchSectionVideoFile;
            else
                s.PunchSectionVideoFile = "";
            // A null subsection chain gives null here, and a chain whose head has IDX of zero or
            // less gives an empty collection.
            s.aAcuPunchSubSection = ACAcuPunchSubSection_M2VMList(d.aAcuPunchSubSection);

            return s;
        }

        /// <summary>
        /// Walks the model chain through next and emits one view object per node. It returns null
        /// only when d itself is null; otherwise it returns a collection, which may be empty.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> ACAcuPunchSection_M2VMList(ACAcuPunchSection d)
        {
            if (d == null)
                return null;

            ObservableCollection<XACAcuPunchSection> aList = new ObservableCollection<XACAcuPunchSection>();
            // The walk stops at the first node with IDX of zero or less, and nodes after it are
            // dropped. For example, a chain with IDX 5, 7, 0, 9 yields two elements, 5 and 7.
            while(d != null && d.IDX > 0)
            {
                XACAcuPunchSection s = new XACAcuPunchSection();
                s.IDX = d.IDX;
                s.XSource_IDX = d.XSource_IDX;
                s.XParent_IDX = d.XParent_IDX;
                s.XParent_TBL = d.XParent_TBL;
                s.XParent_OBJ = d.XParent_OBJ;
                s.XCreateTime = d.XCreateTime;
                s.XTime = d.XTime;
                s.XOwner = d.XOwner;
                s.XReadPrvg = d.XReadPrvg;
                s.XWritePrvg = d.XWritePrvg;
                s.XCurrent = d.XCurrent;
                s.XStatus = d.XStatus;
                if (d.PunchSection != null)
                    s.PunchSection = d.PunchSection;
                else
                    s.PunchSection = "";
                if (d.PunchSectionName != null)
                    s.PunchSectionName = d.PunchSectionName;
                else
                    s.PunchSectionName = "";
                if (d.PunchSectionContent != null)
                    s.PunchSectionContent = d.PunchSectionContent;
                else
                    s.PunchSectionContent = "";
                if (d.PunchSectionPictureFile != null)
                    s.PunchSectionPictureFile = d.PunchSectionPictureFile;
                else
                    s.PunchSectionPictureFile = "";
                if (d.PunchSectionVideoFile != null)
                    s.PunchSectionVideoFile = d.PunchSectionVideoFile;
                else
                    s.PunchSectionVideoFile = "";
                // Each element's subsections are converted recursively, and those subsections
                // convert their punch parts in turn.
                s.aAcuPunchSubSection = ACAcuPunchSubSection_M2VMList(d.aAcuPunchSubSection);

                aList.Add(s);

                // Moves to the next node. The chain must end in null or in a node with IDX of zero
                // or less, or this loop does not finish.
                d = d.next;
            }

            return aList;
        }

        /// <summary>
        /// Builds a singly linked model chain in the collection's order and returns its head. For
        /// example, [A, B, C] gives A.next = B and B.next = C, and A is returned.
        /// </summary>
        public static ACAcuPunchSection ACAcuPunchSection_VM2MList(ObservableCollection<XACAcuPunchSection> aList)
        {
            // A null or empty collection produces no chain at all, so the result is null, not an
            // empty head node.
            if (aList == null || aList.Count <= 0)
                return null;

            ACAcuPunchSection hList = null;
            ACAcuPunchSection last = null;
            foreach (XACAcuPunchSection s in aList)
            {
                // Each element goes through VM2M, so any element without XCreateTime gets its
                // defaults written back into the caller's collection.
                ACAcuPunchSection d = ACAcuPunchSection_VM2M(s);
                // The first mapped node becomes the head. After that, last always points at the
                // tail, so each append is a single step.
                if (last == null)
                    hList = d;
                else
                    last.next = d;
                last = d;
            }

            return hList;
        }
        #endregion
        #region ACAcuPunchSubSection
        /// <summary>
        /// Converts the view subsection to a model and lets the model insert it. The returned view
        /// object comes from the model after AddDB, so values it sets during the insert reach the
        /// caller.
        /// </summary>
        public static XACAcuPunchSubSection XACAcuPunchSubSection_AddDB(string connectStr, XACAcuPunchSubSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection d = ACAcuPunchSubSection_VM2M(s);
            d.AddDB(connectStr, fChild, fCheckName);
            return ACAcuPunchSubSection_M2VM(d);
        }
        /// <summary>
        /// Same flow as the section EditDB wrapper: convert, let the model edit, then map the
        /// model's state back.
        /// </summary>
        public static XACAcuPunchSubSection XACAcuPunchSubSection_EditDB(string connectStr, XACAcuPunchSubSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection d = ACAcuPunchSubSection_VM2M(s);
            d.EditDB(connectStr, fChild, fCheckName);
            return ACAcuPunchSubSection_M2VM(d);
        }

        /// <summary>
        /// Returns the model's DeleteDB result unchanged; the converted model carries the view's
        /// IDX and its punch-part chain.
        /// </summary>
        public static int XACAcuPunchSubSection_DeleteDB(string connectStr, XACAcuPunchSubSection s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection d = ACAcuPunchSubSection_VM2M(s);
            return d.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads one subsection by id. As with sections, M2VM does not check IDX, so an object is
        /// returned even when nothing was found.
        /// </summary>
        public static XACAcuPunchSubSection XACAcuPunchSubSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection d = new ACAcuPunchSubSection();
            d.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuPunchSubSection_M2VM(d);
        }

        /// <summary>
        /// Maps every node with a positive IDX that the model's GetDBx loads into one list element.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSubSection> XACAcuPunchSubSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection s = new ACAcuPunchSubSection();
            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuPunchSubSection_M2VMList(s);

        }
        public static ObservableCollection<XACAcuPunchSubSection> XACAcuPunchSubSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection s = new ACAcuPunchSubSection();
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPunchSubSection_M2VMList(s);

        }

        /// <summary>
        /// Subsection counterpart of the section ListDB, with the same rules: quotes in XOwner are
        /// doubled, negative filters are skipped, and XCurrent is always applied last.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSubSection> XACAcuPunchSubSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            ACAcuPunchSubSection s = new ACAcuPunchSubSection();
            // Each optional clause ends in " AND ", so the mandatory XCurrent clause keeps the
            // WHERE clause well formed for every combination.
            string myQuery = "SELECT * from AcuPunchSubSection WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            // Example: iSource 3, iStatus 2, iParent -1, iCurrent 1 and a null XOwner give "SELECT
            // * from AcuPunchSubSection WHERE  XSource_IDX = 3 AND  XStatus = 2 AND  XCurrent =
            // 1".
            myQuery += " XCurrent = " + iCurrent.ToString();

            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuPunchSubSection_M2VMList(s);

        }

        public static ObservableCollection<XACAcuPunchSubSection> XACAcuPunchSubSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection s = new ACAcuPunchSubSection();
            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchSubSection_M2VMList(s);

        }

        /// <summary>
        /// Searches by subsection name within the given source and parent, and every match in the
        /// chain becomes one element.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSubSection> XACAcuPunchSubSection_FindByPunchSubSectionName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection s = new ACAcuPunchSubSection();
            s.FindByPunchSubSectionName(connectStr, sValue, iSource, iParent);
            return ACAcuPunchSubSection_M2VMList(s);
        }
        #region GetDBHead
        /// <summary>
        /// Head variant of the single-subsection load, using the model's GetDBHead.
        /// </summary>
        public static XACAcuPunchSubSection XACAcuPunchSubSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection d = new ACAcuPunchSubSection();
            d.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuPunchSubSection_M2VM(d);
        }

        public static ObservableCollection<XACAcuPunchSubSection> XACAcuPunchSubSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection s = new ACAcuPunchSubSection();
            s.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPunchSubSection_M2VMList(s);
        }
        /// <summary>
        /// Must stay identical to the column list in ListDBHead below.
        /// </summary>
        public static string XACAcuPunchSubSection_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PunchSubSectionName";
        }


        /// <summary>
        /// Head version of the subsection list query. The filter rules are the same as in ListDB,
        /// but only the head columns are selected and the query runs through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSubSection> XACAcuPunchSubSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;

            ACAcuPunchSubSection s = new ACAcuPunchSubSection();
            // The content, picture-file and video-file columns are left out of this SELECT.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PunchSubSectionName from AcuPunchSubSection WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();

            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuPunchSubSection_M2VMList(s);

        }

        /// <summary>
        /// Passes sFilter through to the model's head filter query and maps the chain.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSubSection> XACAcuPunchSubSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection s = new ACAcuPunchSubSection();
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuPunchSubSection_M2VMList(s);
        }
        public static ObservableCollection<XACAcuPunchSubSection> XACAcuPunchSubSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection s = new ACAcuPunchSubSection();
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuPunchSubSection_M2VMList(s);
        }


        /// <summary>
        /// Passes sQuery unchanged to the model's GetDBHeadbySqlX and maps the chain.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSubSection> XACAcuPunchSubSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection s = new ACAcuPunchSubSection();
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPunchSubSection_M2VMList(s);

        }

        public static ObservableCollection<XACAcuPunchSubSection> XACAcuPunchSubSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPunchSubSection s = new ACAcuPunchSubSection();
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchSubSection_M2VMList(s);

        }
        #endregion


        /// <summary>
        /// Maps a view subsection to a model with the same rules as the section mapper: defaults
        /// are written back to s when XCreateTime is missing, and null text becomes "".
        /// </summary>
        public static ACAcuPunchSubSection ACAcuPunchSubSection_VM2M(XACAcuPunchSubSection s)
        {
            ACAcuPunchSubSection d = new ACAcuPunchSubSection();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            // This is the only place where XTime, the privileges, XCurrent and XStatus get
            // defaults. A record that already has XCreateTime keeps exactly the values the caller
            // sent.
            if (!s.XCreateTime.HasValue)
            {
                s.XCreateTime = System.DateTime.Now;
                s.XTime = System.DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            if (s.PunchSubSection != null)
                d.PunchSubSection = s.PunchSubSection;
            else
                d.PunchSubSection = "";
            if (s.PunchSubSectionName != null)
                d.PunchSubSectionName = s.PunchSubSectionName;
            else
                d.PunchSubSectionName = "";
            if (s.PunchSubSectionContent != null)
                d.PunchSubSectionContent = s.PunchSubSectionContent;
            else
                d.PunchSubSectionContent = "";
            if (s.PunchSubSectionPictureFile != null)
                d.PunchSubSectionPictureFile = s.PunchSubSectionPictureFile;
            else
                d.PunchSubSectionPictureFile = "";
            if (s.PunchSubSectionVideoFile != null)
                d.PunchSubSectionVideoFile = s.PunchSubSectionVideoFile;
            else
                d.PunchSubSectionVideoFile = "";
            // The nested punch-part collection is converted into the model's own chain by
            // ACAcuPunchPart_VM2MList.
            d.aAcuPunchPart = ACAcuPunchPart_VM2MList(s.aAcuPunchPart);

            return d;
        }

        /// <summary>
        /// Copies one model subsection to a view object. It does not follow next and sets no
        /// defaults.
        /// </summary>
        public static XACAcuPunchSubSection ACAcuPunchSubSection_M2VM(ACAcuPunchSubSection d)
        {
            XACAcuPunchSubSection s = new XACAcuPunchSubSection();
            s.IDX = d.IDX;
            s.XSource_IDX = d.XSource_IDX;
            s.XParent_IDX = d.XParent_IDX;
            s.XParent_TBL = d.XParent_TBL;
            s.XParent_OBJ = d.XParent_OBJ;
            s.XCreateTime = d.XCreateTime;
            s.XTime = d.XTime;
            s.XOwner = d.XOwner;
            s.XReadPrvg = d.XReadPrvg;
            s.XWritePrvg = d.XWritePrvg;
            s.XCurrent = d.XCurrent;
            s.XStatus = d.XStatus;
            if (d.PunchSubSection != null)
                s.PunchSubSection = d.PunchSubSection;
            else
                s.PunchSubSection = "";
            if (d.PunchSubSectionName != null)
                s.PunchSubSectionName = d.PunchSubSectionName;
            else
                s.PunchSubSectionName = "";
            if (d.PunchSubSectionContent != null)
                s.PunchSubSectionContent = d.PunchSubSectionContent;
            else
                s.PunchSubSectionContent = "";
            if (d.PunchSubSectionPictureFile != null)
                s.PunchSubSectionPictureFile = d.PunchSubSectionPictureFile;
            else
                s.PunchSubSectionPictureFile = "";
            if (d.PunchSubSectionVideoFile != null)
                s.PunchSubSectionVideoFile = d.PunchSubSectionVideoFile;
            else
                s.PunchSubSectionVideoFile = "";
            // The punch parts of this subsection are mapped with ACAcuPunchPart_M2VMList.
            s.aAcuPunchPart = ACAcuPunchPart_M2VMList(d.aAcuPunchPart);

            return s;
        }

        /// <summary>
        /// Same walk as the section list mapper: null input gives null, and a head with IDX of zero
        /// or less gives an empty collection.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSubSection> ACAcuPunchSubSection_M2VMList(ACAcuPunchSubSection d)
        {
            if (d == null)
                return null;

            ObservableCollection<XACAcuPunchSubSection> aList = new ObservableCollection<XACAcuPunchSubSection>();
            // Stops at the first node with IDX of zero or less, so any nodes after it in the chain
            // are not returned.
            while (d != null && d.IDX > 0)
            {
                XACAcuPunchSubSection s = new XACAcuPunchSubSection();
                s.IDX = d.IDX;
                s.XSource_IDX = d.XSource_IDX;
                s.XParent_IDX = d.XParent_IDX;
                s.XParent_TBL = d.XParent_TBL;
                s.XParent_OBJ = d.XParent_OBJ;
                s.XCreateTime = d.XCreateTime;
                s.XTime = d.XTime;
                s.XOwner = d.XOwner;
                s.XReadPrvg = d.XReadPrvg;
                s.XWritePrvg = d.XWritePrvg;
                s.XCurrent = d.XCurrent;
                s.XStatus = d.XStatus;
                if (d.PunchSubSection != null)
                    s.PunchSubSection = d.PunchSubSection;
                else
                    s.PunchSubSection = "";
                if (d.PunchSubSectionName != null)
                    s.PunchSubSectionName = d.PunchSubSectionName;
                else
                    s.PunchSubSectionName = "";
                if (d.PunchSubSectionContent != null)
                    s.PunchSubSectionContent = d.PunchSubSectionContent;
                else
                    s.PunchSubSectionContent = "";
                if (d.PunchSubSectionPictureFile != null)
                    s.PunchSubSectionPictureFile = d.PunchSubSectionPictureFile;
                else
                    s.PunchSubSectionPictureFile = "";
                if (d.PunchSubSectionVideoFile != null)
                    s.PunchSubSectionVideoFile = d.PunchSubSectionVideoFile;
                else
                    s.PunchSubSectionVideoFile = "";
                s.aAcuPunchPart = ACAcuPunchPart_M2VMList(d.aAcuPunchPart);

                aList.Add(s);

                // Moves down the chain; the walk ends when next is null or a node's IDX is zero or
                // less.
                d = d.next;
            }

            return aList;
        }
        #endregion
    }
}
