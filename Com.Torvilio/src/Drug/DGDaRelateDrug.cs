/*
 * Maps rows of the DaRelateDrug table onto objects and chains several rows through the next field
 * into a singly linked list, with the instance a method is called on acting as the head. The
 * reader methods run a query, fill the head from the first row and append a new node for each
 * later row. The writer methods walk the chain, call one stored procedure per node on its own
 * connection, and write each returned key back into that node's IDX. The save methods first copy
 * the head's XParent_IDX onto every node, so the whole chain is stored under one parent. The text,
 * HTML and tag formatters recurse along next, and ToXML does so only when iOne is 0, so output can
 * cover the node and all nodes after it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;

using Com.Torvilio.XHelper;

namespace Com.Torvilio.Drug
{

    /// <summary>
    /// Serializable, and the next and aParent references are fields, so serializing a head carries
    /// the rest of its chain and any loaded parent with it.
    /// </summary>
    [Serializable]
    public class DGDaRelateDrug
    {
        /// <summary>
        /// Visits this node and every node after it, passing DaRelateDrug_Value by reference first
        /// to Helper.RemoveLink and then to Helper.SetLink with aList, so either helper can replace
        /// the stored string; the remove-then-set order holds per node.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGDaRelateDrug sp = this; sp != null; sp = sp.next)
            {
                Com.Torvilio.XHelper.Helper.RemoveLink(ref sp.DaRelateDrug_Value);
                Com.Torvilio.XHelper.Helper.SetLink(ref sp.DaRelateDrug_Value, aList);
            }
        }

        /// <summary>
        /// Database key of the row. A value of 0 or less means the node has no stored row: AddDB
        /// and EditDB fill it from the procedure's return value, DeleteDB stops at such a node, and
        /// the ToString, ToHTML and ToTagString formatters print nothing from it onward.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the parent row. GetParentData and GetParentStr do nothing when it is 0 or less,
        /// and AddDB and EditDB overwrite it on every node with the head's value before saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// At save time an empty value here is replaced by "DrugAssDrug", and an empty XParent_OBJ
        /// by "DGDrugAssDrug", and the replacement stays on the object.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so that a missing time is sent as DBNull and left out of the XML; the reader
        /// methods fill it only when the column is not NULL.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Every query here that filters on currency uses XCurrent = 1; GetDB, GetDBx and GetDBHead
        /// load a key whatever this value is.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// The header-only readers add MDGlobal.RecordStatusEnum.HeaderOnly to the stored value, so
        /// a node loaded that way carries a larger status than the row holds.
        /// </summary>
        public int XStatus;
        public string DaRelateDrug_From;
        public string DaRelateDrug_Value;
        /// <summary>
        /// Link to the following node; null ends the chain. The readers and XCopy build it, and the
        /// save, delete and formatting methods walk it.
        /// </summary>
        public DGDaRelateDrug next;
        /// <summary>
        /// Filled only by GetParentData, which replaces any earlier parent object with a fresh one.
        /// </summary>
        public DGDrugAssDrug aParent = null;

        /// <summary>
        /// Stamps both times with the local clock and takes the owner, the privileges and the
        /// currency flag from MDGlobal.MDGVar, with status Actived, so a new node is ready to
        /// insert without further setup.
        /// </summary>
        public DGDaRelateDrug()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Applies the same stamping as the constructor to an existing object. IDX, the parent
        /// fields, From, Value and next keep whatever they held.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Loads the parent row into a new DGDrugAssDrug held in aParent, passing the level
        /// arguments on; with no parent key aParent keeps its earlier value.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX <= 0) return;

            aParent = new DGDrugAssDrug();
            aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
        }

        /// <summary>
        /// Returns the parent's display string without storing the parent object, or "" when there
        /// is no parent key; each call builds a throwaway DGDrugAssDrug.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";

            DGDrugAssDrug aPar = new DGDrugAssDrug();
            return aPar.GetDisplayStr(connStr, XParent_IDX);
        }

        /// <summary>
        /// Builds an XML fragment as a string. A non-empty sTag wraps the output once, iHead &gt; 0
        /// adds the header attributes, and From and Value are escaped with SecurityElement.Escape.
        /// For example IDX 5, iHead 0, From "A&amp;B", Value null, no next and no tag gives
        /// "&lt;DGDaRelateDrug&gt; &lt;DGDaRelateDrugtop IDX='5' DaRelateDrug_From='A&amp;amp;B'
        /// /&gt;&lt;/DGDaRelateDrug&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sXML = "";

            if (sTag != "" && sTag != null)
            {
                sXML += "<" + sTag + "> ";
            }

            sXML += "<DGDaRelateDrug> ";
            sXML += "<DGDaRelateDrugtop ";
            sXML += "IDX='" + IDX.ToString() + "' ";

            if (iHead > 0)
            {

                sXML += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sXML += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                sXML += "XParent_TBL='" + XParent_TBL + "' ";
                sXML += "XParent_OBJ='" + XParent_OBJ + "' ";
                // The nullable time's ToString uses the current culture's date format, so the
                // attribute text depends on the machine's settings.
                if (XCreateTime.HasValue) sXML += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime.HasValue) sXML += "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) sXML += "XOwner='" + XOwner + "' ";
                sXML += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sXML += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sXML += "XCurrent='" + XCurrent.ToString() + "' ";
                sXML += "XStatus='" + XStatus.ToString() + "' ";
            }
            if (DaRelateDrug_From != null) sXML += "DaRelateDrug_From='" + System.Security.SecurityElement.Escape(DaRelateDrug_From) + "' ";
            if (DaRelateDrug_Value != null) sXML += "DaRelateDrug_Value='" + System.Security.SecurityElement.Escape(DaRelateDrug_Value) + "' ";

            sXML += "/>";
            sXML += "</DGDaRelateDrug> ";

            // With iOne 0 the rest of the chain is appended, and an empty tag is passed on so the
            // outer sTag wraps the whole chain once and not each node.
            if (iOne == 0 && next != null) sXML += " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            {
                sXML += "</" + sTag + "> ";
            }

            return sXML;
        }

        /// <summary>
        /// Inserts every node through DaRelateDrugAdd, whatever its current IDX, and returns the
        /// first positive key the procedure returns. For example, returns of 0, 17 and 18 give 17.
        /// The fCheckName argument is not read here.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iRet = 0;
            int iRetX = 0;

            DGDaRelateDrug si = this;
            // Captured before the loop because the first pass rewrites the head's own value, and
            // every node must get the head's original parent key.
            int iXParent_IDX = XParent_IDX;
            for (; si != null; si = si.next)
            {
                si.XParent_IDX = iXParent_IDX;
                // Each node gets its own connection and command, so every insert stands alone; if
                // a later node throws, the earlier rows are already stored and their IDX values
                // are set.
                SqlConnection aConn = new SqlConnection(connStr);
                SqlCommand aCmd = new SqlCommand("DaRelateDrugAdd", aConn);
                aCmd.CommandType = CommandType.StoredProcedure;

                SqlParameter aPar99 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                aPar99.Direction = ParameterDirection.ReturnValue;
                aCmd.Parameters.Add(aPar99);

                // Defaults are written back into the node, so the caller sees them after the call
                // as well.
                if (string.IsNullOrEmpty(si.XParent_TBL)) si.XParent_TBL = "DrugAssDrug";
                if (string.IsNullOrEmpty(si.XParent_OBJ)) si.XParent_OBJ = "DGDrugAssDrug";

                SqlParameter aPar1 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                aPar1.Value = si.XSource_IDX;
                aCmd.Parameters.Add(aPar1);

                SqlParameter aPar2 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                aPar2.Value = si.XParent_IDX;
                aCmd.Parameters.Add(aPar2);

                SqlParameter aPar3 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (si.XParent_TBL == null)
                    aPar3.Value = System.DBNull.Value;
                else
                    aPar3.Value = si.XParent_TBL;
                aCmd.Parameters.Add(aPar3);

                SqlParameter aPar4 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (si.XParent_OBJ == null)
                    aPar4.Value = System.DBNull.Value;
                else
                    aPar4.Value = si.XParent_OBJ;
                aCmd.Parameters.Add(aPar4);

                SqlParameter aPar5 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (!si.XCreateTime.HasValue)
                    aPar5.Value = System.DBNull.Value;
                else
                    aPar5.Value = si.XCreateTime;
                aCmd.Parameters.Add(aPar5);

                SqlParameter aPar6 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (!si.XTime.HasValue)
                    aPar6.Value = System.DBNull.Value;
                else
                    aPar6.Value = si.XTime;
                aCmd.Parameters.Add(aPar6);

                SqlParameter aPar7 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (si.XOwner == null)
                    aPar7.Value = System.DBNull.Value;
                else
                    aPar7.Value = si.XOwner;
                aCmd.Parameters.Add(aPar7);

                SqlParameter aPar8 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                aPar8.Value = si.XReadPrvg;
                aCmd.Parameters.Add(aPar8);

                SqlParameter aPar9 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                aPar9.Value = si.XWritePrvg;
                aCmd.Parameters.Add(aPar9);

                SqlParameter aPar10 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                aPar10.Value = si.XCurrent;
                aCmd.Parameters.Add(aPar10);

                SqlParameter aPar11 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                aPar11.Value = si.XStatus;
                aCmd.Parameters.Add(aPar11);

                SqlParameter aPar12 = new SqlParameter("@DaRelateDrug_From", SqlDbType.NVarChar, 256);
                if (si.DaRelateDrug_From == null)
                    aPar12.Value = System.DBNull.Value;
                else
                    aPar12.Value = si.DaRelateDrug_From;
                aCmd.Parameters.Add(aPar12);

                SqlParameter aPar13 = new SqlParameter("@DaRelateDrug_Value", SqlDbType.NVarChar, 512);
                if (si.DaRelateDrug_Value == null)
                    aPar13.Value = System.DBNull.Value;
                else
                    aPar13.Value = si.DaRelateDrug_Value;
                aCmd.Parameters.Add(aPar13);

                aConn.Open();
                aCmd.ExecuteNonQuery();
                aConn.Close();
                // The return-value parameter is filled once ExecuteNonQuery finishes, so reading
                // it after Close still gives the procedure's result.
                iRetX = (int)aPar99.Value;
                // Storing the new key lets a later EditDB take the edit path and lets DeleteDB
                // address the row.
                si.IDX = iRetX;

                if (fChild)
                {
                }

                // Keeps the first positive key. A node whose insert returns 0 does not block a
                // later positive result from becoming the return value.
                if (iRet <= 0) iRet = iRetX;
            }

            return iRet;
        }

        /// <summary>
        /// Has DaRelateDrugCopy copy the stored row iIDX with the given currency and status, and
        /// returns the procedure's return value. When iIDX is 0 or less it returns 0 without
        /// touching the database. This object's fields are neither read nor changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, 	// Source IDX
                int iCurrent,
                int iStatus
                )
        {
            if (iIDX <= 0) return 0;

            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand("DaRelateDrugCopy", aConn);
            aCmd.CommandType = CommandType.StoredProcedure;

            SqlParameter aPar99 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            aPar99.Direction = ParameterDirection.ReturnValue;
            aCmd.Parameters.Add(aPar99);

            SqlParameter aPar1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
            aPar1.Value = iIDX;
            aCmd.Parameters.Add(aPar1);

            SqlParameter aPar7 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            aPar7.Value = iCurrent;
            aCmd.Parameters.Add(aPar7);

            SqlParameter aPar8 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            aPar8.Value = iStatus;
            aCmd.Parameters.Add(aPar8);

            aConn.Open();
            aCmd.ExecuteNonQuery();
            int iRet = (int)aPar99.Value;
            aConn.Close();

            return iRet;
        }

        /// <summary>
        /// Returns the key of the first current row under iParent whose From and Value match, or 0
        /// when none matches. A fresh object runs the query so this node is not overwritten, and
        /// its IDX stays 0 when no row is read. A null sName is treated as "", and its quotes are
        /// doubled, so "O'Neil" becomes N'O''Neil'.
        /// </summary>
        public int FindByName(string connStr, string sName,
            string sContent,
            int iParent)
        {
            string myQuery = "SELECT * from [DaRelateDrug] where XCurrent = 1 AND "
                + "XParent_IDX=" + iParent.ToString() + " AND "
                + "[DaRelateDrug_From] = N'" + (sName ?? "").Replace("'", "''") + "' AND "
                + "[DaRelateDrug_Value] = N'" + Com.Torvilio.XHelper.Helper.MakeGoodSqlValue(sContent) + "'";

            DGDaRelateDrug aXX = new DGDaRelateDrug();
            aXX.GetDBbySql(connStr, myQuery, 0, -1);

            return aXX.IDX;
        }

        /// <summary>
        /// Saves each node by update or insert and returns the first positive key returned, the
        /// same way AddDB does. For example, with a head at IDX 12 and a second node at IDX 0, if
        /// the edit returns 12 and the add returns 40, the nodes end with 12 and 40 and the call
        /// returns 12.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {

            DGDaRelateDrug si = this;

            int iRetX = 0;
            int iRet = 0;
            string sProcname = "";

            int iXParent_IDX = XParent_IDX;
            for (; si != null; si = si.next)
            {
                si.XParent_IDX = iXParent_IDX;
                // With fCheckName the existing IDX is replaced by the lookup result, so a node
                // with no matching From and Value gets 0 and is inserted, even if it held a key
                // before.
                if (fCheckName) si.IDX = FindByName(connStr, si.DaRelateDrug_From, si.DaRelateDrug_Value, si.XParent_IDX);

                SqlConnection aConn99 = new SqlConnection(connStr);

                sProcname = "DaRelateDrugAdd";
                // The procedure is chosen per node: Edit for a positive key, Add otherwise.
                if (si.IDX > 0) sProcname = "DaRelateDrugEdit";
                SqlCommand aCmd = new SqlCommand(sProcname, aConn99);
                aCmd.CommandType = CommandType.StoredProcedure;

                {
                    SqlParameter aPar99 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                    aPar99.Direction = ParameterDirection.ReturnValue;
                    aCmd.Parameters.Add(aPar99);

                    if (string.IsNullOrEmpty(si.XParent_TBL)) si.XParent_TBL = "DrugAssDrug";
                    if (string.IsNullOrEmpty(si.XParent_OBJ)) si.XParent_OBJ = "DGDrugAssDrug";

                    SqlParameter aPar1 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                    aPar1.Value = si.XSource_IDX;
                    aCmd.Parameters.Add(aPar1);

                    SqlParameter aPar2 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                    aPar2.Value = si.XParent_IDX;
                    aCmd.Parameters.Add(aPar2);

                    SqlParameter aPar3 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                    if (si.XParent_TBL == null)
                        aPar3.Value = System.DBNull.Value;
                    else
                        aPar3.Value = si.XParent_TBL;
                    aCmd.Parameters.Add(aPar3);

                    SqlParameter aPar4 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                    if (si.XParent_OBJ == null)
                        aPar4.Value = System.DBNull.Value;
                    else
                        aPar4.Value = si.XParent_OBJ;
                    aCmd.Parameters.Add(aPar4);

                    SqlParameter aPar5 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                    if (!si.XCreateTime.HasValue)
                        aPar5.Value = System.DBNull.Value;
                    else
                        aPar5.Value = si.XCreateTime;
                    aCmd.Parameters.Add(aPar5);

                    SqlParameter aPar6 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                    if (!si.XTime.HasValue)
                        aPar6.Value = System.DBNull.Value;
                    else
                        aPar6.Value = si.XTime;
                    aCmd.Parameters.Add(aPar6);

                    SqlParameter aPar7 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                    if (si.XOwner == null)
                        aPar7.Value = System.DBNull.Value;
                    else
                        aPar7.Value = si.XOwner;
                    aCmd.Parameters.Add(aPar7);

                    SqlParameter aPar8 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                    aPar8.Value = si.XReadPrvg;
                    aCmd.Parameters.Add(aPar8);

                    SqlParameter aPar9 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                    aPar9.Value = si.XWritePrvg;
                    aCmd.Parameters.Add(aPar9);

                    SqlParameter aPar10 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                    aPar10.Value = si.XCurrent;
                    aCmd.Parameters.Add(aPar10);

                    SqlParameter aPar11 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                    aPar11.Value = si.XStatus;
                    aCmd.Parameters.Add(aPar11);

                    SqlParameter aPar12 = new SqlParameter("@DaRelateDrug_From", SqlDbType.NVarChar, 256);
                    if (si.DaRelateDrug_From == null)
                        aPar12.Value = System.DBNull.Value;
                    else
                        aPar12.Value = si.DaRelateDrug_From;
                    aCmd.Parameters.Add(aPar12);

                    SqlParameter aPar13 = new SqlParameter("@DaRelateDrug_Value", SqlDbType.NVarChar, 512);
                    if (si.DaRelateDrug_Value == null)
                        aPar13.Value = System.DBNull.Value;
                    else
                        aPar13.Value = si.DaRelateDrug_Value;
                    aCmd.Parameters.Add(aPar13);

                    // Only the edit procedure is given @IDX; the add call has the same parameter
                    // list as AddDB.
                    if (si.IDX > 0)
                    {
                        SqlParameter aPar20 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                        aPar20.Value = si.IDX;
                        aCmd.Parameters.Add(aPar20);
                    }

                    aConn99.Open();
                    aCmd.ExecuteNonQuery();
                    aConn99.Close();
                    iRetX = (int)aPar99.Value;
                }

                if (fChild)
                {
                }

                if (iRet <= 0) iRet = iRetX;
                // Every node takes the procedure's return value as its key, so a return of 0
                // leaves that node looking unsaved.
                si.IDX = iRetX;
            }

            // Logs the last procedure name used, the head's From value and the result to the
            // console.
            Console.WriteLine("DGDaRelateDrug {0} {1}  => {2}", sProcname, DaRelateDrug_From, iRet);

            return iRet;
        }

        /// <summary>
        /// Calls DaRelateDrugDelete for each node in turn and returns 1. At the first node whose
        /// IDX is 0 or less it returns 0 at once, and the nodes before it have already been
        /// deleted. IDX values and links on the objects are left as they were.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (DGDaRelateDrug si = this; si != null; si = si.next)
            {
                if (fChild)
                {
                }

                if (si.IDX <= 0) return 0;

                SqlConnection aConn = new SqlConnection(connStr);
                SqlCommand aCmd = new SqlCommand("DaRelateDrugDelete", aConn);
                aCmd.CommandType = CommandType.StoredProcedure;

                SqlParameter aPar99 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                aPar99.Direction = ParameterDirection.ReturnValue;
                aCmd.Parameters.Add(aPar99);

                SqlParameter aPar1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                aPar1.Value = si.IDX;
                aCmd.Parameters.Add(aPar1);

                aConn.Open();
                aCmd.ExecuteNonQuery();
                aConn.Close();
            }

            return 1;
        }

        /// <summary>
        /// Returns the key text followed by " : From" and " : Value" for each current row with that
        /// key, skipping NULL columns. For example key 12 with From "X" and Value NULL gives "12 :
        /// X", and with no current row just "12".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sRet = iID.ToString() ?? "";

            string myQuery = "SELECT DaRelateDrug_From,DaRelateDrug_Value FROM DaRelateDrug "
                + "WHERE XCurrent=1 AND IDX=" + iID.ToString();

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) sRet += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) sRet += " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConnection.Close();

            return sRet;
        }

        /// <summary>
        /// Loads the row with key iID into this node, whether or not it is current; with no such
        /// row the object keeps its earlier values. It always returns 1.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DaRelateDrug WHERE IDX=" + iID.ToString();

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Queries the row iID and then the other rows sharing its XParent_IDX, with no currency
        /// filter, into this chain.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DaRelateDrug WHERE IDX=" + iID.ToString()
                + " UNION ALL SELECT * FROM DaRelateDrug WHERE XPARENT_IDX IN "
                + " (SELECT XPARENT_IDX FROM DaRelateDrug WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Loads the current rows whose parent key is iPar, and returns 1 even when no row matches.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from DaRelateDrug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }


        /// <summary>
        /// Reads columns by position 0 to 13, so the query must return the full table's columns in
        /// table order, as SELECT * does. The first row fills this object and each further row is a
        /// new node linked after the previous one. A NULL column leaves that field as it was, and
        /// no rows leave the object unchanged.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDaRelateDrug aNew;
            DGDaRelateDrug prev = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int ni = 0;
            while (myReader.Read())
            {
                // Reusing this for the first row means the caller's reference becomes the head of
                // the loaded chain.
                if (ni == 0)
                    aNew = this;
                else
                    aNew = new DGDaRelateDrug();
                ni++;

                if (prev != null) prev.next = aNew;

                if (!myReader.IsDBNull(0)) aNew.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aNew.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aNew.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aNew.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aNew.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) aNew.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aNew.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aNew.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aNew.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aNew.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aNew.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) aNew.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) aNew.DaRelateDrug_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) aNew.DaRelateDrug_Value = myReader.GetString(13);

                prev = aNew;
            }

            myReader.Close();
            myConnection.Close();

            return 1;
        }


        /// <summary>
        /// Returns the twelve header columns, qualified by table, in the same order GetDBHeadbySql
        /// reads them.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "DaRelateDrug.IDX,DaRelateDrug.XSource_IDX,DaRelateDrug.XParent_IDX,DaRelateDrug.XParent_TBL,DaRelateDrug.XParent_OBJ,DaRelateDrug.XCreateTime,DaRelateDrug.XTime,DaRelateDrug.XOwner,DaRelateDrug.XReadPrvg,DaRelateDrug.XWritePrvg,DaRelateDrug.XCurrent,DaRelateDrug.XStatus";

        }
        /// <summary>
        /// Loads only the header columns of row iID, through the header reader.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DaRelateDrug.IDX,DaRelateDrug.XSource_IDX,DaRelateDrug.XParent_IDX,DaRelateDrug.XParent_TBL,DaRelateDrug.XParent_OBJ,DaRelateDrug.XCreateTime,DaRelateDrug.XTime,DaRelateDrug.XOwner,DaRelateDrug.XReadPrvg,DaRelateDrug.XWritePrvg,DaRelateDrug.XCurrent,DaRelateDrug.XStatus FROM DaRelateDrug WHERE IDX=" + iID.ToString();

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DaRelateDrug.IDX,DaRelateDrug.XSource_IDX,DaRelateDrug.XParent_IDX,DaRelateDrug.XParent_TBL,DaRelateDrug.XParent_OBJ,DaRelateDrug.XCreateTime,DaRelateDrug.XTime,DaRelateDrug.XOwner,DaRelateDrug.XReadPrvg,DaRelateDrug.XWritePrvg,DaRelateDrug.XCurrent,DaRelateDrug.XStatus from DaRelateDrug where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// sFilter goes straight after the table name, so it must carry its own WHERE. For example
        /// "WHERE XParent_IDX = 7" gives "... from DaRelateDrug WHERE XParent_IDX = 7 AND
        /// DaRelateDrug.XCurrent = 1", and an empty filter gives just the currency condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DaRelateDrug.IDX,DaRelateDrug.XSource_IDX,DaRelateDrug.XParent_IDX,DaRelateDrug.XParent_TBL,DaRelateDrug.XParent_OBJ,DaRelateDrug.XCreateTime,DaRelateDrug.XTime,DaRelateDrug.XOwner,DaRelateDrug.XReadPrvg,DaRelateDrug.XWritePrvg,DaRelateDrug.XCurrent,DaRelateDrug.XStatus from DaRelateDrug ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND DaRelateDrug.XCurrent = 1";
            else
                myQuery += " WHERE DaRelateDrug.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Builds SELECT with optional DISTINCT and TOP, where an nMax of 0 or less means no limit,
        /// and a fixed WHERE XCurrent = 1. sFilter is appended after that WHERE, so it has to start
        /// with a connective. For example "AND XParent_IDX = 7" with nMax 10 gives "SELECT TOP 10
        /// ... WHERE XCurrent = 1 AND XParent_IDX = 7 AND DaRelateDrug.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter,
            	bool IsDistinct, int nMax,
            	int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";

            if (nMax > 0) myQuery += " TOP " + nMax.ToString();

            myQuery += " DaRelateDrug.IDX,DaRelateDrug.XSource_IDX,DaRelateDrug.XParent_IDX,DaRelateDrug.XParent_TBL,DaRelateDrug.XParent_OBJ,DaRelateDrug.XCreateTime,DaRelateDrug.XTime,DaRelateDrug.XOwner,DaRelateDrug.XReadPrvg,DaRelateDrug.XWritePrvg,DaRelateDrug.XCurrent,DaRelateDrug.XStatus from DaRelateDrug WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND DaRelateDrug.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Replaces the $HEADFIELDS token in the caller's SQL with the header column list. For
        /// example "SELECT $HEADFIELDS FROM DaRelateDrug WHERE XParent_IDX = 7" becomes a query the
        /// header reader can consume.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "DaRelateDrug.IDX,DaRelateDrug.XSource_IDX,DaRelateDrug.XParent_IDX,DaRelateDrug.XParent_TBL,DaRelateDrug.XParent_OBJ,DaRelateDrug.XCreateTime,DaRelateDrug.XTime,DaRelateDrug.XOwner,DaRelateDrug.XReadPrvg,DaRelateDrug.XWritePrvg,DaRelateDrug.XCurrent,DaRelateDrug.XStatus");

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }


        /// <summary>
        /// Like GetDBbySql but reads only columns 0 to 11, so From and Value keep whatever the node
        /// held before the call, which is null on new nodes.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {

            DGDaRelateDrug aNew;
            DGDaRelateDrug prev = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int ni = 0;
            while (myReader.Read())
            {
                if (ni == 0)
                    aNew = this;
                else
                    aNew = new DGDaRelateDrug();
                ni++;

                if (prev != null) prev.next = aNew;

                if (!myReader.IsDBNull(0)) aNew.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aNew.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aNew.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aNew.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aNew.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) aNew.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aNew.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aNew.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aNew.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aNew.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aNew.XCurrent = myReader.GetInt32(10);
                // The HeaderOnly value added here stays in XStatus, so writing such a node back
                // through AddDB or EditDB stores the summed status.
                if (!myReader.IsDBNull(11)) aNew.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                prev = aNew;
            }

            myReader.Close();
            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Same header load, but each node is also added to aList in read order. The list must be
        /// non-null once a row is read, and it receives this object as its first entry.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {

            DGDaRelateDrug aNew;
            DGDaRelateDrug prev = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int ni = 0;
            while (myReader.Read())
            {
                if (ni == 0)
                    aNew = this;
                else
                    aNew = new DGDaRelateDrug();
                ni++;

                if (prev != null) prev.next = aNew;

                if (!myReader.IsDBNull(0)) aNew.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aNew.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aNew.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aNew.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aNew.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) aNew.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aNew.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aNew.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aNew.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aNew.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aNew.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) aNew.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                aList.Add(aNew);
                prev = aNew;
            }

            myReader.Close();
            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Full-row load that also collects each node into aList, so the caller gets both the
        /// linked chain and an indexable list of the same objects.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {

            DGDaRelateDrug aNew;
            DGDaRelateDrug prev = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int ni = 0;
            while (myReader.Read())
            {
                if (ni == 0)
                    aNew = this;
                else
                    aNew = new DGDaRelateDrug();
                ni++;

                if (prev != null) prev.next = aNew;

                if (!myReader.IsDBNull(0)) aNew.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) aNew.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) aNew.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) aNew.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) aNew.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) aNew.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) aNew.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) aNew.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) aNew.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) aNew.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) aNew.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) aNew.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) aNew.DaRelateDrug_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) aNew.DaRelateDrug_Value = myReader.GetString(13);
                aList.Add(aNew);
                prev = aNew;
            }

            myReader.Close();
            myConnection.Close();

            return 1;
        }

        /// <summary>
        /// Returns the node whose next is null, which is this object itself for a chain of one.
        /// </summary>
        public DGDaRelateDrug GetLast()
        {
            for (DGDaRelateDrug aa = this; aa != null; aa = aa.next)
            {
                if (aa.next == null) return aa;
            }
            return null;
        }

        /// <summary>
        /// Makes this chain copy bp's chain, copying every field except IDX and aParent, so the
        /// copy can be inserted as new rows. This object takes bp's head values and a new node is
        /// created for each further source node. It returns 0 for a null bp and 1 otherwise,
        /// whatever the count.
        /// </summary>
        public int XCopy(DGDaRelateDrug bp)
        {
            if (bp == null) return 0;

            int iRet = 0;

            DGDaRelateDrug aNew = this;
            DGDaRelateDrug apTG = aNew;
            for (DGDaRelateDrug prev = bp; prev != null; prev = prev.next)
            {
                // The first pass writes into this object and later passes link a new node after
                // the last one filled. With a one-node source, this object's existing next is left
                // attached.
                if (iRet != 0)
                {
                    aNew = new DGDaRelateDrug();
                    apTG.next = aNew;
                }
                iRet++;

                aNew.XSource_IDX = prev.XSource_IDX;
                aNew.XParent_IDX = prev.XParent_IDX;
                aNew.XParent_TBL = prev.XParent_TBL;
                aNew.XParent_OBJ = prev.XParent_OBJ;
                aNew.XCreateTime = prev.XCreateTime;
                aNew.XTime = prev.XTime;
                aNew.XOwner = prev.XOwner;
                aNew.XReadPrvg = prev.XReadPrvg;
                aNew.XWritePrvg = prev.XWritePrvg;
                aNew.XCurrent = prev.XCurrent;
                aNew.XStatus = prev.XStatus;
                aNew.DaRelateDrug_From = prev.DaRelateDrug_From;
                aNew.DaRelateDrug_Value = prev.DaRelateDrug_Value;
                apTG = aNew;
            }

            return 1;
        }


        /// <summary>
        /// Indents each line by nind spaces and adds the header fields when iopt &gt; 0. For
        /// example IDX 3, From "A", Value "B", nind 2 and iopt 0 give "  *IDX: 3\r\n
        /// DaRelateDrug_From: A\r\n  DaRelateDrug_Value: B\r\n". A node with IDX 0 or less returns
        /// "" and ends the walk.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string sRet = "";
            if (IDX <= 0) return sRet;

            string sInd = "";
            for (int i = 0; i < nind; i++) sInd += " ";

            sRet += sInd + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                sRet += sInd + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                sRet += sInd + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                sRet += sInd + "XParent_TBL: " + XParent_TBL + "\r\n";
                sRet += sInd + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) sRet += sInd + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null) sRet += sInd + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) sRet += sInd + "XOwner: " + XOwner + "\r\n";
                sRet += sInd + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                sRet += sInd + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                sRet += sInd + "XCurrent: " + XCurrent.ToString() + "\r\n";
                sRet += sInd + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            sRet += sInd + "DaRelateDrug_From: " + DaRelateDrug_From + "\r\n";
            sRet += sInd + "DaRelateDrug_Value: " + DaRelateDrug_Value + "\r\n";

            // Separates consecutive nodes with a blank line.
            if (next != null) sRet += "\r\n" + next.ToString(nind, iopt);

            return sRet;
        }

        /// <summary>
        /// Emits paragraphs indented by nind non-breaking spaces, with From and Value HTML-encoded
        /// and a link whose href is "DGDaRelateDrug:" followed by IDX. It stops at the first node
        /// with IDX 0 or less.
        /// </summary>
        public string ToHTML(int nind)
        {
            string sRet = "";
            if (IDX <= 0) return sRet;

            string sInd = "";
            for (int i = 0; i < nind; i++) sInd += "&nbsp;";

            sRet += "<P class=\"MsoNormal\"><span>" + sInd + "<b>*DaRelateDrug: </b></span><a href=\"DGDaRelateDrug:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DaRelateDrug_From: </b>" + System.Net.WebUtility.HtmlEncode(DaRelateDrug_From) + "</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DaRelateDrug_Value: </b>" + System.Net.WebUtility.HtmlEncode(DaRelateDrug_Value) + "</span></P>";

            if (next != null) sRet += next.ToHTML(nind);

            return sRet;
        }

        /// <summary>
        /// Writes a marker such as "*DaRelateDrug:&lt;&lt;3@DGDaRelateDrug:3&gt;&gt;" followed by
        /// the two value lines. Unlike ToString, consecutive nodes follow with no blank line
        /// between them.
        /// </summary>
        public string ToTagString(int nind)
        {
            string sRet = "";
            if (IDX <= 0) return sRet;

            string sInd = "";
            for (int i = 0; i < nind; i++) sInd += " ";

            sRet += sInd + "*DaRelateDrug:<<" + IDX.ToString() + "@DGDaRelateDrug:" + IDX.ToString() + ">>\r\n";
            sRet += sInd + "  DaRelateDrug_From: " + DaRelateDrug_From + "\r\n";
            sRet += sInd + "  DaRelateDrug_Value: " + DaRelateDrug_Value + "\r\n";

            if (next != null) sRet += next.ToTagString(nind);

            return sRet;
        }
    }
}
