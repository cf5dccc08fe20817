/*
 * Maps rows of the PrescribeCureStudy table to objects and back. Each object is one row and also
 * the head of a singly linked chain through next. The save methods walk the chain from this node
 * and send each node to a stored procedure, one connection per node. The readers fill this node
 * from the first row and link new nodes for later rows; the header-only readers skip the two
 * content columns and mark XStatus with HeaderOnly. The renderers (XML, text, HTML, tag string)
 * recurse along next, so a caller should load or build the whole chain before rendering or saving
 * it.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Prescribe
{

    /// <summary>
    /// One row of PrescribeCureStudy. Because of next, an instance can stand for a whole list of
    /// rows under one parent, and most methods act on this node and every node after it.
    /// </summary>
    [Serializable()]
    public class PBPrescribeCureStudy
    {
        /// <summary>
        /// Database key. A value above zero marks a stored row: EditDB uses it to choose edit over
        /// add, and the renderers return an empty string when it is not above zero.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Columns 0 to 11, from IDX through XStatus, are the header fields that GetDBHeadFields
        /// lists, in the same order as the readers' column indexes.
        /// </summary>
        public int XSource_IDX;
        public int XParent_IDX;
        /// <summary>
        /// XParent_TBL and XParent_OBJ are filled with fixed defaults by AddDB and EditDB when they
        /// are null or empty at save time.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// The text queries in this class select only rows whose XCurrent column equals 1, except
        /// GetDB, GetDBx and the custom-SQL readers.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// The header-only readers store the database value plus RecordStatusEnum.HeaderOnly here,
        /// so a partly loaded node can be told apart from a fully loaded one.
        /// </summary>
        public int XStatus;        
        /// <summary>
        /// Sent as NVarChar(32) on save and compared against Tag in FindByName.
        /// </summary>
        public string CsTag;
        /// <summary>
        /// Sent as NText on save; FindByName compares it after a cast to NVARCHAR(MAX).
        /// </summary>
        public string CsCureStudy;
        /// <summary>
        /// For this node and every later node, calls Helper.RemoveLink and then Helper.SetLink with
        /// aList on CsCureStudy, rewriting the field in place through ref. The remove step runs
        /// before the set step on each node.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (PBPrescribeCureStudy cp = this; cp != null; cp = cp.next)
            {
                Helper.RemoveLink(ref cp.CsCureStudy);
                Helper.SetLink(ref cp.CsCureStudy, aList);
            }
        }
        /// <summary>
        /// Filled only by GetParentData, and stays null until then.
        /// </summary>
        public PBPrescribePrescrip aParent = null;
        /// <summary>
        /// Runs Init so that each new node, including the extra nodes the readers and XCopy create,
        /// starts with current stamps, owner and privileges before any columns are copied in.
        /// </summary>
        public PBPrescribeCureStudy()
        {
            Init();
        }
        /// <summary>
        /// Stamps both times with the local clock and takes owner, privileges and the current flag
        /// from MDGVar at the moment of the call. The readers overwrite these only for non-null
        /// columns, so a null column keeps the value set here.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Loads the parent row into a new aParent only when XParent_IDX is above zero, replacing
        /// any earlier aParent. The level arguments are passed on unchanged.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new PBPrescribePrescrip();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns an empty string when there is no parent. Otherwise it asks a fresh
        /// PBPrescribePrescrip for its display string, without storing that object in aParent.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (!(XParent_IDX > 0)) return ("");
            PBPrescribePrescrip tp = new PBPrescribePrescrip();
            return (tp.GetDisplayStr(connStr, XParent_IDX));
        }
        // next one
        public PBPrescribeCureStudy next;

        /// <summary>
        /// Builds an XML fragment for this node and, when iOne is 0, for every later node. The
        /// optional sTag wrapper is written once, because the recursive call passes an empty tag.
        /// iHead above zero adds the header attributes. For example, with sTag "L", iOne 0, iHead 0
        /// and two nodes with IDX 5 and 6, the output is "&lt;L&gt; &lt;PBPrescribeCureStudy&gt;
        /// &lt;PBPrescribeCureStudytop IDX='5' .../&gt;&lt;/PBPrescribeCureStudy&gt;
        /// &lt;PBPrescribeCureStudy&gt; ... IDX='6' ... &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sXml = "";
            if (sTag != "" && sTag != null)
            {
                sXml += "<" + sTag + "> ";
            }
            sXml += "<PBPrescribeCureStudy> ";
            sXml += "<PBPrescribeCureStudytop ";
            sXml += "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                sXml += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sXml += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                sXml += "XParent_TBL='" + XParent_TBL + "' ";
                sXml += "XParent_OBJ='" + XParent_OBJ + "' ";
                // A nullable DateTime prints through its value's ToString, which uses the current
                // culture's date format.
                if (XCreateTime != null) sXml += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null) sXml += "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) sXml += "XOwner='" + XOwner + "' ";
                sXml += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sXml += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sXml += "XCurrent='" + XCurrent.ToString() + "' ";
                sXml += "XStatus='" + XStatus.ToString() + "' ";
            }
            // Tag and CureStudy pass through SecurityElement.Escape, which turns characters such
            // as < and ' into entities so the value fits inside a quoted attribute.
            if (CsTag != null) sXml += "Tag='" + System.Security.SecurityElement.Escape(CsTag) + "' ";
            if (CsCureStudy != null) sXml += "CureStudy='" + System.Security.SecurityElement.Escape(CsCureStudy) + "' ";            
            sXml += "/>";
            sXml += "</PBPrescribeCureStudy> ";
            // Recursion here renders the rest of the chain. A non-zero iOne limits the output to
            // this node.
            if (iOne == 0 && next != null)
                sXml += " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                sXml += "</" + sTag + "> ";
            }
            return (sXml);
        }
        /// <summary>
        /// Inserts every node of the chain through the PrescribeCureStudyAdd procedure and writes
        /// each procedure return value back into that node's IDX. The method returns the first
        /// positive ID seen. For example, three nodes that get 11, 12 and 13 end with those IDX
        /// values, and the method returns 11.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int ID = 0;
            int iTail = 0;
            string sDbg = "";
            for (PBPrescribeCureStudy bp = this; bp != null; bp = bp.next)
            {
                // Each node takes the head's XParent_IDX, so the whole chain is saved under one
                // parent whatever the later nodes held.
                bp.XParent_IDX = XParent_IDX;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PrescribeCureStudyAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRV.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRV);
                // Empty or null parent table and object names get these defaults before the
                // parameters are built, and the default is also written back into the node.
                if (string.IsNullOrEmpty(bp.XParent_TBL)) bp.XParent_TBL = "PrescribePrescrip";
                if (string.IsNullOrEmpty(bp.XParent_OBJ)) bp.XParent_OBJ = "PBPrescribePrescrip";
                {
                    SqlParameter parameter = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                    parameter.Value = bp.XSource_IDX;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                    parameter.Value = bp.XParent_IDX;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                    if (bp.XParent_TBL == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.XParent_TBL;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                    if (bp.XParent_OBJ == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.XParent_OBJ;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    // The nullable time is boxed as is; a null value is sent as DBNull so that the
                    // column gets SQL NULL.
                    SqlParameter parameter = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                    if (bp.XCreateTime == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.XCreateTime;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                    if (bp.XTime == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.XTime;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                    if (bp.XOwner == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.XOwner;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                    parameter.Value = bp.XReadPrvg;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                    parameter.Value = bp.XWritePrvg;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                    parameter.Value = bp.XCurrent;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                    parameter.Value = bp.XStatus;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@Tag", SqlDbType.NVarChar, 32);
                    if (bp.CsTag == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.CsTag;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    // NText is given with no size, so the full string is passed.
                    SqlParameter parameter = new SqlParameter("@CureStudy", SqlDbType.NText);
                    if (bp.CsCureStudy == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.CsCureStudy;
                    myCommand.Parameters.Add(parameter);
                }
                // A new connection is opened and closed for each node, so the nodes are inserted
                // as separate calls rather than in one transaction.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // The ReturnValue parameter carries the integer that the procedure RETURNs, and
                // here that is taken as the new row's key.
                ID = (int)parameterRV.Value;
                bp.IDX = ID;
                if (fChild)
                {
                }
                // iTail is set only while it is not above zero, so it keeps the first positive ID,
                // and a zero or negative return from an earlier node lets a later one take its
                // place.
                if (iTail <= 0)
                    iTail = ID;
            }
            return (iTail);
        }
        //*****************************************************************
        // CopyDB 
        //*****************************************************************
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return (0);
            SqlConnection ConSend = new SqlConnection(connStr);
            SqlCommand CmdSend = new SqlCommand("PrescribeCureStudyCopy", ConSend);
            CmdSend.CommandType = CommandType.StoredProcedure;
            SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameter.Direction = ParameterDirection.ReturnValue;
            CmdSend.Parameters.Add(parameter);
            {
                SqlParameter paramX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                paramX.Value = iIDX;
                CmdSend.Parameters.Add(paramX);
            }
            {
                SqlParameter paramX = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paramX.Value = iCurrent;
                CmdSend.Parameters.Add(paramX);
            }
            {
                SqlParameter paramX = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paramX.Value = iStatus;
                CmdSend.Parameters.Add(paramX);
            }
            ConSend.Open();
            CmdSend.ExecuteNonQuery();
            int ID = (int)parameter.Value;

            ConSend.Close();
            return (ID);
        }
        //***************************************************
        // Find by Name - Tag & CureStudy
        //***************************************************
        public int FindByName(string connStr, string sTag, string sStudy, int iParent)
        {
            // CureStudy is cast to NVARCHAR(MAX) because SQL Server does not allow an ntext column
            // to be compared with =.
            string sq = "SELECT * from [PrescribeCureStudy] where XCurrent = 1 AND XParent_IDX = @XParent_IDX"
                + " AND Tag = @Tag AND CAST([CureStudy] AS NVARCHAR(MAX)) = @CureStudy";
            int iFound = 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sq, myConnection);
            {
                SqlParameter parameter = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameter.Value = iParent;
                myCommand.Parameters.Add(parameter);
            }
            {
                SqlParameter parameter = new SqlParameter("@Tag", SqlDbType.NVarChar, 32);
                parameter.Value = sTag ?? string.Empty;
                myCommand.Parameters.Add(parameter);
            }
            {
                // A size of -1 declares the parameter as NVARCHAR(MAX), to match the cast in the
                // query.
                SqlParameter parameter = new SqlParameter("@CureStudy", SqlDbType.NVarChar, -1);
                parameter.Value = sStudy ?? string.Empty;
                myCommand.Parameters.Add(parameter);
            }
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            if (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) { iFound = myReader.GetInt32(0); }
            }
            myReader.Close();
            myConnection.Close();
            return (iFound);
        }
        //*****************************
        // Update 
        //*****************************
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            PBPrescribeCureStudy bp = this;
            int ID = 0;
            int iTail = 0;
            string sDbg = "";
            for (; bp != null; bp = bp.next)
            {
                bp.XParent_IDX = XParent_IDX;
                // This lookup runs on its own connection before the save command is built, and it
                // overwrites IDX whether or not a match is found.
                if (fCheckName) bp.IDX = FindByName(connStr, bp.CsTag, bp.CsCureStudy, bp.XParent_IDX);
                SqlConnection myConnectionTmp = new SqlConnection(connStr);
                SqlConnection myConnection = new SqlConnection(connStr);
                // sDbg holds the procedure name for this node; after the loop it still holds the
                // name used for the last node, and the console line reports that name.
                sDbg = "PrescribeCureStudyAdd";
                if (bp.IDX > 0)
                    sDbg = "PrescribeCureStudyEdit";
                SqlCommand myCommand = new SqlCommand(sDbg, myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRV.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRV);
                if (string.IsNullOrEmpty(bp.XParent_TBL)) bp.XParent_TBL = "PrescribePrescrip";
                if (string.IsNullOrEmpty(bp.XParent_OBJ)) bp.XParent_OBJ = "PBPrescribePrescrip";
                {
                    SqlParameter parameter = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                    parameter.Value = bp.XSource_IDX;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                    parameter.Value = bp.XParent_IDX;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                    if (bp.XParent_TBL == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.XParent_TBL;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                    if (bp.XParent_OBJ == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.XParent_OBJ;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                    if (bp.XCreateTime == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.XCreateTime;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                    if (bp.XTime == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.XTime;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                    if (bp.XOwner == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.XOwner;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                    parameter.Value = bp.XReadPrvg;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                    parameter.Value = bp.XWritePrvg;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                    parameter.Value = bp.XCurrent;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                    parameter.Value = bp.XStatus;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@Tag", SqlDbType.NVarChar, 32);
                    if (bp.CsTag == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.CsTag;
                    myCommand.Parameters.Add(parameter);
                }
                {
                    SqlParameter parameter = new SqlParameter("@CureStudy", SqlDbType.NText);
                    if (bp.CsCureStudy == null)
                        parameter.Value = System.DBNull.Value;
                    else
                        parameter.Value = bp.CsCureStudy;
                    myCommand.Parameters.Add(parameter);
                }
                // Only the edit call gets @IDX. The add call leaves it out, and the new key comes
                // back through the return value.
                if (bp.IDX > 0)
                {
                    SqlParameter parameter = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    parameter.Value = bp.IDX;
                    myCommand.Parameters.Add(parameter);
                }
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                ID = (int)parameterRV.Value;
                if (fChild)
                {
                }
                if (iTail <= 0)
                    iTail = ID;

                // The returned value becomes the node's IDX in both cases, so after an add the
                // node points at its new row.
                bp.IDX = ID;
            }
            // Reports the last procedure name, the head node's CureStudy text and the returned ID.
            Console.WriteLine("PBPrescribeCureStudy {0} {1}  => {2}", sDbg, CsCureStudy, iTail);
            return (iTail);
        }
        //*****************************
        // Delete 
        //*****************************
        public int DeleteDB(string connStr, bool fChild)
        {
            for (PBPrescribeCureStudy bp = this; bp != null; bp = bp.next)
            {
                if (fChild)
                {
                }
                if (!(bp.IDX > 0))
                    return (0);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("PrescribeCureStudyDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRV.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRV);
                {
                    SqlParameter parameter = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    parameter.Value = bp.IDX;
                    myCommand.Parameters.Add(parameter);
                }

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            return (1);
        }

        /// <summary>
        /// Builds a label that starts with the ID and appends " : Tag" and " : CureStudy" for the
        /// current row, skipping null columns. For example, ID 7 with Tag "A" and CureStudy "B"
        /// gives "7 : A : B", and a missing or non-current row gives just "7". This object is not
        /// changed.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sStr = iID.ToString();
            string sq = "SELECT Tag,CureStudy FROM PrescribeCureStudy WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand =
                new SqlCommand(sq, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) { sStr += " : " + myReader.GetString(0); }
                if (!myReader.IsDBNull(1)) { sStr += " : " + myReader.GetString(1); }
            }
            myReader.Close();
            myConnection.Close();
            return (sStr);
        }

        /// <summary>
        /// Loads the row with key iID into this node with no XCurrent filter. It returns 1 even
        /// when no row exists, and then this node keeps its earlier values.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sq = "SELECT * FROM PrescribeCureStudy WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, sq, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Loads row iID followed by the other rows that share its parent, leaving out iID itself,
        /// so the chain from this node holds that row and its siblings.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sq = "SELECT * FROM PrescribeCureStudy WHERE IDX=" + iID.ToString() + " UNION ALL "
                + "SELECT * FROM PrescribeCureStudy WHERE XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM PrescribeCureStudy WHERE IDX=" + iID.ToString() + ") " +
                 "AND IDX != " + iID.ToString();
            GetDBbySql(connStr, sq, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Loads every current row of parent iPar into this node and its chain.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sq = "SELECT * from PrescribeCureStudy where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, sq, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Fills this node from the first result row and appends a new node for each later row,
        /// linking each one through the previous node's next. Columns are read by position 0 to 13,
        /// so the query must return the full table columns in table order with matching types. With
        /// zero rows, this node is left unchanged.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeCureStudy bp;
            PBPrescribeCureStudy at = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand =
                new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int iFirst = 0;
            while (myReader.Read())
            {
                // The first row reuses this, so the caller's object becomes the chain head without
                // any need to reassign it.
                if (iFirst == 0) bp = this;
                else bp = new PBPrescribeCureStudy();
                iFirst++;
                // at is the previous node; linking it here builds the chain in the order the
                // reader returns the rows.
                if (at != null) at.next = bp;

                if (!myReader.IsDBNull(0)) { bp.IDX = myReader.GetInt32(0); }
                if (!myReader.IsDBNull(1)) { bp.XSource_IDX = myReader.GetInt32(1); }
                if (!myReader.IsDBNull(2)) { bp.XParent_IDX = myReader.GetInt32(2); }
                if (!myReader.IsDBNull(3)) { bp.XParent_TBL = myReader.GetString(3); }
                if (!myReader.IsDBNull(4)) { bp.XParent_OBJ = myReader.GetString(4); }
                if (!myReader.IsDBNull(5)) { bp.XCreateTime = myReader.GetDateTime(5); }
                if (!myReader.IsDBNull(6)) { bp.XTime = myReader.GetDateTime(6); }
                if (!myReader.IsDBNull(7)) { bp.XOwner = myReader.GetString(7); }
                if (!myReader.IsDBNull(8)) { bp.XReadPrvg = myReader.GetInt32(8); }
                if (!myReader.IsDBNull(9)) { bp.XWritePrvg = myReader.GetInt32(9); }
                if (!myReader.IsDBNull(10)) { bp.XCurrent = myReader.GetInt32(10); }
                if (!myReader.IsDBNull(11)) { bp.XStatus = myReader.GetInt32(11); }
                if (!myReader.IsDBNull(12)) { bp.CsTag = myReader.GetString(12); }
                if (!myReader.IsDBNull(13)) { bp.CsCureStudy = myReader.GetString(13); }
                at = bp;
            }
            myReader.Close();
            myConnection.Close();
            return (1);
        }

        //**************************************
        // Head Get
        //**************************************

        public string GetDBHeadFields()
        {
            return "PrescribeCureStudy.IDX,PrescribeCureStudy.XSource_IDX,PrescribeCureStudy.XParent_IDX,PrescribeCureStudy.XParent_TBL,PrescribeCureStudy.XParent_OBJ,PrescribeCureStudy.XCreateTime,PrescribeCureStudy.XTime,PrescribeCureStudy.XOwner,PrescribeCureStudy.XReadPrvg,PrescribeCureStudy.XWritePrvg,PrescribeCureStudy.XCurrent,PrescribeCureStudy.XStatus";
        }
        /// <summary>
        /// Loads only the header columns of row iID into this node, with no XCurrent filter.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sq = "SELECT " + GetDBHeadFields() + " FROM PrescribeCureStudy WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, sq, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Loads the header columns of every current row under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sq = "SELECT " + GetDBHeadFields() + " from PrescribeCureStudy where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, sq, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// sFilter is appended as raw SQL right after the table name and must begin with WHERE,
        /// because " AND ... XCurrent = 1" follows it. For example, "WHERE XParent_IDX = 3" gives
        /// "... from PrescribeCureStudy WHERE XParent_IDX = 3 AND PrescribeCureStudy.XCurrent = 1".
        /// A null or empty filter selects every current row.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string sq = "SELECT " + GetDBHeadFields() + " from PrescribeCureStudy ";
            if (sFilter != null && sFilter != "") sq += sFilter + " AND PrescribeCureStudy.XCurrent = 1";
            else sq += " WHERE PrescribeCureStudy.XCurrent = 1";
            GetDBHeadbySql(connStr, sq, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Works like GetDBHeadbyFilter and can add DISTINCT and TOP. For example, IsDistinct true
        /// with nMax 10 gives "SELECT  DISTINCT TOP 10 PrescribeCureStudy.IDX,...". TOP is added
        /// only when nMax is above zero.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string sq = "SELECT ";
            if (IsDistinct) sq += " DISTINCT";
            if (nMax > 0) sq += " TOP " + nMax.ToString();
            sq += " " + GetDBHeadFields() + " from PrescribeCureStudy ";
            if (sFilter != null && sFilter != "") sq += sFilter + " AND PrescribeCureStudy.XCurrent = 1";
            else sq += " WHERE PrescribeCureStudy.XCurrent = 1";
            GetDBHeadbySql(connStr, sq, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Replaces each "$HEADFIELDS" placeholder in the caller's query with the header column
        /// list, then loads the result as header-only rows. A null sQuery throws
        /// NullReferenceException.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string sq = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());
            GetDBHeadbySql(connStr, sq, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Works like GetDBbySql but reads only columns 0 to 11. Tag and CureStudy are never set,
        /// so the head keeps its earlier values and new nodes keep null.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeCureStudy myBB;
            PBPrescribeCureStudy myAt = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand =
                new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int iFirst = 0;
            while (myReader.Read())
            {
                if (iFirst == 0) myBB = this;
                else myBB = new PBPrescribeCureStudy();
                iFirst++;
                if (myAt != null) myAt.next = myBB;
                if (!myReader.IsDBNull(0)) { myBB.IDX = myReader.GetInt32(0); }
                if (!myReader.IsDBNull(1)) { myBB.XSource_IDX = myReader.GetInt32(1); }
                if (!myReader.IsDBNull(2)) { myBB.XParent_IDX = myReader.GetInt32(2); }
                if (!myReader.IsDBNull(3)) { myBB.XParent_TBL = myReader.GetString(3); }
                if (!myReader.IsDBNull(4)) { myBB.XParent_OBJ = myReader.GetString(4); }
                if (!myReader.IsDBNull(5)) { myBB.XCreateTime = myReader.GetDateTime(5); }
                if (!myReader.IsDBNull(6)) { myBB.XTime = myReader.GetDateTime(6); }
                if (!myReader.IsDBNull(7)) { myBB.XOwner = myReader.GetString(7); }
                if (!myReader.IsDBNull(8)) { myBB.XReadPrvg = myReader.GetInt32(8); }
                if (!myReader.IsDBNull(9)) { myBB.XWritePrvg = myReader.GetInt32(9); }
                if (!myReader.IsDBNull(10)) { myBB.XCurrent = myReader.GetInt32(10); }
                // HeaderOnly is added to the stored status so that later code can tell the content
                // fields were not loaded.
                if (!myReader.IsDBNull(11)) { myBB.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly; }
                myAt = myBB;
            }
            myReader.Close();
            myConnection.Close();
            return (1);
        }

        // Each record read is also added to aList
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeCureStudy myBB;
            PBPrescribeCureStudy myAt = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand =
                new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int iFirst = 0;
            while (myReader.Read())
            {
                if (iFirst == 0) myBB = this;
                else myBB = new PBPrescribeCureStudy();
                iFirst++;
                if (myAt != null) myAt.next = myBB;
                if (!myReader.IsDBNull(0)) { myBB.IDX = myReader.GetInt32(0); }
                if (!myReader.IsDBNull(1)) { myBB.XSource_IDX = myReader.GetInt32(1); }
                if (!myReader.IsDBNull(2)) { myBB.XParent_IDX = myReader.GetInt32(2); }
                if (!myReader.IsDBNull(3)) { myBB.XParent_TBL = myReader.GetString(3); }
                if (!myReader.IsDBNull(4)) { myBB.XParent_OBJ = myReader.GetString(4); }
                if (!myReader.IsDBNull(5)) { myBB.XCreateTime = myReader.GetDateTime(5); }
                if (!myReader.IsDBNull(6)) { myBB.XTime = myReader.GetDateTime(6); }
                if (!myReader.IsDBNull(7)) { myBB.XOwner = myReader.GetString(7); }
                if (!myReader.IsDBNull(8)) { myBB.XReadPrvg = myReader.GetInt32(8); }
                if (!myReader.IsDBNull(9)) { myBB.XWritePrvg = myReader.GetInt32(9); }
                if (!myReader.IsDBNull(10)) { myBB.XCurrent = myReader.GetInt32(10); }
                if (!myReader.IsDBNull(11)) { myBB.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly; }

                aList.Add(myBB);
                myAt = myBB;
            }
            myReader.Close();
            myConnection.Close();
            return (1);
        }

        // Each record read is also added to aList
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeCureStudy myBB;
            PBPrescribeCureStudy myAt = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand =
                new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int iFirst = 0;
            while (myReader.Read())
            {
                if (iFirst == 0) myBB = this;
                else myBB = new PBPrescribeCureStudy();
                iFirst++;
                if (myAt != null) myAt.next = myBB;
                if (!myReader.IsDBNull(0)) myBB.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) myBB.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) myBB.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) myBB.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) myBB.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) myBB.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) myBB.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) myBB.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) myBB.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) myBB.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) myBB.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) myBB.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) myBB.CsTag = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) myBB.CsCureStudy = myReader.GetString(13);

                aList.Add(myBB);
                myAt = myBB;
            }
            myReader.Close();
            myConnection.Close();
            return (1);
        }

        /// <summary>
        /// Walks next until it finds the node with no successor. It returns this when the chain has
        /// one node.
        /// </summary>
        public PBPrescribeCureStudy GetLast()
        {

            for (PBPrescribeCureStudy bp = this; bp != null; bp = bp.next)
            {
                if (bp.next == null)
                    return (bp);
            }
            return (null);
        }

        //************************************************************************
        // For Xcopy 
        //************************************************************************

        public int XCopy(PBPrescribeCureStudy bp)
        {
            if (bp == null) return (0);
            int nRow = 0;
            PBPrescribeCureStudy bq = null;
            PBPrescribeCureStudy ap = this; //keep it 
            PBPrescribeCureStudy cq = ap;
            for (; bp != null; bp = bp.next)
            {
                if (nRow != 0)
                {
                    ap = new PBPrescribeCureStudy();
                    // bq is the previous target node; linking here keeps the copy in the same
                    // order as the source.
                    bq.next = ap;
                }
                nRow++;
                ap.XSource_IDX = bp.XSource_IDX;
                ap.XParent_IDX = bp.XParent_IDX;
                ap.XParent_TBL = bp.XParent_TBL;
                ap.XParent_OBJ = bp.XParent_OBJ;
                ap.XCreateTime = bp.XCreateTime;
                ap.XTime = bp.XTime;
                ap.XOwner = bp.XOwner;
                ap.XReadPrvg = bp.XReadPrvg;
                ap.XWritePrvg = bp.XWritePrvg;
                ap.XCurrent = bp.XCurrent;
                ap.XStatus = bp.XStatus;
                ap.CsTag = bp.CsTag;
                ap.CsCureStudy = bp.CsCureStudy;
                bq = ap;
            }
            return (1);
        }
        //************************************************************************
        // For Dump 
        //************************************************************************

        public string ToString(int nind, int iopt)
        {
            string sStr = "";
            if (!(IDX > 0)) return (sStr);
            // *IDX before
            string sBlk = "";
            for (int i = 0; i < nind; i++) sBlk += " ";

            sStr += sBlk + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                sStr += sBlk + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                sStr += sBlk + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                sStr += sBlk + "XParent_TBL: " + XParent_TBL + "\r\n";
                sStr += sBlk + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) sStr += sBlk + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null) sStr += sBlk + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) sStr += sBlk + "XOwner: " + XOwner + "\r\n";
                sStr += sBlk + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                sStr += sBlk + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                sStr += sBlk + "XCurrent: " + XCurrent.ToString() + "\r\n";
                sStr += sBlk + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            sStr += sBlk + "Tag: " + CsTag + "\r\n";
            sStr += sBlk + "CureStudy: " + CsCureStudy + "\r\n";

            if (next != null) sStr += "\r\n" + next.ToString(nind, iopt);
            return (sStr);
        }

        //***************************
        // html format for Debug
        //***************************

        public string ToHTML(int nind)
        {
            string sStr = "";
            if (!(IDX > 0)) return (sStr);
            // *IDX before
            string sBlk = "";
            for (int i = 0; i < nind; i++) sBlk += "&nbsp;";

            sStr += "<P class=\"MsoNormal\"><span>" + sBlk + "<b>*PrescribeCureStudy: </b></span><a href=\"PBPrescribeCureStudy:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            sStr += "<P class=\"MsoNormal\"><span>" + sBlk + "&nbsp;&nbsp;<b>Tag: </b>" + System.Net.WebUtility.HtmlEncode(CsTag) + "</span></P>";
            sStr += "<P class=\"MsoNormal\"><span>" + sBlk + "&nbsp;&nbsp;<b>CureStudy: </b>" + System.Net.WebUtility.HtmlEncode(CsCureStudy) + "</span></P>";

            if (next != null) sStr += next.ToHTML(nind);
            return (sStr);
        }

        //************************************
        // PrescribeCureStudy Tag String
        //************************************

        public string ToTagString(int nind)
        {
            string sStr = "";
            if (!(IDX > 0)) return (sStr);
            // *IDX before
            string sBlk = "";
            for (int i = 0; i < nind; i++) sBlk += " ";

            sStr += sBlk + "*PrescribeCureStudy:<<" + IDX.ToString() + "@PBPrescribeCureStudy:" + IDX.ToString() + ">>\r\n";
            sStr += sBlk + "  Tag: " + CsTag + "\r\n";
            sStr += sBlk + "  CureStudy: " + CsCureStudy + "\r\n";
            if (next != null) sStr += next.ToTagString(nind);
            return (sStr);
        }
    } //PBPrescribeCureStudy 

} //namespace Com.Torvilio.Prescribe
