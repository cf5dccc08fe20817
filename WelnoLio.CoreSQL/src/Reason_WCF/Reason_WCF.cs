/*
 * Exposes a service-facing layer over four related record types (chapter, drug, study and
 * prescription) kept in SQL Server tables named DrugReasonChapter, DrugReasonDrug, DrugReasonStudy
 * and DrugReasonPrescription. Each public static wrapper follows the same path: it turns the
 * X-prefixed transport object into its model with a VM2M mapper, calls the model's own database
 * method, and maps the result back with M2VM or M2VMList. Any exception is caught, its message is
 * returned through the out parameter ServiceError and printed to the console, and the wrapper
 * returns null or 0. Models are singly linked through next, while transport lists are
 * ObservableCollections, so each entity has a pair of list mappers that convert between the two
 * shapes and recurse into child lists: a chapter carries drug and prescription lists, and a drug
 * carries a study list. A separate group of instance methods empties all four tables and reports
 * how many rows each one held.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data.SqlClient;
using System.ServiceModel;


using Com.Torvilio.Reason;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Reason_WCF
{
    [Serializable]
    public class Reason_WCF
    {
        /// <summary>
        /// This line break serves two purposes: it separates the statements in the SQL batches
        /// built below, and it ends each line of the report that ClearAllDB returns.
        /// </summary>
        private string sRN = "\r\n";
        #region ClearAll
        /// <summary>
        /// Empties the chapter, drug, study and prescription tables in that order, each through its
        /// own connection, and returns one report line per table giving the row count that table
        /// held before it was cleared. For example, tables holding 3, 10, 0 and 4 rows give four
        /// lines ending in 3, 10, 0 and 4, each followed by CR LF. Nothing is caught here, so if a
        /// later table fails, the earlier tables are already empty and no report is returned.
        /// </summary>
        public string ClearAllDB(string connStr)
        {
            // The report grows by one line per table, and i is reused to hold each table's
            // pre-clear count.
            string sRes = "";
            int i;
            i = XDGDrugReasonChapter_ClearDB(connStr);
            sRes += "Clear DGDrugReasonChapter: " + i.ToString() + sRN; 
            i = XDGDrugReasonDrug_ClearDB(connStr);
            sRes += "Clear DGDrugReasonDrug: " + i.ToString() + sRN; 
            i = XDGDrugReasonStudy_ClearDB(connStr);
            sRes += "Clear DGDrugReasonStudy: " + i.ToString() + sRN; 
            i = XDGDrugReasonPrescription_ClearDB(connStr);
            sRes += "Clear DGDrugReasonPrescription: " + i.ToString() + sRN; 
            return sRes;
        }
        /// <summary>
        /// Counts the rows in DrugReasonChapter, then truncates the table and reseeds its identity
        /// in a single batch. It returns the count taken before the truncation, so the number tells
        /// how many rows were removed.
        /// </summary>
        public int XDGDrugReasonChapter_ClearDB(string connStr)
        {
            string SQLp = "Select Count(*) from DrugReasonChapter " + sRN;
            // TRUNCATE removes every row without a WHERE clause. The DBCC CHECKIDENT appended to
            // the same batch sets the identity seed back to 1, so the first row inserted after a
            // clear gets identity 1 again.
            string SQLd = "Truncate Table DrugReasonChapter " + sRN;
            SQLd += "DBCC CHECKIDENT ('DrugReasonChapter', RESEED, 1) " + sRN;

            SqlConnection connection = new SqlConnection(connStr); //創建一個connection 實體

            // Both commands are bound to the one connection and run one after the other once it is
            // opened.
            SqlCommand commandP = new SqlCommand(SQLp, connection);
            SqlCommand commandD = new SqlCommand(SQLd, connection);

            connection.Open();
            // SQL Server returns COUNT(*) as an int, which is why the boxed scalar can be unboxed
            // straight to int. This count has to run before the truncate batch, or it would always
            // read 0.
            int DataLeft = (int)commandP.ExecuteScalar();

            int DataDel = commandD.ExecuteNonQuery();
            connection.Close();
            return DataLeft;
        }
        /// <summary>
        /// Performs the same count, truncate and reseed sequence on DrugReasonDrug and returns the
        /// number of rows the table held just before it was emptied.
        /// </summary>
        public int XDGDrugReasonDrug_ClearDB(string connStr)
        {
            string SQLp = "Select Count(*) from DrugReasonDrug " + sRN;
            string SQLd = "Truncate Table DrugReasonDrug " + sRN;
            // The reseed uses the same table name as the truncate, so each table's identity
            // numbering restarts on its own.
            SQLd += "DBCC CHECKIDENT ('DrugReasonDrug', RESEED, 1) " + sRN;

            SqlConnection connection = new SqlConnection(connStr); //創建一個connection 實體

            SqlCommand commandP = new SqlCommand(SQLp, connection);
            SqlCommand commandD = new SqlCommand(SQLd, connection);

            connection.Open();
            int DataLeft = (int)commandP.ExecuteScalar();

            int DataDel = commandD.ExecuteNonQuery();
            connection.Close();
            return DataLeft;
        }
        /// <summary>
        /// Clears DrugReasonStudy: it reads the row count first, then runs the truncate and the
        /// identity reseed as one batch, and returns the earlier count.
        /// </summary>
        public int XDGDrugReasonStudy_ClearDB(string connStr)
        {
            string SQLp = "Select Count(*) from DrugReasonStudy " + sRN;
            string SQLd = "Truncate Table DrugReasonStudy " + sRN;
            SQLd += "DBCC CHECKIDENT ('DrugReasonStudy', RESEED, 1) " + sRN;

            SqlConnection connection = new SqlConnection(connStr); //創建一個connection 實體

            SqlCommand commandP = new SqlCommand(SQLp, connection);
            SqlCommand commandD = new SqlCommand(SQLd, connection);

            connection.Open();
            // The count is read on the open connection before the destructive batch, because
            // afterwards the table is empty.
            int DataLeft = (int)commandP.ExecuteScalar();

            int DataDel = commandD.ExecuteNonQuery();
            connection.Close();
            return DataLeft;
        }
        /// <summary>
        /// Clears DrugReasonPrescription with the same steps as the other three clear methods and
        /// returns its row count from before the clear. It is the last table that ClearAllDB
        /// empties.
        /// </summary>
        public int XDGDrugReasonPrescription_ClearDB(string connStr)
        {
            string SQLp = "Select Count(*) from DrugReasonPrescription " + sRN;
            string SQLd = "Truncate Table DrugReasonPrescription " + sRN;
            SQLd += "DBCC CHECKIDENT ('DrugReasonPrescription', RESEED, 1) " + sRN;

            SqlConnection connection = new SqlConnection(connStr); //創建一個connection 實體

            SqlCommand commandP = new SqlCommand(SQLp, connection);
            SqlCommand commandD = new SqlCommand(SQLd, connection);

            connection.Open();
            // The cast to int depends on COUNT(*) producing an int scalar. A COUNT_BIG query would
            // return a long and this unboxing would throw.
            int DataLeft = (int)commandP.ExecuteScalar();

            int DataDel = commandD.ExecuteNonQuery();
            connection.Close();
            return DataLeft;
        }
        #endregion

   

        #region XDGDrugReasonChapter WCF FUNCTION

		#region XDGDrugReasonChapter Operation

        /// <summary>
        /// Insert path for a chapter. The transport object is mapped to a model (with defaults
        /// stamped on it if it has no creation time), the model's AddDB stores it with fChild and
        /// fCheckName passed through unchanged, and the model as it stands after the insert is
        /// mapped back for the caller. On an exception the message goes to ServiceError and the
        /// console, and null is returned.
        /// </summary>
        public static XDGDrugReasonChapter XDGDrugReasonChapter_AddDB(string connectStr, XDGDrugReasonChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // This is set first because an out parameter must be assigned on every path. It
                // stays null on success, so callers can test it to tell whether the call worked.
                ServiceError = null;
                DGDrugReasonChapter pObj = DGDrugReasonChapter_VM2M(s);
                pObj.AddDB(connectStr, fChild, fCheckName);
                return DGDrugReasonChapter_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Update path for a chapter, shaped like the insert wrapper: map, let the model's EditDB
        /// write it with the same two flags, then return a fresh transport copy of the model. An
        /// exception yields null plus the message in ServiceError.
        /// </summary>
        public static XDGDrugReasonChapter XDGDrugReasonChapter_EditDB(string connectStr, XDGDrugReasonChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter pObj = DGDrugReasonChapter_VM2M(s);
                pObj.EditDB(connectStr, fChild, fCheckName);
                return DGDrugReasonChapter_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Saves each chapter in aList in turn and writes the re-mapped result back into the same
        /// slot. The caller's collection is therefore updated in place, and each assignment through
        /// the indexer raises a Replace change. Processing stops at the first exception: earlier
        /// items have already been saved and replaced, while the failing item and everything after
        /// it are left as they were, and only that exception's message reaches ServiceError.
        /// </summary>
        public static void XDGDrugReasonChapter_EditListDB(string connectStr, ObservableCollection<XDGDrugReasonChapter> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                for (int i = 0; i < aList.Count; i++)
                {
                    DGDrugReasonChapter pObj = DGDrugReasonChapter_VM2M(aList[i]);
                    pObj.EditDB(connectStr, fChild, fCheckName);
                    // Storing the mapped model back into the collection means any values EditDB
                    // set on the model become visible to the caller.
                    aList[i] = DGDrugReasonChapter_M2VM(pObj);
                }
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
            }
        }
        /// <summary>
        /// Runs the model's ResetLink with aSubList on every chapter and replaces each item in
        /// aList with the re-mapped result. Unlike the other wrappers, it takes no connection
        /// string, has no try/catch and no ServiceError, so any exception reaches the caller, and
        /// items already processed stay replaced. Because each item passes through VM2M, items with
        /// no creation time also pick up the default bookkeeping values.
        /// </summary>
        public static void XDGDrugReasonChapter_ResetLink(ObservableCollection<XDGDrugReasonChapter> aList, List<SubjectXX> aSubList)
        {
            
            for (int i = 0; i < aList.Count; i++)
            {
                DGDrugReasonChapter pObj = DGDrugReasonChapter_VM2M(aList[i]);
                pObj.ResetLink(aSubList);
                aList[i] = DGDrugReasonChapter_M2VM(pObj);
            }
            
        }

        /// <summary>
        /// Returns whatever the model's DeleteDB returns for the mapped chapter, with fChild passed
        /// through, or 0 after an exception. Since the model can also return 0, a caller should
        /// check ServiceError to tell the two cases apart.
        /// </summary>
        public static int XDGDrugReasonChapter_DeleteDB(string connectStr, XDGDrugReasonChapter s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter pObj = DGDrugReasonChapter_VM2M(s);
                return pObj.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
		#endregion 
		#region XDGDrugReasonChapter Query   

        /// <summary>
        /// Loads one chapter by iID into a new model and maps it back with M2VM. M2VM copies the
        /// model without checking IDX, so on success the caller always gets an object, whereas the
        /// list mappers skip nodes whose IDX is 0 or less. cLevel and maxLevel are passed to the
        /// model unchanged.
        /// </summary>
        public static XDGDrugReasonChapter XDGDrugReasonChapter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter pObj = new DGDrugReasonChapter();
                pObj.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills a model through GetDBx with IDX and converts the resulting chain into a
        /// collection. If the first node's IDX is 0 or less, the collection comes back empty rather
        /// than null.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> XDGDrugReasonChapter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
                Ax.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }   
        /// <summary>
        /// Loads the chapters that the model's GetDBbyPar selects for iPar and returns them in
        /// chain order, stopping at the first node with IDX of 0 or less.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> XDGDrugReasonChapter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
                Ax.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Builds a SELECT * over DrugReasonChapter from optional filters and runs it through the
        /// model's GetDBbySql. A negative iSource, iParent or iStatus, or a null or empty XOwner,
        /// leaves that filter out. The XCurrent test is always appended last, and that is also what
        /// stops the WHERE clause from ending in a dangling AND. For example, an empty XOwner,
        /// iSource -1, iParent 5, iStatus -1 and iCurrent 1 give WHERE XParent_IDX = 5 AND XCurrent
        /// = 1 (with extra spaces). iCurrent has no skip value, so XCurrent is always filtered.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> XDGDrugReasonChapter_ListDB(string connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
                string SQL = "SELECT * from DrugReasonChapter WHERE ";
                // XOwner is compared with LIKE, so % and _ inside it act as wildcards. Each single
                // quote is doubled, so a value such as a'b is written as 'a''b' and stays a single
                // string literal.
                if (XOwner != null && XOwner != "") SQL += " XOwner like '" + XOwner.Replace("'", "''") + "' AND "; 
				if (iSource >= 0) SQL += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) SQL += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) SQL += " XStatus = " + iStatus.ToString() + " AND ";
                SQL += " XCurrent = " + iCurrent.ToString();
                Ax.GetDBbySql(connectStr, SQL, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Passes myQuery to the model exactly as given and maps the resulting chain. The query
        /// text is neither checked nor changed here.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> XDGDrugReasonChapter_GetDBbySql(string connectStr, String myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
                Ax.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 

        #region XDGDrugReasonChapter Find   
        /// <summary>
        /// Looks up chapters through the model's FindByChName using sValue, iSource and iParent,
        /// and returns the matches in chain order. An exception gives null and the message in
        /// ServiceError.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> XDGDrugReasonChapter_FindByChName(string connectStr, String sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
                Ax.FindByChName(connectStr, sValue, iSource, iParent);
                return DGDrugReasonChapter_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion        

        #region XDGDrugReasonChapter WCF Head Only FUNCTION  
		#region XDGDrugReasonChapter Query Head Only   
        /// <summary>
        /// Head-only counterpart of XDGDrugReasonChapter_GetDB: the model's GetDBHead fills the
        /// object. M2VM then turns any text field still null after the load into an empty string
        /// and leaves null child chains as null lists.
        /// </summary>
        public static XDGDrugReasonChapter XDGDrugReasonChapter_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
                Ax.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VM(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head-only load of the chapters that GetDBHeadbyPar selects for iPar, returned as a
        /// collection through the list mapper.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> XDGDrugReasonChapter_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
                Ax.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the fixed column list that XDGDrugReasonChapter_ListDBHead selects: the twelve
        /// shared bookkeeping columns plus ChName. The same text is written out separately in that
        /// method, so a column added to one must be added to the other to keep them in step.
        /// </summary>
        public static string XDGDrugReasonChapter_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,ChName";
                
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Applies the same optional filters as XDGDrugReasonChapter_ListDB, but selects only the
        /// columns listed in Af and loads the rows through GetDBHeadbySql. Columns outside that
        /// list, such as the longer chapter text fields, are not read by this query.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> XDGDrugReasonChapter_ListDBHead(string connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
                String Af = "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,ChName";

                // The column list replaces the * of the full query. The WHERE clause that follows
                // is built exactly as in the full list method.
                string SQL = "SELECT "+ Af + " from DrugReasonChapter WHERE ";
                if (XOwner != null && XOwner != "") SQL += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) SQL += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) SQL += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) SQL += " XStatus = " + iStatus.ToString() + " AND ";
                SQL += " XCurrent = " + iCurrent.ToString();
                Ax.GetDBHeadbySql(connectStr, SQL, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 

        #region XDGDrugReasonChapter List Head Only   
        /// <summary>
        /// Passes sFilter to the model's GetDBHeadbyFilter and maps the chain it builds. How the
        /// filter text is placed into SQL is decided by the model.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> XDGDrugReasonChapter_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
                Ax.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		/// <summary>
		/// Same as XDGDrugReasonChapter_GetDBHeadbyFilter, with IsDistinct and nMax added. Both are
		/// passed to the model's GetDBHeadbyFilterX unchanged.
		/// </summary>
		public static ObservableCollection<XDGDrugReasonChapter> XDGDrugReasonChapter_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
				Ax.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Runs the caller-supplied sQuery through the model's GetDBHeadbySqlX and returns the
        /// mapped chain. Nothing here alters the query.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> XDGDrugReasonChapter_GetDBHeadbySqlX(string connectStr, String sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
                Ax.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head-only variant that runs a complete caller-supplied query through GetDBHeadbySql.
        /// XDGDrugReasonChapter_ListDBHead uses the same model call after building its own SELECT.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> XDGDrugReasonChapter_GetDBHeadbySql(string connectStr, String myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonChapter Ax = new DGDrugReasonChapter();
                Ax.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugReasonChapter_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 
        #endregion 

        #region XDGDrugReasonChapter Mapping
        /// <summary>
        /// Copies a transport chapter into a new model. When XCreateTime is null, the record is
        /// treated as new: XCreateTime and XTime are set to the current local time, and XReadPrvg,
        /// XWritePrvg, XCurrent and XStatus get 2, 6, 1 and 2. Null text fields become empty
        /// strings, and the drug and prescription collections are converted into linked chains. A
        /// null s throws at the first field read, and the wrappers catch that like any other
        /// failure.
        /// </summary>
        public static DGDrugReasonChapter DGDrugReasonChapter_VM2M(XDGDrugReasonChapter s)
        {
            DGDrugReasonChapter myobj = new DGDrugReasonChapter();
            myobj.IDX = s.IDX;
            myobj.XSource_IDX = s.XSource_IDX;
            myobj.XParent_IDX = s.XParent_IDX;
            myobj.XParent_TBL = s.XParent_TBL;
            myobj.XParent_OBJ = s.XParent_OBJ;
            // The defaults are written onto s itself before being copied, so the caller's object
            // keeps them after the call, and mapping the same object a second time keeps the first
            // timestamp.
            if(s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                // XTime gets its own DateTime.Now call, so it can differ slightly from
                // XCreateTime.
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            myobj.XCreateTime = s.XCreateTime;
            myobj.XTime = s.XTime;
            myobj.XOwner = s.XOwner;
            myobj.XReadPrvg = s.XReadPrvg;
            myobj.XWritePrvg = s.XWritePrvg;
            myobj.XCurrent = s.XCurrent;
            myobj.XStatus = s.XStatus;
            // Swapping null for an empty string here means the model never holds null in these
            // text fields.
            if (s.Chapter != null ) myobj.Chapter = s.Chapter;
            else myobj.Chapter = "";
            if (s.ChName != null ) myobj.ChName = s.ChName;
            else myobj.ChName = "";
            if (s.ChDefinition != null ) myobj.ChDefinition = s.ChDefinition;
            else myobj.ChDefinition = "";
            if (s.ChDiagnose != null ) myobj.ChDiagnose = s.ChDiagnose;
            else myobj.ChDiagnose = "";
            if (s.ChCurrentStudy != null ) myobj.ChCurrentStudy = s.ChCurrentStudy;
            else myobj.ChCurrentStudy = "";
            if (s.ChPictureFile != null ) myobj.ChPictureFile = s.ChPictureFile;
            else myobj.ChPictureFile = "";
            if (s.ChVideoFile != null ) myobj.ChVideoFile = s.ChVideoFile;
            else myobj.ChVideoFile = "";
            // Child collections are converted through their own VM2MList mappers. A null or empty
            // collection becomes a null chain, not an empty one, and each child item gets the same
            // default stamping.
            myobj.aDrugReasonDrug = DGDrugReasonDrug_VM2MList(s.aDrugReasonDrug);
            myobj.aDrugReasonPrescription = DGDrugReasonPrescription_VM2MList(s.aDrugReasonPrescription);
            return myobj;
        }
        /// <summary>
        /// Copies a model chapter into a new transport object field by field, without checking IDX.
        /// Null text becomes an empty string, and both child chains become collections through
        /// their list mappers, so a null chain yields a null list.
        /// </summary>
        public static XDGDrugReasonChapter DGDrugReasonChapter_M2VM(DGDrugReasonChapter s)
        {
            XDGDrugReasonChapter myobj = new XDGDrugReasonChapter();
            myobj.IDX = s.IDX;
            myobj.XSource_IDX = s.XSource_IDX;
            myobj.XParent_IDX = s.XParent_IDX;
            myobj.XParent_TBL = s.XParent_TBL;
            myobj.XParent_OBJ = s.XParent_OBJ;
            myobj.XCreateTime = s.XCreateTime;
            myobj.XTime = s.XTime;
            myobj.XOwner = s.XOwner;
            myobj.XReadPrvg = s.XReadPrvg;
            myobj.XWritePrvg = s.XWritePrvg;
            myobj.XCurrent = s.XCurrent;
            myobj.XStatus = s.XStatus;
            if (s.Chapter != null ) myobj.Chapter = s.Chapter;
            else myobj.Chapter = "";
            if (s.ChName != null ) myobj.ChName = s.ChName;
            else myobj.ChName = "";
            if (s.ChDefinition != null ) myobj.ChDefinition = s.ChDefinition;
            else myobj.ChDefinition = "";
            if (s.ChDiagnose != null ) myobj.ChDiagnose = s.ChDiagnose;
            else myobj.ChDiagnose = "";
            if (s.ChCurrentStudy != null ) myobj.ChCurrentStudy = s.ChCurrentStudy;
            else myobj.ChCurrentStudy = "";
            if (s.ChPictureFile != null ) myobj.ChPictureFile = s.ChPictureFile;
            else myobj.ChPictureFile = "";
            if (s.ChVideoFile != null ) myobj.ChVideoFile = s.ChVideoFile;
            else myobj.ChVideoFile = "";
            // The drug list mapper recurses into each drug's study chain, so one call here
            // converts the whole chapter, drug and study tree below this chapter.
            myobj.aDrugReasonDrug = DGDrugReasonDrug_M2VMList(s.aDrugReasonDrug);
            myobj.aDrugReasonPrescription = DGDrugReasonPrescription_M2VMList(s.aDrugReasonPrescription);
            return myobj;
        }
        /// <summary>
        /// Walks the model chain through next and builds one transport chapter per node. The walk
        /// stops at the end of the chain or at the first node whose IDX is 0 or less. A null s
        /// gives null, while a chain whose head has IDX 0 gives an empty collection. For example, a
        /// chain with IDX 7, 9, 0, 12 yields two items, and the node after the 0 is never reached.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> DGDrugReasonChapter_M2VMList(DGDrugReasonChapter s) 
        {
            if (s == null) return null;
            ObservableCollection<XDGDrugReasonChapter> myobj = new ObservableCollection<XDGDrugReasonChapter>();
            for (; s != null && s.IDX>0;s = s.next) 
            {
                XDGDrugReasonChapter Ax = new XDGDrugReasonChapter();
                Ax.IDX = s.IDX;
                Ax.XSource_IDX = s.XSource_IDX;
                Ax.XParent_IDX = s.XParent_IDX;
                Ax.XParent_TBL = s.XParent_TBL;
                Ax.XParent_OBJ = s.XParent_OBJ;
                Ax.XCreateTime = s.XCreateTime;
                Ax.XTime = s.XTime;
                Ax.XOwner = s.XOwner;
                Ax.XReadPrvg = s.XReadPrvg;
                Ax.XWritePrvg = s.XWritePrvg;
                Ax.XCurrent = s.XCurrent;
                Ax.XStatus = s.XStatus;
                if (s.Chapter != null ) Ax.Chapter = s.Chapter;
                else Ax.Chapter = "";
                if (s.ChName != null ) Ax.ChName = s.ChName;
                else Ax.ChName = "";
                if (s.ChDefinition != null ) Ax.ChDefinition = s.ChDefinition;
                else Ax.ChDefinition = "";
                if (s.ChDiagnose != null ) Ax.ChDiagnose = s.ChDiagnose;
                else Ax.ChDiagnose = "";
                if (s.ChCurrentStudy != null ) Ax.ChCurrentStudy = s.ChCurrentStudy;
                else Ax.ChCurrentStudy = "";
                if (s.ChPictureFile != null ) Ax.ChPictureFile = s.ChPictureFile;
                else Ax.ChPictureFile = "";
                if (s.ChVideoFile != null ) Ax.ChVideoFile = s.ChVideoFile;
                else Ax.ChVideoFile = "";
                // Each node's child chains are converted here as well, so list results carry their
                // nested drugs and prescriptions.
                Ax.aDrugReasonDrug = DGDrugReasonDrug_M2VMList(s.aDrugReasonDrug);
                Ax.aDrugReasonPrescription = DGDrugReasonPrescription_M2VMList(s.aDrugReasonPrescription);
                myobj.Add(Ax);
            }
            return myobj;
        }
        /// <summary>
        /// Turns a collection of chapters into a singly linked model chain in the same order and
        /// returns its head. myObj tracks the tail, so each node is attached without walking the
        /// chain. For items A, B and C, the result is A, with A.next = B and B.next = C. Null or
        /// empty input returns null.
        /// </summary>
        public static DGDrugReasonChapter DGDrugReasonChapter_VM2MList(ObservableCollection<XDGDrugReasonChapter> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            DGDrugReasonChapter myRoot = null;
            DGDrugReasonChapter myObj = null;
            foreach (XDGDrugReasonChapter myOne in aList)
            {
                DGDrugReasonChapter myM = DGDrugReasonChapter_VM2M(myOne);
                // On the first pass there is no tail yet, so the new node becomes the head. After
                // that, each node is hung on the previous node's next.
                if (myObj == null) myRoot = myM;
                else myObj.next = myM;
                myObj = myM;
            } 
            return myRoot;
        }
		#endregion
        #endregion

		#region XDGDrugReasonDrug WCF FUNCTION

		#region XDGDrugReasonDrug Operation

        /// <summary>
        /// Insert path for a drug. The mapped model (including its study chain) is stored by the
        /// model's AddDB with fChild and fCheckName, and the model as it stands afterwards is
        /// mapped back. Failures return null with the message in ServiceError and on the console.
        /// </summary>
        public static XDGDrugReasonDrug XDGDrugReasonDrug_AddDB(string connectStr, XDGDrugReasonDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug pObj = DGDrugReasonDrug_VM2M(s);
                pObj.AddDB(connectStr, fChild, fCheckName);
                return DGDrugReasonDrug_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Update path for a drug: map, call EditDB with the two flags, and return a fresh
        /// transport copy. Unlike the chapter section, there is no list-edit or ResetLink wrapper
        /// for drugs.
        /// </summary>
        public static XDGDrugReasonDrug XDGDrugReasonDrug_EditDB(string connectStr, XDGDrugReasonDrug s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug pObj = DGDrugReasonDrug_VM2M(s);
                pObj.EditDB(connectStr, fChild, fCheckName);
                return DGDrugReasonDrug_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes through the model's DeleteDB with fChild and returns its result, or 0 after an
        /// exception. ServiceError distinguishes a failure from a real 0.
        /// </summary>
        public static int XDGDrugReasonDrug_DeleteDB(string connectStr, XDGDrugReasonDrug s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug pObj = DGDrugReasonDrug_VM2M(s);
                return pObj.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
		#endregion 
		#region XDGDrugReasonDrug Query   

        /// <summary>
        /// Loads a single drug by iID and maps it with M2VM. Like the chapter version, it returns
        /// an object even when the loaded IDX is 0 or less.
        /// </summary>
        public static XDGDrugReasonDrug XDGDrugReasonDrug_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug pObj = new DGDrugReasonDrug();
                pObj.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Fills a drug chain through GetDBx for IDX and returns it as a collection, cut off at the
        /// first node whose IDX is not positive.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonDrug> XDGDrugReasonDrug_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
                Ax.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }   
        /// <summary>
        /// Returns the drugs that the model's GetDBbyPar loads for iPar, each with its mapped study
        /// list.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonDrug> XDGDrugReasonDrug_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
                Ax.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Builds a SELECT * over DrugReasonDrug from the same optional filters as the chapter list
        /// and runs it through GetDBbySql. For example, XOwner x%, iSource 2 and every other filter
        /// negative, with iCurrent 0, produce XOwner like 'x%' AND XSource_IDX = 2 AND XCurrent =
        /// 0.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonDrug> XDGDrugReasonDrug_ListDB(string connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
                string SQL = "SELECT * from DrugReasonDrug WHERE ";
                // Quotes in XOwner are doubled before the value is placed between single quotes,
                // and LIKE treats any % or _ in it as a pattern.
                if (XOwner != null && XOwner != "") SQL += " XOwner like '" + XOwner.Replace("'", "''") + "' AND "; 
				if (iSource >= 0) SQL += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) SQL += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) SQL += " XStatus = " + iStatus.ToString() + " AND ";
                SQL += " XCurrent = " + iCurrent.ToString();
                Ax.GetDBbySql(connectStr, SQL, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Runs the caller's complete query through the model's GetDBbySql and maps the drugs it
        /// returns, passing cLevel and maxLevel through.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonDrug> XDGDrugReasonDrug_GetDBbySql(string connectStr, String myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
                Ax.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 

        #region XDGDrugReasonDrug Find   
        /// <summary>
        /// Looks up drugs through the model's FindByDgName with sValue, iSource and iParent, and
        /// returns the matches as a collection, or null on failure.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonDrug> XDGDrugReasonDrug_FindByDgName(string connectStr, String sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
                Ax.FindByDgName(connectStr, sValue, iSource, iParent);
                return DGDrugReasonDrug_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion        

        #region XDGDrugReasonDrug WCF Head Only FUNCTION  
		#region XDGDrugReasonDrug Query Head Only   
        /// <summary>
        /// Head-only load of one drug by iID. M2VM turns any text that is still null into an empty
        /// string and any missing study chain into a null list.
        /// </summary>
        public static XDGDrugReasonDrug XDGDrugReasonDrug_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
                Ax.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VM(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head-only load of the drugs that GetDBHeadbyPar selects for iPar, mapped in chain order.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonDrug> XDGDrugReasonDrug_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
                Ax.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the head column list used by XDGDrugReasonDrug_ListDBHead: the twelve shared
        /// bookkeeping columns plus DgName. The two copies of the list must be kept identical by
        /// hand.
        /// </summary>
        public static string XDGDrugReasonDrug_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,DgName";
                
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Same filter building as XDGDrugReasonDrug_ListDB, but selects only the columns in Af and
        /// loads the rows through GetDBHeadbySql, so drug columns outside that list are not read.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonDrug> XDGDrugReasonDrug_ListDBHead(string connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
                String Af = "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,DgName";

                string SQL = "SELECT "+ Af + " from DrugReasonDrug WHERE ";
                if (XOwner != null && XOwner != "") SQL += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) SQL += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) SQL += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) SQL += " XStatus = " + iStatus.ToString() + " AND ";
                SQL += " XCurrent = " + iCurrent.ToString();
                Ax.GetDBHeadbySql(connectStr, SQL, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 

        #region XDGDrugReasonDrug List Head Only   
        /// <summary>
        /// Passes sFilter to the drug model's GetDBHeadbyFilter and maps the resulting chain.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonDrug> XDGDrugReasonDrug_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
                Ax.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		/// <summary>
		/// Filter variant that also passes IsDistinct and nMax to the model's GetDBHeadbyFilterX
		/// without interpreting them.
		/// </summary>
		public static ObservableCollection<XDGDrugReasonDrug> XDGDrugReasonDrug_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
				Ax.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Runs sQuery through the drug model's GetDBHeadbySqlX and returns the mapped chain, or
        /// null on failure.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonDrug> XDGDrugReasonDrug_GetDBHeadbySqlX(string connectStr, String sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
                Ax.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs myQuery through GetDBHeadbySql. This is the same model call
        /// XDGDrugReasonDrug_ListDBHead uses after building its own query.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonDrug> XDGDrugReasonDrug_GetDBHeadbySql(string connectStr, String myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonDrug Ax = new DGDrugReasonDrug();
                Ax.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugReasonDrug_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 
        #endregion 

        #region XDGDrugReasonDrug Mapping
        /// <summary>
        /// Copies a transport drug into a new model. If XCreateTime is null, the caller's object
        /// first receives the current time in XCreateTime and XTime and the values 2, 6, 1 and 2 in
        /// the access and state fields. Null text fields become empty strings, and the study
        /// collection becomes a linked chain, or null if it is empty.
        /// </summary>
        public static DGDrugReasonDrug DGDrugReasonDrug_VM2M(XDGDrugReasonDrug s)
        {
            DGDrugReasonDrug myobj = new DGDrugReasonDrug();
            myobj.IDX = s.IDX;
            myobj.XSource_IDX = s.XSource_IDX;
            myobj.XParent_IDX = s.XParent_IDX;
            myobj.XParent_TBL = s.XParent_TBL;
            myobj.XParent_OBJ = s.XParent_OBJ;
            // Only a null creation time triggers the defaults, so a drug that already has one
            // keeps whatever privilege and status values it carries.
            if(s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            myobj.XCreateTime = s.XCreateTime;
            myobj.XTime = s.XTime;
            myobj.XOwner = s.XOwner;
            myobj.XReadPrvg = s.XReadPrvg;
            myobj.XWritePrvg = s.XWritePrvg;
            myobj.XCurrent = s.XCurrent;
            myobj.XStatus = s.XStatus;
            if (s.DgName != null ) myobj.DgName = s.DgName;
            else myobj.DgName = "";
            if (s.DgOrigin != null ) myobj.DgOrigin = s.DgOrigin;
            else myobj.DgOrigin = "";
            if (s.DgChar != null ) myobj.DgChar = s.DgChar;
            else myobj.DgChar = "";
            if (s.DgOrgan != null ) myobj.DgOrgan = s.DgOrgan;
            else myobj.DgOrgan = "";
            if (s.DgPictureFile != null ) myobj.DgPictureFile = s.DgPictureFile;
            else myobj.DgPictureFile = "";
            if (s.DgVideoFile != null ) myobj.DgVideoFile = s.DgVideoFile;
            else myobj.DgVideoFile = "";
            // Drugs hold a single child list, studies. It is converted through the study list
            // mapper, which stamps defaults on each study that lacks a creation time.
            myobj.aDrugReasonStudy = DGDrugReasonStudy_VM2MList(s.aDrugReasonStudy);
            return myobj;
        }
        /// <summary>
        /// Copies a model drug into a new transport drug, replacing null text with empty strings
        /// and turning its study chain into a collection (null chain, null list). No IDX check is
        /// made.
        /// </summary>
        public static XDGDrugReasonDrug DGDrugReasonDrug_M2VM(DGDrugReasonDrug s)
        {
            XDGDrugReasonDrug myobj = new XDGDrugReasonDrug();
            myobj.IDX = s.IDX;
            myobj.XSource_IDX = s.XSource_IDX;
            myobj.XParent_IDX = s.XParent_IDX;
            myobj.XParent_TBL = s.XParent_TBL;
            myobj.XParent_OBJ = s.XParent_OBJ;
            myobj.XCreateTime = s.XCreateTime;
            myobj.XTime = s.XTime;
            myobj.XOwner = s.XOwner;
            myobj.XReadPrvg = s.XReadPrvg;
            myobj.XWritePrvg = s.XWritePrvg;
            myobj.XCurrent = s.XCurrent;
            myobj.XStatus = s.XStatus;
            if (s.DgName != null ) myobj.DgName = s.DgName;
            else myobj.DgName = "";
            if (s.DgOrigin != null ) myobj.DgOrigin = s.DgOrigin;
            else myobj.DgOrigin = "";
            if (s.DgChar != null ) myobj.DgChar = s.DgChar;
            else myobj.DgChar = "";
            if (s.DgOrgan != null ) myobj.DgOrgan = s.DgOrgan;
            else myobj.DgOrgan = "";
            if (s.DgPictureFile != null ) myobj.DgPictureFile = s.DgPictureFile;
            else myobj.DgPictureFile = "";
            if (s.DgVideoFile != null ) myobj.DgVideoFile = s.DgVideoFile;
            else myobj.DgVideoFile = "";
            myobj.aDrugReasonStudy = DGDrugReasonStudy_M2VMList(s.aDrugReasonStudy);
            return myobj;
        }
        /// <summary>
        /// Converts a drug chain into a collection by following next until the chain ends or a
        /// node's IDX is 0 or less. A null head gives null, and a head with IDX 0 gives an empty
        /// collection. Each drug's study chain is converted along the way.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonDrug> DGDrugReasonDrug_M2VMList(DGDrugReasonDrug s) 
        {
            if (s == null) return null;
            ObservableCollection<XDGDrugReasonDrug> myobj = new ObservableCollection<XDGDrugReasonDrug>();
            for (; s != null && s.IDX>0;s = s.next) 
            {
                XDGDrugReasonDrug Ax = new XDGDrugReasonDrug();
                Ax.IDX = s.IDX;
                Ax.XSource_IDX = s.XSource_IDX;
                Ax.XParent_IDX = s.XParent_IDX;
                Ax.XParent_TBL = s.XParent_TBL;
                Ax.XParent_OBJ = s.XParent_OBJ;
                Ax.XCreateTime = s.XCreateTime;
                Ax.XTime = s.XTime;
                Ax.XOwner = s.XOwner;
                Ax.XReadPrvg = s.XReadPrvg;
                Ax.XWritePrvg = s.XWritePrvg;
                Ax.XCurrent = s.XCurrent;
                Ax.XStatus = s.XStatus;
                if (s.DgName != null ) Ax.DgName = s.DgName;
                else Ax.DgName = "";
                if (s.DgOrigin != null ) Ax.DgOrigin = s.DgOrigin;
                else Ax.DgOrigin = "";
                if (s.DgChar != null ) Ax.DgChar = s.DgChar;
                else Ax.DgChar = "";
                if (s.DgOrgan != null ) Ax.DgOrgan = s.DgOrgan;
                else Ax.DgOrgan = "";
                if (s.DgPictureFile != null ) Ax.DgPictureFile = s.DgPictureFile;
                else Ax.DgPictureFile = "";
                if (s.DgVideoFile != null ) Ax.DgVideoFile = s.DgVideoFile;
                else Ax.DgVideoFile = "";
                Ax.aDrugReasonStudy = DGDrugReasonStudy_M2VMList(s.aDrugReasonStudy);
                myobj.Add(Ax);
            }
            return myobj;
        }
        /// <summary>
        /// Links a collection of drugs into a model chain in collection order and returns the first
        /// node, tracking the tail in myObj. One item gives a single node with no next, and a null
        /// or empty collection gives null.
        /// </summary>
        public static DGDrugReasonDrug DGDrugReasonDrug_VM2MList(ObservableCollection<XDGDrugReasonDrug> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            DGDrugReasonDrug myRoot = null;
            DGDrugReasonDrug myObj = null;
            foreach (XDGDrugReasonDrug myOne in aList)
            {
                DGDrugReasonDrug myM = DGDrugReasonDrug_VM2M(myOne);
                if (myObj == null) myRoot = myM;
                else myObj.next = myM;
                myObj = myM;
            } 
            return myRoot;
        }
		#endregion
        #endregion

		#region XDGDrugReasonStudy WCF FUNCTION

		#region XDGDrugReasonStudy Operation

        /// <summary>
        /// Insert path for a study. Studies carry no child lists, so fChild is simply passed to the
        /// model's AddDB together with fCheckName. The model after the insert is mapped back, or
        /// null is returned with the message in ServiceError.
        /// </summary>
        public static XDGDrugReasonStudy XDGDrugReasonStudy_AddDB(string connectStr, XDGDrugReasonStudy s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy pObj = DGDrugReasonStudy_VM2M(s);
                pObj.AddDB(connectStr, fChild, fCheckName);
                return DGDrugReasonStudy_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Update path for a study through the model's EditDB. It returns a fresh transport copy,
        /// or null when an exception is caught.
        /// </summary>
        public static XDGDrugReasonStudy XDGDrugReasonStudy_EditDB(string connectStr, XDGDrugReasonStudy s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy pObj = DGDrugReasonStudy_VM2M(s);
                pObj.EditDB(connectStr, fChild, fCheckName);
                return DGDrugReasonStudy_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes a study through the model's DeleteDB and returns its result. A caught exception
        /// turns into 0 and a message in ServiceError.
        /// </summary>
        public static int XDGDrugReasonStudy_DeleteDB(string connectStr, XDGDrugReasonStudy s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy pObj = DGDrugReasonStudy_VM2M(s);
                return pObj.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
		#endregion 
		#region XDGDrugReasonStudy Query   

        /// <summary>
        /// Loads one study by iID and copies it with M2VM, which does not check IDX and so always
        /// returns an object when no exception occurs.
        /// </summary>
        public static XDGDrugReasonStudy XDGDrugReasonStudy_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy pObj = new DGDrugReasonStudy();
                pObj.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads a study chain via GetDBx for IDX and returns the nodes up to the first one whose
        /// IDX is not positive.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonStudy> XDGDrugReasonStudy_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy Ax = new DGDrugReasonStudy();
                Ax.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }   
        /// <summary>
        /// Returns the studies that the model's GetDBbyPar loads for iPar, in the order of the
        /// chain it builds.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonStudy> XDGDrugReasonStudy_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy Ax = new DGDrugReasonStudy();
                Ax.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Builds a SELECT * over DrugReasonStudy with optional XOwner, source, parent and status
        /// filters and a mandatory XCurrent test, then runs it through GetDBbySql. Passing -1 for
        /// iSource, iParent and iStatus with no owner leaves only XCurrent in the WHERE clause.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonStudy> XDGDrugReasonStudy_ListDB(string connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy Ax = new DGDrugReasonStudy();
                string SQL = "SELECT * from DrugReasonStudy WHERE ";
                // A null XOwner and an empty one are both skipped by this test, so neither adds an
                // owner filter.
                if (XOwner != null && XOwner != "") SQL += " XOwner like '" + XOwner.Replace("'", "''") + "' AND "; 
				if (iSource >= 0) SQL += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) SQL += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) SQL += " XStatus = " + iStatus.ToString() + " AND ";
                SQL += " XCurrent = " + iCurrent.ToString();
                Ax.GetDBbySql(connectStr, SQL, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Runs myQuery unchanged through the study model's GetDBbySql and maps the resulting
        /// chain.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonStudy> XDGDrugReasonStudy_GetDBbySql(string connectStr, String myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy Ax = new DGDrugReasonStudy();
                Ax.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 

        #region XDGDrugReasonStudy WCF Head Only FUNCTION  
		#region XDGDrugReasonStudy Query Head Only   
        /// <summary>
        /// Head-only load of one study by iID through GetDBHead, mapped with M2VM so any null text
        /// arrives as an empty string.
        /// </summary>
        public static XDGDrugReasonStudy XDGDrugReasonStudy_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy Ax = new DGDrugReasonStudy();
                Ax.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VM(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head-only load of the studies that GetDBHeadbyPar returns for iPar, mapped as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonStudy> XDGDrugReasonStudy_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy Ax = new DGDrugReasonStudy();
                Ax.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the study head column list, which holds only the twelve shared bookkeeping
        /// columns. Unlike the other three entities, it has no name column.
        /// XDGDrugReasonStudy_ListDBHead repeats the same text.
        /// </summary>
        public static string XDGDrugReasonStudy_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";
                
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Filtered head-only listing for studies. The WHERE clause is built as in
        /// XDGDrugReasonStudy_ListDB, but the query reads only the twelve shared columns in Af, so
        /// none of the study text columns are read.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonStudy> XDGDrugReasonStudy_ListDBHead(string connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy Ax = new DGDrugReasonStudy();
                String Af = "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus";

                string SQL = "SELECT "+ Af + " from DrugReasonStudy WHERE ";
                if (XOwner != null && XOwner != "") SQL += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) SQL += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) SQL += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) SQL += " XStatus = " + iStatus.ToString() + " AND ";
                SQL += " XCurrent = " + iCurrent.ToString();
                Ax.GetDBHeadbySql(connectStr, SQL, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 

        #region XDGDrugReasonStudy List Head Only   
        /// <summary>
        /// Passes sFilter to the study model's GetDBHeadbyFilter and maps what it loads.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonStudy> XDGDrugReasonStudy_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy Ax = new DGDrugReasonStudy();
                Ax.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		/// <summary>
		/// Passes sFilter, IsDistinct and nMax to the study model's GetDBHeadbyFilterX and maps the
		/// chain it builds.
		/// </summary>
		public static ObservableCollection<XDGDrugReasonStudy> XDGDrugReasonStudy_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy Ax = new DGDrugReasonStudy();
				Ax.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Runs sQuery through the study model's GetDBHeadbySqlX and returns the mapped result, or
        /// null on an exception.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonStudy> XDGDrugReasonStudy_GetDBHeadbySqlX(string connectStr, String sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy Ax = new DGDrugReasonStudy();
                Ax.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs myQuery through the study model's GetDBHeadbySql and maps the chain.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonStudy> XDGDrugReasonStudy_GetDBHeadbySql(string connectStr, String myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonStudy Ax = new DGDrugReasonStudy();
                Ax.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugReasonStudy_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 
        #endregion 

        #region XDGDrugReasonStudy Mapping
        /// <summary>
        /// Copies a transport study into a new model. A null XCreateTime first stamps the caller's
        /// object with the current time and the default values 2, 6, 1 and 2, and null text fields
        /// become empty strings. Studies have no child lists, so this is where the chapter, drug
        /// and study mapping tree ends.
        /// </summary>
        public static DGDrugReasonStudy DGDrugReasonStudy_VM2M(XDGDrugReasonStudy s)
        {
            DGDrugReasonStudy myobj = new DGDrugReasonStudy();
            myobj.IDX = s.IDX;
            myobj.XSource_IDX = s.XSource_IDX;
            myobj.XParent_IDX = s.XParent_IDX;
            myobj.XParent_TBL = s.XParent_TBL;
            myobj.XParent_OBJ = s.XParent_OBJ;
            // The defaults are written to s before the copy, so the caller's study object also
            // carries them after an insert or edit.
            if(s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            myobj.XCreateTime = s.XCreateTime;
            myobj.XTime = s.XTime;
            myobj.XOwner = s.XOwner;
            myobj.XReadPrvg = s.XReadPrvg;
            myobj.XWritePrvg = s.XWritePrvg;
            myobj.XCurrent = s.XCurrent;
            myobj.XStatus = s.XStatus;
            if (s.StFrom != null ) myobj.StFrom = s.StFrom;
            else myobj.StFrom = "";
            if (s.StFunction != null ) myobj.StFunction = s.StFunction;
            else myobj.StFunction = "";
            if (s.StReport != null ) myobj.StReport = s.StReport;
            else myobj.StReport = "";
            if (s.StReaction != null ) myobj.StReaction = s.StReaction;
            else myobj.StReaction = "";
            if (s.StPictureFile != null ) myobj.StPictureFile = s.StPictureFile;
            else myobj.StPictureFile = "";
            if (s.StVideoFile != null ) myobj.StVideoFile = s.StVideoFile;
            else myobj.StVideoFile = "";
            return myobj;
        }
        /// <summary>
        /// Copies a model study into a new transport study with no IDX check, replacing each null
        /// text field with an empty string.
        /// </summary>
        public static XDGDrugReasonStudy DGDrugReasonStudy_M2VM(DGDrugReasonStudy s)
        {
            XDGDrugReasonStudy myobj = new XDGDrugReasonStudy();
            myobj.IDX = s.IDX;
            myobj.XSource_IDX = s.XSource_IDX;
            myobj.XParent_IDX = s.XParent_IDX;
            myobj.XParent_TBL = s.XParent_TBL;
            myobj.XParent_OBJ = s.XParent_OBJ;
            myobj.XCreateTime = s.XCreateTime;
            myobj.XTime = s.XTime;
            myobj.XOwner = s.XOwner;
            myobj.XReadPrvg = s.XReadPrvg;
            myobj.XWritePrvg = s.XWritePrvg;
            myobj.XCurrent = s.XCurrent;
            myobj.XStatus = s.XStatus;
            if (s.StFrom != null ) myobj.StFrom = s.StFrom;
            else myobj.StFrom = "";
            if (s.StFunction != null ) myobj.StFunction = s.StFunction;
            else myobj.StFunction = "";
            if (s.StReport != null ) myobj.StReport = s.StReport;
            else myobj.StReport = "";
            if (s.StReaction != null ) myobj.StReaction = s.StReaction;
            else myobj.StReaction = "";
            if (s.StPictureFile != null ) myobj.StPictureFile = s.StPictureFile;
            else myobj.StPictureFile = "";
            if (s.StVideoFile != null ) myobj.StVideoFile = s.StVideoFile;
            else myobj.StVideoFile = "";
            return myobj;
        }
        /// <summary>
        /// Builds a study collection by following next until the chain ends or a node with IDX of 0
        /// or less appears. For example, a chain of 4, 5 and then a node with IDX 0 yields two
        /// studies. A null head gives null.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonStudy> DGDrugReasonStudy_M2VMList(DGDrugReasonStudy s) 
        {
            if (s == null) return null;
            ObservableCollection<XDGDrugReasonStudy> myobj = new ObservableCollection<XDGDrugReasonStudy>();
            for (; s != null && s.IDX>0;s = s.next) 
            {
                XDGDrugReasonStudy Ax = new XDGDrugReasonStudy();
                Ax.IDX = s.IDX;
                Ax.XSource_IDX = s.XSource_IDX;
                Ax.XParent_IDX = s.XParent_IDX;
                Ax.XParent_TBL = s.XParent_TBL;
                Ax.XParent_OBJ = s.XParent_OBJ;
                Ax.XCreateTime = s.XCreateTime;
                Ax.XTime = s.XTime;
                Ax.XOwner = s.XOwner;
                Ax.XReadPrvg = s.XReadPrvg;
                Ax.XWritePrvg = s.XWritePrvg;
                Ax.XCurrent = s.XCurrent;
                Ax.XStatus = s.XStatus;
                if (s.StFrom != null ) Ax.StFrom = s.StFrom;
                else Ax.StFrom = "";
                if (s.StFunction != null ) Ax.StFunction = s.StFunction;
                else Ax.StFunction = "";
                if (s.StReport != null ) Ax.StReport = s.StReport;
                else Ax.StReport = "";
                if (s.StReaction != null ) Ax.StReaction = s.StReaction;
                else Ax.StReaction = "";
                if (s.StPictureFile != null ) Ax.StPictureFile = s.StPictureFile;
                else Ax.StPictureFile = "";
                if (s.StVideoFile != null ) Ax.StVideoFile = s.StVideoFile;
                else Ax.StVideoFile = "";
                myobj.Add(Ax);
            }
            return myobj;
        }
        /// <summary>
        /// Links a study collection into a model chain in the same order and returns its head, or
        /// null for a null or empty collection. The drug mapper uses it to build each drug's
        /// aDrugReasonStudy.
        /// </summary>
        public static DGDrugReasonStudy DGDrugReasonStudy_VM2MList(ObservableCollection<XDGDrugReasonStudy> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            DGDrugReasonStudy myRoot = null;
            DGDrugReasonStudy myObj = null;
            foreach (XDGDrugReasonStudy myOne in aList)
            {
                DGDrugReasonStudy myM = DGDrugReasonStudy_VM2M(myOne);
                if (myObj == null) myRoot = myM;
                else myObj.next = myM;
                myObj = myM;
            } 
            return myRoot;
        }
		#endregion
        #endregion

		#region XDGDrugReasonPrescription WCF FUNCTION

		#region XDGDrugReasonPrescription Operation

        /// <summary>
        /// Insert path for a prescription. It maps the object, stores it with the model's AddDB
        /// using fChild and fCheckName, and returns the model mapped back. On failure it returns
        /// null with the message in ServiceError.
        /// </summary>
        public static XDGDrugReasonPrescription XDGDrugReasonPrescription_AddDB(string connectStr, XDGDrugReasonPrescription s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription pObj = DGDrugReasonPrescription_VM2M(s);
                pObj.AddDB(connectStr, fChild, fCheckName);
                return DGDrugReasonPrescription_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Update path for a prescription through EditDB. It returns a new transport copy of the
        /// model after the edit, or null after a caught exception.
        /// </summary>
        public static XDGDrugReasonPrescription XDGDrugReasonPrescription_EditDB(string connectStr, XDGDrugReasonPrescription s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription pObj = DGDrugReasonPrescription_VM2M(s);
                pObj.EditDB(connectStr, fChild, fCheckName);
                return DGDrugReasonPrescription_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Deletes a prescription via the model's DeleteDB with fChild and returns the model's
        /// result, or 0 with ServiceError set when an exception occurs.
        /// </summary>
        public static int XDGDrugReasonPrescription_DeleteDB(string connectStr, XDGDrugReasonPrescription s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription pObj = DGDrugReasonPrescription_VM2M(s);
                return pObj.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return 0;
            }
        }
		#endregion 
		#region XDGDrugReasonPrescription Query   

        /// <summary>
        /// Loads one prescription by iID and copies it with M2VM. The result is returned even when
        /// its IDX is not positive.
        /// </summary>
        public static XDGDrugReasonPrescription XDGDrugReasonPrescription_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription pObj = new DGDrugReasonPrescription();
                pObj.GetDB(connectStr, iID, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VM(pObj);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads a prescription chain via GetDBx for IDX and returns it as a collection, cut off at
        /// the first node whose IDX is 0 or less.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonPrescription> XDGDrugReasonPrescription_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
                Ax.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }   
        /// <summary>
        /// Returns the prescriptions that GetDBbyPar loads for iPar, in chain order.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonPrescription> XDGDrugReasonPrescription_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
                Ax.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Builds a SELECT * over DrugReasonPrescription from the optional owner, source, parent
        /// and status filters plus the fixed XCurrent test, and runs it through GetDBbySql. For
        /// example, iStatus 3 and iCurrent 1 with every other filter skipped give XStatus = 3 AND
        /// XCurrent = 1.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonPrescription> XDGDrugReasonPrescription_ListDB(string connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
                string SQL = "SELECT * from DrugReasonPrescription WHERE ";
                if (XOwner != null && XOwner != "") SQL += " XOwner like '" + XOwner.Replace("'", "''") + "' AND "; 
				if (iSource >= 0) SQL += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) SQL += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) SQL += " XStatus = " + iStatus.ToString() + " AND ";
                // XCurrent is appended without a trailing AND, which closes the chain of
                // AND-terminated conditions added above.
                SQL += " XCurrent = " + iCurrent.ToString();
                Ax.GetDBbySql(connectStr, SQL, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Runs myQuery as given through the prescription model's GetDBbySql and maps the resulting
        /// chain.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonPrescription> XDGDrugReasonPrescription_GetDBbySql(string connectStr, String myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
                Ax.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 

        #region XDGDrugReasonPrescription Find   
        /// <summary>
        /// Looks up prescriptions through the model's FindByPrName. Unlike the chapter and drug
        /// finders, it takes only sValue and iSource, with no parent argument.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonPrescription> XDGDrugReasonPrescription_FindByPrName(string connectStr, String sValue, int iSource, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
                Ax.FindByPrName(connectStr, sValue, iSource);
                return DGDrugReasonPrescription_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion        

        #region XDGDrugReasonPrescription WCF Head Only FUNCTION  
		#region XDGDrugReasonPrescription Query Head Only   
        /// <summary>
        /// Head-only load of one prescription by iID, mapped with M2VM so null text arrives as
        /// empty strings.
        /// </summary>
        public static XDGDrugReasonPrescription XDGDrugReasonPrescription_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
                Ax.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VM(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Head-only load of the prescriptions that GetDBHeadbyPar selects for iPar, returned as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonPrescription> XDGDrugReasonPrescription_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
                Ax.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns the prescription head column list: the twelve shared columns plus PrName. The
        /// same list is written out again in XDGDrugReasonPrescription_ListDBHead.
        /// </summary>
        public static string XDGDrugReasonPrescription_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PrName";
                
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Filtered head-only listing for prescriptions. The WHERE clause follows the same rules as
        /// XDGDrugReasonPrescription_ListDB, but the query reads only the columns in Af and goes
        /// through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonPrescription> XDGDrugReasonPrescription_ListDBHead(string connectStr, String XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
                String Af = "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PrName";

                string SQL = "SELECT "+ Af + " from DrugReasonPrescription WHERE ";
                if (XOwner != null && XOwner != "") SQL += " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) SQL += " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) SQL += " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) SQL += " XStatus = " + iStatus.ToString() + " AND ";
                SQL += " XCurrent = " + iCurrent.ToString();
                Ax.GetDBHeadbySql(connectStr, SQL, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 

        #region XDGDrugReasonPrescription List Head Only   
        /// <summary>
        /// Passes sFilter to the prescription model's GetDBHeadbyFilter and maps the chain it
        /// builds.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonPrescription> XDGDrugReasonPrescription_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
                Ax.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		/// <summary>
		/// Passes sFilter with IsDistinct and nMax to GetDBHeadbyFilterX on the prescription model
		/// and returns the mapped chain.
		/// </summary>
		public static ObservableCollection<XDGDrugReasonPrescription> XDGDrugReasonPrescription_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
				Ax.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
		
        /// <summary>
        /// Runs sQuery through the prescription model's GetDBHeadbySqlX and maps the result, or
        /// returns null on an exception.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonPrescription> XDGDrugReasonPrescription_GetDBHeadbySqlX(string connectStr, String sQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
                Ax.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Runs myQuery through the prescription model's GetDBHeadbySql and returns the mapped
        /// chain.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonPrescription> XDGDrugReasonPrescription_GetDBHeadbySql(string connectStr, String myQuery, int cLevel, int maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                DGDrugReasonPrescription Ax = new DGDrugReasonPrescription();
                Ax.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return DGDrugReasonPrescription_M2VMList(Ax);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                System.Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }
        #endregion 
        #endregion 

        #region XDGDrugReasonPrescription Mapping
        /// <summary>
        /// Copies a transport prescription into a new model. A missing creation time first stamps
        /// the caller's object with the current time and the defaults 2, 6, 1 and 2, and null text
        /// fields become empty strings. Prescriptions have no child lists, so no further conversion
        /// happens.
        /// </summary>
        public static DGDrugReasonPrescription DGDrugReasonPrescription_VM2M(XDGDrugReasonPrescription s)
        {
            DGDrugReasonPrescription myobj = new DGDrugReasonPrescription();
            myobj.IDX = s.IDX;
            myobj.XSource_IDX = s.XSource_IDX;
            myobj.XParent_IDX = s.XParent_IDX;
            myobj.XParent_TBL = s.XParent_TBL;
            myobj.XParent_OBJ = s.XParent_OBJ;
            // Only the null creation time is tested. A prescription that arrives with a time but
            // with other fields unset keeps those values as they are.
            if(s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            myobj.XCreateTime = s.XCreateTime;
            myobj.XTime = s.XTime;
            myobj.XOwner = s.XOwner;
            myobj.XReadPrvg = s.XReadPrvg;
            myobj.XWritePrvg = s.XWritePrvg;
            myobj.XCurrent = s.XCurrent;
            myobj.XStatus = s.XStatus;
            if (s.PrName != null ) myobj.PrName = s.PrName;
            else myobj.PrName = "";
            if (s.PrOrigin != null ) myobj.PrOrigin = s.PrOrigin;
            else myobj.PrOrigin = "";
            if (s.PrComponent != null ) myobj.PrComponent = s.PrComponent;
            else myobj.PrComponent = "";
            if (s.PrPictureFile != null ) myobj.PrPictureFile = s.PrPictureFile;
            else myobj.PrPictureFile = "";
            if (s.PrVideoFile != null ) myobj.PrVideoFile = s.PrVideoFile;
            else myobj.PrVideoFile = "";
            return myobj;
        }
        /// <summary>
        /// Copies a model prescription into a new transport prescription without an IDX check,
        /// turning null text into empty strings.
        /// </summary>
        public static XDGDrugReasonPrescription DGDrugReasonPrescription_M2VM(DGDrugReasonPrescription s)
        {
            XDGDrugReasonPrescription myobj = new XDGDrugReasonPrescription();
            myobj.IDX = s.IDX;
            myobj.XSource_IDX = s.XSource_IDX;
            myobj.XParent_IDX = s.XParent_IDX;
            myobj.XParent_TBL = s.XParent_TBL;
            myobj.XParent_OBJ = s.XParent_OBJ;
            myobj.XCreateTime = s.XCreateTime;
            myobj.XTime = s.XTime;
            myobj.XOwner = s.XOwner;
            myobj.XReadPrvg = s.XReadPrvg;
            myobj.XWritePrvg = s.XWritePrvg;
            myobj.XCurrent = s.XCurrent;
            myobj.XStatus = s.XStatus;
            if (s.PrName != null ) myobj.PrName = s.PrName;
            else myobj.PrName = "";
            if (s.PrOrigin != null ) myobj.PrOrigin = s.PrOrigin;
            else myobj.PrOrigin = "";
            if (s.PrComponent != null ) myobj.PrComponent = s.PrComponent;
            else myobj.PrComponent = "";
            if (s.PrPictureFile != null ) myobj.PrPictureFile = s.PrPictureFile;
            else myobj.PrPictureFile = "";
            if (s.PrVideoFile != null ) myobj.PrVideoFile = s.PrVideoFile;
            else myobj.PrVideoFile = "";
            return myobj;
        }
        /// <summary>
        /// Converts a prescription chain into a collection, stopping at the end of the chain or at
        /// the first node with IDX of 0 or less. A null head gives null, while a head with IDX 0
        /// gives an empty collection.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonPrescription> DGDrugReasonPrescription_M2VMList(DGDrugReasonPrescription s) 
        {
            if (s == null) return null;
            ObservableCollection<XDGDrugReasonPrescription> myobj = new ObservableCollection<XDGDrugReasonPrescription>();
            for (; s != null && s.IDX>0;s = s.next) 
            {
                XDGDrugReasonPrescription Ax = new XDGDrugReasonPrescription();
                Ax.IDX = s.IDX;
                Ax.XSource_IDX = s.XSource_IDX;
                Ax.XParent_IDX = s.XParent_IDX;
                Ax.XParent_TBL = s.XParent_TBL;
                Ax.XParent_OBJ = s.XParent_OBJ;
                Ax.XCreateTime = s.XCreateTime;
                Ax.XTime = s.XTime;
                Ax.XOwner = s.XOwner;
                Ax.XReadPrvg = s.XReadPrvg;
                Ax.XWritePrvg = s.XWritePrvg;
                Ax.XCurrent = s.XCurrent;
                Ax.XStatus = s.XStatus;
                if (s.PrName != null ) Ax.PrName = s.PrName;
                else Ax.PrName = "";
                if (s.PrOrigin != null ) Ax.PrOrigin = s.PrOrigin;
                else Ax.PrOrigin = "";
                if (s.PrComponent != null ) Ax.PrComponent = s.PrComponent;
                else Ax.PrComponent = "";
                if (s.PrPictureFile != null ) Ax.PrPictureFile = s.PrPictureFile;
                else Ax.PrPictureFile = "";
                if (s.PrVideoFile != null ) Ax.PrVideoFile = s.PrVideoFile;
                else Ax.PrVideoFile = "";
                myobj.Add(Ax);
            }
            return myobj;
        }
        /// <summary>
        /// Links a prescription collection into a model chain in collection order, returns the
        /// head, and returns null for null or empty input. The chapter mapper uses it to build each
        /// chapter's aDrugReasonPrescription.
        /// </summary>
        public static DGDrugReasonPrescription DGDrugReasonPrescription_VM2MList(ObservableCollection<XDGDrugReasonPrescription> aList)
        {
            if (aList == null || aList.Count <= 0) return null;
            DGDrugReasonPrescription myRoot = null;
            DGDrugReasonPrescription myObj = null;
            foreach (XDGDrugReasonPrescription myOne in aList)
            {
                DGDrugReasonPrescription myM = DGDrugReasonPrescription_VM2M(myOne);
                if (myObj == null) myRoot = myM;
                else myObj.next = myM;
                myObj = myM;
            } 
            return myRoot;
        }
		#endregion
        #endregion
    }
}
