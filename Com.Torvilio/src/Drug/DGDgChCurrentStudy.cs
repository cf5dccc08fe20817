/*
 * Maps rows of the DgChCurrentStudy table to objects chained through the next field, so one
 * instance stands for a single row or for the head of a list of rows. Readers run a SQL query and
 * fill this instance from the first row, appending a new instance after it for each later row.
 * Writers walk the chain from the receiver and call one stored procedure per node, first copying
 * the head's XParent_IDX onto every node. Header-only readers fill just the twelve bookkeeping
 * columns and add RecordStatusEnum.HeaderOnly to XStatus. The text, tag and HTML renderers also
 * follow next, and so does ToXML when iOne is 0, so their output covers the receiver and every
 * node after it.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;
using System.Collections.Generic;

namespace Com.Torvilio.Drug
{
    /// <summary>
    /// One row of the table plus a link to the next row. Serializable covers every field, so
    /// serializing a head node also carries the nodes reachable through next.
    /// </summary>
    [Serializable]
    public class DGDgChCurrentStudy
    {
        /// <summary>
        /// Walks from this node to the end of the chain. For each node it passes that node's
        /// ChCurrentStudy_Value by reference to Helper.RemoveLink and then to Helper.SetLink with
        /// aList, so the value can be replaced in place.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGDgChCurrentStudy aDGDgChCurrentStudy = this; aDGDgChCurrentStudy != null; aDGDgChCurrentStudy = aDGDgChCurrentStudy.next)
            {
                // Removal runs before SetLink on the same node; only then does the loop move on to
                // the following node.
                XHelper.Helper.RemoveLink(ref aDGDgChCurrentStudy.ChCurrentStudy_Value);
                XHelper.Helper.SetLink(ref aDGDgChCurrentStudy.ChCurrentStudy_Value, aList);
            }
        }
        /// <summary>
        /// Row key. It is 0 until a save, after which AddDB and EditDB store the procedure's return
        /// value here. DeleteDB, ToString, ToHTML and ToTagString treat a value of zero or less as
        /// no stored row.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning chapter row. GetParentData and GetParentStr act only when it is
        /// positive. AddDB and EditDB overwrite this field on every node with the head's value
        /// before saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// When this or XParent_OBJ is empty or null, AddDB and EditDB replace it on the node
        /// itself with the default DrugChapter or DGDrugChapter before sending it.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so that a missing time can be sent as DBNull. When null, ToXML and ToString
        /// leave the entry out entirely.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// The current-row queries below compare this column with 1. The constructor and Init set
        /// it from MDGVar.XCurrent.Current.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Full loads store the column as read. Header-only loads store the column plus
        /// RecordStatusEnum.HeaderOnly, and a later save sends that sum back unchanged.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Sent as NVarChar(256). Together with the value and the parent key, it is the match key
        /// used by FindByName.
        /// </summary>
        public string ChCurrentStudy_From;
        /// <summary>
        /// Sent as NText, with no size, to the add and edit procedures.
        /// </summary>
        public string ChCurrentStudy_Value;
        /// <summary>
        /// Following node, or null at the end of the chain. The readers and XCopy set it; AddDB,
        /// EditDB, DeleteDB, ResetLink and the renderers walk it.
        /// </summary>
        public DGDgChCurrentStudy next;
        /// <summary>
        /// Set only by GetParentData, and only when XParent_IDX is positive; otherwise it stays
        /// null or keeps its earlier value.
        /// </summary>
        public DGDrugChapter aParent = null;
        /// <summary>
        /// Stamps both times with the local clock and takes the owner, privileges and current flag
        /// from MDGVar. It also sets the status to Actived, so a fresh node carries these defaults
        /// into AddDB or EditDB.
        /// </summary>
        public DGDgChCurrentStudy()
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
        /// Applies the same defaults as the constructor, but to this node only, not the chain. IDX,
        /// the parent fields, the content fields and next keep their values.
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
        /// Builds a new chapter object and loads the parent row into it through
        /// DGDrugChapter.GetDB, passing cLevel and maxLevel through unchanged.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new DGDrugChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns an empty string when there is no positive parent key. Otherwise it returns
        /// whatever DGDrugChapter.GetDisplayStr yields for that key.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX > 0)
            {
                DGDrugChapter aP = new DGDrugChapter();
                return aP.GetDisplayStr(connStr, XParent_IDX);
            }
            return "";
        }
        /// <summary>
        /// Emits a self-closing DGDgChCurrentStudytop element inside a DGDgChCurrentStudy element,
        /// optionally wrapped in sTag. Example: a two-node chain with sTag "L" and iOne 0 gives
        /// &lt;L&gt;, the first node's element, the second node's element, then &lt;/L&gt;. The
        /// wrapper appears once because each recursive call passes an empty tag.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sV = "";
            // A null or empty sTag means no outer wrapper element.
            if (sTag != "" && sTag != null)
            {
                sV += "<" + sTag + "> ";
            }
            sV += "<DGDgChCurrentStudy> ";
            sV += "<DGDgChCurrentStudytop ";
            sV += "IDX='" + IDX.ToString() + "' ";
            // IDX is always written. When iHead is positive, the parent and bookkeeping attributes
            // follow it.
            if (iHead > 0)
            {
                sV += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                sV += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                sV += "XParent_TBL='" + XParent_TBL + "' ";
                sV += "XParent_OBJ='" + XParent_OBJ + "' ";
                // A nullable time is formatted by string concatenation, which uses the current
                // culture's default DateTime text. A null time is skipped rather than written as
                // an empty attribute.
                if (XCreateTime != null)
                    sV += "XCreateTime='" + XCreateTime + "' ";
                if (XTime != null)
                    sV += "XTime='" + XTime + "' ";
                if (XOwner != null)
                    sV += "XOwner='" + XOwner + "' ";
                sV += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                sV += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                sV += "XCurrent='" + XCurrent.ToString() + "' ";
                sV += "XStatus='" + XStatus.ToString() + "' ";
            }
            // Both content values pass through SecurityElement.Escape. Quotes, ampersands and
            // angle brackets in them therefore become entities and cannot end the single-quoted
            // attribute early.
            if (ChCurrentStudy_From != null)
                sV += "ChCurrentStudy_From='" + System.Security.SecurityElement.Escape(ChCurrentStudy_From) + "' ";
            if (ChCurrentStudy_Value != null)
                sV += "ChCurrentStudy_Value='" + System.Security.SecurityElement.Escape(ChCurrentStudy_Value) + "' ";
            sV += "/>";
            sV += "</DGDgChCurrentStudy> ";
            // With iOne 0 the rest of the chain is appended after this node's closing tag; any
            // other iOne renders this node alone.
            if (iOne == 0 && next != null) sV += " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                sV += "</" + sTag + "> ";
            }
            return sV;
        }
        /// <summary>
        /// Inserts every node from this one onward, making one DgChCurrentStudyAdd call on its own
        /// connection per node. Each node's IDX is set to the key that node received, and the
        /// method returns the first positive key.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int id = 0;
            int rID = 0;
            string sS = "";
            for (DGDgChCurrentStudy aU = this; aU != null; aU = aU.next)
            {
                // Every node takes the head's parent key, so the whole chain is stored under one
                // parent whatever the later nodes held before.
                aU.XParent_IDX = XParent_IDX; // use the first one's parent_idx;
                SqlConnection aC = new SqlConnection(connStr);
                SqlCommand cmdU = new SqlCommand("DgChCurrentStudyAdd", aC);
                cmdU.CommandType = CommandType.StoredProcedure;
                SqlParameter aR = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                aR.Direction = ParameterDirection.ReturnValue;
                cmdU.Parameters.Add(aR);
                // The defaults are written onto the node before the parameters are built. As a
                // result, the null branches for the table and object parameters below are never
                // taken here.
                if (aU.XParent_TBL == "" || aU.XParent_TBL == null)
                    aU.XParent_TBL = "DrugChapter";
                if (aU.XParent_OBJ == "" || aU.XParent_OBJ == null)
                    aU.XParent_OBJ = "DGDrugChapter";
                SqlParameter aP2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                aP2.Value = aU.XSource_IDX;
                cmdU.Parameters.Add(aP2);
                SqlParameter aP3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                aP3.Value = aU.XParent_IDX;
                cmdU.Parameters.Add(aP3);
                SqlParameter aP4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aU.XParent_TBL == null)
                    aP4.Value = DBNull.Value;
                else
                    aP4.Value = aU.XParent_TBL;
                cmdU.Parameters.Add(aP4);
                SqlParameter aP5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aU.XParent_OBJ == null)
                    aP5.Value = DBNull.Value;
                else
                    aP5.Value = aU.XParent_OBJ;
                cmdU.Parameters.Add(aP5);
                SqlParameter aP6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aU.XCreateTime == null)
                    aP6.Value = DBNull.Value;
                else
                    aP6.Value = aU.XCreateTime;
                cmdU.Parameters.Add(aP6);
                SqlParameter aP7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aU.XTime == null)
                    aP7.Value = DBNull.Value;
                else
                    aP7.Value = aU.XTime;
                cmdU.Parameters.Add(aP7);
                SqlParameter aP8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aU.XOwner == null)
                    aP8.Value = DBNull.Value;
                else
                    aP8.Value = aU.XOwner;
                cmdU.Parameters.Add(aP8);
                SqlParameter aP9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                aP9.Value = aU.XReadPrvg;
                cmdU.Parameters.Add(aP9);
                SqlParameter aP10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                aP10.Value = aU.XWritePrvg;
                cmdU.Parameters.Add(aP10);
                SqlParameter aP11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                aP11.Value = aU.XCurrent;
                cmdU.Parameters.Add(aP11);
                SqlParameter aP12 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                aP12.Value = aU.XStatus;
                cmdU.Parameters.Add(aP12);
                SqlParameter aP13 = new SqlParameter("@ChCurrentStudy_From", SqlDbType.NVarChar, 256);
                if (aU.ChCurrentStudy_From == null)
                    aP13.Value = DBNull.Value;
                else
                    aP13.Value = aU.ChCurrentStudy_From;
                cmdU.Parameters.Add(aP13);
                // NText has no length argument, so the value is sent without the 256-character cap
                // that applies to the From text.
                SqlParameter aP14 = new SqlParameter("@ChCurrentStudy_Value", SqlDbType.NText);
                if (aU.ChCurrentStudy_Value == null)
                    aP14.Value = DBNull.Value;
                else
                    aP14.Value = aU.ChCurrentStudy_Value;
                cmdU.Parameters.Add(aP14);
                // Each node opens and closes its own connection. An exception from ExecuteNonQuery
                // therefore leaves the earlier nodes already inserted.
                aC.Open();
                cmdU.ExecuteNonQuery();
                aC.Close();
                // The RETURN_VALUE parameter is filled once ExecuteNonQuery completes, so reading
                // it after Close still yields the procedure's result.
                id = (int)aR.Value;
                aU.IDX = id;
                // rID keeps the first positive key. Example: returned keys 0, 17 and 18 give rID
                // 0, then 17, then stay 17, so 17 is returned.
                if (rID <= 0)
                    rID = id;
            }
            return rID;
        }
        /// <summary>
        /// Calls DgChCurrentStudyCopy with key iIDX and the given XCurrent and XStatus values, and
        /// returns the procedure's return value. It works only from iIDX, not from this object or
        /// its chain.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // A key of zero or less returns 0 without opening a connection.
            if (iIDX <= 0)
                return 0;
            SqlConnection aC = new SqlConnection(connStr);
            SqlCommand cmdU = new SqlCommand("DgChCurrentStudyCopy", aC);
            cmdU.CommandType = CommandType.StoredProcedure;
            SqlParameter aR = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            aR.Direction = ParameterDirection.ReturnValue;
            cmdU.Parameters.Add(aR);
            SqlParameter aP = new SqlParameter("@IDX", SqlDbType.Int, 4);
            aP.Value = iIDX;
            cmdU.Parameters.Add(aP);
            SqlParameter aP1 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            aP1.Value = iCurrent;
            cmdU.Parameters.Add(aP1);
            SqlParameter aP2 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            aP2.Value = iStatus;
            cmdU.Parameters.Add(aP2);
            aC.Open();
            cmdU.ExecuteNonQuery();
            // Here the return value is read before Close. Either order works, because the value is
            // set once ExecuteNonQuery returns.
            int id = (int)aR.Value;
            aC.Close();
            return id;
        }
        /// <summary>
        /// Looks up a current row under parent iParent whose From and Value both equal the given
        /// text, and returns its IDX. It returns 0 when nothing matches, because a fresh object
        /// starts with IDX 0. When several rows match, the first row read sets the result.
        /// </summary>
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            // A null sName becomes an empty string and its single quotes are doubled, while
            // sContent goes through Helper.MakeGoodSqlValue. The ntext column is cast to
            // NVARCHAR(MAX) because SQL Server does not allow ntext in an equality comparison.
            string sS = "SELECT * from [DgChCurrentStudy] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [ChCurrentStudy_From] = N'" + (sName ?? "").Replace("'", "''") + "' AND CAST([ChCurrentStudy_Value] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";
            DGDgChCurrentStudy dp = new DGDgChCurrentStudy();
            // Loads into a scratch object, so this node and its chain are left untouched by the
            // lookup.
            dp.GetDBbySql(connStr, sS, 0, -1);
            return dp.IDX;
        }
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            DGDgChCurrentStudy aU = this;
            int id = 0;
            int rID = 0;
            string sS = "";
            for (aU = this; aU != null; aU = aU.next)
            {
                aU.XParent_IDX = XParent_IDX; // use the first one's parent_idx;
                // With fCheckName, the node's own IDX is replaced by the key of a matching current
                // row under the head's parent. A matching From and Value pair therefore edits that
                // row, and no match sets IDX to 0 and forces an insert. The lookup runs after the
                // parent key is copied, so it searches under the head's parent.
                if (fCheckName)
                    aU.IDX = FindByName(connStr, aU.ChCurrentStudy_From, aU.ChCurrentStudy_Value, aU.XParent_IDX);
                SqlConnection aC = new SqlConnection(connStr);
                SqlConnection aC1 = new SqlConnection(connStr);
                // The procedure is chosen per node, so one chain can mix inserts and edits.
                sS = "DgChCurrentStudyAdd";
                if (aU.IDX > 0)
                    sS = "DgChCurrentStudyEdit";
                SqlCommand cmdU = new SqlCommand(sS, aC1);
                cmdU.CommandType = CommandType.StoredProcedure;
                SqlParameter aR = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                aR.Direction = ParameterDirection.ReturnValue;
                cmdU.Parameters.Add(aR);
                if (aU.XParent_TBL == "" || aU.XParent_TBL == null)
                    aU.XParent_TBL = "DrugChapter";
                if (aU.XParent_OBJ == "" || aU.XParent_OBJ == null)
                    aU.XParent_OBJ = "DGDrugChapter";
                SqlParameter aP2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                aP2.Value = aU.XSource_IDX;
                cmdU.Parameters.Add(aP2);
                SqlParameter aP3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                aP3.Value = aU.XParent_IDX;
                cmdU.Parameters.Add(aP3);
                SqlParameter aP4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aU.XParent_TBL == null)
                    aP4.Value = DBNull.Value;
                else
                    aP4.Value = aU.XParent_TBL;
                cmdU.Parameters.Add(aP4);
                SqlParameter aP5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aU.XParent_OBJ == null)
                    aP5.Value = DBNull.Value;
                else
                    aP5.Value = aU.XParent_OBJ;
                cmdU.Parameters.Add(aP5);
                SqlParameter aP6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aU.XCreateTime == null)
                    aP6.Value = DBNull.Value;
                else
                    aP6.Value = aU.XCreateTime;
                cmdU.Parameters.Add(aP6);
                SqlParameter aP7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aU.XTime == null)
                    aP7.Value = DBNull.Value;
                else
                    aP7.Value = aU.XTime;
                cmdU.Parameters.Add(aP7);
                SqlParameter aP8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aU.XOwner == null)
                    aP8.Value = DBNull.Value;
                else
                    aP8.Value = aU.XOwner;
                cmdU.Parameters.Add(aP8);
                SqlParameter aP9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                aP9.Value = aU.XReadPrvg;
                cmdU.Parameters.Add(aP9);
                SqlParameter aP10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                aP10.Value = aU.XWritePrvg;
                cmdU.Parameters.Add(aP10);
                SqlParameter aP11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                aP11.Value = aU.XCurrent;
                cmdU.Parameters.Add(aP11);
                SqlParameter aP12 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                aP12.Value = aU.XStatus;
                cmdU.Parameters.Add(aP12);
                SqlParameter aP13 = new SqlParameter("@ChCurrentStudy_From", SqlDbType.NVarChar, 256);
                if (aU.ChCurrentStudy_From == null)
                    aP13.Value = DBNull.Value;
                else
                    aP13.Value = aU.ChCurrentStudy_From;
                cmdU.Parameters.Add(aP13);
                SqlParameter aP14 = new SqlParameter("@ChCurrentStudy_Value", SqlDbType.NText);
                if (aU.ChCurrentStudy_Value == null)
                    aP14.Value = DBNull.Value;
                else
                    aP14.Value = aU.ChCurrentStudy_Value;
                cmdU.Parameters.Add(aP14);
                // @IDX is added only for the edit procedure; the add call gets the same parameters
                // without a key.
                if (aU.IDX > 0)
                {
                    SqlParameter aP1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    aP1.Value = aU.IDX;
                    cmdU.Parameters.Add(aP1);
                }
                aC1.Open();
                cmdU.ExecuteNonQuery();
                aC1.Close();
                id = (int)aR.Value;
                if (rID <= 0)
                    rID = id;
                // The node keeps the returned key. When that key is positive, a second EditDB on
                // the same chain sends it to the edit procedure instead of inserting again.
                aU.IDX = id;
            }
            // Logs the procedure name used for the last node, the head's From text and the first
            // returned key.
            Console.WriteLine("DGDgChCurrentStudy {0} {1}  => {2}", sS, ChCurrentStudy_From, rID.ToString());
            return rID;
        }
        /// <summary>
        /// Calls DgChCurrentStudyDelete with each node's key in chain order and returns 1. A node
        /// with IDX zero or less ends the walk and returns 0; nodes before it have already been
        /// deleted and nodes after it are left alone.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (DGDgChCurrentStudy aU = this; aU != null; aU = aU.next)
            {
                if (aU.IDX <= 0)
                    return 0;
                SqlConnection aC = new SqlConnection(connStr);
                SqlCommand cmdU = new SqlCommand("DgChCurrentStudyDelete", aC);
                cmdU.CommandType = CommandType.StoredProcedure;
                SqlParameter aR = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                aR.Direction = ParameterDirection.ReturnValue;
                cmdU.Parameters.Add(aR);
                SqlParameter aP = new SqlParameter("@IDX", SqlDbType.Int, 4);
                aP.Value = aU.IDX;
                cmdU.Parameters.Add(aP);
                aC.Open();
                cmdU.ExecuteNonQuery();
                aC.Close();
            }
            return 1;
        }
        /// <summary>
        /// Returns the key as text, followed by " : From" and " : Value" for each non-null column
        /// of the current row with that key. Example: key 42 with From "A" and a null Value gives
        /// "42 : A". When no current row exists, the result is just "42".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string disp = "" + iID;
            string sC = "SELECT ChCurrentStudy_From,ChCurrentStudy_Value FROM DgChCurrentStudy WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection aC = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sC, aC);
            aC.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0))
                    disp += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1))
                    disp += " : " + myReader.GetString(1);
            }
            myReader.Close();
            aC.Close();
            return disp;
        }
        /// <summary>
        /// Loads the row with key iID whatever its XCurrent value. It always returns 1, so a
        /// missing row shows only in this object's fields keeping their earlier values.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sQ = "SELECT * FROM DgChCurrentStudy WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, sQ, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads row iID plus its siblings, meaning rows with the same XParent_IDX and a different
        /// key. Neither branch filters on XCurrent. With no ORDER BY, the database decides the
        /// order of the rows across the UNION ALL.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sQ = "SELECT * FROM DgChCurrentStudy WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM DgChCurrentStudy WHERE " +
                "XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM DgChCurrentStudy WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, sQ, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads every current row of parent iPar as a chain headed by this object.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sQ = "SELECT * from DgChCurrentStudy where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, sQ, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Builds a chain from the query's rows: the first row overwrites this object, and each
        /// later row becomes a new node linked after the previous one. Columns are read by position
        /// 0 to 13, so the query must return them in the order of the fields. When only one row
        /// comes back, this.next is not touched, so any chain already attached stays.
        /// </summary>
        public int GetDBbySql(string connStr, String myQuery, int cLevel, int maxLevel)
        {
            DGDgChCurrentStudy aU;
            DGDgChCurrentStudy cU = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            // iF counts rows read so far; only the first row, when iF is 0, is written into this
            // object.
            int iF = 0;
            while (myReader.Read())
            {
                if (iF == 0)
                    aU = this;
                else
                    aU = new DGDgChCurrentStudy();
                iF++;
                // cU is the previous node, null before the first row, so linking starts with the
                // second row.
                if (cU != null)
                    cU.next = aU;
                // A NULL column leaves the field as it was. For new nodes that means the
                // constructor defaults; for this object it means whatever it held before the call.
                if (!myReader.IsDBNull(0))
                    aU.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    aU.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    aU.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    aU.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    aU.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    aU.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    aU.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    aU.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    aU.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    aU.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    aU.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11))
                    aU.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12))
                    aU.ChCurrentStudy_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13))
                    aU.ChCurrentStudy_Value = myReader.GetString(13);
                cU = aU;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Returns the same twelve qualified columns, in the same order, that the header queries
        /// below embed and that GetDBHeadbySql reads by position.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "DgChCurrentStudy.IDX,DgChCurrentStudy.XSource_IDX,DgChCurrentStudy.XParent_IDX,DgChCurrentStudy.XParent_TBL,DgChCurrentStudy.XParent_OBJ,DgChCurrentStudy.XCreateTime,DgChCurrentStudy.XTime,DgChCurrentStudy.XOwner,DgChCurrentStudy.XReadPrvg,DgChCurrentStudy.XWritePrvg,DgChCurrentStudy.XCurrent,DgChCurrentStudy.XStatus";
        }
        /// <summary>
        /// Header-only load of the row with key iID, without an XCurrent filter.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string sQ = "SELECT DgChCurrentStudy.IDX,DgChCurrentStudy.XSource_IDX,DgChCurrentStudy.XParent_IDX,DgChCurrentStudy.XParent_TBL,DgChCurrentStudy.XParent_OBJ,DgChCurrentStudy.XCreateTime,DgChCurrentStudy.XTime,DgChCurrentStudy.XOwner,DgChCurrentStudy.XReadPrvg,DgChCurrentStudy.XWritePrvg,DgChCurrentStudy.XCurrent,DgChCurrentStudy.XStatus FROM DgChCurrentStudy WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, sQ, cLevel, maxLevel);
            return 1;
        }
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string sQ = "SELECT DgChCurrentStudy.IDX,DgChCurrentStudy.XSource_IDX,DgChCurrentStudy.XParent_IDX,DgChCurrentStudy.XParent_TBL,DgChCurrentStudy.XParent_OBJ,DgChCurrentStudy.XCreateTime,DgChCurrentStudy.XTime,DgChCurrentStudy.XOwner,DgChCurrentStudy.XReadPrvg,DgChCurrentStudy.XWritePrvg,DgChCurrentStudy.XCurrent,DgChCurrentStudy.XStatus from DgChCurrentStudy where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, sQ, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is appended right after the table name, so it must carry its own WHERE. Example:
        /// "WHERE XParent_IDX = 5" yields "... from DgChCurrentStudy WHERE XParent_IDX = 5 AND
        /// DgChCurrentStudy.XCurrent = 1". An empty or null filter gives only the XCurrent
        /// condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string sQ = "SELECT DgChCurrentStudy.IDX,DgChCurrentStudy.XSource_IDX,DgChCurrentStudy.XParent_IDX,DgChCurrentStudy.XParent_TBL,DgChCurrentStudy.XParent_OBJ,DgChCurrentStudy.XCreateTime,DgChCurrentStudy.XTime,DgChCurrentStudy.XOwner,DgChCurrentStudy.XReadPrvg,DgChCurrentStudy.XWritePrvg,DgChCurrentStudy.XCurrent,DgChCurrentStudy.XStatus from DgChCurrentStudy ";
            if (sFilter != null && sFilter != "")
                sQ += sFilter + " AND DgChCurrentStudy.XCurrent = 1";
            else
                sQ += " WHERE DgChCurrentStudy.XCurrent = 1";
            GetDBHeadbySql(connStr, sQ, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Unlike GetDBHeadbyFilter, the query already ends in "WHERE XCurrent = 1", so sFilter
        /// must begin with a connector such as AND. Example: IsDistinct true, nMax 10 and the
        /// filter "AND XParent_IDX=5" give "SELECT DISTINCT TOP 10 ... WHERE XCurrent = 1 AND
        /// XParent_IDX=5 AND DgChCurrentStudy.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string sQ = "SELECT ";
            if (IsDistinct)
                sQ += " DISTINCT";
            // DISTINCT is placed before TOP, as SQL Server requires. An nMax of zero or less adds
            // no row limit.
            if (nMax > 0)
                sQ += " TOP " + nMax.ToString();
            sQ += " DgChCurrentStudy.IDX,DgChCurrentStudy.XSource_IDX,DgChCurrentStudy.XParent_IDX,DgChCurrentStudy.XParent_TBL,DgChCurrentStudy.XParent_OBJ,DgChCurrentStudy.XCreateTime,DgChCurrentStudy.XTime,DgChCurrentStudy.XOwner,DgChCurrentStudy.XReadPrvg,DgChCurrentStudy.XWritePrvg,DgChCurrentStudy.XCurrent,DgChCurrentStudy.XStatus from DgChCurrentStudy WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                sQ += sFilter + " AND DgChCurrentStudy.XCurrent = 1";
            GetDBHeadbySql(connStr, sQ, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Replaces every "$HEADFIELDS" in sQuery with the header column list and runs the result
        /// through GetDBHeadbySql. A query without the placeholder runs unchanged, so it must
        /// itself list the twelve columns in order.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "DgChCurrentStudy.IDX,DgChCurrentStudy.XSource_IDX,DgChCurrentStudy.XParent_IDX,DgChCurrentStudy.XParent_TBL,DgChCurrentStudy.XParent_OBJ,DgChCurrentStudy.XCreateTime,DgChCurrentStudy.XTime,DgChCurrentStudy.XOwner,DgChCurrentStudy.XReadPrvg,DgChCurrentStudy.XWritePrvg,DgChCurrentStudy.XCurrent,DgChCurrentStudy.XStatus");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Builds the chain the same way GetDBbySql does, but reads only positions 0 to 11. From
        /// and Value therefore keep their earlier or default values.
        /// </summary>
        public int GetDBHeadbySql(string connStr, String myQuery, int cLevel, int maxLevel)
        {
            DGDgChCurrentStudy aU;
            DGDgChCurrentStudy cU = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iF = 0;
            while (myReader.Read())
            {
                if (iF == 0)
                    aU = this;
                else
                    aU = new DGDgChCurrentStudy();
                iF++;
                if (cU != null)
                    cU.next = aU;
                if (!myReader.IsDBNull(0))
                    aU.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    aU.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    aU.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    aU.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    aU.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    aU.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    aU.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    aU.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    aU.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    aU.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    aU.XCurrent = myReader.GetInt32(10);
                // The HeaderOnly offset is added only when the status column is not NULL; a NULL
                // status leaves the field's prior value.
                if (!myReader.IsDBNull(11))
                    aU.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                cU = aU;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Same as the header reader above, but it also adds each node to aList in read order,
        /// including this object for the first row.
        /// </summary>
        public int GetDBHeadbySql(string connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgChCurrentStudy aU;
            DGDgChCurrentStudy cU = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iF = 0;
            while (myReader.Read())
            {
                if (iF == 0)
                    aU = this;
                else
                    aU = new DGDgChCurrentStudy();
                iF++;
                if (cU != null)
                    cU.next = aU;
                if (!myReader.IsDBNull(0))
                    aU.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    aU.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    aU.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    aU.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    aU.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    aU.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    aU.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    aU.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    aU.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    aU.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    aU.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11))
                    aU.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                // Nodes are both linked through next and added to the list, so callers can use
                // either form.
                aList.Add(aU);
                cU = aU;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Full fourteen-column reader that, like the overload above, also adds each node, starting
        /// with this object, to aList in read order.
        /// </summary>
        public int GetDBbySql(string connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgChCurrentStudy aU;
            DGDgChCurrentStudy cU = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iF = 0;
            while (myReader.Read())
            {
                if (iF == 0)
                    aU = this;
                else
                    aU = new DGDgChCurrentStudy();
                iF++;
                if (cU != null)
                    cU.next = aU;
                if (!myReader.IsDBNull(0))
                    aU.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1))
                    aU.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2))
                    aU.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3))
                    aU.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4))
                    aU.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5))
                    aU.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6))
                    aU.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7))
                    aU.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8))
                    aU.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9))
                    aU.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10))
                    aU.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11))
                    aU.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12))
                    aU.ChCurrentStudy_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13))
                    aU.ChCurrentStudy_Value = myReader.GetString(13);
                aList.Add(aU);

                cU = aU;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Follows next until it reaches the node whose next is null and returns it; a lone node
        /// returns itself. The cost grows with the chain length.
        /// </summary>
        public DGDgChCurrentStudy GetLast()
        {
            for (DGDgChCurrentStudy aCQ = this; aCQ != null; aCQ = aCQ.next)
            {
                if (aCQ.next == null)
                    return aCQ;
            }
            return null;
        }
        /// <summary>
        /// Copies every field except IDX and aParent from bp's chain into this chain. This object
        /// takes the first node's values and new nodes are created for the rest. The head keeps its
        /// own IDX and new nodes have IDX 0, so a later EditDB treats them as inserts unless
        /// fCheckName finds a match. Returns 0 for a null bp, else 1.
        /// </summary>
        public int XCopy(DGDgChCurrentStudy bp)
        {
            if (bp == null)
                return 0;
            int iC = 0;
            DGDgChCurrentStudy aCv = null;
            DGDgChCurrentStudy aDGDgChCurrentStudy = this;
            DGDgChCurrentStudy aCx = aDGDgChCurrentStudy;
            for (DGDgChCurrentStudy bP = bp; bP != null; bP = bP.next)
            {
                // aCv is the last node written. From the second source node on, a fresh node is
                // linked after it; when bp has a single node, this.next is left as it was.
                if (iC != 0)
                {
                    aDGDgChCurrentStudy = new DGDgChCurrentStudy();
                    aCv.next = aDGDgChCurrentStudy;
                }
                iC++;
                aDGDgChCurrentStudy.XSource_IDX = bP.XSource_IDX;
                aDGDgChCurrentStudy.XParent_IDX = bP.XParent_IDX;
                aDGDgChCurrentStudy.XParent_TBL = bP.XParent_TBL;
                aDGDgChCurrentStudy.XParent_OBJ = bP.XParent_OBJ;
                aDGDgChCurrentStudy.XCreateTime = bP.XCreateTime;
                aDGDgChCurrentStudy.XTime = bP.XTime;
                aDGDgChCurrentStudy.XOwner = bP.XOwner;
                aDGDgChCurrentStudy.XReadPrvg = bP.XReadPrvg;
                aDGDgChCurrentStudy.XWritePrvg = bP.XWritePrvg;
                aDGDgChCurrentStudy.XCurrent = bP.XCurrent;
                aDGDgChCurrentStudy.XStatus = bP.XStatus;
                aDGDgChCurrentStudy.ChCurrentStudy_From = bP.ChCurrentStudy_From;
                aDGDgChCurrentStudy.ChCurrentStudy_Value = bP.ChCurrentStudy_Value;
                aCv = aDGDgChCurrentStudy;
            }
            return 1;
        }
        /// <summary>
        /// Plain-text dump indented by nind spaces. Example: nind 2 and IDX 7 start with "  *IDX:
        /// 7". An iopt above 0 adds the bookkeeping lines, and nodes are separated by a blank line.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string line = "";
            // A key of zero or less returns an empty string before the recursion, so that node and
            // every node after it are left out.
            if (IDX <= 0)
                return line;
            string stabs = "";
            for (int i = 0; i < nind; i++)
                stabs += " ";
            line += stabs + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                line += stabs + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                line += stabs + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                line += stabs + "XParent_TBL: " + XParent_TBL + "\r\n";
                line += stabs + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null)
                    line += stabs + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null)
                    line += stabs + "XTime: " + XTime + "\r\n";
                if (XOwner != null)
                    line += stabs + "XOwner: " + XOwner + "\r\n";
                line += stabs + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                line += stabs + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                line += stabs + "XCurrent: " + XCurrent.ToString() + "\r\n";
                line += stabs + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            line += stabs + "ChCurrentStudy_From: " + ChCurrentStudy_From + "\r\n";
            line += stabs + "ChCurrentStudy_Value: " + ChCurrentStudy_Value + "\r\n";
            if (next != null)
                line += "\r\n" + next.ToString(nind, iopt);
            return line;
        }
        /// <summary>
        /// HTML view with the indent made of non-breaking-space entities. Each node gives a header
        /// paragraph with a link to "DGDgChCurrentStudy:" plus its key, then one paragraph for each
        /// content field. A node with a key of zero or less ends the output.
        /// </summary>
        public string ToHTML(int nind)
        {
            string line = "";
            if (IDX <= 0)
                return line;
            string stabs = "";
            for (int i = 0; i < nind; i++)
                stabs += "&nbsp;";
            line += "<P class=\"MsoNormal\"><span>" + stabs + "<b>*DgChCurrentStudy: </b></span>" + "<a href=\"DGDgChCurrentStudy:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            // The content values are HTML-encoded so that markup in them shows as text instead of
            // being parsed into the page.
            line += "<P class=\"MsoNormal\"><span>" + stabs + "&nbsp;&nbsp;<b>ChCurrentStudy_From: </b>" + System.Net.WebUtility.HtmlEncode(ChCurrentStudy_From) + "</span></P>";
            line += "<P class=\"MsoNormal\"><span>" + stabs + "&nbsp;&nbsp;<b>ChCurrentStudy_Value: </b>" + System.Net.WebUtility.HtmlEncode(ChCurrentStudy_Value) + "</span></P>";
            if (next != null)
                line += next.ToHTML(nind);
            return line;
        }
        /// <summary>
        /// Tagged text view. Example: nind 0 and IDX 7 give the header
        /// "*DgChCurrentStudy:&lt;&lt;7@DGDgChCurrentStudy:7&gt;&gt;", followed by the From and
        /// Value lines indented two more spaces. The content is not escaped, and the output stops
        /// at the first node with a key of zero or less.
        /// </summary>
        public string ToTagString(int nind)
        {
            string line = "";
            if (IDX <= 0)
                return line;
            string stabs = "";
            for (int i = 0; i < nind; i++)
                stabs += " ";
            line += stabs + "*DgChCurrentStudy:<<" + IDX.ToString() + "@DGDgChCurrentStudy:" + IDX.ToString() + ">>\r\n";
            line += stabs + "  ChCurrentStudy_From: " + ChCurrentStudy_From + "\r\n";
            line += stabs + "  ChCurrentStudy_Value: " + ChCurrentStudy_Value + "\r\n";
            if (next != null)
                line += next.ToTagString(nind);
            return line;
        }
    }
}
