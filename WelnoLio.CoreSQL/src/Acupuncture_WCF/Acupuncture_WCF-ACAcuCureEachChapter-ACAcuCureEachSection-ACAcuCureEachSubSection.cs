/*
 * Converts cure chapter, section and subsection records between the model types and their
 * X-prefixed counterparts, and wraps the section and subsection models' database calls so callers
 * pass and receive X-prefixed objects. Converting one record copies each field, turns null text
 * fields into empty strings and fills in default metadata when the X object has no XCreateTime.
 * Models are chained through their next field, while X objects travel in ObservableCollections.
 * The list helpers turn a chain into a collection and back, and each converter recurses into the
 * child level: chapter to sections, section to subsections. The database wrappers all build or
 * fill a model, call its database method and convert the result back, and every wrapper sets
 * ServiceError to null and assigns it nothing else.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Com.Torvilio.Acupuncture;
namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
        #region ACAcuCureEachChapter
        //9 ACAcuCureEachChapter[]:嵌套ACAcuCureEachSection[]:通过函数实现，IDX绝对不一样
        public static ACAcuCureEachChapter ACAcuCureEachChapter_VM2M(XACAcuCureEachChapter s)
        {
            // Builds a new model from the X object; only the chapter fields and the converted
            // sections are carried over, and the model's next link is not set here.
            ACAcuCureEachChapter cs = new ACAcuCureEachChapter();
            cs.IDX = s.IDX;//4
            cs.XSource_IDX = s.XSource_IDX;//4
            cs.XParent_IDX = s.XParent_IDX;//4
            cs.XParent_TBL = s.XParent_TBL;//12
            cs.XParent_OBJ = s.XParent_OBJ;//12
            // When XCreateTime is null the record is treated as new: both times are set to the
            // current time, and the privileges, current flag and status get their default enum
            // values before anything is copied.
            if (s.XCreateTime == null)
            {
                // These defaults are written onto the incoming X object s itself, not only onto
                // the new model, so the caller's object holds them after the call returns; XOwner
                // gets no default and is copied as it is.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            // The copy comes after the default block, so a new record's model receives the
            // defaults instead of the missing values.
            cs.XCreateTime = s.XCreateTime;//5
            cs.XTime = s.XTime;//5
            cs.XOwner = s.XOwner;//20
            cs.XReadPrvg = s.XReadPrvg;//4
            cs.XWritePrvg = s.XWritePrvg;//4
            cs.XCurrent = s.XCurrent;//4
            cs.XStatus = s.XStatus;//4
            // Each of the five text fields maps null to "", so the model never holds null for
            // them; non-null values, including empty strings, are copied unchanged and no length
            // is checked here.
            if (s.CureEachChapter != null)//2
                cs.CureEachChapter = s.CureEachChapter;//2
            else cs.CureEachChapter = "";
            if (s.CureEachChapterName != null)//50
                cs.CureEachChapterName = s.CureEachChapterName;//50
            else cs.CureEachChapterName = "";
            if (s.CureEachChapterContent != null)//2000
                cs.CureEachChapterContent = s.CureEachChapterContent;//2000
            else cs.CureEachChapterContent = "";
            if (s.CureEachChapterPictureFile != null)//255
                cs.CureEachChapterPictureFile = s.CureEachChapterPictureFile;//255
            else cs.CureEachChapterPictureFile = "";
            if (s.CureEachChapterVideoFile != null)//255
                cs.CureEachChapterVideoFile = s.CureEachChapterVideoFile;//255
            else cs.CureEachChapterVideoFile = "";
            // The nested sections go through the list helper, which returns null for a null or
            // empty collection, so a chapter without sections gets a null aAcuCureEachSection.
            cs.aAcuCureEachSection = ACAcuCureEachSection_VM2MList(s.aAcuCureEachSection);
            return cs;
        }
        /// <summary>
        /// Reverse mapping from model to X object; unlike the VM2M direction it applies no metadata
        /// defaults, so the time, privilege and status fields pass through exactly as the model
        /// holds them and only the text fields are normalized.
        /// </summary>
        public static XACAcuCureEachChapter ACAcuCureEachChapter_M2VM(ACAcuCureEachChapter s)
        {
            XACAcuCureEachChapter cs = new XACAcuCureEachChapter();
            cs.IDX = s.IDX;//4
            cs.XSource_IDX = s.XSource_IDX;//4
            cs.XParent_IDX = s.XParent_IDX;//4
            cs.XParent_TBL = s.XParent_TBL;//12
            cs.XParent_OBJ = s.XParent_OBJ;//12
            cs.XCreateTime = s.XCreateTime;//5
            cs.XTime = s.XTime;//5
            cs.XOwner = s.XOwner;//20
            cs.XReadPrvg = s.XReadPrvg;//4
            cs.XWritePrvg = s.XWritePrvg;//4
            cs.XCurrent = s.XCurrent;//4
            cs.XStatus = s.XStatus;//4
            if (s.CureEachChapter != null)//2
                cs.CureEachChapter = s.CureEachChapter;//2
            else cs.CureEachChapter = "";
            if (s.CureEachChapterName != null)//50
                cs.CureEachChapterName = s.CureEachChapterName;//50
            else cs.CureEachChapterName = "";
            if (s.CureEachChapterContent != null)//2000
                cs.CureEachChapterContent = s.CureEachChapterContent;//2000
            else cs.CureEachChapterContent = "";
            if (s.CureEachChapterPictureFile != null)//255
                cs.CureEachChapterPictureFile = s.CureEachChapterPictureFile;//255
            else cs.CureEachChapterPictureFile = "";
            if (s.CureEachChapterVideoFile != null)//255
                cs.CureEachChapterVideoFile = s.CureEachChapterVideoFile;//255
            else cs.CureEachChapterVideoFile = "";
            // A null section chain yields null, and a chain whose first section has IDX 0 or below
            // yields an empty collection.
            cs.aAcuCureEachSection = ACAcuCureEachSection_M2VMList(s.aAcuCureEachSection);
            return cs;
        }
        /// <summary>
        /// Walks a model chain from s through next and returns one X object per node, repeating the
        /// field mapping of ACAcuCureEachChapter_M2VM inline, so a change to either mapping must be
        /// made in both places.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachChapter> ACAcuCureEachChapter_M2VMList(ACAcuCureEachChapter s)
        {
            if (s == null) return null;
            ObservableCollection<XACAcuCureEachChapter> aList = new ObservableCollection<XACAcuCureEachChapter>();
            // The loop stops at the first null link or the first node with IDX 0 or below, and
            // every node after that is dropped; for a chain with IDX 5, 7, 0, 9 the result holds
            // two items, 5 and 7.
            for (ACAcuCureEachChapter p = s; p != null && p.IDX > 0; p = p.next)
            {
                XACAcuCureEachChapter cs = new XACAcuCureEachChapter();
                cs.IDX = p.IDX;//4
                cs.XSource_IDX = p.XSource_IDX;//4
                cs.XParent_IDX = p.XParent_IDX;//4
                cs.XParent_TBL = p.XParent_TBL;//12
                cs.XParent_OBJ = p.XParent_OBJ;//12
                cs.XCreateTime = p.XCreateTime;//5
                cs.XTime = p.XTime;//5
                cs.XOwner = p.XOwner;//20
                cs.XReadPrvg = p.XReadPrvg;//4
                cs.XWritePrvg = p.XWritePrvg;//4
                cs.XCurrent = p.XCurrent;//4
                cs.XStatus = p.XStatus;//4
                if (p.CureEachChapter != null)//2
                    cs.CureEachChapter = p.CureEachChapter;//2
                else cs.CureEachChapter = "";
                if (p.CureEachChapterName != null)//50
                    cs.CureEachChapterName = p.CureEachChapterName;//50
                else cs.CureEachChapterName = "";
                if (p.CureEachChapterContent != null)//2000
                    cs.CureEachChapterContent = p.CureEachChapterContent;//2000
                else cs.CureEachChapterContent = "";
                if (p.CureEachChapterPictureFile != null)//255
                    cs.CureEachChapterPictureFile = p.CureEachChapterPictureFile;//255
                else cs.CureEachChapterPictureFile = "";
                if (p.CureEachChapterVideoFile != null)//255
                    cs.CureEachChapterVideoFile = p.CureEachChapterVideoFile;//255
                else cs.CureEachChapterVideoFile = "";
                // Each chapter's own section chain is converted recursively, so the collection
                // carries the nested tree down to subsections.
                cs.aAcuCureEachSection = ACAcuCureEachSection_M2VMList(p.aAcuCureEachSection);
                aList.Add(cs);
            }
            // The collection is empty, not null, when the head node itself has IDX 0 or below.
            return aList;
        }
        /// <summary>
        /// Rebuilds a singly linked model chain from a collection, keeping its order; a null or
        /// empty collection gives null rather than an empty model.
        /// </summary>
        public static ACAcuCureEachChapter ACAcuCureEachChapter_VM2MList(ObservableCollection<XACAcuCureEachChapter> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            ACAcuCureEachChapter s = null;
            // s keeps the head of the chain and m the last node appended so far.
            ACAcuCureEachChapter m = null;
            foreach (XACAcuCureEachChapter p in aList)
            {
                // Every element goes through ACAcuCureEachChapter_VM2M, so any element without
                // XCreateTime also gets the defaults written onto it.
                ACAcuCureEachChapter cs = ACAcuCureEachChapter_VM2M(p);
                // The first element becomes the head and later ones are linked from the current
                // tail; with items A, B, C the result is A, with A.next = B and B.next = C, and
                // C.next is not assigned here.
                if (m == null) s = cs; else m.next = cs;
                m = cs;
            }
            return s;
        }
        #endregion//ACAcuCureEachChapter
        #region ACAcuCureEachSection
        //10 ACAcuCureEachSection[]:嵌套ACAcuCureEachSubSection[]:通过函数实现，IDX绝对不一样
        public static XACAcuCureEachSection XACAcuCureEachSection_AddDB(string connectStr, XACAcuCureEachSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Converts the X object to a model, lets the model add itself with the given fChild
            // and fCheckName flags, then converts that same model back, so any values AddDB
            // changed on it reach the returned object.
            ServiceError = null;
            ACAcuCureEachSection cs = ACAcuCureEachSection_VM2M(s);
            cs.AddDB(connectStr, fChild, fCheckName);
            return ACAcuCureEachSection_M2VM(cs);
        }
        public static XACAcuCureEachSection XACAcuCureEachSection_EditDB(string connectStr, XACAcuCureEachSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Same round trip as the add wrapper but through EditDB; the returned object reflects
            // the model as EditDB left it.
            ServiceError = null;
            ACAcuCureEachSection cs = ACAcuCureEachSection_VM2M(s);
            cs.EditDB(connectStr, fChild, fCheckName);
            return ACAcuCureEachSection_M2VM(cs);
        }
        public static int XACAcuCureEachSection_DeleteDB(string connectStr, XACAcuCureEachSection s, bool fChild, out string ServiceError)
        {
            // The conversion only gives DeleteDB a model to act on, and the integer DeleteDB
            // returns is handed back unchanged; the VM2M default block still runs on s if
            // XCreateTime is missing.
            ServiceError = null;
            ACAcuCureEachSection cs = ACAcuCureEachSection_VM2M(s);
            return cs.DeleteDB(connectStr, fChild);
        }
        public static XACAcuCureEachSection XACAcuCureEachSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            // An empty model is filled by GetDB for record iID, with cLevel and maxLevel passed
            // through; the single-record converter ignores next, so only this node and its
            // subsections come back.
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VM(cs);
        }
        public static ObservableCollection<XACAcuCureEachSection> XACAcuCureEachSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            // Unlike the GetDB wrapper, the filled model is read as a chain, so each linked node
            // up to the first with IDX 0 or below ends up in the returned collection.
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSection> XACAcuCureEachSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            // Loads the sections for parent iPar into the model chain; if the head's IDX is 0 or
            // below afterwards, the caller gets an empty collection rather than null.
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSection> XACAcuCureEachSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            // The WHERE clause is built by concatenation; each optional filter ends with AND so
            // the XCurrent test that is always appended can close the clause.
            string myQuery = "SELECT * from AcuCureEachSection WHERE ";
            // A null or empty XOwner skips the owner filter; otherwise single quotes are doubled
            // so the value stays inside its SQL string literal, and since LIKE is used, % and _ in
            // XOwner act as wildcards.
            if (XOwner != null && XOwner != "")
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // A negative iSource, iParent or iStatus turns that filter off, while 0 still filters
            // on the value 0.
            if (iSource >= 0)
                myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                myQuery = myQuery + " XStatus = " + iStatus + " AND ";
            // iCurrent has no skip value and is always applied; XOwner "a'b", iSource -1, iParent
            // 3, iStatus -1 and iCurrent 1 give "... WHERE  XOwner like 'a''b' AND  XParent_IDX =
            // 3 AND  XCurrent = 1".
            myQuery = myQuery + " XCurrent = " + iCurrent;
            // The finished statement goes to the model's GetDBbySql together with cLevel and
            // maxLevel, and the loaded chain is converted into a collection.
            cs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSection> XACAcuCureEachSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            // myQuery is handed to the model untouched; no filter, quoting or column list is added
            // here.
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSection> XACAcuCureEachSection_FindByCureEachSectionName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            // Name lookup narrowed by iSource and iParent; the matches come back as a model chain
            // and are converted into a collection.
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.FindByCureEachSectionName(connectStr, sValue, iSource, iParent);
            return ACAcuCureEachSection_M2VMList(cs);
        }
        public static XACAcuCureEachSection XACAcuCureEachSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            // Head variant of the single-record read; converted with the single-record converter,
            // so nodes linked through next are not returned.
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VM(cs);
        }
        public static ObservableCollection<XACAcuCureEachSection> XACAcuCureEachSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            // Head variant of the by-parent read, returned as a collection that stops at the first
            // node with IDX 0 or below.
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VMList(cs);
        }
        public static String XACAcuCureEachSection_GetDBHeadFields(out string ServiceError)
        {
            // This column list matches the SELECT in XACAcuCureEachSection_ListDBHead, so the two
            // must be changed together when a head column is added or removed.
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureEachSectionName";
        }
        public static ObservableCollection<XACAcuCureEachSection> XACAcuCureEachSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            // Same filter rules as XACAcuCureEachSection_ListDB, but only the head columns are
            // selected and the statement goes to GetDBHeadbySql; any text field the model leaves
            // null, such as the content, comes back as "" after conversion.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureEachSectionName from AcuCureEachSection WHERE ";
            if (XOwner != null && XOwner != "")
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                myQuery = myQuery + " XStatus = " + iStatus + " AND ";
            myQuery = myQuery + " XCurrent = " + iCurrent;
            cs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSection> XACAcuCureEachSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            // sFilter is passed to the model as it is; how it is placed in the query is decided by
            // GetDBHeadbyFilter.
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSection> XACAcuCureEachSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            // IsDistinct and nMax are passed through unchanged, so their effect on the query
            // depends on the model's GetDBHeadbyFilterX.
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSection> XACAcuCureEachSection_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            // sQuery is passed through unchanged to GetDBHeadbySqlX.
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSection> XACAcuCureEachSection_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            // Same as XACAcuCureEachSection_GetDBbySql but through the model's head query method.
            ServiceError = null;
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureEachSection_M2VMList(cs);
        }
        /// <summary>
        /// Section-level counterpart of ACAcuCureEachChapter_VM2M with the same default block and
        /// null-to-empty rules; its child level is subsections.
        /// </summary>
        public static ACAcuCureEachSection ACAcuCureEachSection_VM2M(XACAcuCureEachSection s)
        {
            ACAcuCureEachSection cs = new ACAcuCureEachSection();
            cs.IDX = s.IDX;//4
            cs.XSource_IDX = s.XSource_IDX;//4
            cs.XParent_IDX = s.XParent_IDX;//4
            cs.XParent_TBL = s.XParent_TBL;//12
            cs.XParent_OBJ = s.XParent_OBJ;//12
            if (s.XCreateTime == null)
            {
                // As at chapter level, the defaults land on the caller's object s, and the two
                // times come from separate DateTime.Now calls, so they can differ slightly.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            cs.XCreateTime = s.XCreateTime;//5
            cs.XTime = s.XTime;//5
            cs.XOwner = s.XOwner;//20
            cs.XReadPrvg = s.XReadPrvg;//4
            cs.XWritePrvg = s.XWritePrvg;//4
            cs.XCurrent = s.XCurrent;//4
            cs.XStatus = s.XStatus;//4
            if (s.CureEachSection != null)//2
                cs.CureEachSection = s.CureEachSection;//2
            else cs.CureEachSection = "";
            if (s.CureEachSectionName != null)//50
                cs.CureEachSectionName = s.CureEachSectionName;//50
            else cs.CureEachSectionName = "";
            if (s.CureEachSectionContent != null)//2000
                cs.CureEachSectionContent = s.CureEachSectionContent;//2000
            else cs.CureEachSectionContent = "";
            if (s.CureEachSectionPictureFile != null)//255
                cs.CureEachSectionPictureFile = s.CureEachSectionPictureFile;//255
            else cs.CureEachSectionPictureFile = "";
            if (s.CureEachSectionVideoFile != null)//255
                cs.CureEachSectionVideoFile = s.CureEachSectionVideoFile;//255
            else cs.CureEachSectionVideoFile = "";
            // A null or empty subsection collection leaves the model with a null child chain.
            cs.aAcuCureEachSubSection = ACAcuCureEachSubSection_VM2MList(s.aAcuCureEachSubSection);
            return cs;
        }
        /// <summary>
        /// Reverse mapping with no metadata defaults; only the five text fields are changed, from
        /// null to "".
        /// </summary>
        public static XACAcuCureEachSection ACAcuCureEachSection_M2VM(ACAcuCureEachSection s)
        {
            XACAcuCureEachSection cs = new XACAcuCureEachSection();
            cs.IDX = s.IDX;//4
            cs.XSource_IDX = s.XSource_IDX;//4
            cs.XParent_IDX = s.XParent_IDX;//4
            cs.XParent_TBL = s.XParent_TBL;//12
            cs.XParent_OBJ = s.XParent_OBJ;//12
            cs.XCreateTime = s.XCreateTime;//5
            cs.XTime = s.XTime;//5
            cs.XOwner = s.XOwner;//20
            cs.XReadPrvg = s.XReadPrvg;//4
            cs.XWritePrvg = s.XWritePrvg;//4
            cs.XCurrent = s.XCurrent;//4
            cs.XStatus = s.XStatus;//4
            if (s.CureEachSection != null)//2
                cs.CureEachSection = s.CureEachSection;//2
            else cs.CureEachSection = "";
            if (s.CureEachSectionName != null)//50
                cs.CureEachSectionName = s.CureEachSectionName;//50
            else cs.CureEachSectionName = "";
            if (s.CureEachSectionContent != null)//2000
                cs.CureEachSectionContent = s.CureEachSectionContent;//2000
            else cs.CureEachSectionContent = "";
            if (s.CureEachSectionPictureFile != null)//255
                cs.CureEachSectionPictureFile = s.CureEachSectionPictureFile;//255
            else cs.CureEachSectionPictureFile = "";
            if (s.CureEachSectionVideoFile != null)//255
                cs.CureEachSectionVideoFile = s.CureEachSectionVideoFile;//255
            else cs.CureEachSectionVideoFile = "";
            // The subsection chain is converted recursively; a null chain gives null and a head
            // with IDX 0 or below gives an empty collection.
            cs.aAcuCureEachSubSection = ACAcuCureEachSubSection_M2VMList(s.aAcuCureEachSubSection);
            return cs;
        }
        /// <summary>
        /// Same walk as ACAcuCureEachChapter_M2VMList, stopping at a null link or the first node
        /// with IDX 0 or below, and it repeats the mapping of ACAcuCureEachSection_M2VM inline.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachSection> ACAcuCureEachSection_M2VMList(ACAcuCureEachSection s)
        {
            if (s == null) return null;
            ObservableCollection<XACAcuCureEachSection> aList = new ObservableCollection<XACAcuCureEachSection>();
            for (ACAcuCureEachSection p = s; p != null && p.IDX > 0; p = p.next)
            {
                XACAcuCureEachSection cs = new XACAcuCureEachSection();
                cs.IDX = p.IDX;//4
                cs.XSource_IDX = p.XSource_IDX;//4
                cs.XParent_IDX = p.XParent_IDX;//4
                cs.XParent_TBL = p.XParent_TBL;//12
                cs.XParent_OBJ = p.XParent_OBJ;//12
                cs.XCreateTime = p.XCreateTime;//5
                cs.XTime = p.XTime;//5
                cs.XOwner = p.XOwner;//20
                cs.XReadPrvg = p.XReadPrvg;//4
                cs.XWritePrvg = p.XWritePrvg;//4
                cs.XCurrent = p.XCurrent;//4
                cs.XStatus = p.XStatus;//4
                if (p.CureEachSection != null)//2
                    cs.CureEachSection = p.CureEachSection;//2
                else cs.CureEachSection = "";
                if (p.CureEachSectionName != null)//50
                    cs.CureEachSectionName = p.CureEachSectionName;//50
                else cs.CureEachSectionName = "";
                if (p.CureEachSectionContent != null)//2000
                    cs.CureEachSectionContent = p.CureEachSectionContent;//2000
                else cs.CureEachSectionContent = "";
                if (p.CureEachSectionPictureFile != null)//255
                    cs.CureEachSectionPictureFile = p.CureEachSectionPictureFile;//255
                else cs.CureEachSectionPictureFile = "";
                if (p.CureEachSectionVideoFile != null)//255
                    cs.CureEachSectionVideoFile = p.CureEachSectionVideoFile;//255
                else cs.CureEachSectionVideoFile = "";
                // Each section carries its own converted subsections into the collection.
                cs.aAcuCureEachSubSection = ACAcuCureEachSubSection_M2VMList(p.aAcuCureEachSubSection);
                aList.Add(cs);
            }
            return aList;
        }
        /// <summary>
        /// Same chaining as ACAcuCureEachChapter_VM2MList; chapter conversion uses this helper for
        /// its sections.
        /// </summary>
        public static ACAcuCureEachSection ACAcuCureEachSection_VM2MList(ObservableCollection<XACAcuCureEachSection> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            ACAcuCureEachSection s = null;
            ACAcuCureEachSection m = null;
            foreach (XACAcuCureEachSection p in aList)
            {
                ACAcuCureEachSection cs = ACAcuCureEachSection_VM2M(p);
                // The first section becomes the head and each later one is linked from the
                // previous tail, so the chain keeps the collection's order.
                if (m == null) s = cs; else m.next = cs;
                m = cs;
            }
            return s;
        }
        #endregion//ACAcuCureEachSection
        #region ACAcuCureEachSubSection
        //11
        public static XACAcuCureEachSubSection XACAcuCureEachSubSection_AddDB(string connectStr, XACAcuCureEachSubSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Same round trip as the section add wrapper, using the subsection converters and the
            // model's AddDB with fChild and fCheckName.
            ServiceError = null;
            ACAcuCureEachSubSection cs = ACAcuCureEachSubSection_VM2M(s);
            cs.AddDB(connectStr, fChild, fCheckName);
            return ACAcuCureEachSubSection_M2VM(cs);
        }
        public static XACAcuCureEachSubSection XACAcuCureEachSubSection_EditDB(string connectStr, XACAcuCureEachSubSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // Edit round trip: the returned object reflects the model after EditDB has run.
            ServiceError = null;
            ACAcuCureEachSubSection cs = ACAcuCureEachSubSection_VM2M(s);
            cs.EditDB(connectStr, fChild, fCheckName);
            return ACAcuCureEachSubSection_M2VM(cs);
        }
        public static int XACAcuCureEachSubSection_DeleteDB(string connectStr, XACAcuCureEachSubSection s, bool fChild, out string ServiceError)
        {
            // The integer from the model's DeleteDB is returned unchanged.
            ServiceError = null;
            ACAcuCureEachSubSection cs = ACAcuCureEachSubSection_VM2M(s);
            return cs.DeleteDB(connectStr, fChild);
        }
        public static XACAcuCureEachSubSection XACAcuCureEachSubSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            // Single-record read; nodes linked through next after this record are not returned.
            ServiceError = null;
            ACAcuCureEachSubSection cs = new ACAcuCureEachSubSection();
            cs.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureEachSubSection_M2VM(cs);
        }
        public static ObservableCollection<XACAcuCureEachSubSection> XACAcuCureEachSubSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            // Chain read converted into a collection that ends at the first node with IDX 0 or
            // below.
            ServiceError = null;
            ACAcuCureEachSubSection cs = new ACAcuCureEachSubSection();
            cs.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuCureEachSubSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSubSection> XACAcuCureEachSubSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            // Reads the subsections of parent iPar; an empty collection comes back when the head's
            // IDX is 0 or below.
            ServiceError = null;
            ACAcuCureEachSubSection cs = new ACAcuCureEachSubSection();
            cs.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureEachSubSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSubSection> XACAcuCureEachSubSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachSubSection cs = new ACAcuCureEachSubSection();
            // Same filter rules as the section query; with an empty XOwner, iSource 2, iParent and
            // iStatus -1 and iCurrent 0 the statement is "SELECT * from AcuCureEachSubSection
            // WHERE  XSource_IDX = 2 AND  XCurrent = 0".
            string myQuery = "SELECT * from AcuCureEachSubSection WHERE ";
            if (XOwner != null && XOwner != "")
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                myQuery = myQuery + " XStatus = " + iStatus + " AND ";
            // With all optional filters skipped, only "XCurrent = ..." remains after WHERE.
            myQuery = myQuery + " XCurrent = " + iCurrent;
            cs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureEachSubSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSubSection> XACAcuCureEachSubSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            // The caller's query text reaches the model without any change.
            ServiceError = null;
            ACAcuCureEachSubSection cs = new ACAcuCureEachSubSection();
            cs.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureEachSubSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSubSection> XACAcuCureEachSubSection_FindByCureEachSubSectionName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            // Name lookup narrowed by iSource and iParent, converted into a collection.
            ServiceError = null;
            ACAcuCureEachSubSection cs = new ACAcuCureEachSubSection();
            cs.FindByCureEachSubSectionName(connectStr, sValue, iSource, iParent);
            return ACAcuCureEachSubSection_M2VMList(cs);
        }
        public static XACAcuCureEachSubSection XACAcuCureEachSubSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            // Head variant of the single-record read.
            ServiceError = null;
            ACAcuCureEachSubSection cs = new ACAcuCureEachSubSection();
            cs.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureEachSubSection_M2VM(cs);
        }
        public static ObservableCollection<XACAcuCureEachSubSection> XACAcuCureEachSubSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            // Head variant of the by-parent read, returned as a collection.
            ServiceError = null;
            ACAcuCureEachSubSection cs = new ACAcuCureEachSubSection();
            cs.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureEachSubSection_M2VMList(cs);
        }
        public static String XACAcuCureEachSubSection_GetDBHeadFields(out string ServiceError)
        {
            // Must match the column list in XACAcuCureEachSubSection_ListDBHead's SELECT.
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureEachSubSectionName";
        }
        public static ObservableCollection<XACAcuCureEachSubSection> XACAcuCureEachSubSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachSubSection cs = new ACAcuCureEachSubSection();
            // Only head columns are selected; the filters follow the same negative-means-skip
            // rule, and XCurrent is always tested.
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureEachSubSectionName from AcuCureEachSubSection WHERE ";
            if (XOwner != null && XOwner != "")
                myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                myQuery = myQuery + " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0)
                myQuery = myQuery + " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0)
                myQuery = myQuery + " XStatus = " + iStatus + " AND ";
            myQuery = myQuery + " XCurrent = " + iCurrent;
            cs.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureEachSubSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSubSection> XACAcuCureEachSubSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            // sFilter is passed unchanged to the model's GetDBHeadbyFilter.
            ServiceError = null;
            ACAcuCureEachSubSection cs = new ACAcuCureEachSubSection();
            cs.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuCureEachSubSection_M2VMList(cs);
        }
        public static ObservableCollection<XACAcuCureEachSubSection> XACAcuCureEachSubSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            // IsDistinct and nMax are passed through unchanged, and the resulting chain is
            // converted into a collection like the other list reads.
            ServiceError = null;
            ACAcuCureEachSubSection cs = new ACAcuCureEachSubSection();
            cs.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuCureEachSubSection_M2VMList(cs);
        }
        #endregion//ACAcuCureEachSubSection
    }
}
