/*
 * MDSubject holds one row of the SUBJECT table and links rows through next into a singly linked
 * list, so the instance a method is called on usually acts as the head of that list. Rows come in
 * through GetDBbySql, which GetDB, GetDBbyPar and FindByName all build on. Nodes go out to the
 * database through the SUBJECTAdd, SUBJECTEdit, SUBJECTDelete and SUBJECTCopy stored procedures,
 * and can be rendered as XML, indented text, HTML paragraphs or tagged text. AddDB, EditDB,
 * DeleteDB, GetLast, XCopy and the renderers walk from this node along next to the end of the
 * list. The constructor and Init stamp the audit fields from the MDGVar globals, and the readers
 * depend on SUBJECT returning its sixteen columns in the same order as the fields below.
 */
using Com.Torvilio.MDGlobal;
using System;
using System.Collections;
using System.Data.SqlClient;

namespace Com.Torvilio.ChineseMD
{
    /// <summary>
    /// Each public field mirrors one SUBJECT column, and next chains further rows, so serializing a
    /// head node also carries every node after it.
    /// </summary>
    [Serializable]
    public class MDSubject
    {

        /// <summary>
        /// Database key of the row. A value of 0 or less marks a node not yet stored: the renderers
        /// return an empty string for it, DeleteDB stops at it, and EditDB sends it to SUBJECTAdd
        /// rather than SUBJECTEdit.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Key of the parent row; GetDBbyPar selects children by matching this column.
        /// </summary>
        public int XParent_IDX;


        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// GetDBbyPar only returns rows whose stored value here is 1.
        /// </summary>
        public int XCurrent;
        public int XStatus;
        public string ObjName;
        public string ObjProp;
        public string DBBook;
        public string DBTable;
        public string DBProp;
        /// <summary>
        /// Together with DBValue this forms the pair that FindByName searches on.
        /// </summary>
        public int DBIDX;
        public string DBValue;

        /// <summary>
        /// Link to the next row in the chain; null ends the list. ToXML, ToString, ToHTML and
        /// ToTagString recurse once per node, so the stack depth grows with the length of the list.
        /// </summary>
        public MDSubject next;

