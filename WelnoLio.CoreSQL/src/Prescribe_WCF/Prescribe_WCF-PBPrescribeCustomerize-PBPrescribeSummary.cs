/*
 * Static service wrappers for two record types, PBPrescribeCustomerize and PBPrescribeSummary,
 * converting between the X-prefixed view-model types and the model types. Each wrapper works the
 * same way: it converts any input with a VM2M method, calls the matching model method with the
 * connection string, and converts the model back with M2VM or M2VMList. Every exception is caught;
 * its message goes into ServiceError and the console, and the wrapper returns null, or 0 for
 * deletes. Multi-row results are model objects linked through `next`, which M2VMList flattens into
 * an ObservableCollection and VM2MList rebuilds. VM2M also writes default header values into the
 * caller's view model when XCreateTime is null.
 */
using System;
using Com.Torvilio.Prescribe;
using System.Collections.ObjectModel;


namespace Com.Torvilio.Prescribe_WCF
{
	public partial class Prescribe_WCF
	{
		/// <summary>
		/// The result is built from the model after EditDB runs, so the caller gets a new view
		/// model reflecting the model's state then, not the object passed in. VM2M may also have
		/// filled defaults into `s` itself.
		/// </summary>
		public static XPBPrescribeCustomerize XPBPrescribeCustomerize_EditDB(string connectStr, XPBPrescribeCustomerize s, bool fChild, bool fCheckName, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = PBPrescribeCustomerize_VM2M(s);
				m.EditDB(connectStr, fChild, fCheckName);
				return PBPrescribeCustomerize_M2VM(m);

			}
			catch (Exception e)
			{
				// Callers must check ServiceError, or a null result, to detect failure, because no
				// exception escapes this method. A successful call leaves ServiceError null.
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Passes through whatever DeleteDB returns. On an exception it returns 0, so a 0 result
		/// alone does not tell a failure apart from a model result of 0; ServiceError does.
		/// </summary>
		public static int XPBPrescribeCustomerize_DeleteDB(string connectStr, XPBPrescribeCustomerize s, bool fChild, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = PBPrescribeCustomerize_VM2M(s);
				return m.DeleteDB(connectStr, fChild);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return 0;
			}
		}

