/*
 * Keeps chapter records of the DrugUsageChapter table as a singly linked chain joined by next,
 * where each node also owns a section list and a summary list, and moves that tree between SQL
 * Server, XML, HTML and indented text. The save methods walk the chain and call the Add or Edit
 * stored procedure once per node. Each node takes the procedure's return value as its IDX and,
 * when asked, passes it down as the parent id of its child lists before those are saved. The read
 * methods fill this object from the first row of a query, append a new node for each later row,
 * and recurse into the child lists up to a depth limit; the Head variants read only the summary
 * columns and offset the status. Both save methods give every node the head's XParent_IDX, so all
 * siblings in one chain share a parent.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Usage
{
    /// <summary>
    /// Each instance is both one chapter record and the head of its sibling chain; callers keep the
    /// head and reach the rest through next. All fields are public and are read and written
    /// directly by the database, copy and output methods below.
    /// </summary>
    [Serializable]
    public class DGDrugUsageChapter
    {
        /// <summary>
        /// Database key taken from the stored procedures' return value. A value of zero or less
        /// marks a node that has not been stored: the output methods then return empty text and
        /// DeleteDB stops at it.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Sent unchanged on save, and used together with Name by the name lookups to find a
        /// matching stored chapter.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Id of the owning record. On save every node in the chain gets the head's value, and a
        /// parent chapter overwrites this on its own section and summary lists with its new IDX.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Set to an empty string before each save, together with XParent_OBJ, so a value placed
        /// here is not what gets stored.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable, so a missing database value stays null; a null time is sent as DBNull and is
        /// left out of the XML and text output.
        /// </summary>
        public DateTime?XCreateTime;
        public DateTime?XTime;
        public string XOwner;
        public int XReadPrvg ;
        public int XWritePrvg ;
        public int XCurrent ;
        /// <summary>
        /// Set to RecordStatusEnum.Actived on construction. The header-only readers add
        /// RecordStatusEnum.HeaderOnly to the stored value, so the number held in memory differs
        /// from the column.
        /// </summary>
        public int XStatus ;
        /// <summary>
        /// Sent through a 32-character parameter. Name uses 128 characters, and the picture and
        /// video paths use 1024 each.
        /// </summary>
        public string Chapter ;
        public string ChName ;
        /// <summary>
        /// Sent as NText, so its parameter has no size limit. ResetLink rewrites this field in
        /// place.
        /// </summary>
        public string ChapterContent ;
        public string ChPictureFile ;
        public string ChVideoFile ;
        /// <summary>
        /// Head of this chapter's section list, filled by the readers from rows whose parent id
        /// equals this IDX. Null means the list was not loaded.
        /// </summary>
        public DGDrugUsageSection aDrugUsageSection ;
        public DGDrugUsageSummary aDrugUsageSummary ;
        /// <summary>
        /// Next sibling chapter; null ends the chain.
        /// </summary>
        public DGDrugUsageChapter next;


        /// <summary>
        /// Walks the whole chain from this node. For each node it calls Helper.RemoveLink and then
        /// Helper.SetLink on ChapterContent by reference with the same list, so the text may be
        /// replaced. The section and summary lists are handled by their own ResetLink.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (DGDrugUsageChapter p = this; p != null; p = p.next)
            {
                // RemoveLink runs before SetLink on the same field, so SetLink works on the text
                // as RemoveLink left it.
                Helper.RemoveLink(ref p.ChapterContent);
                Helper.SetLink(ref p.ChapterContent, aList);
                if (p.aDrugUsageSection != null) p.aDrugUsageSection.ResetLink(aList);
                if (p.aDrugUsageSummary != null) p.aDrugUsageSummary.ResetLink(aList);
            }
        }

        /// <summary>
        /// A new chapter gets both times set to now, the owner and the read and write privileges
        /// from MDGVar, the current flag from MDGVar.XCurrent.Current, and active status. IDX stays
        /// 0, so the save methods treat the node as new.
        /// </summary>
        public DGDrugUsageChapter()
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
        /// Sets the same audit values as the constructor so a reused object can be stamped again.
        /// IDX, the content fields and the links are left alone.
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
        /// Builds XML by string concatenation. A non-null, non-empty sTag wraps the output, and an
        /// iHead above zero adds the audit attributes. An iOne of zero continues into next with an
        /// empty tag, so one wrapper encloses the whole chain. For example, two chapters with sTag
        /// "L" give "&lt;L&gt; &lt;DGDrugUsageChapter&gt; ... &lt;/DGDrugUsageChapter&gt;
        /// &lt;DGDrugUsageChapter&gt; ... &lt;/DGDrugUsageChapter&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string s = "";
            if (sTag != "" && sTag != null) { s += "<" + sTag + "> "; }
            s += "<DGDrugUsageChapter> ";
            // The scalar fields become attributes of one empty DGDrugUsageChaptertop element,
            // closed by the "/>" below and placed before any child list elements.
            s += "<DGDrugUsageChaptertop ";
            s += "IDX='" + this.IDX.ToString() + "' ";
            if (iHead > 0)
            {
                s += "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
                s += "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
                s += "XParent_TBL='" + this.XParent_TBL + "' ";
                s += "XParent_OBJ='" + this.XParent_OBJ + "' ";
                if( this.XCreateTime!= null)
                { 
                    s += "XCreateTime='" + this.XCreateTime.ToString() + "' ";
                }
                if( this.XTime!= null)
                { 
                    s += "XTime='" + this.XTime.ToString() + "' ";
                }
                if (this.XOwner != null) s += "XOwner='" + this.XOwner + "' ";
                s += "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
                s += "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
                s += "XCurrent='" + this.XCurrent.ToString() + "' ";
                s += "XStatus='" + this.XStatus.ToString() + "' ";
            }
            // Only these text fields pass through SecurityElement.Escape, which turns quotes,
            // ampersands and angle brackets into entities so the single-quoted attribute stays
            // well formed. The attribute names drop the Ch prefix.
            if (this.Chapter != null) s += "Chapter='" + System.Security.SecurityElement.Escape(this.Chapter) + "' ";
            if (this.ChName != null) s += "Name='" + System.Security.SecurityElement.Escape(this.ChName) + "' ";
            if (this.ChapterContent != null) s += "ChapterContent='" + System.Security.SecurityElement.Escape(this.ChapterContent) + "' ";
            if (this.ChPictureFile != null) s += "PictureFile='" + System.Security.SecurityElement.Escape(this.ChPictureFile) + "' ";
            if (this.ChVideoFile != null) s += "VideoFile='" + System.Security.SecurityElement.Escape(this.ChVideoFile) + "' ";
            s += "/>";
            // Child lists are serialised with the same iOne and iHead and wrapped in their own
            // list tags.
            if (this.aDrugUsageSection != null)
            {
                s += this.aDrugUsageSection.ToXML(iOne, "DrugUsageSectionList", iHead);
            }
            if (this.aDrugUsageSummary != null)
            {
                s += this.aDrugUsageSummary.ToXML(iOne, "DrugUsageSummaryList", iHead);
            }
            s += "</DGDrugUsageChapter> ";
            // Only an iOne of zero follows next; any other value writes just this node and its
            // children.
            if (iOne == 0 )
            {
                if (this.next != null) s += " " + this.next.ToXML(iOne, "", iHead);
            }
            if (sTag != "" && sTag != null) { s += "</" + sTag + "> "; }
            return s;
        }

        /// <summary>
        /// Inserts every node of the chain through the DrugUsageChapterAdd procedure, whatever its
        /// IDX, and stores the procedure's return value as that node's IDX. It returns the first
        /// positive id it meets: returns of 0 and then 57 give 57. With fChild, the child lists are
        /// saved through their EditDB, with fChild and fCheckName passed on.
        /// </summary>
        public int AddDB(String connStr, bool fChild, bool fCheckName)
        {
            int iRes = 0;
            int iF1 = 0;
            string sF1 = "";
            DGDrugUsageChapter ap = this;
            // The head's parent id is captured before the loop and given to every node, so all
            // siblings are stored under one parent.
            int iP0 = this.XParent_IDX;
            for (; ap != null; ap = ap.next)
            {
                ap.XParent_IDX = iP0;
                // A fresh connection is opened and closed for each node. An exception from Open or
                // ExecuteNonQuery leaves the earlier nodes saved and skips the rest.
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DrugUsageChapterAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                // The new row's id comes back as the procedure's return value and is read after
                // execution.
                SqlParameter myParm1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm1.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm1);
                // Both parent descriptors are cleared on the object itself before they are sent,
                // so after saving they read as empty strings in memory too.
                ap.XParent_TBL  =  "";
                ap.XParent_OBJ  =  "";
                SqlParameter myParm2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                myParm2.Value = ap.XSource_IDX;
                myCommand.Parameters.Add(myParm2);
                SqlParameter myParm3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                myParm3.Value = ap.XParent_IDX;
                myCommand.Parameters.Add(myParm3);
                SqlParameter myParm4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (ap.XParent_TBL == null) myParm4.Value = System.DBNull.Value; else myParm4.Value = ap.XParent_TBL;
                myCommand.Parameters.Add(myParm4);
                SqlParameter myParm5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (ap.XParent_OBJ == null) myParm5.Value = System.DBNull.Value; else myParm5.Value = ap.XParent_OBJ;
                myCommand.Parameters.Add(myParm5);
                SqlParameter myParm6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (ap.XCreateTime == null) myParm6.Value = System.DBNull.Value; else myParm6.Value = ap.XCreateTime;
                myCommand.Parameters.Add(myParm6);
                SqlParameter myParm7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (ap.XTime == null) myParm7.Value = System.DBNull.Value; else myParm7.Value = ap.XTime;
                myCommand.Parameters.Add(myParm7);
                SqlParameter myParm8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (ap.XOwner == null) myParm8.Value = System.DBNull.Value; else myParm8.Value = ap.XOwner;
                myCommand.Parameters.Add(myParm8);
                SqlParameter myParm9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                myParm9.Value = ap.XReadPrvg;
                myCommand.Parameters.Add(myParm9);
                SqlParameter myParm10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                myParm10.Value = ap.XWritePrvg;
                myCommand.Parameters.Add(myParm10);
                SqlParameter myParm11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                myParm11.Value = ap.XCurrent;
                myCommand.Parameters.Add(myParm11);
                SqlParameter myParm12 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                myParm12.Value = ap.XStatus;
                myCommand.Parameters.Add(myParm12);
                SqlParameter myParm13 = new SqlParameter("@Chapter", SqlDbType.NVarChar, 32);
                if (ap.Chapter == null) myParm13.Value = System.DBNull.Value; else myParm13.Value = ap.Chapter;
                myCommand.Parameters.Add(myParm13);
                SqlParameter myParm14 = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (ap.ChName == null) myParm14.Value = System.DBNull.Value; else myParm14.Value = ap.ChName;
                myCommand.Parameters.Add(myParm14);
                SqlParameter myParm15 = new SqlParameter("@ChapterContent", SqlDbType.NText);
                if (ap.ChapterContent == null) myParm15.Value = System.DBNull.Value; else myParm15.Value = ap.ChapterContent;
                myCommand.Parameters.Add(myParm15);
                SqlParameter myParm16 = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (ap.ChPictureFile == null) myParm16.Value = System.DBNull.Value; else myParm16.Value = ap.ChPictureFile;
                myCommand.Parameters.Add(myParm16);
                SqlParameter myParm17 = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (ap.ChVideoFile == null) myParm17.Value = System.DBNull.Value; else myParm17.Value = ap.ChVideoFile;
                myCommand.Parameters.Add(myParm17);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // The cast assumes the procedure returned a value. This id becomes the node's IDX
                // and the parent id of its children.
                iF1 = (int)myParm1.Value;
                ap.IDX = iF1;
                if (fChild)
                {
                    if (ap.aDrugUsageSection != null)
                    {
                        // Children are saved only after this node has its id, because they are
                        // stored under it.
                        ap.aDrugUsageSection.XParent_IDX = iF1;
                        ap.aDrugUsageSection.EditDB(connStr, fChild, fCheckName);
                    }
                    if (ap.aDrugUsageSummary != null)
                    {
                        ap.aDrugUsageSummary.XParent_IDX = iF1;
                        ap.aDrugUsageSummary.EditDB(connStr, fChild, fCheckName);
                    }
                }
                if (iRes <= 0)
                {
                    iRes = iF1;
                }
            }
            return iRes;
        }
        /// <summary>
        /// Asks the DrugUsageChapterCopy procedure to copy the stored chapter iIDX with the given
        /// current flag and status, and returns the procedure's return value; this object is not
        /// touched. An iIDX of zero or less returns 0 without opening a connection.
        /// </summary>
        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("DrugUsageChapterCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter myParm1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            myParm1.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(myParm1);
            SqlParameter myParm2 = new SqlParameter("@IDX", SqlDbType.Int, 4);
            myParm2.Value = iIDX;
            myCommand.Parameters.Add(myParm2);
            SqlParameter myParm3 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            myParm3.Value = iCurrent;
            myCommand.Parameters.Add(myParm3);
            SqlParameter myParm4 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            myParm4.Value = iStatus;
            myCommand.Parameters.Add(myParm4);
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            int iRes = (int)myParm1.Value;
            myConnection.Close();
            return iRes;
        }
        /// <summary>
        /// Looks up a current stored chapter with the same Name and XSource_IDX, and the same
        /// parent when ap.XParent_IDX is above zero. It returns that chapter's IDX, or -1 when none
        /// is found. The match is loaded into a scratch object together with its whole child tree,
        /// and only the first row's id is used; neither this nor ap is changed.
        /// </summary>
        public int CheckNameDB(String connStr, DGDrugUsageChapter ap)
        {
            DGDrugUsageChapter mp1 = new DGDrugUsageChapter();
            mp1.FindByName(connStr, ap.ChName, ap.XSource_IDX, ap.XParent_IDX);
            if (mp1.IDX > 0) return mp1.IDX;
            return -1;
        }
        public int EditDB(String connStr, bool fChild, bool fCheckName)
        {
            DGDrugUsageChapter ap = this;
            int iF1 = 0;
            int iRes = 0;
            string sF1 = "";
            int iP0 = this.XParent_IDX;
            for (; ap != null; ap = ap.next)
            {
                ap.XParent_IDX = iP0;
                // With fCheckName, any IDX already on the node, even a positive one, is replaced
                // by the lookup result. A name match is then updated, and a result of -1 sends the
                // node to the Add procedure.
                if (fCheckName) ap.IDX = this.CheckNameDB(connStr, ap);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection1 = new SqlConnection(connStr);
                sF1 = "DrugUsageChapterAdd";
                // For example, an IDX of 0 or -1 calls DrugUsageChapterAdd, while an IDX of 42
                // calls DrugUsageChapterEdit with @IDX set to 42.
                if (ap.IDX > 0) sF1 = "DrugUsageChapterEdit";
                SqlCommand myCommand = new SqlCommand(sF1, myConnection1);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter myParm1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm1.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm1);
                ap.XParent_TBL  =  "";
                ap.XParent_OBJ  =  "";
                SqlParameter myParm2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                myParm2.Value = ap.XSource_IDX;
                myCommand.Parameters.Add(myParm2);
                SqlParameter myParm3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                myParm3.Value = ap.XParent_IDX;
                myCommand.Parameters.Add(myParm3);
                SqlParameter myParm4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (ap.XParent_TBL == null) myParm4.Value = System.DBNull.Value; else myParm4.Value = ap.XParent_TBL;
                myCommand.Parameters.Add(myParm4);
                SqlParameter myParm5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (ap.XParent_OBJ == null) myParm5.Value = System.DBNull.Value; else myParm5.Value = ap.XParent_OBJ;
                myCommand.Parameters.Add(myParm5);
                SqlParameter myParm6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (ap.XCreateTime == null) myParm6.Value = System.DBNull.Value; else myParm6.Value = ap.XCreateTime;
                myCommand.Parameters.Add(myParm6);
                SqlParameter myParm7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (ap.XTime == null) myParm7.Value = System.DBNull.Value; else myParm7.Value = ap.XTime;
                myCommand.Parameters.Add(myParm7);
                SqlParameter myParm8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (ap.XOwner == null) myParm8.Value = System.DBNull.Value; else myParm8.Value = ap.XOwner;
                myCommand.Parameters.Add(myParm8);
                SqlParameter myParm9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                myParm9.Value = ap.XReadPrvg;
                myCommand.Parameters.Add(myParm9);
                SqlParameter myParm10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                myParm10.Value = ap.XWritePrvg;
                myCommand.Parameters.Add(myParm10);
                SqlParameter myParm11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                myParm11.Value = ap.XCurrent;
                myCommand.Parameters.Add(myParm11);
                SqlParameter myParm12 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                myParm12.Value = ap.XStatus;
                myCommand.Parameters.Add(myParm12);
                SqlParameter myParm13 = new SqlParameter("@Chapter", SqlDbType.NVarChar, 32);
                if (ap.Chapter == null) myParm13.Value = System.DBNull.Value; else myParm13.Value = ap.Chapter;
                myCommand.Parameters.Add(myParm13);
                SqlParameter myParm14 = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (ap.ChName == null) myParm14.Value = System.DBNull.Value; else myParm14.Value = ap.ChName;
                myCommand.Parameters.Add(myParm14);
                SqlParameter myParm15 = new SqlParameter("@ChapterContent", SqlDbType.NText);
                if (ap.ChapterContent == null) myParm15.Value = System.DBNull.Value; else myParm15.Value = ap.ChapterContent;
                myCommand.Parameters.Add(myParm15);
                SqlParameter myParm16 = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (ap.ChPictureFile == null) myParm16.Value = System.DBNull.Value; else myParm16.Value = ap.ChPictureFile;
                myCommand.Parameters.Add(myParm16);
                SqlParameter myParm17 = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (ap.ChVideoFile == null) myParm17.Value = System.DBNull.Value; else myParm17.Value = ap.ChVideoFile;
                myCommand.Parameters.Add(myParm17);
                // The @IDX parameter is added only when the Edit procedure is used.
                if (ap.IDX > 0)
                {
                    SqlParameter myParm19 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    myParm19.Value = ap.IDX;
                    myCommand.Parameters.Add(myParm19);
                }
                myConnection1.Open();
                myCommand.ExecuteNonQuery();
                myConnection1.Close();
                // Both procedures are expected to return the row's id. For Edit, this return value
                // becomes the IDX even if it differs from the one sent.
                iF1 = (int)myParm1.Value;
                if (fChild)
                {
                    if (ap.aDrugUsageSection != null)
                    {
                        ap.aDrugUsageSection.XParent_IDX = iF1;
                        ap.aDrugUsageSection.EditDB(connStr, fChild, fCheckName);
                    }
                    if (ap.aDrugUsageSummary != null)
                    {
                        ap.aDrugUsageSummary.XParent_IDX = iF1;
                        ap.aDrugUsageSummary.EditDB(connStr, fChild, fCheckName);
                    }
                }
                if (iRes <= 0) iRes = iF1;
                // IDX is updated after the children are saved, but the children have already
                // received iF1 directly.
                ap.IDX = iF1;
            }
            // Writes to the console the procedure name used for the last node, the head's name and
            // the returned id.
            Console.WriteLine("DGDrugUsageChapter {0} {1}  => {2}", sF1, this.ChName, iRes);
            return iRes;
        }
        /// <summary>
        /// Walks the chain and deletes each node through DrugUsageChapterDelete, first deleting its
        /// section and summary lists when fChild is true. At the first node whose IDX is zero or
        /// less it returns 0, leaving later nodes untouched; otherwise it returns 1. The IDX fields
        /// are not reset, so the objects still carry the deleted ids.
        /// </summary>
        public int DeleteDB(String connStr, bool fChild)
        {
            for (DGDrugUsageChapter ap = this; ap != null; ap = ap.next)
            {
                if (fChild)
                {
                    if (ap.aDrugUsageSection != null)
                    {
                        ap.aDrugUsageSection.DeleteDB(connStr, fChild);
                    }
                    if (ap.aDrugUsageSummary != null)
                    {
                        ap.aDrugUsageSummary.DeleteDB(connStr, fChild);
                    }
                }
                // A node without a stored id still has its children deleted before this check is
                // reached.
                if (ap.IDX <= 0) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DrugUsageChapterDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter myParm1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm1.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm1);
                SqlParameter myParm2 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                myParm2.Value = ap.IDX;
                myCommand.Parameters.Add(myParm2);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            return 1;
        }
        /// <summary>
        /// Builds a label from the id, followed by the chapter number and title of the current row
        /// with that IDX, each after " : ". For example, id 12 with Chapter "3" and Name "Dosage"
        /// gives "12 : 3 : Dosage", while a missing or non-current row gives just "12". Only the
        /// database is read; this object is unchanged.
        /// </summary>
        public string GetDisplayStr(String connStr, int iID)
        {
string sRes = iID.ToString () ?? "";
string myQuery = "SELECT Chapter,Name FROM DrugUsageChapter WHERE XCurrent=1 AND IDX=" + iID.ToString();
SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(myQuery,myConnection );
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
while (myReader.Read())
{
    if (!myReader.IsDBNull(0)) sRes += " : " + myReader.GetString (0);    // 章节号
    if (!myReader.IsDBNull(1)) sRes += " : " + myReader.GetString (1);    // 标题
}
myReader.Close();
myConnection.Close();
            return sRes;
        }
        /// <summary>
        /// Loads the chapter with this IDX into this object, without an XCurrent filter, and loads
        /// its child lists up to maxLevel. If no such row exists, this object is left unchanged.
        /// </summary>
        public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DrugUsageChapter WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads chapter iID followed by the other chapters that share its parent into this chain.
        /// The requested row comes from the first branch of the UNION ALL, and neither branch
        /// filters on XCurrent.
        /// </summary>
        public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DrugUsageChapter WHERE IDX=" + iID.ToString() + " UNION ALL " +
                "SELECT * FROM DrugUsageChapter WHERE XPARENT_IDX IN  " +
                "(SELECT XPARENT_IDX FROM DrugUsageChapter WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads the current chapters whose parent id is iPar as a chain headed by this object.
        /// </summary>
        public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from DrugUsageChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Runs any query that returns the seventeen chapter columns in table order, IDX first and
        /// VideoFile last, and reads them by position. The first row fills this object, and each
        /// later row fills a new node linked after the previous one. A null column leaves its field
        /// as it was. A query with no rows changes nothing, and with one row this.next keeps its
        /// old value.
        /// </summary>
        public int GetDBbySql(String connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugUsageChapter ap;
            DGDrugUsageChapter bp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                // Reusing this for the first row keeps the caller's reference as the head of the
                // chain.
                if (i == 0) ap = this; else ap = new DGDrugUsageChapter();
                i++;
                if (bp != null) bp.next = ap;
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) ap.Chapter = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) ap.ChName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) ap.ChapterContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) ap.ChPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) ap.ChVideoFile = myReader.GetString(16);
                bool ifQuery = true;
                // Child lists are read only while cLevel + 1 stays below maxLevel, and a negative
                // maxLevel means no limit. For example, cLevel 0 with maxLevel 1 reads no
                // children, while maxLevel 2 reads them and passes them level 1.
                if (maxLevel >= 0 && cLevel + 1 >= maxLevel) ifQuery = false;
                if (ifQuery)
                {
                    // A fresh list object is created on each read, so children loaded earlier on
                    // this node are dropped.
                    ap.aDrugUsageSection = new DGDrugUsageSection();
                    ap.aDrugUsageSection.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                if (ifQuery)
                {
                    ap.aDrugUsageSummary = new DGDrugUsageSummary();
                    ap.aDrugUsageSummary.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                bp = ap;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Returns the thirteen qualified header columns in the order the header readers expect.
        /// The list ends with Name and leaves out Chapter, ChapterContent and the file paths.
        /// </summary>
        public string GetDBHeadFields()
        {
            string query = "DrugUsageChapter.IDX,DrugUsageChapter.XSource_IDX,DrugUsageChapter.XParent_IDX,DrugUsageChapter.XParent_TBL,DrugUsageChapter.XParent_OBJ,DrugUsageChapter.XCreateTime,DrugUsageChapter.XTime,DrugUsageChapter.XOwner,DrugUsageChapter.XReadPrvg,DrugUsageChapter.XWritePrvg,DrugUsageChapter.XCurrent,DrugUsageChapter.XStatus,DrugUsageChapter.Name";
            return query;
        }
        /// <summary>
        /// Header-only load of the chapter with this IDX, with no XCurrent filter, followed by
        /// header loads of its child lists.
        /// </summary>
        public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DrugUsageChapter.IDX,DrugUsageChapter.XSource_IDX,DrugUsageChapter.XParent_IDX,DrugUsageChapter.XParent_TBL,DrugUsageChapter.XParent_OBJ,DrugUsageChapter.XCreateTime,DrugUsageChapter.XTime,DrugUsageChapter.XOwner,DrugUsageChapter.XReadPrvg,DrugUsageChapter.XWritePrvg,DrugUsageChapter.XCurrent,DrugUsageChapter.XStatus,DrugUsageChapter.Name " +
                "FROM DrugUsageChapter WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only load of the current chapters under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DrugUsageChapter.IDX,DrugUsageChapter.XSource_IDX,DrugUsageChapter.XParent_IDX,DrugUsageChapter.XParent_TBL,DrugUsageChapter.XParent_OBJ,DrugUsageChapter.XCreateTime,DrugUsageChapter.XTime,DrugUsageChapter.XOwner,DrugUsageChapter.XReadPrvg,DrugUsageChapter.XWritePrvg,DrugUsageChapter.XCurrent,DrugUsageChapter.XStatus,DrugUsageChapter.Name " +
                "from DrugUsageChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// sFilter is placed directly after the FROM clause and " AND DrugUsageChapter.XCurrent =
        /// 1" is appended after it, so the filter must bring its own WHERE. For example, "WHERE
        /// Name LIKE N'A%'" gives "... from DrugUsageChapter WHERE Name LIKE N'A%' AND
        /// DrugUsageChapter.XCurrent = 1". A null or empty filter leaves only the current-row
        /// condition.
        /// </summary>
        public int GetDBHeadbyFilter(String connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DrugUsageChapter.IDX,DrugUsageChapter.XSource_IDX,DrugUsageChapter.XParent_IDX,DrugUsageChapter.XParent_TBL,DrugUsageChapter.XParent_OBJ,DrugUsageChapter.XCreateTime,DrugUsageChapter.XTime,DrugUsageChapter.XOwner,DrugUsageChapter.XReadPrvg,DrugUsageChapter.XWritePrvg,DrugUsageChapter.XCurrent,DrugUsageChapter.XStatus,DrugUsageChapter.Name " +
                "from DrugUsageChapter ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND DrugUsageChapter.XCurrent = 1";
else myQuery += " WHERE DrugUsageChapter.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Builds a SELECT over the header columns, adding DISTINCT when asked and TOP nMax only
        /// when nMax is above zero. The WHERE clause already exists, so sFilter must continue it,
        /// for example by starting with AND. For example, IsDistinct true with nMax 10 gives
        /// "SELECT  DISTINCT TOP 10  DrugUsageChapter.IDX,...".
        /// </summary>
        public int GetDBHeadbyFilterX(String connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
            myQuery += " DrugUsageChapter.IDX,DrugUsageChapter.XSource_IDX,DrugUsageChapter.XParent_IDX,DrugUsageChapter.XParent_TBL,DrugUsageChapter.XParent_OBJ,DrugUsageChapter.XCreateTime,DrugUsageChapter.XTime,DrugUsageChapter.XOwner,DrugUsageChapter.XReadPrvg,DrugUsageChapter.XWritePrvg,DrugUsageChapter.XCurrent,DrugUsageChapter.XStatus,DrugUsageChapter.Name " +
                "from DrugUsageChapter WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "")
                myQuery += sFilter + " AND DrugUsageChapter.XCurrent = 1"; else myQuery += " AND DrugUsageChapter.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Replaces every $HEADFIELDS in the caller's query with the header column list. The query
        /// must therefore yield those thirteen columns in that order for the positional reader that
        /// follows.
        /// </summary>
        public int GetDBHeadbySqlX(String connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS","DrugUsageChapter.IDX,DrugUsageChapter.XSource_IDX,DrugUsageChapter.XParent_IDX,DrugUsageChapter.XParent_TBL,DrugUsageChapter.XParent_OBJ,DrugUsageChapter.XCreateTime,DrugUsageChapter.XTime,DrugUsageChapter.XOwner,DrugUsageChapter.XReadPrvg,DrugUsageChapter.XWritePrvg,DrugUsageChapter.XCurrent,DrugUsageChapter.XStatus,DrugUsageChapter.Name");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Reads rows into the chain the same way as GetDBbySql, but over the thirteen header
        /// columns, with Name at position 12. The status gets RecordStatusEnum.HeaderOnly added,
        /// and the child lists are read header-only under the same depth rule.
        /// </summary>
        public int GetDBHeadbySql(String connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugUsageChapter ap;
            DGDrugUsageChapter bp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) ap = this; else ap = new DGDrugUsageChapter();
                i++;
                if (bp != null) bp.next = ap;
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10);
                // The stored status plus RecordStatusEnum.HeaderOnly. The save methods send
                // XStatus unchanged, so this sum is the value they would write.
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) ap.ChName = myReader.GetString(12);
                bool ifQuery = true;
                if (maxLevel >= 0 && cLevel + 1 >= maxLevel) ifQuery = false;
                if (ifQuery)
                {
                    ap.aDrugUsageSection = new DGDrugUsageSection();
                    ap.aDrugUsageSection.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                if (ifQuery)
                {
                    ap.aDrugUsageSummary = new DGDrugUsageSummary();
                    ap.aDrugUsageSummary.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                bp = ap;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Overload that also appends every node it reads, this object first, to aList, which must
        /// not be null. Each node is both linked through next and listed.
        /// </summary>
        public int GetDBHeadbySql(String connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsageChapter ap;
            DGDrugUsageChapter bp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) ap = this; else ap = new DGDrugUsageChapter();
                i++;
                if (bp != null) bp.next = ap;
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) ap.ChName = myReader.GetString(12);
                bool ifQuery = true;
                if (maxLevel >= 0 && cLevel + 1 >= maxLevel) ifQuery = false;
                if (ifQuery)
                {
                    ap.aDrugUsageSection = new DGDrugUsageSection();
                    ap.aDrugUsageSection.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                if (ifQuery)
                {
                    ap.aDrugUsageSummary = new DGDrugUsageSummary();
                    ap.aDrugUsageSummary.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                // Each node is added after its children are loaded, so every list entry already
                // carries its child lists.
                aList.Add(ap);
                bp = ap;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Same reading as GetDBbySql over all seventeen columns, and each node, this object
        /// included, is also added to aList.
        /// </summary>
        public int GetDBbySql(String connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsageChapter ap;
            DGDrugUsageChapter bp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) ap = this; else ap = new DGDrugUsageChapter();
                i++;
                if (bp != null) bp.next = ap;
                if (!myReader.IsDBNull(0)) ap.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) ap.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) ap.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) ap.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) ap.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) ap.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) ap.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) ap.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) ap.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) ap.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) ap.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) ap.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) ap.Chapter = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) ap.ChName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) ap.ChapterContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) ap.ChPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) ap.ChVideoFile = myReader.GetString(16);
                bool ifQuery = true;
                if (maxLevel >= 0 && cLevel + 1 >= maxLevel) ifQuery = false;
                if (ifQuery)
                {
                    ap.aDrugUsageSection = new DGDrugUsageSection();
                    ap.aDrugUsageSection.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                if (ifQuery)
                {
                    ap.aDrugUsageSummary = new DGDrugUsageSummary();
                    ap.aDrugUsageSummary.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(ap);
                bp = ap;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Adds to aList the IDX of every current chapter whose XSource_IDX is iSource and whose
        /// Name equals sValue. Nothing is loaded into this object.
        /// </summary>
        public void FindByName(String connStr, string sValue, int iSource, ArrayList aList)
        {
string myQuery = "SELECT IDX from DrugUsageChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND Name = @Name";
SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(myQuery,myConnection );
// The name goes in as a 128-character parameter, and a null sValue becomes an empty string.
myCommand.Parameters.Add(new SqlParameter("@Name", SqlDbType.NVarChar, 128)).Value = sValue ?? "";
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
while (myReader.Read())
{
    if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
}
myReader.Close();
myConnection.Close();
        }

        /// <summary>
        /// Loads into this object the current chapters with the given source and name, narrowed to
        /// parent iParent when it is above zero. Full rows and every child level are read, since
        /// maxLevel is -1. Single quotes in the name are doubled inside the N'...' literal.
        /// String.Format has no placeholders here, so it returns its text unchanged. With no match
        /// this object stays as it was.
        /// </summary>
        public void FindByName(String connStr, string sValue, int iSource, int iParent)
        {
string myQuery = "SELECT * from DrugUsageChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + (iParent > 0 ? String.Format(" AND XParent_IDX=" + iParent.ToString(), "") : "") +  " AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
this.GetDBbySql(connStr, myQuery, 0, -1);
        }

        /// <summary>
        /// Returns the last node of the chain, which is this object when next is null.
        /// </summary>
        public DGDrugUsageChapter GetLast()
        {
            for (DGDrugUsageChapter p = this; p != null; p = p.next) { if (p.next == null) return p; }
            return null;
        }

        /// <summary>
        /// Copies bp's chain field by field into this object and into new nodes appended after it.
        /// The section and summary lists are deep-copied through their own XCopy into new objects.
        /// IDX is not copied: this object keeps its own value and appended nodes start at 0, so
        /// saving the copy adds new rows. A one-node bp leaves this.next as it was. Returns 0 when
        /// bp is null and 1 otherwise.
        /// </summary>
        public int XCopy(DGDrugUsageChapter bp)
        {
            if (bp == null) return 0;
            int ii = 0;
            DGDrugUsageChapter p = null;
            DGDrugUsageChapter ap0 = this;
            DGDrugUsageChapter ap = ap0;
            for (DGDrugUsageChapter p0 = bp; p0 != null; p0 = p0.next)
            {
                // The first source node is written into this object, and each later one into a new
                // node linked after the previous copy.
                if (ii != 0)
                {
                    ap = new DGDrugUsageChapter();
                    p.next = ap;
                }
                ii++;
                ap.XSource_IDX = p0.XSource_IDX;
                ap.XParent_IDX = p0.XParent_IDX;
                ap.XParent_TBL = p0.XParent_TBL;
                ap.XParent_OBJ = p0.XParent_OBJ;
                ap.XCreateTime = p0.XCreateTime;
                ap.XTime = p0.XTime;
                ap.XOwner = p0.XOwner;
                ap.XReadPrvg = p0.XReadPrvg;
                ap.XWritePrvg = p0.XWritePrvg;
                ap.XCurrent = p0.XCurrent;
                ap.XStatus = p0.XStatus;
                ap.Chapter = p0.Chapter;
                ap.ChName = p0.ChName;
                // Strings are immutable, so sharing the references with bp is enough.
                ap.ChapterContent = p0.ChapterContent;
                ap.ChPictureFile = p0.ChPictureFile;
                ap.ChVideoFile = p0.ChVideoFile;
                if (p0.aDrugUsageSection != null)
                {
                    ap.aDrugUsageSection = new DGDrugUsageSection();
                    ap.aDrugUsageSection.XCopy(p0.aDrugUsageSection);
                }
                if (p0.aDrugUsageSummary != null)
                {
                    ap.aDrugUsageSummary = new DGDrugUsageSummary();
                    ap.aDrugUsageSummary.XCopy(p0.aDrugUsageSummary);
                }
                p = ap;
            }
            return 1;
        }
        /// <summary>
        /// Renders the chain as indented text. Each line of this node gets nind spaces, children
        /// appear under a heading at nind + 2, and audit fields appear only when iopt is above
        /// zero. A node whose IDX is zero or less returns empty text, which also hides the siblings
        /// after it. Siblings are separated by an extra line break.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string s = "";
            if (this.IDX <= 0) return s;
            string s1 = "";
            for (int i = 0; i < nind; i++) s1 += " ";
            s += s1 + "*IDX: " + this.IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                s += s1 + "XSource_IDX: " + this.XSource_IDX.ToString() + "\r\n";
                s += s1 + "XParent_IDX: " + this.XParent_IDX.ToString() + "\r\n";
                s += s1 + "XParent_TBL: " + this.XParent_TBL + "\r\n";
                s += s1 + "XParent_OBJ: " + this.XParent_OBJ + "\r\n";
                if (this.XCreateTime != null)
                {
                    s += s1 + "XCreateTime: " + this.XCreateTime.ToString() + "\r\n";
                }
                if (this.XTime != null)
                {
                    s += s1 + "XTime: " + this.XTime.ToString() + "\r\n";
                }
                if (this.XOwner != null) s += s1 + "XOwner: " + this.XOwner + "\r\n";
                s += s1 + "XReadPrvg: " + this.XReadPrvg.ToString() + "\r\n";
                s += s1 + "XWritePrvg: " + this.XWritePrvg.ToString() + "\r\n";
                s += s1 + "XCurrent: " + this.XCurrent.ToString() + "\r\n";
                s += s1 + "XStatus: " + this.XStatus.ToString() + "\r\n";
            }
            s += s1 + "Chapter: " + this.Chapter + "\r\n";
            s += s1 + "Name: " + this.ChName + "\r\n";
            s += s1 + "ChapterContent: " + this.ChapterContent + "\r\n";
            s += s1 + "PictureFile: " + this.ChPictureFile + "\r\n";
            s += s1 + "VideoFile: " + this.ChVideoFile + "\r\n";
            if (this.aDrugUsageSection != null)
            {
                s += s1 + "DrugUsageSection:\r\n";
                s += this.aDrugUsageSection.ToString(nind + 2, iopt);
            }
            if (this.aDrugUsageSummary != null)
            {
                s += s1 + "DrugUsageSummary:\r\n";
                s += this.aDrugUsageSummary.ToString(nind + 2, iopt);
            }
            if (this.next != null) s += "\r\n" + next.ToString(nind, iopt);
            return s;
        }
        /// <summary>
        /// Renders the chain as paragraphs with class MsoNormal, indented by nind non-breaking
        /// spaces, with each text field HTML-encoded. The id is a link to "DGDrugUsageChapter:"
        /// plus IDX. Children are indented two steps more, and a node whose IDX is zero or less
        /// ends the output.
        /// </summary>
        public string ToHTML(int nind)
        {
            string s = "";
            if (this.IDX <= 0) return s;
            string s1 = "";
            for (int i = 0; i < nind; i++) s1 += "&nbsp;";
            s += "<P class=\"MsoNormal\"><span>" + s1 + "<b>*DrugUsageChapter: </b></span><a href=\"DGDrugUsageChapter:" + this.IDX.ToString() + "\">" + this.IDX.ToString() + "</a></P>";
            s += "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>Chapter: </b>" + System.Net.WebUtility.HtmlEncode(this.Chapter) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(this.ChName) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>ChapterContent: </b>" + System.Net.WebUtility.HtmlEncode(this.ChapterContent) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(this.ChPictureFile) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(this.ChVideoFile) + "</span></P>";
            if (this.aDrugUsageSection != null)
            {
                s += this.aDrugUsageSection.ToHTML(nind + 2);
            }
            if (this.aDrugUsageSummary != null)
            {
                s += this.aDrugUsageSummary.ToHTML(nind + 2);
            }
            if (this.next != null) s += next.ToHTML(nind);
            return s;
        }
        /// <summary>
        /// Plain-text form like ToString but without audit fields. Its first line carries a marker
        /// with the id; for example, IDX 42 gives
        /// "*DrugUsageChapter:&lt;&lt;42@DGDrugUsageChapter:42&gt;&gt;". Children are indented two
        /// more spaces, and siblings follow at the same indent.
        /// </summary>
        public string ToTagString(int nind)
        {
            string s = "";
            if (this.IDX <= 0) return s;
            string s1 = "";
            for (int i = 0; i < nind; i++) s1 += " ";
            s += s1 + "*DrugUsageChapter:<<" + this.IDX.ToString() + "@DGDrugUsageChapter:" + this.IDX.ToString() + ">>\r\n";
            s += s1 + "  Chapter: " + this.Chapter + "\r\n";
            s += s1 + "  Name: " + this.ChName + "\r\n";
            s += s1 + "  ChapterContent: " + this.ChapterContent + "\r\n";
            s += s1 + "  PictureFile: " + this.ChPictureFile + "\r\n";
            s += s1 + "  VideoFile: " + this.ChVideoFile + "\r\n";
            if (this.aDrugUsageSection != null)
            {
                s += this.aDrugUsageSection.ToTagString(nind + 2);
            }
            if (this.aDrugUsageSummary != null)
            {
                s += this.aDrugUsageSummary.ToTagString(nind + 2);
            }
            if (this.next != null) s += next.ToTagString(nind);
            return s;
        }

    }
}
