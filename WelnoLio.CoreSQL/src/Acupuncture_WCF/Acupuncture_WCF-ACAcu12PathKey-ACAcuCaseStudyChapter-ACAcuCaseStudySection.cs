/*
 * Converts between the storage models (AC types) and the view models (XAC types) for 12-path keys,
 * case-study chapters and case-study sections, and wraps the chapter and section database calls in
 * static service methods. A call runs one way: a view model goes through a VM2M converter, a model
 * method reads or writes the database, and the model comes back through M2VM or M2VMList. A
 * multi-row result arrives as a chain of models linked by next, which M2VMList flattens into an
 * ObservableCollection; VM2MList rebuilds such a chain from a collection. VM2M stamps default
 * audit values onto a view model that has no XCreateTime, and a chapter carries its sections
 * through both directions. Each wrapper shown sets ServiceError to null and has no try/catch, so
 * errors surface only as exceptions.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Com.Torvilio.Acupuncture;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
        //=================================================================ACAcu12PathKey========================
        #region ACAcu12PathKey

        public static XACAcu12PathKey ACAcu12PathKey_M2VM(ACAcu12PathKey s)
        {
            // s is dereferenced without a null check. Audit and link fields are copied as they
            // are, and no defaults are stamped in this direction.
            XACAcu12PathKey t = new XACAcu12PathKey();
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

            // Each of the five text fields maps null to "" and copies other values unchanged, so
            // the view model never holds a null in these fields.
            if (s.A12PathKeySeq != null)
                t.A12PathKeySeq = s.A12PathKeySeq;
            else
                t.A12PathKeySeq = "";
            if (s.A12PathKeyName != null)
                t.A12PathKeyName = s.A12PathKeyName;
            else
                t.A12PathKeyName = "";
            if (s.A12PathKeyContent != null)
                t.A12PathKeyContent = s.A12PathKeyContent;
            else
                t.A12PathKeyContent = "";
            if (s.A12PathKeyPictureFile != null)
                t.A12PathKeyPictureFile = s.A12PathKeyPictureFile;
            else
                t.A12PathKeyPictureFile = "";
            if (s.A12PathKeyVideoFile != null)
                t.A12PathKeyVideoFile = s.A12PathKeyVideoFile;
            else
                t.A12PathKeyVideoFile = "";

            return t;
        }
        public static ACAcu12PathKey ACAcu12PathKey_VM2M(XACAcu12PathKey s)
        {
            // Builds a model from a view model. s must be non-null, and s may be changed by the
            // first-creation branch below.
            ACAcu12PathKey t = new ACAcu12PathKey();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;

            // A missing XCreateTime marks a record not yet stored. The defaults are written onto
            // the caller's view model s, not only onto t, so the caller sees them after the call.
            // XOwner is left as it is. The two DateTime.Now reads are separate and may differ
            // slightly.
            if (s.XCreateTime == null)  //first creation
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            // The copy comes after stamping, so a new record's model gets the defaults just set on
            // s.
            t.XCreateTime = s.XCreateTime;
            t.XTime = s.XTime;
            t.XOwner = s.XOwner;
            t.XReadPrvg = s.XReadPrvg;
            t.XWritePrvg = s.XWritePrvg;
            t.XCurrent = s.XCurrent;
            t.XStatus = s.XStatus;

            // The null-to-"" mapping matches M2VM, so a round trip turns a null string into "".
            if (s.A12PathKeySeq != null)
                t.A12PathKeySeq = s.A12PathKeySeq;
            else
                t.A12PathKeySeq = "";
            if (s.A12PathKeyName != null)
                t.A12PathKeyName = s.A12PathKeyName;
            else
                t.A12PathKeyName = "";
            if (s.A12PathKeyContent != null)
                t.A12PathKeyContent = s.A12PathKeyContent;
            else
                t.A12PathKeyContent = "";
            if (s.A12PathKeyPictureFile != null)
                t.A12PathKeyPictureFile = s.A12PathKeyPictureFile;
            else
                t.A12PathKeyPictureFile = "";
            if (s.A12PathKeyVideoFile != null)
                t.A12PathKeyVideoFile = s.A12PathKeyVideoFile;
            else
                t.A12PathKeyVideoFile = "";

            return t;
        }

        public static ObservableCollection<XACAcu12PathKey> ACAcu12PathKey_M2VMList(ACAcu12PathKey s)
        {
            // Only a null head returns null. A non-null head with IDX 0 or less returns an empty
            // collection instead.
            if (s == null) return null;
            ObservableCollection<XACAcu12PathKey> Alist = new ObservableCollection<XACAcu12PathKey>();
            // The walk stops at the first node that is null or has IDX 0 or less, and any nodes
            // after it are dropped. Example: chain IDX 4 -> 9 -> 0 -> 7 yields a collection
            // holding 4 and 9.
            while (s != null && s.IDX > 0)
            {
                // This inline copy repeats ACAcu12PathKey_M2VM field by field, so a field added to
                // one must be added to the other.
                XACAcu12PathKey t = new XACAcu12PathKey();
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

                if (s.A12PathKeySeq != null)
                    t.A12PathKeySeq = s.A12PathKeySeq;
                else
                    t.A12PathKeySeq = "";
                if (s.A12PathKeyName != null)
                    t.A12PathKeyName = s.A12PathKeyName;
                else
                    t.A12PathKeyName = "";
                if (s.A12PathKeyContent != null)
                    t.A12PathKeyContent = s.A12PathKeyContent;
                else
                    t.A12PathKeyContent = "";
                if (s.A12PathKeyPictureFile != null)
                    t.A12PathKeyPictureFile = s.A12PathKeyPictureFile;
                else
                    t.A12PathKeyPictureFile = "";
                if (s.A12PathKeyVideoFile != null)
                    t.A12PathKeyVideoFile = s.A12PathKeyVideoFile;
                else
                    t.A12PathKeyVideoFile = "";

                Alist.Add(t);
                // The loop advances along next, so a cycle in the chain would never end.
                s = s.next;
            }
            return Alist;
        }
        public static ACAcu12PathKey ACAcu12PathKey_VM2MList(ObservableCollection<XACAcu12PathKey> aList)
        {
            // A null or empty collection gives null, not an empty chain.
            if (aList == null || !(aList.Count > 0)) return null;

            ACAcu12PathKey head = null;
            ACAcu12PathKey plast = null;
            foreach (var sAcu in aList)
            {
                // Each item goes through VM2M, so items without XCreateTime are stamped in place
                // inside the caller's collection.
                ACAcu12PathKey newAcu = ACAcu12PathKey_VM2M(sAcu);
                // The first item becomes the head and each later one is hung on the previous
                // node's next. Example: items A, B, C give head A, with A.next = B and B.next = C.
                // C.next keeps whatever the model constructor set.
                if (plast == null) head = newAcu; else plast.next = newAcu;
                plast = newAcu;
            }
            return head;
        }
        #endregion
        //=================================================================AcuCaseStudyChapter========================
        #region AcuCaseStudyChapter
        public static XACAcuCaseStudyChapter XACAcuCaseStudyChapter_AddDB(string connectStr, XACAcuCaseStudyChapter s,
                                                                bool fChild, bool fCheckName, out string ServiceError)
        {
            // No shown path assigns a message here. A failure in AddDB or in a conversion
            // propagates as an exception.
            ServiceError = null;

            // Conversion stamps first-creation defaults onto s when its XCreateTime is null, and
            // converts its sections along with it.
            ACAcuCaseStudyChapter t = ACAcuCaseStudyChapter_VM2M(s);

            t.AddDB(connectStr, fChild, fCheckName);

            // A new view model is built from t after AddDB, so any values AddDB writes onto the
            // model, such as a key, appear in the result, not in s.
            return ACAcuCaseStudyChapter_M2VM(t);
        }
        public static XACAcuCaseStudyChapter XACAcuCaseStudyChapter_EditDB(string connectStr, XACAcuCaseStudyChapter s,
                                                        bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;

            // As in AddDB, s may get first-creation defaults during conversion before the edit is
            // written.
            ACAcuCaseStudyChapter t = ACAcuCaseStudyChapter_VM2M(s);

            t.EditDB(connectStr, fChild, fCheckName);

            return ACAcuCaseStudyChapter_M2VM(t);
        }
        public static void XACAcuCaseStudyChapter_EditListDB(string connectStr, ObservableCollection<XACAcuCaseStudyChapter> aList,
                                                        bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            // aList must be non-null. Each element is converted, written and replaced at its index
            // in turn.
            for (int i = 0; i < aList.Count; i++)
            {
                ACAcuCaseStudyChapter t = ACAcuCaseStudyChapter_VM2M(aList[i]);

                t.EditDB(connectStr, fChild, fCheckName);

                // Setting by index on an ObservableCollection raises a Replace change notification
                // for each element.
                aList[i] = ACAcuCaseStudyChapter_M2VM(t);
            }
        }
        public static void XACAcuCaseStudyChapter_ResetLink(ObservableCollection<XACAcuCaseStudyChapter> aList,
                                                            List<SubjectXX> aSubList)
        {
            // Each element is converted to a model and ResetLink is run on it with aSubList. Only
            // conversion side effects, such as default stamping, reach the elements of aList.
            for (int i = 0; i < aList.Count; i++)
            {
                ACAcuCaseStudyChapter t = ACAcuCaseStudyChapter_VM2M(aList[i]);

                t.ResetLink(aSubList);
            }
        }
        public static int XACAcuCaseStudyChapter_DeleteDB(string connectStr, XACAcuCaseStudyChapter s,
                                                        bool fChild, out string ServiceError)
        {
            ServiceError = null;

            // The delete uses the converted model, so a view model without XCreateTime is stamped
            // before deletion.
            ACAcuCaseStudyChapter t = ACAcuCaseStudyChapter_VM2M(s);

            // The int from the model's DeleteDB is returned as it is.
            return t.DeleteDB(connectStr, fChild);
        }

        public static XACAcuCaseStudyChapter XACAcuCaseStudyChapter_GetDB(string connectStr, int iID,
                                                    int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            // A blank model is filled by GetDB. M2VM always builds a new view model, so the result
            // is non-null whatever GetDB loaded.
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();
            t.GetDB(connectStr, iID, cLevel, maxLevel);

            return ACAcuCaseStudyChapter_M2VM(t);
        }
        public static ObservableCollection<XACAcuCaseStudyChapter> XACAcuCaseStudyChapter_GetDBx(string connectStr, int IDX,
                                                    int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();
            // t is never null here, so the result is never null. It is empty if the loaded head
            // has IDX 0 or less.
            t.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuCaseStudyChapter_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCaseStudyChapter> XACAcuCaseStudyChapter_GetDBbyPar(string connectStr, int iPar,
                                            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();
            // Rows are loaded by parent key iPar and flattened through M2VMList.
            t.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCaseStudyChapter_M2VMList(t);
        }
        //options can be -1 for all values
        public static ObservableCollection<XACAcuCaseStudyChapter> XACAcuCaseStudyChapter_ListDB(string connectStr, string XOwner,
                   int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();
            // Each optional filter appends its condition followed by " AND ", and the XCurrent
            // condition always closes the WHERE clause, so the SQL stays well formed whichever
            // filters are skipped.
            string myQuery = "SELECT * from AcuCaseStudyChapter WHERE ";
            // Single quotes are doubled to keep the value inside the SQL literal. Because the test
            // is LIKE, % and _ in XOwner act as wildcards. Null or "" skips the filter.
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            // Unlike the other filters, iCurrent has no negative check, so -1 gives "XCurrent =
            // -1". Example: XOwner "ab'c", iSource -1, iParent 5, iStatus -1, iCurrent 1 gives
            // WHERE  XOwner like 'ab''c' AND  XParent_IDX = 5 AND  XCurrent = 1.
            myQuery += " XCurrent = " + iCurrent.ToString();
            t.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCaseStudyChapter_M2VMList(t);
        }

        /// <summary>
        /// myQuery is passed to the model unchanged, so the caller supplies the full SQL text.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyChapter> XACAcuCaseStudyChapter_GetDBbySql(string connectStr, string myQuery,
                                                                    int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();
            t.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCaseStudyChapter_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCaseStudyChapter> XACAcuCaseStudyChapter_FindByCaseStudyChapterName(string connectStr, string sValue, int iSource, int iParent,
                                    out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();
            // sValue, iSource and iParent are handed to the model's name search as they are.
            t.FindByCaseStudyChapterName(connectStr, sValue, iSource, iParent);

            return ACAcuCaseStudyChapter_M2VMList(t);
        }
        public static XACAcuCaseStudyChapter XACAcuCaseStudyChapter_GetDBHead(string connectStr, int iID,
                                            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();
            // Like GetDB but through GetDBHead, and the view model is built from whatever columns
            // that call loaded.
            t.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuCaseStudyChapter_M2VM(t);
        }

        public static ObservableCollection<XACAcuCaseStudyChapter> XACAcuCaseStudyChapter_GetDBHeadbyPar(string connectStr, int iPar,
                                                        int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();
            // The list form of GetDBHead, selected by parent key iPar and flattened through
            // M2VMList.
            t.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCaseStudyChapter_M2VMList(t);
        }
        public static string XACAcuCaseStudyChapter_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            // This list matches the column list in XACAcuCaseStudyChapter_ListDBHead's SELECT, so
            // the two should change together.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CaseStudyChapterName";
        }

        public static ObservableCollection<XACAcuCaseStudyChapter> XACAcuCaseStudyChapter_ListDBHead(string connectStr, string XOwner,
                   int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();
            // Only the head columns are selected. CaseStudyChapter, content, picture and video are
            // not read here, and M2VM maps whatever the model holds for them, turning nulls into
            // "".
            string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner," +
                                "XReadPrvg,XWritePrvg,XCurrent,XStatus,CaseStudyChapterName from AcuCaseStudyChapter WHERE ";
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();
            t.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCaseStudyChapter_M2VMList(t);
        }

        public static ObservableCollection<XACAcuCaseStudyChapter> XACAcuCaseStudyChapter_GetDBHeadbyFilter(string connectStr, string sFilter,
                                                                int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();

            // sFilter is passed to the model as it is.
            t.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuCaseStudyChapter_M2VMList(t);
        }

        public static ObservableCollection<XACAcuCaseStudyChapter> XACAcuCaseStudyChapter_GetDBHeadbyFilterX(string connectStr, string sFilter,
                                                bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();

            // IsDistinct and nMax are passed through unchanged, and their effect is decided by the
            // model's GetDBHeadbyFilterX.
            t.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuCaseStudyChapter_M2VMList(t);
        }

        public static ObservableCollection<XACAcuCaseStudyChapter> XACAcuCaseStudyChapter_GetDBHeadbySqlX(string connectStr, string sQuery,
                                                 int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();

            // Same shape as GetDBHeadbySql, but routed to the model's GetDBHeadbySqlX.
            t.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCaseStudyChapter_M2VMList(t);
        }

        public static ObservableCollection<XACAcuCaseStudyChapter> XACAcuCaseStudyChapter_GetDBHeadbySql(string connectStr, string myQuery,
                                                                    int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();
            // The caller's SQL goes to GetDBHeadbySql unchanged.
            t.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCaseStudyChapter_M2VMList(t);
        }


        public static ACAcuCaseStudyChapter ACAcuCaseStudyChapter_VM2M(XACAcuCaseStudyChapter s)
        {
            // Same pattern as the path-key VM2M: s must be non-null, and first-creation defaults
            // are written onto s.
            ACAcuCaseStudyChapter t = new ACAcuCaseStudyChapter();
            t.IDX = s.IDX;
            t.XSource_IDX = s.XSource_IDX;
            t.XParent_IDX = s.XParent_IDX;
            t.XParent_TBL = s.XParent_TBL;
            t.XParent_OBJ = s.XParent_OBJ;

            if (s.XCreateTime == null)  //first creation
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

            // CaseStudyChapter is handled alongside the other four text fields, and each gets the
            // null-to-"" mapping.
            if (s.CaseStudyChapter != null)
                t.CaseStudyChapter = s.CaseStudyChapter;
            else
                t.CaseStudyChapter = "";

            if (s.CaseStudyChapterName != null)
                t.CaseStudyChapterName = s.CaseStudyChapterName;
            else
                t.CaseStudyChapterName = "";
            if (s.CaseStudyChapterContent != null)
                t.CaseStudyChapterContent = s.CaseStudyChapterContent;
            else
                t.CaseStudyChapterContent = "";
            if (s.CaseStudyChapterPictureFile != null)
                t.CaseStudyChapterPictureFile = s.CaseStudyChapterPictureFile;
            else
                t.CaseStudyChapterPictureFile = "";
            if (s.CaseStudyChapterVideoFile != null)
                t.CaseStudyChapterVideoFile = s.CaseStudyChapterVideoFile;
            else
                t.CaseStudyChapterVideoFile = "";

            // The child sections are converted in the same call, so the model passed to AddDB or
            // EditDB already holds them.
            t.aAcuCaseStudySection = ACAcuCaseStudySection_VM2MList(s.aAcuCaseStudySection);

            return t;
        }
        public static XACAcuCaseStudyChapter ACAcuCaseStudyChapter_M2VM(ACAcuCaseStudyChapter s)
        {
            // The reverse of VM2M. Nothing is stamped, and nested sections are converted back to a
            // collection.
            XACAcuCaseStudyChapter t = new XACAcuCaseStudyChapter();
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

            if (s.CaseStudyChapter != null)
                t.CaseStudyChapter = s.CaseStudyChapter;
            else
                t.CaseStudyChapter = "";

            if (s.CaseStudyChapterName != null)
                t.CaseStudyChapterName = s.CaseStudyChapterName;
            else
                t.CaseStudyChapterName = "";

            if (s.CaseStudyChapterContent != null)
                t.CaseStudyChapterContent = s.CaseStudyChapterContent;
            else
                t.CaseStudyChapterContent = "";
            if (s.CaseStudyChapterPictureFile != null)
                t.CaseStudyChapterPictureFile = s.CaseStudyChapterPictureFile;
            else
                t.CaseStudyChapterPictureFile = "";
            if (s.CaseStudyChapterVideoFile != null)
                t.CaseStudyChapterVideoFile = s.CaseStudyChapterVideoFile;
            else
                t.CaseStudyChapterVideoFile = "";

            // The section list helper returns null for a null chain, so a chapter without sections
            // gets a null aAcuCaseStudySection.
            t.aAcuCaseStudySection = ACAcuCaseStudySection_M2VMList(s.aAcuCaseStudySection);

            return t;
        }

        public static ObservableCollection<XACAcuCaseStudyChapter> ACAcuCaseStudyChapter_M2VMList(ACAcuCaseStudyChapter s)
        {
            // A null head gives null, and a head with IDX 0 or less gives an empty collection.
            if (s == null) return null;
            ObservableCollection<XACAcuCaseStudyChapter> Alist = new ObservableCollection<XACAcuCaseStudyChapter>();
            // Stops at the first node with IDX 0 or less, as in the path-key list converter.
            while (s != null && s.IDX > 0)
            {
                // This inline copy repeats ACAcuCaseStudyChapter_M2VM, including the sections, so
                // both must be kept in step.
                XACAcuCaseStudyChapter t = new XACAcuCaseStudyChapter();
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

                if (s.CaseStudyChapter != null)
                    t.CaseStudyChapter = s.CaseStudyChapter;
                else
                    t.CaseStudyChapter = "";

                if (s.CaseStudyChapterName != null)
                    t.CaseStudyChapterName = s.CaseStudyChapterName;
                else
                    t.CaseStudyChapterName = "";

                if (s.CaseStudyChapterContent != null)
                    t.CaseStudyChapterContent = s.CaseStudyChapterContent;
                else
                    t.CaseStudyChapterContent = "";
                if (s.CaseStudyChapterPictureFile != null)
                    t.CaseStudyChapterPictureFile = s.CaseStudyChapterPictureFile;
                else
                    t.CaseStudyChapterPictureFile = "";
                if (s.CaseStudyChapterVideoFile != null)
                    t.CaseStudyChapterVideoFile = s.CaseStudyChapterVideoFile;
                else
                    t.CaseStudyChapterVideoFile = "";

                // Each chapter node brings its own section chain, so a list read returns a
                // two-level tree.
                t.aAcuCaseStudySection = ACAcuCaseStudySection_M2VMList(s.aAcuCaseStudySection);

                Alist.Add(t);
                s = s.next;
            }

            return Alist;
        }

        public static ACAcuCaseStudyChapter ACAcuCaseStudyChapter_VM2MList(ObservableCollection<XACAcuCaseStudyChapter> aList)
        {
            // A null or empty collection gives null.
            if (aList == null || !(aList.Count > 0)) return null;

            ACAcuCaseStudyChapter head = null;
            ACAcuCaseStudyChapter plast = null;
            foreach (var sCaseStudyChapter in aList)
            {
                // Each chapter is converted with its sections and stamped if it has no
                // XCreateTime.
                ACAcuCaseStudyChapter newAcu = ACAcuCaseStudyChapter_VM2M(sCaseStudyChapter);
                // Chapters are linked through next in collection order, and the head is returned.
                if (plast == null) head = newAcu; else plast.next = newAcu;
                plast = newAcu;
            }
            return head;
        }
        #endregion
        //=================================================================AcuCaseStudySection========================
        #region AcuCaseStudySection
        public static XACAcuCaseStudySection XACAcuCaseStudySection_AddDB(string connectStr, XACAcuCaseStudySection s,
                                                                bool fChild, bool fCheckName, out string ServiceError)
        {
            // The section wrappers follow the chapter ones: ServiceError is always null and there
            // is no exception handling.
            ServiceError = null;

            // Conversion may stamp first-creation defaults onto s before AddDB runs.
            ACAcuCaseStudySection t = ACAcuCaseStudySection_VM2M(s);

            t.AddDB(connectStr, fChild, fCheckName);

            // The result is a new view model built after AddDB, so values written by AddDB show
            // here rather than in s.
            return ACAcuCaseStudySection_M2VM(t);
        }
        public static XACAcuCaseStudySection XACAcuCaseStudySection_EditDB(string connectStr, XACAcuCaseStudySection s,
                                                        bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;

            // As with AddDB, the edit is written from a converted model that may carry newly
            // stamped defaults.
            ACAcuCaseStudySection t = ACAcuCaseStudySection_VM2M(s);

            t.EditDB(connectStr, fChild, fCheckName);

            return ACAcuCaseStudySection_M2VM(t);
        }
        public static int XACAcuCaseStudySection_DeleteDB(string connectStr, XACAcuCaseStudySection s,
                                                        bool fChild, out string ServiceError)
        {
            ServiceError = null;

            // The delete uses the converted model, so s is stamped first if it has no XCreateTime.
            ACAcuCaseStudySection t = ACAcuCaseStudySection_VM2M(s);

            // DeleteDB's int is returned unchanged.
            return t.DeleteDB(connectStr, fChild);
        }

        public static XACAcuCaseStudySection XACAcuCaseStudySection_GetDB(string connectStr, int iID,
                                                    int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            // A blank model is filled by GetDB, and the result is always a non-null view model.
            ACAcuCaseStudySection t = new ACAcuCaseStudySection();
            t.GetDB(connectStr, iID, cLevel, maxLevel);

            return ACAcuCaseStudySection_M2VM(t);
        }
        public static ObservableCollection<XACAcuCaseStudySection> XACAcuCaseStudySection_GetDBx(string connectStr, int IDX,
                                                    int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudySection t = new ACAcuCaseStudySection();
            // The result is non-null and empty when the loaded head has IDX 0 or less.
            t.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuCaseStudySection_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCaseStudySection> XACAcuCaseStudySection_GetDBbyPar(string connectStr, int iPar,
                                            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudySection t = new ACAcuCaseStudySection();
            // Rows are loaded by parent key iPar and flattened through M2VMList.
            t.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCaseStudySection_M2VMList(t);
        }
        //options can be -1 for all values
        public static ObservableCollection<XACAcuCaseStudySection> XACAcuCaseStudySection_ListDB(string connectStr, string XOwner,
                   int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudySection t = new ACAcuCaseStudySection();
            // The query is built the same way as the chapter ListDB: optional conditions each end
            // in " AND ", and XCurrent closes the clause.
            string myQuery = "SELECT * from AcuCaseStudySection WHERE ";
            // Quotes are doubled for the SQL literal, and LIKE treats % and _ in XOwner as
            // wildcards.
            if (XOwner != null && XOwner != "") myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            // iCurrent is always applied, even when negative.
            myQuery += " XCurrent = " + iCurrent.ToString();
            t.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCaseStudySection_M2VMList(t);
        }

        public static ObservableCollection<XACAcuCaseStudySection> XACAcuCaseStudySection_GetDBbySql(string connectStr, string myQuery,
                                                                    int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudySection t = new ACAcuCaseStudySection();
            // The caller's SQL text is passed through unchanged.
            t.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCaseStudySection_M2VMList(t);
        }
        public static ObservableCollection<XACAcuCaseStudySection> XACAcuCaseStudySection_FindByCaseStudySectionName(string connectStr, string sValue, int iSource, int iParent,
                                    out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudySection t = new ACAcuCaseStudySection();
            // sValue, iSource and iParent go to the model's name search as given.
            t.FindByCaseStudySectionName(connectStr, sValue, iSource, iParent);

            return ACAcuCaseStudySection_M2VMList(t);
        }
        public static XACAcuCaseStudySection XACAcuCaseStudySection_GetDBHead(string connectStr, int iID,
                                            int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudySection t = new ACAcuCaseStudySection();
            // The view model is built from whatever head columns GetDBHead loaded.
            t.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuCaseStudySection_M2VM(t);
        }

        public static ObservableCollection<XACAcuCaseStudySection> XACAcuCaseStudySection_GetDBHeadbyPar(string connectStr, int iPar,
                                                        int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCaseStudySection t = new ACAcuCaseStudySection();
            // The list form of GetDBHead for parent iPar, flattened through M2VMList.
            t.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCaseStudySection_M2VMList(t);
        }
        public static string XACAcuCaseStudySection_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            // The same head columns as the chapter list, with CaseStudySectionName as the only
            // text column.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CaseStudySectionName";
        }

        #endregion
    }
}
