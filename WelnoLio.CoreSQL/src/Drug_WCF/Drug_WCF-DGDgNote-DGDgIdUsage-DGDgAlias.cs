/*
 * Bridges the DGDgNote, DGDgIdUsage and DGDgAlias model classes and their X-prefixed view-model
 * counterparts, and exposes static service calls for the latter two. Each service call converts
 * its input with a VM2M method and runs one model method against the database named by connectStr.
 * It then converts the result back, with M2VM for a single record or M2VMList for a chain of
 * records linked through next. The list converters walk or build those next chains, so the model
 * object a query fills is also the head of its result list. Errors never leave these service
 * calls: each catches every exception, writes its message to the console and to the ServiceError
 * out parameter, and returns null or 0.
 */
#region Using Directives

using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;

using Com.Torvilio.Drug;

#endregion

namespace Com.Torvilio.Drug_WCF
{
	public partial class Drug_WCF
	{
	    #region //-------------------------- ***** DGDgNote ***** --------------------
		/// <summary>
		/// Walks a DGDgNote chain through next and copies each node into a new XDGDgNote, giving a
		/// flat collection in chain order. A null head returns null rather than an empty
		/// collection, so callers must handle both.
		/// </summary>
		public static ObservableCollection<XDGDgNote> DGDgNote_M2VMList(DGDgNote s)
		{
			if (s == null) return null;
			ObservableCollection<XDGDgNote> aList = new ObservableCollection<XDGDgNote>();
			// The walk stops at the first node whose IDX is 0 or less, not only at the end of the
			// chain. Any nodes after such a node are dropped. A head with IDX 0 or less gives an
			// empty collection.
			while (s != null && s.IDX > 0)
			{
				XDGDgNote aX = new XDGDgNote();
				aX.IDX = s.IDX;
				aX.XSource_IDX = s.XSource_IDX;
				aX.XParent_IDX = s.XParent_IDX;
				aX.XParent_TBL = s.XParent_TBL;
				aX.XParent_OBJ = s.XParent_OBJ;
				aX.XCreateTime = s.XCreateTime;
				aX.XTime = s.XTime;
				aX.XOwner = s.XOwner;
				aX.XReadPrvg = s.XReadPrvg;
				aX.XWritePrvg = s.XWritePrvg;
				aX.XCurrent = s.XCurrent;
				aX.XStatus = s.XStatus;
		        // Null text on the model becomes an empty string in the view-model, so bound
		        // consumers never see null for DgNote_From or DgNote_Value; the same rule holds
		        // for DgNote_Value below.
		        if (s.DgNote_From != null) aX.DgNote_From = s.DgNote_From;
		        else aX.DgNote_From = "";
		        if (s.DgNote_Value != null) aX.DgNote_Value = s.DgNote_Value;
		        else aX.DgNote_Value = "";
				aList.Add(aX);
				s = s.next;
			}
			return aList;
		}
		
		/// <summary>
		/// Rebuilds a model chain from a view-model collection by converting each item with
		/// DGDgNote_VM2M and linking the results through next in collection order. A null or empty
		/// collection returns null.
		/// </summary>
		public static DGDgNote DgNote_VM2MList(ObservableCollection<XDGDgNote> aList)
		{
			if (aList == null || aList.Count <= 0) return null;
			DGDgNote S, aDoc, bDoc;
			aDoc = null; bDoc = null;
			foreach (XDGDgNote aX in aList)
			{
				S = DGDgNote_VM2M(aX);
				// aDoc keeps the head and bDoc the tail. For items A, B, C: A becomes the head,
				// then B is linked as A.next, then C as B.next. The last node's next is left as
				// DGDgNote_VM2M produced it.
				if (aDoc == null) aDoc = S;
				else bDoc.next = S;
				bDoc = S;
			}
			return aDoc;
		}
		#endregion //-------------------------- ***** DGDgNote ***** --------------------