		/// <summary>
		/// A fresh model is filled in place by GetDB, and cLevel and maxLevel are passed through
		/// unchanged. The result is always a single view model, even if the model is left linked to
		/// further rows.
		/// </summary>
		public static XPBPrescribeCustomerize XPBPrescribeCustomerize_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				m.GetDB(connectStr, iID, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VM(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Unlike GetDB, the result goes through M2VMList, so every linked row with a positive IDX
		/// is returned.
		/// </summary>
		public static ObservableCollection<XPBPrescribeCustomerize> XPBPrescribeCustomerize_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				m.GetDBx(connectStr, IDX, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Rows are fetched by the iPar argument and flattened the same way as GetDBx.
		/// </summary>
		public static ObservableCollection<XPBPrescribeCustomerize> XPBPrescribeCustomerize_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Builds a full-row SELECT on PrescribeCustomerize from optional filters and runs it
		/// through GetDBbySql.
		/// </summary>
		public static ObservableCollection<XPBPrescribeCustomerize> XPBPrescribeCustomerize_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				var sql = "SELECT * from PrescribeCustomerize WHERE ";
				// Doubling each single quote keeps the owner text inside the quoted literal. The
				// value is matched with LIKE, so % or _ in it act as wildcards. A null or empty
				// owner adds no condition.
				if (XOwner != null && XOwner != "")
					sql += " XOwner like '" + XOwner.Replace("'", "''") +"' AND ";
				// A negative iSource, iParent or iStatus means no condition on that column; zero
				// and above are compared for equality.
				if (iSource >= 0)
					sql += " XSource_IDX = " + iSource.ToString() + " AND ";
				if (iParent >= 0)
					sql += " XParent_IDX = " + iParent.ToString() + " AND ";
				if (iStatus >= 0)
					sql += " XStatus = " + iStatus.ToString() + " AND ";
				// XCurrent is always compared, so the WHERE clause never ends on a dangling AND.
				// Example: owner "ab", iSource -1, iParent 3, iStatus -1, iCurrent 1 gives "...
				// WHERE  XOwner like 'ab' AND  XParent_IDX = 3 AND  XCurrent = 1".
				sql += " XCurrent = " + iCurrent.ToString();
				
				m.GetDBbySql(connectStr, sql, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// The query text is handed to the model unchanged; this wrapper adds only the conversion
		/// and error capture.
		/// </summary>
		public static ObservableCollection<XPBPrescribeCustomerize> XPBPrescribeCustomerize_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// GetDBHead is the header-only counterpart of GetDB; the result is converted as a single
		/// record.
		/// </summary>
		public static XPBPrescribeCustomerize XPBPrescribeCustomerize_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{

			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				m.GetDBHead(connectStr, iID, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VM(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XPBPrescribeCustomerize> XPBPrescribeCustomerize_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{

			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Returns the same column list that ListDBHead selects, so the two must be kept in step
		/// when header columns change.
		/// </summary>
		public static string XPBPrescribeCustomerize_GetDBHeadFields(out string ServiceError)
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

		public static ObservableCollection<XPBPrescribeCustomerize> XPBPrescribeCustomerize_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				// Same filter building as ListDB, but only the header columns are selected, so the
				// Cm fields of the results are not read from this query.
				var sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeCustomerize WHERE ";
				if (XOwner != null && XOwner != "")
					sql += " XOwner like '" + XOwner.Replace("'", "''") +"' AND ";
				if (iSource >= 0)
					sql += " XSource_IDX = " + iSource.ToString() + " AND ";
				if (iParent >= 0)
					sql += " XParent_IDX = " + iParent.ToString() + " AND ";
				if (iStatus >= 0)
					sql += " XStatus = " + iStatus.ToString() + " AND ";
				sql += " XCurrent = " + iCurrent.ToString();
				
				// GetDBHeadbySql is used here rather than GetDBbySql, in step with the header-only
				// column list above.
				m.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		
		public static ObservableCollection<XPBPrescribeCustomerize> XPBPrescribeCustomerize_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
		{

			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// IsDistinct and nMax are passed straight to the model together with the filter text.
		/// </summary>
		public static ObservableCollection<XPBPrescribeCustomerize> XPBPrescribeCustomerize_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
		{

			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XPBPrescribeCustomerize> XPBPrescribeCustomerize_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XPBPrescribeCustomerize> XPBPrescribeCustomerize_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeCustomerize();
				m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
				return PBPrescribeCustomerize_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}


		/// <summary>
		/// Copies a view model into a new model. Null strings become empty strings; other fields
		/// are copied as they are.
		/// </summary>
		public static PBPrescribeCustomerize PBPrescribeCustomerize_VM2M(XPBPrescribeCustomerize s)
		{
			var m = new PBPrescribeCustomerize();	
			m.IDX = s.IDX;
			m.XSource_IDX = s.XSource_IDX;
			m.XParent_IDX = s.XParent_IDX;
			m.XParent_TBL = s.XParent_TBL;
			m.XParent_OBJ = s.XParent_OBJ;
			// A null XCreateTime marks a record without header values: both timestamps are set to
			// the current local time and the privilege, current and status fields get fixed values
			// 2, 6, 1 and 2. These are written into `s`, so the caller's view model is changed
			// too, and any XTime or privileges it held are overwritten.
			if (s.XCreateTime == null)
			{
				s.XCreateTime = DateTime.Now;
				s.XTime = DateTime.Now;
				s.XReadPrvg = 2;
				s.XWritePrvg = 6;
				s.XCurrent = 1;
				s.XStatus = 2;
			}
			// Header fields are read from `s` only after the defaults above, so the model receives
			// either the caller's values or the filled defaults.
			m.XCreateTime = s.XCreateTime;
			m.XTime = s.XTime;
			m.XOwner = s.XOwner;
			m.XReadPrvg = s.XReadPrvg;
			m.XWritePrvg = s.XWritePrvg;
			m.XCurrent = s.XCurrent;
			m.XStatus = s.XStatus;
			// Each Cm text field is normalised so the model never receives a null for it.
			if (s.CmSymptom1 != null)
				m.CmSymptom1 = s.CmSymptom1;
			else
				m.CmSymptom1 = "";
			if (s.CmSymptom2 != null)
				m.CmSymptom2 = s.CmSymptom2;
			else
				m.CmSymptom2 = "";
			if (s.CmSymptom3 != null)
				m.CmSymptom3 = s.CmSymptom3;
			else
				m.CmSymptom3 = "";
			if (s.CmDrug != null)
				m.CmDrug = s.CmDrug;
			else
				m.CmDrug = "";
			if (s.CmFunctionality != null)
				m.CmFunctionality = s.CmFunctionality;
			else
				m.CmFunctionality = "";


			return m;
		}

		/// <summary>
		/// Copies a single model into a new view model, again turning null strings into empty
		/// strings. Only this node is copied; any rows linked through `next` are ignored.
		/// </summary>
		public static XPBPrescribeCustomerize PBPrescribeCustomerize_M2VM(PBPrescribeCustomerize s)
		{
			var m = new XPBPrescribeCustomerize();	
			m.IDX = s.IDX;
			m.XSource_IDX = s.XSource_IDX;
			m.XParent_IDX = s.XParent_IDX;
			m.XParent_TBL = s.XParent_TBL;
			m.XParent_OBJ = s.XParent_OBJ;
			m.XCreateTime = s.XCreateTime;
			m.XTime = s.XTime;
			m.XOwner = s.XOwner;
			m.XReadPrvg = s.XReadPrvg;
			m.XWritePrvg = s.XWritePrvg;
			m.XCurrent = s.XCurrent;
			m.XStatus = s.XStatus;
			if (s.CmSymptom1 != null)
				m.CmSymptom1 = s.CmSymptom1;
			else
				m.CmSymptom1 = "";
			if (s.CmSymptom2 != null)
				m.CmSymptom2 = s.CmSymptom2;
			else
				m.CmSymptom2 = "";
			if (s.CmSymptom3 != null)
				m.CmSymptom3 = s.CmSymptom3;
			else
				m.CmSymptom3 = "";
			if (s.CmDrug != null)
				m.CmDrug = s.CmDrug;
			else
				m.CmDrug = "";
			if (s.CmFunctionality != null)
				m.CmFunctionality = s.CmFunctionality;
			else
				m.CmFunctionality = "";


			return m;
		}

		/// <summary>
		/// Flattens a chain of models linked through `next` into a collection, keeping chain order.
		/// </summary>
		public static ObservableCollection<XPBPrescribeCustomerize> PBPrescribeCustomerize_M2VMList(PBPrescribeCustomerize s)
		{
			// A null model gives null, while a model whose IDX is not positive gives an empty
			// collection.
			if (s == null) return null;

			var  mList = new ObservableCollection<XPBPrescribeCustomerize>();
			// The walk stops at the first node with IDX of 0 or less, even if more nodes follow.
			// Example: IDX 5 then 0 then 7 yields only the row with IDX 5.
			for (; s != null && s.IDX > 0; s = (PBPrescribeCustomerize) s.next)
			{
				var m = new XPBPrescribeCustomerize();	
				m.IDX = s.IDX;
				m.XSource_IDX = s.XSource_IDX;
				m.XParent_IDX = s.XParent_IDX;
				m.XParent_TBL = s.XParent_TBL;
				m.XParent_OBJ = s.XParent_OBJ;
				m.XCreateTime = s.XCreateTime;
				m.XTime = s.XTime;
				m.XOwner = s.XOwner;
				m.XReadPrvg = s.XReadPrvg;
				m.XWritePrvg = s.XWritePrvg;
				m.XCurrent = s.XCurrent;
				m.XStatus = s.XStatus;
				if (s.CmSymptom1 != null)
					m.CmSymptom1 = s.CmSymptom1;
				else
					m.CmSymptom1 = "";
				if (s.CmSymptom2 != null)
					m.CmSymptom2 = s.CmSymptom2;
				else
					m.CmSymptom2 = "";
				if (s.CmSymptom3 != null)
					m.CmSymptom3 = s.CmSymptom3;
				else
					m.CmSymptom3 = "";
				if (s.CmDrug != null)
					m.CmDrug = s.CmDrug;
				else
					m.CmDrug = "";
				if (s.CmFunctionality != null)
					m.CmFunctionality = s.CmFunctionality;
				else
					m.CmFunctionality = "";


				mList.Add(m);
			}
			return mList;
		}

		/// <summary>
		/// Rebuilds a linked model chain from a collection, the reverse of M2VMList. Each element
		/// goes through VM2M, so defaults may be written into the collection's items.
		/// </summary>
		public static PBPrescribeCustomerize PBPrescribeCustomerize_VM2MList(ObservableCollection<XPBPrescribeCustomerize> aList)
		{
			// A null or empty collection gives null rather than an empty model.
			if (aList == null || aList.Count <= 0) return null;

			PBPrescribeCustomerize mList = null;
			PBPrescribeCustomerize mLast = null;
			foreach(XPBPrescribeCustomerize s in aList)
			{
				var m = PBPrescribeCustomerize_VM2M(s);
				
				// The first converted model becomes the head; each later one is attached to the
				// previous tail. Example: [a, b, c] gives a.next = b and b.next = c, with c ending
				// the chain.
				if (mLast == null)
					mList = m;
				else
 					mLast.next = m;
				mLast = m;
			}			
			return mList;
		}
		/// <summary>
		/// After AddDB the result is converted from the same model object, so whatever AddDB leaves
		/// on it is what the caller receives.
		/// </summary>
		public static XPBPrescribeSummary XPBPrescribeSummary_AddDB(string connectStr, XPBPrescribeSummary s, bool fChild, bool fCheckName, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = PBPrescribeSummary_VM2M(s);
				m.AddDB(connectStr, fChild, fCheckName);
				return PBPrescribeSummary_M2VM(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static XPBPrescribeSummary XPBPrescribeSummary_EditDB(string connectStr, XPBPrescribeSummary s, bool fChild, bool fCheckName, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = PBPrescribeSummary_VM2M(s);
				m.EditDB(connectStr, fChild, fCheckName);
				return PBPrescribeSummary_M2VM(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Same contract as the Customerize delete: the model's result on success, 0 and a message
		/// on an exception.
		/// </summary>
		public static int XPBPrescribeSummary_DeleteDB(string connectStr, XPBPrescribeSummary s, bool fChild, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = PBPrescribeSummary_VM2M(s);
				return m.DeleteDB(connectStr, fChild);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return 0;
			}
		}

		public static XPBPrescribeSummary XPBPrescribeSummary_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				m.GetDB(connectStr, iID, cLevel, maxLevel);
				return PBPrescribeSummary_M2VM(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XPBPrescribeSummary> XPBPrescribeSummary_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError) 
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				m.GetDBx(connectStr, IDX, cLevel, maxLevel);
				return PBPrescribeSummary_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XPBPrescribeSummary> XPBPrescribeSummary_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
				return PBPrescribeSummary_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Same filter rules as the Customerize ListDB, applied to the PrescribeSummary table:
		/// negative numbers skip a column, and the XCurrent comparison always closes the clause.
		/// </summary>
		public static ObservableCollection<XPBPrescribeSummary> XPBPrescribeSummary_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				var sql = "SELECT * from PrescribeSummary WHERE ";
				if (XOwner != null && XOwner != "")
					sql += " XOwner like '" + XOwner.Replace("'", "''") +"' AND ";
				if (iSource >= 0)
					sql += " XSource_IDX = " + iSource.ToString() + " AND ";
				if (iParent >= 0)
					sql += " XParent_IDX = " + iParent.ToString() + " AND ";
				if (iStatus >= 0)
					sql += " XStatus = " + iStatus.ToString() + " AND ";
				sql += " XCurrent = " + iCurrent.ToString();
				
				m.GetDBbySql(connectStr, sql, cLevel, maxLevel);
				return PBPrescribeSummary_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XPBPrescribeSummary> XPBPrescribeSummary_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
				return PBPrescribeSummary_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static XPBPrescribeSummary XPBPrescribeSummary_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
		{

			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				m.GetDBHead(connectStr, iID, cLevel, maxLevel);
				return PBPrescribeSummary_M2VM(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XPBPrescribeSummary> XPBPrescribeSummary_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
		{

			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				m.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
				return PBPrescribeSummary_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		/// <summary>
		/// Kept identical to the header columns selected by the Summary ListDBHead below.
		/// </summary>
		public static string XPBPrescribeSummary_GetDBHeadFields(out string ServiceError)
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

		public static ObservableCollection<XPBPrescribeSummary> XPBPrescribeSummary_ListDBHead(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				var sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus from PrescribeSummary WHERE ";
				if (XOwner != null && XOwner != "")
					sql += " XOwner like '" + XOwner.Replace("'", "''") +"' AND ";
				if (iSource >= 0)
					sql += " XSource_IDX = " + iSource.ToString() + " AND ";
				if (iParent >= 0)
					sql += " XParent_IDX = " + iParent.ToString() + " AND ";
				if (iStatus >= 0)
					sql += " XStatus = " + iStatus.ToString() + " AND ";
				sql += " XCurrent = " + iCurrent.ToString();
				
				// Results come back as header-only models flattened by
				// PBPrescribeSummary_M2VMList.
				m.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
				return PBPrescribeSummary_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		
		public static ObservableCollection<XPBPrescribeSummary> XPBPrescribeSummary_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
		{

			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				m.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
				return PBPrescribeSummary_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XPBPrescribeSummary> XPBPrescribeSummary_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
		{

			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				m.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
				return PBPrescribeSummary_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XPBPrescribeSummary> XPBPrescribeSummary_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				m.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
				return PBPrescribeSummary_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}

		public static ObservableCollection<XPBPrescribeSummary> XPBPrescribeSummary_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
		{
			try
			{
				ServiceError = null;
				var m = new PBPrescribeSummary();
				m.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
				return PBPrescribeSummary_M2VMList(m);

			}
			catch (Exception e)
			{
				ServiceError = e.Message;
				Console.WriteLine("ERROR: " + e.Message);
				return null;
			}
		}


		/// <summary>
		/// Same header copying and defaulting as the Customerize VM2M, plus the Su fields and two
		/// child lists.
		/// </summary>
		public static PBPrescribeSummary PBPrescribeSummary_VM2M(XPBPrescribeSummary s)
		{
			var m = new PBPrescribeSummary();	
			m.IDX = s.IDX;
			m.XSource_IDX = s.XSource_IDX;
			m.XParent_IDX = s.XParent_IDX;
			m.XParent_TBL = s.XParent_TBL;
			m.XParent_OBJ = s.XParent_OBJ;
			// The same fixed defaults are written into the caller's view model when XCreateTime is
			// null.
			if (s.XCreateTime == null)
			{
				s.XCreateTime = DateTime.Now;
				s.XTime = DateTime.Now;
				s.XReadPrvg = 2;
				s.XWritePrvg = 6;
				s.XCurrent = 1;
				s.XStatus = 2;
			}
			m.XCreateTime = s.XCreateTime;
			m.XTime = s.XTime;
			m.XOwner = s.XOwner;
			m.XReadPrvg = s.XReadPrvg;
			m.XWritePrvg = s.XWritePrvg;
			m.XCurrent = s.XCurrent;
			m.XStatus = s.XStatus;
			if (s.SuName != null)
				m.SuName = s.SuName;
			else
				m.SuName = "";
			if (s.SuDefinition != null)
				m.SuDefinition = s.SuDefinition;
			else
				m.SuDefinition = "";
			if (s.SuAdapt != null)
				m.SuAdapt = s.SuAdapt;
			else
				m.SuAdapt = "";
			// SuTotalNum is copied as is, with no null handling.
			m.SuTotalNum = s.SuTotalNum;

			// Child collections are converted by the matching list converters for explanations and
			// questions, so the model carries them as linked chains.
			m.aPrescribeExplanation = PBPrescribeExplanation_VM2MList(s.aPrescribeExplanation);
			m.aPrescribeQuestion = PBPrescribeQuestion_VM2MList(s.aPrescribeQuestion);

			return m;
		}

		/// <summary>
		/// Copies the Su fields with empty-string defaults and converts both child lists back into
		/// collections.
		/// </summary>
		public static XPBPrescribeSummary PBPrescribeSummary_M2VM(PBPrescribeSummary s)
		{
			var m = new XPBPrescribeSummary();	
			m.IDX = s.IDX;
			m.XSource_IDX = s.XSource_IDX;
			m.XParent_IDX = s.XParent_IDX;
			m.XParent_TBL = s.XParent_TBL;
			m.XParent_OBJ = s.XParent_OBJ;
			m.XCreateTime = s.XCreateTime;
			m.XTime = s.XTime;
			m.XOwner = s.XOwner;
			m.XReadPrvg = s.XReadPrvg;
			m.XWritePrvg = s.XWritePrvg;
			m.XCurrent = s.XCurrent;
			m.XStatus = s.XStatus;
			if (s.SuName != null)
				m.SuName = s.SuName;
			else
				m.SuName = "";
			if (s.SuDefinition != null)
				m.SuDefinition = s.SuDefinition;
			else
				m.SuDefinition = "";
			if (s.SuAdapt != null)
				m.SuAdapt = s.SuAdapt;
			else
				m.SuAdapt = "";
			m.SuTotalNum = s.SuTotalNum;

			// Child chains are flattened by their own M2VMList converters, which return only the
			// linked rows they accept.
			m.aPrescribeExplanation = PBPrescribeExplanation_M2VMList(s.aPrescribeExplanation);
			m.aPrescribeQuestion = PBPrescribeQuestion_M2VMList(s.aPrescribeQuestion);

			return m;
		}
	}
}
