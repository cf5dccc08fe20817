/*
 * Keeps a chain of DgIdUsage records, linked through next, and moves it between memory and the SQL
 * Server table DgIdUsage. Writes walk the chain from this node and call the stored procedures
 * DgIdUsageAdd, DgIdUsageEdit, DgIdUsageDelete and DgIdUsageCopy, writing each returned key back
 * into its node. Reads run a SELECT and fill this node from the first row, then append a new node
 * for each further row. Header reads fill only the twelve metadata columns and offset XStatus by
 * HeaderOnly. The text builders (XML, plain text, HTML, tag text) recurse down the same chain, and
 * the parent DGDrug is found through XParent_IDX.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Data;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal ;

namespace Com.Torvilio.Drug
{
    [Serializable]
    public class DGDgIdUsage
    {
        /// <summary>
        /// Database key of the row; 0 or less means the node has no saved row, and the text
        /// builders return an empty string for such a node.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the parent DGDrug row; GetParentData and GetParentStr do nothing when it is 0 or
        /// less, and the save methods copy the head node's value onto every node.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Defaults to "Drug" when null or empty at save time, as does XParent_OBJ to "DGDrug".
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Several reads keep only rows whose XCurrent is 1.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Header-only reads store the database value plus RecordStatusEnum.HeaderOnly here.
        /// </summary>
        public int XStatus;
        public string DgIdUsage_From;
        /// <summary>
        /// Stored as NText, which is why FindByName casts the column before comparing it.
        /// </summary>
        public string DgIdUsage_Value;
        /// <summary>
        /// Next record in the chain; null ends it, and the readers, writers and text builders all
        /// walk it from this node.
        /// </summary>
        public DGDgIdUsage next;

        /// <summary>
        /// Walks every node from this one and, on each Value, calls Helper.RemoveLink and then
        /// Helper.SetLink with aList; both take the field by ref, so each node's Value may be
        /// replaced in place.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGDgIdUsage pp = this; pp != null; pp = pp.next)
            {
                Helper.RemoveLink(ref pp.DgIdUsage_Value);
                Helper.SetLink(ref pp.DgIdUsage_Value, aList);
            }
        }

        /// <summary>
        /// Stays null until GetParentData runs with a positive XParent_IDX.
        /// </summary>
        public DGDrug aParent = null;
        /// <summary>
        /// New records start stamped with the current time for both timestamps, the owner and
        /// privileges taken from the MDGVar globals, XCurrent set to Current and the status set to
        /// Actived.
        /// </summary>
        public DGDgIdUsage()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }


        /// <summary>
        /// Puts the same default stamps as the constructor back on an existing object; IDX, the
        /// parent fields, the data fields and next are left as they are.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
             
        }

        /// <summary>
        /// Loads the parent DGDrug into aParent by key, passing the level arguments through to
        /// DGDrug.GetDB; a key of 0 or less leaves aParent unchanged.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new DGDrug();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Returns an empty string when there is no parent key; otherwise uses a temporary DGDrug
        /// to ask for its display text.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";

            DGDrug aa = new DGDrug();
            return aa.GetDisplayStr(connStr, XParent_IDX);
        }

        /// <summary>
        /// Builds one self-closing DGDgIdUsagetop element per node, each inside a DGDgIdUsage
        /// element. sTag, if given, wraps the whole output once. iHead above 0 adds the metadata
        /// attributes. With iOne equal to 0 the rest of the chain follows. For example, tag "L"
        /// with two nodes gives "&lt;L&gt; &lt;DGDgIdUsage&gt; ... &lt;/DGDgIdUsage&gt;
        /// &lt;DGDgIdUsage&gt; ... &lt;/DGDgIdUsage&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sXML = "";
            // A null or empty tag means no outer wrapper element.
            if (sTag != "" && sTag != null)
            {
                sXML += "<" + sTag + "> ";
            }
            sXML += "<DGDgIdUsage> ";
            sXML += "<DGDgIdUsagetop ";
            sXML += "IDX='" + IDX.ToString() + "' ";

             
            if (iHead > 0)
            {
                sXML = sXML + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sXML = sXML + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                sXML = sXML + "XParent_TBL='" + XParent_TBL + "' ";
                sXML = sXML + "XParent_OBJ='" + XParent_OBJ + "' ";
                // The nullable timestamps are written only when set, and their text comes from
                // DateTime formatting under the current culture.
                if (XCreateTime != null)
                    sXML = sXML + "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null)
                    sXML = sXML + "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) sXML = sXML + "XOwner='" + XOwner + "' ";
                sXML = sXML + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sXML = sXML + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sXML = sXML + "XCurrent='" + XCurrent.ToString() + "' ";
                sXML = sXML + "XStatus='" + XStatus.ToString() + "' ";
            }

            // Only the two data fields go through SecurityElement.Escape, so quotes, ampersands
            // and angle brackets in them cannot break the attribute; the metadata strings are
            // written as they are.
            if (DgIdUsage_From != null) sXML = sXML + "DgIdUsage_From='" + System.Security.SecurityElement.Escape(DgIdUsage_From) + "' ";

            if (DgIdUsage_Value != null) sXML = sXML + "DgIdUsage_Value='" + System.Security.SecurityElement.Escape(DgIdUsage_Value) + "' ";
             
            sXML += "/>";
            sXML += "</DGDgIdUsage> ";
            // The recursive call passes an empty tag, so the outer wrapper is opened and closed
            // only by the first call.
            if (iOne == 0 && next != null)
                sXML += " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                sXML += "</" + sTag + "> ";
            }
            return sXML;
        }

        /// <summary>
        /// Inserts every node in the chain as a new row through DgIdUsageAdd and stores each
        /// returned key in that node's IDX. It returns the first positive key. For example,
        /// procedure results of 0 then 14 then 15 give 14. fCheckName is not consulted here.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iRet = 0;
            int nRet = 0;
            string strK = "";
            for (DGDgIdUsage pp = this; pp != null; pp = pp.next)
            {
                // The parent key is read from this head node, not from pp, so every node in the
                // chain is saved under the head's parent.
                int iPar = XParent_IDX;
                pp.XParent_IDX = iPar;
                 
                // Each node gets its own connection, which is opened just before the call and
                // closed right after it.
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DgIdUsageAdd", myConnection);

                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter myParm;
                // The procedure's return value comes back through this parameter and is taken as
                // the new row key.
                myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);

                // The defaults are written into the node itself, not only into the parameters, so
                // after the save the node shows what was stored.
                if (string.IsNullOrEmpty(pp.XParent_TBL )) pp.XParent_TBL = "Drug";
                if (string.IsNullOrEmpty(pp.XParent_OBJ)) pp.XParent_OBJ = "DGDrug";


                myParm = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                myParm.Value = pp.XSource_IDX;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                myParm.Value = pp.XParent_IDX;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                // C# null is sent as DBNull.Value because a null parameter value is not sent as
                // SQL NULL.
                if (pp.XParent_TBL == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.XParent_TBL;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (pp.XParent_OBJ == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.XParent_OBJ;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (pp.XCreateTime == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.XCreateTime;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (pp.XTime == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.XTime;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (pp.XOwner == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.XOwner;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                myParm.Value = pp.XReadPrvg;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                myParm.Value = pp.XWritePrvg;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                myParm.Value = pp.XCurrent;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                myParm.Value = pp.XStatus;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@DgIdUsage_From", SqlDbType.NVarChar, 256);
                if (pp.DgIdUsage_From == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.DgIdUsage_From;
                myCommand.Parameters.Add(myParm);

                // NText is given no size, so long values are not cut to a fixed length.
                myParm = new SqlParameter("@DgIdUsage_Value", SqlDbType.NText);
                if (pp.DgIdUsage_Value == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.DgIdUsage_Value;
                myCommand.Parameters.Add(myParm);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // The return value is read after ExecuteNonQuery has finished, which is when the
                // provider fills it.
                iRet = (int)myCommand.Parameters["RETURN_VALUE"].Value;
                pp.IDX = iRet;

                if (fChild)
                {
                } //if(fChild)
                // Keeps only the first positive key; later keys are ignored for the return value.
                if (nRet <= 0) nRet = iRet;
            }
            return nRet;
        }

        /// <summary>
        /// Asks DgIdUsageCopy to copy the row with key iIDX using the given XCurrent and XStatus,
        /// and returns the procedure's return value. A key of 0 or less returns 0 without touching
        /// the database.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("DgIdUsageCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter myParm;
            myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            myParm.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(myParm);

            myParm = new SqlParameter("@IDX", SqlDbType.Int, 4);
            myParm.Value = iIDX;
            myCommand.Parameters.Add(myParm);


            myParm = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            myParm.Value = iCurrent;
            myCommand.Parameters.Add(myParm);

            myParm = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            myParm.Value = iStatus;
            myCommand.Parameters.Add(myParm);

            myConnection.Open();
            myCommand.ExecuteNonQuery();
            int iRet = (int)myCommand.Parameters["RETURN_VALUE"].Value;
            myConnection.Close();
            return iRet;
        }

        /// <summary>
        /// Looks for a current row under parent iParent whose From and Value both match exactly,
        /// and returns its key. If nothing matches it returns 0, the IDX of the fresh object. If
        /// several match, the key comes from the first row the reader returns.
        /// </summary>
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            // A null name becomes an empty string and its single quotes are doubled; the content
            // goes through Helper.MakeGoodSqlValue. The NText column is cast to NVARCHAR(MAX)
            // because SQL Server does not allow = between ntext and nvarchar.
            string myQuery = "SELECT * from [DgIdUsage] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [DgIdUsage_From] = N'" + (sName ?? "").Replace("'", "''") + "' AND CAST([DgIdUsage_Value] AS NVARCHAR(MAX)) = N'" + Com.Torvilio.XHelper.Helper.MakeGoodSqlValue(sContent) + "'";
            DGDgIdUsage ele = new DGDgIdUsage();
            // The first matching row fills ele, and any further rows are chained behind it.
            ele.GetDBbySql(connStr, myQuery, 0, -1);
            return ele.IDX;
        }

        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            DGDgIdUsage pp = this;
            int iRet = 0;
            int nRet = 0;
            string strK = "";
            // The head's parent key is captured once, before the loop, and written onto every
            // node.
            int iPar = XParent_IDX;
            for (; pp != null; pp = pp.next)
            {
                pp.XParent_IDX = iPar;
                // With fCheckName set, any key the node already has is replaced by the lookup
                // result, so a node with no matching row is inserted even if it had a key.
                if (fCheckName) pp.IDX = FindByName(connStr, pp.DgIdUsage_From, pp.DgIdUsage_Value, pp.XParent_IDX);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection1 = new SqlConnection(connStr);

                strK = "DgIdUsageAdd";
                // The choice of procedure rests only on the key: positive means edit, otherwise
                // add.
                if (pp.IDX > 0) strK = "DgIdUsageEdit";
                SqlCommand myCommand = new SqlCommand(strK, myConnection1);

                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter myParm;
                myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);

                if (string.IsNullOrEmpty(pp.XParent_TBL)) pp.XParent_TBL = "Drug";
                if (string.IsNullOrEmpty(pp.XParent_OBJ)) pp.XParent_OBJ = "DGDrug";


                myParm = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                myParm.Value = pp.XSource_IDX;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                myParm.Value = pp.XParent_IDX;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (pp.XParent_TBL == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.XParent_TBL;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (pp.XParent_OBJ == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.XParent_OBJ;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (pp.XCreateTime == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.XCreateTime;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (pp.XTime == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.XTime;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (pp.XOwner == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.XOwner;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                myParm.Value = pp.XReadPrvg;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                myParm.Value = pp.XWritePrvg;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                myParm.Value = pp.XCurrent;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                myParm.Value = pp.XStatus;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@DgIdUsage_From", SqlDbType.NVarChar, 256);
                if (pp.DgIdUsage_From == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.DgIdUsage_From;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@DgIdUsage_Value", SqlDbType.NText);
                if (pp.DgIdUsage_Value == null) myParm.Value = DBNull.Value;
                else myParm.Value = pp.DgIdUsage_Value;
                myCommand.Parameters.Add(myParm);

                // Only the edit call gets @IDX; the add call has exactly the same parameters as in
                // AddDB.
                if (pp.IDX > 0)
                {
                    myParm = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    myParm.Value = pp.IDX;
                    myCommand.Parameters.Add(myParm);
                }


                myConnection1.Open();
                myCommand.ExecuteNonQuery();
                myConnection1.Close();
                iRet = (int)myCommand.Parameters["RETURN_VALUE"].Value;
            
                if (fChild)
                {
                } //if(fChild)
                if (nRet <= 0) nRet = iRet;
                // The node's key is replaced by the procedure's return value, for edits as well as
                // inserts.
                pp.IDX = iRet;
            }

            // Logs the procedure used for the last node, the head's From text and the first
            // positive key.
            Console.WriteLine("DGDgIdUsage {0} {1}  => {2}", strK, DgIdUsage_From, nRet);
            return nRet;
        }

        /// <summary>
        /// Deletes the rows of the chain one by one through DgIdUsageDelete and returns 1 when
        /// every node was sent. The first node whose key is 0 or less stops the walk with 0, so
        /// nodes before it have already been deleted and nodes after it are untouched.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (DGDgIdUsage pp = this; pp != null; pp = pp.next)
            {
                if (fChild)
                {
                } //if(fChild)
                if (pp.IDX <= 0) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DgIdUsageDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter myParm;
                myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);

                myParm = new SqlParameter("@IDX", SqlDbType.Int, 4);
                myParm.Value = pp.IDX;
                myCommand.Parameters.Add(myParm);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            return 1;
        }

        /// <summary>
        /// Returns the key followed by " : From" and " : Value" for each non-null column of the
        /// current row with that key. For example, key 7 with From "A" and Value "B" gives "7 : A :
        /// B", and no current row gives just "7".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string strRet = iID.ToString() ;

            string myQuery = "SELECT DgIdUsage_From,DgIdUsage_Value FROM DgIdUsage WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) strRet += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) strRet += " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConnection.Close();
            return strRet;
        }

        /// <summary>
        /// Loads the row with this key into this node whatever its XCurrent, and returns 1 whether
        /// or not a row was found.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DgIdUsage WHERE IDX=" + iID.ToString();
            int iRet = GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the requested row, then through UNION ALL every other row with the same parent
        /// key, with no XCurrent filter. The target's SELECT comes first in the union, and the rows
        /// are chained in the order the reader returns them.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DgIdUsage WHERE IDX=" + iID.ToString();
            myQuery += " UNION ALL ";
            myQuery += "SELECT * FROM DgIdUsage WHERE XPARENT_IDX IN ";
            myQuery += " (SELECT XPARENT_IDX FROM DgIdUsage WHERE IDX=" + iID.ToString() + ") AND IDX != ";
            myQuery += iID.ToString();
            int iRet = GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads all current rows under parent iPar into this chain.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from DgIdUsage where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            int iRet = GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Fills this node from the first row and a new node for each later row, linking them in
        /// reader order. Columns are read by position 0 to 13, so the query must return the table's
        /// columns in this order, as SELECT * does. A NULL column leaves the node's earlier value.
        /// With no rows this node is left as it was, and with one row any existing next stays
        /// attached. The two level arguments are not used.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDgIdUsage kLast = null;
            DGDgIdUsage pp;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                // The first row reuses this object, so the caller's reference becomes the head of
                // the loaded chain.
                if (iFirst == 0) pp = this;
                else pp = new DGDgIdUsage();
                iFirst += 1;
                if (kLast != null) kLast.next = pp;

                if (!myReader.IsDBNull(0)) pp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) pp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) pp.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) pp.DgIdUsage_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) pp.DgIdUsage_Value = myReader.GetString(13);

                kLast = pp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// The same twelve metadata columns, in the same order, that the header reads expect at
        /// positions 0 to 11.
        /// </summary>
        public string GetDBHeadFields()
        {
            string strRet = "DgIdUsage.IDX,DgIdUsage.XSource_IDX,DgIdUsage.XParent_IDX,DgIdUsage.XParent_TBL,DgIdUsage.XParent_OBJ,DgIdUsage.XCreateTime,DgIdUsage.XTime,DgIdUsage.XOwner,DgIdUsage.XReadPrvg,DgIdUsage.XWritePrvg,DgIdUsage.XCurrent,DgIdUsage.XStatus";
            return strRet;
        }
        /// <summary>
        /// Header-only load of one row by key, with no XCurrent filter.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DgIdUsage.IDX,DgIdUsage.XSource_IDX,DgIdUsage.XParent_IDX,DgIdUsage.XParent_TBL,DgIdUsage.XParent_OBJ,DgIdUsage.XCreateTime,DgIdUsage.XTime,DgIdUsage.XOwner,DgIdUsage.XReadPrvg,DgIdUsage.XWritePrvg,DgIdUsage.XCurrent,DgIdUsage.XStatus FROM DgIdUsage WHERE IDX=" + iID.ToString();
            int iRet = GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Header-only load of the current rows under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DgIdUsage.IDX,DgIdUsage.XSource_IDX,DgIdUsage.XParent_IDX,DgIdUsage.XParent_TBL,DgIdUsage.XParent_OBJ,DgIdUsage.XCreateTime,DgIdUsage.XTime,DgIdUsage.XOwner,DgIdUsage.XReadPrvg,DgIdUsage.XWritePrvg,DgIdUsage.XCurrent,DgIdUsage.XStatus from DgIdUsage where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            int iRet = GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is placed right after the table name and followed by " AND DgIdUsage.XCurrent =
        /// 1", so a non-empty filter must itself begin the WHERE clause. An empty filter gets a
        /// WHERE clause of its own.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DgIdUsage.IDX,DgIdUsage.XSource_IDX,DgIdUsage.XParent_IDX,DgIdUsage.XParent_TBL,DgIdUsage.XParent_OBJ,DgIdUsage.XCreateTime,DgIdUsage.XTime,DgIdUsage.XOwner,DgIdUsage.XReadPrvg,DgIdUsage.XWritePrvg,DgIdUsage.XCurrent,DgIdUsage.XStatus from DgIdUsage ";

            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND DgIdUsage.XCurrent = 1";
            else
                myQuery += " WHERE DgIdUsage.XCurrent = 1";

            int iRet = GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }


        /// <summary>
        /// Puts DISTINCT and, when nMax is above 0, TOP nMax before the column list. For example,
        /// true and 5 give "SELECT  DISTINCT TOP 5 DgIdUsage.IDX,...". The base query already ends
        /// in a WHERE clause, so a non-empty sFilter is appended straight after it and must begin
        /// with its own connective.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter,
            bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString() ;
            myQuery += " DgIdUsage.IDX,DgIdUsage.XSource_IDX,DgIdUsage.XParent_IDX,DgIdUsage.XParent_TBL,DgIdUsage.XParent_OBJ,DgIdUsage.XCreateTime,DgIdUsage.XTime,DgIdUsage.XOwner,DgIdUsage.XReadPrvg,DgIdUsage.XWritePrvg,DgIdUsage.XCurrent,DgIdUsage.XStatus from DgIdUsage WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND DgIdUsage.XCurrent = 1";
            else
                myQuery += " AND DgIdUsage.XCurrent = 1";

            int iRet = GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;

        }

        /// <summary>
        /// Puts the header column list wherever the caller's query contains $HEADFIELDS; a null
        /// sQuery throws before any database call.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "DgIdUsage.IDX,DgIdUsage.XSource_IDX,DgIdUsage.XParent_IDX,DgIdUsage.XParent_TBL,DgIdUsage.XParent_OBJ,DgIdUsage.XCreateTime,DgIdUsage.XTime,DgIdUsage.XOwner,DgIdUsage.XReadPrvg,DgIdUsage.XWritePrvg,DgIdUsage.XCurrent,DgIdUsage.XStatus");
            int iRet = GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Works like the full GetDBbySql but reads only positions 0 to 11, so From and Value keep
        /// whatever the nodes held before.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDgIdUsage kLast = null;
            DGDgIdUsage pp;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                if (iFirst == 0) pp = this;
                else pp = new DGDgIdUsage();
                iFirst += 1;
                if (kLast != null) kLast.next = pp;

                if (!myReader.IsDBNull(0)) pp.IDX = myReader.GetInt32(0);

                if (!myReader.IsDBNull(1)) pp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pp.XCurrent = myReader.GetInt32(10);
                // The stored status is offset by HeaderOnly, so a node loaded this way carries a
                // status different from the one in the table.
                if (!myReader.IsDBNull(11)) pp.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                kLast = pp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Same header load as the overload above, but each node, the head included, is also added
        /// to aList in reader order as well as being linked.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgIdUsage kLast = null;
            DGDgIdUsage pp;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                if (iFirst == 0) pp = this;
                else pp = new DGDgIdUsage();
                iFirst += 1;
                if (kLast != null) kLast.next = pp;

                if (!myReader.IsDBNull(0)) pp.IDX = myReader.GetInt32(0);

                if (!myReader.IsDBNull(1)) pp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) pp.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                aList.Add(pp);
                kLast = pp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }


        /// <summary>
        /// Full-column load that, like the header overload, adds each node, the head included, to
        /// aList as well as linking it.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgIdUsage kLast = null;
            DGDgIdUsage pp;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read())
            {
                if (iFirst == 0) pp = this;
                else pp = new DGDgIdUsage();
                iFirst += 1;
                if (kLast != null) kLast.next = pp;

                if (!myReader.IsDBNull(0)) pp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) pp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) pp.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) pp.DgIdUsage_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) pp.DgIdUsage_Value = myReader.GetString(13);

                aList.Add(pp);
                kLast = pp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Walks the chain and returns the node whose next is null.
        /// </summary>
        public DGDgIdUsage GetLast()
        {
            for (DGDgIdUsage pp = this; pp != null; pp = pp.next)
            {
                if (pp.next == null) return pp;
            }

            return null;
        }
        /// <summary>
        /// Copies every field except IDX, aParent and the links from the chain bp into a chain
        /// headed by this node, creating new nodes after the first. Because IDX is not copied, a
        /// later EditDB without fCheckName inserts the copies as new rows. A null bp returns 0 and
        /// changes nothing; a one-node bp leaves this node's existing next in place.
        /// </summary>
        public int XCopy(DGDgIdUsage bp)
        {
            if (bp == null) return 0;
            DGDgIdUsage pp;
            DGDgIdUsage kLast = null;
            DGDgIdUsage pTop = this;
            int iFirst = 0;
            for (DGDgIdUsage pSrc = bp; pSrc != null; pSrc = pSrc.next)
            {
                if (iFirst != 0)
                {
                    pp = new DGDgIdUsage();
                    // Links are set only as new nodes are made, so nodes this chain already had
                    // beyond the first are detached once a second source node arrives.
                    kLast.next = pp;
                }
                else
                {
                    pp = pTop;
                }
                iFirst += 1;

                pp.XSource_IDX = pSrc.XSource_IDX;
                pp.XParent_IDX = pSrc.XParent_IDX;
                pp.XParent_TBL = pSrc.XParent_TBL;
                pp.XParent_OBJ = pSrc.XParent_OBJ;
                pp.XCreateTime = pSrc.XCreateTime;
                pp.XTime = pSrc.XTime;
                pp.XOwner = pSrc.XOwner;
                pp.XReadPrvg = pSrc.XReadPrvg;
                pp.XWritePrvg = pSrc.XWritePrvg;
                pp.XCurrent = pSrc.XCurrent;
                pp.XStatus = pSrc.XStatus;
                pp.DgIdUsage_From = pSrc.DgIdUsage_From;
                pp.DgIdUsage_Value = pSrc.DgIdUsage_Value;

                kLast = pp;

            }
            return 1;
        }

        /// <summary>
        /// Writes each node as "Name: value" lines ending in CRLF, indented by nind spaces, with
        /// the metadata lines only when iopt is above 0. A blank line goes between nodes. For
        /// example, nind 2 and IDX 5 start with "  *IDX: 5". A node with IDX 0 or less returns an
        /// empty string and ends the output there.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string strRet = "";
            if (IDX <= 0) return strRet;

            string strHome = "";
            for (int i = 0; i < nind; i++) strHome += " ";
            strRet = strRet + strHome + "*IDX: " + IDX.ToString() + "\r\n";

            if (iopt > 0)
            {
                {
                    strRet = strRet + strHome + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                    strRet = strRet + strHome + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                    strRet = strRet + strHome + "XParent_TBL: " + XParent_TBL + "\r\n";
                    strRet = strRet + strHome + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                    // Nullable timestamps and a null owner are skipped rather than printed empty.
                    if (XCreateTime != null)
                        strRet = strRet + strHome + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                    if (XTime != null)
                        strRet = strRet + strHome + "XTime: " + XTime.ToString() + "\r\n";
                    if (XOwner != null) strRet = strRet + strHome + "XOwner: " + XOwner + "\r\n";
                    strRet = strRet + strHome + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                    strRet = strRet + strHome + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                    strRet = strRet + strHome + "XCurrent: " + XCurrent.ToString() + "\r\n";
                    strRet = strRet + strHome + "XStatus: " + XStatus.ToString() + "\r\n";
                }
            }


            strRet = strRet + strHome + "DgIdUsage_From: " + DgIdUsage_From + "\r\n";

            strRet = strRet + strHome + "DgIdUsage_Value: " + DgIdUsage_Value + "\r\n";
             
            if (next != null) strRet = strRet + "\r\n" + next.ToString(nind, iopt);
            return strRet;
        }

        /// <summary>
        /// Emits paragraphs with the MsoNormal class, indented by nind non-breaking spaces, and
        /// makes the key a link whose href is "DGDgIdUsage:" followed by the key. Both data fields
        /// are HTML-encoded. As in ToString, a node without a positive key ends the chain's output.
        /// </summary>
        public string ToHTML(int nind)
        {
            string strRet = "";

            if (IDX <= 0) return strRet;

            string strHome = "";
            for (int i = 0; i < nind; i++) strHome += "&nbsp;";
            strRet += "<P class=\"MsoNormal\"><span>" + strHome + "<b>*DgIdUsage: </b></span>";
            strRet += "<a href=\"DGDgIdUsage:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";

            strRet = strRet + "<P class=\"MsoNormal\"><span>" + strHome + "&nbsp;&nbsp;<b>DgIdUsage_From: </b>" + System.Net.WebUtility.HtmlEncode(DgIdUsage_From) + "</span></P>";

            strRet = strRet + "<P class=\"MsoNormal\"><span>" + strHome + "&nbsp;&nbsp;<b>DgIdUsage_Value: </b>" + System.Net.WebUtility.HtmlEncode(DgIdUsage_Value) + "</span></P>";
             
            if (next != null) strRet += next.ToHTML(nind);
            return strRet;
        }

        /// <summary>
        /// Writes a header line carrying a tag marker and then the two data fields indented by two
        /// further spaces. For example, IDX 9 gives "*DgIdUsage:&lt;&lt;9@DGDgIdUsage:9&gt;&gt;".
        /// The data fields are written without escaping, and a node with no positive key ends the
        /// output.
        /// </summary>
        public string ToTagString(int nind)
        {
            string strRet = "";

            if (IDX <= 0) return strRet;

            string strHome = "";
            for (int i = 0; i < nind; i++) strHome += " ";

            strRet = strRet + strHome + "*DgIdUsage:<<" + IDX.ToString() + "@DGDgIdUsage:" + IDX.ToString() + ">>\r\n";

            strRet = strRet + strHome + "  DgIdUsage_From: " + DgIdUsage_From + "\r\n";

            strRet = strRet + strHome + "  DgIdUsage_Value: " + DgIdUsage_Value + "\r\n";

            if (next != null) strRet += next.ToTagString(nind);
            return strRet;
        } 


    }  //public class DGDgIdUsage

} //namespace Com.Torvilio.Drug
