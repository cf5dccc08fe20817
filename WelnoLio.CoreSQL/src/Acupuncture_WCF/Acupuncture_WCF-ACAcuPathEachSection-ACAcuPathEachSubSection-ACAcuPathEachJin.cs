/*
 * Moves acupuncture path records between X-prefixed view objects and Com.Torvilio.Acupuncture
 * models for the Section, SubSection and Jin kinds, and runs database calls on the models. Models
 * come back as chains joined through their next field; views are ObservableCollections. The
 * *_M2VMList and *_VM2MList helpers convert between those two shapes. The single-item converters
 * walk into child lists, so a Section carries its SubSections, and each SubSection carries its
 * Jin, Low, Dif and Jix lists. Most public methods follow one pattern: build or convert a model,
 * make one model call with the arguments passed through unchanged, then convert the result back to
 * views.
 */
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {


        //---- XACAcuPathEachSection -----

        public static ObservableCollection<XACAcuPathEachSection> XACAcuPathEachSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            // Every method here sets ServiceError to null on entry, and nothing in this code sets
            // it to anything else, so callers of these wrappers always get a null error.
            ServiceError = null;
            // A fresh model serves as the head node: GetDBHeadbySql fills it in place, and the
            // chain that starts here is what gets converted.
            Com.Torvilio.Acupuncture.ACAcuPathEachSection M = new Com.Torvilio.Acupuncture.ACAcuPathEachSection();

            // The head query reads only the bookkeeping columns and the name, not the content,
            // picture or video columns. The converters turn any of those text fields that the
            // model leaves null into an empty string.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,";
            myQuery += "PathEachSectionName from AcuPathEachSection WHERE ";
            // The owner filter uses LIKE, so % and _ inside XOwner act as wildcards. Single quotes
            // are doubled, so ab'c becomes 'ab''c'. A null or empty XOwner drops the owner filter
            // entirely.
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // A negative iSource, iParent or iStatus switches that filter off. Each active filter
            // ends in AND, and the XCurrent clause always closes the chain, so iCurrent is applied
            // every time. Example: iSource=-1, iParent=7, iStatus=-1, iCurrent=1 gives WHERE
            // XParent_IDX = 7 AND  XCurrent = 1.
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();

            // cLevel and maxLevel reach the model unchanged; this wrapper does not check their
            // range.
            M.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            // The conversion stops at the first node whose IDX is not positive, so a query that
            // filled nothing gives an empty collection.
            return ACAcuPathEachSection_M2VMList(M);
        }

        public static ObservableCollection<XACAcuPathEachSection> XACAcuPathEachSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSection s = new Com.Torvilio.Acupuncture.ACAcuPathEachSection();
            // The filter text goes to the model exactly as the caller gave it; this wrapper adds
            // no quoting and no extra conditions.
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuPathEachSection_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachSection> XACAcuPathEachSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSection s = new Com.Torvilio.Acupuncture.ACAcuPathEachSection();

            // IsDistinct and nMax are only forwarded; their effect depends entirely on the model's
            // GetDBHeadbyFilterX.
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuPathEachSection_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachSection> XACAcuPathEachSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSection s = new Com.Torvilio.Acupuncture.ACAcuPathEachSection();

            // Same shape as the filter variants: a fresh model, one model call with the caller's
            // query text untouched, then conversion of the chain it holds.
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPathEachSection_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachSection> XACAcuPathEachSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSection s = new Com.Torvilio.Acupuncture.ACAcuPathEachSection();

            // The query passed in is run as given. Unlike ListDBHead, no WHERE clause is assembled
            // here.
            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPathEachSection_M2VMList(s);
        }
        //--- s 및 s.aList 의 레벨에 관계없이 상대편 복사됩니다 -------

        public static Com.Torvilio.Acupuncture.ACAcuPathEachSection ACAcuPathEachSection_VM2M(XACAcuPathEachSection s)
        {
            // A new model is created for each call, so editing the returned model never touches
            // the view object's fields. Child lists are rebuilt below rather than shared.
            Com.Torvilio.Acupuncture.ACAcuPathEachSection M = new Com.Torvilio.Acupuncture.ACAcuPathEachSection();

            M.IDX = s.IDX;
            M.XSource_IDX = s.XSource_IDX;
            M.XParent_IDX = s.XParent_IDX;
            M.XParent_TBL = s.XParent_TBL;
            M.XParent_OBJ = s.XParent_OBJ;
            // A view with no creation time is treated as new. Creation time, time, read and write
            // privilege, current flag and status are stamped onto the incoming view object itself,
            // so the caller's object changes too. XOwner is not defaulted. The two DateTime.Now
            // reads can differ slightly. A view that already has a creation time keeps all six
            // values as given.
            if (!s.XCreateTime.HasValue)
            {
                s.XCreateTime = System.DateTime.Now;
                s.XTime = System.DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            M.XCreateTime = s.XCreateTime;
            M.XTime = s.XTime;
            M.XOwner = s.XOwner;
            M.XReadPrvg = s.XReadPrvg;
            M.XWritePrvg = s.XWritePrvg;
            M.XCurrent = s.XCurrent;
            M.XStatus = s.XStatus;
            //-------- Nullable 값들의 초기화 
            if (s.PathEachSection != null) M.PathEachSection = s.PathEachSection; else M.PathEachSection = "";
            if (s.PathEachSectionName != null) M.PathEachSectionName = s.PathEachSectionName; else M.PathEachSectionName = "";
            if (s.PathEachSectionContent != null) M.PathEachSectionContent = s.PathEachSectionContent; else M.PathEachSectionContent = "";
            if (s.PathEachSectionPictureFile != null) M.PathEachSectionPictureFile = s.PathEachSectionPictureFile; else M.PathEachSectionPictureFile = "";
            if (s.PathEachSectionVideoFile != null) M.PathEachSectionVideoFile = s.PathEachSectionVideoFile; else M.PathEachSectionVideoFile = "";

            // A null or empty child collection becomes a null child chain, because the list
            // converter returns null in both cases.
            M.aAcuPathEachSubSection = ACAcuPathEachSubSection_VM2MList (s. aAcuPathEachSubSection);
            return M;
        }

        public static XACAcuPathEachSection ACAcuPathEachSection_M2VM(Com.Torvilio.Acupuncture.ACAcuPathEachSection s)
        {
            XACAcuPathEachSection aVM = new XACAcuPathEachSection();

            // No IDX check is made here, so a model that loaded nothing still produces a view
            // object carrying whatever values the model holds.
            aVM.IDX = s.IDX;
            aVM.XSource_IDX = s.XSource_IDX;
            aVM.XParent_IDX = s.XParent_IDX;
            aVM.XParent_TBL = s.XParent_TBL;
            aVM.XParent_OBJ = s.XParent_OBJ;
            aVM.XCreateTime = s.XCreateTime;
            aVM.XTime = s.XTime;
            aVM.XOwner = s.XOwner;
            aVM.XReadPrvg = s.XReadPrvg;
            aVM.XWritePrvg = s.XWritePrvg;
            aVM.XCurrent = s.XCurrent;
            aVM.XStatus = s.XStatus;
            //-------- Nullable 값들의 초기화 
            if (s.PathEachSection != null) aVM.PathEachSection = s.PathEachSection; else aVM.PathEachSection = "";
            if (s.PathEachSectionName != null) aVM.PathEachSectionName = s.PathEachSectionName; else aVM.PathEachSectionName = "";
            if (s.PathEachSectionContent != null) aVM.PathEachSectionContent = s.PathEachSectionContent; else aVM.PathEachSectionContent = "";
            if (s.PathEachSectionPictureFile != null) aVM.PathEachSectionPictureFile = s.PathEachSectionPictureFile; else aVM.PathEachSectionPictureFile = "";
            if (s.PathEachSectionVideoFile != null) aVM.PathEachSectionVideoFile = s.PathEachSectionVideoFile; else aVM.PathEachSectionVideoFile = "";

            // The child chain becomes null when the model's child head is null, and an empty
            // collection when that head's IDX is not positive.
            aVM.aAcuPathEachSubSection = ACAcuPathEachSubSection_M2VMList(s.aAcuPathEachSubSection);
            return aVM;
        }
        public static ObservableCollection<XACAcuPathEachSection> ACAcuPathEachSection_M2VMList(Com.Torvilio.Acupuncture.ACAcuPathEachSection s)
        {
            // A null head yields null, not an empty collection; callers must handle both null and
            // empty results.
            if (s == null)
                return null;

            ObservableCollection<XACAcuPathEachSection> aList = new ObservableCollection<XACAcuPathEachSection>();
            // Walking stops at the first null node or the first IDX of zero or below. Example: a
            // chain with IDX 5, 9, 0, 12 yields two views (5 and 9), and the node with 12 is never
            // reached.
            while (s != null && s.IDX > 0)
            {
                XACAcuPathEachSection aVM = new XACAcuPathEachSection();

                aVM.IDX = s.IDX;
                aVM.XSource_IDX = s.XSource_IDX;
                aVM.XParent_IDX = s.XParent_IDX;
                aVM.XParent_TBL = s.XParent_TBL;
                aVM.XParent_OBJ = s.XParent_OBJ;
                aVM.XCreateTime = s.XCreateTime;
                aVM.XTime = s.XTime;
                aVM.XOwner = s.XOwner;
                aVM.XReadPrvg = s.XReadPrvg;
                aVM.XWritePrvg = s.XWritePrvg;
                aVM.XCurrent = s.XCurrent;
                aVM.XStatus = s.XStatus;
                
                //-------- Nullable 값들의 초기화 
                if (s.PathEachSection != null) aVM.PathEachSection = s.PathEachSection; else aVM.PathEachSection = "";
                if (s.PathEachSectionName != null) aVM.PathEachSectionName = s.PathEachSectionName; else aVM.PathEachSectionName = "";
                if (s.PathEachSectionContent != null) aVM.PathEachSectionContent = s.PathEachSectionContent; else aVM.PathEachSectionContent = "";
                if (s.PathEachSectionPictureFile != null) aVM.PathEachSectionPictureFile = s.PathEachSectionPictureFile; else aVM.PathEachSectionPictureFile = "";
                if (s.PathEachSectionVideoFile != null) aVM.PathEachSectionVideoFile = s.PathEachSectionVideoFile; else aVM.PathEachSectionVideoFile = "";

                // Each item's child chain gets its own collection, so the whole tree under every
                // section is copied into views, however many levels the query loaded.
                aVM.aAcuPathEachSubSection = ACAcuPathEachSubSection_M2VMList(s.aAcuPathEachSubSection);
                aList.Add(aVM);
                // Follows the model's next link; a cycle in the chain would keep this loop
                // running.
                s = s.next;
            }
            return aList;
        }
        public static Com.Torvilio.Acupuncture.ACAcuPathEachSection ACAcuPathEachSection_VM2MList(ObservableCollection<XACAcuPathEachSection> aList)
        {
            // An empty collection gives null rather than an empty model, so model code receiving
            // this must accept a null head.
            if (aList == null || aList.Count <= 0)
                return null;

            // s0 keeps the head to return, and s1 tracks the tail that the next node is attached
            // to.
            Com.Torvilio.Acupuncture.ACAcuPathEachSection s0 = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSection s1 = null;
            foreach (XACAcuPathEachSection aVM in aList)
            {
                Com.Torvilio.Acupuncture.ACAcuPathEachSection s2 = ACAcuPathEachSection_VM2M(aVM);
                // The first view becomes the head; each later one is linked after the current
                // tail. Example: views A, B, C give A.next = B and B.next = C, and A is returned.
                if (s1 == null)
                    s0 = s2;
                else
                    s1.next = s2;
                s1 = s2;
            }
            // The last node's next is left as VM2M created it, and the chain order matches the
            // collection order.
            return s0;
        }


        //---- XACAcuPathEachSubSection -----

        public static XACAcuPathEachSubSection XACAcuPathEachSubSection_AddDB(string connectStr, XACAcuPathEachSubSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // Converting first stamps creation defaults onto s when it has no creation time.
            // fChild and fCheckName are only forwarded to the model's AddDB.
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection M = ACAcuPathEachSubSection_VM2M(s);
            M.AddDB(connectStr, fChild, fCheckName);
            // The result is built from M after AddDB, so any values AddDB writes into M, such as a
            // new IDX, show up in the returned view.
            return ACAcuPathEachSubSection_M2VM(M);
        }

        public static XACAcuPathEachSubSection XACAcuPathEachSubSection_EditDB(string connectStr, XACAcuPathEachSubSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection M = ACAcuPathEachSubSection_VM2M(s);
            // Edit follows the same path as add. Because of the default stamping in the converter,
            // a view without a creation time gets defaults before it is edited.
            M.EditDB(connectStr, fChild, fCheckName);
            return ACAcuPathEachSubSection_M2VM(M);
        }

        public static int XACAcuPathEachSubSection_DeleteDB(string connectStr, XACAcuPathEachSubSection s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection M = ACAcuPathEachSubSection_VM2M(s);
            // The model's integer result is returned unchanged; its meaning is set by DeleteDB.
            return M.DeleteDB(connectStr, fChild);
        }

        public static XACAcuPathEachSubSection XACAcuPathEachSubSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection M = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            // A single record is loaded into M by iID. The item converter below does not check
            // IDX, so a missing record still returns a view object.
            M.GetDB(connectStr, iID, cLevel, maxLevel);

            return ACAcuPathEachSubSection_M2VM(M);
        }

        public static ObservableCollection<XACAcuPathEachSubSection> XACAcuPathEachSubSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            // GetDBx fills a chain starting at M, and the list converter cuts it off at the first
            // non-positive IDX.
            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuPathEachSubSection_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachSubSection> XACAcuPathEachSubSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            // iPar selects the records, and cLevel and maxLevel are forwarded as they are.
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPathEachSubSection_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachSubSection> XACAcuPathEachSubSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection M = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            // Unlike the head listing, SELECT * reads every column. The filter rules are the same:
            // negative numbers drop a filter, LIKE is used for the owner, and the XCurrent clause
            // always comes last.
            string myQuery = "SELECT * from AcuPathEachSubSection WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();

            // GetDBbySql is used here rather than GetDBHeadbySql, matching the full-column query
            // built above.
            M.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPathEachSubSection_M2VMList(M);
        }

        public static ObservableCollection<XACAcuPathEachSubSection> XACAcuPathEachSubSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPathEachSubSection_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachSubSection> XACAcuPathEachSubSection_FindByPathEachSubSectionName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection M = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            // sValue, iSource and iParent go to the model's name search; no level arguments are
            // passed on this path.
            M.FindByPathEachSubSectionName(connectStr, sValue, iSource, iParent);

            return ACAcuPathEachSubSection_M2VMList(M);
        }

        public static XACAcuPathEachSubSection XACAcuPathEachSubSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection M = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            // Head loading of one record; the result goes through the single-item converter, so no
            // IDX check is made.
            M.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return ACAcuPathEachSubSection_M2VM(M);
        }

        public static ObservableCollection<XACAcuPathEachSubSection> XACAcuPathEachSubSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection M = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            M.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPathEachSubSection_M2VMList(M);
        }

        public static string XACAcuPathEachSubSection_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            // This fixed column list matches the SELECT built in
            // XACAcuPathEachSubSection_ListDBHead, so the two must be changed together.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PathEachSubSectionName";
        }

        public static ObservableCollection<XACAcuPathEachSubSection> XACAcuPathEachSubSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection M = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,";
            myQuery += "PathEachSubSectionName from AcuPathEachSubSection WHERE ";
            // The same filter assembly as the section head listing: quotes are doubled, LIKE is
            // used for the owner, negative numbers skip a filter, and the XCurrent clause closes
            // the trailing AND.
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();

            M.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPathEachSubSection_M2VMList(M);
        }

        public static ObservableCollection<XACAcuPathEachSubSection> XACAcuPathEachSubSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuPathEachSubSection_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachSubSection> XACAcuPathEachSubSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuPathEachSubSection_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachSubSection> XACAcuPathEachSubSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPathEachSubSection_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachSubSection> XACAcuPathEachSubSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPathEachSubSection_M2VMList(s);
        }
        //--- s 및 s.aList 의 레벨에 관계없이 상대편 복사됩니다 -------

        public static Com.Torvilio.Acupuncture.ACAcuPathEachSubSection ACAcuPathEachSubSection_VM2M(XACAcuPathEachSubSection s)
        {
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection M = new Com.Torvilio.Acupuncture.ACAcuPathEachSubSection();

            M.IDX = s.IDX;
            M.XSource_IDX = s.XSource_IDX;
            M.XParent_IDX = s.XParent_IDX;
            M.XParent_TBL = s.XParent_TBL;
            M.XParent_OBJ = s.XParent_OBJ;
            // The same new-record rule as for sections: with no creation time, the six bookkeeping
            // values are written onto s, the caller's view object, before being copied into the
            // model.
            if (!s.XCreateTime.HasValue)
            {
                s.XCreateTime = System.DateTime.Now;
                s.XTime = System.DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            M.XCreateTime = s.XCreateTime;
            M.XTime = s.XTime;
            M.XOwner = s.XOwner;
            M.XReadPrvg = s.XReadPrvg;
            M.XWritePrvg = s.XWritePrvg;
            M.XCurrent = s.XCurrent;
            M.XStatus = s.XStatus;
            //-------- Nullable 값들의 초기화 
            if (s.PathEachSubSection != null) M.PathEachSubSection = s.PathEachSubSection; else M.PathEachSubSection = "";
            if (s.PathEachSubSectionName != null) M.PathEachSubSectionName = s.PathEachSubSectionName; else M.PathEachSubSectionName = "";
            if (s.PathEachSubSectionContent != null) M.PathEachSubSectionContent = s.PathEachSubSectionContent; else M.PathEachSubSectionContent = "";
            if (s.PathEachSubSectionPictureFile != null) M.PathEachSubSectionPictureFile = s.PathEachSubSectionPictureFile; else M.PathEachSubSectionPictureFile = "";
            if (s.PathEachSubSectionVideoFile != null) M.PathEachSubSectionVideoFile = s.PathEachSubSectionVideoFile; else M.PathEachSubSectionVideoFile = "";

            // Each of the four child lists is converted by its own list converter, so all four
            // nested collections are copied along with the subsection.
            M.aAcuPathEachJin = ACAcuPathEachJin_VM2MList (s. aAcuPathEachJin);
            M.aAcuPathEachLow = ACAcuPathEachLow_VM2MList (s. aAcuPathEachLow);
            M.aAcuPathEachDif = ACAcuPathEachDif_VM2MList (s. aAcuPathEachDif);
            M.aAcuPathEachJix = ACAcuPathEachJix_VM2MList (s. aAcuPathEachJix);
            return M;
        }

        public static XACAcuPathEachSubSection ACAcuPathEachSubSection_M2VM(Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s)
        {
            XACAcuPathEachSubSection aVM = new XACAcuPathEachSubSection();

            aVM.IDX = s.IDX;
            aVM.XSource_IDX = s.XSource_IDX;
            aVM.XParent_IDX = s.XParent_IDX;
            aVM.XParent_TBL = s.XParent_TBL;
            aVM.XParent_OBJ = s.XParent_OBJ;
            aVM.XCreateTime = s.XCreateTime;
            aVM.XTime = s.XTime;
            aVM.XOwner = s.XOwner;
            aVM.XReadPrvg = s.XReadPrvg;
            aVM.XWritePrvg = s.XWritePrvg;
            aVM.XCurrent = s.XCurrent;
            aVM.XStatus = s.XStatus;
            //-------- Nullable 값들의 초기화 
            if (s.PathEachSubSection != null) aVM.PathEachSubSection = s.PathEachSubSection; else aVM.PathEachSubSection = "";
            if (s.PathEachSubSectionName != null) aVM.PathEachSubSectionName = s.PathEachSubSectionName; else aVM.PathEachSubSectionName = "";
            if (s.PathEachSubSectionContent != null) aVM.PathEachSubSectionContent = s.PathEachSubSectionContent; else aVM.PathEachSubSectionContent = "";
            if (s.PathEachSubSectionPictureFile != null) aVM.PathEachSubSectionPictureFile = s.PathEachSubSectionPictureFile; else aVM.PathEachSubSectionPictureFile = "";
            if (s.PathEachSubSectionVideoFile != null) aVM.PathEachSubSectionVideoFile = s.PathEachSubSectionVideoFile; else aVM.PathEachSubSectionVideoFile = "";

            // All four child chains become separate collections; a null child head gives a null
            // collection.
            aVM.aAcuPathEachJin = ACAcuPathEachJin_M2VMList(s.aAcuPathEachJin);
            aVM.aAcuPathEachLow = ACAcuPathEachLow_M2VMList(s.aAcuPathEachLow);
            aVM.aAcuPathEachDif = ACAcuPathEachDif_M2VMList(s.aAcuPathEachDif);
            aVM.aAcuPathEachJix = ACAcuPathEachJix_M2VMList(s.aAcuPathEachJix);
            return aVM;
        }
        public static ObservableCollection<XACAcuPathEachSubSection> ACAcuPathEachSubSection_M2VMList(Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s)
        {
            if (s == null)
                return null;

            ObservableCollection<XACAcuPathEachSubSection> aList = new ObservableCollection<XACAcuPathEachSubSection>();
            // Same stop rule as for sections: the walk ends at a null node or at an IDX of zero or
            // below.
            while (s != null && s.IDX > 0)
            {
                XACAcuPathEachSubSection aVM = new XACAcuPathEachSubSection();

                aVM.IDX = s.IDX;
                aVM.XSource_IDX = s.XSource_IDX;
                aVM.XParent_IDX = s.XParent_IDX;
                aVM.XParent_TBL = s.XParent_TBL;
                aVM.XParent_OBJ = s.XParent_OBJ;
                aVM.XCreateTime = s.XCreateTime;
                aVM.XTime = s.XTime;
                aVM.XOwner = s.XOwner;
                aVM.XReadPrvg = s.XReadPrvg;
                aVM.XWritePrvg = s.XWritePrvg;
                aVM.XCurrent = s.XCurrent;
                aVM.XStatus = s.XStatus;
                
                //-------- Nullable 값들의 초기화 
                if (s.PathEachSubSection != null) aVM.PathEachSubSection = s.PathEachSubSection; else aVM.PathEachSubSection = "";
                if (s.PathEachSubSectionName != null) aVM.PathEachSubSectionName = s.PathEachSubSectionName; else aVM.PathEachSubSectionName = "";
                if (s.PathEachSubSectionContent != null) aVM.PathEachSubSectionContent = s.PathEachSubSectionContent; else aVM.PathEachSubSectionContent = "";
                if (s.PathEachSubSectionPictureFile != null) aVM.PathEachSubSectionPictureFile = s.PathEachSubSectionPictureFile; else aVM.PathEachSubSectionPictureFile = "";
                if (s.PathEachSubSectionVideoFile != null) aVM.PathEachSubSectionVideoFile = s.PathEachSubSectionVideoFile; else aVM.PathEachSubSectionVideoFile = "";

                // The four child lists of every subsection in the chain are converted, so the
                // returned collection holds the full loaded tree.
                aVM.aAcuPathEachJin = ACAcuPathEachJin_M2VMList(s.aAcuPathEachJin);
                aVM.aAcuPathEachLow = ACAcuPathEachLow_M2VMList(s.aAcuPathEachLow);
                aVM.aAcuPathEachDif = ACAcuPathEachDif_M2VMList(s.aAcuPathEachDif);
                aVM.aAcuPathEachJix = ACAcuPathEachJix_M2VMList(s.aAcuPathEachJix);
                aList.Add(aVM);
                s = s.next;
            }
            return aList;
        }
        public static Com.Torvilio.Acupuncture.ACAcuPathEachSubSection ACAcuPathEachSubSection_VM2MList(ObservableCollection<XACAcuPathEachSubSection> aList)
        {
            // A null or empty collection gives a null chain.
            if (aList == null || aList.Count <= 0)
                return null;

            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s0 = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s1 = null;
            foreach (XACAcuPathEachSubSection aVM in aList)
            {
                // Nodes are linked in collection order: the first becomes the returned head, and
                // each later node hangs off the previous tail.
                Com.Torvilio.Acupuncture.ACAcuPathEachSubSection s2 = ACAcuPathEachSubSection_VM2M(aVM);
                if (s1 == null)
                    s0 = s2;
                else
                    s1.next = s2;
                s1 = s2;
            }
            return s0;
        }


        //---- XACAcuPathEachJin -----

        public static XACAcuPathEachJin XACAcuPathEachJin_AddDB(string connectStr, XACAcuPathEachJin s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // The view is converted first, so a Jin view without a creation time has the defaults
            // stamped onto it.
            Com.Torvilio.Acupuncture.ACAcuPathEachJin M = ACAcuPathEachJin_VM2M(s);
            // fChild and fCheckName reach the model's AddDB unchanged.
            M.AddDB(connectStr, fChild, fCheckName);
            return ACAcuPathEachJin_VM2M(M);
        }

        public static XACAcuPathEachJin XACAcuPathEachJin_EditDB(string connectStr, XACAcuPathEachJin s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // The edit path converts the view the same way before EditDB runs.
            Com.Torvilio.Acupuncture.ACAcuPathEachJin M = ACAcuPathEachJin_VM2M(s);
            M.EditDB(connectStr, fChild, fCheckName);
            return ACAcuPathEachJin_VM2M(M);
        }

        public static int XACAcuPathEachJin_DeleteDB(string connectStr, XACAcuPathEachJin s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            // Deletion converts the view and returns the model's integer result as it is.
            Com.Torvilio.Acupuncture.ACAcuPathEachJin M = ACAcuPathEachJin_VM2M(s);
            return M.DeleteDB(connectStr, fChild);
        }

        public static XACAcuPathEachJin XACAcuPathEachJin_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachJin M = new Com.Torvilio.Acupuncture.ACAcuPathEachJin();

            // One Jin record is loaded by iID together with cLevel and maxLevel.
            M.GetDB(connectStr, iID, cLevel, maxLevel);

            return ACAcuPathEachJin_VM2M(M);
        }

        public static ObservableCollection<XACAcuPathEachJin> XACAcuPathEachJin_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachJin s = new Com.Torvilio.Acupuncture.ACAcuPathEachJin();

            // GetDBx fills the chain at s, and only nodes up to the first non-positive IDX are
            // returned.
            s.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuPathEachJin_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachJin> XACAcuPathEachJin_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachJin s = new Com.Torvilio.Acupuncture.ACAcuPathEachJin();

            // Records come back by parent index iPar, converted in chain order.
            s.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPathEachJin_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachJin> XACAcuPathEachJin_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPathEachJin M = new Com.Torvilio.Acupuncture.ACAcuPathEachJin();

            // The full-column Jin listing uses the same WHERE rules as the other ListDB methods:
            // the owner filter uses LIKE with doubled quotes, negative numbers switch filters off,
            // and the XCurrent clause is always present.
            string myQuery = "SELECT * from AcuPathEachJin WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();

            // GetDBbySql runs the assembled text, and the chain starting at M is converted into
            // the returned collection.
            M.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPathEachJin_M2VMList(M);
        }
    }
};
