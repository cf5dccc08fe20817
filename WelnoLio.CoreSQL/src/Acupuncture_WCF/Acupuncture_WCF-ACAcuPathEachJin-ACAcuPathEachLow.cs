/*
 * Static service entry points read and write AcuPathEachJin and AcuPathEachLow records. Each one
 * creates an ACAcuPathEachJin or ACAcuPathEachLow model, calls one of its data-access methods with
 * the caller's connection string and arguments, and converts the result to the matching
 * XACAcuPathEachJin or XACAcuPathEachLow type. Multi-row results come back from the model as a
 * chain linked through its next field, which the M2VMList helpers walk into an
 * ObservableCollection; single-row readers convert only the head object. The AcuPathEachLow add,
 * edit and delete wrappers go the other way, turning the incoming X object into a model with a
 * VM2M helper that stamps default timestamps, privileges, current flag and status onto it when its
 * XCreateTime is null. Every wrapper sets ServiceError to null and catches nothing, so failures
 * surface as exceptions from the model calls, and three of them build their own WHERE clause from
 * owner, source, parent, status and current filters.
 */
using System;
using System.Collections.ObjectModel;
using Com.Torvilio.Acupuncture;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
        // 列表
        public static ObservableCollection<XACAcuPathEachJin> XACAcuPathEachJin_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            // ServiceError is cleared first and nothing here catches, so a failing GetDBbySql
            // throws to the caller instead of filling ServiceError; myQuery, cLevel and maxLevel
            // are handed to the model unchanged.
            ServiceError = null;
            ACAcuPathEachJin vm = new ACAcuPathEachJin();
            vm.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            // The model now heads a chain of rows linked through next; if its IDX is zero or below
            // after the query, the caller gets an empty collection rather than null.
            return ACAcuPathEachJin_M2VMList(vm);
        }
        
        public static ObservableCollection<XACAcuPathEachJin> XACAcuPathEachJin_FindByJinName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachJin vm = new ACAcuPathEachJin();
            // FindByJinName takes no level arguments; sValue, iSource and iParent are passed on as
            // given, with no escaping or range checks applied in this method.
            vm.FindByJinName(connectStr, sValue, iSource, iParent);
            return ACAcuPathEachJin_M2VMList(vm);
        }
        
        // 读取单表
        public static XACAcuPathEachJin XACAcuPathEachJin_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachJin vm = new ACAcuPathEachJin();

            // Only the fields of vm itself are converted below; any further rows the model might
            // chain through next are not read.
            vm.GetDBHead(connectStr, iID, cLevel, maxLevel);

            // This resolves to the overload that takes ACAcuPathEachJin and returns
            // XACAcuPathEachJin, so the copy runs model-to-X with no default stamping, even though
            // it shares the VM2M name.
            return ACAcuPathEachJin_VM2M(vm);
        }

        public static ObservableCollection<XACAcuPathEachJin> XACAcuPathEachJin_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachJin vm = new ACAcuPathEachJin();
            // iPar, cLevel and maxLevel go to the model unchanged, and the resulting chain is
            // flattened into a collection the same way as the other list readers.
            vm.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPathEachJin_M2VMList(vm);
        }

        public static String XACAcuPathEachJin_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            // This column list is written out separately from the SELECT list in
            // XACAcuPathEachJin_ListDBHead, so a change to one has to be made to the other to keep
            // them in step.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,JinName";
        }

        public static ObservableCollection<XACAcuPathEachJin> XACAcuPathEachJin_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachJin s = new ACAcuPathEachJin();
            // Builds the WHERE clause by appending one " column = value AND " piece per active
            // filter and ending with the XCurrent test, which is always present so the clause
            // never ends in a dangling AND. Example: XOwner "o'k", iSource -1, iParent 3, iStatus
            // -1, iCurrent 1 gives WHERE  XOwner like 'o''k' AND  XParent_IDX = 3 AND  XCurrent =
            // 1.
            string sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,JinName" + " from " + "AcuPathEachJin" + " WHERE ";
            // Single quotes in XOwner are doubled so the value stays one SQL string literal;
            // because LIKE is used, % or _ in XOwner act as wildcards, and a null or empty XOwner
            // drops the owner test altogether.
            if ((XOwner != null) && (XOwner != "")) sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND "; // Filter
            // A negative iSource, iParent or iStatus means no filter on that column; zero is a
            // real value and is tested.
            if (iSource >= 0) sQuery += " XSource_IDX = " + iSource + " AND "; // iSource
            if (iParent >= 0) sQuery += " XParent_IDX = " + iParent + " AND "; // iParent
            if (iStatus >= 0) sQuery += " XStatus = " + iStatus + " AND "; // iStatus
            // iCurrent has no skip value: even a negative number becomes an XCurrent test.
            sQuery += " XCurrent = " + iCurrent; // iCurrent
            // The SELECT names only the head columns, so fields outside that list, such as
            // JinCirculate, cannot come from this query; any that the model holds as null turn
            // into empty strings during conversion.
            s.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPathEachJin_M2VMList(s);
        }
        
        public static ObservableCollection<XACAcuPathEachJin> XACAcuPathEachJin_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachJin s = new ACAcuPathEachJin();
            // sFilter is passed on with no quoting or escaping applied in this method.
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuPathEachJin_M2VMList(s); 
        }

        public static ObservableCollection<XACAcuPathEachJin> XACAcuPathEachJin_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachJin s = new ACAcuPathEachJin();
            // IsDistinct and nMax are forwarded without checks, so how a zero or negative nMax is
            // treated is left to the model.
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuPathEachJin_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachJin> XACAcuPathEachJin_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachJin s = new ACAcuPathEachJin();
            // Like XACAcuPathEachJin_GetDBHeadbySql below, this forwards raw query text to a head
            // reader; the two differ only in which model method they call.
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPathEachJin_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachJin> XACAcuPathEachJin_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null; 
            ACAcuPathEachJin vm = new ACAcuPathEachJin();
            // myQuery is forwarded unchanged; the result is flattened from the chain up to the
            // first node with a non-positive IDX.
            vm.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPathEachJin_M2VMList(vm);
        }

        // VM->M, M->VM
        public static ACAcuPathEachJin ACAcuPathEachJin_VM2M(XACAcuPathEachJin s)
        {
            // Copies an XACAcuPathEachJin into a new ACAcuPathEachJin field by field. s is read
            // without a null check, and this method does not assign next, which is why VM2MList
            // links the nodes itself.
            ACAcuPathEachJin m = new ACAcuPathEachJin();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            // An incoming object with no creation time is treated as new: both timestamps get the
            // current local time, and read privilege, write privilege, current flag and status get
            // fixed defaults. These values are written onto s itself, so the caller's object
            // changes as a side effect, while an object that already has XCreateTime keeps its own
            // XTime, privileges and status even if those are unset.
            if (null == s.XCreateTime)
            {
                s.XCreateTime = System.DateTime.Now;
                s.XTime = System.DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            // Copied after the defaulting block so a fresh object carries the stamped values into
            // the model.
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            // Each of the 13 Jin text fields that is null on s becomes an empty string on the
            // model, so the model never receives null for them.
            if (s.JinName != null)
                m.JinName = s.JinName;
            else m.JinName = "";
            if (s.JinCirculate != null)
                m.JinCirculate = s.JinCirculate;
            else m.JinCirculate = "";
            if (s.JinBasePoint != null)
                m.JinBasePoint = s.JinBasePoint;
            else m.JinBasePoint = "";
            if (s.JinJoinPoint != null)
                m.JinJoinPoint = s.JinJoinPoint;
            else m.JinJoinPoint = "";
            if (s.JinFootNote != null)
                m.JinFootNote = s.JinFootNote;
            else m.JinFootNote = "";
            if (s.JinExplain != null)
                m.JinExplain = s.JinExplain;
            else m.JinExplain = "";
            if (s.JinSymptom != null)
                m.JinSymptom = s.JinSymptom;
            else m.JinSymptom = "";
            if (s.JinFootNote2 != null)
                m.JinFootNote2 = s.JinFootNote2;
            else m.JinFootNote2 = "";
            if (s.JinExplain2 != null)
                m.JinExplain2 = s.JinExplain2;
            else m.JinExplain2 = "";
            if (s.JinNote != null)
                m.JinNote = s.JinNote;
            else m.JinNote = "";
            if (s.JinFunction != null)
                m.JinFunction = s.JinFunction;
            else m.JinFunction = "";
            if (s.JinPictureFile != null)
                m.JinPictureFile = s.JinPictureFile;
            else m.JinPictureFile = "";
            if (s.JinVideoFile != null)
                m.JinVideoFile = s.JinVideoFile;
            else m.JinVideoFile = "";
            return m;
        }

        public static XACAcuPathEachJin ACAcuPathEachJin_VM2M(ACAcuPathEachJin s)
        {
            // Same field copy in the other direction: it takes the model type and returns a new
            // XACAcuPathEachJin. It shares the VM2M name with the method above, and C# picks
            // between the two by argument type.
            XACAcuPathEachJin vm = new XACAcuPathEachJin();
            vm.IDX = s.IDX;
            vm.XSource_IDX = s.XSource_IDX;
            vm.XParent_IDX = s.XParent_IDX;
            vm.XParent_TBL = s.XParent_TBL;
            vm.XParent_OBJ = s.XParent_OBJ;
            // No defaults are applied on this side, so a null XCreateTime on the model stays null
            // on the result.
            vm.XCreateTime = s.XCreateTime;
            vm.XTime = s.XTime;
            vm.XOwner = s.XOwner;
            vm.XReadPrvg = s.XReadPrvg;
            vm.XWritePrvg = s.XWritePrvg;
            vm.XCurrent = s.XCurrent;
            vm.XStatus = s.XStatus;
            if (s.JinName != null)
                vm.JinName = s.JinName;
            else vm.JinName = "";
            if (s.JinCirculate != null)
                vm.JinCirculate = s.JinCirculate;
            else vm.JinCirculate = "";
            if (s.JinBasePoint != null)
                vm.JinBasePoint = s.JinBasePoint;
            else vm.JinBasePoint = "";
            if (s.JinJoinPoint != null)
                vm.JinJoinPoint = s.JinJoinPoint;
            else vm.JinJoinPoint = "";
            if (s.JinFootNote != null)
                vm.JinFootNote = s.JinFootNote;
            else vm.JinFootNote = "";
            if (s.JinExplain != null)
                vm.JinExplain = s.JinExplain;
            else vm.JinExplain = "";
            if (s.JinSymptom != null)
                vm.JinSymptom = s.JinSymptom;
            else vm.JinSymptom = "";
            if (s.JinFootNote2 != null)
                vm.JinFootNote2 = s.JinFootNote2;
            else vm.JinFootNote2 = "";
            if (s.JinExplain2 != null)
                vm.JinExplain2 = s.JinExplain2;
            else vm.JinExplain2 = "";
            if (s.JinNote != null)
                vm.JinNote = s.JinNote;
            else vm.JinNote = "";
            if (s.JinFunction != null)
                vm.JinFunction = s.JinFunction;
            else vm.JinFunction = "";
            if (s.JinPictureFile != null)
                vm.JinPictureFile = s.JinPictureFile;
            else vm.JinPictureFile = "";
            if (s.JinVideoFile != null)
                vm.JinVideoFile = s.JinVideoFile;
            else vm.JinVideoFile = "";
            return vm;
        }

        public static ObservableCollection<XACAcuPathEachJin> ACAcuPathEachJin_M2VMList(ACAcuPathEachJin s)
        {
            // A null model gives null, but a model whose IDX is zero or below gives an empty
            // collection, so callers see these two cases differently.
            if (s == null) return null;
            ObservableCollection<XACAcuPathEachJin> vmList = new ObservableCollection<XACAcuPathEachJin>();
            // Walks the chain through next, copying each node the same way as the single
            // converter, and stops at the first null node or non-positive IDX, so later nodes are
            // skipped. Example: IDX 5 -> 7 -> 0 -> 9 yields two items, and 9 is never reached.
            while (s != null && s.IDX > 0)
            {
                XACAcuPathEachJin vm = new XACAcuPathEachJin();
                vm.IDX = s.IDX;
                vm.XSource_IDX = s.XSource_IDX;
                vm.XParent_IDX = s.XParent_IDX;
                vm.XParent_TBL = s.XParent_TBL;
                vm.XParent_OBJ = s.XParent_OBJ;
                vm.XCreateTime = s.XCreateTime;
                vm.XTime = s.XTime;
                vm.XOwner = s.XOwner;
                vm.XReadPrvg = s.XReadPrvg;
                vm.XWritePrvg = s.XWritePrvg;
                vm.XCurrent = s.XCurrent;
                vm.XStatus = s.XStatus;
                if (s.JinName != null)
                    vm.JinName = s.JinName;
                else vm.JinName = "";
                if (s.JinCirculate != null)
                    vm.JinCirculate = s.JinCirculate;
                else vm.JinCirculate = "";
                if (s.JinBasePoint != null)
                    vm.JinBasePoint = s.JinBasePoint;
                else vm.JinBasePoint = "";
                if (s.JinJoinPoint != null)
                    vm.JinJoinPoint = s.JinJoinPoint;
                else vm.JinJoinPoint = "";
                if (s.JinFootNote != null)
                    vm.JinFootNote = s.JinFootNote;
                else vm.JinFootNote = "";
                if (s.JinExplain != null)
                    vm.JinExplain = s.JinExplain;
                else vm.JinExplain = "";
                if (s.JinSymptom != null)
                    vm.JinSymptom = s.JinSymptom;
                else vm.JinSymptom = "";
                if (s.JinFootNote2 != null)
                    vm.JinFootNote2 = s.JinFootNote2;
                else vm.JinFootNote2 = "";
                if (s.JinExplain2 != null)
                    vm.JinExplain2 = s.JinExplain2;
                else vm.JinExplain2 = "";
                if (s.JinNote != null)
                    vm.JinNote = s.JinNote;
                else vm.JinNote = "";
                if (s.JinFunction != null)
                    vm.JinFunction = s.JinFunction;
                else vm.JinFunction = "";
                if (s.JinPictureFile != null)
                    vm.JinPictureFile = s.JinPictureFile;
                else vm.JinPictureFile = "";
                if (s.JinVideoFile != null)
                    vm.JinVideoFile = s.JinVideoFile;
                else vm.JinVideoFile = "";
                vmList.Add(vm);
                // Moving to next is what ends the loop once the chain runs out.
                s = s.next;
            }
            return vmList;
        }

        public static ACAcuPathEachJin ACAcuPathEachJin_VM2MList(ObservableCollection<XACAcuPathEachJin> aList)
        {
            // Null and empty input both return null rather than an empty model, so callers must
            // check for null before using the result.
            if (aList == null) return null;
            if (aList.Count <= 0) return null;
            ACAcuPathEachJin New = null;
            ACAcuPathEachJin Prev = null;
            foreach (XACAcuPathEachJin vm in aList)
            {
                // Each element goes through VM2M, which stamps defaults onto any element whose
                // XCreateTime is null, so items in the caller's collection can change.
                ACAcuPathEachJin s = ACAcuPathEachJin_VM2M(vm);
                // The first converted node becomes the head, and each later one is hung on the
                // previous node's next, so the chain keeps the collection's order.
                if (Prev == null) New = s;
                else Prev.next = s;
                Prev = s;
            }
            return New;
        }
        #region ACAcuPathEachLow
        // 添加，需要传入完整对象
        public static XACAcuPathEachLow XACAcuPathEachLow_AddDB(string connectStr, XACAcuPathEachLow s, bool fChild, bool fCheckName, out string ServiceError)
        {
            // The whole incoming object is converted before AddDB runs, including the defaults
            // VM2M writes onto s when XCreateTime is null; fChild and fCheckName go straight to
            // the model.
            ServiceError = null;
            ACAcuPathEachLow vm = ACAcuPathEachLow_VM2M(s);
            vm.AddDB(connectStr, fChild, fCheckName);

            // The returned object is built from the model after AddDB, so any values AddDB sets on
            // the model come back to the caller; s is not refreshed beyond the defaulting done
            // during conversion.
            return ACAcuPathEachLow_M2VM(vm);
        }

        public static XACAcuPathEachLow XACAcuPathEachLow_EditDB(string connectStr, XACAcuPathEachLow s, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow vm = ACAcuPathEachLow_VM2M(s);
            // Follows the same convert, call and convert-back path as add. Because VM2M defaults a
            // null XCreateTime, an object sent for editing without one reaches EditDB with a new
            // creation time and default privileges and status.
            vm.EditDB(connectStr, fChild, fCheckName);

            return ACAcuPathEachLow_M2VM(vm);
        }

        public static int XACAcuPathEachLow_DeleteDB(string connectStr, XACAcuPathEachLow s, bool fChild, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow vm = ACAcuPathEachLow_VM2M(s);
            // The int from the model's DeleteDB is returned as is. The object still passes through
            // VM2M first, so a null XCreateTime on s is defaulted even for a delete.
            return vm.DeleteDB(connectStr, fChild);
        }

        // 读取单表
        public static XACAcuPathEachLow XACAcuPathEachLow_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow vm = new ACAcuPathEachLow();

            // Only the head node is converted on return, through ACAcuPathEachLow_M2VM.
            vm.GetDB(connectStr, iID, cLevel, maxLevel);

            // M2VM reads the model's fields with no IDX check, so the caller always gets an object
            // back, filled from whatever the model holds after GetDB.
            return ACAcuPathEachLow_M2VM(vm);
        }

        public static ObservableCollection<XACAcuPathEachLow> XACAcuPathEachLow_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow vm = new ACAcuPathEachLow();
            // IDX goes to GetDBx as given; every row the model chains up to the first non-positive
            // IDX is returned.
            vm.GetDBx(connectStr, IDX, cLevel, maxLevel);
            return ACAcuPathEachLow_M2VMList(vm);
        }
        
        public static ObservableCollection<XACAcuPathEachLow> XACAcuPathEachLow_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow vm = new ACAcuPathEachLow();
            // iPar, cLevel and maxLevel pass through unchanged; the chain is flattened below.
            vm.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPathEachLow_M2VMList(vm);
        }
        
        public static ObservableCollection<XACAcuPathEachLow> XACAcuPathEachLow_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow s = new ACAcuPathEachLow();
            // Unlike ListDBHead, this selects every column and reads through GetDBbySql, so the
            // text fields can be filled as well. The WHERE clause follows the same rules as the
            // head listings: a quoted LIKE on owner, a negative number skips that filter, and
            // XCurrent is always tested.
            string sQuery = "SELECT * from " + "AcuPathEachLow" + " WHERE ";
            if ((XOwner != null) && (XOwner != "")) sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND "; // Filter
            if (iSource >= 0) sQuery += " XSource_IDX = " + iSource + " AND "; // iSource
            if (iParent >= 0) sQuery += " XParent_IDX = " + iParent + " AND "; // iParent
            if (iStatus >= 0) sQuery += " XStatus = " + iStatus + " AND "; // iStatus
            sQuery += " XCurrent = " + iCurrent; // iCurrent
            s.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPathEachLow_M2VMList(s);
        }
        // 读取（包括子表）
        public static ObservableCollection<XACAcuPathEachLow> XACAcuPathEachLow_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null; 
            ACAcuPathEachLow vm = new ACAcuPathEachLow();
            // myQuery is forwarded unchanged, with no escaping or checks applied in this method.
            vm.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPathEachLow_M2VMList(vm);
        }

        // 列表
        public static ObservableCollection<XACAcuPathEachLow> XACAcuPathEachLow_FindByLowName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow vm = new ACAcuPathEachLow();
            // As with the Jin finder, no level arguments are passed, and sValue goes to the model
            // without any escaping here.
            vm.FindByLowName(connectStr, sValue, iSource, iParent);
            return ACAcuPathEachLow_M2VMList(vm);
        }
        
        // 读取单表
        public static XACAcuPathEachLow XACAcuPathEachLow_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow vm = new ACAcuPathEachLow();

            // Head-only read of a single record; only vm's own fields reach the caller through
            // M2VM.
            vm.GetDBHead(connectStr, iID, cLevel, maxLevel);

            return ACAcuPathEachLow_M2VM(vm);
        }

        public static ObservableCollection<XACAcuPathEachLow> XACAcuPathEachLow_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow vm = new ACAcuPathEachLow();
            // iPar, cLevel and maxLevel are forwarded unchanged and the chain is flattened into a
            // collection.
            vm.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
            return ACAcuPathEachLow_M2VMList(vm);
        }

        public static String XACAcuPathEachLow_GetDBHeadFields(out string ServiceError)
        {
            ServiceError = null;
            // Matches the SELECT list in XACAcuPathEachLow_ListDBHead, with LowName as the one
            // text column; the two strings are kept alike by hand.
            return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,LowName";
        }

        public static ObservableCollection<XACAcuPathEachLow> XACAcuPathEachLow_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow s = new ACAcuPathEachLow();
            // Same clause building as the Jin head listing, run against AcuPathEachLow. Example:
            // empty XOwner, iSource 2, iParent -1, iStatus 0, iCurrent 1 gives WHERE  XSource_IDX
            // = 2 AND  XStatus = 0 AND  XCurrent = 1.
            string sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,LowName" + " from " + "AcuPathEachLow" + " WHERE ";
            if ((XOwner != null) && (XOwner != "")) sQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND "; // Filter
            if (iSource >= 0) sQuery += " XSource_IDX = " + iSource + " AND "; // iSource
            if (iParent >= 0) sQuery += " XParent_IDX = " + iParent + " AND "; // iParent
            if (iStatus >= 0) sQuery += " XStatus = " + iStatus + " AND "; // iStatus
            sQuery += " XCurrent = " + iCurrent; // iCurrent
            // Uses the head reader, so only the listed head columns can come from this query.
            s.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPathEachLow_M2VMList(s);
        }
        
        
        public static ObservableCollection<XACAcuPathEachLow> XACAcuPathEachLow_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow s = new ACAcuPathEachLow();
            // sFilter is forwarded with no escaping applied in this method.
            s.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
            return ACAcuPathEachLow_M2VMList(s); 
        }

        public static ObservableCollection<XACAcuPathEachLow> XACAcuPathEachLow_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow s = new ACAcuPathEachLow();
            // IsDistinct and nMax are forwarded unchecked to the model.
            s.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
            return ACAcuPathEachLow_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachLow> XACAcuPathEachLow_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null;
            ACAcuPathEachLow s = new ACAcuPathEachLow();
            // Raw query text goes to GetDBHeadbySqlX unchanged.
            s.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
            return ACAcuPathEachLow_M2VMList(s);
        }

        public static ObservableCollection<XACAcuPathEachLow> XACAcuPathEachLow_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            ServiceError = null; 
            ACAcuPathEachLow vm = new ACAcuPathEachLow();
            // Raw query text goes to GetDBHeadbySql unchanged, and the result is flattened up to
            // the first non-positive IDX.
            vm.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
            return ACAcuPathEachLow_M2VMList(vm);
        }

        // VM->M, M->VM
        public static ACAcuPathEachLow ACAcuPathEachLow_VM2M(XACAcuPathEachLow s)
        {
            // Builds a new ACAcuPathEachLow from s. As in the Jin version, s is read without a
            // null check and next is left unset.
            ACAcuPathEachLow m = new ACAcuPathEachLow();
            m.IDX = s.IDX;
            m.XSource_IDX = s.XSource_IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XParent_TBL = s.XParent_TBL;
            m.XParent_OBJ = s.XParent_OBJ;
            // Writes default timestamps, privileges, current flag and status onto the caller's s
            // when XCreateTime is null, then copies them. A non-null XCreateTime leaves the other
            // five values as they are.
            if (null == s.XCreateTime)
            {
                s.XCreateTime = System.DateTime.Now;
                s.XTime = System.DateTime.Now;
                s.XReadPrvg = (int)PrvgType.Group;
                s.XWritePrvg = (int)PrvgType.ALL;
                s.XCurrent = (int)CurrentType.Current;
                s.XStatus = (int)StatusType.CheckIn;
            }
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XOwner = s.XOwner;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            // Each of the 12 Low text fields that is null on s becomes an empty string on the
            // model.
            if (s.LowName != null)
                m.LowName = s.LowName;
            else m.LowName = "";
            if (s.LowCirculate != null)
                m.LowCirculate = s.LowCirculate;
            else m.LowCirculate = "";
            if (s.LowBasePoint != null)
                m.LowBasePoint = s.LowBasePoint;
            else m.LowBasePoint = "";
            if (s.LowJoinPoint != null)
                m.LowJoinPoint = s.LowJoinPoint;
            else m.LowJoinPoint = "";
            if (s.LowFootNote != null)
                m.LowFootNote = s.LowFootNote;
            else m.LowFootNote = "";
            if (s.LowExplain != null)
                m.LowExplain = s.LowExplain;
            else m.LowExplain = "";
            if (s.LowSymptom != null)
                m.LowSymptom = s.LowSymptom;
            else m.LowSymptom = "";
            if (s.LowFootNote2 != null)
                m.LowFootNote2 = s.LowFootNote2;
            else m.LowFootNote2 = "";
            if (s.LowExplain2 != null)
                m.LowExplain2 = s.LowExplain2;
            else m.LowExplain2 = "";
            if (s.LowNote != null)
                m.LowNote = s.LowNote;
            else m.LowNote = "";
            if (s.LowPictureFile != null)
                m.LowPictureFile = s.LowPictureFile;
            else m.LowPictureFile = "";
            if (s.LowVideoFile != null)
                m.LowVideoFile = s.LowVideoFile;
            else m.LowVideoFile = "";
            return m;
        }

        public static XACAcuPathEachLow ACAcuPathEachLow_M2VM(ACAcuPathEachLow s)
        {
            // Model-to-X copy for a single record, used by the add, edit, single-read and
            // head-read wrappers; no defaults are applied and next is not followed.
            XACAcuPathEachLow vm = new XACAcuPathEachLow();
            vm.IDX = s.IDX;
            vm.XSource_IDX = s.XSource_IDX;
            vm.XParent_IDX = s.XParent_IDX;
            vm.XParent_TBL = s.XParent_TBL;
            vm.XParent_OBJ = s.XParent_OBJ;
            // A null XCreateTime on the model stays null here.
            vm.XCreateTime = s.XCreateTime;
            vm.XTime = s.XTime;
            vm.XOwner = s.XOwner;
            vm.XReadPrvg = s.XReadPrvg;
            vm.XWritePrvg = s.XWritePrvg;
            vm.XCurrent = s.XCurrent;
            vm.XStatus = s.XStatus;
            if (s.LowName != null)
                vm.LowName = s.LowName;
            else vm.LowName = "";
            if (s.LowCirculate != null)
                vm.LowCirculate = s.LowCirculate;
            else vm.LowCirculate = "";
            if (s.LowBasePoint != null)
                vm.LowBasePoint = s.LowBasePoint;
            else vm.LowBasePoint = "";
            if (s.LowJoinPoint != null)
                vm.LowJoinPoint = s.LowJoinPoint;
            else vm.LowJoinPoint = "";
            if (s.LowFootNote != null)
                vm.LowFootNote = s.LowFootNote;
            else vm.LowFootNote = "";
            if (s.LowExplain != null)
                vm.LowExplain = s.LowExplain;
            else vm.LowExplain = "";
            if (s.LowSymptom != null)
                vm.LowSymptom = s.LowSymptom;
            else vm.LowSymptom = "";
            if (s.LowFootNote2 != null)
                vm.LowFootNote2 = s.LowFootNote2;
            else vm.LowFootNote2 = "";
            if (s.LowExplain2 != null)
                vm.LowExplain2 = s.LowExplain2;
            else vm.LowExplain2 = "";
            if (s.LowNote != null)
                vm.LowNote = s.LowNote;
            else vm.LowNote = "";
            if (s.LowPictureFile != null)
                vm.LowPictureFile = s.LowPictureFile;
            else vm.LowPictureFile = "";
            if (s.LowVideoFile != null)
                vm.LowVideoFile = s.LowVideoFile;
            else vm.LowVideoFile = "";
            return vm;
        }

        public static ObservableCollection<XACAcuPathEachLow> ACAcuPathEachLow_M2VMList(ACAcuPathEachLow s)
        {
            // A null model gives null; a model whose IDX is not positive gives an empty
            // collection.
            if (s == null) return null;
            ObservableCollection<XACAcuPathEachLow> vmList = new ObservableCollection<XACAcuPathEachLow>();
            // Copies nodes along next until a null node or a non-positive IDX; nodes after that
            // point are dropped even if they hold positive IDX values.
            while (s != null && s.IDX > 0)
            {
                XACAcuPathEachLow vm = new XACAcuPathEachLow();
                vm.IDX = s.IDX;
                vm.XSource_IDX = s.XSource_IDX;
                vm.XParent_IDX = s.XParent_IDX;
                vm.XParent_TBL = s.XParent_TBL;
                vm.XParent_OBJ = s.XParent_OBJ;
                vm.XCreateTime = s.XCreateTime;
                vm.XTime = s.XTime;
                vm.XOwner = s.XOwner;
                vm.XReadPrvg = s.XReadPrvg;
                vm.XWritePrvg = s.XWritePrvg;
                vm.XCurrent = s.XCurrent;
                vm.XStatus = s.XStatus;
                if (s.LowName != null)
                    vm.LowName = s.LowName;
                else vm.LowName = "";
                if (s.LowCirculate != null)
                    vm.LowCirculate = s.LowCirculate;
                else vm.LowCirculate = "";
                if (s.LowBasePoint != null)
                    vm.LowBasePoint = s.LowBasePoint;
                else vm.LowBasePoint = "";
                if (s.LowJoinPoint != null)
                    vm.LowJoinPoint = s.LowJoinPoint;
                else vm.LowJoinPoint = "";
                if (s.LowFootNote != null)
                    vm.LowFootNote = s.LowFootNote;
                else vm.LowFootNote = "";
                if (s.LowExplain != null)
                    vm.LowExplain = s.LowExplain;
                else vm.LowExplain = "";
                if (s.LowSymptom != null)
                    vm.LowSymptom = s.LowSymptom;
                else vm.LowSymptom = "";
                if (s.LowFootNote2 != null)
                    vm.LowFootNote2 = s.LowFootNote2;
                else vm.LowFootNote2 = "";
                if (s.LowExplain2 != null)
                    vm.LowExplain2 = s.LowExplain2;
                else vm.LowExplain2 = "";
                if (s.LowNote != null)
                    vm.LowNote = s.LowNote;
                else vm.LowNote = "";
                if (s.LowPictureFile != null)
                    vm.LowPictureFile = s.LowPictureFile;
                else vm.LowPictureFile = "";
                if (s.LowVideoFile != null)
                    vm.LowVideoFile = s.LowVideoFile;
                else vm.LowVideoFile = "";
                vmList.Add(vm);
                s = s.next;
            }
            // The collection keeps the chain's order, head first.
            return vmList;
        }
        #endregion ACAcuPathEachLow
    }
}
