/*
 * Holds song summary records as a singly linked chain of nodes joined through next, and moves them
 * between memory and the SongSummary table. The loaders run a query and fill the calling instance
 * with the first row, then append a new node for each further row. They read either all sixteen
 * columns or only the twelve header columns, and in the header case XStatus is offset by
 * RecordStatusEnum.HeaderOnly. The writers walk the chain from the calling node and send each node
 * through the SongSummaryAdd, SongSummaryEdit or SongSummaryDelete stored procedure on its own
 * connection, writing returned ids back into IDX. The same chain can be rendered as XML, indented
 * text, HTML or a tagged text form, and a parent DGSongChapter can be loaded on demand into
 * aParent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Song
{
    //-----------------------------------
    //DGSongSummary Big Data Class
    //-----------------------------------
    [Serializable]
    public class DGSongSummary
    {
        /// <summary>
        /// The readers below read these sixteen fields by ordinal 0 to 15, so the table must return
        /// its columns in exactly this field order. An IDX of zero or less means the node has no
        /// stored row yet: EditDB inserts it, DeleteDB stops at it, and ToString, ToHTML and
        /// ToTagString render nothing from it onward.
        /// </summary>
        public int IDX;              //SongSummary[IDX]
        public int XSource_IDX;      //SongSummary[XSource_IDX]
        /// <summary>
        /// AddDB and EditDB set every node in the chain to the head node's value, and GetParentData
        /// and GetParentStr only look up a chapter when it is above zero.
        /// </summary>
        public int XParent_IDX;      //SongSummary[XParent_IDX]
        /// <summary>
        /// When this is null or empty, AddDB and EditDB fill it with SongChapter and fill
        /// XParent_OBJ with DGSongChapter, and the node keeps those values.
        /// </summary>
        public string XParent_TBL;   //SongSummary[XParent_TBL]
        public string XParent_OBJ;   //SongSummary[XParent_OBJ]
        public DateTime? XCreateTime;    //SongSummary[XCreateTime]
        public DateTime? XTime;          //SongSummary[XTime]
        public string XOwner;        //SongSummary[XOwner]
        public int XReadPrvg;        //SongSummary[XReadPrvg]
        public int XWritePrvg;       //SongSummary[XWritePrvg]
        /// <summary>
        /// Most queries here only return rows where this column equals 1; GetDB, GetDBx and
        /// GetDBHead do not filter on it.
        /// </summary>
        public int XCurrent;         //SongSummary[XCurrent]
        /// <summary>
        /// Header-only loaders store the database value plus RecordStatusEnum.HeaderOnly here, so
        /// this field can differ from the stored column.
        /// </summary>
        public int XStatus;          //SongSummary[XStatus]
        public string SummarySong_From;    //SongSummary[SummarySong_From]
        /// <summary>
        /// Sent as NTEXT, which is why FindByName casts the column to NVARCHAR(MAX) before
        /// comparing it.
        /// </summary>
        public string SummarySong_Value;   //SongSummary[SummarySong_Value]
        public string SummaryNote_From;    //SongSummary[SummaryNote_From]
        public string SummaryNote_Value;   //SongSummary[SummaryNote_Value]
        /// <summary>
        /// Link to the following record; null ends the chain. Every chain-walking method starts at
        /// the instance it is called on, so calling one from a middle node skips the nodes before
        /// it.
        /// </summary>
        public DGSongSummary next;         //DGSongSummary List		
        /// <summary>
        /// Walks the chain from this node and, for both value fields of each node, calls
        /// Helper.RemoveLink before Helper.SetLink with aList. Both take the field by ref, so
        /// either may replace the stored string.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGSongSummary aData = this; aData != null; aData = aData.next)
            {
                Helper.RemoveLink(ref aData.SummarySong_Value); Helper.SetLink(ref aData.SummarySong_Value, aList);
                Helper.RemoveLink(ref aData.SummaryNote_Value); Helper.SetLink(ref aData.SummaryNote_Value, aList);
            }
            return;
        }
        //---------------------------------
        public DGSongChapter aParent = null;
        //-----------------------------------
        public DGSongSummary()
        {
            // Stamps a new record with the current time for both timestamps, with the owner,
            // privileges and current flag from MDGVar, and with the Actived status. Loaders
            // overwrite these only when a column is not NULL, so a NULL column keeps these values.
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = MDGVar.CurrentUserID;
            this.XReadPrvg = MDGVar.ReadPrivilege;
            this.XWritePrvg = MDGVar.WritePrivilege;
            this.XCurrent = (int)MDGVar.XCurrent.Current;
            this.XStatus = (int)RecordStatusEnum.Actived;
        } //DGSongSummary

	//---------------------------------
        public void Init()
        {
            // Reapplies the constructor's defaults to an existing instance; IDX, the four content
            // fields, the parent fields and next are left as they are.
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = MDGVar.CurrentUserID;
            this.XReadPrvg = MDGVar.ReadPrivilege;
            this.XWritePrvg = MDGVar.WritePrivilege;
            this.XCurrent = (int)MDGVar.XCurrent.Current;
            this.XStatus = (int)RecordStatusEnum.Actived;
        } //Init
        //-----------------------------------
        //获取父对象，一级，除了ID之外，其他字段完整
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            // Loads the chapter named by XParent_IDX into aParent through DGSongChapter.GetDB,
            // passing the level counters through. Without a positive parent id, aParent keeps its
            // previous value, which is null on a new instance.
            if (XParent_IDX > 0)
            {
                aParent = new DGSongChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        } //GetParentData
        //-----------------------------------
        public string GetParentStr(string connStr)
        {
            // Returns an empty string for a record without a positive parent; otherwise returns
            // whatever DGSongChapter.GetDisplayStr gives for that id, without storing the chapter
            // in aParent.
            if (XParent_IDX <= 0) return "";
            DGSongChapter db = new DGSongChapter();
            return db.GetDisplayStr(connStr, XParent_IDX);
        } //GetParentStr
        //---------------------
        public string ToXML(int iOne, string sTag, int iHead)
        {
            // Builds the XML by string concatenation: an optional sTag wrapper, then one
            // DGSongSummary element per node, each holding a single DGSongSummarytop element whose
            // attributes carry the fields. An iHead above zero adds the eleven header attributes
            // after IDX. The nullable timestamps use the default DateTime conversion, so their
            // text follows the current culture.
            string str = "";
            if (sTag != "" && sTag != null)
            {
                str = str + "<" + sTag + "> ";
            }
            str = str + "<DGSongSummary> ";
            str = str + "<DGSongSummarytop ";
            str = str + "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                str = str + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                str = str + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                // Null parent table and object names still produce empty attributes such as
                // XParent_TBL='', whereas null timestamps and a null owner below are left out
                // entirely.
                str = str + "XParent_TBL='" + XParent_TBL + "' ";
                str = str + "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime != null)
                    str = str + "XCreateTime='" + XCreateTime + "' ";
                if (XTime != null)
                    str = str + "XTime='" + XTime + "' ";
                if (XOwner != null)
                    str = str + "XOwner='" + XOwner + "' ";
                str = str + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                str = str + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                str = str + "XCurrent='" + XCurrent.ToString() + "' ";
                str = str + "XStatus='" + XStatus.ToString() + "' ";
            }
            // Content attributes are written only when not null, and they go through
            // SecurityElement.Escape, which turns <, >, &, double quote and apostrophe into
            // entities so each quoted attribute stays well formed.
            if (SummarySong_From != null)
                str = str + "SummarySong_From='" + System.Security.SecurityElement.Escape(SummarySong_From) + "' ";
            if (SummarySong_Value != null)
                str = str + "SummarySong_Value='" + System.Security.SecurityElement.Escape(SummarySong_Value) + "' ";
            if (SummaryNote_From != null)
                str = str + "SummaryNote_From='" + System.Security.SecurityElement.Escape(SummaryNote_From) + "' ";
            if (SummaryNote_Value != null)
                str = str + "SummaryNote_Value='" + System.Security.SecurityElement.Escape(SummaryNote_Value) + "' ";
            str = str + "/>";
            str = str + "</DGSongSummary> ";
            // With iOne equal to 0, the rest of the chain is appended recursively with an empty
            // tag, so the whole chain sits inside one sTag wrapper. For two nodes and sTag L, the
            // result reads <L> <DGSongSummary> ... </DGSongSummary>  <DGSongSummary> ...
            // </DGSongSummary> </L>. Any other iOne renders this node only.
            if (iOne == 0 && next != null)
                str = str + " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                str = str + "</" + sTag + "> ";
            }
            return str;
        } //ToXML

        //-----------------------------------
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            // Inserts every node of the chain from this one through SongSummaryAdd, using one
            // connection per node, and stores each returned id in that node's IDX. The result is
            // the first positive id returned: if the calls return 0, 7 and 9 in turn, iMinID ends
            // as 7.
            int i = 0;
            int iMinID = 0;
            for (DGSongSummary aData = this; aData != null; aData = aData.next)
            {
                // XParent_IDX here is the head node's field, so every node is attached to the
                // head's parent, whatever it held before.
                aData.XParent_IDX = XParent_IDX;
                SqlConnection conn1 = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("SongSummaryAdd", conn1);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter paraRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paraRet.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(paraRet);
                // Missing parent table and object names get the chapter defaults before the
                // parameters are built, and the node keeps them after the call.
                if (String.IsNullOrEmpty(aData.XParent_TBL))
                    aData.XParent_TBL = "SongChapter";
                if (String.IsNullOrEmpty(aData.XParent_OBJ))
                    aData.XParent_OBJ = "DGSongChapter";
                SqlParameter para2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                para2.Value = aData.XSource_IDX;
                cmd.Parameters.Add(para2);
                SqlParameter para3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                para3.Value = aData.XParent_IDX;
                cmd.Parameters.Add(para3);
                SqlParameter para4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aData.XParent_TBL == null) para4.Value = DBNull.Value;
                else para4.Value = aData.XParent_TBL;
                cmd.Parameters.Add(para4);
                SqlParameter para5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aData.XParent_OBJ == null) para5.Value = DBNull.Value;
                else para5.Value = aData.XParent_OBJ;
                cmd.Parameters.Add(para5);
                SqlParameter para6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aData.XCreateTime == null) para6.Value = DBNull.Value;
                else para6.Value = aData.XCreateTime;
                cmd.Parameters.Add(para6);
                SqlParameter para7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aData.XTime == null) para7.Value = DBNull.Value;
                else para7.Value = aData.XTime;
                cmd.Parameters.Add(para7);
                SqlParameter para8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aData.XOwner == null) para8.Value = DBNull.Value;
                else para8.Value = aData.XOwner;
                cmd.Parameters.Add(para8);
                SqlParameter para9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                para9.Value = aData.XReadPrvg;
                cmd.Parameters.Add(para9);
                SqlParameter para10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                para10.Value = aData.XWritePrvg;
                cmd.Parameters.Add(para10);
                SqlParameter para11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                para11.Value = aData.XCurrent;
                cmd.Parameters.Add(para11);
                SqlParameter para12 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                para12.Value = aData.XStatus;
                cmd.Parameters.Add(para12);
                SqlParameter para13 = new SqlParameter("@SummarySong_From", SqlDbType.NVarChar, 256);
                if (aData.SummarySong_From == null) para13.Value = DBNull.Value;
                else para13.Value = aData.SummarySong_From;
                cmd.Parameters.Add(para13);
                SqlParameter para14 = new SqlParameter("@SummarySong_Value", SqlDbType.NText);
                if (aData.SummarySong_Value == null) para14.Value = DBNull.Value;
                else para14.Value = aData.SummarySong_Value;
                cmd.Parameters.Add(para14);
                SqlParameter para15 = new SqlParameter("@SummaryNote_From", SqlDbType.NVarChar, 256);
                if (aData.SummaryNote_From == null) para15.Value = DBNull.Value;
                else para15.Value = aData.SummaryNote_From;
                cmd.Parameters.Add(para15);
                SqlParameter para16 = new SqlParameter("@SummaryNote_Value", SqlDbType.NText);
                if (aData.SummaryNote_Value == null) para16.Value = DBNull.Value;
                else para16.Value = aData.SummaryNote_Value;
                cmd.Parameters.Add(para16);
                // Each node is sent separately, so if one call throws, the nodes before it are
                // already inserted and already carry their new IDX.
                conn1.Open();
                cmd.ExecuteNonQuery();
                conn1.Close();
                // SQL Server procedure return values are integers, so the unboxing cast holds; the
                // value is taken as the new record id.
                i = (int)paraRet.Value;
                aData.IDX = i;
                if (iMinID <= 0) iMinID = i;
            }
            return iMinID;
        } //AddDB
        //-----------------------------------
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // Asks SongSummaryCopy to copy the stored record iIDX with the given XCurrent and
            // XStatus, and returns the procedure's return value. A non-positive iIDX returns 0
            // without touching the database, and the fields of this instance are neither read nor
            // changed.
            if (iIDX <= 0) return 0;
            SqlConnection conn1 = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand("SongSummaryCopy", conn1);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter paraRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            paraRet.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(paraRet);
            SqlParameter para = new SqlParameter("@IDX", SqlDbType.Int, 4);
            para.Value = iIDX;
            cmd.Parameters.Add(para);
            SqlParameter para2 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            para2.Value = iCurrent;
            cmd.Parameters.Add(para2);
            SqlParameter para3 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            para3.Value = iStatus;
            cmd.Parameters.Add(para3);
            conn1.Open();
            cmd.ExecuteNonQuery();
            // The return parameter is read before closing; it is filled once ExecuteNonQuery
            // completes.
            int iIDX2 = (int)paraRet.Value;
            conn1.Close();
            return iIDX2;
        } //CopyDB

	//-----------------------------------
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            // Matches a current row under parent iParent whose SummarySong_From equals sName and
            // whose SummarySong_Value equals sContent. Single quotes in sName are doubled, a null
            // sName compares against an empty string, and sContent goes through
            // Helper.MakeGoodSqlValue. The NTEXT value column has to be cast because SQL Server
            // does not allow = on NTEXT.
            string sqlStr = "SELECT * from [SongSummary] where XCurrent = 1 AND "
                    + "XParent_IDX=" + iParent.ToString() + " AND "
                + "[SummarySong_From] = N'" + (sName ?? "").Replace("'", "''") + "' AND CAST([SummarySong_Value] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";
            // A fresh instance has IDX 0, so the result is 0 when nothing matches, and the first
            // returned row's IDX when several rows match.
            DGSongSummary db = new DGSongSummary();
            db.GetDBbySql(connStr, sqlStr, 0, -1);
            return db.IDX;
        } //FindByName
	//-----------------------------------
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            // Saves each node of the chain from this one. A node with a positive IDX is updated
            // through SongSummaryEdit; any other node is inserted through SongSummaryAdd. The
            // returned id is then written into IDX, and, like AddDB, the method returns the first
            // positive returned id.
            DGSongSummary aData = this;
            int iMinID = 0;
            int iMinID2 = 0;
            string procName = "";
            // The head's parent id is captured before the loop and applied to every node, so all
            // saved rows share one parent.
            int iParent = XParent_IDX;
            for (; aData != null; aData = aData.next)
            {
                aData.XParent_IDX = iParent;
                // With fCheckName, the node's own IDX is discarded and replaced by the id of a
                // current row with the same parent, From text and Value text. A node with IDX 12
                // but no such row gets IDX 0 and is inserted as a new row.
                if (fCheckName)
		     aData.IDX = FindByName(connStr, aData.SummarySong_From, aData.SummarySong_Value, aData.XParent_IDX);
                SqlConnection conn2 = new SqlConnection(connStr);
                procName = "SongSummaryAdd";
                // The procedure is chosen per node, so one chain can mix inserts and edits.
                if (aData.IDX > 0) procName = "SongSummaryEdit";
                SqlCommand cmd = new SqlCommand(procName, conn2);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter paraRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paraRet.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(paraRet);
                if (String.IsNullOrEmpty(aData.XParent_TBL))
                    aData.XParent_TBL = "SongChapter";
                if (String.IsNullOrEmpty(aData.XParent_OBJ))
                    aData.XParent_OBJ = "DGSongChapter";
                SqlParameter para2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                para2.Value = aData.XSource_IDX;
                cmd.Parameters.Add(para2);
                SqlParameter para3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                para3.Value = aData.XParent_IDX;
                cmd.Parameters.Add(para3);
                SqlParameter para4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aData.XParent_TBL == null) para4.Value = DBNull.Value;
                else para4.Value = aData.XParent_TBL;
                cmd.Parameters.Add(para4);
                SqlParameter para5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aData.XParent_OBJ == null) para5.Value = DBNull.Value;
                else para5.Value = aData.XParent_OBJ;
                cmd.Parameters.Add(para5);
                SqlParameter para6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aData.XCreateTime == null) para6.Value = DBNull.Value;
                else para6.Value = aData.XCreateTime;
                cmd.Parameters.Add(para6);
                SqlParameter para7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aData.XTime == null) para7.Value = DBNull.Value;
                else para7.Value = aData.XTime;
                cmd.Parameters.Add(para7);
                SqlParameter para8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aData.XOwner == null) para8.Value = DBNull.Value;
                else para8.Value = aData.XOwner;
                cmd.Parameters.Add(para8);
                SqlParameter para9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                para9.Value = aData.XReadPrvg;
                cmd.Parameters.Add(para9);
                SqlParameter para10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                para10.Value = aData.XWritePrvg;
                cmd.Parameters.Add(para10);
                SqlParameter para11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                para11.Value = aData.XCurrent;
                cmd.Parameters.Add(para11);
                SqlParameter para12 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                para12.Value = aData.XStatus;
                cmd.Parameters.Add(para12);
                SqlParameter para13 = new SqlParameter("@SummarySong_From", SqlDbType.NVarChar, 256);
                if (aData.SummarySong_From == null) para13.Value = DBNull.Value;
                else para13.Value = aData.SummarySong_From;
                cmd.Parameters.Add(para13);
                SqlParameter para14 = new SqlParameter("@SummarySong_Value", SqlDbType.NText);
                if (aData.SummarySong_Value == null) para14.Value = DBNull.Value;
                else para14.Value = aData.SummarySong_Value;
                cmd.Parameters.Add(para14);
                SqlParameter para15 = new SqlParameter("@SummaryNote_From", SqlDbType.NVarChar, 256);
                if (aData.SummaryNote_From == null) para15.Value = DBNull.Value;
                else para15.Value = aData.SummaryNote_From;
                cmd.Parameters.Add(para15);
                SqlParameter para16 = new SqlParameter("@SummaryNote_Value", SqlDbType.NText);
                if (aData.SummaryNote_Value == null) para16.Value = DBNull.Value;
                else para16.Value = aData.SummaryNote_Value;
                cmd.Parameters.Add(para16);
                // Only the edit call gets @IDX, added after the shared parameters; the add
                // procedure receives no id.
                if (aData.IDX > 0)
                {
                    SqlParameter para1001 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    para1001.Value = aData.IDX;
                    cmd.Parameters.Add(para1001);
                }
                conn2.Open();
                cmd.ExecuteNonQuery();
                conn2.Close();
                // The returned value replaces IDX on the edit path too, so a node carries whatever
                // id the edit procedure returns.
                iMinID = (int)paraRet.Value;
                if (iMinID2 <= 0) iMinID2 = iMinID;
                aData.IDX = iMinID;
            }
            // The log line shows the procedure name used for the last node and the head node's
            // SummarySong_From, alongside the returned id.
            Console.WriteLine("DGSongSummary {0} {1}  => {2}", procName, SummarySong_From, iMinID2);
            return iMinID2;
        } //EditDB
        //-----------------------------------
        public int DeleteDB(string connStr, bool fChild)
        {
            // Deletes each node's row through SongSummaryDelete, walking from this node, and
            // returns 1 when every node is deleted. It stops with 0 at the first node whose IDX is
            // not positive, and rows before that node stay deleted: for IDX values 4, 0 and 6,
            // only row 4 is removed. Nodes in memory keep their IDX.
            for (DGSongSummary aData = this; aData != null; aData = aData.next)
            {
                if (aData.IDX <= 0) return 0;		//IDX needed
                SqlConnection conn1 = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("SongSummaryDelete", conn1);
                cmd.CommandType = CommandType.StoredProcedure;
                SqlParameter paraRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paraRet.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(paraRet);
                SqlParameter para = new SqlParameter("@IDX", SqlDbType.Int, 4);
                para.Value = aData.IDX;
                cmd.Parameters.Add(para);
                conn1.Open();
                cmd.ExecuteNonQuery();
                conn1.Close();
            }
            return 1;
        } //DeleteDB

        //-----------------------------------
        public string GetDisplayStr(string connStr, int iID)
        {
            // Builds a label that starts with the id, then appends a space, a colon, a space and
            // the text of each non-null column of the current row. For id 12 with From A, a NULL
            // value and notes B and C, the result is 12 : A : B : C. Without a current row the
            // bare id is returned, and this instance is not changed.
            string aStr = iID.ToString() + "";
            string sqlStr = "SELECT SummarySong_From,SummarySong_Value,SummaryNote_From,SummaryNote_Value FROM SongSummary "
                + "WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(sqlStr, aConn);
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            while (aReader.Read())
            {
                if (!aReader.IsDBNull(0)) aStr = aStr + " : " + aReader.GetString(0);
                if (!aReader.IsDBNull(1)) aStr = aStr + " : " + aReader.GetString(1);
                if (!aReader.IsDBNull(2)) aStr = aStr + " : " + aReader.GetString(2);
                if (!aReader.IsDBNull(3)) aStr = aStr + " : " + aReader.GetString(3);
            }
            aReader.Close();
            aConn.Close();
            return aStr;
        } //GetDisplayStr
        //-----------------------------------
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads the record with IDX iID into this instance regardless of XCurrent and always
            // returns 1, so a missing id leaves the instance as it was.
            string sqlStr = "SELECT * FROM SongSummary WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, sqlStr, cLevel, maxLevel);
            return 1;
        } //GetDB
        //-----------------------------------
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads record iID followed by every other record that shares its XParent_IDX, with no
            // XCurrent filter; the IDX != clause keeps the record itself from appearing twice.
            string sqlStr = "SELECT * FROM SongSummary WHERE IDX=" + iID.ToString() +
                " UNION ALL SELECT * FROM SongSummary WHERE XPARENT_IDX IN  " +
                "(SELECT XPARENT_IDX FROM SongSummary WHERE IDX=" + iID.ToString() + ") " +
                "AND IDX != " + iID.ToString();
            GetDBbySql(connStr, sqlStr, cLevel, maxLevel);
            return 1;
        } //GetDBx
        //-----------------------------------
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads all current records under parent iPar as a chain starting at this instance;
            // with no rows, the instance is unchanged.
            string sqlStr = "SELECT * from SongSummary where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, sqlStr, cLevel, maxLevel);
            return 1;
        } //GetDBbyPar

        //-----------------------------------
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            // Fills the chain from any query whose columns follow the field order, reading by
            // ordinal: the first row goes into this instance and each further row into a new node
            // linked after the previous one. NULL columns leave the field as it was, so on new
            // nodes they keep the constructor defaults.
            DGSongSummary aData;
            DGSongSummary lastData = null;
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(myQuery, aConn);
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int iNum = 0;
            while (aReader.Read())
            {
                // Reusing this for the first row lets callers keep their reference to the head;
                // with no rows, nothing changes.
                if (iNum == 0) aData = this;
                else aData = new DGSongSummary();
                iNum++;
                if (lastData != null) lastData.next = aData;
                if (!aReader.IsDBNull(0)) aData.IDX = aReader.GetInt32(0);
                if (!aReader.IsDBNull(1)) aData.XSource_IDX = aReader.GetInt32(1);
                if (!aReader.IsDBNull(2)) aData.XParent_IDX = aReader.GetInt32(2);
                if (!aReader.IsDBNull(3)) aData.XParent_TBL = aReader.GetString(3);
                if (!aReader.IsDBNull(4)) aData.XParent_OBJ = aReader.GetString(4);
                if (!aReader.IsDBNull(5)) aData.XCreateTime = aReader.GetDateTime(5);
                if (!aReader.IsDBNull(6)) aData.XTime = aReader.GetDateTime(6);
                if (!aReader.IsDBNull(7)) aData.XOwner = aReader.GetString(7);
                if (!aReader.IsDBNull(8)) aData.XReadPrvg = aReader.GetInt32(8);
                if (!aReader.IsDBNull(9)) aData.XWritePrvg = aReader.GetInt32(9);
                if (!aReader.IsDBNull(10)) aData.XCurrent = aReader.GetInt32(10);
                if (!aReader.IsDBNull(11)) aData.XStatus = aReader.GetInt32(11);
                if (!aReader.IsDBNull(12)) aData.SummarySong_From = aReader.GetString(12);
                // The NTEXT column is read with GetString because the provider returns it as a
                // string.
                if (!aReader.IsDBNull(13)) aData.SummarySong_Value = aReader.GetString(13);
                if (!aReader.IsDBNull(14)) aData.SummaryNote_From = aReader.GetString(14);
                if (!aReader.IsDBNull(15)) aData.SummaryNote_Value = aReader.GetString(15);
                lastData = aData;
            }
            aReader.Close();
            aConn.Close();
            return 1;
        } //GetDBbySql


	//----------------------------------------------
        public string GetDBHeadFields()
        {
            // Returns the twelve header column names, table-qualified and in the order the header
            // readers expect, for callers that compose their own header queries.
            string sqlStr = "SongSummary.IDX,SongSummary.XSource_IDX,SongSummary.XParent_IDX,SongSummary.XParent_TBL,SongSummary.XParent_OBJ,SongSummary.XCreateTime,SongSummary.XTime,SongSummary.XOwner,SongSummary.XReadPrvg,SongSummary.XWritePrvg,SongSummary.XCurrent,SongSummary.XStatus";
            return sqlStr;
        } //GetDBHeadFields

	//-----------------------------------
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads only the header columns of record iID, with no XCurrent filter; the content
            // fields are not read.
            string sqlStr = "SELECT SongSummary.IDX,SongSummary.XSource_IDX,SongSummary.XParent_IDX,SongSummary.XParent_TBL,SongSummary.XParent_OBJ,SongSummary.XCreateTime,SongSummary.XTime,SongSummary.XOwner,SongSummary.XReadPrvg,SongSummary.XWritePrvg,SongSummary.XCurrent,SongSummary.XStatus FROM SongSummary WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, sqlStr, cLevel, maxLevel);
            return 1;
        } //GetDBHead
        //-----------------------------------
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads the header columns of every current record under parent iPar.
            string sqlStr = "SELECT SongSummary.IDX,SongSummary.XSource_IDX,SongSummary.XParent_IDX,SongSummary.XParent_TBL,SongSummary.XParent_OBJ,SongSummary.XCreateTime,SongSummary.XTime,SongSummary.XOwner,SongSummary.XReadPrvg,SongSummary.XWritePrvg,SongSummary.XCurrent,SongSummary.XStatus from SongSummary where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, sqlStr, cLevel, maxLevel);
            return 1;
        } //GetDBHeadbyPar

        //-----------------------------------
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            // sFilter is appended straight after the FROM clause and followed by an AND, so it
            // must supply its own WHERE. For WHERE XParent_IDX=5, the query ends in FROM
            // SongSummary WHERE XParent_IDX=5 AND SongSummary.XCurrent = 1. A null or empty filter
            // selects every current record.
            string sqlStr = "SELECT SongSummary.IDX,SongSummary.XSource_IDX,SongSummary.XParent_IDX,SongSummary.XParent_TBL,SongSummary.XParent_OBJ,SongSummary.XCreateTime,SongSummary.XTime,SongSummary.XOwner,SongSummary.XReadPrvg,SongSummary.XWritePrvg,SongSummary.XCurrent,SongSummary.XStatus from SongSummary ";
            if (sFilter != null && sFilter != "")
                sqlStr = sqlStr + sFilter + " AND SongSummary.XCurrent = 1";
            else
                sqlStr = sqlStr + " WHERE SongSummary.XCurrent = 1";
            GetDBHeadbySql(connStr, sqlStr, cLevel, maxLevel);
            return 1;
        } //GetDBHeadbyFilter

         //-----------------------------------
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            // Same as GetDBHeadbyFilter, with optional DISTINCT and TOP: IsDistinct true with nMax
            // 10 gives SELECT  DISTINCT TOP 10 followed by the header columns, while an nMax of 0
            // or less sets no limit.
            string sqlStr = "SELECT ";
            if (IsDistinct)
		     sqlStr = sqlStr + " DISTINCT";
            if (nMax > 0)
		     sqlStr = sqlStr + " TOP "+nMax.ToString();
	     sqlStr += " SongSummary.IDX,SongSummary.XSource_IDX,SongSummary.XParent_IDX,SongSummary.XParent_TBL,SongSummary.XParent_OBJ,SongSummary.XCreateTime,SongSummary.XTime,SongSummary.XOwner,SongSummary.XReadPrvg,SongSummary.XWritePrvg,SongSummary.XCurrent,SongSummary.XStatus from SongSummary ";
            if (sFilter != null && sFilter != "")
                sqlStr = sqlStr + sFilter + " AND SongSummary.XCurrent = 1";
            else
                sqlStr = sqlStr + " WHERE SongSummary.XCurrent = 1";
            GetDBHeadbySql(connStr, sqlStr, cLevel, maxLevel);
            return 1;
        } //GetDBHeadbyFilterX
	//-------------------------------------------
        //-----------------------------------
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            // Every $HEADFIELDS token in sQuery is replaced by the header column list, so SELECT
            // $HEADFIELDS FROM SongSummary WHERE XStatus = 2 reads like the other header loaders.
            // The query must return those columns first and in that order.
            string sqlStr = sQuery.Replace("$HEADFIELDS", "SongSummary.IDX,SongSummary.XSource_IDX,SongSummary.XParent_IDX,SongSummary.XParent_TBL,SongSummary.XParent_OBJ,SongSummary.XCreateTime,SongSummary.XTime,SongSummary.XOwner,SongSummary.XReadPrvg,SongSummary.XWritePrvg,SongSummary.XCurrent,SongSummary.XStatus");
            GetDBHeadbySql(connStr, sqlStr, cLevel, maxLevel);
            return 1;
        } //GetDBHeadbySqlX

        //-----------------------------------
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            // Builds the chain like GetDBbySql but reads only the first twelve columns. New nodes
            // therefore leave the four content fields null, and the head keeps whatever content it
            // held before.
            DGSongSummary aData;
            DGSongSummary lastData = null;
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(myQuery, aConn);
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int iNum = 0;
            while (aReader.Read())
            {
                if (iNum == 0) aData = this;
                else aData = new DGSongSummary();
                iNum++;
                if (lastData != null) lastData.next = aData;
                if (!aReader.IsDBNull(0)) aData.IDX = aReader.GetInt32(0);
                if (!aReader.IsDBNull(1)) aData.XSource_IDX = aReader.GetInt32(1);
                if (!aReader.IsDBNull(2)) aData.XParent_IDX = aReader.GetInt32(2);
                if (!aReader.IsDBNull(3)) aData.XParent_TBL = aReader.GetString(3);
                if (!aReader.IsDBNull(4)) aData.XParent_OBJ = aReader.GetString(4);
                if (!aReader.IsDBNull(5)) aData.XCreateTime = aReader.GetDateTime(5);
                if (!aReader.IsDBNull(6)) aData.XTime = aReader.GetDateTime(6);
                if (!aReader.IsDBNull(7)) aData.XOwner = aReader.GetString(7);
                if (!aReader.IsDBNull(8)) aData.XReadPrvg = aReader.GetInt32(8);
                if (!aReader.IsDBNull(9)) aData.XWritePrvg = aReader.GetInt32(9);
                if (!aReader.IsDBNull(10)) aData.XCurrent = aReader.GetInt32(10);
                // The stored status is offset by RecordStatusEnum.HeaderOnly, marking nodes loaded
                // without content; EditDB and AddDB send this offset value to the procedures if
                // such a node is written back.
                if (!aReader.IsDBNull(11)) aData.XStatus = aReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                lastData = aData;
            }
            aReader.Close();
            aConn.Close();
            return 1;
        } //GetDBHeadbySql

        //-----------------------------------
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            // Same as the header reader above, but each node is also added to aList in row order,
            // so the list and the chain hold the same objects; aList must not be null once a row
            // is read.
            DGSongSummary aData;
            DGSongSummary lastData = null;
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(myQuery, aConn);
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int iNum = 0;
            while (aReader.Read())
            {
                if (iNum == 0) aData = this;
                else aData = new DGSongSummary();
                iNum++;
                if (lastData != null) lastData.next = aData;
                if (!aReader.IsDBNull(0)) aData.IDX = aReader.GetInt32(0);
                if (!aReader.IsDBNull(1)) aData.XSource_IDX = aReader.GetInt32(1);
                if (!aReader.IsDBNull(2)) aData.XParent_IDX = aReader.GetInt32(2);
                if (!aReader.IsDBNull(3)) aData.XParent_TBL = aReader.GetString(3);
                if (!aReader.IsDBNull(4)) aData.XParent_OBJ = aReader.GetString(4);
                if (!aReader.IsDBNull(5)) aData.XCreateTime = aReader.GetDateTime(5);
                if (!aReader.IsDBNull(6)) aData.XTime = aReader.GetDateTime(6);
                if (!aReader.IsDBNull(7)) aData.XOwner = aReader.GetString(7);
                if (!aReader.IsDBNull(8)) aData.XReadPrvg = aReader.GetInt32(8);
                if (!aReader.IsDBNull(9)) aData.XWritePrvg = aReader.GetInt32(9);
                if (!aReader.IsDBNull(10)) aData.XCurrent = aReader.GetInt32(10);
                if (!aReader.IsDBNull(11)) aData.XStatus = aReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                aList.Add(aData);
                lastData = aData;
            }
            aReader.Close();
            aConn.Close();
            return 1;
        } //GetDBHeadbySql
        //-----------------------------------
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            // Full-column variant that also adds each node to aList in row order; the first entry
            // is this instance itself, and aList must not be null once a row is read.
            DGSongSummary aData;
            DGSongSummary lastData = null;
            SqlConnection aConn = new SqlConnection(connStr);
            SqlCommand aCmd = new SqlCommand(myQuery, aConn);
            aConn.Open();
            SqlDataReader aReader = aCmd.ExecuteReader();
            int iNum = 0;
            while (aReader.Read())
            {
                if (iNum == 0) aData = this;
                else aData = new DGSongSummary();
                iNum++;
                if (lastData != null) lastData.next = aData;
                if (!aReader.IsDBNull(0)) aData.IDX = aReader.GetInt32(0);
                if (!aReader.IsDBNull(1)) aData.XSource_IDX = aReader.GetInt32(1);
                if (!aReader.IsDBNull(2)) aData.XParent_IDX = aReader.GetInt32(2);
                if (!aReader.IsDBNull(3)) aData.XParent_TBL = aReader.GetString(3);
                if (!aReader.IsDBNull(4)) aData.XParent_OBJ = aReader.GetString(4);
                if (!aReader.IsDBNull(5)) aData.XCreateTime = aReader.GetDateTime(5);
                if (!aReader.IsDBNull(6)) aData.XTime = aReader.GetDateTime(6);
                if (!aReader.IsDBNull(7)) aData.XOwner = aReader.GetString(7);
                if (!aReader.IsDBNull(8)) aData.XReadPrvg = aReader.GetInt32(8);
                if (!aReader.IsDBNull(9)) aData.XWritePrvg = aReader.GetInt32(9);
                if (!aReader.IsDBNull(10)) aData.XCurrent = aReader.GetInt32(10);
                if (!aReader.IsDBNull(11)) aData.XStatus = aReader.GetInt32(11);
                if (!aReader.IsDBNull(12)) aData.SummarySong_From = aReader.GetString(12);
                if (!aReader.IsDBNull(13)) aData.SummarySong_Value = aReader.GetString(13);
                if (!aReader.IsDBNull(14)) aData.SummaryNote_From = aReader.GetString(14);
                if (!aReader.IsDBNull(15)) aData.SummaryNote_Value = aReader.GetString(15);
                aList.Add(aData);
                lastData = aData;
            }
            aReader.Close();
            aConn.Close();
            return 1;
        } //GetDBbySql

	//-----------------------------------
        public DGSongSummary GetLast()
        {
            // Walks next links from this node and returns the first node whose next is null;
            // because the walk starts at this, a single node returns itself.
            for (DGSongSummary aData = this; aData != null; aData = aData.next)
            {
                if (aData.next == null) return aData;
            }
            return null;
        } //GetLast
	//-----------------------------------
        public int XCopy(DGSongSummary bp)
        {
            // Copies every field except IDX from the chain starting at bp into this chain: bp's
            // head goes into this instance, and each later node goes into a freshly created node
            // linked behind it. This instance keeps its own IDX and the new nodes start at 0, so
            // EditDB inserts them unless fCheckName finds a match. Returns 0 for a null bp,
            // otherwise 1.
            if (bp == null) return 0;
            int iNum = 0;
            DGSongSummary lastData = null;
            DGSongSummary aData = this;
            for (DGSongSummary mp = bp; mp != null; mp = mp.next)
            {
                if (iNum != 0)
                {
                    aData = new DGSongSummary();
                    // lastData is set at the end of the first pass, so it is never null when a
                    // second node is linked.
                    lastData.next = aData;
                }
                iNum++;
                aData.XSource_IDX = mp.XSource_IDX;
                aData.XParent_IDX = mp.XParent_IDX;
                aData.XParent_TBL = mp.XParent_TBL;
                aData.XParent_OBJ = mp.XParent_OBJ;
                aData.XCreateTime = mp.XCreateTime;
                aData.XTime = mp.XTime;
                aData.XOwner = mp.XOwner;
                aData.XReadPrvg = mp.XReadPrvg;
                aData.XWritePrvg = mp.XWritePrvg;
                aData.XCurrent = mp.XCurrent;
                aData.XStatus = mp.XStatus;
                aData.SummarySong_From = mp.SummarySong_From;
                aData.SummarySong_Value = mp.SummarySong_Value;
                aData.SummaryNote_From = mp.SummaryNote_From;
                aData.SummaryNote_Value = mp.SummaryNote_Value;
                lastData = aData;
            }
            return 1;
        } // XCopy
        //-----------------------------------
        public string ToString(int nind, int iopt)
        {
            // Writes one field per line with nind leading spaces and CR LF endings, adding the
            // eleven header fields when iopt is positive. A node with IDX 0 or less renders as
            // empty and stops the recursion, so for a chain with IDX 3, 0 and 5, only node 3
            // appears.
            string aStr = "";
            if (IDX <= 0) return aStr;
            string sBlank = "";
            for (int i = 0; i < nind; i++) sBlank = sBlank + " ";
            aStr = aStr + sBlank + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                aStr = aStr + sBlank + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                aStr = aStr + sBlank + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                aStr = aStr + sBlank + "XParent_TBL: " + XParent_TBL + "\r\n";
                aStr = aStr + sBlank + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null)
                    aStr = aStr + sBlank + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null)
                    aStr = aStr + sBlank + "XTime: " + XTime + "\r\n";
                if (XOwner != null)
                    aStr = aStr + sBlank + "XOwner: " + XOwner + "\r\n";
                aStr = aStr + sBlank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                aStr = aStr + sBlank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                aStr = aStr + sBlank + "XCurrent: " + XCurrent.ToString() + "\r\n";
                aStr = aStr + sBlank + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            aStr = aStr + sBlank + "SummarySong_From: " + SummarySong_From + "\r\n";
            aStr = aStr + sBlank + "SummarySong_Value: " + SummarySong_Value + "\r\n";
            aStr = aStr + sBlank + "SummaryNote_From: " + SummaryNote_From + "\r\n";
            aStr = aStr + sBlank + "SummaryNote_Value: " + SummaryNote_Value + "\r\n";
            if (next != null)
                aStr = aStr + "\r\n" + next.ToString(nind, iopt);
            return aStr;
        } //ToString
        /// <summary>
        /// Emits each node as MsoNormal paragraphs indented with nind non-breaking spaces: first a
        /// link whose href is DGSongSummary: followed by the IDX, then the four content fields
        /// HTML-encoded. Header fields are left out, and, as in ToString, a node with IDX 0 or less
        /// ends the output.
        /// </summary>
        public string ToHTML(int nind)
        {
            string aStr = "";
            if (IDX <= 0) return aStr;
            string sBlank = "";
            for (int i = 0; i < nind; i++) sBlank = sBlank + "&nbsp;";
            aStr = aStr + "<P class=\"MsoNormal\"><span>" + sBlank + "<b>*SongSummary: </b></span>" + "<a href=\"DGSongSummary:" + IDX.ToString() + "\">" + IDX.ToString() + "</a>" + "</P>";
            aStr = aStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>SummarySong_From: </b>" + System.Net.WebUtility.HtmlEncode(SummarySong_From) + "</span></P>";
            aStr = aStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>SummarySong_Value: </b>" + System.Net.WebUtility.HtmlEncode(SummarySong_Value) + "</span></P>";
            aStr = aStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>SummaryNote_From: </b>" + System.Net.WebUtility.HtmlEncode(SummaryNote_From) + "</span></P>";
            aStr = aStr + "<P class=\"MsoNormal\"><span>" + sBlank + "&nbsp;&nbsp;<b>SummaryNote_Value: </b>" + System.Net.WebUtility.HtmlEncode(SummaryNote_Value) + "</span></P>";
            if (next != null)
                aStr = aStr + next.ToHTML(nind);
            return aStr;
        } //ToHTML
        /// <summary>
        /// Plain-text form with two extra spaces before each content field and a
        /// &lt;&lt;IDX@DGSongSummary:IDX&gt;&gt; marker in the record line; IDX 7 gives
        /// *SongSummary:&lt;&lt;7@DGSongSummary:7&gt;&gt;. Content is written without encoding, and
        /// a non-positive IDX ends the output.
        /// </summary>
        public string ToTagString(int nind)
        {
            string aStr = "";
            if (IDX <= 0) return aStr;
            string sBlank = "";
            for (int i = 0; i < nind; i++) sBlank = sBlank + " ";
            aStr = aStr + sBlank + "*SongSummary:<<" + IDX.ToString() + "@DGSongSummary:" + IDX.ToString() + ">>\r\n";
            aStr = aStr + sBlank + "  SummarySong_From: " + SummarySong_From + "\r\n";
            aStr = aStr + sBlank + "  SummarySong_Value: " + SummarySong_Value + "\r\n";
            aStr = aStr + sBlank + "  SummaryNote_From: " + SummaryNote_From + "\r\n";
            aStr = aStr + sBlank + "  SummaryNote_Value: " + SummaryNote_Value + "\r\n";
            if (next != null)
                aStr = aStr + next.ToTagString(nind);
            return aStr;
        } //ToTagString
    } //DGSongSummary
} //Com.Torvilio.Song
