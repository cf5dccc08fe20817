/*
 * Converts DGDgApply, DGDgRelateDrug and DGDgUsage database models to and from their X-prefixed
 * view models, and wraps the models' database calls as static service methods. A call converts the
 * incoming view model with a VM2M method, or creates an empty model, then runs the model's AddDB,
 * EditDB, DeleteDB or a GetDB variant on it. The result goes back out through M2VM for a single
 * node or M2VMList for a chain. Models form singly linked chains through their next field, and the
 * list converters walk or build those chains in order. Each wrapper reports failure through its
 * out ServiceError string instead of throwing.
 */
using Com.Torvilio;
using Com.Torvilio.Drug;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Com.Torvilio.Drug_WCF
{
    public partial class Drug_WCF
    {
        #region DGDgApply 数据转换：
        //数据转换：
        public static XDGDgApply DGDgApply_M2VM(DGDgApply s)
        {
            // Builds a new view model, copies the twelve shared header fields one by one, then
            // copies the two Apply strings. A null DgApply_From or DgApply_Value becomes an empty
            // string, so readers of the view model never see null there. s must not be null,
            // because its fields are read without a check.
            XDGDgApply d = new XDGDgApply();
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
			if (s.DgApply_From != null) d.DgApply_From = s.DgApply_From; else d.DgApply_From = "";
			if (s.DgApply_Value != null) d.DgApply_Value = s.DgApply_Value; else d.DgApply_Value = "";
            return d;
        }

        /// <summary>
        /// Flattens a chain of models joined through next into an ObservableCollection in chain
        /// order. A null head gives null, while a head whose IDX is 0 or less gives an empty
        /// collection, so callers can tell "no model" apart from "no rows".
        /// </summary>
        public static ObservableCollection<XDGDgApply> DGDgApply_M2VMList(DGDgApply s)
        {
            if (s == null) return null;
            ObservableCollection<XDGDgApply> alist = new ObservableCollection<XDGDgApply>();           
            // The walk stops at the first node that is null or has IDX <= 0, so such a node acts
            // as an end marker. For a chain with IDX 5 → 7 → 0 → 9, the result holds 5 and 7, and
            // node 9 is never reached.
            while (s!=null && s.IDX > 0)
            {
            // Each node gets its own view model, filled by the same field copy as DGDgApply_M2VM,
            // including the null-to-empty rule for the two strings.
            XDGDgApply d = new XDGDgApply();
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
			if (s.DgApply_From != null) d.DgApply_From = s.DgApply_From; else d.DgApply_From = "";
			if (s.DgApply_Value != null) d.DgApply_Value = s.DgApply_Value; else d.DgApply_Value = "";
                alist.Add(d);
                // Following next is the only step that moves the loop forward.
                s = s.next;
            }
            return alist;
        }


        /// <summary>
        /// Rebuilds a linked chain from a collection. Each item goes through DGDgApply_VM2M and is
        /// attached to the previous node's next, so the chain keeps collection order, and the first
        /// converted node is returned as the head. Null or empty input returns null rather than an
        /// empty model.
        /// </summary>
        public static DGDgApply DgApply_VM2MList(ObservableCollection<XDGDgApply> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            
            DGDgApply headM = null;
            DGDgApply prevM = null;
            foreach (XDGDgApply vm in aList)
            {
                DGDgApply currM = DGDgApply_VM2M(vm);
                // headM is set only on the first pass, while prevM is still null; every later node
                // is attached to its predecessor. For items A, B, C this gives A.next = B and
                // B.next = C, and A is returned.
                if (prevM == null) headM = currM; else prevM.next = currM;
                prevM = currM;
            }
            return headM;
        }
        #endregion

		#region DGDgRelateDrug 数据操作（ web service使用，GetDBbyWCF()方法）：
        /// <summary>
        /// Inserts a relate-drug record. DGDgRelateDrug_VM2M converts s and may write defaults into
        /// s itself, AddDB stores the model, and the model is converted back. The returned view
        /// model therefore shows whatever AddDB changed on the model. fChild and fCheckName are
        /// passed through unchanged.
        /// </summary>
        public static XDGDgRelateDrug XDGDgRelateDrug_AddDB(string connectStr, XDGDgRelateDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {             
                // ServiceError is cleared first, so a call that succeeds reports null; every
                // wrapper in this class keeps this contract.
                ServiceError = null;
                DGDgRelateDrug newM = DGDgRelateDrug_VM2M(s);
                newM.AddDB(connectStr, fChild, fCheckName);
                return DGDgRelateDrug_M2VM(newM);
            }
            catch (Exception ex)
            {
                // Any exception lands here. Its message goes into ServiceError and to the console,
                // and null is returned, so a null result means failure and ServiceError holds the
                // reason.
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Same flow as XDGDgRelateDrug_AddDB but with EditDB. Every field of s, IDX included, is
        /// copied into the model before EditDB runs.
        /// </summary>
        public static XDGDgRelateDrug XDGDgRelateDrug_EditDB(string connectStr, XDGDgRelateDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {               
                ServiceError = null;
                DGDgRelateDrug newM = DGDgRelateDrug_VM2M(s);
                newM.EditDB(connectStr, fChild, fCheckName);
                return DGDgRelateDrug_M2VM(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Converts s and returns the int that DeleteDB gives back. On an exception it returns 0
        /// rather than null, so 0 together with a non-null ServiceError marks a failed delete.
        /// </summary>
        public static int XDGDgRelateDrug_DeleteDB(string connectStr, XDGDgRelateDrug s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = DGDgRelateDrug_VM2M(s);
                return newM.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// Reads one record. GetDB fills an empty model in place for iID, with cLevel and maxLevel
        /// passed through, and then DGDgRelateDrug_M2VM converts only that node; it does not follow
        /// next.
        /// </summary>
        public static XDGDgRelateDrug XDGDgRelateDrug_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                newM.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDgRelateDrug_M2VM(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        // IDX<0 所有literal类型；=0，非空的所有literal类型；>0该ID开始的所有literal类型：
        public static ObservableCollection<XDGDgRelateDrug> XDGDgRelateDrug_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            // GetDBx fills the model as the head of a chain, and DGDgRelateDrug_M2VMList flattens
            // it. The list ends at the first node with IDX <= 0, and a head with IDX <= 0 gives an
            // empty collection.
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                newM.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDgRelateDrug_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same read-then-flatten flow as XDGDgRelateDrug_GetDBx, with iPar handed to GetDBbyPar.
        /// </summary>
        public static ObservableCollection<XDGDgRelateDrug> XDGDgRelateDrug_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                newM.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgRelateDrug_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        //XOwner  iSource  ==-1; iPar==-1 ; iCurrent==0,1也可以
        public static ObservableCollection<XDGDgRelateDrug> XDGDgRelateDrug_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                // Builds the SQL text piece by piece. Each optional filter adds its own trailing
                // AND, and the XCurrent condition is always added last, so the WHERE clause never
                // ends in a dangling AND. A negative iSource, iParent or iStatus, or a null or
                // empty XOwner, skips that filter, but iCurrent is always applied.
                string myQuery1 = "SELECT * from " + "DgRelateDrug" + " WHERE ";
                //OWner;
                if (XOwner != null && XOwner != "") myQuery1 += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                //source;
                if (iSource >= 0) myQuery1 += " XSource_IDX = " + iSource.ToString() + " AND ";
                //Par;
                if (iParent >= 0) myQuery1 += " XParent_IDX = " + iParent.ToString() + " AND ";
                //Status;
                if (iStatus >= 0) myQuery1 += " XStatus = " + iStatus.ToString() + " AND ";
                //current;
                myQuery1 += " XCurrent = " + iCurrent.ToString();
                // XOwner is matched with LIKE, so % and _ in it act as wildcards, and single
                // quotes are doubled to keep the literal closed. Example: XOwner "a'b", iSource
                // -1, iParent 3, iStatus -1 and iCurrent 1 give "SELECT * from DgRelateDrug WHERE
                // XOwner like 'a''b' AND  XParent_IDX = 3 AND  XCurrent = 1".
                newM.GetDBbySql(connectStr, myQuery1, cLevel, maxLevel);
                return DGDgRelateDrug_M2VMList(newM);

            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes the caller's SQL text unchanged to GetDBbySql and flattens the resulting chain
        /// through DGDgRelateDrug_M2VMList.
        /// </summary>
        public static ObservableCollection<XDGDgRelateDrug> XDGDgRelateDrug_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                newM.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgRelateDrug_M2VMList(newM);

            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion

        #region DGDgRelateDrug 数据操作（ web service使用，GetDBbyWCF()方法）：Head
        /// <summary>
        /// Head counterpart of XDGDgRelateDrug_GetDB: GetDBHead fills the model, and only that node
        /// is converted. If the head read leaves the From and Value strings null, the view model
        /// gets empty strings, because DGDgRelateDrug_M2VM replaces null.
        /// </summary>
        public static XDGDgRelateDrug XDGDgRelateDrug_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                newM.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDgRelateDrug_M2VM(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Head version of XDGDgRelateDrug_GetDBbyPar, flattened the same way as the other list
        /// reads.
        /// </summary>
        public static ObservableCollection<XDGDgRelateDrug> XDGDgRelateDrug_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                newM.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgRelateDrug_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns a fixed, comma-separated list of the twelve header columns, the same list
        /// XDGDgRelateDrug_ListDBHead puts in its SELECT; the two relate-drug strings are not in
        /// it. It still sets ServiceError to null on success, like the other wrappers.
        /// </summary>
        public static string XDGDgRelateDrug_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }


        //XOwner  iSource  ==-1; iPar==-1 ; iCurrent==0,1也可以
        public static ObservableCollection<XDGDgRelateDrug> XDGDgRelateDrug_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                // Same filter building as XDGDgRelateDrug_ListDB, but the SELECT names only the
                // twelve header columns, so DgRelateDrug_From and DgRelateDrug_Value are not
                // selected.
                string myQuery1 = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from " + "DgRelateDrug" + " WHERE ";
                //OWner;
                if (XOwner != null && XOwner != "") myQuery1 += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                //source;
                if (iSource >= 0) myQuery1 += " XSource_IDX = " + iSource.ToString() + " AND ";
                //Par;
                if (iParent >= 0) myQuery1 += " XParent_IDX = " + iParent.ToString() + " AND ";
                //Status;
                if (iStatus >= 0) myQuery1 += " XStatus = " + iStatus.ToString() + " AND ";
                //current;
                myQuery1 += " XCurrent = " + iCurrent.ToString();
                // The text is read through GetDBHeadbySql instead of GetDBbySql, to match the
                // header-only column list.
                newM.GetDBHeadbySql(connectStr, myQuery1, cLevel, maxLevel);
                return DGDgRelateDrug_M2VMList(newM);

            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        // live Head
        public static ObservableCollection<XDGDgRelateDrug> XDGDgRelateDrug_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                // sFilter is passed to GetDBHeadbyFilter as it is, and the chain is flattened,
                // stopping at the first node with IDX <= 0.
                newM.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDgRelateDrug_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        ///live head advanced
        public static ObservableCollection<XDGDgRelateDrug> XDGDgRelateDrug_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                // sFilter, IsDistinct and nMax go to GetDBHeadbyFilterX unchanged; this wrapper
                // adds only the conversion and the ServiceError contract.
                newM.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDgRelateDrug_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        ///live and overflow head advanced
        public static ObservableCollection<XDGDgRelateDrug> XDGDgRelateDrug_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                // The query text goes to GetDBHeadbySqlX as given, and the result chain is then
                // flattened.
                newM.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDgRelateDrug_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same as XDGDgRelateDrug_GetDBbySql but reads through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDgRelateDrug> XDGDgRelateDrug_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgRelateDrug newM = new DGDgRelateDrug();
                newM.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgRelateDrug_M2VMList(newM);

            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion

        #region DGDgRelateDrug 数据转换：
        //数据转换：
        public static DGDgRelateDrug DGDgRelateDrug_VM2M(XDGDgRelateDrug s)
        {
            // Converts a view model into a database model. A record with no XCreateTime is treated
            // as new, and its defaults are written into s itself, so the caller's view model
            // changes too.
            DGDgRelateDrug d = new DGDgRelateDrug();
			d.IDX = s.IDX;
			d.XSource_IDX = s.XSource_IDX;
			d.XParent_IDX = s.XParent_IDX;
			d.XParent_TBL = s.XParent_TBL;
			d.XParent_OBJ = s.XParent_OBJ;
            // Defaults apply only when XCreateTime is null. If it is set, XTime, XReadPrvg,
            // XWritePrvg, XCurrent and XStatus are copied as given.
            if (s.XCreateTime==null)
            {
                s.XCreateTime = DateTime.Now;
                // XTime reads DateTime.Now in a separate call, so it can differ slightly from
                // XCreateTime.
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;//read prvg
                s.XWritePrvg = 6; //write prvg
                s.XCurrent = 1;
                s.XStatus = 2; //draft
            }
			// This copy must run after the defaulting block, so the model receives the filled
			// values rather than the originals.
			d.XCreateTime = s.XCreateTime;
			d.XTime = s.XTime;
			d.XOwner = s.XOwner;
			d.XReadPrvg = s.XReadPrvg;
			d.XWritePrvg = s.XWritePrvg;
			d.XCurrent = s.XCurrent;
			d.XStatus = s.XStatus;
			// Null strings become empty in the model as well, so AddDB and EditDB never receive
			// null for these two fields.
			if (s.DgRelateDrug_From != null) d.DgRelateDrug_From = s.DgRelateDrug_From; else d.DgRelateDrug_From = "";
			if (s.DgRelateDrug_Value != null) d.DgRelateDrug_Value = s.DgRelateDrug_Value; else d.DgRelateDrug_Value = "";
            return d;
        }
        /// <summary>
        /// Copies a single model node to a new view model without following next; s must not be
        /// null. The single-record wrappers and AddDB/EditDB use it for their results.
        /// </summary>
        public static XDGDgRelateDrug DGDgRelateDrug_M2VM(DGDgRelateDrug s)
        {
            XDGDgRelateDrug d = new XDGDgRelateDrug();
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
			if (s.DgRelateDrug_From != null) d.DgRelateDrug_From = s.DgRelateDrug_From; else d.DgRelateDrug_From = "";
			if (s.DgRelateDrug_Value != null) d.DgRelateDrug_Value = s.DgRelateDrug_Value; else d.DgRelateDrug_Value = "";
            return d;
        }

        /// <summary>
        /// Same chain flattening as DGDgApply_M2VMList: null in gives null, and the walk stops at
        /// the first null node or node with IDX &lt;= 0. Every relate-drug list read returns
        /// through here.
        /// </summary>
        public static ObservableCollection<XDGDgRelateDrug> DGDgRelateDrug_M2VMList(DGDgRelateDrug s)
        {
            if (s == null) return null;
            ObservableCollection<XDGDgRelateDrug> alist = new ObservableCollection<XDGDgRelateDrug>();           
            // For a chain with IDX 12 → 15 → -1, the result holds two view models, 12 and 15.
            while (s!=null && s.IDX > 0)
            {
            XDGDgRelateDrug d = new XDGDgRelateDrug();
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
			if (s.DgRelateDrug_From != null) d.DgRelateDrug_From = s.DgRelateDrug_From; else d.DgRelateDrug_From = "";
			if (s.DgRelateDrug_Value != null) d.DgRelateDrug_Value = s.DgRelateDrug_Value; else d.DgRelateDrug_Value = "";
                alist.Add(d);
                s = s.next;
            }
            return alist;
        }


        /// <summary>
        /// Same chain building as DgApply_VM2MList but with DGDgRelateDrug_VM2M. Any item without
        /// XCreateTime gets defaults written into it while the chain is built.
        /// </summary>
        public static DGDgRelateDrug DgRelateDrug_VM2MList(ObservableCollection<XDGDgRelateDrug> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            
            DGDgRelateDrug headM = null;
            DGDgRelateDrug prevM = null;
            foreach (XDGDgRelateDrug vm in aList)
            {
                DGDgRelateDrug currM = DGDgRelateDrug_VM2M(vm);
                // Nodes are linked in collection order, and the first converted node is kept as
                // the returned head.
                if (prevM == null) headM = currM; else prevM.next = currM;
                prevM = currM;
            }
            return headM;
        }
        #endregion
		
		#region DGDgUsage 数据操作（ web service使用，GetDBbyWCF()方法）：
        /// <summary>
        /// Usage counterpart of XDGDgRelateDrug_AddDB: DGDgUsage_VM2M converts s and may fill
        /// defaults into it, AddDB stores the model, and the model is converted back.
        /// </summary>
        public static XDGDgUsage XDGDgUsage_AddDB(string connectStr, XDGDgUsage s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {             
                ServiceError = null;
                DGDgUsage newM = DGDgUsage_VM2M(s);
                newM.AddDB(connectStr, fChild, fCheckName);
                return DGDgUsage_M2VM(newM);
            }
            catch (Exception ex)
            {
                // On any exception, ServiceError gets the message, the message is printed, and
                // null is returned.
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }


        /// <summary>
        /// Same flow as XDGDgUsage_AddDB but with EditDB; IDX and every other field are copied from
        /// s first.
        /// </summary>
        public static XDGDgUsage XDGDgUsage_EditDB(string connectStr, XDGDgUsage s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {               
                ServiceError = null;
                DGDgUsage newM = DGDgUsage_VM2M(s);
                newM.EditDB(connectStr, fChild, fCheckName);
                return DGDgUsage_M2VM(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns DeleteDB's int, or 0 on an exception, with ServiceError set to the message.
        /// </summary>
        public static int XDGDgUsage_DeleteDB(string connectStr, XDGDgUsage s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = DGDgUsage_VM2M(s);
                return newM.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }

        /// <summary>
        /// GetDB fills an empty usage model in place for iID, and only that node is converted back.
        /// </summary>
        public static XDGDgUsage XDGDgUsage_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                newM.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDgUsage_M2VM(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        // IDX<0 所有literal类型；=0，非空的所有literal类型；>0该ID开始的所有literal类型：
        public static ObservableCollection<XDGDgUsage> XDGDgUsage_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                // GetDBx builds a chain from IDX, with the meanings given above, and
                // DGDgUsage_M2VMList flattens it, so an empty or non-positive head gives an empty
                // collection.
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                newM.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDgUsage_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same read-then-flatten flow, with iPar handed to GetDBbyPar.
        /// </summary>
        public static ObservableCollection<XDGDgUsage> XDGDgUsage_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                newM.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgUsage_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        //XOwner  iSource  ==-1; iPar==-1 ; iCurrent==0,1也可以
        public static ObservableCollection<XDGDgUsage> XDGDgUsage_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                // Same query building as XDGDgRelateDrug_ListDB, against the DgUsage table.
                // Negative filters are skipped, and the XCurrent condition always closes the
                // clause.
                string myQuery1 = "SELECT * from " + "DgUsage" + " WHERE ";
                //OWner;
                if (XOwner != null && XOwner != "") myQuery1 += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                //source;
                if (iSource >= 0) myQuery1 += " XSource_IDX = " + iSource.ToString() + " AND ";
                //Par;
                if (iParent >= 0) myQuery1 += " XParent_IDX = " + iParent.ToString() + " AND ";
                //Status;
                if (iStatus >= 0) myQuery1 += " XStatus = " + iStatus.ToString() + " AND ";
                //current;
                myQuery1 += " XCurrent = " + iCurrent.ToString();
                // Example: XOwner null, iSource 4, iParent -1, iStatus 2 and iCurrent 0 give
                // "SELECT * from DgUsage WHERE  XSource_IDX = 4 AND  XStatus = 2 AND  XCurrent =
                // 0".
                newM.GetDBbySql(connectStr, myQuery1, cLevel, maxLevel);
                return DGDgUsage_M2VMList(newM);

            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Runs the caller's SQL unchanged through GetDBbySql and flattens the chain.
        /// </summary>
        public static ObservableCollection<XDGDgUsage> XDGDgUsage_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                newM.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgUsage_M2VMList(newM);

            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion

        #region DGDgUsage 数据操作（ web service使用，GetDBbyWCF()方法）：Head
        /// <summary>
        /// Head counterpart of XDGDgUsage_GetDB; only the single node filled by GetDBHead is
        /// converted.
        /// </summary>
        public static XDGDgUsage XDGDgUsage_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                newM.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDgUsage_M2VM(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Head read by parent, flattened like the other list reads.
        /// </summary>
        public static ObservableCollection<XDGDgUsage> XDGDgUsage_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                newM.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDgUsage_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the same twelve header column names as the SELECT in XDGDgUsage_ListDBHead, with
        /// no usage-specific strings.
        /// </summary>
        public static string XDGDgUsage_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }


        //XOwner  iSource  ==-1; iPar==-1 ; iCurrent==0,1也可以
        public static ObservableCollection<XDGDgUsage> XDGDgUsage_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                // Header-only SELECT with the same filter rules as XDGDgUsage_ListDB, so
                // DgUsage_From and DgUsage_Value are not selected.
                string myQuery1 = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from " + "DgUsage" + " WHERE ";
                //OWner;
                if (XOwner != null && XOwner != "") myQuery1 += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                //source;
                if (iSource >= 0) myQuery1 += " XSource_IDX = " + iSource.ToString() + " AND ";
                //Par;
                if (iParent >= 0) myQuery1 += " XParent_IDX = " + iParent.ToString() + " AND ";
                //Status;
                if (iStatus >= 0) myQuery1 += " XStatus = " + iStatus.ToString() + " AND ";
                //current;
                myQuery1 += " XCurrent = " + iCurrent.ToString();
                // The query goes through GetDBHeadbySql, matching the header-only column list.
                newM.GetDBHeadbySql(connectStr, myQuery1, cLevel, maxLevel);
                return DGDgUsage_M2VMList(newM);

            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        // live Head
        public static ObservableCollection<XDGDgUsage> XDGDgUsage_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                // sFilter is passed unchanged to GetDBHeadbyFilter, and the chain is flattened.
                newM.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDgUsage_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        ///live head advanced
        public static ObservableCollection<XDGDgUsage> XDGDgUsage_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                // sFilter, IsDistinct and nMax pass through unchanged to GetDBHeadbyFilterX.
                newM.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDgUsage_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        ///live and overflow head advanced
        public static ObservableCollection<XDGDgUsage> XDGDgUsage_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                // The query goes to GetDBHeadbySqlX as given, then the chain is flattened.
                newM.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDgUsage_M2VMList(newM);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        public static ObservableCollection<XDGDgUsage> XDGDgUsage_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDgUsage newM = new DGDgUsage();
                // Same as XDGDgUsage_GetDBbySql but reads through GetDBHeadbySql.
                newM.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDgUsage_M2VMList(newM);

            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion

        #region DGDgUsage 数据转换：
        //数据转换：
        public static DGDgUsage DGDgUsage_VM2M(XDGDgUsage s)
        {
            // Usage counterpart of DGDgRelateDrug_VM2M. A view model with no XCreateTime gets
            // defaults written into s itself before any timestamps or flags are copied.
            DGDgUsage d = new DGDgUsage();
			d.IDX = s.IDX;
			d.XSource_IDX = s.XSource_IDX;
			d.XParent_IDX = s.XParent_IDX;
			d.XParent_TBL = s.XParent_TBL;
			d.XParent_OBJ = s.XParent_OBJ;
            // Only a null XCreateTime triggers the defaults; otherwise the six time and flag
            // fields are copied exactly as s holds them.
            if (s.XCreateTime==null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;//read prvg
                s.XWritePrvg = 6; //write prvg
                s.XCurrent = 1;
                s.XStatus = 2; //draft
            }
			// Runs after the defaulting block, so the model receives the filled values.
			d.XCreateTime = s.XCreateTime;
			d.XTime = s.XTime;
			d.XOwner = s.XOwner;
			d.XReadPrvg = s.XReadPrvg;
			d.XWritePrvg = s.XWritePrvg;
			d.XCurrent = s.XCurrent;
			d.XStatus = s.XStatus;
			// Null usage strings become empty, so AddDB and EditDB never get null for DgUsage_From
			// or DgUsage_Value.
			if (s.DgUsage_From != null) d.DgUsage_From = s.DgUsage_From; else d.DgUsage_From = "";
			if (s.DgUsage_Value != null) d.DgUsage_Value = s.DgUsage_Value; else d.DgUsage_Value = "";
            return d;
        }
        #endregion
    }

}
