/*
 * Maps rows of the Acu12PathChapter table onto objects chained through next, and each node can own
 * a child ACAcu12PathSection chain. Writes walk the chain from this node and call stored
 * procedures for add, edit, copy and delete, each node on its own connection, and they save or
 * delete child sections when asked. Reads run a SELECT, fill this object from the first row,
 * append new nodes for later rows, and load child sections recursively until a level limit is
 * reached. Header reads fetch only a subset of columns and add RecordStatusEnum.HeaderOnly to
 * XStatus. The remaining methods copy a chain, find its tail, and render it as indented text, HTML
 * or a tagged outline, recursing into sections and along next.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;
using System.Xml.Serialization;

namespace Com.Torvilio.Acupuncture
{
  /// <summary>
  /// One table row. The head object stands for the whole chain linked through next, and most
  /// methods act on every node from this one to the tail.
  /// </summary>
  [System.Serializable]
    public class ACAcu12PathChapter
    {
        /// <summary>
        /// Database key. A value of 0 or less means the row is not known to be stored: the three
        /// renderers then return an empty string, DeleteDB stops there, and EditDB uses the add
        /// procedure.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Sent with every add and edit. The name lookups in FindByA12PathChapterName use it as a
        /// required filter.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// AddDB and EditDB overwrite every node's value with the head's value, and a chapter's
        /// child sections receive the key the procedure returned for that chapter.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// AddDB and EditDB turn a null or empty value into "" before building parameters, so those
        /// two methods never send DBNull for these two columns.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable timestamps, sent as DBNull when they have no value. The constructor and Init
        /// set both to local DateTime.Now.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        /// <summary>
        /// Privilege integers that default to MDGVar.ReadPrivilege and MDGVar.WritePrivilege, and
        /// are sent unchanged as int parameters.
        /// </summary>
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Reads by parent, by name and for the display string only match rows where this column
        /// equals 1. GetDB and GetDBx do not apply that filter.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Header loads store the database value plus RecordStatusEnum.HeaderOnly, so a
        /// header-loaded object carries a status that differs from the stored one.
        /// </summary>
        public int XStatus;


        /// <summary>
        /// Payload columns. AddDB and EditDB declare them as NVarChar 32, NVarChar 128, NText,
        /// NVarChar 1024 and NVarChar 1024, in that order.
        /// </summary>
        public string A12PathChapter;
        public string A12PathChapterName;
        public string A12PathChapterContent;
        public string A12PathChapterPictureFile;
        public string A12PathChapterVideoFile;
        /// <summary>
        /// Sequence number, stored and read as an int. No query in this class sorts by it.
        /// </summary>
        public int iSeq;

        /// <summary>
        /// Child section chain. The full and header loaders fill it when the level rule allows,
        /// XCopy deep-copies it, and AddDB, EditDB and DeleteDB pass it on when fChild is true.
        /// </summary>
        public ACAcu12PathSection aAcu12PathSection;

        /// <summary>
        /// Link to the next chapter row. It is null at the tail.
        /// </summary>
        public ACAcu12PathChapter next;

        /// <summary>
        /// For each node from this one, the method strips and then re-applies link markup in the
        /// content field using aList, and then does the same for that node's sections. Both helpers
        /// take the field by ref, so either one may replace the string. RemoveLink runs first on
        /// each node.
        /// </summary>
        public void ResetLink(List<Com.Torvilio.XHelper.SubjectXX> aList)
        {
            for (ACAcu12PathChapter ap = this; ap != null; ap = ap.next)
            {
                Helper.RemoveLink(ref ap.A12PathChapterContent);
                Helper.SetLink(ref ap.A12PathChapterContent,aList);
                if (ap.aAcu12PathSection != null) ap.aAcu12PathSection.ResetLink(aList);
            }
        }

        /// <summary>
        /// Stamps a new object with audit defaults: current time, the current user from MDGVar, the
        /// default privileges, the Current version flag and the Actived status. IDX stays 0, so the
        /// object counts as unsaved.
        /// </summary>
        public ACAcu12PathChapter()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Repeats the constructor's stamping so a reused object can be reset. It touches only the
        /// audit fields and leaves IDX, next, sections and content as they are.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Inserts every node from this one with Acu12PathChapterAdd and stores each procedure's
        /// return value as that node's IDX. The return is the first positive key. For example, if
        /// the procedure returns 15 and then 16, the result is 15; if it returns 0 and then 16, the
        /// result is 16. fCheckName is only passed through to the sections.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int ret = 0;
            int iRet = 0;
            string sSQL = "";


            for (ACAcu12PathChapter ap = this; ap != null; ap = ap.next)
            {
                // Forces the whole chain under the head's parent key before building parameters,
                // so a node's own XParent_IDX is ignored.
                ap.XParent_IDX = this.XParent_IDX;
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("Acu12PathChapterAdd", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                SqlParameter pRETURN_VALUE = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                pRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(pRETURN_VALUE);

                // Null or empty parent strings become "", so the null checks further down never
                // choose DBNull for these two parameters.
                if (string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "";
                if (string.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "";

                SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                pXSource_IDX.Value = ap.XSource_IDX;
                cmd.Parameters.Add(pXSource_IDX);
                SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                pXParent_IDX.Value = ap.XParent_IDX;
                cmd.Parameters.Add(pXParent_IDX);
                SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar,64);
                if (ap.XParent_TBL == null) pXParent_TBL.Value = System.DBNull.Value; else pXParent_TBL.Value = ap.XParent_TBL;
                cmd.Parameters.Add(pXParent_TBL);
                SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar,64);
                if (ap.XParent_OBJ == null) pXParent_OBJ.Value = System.DBNull.Value; else pXParent_OBJ.Value = ap.XParent_OBJ;
                cmd.Parameters.Add(pXParent_OBJ);
                SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime,8);
                if (!ap.XCreateTime.HasValue) pXCreateTime.Value = System.DBNull.Value; else pXCreateTime.Value = ap.XCreateTime;
                cmd.Parameters.Add(pXCreateTime);
                SqlParameter pXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime,8);
                if (!ap.XTime.HasValue) pXTime.Value = System.DBNull.Value; else pXTime.Value = ap.XTime;
                cmd.Parameters.Add(pXTime);
                SqlParameter pXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar,64);
                if (ap.XOwner == null) pXOwner.Value = System.DBNull.Value; else pXOwner.Value = ap.XOwner;
                cmd.Parameters.Add(pXOwner);
                SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                pXReadPrvg.Value = ap.XReadPrvg;
                cmd.Parameters.Add(pXReadPrvg);
                SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                pXWritePrvg.Value = ap.XWritePrvg;
                cmd.Parameters.Add(pXWritePrvg);
                SqlParameter pXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                pXCurrent.Value = ap.XCurrent;
                cmd.Parameters.Add(pXCurrent);
                SqlParameter pXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                pXStatus.Value = ap.XStatus;
                cmd.Parameters.Add(pXStatus);
                SqlParameter pA12PathChapter = new SqlParameter("@A12PathChapter", System.Data.SqlDbType.NVarChar, 32);
                if (ap.A12PathChapter == null) pA12PathChapter.Value = System.DBNull.Value; else pA12PathChapter.Value = ap.A12PathChapter;
                cmd.Parameters.Add(pA12PathChapter);
                SqlParameter pA12PathChapterName = new SqlParameter("@A12PathChapterName", System.Data.SqlDbType.NVarChar, 128);
                if (ap.A12PathChapterName == null) pA12PathChapterName.Value = System.DBNull.Value; else pA12PathChapterName.Value = ap.A12PathChapterName;
                cmd.Parameters.Add(pA12PathChapterName);
                SqlParameter pA12PathChapterContent = new SqlParameter("@A12PathChapterContent", System.Data.SqlDbType.NText);
                if (ap.A12PathChapterContent == null) pA12PathChapterContent.Value = System.DBNull.Value; else pA12PathChapterContent.Value = ap.A12PathChapterContent;
                cmd.Parameters.Add(pA12PathChapterContent);
                SqlParameter pA12PathChapterPictureFile = new SqlParameter("@A12PathChapterPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (ap.A12PathChapterPictureFile == null) pA12PathChapterPictureFile.Value = System.DBNull.Value; else pA12PathChapterPictureFile.Value = ap.A12PathChapterPictureFile;
                cmd.Parameters.Add(pA12PathChapterPictureFile);
                SqlParameter pA12PathChapterVideoFile = new SqlParameter("@A12PathChapterVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (ap.A12PathChapterVideoFile == null) pA12PathChapterVideoFile.Value = System.DBNull.Value; else pA12PathChapterVideoFile.Value = ap.A12PathChapterVideoFile;
                cmd.Parameters.Add(pA12PathChapterVideoFile);
                SqlParameter piSeq = new SqlParameter("@iSeq", System.Data.SqlDbType.Int, 4);
                piSeq.Value = ap.iSeq;
                cmd.Parameters.Add(piSeq);
            
                // Each node opens and closes its own connection. The return-value parameter only
                // has a value after ExecuteNonQuery has run.
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();


                // The procedure's return value is taken as the new key of this node.
                ret = (int)pRETURN_VALUE.Value;
                ap.IDX = ret;
                // With fChild, the section chain gets the new key as its parent and is saved
                // through its EditDB with the same flags. This happens before the next chapter
                // node is inserted.
                if (fChild)
                {
                    if (ap.aAcu12PathSection != null)
                    {
                        ap.aAcu12PathSection.XParent_IDX = ret;
                        ap.aAcu12PathSection.EditDB(connStr, fChild,fCheckName);
                    }
            }
            // Keeps the first positive key. Later keys replace iRet only while it is still 0 or
            // negative.
            if (iRet <= 0) iRet = ret;
        }
            return iRet;
        }
        /// <summary>
        /// Runs Acu12PathChapterCopy on the row iIDX with the given XCurrent and XStatus, and
        /// returns the procedure's integer result. A key of 0 or less returns 0 without opening a
        /// connection. None of this object's fields are read or changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand("Acu12PathChapterCopy", conn);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;

            SqlParameter pRETURN_VALUE = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            pRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(pRETURN_VALUE);

            SqlParameter pIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
            pIDX.Value = iIDX;
            cmd.Parameters.Add(pIDX);
            SqlParameter pXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
            pXCurrent.Value = iCurrent;
            cmd.Parameters.Add(pXCurrent);
            SqlParameter pXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
            pXStatus.Value = iStatus;
            cmd.Parameters.Add(pXStatus);

            conn.Open();
            cmd.ExecuteNonQuery();
            int ret = (int)pRETURN_VALUE.Value;

            conn.Close();
            return ret;
        }
        /// <summary>
        /// Loads a scratch object with current rows that match ap's name and source, and its parent
        /// when that is above 0. It returns the key held by the scratch head, or -1 when nothing
        /// matched. The scratch load uses maxLevel -1, so it also pulls every level of child
        /// sections.
        /// </summary>
        public int CheckNameDB(String connStr, ACAcu12PathChapter ap)
        {
            ACAcu12PathChapter xp = new ACAcu12PathChapter();
            xp.FindByA12PathChapterName(connStr, ap.A12PathChapterName, ap.XSource_IDX, ap.XParent_IDX);
            if (xp.IDX > 0) return xp.IDX;
            else return -1;
        }
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            ACAcu12PathChapter ap = this;
            int ret = 0;
            int iRet = 0;
            string sSQL = "";

            for (; ap != null; ap = ap.next)
            {
                // As in AddDB, every node is saved under the head's parent key.
                ap.XParent_IDX = this.XParent_IDX;
                // With fCheckName, the name lookup replaces IDX whatever it held before. For
                // example, a node with IDX 7 whose name is not found gets -1 and is added as a new
                // row, while a match with key 12 turns it into an edit of row 12.
                if (fCheckName) ap.IDX = CheckNameDB(connStr, ap);

                SqlConnection conn = new SqlConnection(connStr);
                SqlConnection conn1 = new SqlConnection(connStr);

                // The procedure name is chosen from IDX after the optional name check, so that
                // check decides between insert and update.
                sSQL = "Acu12PathChapterAdd";
                if (ap.IDX > 0) sSQL = "Acu12PathChapterEdit";
                SqlCommand cmd = new SqlCommand(sSQL, conn1);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                SqlParameter pRETURN_VALUE = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                pRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(pRETURN_VALUE);

                if (string.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "";
                if (string.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "";

                SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                pXSource_IDX.Value = ap.XSource_IDX;
                cmd.Parameters.Add(pXSource_IDX);
                SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                pXParent_IDX.Value = ap.XParent_IDX;
                cmd.Parameters.Add(pXParent_IDX);
                SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar,64);
                if (ap.XParent_TBL == null) pXParent_TBL.Value = System.DBNull.Value; else pXParent_TBL.Value = ap.XParent_TBL;
                cmd.Parameters.Add(pXParent_TBL);
                SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar,64);
                if (ap.XParent_OBJ == null) pXParent_OBJ.Value = System.DBNull.Value; else pXParent_OBJ.Value = ap.XParent_OBJ;
                cmd.Parameters.Add(pXParent_OBJ);
                SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime,8);
                if (!ap.XCreateTime.HasValue) pXCreateTime.Value = System.DBNull.Value; else pXCreateTime.Value = ap.XCreateTime;
                cmd.Parameters.Add(pXCreateTime);
                SqlParameter pXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime,8);
                if (!ap.XTime.HasValue) pXTime.Value = System.DBNull.Value; else pXTime.Value = ap.XTime;
                cmd.Parameters.Add(pXTime);
                SqlParameter pXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar,64);
                if (ap.XOwner == null) pXOwner.Value = System.DBNull.Value; else pXOwner.Value = ap.XOwner;
                cmd.Parameters.Add(pXOwner);
                SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
                pXReadPrvg.Value = ap.XReadPrvg;
                cmd.Parameters.Add(pXReadPrvg);
                SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
                pXWritePrvg.Value = ap.XWritePrvg;
                cmd.Parameters.Add(pXWritePrvg);
                SqlParameter pXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
                pXCurrent.Value = ap.XCurrent;
                cmd.Parameters.Add(pXCurrent);
                SqlParameter pXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
                pXStatus.Value = ap.XStatus;
                cmd.Parameters.Add(pXStatus);
                SqlParameter pA12PathChapter = new SqlParameter("@A12PathChapter", System.Data.SqlDbType.NVarChar, 32);
                if (ap.A12PathChapter == null) pA12PathChapter.Value = System.DBNull.Value; else pA12PathChapter.Value = ap.A12PathChapter;
                cmd.Parameters.Add(pA12PathChapter);
                SqlParameter pA12PathChapterName = new SqlParameter("@A12PathChapterName", System.Data.SqlDbType.NVarChar, 128);
                if (ap.A12PathChapterName == null) pA12PathChapterName.Value = System.DBNull.Value; else pA12PathChapterName.Value = ap.A12PathChapterName;
                cmd.Parameters.Add(pA12PathChapterName);
                SqlParameter pA12PathChapterContent = new SqlParameter("@A12PathChapterContent", System.Data.SqlDbType.NText);
                if (ap.A12PathChapterContent == null) pA12PathChapterContent.Value = System.DBNull.Value; else pA12PathChapterContent.Value = ap.A12PathChapterContent;
                cmd.Parameters.Add(pA12PathChapterContent);
                SqlParameter pA12PathChapterPictureFile = new SqlParameter("@A12PathChapterPictureFile", System.Data.SqlDbType.NVarChar, 1024);
                if (ap.A12PathChapterPictureFile == null) pA12PathChapterPictureFile.Value = System.DBNull.Value; else pA12PathChapterPictureFile.Value = ap.A12PathChapterPictureFile;
                cmd.Parameters.Add(pA12PathChapterPictureFile);
                SqlParameter pA12PathChapterVideoFile = new SqlParameter("@A12PathChapterVideoFile", System.Data.SqlDbType.NVarChar, 1024);
                if (ap.A12PathChapterVideoFile == null) pA12PathChapterVideoFile.Value = System.DBNull.Value; else pA12PathChapterVideoFile.Value = ap.A12PathChapterVideoFile;
                cmd.Parameters.Add(pA12PathChapterVideoFile);
                SqlParameter piSeq = new SqlParameter("@iSeq", System.Data.SqlDbType.Int, 4);
                piSeq.Value = ap.iSeq;
                cmd.Parameters.Add(piSeq);
                // Only the edit call receives @IDX. The add call identifies nothing and gets its
                // key back through RETURN_VALUE.
                if (ap.IDX > 0)
                {
                    SqlParameter pIDXx = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                    pIDXx.Value = ap.IDX;
                    cmd.Parameters.Add(pIDXx);
                }
                conn1.Open();
                cmd.ExecuteNonQuery();
                conn1.Close();

                // For both procedures the return value becomes the section parent key and then
                // this node's IDX. A node's sections are therefore saved under whatever the edit
                // procedure returns.
                ret = (int)pRETURN_VALUE.Value;
                if (fChild)
                {
                    if (ap.aAcu12PathSection != null)
                    {
                        ap.aAcu12PathSection.XParent_IDX = ret;
                        ap.aAcu12PathSection.EditDB(connStr, fChild ,fCheckName);
                    }
                }
                // Same first-positive rule as AddDB. For example, returns of -1, 8 and 9 give 8.
                if (iRet <= 0) iRet = ret;
                ap.IDX = ret;
            }
            // Logs the last procedure name used, the head's chapter code and name, and the overall
            // result.
            System.Console.WriteLine("A12PathChapter {0} {1} {2} => {3}",sSQL, A12PathChapter, A12PathChapterName, iRet);
            return iRet;
        }
        /// <summary>
        /// Deletes each node from this one. When fChild is true, the node's sections go first, then
        /// the node itself through Acu12PathChapterDelete, so children are removed before their
        /// parent. The method returns 1 after the whole chain, or 0 at the first node whose IDX is
        /// 0 or less. Nodes before that one are already deleted, and with fChild that node's
        /// sections are too.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (ACAcu12PathChapter ap = this; ap != null; ap = ap.next)
            {

                if (fChild)
                {
                    if (ap.aAcu12PathSection != null)
                    {
                        ap.aAcu12PathSection.DeleteDB(connStr, fChild);
                    }
                }

                // This check runs after the section delete, so an unsaved chapter can still have
                // its sections deleted before the method returns 0.
                if (ap.IDX <= 0) return 0;

                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("Acu12PathChapterDelete", conn);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;

                SqlParameter pRETURN_VALUE = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                pRETURN_VALUE.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(pRETURN_VALUE);

                SqlParameter pIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
                pIDX.Value = ap.IDX;
                cmd.Parameters.Add(pIDX);
                conn.Open();
                cmd.ExecuteNonQuery();

                conn.Close();
            }
            return 1;
        }
        /// <summary>
        /// Starts with the key as text and appends " : " plus the code and then the name for each
        /// current row with that key. For example, key 42 with code "X1" and name "Foo" gives "42 :
        /// X1 : Foo". With no match the result is just "42", and a null column is skipped together
        /// with its separator.
        /// </summary>
        public String GetDisplayStr(String connStr, int iID)
        {
            String ret = iID.ToString();
            if (ret == null) ret = "";
            String myQuery = "SELECT A12PathChapter,A12PathChapterName FROM Acu12PathChapter WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                if (!rs.IsDBNull(0)) ret += " : " + rs.GetString(0);
                if (!rs.IsDBNull(1)) ret += " : " + rs.GetString(1);
            }
            rs.Close();
            conn.Close();
            return ret;
        }

        /// <summary>
        /// Loads the row with key iID, whatever its XCurrent, into this object, together with its
        /// sections as the level rule allows. The method always returns 1. An unknown key leaves
        /// this object unchanged.
        /// </summary>
        public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * FROM Acu12PathChapter WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the row iID and, through UNION ALL, every other row sharing its XParent_IDX, all
        /// into one chain starting at this object. The sibling part excludes iID itself, so that
        /// row is never loaded twice. Neither part filters on XCurrent.
        /// </summary>
        public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * FROM Acu12PathChapter WHERE IDX=" + iID.ToString()+
                " UNION ALL SELECT * FROM Acu12PathChapter WHERE XPARENT_IDX IN "+
                " (SELECT XPARENT_IDX FROM Acu12PathChapter WHERE IDX=" + iID.ToString() + ") AND IDX != "
            + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the current rows whose parent key is iPar into a chain starting at this object.
        /// The method returns 1 whether or not any row matched.
        /// </summary>
        public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * from Acu12PathChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Core full loader. The query must return the 18 columns in the order read below, because
        /// fields are taken by ordinal. The first row fills this object and every later row becomes
        /// a new node linked to the previous one. With zero rows nothing changes, and with one row
        /// any existing next link on this object stays as it was.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            ACAcu12PathChapter ct;
            ACAcu12PathChapter ctx = null;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rs = cmd.ExecuteReader();
            int IDCount = 0;
            while (rs.Read())
            {
                // Reusing this for the first row is what lets callers use the object they called
                // on as the head of the result.
                if (IDCount == 0) ct = this;
                else ct = new ACAcu12PathChapter();
                IDCount++;
                if (ctx != null) ctx.next = ct;
                if (!rs.IsDBNull(0)) ct.IDX = rs.GetInt32(0);
                if (!rs.IsDBNull(1)) ct.XSource_IDX = rs.GetInt32(1);
                if (!rs.IsDBNull(2)) ct.XParent_IDX = rs.GetInt32(2);
                if (!rs.IsDBNull(3)) ct.XParent_TBL = rs.GetString(3);
                if (!rs.IsDBNull(4)) ct.XParent_OBJ = rs.GetString(4);
                if (!rs.IsDBNull(5)) ct.XCreateTime = rs.GetDateTime(5);
                if (!rs.IsDBNull(6)) ct.XTime = rs.GetDateTime(6);
                if (!rs.IsDBNull(7)) ct.XOwner = rs.GetString(7);
                if (!rs.IsDBNull(8)) ct.XReadPrvg = rs.GetInt32(8);
                if (!rs.IsDBNull(9)) ct.XWritePrvg = rs.GetInt32(9);
                if (!rs.IsDBNull(10)) ct.XCurrent = rs.GetInt32(10);
                if (!rs.IsDBNull(11)) ct.XStatus = rs.GetInt32(11);

                if (!rs.IsDBNull(12)) ct.A12PathChapter = rs.GetString(12);
                if (!rs.IsDBNull(13)) ct.A12PathChapterName = rs.GetString(13);
                if (!rs.IsDBNull(14)) ct.A12PathChapterContent = rs.GetString(14);
                if (!rs.IsDBNull(15)) ct.A12PathChapterPictureFile = rs.GetString(15);
                if (!rs.IsDBNull(16)) ct.A12PathChapterVideoFile = rs.GetString(16);
                if (!rs.IsDBNull(17)) ct.iSeq = rs.GetInt32(17);
                // A negative maxLevel means no limit. Otherwise sections load only while cLevel +
                // 1 < maxLevel. For example, with cLevel 0: maxLevel 1 loads no sections, and
                // maxLevel 2 loads sections at level 1. The section load opens its own connection
                // while this reader is still open.
                if ((maxLevel < 0) || (cLevel + 1 < maxLevel))
                {
                      ct.aAcu12PathSection = new ACAcu12PathSection();
                    ct.aAcu12PathSection.GetDBbyPar(connStr, ct.IDX, cLevel + 1, maxLevel);
                }
                ctx = ct;
            }
            rs.Close();
            conn.Close();

            return 1;
        }
        /// <summary>
        /// Table-qualified names of the 13 header columns, qualified so the list stays unambiguous
        /// when a filter or template adds joins. The header loaders read them by ordinal, so
        /// A12PathChapterName must stay in position 12, and any change here must be mirrored there.
        /// </summary>
        public String GetDBHeadFields()
        {
            return "Acu12PathChapter.IDX,Acu12PathChapter.XSource_IDX,Acu12PathChapter.XParent_IDX,Acu12PathChapter.XParent_TBL,Acu12PathChapter.XParent_OBJ,Acu12PathChapter.XCreateTime,Acu12PathChapter.XTime,Acu12PathChapter.XOwner,Acu12PathChapter.XReadPrvg,Acu12PathChapter.XWritePrvg,Acu12PathChapter.XCurrent,Acu12PathChapter.XStatus,Acu12PathChapter.A12PathChapterName";
        }

        /// <summary>
        /// Header-only load of the row with key iID, without an XCurrent filter. Sections are
        /// loaded as headers under the same level rule.
        /// </summary>
        public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
        {
      String myQuery = "SELECT " + GetDBHeadFields() + " FROM Acu12PathChapter WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only load of the current rows under parent iPar, chained from this object.
        /// </summary>
        public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
        String myQuery = "SELECT " + GetDBHeadFields() + " from Acu12PathChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is pasted directly after the table name, so it has to supply its own WHERE, or
        /// joins followed by WHERE, and the method then appends the XCurrent test. For example, "
        /// WHERE Acu12PathChapter.XSource_IDX=3" ends as "... WHERE Acu12PathChapter.XSource_IDX=3
        /// AND Acu12PathChapter.XCurrent = 1". A null or empty filter gives just the XCurrent test.
        /// </summary>
        public int GetDBHeadbyFilter(String connStr, String sFilter, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT " + GetDBHeadFields() + " from Acu12PathChapter ";
            if ((sFilter != null) && sFilter != "") myQuery += sFilter + " AND Acu12PathChapter.XCurrent = 1";
            else myQuery += " WHERE Acu12PathChapter.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The query already contains WHERE XCurrent = 1, so sFilter must begin with a connective
        /// such as AND. For example, distinct true, nMax 10 and filter "AND XSource_IDX=3" give
        /// "SELECT  DISTINCT TOP 10 &lt;fields&gt; from Acu12PathChapter WHERE XCurrent = 1 AND
        /// XSource_IDX=3 AND Acu12PathChapter.XCurrent = 1". An nMax of 0 or less adds no TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(String connStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
            myQuery += " " + GetDBHeadFields()+" from Acu12PathChapter WHERE XCurrent = 1 ";
            if ((sFilter != null) && sFilter != "") myQuery += sFilter + " AND Acu12PathChapter.XCurrent = 1";
            else myQuery += " AND Acu12PathChapter.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }


        /// <summary>
        /// Takes a full query template and replaces every "$HEADFIELDS" in it with the header
        /// column list, so the template controls joins and conditions while the column order still
        /// matches the header reader.
        /// </summary>
        public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel)
        {
            String myQuery = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header loader. It reads 13 ordinals in GetDBHeadFields order and chains rows the same
        /// way as GetDBbySql, with this object as the head. Content, file, code and iSeq fields are
        /// not assigned, so a reused object keeps whatever it held before. Sections are loaded
        /// through their header method.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            ACAcu12PathChapter ct;
            ACAcu12PathChapter ctx = null;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rs = cmd.ExecuteReader();
            int IDCount = 0;
            while (rs.Read())
            {
                if (IDCount == 0) ct = this;
                else ct = new ACAcu12PathChapter();
                IDCount++;
                if (ctx != null) ctx.next = ct;
                if (!rs.IsDBNull(0)) ct.IDX = rs.GetInt32(0);
                if (!rs.IsDBNull(1)) ct.XSource_IDX = rs.GetInt32(1);
                if (!rs.IsDBNull(2)) ct.XParent_IDX = rs.GetInt32(2);
                if (!rs.IsDBNull(3)) ct.XParent_TBL = rs.GetString(3);
                if (!rs.IsDBNull(4)) ct.XParent_OBJ = rs.GetString(4);
                if (!rs.IsDBNull(5)) ct.XCreateTime = rs.GetDateTime(5);
                if (!rs.IsDBNull(6)) ct.XTime = rs.GetDateTime(6);
                if (!rs.IsDBNull(7)) ct.XOwner = rs.GetString(7);
                if (!rs.IsDBNull(8)) ct.XReadPrvg = rs.GetInt32(8);
                if (!rs.IsDBNull(9)) ct.XWritePrvg = rs.GetInt32(9);
                if (!rs.IsDBNull(10)) ct.XCurrent = rs.GetInt32(10);
                // Adds HeaderOnly to the stored status so later code can tell this node was only
                // partly loaded.
                if (!rs.IsDBNull(11)) ct.XStatus = rs.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!rs.IsDBNull(12)) ct.A12PathChapterName = rs.GetString(12);
                if ((maxLevel < 0) || (cLevel + 1 < maxLevel))
                {
                    ct.aAcu12PathSection = new ACAcu12PathSection();
                    ct.aAcu12PathSection.GetDBHeadbyPar(connStr, ct.IDX, cLevel + 1, maxLevel);
                }
                ctx = ct;
            }
            rs.Close();
            conn.Close();

            return 1;
        }
        /// <summary>
        /// Same as the header loader above, but every node is also appended to aList, this object
        /// included. The list and the chain hold the same objects in the same order.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcu12PathChapter ct;
            ACAcu12PathChapter ctx = null;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rs = cmd.ExecuteReader();
            int IDCount = 0;
            while (rs.Read())
            {
                if (IDCount == 0) ct = this;
                else ct = new ACAcu12PathChapter();
                IDCount++;
                if (ctx != null) ctx.next = ct;
                if (!rs.IsDBNull(0)) ct.IDX = rs.GetInt32(0);
                if (!rs.IsDBNull(1)) ct.XSource_IDX = rs.GetInt32(1);
                if (!rs.IsDBNull(2)) ct.XParent_IDX = rs.GetInt32(2);
                if (!rs.IsDBNull(3)) ct.XParent_TBL = rs.GetString(3);
                if (!rs.IsDBNull(4)) ct.XParent_OBJ = rs.GetString(4);
                if (!rs.IsDBNull(5)) ct.XCreateTime = rs.GetDateTime(5);
                if (!rs.IsDBNull(6)) ct.XTime = rs.GetDateTime(6);
                if (!rs.IsDBNull(7)) ct.XOwner = rs.GetString(7);
                if (!rs.IsDBNull(8)) ct.XReadPrvg = rs.GetInt32(8);
                if (!rs.IsDBNull(9)) ct.XWritePrvg = rs.GetInt32(9);
                if (!rs.IsDBNull(10)) ct.XCurrent = rs.GetInt32(10);
                if (!rs.IsDBNull(11)) ct.XStatus = rs.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!rs.IsDBNull(12)) ct.A12PathChapterName = rs.GetString(12);
                if ((maxLevel < 0) || (cLevel + 1 < maxLevel))
                {
                    ct.aAcu12PathSection = new ACAcu12PathSection();
                    ct.aAcu12PathSection.GetDBHeadbyPar(connStr, ct.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(ct);
                ctx = ct;
            }
            rs.Close();
            conn.Close();

            return 1;
        }
        /// <summary>
        /// Same as the full loader above, but every node is also appended to aList, head first, so
        /// the list and the chain share the same objects.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcu12PathChapter ct;
            ACAcu12PathChapter ctx = null;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rs = cmd.ExecuteReader();
            int IDCount = 0;
            while (rs.Read())
            {
                if (IDCount == 0) ct = this;
                else ct = new ACAcu12PathChapter();
                IDCount++;
                if (ctx != null) ctx.next = ct;
                if (!rs.IsDBNull(0)) ct.IDX = rs.GetInt32(0);
                if (!rs.IsDBNull(1)) ct.XSource_IDX = rs.GetInt32(1);
                if (!rs.IsDBNull(2)) ct.XParent_IDX = rs.GetInt32(2);
                if (!rs.IsDBNull(3)) ct.XParent_TBL = rs.GetString(3);
                if (!rs.IsDBNull(4)) ct.XParent_OBJ = rs.GetString(4);
                if (!rs.IsDBNull(5)) ct.XCreateTime = rs.GetDateTime(5);
                if (!rs.IsDBNull(6)) ct.XTime = rs.GetDateTime(6);
                if (!rs.IsDBNull(7)) ct.XOwner = rs.GetString(7);
                if (!rs.IsDBNull(8)) ct.XReadPrvg = rs.GetInt32(8);
                if (!rs.IsDBNull(9)) ct.XWritePrvg = rs.GetInt32(9);
                if (!rs.IsDBNull(10)) ct.XCurrent = rs.GetInt32(10);
                if (!rs.IsDBNull(11)) ct.XStatus = rs.GetInt32(11);

                if (!rs.IsDBNull(12)) ct.A12PathChapter = rs.GetString(12);
                if (!rs.IsDBNull(13)) ct.A12PathChapterName = rs.GetString(13);
                if (!rs.IsDBNull(14)) ct.A12PathChapterContent = rs.GetString(14);
                if (!rs.IsDBNull(15)) ct.A12PathChapterPictureFile = rs.GetString(15);
                if (!rs.IsDBNull(16)) ct.A12PathChapterVideoFile = rs.GetString(16);
                if (!rs.IsDBNull(17)) ct.iSeq = rs.GetInt32(17);
                if ((maxLevel < 0) || (cLevel + 1 < maxLevel))
                {
                    ct.aAcu12PathSection = new ACAcu12PathSection();
                    ct.aAcu12PathSection.GetDBbyPar(connStr, ct.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(ct);
                ctx = ct;
            }
            rs.Close();
            conn.Close();

            return 1;
        }
        /// <summary>
        /// Adds to aList the key of every current row with source iSource and the given name, each
        /// as a boxed int. A null name is matched as "". There is no parent filter, and this object
        /// is not changed. The name goes in as a parameter while the source is part of the query
        /// text.
        /// </summary>
        public void FindByA12PathChapterName(String connStr, String sName, int iSource, ArrayList aList)
        {
            String myQuery = "SELECT IDX from Acu12PathChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND A12PathChapterName = @A12PathChapterName";
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            cmd.Parameters.Add(new SqlParameter("@A12PathChapterName", System.Data.SqlDbType.NVarChar, 128)).Value = sName ?? "";
            conn.Open();
            SqlDataReader rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                if (!rs.IsDBNull(0)) aList.Add(rs.GetInt32(0));
            }
            rs.Close();
            conn.Close();
        }
        /// <summary>
        /// Loads the current rows matching source and name into this object as full records with
        /// every level of sections. A parent filter is added only when iParent is above 0. The name
        /// is inlined as a Unicode literal with apostrophes doubled, so it's becomes N'it''s', and
        /// a null name is matched as "".
        /// </summary>
        public void FindByA12PathChapterName(String connStr, String sName, int iSource, int iParent)
        {
            String myQuery = "SELECT * from Acu12PathChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() +
                (iParent > 0 ? String.Format(" AND XParent_IDX="+ iParent.ToString() + "") : "") +
                " AND A12PathChapterName = N'" + (sName == null ? "" : sName.Replace("'", "''")) + "'";
            GetDBbySql(connStr, myQuery, 0, -1);
        }

        /// <summary>
        /// Walks next links and returns the last node, which is this object when the chain has one
        /// node.
        /// </summary>
        public ACAcu12PathChapter GetLast()
        {
            for (ACAcu12PathChapter ap = this; ap != null; ap = ap.next)
            {
                if (ap.next == null) return ap;
            }
            return null;
        }

        /// <summary>
        /// Copies the chain bp into this object and into new nodes appended after it, field by
        /// field, and deep-copies each node's sections. IDX is not copied: the head keeps its own
        /// IDX and new nodes have 0. The method returns 0 when bp is null and 1 otherwise. The last
        /// copied node's next is never assigned, so with a single node in bp, this object's
        /// existing next stays.
        /// </summary>
        public int XCopy(ACAcu12PathChapter bp)
        {
            if (bp == null) return 0;
            int nCount = 0;
            ACAcu12PathChapter cp1 = null;
            ACAcu12PathChapter cp = this;
            ACAcu12PathChapter cp0 = cp;
            ACAcu12PathChapter ap = bp;

            for (ap = bp; ap != null; ap = ap.next)
            {
                // The first source node fills this object. Every later one gets a new object
                // linked after the previous copy held in cp1.
                if (nCount != 0)
                {
                    cp = new ACAcu12PathChapter();
                    cp1.next = cp;
                }
                nCount++;
                cp.XSource_IDX = ap.XSource_IDX;
                cp.XParent_IDX = ap.XParent_IDX;
                cp.XParent_TBL = ap.XParent_TBL;
                cp.XParent_OBJ = ap.XParent_OBJ;
                cp.XCreateTime = ap.XCreateTime;
                cp.XTime = ap.XTime;
                cp.XOwner = ap.XOwner;
                cp.XReadPrvg = ap.XReadPrvg;
                cp.XWritePrvg = ap.XWritePrvg;
                cp.XCurrent = ap.XCurrent;
                cp.XStatus = ap.XStatus;

                cp.A12PathChapter = ap.A12PathChapter;
                cp.A12PathChapterName = ap.A12PathChapterName;
                cp.A12PathChapterContent = ap.A12PathChapterContent;
                cp.A12PathChapterPictureFile = ap.A12PathChapterPictureFile;
                cp.A12PathChapterVideoFile = ap.A12PathChapterVideoFile;
                cp.iSeq = ap.iSeq;
                if (ap.aAcu12PathSection != null)
                {
                    cp.aAcu12PathSection = new ACAcu12PathSection();
                    cp.aAcu12PathSection.XCopy(ap.aAcu12PathSection);
                }
                cp1 = cp;
            }
            return 1;
        }
        /// <summary>
        /// Plain-text dump with nind spaces of indent. iopt above 0 adds the audit fields, sections
        /// follow two spaces deeper, and the next nodes follow at the same indent after a blank
        /// line. A node with IDX 0 or less returns "" before reaching next, so the dump stops at
        /// the first unsaved node.
        /// </summary>
        public String ToString(int nind, int iopt)
        {
            String s = "";
            if (IDX <= 0) return s;
            String t = "";
            // Builds the indent. For example, nind 4 gives four spaces, and the sections then get
            // six.
            for (int i = 0; i < nind; i++) t += " ";
            s += t + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                s += t + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                s += t + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                s += t + "XParent_TBL: " + XParent_TBL + "\r\n";
                s += t + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime.HasValue) s += t + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime.HasValue) s += t + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) s += t + "XOwner: " + XOwner + "\r\n";
                s += t + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                s += t + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                s += t + "XCurrent: " + XCurrent.ToString() + "\r\n";
                s += t + "XStatus: " + XStatus.ToString() + "\r\n";
            }


            s += t + "A12PathChapter: " + A12PathChapter + "\r\n";
            s += t + "A12PathChapterName: " + A12PathChapterName + "\r\n";
            s += t + "A12PathChapterContent: " + A12PathChapterContent + "\r\n";
            s += t + "A12PathChapterPictureFile: " + A12PathChapterPictureFile + "\r\n";
            s += t + "A12PathChapterVideoFile: " + A12PathChapterVideoFile + "\r\n";
            s += t + "iSeq: " + iSeq.ToString() + "\r\n";

            if (aAcu12PathSection != null)
            {
                s += t + "Acu12PathSection:\r\n";
                s += aAcu12PathSection.ToString(nind + 2, iopt);
            }

            // Renders the rest of the chain recursively, once per node, at the same indent.
            if (next != null) s += "\r\n" + next.ToString(nind, iopt);
            return s;
        }
        /// <summary>
        /// HTML dump as MsoNormal paragraphs, indented with nind non-breaking spaces. Field values
        /// are HTML-encoded, and the key is rendered as a link with the href "ACAcu12PathChapter:"
        /// plus IDX. The same stop rule as ToString applies at a node with IDX 0 or less.
        /// </summary>
        public String ToHTML(int nind)
        {
            String s = "";
            if (IDX <= 0) return s;
            String t = "";
            for (int i = 0; i < nind; i++) t += "&nbsp;";
            s += "<P class=\"MsoNormal\"><span>" + t + "<b>*Acu12PathChapter: </b></span><a href=\"ACAcu12PathChapter:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            s += "<P class=\"MsoNormal\"><span>" + t + "&nbsp;&nbsp;<b>A12PathChapter: </b>" + System.Net.WebUtility.HtmlEncode(A12PathChapter) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + t + "&nbsp;&nbsp;<b>A12PathChapterName: </b>" + System.Net.WebUtility.HtmlEncode(A12PathChapterName) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + t + "&nbsp;&nbsp;<b>A12PathChapterContent: </b>" + System.Net.WebUtility.HtmlEncode(A12PathChapterContent) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + t + "&nbsp;&nbsp;<b>A12PathChapterPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathChapterPictureFile) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + t + "&nbsp;&nbsp;<b>A12PathChapterVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathChapterVideoFile) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + t + "&nbsp;&nbsp;<b>iSeq: </b>" + iSeq.ToString() + "</span></P>";

            // Sections render two steps deeper, and then the next chapter renders at the same
            // depth.
            if (aAcu12PathSection != null)
            {
                s += aAcu12PathSection.ToHTML(nind + 2);
            }

            if (next != null) s += next.ToHTML(nind);
            return s;
        }

        /// <summary>
        /// Outline dump in which each chapter line carries a tag of the form
        /// &lt;&lt;IDX@ACAcu12PathChapter:IDX&gt;&gt;. Fields are indented two spaces past the
        /// chapter line and sections two spaces further. Rendering stops at the first node with IDX
        /// 0 or less.
        /// </summary>
        public String ToTagString(int nind)
        {
            String s = "";
            if (IDX <= 0) return s;
            String t = "";
            for (int i = 0; i < nind; i++) t += " ";
            s += t + "*Acu12PathChapter:<<" + IDX.ToString() + "@ACAcu12PathChapter:" + IDX.ToString() + ">>\r\n";
            s += t + "  A12PathChapter: " + A12PathChapter + "\r\n";
            s += t + "  A12PathChapterName: " + A12PathChapterName + "\r\n";
            s += t + "  A12PathChapterContent: " + A12PathChapterContent + "\r\n";
            s += t + "  A12PathChapterPictureFile: " + A12PathChapterPictureFile + "\r\n";
            s += t + "  A12PathChapterVideoFile: " + A12PathChapterVideoFile + "\r\n";
            s += t + "  iSeq: " + iSeq.ToString() + "\r\n";
            if (aAcu12PathSection != null)
            {
                s += aAcu12PathSection.ToTagString(nind + 2);
            }
            if (next != null) s += next.ToTagString(nind);
            return s;
        }
    }
}
