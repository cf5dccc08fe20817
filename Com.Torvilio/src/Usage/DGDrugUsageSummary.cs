/*
 * Maps rows of the DrugUsageSummary table to objects linked through the next field, and moves them
 * between the database, plain text, HTML and XML. An instance is the head of a chain. The loaders
 * fill this object from the first row and append one new node for each further row. The writers,
 * the delete method and the display methods walk from this node to the end of the chain. Writes
 * call stored procedures with typed parameters and read the key back from the return value into
 * IDX. Reads run SQL text and map columns by position, so select lists and reader ordinals must
 * stay in step.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Usage
{
    /// <summary>
    /// One record of DrugUsageSummary and, through next, the head of a chain of such records. The
    /// parent of each record is a DGDrugUsageChapter, reached through XParent_IDX.
    /// </summary>
    [Serializable()]
    public class DGDrugUsageSummary
    {
        /// <summary>
        /// Database key. It stays 0 until a load fills it or AddDB or EditDB writes back the stored
        /// procedure's return value. Several methods treat a value of 0 or less as "not stored":
        /// ToString, ToHTML and ToTagString return empty, DeleteDB stops, and EditDB chooses Add.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the parent chapter row. AddDB and EditDB copy the head's value onto every node
        /// before saving, and GetParentData and GetParentStr use it only when it is above 0.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// AddDB and EditDB overwrite this and XParent_OBJ with fixed names before every save, so
        /// values set by callers are not kept in the database.
        /// </summary>
        public String XParent_TBL;
        public String XParent_OBJ;

        public DateTime? XCreateTime;
        public DateTime? XTime;
        public String XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Set from MDGVar.XCurrent.Current when the object is built. The read queries that filter
        /// on XCurrent = 1 return only rows holding that value.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Holds a RecordStatusEnum value. Header-only loads add RecordStatusEnum.HeaderOnly to the
        /// stored value, so it can differ from what the row holds.
        /// </summary>
        public int XStatus;

        /// <summary>
        /// The Su prefix exists only on the C# side. The database columns and the XML attributes
        /// are named Tag, Name, PictureFile and VideoFile, and the content column is
        /// SummaryContent.
        /// </summary>
        public String SuTag;
        public String SuName;
        public String SummaryContent;
        public String SuPictureFile;
        public String SuVideoFile;

        /// <summary>
        /// Singly linked list of further records. Loaders build it, writers and renderers walk it,
        /// and a null value ends the chain.
        /// </summary>
        public DGDrugUsageSummary next = null;

        /// <summary>
        /// Walks the whole chain from this node. For each node it passes SummaryContent by
        /// reference first to Helper.RemoveLink and then to Helper.SetLink with aList, so either
        /// call may replace the stored string.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGDrugUsageSummary head = this; head != null; head = head.next)
            {
                // The order matters: RemoveLink runs on the current text before SetLink, so
                // SetLink works on whatever RemoveLink left in the field.
                Helper.RemoveLink(ref head.SummaryContent);
                Helper.SetLink(ref head.SummaryContent, aList);
            }
        }
        /// <summary>
        /// Filled only by GetParentData. It is not copied by XCopy and is not written to the
        /// database or to any output.
        /// </summary>
        public DGDrugUsageChapter aParent = null;

        /// <summary>
        /// Stamps a new record with the current time for both XCreateTime and XTime. It takes the
        /// owner and the read and write privileges from the MDGVar globals, so the values depend on
        /// the session state at construction time. Status starts as Actived.
        /// </summary>
        public DGDrugUsageSummary()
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
        /// Applies the same stamping as the constructor to an existing object, for example to reuse
        /// one before saving it as new. It leaves the key, the parent and the content fields as
        /// they were.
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
        /// Loads the parent chapter into aParent only when XParent_IDX is above 0. It passes cLevel
        /// and maxLevel on unchanged to DGDrugUsageChapter.GetDB, and leaves aParent as it was
        /// otherwise.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new DGDrugUsageChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns the parent chapter's display string from DGDrugUsageChapter.GetDisplayStr, or an
        /// empty string when XParent_IDX is 0 or negative, without querying the database.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX > 0)
            {
                DGDrugUsageChapter xx = new DGDrugUsageChapter();
                return xx.GetDisplayStr(connStr, XParent_IDX);
            }
            return "";
        }
        /// <summary>
        /// Builds XML text. The element DGDrugUsageSummary wraps an empty DGDrugUsageSummarytop
        /// element whose attributes carry the data. Example with sTag "List", iOne 0 and two nodes:
        /// "&lt;List&gt; &lt;DGDrugUsageSummary&gt; &lt;DGDrugUsageSummarytop IDX='1'
        /// .../&gt;&lt;/DGDrugUsageSummary&gt;  &lt;DGDrugUsageSummary&gt;
        /// ...&lt;/DGDrugUsageSummary&gt; &lt;/List&gt; ". iHead above 0 adds the bookkeeping
        /// attributes.
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            String bs1 = "";
            // The wrapper element is written only for a non-empty sTag. Recursive calls pass "" so
            // the wrapper surrounds the whole chain once rather than each node.
            if (sTag != "" && sTag != null)
            {
                bs1 = bs1 + "<" + sTag + "> ";
            }
            bs1 = bs1 + "<DGDrugUsageSummary> ";
            bs1 = bs1 + "<DGDrugUsageSummarytop ";
            bs1 = bs1 + "IDX='" + IDX.ToString() + "' ";

            // Bookkeeping fields are included only when iHead is above 0. The nullable times and
            // the owner are skipped when null, while the integer fields are always written.
            if (iHead > 0)
            {
                bs1 = bs1 + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                bs1 = bs1 + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                bs1 = bs1 + "XParent_TBL='" + XParent_TBL + "' ";
                bs1 = bs1 + "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime != null) bs1 = bs1 + "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null) bs1 = bs1 + "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) bs1 = bs1 + "XOwner='" + XOwner + "' ";
                bs1 = bs1 + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                bs1 = bs1 + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                bs1 = bs1 + "XCurrent='" + XCurrent.ToString() + "' ";
                bs1 = bs1 + "XStatus='" + XStatus.ToString() + "' ";
            }

            // Content attributes are left out entirely when the field is null. Otherwise
            // SecurityElement.Escape turns characters such as quote, apostrophe, ampersand and
            // angle brackets into entities, so values can sit inside the single-quoted attributes.
            if (SuTag != null) bs1 = bs1 + "Tag='" + System.Security.SecurityElement.Escape(SuTag) + "' ";
            if (SuName != null) bs1 = bs1 + "Name='" + System.Security.SecurityElement.Escape(SuName) + "' ";
            if (SummaryContent != null) bs1 = bs1 + "SummaryContent='" + System.Security.SecurityElement.Escape(SummaryContent) + "' ";
            if (SuPictureFile != null) bs1 = bs1 + "PictureFile='" + System.Security.SecurityElement.Escape(SuPictureFile) + "' ";
            if (SuVideoFile != null) bs1 = bs1 + "VideoFile='" + System.Security.SecurityElement.Escape(SuVideoFile) + "' ";

            bs1 = bs1 + "/>";
            bs1 = bs1 + "</DGDrugUsageSummary> ";
            // With iOne equal to 0 the rest of the chain is appended by recursion, so the call
            // depth equals the chain length. Any other iOne writes this node only.
            if (iOne == 0 && next != null) bs1 = bs1 + " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null)
            {
                bs1 = bs1 + "</" + sTag + "> ";
            }
            return bs1;
        }

        /// <summary>
        /// Inserts every node of the chain through the DrugUsageSummaryAdd procedure, one
        /// connection and one call per node. Each node's IDX is set from the procedure's return
        /// value, and the method returns the first key above 0. Example: three nodes that get 41,
        /// 42 and 43 return 41; if the first returns 0 and the second 42, the result is 42.
        /// fCheckName is not read.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int lastIDX = 0;
            int nIDX = 0;
            // The loop variable is named head but is the node being saved. this stays the chain
            // head, which is where the parent key is copied from.
            for (DGDrugUsageSummary head = this; head != null; head = head.next)
            {
                // Every node is saved under the head's parent, whatever XParent_IDX it held
                // before.
                head.XParent_IDX = this.XParent_IDX;
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("DrugUsageSummaryAdd", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                // The procedure's return value is the new key. Reading it requires
                // ParameterDirection.ReturnValue, and it is read only after ExecuteNonQuery.
                SqlParameter parm_Ret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parm_Ret.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(parm_Ret);

                // These fixed names are assigned to the node itself, not only to the parameters,
                // so the in-memory object matches what is stored.
                head.XParent_TBL = "DrugUsageChapter";
                head.XParent_OBJ = "DGDrugUsageChapter";
                SqlParameter parm_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parm_XSource_IDX.Value = head.XSource_IDX;
                cmd.Parameters.Add(parm_XSource_IDX);
                SqlParameter parm_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parm_XParent_IDX.Value = head.XParent_IDX;
                cmd.Parameters.Add(parm_XParent_IDX);
                SqlParameter parm_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                // Each reference-typed or nullable field goes in as DBNull when it is null, since
                // a null Value would not send a database NULL. Value types such as the privileges
                // are always sent as they are.
                if (head.XParent_TBL == null) parm_XParent_TBL.Value = System.DBNull.Value;
                else parm_XParent_TBL.Value = head.XParent_TBL;
                cmd.Parameters.Add(parm_XParent_TBL);
                SqlParameter parm_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (head.XParent_OBJ == null) parm_XParent_OBJ.Value = System.DBNull.Value;
                else parm_XParent_OBJ.Value = head.XParent_OBJ;
                cmd.Parameters.Add(parm_XParent_OBJ);
                SqlParameter parm_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (head.XCreateTime == null) parm_XCreateTime.Value = System.DBNull.Value;
                else parm_XCreateTime.Value = head.XCreateTime;
                cmd.Parameters.Add(parm_XCreateTime);
                SqlParameter parm_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (head.XTime == null) parm_XTime.Value = System.DBNull.Value;
                else parm_XTime.Value = head.XTime;
                cmd.Parameters.Add(parm_XTime);
                SqlParameter parm_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (head.XOwner == null) parm_XOwner.Value = System.DBNull.Value;
                else parm_XOwner.Value = head.XOwner;
                cmd.Parameters.Add(parm_XOwner);
                SqlParameter parm_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parm_XReadPrvg.Value = head.XReadPrvg;
                cmd.Parameters.Add(parm_XReadPrvg);
                SqlParameter parm_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parm_XWritePrvg.Value = head.XWritePrvg;
                cmd.Parameters.Add(parm_XWritePrvg);
                SqlParameter parm_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parm_XCurrent.Value = head.XCurrent;
                cmd.Parameters.Add(parm_XCurrent);
                SqlParameter parm_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parm_XStatus.Value = head.XStatus;
                cmd.Parameters.Add(parm_XStatus);

                SqlParameter parm_Tag = new SqlParameter("@Tag", SqlDbType.NVarChar, 32);
                if (head.SuTag == null) parm_Tag.Value = System.DBNull.Value;
                else parm_Tag.Value = head.SuTag;
                cmd.Parameters.Add(parm_Tag);
                SqlParameter parm_Name = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (head.SuName == null) parm_Name.Value = System.DBNull.Value;
                else parm_Name.Value = head.SuName;
                cmd.Parameters.Add(parm_Name);
                // The content is sent as NText with no size, unlike the sized NVarChar fields, so
                // its length is not capped here.
                SqlParameter parm_SummaryContent = new SqlParameter("@SummaryContent", SqlDbType.NText);
                if (head.SummaryContent == null) parm_SummaryContent.Value = System.DBNull.Value;
                else parm_SummaryContent.Value = head.SummaryContent;
                cmd.Parameters.Add(parm_SummaryContent);
                SqlParameter parm_PictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (head.SuPictureFile == null) parm_PictureFile.Value = System.DBNull.Value;
                else parm_PictureFile.Value = head.SuPictureFile;
                cmd.Parameters.Add(parm_PictureFile);
                SqlParameter parm_VideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (head.SuVideoFile == null) parm_VideoFile.Value = System.DBNull.Value;
                else parm_VideoFile.Value = head.SuVideoFile;
                cmd.Parameters.Add(parm_VideoFile);

                // A connection is opened and closed around each single procedure call, so saving a
                // chain of n nodes opens n connections in turn.
                conn.Open();
                #region SPCALL
                // DATABASE OPERATION
                cmd.ExecuteNonQuery();
                conn.Close();
                // The cast assumes the procedure returned an integer, which SQL Server return
                // values are.
                lastIDX = (int)parm_Ret.Value;
                #endregion
                head.IDX = lastIDX;
                if (fChild)
                {
                }
                // Only the first key above 0 is kept for the result. Later nodes still get their
                // own IDX.
                if (nIDX <= 0) nIDX = lastIDX;
            }
            return nIDX;
        }
        /// <summary>
        /// Calls DrugUsageSummaryCopy for the row iIDX and passes the XCurrent and XStatus values
        /// for the copy. It returns the procedure's return value and does not touch this object's
        /// fields.
        /// </summary>
        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
        {
            // A key of 0 or less returns 0 before any connection is made.
            if (iIDX <= 0) return 0;
            // Database operation
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand("DrugUsageSummaryCopy", conn);
            cmd.CommandType = CommandType.StoredProcedure;

            SqlParameter parm_Ret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parm_Ret.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(parm_Ret);

            SqlParameter parm_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parm_IDX.Value = iIDX;
            cmd.Parameters.Add(parm_IDX);
            SqlParameter parm_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parm_XCurrent.Value = iCurrent;
            cmd.Parameters.Add(parm_XCurrent);
            SqlParameter parm_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parm_XStatus.Value = iStatus;
            cmd.Parameters.Add(parm_XStatus);

            conn.Open();

            #region SPCALL
            // DATABASE OPERATION
            cmd.ExecuteNonQuery();
            // Here the return value is read before the connection is closed, while other methods
            // read it after. Either works once ExecuteNonQuery has finished.
            int iRet = (int)parm_Ret.Value;
            conn.Close();

            #endregion

            return iRet;
        }
        /// <summary>
        /// Returns the IDX of a current row under iParent whose Name and SummaryContent both equal
        /// the given values, or 0 when none matches, because a fresh object keeps IDX 0 when no row
        /// is read. If several rows match, the first row read supplies the key.
        /// </summary>
        public int FindByName(String connStr, String sName, String sContent, int iParent)
        {
            // SummaryContent is cast to NVARCHAR(MAX) because SQL Server does not allow = on ntext
            // columns. Quotes in the name are doubled, and the content goes through
            // Helper.MakeGoodSqlValue. A null name is compared as "".
            String myQuery = "SELECT * from [DrugUsageSummary] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND Name = N'" + (sName ?? "").Replace("'", "''") + "' AND CAST(SummaryContent AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";
            DGDrugUsageSummary xx = new DGDrugUsageSummary();
            xx.GetDBbySql(connStr, myQuery, 0, -1);
            return xx.IDX;
        }
        /// <summary>
        /// Saves every node of the chain, choosing per node between DrugUsageSummaryEdit, when IDX
        /// is above 0, and DrugUsageSummaryAdd. The return value becomes the node's IDX in both
        /// modes. It returns the first key above 0, as AddDB does.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            int lastIDX = 0;
            int nIDX = 0;
            string sMode = "";
            for (DGDrugUsageSummary head2 = this; head2 != null; head2 = head2.next)
            {
                head2.XParent_IDX = this.XParent_IDX;
                // With fCheckName, the node's own IDX is replaced by the key of a matching row
                // under the same parent, or by 0. A node matching no existing row is therefore
                // added, even if it held a key. Example: name "A" with equal content already
                // stored as row 9 makes IDX 9 and selects Edit.
                if (fCheckName) head2.IDX = FindByName(connStr, head2.SuName, head2.SummaryContent, head2.XParent_IDX);
                SqlConnection conn = new SqlConnection(connStr);
                SqlConnection conn2 = new SqlConnection(connStr);

                sMode = "DrugUsageSummaryAdd";
                // The mode depends on IDX after the optional lookup, so the lookup decides between
                // insert and update.
                if (head2.IDX > 0) sMode = "DrugUsageSummaryEdit";
                SqlCommand cmd = new SqlCommand(sMode, conn2);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter parm_Ret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parm_Ret.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(parm_Ret);

                head2.XParent_TBL = "DrugUsageChapter";
                head2.XParent_OBJ = "DGDrugUsageChapter";
                SqlParameter parm_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parm_XSource_IDX.Value = head2.XSource_IDX;
                cmd.Parameters.Add(parm_XSource_IDX);
                SqlParameter parm_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parm_XParent_IDX.Value = head2.XParent_IDX;
                cmd.Parameters.Add(parm_XParent_IDX);
                SqlParameter parm_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (head2.XParent_TBL == null) parm_XParent_TBL.Value = System.DBNull.Value;
                else parm_XParent_TBL.Value = head2.XParent_TBL;
                cmd.Parameters.Add(parm_XParent_TBL);
                SqlParameter parm_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (head2.XParent_OBJ == null) parm_XParent_OBJ.Value = System.DBNull.Value;
                else parm_XParent_OBJ.Value = head2.XParent_OBJ;
                cmd.Parameters.Add(parm_XParent_OBJ);
                SqlParameter parm_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (head2.XCreateTime == null) parm_XCreateTime.Value = System.DBNull.Value;
                else parm_XCreateTime.Value = head2.XCreateTime;
                cmd.Parameters.Add(parm_XCreateTime);
                SqlParameter parm_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (head2.XTime == null) parm_XTime.Value = System.DBNull.Value;
                else parm_XTime.Value = head2.XTime;
                cmd.Parameters.Add(parm_XTime);
                SqlParameter parm_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (head2.XOwner == null) parm_XOwner.Value = System.DBNull.Value;
                else parm_XOwner.Value = head2.XOwner;
                cmd.Parameters.Add(parm_XOwner);
                SqlParameter parm_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parm_XReadPrvg.Value = head2.XReadPrvg;
                cmd.Parameters.Add(parm_XReadPrvg);
                SqlParameter parm_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parm_XWritePrvg.Value = head2.XWritePrvg;
                cmd.Parameters.Add(parm_XWritePrvg);
                SqlParameter parm_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parm_XCurrent.Value = head2.XCurrent;
                cmd.Parameters.Add(parm_XCurrent);
                SqlParameter parm_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parm_XStatus.Value = head2.XStatus;
                cmd.Parameters.Add(parm_XStatus);

                SqlParameter parm_Tag = new SqlParameter("@Tag", SqlDbType.NVarChar, 32);
                if (head2.SuTag == null) parm_Tag.Value = System.DBNull.Value;
                else parm_Tag.Value = head2.SuTag;
                cmd.Parameters.Add(parm_Tag);
                SqlParameter parm_Name = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (head2.SuName == null) parm_Name.Value = System.DBNull.Value;
                else parm_Name.Value = head2.SuName;
                cmd.Parameters.Add(parm_Name);
                SqlParameter parm_SummaryContent = new SqlParameter("@SummaryContent", SqlDbType.NText);
                if (head2.SummaryContent == null) parm_SummaryContent.Value = System.DBNull.Value;
                else parm_SummaryContent.Value = head2.SummaryContent;
                cmd.Parameters.Add(parm_SummaryContent);
                SqlParameter parm_PictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (head2.SuPictureFile == null) parm_PictureFile.Value = System.DBNull.Value;
                else parm_PictureFile.Value = head2.SuPictureFile;
                cmd.Parameters.Add(parm_PictureFile);
                SqlParameter parm_VideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (head2.SuVideoFile == null) parm_VideoFile.Value = System.DBNull.Value;
                else parm_VideoFile.Value = head2.SuVideoFile;
                cmd.Parameters.Add(parm_VideoFile);
                // @IDX is added only in Edit mode. The Add call gets the same parameter list
                // without a key.
                if (head2.IDX > 0)
                {
                    SqlParameter parm_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    parm_IDX.Value = head2.IDX;
                    cmd.Parameters.Add(parm_IDX);
                }
                conn2.Open();
                #region SPCALL
                // DATABASE OPERATION
                cmd.ExecuteNonQuery();
                conn2.Close();
                // As in AddDB, the key comes from the procedure's return value and is stored on
                // the node after the loop step below.
                lastIDX = (int)parm_Ret.Value;
                #endregion
                if (fChild)
                {
                }
                // The first key above 0 becomes the result. The node's IDX is then set to what the
                // procedure returned, replacing the key it was edited under.
                if (nIDX <= 0) nIDX = lastIDX;
                head2.IDX = lastIDX;
            }
            // Writes one line per call to the console, after the loop, with the procedure name
            // used for the last node, this head's SuName and the returned key.
            Console.WriteLine("DGDrugUsageSummary {0} {1}  => {2}", sMode, SuName, nIDX);
            return nIDX;
        }
        /// <summary>
        /// Calls DrugUsageSummaryDelete for each node in turn and returns 1 after the last one. It
        /// returns 0 at the first node with IDX of 0 or less. Nodes before that one have already
        /// been deleted, and nodes after it are left in the database. fChild is not acted on.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            for (DGDrugUsageSummary head = this; head != null; head = head.next)
            {
                if (fChild)
                {
                }
                // The check runs before any connection is opened for this node, so an unsaved head
                // deletes nothing.
                if (head.IDX <= 0) return 0;
                // Database delete operation
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("DrugUsageSummaryDelete", conn);
                cmd.CommandType = CommandType.StoredProcedure;

                SqlParameter parm_Ret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parm_Ret.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(parm_Ret);

                SqlParameter parm_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                parm_IDX.Value = head.IDX;
                cmd.Parameters.Add(parm_IDX);

                conn.Open();

                #region SPCALL
                // DATABASE OPERATION
                    cmd.ExecuteNonQuery();
                    conn.Close();
                #endregion
            }
            return 1;
        }
        /// <summary>
        /// Builds a label of the key followed by the row's Tag and Name, each prefixed with " : "
        /// and skipped when null. Example: key 7 with Tag "A" and Name "B" gives "7 : A : B". A
        /// missing or non-current row gives just "7".
        /// </summary>
        public String GetDisplayStr(String connStr, int iID)
        {
            String outStr = iID.ToString() ?? "";
            String MyQuery = "SELECT Tag,Name FROM DrugUsageSummary WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(MyQuery, conn);
            conn.Open();
            SqlDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                if (!reader.IsDBNull(0)) outStr = outStr + " : " + reader.GetString(0);
                if (!reader.IsDBNull(1)) outStr = outStr + " : " + reader.GetString(1);
            }
            // always call Close when done reading.
            reader.Close();
            // and close the connection as well.
            conn.Close();

            return outStr;
        }

        /// <summary>
        /// Loads the row with key iID into this object, without the XCurrent filter, so non-current
        /// rows are also found. It always returns 1, even when no row exists.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            String MyQuery = "SELECT * FROM DrugUsageSummary WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, MyQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the row iID followed by its siblings, meaning the other rows sharing its
        /// XParent_IDX, into this chain. The subquery finds the parent key, and the IDX !=
        /// condition keeps the row from appearing twice. Neither part filters on XCurrent.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            String MyQuery = "SELECT * FROM DrugUsageSummary WHERE IDX=" + iID.ToString()
                + " UNION ALL SELECT * FROM DrugUsageSummary WHERE XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM DrugUsageSummary WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, MyQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the current rows under parent iPar into this chain. With no rows, this object
        /// stays unchanged.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            String MyQuery = "SELECT * from DrugUsageSummary where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, MyQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Runs any query and turns its rows into a chain headed by this object. The select list
        /// must return the 17 columns in the order read below, which SELECT * gives when the
        /// table's columns are in that order. cLevel and maxLevel are not read.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            DGDrugUsageSummary head;
            DGDrugUsageSummary cur = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader reader = cmd.ExecuteReader();
            // Call Read before accessing data.
            int ncount = 0;
            while (reader.Read())
            {
                // The first row fills this object itself, so callers keep their reference to the
                // head. Each later row gets a new node appended after the previous one. With a
                // single row, the existing next link is left as it was.
                if (ncount == 0)
                    head = this;
                else
                    head = new DGDrugUsageSummary();
                ncount++;
                if (cur != null) cur.next = head;
                // Null columns are skipped rather than cleared, so fields keep their earlier
                // values, such as the constructor's timestamps, when a column is NULL.
                if (!reader.IsDBNull(0)) head.IDX = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) head.XSource_IDX = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) head.XParent_IDX = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) head.XParent_TBL = reader.GetString(3);
                if (!reader.IsDBNull(4)) head.XParent_OBJ = reader.GetString(4);
                if (!reader.IsDBNull(5)) head.XCreateTime = reader.GetDateTime(5);
                if (!reader.IsDBNull(6)) head.XTime = reader.GetDateTime(6);
                if (!reader.IsDBNull(7)) head.XOwner = reader.GetString(7);
                if (!reader.IsDBNull(8)) head.XReadPrvg = reader.GetInt32(8);
                if (!reader.IsDBNull(9)) head.XWritePrvg = reader.GetInt32(9);
                if (!reader.IsDBNull(10)) head.XCurrent = reader.GetInt32(10);
                if (!reader.IsDBNull(11)) head.XStatus = reader.GetInt32(11);
                if (!reader.IsDBNull(12)) head.SuTag = reader.GetString(12);
                if (!reader.IsDBNull(13)) head.SuName = reader.GetString(13);
                if (!reader.IsDBNull(14)) head.SummaryContent = reader.GetString(14);
                if (!reader.IsDBNull(15)) head.SuPictureFile = reader.GetString(15);
                if (!reader.IsDBNull(16)) head.SuVideoFile = reader.GetString(16);
                cur = head;
            }
            // always call Close when done reading.
            reader.Close();
            // and close the connection as well.
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Returns the 13 header columns in the order GetDBHeadbySql reads them, for callers
        /// composing their own header queries. Name comes last, at ordinal 12, and Tag and the
        /// content fields are excluded.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "DrugUsageSummary.IDX,DrugUsageSummary.XSource_IDX,DrugUsageSummary.XParent_IDX,DrugUsageSummary.XParent_TBL,DrugUsageSummary.XParent_OBJ,DrugUsageSummary.XCreateTime,DrugUsageSummary.XTime,DrugUsageSummary.XOwner,DrugUsageSummary.XReadPrvg,DrugUsageSummary.XWritePrvg,DrugUsageSummary.XCurrent,DrugUsageSummary.XStatus,DrugUsageSummary.Name";
        }
        /// <summary>
        /// Loads only the header columns of row iID into this object, again without an XCurrent
        /// filter.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            String MyQuery = "SELECT DrugUsageSummary.IDX,DrugUsageSummary.XSource_IDX,DrugUsageSummary.XParent_IDX,DrugUsageSummary.XParent_TBL,DrugUsageSummary.XParent_OBJ,DrugUsageSummary.XCreateTime,DrugUsageSummary.XTime,DrugUsageSummary.XOwner,DrugUsageSummary.XReadPrvg,DrugUsageSummary.XWritePrvg,DrugUsageSummary.XCurrent,DrugUsageSummary.XStatus,DrugUsageSummary.Name FROM DrugUsageSummary WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, MyQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the header columns of the current rows under parent iPar into this chain.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            String MyQuery = "SELECT DrugUsageSummary.IDX,DrugUsageSummary.XSource_IDX,DrugUsageSummary.XParent_IDX,DrugUsageSummary.XParent_TBL,DrugUsageSummary.XParent_OBJ,DrugUsageSummary.XCreateTime,DrugUsageSummary.XTime,DrugUsageSummary.XOwner,DrugUsageSummary.XReadPrvg,DrugUsageSummary.XWritePrvg,DrugUsageSummary.XCurrent,DrugUsageSummary.XStatus,DrugUsageSummary.Name from DrugUsageSummary where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, MyQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter must begin with its own WHERE clause, because the XCurrent condition is appended
        /// with AND. Example: "WHERE XParent_IDX = 5" gives "...from DrugUsageSummary WHERE
        /// XParent_IDX = 5 AND DrugUsageSummary.XCurrent = 1". An empty or null filter gives the
        /// XCurrent condition alone.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, String sFilter, int cLevel, int maxLevel)
        {
            String MyQuery = "SELECT DrugUsageSummary.IDX,DrugUsageSummary.XSource_IDX,DrugUsageSummary.XParent_IDX,DrugUsageSummary.XParent_TBL,DrugUsageSummary.XParent_OBJ,DrugUsageSummary.XCreateTime,DrugUsageSummary.XTime,DrugUsageSummary.XOwner,DrugUsageSummary.XReadPrvg,DrugUsageSummary.XWritePrvg,DrugUsageSummary.XCurrent,DrugUsageSummary.XStatus,DrugUsageSummary.Name from DrugUsageSummary ";
            if (sFilter != null && sFilter != "") MyQuery = MyQuery + sFilter + " AND DrugUsageSummary.XCurrent = 1";
            else MyQuery = MyQuery + " WHERE DrugUsageSummary.XCurrent = 1";
            GetDBHeadbySql(connStr, MyQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Same filter rule as GetDBHeadbyFilter, with optional DISTINCT and a row cap. Example:
        /// IsDistinct true and nMax 10 give "SELECT  DISTINCT TOP 10 DrugUsageSummary.IDX,...". An
        /// nMax of 0 or less leaves out TOP.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, String sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            String MyQuery = "SELECT ";
            if (IsDistinct) MyQuery = MyQuery + " DISTINCT";
            if (nMax > 0) MyQuery = MyQuery + " TOP " + nMax.ToString();
            MyQuery = MyQuery + " DrugUsageSummary.IDX,DrugUsageSummary.XSource_IDX,DrugUsageSummary.XParent_IDX,DrugUsageSummary.XParent_TBL,DrugUsageSummary.XParent_OBJ,DrugUsageSummary.XCreateTime,DrugUsageSummary.XTime,DrugUsageSummary.XOwner,DrugUsageSummary.XReadPrvg,DrugUsageSummary.XWritePrvg,DrugUsageSummary.XCurrent,DrugUsageSummary.XStatus,DrugUsageSummary.Name from DrugUsageSummary ";
            if (sFilter != null && sFilter != "") MyQuery = MyQuery + sFilter + " AND DrugUsageSummary.XCurrent = 1";
            else MyQuery = MyQuery + " WHERE DrugUsageSummary.XCurrent = 1";
            GetDBHeadbySql(connStr, MyQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// The caller writes the full query and puts $HEADFIELDS where the select list belongs.
        /// Every occurrence is replaced with the 13 header columns, so the result matches
        /// GetDBHeadbySql's ordinals.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, String sQuery, int cLevel, int maxLevel)
        {
            String MyQuery = sQuery.Replace("$HEADFIELDS", "DrugUsageSummary.IDX,DrugUsageSummary.XSource_IDX,DrugUsageSummary.XParent_IDX,DrugUsageSummary.XParent_TBL,DrugUsageSummary.XParent_OBJ,DrugUsageSummary.XCreateTime,DrugUsageSummary.XTime,DrugUsageSummary.XOwner,DrugUsageSummary.XReadPrvg,DrugUsageSummary.XWritePrvg,DrugUsageSummary.XCurrent,DrugUsageSummary.XStatus,DrugUsageSummary.Name");
            GetDBHeadbySql(connStr, MyQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Like GetDBbySql, but reads only the 13 header columns. Tag, content, picture and video
        /// are left as they were, so a node loaded this way is incomplete and should not be saved
        /// as if full.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            DGDrugUsageSummary head;
            DGDrugUsageSummary cur = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader reader = cmd.ExecuteReader();
            // Call Read before accessing data.
            int ncount = 0;
            while (reader.Read())
            {
                if (ncount == 0)
                    head = this;
                else
                    head = new DGDrugUsageSummary();
                ncount++;
                if (cur != null) cur.next = head;
                if (!reader.IsDBNull(0)) head.IDX = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) head.XSource_IDX = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) head.XParent_IDX = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) head.XParent_TBL = reader.GetString(3);
                if (!reader.IsDBNull(4)) head.XParent_OBJ = reader.GetString(4);
                if (!reader.IsDBNull(5)) head.XCreateTime = reader.GetDateTime(5);
                if (!reader.IsDBNull(6)) head.XTime = reader.GetDateTime(6);
                if (!reader.IsDBNull(7)) head.XOwner = reader.GetString(7);
                if (!reader.IsDBNull(8)) head.XReadPrvg = reader.GetInt32(8);
                if (!reader.IsDBNull(9)) head.XWritePrvg = reader.GetInt32(9);
                if (!reader.IsDBNull(10)) head.XCurrent = reader.GetInt32(10);
                // RecordStatusEnum.HeaderOnly is added to the stored status to mark the node as
                // partly loaded. Saving the node would send the sum back as XStatus.
                if (!reader.IsDBNull(11)) head.XStatus = reader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                // Name arrives at ordinal 12 here, whereas the full loaders read Tag at 12 and
                // Name at 13.
                if (!reader.IsDBNull(12)) head.SuName = reader.GetString(12);
                cur = head;
            }
            // always call Close when done reading.
            reader.Close();
            // and close the connection as well.
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Same mapping as the header loader above. Every node, this head included, is also added
        /// to aList in row order, so the list and the chain hold the same objects. aList must not
        /// be null.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsageSummary head;
            DGDrugUsageSummary cur = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader reader = cmd.ExecuteReader();
            // Call Read before accessing data.
            int ncount = 0;
            while (reader.Read())
            {
                if (ncount == 0)
                    head = this;
                else
                    head = new DGDrugUsageSummary();
                ncount++;

                if (cur != null) cur.next = head;
                if (!reader.IsDBNull(0)) head.IDX = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) head.XSource_IDX = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) head.XParent_IDX = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) head.XParent_TBL = reader.GetString(3);
                if (!reader.IsDBNull(4)) head.XParent_OBJ = reader.GetString(4);
                if (!reader.IsDBNull(5)) head.XCreateTime = reader.GetDateTime(5);
                if (!reader.IsDBNull(6)) head.XTime = reader.GetDateTime(6);
                if (!reader.IsDBNull(7)) head.XOwner = reader.GetString(7);
                if (!reader.IsDBNull(8)) head.XReadPrvg = reader.GetInt32(8);
                if (!reader.IsDBNull(9)) head.XWritePrvg = reader.GetInt32(9);
                if (!reader.IsDBNull(10)) head.XCurrent = reader.GetInt32(10);
                if (!reader.IsDBNull(11)) head.XStatus = reader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!reader.IsDBNull(12)) head.SuName = reader.GetString(12);
                aList.Add(head);
                cur = head;
            }
            // always call Close when done reading.
            reader.Close();
            // and close the connection as well.
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Full-row version of the list loader: builds the chain from all 17 columns and adds each
        /// node, this head included, to aList in row order.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsageSummary head;
            DGDrugUsageSummary cur = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader reader = cmd.ExecuteReader();
            // Call Read before accessing data.
            int ncount = 0;
            while (reader.Read())
            {
                if (ncount == 0)
                    head = this;
                else
                    head = new DGDrugUsageSummary();
                ncount++;

                if (cur != null) cur.next = head;
                if (!reader.IsDBNull(0)) head.IDX = reader.GetInt32(0);
                if (!reader.IsDBNull(1)) head.XSource_IDX = reader.GetInt32(1);
                if (!reader.IsDBNull(2)) head.XParent_IDX = reader.GetInt32(2);
                if (!reader.IsDBNull(3)) head.XParent_TBL = reader.GetString(3);
                if (!reader.IsDBNull(4)) head.XParent_OBJ = reader.GetString(4);
                if (!reader.IsDBNull(5)) head.XCreateTime = reader.GetDateTime(5);
                if (!reader.IsDBNull(6)) head.XTime = reader.GetDateTime(6);
                if (!reader.IsDBNull(7)) head.XOwner = reader.GetString(7);
                if (!reader.IsDBNull(8)) head.XReadPrvg = reader.GetInt32(8);
                if (!reader.IsDBNull(9)) head.XWritePrvg = reader.GetInt32(9);
                if (!reader.IsDBNull(10)) head.XCurrent = reader.GetInt32(10);
                if (!reader.IsDBNull(11)) head.XStatus = reader.GetInt32(11);
                if (!reader.IsDBNull(12)) head.SuTag = reader.GetString(12);
                if (!reader.IsDBNull(13)) head.SuName = reader.GetString(13);
                if (!reader.IsDBNull(14)) head.SummaryContent = reader.GetString(14);
                if (!reader.IsDBNull(15)) head.SuPictureFile = reader.GetString(15);
                if (!reader.IsDBNull(16)) head.SuVideoFile = reader.GetString(16);
                aList.Add(head);
                cur = head;
            }
            // always call Close when done reading.
            reader.Close();
            // and close the connection as well.
            conn.Close();
            return 1;
        }
        /// <summary>
        /// Collects into aList the keys of all current rows whose Name equals sValue, one int per
        /// row, so duplicate names add several keys. The name goes in as a parameter, and null is
        /// searched as "".
        /// </summary>
        public void FindByName(String connStr, String sValue, ArrayList aList)
        {
            String MyQuery = "SELECT IDX from DrugUsageSummary where XCurrent = 1 AND Name = @Name";
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand(MyQuery, conn);
            cmd.Parameters.AddWithValue("@Name", sValue ?? "");
            conn.Open();
            SqlDataReader reader = cmd.ExecuteReader();
            while (reader.Read())
            {
                if (!reader.IsDBNull(0)) aList.Add(reader.GetInt32(0));
            }
            // always call Close when done reading.
            reader.Close();
            // and close the connection as well.
            conn.Close();
        }
        /// <summary>
        /// Loads every current row named sValue into this chain through GetDBbySql. Quotes are
        /// doubled and null is treated as "". When nothing matches, this object is left unchanged.
        /// </summary>
        public void FindByName(String connStr, String sValue)
        {
            String myQuery = "SELECT * from DrugUsageSummary where XCurrent = 1 AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, myQuery, 0, -1);
        }
        /// <summary>
        /// Walks from this node to the node whose next is null and returns it. For a single node
        /// that is this object.
        /// </summary>
        public DGDrugUsageSummary GetLast()
        {
            for (DGDrugUsageSummary head = this; head != null; head = head.next)
            {
                if (head.next == null) return head;
            }
            return null;
        }

        /// <summary>
        /// Copies the field values of the chain bp into this object and then into new nodes
        /// appended after it, returning 0 for a null bp and 1 otherwise. IDX and aParent are not
        /// copied, so the appended nodes keep IDX 0 and AddDB or EditDB would store them as new
        /// rows.
        /// </summary>
        public int XCopy(DGDrugUsageSummary bp)
        {
            if (bp == null) return 0;
            int ncount = 0;
            DGDrugUsageSummary head;
            DGDrugUsageSummary cur = null;
            head = this;
            for (DGDrugUsageSummary cp = bp; cp != null; cp = cp.next)
            {
                // The first source node fills this object. Each later one gets a new node linked
                // after the previous target. When bp has one node, this object's existing next is
                // kept.
                if (ncount != 0)
                {
                    head = new DGDrugUsageSummary();
                    cur.next = head;
                }
                ncount++;
                // String fields are assigned by reference, which is harmless because strings are
                // immutable.
                head.XSource_IDX = cp.XSource_IDX;
                head.XParent_IDX = cp.XParent_IDX;
                head.XParent_TBL = cp.XParent_TBL;
                head.XParent_OBJ = cp.XParent_OBJ;
                head.XCreateTime = cp.XCreateTime;
                head.XTime = cp.XTime;
                head.XOwner = cp.XOwner;
                head.XReadPrvg = cp.XReadPrvg;
                head.XWritePrvg = cp.XWritePrvg;
                head.XCurrent = cp.XCurrent;
                head.XStatus = cp.XStatus;
                head.SuTag = cp.SuTag;
                head.SuName = cp.SuName;
                head.SummaryContent = cp.SummaryContent;
                head.SuPictureFile = cp.SuPictureFile;
                head.SuVideoFile = cp.SuVideoFile;
                cur = head;
            }
            return 1;
        }
        /// <summary>
        /// Renders one field per line with CRLF endings, indented by nind spaces, with the chain's
        /// nodes separated by a blank line. iopt above 0 adds the bookkeeping fields. A node with
        /// IDX of 0 or less renders as empty and ends the output, so later nodes are not shown.
        /// </summary>
        public String ToString(int nind, int iopt)
        {
            String outStr = "";
            if (IDX <= 0) return outStr;
            String ss1 = "";
            // Example: nind 2 gives the prefix "  ", so the first line of key 5 reads "  *IDX: 5".
            for (int i1 = 0; i1 < nind; i1++) ss1 = ss1 + " ";
            outStr = outStr + ss1 + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                outStr = outStr + ss1 + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                outStr = outStr + ss1 + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                outStr = outStr + ss1 + "XParent_TBL: " + XParent_TBL + "\r\n";
                outStr = outStr + ss1 + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) outStr = outStr + ss1 + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null) outStr = outStr + ss1 + "XTime: " + XTime + "\r\n";
                if (XOwner != null) outStr = outStr + ss1 + "XOwner: " + XOwner + "\r\n";
                outStr = outStr + ss1 + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                outStr = outStr + ss1 + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                outStr = outStr + ss1 + "XCurrent: " + XCurrent.ToString() + "\r\n";
                outStr = outStr + ss1 + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            outStr = outStr + ss1 + "Tag: " + SuTag + "\r\n";
            outStr = outStr + ss1 + "Name: " + SuName + "\r\n";
            outStr = outStr + ss1 + "SummaryContent: " + SummaryContent + "\r\n";
            outStr = outStr + ss1 + "PictureFile: " + SuPictureFile + "\r\n";
            outStr = outStr + ss1 + "VideoFile: " + SuVideoFile + "\r\n";
            // Recursion covers the rest of the chain with the same indent and option, so the call
            // depth equals the chain length.
            if (next != null) outStr = outStr + "\r\n" + next.ToString(nind, iopt);
            return outStr;
        }
        /// <summary>
        /// Renders the chain as paragraphs indented by nind copies of &amp;nbsp;. Content fields go
        /// through WebUtility.HtmlEncode so markup in them is shown as text. A node with IDX of 0
        /// or less returns empty and ends the output.
        /// </summary>
        public String ToHTML(int nind)
        {
            String rs = "";
            if (IDX <= 0) return rs;
            String ss1 = "";
            for (int i1 = 0; i1 < nind; i1++) ss1 = ss1 + "&nbsp;";
            // The link target uses the form "DGDrugUsageSummary:" followed by the key, for example
            // "DGDrugUsageSummary:12", which identifies the record type and key rather than a web
            // address.
            rs = rs + "<P class=\"MsoNormal\"><span>" + ss1 + "<b>*DrugUsageSummary: </b></span><a href=\"DGDrugUsageSummary:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            rs = rs + "<P class=\"MsoNormal\"><span>" + ss1 + "&nbsp;&nbsp;<b>Tag: </b>" + System.Net.WebUtility.HtmlEncode(SuTag) + "</span></P>";
            rs = rs + "<P class=\"MsoNormal\"><span>" + ss1 + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(SuName) + "</span></P>";
            rs = rs + "<P class=\"MsoNormal\"><span>" + ss1 + "&nbsp;&nbsp;<b>SummaryContent: </b>" + System.Net.WebUtility.HtmlEncode(SummaryContent) + "</span></P>";
            rs = rs + "<P class=\"MsoNormal\"><span>" + ss1 + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(SuPictureFile) + "</span></P>";
            rs = rs + "<P class=\"MsoNormal\"><span>" + ss1 + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(SuVideoFile) + "</span></P>";
            if (next != null) rs = rs + next.ToHTML(nind);
            return rs;
        }
        /// <summary>
        /// Renders the chain as indented text whose first line per node holds a marker of key, "@",
        /// type name and key. Example: IDX 12 with nind 2 gives "
        /// *DrugUsageSummary:&lt;&lt;12@DGDrugUsageSummary:12&gt;&gt;". A node with IDX of 0 or
        /// less returns empty and ends the output.
        /// </summary>
        public String ToTagString(int nind)
        {
            String xStr = "";
            if (IDX <= 0) return xStr;
            String ss1 = "";
            for (int i1 = 0; i1 < nind; i1++) ss1 = ss1 + " ";
            xStr = xStr + ss1 + "*DrugUsageSummary:<<" + IDX.ToString() + "@DGDrugUsageSummary:" + IDX.ToString() + ">>\r\n";
            xStr = xStr + ss1 + "  Tag: " + SuTag + "\r\n";
            xStr = xStr + ss1 + "  Name: " + SuName + "\r\n";
            xStr = xStr + ss1 + "  SummaryContent: " + SummaryContent + "\r\n";
            xStr = xStr + ss1 + "  PictureFile: " + SuPictureFile + "\r\n";
            xStr = xStr + ss1 + "  VideoFile: " + SuVideoFile + "\r\n";
            // Unlike ToString, nodes follow each other without a blank line between them.
            if (next != null) xStr = xStr + next.ToTagString(nind);
            return xStr;
        }
    }
}
