/*
 * Maps rows of the SubjectX table to objects and back through ADO.NET, with each instance serving
 * as both one record and the object whose methods load, save or delete it. GetDB fills the
 * instance's own fields, AddDB and EditDB send those fields to stored procedures and store the
 * procedure's return value in IDX, and DeleteDB removes the row named by IDX. All reads go through
 * GetDBbySql, which maps result columns by position into new instances. AddDB and EditDB first
 * call FindByName to find a row with the same name and properties, and EditDB uses the key that
 * lookup yields to choose between adding and editing. Each call opens its own connection from the
 * given connection string, so nothing is shared between calls.
 */
using System;
using System.Data;
using System.IO;
using System.Data.SqlClient;
using System.Collections.Generic;

namespace Com.Torvilio.ChineseMD
{
    [Serializable]
    public class SubjectX
    {
        /// <summary>
        /// Row key: 0 means the row has not been saved, AddDB and EditDB overwrite it with the
        /// procedure's return value, and DeleteDB does nothing unless it is above 0.
        /// </summary>
        public int IDX = 0 ;
        public string ObjName;			// 对象名称
        public string ObjProp;			// 对象属性
        public string DBBook;			// 数据库名称
        public string DBTable;			// 数据表名
        public string DBProp;			// 数据属性
        /// <summary>
        /// Sent to the add and edit procedures but not among the fields FindByName matches on, so
        /// two rows differing only here count as the same.
        /// </summary>
        public int DBIDX = 0;			// 数据索引
        public string DBValue;			// 数据值 

        /// <summary>
        /// Returns every row, longest DBValue first, so a value "abc" comes before "ab"; SQL
        /// Server's Len ignores trailing spaces when measuring. Returns null if the query fails.
        /// </summary>
        public List<SubjectX> ListDB(string connStr)
        {
            string myQuery = "select * from SubjectX order by Len(DBValue) DESC";
            return GetDBbySql(connStr, myQuery);
        }

        public SubjectX FindByName(string connStr, SubjectX subj)
        {
            string myQuery = "select * from SubjectX where [ObjName] = @ObjName"
                + " AND ISNULL([ObjProp], '') = @ObjProp"
                + " AND ISNULL([DBBook], '') = @DBBook"
                + " AND ISNULL([DBTable], '') = @DBTable"
                + " AND [DBProp] = @DBProp"
                + " AND [DBValue] = @DBValue";
            // Null fields are sent as empty strings. ObjProp, DBBook and DBTable, which AddDB and
            // EditDB store as NULL for a null field, are read as '' here, so such a row matches.
            SqlParameter[] pars = new SqlParameter[]
            {
                new SqlParameter("@ObjName", subj.ObjName ?? ""),
                new SqlParameter("@ObjProp", subj.ObjProp ?? ""),
                new SqlParameter("@DBBook", subj.DBBook ?? ""),
                new SqlParameter("@DBTable", subj.DBTable ?? ""),
                new SqlParameter("@DBProp", subj.DBProp ?? ""),
                new SqlParameter("@DBValue", subj.DBValue ?? "")
            };
            // Only the first match is returned when several rows match. Null means either no match
            // or a failed query, since GetDBbySql returns null on error. DBProp and DBValue are
            // compared without ISNULL, so a row holding NULL in either never matches.
            List<SubjectX> lsSubj = GetDBbySql(connStr, myQuery, pars);
            if ((lsSubj != null) && (lsSubj.Count > 0)) return lsSubj[0];
            return null;
        }

        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int sts = 0;
            int IDXsubj = 0;
            SubjectX subj = this;

            // A match copies the existing row's key into IDX, but SubjectXAdd is still called
            // below, and IDX is then replaced by that procedure's return value.
            SubjectX sx = FindByName(connStr, subj); // 查找同名同属性
            if (sx != null) subj.IDX = sx.IDX;  // 避免新增已存在记录

            string mySchema = "";

