/*
 * Service-facing wrappers for three record kinds: aliases, chapter summaries and questions. Each
 * wrapper copies between a model type (DGDaAlias, DGDrugChapterSummary, DGDrugQuestion) and its
 * view-model counterpart (prefixed X), then calls the model's database method with the connection
 * string. Models travel as singly linked chains through their next field, and view models travel
 * as ObservableCollection lists; the *_M2VMList and *_VM2MList helpers walk or build those chains.
 * Every wrapper catches any exception, reports its message through the out ServiceError and the
 * console, and returns null (or 0 for deletes) instead of throwing.
 */
using Com.Torvilio.Drug;
using System;
using System.Data.SqlClient;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Drug_WCF
{
    public partial class Drug_WCF
    {
        // XDGDaAlias
        public static ObservableCollection<XDGDaAlias> 
            XDGDaAlias_GetDBHeadbyFilter(
            string connectStr,
            string sFilter,
            int cLevel, int maxLevel, out string ServiceError)
        {
            // Loads alias head rows matching sFilter into a fresh model chain, then flattens that
            // chain into a view-model collection; the filter, cLevel and maxLevel are passed
            // through unchanged.
            try
            {
                // An out parameter must be assigned on every path, so it is cleared first; a null
                // ServiceError together with a non-null result means success.
                ServiceError = null;
                DGDaAlias s = new DGDaAlias();
                s.GetDBHeadbyFilter(
                connectStr, sFilter, cLevel, maxLevel);
                // The converter returns an empty collection, not null, when the load leaves the
                // head node with IDX of 0 or less, so callers should test Count as well as null.
                return DGDaAlias_M2VMList(s);
            }
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
        }
        /// <summary>
        /// Same as the plain filter lookup, but also forwards IsDistinct and nMax to the model's
        /// extended filter query.
        /// </summary>
        public static ObservableCollection<XDGDaAlias> XDGDaAlias_GetDBHeadbyFilterX(
                    string connectStr, string sFilter,
                    bool IsDistinct, int nMax,
                    int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDaAlias s = new DGDaAlias();
                s.GetDBHeadbyFilterX(
                connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDaAlias_M2VMList(s);
            }
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
        }

        /// <summary>
        /// Runs a caller-supplied query through the model's extended head-by-SQL loader; the query
        /// text reaches the model exactly as given.
        /// </summary>
        public static ObservableCollection<XDGDaAlias> XDGDaAlias_GetDBHeadbySqlX(string connectStr, string sQuery,
          int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDaAlias s = new DGDaAlias();
                s.GetDBHeadbySqlX(
                connectStr, sQuery, cLevel, maxLevel);
                return DGDaAlias_M2VMList(s);
            }
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
        }
        /// <summary>
        /// Runs a caller-supplied query through the model's head-by-SQL loader and converts the
        /// resulting chain.
        /// </summary>
        public static ObservableCollection<XDGDaAlias>
            XDGDaAlias_GetDBHeadbySql(string connectStr, string myQuery,
            int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDaAlias s = new DGDaAlias();
                s.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDaAlias_M2VMList(s);
            }
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
        }


        /// <summary>
        /// Builds a new alias model from a view model by copying every field; the two text fields
        /// get an empty string in place of null. A null s throws NullReferenceException, which the
        /// calling wrapper's catch turns into ServiceError.
        /// </summary>
        public static DGDaAlias DGDaAlias_VM2M(XDGDaAlias s)
        {
            DGDaAlias aList = new DGDaAlias();

            aList.IDX = s.IDX;
            aList.XSource_IDX = s.XSource_IDX;
            aList.XParent_IDX = s.XParent_IDX;
            aList.XParent_TBL = s.XParent_TBL;
            aList.XParent_OBJ = s.XParent_OBJ;
            // XCreateTime
            if (!s.XCreateTime.HasValue)
            {
                // A view model without XCreateTime is treated as new: both timestamps get the
                // current local time and the privilege, current and status fields get fixed
                // starting values. These are written back into the caller's object s, not only
                // into the model, so the caller sees them afterwards.
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            // Copied only after the defaulting block above, so a new record carries the filled-in
            // values into the model.
            aList.XCreateTime = s.XCreateTime;
            aList.XTime = s.XTime;
            aList.XOwner = s.XOwner;
            aList.XReadPrvg = s.XReadPrvg;
            aList.XWritePrvg = s.XWritePrvg;
            aList.XCurrent = s.XCurrent;
            aList.XStatus = s.XStatus;
            // DaAlias_From
            if (s.DaAlias_From != null)
                aList.DaAlias_From = s.DaAlias_From;
            else
                aList.DaAlias_From = ""; // or default
            // DaAlias_Value
            if (s.DaAlias_Value != null)
                aList.DaAlias_Value = s.DaAlias_Value;
            else
                aList.DaAlias_Value = ""; // or default

            return aList;
        } // DaAlias_VM2M

        /// <summary>
        /// Converts one alias model to a view model without checking IDX and without following
        /// next. Unlike the reverse direction it fills in no default times or status values, and
        /// null text becomes an empty string.
        /// </summary>
        public static XDGDaAlias DGDaAlias_M2VM(DGDaAlias s)
        {
            XDGDaAlias aList = new XDGDaAlias();

            aList.IDX = s.IDX;
            aList.XSource_IDX = s.XSource_IDX;
            aList.XParent_IDX = s.XParent_IDX;
            aList.XParent_TBL = s.XParent_TBL;
            aList.XParent_OBJ = s.XParent_OBJ;
            aList.XCreateTime = s.XCreateTime;
            aList.XTime = s.XTime;
            aList.XOwner = s.XOwner;
            aList.XReadPrvg = s.XReadPrvg;
            aList.XWritePrvg = s.XWritePrvg;
            aList.XCurrent = s.XCurrent;
            aList.XStatus = s.XStatus;
            // DaAlias_From
            if (s.DaAlias_From != null)
                aList.DaAlias_From = s.DaAlias_From;
            else
                aList.DaAlias_From = ""; // or default
            // DaAlias_Value
            if (s.DaAlias_Value != null)
                aList.DaAlias_Value = s.DaAlias_Value;
            else
                aList.DaAlias_Value = ""; // or default

            return aList;
        } // DaAlias_M2VM

        /// <summary>
        /// Flattens a model chain into a collection in chain order, one view model per node, by
        /// following next. It does the same field copy as DGDaAlias_M2VM.
        /// </summary>
        public static ObservableCollection<XDGDaAlias> DGDaAlias_M2VMList(DGDaAlias s)
        {
            // Only a null head yields null; a head that loaded nothing still yields an empty
            // collection through the loop condition below.
            if (s == null) return null;

            ObservableCollection<XDGDaAlias> aList = new ObservableCollection<XDGDaAlias>();

            DGDaAlias currMD = s;
            // The walk stops at the first node whose IDX is not positive as well as at the end of
            // the chain. For example, a chain with IDX 7, 9, 0, 12 produces two entries (7 and 9),
            // and node 12 is never reached.
            while ((currMD != null) && (currMD.IDX > 0))
            {
                XDGDaAlias aVM = new XDGDaAlias();

                aVM.IDX = currMD.IDX;
                aVM.XSource_IDX = currMD.XSource_IDX;
                aVM.XParent_IDX = currMD.XParent_IDX;
                aVM.XParent_TBL = currMD.XParent_TBL;
                aVM.XParent_OBJ = currMD.XParent_OBJ;
                aVM.XCreateTime = currMD.XCreateTime;
                aVM.XTime = currMD.XTime;
                aVM.XOwner = currMD.XOwner;
                aVM.XReadPrvg = currMD.XReadPrvg;
                aVM.XWritePrvg = currMD.XWritePrvg;
                aVM.XCurrent = currMD.XCurrent;
                aVM.XStatus = currMD.XStatus;
                // DaAlias_From
                if (currMD.DaAlias_From != null)
                    aVM.DaAlias_From = currMD.DaAlias_From;
                else
                    aVM.DaAlias_From = ""; // or default
                // DaAlias_Value
                if (currMD.DaAlias_Value != null)
                    aVM.DaAlias_Value = currMD.DaAlias_Value;
                else
                    aVM.DaAlias_Value = ""; // or default

                aList.Add(aVM);
                // Advancing through next is the only way to reach later rows; the loop ends when a
                // node's next is null or the next node's IDX is not positive.
                currMD = currMD.next;
            }

            return aList;
        } // DaAlias_M2VMList

        /// <summary>
        /// Builds a model chain from a collection: each element goes through DGDaAlias_VM2M, so new
        /// elements receive default times and status in place. Each node is linked to the next
        /// through next, and the first node is returned as the head.
        /// </summary>
        public static DGDaAlias DaAlias_VM2MList(ObservableCollection<XDGDaAlias> aList)
        {
            // Null and empty collections both give a null head rather than an empty model.
            if ((aList == null) || !(aList.Count > 0))
                return null;

            DGDaAlias sRootList = null;
            DGDaAlias pPrevList = null;

            foreach (XDGDaAlias d in aList)
            {
                DGDaAlias sCurrList;
                sCurrList = DGDaAlias_VM2M(d);

                // The first converted element becomes the head; every later one is hung on the
                // previous node's next, which keeps the collection's order. For three elements A,
                // B, C the result is A.next = B and B.next = C.
                if (pPrevList == null)
                    sRootList = sCurrList;
                else
                    pPrevList.next = sCurrList;

                // Remembering the last node lets each append take constant time, with no walk from
                // the head.
                pPrevList = sCurrList;
            }

            return sRootList;
        } // DaAlias_VM2MList

        //XDGDrugChapterSummary
		
		public static XDGDrugChapterSummary XDGDrugChapterSummary_AddDB(string connectStr, 
			XDGDrugChapterSummary s, bool fChild, bool fCheckName, out string ServiceError)
		{
			// Inserts a chapter summary. The view model is converted first, which may fill in
			// default times and status on s, and the model's AddDB does the write with the fChild
			// and fCheckName flags passed through.
			try
			{
			   ServiceError = null;
			   DGDrugChapterSummary d = DGDrugChapterSummary_VM2M(s);
			   d.AddDB(connectStr, fChild, fCheckName);
			   // Converting d back, instead of returning s, hands the caller whatever state AddDB
			   // left on the model.
			   return DGDrugChapterSummary_M2VM(d);
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_AddDB
		/// <summary>
		/// Same flow as the insert, but calls the model's EditDB. A view model with no XCreateTime
		/// still gets the new-record defaults during conversion before the edit runs.
		/// </summary>
		public static XDGDrugChapterSummary XDGDrugChapterSummary_EditDB(string connectStr, 
			XDGDrugChapterSummary s, bool fChild, bool fCheckName, out string ServiceError)
		{
			try
			{
			   ServiceError = null;
			   DGDrugChapterSummary d = DGDrugChapterSummary_VM2M(s);
			   d.EditDB(connectStr, fChild, fCheckName);
			   return DGDrugChapterSummary_M2VM(d);
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_EditDB
		/// <summary>
		/// Deletes through the model's DeleteDB and returns its integer result. On any exception it
		/// returns 0, so 0 together with a non-null ServiceError marks a failure.
		/// </summary>
		public static int XDGDrugChapterSummary_DeleteDB(string connectStr, 
			XDGDrugChapterSummary s, bool fChild, out string ServiceError)
		{
			try
			{ 
			   ServiceError = null;
			   DGDrugChapterSummary d = DGDrugChapterSummary_VM2M(s); 
			   // Only the converted model is passed on; the return value is whatever DeleteDB
			   // reports.
			   return d.DeleteDB(connectStr, fChild);
			}
			catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return 0; }
		} // XDGDrugChapterSummary_DeleteDB

		/// <summary>
		/// Loads one record by iID into a fresh model and converts it with the single-item
		/// converter. That converter has no IDX check, so whatever state GetDB leaves in s is
		/// returned as an object rather than null.
		/// </summary>
		public static XDGDrugChapterSummary XDGDrugChapterSummary_GetDB(string connectStr, 
			int iID, int cLevel, int maxLevel,  out string ServiceError)
		{
			try{
			   ServiceError = null;
			   DGDrugChapterSummary s = new DGDrugChapterSummary();
			   s.GetDB(connectStr, iID, cLevel, maxLevel);
			   return DGDrugChapterSummary_M2VM(s); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_GetDB

		/// <summary>
		/// Loads by IDX through the model's GetDBx and returns the chain as a collection that ends
		/// at the first node with a non-positive IDX.
		/// </summary>
		public static ObservableCollection<XDGDrugChapterSummary> XDGDrugChapterSummary_GetDBx(string connectStr, 
			int IDX, int cLevel, int maxLevel,  out string ServiceError)
		{
			try
			{
			   ServiceError = null;
			   DGDrugChapterSummary aList = new DGDrugChapterSummary();
			   aList.GetDBx(connectStr, IDX, cLevel, maxLevel);
			   return DGDrugChapterSummary_M2VMList(aList); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_GetDBx

		/// <summary>
		/// Loads the records under parent iPar into a chain and converts it to a collection.
		/// </summary>
		public static ObservableCollection<XDGDrugChapterSummary> XDGDrugChapterSummary_GetDBbyPar(string connectStr, 
			int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
			   ServiceError = null;
			   DGDrugChapterSummary aList= new DGDrugChapterSummary();
			   aList.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
			   return DGDrugChapterSummary_M2VMList(aList); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_GetDBbyPar

		/// <summary>
		/// Builds a full-row query on DrugChapterSummary from optional filters, then loads and
		/// converts it. A negative iSource, iParent or iStatus, or an empty or null XOwner, leaves
		/// that filter out; XCurrent is always applied.
		/// </summary>
		public static ObservableCollection<XDGDrugChapterSummary> XDGDrugChapterSummary_ListDB(
			string connectStr, string XOwner, int iSource, int iParent,int iCurrent, int iStatus,
			int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
			   ServiceError = null;
			   DGDrugChapterSummary aList= new DGDrugChapterSummary();
			   // The WHERE is always followed by at least the XCurrent clause, so the query never
			   // ends with a bare WHERE.
			   string sQuery = "SELECT * from DrugChapterSummary WHERE ";
			   // XOwner is matched with LIKE, so SQL wildcards such as % in it take effect. Single
			   // quotes are doubled so the value stays inside its literal: o'k becomes 'o''k'.
			   if ((XOwner != null) && (XOwner != ""))
				 sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND "; 
			   // Each optional clause ends in AND and relies on the XCurrent clause appended last
			   // to complete the condition.
			   if (iSource >= 0)
				 sQuery = sQuery + " XSource_IDX = " + iSource.ToString() + " AND ";    
			   if (iParent >= 0)
				 sQuery = sQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
			   if (iStatus >= 0)
				 sQuery = sQuery + " XStatus = " + iStatus.ToString() + " AND ";
			   // Example: XOwner empty, iSource -1, iParent 5, iStatus 2, iCurrent 1 gives "SELECT
			   // * from DrugChapterSummary WHERE  XParent_IDX = 5 AND  XStatus = 2 AND  XCurrent =
			   // 1".
			   sQuery = sQuery + " XCurrent = " + iCurrent.ToString( );
			   // The built query goes to the full-row SQL loader; the head-only list uses the head
			   // loader instead.
			   aList.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
			   return DGDrugChapterSummary_M2VMList(aList); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_ListDB

        /// <summary>
        /// Runs a caller-supplied full-row query unchanged and converts the resulting chain.
        /// </summary>
        public static ObservableCollection<XDGDrugChapterSummary>
            XDGDrugChapterSummary_GetDBbySql(string connectStr, string myQuery,
            int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugChapterSummary s = new DGDrugChapterSummary();
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugChapterSummary_M2VMList(s);
            }
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
        } // XDGDrugChapterSummary_GetDBbySql

        /// <summary>
        /// Loads one record's head fields by iID and converts it with the single-item converter, so
        /// no IDX check is made on the result.
        /// </summary>
        public static XDGDrugChapterSummary XDGDrugChapterSummary_GetDBHead(string connectStr,
			int iID, int cLevel, int maxLevel,  out string ServiceError)
		{
		    try
			{
			   ServiceError = null;
			   DGDrugChapterSummary s = new DGDrugChapterSummary();
			   s.GetDBHead(connectStr, iID, cLevel, maxLevel);
			   return DGDrugChapterSummary_M2VM(s); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_GetDBHead

		/// <summary>
		/// Loads the head fields of the records under parent iPar and converts the chain.
		/// </summary>
		public static ObservableCollection<XDGDrugChapterSummary> XDGDrugChapterSummary_GetDBHeadbyPar(string connectStr, 
			int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDrugChapterSummary aList = new DGDrugChapterSummary();
				aList.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
				return DGDrugChapterSummary_M2VMList(aList); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_GetDBHeadbyPar

		/// <summary>
		/// Returns the fixed comma-separated list of head columns. It matches the column list in
		/// XDGDrugChapterSummary_ListDBHead's SELECT, so the two should be changed together.
		/// </summary>
		public static string XDGDrugChapterSummary_GetDBHeadFields(out string ServiceError)
		{
			try
			{
				ServiceError = null;
			    return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		}	
		
		/// <summary>
		/// Same filter building as XDGDrugChapterSummary_ListDB, but selects only the head columns
		/// and loads through the head-by-SQL loader. The text fields therefore arrive null and
		/// become empty strings in conversion.
		/// </summary>
		public static ObservableCollection<XDGDrugChapterSummary> XDGDrugChapterSummary_ListDBHead(string connectStr, string XOwner, 
			int iSource, int iParent,
			int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDrugChapterSummary aList = new DGDrugChapterSummary();
				// The selected columns must match what the head loader reads; this list equals the
				// one returned by XDGDrugChapterSummary_GetDBHeadFields.
				string sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus"
					+ " from DrugChapterSummary WHERE ";
				if ((XOwner != null) && (XOwner != ""))
					sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND "; 
				if (iSource >= 0)
					sQuery = sQuery + " XSource_IDX = " + iSource.ToString() + " AND ";    
				if (iParent >= 0)
					sQuery = sQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
				if (iStatus >= 0)
					sQuery = sQuery + " XStatus = " + iStatus.ToString() + " AND ";
				sQuery = sQuery + " XCurrent = " + iCurrent.ToString( );
				// Optional clauses are added in the same order as the full list: owner, source,
				// parent, status, then the mandatory XCurrent.
				aList.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
				return DGDrugChapterSummary_M2VMList(aList); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_ListDBHead

		/// <summary>
		/// Loads head rows matching sFilter and converts the chain; the filter text is passed
		/// through unchanged.
		/// </summary>
		public static ObservableCollection<XDGDrugChapterSummary> XDGDrugChapterSummary_GetDBHeadbyFilter(
		    string connectStr, 
			string sFilter, 
			int cLevel, int maxLevel, out string ServiceError)
		{
		    try
			{  
			   ServiceError = null;
			   DGDrugChapterSummary aList = new DGDrugChapterSummary();
			   aList.GetDBHeadbyFilter(
				connectStr, sFilter, cLevel, maxLevel	);
			   return DGDrugChapterSummary_M2VMList(aList);   
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_GetDBHeadbyFilter

		/// <summary>
		/// Extended filter lookup that also forwards IsDistinct and nMax to the model.
		/// </summary>
		public static ObservableCollection<XDGDrugChapterSummary> XDGDrugChapterSummary_GetDBHeadbyFilterX(
		    string connectStr, string sFilter, 
			    bool IsDistinct, int nMax,
			    int cLevel, int maxLevel, out string ServiceError)
		{
		    try
			{  
			   ServiceError = null;
			   DGDrugChapterSummary aList = new DGDrugChapterSummary();
			   aList.GetDBHeadbyFilterX(
				connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
			   return DGDrugChapterSummary_M2VMList(aList);   
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_GetDBHeadbyFilterX

        /// <summary>
        /// Runs a caller-supplied query through the extended head loader.
        /// </summary>
        public static ObservableCollection<XDGDrugChapterSummary> XDGDrugChapterSummary_GetDBHeadbySqlX(string connectStr, string sQuery,
            int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugChapterSummary s = new DGDrugChapterSummary();
                s.GetDBHeadbySqlX(
                connectStr, sQuery, cLevel, maxLevel);
                return DGDrugChapterSummary_M2VMList(s);
            }
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
        } // XDGDrugChapterSummary_GetDBHeadbySqlX

		/// <summary>
		/// Runs a caller-supplied query through the plain head loader and converts the chain.
		/// </summary>
		public static ObservableCollection<XDGDrugChapterSummary> XDGDrugChapterSummary_GetDBHeadbySql(string connectStr, string myQuery, 
			int cLevel, int maxLevel, out string ServiceError)
		{
		    try
			{  
			   ServiceError = null;
			   DGDrugChapterSummary aList = new DGDrugChapterSummary();		   
			   aList.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
			   return DGDrugChapterSummary_M2VMList(aList);   
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugChapterSummary_GetDBHeadbySql
		
		/// <summary>
		/// Copies a chapter-summary view model into a new model; the text fields
		/// DrugChapterSummary_From and SuSummary become empty strings when null. It follows the
		/// same rules as the alias converter, including writing defaults back into s.
		/// </summary>
		public static DGDrugChapterSummary DGDrugChapterSummary_VM2M(XDGDrugChapterSummary s)
		{
			DGDrugChapterSummary aList = new DGDrugChapterSummary();
			
				aList.IDX = s.IDX;
				aList.XSource_IDX = s.XSource_IDX;
				aList.XParent_IDX = s.XParent_IDX;
				aList.XParent_TBL = s.XParent_TBL;
				aList.XParent_OBJ = s.XParent_OBJ;
				// XCreateTime
				if (!s.XCreateTime.HasValue)
				{
				   	// A missing XCreateTime marks the record as new: both times are set from
				   	// separate DateTime.Now calls, so they can differ by a tick, and fixed
				   	// starting privilege, current and status values are assigned to the caller's
				   	// object.
				   	s.XCreateTime = DateTime.Now;
				  	s.XTime = DateTime.Now;
				  	s.XReadPrvg = 2 ;  s.XWritePrvg = 6;
				 	 s.XCurrent = 1;  s.XStatus = 2;
				}
				aList.XCreateTime = s.XCreateTime;
				aList.XTime = s.XTime;
				aList.XOwner = s.XOwner;
				aList.XReadPrvg = s.XReadPrvg;
				aList.XWritePrvg = s.XWritePrvg;
				aList.XCurrent = s.XCurrent;
				aList.XStatus = s.XStatus;
				// DrugChapterSummary_From
				if (s.DrugChapterSummary_From != null)
				{
				   	aList.DrugChapterSummary_From = s.DrugChapterSummary_From;
				}
				else
				{
				   	aList.DrugChapterSummary_From = "";	// or default
				}
			// SuSummary
				if (s.SuSummary != null)
				{
				   	aList.SuSummary = s.SuSummary;
				}
				else
				{
				   	aList.SuSummary = "";	// or default
				}
		
			return aList;
		} // DrugChapterSummary_VM2M
		
		/// <summary>
		/// Single-item model-to-view copy with no IDX check, no chain walk and no defaulting; null
		/// text becomes an empty string.
		/// </summary>
		public static XDGDrugChapterSummary DGDrugChapterSummary_M2VM(DGDrugChapterSummary s)
		{
			XDGDrugChapterSummary aList = new XDGDrugChapterSummary();
			
				aList.IDX = s.IDX;
				aList.XSource_IDX = s.XSource_IDX;
				aList.XParent_IDX = s.XParent_IDX;
				aList.XParent_TBL = s.XParent_TBL;
				aList.XParent_OBJ = s.XParent_OBJ;
				aList.XCreateTime = s.XCreateTime;
				aList.XTime = s.XTime;
				aList.XOwner = s.XOwner;
				aList.XReadPrvg = s.XReadPrvg;
				aList.XWritePrvg = s.XWritePrvg;
				aList.XCurrent = s.XCurrent;
				aList.XStatus = s.XStatus;
				// DrugChapterSummary_From
				if (s.DrugChapterSummary_From != null)
				{
				   	aList.DrugChapterSummary_From = s.DrugChapterSummary_From;
				}
				else
				{
				   	aList.DrugChapterSummary_From = "";	// or default
				}
			// SuSummary
				if (s.SuSummary != null)
				{
				   	aList.SuSummary = s.SuSummary;
				}
				else
				{
				   	aList.SuSummary = "";	// or default
				}
		
			return aList;
		} // DrugChapterSummary_M2VM
		
		/// <summary>
		/// Walks the model chain through next and adds one view model per node, in order, until the
		/// chain ends or a node has a non-positive IDX.
		/// </summary>
		public static ObservableCollection<XDGDrugChapterSummary> DGDrugChapterSummary_M2VMList(DGDrugChapterSummary s)
		{
			if (s == null) return null;
			
			ObservableCollection<XDGDrugChapterSummary> aList = new ObservableCollection<XDGDrugChapterSummary>();
			
			DGDrugChapterSummary currMD = s;
			// A fresh model that loaded no rows keeps a non-positive IDX at its head, so the
			// result is an empty collection rather than null.
			while ((currMD != null) && (currMD.IDX > 0))
			{
				XDGDrugChapterSummary aVM = new XDGDrugChapterSummary();
				
				aVM.IDX = currMD.IDX;
				aVM.XSource_IDX = currMD.XSource_IDX;
				aVM.XParent_IDX = currMD.XParent_IDX;
				aVM.XParent_TBL = currMD.XParent_TBL;
				aVM.XParent_OBJ = currMD.XParent_OBJ;
				aVM.XCreateTime = currMD.XCreateTime;
				aVM.XTime = currMD.XTime;
				aVM.XOwner = currMD.XOwner;
				aVM.XReadPrvg = currMD.XReadPrvg;
				aVM.XWritePrvg = currMD.XWritePrvg;
				aVM.XCurrent = currMD.XCurrent;
				aVM.XStatus = currMD.XStatus;
				// DrugChapterSummary_From
				if (currMD.DrugChapterSummary_From != null)
				{
				   	aVM.DrugChapterSummary_From = currMD.DrugChapterSummary_From;
				}
				else
				{
				   	aVM.DrugChapterSummary_From = "";	// or default
				}
			// SuSummary
				if (currMD.SuSummary != null)
				{
				   	aVM.SuSummary = currMD.SuSummary;
				}
				else
				{
				   	aVM.SuSummary = "";	// or default
				}
		
			  aList.Add(aVM);
			  currMD = currMD.next;
		  }
			
			return aList;
		} // DrugChapterSummary_M2VMList
		
		/// <summary>
		/// Rebuilds a linked model chain from a collection in order, converting each element with
		/// DGDrugChapterSummary_VM2M; null or empty input returns null.
		/// </summary>
		public static DGDrugChapterSummary DGDrugChapterSummary_VM2MList(ObservableCollection<XDGDrugChapterSummary> aList)
		{ 
			if ((aList == null) || !(aList.Count > 0))
				return null;
				
			DGDrugChapterSummary sRootList = null;
			DGDrugChapterSummary pPrevList = null;

			// A null element in the collection throws inside the converter; callers that wrap this
			// in try turn that into ServiceError.
			foreach (XDGDrugChapterSummary d in aList )
			{
				DGDrugChapterSummary sCurrList;
				sCurrList = DGDrugChapterSummary_VM2M(d);
				
				if (pPrevList == null)
					sRootList = sCurrList;
				else
					pPrevList.next = sCurrList;			
				
				pPrevList = sCurrList;
			}

			return sRootList;
		} // DrugChapterSummary_VM2MList

        //XDGDrugQuestion
		
    public static XDGDrugQuestion XDGDrugQuestion_AddDB(string connectStr, 
			XDGDrugQuestion s, bool fChild, bool fCheckName, out string ServiceError)
		{
			// Inserts a question: converts the view model (possibly filling new-record defaults on
			// s), calls AddDB with the flags passed through, and returns the model converted back.
			try
			{
			   ServiceError = null;
			   DGDrugQuestion d = DGDrugQuestion_VM2M(s);
			   d.AddDB(connectStr, fChild, fCheckName);
			   return DGDrugQuestion_M2VM(d);
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugQuestion_AddDB
		/// <summary>
		/// Edits a question through the model's EditDB and returns the model's state after the
		/// call, converted back.
		/// </summary>
		public static XDGDrugQuestion XDGDrugQuestion_EditDB(string connectStr, 
			XDGDrugQuestion s, bool fChild, bool fCheckName, out string ServiceError)
		{
			try
			{
			   ServiceError = null;
			   DGDrugQuestion d = DGDrugQuestion_VM2M(s);
			   d.EditDB(connectStr, fChild, fCheckName);
			   return DGDrugQuestion_M2VM(d);
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugQuestion_EditDB
		/// <summary>
		/// Deletes a question and returns DeleteDB's count, or 0 with ServiceError set when
		/// anything throws.
		/// </summary>
		public static int XDGDrugQuestion_DeleteDB(string connectStr, 
			XDGDrugQuestion s, bool fChild, out string ServiceError)
		{
			try
			{ 
			   ServiceError = null;
			   DGDrugQuestion d = DGDrugQuestion_VM2M(s); 
			   return d.DeleteDB(connectStr, fChild);
			}
			catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return 0; }
		} // XDGDrugQuestion_DeleteDB

		/// <summary>
		/// Loads one question by iID; the single-item converter returns an object even if GetDB
		/// found no row.
		/// </summary>
		public static XDGDrugQuestion XDGDrugQuestion_GetDB(string connectStr, 
			int iID, int cLevel, int maxLevel,  out string ServiceError)
		{
			try{
			   ServiceError = null;
			   DGDrugQuestion s = new DGDrugQuestion();
			   s.GetDB(connectStr, iID, cLevel, maxLevel);
			   return DGDrugQuestion_M2VM(s); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugQuestion_GetDB

		/// <summary>
		/// Loads questions by IDX through GetDBx and converts the chain up to the first
		/// non-positive IDX.
		/// </summary>
		public static ObservableCollection<XDGDrugQuestion> XDGDrugQuestion_GetDBx(string connectStr, 
			int IDX, int cLevel, int maxLevel,  out string ServiceError)
		{
			try
			{
			   ServiceError = null;
			   DGDrugQuestion aList = new DGDrugQuestion();
			   aList.GetDBx(connectStr, IDX, cLevel, maxLevel);
			   return DGDrugQuestion_M2VMList(aList); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugQuestion_GetDBx

		/// <summary>
		/// Loads the questions under parent iPar and converts the chain.
		/// </summary>
		public static ObservableCollection<XDGDrugQuestion> XDGDrugQuestion_GetDBbyPar(string connectStr, 
			int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
			   ServiceError = null;
			   DGDrugQuestion aList= new DGDrugQuestion();
			   aList.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
			   return DGDrugQuestion_M2VMList(aList); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugQuestion_GetDBbyPar

		/// <summary>
		/// Builds a filtered full-row query on DrugQuestion in the same way as the chapter-summary
		/// list. Negative numeric filters and an empty owner are skipped, and XCurrent always ends
		/// the WHERE.
		/// </summary>
		public static ObservableCollection<XDGDrugQuestion> XDGDrugQuestion_ListDB(
			string connectStr, string XOwner, int iSource, int iParent,int iCurrent, int iStatus,
			int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
			   ServiceError = null;
			   DGDrugQuestion aList= new DGDrugQuestion();
			   // Every optional clause below ends in AND, which depends on this WHERE always being
			   // closed by the XCurrent clause.
			   string sQuery = "SELECT * from DrugQuestion WHERE ";
			   if ((XOwner != null) && (XOwner != ""))
				 sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND "; 
			   if (iSource >= 0)
				 sQuery = sQuery + " XSource_IDX = " + iSource.ToString() + " AND ";    
			   if (iParent >= 0)
				 sQuery = sQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
			   if (iStatus >= 0)
				 sQuery = sQuery + " XStatus = " + iStatus.ToString() + " AND ";
			   // Example: XOwner "o'k" with the other filters -1 and iCurrent 0 gives "... WHERE
			   // XOwner like 'o''k' AND  XCurrent = 0".
			   sQuery = sQuery + " XCurrent = " + iCurrent.ToString( );
			   aList.GetDBbySql(connectStr, sQuery, cLevel, maxLevel);
			   return DGDrugQuestion_M2VMList(aList); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugQuestion_ListDB

        /// <summary>
        /// Runs a caller-supplied full-row query on questions unchanged and converts the chain.
        /// </summary>
        public static ObservableCollection<XDGDrugQuestion>
            XDGDrugQuestion_GetDBbySql(string connectStr, string myQuery,
            int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugQuestion s = new DGDrugQuestion();
                s.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugQuestion_M2VMList(s);
            }
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
        } // XDGDrugQuestion_GetDBbySql

        /// <summary>
        /// Loads one question's head fields by iID and converts it without an IDX check.
        /// </summary>
        public static XDGDrugQuestion XDGDrugQuestion_GetDBHead(string connectStr,
			int iID, int cLevel, int maxLevel,  out string ServiceError)
		{
		    try
			{
			   ServiceError = null;
			   DGDrugQuestion s = new DGDrugQuestion();
			   s.GetDBHead(connectStr, iID, cLevel, maxLevel);
			   return DGDrugQuestion_M2VM(s); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugQuestion_GetDBHead

		/// <summary>
		/// Loads the head fields of the questions under parent iPar.
		/// </summary>
		public static ObservableCollection<XDGDrugQuestion> XDGDrugQuestion_GetDBHeadbyPar(string connectStr, 
			int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDrugQuestion aList = new DGDrugQuestion();
				aList.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
				return DGDrugQuestion_M2VMList(aList); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugQuestion_GetDBHeadbyPar

		/// <summary>
		/// Fixed head-column list for questions; it matches the SELECT list in
		/// XDGDrugQuestion_ListDBHead, so keep the two in step.
		/// </summary>
		public static string XDGDrugQuestion_GetDBHeadFields(out string ServiceError)
		{
			try
			{
				ServiceError = null;
			    return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		}	

        /// <summary>
        /// Head-only variant of the question list: same optional filters, but only the head columns
        /// are selected, and the rows are loaded with the head-by-SQL loader.
        /// </summary>
        public static ObservableCollection<XDGDrugQuestion> XDGDrugQuestion_ListDBHead(string connectStr, string XOwner, 
			int iSource, int iParent,
			int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDrugQuestion aList = new DGDrugQuestion();
				// The column order here is the same as the string from
				// XDGDrugQuestion_GetDBHeadFields.
				string sQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus"
					+ " from DrugQuestion WHERE ";
				if ((XOwner != null) && (XOwner != ""))
					sQuery = sQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND "; 
				if (iSource >= 0)
					sQuery = sQuery + " XSource_IDX = " + iSource.ToString() + " AND ";    
				if (iParent >= 0)
					sQuery = sQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
				if (iStatus >= 0)
					sQuery = sQuery + " XStatus = " + iStatus.ToString() + " AND ";
				// XCurrent is applied unconditionally, so no value of iCurrent can drop it from
				// the query.
				sQuery = sQuery + " XCurrent = " + iCurrent.ToString( );
				// Loads the built head query into the fresh model, whose chain is then flattened
				// into the returned collection.
				aList.GetDBHeadbySql(connectStr, sQuery, cLevel, maxLevel);
				return DGDrugQuestion_M2VMList(aList); 
			}
            catch (Exception E) { ServiceError = E.Message; Console.WriteLine("ERROR: " + E.Message); return null; }
		} // XDGDrugQuestion_ListDBHead

    } // class Drug_WCF
} // namespace Com.Torvilio.Drug_WCF
