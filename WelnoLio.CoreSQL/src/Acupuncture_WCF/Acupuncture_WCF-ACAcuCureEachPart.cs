/*
 * Static service wrappers for AcuCureEachPart records that convert between the transport type
 * XACAcuCureEachPart and the model ACAcuCureEachPart around one model database call each. Writes
 * go through VM2M, then the model's AddDB, EditDB or DeleteDB with the caller's connection string,
 * then M2VM. Reads start from a new, empty model that a Get or Find method fills; M2VMList then
 * walks the model's next chain into an ObservableCollection. ListDB and ListDBHead first assemble
 * a WHERE clause from optional filters and then hand that SQL to the model. The mappers keep no
 * state between calls, and the next chain is the only link between model objects.
 */
using System;
using System.Collections.ObjectModel;

using System.Linq;
using System.ServiceModel;

using System.Security.Cryptography;

using System.Xml.Serialization;

using System.Data.Odbc;

using Com.Torvilio.Acupuncture;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {

        /// <summary>
        /// Maps the incoming object and lets the model insert it, passing fChild and fCheckName
        /// through unchanged. It then maps the model back, so any values AddDB writes onto the
        /// model reach the caller in a new object rather than in s. VM2M may also stamp default
        /// audit fields onto s itself. ServiceError is set to null, and nothing here assigns it
        /// again.
        /// </summary>
        public static XACAcuCureEachPart XACAcuCureEachPart_AddDB(string connectStr, XACAcuCureEachPart s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = ACAcuCureEachPart_VM2M(s);
            m.AddDB(connectStr, fChild, fCheckName);
            return ACAcuCureEachPart_M2VM(m);
        }

        /// <summary>
        /// Follows the same pattern as AddDB: map in, let the model EditDB, map back. The caller
        /// gets whatever state the model holds after the edit.
        /// </summary>
        public static XACAcuCureEachPart XACAcuCureEachPart_EditDB(string connectStr, XACAcuCureEachPart s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = ACAcuCureEachPart_VM2M(s);
            m.EditDB(connectStr, fChild, fCheckName);
            return ACAcuCureEachPart_M2VM(m);
        }

        /// <summary>
        /// Returns the model DeleteDB's int exactly as given, with no mapping back to a transport
        /// object.
        /// </summary>
        public static int XACAcuCureEachPart_DeleteDB(string connectStr, XACAcuCureEachPart s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = ACAcuCureEachPart_VM2M(s);
            return m.DeleteDB(connectStr, fChild);
        }

        /// <summary>
        /// Starts from a fresh model that GetDB fills by iID, with cLevel and maxLevel passed on.
        /// Because M2VM always builds a new object, a non-null XACAcuCureEachPart comes back even
        /// if GetDB loads nothing.
        /// </summary>
        public static XACAcuCureEachPart XACAcuCureEachPart_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            m.GetDB(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VM(m);
        }

        /// <summary>
        /// Uses the list mapper instead of M2VM, so every node GetDBx chains through next is
        /// returned. If the head's IDX is not positive, the collection is empty.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachPart> XACAcuCureEachPart_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            m.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VMList(m);
        }

        /// <summary>
        /// Loads records by parent id iPar and returns the whole next chain as a collection.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachPart> XACAcuCureEachPart_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VMList(m);
        }

        /// <summary>
        /// Builds "SELECT * ... WHERE" from up to four optional filters plus a mandatory XCurrent
        /// test, then lets the model run it through GetDBbySql.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachPart> XACAcuCureEachPart_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            string sQuery = "SELECT * from AcuCureEachPart WHERE ";
            // A null or empty XOwner skips the owner filter. Single quotes are doubled so the
            // value stays inside its SQL literal. Because the test uses LIKE, % and _ in XOwner
            // act as wildcards.
            if (XOwner != null && XOwner != "") sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            // A negative value turns a filter off, and 0 still filters. The same rule holds for
            // iParent and iStatus below.
            if (iSource >= 0) sQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) sQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) sQuery += " XStatus = " + iStatus.ToString() + " AND ";
            // XCurrent is always appended last, which closes the trailing AND left by each active
            // filter. For example, XOwner "o'k", iSource -1, iParent 5, iStatus -1 and iCurrent 1
            // give "... WHERE  XOwner like 'o''k' AND  XParent_IDX = 5 AND  XCurrent = 1".
            sQuery += " XCurrent = " + iCurrent.ToString();
            m.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VMList(m);
        }

        /// <summary>
        /// Passes myQuery to the model unchanged and returns every chained result.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachPart> XACAcuCureEachPart_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VMList(m);
        }

        /// <summary>
        /// Passes sValue, iSource and iParent to the model's name search as given and returns all
        /// matches chained through next.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachPart> XACAcuCureEachPart_FindByCureEachPartName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();

            m.FindByCureEachPartName(connectStr, sValue, iSource, iParent);
            return ACAcuCureEachPart_M2VMList(m);
        }

        /// <summary>
        /// This is the head variant of GetDB. It fills one model by iID through GetDBHead and
        /// always returns a new transport object.
        /// </summary>
        public static XACAcuCureEachPart XACAcuCureEachPart_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            m.GetDBHead(connectStr, iID, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VM(m);
        }

        public static ObservableCollection<XACAcuCureEachPart> XACAcuCureEachPart_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VMList(m);
        }

        /// <summary>
        /// This column list must stay identical to the SELECT list in ListDBHead, since both
        /// describe the same head-only shape.
        /// </summary>
        public static string XACAcuCureEachPart_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureEachPartName";
        }

        /// <summary>
        /// Uses the same filter rules as ListDB, with negative ints and null or empty XOwner
        /// skipped and XCurrent always applied. It selects only the head columns and runs through
        /// GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachPart> XACAcuCureEachPart_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            string sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,CureEachPartName from AcuCureEachPart WHERE ";
            if (XOwner != null && XOwner != "") sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
            if (iSource >= 0) sQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
            if (iParent >= 0) sQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
            if (iStatus >= 0) sQuery += " XStatus = " + iStatus.ToString() + " AND ";
            sQuery += " XCurrent = " + iCurrent.ToString();
            m.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VMList(m);
        }

        public static ObservableCollection<XACAcuCureEachPart> XACAcuCureEachPart_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VMList(m);
        }

        /// <summary>
        /// Passes IsDistinct and nMax to the model as given, and the result is mapped as a list.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachPart> XACAcuCureEachPart_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VMList(m);
        }

        public static ObservableCollection<XACAcuCureEachPart> XACAcuCureEachPart_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VMList(m);
        }

        public static ObservableCollection<XACAcuCureEachPart> XACAcuCureEachPart_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuCureEachPart m = new ACAcuCureEachPart();
            m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuCureEachPart_M2VMList(m);
        }

        /// <summary>
        /// Builds a single model node from a transport object and never sets next. Null strings
        /// become "", so the model never receives null text.
        /// </summary>
        public static ACAcuCureEachPart ACAcuCureEachPart_VM2M(XACAcuCureEachPart s)
        {
            ACAcuCureEachPart d = new ACAcuCureEachPart();
            d.IDX = s.IDX;
            d.XSource_IDX = s.XSource_IDX;
            d.XParent_IDX = s.XParent_IDX;
            d.XParent_TBL = s.XParent_TBL;
            d.XParent_OBJ = s.XParent_OBJ;
            // A missing creation time is treated as a new record. Creation time, XTime,
            // privileges, current flag and status are stamped on the caller's s before copying, so
            // s keeps these defaults after the call. XOwner is not defaulted.
            if (s.XCreateTime == null)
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
            // Each text field is copied when present and replaced by "" when null. The same rule
            // repeats for every string field below.
            if (s.CureEachPartSeq != null) d.CureEachPartSeq = s.CureEachPartSeq;
            else d.CureEachPartSeq = "";
            if (s.CureEachPartName != null) d.CureEachPartName = s.CureEachPartName;
            else d.CureEachPartName = "";
            if (s.CureEachPartContent != null) d.CureEachPartContent = s.CureEachPartContent;
            else d.CureEachPartContent = "";
            if (s.CureEachEffective != null) d.CureEachEffective = s.CureEachEffective;
            else d.CureEachEffective = "";
            if (s.CureEachDiagnosis != null) d.CureEachDiagnosis = s.CureEachDiagnosis;
            else d.CureEachDiagnosis = "";
            if (s.CureEachPrescription != null) d.CureEachPrescription = s.CureEachPrescription;
            else d.CureEachPrescription = "";
            if (s.CureEachPresTheory != null) d.CureEachPresTheory = s.CureEachPresTheory;
            else d.CureEachPresTheory = "";
            if (s.CureEachPartPictureFile != null) d.CureEachPartPictureFile = s.CureEachPartPictureFile;
            else d.CureEachPartPictureFile = "";
            if (s.CureEachPartVideoFile != null) d.CureEachPartVideoFile = s.CureEachPartVideoFile;
            else d.CureEachPartVideoFile = "";
            return d;
        }

        /// <summary>
        /// M to VM
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static XACAcuCureEachPart ACAcuCureEachPart_M2VM(ACAcuCureEachPart s)
        {
            // Copies model fields into a new transport object without following next, so only this
            // one node is mapped. Null strings become "", and unlike VM2M no default audit fields
            // are applied.
            XACAcuCureEachPart d = new XACAcuCureEachPart();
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
            if (s.CureEachPartSeq != null) d.CureEachPartSeq = s.CureEachPartSeq;
            else d.CureEachPartSeq = "";
            if (s.CureEachPartName != null) d.CureEachPartName = s.CureEachPartName;
            else d.CureEachPartName = "";
            if (s.CureEachPartContent != null) d.CureEachPartContent = s.CureEachPartContent;
            else d.CureEachPartContent = "";
            if (s.CureEachEffective != null) d.CureEachEffective = s.CureEachEffective;
            else d.CureEachEffective = "";
            if (s.CureEachDiagnosis != null) d.CureEachDiagnosis = s.CureEachDiagnosis;
            else d.CureEachDiagnosis = "";
            if (s.CureEachPrescription != null) d.CureEachPrescription = s.CureEachPrescription;
            else d.CureEachPrescription = "";
            if (s.CureEachPresTheory != null) d.CureEachPresTheory = s.CureEachPresTheory;
            else d.CureEachPresTheory = "";
            if (s.CureEachPartPictureFile != null) d.CureEachPartPictureFile = s.CureEachPartPictureFile;
            else d.CureEachPartPictureFile = "";
            if (s.CureEachPartVideoFile != null) d.CureEachPartVideoFile = s.CureEachPartVideoFile;
            else d.CureEachPartVideoFile = "";
            return d;
        }

        /// <summary>
        /// M to VM
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static ObservableCollection<XACAcuCureEachPart> ACAcuCureEachPart_M2VMList(ACAcuCureEachPart s)
        {
            // A null model yields null, which is distinct from the empty collection produced for a
            // model whose head IDX is not positive.
            if (s == null) return null;
            ObservableCollection<XACAcuCureEachPart> result = new ObservableCollection<XACAcuCureEachPart>();
            // The walk stops at the first node whose IDX is zero or negative, and later nodes are
            // dropped. For example, a chain with IDX 7, 9, 0, 4 yields two items, 7 and 9.
            while (s != null && s.IDX > 0)
            {
                XACAcuCureEachPart d = new XACAcuCureEachPart();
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
                if (s.CureEachPartSeq != null) d.CureEachPartSeq = s.CureEachPartSeq;
                else d.CureEachPartSeq = "";
                if (s.CureEachPartName != null) d.CureEachPartName = s.CureEachPartName;
                else d.CureEachPartName = "";
                if (s.CureEachPartContent != null) d.CureEachPartContent = s.CureEachPartContent;
                else d.CureEachPartContent = "";
                if (s.CureEachEffective != null) d.CureEachEffective = s.CureEachEffective;
                else d.CureEachEffective = "";
                if (s.CureEachDiagnosis != null) d.CureEachDiagnosis = s.CureEachDiagnosis;
                else d.CureEachDiagnosis = "";
                if (s.CureEachPrescription != null) d.CureEachPrescription = s.CureEachPrescription;
                else d.CureEachPrescription = "";
                if (s.CureEachPresTheory != null) d.CureEachPresTheory = s.CureEachPresTheory;
                else d.CureEachPresTheory = "";
                if (s.CureEachPartPictureFile != null) d.CureEachPartPictureFile = s.CureEachPartPictureFile;
                else d.CureEachPartPictureFile = "";
                if (s.CureEachPartVideoFile != null) d.CureEachPartVideoFile = s.CureEachPartVideoFile;
                else d.CureEachPartVideoFile = "";
                result.Add(d);
                // Advances along the model's singly linked chain. The loop ends at null or at a
                // non-positive IDX.
                s = s.next;
            }
            return result;
        }



        /// <summary>
        /// VM to M
        /// </summary>
        /// <param name="aList"></param>
        /// <returns></returns>
        public static ACAcuCureEachPart ACAcuCureEachPart_VM2MList(ObservableCollection<XACAcuCureEachPart> aList)
        {
            // Null and empty collections both map to null, so the caller cannot tell them apart
            // from the result.
            if (aList == null || aList.Count <= 0) return null;
            ACAcuCureEachPart head = null;
            ACAcuCureEachPart current = null;
            foreach (XACAcuCureEachPart s in aList)
            {
                ACAcuCureEachPart d = ACAcuCureEachPart_VM2M(s);
                // The first item becomes the head, and each later item is hung on the previous
                // node's next, keeping collection order. For example, items A, B, C give head A
                // with A.next = B and B.next = C.
                if (current == null) head = d; else current.next = d;
                current = d;
            }
            return head;
        }

    }
}
