/*
 * Copies acupuncture records between model objects, which are chained into singly linked lists
 * through `next`, and view-model objects held in ObservableCollections. It also exposes
 * punch-point database calls as static wrappers and empties the module's tables. Each wrapper
 * converts a view-model to a model or creates an empty model, runs one database method on it, and
 * converts the same model back, so values the model changes on itself reach the caller. The list
 * converters walk a `next` chain or build one in collection order, and both turn null text fields
 * into "". ClearAllDB calls per-table clear methods in a fixed sequence and joins their row counts
 * into a report; the clear methods here count a table's rows, then truncate it and reseed its
 * identity.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using System.ServiceModel;



namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
        #region Acupuncture Punch SubPart VM

        // List Conversion
        public static ObservableCollection<XACAcuPunchSubPart> ACAcuPunchSubPart_M2VMList(Com.Torvilio.Acupuncture.ACAcuPunchSubPart s)
        {
            // A null chain gives null, not an empty collection, so callers must check for both.
            if (s == null) return null;
            ObservableCollection<XACAcuPunchSubPart> aList = new ObservableCollection<XACAcuPunchSubPart>();
            // The walk stops at the first node whose IDX is not positive and drops every node
            // after it. A chain with IDX 5 → 0 → 7 yields one item. A head with IDX 0, such as an
            // unfilled model, gives an empty collection.
            while (s != null && s.IDX > 0)
            {
                XACAcuPunchSubPart aVM = new XACAcuPunchSubPart();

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
                // Null text becomes "" here, so the view-model's text fields are never null after
                // conversion.
                if (s.PunchSubPartSeq != null)
                    aVM.PunchSubPartSeq = s.PunchSubPartSeq;
                else aVM.PunchSubPartSeq = "";
                if (s.PunchSubPartName != null)
                    aVM.PunchSubPartName = s.PunchSubPartName;
                else aVM.PunchSubPartName = "";
                if (s.PunchSubPartContent != null)
                    aVM.PunchSubPartContent = s.PunchSubPartContent;
                else aVM.PunchSubPartContent = "";
                if (s.PunchSubPartPictureFile != null)
                    aVM.PunchSubPartPictureFile = s.PunchSubPartPictureFile;
                else aVM.PunchSubPartPictureFile = "";
                if (s.PunchSubPartVideoFile != null)
                    aVM.PunchSubPartVideoFile = s.PunchSubPartVideoFile;
                else aVM.PunchSubPartVideoFile = "";
                // The child point chain goes through the point list converter. A null child chain
                // therefore leaves aAcuPunchPoint null rather than empty.
                aVM.aAcuPunchPoint = ACAcuPunchPoint_M2VMList(s.aAcuPunchPoint);
                aList.Add(aVM);
                // Moving to `next` ends the loop when the tail's `next` is null.
                s = s.next;
            }
            return aList;
        }

        // List Conversion
        public static Com.Torvilio.Acupuncture.ACAcuPunchSubPart ACAcuPunchSubPart_VM2MList(ObservableCollection<XACAcuPunchSubPart> aList)
        {
            // Both a null and an empty collection give null, matching the null that the reverse
            // converter accepts.
            if (aList == null || aList.Count <= 0) return null;
            Com.Torvilio.Acupuncture.ACAcuPunchSubPart sHead = null;
            Com.Torvilio.Acupuncture.ACAcuPunchSubPart sPrev = null;

            // Collection order becomes chain order. [A, B, C] gives A.next = B and B.next = C, and
            // C keeps whatever `next` the single converter gave it.
            foreach (XACAcuPunchSubPart aVM in aList)
            {
                Com.Torvilio.Acupuncture.ACAcuPunchSubPart s = ACAcuPunchSubPart_VM2M(aVM);
                // The first converted element becomes the head. Each later one is hung on the
                // previous node.
                if (sPrev == null)
                    sHead = s;
                else
                    sPrev.next = s;
                sPrev = s;
            }
            return sHead;
        }
        #endregion

        #region Method Wrapper
        /// <summary>
        /// Converts the view-model, lets the model insert itself with the given flags, then
        /// converts the same model back. Any field AddDB sets on the model is returned to the
        /// caller.
        /// </summary>
        public static XACAcuPunchPoint XACAcuPunchPoint_AddDB(String connectStr, XACAcuPunchPoint s,
            bool fChild, bool fCheckName, out String ServiceError)
        {
            ServiceError = null;
            // The single converter can also write creation defaults into the caller's own
            // view-model when its XCreateTime is empty.
            Com.Torvilio.Acupuncture.ACAcuPunchPoint sx = ACAcuPunchPoint_VM2M(s);
            sx.AddDB(connectStr, fChild, fCheckName);
            return ACAcuPunchPoint_M2VM(sx);
        }

        /// <summary>
        /// Same sequence as the add wrapper, but the model runs EditDB. The returned view-model
        /// reflects the model's state after EditDB.
        /// </summary>
        public static XACAcuPunchPoint XACAcuPunchPoint_EditDB(String connectStr, XACAcuPunchPoint s,
            bool fChild, bool fCheckName, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint sx = ACAcuPunchPoint_VM2M(s);
            sx.EditDB(connectStr, fChild, fCheckName);
            return ACAcuPunchPoint_M2VM(sx);
        }

        /// <summary>
        /// Returns the Int32 result of the model's DeleteDB unchanged. No view-model comes back.
        /// </summary>
        public static Int32 XACAcuPunchPoint_DeleteDB(String connectStr, XACAcuPunchPoint s,
            bool fChild, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint sx = ACAcuPunchPoint_VM2M(s);
            return sx.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Loads one record into a fresh model. The single converter does no IDX check, so a
        /// view-model is returned even if the model's IDX stays non-positive after GetDB.
        /// </summary>
        public static XACAcuPunchPoint XACAcuPunchPoint_GetDB(String connectStr, Int32 iID, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint rAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            rAcuPunchPoint.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VM(rAcuPunchPoint);
        }

        /// <summary>
        /// The model fills itself as a chain. The list converter then gives an empty collection if
        /// the head's IDX is not positive.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> XACAcuPunchPoint_GetDBx(String connectStr, Int32 IDX, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint rAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            rAcuPunchPoint.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VMList(rAcuPunchPoint);
        }

        /// <summary>
        /// Loads the records under parent iPar and returns them in chain order through the list
        /// converter.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> XACAcuPunchPoint_GetDBbyPar(String connectStr, Int32 iPar, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint aAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            aAcuPunchPoint.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VMList(aAcuPunchPoint);
        }

        /// <summary>
        /// Builds a WHERE clause from the filters, then loads full rows through GetDBbySql. An
        /// empty owner and any negative source, parent or status value are left out of the clause.
        /// With XOwner "", iSource -1, iParent 12, iStatus -1 and iCurrent 1, the query ends in
        /// "WHERE  XParent_IDX = 12 AND  XCurrent = 1".
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> XACAcuPunchPoint_ListDB(String connectStr,
            String XOwner, Int32 iSource, Int32 iParent, Int32 iCurrent, Int32 iStatus,
            Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint aAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            String myQuery = "SELECT * from AcuPunchPoint WHERE ";
            // The owner is matched with LIKE, so SQL wildcard characters in XOwner act as
            // patterns. Single quotes are doubled so the value stays inside its literal.
            if (XOwner != null && XOwner != "")
                myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            // iCurrent has no skip value and always ends the clause, so every earlier "AND" has a
            // condition after it.
            myQuery += " XCurrent = " + iCurrent.ToString();

            aAcuPunchPoint.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VMList(aAcuPunchPoint);
        }

        /// <summary>
        /// The query text is passed to the model exactly as given.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> XACAcuPunchPoint_GetDBbySql(String connectStr, String myQuery,
            Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint aAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            aAcuPunchPoint.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VMList(aAcuPunchPoint);
        }

        /// <summary>
        /// Searches by name within a source and parent, leaving the matching to the model's
        /// FindByPPName, and returns the matches as a collection.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> XACAcuPunchPoint_FindByPPName(String connectStr,
            String sValue, Int32 iSource, Int32 iParent, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint aAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            aAcuPunchPoint.FindByPPName(connectStr, sValue, iSource, iParent);
            return ACAcuPunchPoint_M2VMList(aAcuPunchPoint);
        }

        /// <summary>
        /// Like the single get, but the model loads through GetDBHead. Conversion again skips any
        /// IDX check.
        /// </summary>
        public static XACAcuPunchPoint XACAcuPunchPoint_GetDBHead(String connectStr, Int32 iID, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint rAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            rAcuPunchPoint.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VM(rAcuPunchPoint);
        }

        /// <summary>
        /// Loads head records for parent iPar. A non-positive head IDX gives an empty collection.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> XACAcuPunchPoint_GetDBHeadbyPar(String connectStr, Int32 iPar, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint aAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            aAcuPunchPoint.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VMList(aAcuPunchPoint);
        }

        /// <summary>
        /// This column list must stay identical to the one selected in the head-list query below,
        /// or callers would see fields that were not loaded.
        /// </summary>
        public static String XACAcuPunchPoint_GetDBHeadFields(out String ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PPName";
        }

        /// <summary>
        /// Uses the same filter rules as the full list, but selects only the head columns. Text
        /// columns that are not selected reach the view-model as "" if the model leaves them null.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> XACAcuPunchPoint_ListDBHead(String connectStr,
            String XOwner, Int32 iSource, Int32 iParent, Int32 iCurrent, Int32 iStatus,
            Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint aAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();

            // These columns match the list returned by the head-fields wrapper above.
            String myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ" +
            ",XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PPName" +
            " from AcuPunchPoint WHERE ";
            if (XOwner != null && XOwner != "")
                myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0)
                myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0)
                myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0)
                myQuery += " XStatus = " + iStatus.ToString() + " AND ";
            myQuery += " XCurrent = " + iCurrent.ToString();

            aAcuPunchPoint.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VMList(aAcuPunchPoint);
        }

        /// <summary>
        /// The filter text goes to the model unchanged, and the model's GetDBHeadbyFilter decides
        /// how it is used.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> XACAcuPunchPoint_GetDBHeadbyFilter(String connectStr,
            String sFilter, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint aAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            aAcuPunchPoint.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VMList(aAcuPunchPoint);
        }

        /// <summary>
        /// IsDistinct and nMax are forwarded to the model as they are. Their effect depends on
        /// GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> XACAcuPunchPoint_GetDBHeadbyFilterX(String connectStr,
            String sFilter, bool IsDistinct, Int32 nMax, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint aAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            aAcuPunchPoint.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VMList(aAcuPunchPoint);
        }

        /// <summary>
        /// Forwards the query to the model's GetDBHeadbySqlX and converts the resulting chain.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> XACAcuPunchPoint_GetDBHeadbySqlX(String connectStr,
            String sQuery, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint aAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            aAcuPunchPoint.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VMList(aAcuPunchPoint);
        }

        /// <summary>
        /// Forwards the query to the model's GetDBHeadbySql, the same path the head-list wrapper
        /// uses after building its own query.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> XACAcuPunchPoint_GetDBHeadbySql(String connectStr,
            String myQuery, Int32 cLevel, Int32 maxLevel, out String ServiceError)
        {
            ServiceError = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint aAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();
            aAcuPunchPoint.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPunchPoint_M2VMList(aAcuPunchPoint);
        }
        #endregion

        #region Acupuncture Punch Point VM

        // Single Conversion
        public static Com.Torvilio.Acupuncture.ACAcuPunchPoint ACAcuPunchPoint_VM2M(XACAcuPunchPoint s)
        {
            // s is dereferenced at once, so it must not be null.
            Com.Torvilio.Acupuncture.ACAcuPunchPoint aAcuPunchPoint = new Com.Torvilio.Acupuncture.ACAcuPunchPoint();

            aAcuPunchPoint.IDX = s.IDX;
            aAcuPunchPoint.XSource_IDX = s.XSource_IDX;
            aAcuPunchPoint.XParent_IDX = s.XParent_IDX;
            aAcuPunchPoint.XParent_TBL = s.XParent_TBL;
            aAcuPunchPoint.XParent_OBJ = s.XParent_OBJ;

            // An empty XCreateTime marks a record that was never saved. Times and the default
            // privileges, current flag and status are written into the input view-model itself
            // before they are copied, while XOwner is left as it is. The two DateTime.Now reads
            // can differ by a few ticks.
            if (!s.XCreateTime.HasValue)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            // The model receives the possibly defaulted values, so a new record reaches the
            // database with them set.
            aAcuPunchPoint.XCreateTime = s.XCreateTime;
            aAcuPunchPoint.XTime = s.XTime;
            aAcuPunchPoint.XOwner = s.XOwner;
            aAcuPunchPoint.XReadPrvg = s.XReadPrvg;
            aAcuPunchPoint.XWritePrvg = s.XWritePrvg;
            aAcuPunchPoint.XCurrent = s.XCurrent;
            aAcuPunchPoint.XStatus = s.XStatus;

            // Every text field below follows the same rule: null is stored on the model as "".
            if (s.PunchPointSeq != null)
                aAcuPunchPoint.PunchPointSeq = s.PunchPointSeq;
            else aAcuPunchPoint.PunchPointSeq = "";
            if (s.PPCode != null)
                aAcuPunchPoint.PPCode = s.PPCode;
            else aAcuPunchPoint.PPCode = "";
            if (s.PPName != null)
                aAcuPunchPoint.PPName = s.PPName;
            else aAcuPunchPoint.PPName = "";
            if (s.PPProunce != null)
                aAcuPunchPoint.PPProunce = s.PPProunce;
            else aAcuPunchPoint.PPProunce = "";
            if (s.PPNameFrom != null)
                aAcuPunchPoint.PPNameFrom = s.PPNameFrom;
            else aAcuPunchPoint.PPNameFrom = "";
            if (s.PPOtherName != null)
                aAcuPunchPoint.PPOtherName = s.PPOtherName;
            else aAcuPunchPoint.PPOtherName = "";
            if (s.PPNameNote != null)
                aAcuPunchPoint.PPNameNote = s.PPNameNote;
            else aAcuPunchPoint.PPNameNote = "";
            if (s.PPFixPoint != null)
                aAcuPunchPoint.PPFixPoint = s.PPFixPoint;
            else aAcuPunchPoint.PPFixPoint = "";
            if (s.PPPartialAu != null)
                aAcuPunchPoint.PPPartialAu = s.PPPartialAu;
            else aAcuPunchPoint.PPPartialAu = "";
            if (s.PPFunction != null)
                aAcuPunchPoint.PPFunction = s.PPFunction;
            else aAcuPunchPoint.PPFunction = "";
            if (s.PPMainCure != null)
                aAcuPunchPoint.PPMainCure = s.PPMainCure;
            else aAcuPunchPoint.PPMainCure = "";
            if (s.PPMethod != null)
                aAcuPunchPoint.PPMethod = s.PPMethod;
            else aAcuPunchPoint.PPMethod = "";
            if (s.PPPair != null)
                aAcuPunchPoint.PPPair = s.PPPair;
            else aAcuPunchPoint.PPPair = "";
            if (s.PPDocNote != null)
                aAcuPunchPoint.PPDocNote = s.PPDocNote;
            else aAcuPunchPoint.PPDocNote = "";
            if (s.PPNote != null)
                aAcuPunchPoint.PPNote = s.PPNote;
            else aAcuPunchPoint.PPNote = "";
            if (s.PPPictureFile != null)
                aAcuPunchPoint.PPPictureFile = s.PPPictureFile;
            else aAcuPunchPoint.PPPictureFile = "";
            if (s.PPVideoFile != null)
                aAcuPunchPoint.PPVideoFile = s.PPVideoFile;
            else aAcuPunchPoint.PPVideoFile = "";

            // Only this one record is copied. `next` is not set here, and the list converter links
            // the nodes afterwards.
            return aAcuPunchPoint;
        }
        // Single Conversion
        public static XACAcuPunchPoint ACAcuPunchPoint_M2VM(Com.Torvilio.Acupuncture.ACAcuPunchPoint s)
        {
            // Copies only the node given, without following `next` or checking IDX. s must not be
            // null.
            XACAcuPunchPoint aVM = new XACAcuPunchPoint();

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

            // Null model text becomes "" so bound view-model fields are never null.
            if (s.PunchPointSeq != null)
                aVM.PunchPointSeq = s.PunchPointSeq;
            else aVM.PunchPointSeq = "";
            if (s.PPCode != null)
                aVM.PPCode = s.PPCode;
            else aVM.PPCode = "";
            if (s.PPName != null)
                aVM.PPName = s.PPName;
            else aVM.PPName = "";
            if (s.PPProunce != null)
                aVM.PPProunce = s.PPProunce;
            else aVM.PPProunce = "";
            if (s.PPNameFrom != null)
                aVM.PPNameFrom = s.PPNameFrom;
            else aVM.PPNameFrom = "";
            if (s.PPOtherName != null)
                aVM.PPOtherName = s.PPOtherName;
            else aVM.PPOtherName = "";
            if (s.PPNameNote != null)
                aVM.PPNameNote = s.PPNameNote;
            else aVM.PPNameNote = "";
            if (s.PPFixPoint != null)
                aVM.PPFixPoint = s.PPFixPoint;
            else aVM.PPFixPoint = "";
            if (s.PPPartialAu != null)
                aVM.PPPartialAu = s.PPPartialAu;
            else aVM.PPPartialAu = "";
            if (s.PPFunction != null)
                aVM.PPFunction = s.PPFunction;
            else aVM.PPFunction = "";
            if (s.PPMainCure != null)
                aVM.PPMainCure = s.PPMainCure;
            else aVM.PPMainCure = "";
            if (s.PPMethod != null)
                aVM.PPMethod = s.PPMethod;
            else aVM.PPMethod = "";
            if (s.PPPair != null)
                aVM.PPPair = s.PPPair;
            else aVM.PPPair = "";
            if (s.PPDocNote != null)
                aVM.PPDocNote = s.PPDocNote;
            else aVM.PPDocNote = "";
            if (s.PPNote != null)
                aVM.PPNote = s.PPNote;
            else aVM.PPNote = "";
            if (s.PPPictureFile != null)
                aVM.PPPictureFile = s.PPPictureFile;
            else aVM.PPPictureFile = "";
            if (s.PPVideoFile != null)
                aVM.PPVideoFile = s.PPVideoFile;
            else aVM.PPVideoFile = "";

            return aVM;
        }

        // List Conversion
        public static ObservableCollection<XACAcuPunchPoint> ACAcuPunchPoint_M2VMList(Com.Torvilio.Acupuncture.ACAcuPunchPoint s)
        {
            // Same null rule as the sub-part converter: a null chain gives null.
            if (s == null) return null;
            ObservableCollection<XACAcuPunchPoint> aList = new ObservableCollection<XACAcuPunchPoint>();
            // Stops at the first node with a non-positive IDX, so an unfilled head model gives an
            // empty collection. Nodes after such a node are dropped.
            while (s != null && s.IDX > 0)
            {
                XACAcuPunchPoint aVM = new XACAcuPunchPoint();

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
                // Null text fields become "", the same as in the single converter.
                if (s.PunchPointSeq != null)
                    aVM.PunchPointSeq = s.PunchPointSeq;
                else aVM.PunchPointSeq = "";
                if (s.PPCode != null)
                    aVM.PPCode = s.PPCode;
                else aVM.PPCode = "";
                if (s.PPName != null)
                    aVM.PPName = s.PPName;
                else aVM.PPName = "";
                if (s.PPProunce != null)
                    aVM.PPProunce = s.PPProunce;
                else aVM.PPProunce = "";
                if (s.PPNameFrom != null)
                    aVM.PPNameFrom = s.PPNameFrom;
                else aVM.PPNameFrom = "";
                if (s.PPOtherName != null)
                    aVM.PPOtherName = s.PPOtherName;
                else aVM.PPOtherName = "";
                if (s.PPNameNote != null)
                    aVM.PPNameNote = s.PPNameNote;
                else aVM.PPNameNote = "";
                if (s.PPFixPoint != null)
                    aVM.PPFixPoint = s.PPFixPoint;
                else aVM.PPFixPoint = "";
                if (s.PPPartialAu != null)
                    aVM.PPPartialAu = s.PPPartialAu;
                else aVM.PPPartialAu = "";
                if (s.PPFunction != null)
                    aVM.PPFunction = s.PPFunction;
                else aVM.PPFunction = "";
                if (s.PPMainCure != null)
                    aVM.PPMainCure = s.PPMainCure;
                else aVM.PPMainCure = "";
                if (s.PPMethod != null)
                    aVM.PPMethod = s.PPMethod;
                else aVM.PPMethod = "";
                if (s.PPPair != null)
                    aVM.PPPair = s.PPPair;
                else aVM.PPPair = "";
                if (s.PPDocNote != null)
                    aVM.PPDocNote = s.PPDocNote;
                else aVM.PPDocNote = "";
                if (s.PPNote != null)
                    aVM.PPNote = s.PPNote;
                else aVM.PPNote = "";
                if (s.PPPictureFile != null)
                    aVM.PPPictureFile = s.PPPictureFile;
                else aVM.PPPictureFile = "";
                if (s.PPVideoFile != null)
                    aVM.PPVideoFile = s.PPVideoFile;
                else aVM.PPVideoFile = "";
                aList.Add(aVM);
                // Advancing through `next` ends the walk at the chain's tail.
                s = s.next;
            }
            return aList;
        }

        // List Conversion
        public static Com.Torvilio.Acupuncture.ACAcuPunchPoint ACAcuPunchPoint_VM2MList(ObservableCollection<XACAcuPunchPoint> aList)
        {
            // Null or empty input gives null, so callers receive no chain at all.
            if (aList == null || aList.Count <= 0) return null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint sHead = null;
            Com.Torvilio.Acupuncture.ACAcuPunchPoint sPrev = null;

            // Each element goes through the single converter, so new records in the list also get
            // their creation defaults stamped here.
            foreach (XACAcuPunchPoint aVM in aList)
            {
                Com.Torvilio.Acupuncture.ACAcuPunchPoint s = ACAcuPunchPoint_VM2M(aVM);
                // The first element becomes the head. Later elements are attached to the previous
                // node, which keeps collection order.
                if (sPrev == null)
                    sHead = s;
                else
                    sPrev.next = s;
                sPrev = s;
            }
            return sHead;
        }
        #endregion

        #region Clear DB
        /// <summary>
        /// Runs one clear method per table in a fixed sequence, with no shared transaction, and
        /// each call opens its own connection. If a call throws, the exception leaves this method,
        /// the tables cleared before it stay empty, and the report built so far is lost.
        /// </summary>
        public string ClearAllDB(string connStr)
        {
            int iCount;
            // The report gains one line per table, "Clear <name>: <count>", each followed by sRN.
            string sMessage = "";
            // ACAcu12Path -- 十二經脈
            iCount = XACAcu12PathChapter_ClearDB(connStr);
            // If Acu12PathChapter held 42 rows, this appends "Clear ACAcu12PathChapter: 42" and
            // sRN.
            sMessage = sMessage + "Clear ACAcu12PathChapter: " + iCount.ToString() + sRN;
            iCount = XACAcu12PathSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcu12PathSection: " + iCount.ToString() + sRN;
            iCount = XACAcu12PathSubSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcu12PathSubSection: " + iCount.ToString() + sRN;
            iCount = XACAcu12PathPart_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcu12PathPart: " + iCount.ToString() + sRN;
            iCount = XACAcu12PathSubPart_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcu12PathSubPart: " + iCount.ToString() + sRN;
            iCount = XACAcu12PathKey_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcu12PathKey: " + iCount.ToString() + sRN;
            // ACAcuCaseStudy  -- 經脈的當代研究：個案選用
            iCount = XACAcuCaseStudyChapter_ClearDB(connStr);
            // The case-study group follows the same count-and-append pattern.
            sMessage = sMessage + "Clear ACAcuCaseStudyChapter: " + iCount.ToString() + sRN;
            iCount = XACAcuCaseStudySection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCaseStudySection: " + iCount.ToString() + sRN;
            iCount = XACAcuCaseStudySubSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCaseStudySubSection: " + iCount.ToString() + sRN;
            iCount = XACAcuCaseStudyCase_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCaseStudyCase: " + iCount.ToString() + sRN;
            // ACAcuCureEach  -- 常見病證
            iCount = XACAcuCureEachChapter_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCureEachChapter: " + iCount.ToString() + sRN;
            iCount = XACAcuCureEachSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCureEachSection: " + iCount.ToString() + sRN;
            iCount = XACAcuCureEachSubSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCureEachSubSection: " + iCount.ToString() + sRN;
            iCount = XACAcuCureEachPart_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCureEachPart: " + iCount.ToString() + sRN;
            // ACAcuCureType - 病症要略
            iCount = XACAcuCureTypeChapter_ClearDB(connStr);
            // The cure-type group appends six lines, one per table.
            sMessage = sMessage + "Clear ACAcuCureTypeChapter: " + iCount.ToString() + sRN;
            iCount = XACAcuCureTypeSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCureTypeSection: " + iCount.ToString() + sRN;
            iCount = XACAcuCureTypeSubSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCureTypeSubSection: " + iCount.ToString() + sRN;
            iCount = XACAcuCureTypePart_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCureTypePart: " + iCount.ToString() + sRN;
            iCount = XACAcuCureTypeSubPart_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCureTypeSubPart: " + iCount.ToString() + sRN;
            iCount = XACAcuCureTypeKey_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuCureTypeKey: " + iCount.ToString() + sRN;
            // ACAcuOverView  -- 總論提綱
            iCount = XACAcuOverViewChapter_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuOverViewChapter: " + iCount.ToString() + sRN;
            iCount = XACAcuOverViewSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuOverViewSection: " + iCount.ToString() + sRN;
            iCount = XACAcuOverViewSubSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuOverViewSubSection: " + iCount.ToString() + sRN;
            iCount = XACAcuOverViewPart_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuOverViewPart: " + iCount.ToString() + sRN;
            // ACAcuPathEach  -- 重要經穴
            iCount = XACAcuPathEachChapter_ClearDB(connStr);
            // The path group clears seven tables, from chapter down to its four detail tables.
            sMessage = sMessage + "Clear ACAcuPathEachChapter: " + iCount.ToString() + sRN;
            iCount = XACAcuPathEachSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPathEachSection: " + iCount.ToString() + sRN;
            iCount = XACAcuPathEachSubSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPathEachSubSection: " + iCount.ToString() + sRN;
            iCount = XACAcuPathEachJin_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPathEachJin: " + iCount.ToString() + sRN;
            iCount = XACAcuPathEachLow_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPathEachLow: " + iCount.ToString() + sRN;
            iCount = XACAcuPathEachDif_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPathEachDif: " + iCount.ToString() + sRN;
            iCount = XACAcuPathEachJix_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPathEachJix: " + iCount.ToString() + sRN;
            // ACAcuPointEach -- 經外奇穴
            iCount = XACAcuPointEachChapter_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPointEachChapter: " + iCount.ToString() + sRN;
            iCount = XACAcuPointEachSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPointEachSection: " + iCount.ToString() + sRN;
            iCount = XACAcuPointEachSubSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPointEachSubSection: " + iCount.ToString() + sRN;
            iCount = XACAcuPointEachPoint_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPointEachPoint: " + iCount.ToString() + sRN;
            // ACAcuPunch     -- 針灸要穴
            iCount = XACAcuPunchChapter_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPunchChapter: " + iCount.ToString() + sRN;
            iCount = XACAcuPunchSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPunchSection: " + iCount.ToString() + sRN;
            iCount = XACAcuPunchSubSection_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPunchSubSection: " + iCount.ToString() + sRN;
            iCount = XACAcuPunchPart_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPunchPart: " + iCount.ToString() + sRN;
            iCount = XACAcuPunchSubPart_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPunchSubPart: " + iCount.ToString() + sRN;
            // The punch-point table is cleared last in the sequence.
            iCount = XACAcuPunchPoint_ClearDB(connStr);
            sMessage = sMessage + "Clear ACAcuPunchPoint: " + iCount.ToString() + sRN;
            // The report reflects the row counts taken before each table was emptied.
            return sMessage;
        }

        // ACAcu12PathChapter: Clear DB
        public Int32 XACAcu12PathChapter_ClearDB(string connStr)
        {
            // The SQL code to execute for the command.  
            string sQuery, sQuery2;
            // Returns the number of rows the table held just before it was emptied, not the result
            // of the truncate batch.
            SqlCommand myCmd1, myCmd2;
            // The count runs first, so the reported number is the rows about to be removed.
            sQuery = "Select Count(*) from Acu12PathChapter " + sRN;
            sQuery2 = "Truncate Table Acu12PathChapter " + sRN;
            // Truncate and reseed run as one batch. Under SQL Server's rule for a truncated table,
            // the next inserted row takes 1 as its identity.
            sQuery2 = sQuery2 + "DBCC CHECKIDENT ('Acu12PathChapter', RESEED, 1) " + sRN;
            SqlConnection myConn = new SqlConnection(connStr);
            myCmd1 = new SqlCommand(sQuery, myConn);
            // Both commands share one connection, which must be opened before either command runs.
            myCmd2 = new SqlCommand(sQuery2, myConn);
            myConn.Open();
            // COUNT(*) comes back as a boxed int, which is why the direct cast to int works.
            int iCount = (int)myCmd1.ExecuteScalar();
            // The table is emptied only after the count has been read.
            int iResult = myCmd2.ExecuteNonQuery();
            myConn.Close();
            return (iCount);
        }
        // ACAcu12PathSection: Clear DB
        public Int32 XACAcu12PathSection_ClearDB(string connStr)
        {
            // The SQL code to execute for the command.  
            string sQuery, sQuery2;
            // Same count, truncate and reseed steps, applied to Acu12PathSection.
            SqlCommand myCmd1, myCmd2;
            // The count is taken before truncation, so it reports the rows removed.
            sQuery = "Select Count(*) from Acu12PathSection " + sRN;
            sQuery2 = "Truncate Table Acu12PathSection " + sRN;
            sQuery2 = sQuery2 + "DBCC CHECKIDENT ('Acu12PathSection', RESEED, 1) " + sRN;
            SqlConnection myConn = new SqlConnection(connStr);
            myCmd1 = new SqlCommand(sQuery, myConn);
            myCmd2 = new SqlCommand(sQuery2, myConn);
            myConn.Open();
            int iCount = (int)myCmd1.ExecuteScalar();
            int iResult = myCmd2.ExecuteNonQuery();
            myConn.Close();
            return (iCount);
        }
        // ACAcu12PathSubSection: Clear DB
        public Int32 XACAcu12PathSubSection_ClearDB(string connStr)
        {
            // The SQL code to execute for the command.  
            string sQuery, sQuery2;
            // Same count, truncate and reseed steps, applied to Acu12PathSubSection.
            SqlCommand myCmd1, myCmd2;
            sQuery = "Select Count(*) from Acu12PathSubSection " + sRN;
            sQuery2 = "Truncate Table Acu12PathSubSection " + sRN;
            // The reseed to 1 means new rows in this table start from identity 1 again.
            sQuery2 = sQuery2 + "DBCC CHECKIDENT ('Acu12PathSubSection', RESEED, 1) " + sRN;
            SqlConnection myConn = new SqlConnection(connStr);
            myCmd1 = new SqlCommand(sQuery, myConn);
            myCmd2 = new SqlCommand(sQuery2, myConn);
            myConn.Open();
            int iCount = (int)myCmd1.ExecuteScalar();
            int iResult = myCmd2.ExecuteNonQuery();
            myConn.Close();
            return (iCount);
        }
        // ACAcu12PathPart: Clear DB
        public Int32 XACAcu12PathPart_ClearDB(string connStr)
        {
            // The SQL code to execute for the command.  
            string sQuery, sQuery2;
            // Same count, truncate and reseed steps, applied to Acu12PathPart.
            SqlCommand myCmd1, myCmd2;
            sQuery = "Select Count(*) from Acu12PathPart " + sRN;
            sQuery2 = "Truncate Table Acu12PathPart " + sRN;
            sQuery2 = sQuery2 + "DBCC CHECKIDENT ('Acu12PathPart', RESEED, 1) " + sRN;
            SqlConnection myConn = new SqlConnection(connStr);
            myCmd1 = new SqlCommand(sQuery, myConn);
            myCmd2 = new SqlCommand(sQuery2, myConn);
            myConn.Open();
            // The returned count is the table's row total before the truncate below.
            int iCount = (int)myCmd1.ExecuteScalar();
            int iResult = myCmd2.ExecuteNonQuery();
            myConn.Close();
            return (iCount);
        }
        #endregion

    }
}