        /// <summary>
        /// Stamps the creation and update times with the local clock, and sets owner, privileges,
        /// current flag and active status from the MDGVar globals as they stand when the object is
        /// built. The data fields stay null or 0.
        /// </summary>
        public MDSubject()
        {
            XCreateTime = System.DateTime.Now;
            XTime = System.DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Repeats the constructor's stamping, so a reused instance gets a fresh time, owner,
        /// privileges and status. The data fields, IDX and next are left as they are.
        /// </summary>
        public void Init()
        {
            XCreateTime = System.DateTime.Now ;
            XTime = System.DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Builds a flat XML fragment for this node, and also for the rest of the chain when iOne
        /// is 0. Example: IDX 5, iHead 0, ObjName "a&amp;b" and nothing else set gives
        /// "&lt;MDSubject&gt; &lt;MDSubjecttop IDX='5' ObjName='a&amp;amp;b' DBIDX='0'
        /// /&gt;&lt;/MDSubject&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sbuf = "";
            //文字等がある時は付加する。
            if (sTag != "" && sTag != null)
            {
                sbuf += ("<" + sTag + "> ");
            }

            sbuf += ("<MDSubject> ");
            sbuf += ("<MDSubjecttop ");
            sbuf += ("IDX='" + IDX.ToString() + "' ");

            // Header attributes are written only when iHead is positive. Null times and owner are
            // left out, and the times are formatted by DateTime's default ToString, which follows
            // the current culture.
            if (iHead > 0)
            {
                sbuf += ("XParent_IDX='" + XParent_IDX.ToString() + "' ");
                if (XCreateTime != null)
                    sbuf += ("XCreateTime='" + XCreateTime.ToString() + "' ");
                if (XTime != null)
                    sbuf += ("XTime='" + XTime.ToString() + "' ");
                if (XOwner != null)
                    sbuf += ("XOwner='" + XOwner + "' ");
                sbuf += ("XReadPrvg='" + XReadPrvg.ToString() + "' ");
                sbuf += ("XWritePrvg='" + XWritePrvg.ToString() + "' ");
                sbuf += ("XCurrent='" + XCurrent.ToString() + "' ");
                sbuf += ("XStatus='" + XStatus.ToString() + "' ");
            }


            // The data strings pass through SecurityElement.Escape so quotes, ampersands and angle
            // brackets cannot break the single-quoted attributes; a null value drops the attribute
            // entirely.
            if (ObjName != null)
                sbuf += ("ObjName='" + System.Security.SecurityElement.Escape(ObjName) + "' ");
            if (ObjProp != null)
                sbuf += ("ObjProp='" + System.Security.SecurityElement.Escape(ObjProp) + "' ");
            if (DBBook != null)
                sbuf += ("DBBook='" + System.Security.SecurityElement.Escape(DBBook) + "' ");
            if (DBTable != null)
                sbuf += ("DBTable='" + System.Security.SecurityElement.Escape(DBTable) + "' ");
            if (DBProp != null)
                sbuf += ("DBProp='" + System.Security.SecurityElement.Escape(DBProp) + "' ");
            // DBIDX is an int, so it is written even when it is 0.
            sbuf += ("DBIDX='" + DBIDX.ToString() + "' ");
            if (DBValue != null)
                sbuf += ("DBValue='" + System.Security.SecurityElement.Escape(DBValue) + "' ");
            sbuf += ("/>");

            sbuf += ("</MDSubject> ");
            // The recursive call passes an empty tag, so the optional sTag wrapper appears once
            // around the whole chain instead of around each node.
            if (iOne == 0 && next != null)
                sbuf += (" " + next.ToXML(iOne, "", iHead));
            //文字等がある時は付加する。
            if (sTag != "" && sTag != null)
            {
                sbuf += ("</" + sTag + "> ");
            }
            return sbuf;
        }

        /// <summary>
        /// Inserts every node from this one to the end of the list, each with its own call to
        /// SUBJECTAdd. The procedure's return value becomes that node's IDX. The method returns the
        /// first positive return value, or the last one if none was positive.
        /// </summary>
        public int AddDB(string connStr, Boolean fChild, Boolean fCheckName)
        {
            int iRet = 0;
            int iIDX = 0;
            string sqlSbuf = "";
            for (MDSubject p = this; p != null; p = p.next)
            {
                // A new connection is opened and closed for each node, so the nodes are inserted
                // independently rather than as one unit.
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("SUBJECTAdd", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // The stored procedure's RETURN_VALUE is captured through this parameter and read
                // after execution as the new row key.
                SqlParameter Prm = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                Prm.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(Prm);

                SqlParameter prm;
                prm = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                prm.Value = p.XParent_IDX;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                // Null reference and nullable fields are sent as DBNull so that the procedure
                // receives SQL NULL instead of a failing conversion.
                if (p.XCreateTime == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.XCreateTime;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (p.XTime == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.XTime;
                cmd.Parameters.Add(prm);

                // The declared sizes cap what is sent: 64 characters for the owner, 128 for names
                // and 256 for DBValue. SqlClient trims longer input strings to these sizes.
                prm = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (p.XOwner == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.XOwner;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                prm.Value = p.XReadPrvg;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                prm.Value = p.XWritePrvg;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                prm.Value = p.XCurrent;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                prm.Value = p.XStatus;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@ObjName", System.Data.SqlDbType.NVarChar, 128);
                if (p.ObjName == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.ObjName;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@ObjProp", System.Data.SqlDbType.NVarChar, 128);
                if (p.ObjProp == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.ObjProp;
                cmd.Parameters.Add(prm);



                //DBBook
                prm = new SqlParameter("@DBBook", System.Data.SqlDbType.NVarChar, 128);
                if (p.DBBook == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.DBBook;
                cmd.Parameters.Add(prm);
                //DBTable
                prm = new SqlParameter("@DBTable", System.Data.SqlDbType.NVarChar, 128);
                if (p.DBTable == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.DBTable;
                cmd.Parameters.Add(prm);
                //DBProp
                prm = new SqlParameter("@DBProp", System.Data.SqlDbType.NVarChar, 128);
                if (p.DBProp == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.DBProp;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@DBIDX", System.Data.SqlDbType.Int, 4);
                prm.Value = p.DBIDX;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@DBValue", System.Data.SqlDbType.NVarChar, 256);
                if (p.DBValue == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.DBValue;
                cmd.Parameters.Add(prm);

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                // The return value parameter is only filled once ExecuteNonQuery has finished.
                iRet = (int)Prm.Value;
                p.IDX = iRet;
                // Only the first positive key is kept. For example, return values 0, 12, 15 give
                // 12.
                if (iIDX <= 0)
                    iIDX = iRet;
            }
            return iIDX;
        }

        /// <summary>
        /// Runs SUBJECTCopy for iIDX, sending iCurrent and iStatus. It returns 0 without touching
        /// the database when iIDX is 0 or less; otherwise it returns the procedure's return value.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand("SUBJECTCopy", conn);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter Prm = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            Prm.Direction = System.Data.ParameterDirection.ReturnValue;
            cmd.Parameters.Add(Prm);

            SqlParameter prm;
            // Only the arguments are sent, so the method does not read any field of this node.
            prm = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
            prm.Value = iIDX;
            cmd.Parameters.Add(prm);

            prm = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            prm.Value = iCurrent;
            cmd.Parameters.Add(prm);

            prm = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            prm.Value = iStatus;
            cmd.Parameters.Add(prm);

            conn.Open();
            cmd.ExecuteNonQuery();
            int iRet = (int)Prm.Value;
            conn.Close();

            return iRet;
        }

        /// <summary>
        /// Returns the IDX of the first SUBJECT row whose DBIDX and DBValue match, or 0 when no row
        /// matches, because the scratch node starts with IDX 0. A null sValue is searched as the
        /// empty string.
        /// </summary>
        public int FindByName(string connStr, int IDX, string sValue)
        {
            // The value is embedded as an N'' Unicode literal with each quote doubled, so "it's"
            // becomes N'it''s'. The int IDX is formatted directly into the query.
            string sql = "SELECT * from SUBJECT where " +
    " DBIDX = " + IDX.ToString() + " AND DBValue = N'" + (sValue ?? "").Replace("'", "''") + "'";

            MDSubject mp = new MDSubject();
            // GetDBbySql loads the first result row into mp itself, so mp.IDX ends up holding the
            // first match.
            mp.GetDBbySql(connStr, sql, 0, -1);
            return mp.IDX;
        }


        /// <summary>
        /// Saves each node in the chain. With fCheckName set, a node's IDX is first replaced by the
        /// key found through its DBIDX and DBValue, so an unmatched node gets IDX 0 and is added
        /// even if it already had a key. Nodes with a positive IDX go to SUBJECTEdit, the rest go
        /// to SUBJECTAdd. The return value becomes the node's IDX, and the method returns the first
        /// positive one.
        /// </summary>
        public int EditDB(string connStr, Boolean fChild, Boolean fCheckName)
        {
            MDSubject p = this;
            int iRet = 0;
            int iIDX = 0;
            string sqlSbuf = "";
            for (; p != null; p = p.next)
            {
                //名称で処理したい場合はIDXを探してから処理
                if (fCheckName)
                    p.IDX = FindByName(connStr, p.DBIDX, p.DBValue);

                SqlConnection conn = new SqlConnection(connStr);
                SqlConnection conn2 = new SqlConnection(connStr);
                // After the loop this variable holds the procedure name used for the last node,
                // which is what the log line prints.
                sqlSbuf = "SUBJECTAdd";
                if (p.IDX > 0) sqlSbuf = "SUBJECTEdit";

                SqlCommand cmd = new SqlCommand(sqlSbuf, conn2);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter Prm = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                Prm.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(Prm);

                SqlParameter prm;
                prm = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                prm.Value = p.XParent_IDX;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (p.XCreateTime == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.XCreateTime;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (p.XTime == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.XTime;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (p.XOwner == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.XOwner;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                prm.Value = p.XReadPrvg;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                prm.Value = p.XWritePrvg;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                prm.Value = p.XCurrent;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                prm.Value = p.XStatus;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@ObjName", System.Data.SqlDbType.NVarChar, 128);
                if (p.ObjName == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.ObjName;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@ObjProp", System.Data.SqlDbType.NVarChar, 128);
                if (p.ObjProp == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.ObjProp;
                cmd.Parameters.Add(prm);



                //DBBook
                prm = new SqlParameter("@DBBook", System.Data.SqlDbType.NVarChar, 128);
                if (p.DBBook == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.DBBook;
                cmd.Parameters.Add(prm);
                //DBTable
                prm = new SqlParameter("@DBTable", System.Data.SqlDbType.NVarChar, 128);
                if (p.DBTable == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.DBTable;
                cmd.Parameters.Add(prm);
                //DBProp
                prm = new SqlParameter("@DBProp", System.Data.SqlDbType.NVarChar, 128);
                if (p.DBProp == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.DBProp;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@DBIDX", System.Data.SqlDbType.Int, 4);
                prm.Value = p.DBIDX;
                cmd.Parameters.Add(prm);

                prm = new SqlParameter("@DBValue", System.Data.SqlDbType.NVarChar, 256);
                if (p.DBValue == null) prm.Value = System.DBNull.Value;
                else prm.Value = p.DBValue;
                cmd.Parameters.Add(prm);


                // @IDX is appended only for SUBJECTEdit, so the parameter list sent to SUBJECTAdd
                // matches the one AddDB sends.
                if (p.IDX > 0)
                {
                    prm = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                    prm.Value = p.IDX;
                    cmd.Parameters.Add(prm);
                }

                conn2.Open();
                cmd.ExecuteNonQuery();
                conn2.Close();
                iRet = (int)Prm.Value;
                if (iIDX <= 0)
                    iIDX = iRet;
                // Even after an edit, the node's key is overwritten with whatever SUBJECTEdit
                // returns.
                p.IDX = iRet;
            }
            // The log line shows the last procedure name, the head node's ObjName and the key
            // returned to the caller.
            Console.WriteLine("MDSubject {0} {1}  => {2}", sqlSbuf, ObjName, iIDX);

            return iIDX;
        }
        /// <summary>
        /// Deletes the rows of the chain one at a time, in list order, through SUBJECTDelete. It
        /// returns 1 after the whole list is processed and 0 as soon as it reaches a node without a
        /// key.
        /// </summary>
        public int DeleteDB(string connStr, Boolean fChild)
        {

            for (MDSubject p = this; p != null; p = p.next)
            {
                // Nodes before the stop are already deleted. For example, keys 7, 0, 9 delete 7,
                // return 0 and leave 9 untouched.
                if (p.IDX <= 0) return 0;

                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("SUBJECTDelete", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter Prm = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                Prm.Direction = System.Data.ParameterDirection.ReturnValue;
                cmd.Parameters.Add(Prm);

                SqlParameter prm;
                prm = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                prm.Value = p.IDX;
                cmd.Parameters.Add(prm);
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
            }
            return 1;
        }
        /// <summary>
        /// Loads the row with key iID into this node. It returns 1 whether or not a row was found;
        /// when none is found, the node keeps its previous values.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sBuf = "SELECT * FROM SUBJECT WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, sBuf, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads every child row of iPar whose XCurrent is 1. The first child goes into this node
        /// and the others are chained after it in the order the server returns them.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sBuf = "SELECT * from SUBJECT where XParent_IDX = " + iPar.ToString() +
                        " AND XCurrent = 1";
            GetDBbySql(connStr, sBuf, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Runs the query text unchanged and turns the result set into a chain: the first row fills
        /// this node and each later row is a new node linked behind the previous one. Columns are
        /// read by position 0 to 15, so the query must return the SUBJECT columns in that order.
        /// With no rows, this node and its next are left unchanged. With only one row, this node's
        /// existing next is not cleared.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            MDSubject p;
            MDSubject buf = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                // Reusing this node for the first row is what lets callers see the result through
                // the object they called the method on.
                if (i == 0)
                    p = this
                        ;
                else
                    p = new MDSubject();
                i++;
                if (buf != null)
                    buf.next = p;

                // Each column is read only when it is not NULL, because the typed getters throw on
                // NULL. A NULL column leaves the earlier value on this node, and the constructor
                // default on a new node.
                if (!myReader.IsDBNull(0))
                    p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    p.XParent_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    p.XCreateTime = myReader.GetDateTime(2);
                if (!myReader.IsDBNull(3))
                    p.XTime = myReader.GetDateTime(3);
                if (!myReader.IsDBNull(4))
                    p.XOwner = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    p.XReadPrvg = myReader.GetInt32(5);
                if (!myReader.IsDBNull(6))
                    p.XWritePrvg = myReader.GetInt32(6);
                if (!myReader.IsDBNull(7))
                    p.XCurrent = myReader.GetInt32(7);
                if (!myReader.IsDBNull(8))
                    p.XStatus = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    p.ObjName = myReader.GetString(9);
                if (!myReader.IsDBNull(10))
                    p.ObjProp = myReader.GetString(10);
                if (!myReader.IsDBNull(11))
                    p.DBBook = myReader.GetString(11);
                if (!myReader.IsDBNull(12))
                    p.DBTable = myReader.GetString(12);
                if (!myReader.IsDBNull(13))
                    p.DBProp = myReader.GetString(13);
                if (!myReader.IsDBNull(14))
                    p.DBIDX = myReader.GetInt32(14);
                if (!myReader.IsDBNull(15))
                    p.DBValue = myReader.GetString(15);
                buf = p;

            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Same loading as the other overload, but each node, starting with this one, is also
        /// appended to aList in row order. The caller therefore gets both the chain and a flat list
        /// of the same objects.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            MDSubject p;
            MDSubject buf = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0)
                    p = this
                        ;
                else
                    p = new MDSubject();
                i++;
                if (buf != null)
                    buf.next = p;

                if (!myReader.IsDBNull(0))
                    p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    p.XParent_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    p.XCreateTime = myReader.GetDateTime(2);
                if (!myReader.IsDBNull(3))
                    p.XTime = myReader.GetDateTime(3);
                if (!myReader.IsDBNull(4))
                    p.XOwner = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    p.XReadPrvg = myReader.GetInt32(5);
                if (!myReader.IsDBNull(6))
                    p.XWritePrvg = myReader.GetInt32(6);
                if (!myReader.IsDBNull(7))
                    p.XCurrent = myReader.GetInt32(7);
                if (!myReader.IsDBNull(8))
                    p.XStatus = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    p.ObjName = myReader.GetString(9);
                if (!myReader.IsDBNull(10))
                    p.ObjProp = myReader.GetString(10);
                if (!myReader.IsDBNull(11))
                    p.DBBook = myReader.GetString(11);
                if (!myReader.IsDBNull(12))
                    p.DBTable = myReader.GetString(12);
                if (!myReader.IsDBNull(13))
                    p.DBProp = myReader.GetString(13);
                if (!myReader.IsDBNull(14))
                    p.DBIDX = myReader.GetInt32(14);
                if (!myReader.IsDBNull(15))
                    p.DBValue = myReader.GetString(15);
                // The node is added after its fields are filled and its predecessor is linked to
                // it.
                aList.Add(p);
                buf = p;

            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Walks next from this node and returns the first node whose next is null, which is the
        /// tail of the list.
        /// </summary>
        public MDSubject GetLast()
        {
            for (MDSubject p = this; p != null; p = p.next)
            {
                if (p.next == null) return p;
            }
            return null;
        }
        /// <summary>
        /// Copies the field values of the chain starting at bp onto this chain. The first source
        /// node is copied into this node and each later one into a new node linked behind it. IDX
        /// is not copied, so this node keeps its own key and new nodes have 0. Returns 0 for a null
        /// bp, otherwise 1.
        /// </summary>
        public int XCopy(MDSubject bp)
        {
            if (bp == null) return 0;

            int iLoop = 0;
            MDSubject buf = null;
            MDSubject p = this;

            for (MDSubject pm = bp; pm != null; pm = pm.next)
            {
                // From the second source node on, a fresh node gets the constructor defaults and
                // is then overwritten field by field. With a single source node, this node's
                // existing next is left in place.
                if (iLoop != 0)
                {
                    p = new MDSubject();
                    buf.next = p;
                }
                iLoop++;
                p.XParent_IDX = pm.XParent_IDX;
                p.XCreateTime = pm.XCreateTime;
                p.XTime = pm.XTime;
                p.XOwner = pm.XOwner;
                p.XReadPrvg = pm.XReadPrvg;
                p.XWritePrvg = pm.XWritePrvg;
                p.XCurrent = pm.XCurrent;
                p.XStatus = pm.XStatus;
                p.ObjName = pm.ObjName;
                p.ObjProp = pm.ObjProp;
                p.DBBook = pm.DBBook;
                p.DBTable = pm.DBTable;
                p.DBProp = pm.DBProp;
                p.DBIDX = pm.DBIDX;
                p.DBValue = pm.DBValue;

                buf = p;
            }
            return 1;
        }

        /// <summary>
        /// Renders the chain as indented text, one field per line, with nind leading spaces and a
        /// blank line between nodes. A positive iopt adds the header fields. A node with IDX 0 or
        /// less renders as an empty string and also hides every node after it. Example: nind 2 and
        /// IDX 5 start with "  *IDX: 5".
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string sbuf = "";
            if (IDX <= 0) return sbuf;
            string nbuf = "";
            for (int ii = 0; ii < nind; ii++)
                nbuf += " ";
            sbuf += (nbuf + "*IDX: " + IDX.ToString() + "\r\n");
            if (iopt > 0)
            {
                sbuf += (nbuf + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n");
                if (XCreateTime != null)
                    sbuf += (nbuf + "XCreateTime: " + XCreateTime.ToString() + "\r\n");
                if (XTime != null)
                    sbuf += (nbuf + "XTime: " + XTime.ToString() + "\r\n");
                if (XOwner != null)
                    sbuf += (nbuf + "XOwner: " + XOwner + "\r\n");
                sbuf += (nbuf + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n");
                sbuf += (nbuf + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n");
                sbuf += (nbuf + "XCurrent: " + XCurrent.ToString() + "\r\n");
                sbuf += (nbuf + "XStatus: " + XStatus.ToString() + "\r\n");
            }


            sbuf += (nbuf + "ObjName: " + ObjName + "\r\n");
            sbuf += (nbuf + "ObjProp: " + ObjProp + "\r\n");
            sbuf += (nbuf + "DBBook: " + DBBook + "\r\n");
            sbuf += (nbuf + "DBTable: " + DBTable + "\r\n");
            sbuf += (nbuf + "DBProp: " + DBProp + "\r\n");
            sbuf += (nbuf + "DBIDX: " + DBIDX.ToString() + "\r\n");
            sbuf += (nbuf + "DBValue: " + DBValue + "\r\n");
            if (next != null) sbuf += ("\r\n" + next.ToString(nind, iopt));
            return sbuf;
        }

        /// <summary>
        /// Renders each node as a series of paragraphs with the MsoNormal class, indented by nind
        /// non-breaking spaces. The key becomes a link whose target is "MDSubject:" followed by
        /// IDX. String values are HTML-encoded, and the nodes follow one another without a
        /// separator.
        /// </summary>
        public string ToHTML(int nind)
        {
            string sbuf = "";
            if (IDX <= 0) return sbuf;
            string nbuf = "";
            for (int ii = 0; ii < nind; ii++)
                nbuf += "&nbsp;";
            sbuf += ("<P class=\"MsoNormal\"><span>" + nbuf + "<b>*SUBJECT: </b></span><a href=\"MDSubject:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>");

                sbuf += ("<P class=\"MsoNormal\"><span>" + nbuf + "&nbsp;&nbsp;<b>ObjName: </b>" + System.Net.WebUtility.HtmlEncode(ObjName) + "</span></P>");
            sbuf += ("<P class=\"MsoNormal\"><span>" + nbuf + "&nbsp;&nbsp;<b>ObjProp: </b>" + System.Net.WebUtility.HtmlEncode(ObjProp) + "</span></P>");
            sbuf += ("<P class=\"MsoNormal\"><span>" + nbuf + "&nbsp;&nbsp;<b>DBBook: </b>" + System.Net.WebUtility.HtmlEncode(DBBook) + "</span></P>");
            sbuf += ("<P class=\"MsoNormal\"><span>" + nbuf + "&nbsp;&nbsp;<b>DBTable: </b>" + System.Net.WebUtility.HtmlEncode(DBTable) + "</span></P>");
            sbuf += ("<P class=\"MsoNormal\"><span>" + nbuf + "&nbsp;&nbsp;<b>DBProp: </b>" + System.Net.WebUtility.HtmlEncode(DBProp) + "</span></P>");
            sbuf += ("<P class=\"MsoNormal\"><span>" + nbuf + "&nbsp;&nbsp;<b>DBIDX: </b>" + DBIDX.ToString() + "</span></P>");
            sbuf += ("<P class=\"MsoNormal\"><span>" + nbuf + "&nbsp;&nbsp;<b>DBValue: </b>" + System.Net.WebUtility.HtmlEncode(DBValue) + "</span></P>");
            if (next != null) sbuf += (next.ToHTML(nind));
            return sbuf;
        }

        /// <summary>
        /// Renders each node as plain text with a header line marking the key. With IDX 5 and nind
        /// 0 the header is "*SUBJECT:&lt;&lt;5@MDSubject:5&gt;&gt;". The fields follow, indented
        /// two spaces further. As with ToString, a node with IDX 0 or less stops the output.
        /// </summary>
        public string ToTagString(int nind)
        {
            string sbuf = "";
            if (IDX <= 0) return sbuf;
            string nbuf = "";
            for (int ii = 0; ii < nind; ii++)
                nbuf += " ";
            sbuf += (nbuf + "*SUBJECT:<<" + IDX.ToString() + "@MDSubject:" + IDX.ToString() + ">>\r\n");

            sbuf += (nbuf + "  ObjName: " + ObjName + "\r\n");
            sbuf += (nbuf + "  ObjProp: " + ObjProp + "\r\n");
            sbuf += (nbuf + "  DBBook: " + DBBook + "\r\n");
            sbuf += (nbuf + "  DBTable: " + DBTable + "\r\n");
            sbuf += (nbuf + "  DBProp: " + DBProp + "\r\n");
            sbuf += (nbuf + "  DBIDX: " + DBIDX.ToString() + "\r\n");
            sbuf += (nbuf + "  DBValue: " + DBValue + "\r\n");
            if (next != null) sbuf += (next.ToTagString(nind));
            return sbuf;
        }
    }
}