        #region //-------------------------- ***** DgIdUsage ***** --------------------
		/// <summary>
		/// Converts the view-model, runs AddDB on the model and converts the same model object
		/// back. Any values AddDB writes into M, such as a new IDX, therefore appear in the
		/// returned XDGDgIdUsage. fChild and fCheckName are passed through unchanged.
		/// </summary>
		public static XDGDgIdUsage XDGDgIdUsage_AddDB(string connectStr, XDGDgIdUsage s, bool fChild, bool fCheckName, out string ServiceError) 
		{
			try
			{
				// Assigned first so that a call that completes returns with ServiceError null.
				// Callers can test it for null to tell success from failure.
				ServiceError = null;
				// DGDgIdUsage_VM2M may write default values into s itself when its XCreateTime is
				// null, so the caller's object can change even if the database call later fails.
				DGDgIdUsage M = DGDgIdUsage_VM2M(s);
				M.AddDB(connectStr, fChild, fCheckName);
				return DGDgIdUsage_M2VM(M);
			}
			catch (Exception e)
			{
				// Any exception from conversion or the database call ends up here. The caller gets
				// a null result plus the message, and the console gets the same text.
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Same flow as the add call but runs EditDB. The result is built from the model after the
		/// edit, not from the caller's input object.
		/// </summary>
		public static XDGDgIdUsage XDGDgIdUsage_EditDB(string connectStr, XDGDgIdUsage s, bool fChild, bool fCheckName, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = DGDgIdUsage_VM2M(s);
				M.EditDB(connectStr, fChild, fCheckName);
				return DGDgIdUsage_M2VM(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Returns whatever integer DeleteDB reports. 0 is also the failure result, so a 0 with a
		/// non-null ServiceError means the call failed rather than that nothing was removed.
		/// </summary>
		public static int XDGDgIdUsage_DeleteDB(string connectStr, XDGDgIdUsage s, bool fChild, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = DGDgIdUsage_VM2M(s);
				return M.DeleteDB(connectStr, fChild);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return 0;
			}
		}
		/// <summary>
		/// Fills a new model by ID with GetDB and returns it as one record. cLevel and maxLevel are
		/// passed through untouched. DGDgIdUsage_M2VM does not check IDX, so a lookup that fills
		/// nothing still returns a non-null object.
		/// </summary>
		public static XDGDgIdUsage XDGDgIdUsage_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = new DGDgIdUsage();
		        M.GetDB(connectStr, iID, cLevel, maxLevel);
				return DGDgIdUsage_M2VM(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Unlike the single-record read, the model here is handed to DGDgIdUsage_M2VMList. All
		/// nodes GetDBx chains from M come back, up to the first node with IDX 0 or less.
		/// </summary>
		public static ObservableCollection<XDGDgIdUsage> XDGDgIdUsage_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = new DGDgIdUsage();
		        M.GetDBx(connectStr, IDX, cLevel, maxLevel);
				return DGDgIdUsage_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Reads the records whose parent is iPar through GetDBbyPar and flattens the resulting
		/// chain into a collection.
		/// </summary>
		public static ObservableCollection<XDGDgIdUsage> XDGDgIdUsage_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = new DGDgIdUsage();
		        M.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
				return DGDgIdUsage_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Builds a WHERE clause from optional filters and runs it through the model's GetDBbySql.
		/// XOwner is skipped when null or empty, and iSource, iParent and iStatus are skipped when
		/// negative. iCurrent has no skip value, so every query filters on XCurrent.
		/// </summary>
		public static ObservableCollection<XDGDgIdUsage> XDGDgIdUsage_ListDB(string connectStr, 
            string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
		        DGDgIdUsage M = new DGDgIdUsage();
		        string myQuery = "SELECT * from DgIdUsage WHERE ";
		        // Single quotes in XOwner are doubled so the value stays inside its string
		        // literal. Because the match uses LIKE, any pattern characters in XOwner act as
		        // wildcards.
		        if (XOwner != null && XOwner != "") myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
		        if (iSource >= 0) myQuery = myQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
		        if (iParent >= 0) myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
		        if (iStatus >= 0) myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
		        // Ending the query with the XCurrent test is what lets each optional clause end in
		        // AND. For example, XOwner "O'Neil", iSource -1, iParent 5, iStatus -1 and
		        // iCurrent 1 give: WHERE XOwner like 'O''Neil' AND XParent_IDX = 5 AND XCurrent =
		        // 1.
		        myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
				M.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgIdUsage_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// The caller's query text reaches GetDBbySql unchanged. This method adds no filter of its
		/// own and only converts the resulting chain.
		/// </summary>
		public static ObservableCollection<XDGDgIdUsage> XDGDgIdUsage_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = new DGDgIdUsage();
				M.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgIdUsage_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Single-record read through GetDBHead. As with the full read, the result is non-null
		/// whenever no exception occurs.
		/// </summary>
		public static XDGDgIdUsage XDGDgIdUsage_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = new DGDgIdUsage();
		        M.GetDBHead(connectStr, iID, cLevel, maxLevel);
				return DGDgIdUsage_M2VM(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		public static ObservableCollection<XDGDgIdUsage> XDGDgIdUsage_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = new DGDgIdUsage();
		        M.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
				return DGDgIdUsage_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Returns a fixed list of the twelve common columns. It matches the column list ListDBHead
		/// selects below, so the two must be changed together.
		/// </summary>
		public static string XDGDgIdUsage_GetDBHeadFields(out string ServiceError)
		{
			try
			{
				ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XDGDgIdUsage> XDGDgIdUsage_ListDBHead(string connectStr, 
            string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
		        DGDgIdUsage M = new DGDgIdUsage();
		        // Selects only the common columns, leaving out DgIdUsage_From and DgIdUsage_Value.
		        // Whatever the model holds for those two fields, null included, the converter
		        // turns into empty strings.
		        string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgIdUsage WHERE ";
		        if (XOwner != null && XOwner != "") myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
		        if (iSource >= 0) myQuery = myQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
		        if (iParent >= 0) myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
		        if (iStatus >= 0) myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
		        myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
				M.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgIdUsage_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Passes sFilter straight to GetDBHeadbyFilter, so its format is whatever that model
		/// method expects.
		/// </summary>
		public static ObservableCollection<XDGDgIdUsage> XDGDgIdUsage_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = new DGDgIdUsage();
				M.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
				return DGDgIdUsage_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// IsDistinct and nMax are passed through to GetDBHeadbyFilterX along with the filter.
		/// Their effect on the query is decided there, not here.
		/// </summary>
		public static ObservableCollection<XDGDgIdUsage> XDGDgIdUsage_GetDBHeadbyFilterX(string connectStr, 
            string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = new DGDgIdUsage();
				M.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
				return DGDgIdUsage_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Identical to the GetDBHeadbySql wrapper below except that it calls the model's
		/// GetDBHeadbySqlX. Any difference in how sQuery is used lies in that method.
		/// </summary>
		public static ObservableCollection<XDGDgIdUsage> XDGDgIdUsage_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = new DGDgIdUsage();
				M.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
				return DGDgIdUsage_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Passes myQuery unchanged to GetDBHeadbySql and flattens the resulting chain.
		/// </summary>
		public static ObservableCollection<XDGDgIdUsage> XDGDgIdUsage_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgIdUsage M = new DGDgIdUsage();
				M.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgIdUsage_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Copies a view-model into a new model. s must not be null, since its fields are read
		/// without a check.
		/// </summary>
		public static DGDgIdUsage DGDgIdUsage_VM2M(XDGDgIdUsage s)
		{
            DGDgIdUsage aX = new DGDgIdUsage();
			aX.IDX = s.IDX;
			aX.XSource_IDX = s.XSource_IDX;
			aX.XParent_IDX = s.XParent_IDX;
			aX.XParent_TBL = s.XParent_TBL;
			aX.XParent_OBJ = s.XParent_OBJ;
			// A null XCreateTime marks a record that has not been saved yet. Both timestamps are
			// set to the current local time, and the other fields get fixed default values. These
			// defaults are written into s itself before being copied, so the caller's view-model
			// keeps them.
			if (s.XCreateTime == null)
			{
				s.XCreateTime = DateTime.Now;
				s.XTime = DateTime.Now;
				s.XReadPrvg = 2;
				s.XWritePrvg = 6;
				s.XCurrent = 1;
				s.XStatus = 2;
			}
			aX.XCreateTime = s.XCreateTime;
			aX.XTime = s.XTime;
			aX.XOwner = s.XOwner;
			aX.XReadPrvg = s.XReadPrvg;
			aX.XWritePrvg = s.XWritePrvg;
			aX.XCurrent = s.XCurrent;
			aX.XStatus = s.XStatus;
	        // Null text becomes an empty string on the model too, so the database layer receives
	        // "" instead of null for both text fields.
	        if (s.DgIdUsage_From != null) aX.DgIdUsage_From = s.DgIdUsage_From;
	        else aX.DgIdUsage_From = "";
	        if (s.DgIdUsage_Value != null) aX.DgIdUsage_Value = s.DgIdUsage_Value;
	        else aX.DgIdUsage_Value = "";

			return aX;
		}
		
		/// <summary>
		/// Copies one model into a new view-model without looking at IDX or next. It converts
		/// exactly one node, even when s heads a chain. s must not be null.
		/// </summary>
		public static XDGDgIdUsage DGDgIdUsage_M2VM(DGDgIdUsage s)
		{
			XDGDgIdUsage XsX = new XDGDgIdUsage();
			XsX.IDX = s.IDX;
			XsX.XSource_IDX = s.XSource_IDX;
			XsX.XParent_IDX = s.XParent_IDX;
			XsX.XParent_TBL = s.XParent_TBL;
			XsX.XParent_OBJ = s.XParent_OBJ;
			XsX.XCreateTime = s.XCreateTime;
			XsX.XTime = s.XTime;
			XsX.XOwner = s.XOwner;
			XsX.XReadPrvg = s.XReadPrvg;
			XsX.XWritePrvg = s.XWritePrvg;
			XsX.XCurrent = s.XCurrent;
			XsX.XStatus = s.XStatus;
	        if (s.DgIdUsage_From != null) XsX.DgIdUsage_From = s.DgIdUsage_From;
	        else XsX.DgIdUsage_From = "";
	        if (s.DgIdUsage_Value != null) XsX.DgIdUsage_Value = s.DgIdUsage_Value;
	        else XsX.DgIdUsage_Value = "";

			return XsX;
		}
		
		/// <summary>
		/// Same walk as DGDgNote_M2VMList: a null head gives null, and the walk ends at the end of
		/// the chain or at the first node whose IDX is not positive.
		/// </summary>
		public static ObservableCollection<XDGDgIdUsage> DGDgIdUsage_M2VMList(DGDgIdUsage s)
		{
			if (s == null) return null;
			ObservableCollection<XDGDgIdUsage> aList = new ObservableCollection<XDGDgIdUsage>();
			while (s != null && s.IDX > 0)
			{
				XDGDgIdUsage aX = new XDGDgIdUsage();
				aX.IDX = s.IDX;
				aX.XSource_IDX = s.XSource_IDX;
				aX.XParent_IDX = s.XParent_IDX;
				aX.XParent_TBL = s.XParent_TBL;
				aX.XParent_OBJ = s.XParent_OBJ;
				aX.XCreateTime = s.XCreateTime;
				aX.XTime = s.XTime;
				aX.XOwner = s.XOwner;
				aX.XReadPrvg = s.XReadPrvg;
				aX.XWritePrvg = s.XWritePrvg;
				aX.XCurrent = s.XCurrent;
				aX.XStatus = s.XStatus;
		        if (s.DgIdUsage_From != null) aX.DgIdUsage_From = s.DgIdUsage_From;
		        else aX.DgIdUsage_From = "";
		        if (s.DgIdUsage_Value != null) aX.DgIdUsage_Value = s.DgIdUsage_Value;
		        else aX.DgIdUsage_Value = "";
				aList.Add(aX);
				s = s.next;
			}
			return aList;
		}
		
		/// <summary>
		/// Links converted items head to tail through next, as DgNote_VM2MList does. Because each
		/// item goes through DGDgIdUsage_VM2M, unsaved items in aList also receive the default
		/// timestamps and field values.
		/// </summary>
		public static DGDgIdUsage DgIdUsage_VM2MList(ObservableCollection<XDGDgIdUsage> aList)
		{
			if (aList == null || aList.Count <= 0) return null;
			DGDgIdUsage S, aDoc, bDoc;
			aDoc = null; bDoc = null;
			foreach (XDGDgIdUsage aX in aList)
			{
				S = DGDgIdUsage_VM2M(aX);
				if (aDoc == null) aDoc = S;
				else bDoc.next = S;
				bDoc = S;
			}
			return aDoc;
		}
		#endregion //-------------------------- ***** DgIdUsage ***** --------------------


        #region //-------------------------- ***** DgAlias ***** --------------------
		/// <summary>
		/// Same add flow as the DgIdUsage version, using the DgAlias converters and the DGDgAlias
		/// model's AddDB.
		/// </summary>
		public static XDGDgAlias XDGDgAlias_AddDB(string connectStr, XDGDgAlias s, bool fChild, bool fCheckName, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = DGDgAlias_VM2M(s);
				M.AddDB(connectStr, fChild, fCheckName);
				return DGDgAlias_M2VM(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Edits through EditDB and returns the model after the edit, converted back.
		/// </summary>
		public static XDGDgAlias XDGDgAlias_EditDB(string connectStr, XDGDgAlias s, bool fChild, bool fCheckName, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = DGDgAlias_VM2M(s);
				M.EditDB(connectStr, fChild, fCheckName);
				return DGDgAlias_M2VM(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// As with the DgIdUsage delete, 0 is returned both for a 0 count and for a failure, so
		/// ServiceError decides which one happened.
		/// </summary>
		public static int XDGDgAlias_DeleteDB(string connectStr, XDGDgAlias s, bool fChild, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = DGDgAlias_VM2M(s);
				return M.DeleteDB(connectStr, fChild);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return 0;
			}
		}
		/// <summary>
		/// Returns one converted record filled by GetDB, and returns one even when no row was read.
		/// </summary>
		public static XDGDgAlias XDGDgAlias_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = new DGDgAlias();
		        M.GetDB(connectStr, iID, cLevel, maxLevel);
				return DGDgAlias_M2VM(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Flattens the chain GetDBx builds from M, stopping at the first node whose IDX is not
		/// positive.
		/// </summary>
		public static ObservableCollection<XDGDgAlias> XDGDgAlias_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = new DGDgAlias();
		        M.GetDBx(connectStr, IDX, cLevel, maxLevel);
				return DGDgAlias_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Reads the records under parent iPar and returns them as a collection.
		/// </summary>
		public static ObservableCollection<XDGDgAlias> XDGDgAlias_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = new DGDgAlias();
		        M.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
				return DGDgAlias_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Builds its query the same way as the DgIdUsage list call but against the DgAlias table:
		/// optional filters each end in AND, and the XCurrent test always closes the clause.
		/// </summary>
		public static ObservableCollection<XDGDgAlias> XDGDgAlias_ListDB(string connectStr, 
            string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
		        DGDgAlias M = new DGDgAlias();
		        string myQuery = "SELECT * from DgAlias WHERE ";
		        if (XOwner != null && XOwner != "") myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
		        if (iSource >= 0) myQuery = myQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
		        if (iParent >= 0) myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
		        if (iStatus >= 0) myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
		        myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
				M.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgAlias_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Runs the caller's query unchanged through GetDBbySql.
		/// </summary>
		public static ObservableCollection<XDGDgAlias> XDGDgAlias_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = new DGDgAlias();
				M.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgAlias_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Reads one record through GetDBHead and converts it with DGDgAlias_M2VM.
		/// </summary>
		public static XDGDgAlias XDGDgAlias_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = new DGDgAlias();
		        M.GetDBHead(connectStr, iID, cLevel, maxLevel);
				return DGDgAlias_M2VM(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Reads by parent through GetDBHeadbyPar and flattens the resulting chain.
		/// </summary>
		public static ObservableCollection<XDGDgAlias> XDGDgAlias_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = new DGDgAlias();
		        M.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
				return DGDgAlias_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Returns the same twelve-column list as the DgIdUsage version, matching the column list
		/// ListDBHead selects below.
		/// </summary>
		public static string XDGDgAlias_GetDBHeadFields(out string ServiceError)
		{
			try
			{
				ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XDGDgAlias> XDGDgAlias_ListDBHead(string connectStr, 
            string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
		        DGDgAlias M = new DGDgAlias();
		        // Only the common columns are read, so DgAlias_From and DgAlias_Value arrive
		        // through the converter as empty strings if the model leaves them null.
		        string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from DgAlias WHERE ";
		        if (XOwner != null && XOwner != "") myQuery = myQuery + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
		        if (iSource >= 0) myQuery = myQuery + " XSource_IDX = " + iSource.ToString() + " AND ";
		        if (iParent >= 0) myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
		        if (iStatus >= 0) myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
		        myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
				M.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgAlias_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// sFilter reaches GetDBHeadbyFilter without any change here.
		/// </summary>
		public static ObservableCollection<XDGDgAlias> XDGDgAlias_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = new DGDgAlias();
				M.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
				return DGDgAlias_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// The distinct flag and nMax reach GetDBHeadbyFilterX unchanged.
		/// </summary>
		public static ObservableCollection<XDGDgAlias> XDGDgAlias_GetDBHeadbyFilterX(string connectStr, 
            string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = new DGDgAlias();
				M.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
				return DGDgAlias_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Calls the model's GetDBHeadbySqlX with sQuery. The flow matches the plain GetDBHeadbySql
		/// wrapper below.
		/// </summary>
		public static ObservableCollection<XDGDgAlias> XDGDgAlias_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = new DGDgAlias();
				M.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
				return DGDgAlias_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}
		/// <summary>
		/// Passes myQuery to GetDBHeadbySql and converts the resulting chain.
		/// </summary>
		public static ObservableCollection<XDGDgAlias> XDGDgAlias_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				DGDgAlias M = new DGDgAlias();
				M.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
				return DGDgAlias_M2VMList(M);
			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Same conversion as DGDgIdUsage_VM2M. When XCreateTime is null, s receives the same
		/// default timestamps and field values before they are copied to the model.
		/// </summary>
		public static DGDgAlias DGDgAlias_VM2M(XDGDgAlias s)
		{
            DGDgAlias aX = new DGDgAlias();
			aX.IDX = s.IDX;
			aX.XSource_IDX = s.XSource_IDX;
			aX.XParent_IDX = s.XParent_IDX;
			aX.XParent_TBL = s.XParent_TBL;
			aX.XParent_OBJ = s.XParent_OBJ;
			if (s.XCreateTime == null)
			{
				s.XCreateTime = DateTime.Now;
				s.XTime = DateTime.Now;
				s.XReadPrvg = 2;
				s.XWritePrvg = 6;
				s.XCurrent = 1;
				s.XStatus = 2;
			}
			aX.XCreateTime = s.XCreateTime;
			aX.XTime = s.XTime;
			aX.XOwner = s.XOwner;
			aX.XReadPrvg = s.XReadPrvg;
			aX.XWritePrvg = s.XWritePrvg;
			aX.XCurrent = s.XCurrent;
			aX.XStatus = s.XStatus;
	        // Null DgAlias_From and DgAlias_Value become empty strings on the model.
	        if (s.DgAlias_From != null) aX.DgAlias_From = s.DgAlias_From;
	        else aX.DgAlias_From = "";
	        if (s.DgAlias_Value != null) aX.DgAlias_Value = s.DgAlias_Value;
	        else aX.DgAlias_Value = "";

			return aX;
		}
		
		
		/// <summary>
		/// Converts a single DGDgAlias node and ignores next. s must not be null.
		/// </summary>
		public static XDGDgAlias DGDgAlias_M2VM(DGDgAlias s)
		{
			XDGDgAlias XsX = new XDGDgAlias();
			XsX.IDX = s.IDX;
			XsX.XSource_IDX = s.XSource_IDX;
			XsX.XParent_IDX = s.XParent_IDX;
			XsX.XParent_TBL = s.XParent_TBL;
			XsX.XParent_OBJ = s.XParent_OBJ;
			XsX.XCreateTime = s.XCreateTime;
			XsX.XTime = s.XTime;
			XsX.XOwner = s.XOwner;
			XsX.XReadPrvg = s.XReadPrvg;
			XsX.XWritePrvg = s.XWritePrvg;
			XsX.XCurrent = s.XCurrent;
			XsX.XStatus = s.XStatus;
	        if (s.DgAlias_From != null) XsX.DgAlias_From = s.DgAlias_From;
	        else XsX.DgAlias_From = "";
	        if (s.DgAlias_Value != null) XsX.DgAlias_Value = s.DgAlias_Value;
	        else XsX.DgAlias_Value = "";

			return XsX;
		}
		
		#endregion //-------------------------- ***** DgAlias ***** --------------------


	}
}
