/*
 * Empties a fixed set of SQL Server tables, one public method per table, and reports how many rows
 * each table held before it was emptied. Every method takes the same path. It builds a COUNT(*)
 * query and a second batch that truncates the table and reseeds its identity to 1. It then opens
 * one connection from the caller's connection string, runs the count, runs the batch, closes the
 * connection and returns the count. The methods share no state except the sRN line break that ends
 * each statement. No method calls another, so the caller decides which tables are cleared and in
 * what order.
 */
using System;
using System.Linq;

using System.Data.SqlClient;

namespace Com.Torvilio.Acupuncture_WCF
{
    public partial class Acupuncture_WCF
    {
        #region "XAC..."
        /// <summary>
        /// Counts and then empties Acu12PathSubPart, returning the count taken before the clear.
        /// For a table of 42 rows, the count query yields 42, the batch removes all 42 and resets
        /// the identity, and 42 is returned. An empty table returns 0 and is still truncated and
        /// reseeded.
        /// </summary>
        public Int32 XACAcu12PathSubPart_ClearDB(string connStr)
        {
            // The count query runs before the truncate batch. Run afterwards, it would always read
            // 0 and the caller would lose the number of rows removed.
            string strSql = @"Select Count(*) from Acu12PathSubPart " + this.sRN;
            string strSql1 = @"Truncate Table Acu12PathSubPart " + this.sRN;
            // TRUNCATE and DBCC CHECKIDENT go to the server as one command text, each followed by
            // sRN, so a single ExecuteNonQuery call runs both statements in order.
            strSql1 += @"DBCC CHECKIDENT ('Acu12PathSubPart', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            // Both commands are bound to the single connection cn, so they run one after the other
            // in the same session against the database named by connStr.
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            // ExecuteScalar returns the single COUNT(*) value as a boxed int. COUNT(*) over an
            // empty table still returns one row holding 0, so no null or DBNull reaches
            // Convert.ToInt32.
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Returns the row count of Acu12PathKey as read just before truncating it, then leaves the
        /// table empty with its identity restarting at 1.
        /// </summary>
        public Int32 XACAcu12PathKey_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from Acu12PathKey " + this.sRN;
            // SQL Server refuses TRUNCATE TABLE on a table that a foreign key in another table
            // references, even when the table is empty. In that case ExecuteNonQuery throws a
            // SqlException and the rows stay in place.
            string strSql1 = @"Truncate Table Acu12PathKey " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('Acu12PathKey', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Empties AcuCaseStudyChapter and reports its prior size. If it held 7 rows, the method
        /// returns 7 and the next row inserted afterwards gets identity value 1.
        /// </summary>
        public Int32 XACAcuCaseStudyChapter_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCaseStudyChapter " + this.sRN;
            string strSql1 = @"Truncate Table AcuCaseStudyChapter " + this.sRN;
            // DBCC CHECKIDENT needs an identity column on the named table. Without one, the DBCC
            // statement raises an error after TRUNCATE has already run as its own autocommit step,
            // so the call throws although the rows are gone.
            strSql1 += @"DBCC CHECKIDENT ('AcuCaseStudyChapter', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuCaseStudySection by the same count-then-truncate steps as the chapter table
        /// above.
        /// </summary>
        public Int32 XACAcuCaseStudySection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCaseStudySection " + this.sRN;
            string strSql1 = @"Truncate Table AcuCaseStudySection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCaseStudySection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            // The count and the truncate are separate statements with no shared transaction. Rows
            // that another session inserts between them are removed but not included in the
            // returned number.
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Gives back how many rows AcuCaseStudySubSection held, then empties it and resets its
        /// identity.
        /// </summary>
        public Int32 XACAcuCaseStudySubSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCaseStudySubSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuCaseStudySubSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCaseStudySubSection', RESEED, 1) " + this.sRN;

            // connStr is used only here. A malformed string makes the SqlConnection constructor
            // throw and an empty one makes Open throw; in both cases no SQL reaches the table.
            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Empties AcuCaseStudyCase and returns the row count read before the truncate.
        /// </summary>
        public Int32 XACAcuCaseStudyCase_ClearDB(string connStr)
        {
            // The table name is a literal inside the SQL text, not a parameter, so each method can
            // only ever clear its own table. Clearing another table means adding another method.
            string strSql = @"Select Count(*) from AcuCaseStudyCase " + this.sRN;
            string strSql1 = @"Truncate Table AcuCaseStudyCase " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCaseStudyCase', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Counts and clears AcuCureEachChapter, the first of the AcuCureEach tables handled below.
        /// </summary>
        public Int32 XACAcuCureEachChapter_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCureEachChapter " + this.sRN;
            string strSql1 = @"Truncate Table AcuCureEachChapter " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCureEachChapter', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            // COUNT(*) returns a SQL int, so a table holding more than 2,147,483,647 rows makes
            // the server raise an arithmetic overflow instead of returning a value. Below that
            // limit, Convert.ToInt32 cannot overflow.
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Returns the prior row count of AcuCureEachSection and leaves the table empty with its
        /// identity reset.
        /// </summary>
        public Int32 XACAcuCureEachSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCureEachSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuCureEachSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCureEachSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            // Close hands the connection back to the ADO.NET pool unless connStr turns pooling
            // off. Several clear calls made in a row with the same connStr can therefore reuse one
            // physical connection.
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuCureEachSubSection and returns the number of rows it had.
        /// </summary>
        public Int32 XACAcuCureEachSubSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCureEachSubSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuCureEachSubSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCureEachSubSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            // Worked case: with 120 rows holding identities 1 to 120, this yields 120. After the
            // next statement the table is empty, and the next insert receives identity 1 rather
            // than 121.
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Empties AcuCureEachPart only. No AcuCureEach method touches another table, so clearing
        /// that whole group takes one call per table.
        /// </summary>
        public Int32 XACAcuCureEachPart_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCureEachPart " + this.sRN;
            string strSql1 = @"Truncate Table AcuCureEachPart " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCureEachPart', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            // The returned count comes from this scalar alone. The batch below changes the table
            // but not the value handed back.
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Counts and clears AcuCureTypeChapter, the first of the AcuCureType tables.
        /// </summary>
        public Int32 XACAcuCureTypeChapter_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCureTypeChapter " + this.sRN;
            string strSql1 = @"Truncate Table AcuCureTypeChapter " + this.sRN;
            // RESEED with 1 sets the current identity value. Because TRUNCATE ran just before in
            // the same batch, SQL Server treats the table as freshly emptied and gives the next
            // row 1 itself, rather than 1 plus the increment.
            strSql1 += @"DBCC CHECKIDENT ('AcuCureTypeChapter', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Returns the pre-clear row count of AcuCureTypeSection after truncating it and restarting
        /// its identity.
        /// </summary>
        public Int32 XACAcuCureTypeSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCureTypeSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuCureTypeSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCureTypeSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            // Open comes only after both commands are built, so the connection is held open just
            // for the two round trips that follow.
            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuCureTypeSubSection and returns its row count from before the clear.
        /// </summary>
        public Int32 XACAcuCureTypeSubSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCureTypeSubSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuCureTypeSubSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCureTypeSubSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            // A return of 0 means the table was already empty, not that the clear failed. Failures
            // surface as exceptions from Open or the Execute calls, never as a special count.
            return iCount;
        }
		
        /// <summary>
        /// Empties AcuCureTypePart and returns its prior row count. TRUNCATE does not fire DELETE
        /// triggers, so any per-row delete logic defined on this table does not run when it is
        /// cleared here.
        /// </summary>
        public Int32 XACAcuCureTypePart_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCureTypePart " + this.sRN;
            string strSql1 = @"Truncate Table AcuCureTypePart " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCureTypePart', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuCureTypeSubPart and returns its prior row count.
        /// </summary>
        public Int32 XACAcuCureTypeSubPart_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCureTypeSubPart " + this.sRN;
            // TRUNCATE needs ALTER permission on the table, and DBCC CHECKIDENT needs broader
            // rights such as db_owner. A login allowed only to SELECT gets its count from the
            // first command and then an exception from this batch.
            string strSql1 = @"Truncate Table AcuCureTypeSubPart " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCureTypeSubPart', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Counts and then empties AcuCureTypeKey. Like every method here, it returns the count
        /// even though the table is already empty by the time the caller sees the number.
        /// </summary>
        public Int32 XACAcuCureTypeKey_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuCureTypeKey " + this.sRN;
            string strSql1 = @"Truncate Table AcuCureTypeKey " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuCureTypeKey', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            // ExecuteNonQuery starts only after ExecuteScalar has returned, so the count reflects
            // the table before this call truncates it.
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuOverViewChapter, the first of the AcuOverView tables. Its section, subsection
        /// and part tables each have their own method below.
        /// </summary>
        public Int32 XACAcuOverViewChapter_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuOverViewChapter " + this.sRN;
            string strSql1 = @"Truncate Table AcuOverViewChapter " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuOverViewChapter', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Empties AcuOverViewSection and returns how many rows it held: for example, 15 counted,
        /// 15 removed, 15 returned.
        /// </summary>
        public Int32 XACAcuOverViewSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuOverViewSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuOverViewSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuOverViewSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            // If this batch throws, the count already read is discarded and the caller gets the
            // exception instead of a number.
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Returns the AcuOverViewSubSection row count taken before the truncate and reseed.
        /// </summary>
        public Int32 XACAcuOverViewSubSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuOverViewSubSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuOverViewSubSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuOverViewSubSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuOverViewPart, the last of the AcuOverView tables, and returns its prior row
        /// count.
        /// </summary>
        public Int32 XACAcuOverViewPart_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuOverViewPart " + this.sRN;
            string strSql1 = @"Truncate Table AcuOverViewPart " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuOverViewPart', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            // Opening cn is the first moment connStr is tried against a server. An unreachable
            // server makes Open throw, and neither command runs.
            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Counts and clears AcuPathEachChapter, the first of the AcuPathEach tables.
        /// </summary>
        public Int32 XACAcuPathEachChapter_ClearDB(string connStr)
        {
            // The command text ends with sRN. SQL Server ignores the trailing line break, so it
            // has no effect on the count.
            string strSql = @"Select Count(*) from AcuPathEachChapter " + this.sRN;
            string strSql1 = @"Truncate Table AcuPathEachChapter " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPathEachChapter', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Empties AcuPathEachSection and returns its prior row count.
        /// </summary>
        public Int32 XACAcuPathEachSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPathEachSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuPathEachSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPathEachSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuPathEachSubSection. A table with 3 rows returns 3 and is left empty with its
        /// next identity at 1.
        /// </summary>
        public Int32 XACAcuPathEachSubSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPathEachSubSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuPathEachSubSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPathEachSubSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Counts and then truncates AcuPathEachJin, returning the count.
        /// </summary>
        public Int32 XACAcuPathEachJin_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPathEachJin " + this.sRN;
            string strSql1 = @"Truncate Table AcuPathEachJin " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPathEachJin', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            // The identity values used before the clear are not kept anywhere. Rows reinserted
            // later get new numbers starting from 1, not their old ones.
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuPathEachLow and reports its row count from before the clear.
        /// </summary>
        public Int32 XACAcuPathEachLow_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPathEachLow " + this.sRN;
            string strSql1 = @"Truncate Table AcuPathEachLow " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPathEachLow', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Empties AcuPathEachDif and returns how many rows were there.
        /// </summary>
        public Int32 XACAcuPathEachDif_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPathEachDif " + this.sRN;
            string strSql1 = @"Truncate Table AcuPathEachDif " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPathEachDif', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            // TRUNCATE releases the table's data pages instead of deleting rows one by one, so the
            // time this step takes depends little on the count just read.
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuPathEachJix, the last of the AcuPathEach tables, and returns the prior count.
        /// </summary>
        public Int32 XACAcuPathEachJix_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPathEachJix " + this.sRN;
            string strSql1 = @"Truncate Table AcuPathEachJix " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPathEachJix', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Counts and clears AcuPointEachChapter, the first of the AcuPointEach tables.
        /// </summary>
        public Int32 XACAcuPointEachChapter_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPointEachChapter " + this.sRN;
            string strSql1 = @"Truncate Table AcuPointEachChapter " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPointEachChapter', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Empties AcuPointEachSection and returns its row count from before the truncate.
        /// </summary>
        public Int32 XACAcuPointEachSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPointEachSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuPointEachSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPointEachSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            // The count is read on the connection opened just above, and the batch follows on that
            // same connection, so there is no reconnect between the two steps.
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuPointEachSubSection and returns how many rows it held.
        /// </summary>
        public Int32 XACAcuPointEachSubSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPointEachSubSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuPointEachSubSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPointEachSubSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Counts and empties AcuPointEachPoint, returning the pre-clear count.
        /// </summary>
        public Int32 XACAcuPointEachPoint_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPointEachPoint " + this.sRN;
            string strSql1 = @"Truncate Table AcuPointEachPoint " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPointEachPoint', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            // A return of 250 means AcuPointEachPoint held 250 rows when counted. The truncate
            // that follows removes those rows and any rows added since.
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Counts and clears AcuPunchChapter, the first of the AcuPunch tables.
        /// </summary>
        public Int32 XACAcuPunchChapter_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPunchChapter " + this.sRN;
            string strSql1 = @"Truncate Table AcuPunchChapter " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPunchChapter', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Empties AcuPunchSection and returns its prior row count.
        /// </summary>
        public Int32 XACAcuPunchSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPunchSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuPunchSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPunchSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuPunchSubSection and reports the number of rows it had.
        /// </summary>
        public Int32 XACAcuPunchSubSection_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPunchSubSection " + this.sRN;
            string strSql1 = @"Truncate Table AcuPunchSubSection " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPunchSubSection', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Counts and then truncates AcuPunchPart, returning the count.
        /// </summary>
        public Int32 XACAcuPunchPart_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPunchPart " + this.sRN;
            string strSql1 = @"Truncate Table AcuPunchPart " + this.sRN;
            // The table name appears in three strings: the count query, the TRUNCATE statement and
            // the quoted DBCC argument. Renaming the table means changing all three.
            strSql1 += @"DBCC CHECKIDENT ('AcuPunchPart', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Empties AcuPunchSubPart and returns how many rows it held.
        /// </summary>
        public Int32 XACAcuPunchSubPart_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPunchSubPart " + this.sRN;
            string strSql1 = @"Truncate Table AcuPunchSubPart " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPunchSubPart', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }
		
        /// <summary>
        /// Clears AcuPunchPoint, the last table this class handles, and returns its prior row
        /// count.
        /// </summary>
        public Int32 XACAcuPunchPoint_ClearDB(string connStr)
        {
            string strSql = @"Select Count(*) from AcuPunchPoint " + this.sRN;
            string strSql1 = @"Truncate Table AcuPunchPoint " + this.sRN;
            strSql1 += @"DBCC CHECKIDENT ('AcuPunchPoint', RESEED, 1) " + this.sRN;

            SqlConnection cn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(strSql, cn);
            SqlCommand cmd1 = new SqlCommand(strSql1, cn);

            cn.Open();
            int iCount = Convert.ToInt32(cmd.ExecuteScalar());
            int iResult = cmd1.ExecuteNonQuery();
            cn.Close();

            return iCount;
        }

        /// <summary>
        /// Carriage return and line feed appended after each SQL statement, so the truncate batch
        /// holds its two statements on separate lines. As an instance field, it is set before any
        /// method on the object runs, even though it is declared below them.
        /// </summary>
        string sRN = "\r\n";

        #endregion
    }
}