            SqlConnection myDB = new SqlConnection(connStr);
            SqlConnection myConnection = new SqlConnection(connStr);
            string cmdType = mySchema + "SubjectXAdd";
            SqlCommand myCommand = new SqlCommand(cmdType, myConnection);
            myCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter returnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            returnValue.Direction = System.Data.ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(returnValue);
            SqlParameter ObjName = new SqlParameter("@ObjName", System.Data.SqlDbType.NVarChar, 128);
            ObjName.Value = subj.ObjName;
            myCommand.Parameters.Add(ObjName);
            SqlParameter ObjProp = new SqlParameter("@ObjProp", System.Data.SqlDbType.NVarChar, 128);
            if (subj.ObjProp == null) ObjProp.Value = DBNull.Value;
            else ObjProp.Value = subj.ObjProp;
            myCommand.Parameters.Add(ObjProp);
            SqlParameter DBBook = new SqlParameter("@DBBook", System.Data.SqlDbType.NVarChar, 128);
            if (subj.DBBook == null) DBBook.Value = DBNull.Value;
            else DBBook.Value = subj.DBBook;
            myCommand.Parameters.Add(DBBook);
            SqlParameter DBTable = new SqlParameter("@DBTable", System.Data.SqlDbType.NVarChar, 128);
            if (subj.DBTable == null) DBTable.Value = DBNull.Value;
            else DBTable.Value = subj.DBTable;
            myCommand.Parameters.Add(DBTable);
            SqlParameter DBProp = new SqlParameter("@DBProp", System.Data.SqlDbType.NVarChar, 128);
            DBProp.Value = subj.DBProp;
            myCommand.Parameters.Add(DBProp);
            SqlParameter DBIDX = new SqlParameter("@DBIDX", System.Data.SqlDbType.Int, 4);
            DBIDX.Value = subj.DBIDX;
            myCommand.Parameters.Add(DBIDX);
            // DBValue is declared with room for 256 characters, the text fields above with 128;
            // SqlClient cuts longer input values to the declared size.
            SqlParameter DBValue = new SqlParameter("@DBValue", System.Data.SqlDbType.NVarChar, 256);
            DBValue.Value = subj.DBValue;
            myCommand.Parameters.Add(DBValue);
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            myConnection.Close();
            // RETURN_VALUE is filled only once ExecuteNonQuery has run, so it is read after the
            // call. Because sts starts at 0, the method always returns this same value.
            IDXsubj = (int)returnValue.Value;
            if (!(sts > 0)) sts = IDXsubj;
            subj.IDX = IDXsubj;
            return sts ;
        }

        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            int sts = 0;
            int IDXsubj = 0;
            string procName = "";
            SubjectX subj = this;

            // Here the lookup decides the procedure: an object with IDX 0 whose fields match the
            // row with key 7 gets IDX 7, so the save edits row 7 instead of inserting a duplicate.
            // A match also replaces any key already set on the object.
            SubjectX sx = FindByName(connStr, subj); // 查找同名同属性
            if (sx != null) subj.IDX = sx.IDX;  // 避免新增已存在记录

            string mySchema = "";

            SqlConnection myDB = new SqlConnection(connStr);
            SqlConnection myConnection = new SqlConnection(connStr);
            procName = mySchema + "SubjectXAdd";
            // A positive key, whether set beforehand or found by the lookup, selects SubjectXEdit;
            // otherwise the row is added.
            if (subj.IDX > 0) procName = mySchema + "SubjectXEdit";
            SqlCommand myCommand = new SqlCommand(procName, myConnection);
            myCommand.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter returnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            returnValue.Direction = System.Data.ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(returnValue);
            SqlParameter ObjName = new SqlParameter("@ObjName", System.Data.SqlDbType.NVarChar, 128);
            ObjName.Value = subj.ObjName;
            myCommand.Parameters.Add(ObjName);
            SqlParameter ObjProp = new SqlParameter("@ObjProp", System.Data.SqlDbType.NVarChar, 128);
            if (subj.ObjProp == null) ObjProp.Value = DBNull.Value;
            else ObjProp.Value = subj.ObjProp;
            myCommand.Parameters.Add(ObjProp);
            SqlParameter DBBook = new SqlParameter("@DBBook", System.Data.SqlDbType.NVarChar, 128);
            if (subj.DBBook == null) DBBook.Value = DBNull.Value;
            else DBBook.Value = subj.DBBook;
            myCommand.Parameters.Add(DBBook);
            SqlParameter DBTable = new SqlParameter("@DBTable", System.Data.SqlDbType.NVarChar, 128);
            if (subj.DBTable == null) DBTable.Value = DBNull.Value;
            else DBTable.Value = subj.DBTable;
            myCommand.Parameters.Add(DBTable);
            SqlParameter DBProp = new SqlParameter("@DBProp", System.Data.SqlDbType.NVarChar, 128);
            DBProp.Value = subj.DBProp;
            myCommand.Parameters.Add(DBProp);
            SqlParameter DBIDX = new SqlParameter("@DBIDX", System.Data.SqlDbType.Int, 4);
            DBIDX.Value = subj.DBIDX;
            myCommand.Parameters.Add(DBIDX);
            SqlParameter DBValue = new SqlParameter("@DBValue", System.Data.SqlDbType.NVarChar, 256);
            DBValue.Value = subj.DBValue;
            myCommand.Parameters.Add(DBValue);

