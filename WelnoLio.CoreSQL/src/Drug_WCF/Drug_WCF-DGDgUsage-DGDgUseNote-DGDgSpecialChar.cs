/*
 * Maps drug usage, use-note and special-character records between list-style models and view-model
 * objects, and wraps the model database calls for the service layer. Models form singly linked
 * chains through next, while callers get single view models or ObservableCollection lists. Each
 * database wrapper follows the same path: convert the request into a model (or create an empty
 * one), call the model's database method, then convert the result back. Each wrapper sets
 * ServiceError to null, catches any exception, stores its message in ServiceError, prints it to
 * the console and returns null, or 0 for deletes.
 */
using System;
using System.Collections.ObjectModel;
using Com.Torvilio.Drug;

namespace Com.Torvilio.Drug_WCF
{
    public partial class Drug_WCF
    {
		/// <summary>
		/// Copies one usage model into a new view model field by field. Unlike the list version, it
		/// does not follow next, so only the node passed in is converted.
		/// </summary>
		public static XDGDgUsage DGDgUsage_M2VM(DGDgUsage s)
        {
                XDGDgUsage v = new XDGDgUsage();
                v.IDX = s.IDX;
                v.XSource_IDX = s.XSource_IDX;
                v.XParent_IDX = s.XParent_IDX;
                v.XParent_TBL = s.XParent_TBL;
                v.XParent_OBJ = s.XParent_OBJ;
                v.XCreateTime = s.XCreateTime;
                v.XTime = s.XTime;
                v.XOwner = s.XOwner;
                v.XReadPrvg = s.XReadPrvg;
                v.XWritePrvg = s.XWritePrvg;
                v.XCurrent = s.XCurrent;
                v.XStatus = s.XStatus;
               	// Null text fields become empty strings, so the view model never holds null for
               	// From or Value even when the model does.
               	if (s.DgUsage_From != null) v.DgUsage_From = s.DgUsage_From; else v.DgUsage_From = ""; 
               	if (s.DgUsage_Value != null) v.DgUsage_Value = s.DgUsage_Value; else v.DgUsage_Value = ""; 
                return v;
        }

		/// <summary>
		/// Walks the model chain from s through next and adds one view model per node. A null head
		/// gives null, while a non-null head whose IDX is 0 or less gives an empty collection, so
		/// callers must handle both.
		/// </summary>
		public static ObservableCollection<XDGDgUsage> DGDgUsage_M2VMList(DGDgUsage s)
		{
			if (s == null) return null;
			ObservableCollection<XDGDgUsage> voList = new ObservableCollection<XDGDgUsage>();
			// The walk stops at the first node with IDX 0 or less, even if later nodes have valid
			// IDX values. For example, a chain with IDX 5, 7, 0, 9 yields two items (5 and 7).
			for(; s != null && s.IDX > 0; s = s.next)
            {
                XDGDgUsage v = new XDGDgUsage();
                v.IDX = s.IDX;
                v.XSource_IDX = s.XSource_IDX;
                v.XParent_IDX = s.XParent_IDX;
                v.XParent_TBL = s.XParent_TBL;
                v.XParent_OBJ = s.XParent_OBJ;
                v.XCreateTime = s.XCreateTime;
                v.XTime = s.XTime;
                v.XOwner = s.XOwner;
                v.XReadPrvg = s.XReadPrvg;
                v.XWritePrvg = s.XWritePrvg;
                v.XCurrent = s.XCurrent;
                v.XStatus = s.XStatus;
               	if (s.DgUsage_From != null) v.DgUsage_From = s.DgUsage_From; else v.DgUsage_From = ""; 
               	if (s.DgUsage_Value != null) v.DgUsage_Value = s.DgUsage_Value; else v.DgUsage_Value = ""; 
				voList.Add(v);
            }
            return voList;
        }
	
		/// <summary>
		/// Rebuilds a linked model chain from a view-model list, keeping list order. A null or
		/// empty list returns null, not an empty model.
		/// </summary>
		public static DGDgUsage DgUsage_VM2MList(ObservableCollection<XDGDgUsage> aList)
		{
			if (aList == null || !(aList.Count > 0)) return null;

			DGDgUsage headM = null;
			DGDgUsage lastM = null;
	        foreach(XDGDgUsage v in aList)
	        {
	            DGDgUsage mi = DGDgUsage_VM2M(v);
	            
	            // The first converted item becomes the head, and each later one is hung on the
	            // previous node's next. For three items A, B, C the result is A.next = B and
	            // B.next = C, and A is returned.
	            if (lastM == null) headM = mi; else lastM.next = mi;
	            lastM = mi;
	        }
	        return headM;
        }

