/*
 * Maps rows of the DgNote table to a singly linked chain of note objects joined through next, each
 * node holding bookkeeping fields plus a source text and a content text. Read methods run a query,
 * fill this instance from the first row and append new nodes for later rows. Header-only reads
 * skip the two text columns and add HeaderOnly to the status. Write and delete methods walk the
 * chain from this node and call one stored procedure per node; writes give every node the head's
 * parent key. The XML, text, HTML and tag formatters also recurse along next, so calling them on
 * the head covers the whole chain.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Drug
{
/// <summary>
/// One DgNote record, and through next the head of a chain of such records; the attribute lets
/// runtime serialization handle instances and the nodes reachable from them.
/// </summary>
[Serializable]
public class DGDgNote
{
       /// <summary>
       /// Key of the stored row; it stays 0 on a node that has not been stored yet. AddDB and
       /// EditDB overwrite it with the key the procedure returns. The text, HTML and tag formatters
       /// return "" for a node whose key is &lt;= 0.
       /// </summary>
       public Int32 IDX;		//NDGDgNoteIDX,主键
       /// <summary>
       /// Copied to and from the table and by XCopy, but nothing in this class interprets it.
       /// </summary>
       public Int32 XSource_IDX;		//NDGDgNoteXSource_IDX
       /// <summary>
       /// Key of the owning DGDrug row. GetParentData and GetParentStr do nothing when it is &lt;=
       /// 0. AddDB and EditDB copy the head's value onto every node before storing.
       /// </summary>
       public Int32 XParent_IDX;		//NDGDgNoteXParent_IDX
       /// <summary>
       /// Set to "Drug" at write time when null or empty.
       /// </summary>
       public String XParent_TBL;		//NDGDgNoteXParent_TBL
       /// <summary>
       /// Set to "DGDrug" at write time when null or empty.
       /// </summary>
       public String XParent_OBJ;		//NDGDgNoteXParent_OBJ
       /// <summary>
       /// Nullable, so null is sent to the database as DBNull and is left out of the XML and text
       /// output.
       /// </summary>
       public DateTime? XCreateTime;		//NDGDgNoteXCreateTime
       public DateTime? XTime;		//NDGDgNoteXTime
       public String XOwner;		//NDGDgNoteXOwner
       public Int32 XReadPrvg;		//NDGDgNoteXReadPrvg
       public Int32 XWritePrvg;		//NDGDgNoteXWritePrvg
       /// <summary>
       /// Stored as int; the current-row queries below match only rows where it equals 1.
       /// </summary>
       public Int32 XCurrent;		//NDGDgNoteXCurrent,是否当前版本
       /// <summary>
       /// Header-only reads add RecordStatusEnum.HeaderOnly to the stored value, so after such a
       /// read this field differs from the table column.
       /// </summary>
       public Int32 XStatus;		//NDGDgNoteXStatus,状态
       public String DgNote_From;		//NDGDgNoteDgNote_From,来源
       public String DgNote_Value;		//NDGDgNoteDgNote_Value,内容
       /// <summary>
       /// Following node of the chain, or null at its end. The read methods build the chain; the
       /// write, delete and format methods follow it.
       /// </summary>
       public DGDgNote next;
       /// <summary>
       /// Visits every node from this one to the end of the chain. For each node it passes
       /// DgNote_Value by ref first to Helper.RemoveLink and then to Helper.SetLink with aList, so
       /// either call may replace the stored string.
       /// </summary>
       public void ResetLink(List<SubjectXX> aList) {
	    for (DGDgNote tcp=this; tcp != null; tcp=tcp.next) {
		Helper.RemoveLink(ref tcp.DgNote_Value);
		Helper.SetLink(ref tcp.DgNote_Value, aList);
	    }
       }
       /// <summary>
       /// Filled only by GetParentData; it stays null until that method finds a parent key.
       /// </summary>
       public DGDrug aParent = null;		//父指针
        /// <summary>
        /// Stamps both timestamps with local time, takes the owner and privileges from MDGVar, and
        /// marks the node current and Actived, so a new node can go straight to AddDB. Read methods
        /// overwrite these fields only for non-null columns, so a NULL column keeps the default set
        /// here.
        /// </summary>
        public DGDgNote()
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
        /// Resets the same fields to the same defaults as the constructor, for reuse of an existing
        /// node. It leaves IDX, the parent fields, both texts and next untouched.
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
        /// Loads the owning DGDrug by key into a new aParent, passing cLevel and maxLevel through
        /// unchanged. With no positive parent key, aParent keeps whatever it held before.
        /// </summary>
        public void GetParentData(String connStr, int cLevel, int maxLevel)
        {
            if (this.XParent_IDX > 0)
            {
                aParent = new DGDrug();
                aParent.GetDB(connStr, this.XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Returns "" when there is no parent key. Otherwise a throwaway DGDrug instance builds the
        /// parent's display text by key.
        /// </summary>
        public String GetParentStr(String connStr)
        {
            if (this.XParent_IDX <= 0) return "";
            DGDrug x = new DGDrug();
            return x.GetDisplayStr(connStr, this.XParent_IDX);
        }

        /// <summary>
        /// Writes one DGDgNote element that wraps an empty DGDgNotetop element carrying the fields
        /// as single-quoted attributes. With iHead &lt;= 0, only IDX and the two texts are written.
        /// With iOne == 0 the rest of the chain follows inside the same optional sTag wrapper; ""
        /// is passed as the tag so the wrapper is not repeated. Example: a two-node chain with sTag
        /// "L" gives "&lt;L&gt; &lt;DGDgNote&gt; &lt;DGDgNotetop .../&gt;&lt;/DGDgNote&gt;
        /// &lt;DGDgNote&gt; ... &lt;/DGDgNote&gt; &lt;/L&gt; ".
        /// </summary>
        public String ToXML(int iOne, String sTag, int iHead)
        {
            String sXML = "";
            if (sTag != "" && sTag != null)
            {
                sXML = sXML + "<" + sTag + "> ";
            }
            sXML = sXML + "<DGDgNote> ";
            sXML = sXML + "<DGDgNotetop ";
            sXML = sXML + "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
            sXML = sXML + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
            sXML = sXML + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
            sXML = sXML + "XParent_TBL='" + XParent_TBL + "' ";
            sXML = sXML + "XParent_OBJ='" + XParent_OBJ + "' ";
            // The timestamps use DateTime's default ToString, so their text follows the current
            // culture.
            if (XCreateTime != null) sXML = sXML + "XCreateTime='" + XCreateTime + "' ";
            if (XTime != null) sXML = sXML + "XTime='" + XTime + "' ";
            if (XOwner != null) sXML = sXML + "XOwner='" + XOwner + "' ";
            sXML = sXML + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
            sXML = sXML + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
            sXML = sXML + "XCurrent='" + XCurrent.ToString() + "' ";
            sXML = sXML + "XStatus='" + XStatus.ToString() + "' ";
            }
            // SecurityElement.Escape turns <, >, &, quote and apostrophe into entities, so user
            // text cannot end the single-quoted attribute early.
            if (DgNote_From != null) sXML = sXML + "DgNote_From='" + System.Security.SecurityElement.Escape(DgNote_From) + "' ";
            if (DgNote_Value != null) sXML = sXML + "DgNote_Value='" + System.Security.SecurityElement.Escape(DgNote_Value) + "' ";
            sXML = sXML + "/>";
            sXML = sXML + "</DGDgNote> ";
            // Recursion starts only after this node's element is closed, so each node stays a
            // sibling rather than a child. With iOne != 0, only this node is written.
            if (iOne == 0 && next != null) sXML = sXML + " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                sXML = sXML + "</" + sTag + "> ";
            }
            return sXML;
        }

        /// <summary>
        /// Inserts each node from this one onward through the DgNoteAdd procedure, opening one
        /// connection per node. The procedure's return value is written back into that node's IDX.
        /// It returns the first positive returned key; if none is positive, it returns the last
        /// node's value. Example: returns 0, 8, 9 give 8.
        /// </summary>
        public int AddDB(String connStr, Boolean fChild, Boolean fCheckName)
        {
            int aID = 0;
            int tID = 0;
            String myQuery = "";
            DGDgNote tcp = this;
            // The head's parent key is captured once before the loop and assigned to every node,
            // so the whole chain is stored under one parent whatever each node held.
            int XParent_IDXx = this.XParent_IDX;
            while (tcp != null)
            {
            tcp.XParent_IDX = XParent_IDXx;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand icmd = new SqlCommand("DgNoteAdd", conn);
            icmd.CommandType = CommandType.StoredProcedure;
            // Reads the procedure's RETURN status, which this code treats as the new row key. It
            // is filled only once ExecuteNonQuery has finished.
            SqlParameter returnValue = new SqlParameter("RETURN_VALUE",
                    SqlDbType.Int, 4);
            returnValue.Direction = ParameterDirection.ReturnValue;
            icmd.Parameters.Add(returnValue);
            // The defaults are written into the node itself, so after the call it keeps "Drug" and
            // "DGDrug".
            if (String.IsNullOrEmpty(tcp.XParent_TBL)) tcp.XParent_TBL = "Drug";
            if (String.IsNullOrEmpty(tcp.XParent_OBJ)) tcp.XParent_OBJ = "DGDrug";
            SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
            pXSource_IDX.Value = tcp.XSource_IDX;
            icmd.Parameters.Add(pXSource_IDX);

            SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            pXParent_IDX.Value = tcp.XParent_IDX;
            icmd.Parameters.Add(pXParent_IDX);

            SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
            if (tcp.XParent_TBL == null) pXParent_TBL.Value = DBNull.Value;
            else pXParent_TBL.Value = tcp.XParent_TBL;
            icmd.Parameters.Add(pXParent_TBL);

            SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
            if (tcp.XParent_OBJ == null) pXParent_OBJ.Value = DBNull.Value;
            else pXParent_OBJ.Value = tcp.XParent_OBJ;
            icmd.Parameters.Add(pXParent_OBJ);

            SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
            if (tcp.XCreateTime == null) pXCreateTime.Value = DBNull.Value;
            else pXCreateTime.Value = tcp.XCreateTime;
            icmd.Parameters.Add(pXCreateTime);

            SqlParameter pXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
            if (tcp.XTime == null) pXTime.Value = DBNull.Value;
            else pXTime.Value = tcp.XTime;
            icmd.Parameters.Add(pXTime);

            SqlParameter pXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
            if (tcp.XOwner == null) pXOwner.Value = DBNull.Value;
            else pXOwner.Value = tcp.XOwner;
            icmd.Parameters.Add(pXOwner);

            SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
            pXReadPrvg.Value = tcp.XReadPrvg;
            icmd.Parameters.Add(pXReadPrvg);

            SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
            pXWritePrvg.Value = tcp.XWritePrvg;
            icmd.Parameters.Add(pXWritePrvg);

            SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            pXCurrent.Value = tcp.XCurrent;
            icmd.Parameters.Add(pXCurrent);

            SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            pXStatus.Value = tcp.XStatus;
            icmd.Parameters.Add(pXStatus);

            SqlParameter pDgNote_From = new SqlParameter("@DgNote_From", SqlDbType.NVarChar, 256);
            if (tcp.DgNote_From == null) pDgNote_From.Value = DBNull.Value;
            else pDgNote_From.Value = tcp.DgNote_From;
            icmd.Parameters.Add(pDgNote_From);

            // NText carries content of any length, while the source text is declared as
            // NVarChar(256).
            SqlParameter pDgNote_Value = new SqlParameter("@DgNote_Value", SqlDbType.NText);
            if (tcp.DgNote_Value == null) pDgNote_Value.Value = DBNull.Value;
            else pDgNote_Value.Value = tcp.DgNote_Value;
            icmd.Parameters.Add(pDgNote_Value);

            conn.Open();
            icmd.ExecuteNonQuery();
            conn.Close();
            // The cast assumes the procedure returned an int; the value is read after the call
            // completes.
            aID = (int)returnValue.Value;
            tcp.IDX = aID;
            if (fChild == true) {
            }
            // Keeps the first positive key. A non-positive earlier value is still overwritten,
            // because the test is <= 0 rather than == 0.
            if (tID <= 0) tID = aID;
            tcp = tcp.next;
            }
            return tID;
        }

        /// <summary>
        /// Asks DgNoteCopy to copy row iIDX with the given XCurrent and XStatus values, and returns
        /// the procedure's return value. It returns 0 without touching the database when iIDX &lt;=
        /// 0. This object is not changed.
        /// </summary>
        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand icmd = new SqlCommand("DgNoteCopy", conn);
            icmd.CommandType = CommandType.StoredProcedure;
            SqlParameter returnValue = new SqlParameter("RETURN_VALUE",
                    SqlDbType.Int, 4);
            returnValue.Direction = ParameterDirection.ReturnValue;
            icmd.Parameters.Add(returnValue);

            SqlParameter pID = new SqlParameter("@IDX", SqlDbType.Int,4);
            pID.Value = iIDX;
            icmd.Parameters.Add(pID);
            SqlParameter pCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            pCurrent.Value = iCurrent;
            icmd.Parameters.Add(pCurrent);
            SqlParameter pStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            pStatus.Value = iStatus;
            icmd.Parameters.Add(pStatus);

            conn.Open();
            icmd.ExecuteNonQuery();
            int newID = (int)returnValue.Value;
            conn.Close();
            return newID;
        }

        /// <summary>
        /// Returns the key of a current row under parent iParent whose source and content both
        /// equal the arguments, or 0 when no row matches. With several matches, the first row the
        /// reader yields wins, since there is no ORDER BY. Null arguments become "", which never
        /// equals a NULL column.
        /// </summary>
        public int FindByName(String connStr, String sName, String sContent, int iParent) {
            // The ntext column is cast to NVARCHAR(MAX) because SQL Server cannot compare ntext
            // with =.
            String myQuery = "SELECT IDX from [DgNote] where XCurrent = 1 AND XParent_IDX = @XParent_IDX AND [DgNote_From] = @DgNote_From AND CAST([DgNote_Value] AS NVARCHAR(MAX)) = @DgNote_Value";
            int iFound = 0;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            cmd.Parameters.Add("@XParent_IDX", SqlDbType.Int, 4).Value = iParent;
            cmd.Parameters.Add("@DgNote_From", SqlDbType.NVarChar, 256).Value = sName ?? "";
            // A size of -1 declares the parameter as NVARCHAR(MAX), matching the cast in the
            // query.
            cmd.Parameters.Add("@DgNote_Value", SqlDbType.NVarChar, -1).Value = sContent ?? "";
            conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            if (rdr.Read())
            {
                if (!rdr.IsDBNull(0)) iFound = rdr.GetInt32(0);
            }
            rdr.Close();
            conn.Close();
            return iFound;
        }

        public int EditDB(String connStr, Boolean fChild, Boolean fCheckName)
        {
            DGDgNote tcp = this;
            int aID = 0;
            int tID = 0;
            String myQuery = "";
            int XParent_IDXx = this.XParent_IDX;
            while (tcp != null)
            {
            tcp.XParent_IDX = XParent_IDXx;
            // With fCheckName, IDX is replaced by the lookup result, which decides between edit
            // and add. Example: node IDX 5 with changed content finds no match, gets IDX 0 and is
            // added as a new row.
            if (fCheckName) tcp.IDX = FindByName(connStr, tcp.DgNote_From, tcp.DgNote_Value, tcp.XParent_IDX);
            SqlConnection sconn = new SqlConnection(connStr);
            SqlConnection conn = new SqlConnection(connStr);
            // Reset on every pass; after the loop it names the last node's procedure for the
            // console line.
            myQuery = "DgNoteAdd";
            if (tcp.IDX > 0) myQuery = "DgNoteEdit";
            SqlCommand icmd = new SqlCommand(myQuery, conn);
            icmd.CommandType = CommandType.StoredProcedure;
            SqlParameter returnValue = new SqlParameter("RETURN_VALUE",
                    SqlDbType.Int, 4);
            returnValue.Direction = ParameterDirection.ReturnValue;
            icmd.Parameters.Add(returnValue);
            if (String.IsNullOrEmpty(tcp.XParent_TBL)) tcp.XParent_TBL = "Drug";
            if (String.IsNullOrEmpty(tcp.XParent_OBJ)) tcp.XParent_OBJ = "DGDrug";
            SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
            pXSource_IDX.Value = tcp.XSource_IDX;
            icmd.Parameters.Add(pXSource_IDX);

            SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            pXParent_IDX.Value = tcp.XParent_IDX;
            icmd.Parameters.Add(pXParent_IDX);

            SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
            if (tcp.XParent_TBL == null) pXParent_TBL.Value = DBNull.Value;
            else pXParent_TBL.Value = tcp.XParent_TBL;
            icmd.Parameters.Add(pXParent_TBL);

            SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
            if (tcp.XParent_OBJ == null) pXParent_OBJ.Value = DBNull.Value;
            else pXParent_OBJ.Value = tcp.XParent_OBJ;
            icmd.Parameters.Add(pXParent_OBJ);

            SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
            if (tcp.XCreateTime == null) pXCreateTime.Value = DBNull.Value;
            else pXCreateTime.Value = tcp.XCreateTime;
            icmd.Parameters.Add(pXCreateTime);

            SqlParameter pXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
            if (tcp.XTime == null) pXTime.Value = DBNull.Value;
            else pXTime.Value = tcp.XTime;
            icmd.Parameters.Add(pXTime);

            SqlParameter pXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
            if (tcp.XOwner == null) pXOwner.Value = DBNull.Value;
            else pXOwner.Value = tcp.XOwner;
            icmd.Parameters.Add(pXOwner);

            SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
            pXReadPrvg.Value = tcp.XReadPrvg;
            icmd.Parameters.Add(pXReadPrvg);

            SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
            pXWritePrvg.Value = tcp.XWritePrvg;
            icmd.Parameters.Add(pXWritePrvg);

            SqlParameter pXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            pXCurrent.Value = tcp.XCurrent;
            icmd.Parameters.Add(pXCurrent);

            SqlParameter pXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            pXStatus.Value = tcp.XStatus;
            icmd.Parameters.Add(pXStatus);

            SqlParameter pDgNote_From = new SqlParameter("@DgNote_From", SqlDbType.NVarChar, 256);
            if (tcp.DgNote_From == null) pDgNote_From.Value = DBNull.Value;
            else pDgNote_From.Value = tcp.DgNote_From;
            icmd.Parameters.Add(pDgNote_From);

            SqlParameter pDgNote_Value = new SqlParameter("@DgNote_Value", SqlDbType.NText);
            if (tcp.DgNote_Value == null) pDgNote_Value.Value = DBNull.Value;
            else pDgNote_Value.Value = tcp.DgNote_Value;
            icmd.Parameters.Add(pDgNote_Value);

            // Only the edit procedure receives the key; the add call sends no @IDX.
            if (tcp.IDX > 0) {
            SqlParameter cIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            cIDX.Value = tcp.IDX;
            icmd.Parameters.Add(cIDX);
            }

            conn.Open();
            icmd.ExecuteNonQuery();
            conn.Close();
            aID = (int)returnValue.Value;
            if (fChild == true) {
            }
            if (tID <= 0) tID = aID;
            tcp.IDX = aID;
            tcp = tcp.next;
            }
            // Logs the last procedure used, the head's source text and the returned key.
            System.Console.WriteLine("DGDgNote {0} {1}  => {2}", myQuery, DgNote_From, tID);
            return tID;
        }

        /// <summary>
        /// Calls DgNoteDelete for each node in turn. At the first node without a positive key it
        /// returns 0; earlier nodes are already deleted, and that node and later ones are left
        /// alone. It returns 1 after the whole chain. The in-memory chain and its keys are not
        /// changed.
        /// </summary>
        public int DeleteDB(String connStr, Boolean fChild)
        {
            DGDgNote tcp=this;

            while (tcp != null) {
            if (fChild == true) {
            }
            if (tcp.IDX <= 0) return  0;

            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand icmd = new SqlCommand("DgNoteDelete", conn);
            icmd.CommandType = CommandType.StoredProcedure;
            SqlParameter returnValue = new SqlParameter("RETURN_VALUE",
                    SqlDbType.Int, 4);
            returnValue.Direction = ParameterDirection.ReturnValue;
            icmd.Parameters.Add(returnValue);
            SqlParameter cIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            cIDX.Value = tcp.IDX;
            icmd.Parameters.Add(cIDX);
            conn.Open();
            icmd.ExecuteNonQuery();
            conn.Close();
            tcp = tcp.next;
            }
            return  1;
        }
        /// <summary>
        /// Builds "key : source : content" for the current row with key iID and skips NULL columns.
        /// Example: iID 12 with source "A" and content "B" gives "12 : A : B". With no current row
        /// it returns just "12".
        /// </summary>
        public String GetDisplayStr(String connStr, int iID)
        {
            String sRet = iID.ToString() ?? "";

            String qString = "SELECT DgNote_From,DgNote_Value" + " FROM DgNote" + " WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(qString, conn);
            conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            while (rdr.Read())
            {
                if (!rdr.IsDBNull(0)) sRet += " : " + rdr.GetString(0);
                if (!rdr.IsDBNull(1)) sRet += " : " + rdr.GetString(1);
            }
            rdr.Close();
            conn.Close();
            return sRet;
        }

        /// <summary>
        /// Loads row iID with all columns into this node, whatever its XCurrent. It returns 1 even
        /// when no row exists, in which case this node is unchanged.
        /// </summary>
        public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * FROM DgNote WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }


        /// <summary>
        /// Loads row iID together with every other row sharing its parent key, whatever their
        /// XCurrent. SELECT * on both halves keeps the table's column order, which GetDBbySql reads
        /// by position.
        /// </summary>
        public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * FROM DgNote WHERE IDX=" + iID.ToString()
                + " UNION ALL SELECT * FROM DgNote WHERE XPARENT_IDX IN "
                + " (SELECT XPARENT_IDX FROM DgNote WHERE IDX=" + iID.ToString()
                + ") AND IDX != "
                + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads all current rows under parent iPar into this node and appended nodes.
        /// </summary>
        public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT * from DgNote where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Fills this node from the first row and appends a new node for each later row. Columns
        /// are read by position 0 to 13, so the query must return IDX through DgNote_Value in table
        /// order. NULL columns keep the existing value: constructor defaults on new nodes, previous
        /// values on this one. With no rows, this node is left as it was.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            DGDgNote tp;
            DGDgNote tcp = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            int iget = 0;
            while (rdr.Read())
            {
                // The first row reuses this, so the caller's reference becomes the head of the
                // chain.
                if (iget == 0) tp = this;
                else tp = new DGDgNote();
                iget++;
                // tcp holds the previous node so each new node can be linked behind it.
                if (tcp != null) tcp.next = tp;
                if (!rdr.IsDBNull(0)) tp.IDX = rdr.GetInt32(0);
                if (!rdr.IsDBNull(1)) tp.XSource_IDX = rdr.GetInt32(1);
                if (!rdr.IsDBNull(2)) tp.XParent_IDX = rdr.GetInt32(2);
                if (!rdr.IsDBNull(3)) tp.XParent_TBL = rdr.GetString(3);
                if (!rdr.IsDBNull(4)) tp.XParent_OBJ = rdr.GetString(4);
                if (!rdr.IsDBNull(5)) tp.XCreateTime = rdr.GetDateTime(5);
                if (!rdr.IsDBNull(6)) tp.XTime = rdr.GetDateTime(6);
                if (!rdr.IsDBNull(7)) tp.XOwner = rdr.GetString(7);
                if (!rdr.IsDBNull(8)) tp.XReadPrvg = rdr.GetInt32(8);
                if (!rdr.IsDBNull(9)) tp.XWritePrvg = rdr.GetInt32(9);
                if (!rdr.IsDBNull(10)) tp.XCurrent = rdr.GetInt32(10);
                if (!rdr.IsDBNull(11)) tp.XStatus = rdr.GetInt32(11);
                if (!rdr.IsDBNull(12)) tp.DgNote_From = rdr.GetString(12);
                if (!rdr.IsDBNull(13)) tp.DgNote_Value = rdr.GetString(13);
                tcp = tp;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }

        /// <summary>
        /// Returns the first twelve columns, table-qualified so the list also works in joined
        /// queries. Their order matches the positions GetDBHeadbySql reads.
        /// </summary>
        public String GetDBHeadFields()
        {
            return "DgNote.IDX,DgNote.XSource_IDX,DgNote.XParent_IDX,DgNote.XParent_TBL,DgNote.XParent_OBJ,DgNote.XCreateTime,DgNote.XTime,DgNote.XOwner,DgNote.XReadPrvg,DgNote.XWritePrvg,DgNote.XCurrent,DgNote.XStatus";
        }

        public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT " + GetDBHeadFields() + " FROM DgNote"
                + " WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT " + GetDBHeadFields() + " from DgNote"
        	+ " where XParent_IDX = " + iPar.ToString() 
                + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter goes directly after the table name and is followed by " AND DgNote.XCurrent =
        /// 1", so it must start with its own WHERE, or a join and then a WHERE. Example: "WHERE
        /// DgNote.XParent_IDX = 3" gives "from DgNote WHERE DgNote.XParent_IDX = 3 AND
        /// DgNote.XCurrent = 1". Null or empty reads all current rows.
        /// </summary>
        public int GetDBHeadbyFilter(String connStr, String sFilter, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT "
                + GetDBHeadFields() + " from DgNote ";
                
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND DgNote.XCurrent = 1";
            else myQuery += " WHERE DgNote.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Builds "SELECT [DISTINCT] [TOP n] fields from DgNote WHERE XCurrent = 1 " and then
        /// appends sFilter, so sFilter must start with a connector such as AND. Example: nMax 10
        /// with "AND XParent_IDX = 3" gives "SELECT  TOP 10 ... WHERE XCurrent = 1 AND XParent_IDX
        /// = 3 AND DgNote.XCurrent = 1". An nMax of 0 or less means no limit.
        /// </summary>
        public int GetDBHeadbyFilterX(String connStr, String sFilter, bool IsDistinct,int nMax, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
                myQuery += " " + GetDBHeadFields()
                + " from DgNote "
                + "WHERE XCurrent = 1 ";
             
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND DgNote.XCurrent = 1";
            else myQuery += " AND DgNote.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Replaces every "$HEADFIELDS" in sQuery with the column list, so a caller's query gets
        /// the positional order GetDBHeadbySql expects. A null sQuery throws.
        /// </summary>
        public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel)
        {
            String myQueryx = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());
            GetDBHeadbySql(connStr, myQueryx, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Works like GetDBbySql but reads only positions 0 to 11, leaving both texts as they were.
        /// It adds HeaderOnly to each stored status, so a later reader can tell the node was loaded
        /// without its texts.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            DGDgNote tp;
            DGDgNote tcp = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            int iget = 0;
            while (rdr.Read())
            {
                if (iget == 0) tp = this;
                else tp = new DGDgNote();
                iget++;
                if (tcp != null) tcp.next = tp;
                if (!rdr.IsDBNull(0)) tp.IDX = rdr.GetInt32(0);
                if (!rdr.IsDBNull(1)) tp.XSource_IDX = rdr.GetInt32(1);
                if (!rdr.IsDBNull(2)) tp.XParent_IDX = rdr.GetInt32(2);
                if (!rdr.IsDBNull(3)) tp.XParent_TBL = rdr.GetString(3);
                if (!rdr.IsDBNull(4)) tp.XParent_OBJ = rdr.GetString(4);
                if (!rdr.IsDBNull(5)) tp.XCreateTime = rdr.GetDateTime(5);
                if (!rdr.IsDBNull(6)) tp.XTime = rdr.GetDateTime(6);
                if (!rdr.IsDBNull(7)) tp.XOwner = rdr.GetString(7);
                if (!rdr.IsDBNull(8)) tp.XReadPrvg = rdr.GetInt32(8);
                if (!rdr.IsDBNull(9)) tp.XWritePrvg = rdr.GetInt32(9);
                if (!rdr.IsDBNull(10)) tp.XCurrent = rdr.GetInt32(10);
                if (!rdr.IsDBNull(11)) tp.XStatus = rdr.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
                tcp = tp;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }

        /// <summary>
        /// Works like the header read above, but also adds every node, this one included for the
        /// first row, to aList. The list and the chain then share the same objects.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgNote tp;
            DGDgNote tcp = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            int iget = 0;
            while (rdr.Read())
            {
                if (iget == 0) tp = this;
                else tp = new DGDgNote();
                iget++;
                if (tcp != null) tcp.next = tp;
                if (!rdr.IsDBNull(0)) tp.IDX = rdr.GetInt32(0);
                if (!rdr.IsDBNull(1)) tp.XSource_IDX = rdr.GetInt32(1);
                if (!rdr.IsDBNull(2)) tp.XParent_IDX = rdr.GetInt32(2);
                if (!rdr.IsDBNull(3)) tp.XParent_TBL = rdr.GetString(3);
                if (!rdr.IsDBNull(4)) tp.XParent_OBJ = rdr.GetString(4);
                if (!rdr.IsDBNull(5)) tp.XCreateTime = rdr.GetDateTime(5);
                if (!rdr.IsDBNull(6)) tp.XTime = rdr.GetDateTime(6);
                if (!rdr.IsDBNull(7)) tp.XOwner = rdr.GetString(7);
                if (!rdr.IsDBNull(8)) tp.XReadPrvg = rdr.GetInt32(8);
                if (!rdr.IsDBNull(9)) tp.XWritePrvg = rdr.GetInt32(9);
                if (!rdr.IsDBNull(10)) tp.XCurrent = rdr.GetInt32(10);
                if (!rdr.IsDBNull(11)) tp.XStatus = rdr.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
                aList.Add(tp);
                tcp = tp;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }

        /// <summary>
        /// Works like the full GetDBbySql, but also adds each filled node, this one first, to
        /// aList.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgNote tp;
            DGDgNote tcp = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader rdr = cmd.ExecuteReader();
            int iget = 0;
            while (rdr.Read())
            {
                if (iget == 0) tp = this;
                else tp = new DGDgNote();
                iget++;
                if (tcp != null) tcp.next = tp;
                if (!rdr.IsDBNull(0)) tp.IDX = rdr.GetInt32(0);
                if (!rdr.IsDBNull(1)) tp.XSource_IDX = rdr.GetInt32(1);
                if (!rdr.IsDBNull(2)) tp.XParent_IDX = rdr.GetInt32(2);
                if (!rdr.IsDBNull(3)) tp.XParent_TBL = rdr.GetString(3);
                if (!rdr.IsDBNull(4)) tp.XParent_OBJ = rdr.GetString(4);
                if (!rdr.IsDBNull(5)) tp.XCreateTime = rdr.GetDateTime(5);
                if (!rdr.IsDBNull(6)) tp.XTime = rdr.GetDateTime(6);
                if (!rdr.IsDBNull(7)) tp.XOwner = rdr.GetString(7);
                if (!rdr.IsDBNull(8)) tp.XReadPrvg = rdr.GetInt32(8);
                if (!rdr.IsDBNull(9)) tp.XWritePrvg = rdr.GetInt32(9);
                if (!rdr.IsDBNull(10)) tp.XCurrent = rdr.GetInt32(10);
                if (!rdr.IsDBNull(11)) tp.XStatus = rdr.GetInt32(11);
                if (!rdr.IsDBNull(12)) tp.DgNote_From = rdr.GetString(12);
                if (!rdr.IsDBNull(13)) tp.DgNote_Value = rdr.GetString(13);
                aList.Add(tp);
                tcp = tp;
            }
            rdr.Close();
            conn.Close();
            return 1;
        }

        /// <summary>
        /// Follows next to the final node and returns it. It returns this when next is already
        /// null.
        /// </summary>
        public DGDgNote GetLast() {
            DGDgNote tcp=this;

            while (tcp != null) {
                if (tcp.next == null) return tcp;
                tcp = tcp.next;
            }
            return null;         
        }
        /// <summary>
        /// Copies every field except IDX and aParent from the bp chain into this node and into new
        /// nodes appended behind it. The head keeps its own key while the new nodes have 0, so a
        /// later AddDB or EditDB inserts them. It returns 0 and leaves this unchanged when bp is
        /// null, and 1 otherwise.
        /// </summary>
        public int XCopy(DGDgNote bp) {
            if (bp == null) return 0;

            int iget = 0;
            DGDgNote tp = null;
            DGDgNote tcp = this;
            DGDgNote tpp=tcp;

            while (bp != null) {
                if (iget != 0) {
                        tcp=new DGDgNote();
                        tp.next=tcp;
                }
                iget++;
            tcp.XSource_IDX = bp.XSource_IDX;
            tcp.XParent_IDX = bp.XParent_IDX;
            tcp.XParent_TBL = bp.XParent_TBL;
            tcp.XParent_OBJ = bp.XParent_OBJ;
            tcp.XCreateTime = bp.XCreateTime;
            tcp.XTime = bp.XTime;
            tcp.XOwner = bp.XOwner;
            tcp.XReadPrvg = bp.XReadPrvg;
            tcp.XWritePrvg = bp.XWritePrvg;
            tcp.XCurrent = bp.XCurrent;
            tcp.XStatus = bp.XStatus;
            tcp.DgNote_From = bp.DgNote_From;
            tcp.DgNote_Value = bp.DgNote_Value;
            tp = tcp;
            bp = bp.next;
            }
            return 1;
        }
        /// <summary>
        /// An overload rather than an override of Object.ToString. Each line is indented by nind
        /// spaces, iopt &gt; 0 adds the bookkeeping fields, and nodes are separated by a blank
        /// line. A node with no positive key returns "" at once, so it and every later node are
        /// left out.
        /// </summary>
        public String ToString(int nind, int iopt)
        {
            String localvar="";
            if (IDX <= 0) return localvar;

            String ind = "";
            for (int i = 0; i < nind; i++) ind += " ";
            localvar += ind + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0) {
            localvar += ind + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
            localvar += ind + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
            localvar += ind + "XParent_TBL: " + XParent_TBL + "\r\n";
            localvar += ind + "XParent_OBJ: " + XParent_OBJ + "\r\n";
            if (XCreateTime != null) localvar += ind + "XCreateTime: " + XCreateTime +"\r\n";
            if (XTime != null) localvar += ind + "XTime: " + XTime +"\r\n";
            if (XOwner != null) localvar += ind + "XOwner: " + XOwner + "\r\n";
            localvar += ind + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
            localvar += ind + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
            localvar += ind + "XCurrent: " + XCurrent.ToString() + "\r\n";
            localvar += ind + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            localvar += ind + "DgNote_From: " + DgNote_From + "\r\n";
            localvar += ind + "DgNote_Value: " + DgNote_Value + "\r\n";
            if (next != null) localvar += "\r\n" + next.ToString(nind, iopt);

            return localvar;
        }

        /// <summary>
        /// Both texts are HTML-encoded. The key appears as a link whose href is "DGDgNote:"
        /// followed by IDX. Output stops at the first node without a positive key.
        /// </summary>
        public String ToHTML(int nind)
        {
            String localvar="";
            if (IDX <= 0) return localvar;

            String ind = "";
            for (int i = 0; i < nind; i++) ind += "&nbsp;";
            localvar += "<P class=\"MsoNormal\"><span>" + ind + "<b>*DgNote: </b></span><a href=\"DGDgNote:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            localvar += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>DgNote_From: </b>" + System.Net.WebUtility.HtmlEncode(DgNote_From) + "</span></P>";
            localvar += "<P class=\"MsoNormal\"><span>" + ind + "&nbsp;&nbsp;<b>DgNote_Value: </b>" + System.Net.WebUtility.HtmlEncode(DgNote_Value) + "</span></P>";
            if (next != null) localvar += next.ToHTML(nind);

            return localvar;
        }

        /// <summary>
        /// Example: nind 2 and IDX 7 start with "  *DgNote:&lt;&lt;7@DGDgNote:7&gt;&gt;". Output
        /// ends at the first node without a positive key.
        /// </summary>
        public String ToTagString(int nind)
        {
            String localvar="";
            if (IDX <= 0) return localvar;

            String ind = "";
            for (int i = 0; i < nind; i++) ind += " ";
            localvar += ind + "*DgNote:<<" + IDX.ToString() + "@DGDgNote:" + IDX.ToString() + ">>\r\n";
            localvar += ind + "  DgNote_From: " + DgNote_From + "\r\n";
            localvar += ind + "  DgNote_Value: " + DgNote_Value + "\r\n";
            if (next != null) localvar += next.ToTagString(nind);

            return localvar;
        }
    }
}
