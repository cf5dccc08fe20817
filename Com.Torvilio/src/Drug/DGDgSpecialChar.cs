/*
 * Maps rows of the DgSpecialChar table, each holding a From text and a Value text under a parent
 * row, onto a singly linked chain of DGDgSpecialChar objects and back. Loaders run one query and
 * fill the current object from the first row, then append a new node through next for each further
 * row. Write methods walk the same chain and call a stored procedure once per node, storing each
 * returned key in IDX. The XML, text, HTML and tag renderers follow next recursively, and default
 * audit values come from MDGVar at construction or through Init.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Security;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Drug
{
    /// <summary>
    /// One DgSpecialChar row plus a next link, so a single instance can head a list of sibling
    /// rows. The head object is the entry point for every load, save, copy and render call, and
    /// each of those walks from it to the end of the chain.
    /// </summary>
    [Serializable]
    public class DGDgSpecialChar
    {

        /// <summary>
        /// Row key. AddDB and EditDB set it from the stored procedure's return value. A value of 0
        /// or less means the row has not been stored: DeleteDB stops on it, and the text renderers
        /// print nothing from that node onward.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the parent row. AddDB and EditDB copy the head's value onto every node before
        /// writing, so the whole chain is saved under one parent.
        /// </summary>
        public int XParent_IDX;
        public string XParent_TBL;
        public string XParent_OBJ;
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        public int XCurrent;
        public int XStatus;
        /// <summary>
        /// Written as NVarChar(256). FindByName compares it for an exact match.
        /// </summary>
        public string DgSpecialChar_From;
        /// <summary>
        /// Written as NText. FindByName casts the column to NVARCHAR(MAX) before comparing, because
        /// NText cannot be compared with =.
        /// </summary>
        public string DgSpecialChar_Value;

        /// <summary>
        /// Next sibling in the chain, or null at the tail. Loaders and XCopy build the chain, and
        /// the write and render methods follow it.
        /// </summary>
        public DGDgSpecialChar next;
        
        /// <summary>
        /// Walks the whole chain. Each node's Value is passed by reference first to
        /// Helper.RemoveLink and then to Helper.SetLink with aList, so SetLink receives whatever
        /// string RemoveLink leaves behind.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGDgSpecialChar p = this; p != null; p = p.next)
            {
                Helper.RemoveLink(ref p.DgSpecialChar_Value);
                Helper.SetLink(ref p.DgSpecialChar_Value, aList);
            }
        }

        /// <summary>
        /// Set only by GetParentData. GetParentStr uses its own local instance and leaves this
        /// field alone.
        /// </summary>
        public DGDrug aParent = null;

        /// <summary>
        /// Stamps a new record as active and current, taking owner and privileges from MDGVar. The
        /// two times come from separate DateTime.Now calls, so they can differ by a few ticks.
        /// </summary>
        public DGDgSpecialChar()
        {
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = MDGVar.CurrentUserID;
            this.XReadPrvg = MDGVar.ReadPrivilege;
            this.XWritePrvg = MDGVar.WritePrivilege;
            this.XCurrent = (int)MDGVar.XCurrent.Current;
            this.XStatus = (int)RecordStatusEnum.Actived;
        }
        
        /// <summary>
        /// Repeats the constructor's stamping, so a reused instance can be reset to new-record
        /// defaults. Key, parent and content fields are left as they are.
        /// </summary>
        public void Init()
        {
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = MDGVar.CurrentUserID;
            this.XReadPrvg = MDGVar.ReadPrivilege;
            this.XWritePrvg = MDGVar.WritePrivilege;
            this.XCurrent = (int)MDGVar.XCurrent.Current;
            this.XStatus = (int)RecordStatusEnum.Actived;
        }
        
        /// <summary>
        /// Loads the parent DGDrug into aParent only when a parent key is set. If XParent_IDX is 0
        /// or less, aParent keeps its earlier value, which may be null.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (this.XParent_IDX > 0)
            {
                aParent = new DGDrug();
                aParent.GetDB(connStr, this.XParent_IDX, cLevel, maxLevel);
            }
        }
        
        /// <summary>
        /// Returns "" when there is no parent. Otherwise it asks a temporary DGDrug for the display
        /// string of XParent_IDX.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (this.XParent_IDX <= 0) return "";
            else {
                DGDrug aParent = new DGDrug();
                return aParent.GetDisplayStr(connStr, this.XParent_IDX);
            }
        }
        
        /// <summary>
        /// Builds the XML by string concatenation. sTag, when non-empty, wraps the whole output;
        /// iHead &gt; 0 adds the audit attributes; iOne == 0 appends the rest of the chain. For
        /// example, a two-node chain with iOne 0 and sTag "L" yields "&lt;L&gt;
        /// &lt;DGDgSpecialChar&gt; &lt;DGDgSpecialChartop IDX='1' .../&gt;&lt;/DGDgSpecialChar&gt;
        /// &lt;DGDgSpecialChar&gt;...&lt;/DGDgSpecialChar&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string xx = "";
            if (sTag != "" && sTag != null)
            {
                xx += "<" + sTag + "> ";
            }
            xx += "<DGDgSpecialChar> ";
            xx += "<DGDgSpecialChartop ";
            xx += "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                xx += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                xx += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                xx += "XParent_TBL='" + XParent_TBL + "' ";
                xx += "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime.HasValue) xx += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime.HasValue) xx += "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) xx += "XOwner='" + XOwner + "' ";
                xx += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                xx += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                xx += "XCurrent='" + XCurrent.ToString() + "' ";
                xx += "XStatus='" + XStatus.ToString() + "' ";
            }
            // From and Value go through SecurityElement.Escape, so quotes, angle brackets and
            // ampersands inside them cannot break the single-quoted attributes.
            if (DgSpecialChar_From != null) xx += "DgSpecialChar_From='" + SecurityElement.Escape(DgSpecialChar_From) + "' ";
            if (DgSpecialChar_Value != null) xx += "DgSpecialChar_Value='" + SecurityElement.Escape(DgSpecialChar_Value) + "' ";
            xx += "/>";
            
            xx += "</DGDgSpecialChar> ";
            // The recursive call passes "" as the tag, so the wrapper element appears once around
            // the whole chain rather than around each node.
            if (iOne == 0 && next != null) xx += " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                xx += "</" + sTag + "> ";
            }
            return xx;
        }
        
        /// <summary>
        /// Inserts every node in the chain through the DgSpecialCharAdd procedure and returns the
        /// first positive key. For example, if the procedure returns 15 and then 16 for two nodes,
        /// IDX becomes 15 and 16 and the method returns 15. If the first call returns 0, the method
        /// returns 16 instead.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iResult = 0;
            int iReturn = 0;
            string sCmd = "";
            
            
            DGDgSpecialChar aRecord = this;
            // The head's parent key is captured once before the loop and applied to every node.
            int saveParID = this.XParent_IDX;
            while(aRecord != null)
            {
                aRecord.XParent_IDX = saveParID;
                SqlConnection Conn = new SqlConnection(connStr);
                SqlCommand Cmd = new SqlCommand("DgSpecialCharAdd", Conn);
                Cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter sIDX0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                sIDX0.Direction = ParameterDirection.ReturnValue;
                Cmd.Parameters.Add(sIDX0);
                // A null or empty parent table or object name is filled with "Drug" or "DGDrug"
                // and written back to the node. Both parameters therefore always carry a value.
                if (string.IsNullOrEmpty(aRecord.XParent_TBL)) aRecord.XParent_TBL = "Drug";
                if (string.IsNullOrEmpty(aRecord.XParent_OBJ)) aRecord.XParent_OBJ = "DGDrug";
                SqlParameter sXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                sXSource_IDX.Value = aRecord.XSource_IDX;
                Cmd.Parameters.Add(sXSource_IDX);
                SqlParameter sXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                sXParent_IDX.Value = aRecord.XParent_IDX;
                Cmd.Parameters.Add(sXParent_IDX);
                SqlParameter sXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aRecord.XParent_TBL == null) sXParent_TBL.Value = DBNull.Value;
                else sXParent_TBL.Value = aRecord.XParent_TBL;
                Cmd.Parameters.Add(sXParent_TBL);
                SqlParameter sXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aRecord.XParent_OBJ == null) sXParent_OBJ.Value = DBNull.Value;
                else sXParent_OBJ.Value = aRecord.XParent_OBJ;
                Cmd.Parameters.Add(sXParent_OBJ);
                SqlParameter sXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aRecord.XCreateTime.HasValue) sXCreateTime.Value = aRecord.XCreateTime;
                else sXCreateTime.Value = DBNull.Value;
                Cmd.Parameters.Add(sXCreateTime);
                SqlParameter sXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aRecord.XTime.HasValue) sXTime.Value = aRecord.XTime;
                else sXTime.Value = DBNull.Value;
                Cmd.Parameters.Add(sXTime);
                SqlParameter sXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aRecord.XOwner == null) sXOwner.Value = DBNull.Value;
                else sXOwner.Value = aRecord.XOwner;
                Cmd.Parameters.Add(sXOwner);
                SqlParameter sXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                sXReadPrvg.Value = aRecord.XReadPrvg;
                Cmd.Parameters.Add(sXReadPrvg);
                SqlParameter sXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                sXWritePrvg.Value = aRecord.XWritePrvg;
                Cmd.Parameters.Add(sXWritePrvg);
                SqlParameter sXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                sXCurrent.Value = aRecord.XCurrent;
                Cmd.Parameters.Add(sXCurrent);
                SqlParameter sXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                sXStatus.Value = aRecord.XStatus;
                Cmd.Parameters.Add(sXStatus);
                SqlParameter sDgSpecialChar_From = new SqlParameter("@DgSpecialChar_From", SqlDbType.NVarChar, 256);
                if (aRecord.DgSpecialChar_From == null) sDgSpecialChar_From.Value = DBNull.Value;
                else sDgSpecialChar_From.Value = aRecord.DgSpecialChar_From;
                Cmd.Parameters.Add(sDgSpecialChar_From);
                // NText is given no size, so a Value of any length is passed whole.
                SqlParameter sDgSpecialChar_Value = new SqlParameter("@DgSpecialChar_Value", SqlDbType.NText);
                if (aRecord.DgSpecialChar_Value == null) sDgSpecialChar_Value.Value = DBNull.Value;
                else sDgSpecialChar_Value.Value = aRecord.DgSpecialChar_Value;
                Cmd.Parameters.Add(sDgSpecialChar_Value);
                // Each node opens and closes its own connection, so nodes already written stay in
                // the table if a later node fails.
                Conn.Open();
                Cmd.ExecuteNonQuery();
                Conn.Close();
                // The key comes from the procedure's RETURN_VALUE. That value is readable only
                // after ExecuteNonQuery has finished.
                iResult = (int)sIDX0.Value;
                aRecord.IDX = iResult;
                if (fChild)
                {
                }
                // Keeps the first key greater than 0. Later results still update their own node's
                // IDX.
                if (iReturn <= 0) iReturn = iResult;
                aRecord = aRecord.next;
            }
            return iReturn;
        }
        
        /// <summary>
        /// Calls DgSpecialCharCopy for row iIDX with the given current and status values, and
        /// returns the procedure's return value. A key of 0 or less returns 0 without touching the
        /// database. The chain is neither read nor changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection Conn = new SqlConnection(connStr);
            SqlCommand Cmd = new SqlCommand("DgSpecialCharCopy", Conn);
            Cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter sIDX0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            sIDX0.Direction = ParameterDirection.ReturnValue;
            Cmd.Parameters.Add(sIDX0);
            SqlParameter sIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            sIDX.Value = iIDX;
            Cmd.Parameters.Add(sIDX);
            SqlParameter sXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            sXCurrent.Value = iCurrent;
            Cmd.Parameters.Add(sXCurrent);
            SqlParameter sXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            sXStatus.Value = iStatus;
            Cmd.Parameters.Add(sXStatus);
            Conn.Open();
            Cmd.ExecuteNonQuery();
            int iResult = (int)sIDX0.Value;
            Conn.Close();
            return iResult;
        }

        /// <summary>
        /// Looks for a current row under parent iParent whose From and Value both match exactly,
        /// and returns the first IDX that ExecuteScalar reports, or 0 when there is none. Null
        /// arguments are sent as "", so they match only empty strings, never NULL columns.
        /// </summary>
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            string myQuery = "SELECT IDX from [DgSpecialChar] where XCurrent = 1 AND XParent_IDX=@XParent_IDX AND [DgSpecialChar_From] = @DgSpecialChar_From AND CAST([DgSpecialChar_Value] AS NVARCHAR(MAX)) = @DgSpecialChar_Value";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            SqlParameter sXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            sXParent_IDX.Value = iParent;
            myCommand.Parameters.Add(sXParent_IDX);
            SqlParameter sDgSpecialChar_From = new SqlParameter("@DgSpecialChar_From", SqlDbType.NVarChar, 256);
            sDgSpecialChar_From.Value = sName ?? "";
            myCommand.Parameters.Add(sDgSpecialChar_From);
            // Size -1 declares NVarChar(MAX), matching the CAST on the column side so that long
            // values are compared in full.
            SqlParameter sDgSpecialChar_Value = new SqlParameter("@DgSpecialChar_Value", SqlDbType.NVarChar, -1);
            sDgSpecialChar_Value.Value = sContent ?? "";
            myCommand.Parameters.Add(sDgSpecialChar_Value);
            myConnection.Open();
            object oResult = myCommand.ExecuteScalar();
            myConnection.Close();
            // ExecuteScalar gives null when no row matches and DBNull when the first column is
            // NULL. Both cases mean "not found".
            if (oResult == null || oResult == DBNull.Value) return 0;
            return (int)oResult; 
        }
        
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            DGDgSpecialChar aRecord = this;
            int iResult = 0;
            int iReturn = 0;
            string sCmd = "";
            int saveParID = this.XParent_IDX;
            while(aRecord != null)
            {
                aRecord.XParent_IDX = saveParID;
                // This overwrites any IDX the caller set. If no matching row exists, IDX becomes 0
                // and the node is inserted rather than edited.
                if ( fCheckName ) aRecord.IDX = FindByName(connStr, aRecord.DgSpecialChar_From, aRecord.DgSpecialChar_Value, aRecord.XParent_IDX);
                SqlConnection Conn0 = new SqlConnection(connStr);
                SqlConnection Conn = new SqlConnection(connStr);
                sCmd = "DgSpecialCharAdd";
                // The choice is made per node, so a single chain can mix inserts and edits.
                if (aRecord.IDX > 0) sCmd = "DgSpecialCharEdit";
                SqlCommand Cmd = new SqlCommand(sCmd, Conn);
                Cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter sIDX0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                sIDX0.Direction = ParameterDirection.ReturnValue;
                Cmd.Parameters.Add(sIDX0);
                if (string.IsNullOrEmpty(aRecord.XParent_TBL)) aRecord.XParent_TBL = "Drug";
                if (string.IsNullOrEmpty(aRecord.XParent_OBJ)) aRecord.XParent_OBJ = "DGDrug";
                SqlParameter sXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                sXSource_IDX.Value = aRecord.XSource_IDX;
                Cmd.Parameters.Add(sXSource_IDX);
                SqlParameter sXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                sXParent_IDX.Value = aRecord.XParent_IDX;
                Cmd.Parameters.Add(sXParent_IDX);
                SqlParameter sXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aRecord.XParent_TBL == null) sXParent_TBL.Value = DBNull.Value;
                else sXParent_TBL.Value = aRecord.XParent_TBL;
                Cmd.Parameters.Add(sXParent_TBL);
                SqlParameter sXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aRecord.XParent_OBJ == null) sXParent_OBJ.Value = DBNull.Value;
                else sXParent_OBJ.Value = aRecord.XParent_OBJ;
                Cmd.Parameters.Add(sXParent_OBJ);
                SqlParameter sXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aRecord.XCreateTime != null) sXCreateTime.Value = aRecord.XCreateTime;
                else sXCreateTime.Value = DBNull.Value;
                Cmd.Parameters.Add(sXCreateTime);
                SqlParameter sXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aRecord.XTime.HasValue) sXTime.Value = aRecord.XTime;
                else sXTime.Value = DBNull.Value;
                Cmd.Parameters.Add(sXTime);
                SqlParameter sXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aRecord.XOwner == null) sXOwner.Value = DBNull.Value;
                else sXOwner.Value = aRecord.XOwner;
                Cmd.Parameters.Add(sXOwner);
                SqlParameter sXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                sXReadPrvg.Value = aRecord.XReadPrvg;
                Cmd.Parameters.Add(sXReadPrvg);
                SqlParameter sXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                sXWritePrvg.Value = aRecord.XWritePrvg;
                Cmd.Parameters.Add(sXWritePrvg);
                SqlParameter sXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                sXCurrent.Value = aRecord.XCurrent;
                Cmd.Parameters.Add(sXCurrent);
                SqlParameter sXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                sXStatus.Value = aRecord.XStatus;
                Cmd.Parameters.Add(sXStatus);
                SqlParameter sDgSpecialChar_From = new SqlParameter("@DgSpecialChar_From", SqlDbType.NVarChar, 256);
                if (aRecord.DgSpecialChar_From == null) sDgSpecialChar_From.Value = DBNull.Value;
                else sDgSpecialChar_From.Value = aRecord.DgSpecialChar_From;
                Cmd.Parameters.Add(sDgSpecialChar_From);
                SqlParameter sDgSpecialChar_Value = new SqlParameter("@DgSpecialChar_Value", SqlDbType.NText);
                if (aRecord.DgSpecialChar_Value == null) sDgSpecialChar_Value.Value = DBNull.Value;
                else sDgSpecialChar_Value.Value = aRecord.DgSpecialChar_Value;
                Cmd.Parameters.Add(sDgSpecialChar_Value);
                // @IDX is added only on the edit path. The add procedure receives the same
                // parameter list without a key.
                if (aRecord.IDX > 0)
                {
                    SqlParameter sIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    sIDX.Value = aRecord.IDX;
                    Cmd.Parameters.Add(sIDX);
                }
                Conn.Open();
                Cmd.ExecuteNonQuery();
                Conn.Close();
                iResult = (int)sIDX0.Value;
                if (fChild)
                {
                }
                if (iReturn <= 0) iReturn = iResult;
                // Whatever the procedure returns replaces IDX, including 0 or a negative value.
                aRecord.IDX = iResult;
                aRecord = aRecord.next;
            }
            // Logs the command used for the last node, the head's From and the returned key.
            Console.WriteLine("DGDgSpecialChar {0} {1}  => {2}", sCmd, DgSpecialChar_From, iReturn);
            return iReturn;
        }
        
        /// <summary>
        /// Deletes each node's row through DgSpecialCharDelete. It returns 1 once the whole chain
        /// has been walked, and 0 as soon as a node without a key is reached.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            
            for (DGDgSpecialChar aRecord = this; aRecord != null; aRecord = aRecord.next)
            {
                if (fChild)
                {
                }
                // Stopping here leaves the rows of earlier nodes already deleted and skips every
                // later node. For a chain with keys 5, 0, 7, only row 5 is deleted and the result
                // is 0.
                if (aRecord.IDX <= 0) return 0;
                SqlConnection Conn = new SqlConnection(connStr);
                SqlCommand Cmd = new SqlCommand("DgSpecialCharDelete", Conn);
                Cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter sIDX0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                sIDX0.Direction = ParameterDirection.ReturnValue;
                Cmd.Parameters.Add(sIDX0);
                SqlParameter sIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                sIDX.Value = aRecord.IDX;
                Cmd.Parameters.Add(sIDX);
                Conn.Open();
                Cmd.ExecuteNonQuery();
                Conn.Close();
            }
            return 1;
        }
        
        /// <summary>
        /// Returns the key text followed by " : From" and " : Value" for each non-null column of
        /// the current row. For example, id 7 with From "a" and a NULL Value gives "7 : a". If no
        /// current row exists, the result is just "7".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string rStr = iID.ToString();
            string myQuery = "SELECT DgSpecialChar_From,DgSpecialChar_Value" + " FROM DgSpecialChar WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open(); SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) rStr += " : " + myReader.GetString(0);
            if (!myReader.IsDBNull(1)) rStr += " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConnection.Close();
            return rStr;
        }
        
        /// <summary>
        /// Loads one row by key into this object, whatever its XCurrent value. The remaining rows
        /// of the chain are not rebuilt.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DgSpecialChar WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        
        /// <summary>
        /// The first SELECT puts the requested row first, so it lands in this object. The UNION ALL
        /// then adds every other row with the same parent, and those rows become the next nodes.
        /// Neither part filters on XCurrent.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DgSpecialChar WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM DgSpecialChar WHERE XPARENT_IDX IN " + " (SELECT XPARENT_IDX FROM DgSpecialChar WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads all current rows under parent iPar, with the first in this object and the rest
        /// appended through next.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from DgSpecialChar where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        
        /// <summary>
        /// Runs myQuery and reads columns by position 0–13, so the query must return the table's
        /// full column list in field order, as SELECT * does. If the query returns no rows, this
        /// object is left unchanged. When it returns one row, next keeps its earlier value.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDgSpecialChar aRecord, Record = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                // The first row fills the receiving object. Later rows each get a new node, so for
                // three rows the chain becomes this → new → new.
                if (i == 0) aRecord = this; else aRecord = new DGDgSpecialChar();
                ++i;
                // Record trails one step behind and links the previous node to the current one.
                if (Record != null) Record.next = aRecord;
                if (!myReader.IsDBNull(0)) aRecord.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aRecord.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aRecord.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aRecord.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aRecord.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) aRecord.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aRecord.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aRecord.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aRecord.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aRecord.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aRecord.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) aRecord.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) aRecord.DgSpecialChar_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) aRecord.DgSpecialChar_Value = myReader.GetString(13);
                Record = aRecord;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        
        /// <summary>
        /// The twelve audit and key columns, qualified with the table name, in the same order
        /// GetDBHeadbySql reads them by position.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "DgSpecialChar.IDX," +
            "DgSpecialChar.XSource_IDX," +
            "DgSpecialChar.XParent_IDX," +
            "DgSpecialChar.XParent_TBL," +
            "DgSpecialChar.XParent_OBJ," +
            "DgSpecialChar.XCreateTime," +
            "DgSpecialChar.XTime," +
            "DgSpecialChar.XOwner," +
            "DgSpecialChar.XReadPrvg," +
            "DgSpecialChar.XWritePrvg," +
            "DgSpecialChar.XCurrent," +
            "DgSpecialChar.XStatus";
        }
        
        /// <summary>
        /// Loads only the header columns of one row by key. From and Value keep whatever they held
        /// before.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DgSpecialChar.IDX," +
            "DgSpecialChar.XSource_IDX," +
            "DgSpecialChar.XParent_IDX," +
            "DgSpecialChar.XParent_TBL," +
            "DgSpecialChar.XParent_OBJ," +
            "DgSpecialChar.XCreateTime," +
            "DgSpecialChar.XTime," +
            "DgSpecialChar.XOwner," +
            "DgSpecialChar.XReadPrvg," +
            "DgSpecialChar.XWritePrvg," +
            "DgSpecialChar.XCurrent," +
            "DgSpecialChar.XStatus FROM DgSpecialChar WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DgSpecialChar.IDX," +
            "DgSpecialChar.XSource_IDX," +
            "DgSpecialChar.XParent_IDX," +
            "DgSpecialChar.XParent_TBL," +
            "DgSpecialChar.XParent_OBJ," +
            "DgSpecialChar.XCreateTime," +
            "DgSpecialChar.XTime," +
            "DgSpecialChar.XOwner," +
            "DgSpecialChar.XReadPrvg," +
            "DgSpecialChar.XWritePrvg," +
            "DgSpecialChar.XCurrent," +
            "DgSpecialChar.XStatus" +
            " from DgSpecialChar where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        
        /// <summary>
        /// sFilter is appended directly after the table name, so it must begin with its own WHERE
        /// clause. For example, "WHERE XParent_IDX = 5" becomes "... from DgSpecialChar WHERE
        /// XParent_IDX = 5 AND DgSpecialChar.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DgSpecialChar.IDX," +
            "DgSpecialChar.XSource_IDX," +
            "DgSpecialChar.XParent_IDX," +
            "DgSpecialChar.XParent_TBL," +
            "DgSpecialChar.XParent_OBJ," +
            "DgSpecialChar.XCreateTime," +
            "DgSpecialChar.XTime," +
            "DgSpecialChar.XOwner," +
            "DgSpecialChar.XReadPrvg," +
            "DgSpecialChar.XWritePrvg," +
            "DgSpecialChar.XCurrent," +
            "DgSpecialChar.XStatus" +
            " from DgSpecialChar ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND DgSpecialChar.XCurrent = 1";
            else myQuery += " WHERE DgSpecialChar.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        
        /// <summary>
        /// The query already ends in "WHERE XCurrent = 1", so sFilter must continue with AND or
        /// another clause that fits after it. With IsDistinct and nMax 10, the query starts "SELECT
        /// DISTINCT TOP 10", which is the order T-SQL requires.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
            myQuery += " DgSpecialChar.IDX," +
            "DgSpecialChar.XSource_IDX," +
            "DgSpecialChar.XParent_IDX," +
            "DgSpecialChar.XParent_TBL," +
            "DgSpecialChar.XParent_OBJ," +
            "DgSpecialChar.XCreateTime," +
            "DgSpecialChar.XTime," +
            "DgSpecialChar.XOwner," +
            "DgSpecialChar.XReadPrvg," +
            "DgSpecialChar.XWritePrvg," +
            "DgSpecialChar.XCurrent," +
            "DgSpecialChar.XStatus" +
            " from DgSpecialChar WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND DgSpecialChar.XCurrent = 1";
            else myQuery += " AND DgSpecialChar.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        
        /// <summary>
        /// Replaces every "$HEADFIELDS" in sQuery with the header column list. For example, "SELECT
        /// $HEADFIELDS FROM DgSpecialChar WHERE XParent_IDX=5" then returns exactly the columns
        /// GetDBHeadbySql expects.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "DgSpecialChar.IDX," +
            "DgSpecialChar.XSource_IDX," +
            "DgSpecialChar.XParent_IDX," +
            "DgSpecialChar.XParent_TBL," +
            "DgSpecialChar.XParent_OBJ," +
            "DgSpecialChar.XCreateTime," +
            "DgSpecialChar.XTime," +
            "DgSpecialChar.XOwner," +
            "DgSpecialChar.XReadPrvg," +
            "DgSpecialChar.XWritePrvg," +
            "DgSpecialChar.XCurrent," +
            "DgSpecialChar.XStatus");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        
        /// <summary>
        /// Reads header columns 0–11 by position into the chain, using the same row-to-node linking
        /// as GetDBbySql. From and Value are never touched.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDgSpecialChar aRecord, Record = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) aRecord = this; else aRecord = new DGDgSpecialChar();
                ++i;
                if (Record != null) Record.next = aRecord;
                if (!myReader.IsDBNull(0)) aRecord.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aRecord.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aRecord.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aRecord.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aRecord.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) aRecord.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aRecord.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aRecord.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aRecord.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aRecord.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aRecord.XCurrent = myReader.GetInt32(10);
                // Adds the RecordStatusEnum.HeaderOnly value to the stored status, marking nodes
                // that were loaded without their content fields.
                if (!myReader.IsDBNull(11)) aRecord.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                Record = aRecord;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        
        /// <summary>
        /// Same header-only load as the overload above, but each node, including this object, is
        /// also added to aList. The list and the chain therefore hold the same instances.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgSpecialChar aRecord, Record = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) aRecord = this; else aRecord = new DGDgSpecialChar();
                ++i;
                if (Record != null) Record.next = aRecord;
                if (!myReader.IsDBNull(0)) aRecord.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aRecord.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aRecord.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aRecord.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aRecord.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) aRecord.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aRecord.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aRecord.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aRecord.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aRecord.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aRecord.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) aRecord.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                aList.Add(aRecord);
                Record = aRecord;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Full-column load like the other GetDBbySql, also adding each node to aList in row order.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgSpecialChar aRecord, Record = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) aRecord = this; else aRecord = new DGDgSpecialChar();
                ++i;
                if (Record != null) Record.next = aRecord;
                if (!myReader.IsDBNull(0)) aRecord.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aRecord.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aRecord.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aRecord.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aRecord.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) aRecord.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aRecord.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aRecord.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aRecord.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aRecord.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aRecord.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) aRecord.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) aRecord.DgSpecialChar_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) aRecord.DgSpecialChar_Value = myReader.GetString(13);
                aList.Add(aRecord);
                Record = aRecord;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        
        /// <summary>
        /// Walks to the tail and returns it. A single-node chain returns this.
        /// </summary>
        public DGDgSpecialChar GetLast()
        {
            for (DGDgSpecialChar aRecord = this; aRecord != null; aRecord = aRecord.next)
            {
                if (aRecord.next == null) return aRecord;
            }
            return null;
        }
        /// <summary>
        /// Copies field values node by node from the chain bp into this chain. This object receives
        /// the first node's values, and a new node is created and linked for each further one. IDX
        /// is not copied, so this keeps its key and the new nodes start at 0. It returns 0 only
        /// when bp is null.
        /// </summary>
        public int XCopy(DGDgSpecialChar bp)
        {
            if (bp == null) return 0;
            int rr = 0;
            DGDgSpecialChar c = null;
            DGDgSpecialChar aRecord = this;
            DGDgSpecialChar eRecord = aRecord;
            DGDgSpecialChar dRecord = bp;
            while (dRecord != null)
            {
                // From the second source node on, a new target is created and linked after the
                // previous one. This replaces whatever this.next pointed to before, but only when
                // bp has more than one node.
                if (rr != 0)
                {
                    aRecord = new DGDgSpecialChar();
                    c.next = aRecord;
                }
                rr++;
                aRecord.XSource_IDX = dRecord.XSource_IDX;
                aRecord.XParent_IDX = dRecord.XParent_IDX;
                aRecord.XParent_TBL = dRecord.XParent_TBL;
                aRecord.XParent_OBJ = dRecord.XParent_OBJ;
                aRecord.XCreateTime = dRecord.XCreateTime;
                aRecord.XTime = dRecord.XTime;
                aRecord.XOwner = dRecord.XOwner;
                aRecord.XReadPrvg = dRecord.XReadPrvg;
                aRecord.XWritePrvg = dRecord.XWritePrvg;
                aRecord.XCurrent = dRecord.XCurrent;
                aRecord.XStatus = dRecord.XStatus;
                aRecord.DgSpecialChar_From = dRecord.DgSpecialChar_From;
                aRecord.DgSpecialChar_Value = dRecord.DgSpecialChar_Value;
                
                c = aRecord;
                dRecord = dRecord.next;
            }
            return 1;
        }
        
        /// <summary>
        /// Plain text dump indented by nind spaces. iopt &gt; 0 adds the audit fields. A node with
        /// IDX 0 or less returns "" and stops the recursion, so nothing after it is printed.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string rr = "";
            if (IDX <= 0) return rr;
            string ss = "";
            for (int i = 0; i < nind; i++) ss += " ";
            rr += ss + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                rr += ss + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                rr += ss + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                rr += ss + "XParent_TBL: " + XParent_TBL + "\r\n";
                rr += ss + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime.HasValue) rr += ss + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime.HasValue) rr += ss + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) rr += ss + "XOwner: " + XOwner + "\r\n";
                rr += ss + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                rr += ss + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                rr += ss + "XCurrent: " + XCurrent.ToString() + "\r\n";
                rr += ss + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            rr += ss + "DgSpecialChar_From: " + DgSpecialChar_From + "\r\n";
            rr += ss + "DgSpecialChar_Value: " + DgSpecialChar_Value + "\r\n";
            // A blank line separates each node's block from the next node's block.
            if (this.next != null) rr += "\r\n" + next.ToString(nind, iopt);
            return rr;
        }
        
        /// <summary>
        /// HTML paragraphs indented with nind &amp;nbsp; entities, with From and Value
        /// HTML-encoded. The key is linked through a "DGDgSpecialChar:&lt;IDX&gt;" href. Output
        /// stops at the first node without a key.
        /// </summary>
        public string ToHTML(int nind)
        {
            string rr = "";
            if (IDX <= 0) return rr;
            string ss = "";
            for (int i = 0; i < nind; i++) ss += "&nbsp;";
            rr += "<P class=\"MsoNormal\"><span>" + ss + "<b>*DgSpecialChar: </b></span><a href=\"DGDgSpecialChar:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            rr += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>DgSpecialChar_From: </b>" + System.Net.WebUtility.HtmlEncode(DgSpecialChar_From) + "</span></P>";
            rr += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>DgSpecialChar_Value: </b>" + System.Net.WebUtility.HtmlEncode(DgSpecialChar_Value) + "</span></P>";
            if (this.next != null) rr += next.ToHTML(nind);
            return rr;
        }
        
        /// <summary>
        /// Text form with a "&lt;&lt;IDX@DGDgSpecialChar:IDX&gt;&gt;" marker. For example, IDX 42
        /// gives "*DgSpecialChar:&lt;&lt;42@DGDgSpecialChar:42&gt;&gt;", followed by the two
        /// content lines indented by two more spaces.
        /// </summary>
        public string ToTagString(int nind)
        {
            string rr = "";
            if (IDX <= 0) return rr;
            string ss = "";
            for (int i = 0; i < nind; i++) ss += " ";
            rr += ss + "*DgSpecialChar:<<" + IDX.ToString() + "@DGDgSpecialChar:" + IDX.ToString() + ">>\r\n";
            rr += ss + "  DgSpecialChar_From: " + DgSpecialChar_From + "\r\n";
            rr += ss + "  DgSpecialChar_Value: " + DgSpecialChar_Value + "\r\n";
            if (this.next != null) rr += next.ToTagString(nind);
            return rr;
        }
    }
}
