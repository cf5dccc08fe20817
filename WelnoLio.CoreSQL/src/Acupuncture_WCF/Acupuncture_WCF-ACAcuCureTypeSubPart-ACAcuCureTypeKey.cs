/*
 * Static service-side wrappers give database access to AcuCureTypeSubPart and AcuCureTypeKey
 * records by translating between view-model objects (XACAcuCureTypeSubPart, XACAcuCureTypeKey) and
 * the model objects that run the queries. Each wrapper sets ServiceError to null, builds or
 * converts a model object, calls one of its DB methods, and converts the result back. Single
 * records use the VM2M/M2VM helpers and result sets use the list helpers. Model results arrive as
 * a chain linked through next, and the list helpers turn that chain into an ObservableCollection
 * and back, keeping the same order. A sub-part carries its key records in aAcuCureTypeKey, and the
 * sub-part converters pass that collection to the key list converters, so both halves of the file
 * meet there.
 */
using System;
using System.Collections.ObjectModel;
using Com.Torvilio.Acupuncture;
namespace Com.Torvilio.Acupuncture_WCF {
    //----------------------------------------------------------------------
    public partial class Acupuncture_WCF {
        //----------------------------------------------------------------------
        //----------------------------------------------
        // XACAcuCureTypeSubPart Database Accesss.
        //----------------------------------------------
        //----------------------------------------------------------------------
        public static int XACAcuCureTypeSubPart_DeleteDB(string connectStr, XACAcuCureTypeSubPart s, bool fChild, out string ServiceError) {
            // ServiceError is set to null on every path in this file and nothing here assigns a
            // message to it, so a caller learns of failure only through the return value or an
            // exception raised by the model.
            ServiceError = null;
            // The view-model goes through VM2M first, and VM2M writes defaults into s when
            // XCreateTime is null, so even a delete call can change the caller's object. The int
            // returned is whatever the model's DeleteDB reports.
            ACAcuCureTypeSubPart t = ACAcuCureTypeSubPart_VM2M(s);

            return t.DeleteDB(connectStr, fChild);
        }
        /// <summary>
        /// Loads one record by ID into a fresh model and converts it without checking IDX, so a
        /// miss still yields a view-model holding whatever values the model keeps after GetDB.
        /// </summary>
        public static XACAcuCureTypeSubPart XACAcuCureTypeSubPart_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            t.GetDB(connectStr, iID, cLevel, maxLevel);

            return ACAcuCureTypeSubPart_M2VM(t);
        }
        /// <summary>
        /// The result goes through M2VMList, which stops at the first chained record whose IDX is
        /// not positive. If the model's IDX is zero or below after the call, the caller gets an
        /// empty collection rather than null.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubPart> XACAcuCureTypeSubPart_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            t.GetDBx(connectStr, IDX, cLevel, maxLevel);