		/// <summary>
		/// Converts the request, inserts it through the model's AddDB, and returns a view model
		/// built from the model after the call, so the result is a new object rather than reqData.
		/// fChild and fCheckName pass straight through to AddDB.
		/// </summary>
		public static XDGDgUseNote XDGDgUseNote_AddDB(string connectStr, XDGDgUseNote reqData, 
												bool fChild, bool fCheckName, out string ServiceError)
		{
			// Cleared before any work so a successful call always reports null, even if the caller
			// reuses the variable.
			ServiceError = null;
			try
			{
				DGDgUseNote sq = DGDgUseNote_VM2M(reqData);
				sq.AddDB(connectStr, fChild, fCheckName);
				return DGDgUseNote_M2VM(sq);
			}
			catch (Exception ex)
			{
				// Failures surface only through ServiceError and the null result; the exception is
				// not rethrown.
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Same path as the add wrapper, but calls EditDB on the converted model. The returned view
		/// model reflects the model after the edit.
		/// </summary>
		public static XDGDgUseNote XDGDgUseNote_EditDB(string connectStr, XDGDgUseNote reqData, 
												bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sq = DGDgUseNote_VM2M(reqData);
				sq.EditDB(connectStr, fChild, fCheckName);
				return DGDgUseNote_M2VM(sq);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Returns whatever count DeleteDB reports. Because a caught failure also returns 0,
		/// callers should read ServiceError to tell a failure apart from a zero result.
		/// </summary>
		public static int XDGDgUseNote_DeleteDB(string connectStr, XDGDgUseNote reqData, bool fChild, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sq = DGDgUseNote_VM2M(reqData);
				return sq.DeleteDB(connectStr, fChild);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return 0;
			}
		}

		/// <summary>
		/// Loads one use note by iID into a fresh model and converts only that node. cLevel and
		/// maxLevel pass through unchanged to GetDB.
		/// </summary>
		public static XDGDgUseNote XDGDgUseNote_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				// The model starts empty and is filled in place by GetDB; the mapping that follows
				// reads whatever GetDB left in it.
				DGDgUseNote sq = new DGDgUseNote();
				sq.GetDB(connectStr, iID, cLevel, maxLevel);
				return DGDgUseNote_M2VM(sq);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// GetDBx fills the model as the head of a chain, and the list mapper then walks that
		/// chain. The walk stops at the first node with IDX 0 or less.
		/// </summary>
		public static ObservableCollection<XDGDgUseNote> XDGDgUseNote_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sList = new DGDgUseNote();
				sList.GetDBx(connectStr, IDX, cLevel, maxLevel);
				return DGDgUseNote_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Loads use notes by parent id iPar and returns them as a collection through the
		/// chain-walking mapper.
		/// </summary>
		public static ObservableCollection<XDGDgUseNote> XDGDgUseNote_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sList = new DGDgUseNote();
				sList.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
				return DGDgUseNote_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Builds a filter query from optional criteria and runs it through GetDBbySql. Passing an
		/// empty or null owner, or a negative source, parent or status, leaves that criterion out,
		/// but iCurrent is always filtered.
		/// </summary>
		public static ObservableCollection<XDGDgUseNote> XDGDgUseNote_ListDB(string connectStr, string XOwner, 
							int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sList = new DGDgUseNote();
				// The WHERE keyword is always present because at least the XCurrent condition is
				// appended at the end.
				string myQuery = "SELECT * from DgUseNote WHERE ";
				// Single quotes in the owner are doubled so they stay inside the SQL literal. LIKE
				// is used, so any pattern characters in XOwner act as wildcards.
				if (XOwner != null && XOwner != "")
					myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
				// A negative value means no filter on that column; 0 and above are compared for
				// equality.
				if (iSource >= 0)
					myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
				if (iParent >= 0)
					myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
				if (iStatus >= 0)
					myQuery += " XStatus = " + iStatus.ToString() + " AND ";
				// Every optional clause ends with AND, so this final condition must stay last to
				// close the expression.
				myQuery += " XCurrent = " + iCurrent.ToString();
				// Example: owner "O'Neil", iSource 3, iParent -1, iStatus 2 and iCurrent 1 build
				// the query SELECT * from DgUseNote WHERE XOwner like 'O''Neil' AND XSource_IDX =
				// 3 AND XStatus = 2 AND XCurrent = 1, with the parent filter left out.
				sList.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgUseNote_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Runs a caller-supplied query text unchanged through GetDBbySql and maps the resulting
		/// chain.
		/// </summary>
		public static ObservableCollection<XDGDgUseNote> XDGDgUseNote_GetDBbySql(string connectStr, string myQuery, 
							int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sList = new DGDgUseNote();
				sList.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgUseNote_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Head variant of the single-record load: GetDBHead fills the model, and only that node is
		/// converted.
		/// </summary>
		public static XDGDgUseNote XDGDgUseNote_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sq = new DGDgUseNote();
				sq.GetDBHead(connectStr, iID, cLevel, maxLevel);
				return DGDgUseNote_M2VM(sq);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Loads head records by parent id iPar and maps the chain into a collection.
		/// </summary>
		public static ObservableCollection<XDGDgUseNote> XDGDgUseNote_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sList = new DGDgUseNote();
				sList.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
				return DGDgUseNote_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}
		
		/// <summary>
		/// Returns the fixed head column list. It is the same column list that ListDBHead selects,
		/// so both must change together.
		/// </summary>
		public static string XDGDgUseNote_GetDBHeadFields(out string ServiceError)
		{
			ServiceError = null;
			try
			{
				return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Same criteria rules and clause order as ListDB, but it selects only the head columns and
		/// runs through GetDBHeadbySql.
		/// </summary>
		public static ObservableCollection<XDGDgUseNote> XDGDgUseNote_ListDBHead(string connectStr, string XOwner, 
							int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sList = new DGDgUseNote();
				// DgUseNote_From and DgUseNote_Value are not selected here, so the mapped view
				// models get whatever those fields hold after GetDBHeadbySql, which becomes an
				// empty string if they are null.
				string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgUseNote WHERE ";
				if (XOwner != null && XOwner != "")
					myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
				if (iSource >= 0)
					myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
				if (iParent >= 0)
					myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
				if (iStatus >= 0)
					myQuery += " XStatus = " + iStatus.ToString() + " AND ";
				myQuery += " XCurrent = " + iCurrent.ToString();
				sList.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgUseNote_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Passes sFilter unchanged to GetDBHeadbyFilter and maps the resulting chain.
		/// </summary>
		public static ObservableCollection<XDGDgUseNote> XDGDgUseNote_GetDBHeadbyFilter(string connectStr, string sFilter, 
							int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sList = new DGDgUseNote();
				sList.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
				return DGDgUseNote_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Adds IsDistinct and nMax to the filtered head load; both pass straight through to
		/// GetDBHeadbyFilterX.
		/// </summary>
		public static ObservableCollection<XDGDgUseNote> XDGDgUseNote_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct,
							int nMax, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sList = new DGDgUseNote();
				sList.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
				return DGDgUseNote_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Passes sQuery unchanged to GetDBHeadbySqlX and maps the chain.
		/// </summary>
		public static ObservableCollection<XDGDgUseNote> XDGDgUseNote_GetDBHeadbySqlX(string connectStr, string sQuery, 
							int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sList = new DGDgUseNote();
				sList.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
				return DGDgUseNote_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Runs myQuery through GetDBHeadbySql; ListDBHead builds its query and calls the same
		/// model method.
		/// </summary>
		public static ObservableCollection<XDGDgUseNote> XDGDgUseNote_GetDBHeadbySql(string connectStr, string myQuery, 
							int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgUseNote sList = new DGDgUseNote();
				sList.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgUseNote_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Builds a new use-note model from a view model. When the view model has no creation time,
		/// default metadata is written into the view model itself before copying, so the caller's
		/// object changes too.
		/// </summary>
		public static Com.Torvilio.Drug.DGDgUseNote DGDgUseNote_VM2M(XDGDgUseNote v)
        {
			DGDgUseNote s = new DGDgUseNote();
                s.IDX = v.IDX;
                s.XSource_IDX = v.XSource_IDX;
                s.XParent_IDX = v.XParent_IDX;
                s.XParent_TBL = v.XParent_TBL;
                s.XParent_OBJ = v.XParent_OBJ;
                // A null XCreateTime is treated as a new record: both timestamps are set to now
                // and the privilege, current and status fields get fixed defaults. Any values the
                // caller put in those four fields are overwritten in this case.
                if (v.XCreateTime == null) {
                   v.XCreateTime = DateTime.Now;
                   v.XTime = DateTime.Now;
                   v.XReadPrvg = 2;
                   v.XWritePrvg = 6;
                   v.XCurrent = 1;
                   v.XStatus = 2;
                }
                // Copying happens after the defaults step, so the model receives either the
                // caller's values or the defaults, never a null creation time.
                s.XCreateTime = v.XCreateTime;
                s.XTime = v.XTime;
                s.XOwner = v.XOwner;
                s.XReadPrvg = v.XReadPrvg;
                s.XWritePrvg = v.XWritePrvg;
                s.XCurrent = v.XCurrent;
                s.XStatus = v.XStatus;
               	// Null text becomes an empty string on the model side as well, so both directions
               	// of mapping keep From and Value non-null.
               	if (v.DgUseNote_From != null) s.DgUseNote_From = v.DgUseNote_From; else s.DgUseNote_From = ""; 
               	if (v.DgUseNote_Value != null) s.DgUseNote_Value = v.DgUseNote_Value; else s.DgUseNote_Value = ""; 
                return s;
        }

		/// <summary>
		/// Reverse of the converter above for a single use-note node; it does not follow next and
		/// does not change the model.
		/// </summary>
		public static XDGDgUseNote DGDgUseNote_M2VM(Com.Torvilio.Drug.DGDgUseNote s)
        {
                XDGDgUseNote v = new XDGDgUseNote();
                v.IDX = s.IDX;
                v.XSource_IDX = s.XSource_IDX;
                v.XParent_IDX = s.XParent_IDX;
                v.XParent_TBL = s.XParent_TBL;
                v.XParent_OBJ = s.XParent_OBJ;
                v.XCreateTime = s.XCreateTime;
                v.XTime = s.XTime;
                v.XOwner = s.XOwner;
                v.XReadPrvg = s.XReadPrvg;
                v.XWritePrvg = s.XWritePrvg;
                v.XCurrent = s.XCurrent;
                v.XStatus = s.XStatus;
               	if (s.DgUseNote_From != null) v.DgUseNote_From = s.DgUseNote_From; else v.DgUseNote_From = ""; 
               	if (s.DgUseNote_Value != null) v.DgUseNote_Value = s.DgUseNote_Value; else v.DgUseNote_Value = ""; 
                return v;
        }

		/// <summary>
		/// Same walk as the usage list mapper: null gives null, and the walk ends at a null node or
		/// the first IDX of 0 or less.
		/// </summary>
		public static ObservableCollection<XDGDgUseNote> DGDgUseNote_M2VMList(Com.Torvilio.Drug.DGDgUseNote s)
		{
			if (s == null) return null;
			ObservableCollection<XDGDgUseNote> voList = new ObservableCollection<XDGDgUseNote>();
			// With a chain of IDX 4, 0, the result holds one item; a head with IDX 0 gives an
			// empty collection.
			for(; s != null && s.IDX > 0; s = s.next)
            {
                XDGDgUseNote v = new XDGDgUseNote();
                v.IDX = s.IDX;
                v.XSource_IDX = s.XSource_IDX;
                v.XParent_IDX = s.XParent_IDX;
                v.XParent_TBL = s.XParent_TBL;
                v.XParent_OBJ = s.XParent_OBJ;
                v.XCreateTime = s.XCreateTime;
                v.XTime = s.XTime;
                v.XOwner = s.XOwner;
                v.XReadPrvg = s.XReadPrvg;
                v.XWritePrvg = s.XWritePrvg;
                v.XCurrent = s.XCurrent;
                v.XStatus = s.XStatus;
               	if (s.DgUseNote_From != null) v.DgUseNote_From = s.DgUseNote_From; else v.DgUseNote_From = ""; 
               	if (s.DgUseNote_Value != null) v.DgUseNote_Value = s.DgUseNote_Value; else v.DgUseNote_Value = ""; 
				voList.Add(v);
            }
            return voList;
        }
	
		/// <summary>
		/// Builds a linked use-note chain in list order through DGDgUseNote_VM2M, so entries
		/// without a creation time get default metadata, both in the chain and in the caller's list
		/// items.
		/// </summary>
		public static Com.Torvilio.Drug.DGDgUseNote DgUseNote_VM2MList(ObservableCollection<XDGDgUseNote> aList)
		{
			if (aList == null || !(aList.Count > 0)) return null;

			DGDgUseNote headM = null;
			DGDgUseNote lastM = null;
	        foreach(XDGDgUseNote v in aList)
	        {
	            DGDgUseNote mi = DGDgUseNote_VM2M(v);
	            
	            // headM is set only once, from the first item, and lastM tracks the tail so each
	            // append is a single link.
	            if (lastM == null) headM = mi; else lastM.next = mi;
	            lastM = mi;
	        }
	        return headM;
        }

		/// <summary>
		/// Special-character add wrapper: it converts the request with DGDgSpecialChar_VM2M, calls
		/// AddDB and maps the model back, so a request with no creation time gets default metadata
		/// first.
		/// </summary>
		public static XDGDgSpecialChar XDGDgSpecialChar_AddDB(string connectStr, XDGDgSpecialChar reqData, 
												bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sq = DGDgSpecialChar_VM2M(reqData);
				sq.AddDB(connectStr, fChild, fCheckName);
				return DGDgSpecialChar_M2VM(sq);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		public static XDGDgSpecialChar XDGDgSpecialChar_EditDB(string connectStr, XDGDgSpecialChar reqData, 
												bool fChild, bool fCheckName, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sq = DGDgSpecialChar_VM2M(reqData);
				sq.EditDB(connectStr, fChild, fCheckName);
				return DGDgSpecialChar_M2VM(sq);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// The returned count comes from DeleteDB; a caught failure also gives 0, with the message
		/// in ServiceError.
		/// </summary>
		public static int XDGDgSpecialChar_DeleteDB(string connectStr, XDGDgSpecialChar reqData, bool fChild, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sq = DGDgSpecialChar_VM2M(reqData);
				return sq.DeleteDB(connectStr, fChild);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return 0;
			}
		}

		/// <summary>
		/// Loads one special-character record into a fresh model and converts only that node.
		/// </summary>
		public static XDGDgSpecialChar XDGDgSpecialChar_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sq = new DGDgSpecialChar();
				sq.GetDB(connectStr, iID, cLevel, maxLevel);
				return DGDgSpecialChar_M2VM(sq);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		public static ObservableCollection<XDGDgSpecialChar> XDGDgSpecialChar_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sList = new DGDgSpecialChar();
				sList.GetDBx(connectStr, IDX, cLevel, maxLevel);
				return DGDgSpecialChar_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		public static ObservableCollection<XDGDgSpecialChar> XDGDgSpecialChar_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sList = new DGDgSpecialChar();
				sList.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
				return DGDgSpecialChar_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Same clause rules as the use-note ListDB, run against DgSpecialChar: optional owner,
		/// source, parent and status filters, each ending in AND.
		/// </summary>
		public static ObservableCollection<XDGDgSpecialChar> XDGDgSpecialChar_ListDB(string connectStr, string XOwner, 
							int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sList = new DGDgSpecialChar();
				string myQuery = "SELECT * from DgSpecialChar WHERE ";
				if (XOwner != null && XOwner != "")
					myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
				if (iSource >= 0)
					myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
				if (iParent >= 0)
					myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
				if (iStatus >= 0)
					myQuery += " XStatus = " + iStatus.ToString() + " AND ";
				// The XCurrent condition is always appended last, which closes the trailing AND
				// left by any earlier clause.
				myQuery += " XCurrent = " + iCurrent.ToString();
				sList.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgSpecialChar_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Runs the given query text unchanged through GetDBbySql and maps the chain.
		/// </summary>
		public static ObservableCollection<XDGDgSpecialChar> XDGDgSpecialChar_GetDBbySql(string connectStr, string myQuery, 
							int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sList = new DGDgSpecialChar();
				sList.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgSpecialChar_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Head load of one special-character record by iID; only the loaded node is converted.
		/// </summary>
		public static XDGDgSpecialChar XDGDgSpecialChar_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sq = new DGDgSpecialChar();
				sq.GetDBHead(connectStr, iID, cLevel, maxLevel);
				return DGDgSpecialChar_M2VM(sq);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		public static ObservableCollection<XDGDgSpecialChar> XDGDgSpecialChar_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sList = new DGDgSpecialChar();
				sList.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
				return DGDgSpecialChar_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}
		
		/// <summary>
		/// Returns the same column list that ListDBHead below selects for DgSpecialChar.
		/// </summary>
		public static string XDGDgSpecialChar_GetDBHeadFields(out string ServiceError)
		{
			ServiceError = null;
			try
			{
				return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Head listing with the same optional-filter rules; only the twelve head columns are
		/// selected, so From and Value are not read from the table here.
		/// </summary>
		public static ObservableCollection<XDGDgSpecialChar> XDGDgSpecialChar_ListDBHead(string connectStr, string XOwner, 
							int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sList = new DGDgSpecialChar();
				string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgSpecialChar WHERE ";
				if (XOwner != null && XOwner != "")
					myQuery += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
				if (iSource >= 0)
					myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
				if (iParent >= 0)
					myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
				if (iStatus >= 0)
					myQuery += " XStatus = " + iStatus.ToString() + " AND ";
				myQuery += " XCurrent = " + iCurrent.ToString();
				sList.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgSpecialChar_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Passes sFilter unchanged to GetDBHeadbyFilter and maps the chain.
		/// </summary>
		public static ObservableCollection<XDGDgSpecialChar> XDGDgSpecialChar_GetDBHeadbyFilter(string connectStr, string sFilter, 
							int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sList = new DGDgSpecialChar();
				sList.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
				return DGDgSpecialChar_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// IsDistinct and nMax pass straight through to GetDBHeadbyFilterX.
		/// </summary>
		public static ObservableCollection<XDGDgSpecialChar> XDGDgSpecialChar_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct,
							int nMax, int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sList = new DGDgSpecialChar();
				sList.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
				return DGDgSpecialChar_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Passes sQuery unchanged to GetDBHeadbySqlX and maps the chain.
		/// </summary>
		public static ObservableCollection<XDGDgSpecialChar> XDGDgSpecialChar_GetDBHeadbySqlX(string connectStr, string sQuery, 
							int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sList = new DGDgSpecialChar();
				sList.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
				return DGDgSpecialChar_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Runs myQuery through GetDBHeadbySql, the method ListDBHead also uses.
		/// </summary>
		public static ObservableCollection<XDGDgSpecialChar> XDGDgSpecialChar_GetDBHeadbySql(string connectStr, string myQuery, 
							int cLevel, int maxLevel, out string ServiceError)
		{
			ServiceError = null;
			try
			{
				DGDgSpecialChar sList = new DGDgSpecialChar();
				sList.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgSpecialChar_M2VMList(sList);
			}
			catch (Exception ex)
			{
				ServiceError = ex.Message;
				Console.WriteLine("ERROR: " + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Builds a special-character model from a view model, applying the same new-record
		/// defaults as the use-note converter.
		/// </summary>
		public static Com.Torvilio.Drug.DGDgSpecialChar DGDgSpecialChar_VM2M(XDGDgSpecialChar v)
        {
			DGDgSpecialChar s = new DGDgSpecialChar();
                s.IDX = v.IDX;
                s.XSource_IDX = v.XSource_IDX;
                s.XParent_IDX = v.XParent_IDX;
                s.XParent_TBL = v.XParent_TBL;
                s.XParent_OBJ = v.XParent_OBJ;
                // A missing creation time marks a new record: the timestamps are set to now and
                // the four metadata fields are overwritten with fixed values, both in the view
                // model and later in the model.
                if (v.XCreateTime == null) {
                   v.XCreateTime = DateTime.Now;
                   v.XTime = DateTime.Now;
                   v.XReadPrvg = 2;
                   v.XWritePrvg = 6;
                   v.XCurrent = 1;
                   v.XStatus = 2;
                }
                s.XCreateTime = v.XCreateTime;
                s.XTime = v.XTime;
                s.XOwner = v.XOwner;
                s.XReadPrvg = v.XReadPrvg;
                s.XWritePrvg = v.XWritePrvg;
                s.XCurrent = v.XCurrent;
                s.XStatus = v.XStatus;
               	// Null From or Value becomes an empty string on the model, the same as in the
               	// use-note converter.
               	if (v.DgSpecialChar_From != null) s.DgSpecialChar_From = v.DgSpecialChar_From; else s.DgSpecialChar_From = ""; 
               	if (v.DgSpecialChar_Value != null) s.DgSpecialChar_Value = v.DgSpecialChar_Value; else s.DgSpecialChar_Value = ""; 
                return s;
        }
    }
}
