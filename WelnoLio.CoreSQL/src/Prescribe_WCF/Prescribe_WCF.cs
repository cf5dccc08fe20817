/*
 * Empties a set of database tables and exposes static service wrappers around the
 * PBPrescribeChapter model. ClearAllDB runs nineteen per-table clear methods in a fixed sequence
 * and joins their row counts into one report string. Each clear method counts a table's rows, then
 * truncates it and reseeds its identity on one open connection. The XPBPrescribeChapter_* wrappers
 * convert the XPBPrescribeChapter view object to the model with PBPrescribeChapter_VM2M, call the
 * matching model method, and convert the result back with PBPrescribeChapter_M2VM or
 * PBPrescribeChapter_M2VMList. Most wrappers catch exceptions, copy the message into ServiceError,
 * write it to the console and return null or 0; XPBPrescribeChapter_EditListDB and
 * XPBPrescribeChapter_ResetLink let exceptions reach the caller.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Data.SqlClient;

using Com.Torvilio.XHelper;
using Com.Torvilio.Prescribe;

namespace Com.Torvilio.Prescribe_WCF
{
    [Serializable]
    public partial class Prescribe_WCF
    {
        /// <summary>
        /// Builds a report with one line per table in the form "Clear &lt;name&gt;: &lt;count&gt;",
        /// each followed by sRN, where the count is the table's row total before truncation. For
        /// example, if PrescribeChapter held 12 rows, the report starts with "Clear
        /// PBPrescribeChapter: 12". There is no try/catch here, so an exception from one clear
        /// method stops the sequence: the tables cleared before it stay empty, and no report is
        /// returned.
        /// </summary>
        public string ClearAllDB(string connStr)
        {
            // The report starts empty, so it holds only the lines appended below; nn is reused for
            // every table's count.
            string msg = "";
            int nn = 0;
            // Tables are cleared in the order written here, and the report lines appear in that
            // same order.
            nn = XPBPrescribeChapter_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeChapter: " + nn.ToString() + sRN;

            nn = XPBPrescribeAdapt_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeAdapt: " + nn.ToString() + sRN;

            nn = XPBPrescribeSection_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeSection: " + nn.ToString() + sRN;


            nn = XPBPrescribePrescrip_ClearDB(connStr);
            msg = msg + "Clear PBPrescribePrescrip: " + nn.ToString() + sRN;


            nn = XPBPrescribeComponent_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeComponent: " + nn.ToString() + sRN;


            nn = XPBPrescribeTeach_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeTeach: " + nn.ToString() + sRN;


            nn = XPBPrescribeLatestArticle_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeLatestArticle: " + nn.ToString() + sRN;


            nn = XPBPrescribeExplain_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeExplain: " + nn.ToString() + sRN;


            nn = XPBPrescribeMakeNote_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeMakeNote: " + nn.ToString() + sRN;


            nn = XPBPrescribeCompare_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeCompare: " + nn.ToString() + sRN;


            nn = XPBPrescribeTableCompare_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeTableCompare: " + nn.ToString() + sRN;


            nn = XPBPrescribeOrigCure_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeOrigCure: " + nn.ToString() + sRN;


            nn = XPBPrescribeOldArticle_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeOldArticle: " + nn.ToString() + sRN;


            nn = XPBPrescribeCureStudy_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeCureStudy: " + nn.ToString() + sRN;


            nn = XPBPrescribeCureApply_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeCureApply: " + nn.ToString() + sRN;


            nn = XPBPrescribeCustomerize_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeCustomerize: " + nn.ToString() + sRN;


            nn = XPBPrescribeSummary_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeSummary: " + nn.ToString() + sRN;


            nn = XPBPrescribeExplanation_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeExplanation: " + nn.ToString() + sRN;

            // The last table cleared; a new table added to the sequence needs both a call and a
            // report line like the ones above.
            nn = XPBPrescribeQuestion_ClearDB(connStr);
            msg = msg + "Clear PBPrescribeQuestion: " + nn.ToString() + sRN;

            // The returned string ends with sRN after the final line, because every line appends
            // it.
            return msg;
        }

        /// <summary>
        /// Returns the number of rows PrescribeChapter held before it was emptied. The count must
        /// run before the truncate; in the opposite order it would always return 0. The table name
        /// appears in three SQL strings, and all three must match for the count to describe the
        /// table that gets truncated.
        /// </summary>
        public int XPBPrescribeChapter_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeChapter " + sRN;
            string delSql = "Truncate Table PrescribeChapter " + sRN;
            // Both statements go in one batch, so the identity is reset in the same round trip as
            // the truncate; with RESEED 1 on the emptied table, the next inserted row gets
            // identity 1.
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeChapter', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            // Count(*) comes back as a boxed int, so the direct cast to int succeeds; a table with
            // no rows yields 0, not null.
            int n = (int)myCommand.ExecuteScalar();
            // The truncate batch runs on the connection opened above; its affected-row result
            // plays no part in the return value.
            int m = delCommand.ExecuteNonQuery();
            // The connection is closed only when both commands succeed; an exception skips this
            // line and leaves to the caller.
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Same count, truncate and reseed sequence as XPBPrescribeChapter_ClearDB, for
        /// PrescribeAdapt; the return value is the row count taken before truncation.
        /// </summary>
        public int XPBPrescribeAdapt_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeAdapt " + sRN;
            string delSql = "Truncate Table PrescribeAdapt " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeAdapt', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeSection; the table name must stay identical in
        /// the count query, the truncate and the CHECKIDENT call.
        /// </summary>
        public int XPBPrescribeSection_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeSection " + sRN;
            string delSql = "Truncate Table PrescribeSection " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeSection', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribePrescrip, returning the count taken before the
        /// table is emptied.
        /// </summary>
        public int XPBPrescribePrescrip_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribePrescrip " + sRN;
            string delSql = "Truncate Table PrescribePrescrip " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribePrescrip', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeComponent; both commands share the single
        /// connection opened inside the method.
        /// </summary>
        public int XPBPrescribeComponent_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeComponent " + sRN;
            string delSql = "Truncate Table PrescribeComponent " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeComponent', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeTeach; after it runs, the next row inserted into
        /// the table starts again at identity 1.
        /// </summary>
        public int XPBPrescribeTeach_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeTeach " + sRN;
            string delSql = "Truncate Table PrescribeTeach " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeTeach', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeLatestArticle, returning the pre-truncation row
        /// count.
        /// </summary>
        public int XPBPrescribeLatestArticle_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeLatestArticle " + sRN;
            string delSql = "Truncate Table PrescribeLatestArticle " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeLatestArticle', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeExplain; this is a different table from
        /// PrescribeExplanation, which has its own method further down.
        /// </summary>
        public int XPBPrescribeExplain_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeExplain " + sRN;
            string delSql = "Truncate Table PrescribeExplain " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeExplain', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeMakeNote, following the same order of steps as
        /// the other clear methods.
        /// </summary>
        public int XPBPrescribeMakeNote_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeMakeNote " + sRN;
            string delSql = "Truncate Table PrescribeMakeNote " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeMakeNote', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeCompare; PrescribeTableCompare is a separate
        /// table, cleared by the next method.
        /// </summary>
        public int XPBPrescribeCompare_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeCompare " + sRN;
            string delSql = "Truncate Table PrescribeCompare " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeCompare', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeTableCompare, returning the row count read
        /// before truncation.
        /// </summary>
        public int XPBPrescribeTableCompare_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeTableCompare " + sRN;
            string delSql = "Truncate Table PrescribeTableCompare " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeTableCompare', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeOrigCure, using the same two-command,
        /// one-connection sequence.
        /// </summary>
        public int XPBPrescribeOrigCure_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeOrigCure " + sRN;
            string delSql = "Truncate Table PrescribeOrigCure " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeOrigCure', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeOldArticle; the result goes into the ClearAllDB
        /// report.
        /// </summary>
        public int XPBPrescribeOldArticle_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeOldArticle " + sRN;
            string delSql = "Truncate Table PrescribeOldArticle " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeOldArticle', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeCureStudy, returning the count taken first.
        /// </summary>
        public int XPBPrescribeCureStudy_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeCureStudy " + sRN;
            string delSql = "Truncate Table PrescribeCureStudy " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeCureStudy', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeCureApply, in the same order as the other clear
        /// methods.
        /// </summary>
        public int XPBPrescribeCureApply_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeCureApply " + sRN;
            string delSql = "Truncate Table PrescribeCureApply " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeCureApply', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeCustomerize; the name must match the spelling of
        /// the table in the database.
        /// </summary>
        public int XPBPrescribeCustomerize_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeCustomerize " + sRN;
            string delSql = "Truncate Table PrescribeCustomerize " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeCustomerize', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeSummary, returning the pre-truncation count.
        /// </summary>
        public int XPBPrescribeSummary_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeSummary " + sRN;
            string delSql = "Truncate Table PrescribeSummary " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeSummary', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeExplanation, which is separate from
        /// PrescribeExplain.
        /// </summary>
        public int XPBPrescribeExplanation_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeExplanation " + sRN;
            string delSql = "Truncate Table PrescribeExplanation " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeExplanation', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Count, truncate and reseed for PrescribeQuestion, the last table in the ClearAllDB
        /// sequence.
        /// </summary>
        public int XPBPrescribeQuestion_ClearDB(string connStr)
        {
            string mySql = "Select Count(*) from PrescribeQuestion " + sRN;
            string delSql = "Truncate Table PrescribeQuestion " + sRN;
            delSql = delSql + "DBCC CHECKIDENT ('PrescribeQuestion', RESEED, 1) " + sRN;
            SqlConnection myConnect = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(mySql, myConnect);
            SqlCommand delCommand = new SqlCommand(delSql, myConnect);
            myConnect.Open();
            int n = (int)myCommand.ExecuteScalar();
            int m = delCommand.ExecuteNonQuery();
            myConnect.Close();
            return n;
        }

        /// <summary>
        /// Converts the view object to a model, lets the model's AddDB write it with the fChild and
        /// fCheckName flags passed through unchanged, and then converts that same model back. Any
        /// values AddDB set on the model appear in the returned object. On failure, it returns null
        /// and ServiceError holds the exception message.
        /// </summary>
        public static XPBPrescribeChapter XPBPrescribeChapter_AddDB(string connectStr, XPBPrescribeChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                // An out parameter must be assigned on every path, so it is set to null first; a
                // null ServiceError tells the caller the call succeeded.
                ServiceError = null;
                PBPrescribeChapter xs = PBPrescribeChapter_VM2M(s);
                xs.AddDB(connectStr, fChild, fCheckName);
                return PBPrescribeChapter_M2VM(xs);
            }
            catch (Exception ex)
            {
                // Only the message text reaches the caller; the exception itself is not rethrown.
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Same conversion round trip as XPBPrescribeChapter_AddDB, but it calls the model's
        /// EditDB; it returns null and sets ServiceError if the conversion or the edit throws.
        /// </summary>
        public static XPBPrescribeChapter XPBPrescribeChapter_EditDB(string connectStr, XPBPrescribeChapter s, bool fChild, bool fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter xs = PBPrescribeChapter_VM2M(s);
                xs.EditDB(connectStr, fChild, fCheckName);
                return PBPrescribeChapter_M2VM(xs);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }

        }

        /// <summary>
        /// Edits each item in index order and replaces it in place with the object converted back
        /// from the model. There is no catch, so an exception leaves the items before it edited and
        /// replaced, leaves the later items untouched, and propagates to the caller. An empty list
        /// makes no database calls.
        /// </summary>
        public static void XPBPrescribeChapter_EditListDB(string connectStr, ObservableCollection<XPBPrescribeChapter> aList, bool fChild, bool fCheckName, out string ServiceError)
        {
            ServiceError = null;
            for (int nn = 0; nn < aList.Count; nn++)
            {
                PBPrescribeChapter xs = PBPrescribeChapter_VM2M(aList[nn]);
                xs.EditDB(connectStr, fChild, fCheckName);
                // Assigning by index replaces the element instead of adding one, so the list keeps
                // its length and order.
                aList[nn] = PBPrescribeChapter_M2VM(xs);
            }
        }

        /// <summary>
        /// Runs the model's ResetLink against aSubList for each item without touching the database,
        /// and replaces each element with its converted result. It has no ServiceError and no
        /// catch, so an exception propagates after the earlier items have already been replaced.
        /// </summary>
        public static void XPBPrescribeChapter_ResetLink(ObservableCollection<XPBPrescribeChapter> aList, List<SubjectXX> aSubList)
        {
            for (int nn = 0; nn < aList.Count; nn++)
            {
                PBPrescribeChapter xs = PBPrescribeChapter_VM2M(aList[nn]);
                xs.ResetLink(aSubList);
                aList[nn] = PBPrescribeChapter_M2VM(xs);
            }
        }

        /// <summary>
        /// Returns whatever the model's DeleteDB returns, with fChild passed through. On an
        /// exception it returns 0, so a caller should check ServiceError to tell a failure apart
        /// from a 0 returned by DeleteDB itself.
        /// </summary>
        public static int XPBPrescribeChapter_DeleteDB(string connectStr, XPBPrescribeChapter s, bool fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter xs = PBPrescribeChapter_VM2M(s);
                return xs.DeleteDB(connectStr, fChild);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return 0;

            }
        }

        /// <summary>
        /// Loads a fresh model by iID through GetDB, passing cLevel and maxLevel through, and
        /// returns it as one view object; it returns null with ServiceError set on failure.
        /// </summary>
        public static XPBPrescribeChapter XPBPrescribeChapter_GetDB(string connectStr, Int32 iID, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                ds.GetDB(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeChapter_M2VM(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads through the model's GetDBx using IDX, then turns the loaded model into a
        /// collection with PBPrescribeChapter_M2VMList.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> XPBPrescribeChapter_GetDBx(string connectStr, Int32 IDX, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                ds.GetDBx(connectStr, IDX, cLevel, maxLevel);
                return PBPrescribeChapter_M2VMList(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads by the parent key iPar through GetDBbyPar and returns the result as a collection;
        /// it returns null, not an empty collection, on failure.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> XPBPrescribeChapter_GetDBbyPar(string connectStr, Int32 iPar, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                ds.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeChapter_M2VMList(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a WHERE clause from optional filters and loads every column through GetDBbySql.
        /// XOwner is applied only when it is non-null and non-empty; iSource, iParent and iStatus
        /// are applied only when they are 0 or more. With XOwner "ab", iSource -1, iParent 5,
        /// iStatus -1 and iCurrent 1, the query is "SELECT * from PrescribeChapter WHERE  XOwner
        /// like 'ab' AND  XParent_IDX = 5 AND  XCurrent = 1".
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> XPBPrescribeChapter_ListDB(string connectStr, string XOwner,
                    Int32 iSource, Int32 iParent, Int32 iCurrent, Int32 iStatus, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                string sql = "SELECT * from PrescribeChapter WHERE ";
                // Single quotes are doubled so that a quote inside the owner stays part of the
                // string literal. Because the comparison uses LIKE, % and _ in XOwner act as
                // wildcards.
                if (XOwner != null && XOwner != "") sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sql = sql + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql = sql + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql = sql + " XStatus = " + iStatus.ToString() + " AND ";
                // The XCurrent test is always added and comes last, which gives every earlier "
                // AND " a right-hand operand. Unlike the other integer filters, a negative
                // iCurrent is still compared as it is.
                sql = sql + " XCurrent = " + iCurrent.ToString();
                ds.GetDBbySql(connectStr, sql, cLevel, maxLevel);
                return PBPrescribeChapter_M2VMList(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes myQuery unchanged to the model's GetDBbySql, so the caller supplies the whole
        /// statement, and returns the loaded rows as a collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> XPBPrescribeChapter_GetDBbySql(string connectStr, string myQuery, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                ds.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeChapter_M2VMList(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Forwards sValue, iSource and iParent to the model's FindByName and returns the matches
        /// as a collection, or null with ServiceError set on failure.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> XPBPrescribeChapter_FindByName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                ds.FindByName(connectStr, sValue, iSource, iParent);
                return PBPrescribeChapter_M2VMList(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Single-item load through the model's GetDBHead, with the same error handling as
        /// XPBPrescribeChapter_GetDB.
        /// </summary>
        public static XPBPrescribeChapter XPBPrescribeChapter_GetDBHead(string connectStr, Int32 iID, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                ds.GetDBHead(connectStr, iID, cLevel, maxLevel);
                return PBPrescribeChapter_M2VM(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Loads by the parent key iPar through GetDBHeadbyPar and returns the result as a
        /// collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> XPBPrescribeChapter_GetDBHeadbyPar(string connectStr, Int32 iPar, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                ds.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
                return PBPrescribeChapter_M2VMList(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Returns a fixed column list that matches the columns selected in
        /// XPBPrescribeChapter_ListDBHead, and the two must be kept in step. Returning a constant
        /// does not throw, so ServiceError comes back null.
        /// </summary>
        public static string XPBPrescribeChapter_GetDBHeadFields(out string ServiceError)
        {
            try
            {
                ServiceError = null;
                return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name";
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Uses the same optional filter rules as XPBPrescribeChapter_ListDB, but selects only the
        /// listed head columns and loads through GetDBHeadbySql.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> XPBPrescribeChapter_ListDBHead(string connectStr, string XOwner,
                    Int32 iSource, Int32 iParent, Int32 iCurrent, Int32 iStatus, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                string sql = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,Name from PrescribeChapter WHERE ";
                // Doubled quotes and LIKE matching behave as in XPBPrescribeChapter_ListDB; an
                // empty or null XOwner adds no owner test.
                if (XOwner != null && XOwner != "") sql = sql + " XOwner like '" + XOwner.Replace("'", "''") + "' AND ";
                if (iSource >= 0) sql = sql + " XSource_IDX = " + iSource.ToString() + " AND ";
                if (iParent >= 0) sql = sql + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0) sql = sql + " XStatus = " + iStatus.ToString() + " AND ";
                // The XCurrent test always ends the clause, so with every optional filter skipped
                // the query filters on XCurrent alone.
                sql = sql + " XCurrent = " + iCurrent.ToString();
                ds.GetDBHeadbySql(connectStr, sql, cLevel, maxLevel);
                return PBPrescribeChapter_M2VMList(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Passes sFilter unchanged to the model's GetDBHeadbyFilter and returns the loaded rows as
        /// a collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> XPBPrescribeChapter_GetDBHeadbyFilter(string connectStr, string sFilter, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                ds.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
                return PBPrescribeChapter_M2VMList(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Like XPBPrescribeChapter_GetDBHeadbyFilter, but also forwards IsDistinct and nMax to the
        /// model's GetDBHeadbyFilterX.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> XPBPrescribeChapter_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, Int32 nMax, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                ds.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
                return PBPrescribeChapter_M2VMList(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Forwards sQuery to the model's GetDBHeadbySqlX and converts the loaded model to a
        /// collection.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> XPBPrescribeChapter_GetDBHeadbySqlX(string connectStr, string sQuery, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                ds.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
                return PBPrescribeChapter_M2VMList(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

        /// <summary>
        /// Forwards myQuery to the model's GetDBHeadbySql, the same model call that
        /// XPBPrescribeChapter_ListDBHead makes with the query it builds.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> XPBPrescribeChapter_GetDBHeadbySql(string connectStr, string myQuery, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                PBPrescribeChapter ds = new PBPrescribeChapter();
                ds.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
                return PBPrescribeChapter_M2VMList(ds);
            }
            catch (Exception ex)
            {
                ServiceError = ex.Message;
                Console.WriteLine("ERROR: " + ex.Message);
                return null;
            }
        }

    }
}