            return ACAcuCureTypeSubPart_M2VMList(t);
        }
        /// <summary>
        /// Fetches the records attached to parent iPar; cLevel and maxLevel are passed down to the
        /// model unchanged.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubPart> XACAcuCureTypeSubPart_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            t.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return ACAcuCureTypeSubPart_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeSubPart> XACAcuCureTypeSubPart_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            // Each optional filter is appended with a trailing AND and the XCurrent test is always
            // added last, so the WHERE clause is never left dangling. Example: XOwner "o'k",
            // iSource -1, iParent 5, iStatus -1, iCurrent 1 gives WHERE XOwner like 'o''k' AND
            // XParent_IDX = 5 AND XCurrent = 1.
            string strQ = "SELECT * from AcuCureTypeSubPart WHERE ";
            // A null or empty owner skips the owner filter. Single quotes are doubled so the value
            // stays inside the SQL string literal, and because LIKE is used, a % or _ in the owner
            // acts as a wildcard.
            if (XOwner != null && XOwner != "")
                strQ += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // A negative iSource, iParent or iStatus means no filter on that column; zero is
            // treated as a real filter value.
            if (iSource >= 0)
                strQ += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                strQ += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                strQ += " XStatus = " + iStatus.ToString() + " AND ";
            // iCurrent has no skip value: every query filters on XCurrent, so passing -1 matches
            // only rows whose XCurrent is -1.
            strQ += " XCurrent = " + iCurrent.ToString();
            // The finished text goes to GetDBbySql, which fills t as the head of the chain of
            // matching rows.
            t.GetDBbySql(connectStr, strQ, cLevel, maxLevel);

            return ACAcuCureTypeSubPart_M2VMList(t);
        }
        /// <summary>
        /// The caller's query text is handed to the model unchanged, so it must be a complete
        /// statement; nothing here adds filters or escaping.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubPart> XACAcuCureTypeSubPart_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            t.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuCureTypeSubPart_M2VMList(t);
        }
        /// <summary>
        /// Name search. sValue, iSource and iParent go straight to the model, and unlike the other
        /// reads no cLevel or maxLevel is passed.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubPart> XACAcuCureTypeSubPart_FindByCureTypeSubPartName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            t.FindByCureTypeSubPartName(connectStr, sValue, iSource, iParent);

            return ACAcuCureTypeSubPart_M2VMList(t);
        }
        /// <summary>
        /// Same shape as GetDB, but it calls the model's head method; like GetDB it converts the
        /// single model without an IDX check.
        /// </summary>
        public static XACAcuCureTypeSubPart XACAcuCureTypeSubPart_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            t.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return ACAcuCureTypeSubPart_M2VM(t);
        }
        public static ObservableCollection<XACAcuCureTypeSubPart> XACAcuCureTypeSubPart_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            t.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

            return ACAcuCureTypeSubPart_M2VMList(t);
        }
        public static string XACAcuCureTypeSubPart_GetDBHeadFields(out string ServiceError) {
            ServiceError = null;
            // This list must stay in step with the SELECT in ListDBHead, which spells the same
            // columns by hand. It names no Seq, Content, PictureFile or VideoFile column.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureTypeSubPartName";
        }
        public static ObservableCollection<XACAcuCureTypeSubPart> XACAcuCureTypeSubPart_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            // Only the head columns are selected, so Seq, Content, PictureFile and VideoFile are
            // not read from the table; if the model leaves them null, M2VMList turns them into
            // empty strings. The WHERE clause is built by the same rules as in ListDB.
            string strQ = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureTypeSubPartName from AcuCureTypeSubPart WHERE ";
            if (XOwner != null && XOwner != "")
                strQ += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                strQ += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                strQ += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                strQ += " XStatus = " + iStatus.ToString() + " AND ";
            strQ += " XCurrent = " + iCurrent.ToString();
            t.GetDBHeadbySql(connectStr, strQ, cLevel, maxLevel);

            return ACAcuCureTypeSubPart_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeSubPart> XACAcuCureTypeSubPart_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            // sFilter is forwarded as is; how it becomes part of a query is decided inside the
            // model's GetDBHeadbyFilter.
            t.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);;

            return ACAcuCureTypeSubPart_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeSubPart> XACAcuCureTypeSubPart_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            // IsDistinct and nMax are forwarded with the filter; their effect on the query is
            // decided inside GetDBHeadbyFilterX.
            t.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);;

            return ACAcuCureTypeSubPart_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeSubPart> XACAcuCureTypeSubPart_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            t.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);;

            return ACAcuCureTypeSubPart_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeSubPart> XACAcuCureTypeSubPart_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            
            // Same shape as GetDBHeadbySqlX but calls GetDBHeadbySql, the model method that
            // ListDBHead also uses.
            t.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuCureTypeSubPart_M2VMList(t);
        }

        /// <summary>
        /// Builds a model from a view-model field by field. s must not be null, since it is
        /// dereferenced at once.
        /// </summary>
        public static ACAcuCureTypeSubPart ACAcuCureTypeSubPart_VM2M(XACAcuCureTypeSubPart s) {
            ACAcuCureTypeSubPart t = new ACAcuCureTypeSubPart();
            t.IDX = s.IDX;			
			t.XSource_IDX = s.XSource_IDX;
			t.XParent_IDX = s.XParent_IDX;
			t.XParent_TBL = s.XParent_TBL;
			t.XParent_OBJ = s.XParent_OBJ;
			// A null XCreateTime marks a record that has not been stored yet. The defaults are
			// written into s itself before copying, so the caller's view-model comes back stamped
			// with times, Group read and ALL write privileges, Current and CheckIn. A second
			// conversion of the same object then skips this branch.
			if (s.XCreateTime == null) {
				// create a new object.
				s.XCreateTime = DateTime.Now;
				// DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks.
				s.XTime = DateTime.Now;
				s.XReadPrvg = (int)PrvgType.Group; s.XWritePrvg = (int)PrvgType.ALL; s.XCurrent = (int)CurrentType.Current; s.XStatus = (int)StatusType.CheckIn;
			} 
			t.XCreateTime = s.XCreateTime;
			t.XTime = s.XTime;
			t.XOwner = s.XOwner;
			t.XReadPrvg = s.XReadPrvg;
			t.XWritePrvg = s.XWritePrvg;
			t.XCurrent = s.XCurrent;
			t.XStatus = s.XStatus;

            // Object Field
            if (s.CureTypeSubPartSeq != null) t.CureTypeSubPartSeq = s.CureTypeSubPartSeq; else t.CureTypeSubPartSeq = "";
            // Null text fields become empty strings, so the model built here never holds null in
            // these five fields.
            if (s.CureTypeSubPartName != null) t.CureTypeSubPartName = s.CureTypeSubPartName;  else t.CureTypeSubPartName = "";
            if (s.CureTypeSubPartContent != null) t.CureTypeSubPartContent = s.CureTypeSubPartContent; else t.CureTypeSubPartContent = "";
            if (s.CureTypeSubPartPictureFile != null) t.CureTypeSubPartPictureFile = s.CureTypeSubPartPictureFile; else t.CureTypeSubPartPictureFile = "";
            if (s.CureTypeSubPartVideoFile != null) t.CureTypeSubPartVideoFile = s.CureTypeSubPartVideoFile; else t.CureTypeSubPartVideoFile = "";
            // The child key collection is converted into a model chain by
            // ACAcuCureTypeKey_VM2MList, and that method's handling of a null or empty collection
            // decides what aAcuCureTypeKey holds.
            t.aAcuCureTypeKey = ACAcuCureTypeKey_VM2MList(s.aAcuCureTypeKey);
            return t;
        }
        /// <summary>
        /// Reverse of VM2M without the defaulting step, so a null XCreateTime stays null here. Only
        /// this one record is converted, and any next link on s is ignored.
        /// </summary>
        public static XACAcuCureTypeSubPart ACAcuCureTypeSubPart_M2VM(ACAcuCureTypeSubPart s) {
            XACAcuCureTypeSubPart t = new XACAcuCureTypeSubPart();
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

            // Object Field
            if (s.CureTypeSubPartSeq != null) t.CureTypeSubPartSeq = s.CureTypeSubPartSeq; else t.CureTypeSubPartSeq = "";
            if (s.CureTypeSubPartName != null) t.CureTypeSubPartName = s.CureTypeSubPartName;  else t.CureTypeSubPartName = "";
            if (s.CureTypeSubPartContent != null) t.CureTypeSubPartContent = s.CureTypeSubPartContent; else t.CureTypeSubPartContent = "";
            if (s.CureTypeSubPartPictureFile != null) t.CureTypeSubPartPictureFile = s.CureTypeSubPartPictureFile; else t.CureTypeSubPartPictureFile = "";
            if (s.CureTypeSubPartVideoFile != null) t.CureTypeSubPartVideoFile = s.CureTypeSubPartVideoFile; else t.CureTypeSubPartVideoFile = "";
            // Child keys come back through ACAcuCureTypeKey_M2VMList, turning the model's key
            // chain into the view-model's collection.
            t.aAcuCureTypeKey = ACAcuCureTypeKey_M2VMList(s.aAcuCureTypeKey);

            return t;
        }
        public static ObservableCollection<XACAcuCureTypeSubPart> ACAcuCureTypeSubPart_M2VMList(ACAcuCureTypeSubPart s) {
            // A null model gives null, while a model whose IDX is not positive gives an empty
            // collection, so callers can see either.
            if (s == null) return null;

            ObservableCollection<XACAcuCureTypeSubPart> aList = new ObservableCollection<XACAcuCureTypeSubPart>();

            // The walk follows next and stops at the first node whose IDX is zero or negative, so
            // any records chained after such a node are not returned. Example: a chain with IDX 7,
            // then 9, then 0 yields two items.
            while (s != null && s.IDX > 0) {
                XACAcuCureTypeSubPart t = new XACAcuCureTypeSubPart();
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

                // Object Field
                if (s.CureTypeSubPartSeq != null) t.CureTypeSubPartSeq = s.CureTypeSubPartSeq; else t.CureTypeSubPartSeq = "";
                if (s.CureTypeSubPartName != null) t.CureTypeSubPartName = s.CureTypeSubPartName;  else t.CureTypeSubPartName = "";
                if (s.CureTypeSubPartContent != null) t.CureTypeSubPartContent = s.CureTypeSubPartContent; else t.CureTypeSubPartContent = "";
                if (s.CureTypeSubPartPictureFile != null) t.CureTypeSubPartPictureFile = s.CureTypeSubPartPictureFile; else t.CureTypeSubPartPictureFile = "";
                if (s.CureTypeSubPartVideoFile != null) t.CureTypeSubPartVideoFile = s.CureTypeSubPartVideoFile; else t.CureTypeSubPartVideoFile = "";
                // Each item converts its own key chain, so a list of n sub-parts makes n separate
                // key conversions.
                t.aAcuCureTypeKey = ACAcuCureTypeKey_M2VMList(s.aAcuCureTypeKey);

                aList.Add(t);
                // Advancing through next keeps the collection in the chain's order.
                s = s.next;
            }

            return aList;
        }
        public static ACAcuCureTypeSubPart ACAcuCureTypeSubPart_VM2MList(ObservableCollection<XACAcuCureTypeSubPart> aList) {
            // A null or empty collection gives null rather than an empty model, so the result must
            // be checked before use.
            if (aList == null || aList.Count <=0) return null;

            ACAcuCureTypeSubPart sFirst = null;
            ACAcuCureTypeSubPart s= null;

            foreach (XACAcuCureTypeSubPart t1 in aList) {
                // Each element goes through VM2M, so elements with a null XCreateTime are stamped
                // with defaults inside the source collection as well.
                ACAcuCureTypeSubPart t = ACAcuCureTypeSubPart_VM2M(t1);

                // The first converted node becomes the head, and each later one is linked from the
                // previous node's next. Example: [A, B, C] gives A.next = B and B.next = C, and A
                // is returned.
                if (s == null) sFirst = t;
                else s.next = t;

                s = t;
            }
            return sFirst;
        }

        //----------------------------------------------
        // XACAcuCureTypeKey Database Accesss.
        //----------------------------------------------
        public static XACAcuCureTypeKey XACAcuCureTypeKey_AddDB(string connectStr, XACAcuCureTypeKey s, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = ACAcuCureTypeKey_VM2M(s);
            // fChild and fCheckName are forwarded untouched. The returned view-model is built from
            // t after AddDB, so any field that AddDB writes into t reaches the caller, while s
            // only gains the defaults VM2M filled in.
            t.AddDB(connectStr, fChild, fCheckName);

            return ACAcuCureTypeKey_M2VM(t);
        }
        public static XACAcuCureTypeKey XACAcuCureTypeKey_EditDB(string connectStr, XACAcuCureTypeKey s, bool fChild, bool fCheckName, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = ACAcuCureTypeKey_VM2M(s);

            // EditDB also goes through VM2M, so editing an object whose XCreateTime is null stamps
            // it with new-object defaults before the edit.
            t.EditDB(connectStr, fChild, fCheckName);

            return ACAcuCureTypeKey_M2VM(t);
        }
        /// <summary>
        /// Mirrors the sub-part delete: the model's int result is returned as is, and s may gain
        /// defaults on the way.
        /// </summary>
        public static int XACAcuCureTypeKey_DeleteDB(string connectStr, XACAcuCureTypeKey s, bool fChild, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = ACAcuCureTypeKey_VM2M(s);

            return t.DeleteDB(connectStr, fChild);
        }
        public static XACAcuCureTypeKey XACAcuCureTypeKey_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.GetDB(connectStr, iID, cLevel, maxLevel);

            return ACAcuCureTypeKey_M2VM(t);
        }
        public static ObservableCollection<XACAcuCureTypeKey> XACAcuCureTypeKey_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.GetDBx(connectStr, IDX, cLevel, maxLevel);

            return ACAcuCureTypeKey_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeKey> XACAcuCureTypeKey_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);

            return ACAcuCureTypeKey_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeKey> XACAcuCureTypeKey_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            // Same query assembly as the sub-part ListDB, against AcuCureTypeKey. Negative filters
            // are skipped, the owner is quoted and matched with LIKE, and the XCurrent test is
            // always present.
            string strQ = "SELECT * from AcuCureTypeKey WHERE ";
            if (XOwner != null && XOwner != "")
                strQ += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                strQ += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                strQ += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                strQ += " XStatus = " + iStatus.ToString() + " AND ";
            strQ += " XCurrent = " + iCurrent.ToString();
            t.GetDBbySql(connectStr, strQ, cLevel, maxLevel);

            return ACAcuCureTypeKey_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeKey> XACAcuCureTypeKey_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuCureTypeKey_M2VMList(t);
        }
        /// <summary>
        /// Name search on key records; as in the sub-part version, no depth arguments are passed.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeKey> XACAcuCureTypeKey_FindByCureTypeKeyName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.FindByCureTypeKeyName(connectStr, sValue, iSource, iParent);

            return ACAcuCureTypeKey_M2VMList(t);
        }
        public static XACAcuCureTypeKey XACAcuCureTypeKey_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return ACAcuCureTypeKey_M2VM(t);
        }
        public static ObservableCollection<XACAcuCureTypeKey> XACAcuCureTypeKey_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);

            return ACAcuCureTypeKey_M2VMList(t);
        }
        public static string XACAcuCureTypeKey_GetDBHeadFields(out string ServiceError) {
            ServiceError = null;
            // Must match the column list hard-coded in XACAcuCureTypeKey_ListDBHead; the only
            // table-specific column in it is CureTypeKeyName.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureTypeKeyName";
        }
        public static ObservableCollection<XACAcuCureTypeKey> XACAcuCureTypeKey_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            // Selecting just the head columns leaves the key's Seq, Content, PictureFile and
            // VideoFile unread.
            string strQ = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureTypeKeyName from AcuCureTypeKey WHERE ";
            if (XOwner != null && XOwner != "")
                strQ += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                strQ += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                strQ += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                strQ += " XStatus = " + iStatus.ToString() + " AND ";
            strQ += " XCurrent = " + iCurrent.ToString();
            t.GetDBHeadbySql(connectStr, strQ, cLevel, maxLevel);

            return ACAcuCureTypeKey_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeKey> XACAcuCureTypeKey_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);;

            return ACAcuCureTypeKey_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeKey> XACAcuCureTypeKey_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);;

            return ACAcuCureTypeKey_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeKey> XACAcuCureTypeKey_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);;

            return ACAcuCureTypeKey_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCureTypeKey> XACAcuCureTypeKey_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) {
            ServiceError = null;
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);

            return ACAcuCureTypeKey_M2VMList(t);
        }

        /// <summary>
        /// Key conversion matches the sub-part converter except that a key has no child collection
        /// to convert; s must not be null.
        /// </summary>
        public static ACAcuCureTypeKey ACAcuCureTypeKey_VM2M(XACAcuCureTypeKey s) {
            ACAcuCureTypeKey t = new ACAcuCureTypeKey();
            t.IDX = s.IDX;			
			t.XSource_IDX = s.XSource_IDX;
			t.XParent_IDX = s.XParent_IDX;
			t.XParent_TBL = s.XParent_TBL;
			t.XParent_OBJ = s.XParent_OBJ;
			// Same new-object defaults as in the sub-part converter, written into s before
			// copying, so the caller's object is changed too.
			if (s.XCreateTime == null) {
				// create a new object.
				s.XCreateTime = DateTime.Now;
				s.XTime = DateTime.Now;
				s.XReadPrvg = (int)PrvgType.Group; s.XWritePrvg = (int)PrvgType.ALL; s.XCurrent = (int)CurrentType.Current; s.XStatus = (int)StatusType.CheckIn;
			} 
			t.XCreateTime = s.XCreateTime;
			t.XTime = s.XTime;
			t.XOwner = s.XOwner;
			t.XReadPrvg = s.XReadPrvg;
			t.XWritePrvg = s.XWritePrvg;
			t.XCurrent = s.XCurrent;
			t.XStatus = s.XStatus;

			// Object Field
			if (s.CureTypeKeySeq != null) t.CureTypeKeySeq = s.CureTypeKeySeq; else t.CureTypeKeySeq = "";
			// Null strings are replaced with empty strings field by field, so the model never
			// receives null for these five texts.
			if (s.CureTypeKeyName != null) t.CureTypeKeyName = s.CureTypeKeyName;  else t.CureTypeKeyName = "";
			if (s.CureTypeKeyContent != null) t.CureTypeKeyContent = s.CureTypeKeyContent; else t.CureTypeKeyContent = "";
			if (s.CureTypeKeyPictureFile != null) t.CureTypeKeyPictureFile = s.CureTypeKeyPictureFile; else t.CureTypeKeyPictureFile = "";
			if (s.CureTypeKeyVideoFile != null) t.CureTypeKeyVideoFile = s.CureTypeKeyVideoFile; else t.CureTypeKeyVideoFile = "";

            return t;
        }
        /// <summary>
        /// Copies one model record to a view-model. A null s throws, next is not followed, and a
        /// null XCreateTime is passed through without defaults.
        /// </summary>
        public static XACAcuCureTypeKey ACAcuCureTypeKey_M2VM(ACAcuCureTypeKey s) {
            XACAcuCureTypeKey t = new XACAcuCureTypeKey();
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

			// Object Field
			if (s.CureTypeKeySeq != null) t.CureTypeKeySeq = s.CureTypeKeySeq; else t.CureTypeKeySeq = "";
			if (s.CureTypeKeyName != null) t.CureTypeKeyName = s.CureTypeKeyName;  else t.CureTypeKeyName = "";
			if (s.CureTypeKeyContent != null) t.CureTypeKeyContent = s.CureTypeKeyContent; else t.CureTypeKeyContent = "";
			if (s.CureTypeKeyPictureFile != null) t.CureTypeKeyPictureFile = s.CureTypeKeyPictureFile; else t.CureTypeKeyPictureFile = "";
			if (s.CureTypeKeyVideoFile != null) t.CureTypeKeyVideoFile = s.CureTypeKeyVideoFile; else t.CureTypeKeyVideoFile = "";

            return t;
        }
    }
}