            // @IDX is sent only to SubjectXEdit, so SubjectXAdd receives the same parameters as in
            // AddDB.
            if (subj.IDX > 0)
            {
                SqlParameter pIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                pIDX.Value = subj.IDX ;
                myCommand.Parameters.Add(pIDX);
            }
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            myConnection.Close();
            IDXsubj = (int)returnValue.Value;
            if (!(sts > 0)) sts = IDXsubj;
            subj.IDX = IDXsubj;
            return sts;
         }

        /// <summary>
        /// Loads the row with key iID into this instance. It always returns 1; when no row matches
        /// or the query fails, the fields keep their previous values.
        /// </summary>
        public int GetDB(string connStr, int iID)
        {
            string myQuery = "SELECT * FROM SubjectX WHERE IDX=" + iID.ToString();
            List<SubjectX> lsSubj = GetDBbySql(connStr, myQuery);
            if ((lsSubj != null) && (lsSubj.Count > 0))
            {
                SubjectX s = lsSubj[0];
                IDX = s.IDX; ObjName = s.ObjName; ObjProp = s.ObjProp; DBBook = s.DBBook;
                DBTable = s.DBTable; DBProp = s.DBProp; DBIDX = s.DBIDX; DBValue = s.DBValue;
            }
            return 1;
        }

        public int DeleteDB(string connStr, bool fChild)
        {
            // The loop body runs at most once, because oMod is set to null at its end. The method
            // returns 0 without contacting the database when IDX is 0 or negative, and 1 after
            // SubjectXDelete has run.
            SubjectX oMod = this;
            while (oMod != null)
            {
                if (!(oMod.IDX > 0)) return 0;

                string mySchema = "";

                SqlConnection myConnection = new SqlConnection(connStr);
                string sqlCommand = mySchema + "SubjectXDelete";
                SqlCommand Command = new SqlCommand(sqlCommand, myConnection);
                Command.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter returnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                returnValue.Direction = System.Data.ParameterDirection.ReturnValue;
                Command.Parameters.Add(returnValue);
                SqlParameter IDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                IDX.Value = oMod.IDX;
                Command.Parameters.Add(IDX);
                myConnection.Open();
                Command.ExecuteNonQuery();
                myConnection.Close();
                oMod = null;
            }
            return 1;

        }

        // ------------------- Slqlconnetion 通用影响 --------------------------

        public List<SubjectX> GetDBbySql(string connStr, string myQuery)
        {
            // Public entry for a query without parameters; FindByName uses the private overload to
            // pass its values.
            return GetDBbySql(connStr, myQuery, null);
        }

        private List<SubjectX> GetDBbySql(string connStr, string myQuery, SqlParameter[] pars)
        {
            try
            {
                List<SubjectX> lsRes = new List<SubjectX>();
                SubjectX oMod = null;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
                // pars is null when called through the parameterless overload.
                if (pars != null) myCommand.Parameters.AddRange(pars);
                myConnection.Open();
                SqlDataReader Rs = myCommand.ExecuteReader();
                while (Rs.Read())
                {
                    // Columns are read by position, so the query must return IDX, ObjName,
                    // ObjProp, DBBook, DBTable, DBProp, DBIDX and DBValue in that order, with
                    // integer columns at positions 0 and 6 and text elsewhere. A type mismatch
                    // throws and ends in the catch below.
                    int di = 0;
                    oMod = new SubjectX();
                    // The di++ after each if runs whether or not the column is NULL, so a NULL
                    // column leaves the field at its default and the next column is still read at
                    // the correct position.
                    if (!Rs.IsDBNull(di)) oMod.IDX = Rs.GetInt32(di); di++;
                    if (!Rs.IsDBNull(di)) oMod.ObjName = Rs.GetString(di); di++;
                    if (!Rs.IsDBNull(di)) oMod.ObjProp = Rs.GetString(di); di++;
                    if (!Rs.IsDBNull(di)) oMod.DBBook = Rs.GetString(di); di++;
                    if (!Rs.IsDBNull(di)) oMod.DBTable = Rs.GetString(di); di++;
                    if (!Rs.IsDBNull(di)) oMod.DBProp = Rs.GetString(di); di++;
                    if (!Rs.IsDBNull(di)) oMod.DBIDX = Rs.GetInt32(di); di++;
                    if (!Rs.IsDBNull(di)) oMod.DBValue = Rs.GetString(di); di++;

                    lsRes.Add(oMod);
                }
                Rs.Close();
                myConnection.Close();

                return lsRes;
            }
            catch (Exception e)
            {
                // Any failure, from opening the connection to reading a column, is written to the
                // console and reported as null, not thrown. Callers must check for null.
                Console.WriteLine(e.ToString());
                return null;
            }
        }

        /// <summary>
        /// Runs the whole file as one command. It returns silently when the file is missing or
        /// holds only whitespace, and unlike the readers it does not catch errors, so a failing
        /// script throws to the caller.
        /// </summary>
        public static void RunSqlFile(string connStr, string sSqlFile)
        {
            if (!File.Exists(sSqlFile)) return;
            string sSql = File.ReadAllText(sSqlFile).Trim();
            if (string.IsNullOrEmpty(sSql)) return;

            SqlConnection myConnection = new SqlConnection(connStr);
            // The text is sent as a single batch, so it cannot contain GO separators, which only
            // SQL Server client tools understand.
            SqlCommand myCommand = new SqlCommand(sSql, myConnection);
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            myConnection.Close();
        }
    }


}
