/*
 * Static adapters that move acupuncture records between model types (ACAcuPathEachJix,
 * ACAcuPointEachChapter, ACAcuPointEachSection) and their X-prefixed view-model counterparts, and
 * that expose the model's database methods in view-model terms. Models travel as singly linked
 * chains joined through next, while view-models travel as ObservableCollection; the *_VM2MList and
 * *_M2VMList helpers convert between those two shapes. Each database wrapper converts its input to
 * a model, calls AddDB, EditDB, DeleteDB or a GetDB variant on that model, then converts the model
 * back. Chapter conversions carry their nested aAcuPointEachSection list, so a chapter round trip
 * also converts its sections. Each wrapper with a ServiceError parameter sets it to null before
 * anything else.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Com.Torvilio.XHelper;
using Com.Torvilio.Acupuncture;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
		// ACAcuPathEachJix Class
		// ACAcuPathEachJix VM Stub converting M To VM
		public static XACAcuPathEachJix ACAcuPathEachJix_M2VM(ACAcuPathEachJix s)
        {
            // Converts only the single record s: its next link is never followed. s must not be
            // null, because its fields are read directly. Metadata fields are copied as they are.
            // Each string that is null on the model becomes "" on the view-model, so bound views
            // get empty text instead of null.
            XACAcuPathEachJix d = new XACAcuPathEachJix();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            if (s.JixName != null) d.JixName = s.JixName; else d.JixName = "";
            if (s.JixCirculate != null) d.JixCirculate = s.JixCirculate; else d.JixCirculate = "";
            if (s.JixBasePoint != null) d.JixBasePoint = s.JixBasePoint; else d.JixBasePoint = "";
            if (s.JixJoinPoint != null) d.JixJoinPoint = s.JixJoinPoint; else d.JixJoinPoint = "";
            if (s.JixFootNote != null) d.JixFootNote = s.JixFootNote; else d.JixFootNote = "";
            if (s.JixExplain != null) d.JixExplain = s.JixExplain; else d.JixExplain = "";
            if (s.JixSymptom != null) d.JixSymptom = s.JixSymptom; else d.JixSymptom = "";
            if (s.JixFootNote2 != null) d.JixFootNote2 = s.JixFootNote2; else d.JixFootNote2 = "";
            if (s.JixExplain2 != null) d.JixExplain2 = s.JixExplain2; else d.JixExplain2 = "";
            if (s.JixNote != null) d.JixNote = s.JixNote; else d.JixNote = "";
            if (s.JixPictureFile != null) d.JixPictureFile = s.JixPictureFile; else d.JixPictureFile = "";
            if (s.JixVideoFile != null) d.JixVideoFile = s.JixVideoFile; else d.JixVideoFile = "";
            return d;
        }

        public static ObservableCollection<XACAcuPathEachJix> ACAcuPathEachJix_M2VMList(ACAcuPathEachJix s)
        {
            // Only a null head yields null. A non-null head whose IDX is 0 or less yields an empty
            // collection.
            if (s == null) return null;
            ObservableCollection<XACAcuPathEachJix> dList = new ObservableCollection<XACAcuPathEachJix>();
            // Walks the chain through next and stops at the first null link or the first node with
            // IDX <= 0, so later nodes are never reached. Example: a chain with IDX 4 -> 9 -> 0 ->
            // 12 yields two view-models, for 4 and 9.
            while ((s != null) && (s.IDX > 0))
            {
                {
                    // Repeats the per-field copy of ACAcuPathEachJix_M2VM inline, so a field added
                    // to one copy must also be added here.
                    XACAcuPathEachJix d = new XACAcuPathEachJix();
                    d.IDX = s.IDX;
                    d.XSource_IDX = s.XSource_IDX;
                    d.XParent_IDX = s.XParent_IDX;
                    d.XParent_TBL = s.XParent_TBL;
                    d.XParent_OBJ = s.XParent_OBJ;
                    d.XCreateTime = s.XCreateTime;
                    d.XTime = s.XTime;
                    d.XOwner = s.XOwner;
                    d.XReadPrvg = s.XReadPrvg;
                    d.XWritePrvg = s.XWritePrvg;
                    d.XCurrent = s.XCurrent;
                    d.XStatus = s.XStatus;
                    if (s.JixName != null) d.JixName = s.JixName; else d.JixName = "";
                    if (s.JixCirculate != null) d.JixCirculate = s.JixCirculate; else d.JixCirculate = "";
                    if (s.JixBasePoint != null) d.JixBasePoint = s.JixBasePoint; else d.JixBasePoint = "";
                    if (s.JixJoinPoint != null) d.JixJoinPoint = s.JixJoinPoint; else d.JixJoinPoint = "";
                    if (s.JixFootNote != null) d.JixFootNote = s.JixFootNote; else d.JixFootNote = "";
                    if (s.JixExplain != null) d.JixExplain = s.JixExplain; else d.JixExplain = "";
                    if (s.JixSymptom != null) d.JixSymptom = s.JixSymptom; else d.JixSymptom = "";
                    if (s.JixFootNote2 != null) d.JixFootNote2 = s.JixFootNote2; else d.JixFootNote2 = "";
                    if (s.JixExplain2 != null) d.JixExplain2 = s.JixExplain2; else d.JixExplain2 = "";
                    if (s.JixNote != null) d.JixNote = s.JixNote; else d.JixNote = "";
                    if (s.JixPictureFile != null) d.JixPictureFile = s.JixPictureFile; else d.JixPictureFile = "";
                    if (s.JixVideoFile != null) d.JixVideoFile = s.JixVideoFile; else d.JixVideoFile = "";
                    // Items are added in chain order, so the collection index matches the position
                    // in the chain.
                    dList.Add(d);
                }
                s = s.next;
            }
            return dList;
        }

        // ACAcuPathEachJix VM Stub converting VM To M
        public static ACAcuPathEachJix ACAcuPathEachJix_VM2MList(ObservableCollection<XACAcuPathEachJix> aList)
        {
            // A null or empty collection gives a null chain, not a node with no data.
            if (aList == null || aList.Count <= 0) return null;
            ACAcuPathEachJix s = null;
            ACAcuPathEachJix p = null;
            // Builds the chain in collection order. s keeps the head, p is the current tail, and
            // each new node is attached to p.next. Example: [a, b, c] gives a -> b -> c and
            // returns a.
            foreach(XACAcuPathEachJix b in aList) {
                ACAcuPathEachJix d = ACAcuPathEachJix_VM2M(b);
                if (p == null) s = d;
                else p.next = d;
                p = d;
            }
            return s;
        }
        // ACAcuPointEachChapter Class
        public static XACAcuPointEachChapter XACAcuPointEachChapter_AddDB(string connectStr, XACAcuPointEachChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // The conversion runs first, and it can stamp default metadata onto s when
            // s.XCreateTime is unset. The result is converted from d after AddDB, so anything
            // AddDB writes onto d reaches the caller through the returned view-model, not through
            // s.
            ACAcuPointEachChapter d = ACAcuPointEachChapter_VM2M(s);
            d.AddDB(connectStr, fChild, fCheckName);
            return ACAcuPointEachChapter_M2VM(d);
        }

        public static XACAcuPointEachChapter XACAcuPointEachChapter_EditDB(string connectStr, XACAcuPointEachChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = ACAcuPointEachChapter_VM2M(s);
            // Same convert, save and convert-back sequence as the add wrapper, with EditDB in
            // place of AddDB.
            d.EditDB(connectStr, fChild, fCheckName);
            return ACAcuPointEachChapter_M2VM(d);
        }

        public static void XACAcuPointEachChapter_EditListDB(string connectStr, ObservableCollection<XACAcuPointEachChapter> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // Each element is converted, saved with EditDB and then replaced in place by the
            // converted model. The ObservableCollection indexer raises a replace notification for
            // every item. aList must not be null, because Count is read directly.
            for (int i = 0; i < aList.Count; i ++) {
                ACAcuPointEachChapter d = ACAcuPointEachChapter_VM2M(aList[i]);
                d.EditDB(connectStr, fChild, fCheckName);
                aList[i] = ACAcuPointEachChapter_M2VM(d);
            }
        }

        public static void XACAcuPointEachChapter_ResetLink(ObservableCollection<XACAcuPointEachChapter> aList, List<SubjectXX> aSubList)
        {
            // No connection string is involved here. Each chapter goes through the model so that
            // the model's ResetLink can apply aSubList, and the rebuilt view-model replaces the
            // original element at the same index.
            for (int i = 0; i < aList.Count; i ++) {
                ACAcuPointEachChapter d = ACAcuPointEachChapter_VM2M(aList[i]);
                d.ResetLink(aSubList);
                aList[i] = ACAcuPointEachChapter_M2VM(d);
            }
        }

        public static int XACAcuPointEachChapter_DeleteDB(string connectStr, XACAcuPointEachChapter s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            // Returns the model's DeleteDB result unchanged. No view-model is produced, and fChild
            // is passed through as given.
            ACAcuPointEachChapter d = ACAcuPointEachChapter_VM2M(s);
            return d.DeleteDB(connectStr, fChild);
        }

        public static XACAcuPointEachChapter XACAcuPointEachChapter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            // Starts from a fresh model that GetDB fills in place. The conversion then runs on d
            // whatever state GetDB left it in.
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            d.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VM(d);
        }

        public static ObservableCollection<XACAcuPointEachChapter> XACAcuPointEachChapter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // GetDBx fills d as the head of a chain. ACAcuPointEachChapter_M2VMList converts the
            // whole chain and stops at the first node with IDX <= 0.
            d.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachChapter> XACAcuPointEachChapter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // Same as the GetDBx wrapper, but the model is filled by parent index iPar through
            // GetDBbyPar.
            d.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachChapter> XACAcuPointEachChapter_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // Builds the WHERE clause in pieces. Each optional filter ends with " AND ", and the
            // XCurrent test is always appended last. The clause therefore never ends in a dangling
            // AND, even when every optional filter is skipped.
            string sqldoc = "SELECT * from AcuPointEachChapter WHERE ";
            // XOwner is matched with LIKE, so any wildcards in it pass through. Single quotes are
            // doubled so the value stays inside the literal; for example ab'c becomes 'ab''c'. A
            // null or empty XOwner skips this filter.
            if ((XOwner != null)&&(XOwner != "")) sqldoc += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // A negative iSource, iParent or iStatus turns that filter off, while zero is a real
            // filter value. iCurrent has no opt-out. Example: iSource -1, iParent 5, iStatus -1,
            // iCurrent 1 gives "... WHERE  XParent_IDX = 5 AND  XCurrent = 1".
            if (iSource >= 0) sqldoc += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sqldoc += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) sqldoc += " XStatus = " + iStatus + " AND ";
            sqldoc += " XCurrent = " + iCurrent;
            // Full rows are fetched through GetDBbySql. The ListDBHead variant differs only in its
            // narrower column list and its use of GetDBHeadbySql.
            d.GetDBbySql(connectStr, sqldoc, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachChapter> XACAcuPointEachChapter_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // myQuery goes to the model exactly as received, and the resulting chain is converted
            // like any other list result.
            d.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachChapter> XACAcuPointEachChapter_FindByPointEachChapterName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // sValue, iSource and iParent are forwarded unchanged to the model's name search, and
            // the matches come back as a chain for conversion.
            d.FindByPointEachChapterName(connectStr, sValue, iSource, iParent);
            return ACAcuPointEachChapter_M2VMList(d);
        }

        public static XACAcuPointEachChapter XACAcuPointEachChapter_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // Same shape as the GetDB wrapper, but the model is filled by GetDBHead and the result
            // is returned as a single view-model.
            d.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VM(d);
        }

        public static ObservableCollection<XACAcuPointEachChapter> XACAcuPointEachChapter_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // Parent-based head lookup. It returns a collection because GetDBHeadbyPar fills d as
            // a chain.
            d.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VMList(d);
        }

        public static string XACAcuPointEachChapter_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            // Matches, column for column, the SELECT list in XACAcuPointEachChapter_ListDBHead. A
            // column added to one must be added to the other for the two to agree.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PointEachChapterName";
        }

        public static ObservableCollection<XACAcuPointEachChapter> XACAcuPointEachChapter_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // This query reads only the metadata columns and PointEachChapterName. The filters
            // that follow are built the same way as in the full ListDB.
            string sqldoc = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PointEachChapterName from AcuPointEachChapter WHERE ";
            if ((XOwner != null)&&(XOwner != "")) sqldoc += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sqldoc += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sqldoc += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) sqldoc += " XStatus = " + iStatus + " AND ";
            sqldoc += " XCurrent = " + iCurrent;
            // Uses GetDBHeadbySql rather than GetDBbySql, to match the narrower column list. Any
            // string column the query leaves null becomes "" after conversion.
            d.GetDBHeadbySql(connectStr, sqldoc, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachChapter> XACAcuPointEachChapter_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // sFilter is passed straight to the model's GetDBHeadbyFilter. This wrapper does no
            // filtering or escaping of its own.
            d.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachChapter> XACAcuPointEachChapter_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // IsDistinct and nMax are forwarded untouched, so their effect comes entirely from the
            // model's GetDBHeadbyFilterX.
            d.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachChapter> XACAcuPointEachChapter_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // sQuery is handed to GetDBHeadbySqlX as is, and the filled chain is converted to a
            // collection.
            d.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachChapter> XACAcuPointEachChapter_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            // Head-only counterpart of XACAcuPointEachChapter_GetDBbySql: the same pass-through of
            // the query text, but it calls GetDBHeadbySql.
            d.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPointEachChapter_M2VMList(d);
        }
		// ACAcuPointEachChapter VM Stub converting VM To M
		public static ACAcuPointEachChapter ACAcuPointEachChapter_VM2M(XACAcuPointEachChapter s)
        {
            // Copies view-model fields onto a new model. s must not be null. This conversion can
            // also change s itself, as the next block shows.
            ACAcuPointEachChapter d = new ACAcuPointEachChapter();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            // An unset XCreateTime marks the record as new. Defaults are written onto the
            // view-model s, so the caller sees them afterwards, and then copied to d. XCreateTime
            // and XTime come from two separate DateTime.Now reads, and XOwner is never defaulted.
            if (!s.XCreateTime.HasValue)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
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
            // Null strings become "" in this direction too, so the model never receives null for
            // these five text fields.
            if (s.PointEachChapter != null) d.PointEachChapter = s.PointEachChapter; else d.PointEachChapter = "";
            if (s.PointEachChapterName != null) d.PointEachChapterName = s.PointEachChapterName; else d.PointEachChapterName = "";
            if (s.PointEachChapterContent != null) d.PointEachChapterContent = s.PointEachChapterContent; else d.PointEachChapterContent = "";
            if (s.PointEachChapterPictureFile != null) d.PointEachChapterPictureFile = s.PointEachChapterPictureFile; else d.PointEachChapterPictureFile = "";
            if (s.PointEachChapterVideoFile != null) d.PointEachChapterVideoFile = s.PointEachChapterVideoFile; else d.PointEachChapterVideoFile = "";
            // The nested sections are converted with ACAcuPointEachSection_VM2MList. A null or
            // empty section collection becomes a null chain on the model.
            d.aAcuPointEachSection = ACAcuPointEachSection_VM2MList(s.aAcuPointEachSection);
            return d;
        }

        public static XACAcuPointEachChapter ACAcuPointEachChapter_M2VM(ACAcuPointEachChapter s)
        {
            // No defaults are applied in this direction. Metadata is copied as it is, including an
            // XCreateTime that has no value.
            XACAcuPointEachChapter d = new XACAcuPointEachChapter();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            d.XCreateTime = s.XCreateTime;
            d.XTime = s.XTime;
            d.XOwner = s.XOwner;
            d.XReadPrvg = s.XReadPrvg;
            d.XWritePrvg = s.XWritePrvg;
            d.XCurrent = s.XCurrent;
            d.XStatus = s.XStatus;
            if (s.PointEachChapter != null) d.PointEachChapter = s.PointEachChapter; else d.PointEachChapter = "";
            if (s.PointEachChapterName != null) d.PointEachChapterName = s.PointEachChapterName; else d.PointEachChapterName = "";
            if (s.PointEachChapterContent != null) d.PointEachChapterContent = s.PointEachChapterContent; else d.PointEachChapterContent = "";
            if (s.PointEachChapterPictureFile != null) d.PointEachChapterPictureFile = s.PointEachChapterPictureFile; else d.PointEachChapterPictureFile = "";
            if (s.PointEachChapterVideoFile != null) d.PointEachChapterVideoFile = s.PointEachChapterVideoFile; else d.PointEachChapterVideoFile = "";
            // ACAcuPointEachSection_M2VMList turns a null section chain into null, and a chain
            // headed by IDX <= 0 into an empty collection.
            d.aAcuPointEachSection = ACAcuPointEachSection_M2VMList(s.aAcuPointEachSection);
            return d;
        }

        public static ObservableCollection<XACAcuPointEachChapter> ACAcuPointEachChapter_M2VMList(ACAcuPointEachChapter s)
        {
            if (s == null) return null;
            ObservableCollection<XACAcuPointEachChapter> dList = new ObservableCollection<XACAcuPointEachChapter>();
            // Uses the same walk rules as the path version: follow next until a null link or a
            // node with IDX <= 0.
            while ((s != null) && (s.IDX > 0))
            {
                {
                    // Repeats the body of ACAcuPointEachChapter_M2VM inline, including the section
                    // conversion, so both copies must change together.
                    XACAcuPointEachChapter d = new XACAcuPointEachChapter();
                    d.IDX = s.IDX;
                    d.XSource_IDX = s.XSource_IDX;
                    d.XParent_IDX = s.XParent_IDX;
                    d.XParent_TBL = s.XParent_TBL;
                    d.XParent_OBJ = s.XParent_OBJ;
                    d.XCreateTime = s.XCreateTime;
                    d.XTime = s.XTime;
                    d.XOwner = s.XOwner;
                    d.XReadPrvg = s.XReadPrvg;
                    d.XWritePrvg = s.XWritePrvg;
                    d.XCurrent = s.XCurrent;
                    d.XStatus = s.XStatus;
                    if (s.PointEachChapter != null) d.PointEachChapter = s.PointEachChapter; else d.PointEachChapter = "";
                    if (s.PointEachChapterName != null) d.PointEachChapterName = s.PointEachChapterName; else d.PointEachChapterName = "";
                    if (s.PointEachChapterContent != null) d.PointEachChapterContent = s.PointEachChapterContent; else d.PointEachChapterContent = "";
                    if (s.PointEachChapterPictureFile != null) d.PointEachChapterPictureFile = s.PointEachChapterPictureFile; else d.PointEachChapterPictureFile = "";
                    if (s.PointEachChapterVideoFile != null) d.PointEachChapterVideoFile = s.PointEachChapterVideoFile; else d.PointEachChapterVideoFile = "";
                    d.aAcuPointEachSection = ACAcuPointEachSection_M2VMList(s.aAcuPointEachSection);
                    dList.Add(d);
                }
                s = s.next;
            }
            return dList;
        }

        // ACAcuPointEachChapter VM Stub converting VM To M
        public static ACAcuPointEachChapter ACAcuPointEachChapter_VM2MList(ObservableCollection<XACAcuPointEachChapter> aList)
        {
            // A null or empty collection yields a null chain.
            if (aList == null || aList.Count <= 0) return null;
            ACAcuPointEachChapter s = null;
            ACAcuPointEachChapter p = null;
            // Each element goes through ACAcuPointEachChapter_VM2M, so new chapters in aList get
            // their defaults stamped while being linked in order.
            foreach(XACAcuPointEachChapter b in aList) {
                ACAcuPointEachChapter d = ACAcuPointEachChapter_VM2M(b);
                if (p == null) s = d;
                else p.next = d;
                p = d;
            }
            return s;
        }
        // ACAcuPointEachSection Class
        public static XACAcuPointEachSection XACAcuPointEachSection_AddDB(string connectStr, XACAcuPointEachSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // Uses the same add pattern as chapters, with the section converters. Any defaulting
            // or nested conversion comes from ACAcuPointEachSection_VM2M.
            ACAcuPointEachSection d = ACAcuPointEachSection_VM2M(s);
            d.AddDB(connectStr, fChild, fCheckName);
            return ACAcuPointEachSection_M2VM(d);
        }

        public static XACAcuPointEachSection XACAcuPointEachSection_EditDB(string connectStr, XACAcuPointEachSection s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachSection d = ACAcuPointEachSection_VM2M(s);
            // Edits one section. The returned view-model is rebuilt from d after EditDB.
            d.EditDB(connectStr, fChild, fCheckName);
            return ACAcuPointEachSection_M2VM(d);
        }

        public static int XACAcuPointEachSection_DeleteDB(string connectStr, XACAcuPointEachSection s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            // Returns the model's DeleteDB count or status unchanged. fChild is forwarded as
            // given.
            ACAcuPointEachSection d = ACAcuPointEachSection_VM2M(s);
            return d.DeleteDB(connectStr, fChild);
        }

        public static XACAcuPointEachSection XACAcuPointEachSection_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            // A fresh section model is filled by GetDB, and its state is converted whether or not
            // anything was loaded.
            ACAcuPointEachSection d = new ACAcuPointEachSection();
            d.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuPointEachSection_M2VM(d);
        }

        public static ObservableCollection<XACAcuPointEachSection> XACAcuPointEachSection_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachSection d = new ACAcuPointEachSection();
            // GetDBx fills a chain headed by d, which is converted until a null link or a node
            // with IDX <= 0.
            d.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuPointEachSection_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachSection> XACAcuPointEachSection_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachSection d = new ACAcuPointEachSection();
            // The section chain is filled by parent index iPar and returned as a collection.
            d.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPointEachSection_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachSection> XACAcuPointEachSection_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachSection d = new ACAcuPointEachSection();
            // Builds the same WHERE pattern as the chapter ListDB: optional filters each end in "
            // AND ", and the XCurrent test is always last.
            string sqldoc = "SELECT * from AcuPointEachSection WHERE ";
            // Doubles single quotes in XOwner before the LIKE match, and skips the filter when
            // XOwner is null or empty.
            if ((XOwner != null)&&(XOwner != "")) sqldoc += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // A negative iSource, iParent or iStatus turns that filter off. iCurrent is always
            // applied.
            if (iSource >= 0) sqldoc += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sqldoc += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) sqldoc += " XStatus = " + iStatus + " AND ";
            sqldoc += " XCurrent = " + iCurrent;
            d.GetDBbySql(connectStr, sqldoc, cLevel, maxLevel);
            return ACAcuPointEachSection_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachSection> XACAcuPointEachSection_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachSection d = new ACAcuPointEachSection();
            // The caller's query text reaches GetDBbySql unchanged.
            d.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPointEachSection_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachSection> XACAcuPointEachSection_FindByPointEachSectionName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachSection d = new ACAcuPointEachSection();
            // Name search parameters pass straight to the model's FindByPointEachSectionName.
            d.FindByPointEachSectionName(connectStr, sValue, iSource, iParent);
            return ACAcuPointEachSection_M2VMList(d);
        }

        public static XACAcuPointEachSection XACAcuPointEachSection_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachSection d = new ACAcuPointEachSection();
            // Single head record: GetDBHead fills d, and one view-model is returned.
            d.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuPointEachSection_M2VM(d);
        }

        public static ObservableCollection<XACAcuPointEachSection> XACAcuPointEachSection_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachSection d = new ACAcuPointEachSection();
            // Head records by parent, returned as a collection built from the chain.
            d.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPointEachSection_M2VMList(d);
        }

        public static string XACAcuPointEachSection_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            // Mirrors the SELECT list of XACAcuPointEachSection_ListDBHead, and the two must be
            // kept identical.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PointEachSectionName";
        }

        public static ObservableCollection<XACAcuPointEachSection> XACAcuPointEachSection_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachSection d = new ACAcuPointEachSection();
            // Selects only the metadata columns plus PointEachSectionName from
            // AcuPointEachSection.
            string sqldoc = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PointEachSectionName from AcuPointEachSection WHERE ";
            if ((XOwner != null)&&(XOwner != "")) sqldoc += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sqldoc += " XSource_IDX = " + iSource + " AND ";
            if (iParent >= 0) sqldoc += " XParent_IDX = " + iParent + " AND ";
            if (iStatus >= 0) sqldoc += " XStatus = " + iStatus + " AND ";
            sqldoc += " XCurrent = " + iCurrent;
            // Fills through GetDBHeadbySql to match the header-only column list. After conversion,
            // unread strings surface as "".
            d.GetDBHeadbySql(connectStr, sqldoc, cLevel, maxLevel);
            return ACAcuPointEachSection_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachSection> XACAcuPointEachSection_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachSection d = new ACAcuPointEachSection();
            // sFilter is forwarded unchanged to the model's head filter.
            d.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuPointEachSection_M2VMList(d);
        }

        public static ObservableCollection<XACAcuPointEachSection> XACAcuPointEachSection_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPointEachSection d = new ACAcuPointEachSection();
            // IsDistinct and nMax are passed through untouched, and the model's GetDBHeadbyFilterX
            // decides their effect.
            d.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuPointEachSection_M2VMList(d);
        }
	}
}
