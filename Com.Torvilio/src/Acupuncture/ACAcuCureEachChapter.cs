/*
 * Maps rows of the AcuCureEachChapter table to an in-memory object that also serves as a singly
 * linked list. Each node holds one chapter row, points through next to a sibling, and points
 * through aAcuCureEachSection to a chain of child sections. The loading methods build query text
 * and pass it to GetDBbySql or GetDBHeadbySql. These fill this object from the first row, append
 * new nodes for later rows, and recurse into sections while the level limit allows. AddDB and
 * EditDB walk the chain, call one stored procedure per node, write back the returned ids and then
 * save the children under those ids. The To... methods walk the same chain and its children to
 * render text, HTML or XML.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture
{
    #region AcuCureEachChapter
    /// <summary>
    /// One chapter record plus its links. A whole result set is held as a chain that starts at the
    /// object a caller created, so the load and save methods act on this node and on every node
    /// reached through next. IDX to XStatus are the record header, which every read fills from
    /// ordinals 0 to 11. The five chapter fields follow at ordinals 12 to 16 in full reads; header
    /// reads place only the name at ordinal 12.
    /// </summary>
    [Serializable]
    public class ACAcuCureEachChapter
    {
        /// <summary>
        /// Row key, 0 on a new object. AddDB and EditDB set it from the stored procedure's return
        /// value, and every read sets it from column 0. Several methods treat 0 or less as not
        /// stored: ToString, ToHTML and ToTagString print nothing, and DeleteDB stops.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Source id. Both FindByCureEachChapterName overloads, and so CheckNameDB, match names
        /// only within one value of it.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Id of the owning row. GetDBbyPar and GetDBHeadbyPar select children by it. AddDB and
        /// EditDB overwrite it on every node with the head's value before saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Stored as an empty string rather than NULL when unset, because AddDB and EditDB
        /// normalise it, and XParent_OBJ, on the node before building parameters.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable, so a save can send DBNull when it is cleared. A read that finds NULL skips the
        /// assignment and keeps the constructor's stamp or the earlier value.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        /// <summary>
        /// The read and write privileges are copied from MDGlobal.MDGVar at construction and are
        /// stored and read as plain integers; no method here compares them with anything.
        /// </summary>
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// The parent, name-lookup, display and filter queries select only rows where this is 1.
        /// GetDB and GetDBx do not filter on it, and CopyDB lets the caller pick the value for the
        /// copy.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Starts as Actived. Header-only reads add RecordStatusEnum.HeaderOnly to the stored
        /// value, so a node loaded that way carries a different status from the same row loaded in
        /// full.
        /// </summary>
        public int XStatus;
        // TAG-MemberVariable -Begin
        public String CureEachChapter;
        /// <summary>
        /// The name is what the FindByCureEachChapterName lookups match, and through CheckNameDB it
        /// is what EditDB uses to find existing rows. It is also the only chapter field that the
        /// header reads fill.
        /// </summary>
        public String CureEachChapterName;
        /// <summary>
        /// ResetLink rewrites this text through Helper. It is sent as NText with no size given,
        /// while the other chapter parameters are sized 32, 128 and 1024.
        /// </summary>
        public String CureEachChapterContent;
        public String CureEachChapterPictureFile;
        public String CureEachChapterVideoFile;
        // TAG-Link
        public ACAcuCureEachSection aAcuCureEachSection;
        // TAG-MemberVariable -End

        // TAG-Link
        public ACAcuCureEachChapter next;

        // **************************  Links
        public void ResetLink(List<SubjectXX> aList)
        {
            // Walks every node of the chain. For each node the content string is passed by ref, so
            // Helper.RemoveLink and then Helper.SetLink, with aList, can replace it. The node's
            // section chain then gets the same treatment through its own ResetLink.
            for (ACAcuCureEachChapter an = this; an != null; an = an.next)
            {
                Helper.RemoveLink(ref an.CureEachChapterContent);
                Helper.SetLink(ref an.CureEachChapterContent, aList);
                if (an.aAcuCureEachSection != null) an.aAcuCureEachSection.ResetLink(aList);
            }
        }

        // TAG-Constructor -Begin
        public ACAcuCureEachChapter()
        {
            // Stamps a new record with the current time for both timestamps, the current user as
            // owner, the global read and write privileges, and the current and active flags. AddDB
            // and EditDB send these values as they stand, so a caller that wants other header
            // values sets them after construction.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        public void Init()
        {
            // Repeats the constructor's stamping so a reused object can be given a fresh header.
            // It does not touch IDX, the parent fields, the chapter fields or the links.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        // TAG-Constructor -End

        // TAG-GenXML
        public string ToXML(int iOne, string sTag, int iHead)
        {
            // The result is built by plain concatenation. When sTag is non-empty it wraps the
            // whole output, including any following siblings, because siblings are rendered by
            // recursion with an empty tag.
            string myStr = "";

            if ((sTag != "") && (sTag != null))
            {
                myStr += "<" + sTag + "> ";
            }

            myStr += "<ACAcuCureEachChapter> ";
            myStr += "<ACAcuCureEachChaptertop ";

            myStr += "IDX='" + IDX.ToString() + "' ";
            // An iHead above 0 adds the header columns as attributes. XCreateTime, XTime and
            // XOwner are skipped when null; the integer fields and the two parent names are always
            // written.
            if (iHead > 0)
            {
                myStr += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                myStr += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                myStr += "XParent_TBL='" + XParent_TBL + "' ";
                myStr += "XParent_OBJ='" + XParent_OBJ + "' ";
                if (XCreateTime != null) myStr += "XCreateTime='" + XCreateTime + "' ";
                if (XTime != null) myStr += "XTime='" + XTime + "' ";
                if (XOwner != null) myStr += "XOwner='" + XOwner + "' ";
                myStr += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                myStr += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                myStr += "XCurrent='" + XCurrent.ToString() + "' ";
                myStr += "XStatus='" + XStatus.ToString() + "' ";
            }
            // TAG-XML-Ln -Begin

            if (CureEachChapter != null) myStr += "CureEachChapter='" + System.Security.SecurityElement.Escape(CureEachChapter) + "' ";
            // Only chapter fields that are not null become attributes, each passed through
            // SecurityElement.Escape so quotes and angle brackets stay inside the single-quoted
            // attribute. Example with iHead 0, no tag, IDX 5 and only the name "A&B" set:
            // <ACAcuCureEachChapter> <ACAcuCureEachChaptertop IDX='5'
            // CureEachChapterName='A&amp;B' /></ACAcuCureEachChapter> followed by a space.
            if (CureEachChapterName != null) myStr += "CureEachChapterName='" + System.Security.SecurityElement.Escape(CureEachChapterName) + "' ";
            if (CureEachChapterContent != null) myStr += "CureEachChapterContent='" + System.Security.SecurityElement.Escape(CureEachChapterContent) + "' ";
            if (CureEachChapterPictureFile != null) myStr += "CureEachChapterPictureFile='" + System.Security.SecurityElement.Escape(CureEachChapterPictureFile) + "' ";
            if (CureEachChapterVideoFile != null) myStr += "CureEachChapterVideoFile='" + System.Security.SecurityElement.Escape(CureEachChapterVideoFile) + "' ";
            // TAG-XML-Ln -End
            myStr += "/>";

            // Lst-Out -Begin
            // TAG-XML-LstOut
            if (aAcuCureEachSection != null) myStr += aAcuCureEachSection.ToXML(iOne, "AcuCureEachSectionList", iHead);
            // TAG-XML-LstOut
            // Lst-Out -End

            myStr += "</ACAcuCureEachChapter> ";

            // An iOne of 0 renders the whole sibling chain after this node by recursion; any other
            // value renders only this node and its sections. The section chain is emitted before
            // this check, inside this node's element and wrapped in an AcuCureEachSectionList tag.
            if ((iOne == 0) && (next != null))
                myStr += " " + next.ToXML(iOne, "", iHead);

            if ((sTag != "") && (sTag != null))
            {
                myStr += "</" + sTag + "> ";
            }

            return myStr;
        }

        // TAG-InsertDB
        public int AddDB(String connStr, Boolean fChild, Boolean fCheckName)
        {
            // Inserts every node of the chain through the AcuCureEachChapterAdd procedure. It
            // returns the first positive id reported, or the last reported value when none is
            // positive.
            int nret = 0;

            int rret = 0;
            string cmdArgs = "";

            // CORE PROCEDURE:

            ACAcuCureEachChapter an = this;
            // lastID never changes inside the loop, so every sibling is saved under the head's
            // XParent_IDX, whatever its own field held.
            int lastID = XParent_IDX;
            for (; an != null; an = an.next)
            {
                an.XParent_IDX = lastID;
                {
                    // Each node opens its own connection for a single ExecuteNonQuery. The
                    // RETURN_VALUE parameter carries the procedure's result back.
                    SqlConnection myConn = new SqlConnection(connStr);
                    SqlCommand myCmd = new SqlCommand("AcuCureEachChapterAdd", myConn);
                    myCmd.CommandType = CommandType.StoredProcedure;
                    SqlParameter parameter1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                    parameter1.Direction = ParameterDirection.ReturnValue;
                    myCmd.Parameters.Add(parameter1);
                    // Null or empty parent table and object names are set to empty strings on the
                    // node itself. The DBNull branches for these two are therefore not taken, and
                    // the stored row gets empty text.
                    if (string.IsNullOrEmpty(an.XParent_TBL)) an.XParent_TBL = "";
                    if (string.IsNullOrEmpty(an.XParent_OBJ)) an.XParent_OBJ = "";
                    SqlParameter parameter2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4); //2015
                    parameter2.Value = an.XSource_IDX;
                    myCmd.Parameters.Add(parameter2); //2015
                    SqlParameter parameter3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4); //2015
                    parameter3.Value = an.XParent_IDX;
                    myCmd.Parameters.Add(parameter3); //2015
                    SqlParameter parameter4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64); //2015
                    if (an.XParent_TBL == null) parameter4.Value = System.DBNull.Value; else parameter4.Value = an.XParent_TBL;
                    myCmd.Parameters.Add(parameter4); //2015
                    SqlParameter parameter5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64); //2015
                    if (an.XParent_OBJ == null) parameter5.Value = System.DBNull.Value; else parameter5.Value = an.XParent_OBJ;
                    myCmd.Parameters.Add(parameter5); //2015
                    SqlParameter parameter6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8); //2015
                    // Each timestamp is sent as DBNull when unset and as its value otherwise.
                    if (!an.XCreateTime.HasValue) parameter6.Value = System.DBNull.Value; else parameter6.Value = an.XCreateTime;
                    myCmd.Parameters.Add(parameter6); //2015
                    SqlParameter parameter7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8); //2015
                    if (!an.XTime.HasValue) parameter7.Value = System.DBNull.Value; else parameter7.Value = an.XTime;
                    myCmd.Parameters.Add(parameter7); //2015
                    SqlParameter parameter8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64); //2015
                    if (an.XOwner == null) parameter8.Value = System.DBNull.Value; else parameter8.Value = an.XOwner;
                    myCmd.Parameters.Add(parameter8); //2015
                    SqlParameter parameter9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4); //2015
                    parameter9.Value = an.XReadPrvg;
                    myCmd.Parameters.Add(parameter9); //2015
                    SqlParameter parameter10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4); //2015
                    parameter10.Value = an.XWritePrvg;
                    myCmd.Parameters.Add(parameter10); //2015
                    SqlParameter parameter11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4); //2015
                    parameter11.Value = an.XCurrent;
                    myCmd.Parameters.Add(parameter11); //2015
                    SqlParameter parameter12 = new SqlParameter("@XStatus", SqlDbType.Int, 4); //2015
                    parameter12.Value = an.XStatus;
                    myCmd.Parameters.Add(parameter12); //2015

                    // TAG-Param-Set -Begin
                    SqlParameter parameter13 = new SqlParameter("@CureEachChapter", SqlDbType.NVarChar, 32);
                    // Each chapter field maps to one procedure parameter, with null sent as
                    // DBNull. Because reads skip NULL columns, a field saved as null stays null
                    // when the row is read into a fresh object.
                    if (an.CureEachChapter == null) parameter13.Value = System.DBNull.Value; else parameter13.Value = an.CureEachChapter;
                    myCmd.Parameters.Add(parameter13);
                    SqlParameter parameter14 = new SqlParameter("@CureEachChapterName", SqlDbType.NVarChar, 128);
                    if (an.CureEachChapterName == null) parameter14.Value = System.DBNull.Value; else parameter14.Value = an.CureEachChapterName;
                    myCmd.Parameters.Add(parameter14);
                    SqlParameter parameter15 = new SqlParameter("@CureEachChapterContent", SqlDbType.NText);
                    if (an.CureEachChapterContent == null) parameter15.Value = System.DBNull.Value; else parameter15.Value = an.CureEachChapterContent;
                    myCmd.Parameters.Add(parameter15);
                    SqlParameter parameter16 = new SqlParameter("@CureEachChapterPictureFile", SqlDbType.NVarChar, 1024);
                    if (an.CureEachChapterPictureFile == null) parameter16.Value = System.DBNull.Value; else parameter16.Value = an.CureEachChapterPictureFile;
                    myCmd.Parameters.Add(parameter16);
                    SqlParameter parameter17 = new SqlParameter("@CureEachChapterVideoFile", SqlDbType.NVarChar, 1024);
                    if (an.CureEachChapterVideoFile == null) parameter17.Value = System.DBNull.Value; else parameter17.Value = an.CureEachChapterVideoFile;
                    myCmd.Parameters.Add(parameter17);
                    // TAG-Param-Set -End

                    // TAG-Cmd-Additional rret Add
                    myConn.Open();
                    myCmd.ExecuteNonQuery();
                    myConn.Close();
                    // The return value is read after ExecuteNonQuery completes. It becomes the
                    // node's IDX and the parent id of its children. Example: if the procedure
                    // returns 41, this node's IDX is 41 and its section chain is saved with
                    // XParent_IDX 41.
                    rret = (int)parameter1.Value;
                    an.IDX = rret;

                    // TAG-Child Insert
                    if (fChild)
                    {
                        // Child N -Begin
                        if (an.aAcuCureEachSection != null)
                        {
                            // Children are saved only after the parent has its id. They go through
                            // the section chain's EditDB with the same flags, so fCheckName is
                            // passed on to them as well.
                            an.aAcuCureEachSection.XParent_IDX = rret;
                            an.aAcuCureEachSection.EditDB(connStr, fChild, fCheckName);
                        }
                        // Child N -End
                    }
                    // Keeps the first positive id. Returns of 0, 41 and 42 across three nodes give
                    // 41; returns of -1 and -2 give -2.
                    if (nret <= 0)  // when fChild, return 1st entry, idEntry should be 1st parent ID 
                        nret = rret;
                }
            }

            return nret;

        }

        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
        {
            // Returns 0 without touching the database when iIDX is 0 or negative. Otherwise it
            // passes the row id and the XCurrent and XStatus values for the copy to the
            // AcuCureEachChapterCopy procedure and returns that procedure's return value. This
            // object is neither read nor changed.
            if (iIDX <= 0) return 0;
            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand myCmd = new SqlCommand("AcuCureEachChapterCopy", myConn);
            myCmd.CommandType = CommandType.StoredProcedure;
            SqlParameter parameter1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameter1.Direction = ParameterDirection.ReturnValue;
            myCmd.Parameters.Add(parameter1);
            SqlParameter parameter2 = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parameter2.Value = iIDX;
            myCmd.Parameters.Add(parameter2);
            SqlParameter parameter3 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameter3.Value = iCurrent;
            myCmd.Parameters.Add(parameter3);
            SqlParameter parameter4 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameter4.Value = iStatus;
            myCmd.Parameters.Add(parameter4);

            myConn.Open();
            myCmd.ExecuteNonQuery();
            int rret = (int)parameter1.Value;
            myConn.Close();
            return rret;
        }

        public int CheckNameDB(String connStr, ACAcuCureEachChapter ap)
        {
            // Looks up current rows with ap's name in ap's source, adding ap's parent when that id
            // is positive. It uses a fresh object, so nothing in ap is overwritten. A fresh object
            // has IDX 0, so a miss returns -1. A hit returns the id of the first row read, which
            // heads the chain when several rows match.
            ACAcuCureEachChapter aFound = new ACAcuCureEachChapter();
            aFound.FindByCureEachChapterName(connStr, ap.CureEachChapterName, ap.XSource_IDX, ap.XParent_IDX);
            if (aFound.IDX > 0) return aFound.IDX;
            return -1;
        }

        // TAG-UpdateDB
        public int EditDB(String connStr, Boolean fChild, Boolean fCheckName)
        {
            // Saves each node, editing it when it has a positive IDX and adding it otherwise. It
            // writes the procedure's return value back as IDX, saves the child sections under that
            // id, and returns the first positive id, as AddDB does.
            ACAcuCureEachChapter an = this;
            int nret = 0;
            int rret = 0;
            int lastID = XParent_IDX;
            string cmdName = "";

            // CORE PROCEDURE:

            for (; an != null; an = an.next)
            {
                // As in AddDB, every node takes the head's parent id.
                an.XParent_IDX = lastID;

                // With fCheckName the node's own IDX is replaced by the name lookup result. A
                // match turns the save into an edit of the matched row; a miss sets IDX to -1,
                // which selects the add procedure. Example: a node with IDX 7 whose name matches
                // row 12 is saved as an edit of row 12.
                if (fCheckName) an.IDX = CheckNameDB(connStr, an);
                SqlConnection myConn = new SqlConnection(connStr);
                SqlConnection myConn2 = new SqlConnection(connStr);
                cmdName = "AcuCureEachChapterAdd";
                // The procedure name is chosen per node and kept in cmdName, so the console line
                // at the end shows the choice made for the last node.
                if (an.IDX > 0) cmdName = "AcuCureEachChapterEdit";
                SqlCommand myCmd = new SqlCommand(cmdName,myConn2);
                myCmd.CommandType = CommandType.StoredProcedure;
                SqlParameter parameter1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameter1.Direction = ParameterDirection.ReturnValue;
                myCmd.Parameters.Add(parameter1);
                if (string.IsNullOrEmpty(an.XParent_TBL)) an.XParent_TBL = "";
                if (string.IsNullOrEmpty(an.XParent_OBJ)) an.XParent_OBJ = "";

                SqlParameter parameter2 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4); //2015
                parameter2.Value = an.XSource_IDX;
                myCmd.Parameters.Add(parameter2); //2015
                SqlParameter parameter3 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4); //2015
                parameter3.Value = an.XParent_IDX;
                myCmd.Parameters.Add(parameter3); //2015
                SqlParameter parameter4 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64); //2015
                if (an.XParent_TBL == null) parameter4.Value = System.DBNull.Value; else parameter4.Value = an.XParent_TBL;
                myCmd.Parameters.Add(parameter4); //2015
                SqlParameter parameter5 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64); //2015
                if (an.XParent_OBJ == null) parameter5.Value = System.DBNull.Value; else parameter5.Value = an.XParent_OBJ;
                myCmd.Parameters.Add(parameter5); //2015
                SqlParameter parameter6 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8); //2015
                if (!an.XCreateTime.HasValue) parameter6.Value = System.DBNull.Value; else parameter6.Value = an.XCreateTime;
                myCmd.Parameters.Add(parameter6); //2015
                SqlParameter parameter7 = new SqlParameter("@XTime", SqlDbType.DateTime, 8); //2015
                if (!an.XTime.HasValue) parameter7.Value = System.DBNull.Value; else parameter7.Value = an.XTime;
                myCmd.Parameters.Add(parameter7); //2015
                SqlParameter parameter8 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64); //2015
                if (an.XOwner == null) parameter8.Value = System.DBNull.Value; else parameter8.Value = an.XOwner;
                myCmd.Parameters.Add(parameter8); //2015
                SqlParameter parameter9 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4); //2015
                parameter9.Value = an.XReadPrvg;
                myCmd.Parameters.Add(parameter9); //2015
                SqlParameter parameter10 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4); //2015
                parameter10.Value = an.XWritePrvg;
                myCmd.Parameters.Add(parameter10); //2015
                SqlParameter parameter11 = new SqlParameter("@XCurrent", SqlDbType.Int, 4); //2015
                parameter11.Value = an.XCurrent;
                myCmd.Parameters.Add(parameter11); //2015
                SqlParameter parameter12 = new SqlParameter("@XStatus", SqlDbType.Int, 4); //2015
                parameter12.Value = an.XStatus;
                myCmd.Parameters.Add(parameter12); //2015
                // TAG-Param-Set -Begin
                SqlParameter parameter13 = new SqlParameter("@CureEachChapter", SqlDbType.NVarChar, 32);
                if (an.CureEachChapter == null) parameter13.Value = System.DBNull.Value; else parameter13.Value = an.CureEachChapter;
                myCmd.Parameters.Add(parameter13);
                SqlParameter parameter14 = new SqlParameter("@CureEachChapterName", SqlDbType.NVarChar, 128);
                if (an.CureEachChapterName == null) parameter14.Value = System.DBNull.Value; else parameter14.Value = an.CureEachChapterName;
                myCmd.Parameters.Add(parameter14);
                SqlParameter parameter15 = new SqlParameter("@CureEachChapterContent", SqlDbType.NText);
                if (an.CureEachChapterContent == null) parameter15.Value = System.DBNull.Value; else parameter15.Value = an.CureEachChapterContent;
                myCmd.Parameters.Add(parameter15);
                SqlParameter parameter16 = new SqlParameter("@CureEachChapterPictureFile", SqlDbType.NVarChar, 1024);
                if (an.CureEachChapterPictureFile == null) parameter16.Value = System.DBNull.Value; else parameter16.Value = an.CureEachChapterPictureFile;
                myCmd.Parameters.Add(parameter16);
                SqlParameter parameter17 = new SqlParameter("@CureEachChapterVideoFile", SqlDbType.NVarChar, 1024);
                if (an.CureEachChapterVideoFile == null) parameter17.Value = System.DBNull.Value; else parameter17.Value = an.CureEachChapterVideoFile;
                myCmd.Parameters.Add(parameter17);
                // TAG-Param-Set -End

                if (an.IDX > 0)
                {
                    // Only the edit procedure receives @IDX; the add call carries the same
                    // parameters without this one.
                    SqlParameter parameter18 = new SqlParameter("@IDX", SqlDbType.Int, 4); //2015
                    parameter18.Value = an.IDX;
                    myCmd.Parameters.Add(parameter18); //2015
                }

                // TAG-Cmd-Additional rret Edit
                myConn2.Open();
                myCmd.ExecuteNonQuery();
                myConn2.Close();
                // For both procedures the return value is taken as the row id. Children get it as
                // their parent id, and the node stores it as IDX only after the children have been
                // saved.
                rret = (int)parameter1.Value;
                // TAG-Child Insert
                if (fChild)
                {
                    // Child N -Begin
                    if (an.aAcuCureEachSection != null)
                    {
                        an.aAcuCureEachSection.XParent_IDX = rret;
                        an.aAcuCureEachSection.EditDB(connStr, fChild, fCheckName);
                    }
                    // Child N -End
                }
                if (nret <= 0)  // when fChild, return 1st entry, idEntry should be 1st parent ID 
                    nret = rret;
                an.IDX = rret;
            }
            // Writes a trace to the console with the last procedure name, the head's name and the
            // id being returned.
            Console.WriteLine("ACAcuCureEachChapter {0} {1}  => {2}", cmdName, this.CureEachChapterName, nret);
            return nret;
        }

        public int DeleteDB(String connStr, Boolean fChild)
        {
            // Deletes the chain node by node through AcuCureEachChapterDelete, passing only the
            // row id.
            for (ACAcuCureEachChapter an = this; an != null; an = an.next)
            {
                // With fChild the section chain is deleted first, before this node's own IDX is
                // checked, so a node without an id still has its children deleted.
                if (fChild)
                {
                    // Child N -Begin
                    if (an.aAcuCureEachSection != null)
                    {
                        an.aAcuCureEachSection.DeleteDB(connStr, fChild);
                    }
                    // Child N -End
                    // TAG-Child Delete
                }

                // A node with IDX 0 or less ends the whole walk with 0, and later nodes in the
                // chain are not deleted. Reaching the end of the chain returns 1.
                if (an.IDX <= 0) return 0;
                SqlConnection myConn = new SqlConnection(connStr);
                SqlCommand myCmd = new SqlCommand("AcuCureEachChapterDelete", myConn);
                myCmd.CommandType = CommandType.StoredProcedure;
                SqlParameter parameter1 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameter1.Direction = ParameterDirection.ReturnValue;
                myCmd.Parameters.Add(parameter1);
                SqlParameter parameter2 = new SqlParameter("@IDX", SqlDbType.Int, 4); //2015
                parameter2.Value = an.IDX;
                myCmd.Parameters.Add(parameter2); //2015

                myConn.Open();
                myCmd.ExecuteNonQuery();
                myConn.Close();
            }

            return 1;
        }

        // TAG-NewFind1
        public string GetDisplayStr(String connStr, int iID)
        {
            // Builds a label from the id, followed by the code and then the name of the current
            // row, each non-null value added after " : ". Example: id 7 with code "C1" and name
            // "Point" gives "7 : C1 : Point"; an id with no current row gives just "7".
            string rp = iID.ToString() ?? "";
            string myQuery = "SELECT CureEachChapter,CureEachChapterName FROM AcuCureEachChapter WHERE XCurrent=1 AND IDX=" + iID.ToString()
                               ;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) //CureEachChapter
                    rp += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) //CureEachChapterName
                    rp += " : " + myReader.GetString(1);

            }
            myReader.Close();
            myConnection.Close();
            return rp;
        }


        // TAG-GenDB
        public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads the row with this id, whatever its XCurrent, into this object along with its
            // sections up to the level limit. It returns 1 whether or not a row was found; a miss
            // leaves this object unchanged.
            string myQuery = "SELECT * FROM AcuCureEachChapter WHERE IDX="
                            + iID.ToString()
                ;
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads the row and every other row that shares its XPARENT_IDX as one chain. The IDX
            // != condition keeps the row from appearing a second time in the sibling half of the
            // union. Neither half filters on XCurrent.
            string myQuery = "SELECT * FROM AcuCureEachChapter WHERE IDX="
                            + iID.ToString() + " UNION ALL SELECT * FROM AcuCureEachChapter WHERE XPARENT_IDX IN " +
                            " (SELECT XPARENT_IDX FROM AcuCureEachChapter WHERE IDX="
                               + iID.ToString()
                               + ") AND IDX != "
                               + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads the current rows whose parent is iPar as a chain starting at this object, with
            // their sections up to the level limit.
            string myQuery = "SELECT * from AcuCureEachChapter where XParent_IDX = "
                             + iPar.ToString()
                             + " AND XCurrent = 1"
                             ;
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }


        /// <summary>
        /// Core full-row loader. Values are read by ordinal 0 to 16, so the query must return the
        /// table's columns in stored order, as SELECT * does. The first row fills this object and
        /// each later row gets a new node linked after the previous one, so the caller's reference
        /// becomes the head of the chain. With no rows nothing is changed.
        /// </summary>
        public int GetDBbySql(String connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuCureEachChapter an;
            ACAcuCureEachChapter a_last = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int k = 0;
            while (myReader.Read())
            {
                // k counts rows, so only the first row reuses this object.
                if (k == 0) an = this;
                else an = new ACAcuCureEachChapter();
                k ++;
                // The new node is linked before it is filled. a_last is null only on the first
                // row, which is this object.
                if (a_last != null) a_last.next = an;
                // Each column is copied only when it is not NULL. A NULL column leaves what the
                // node already held: the constructor's stamps on new nodes, or the old values on
                // this object.
                if (!myReader.IsDBNull(0)) //IDX
                    an.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) //XSource_IDX
                    an.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) //XParent_IDX
                    an.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) //XParent_TBL
                    an.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) //XParent_OBJ
                    an.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) //XCreateTime
                    an.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) //XTime
                    an.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) //XOwner
                    an.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) //XReadPrvg
                    an.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) //XWritePrvg
                    an.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) //XCurrent
                    an.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) //XStatus
                    an.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) //CureEachChapter
                    an.CureEachChapter = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) //CureEachChapterName
                    an.CureEachChapterName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) //CureEachChapterContent
                    an.CureEachChapterContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) //CureEachChapterPictureFile
                    an.CureEachChapterPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) //CureEachChapterVideoFile
                    an.CureEachChapterVideoFile = myReader.GetString(16);

                // Sections are loaded one level deeper while cLevel + 1 is below maxLevel, and
                // always when maxLevel is negative. Example: at cLevel 0, a maxLevel of 1 loads no
                // sections and a maxLevel of 2 loads them at level 1. Each row runs its section
                // load before the next row is read.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    an.aAcuCureEachSection = new ACAcuCureEachSection();
                    an.aAcuCureEachSection.GetDBbyPar(connStr, an.IDX, cLevel + 1, maxLevel);
                }
                a_last = an;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }

        public string GetDBHeadFields()
        {
            // Lists the header columns in the order GetDBHeadbySql reads them, ending with the
            // name; the code, content and file fields are left out. The same list appears in the
            // GetDBHead queries and in the $HEADFIELDS replacement.
            string myStr = "AcuCureEachChapter.IDX,AcuCureEachChapter.XSource_IDX,AcuCureEachChapter.XParent_IDX,AcuCureEachChapter.XParent_TBL,AcuCureEachChapter.XParent_OBJ,AcuCureEachChapter.XCreateTime,AcuCureEachChapter.XTime,AcuCureEachChapter.XOwner,AcuCureEachChapter.XReadPrvg,AcuCureEachChapter.XWritePrvg,AcuCureEachChapter.XCurrent,AcuCureEachChapter.XStatus,AcuCureEachChapter.CureEachChapterName";

            return myStr;
        }

        public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads only the header columns of the row with this id, so the node carries the
            // HeaderOnly addition in XStatus.
            string myQuery = "SELECT AcuCureEachChapter.IDX,AcuCureEachChapter.XSource_IDX,AcuCureEachChapter.XParent_IDX,AcuCureEachChapter.XParent_TBL,AcuCureEachChapter.XParent_OBJ,AcuCureEachChapter.XCreateTime,AcuCureEachChapter.XTime,AcuCureEachChapter.XOwner,AcuCureEachChapter.XReadPrvg,AcuCureEachChapter.XWritePrvg,AcuCureEachChapter.XCurrent,AcuCureEachChapter.XStatus,AcuCureEachChapter.CureEachChapterName FROM AcuCureEachChapter WHERE IDX="
                            + iID.ToString()
                ;
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            // Header-only counterpart of GetDBbyPar, limited to current rows of parent iPar.
            string myQuery = "SELECT AcuCureEachChapter.IDX,AcuCureEachChapter.XSource_IDX,AcuCureEachChapter.XParent_IDX,AcuCureEachChapter.XParent_TBL,AcuCureEachChapter.XParent_OBJ,AcuCureEachChapter.XCreateTime,AcuCureEachChapter.XTime,AcuCureEachChapter.XOwner,AcuCureEachChapter.XReadPrvg,AcuCureEachChapter.XWritePrvg,AcuCureEachChapter.XCurrent,AcuCureEachChapter.XStatus,AcuCureEachChapter.CureEachChapterName from AcuCureEachChapter where XParent_IDX = "
                             + iPar.ToString()
                             + " AND XCurrent = 1"
                             ;
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }
        public int GetDBHeadbyFilter(String connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT AcuCureEachChapter.IDX,AcuCureEachChapter.XSource_IDX,AcuCureEachChapter.XParent_IDX,AcuCureEachChapter.XParent_TBL,AcuCureEachChapter.XParent_OBJ,AcuCureEachChapter.XCreateTime,AcuCureEachChapter.XTime,AcuCureEachChapter.XOwner,AcuCureEachChapter.XReadPrvg,AcuCureEachChapter.XWritePrvg,AcuCureEachChapter.XCurrent,AcuCureEachChapter.XStatus,AcuCureEachChapter.CureEachChapterName from AcuCureEachChapter ";
            // sFilter is appended directly after the table name, so it must start with its own
            // WHERE clause, and the current-row condition is joined to it with AND. Example: "
            // WHERE XSource_IDX=3" produces "... from AcuCureEachChapter  WHERE XSource_IDX=3 AND
            // AcuCureEachChapter.XCurrent = 1". An empty or null filter selects all current rows.
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuCureEachChapter.XCurrent = 1";
            else myQuery += " WHERE AcuCureEachChapter.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;

        }
        public int GetDBHeadbyFilterX(String connStr, string sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT " ;
            // DISTINCT is written before TOP, the order T-SQL requires, and an nMax of 0 or less
            // omits TOP. Example: IsDistinct true with nMax 10 gives "SELECT  DISTINCT TOP 10
            // AcuCureEachChapter.IDX,...".
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
            myQuery +=                    " AcuCureEachChapter.IDX,AcuCureEachChapter.XSource_IDX,AcuCureEachChapter.XParent_IDX,AcuCureEachChapter.XParent_TBL,AcuCureEachChapter.XParent_OBJ,AcuCureEachChapter.XCreateTime,AcuCureEachChapter.XTime,AcuCureEachChapter.XOwner,AcuCureEachChapter.XReadPrvg,AcuCureEachChapter.XWritePrvg,AcuCureEachChapter.XCurrent,AcuCureEachChapter.XStatus,AcuCureEachChapter.CureEachChapterName from AcuCureEachChapter WHERE XCurrent = 1 ";
            // The base query already ends with WHERE XCurrent = 1, so sFilter is expected to begin
            // with a connective such as AND. Example: "AND XSource_IDX=3" yields "... WHERE
            // XCurrent = 1 AND XSource_IDX=3 AND AcuCureEachChapter.XCurrent = 1". With no filter,
            // the current-row test appears twice.
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuCureEachChapter.XCurrent = 1";
            else myQuery += " AND AcuCureEachChapter.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;

        }

        public int GetDBHeadbySqlX(String connStr, string sQuery, int cLevel, int maxLevel)
        {
            // Lets a caller write its own query with $HEADFIELDS where the column list goes. Every
            // occurrence is replaced with the 13 header columns in the order GetDBHeadbySql reads
            // them. Example: "SELECT $HEADFIELDS FROM AcuCureEachChapter WHERE XSource_IDX=3".
            string myQuery = sQuery.Replace("$HEADFIELDS", "AcuCureEachChapter.IDX,AcuCureEachChapter.XSource_IDX,AcuCureEachChapter.XParent_IDX,AcuCureEachChapter.XParent_TBL,AcuCureEachChapter.XParent_OBJ,AcuCureEachChapter.XCreateTime,AcuCureEachChapter.XTime,AcuCureEachChapter.XOwner,AcuCureEachChapter.XReadPrvg,AcuCureEachChapter.XWritePrvg,AcuCureEachChapter.XCurrent,AcuCureEachChapter.XStatus,AcuCureEachChapter.CureEachChapterName");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;

        }

        /// <summary>
        /// Header loader. It builds the chain as GetDBbySql does but reads only ordinals 0 to 12,
        /// so the query must return the columns in the order GetDBHeadFields gives. The code,
        /// content and file fields are not touched and keep whatever the node held.
        /// </summary>
        public int GetDBHeadbySql(String connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuCureEachChapter an;
            ACAcuCureEachChapter a_last = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int k = 0;
            while (myReader.Read())
            {
                if (k == 0) an = this;
                else an = new ACAcuCureEachChapter();
                k ++;

                if (a_last != null) a_last.next = an;
                if (!myReader.IsDBNull(0)) //IDX
                    an.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) //XSource_IDX
                    an.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) //XParent_IDX
                    an.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) //XParent_TBL
                    an.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) //XParent_OBJ
                    an.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) //XCreateTime
                    an.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) //XTime
                    an.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) //XOwner
                    an.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) //XReadPrvg
                    an.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) //XWritePrvg
                    an.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) //XCurrent
                    an.XCurrent = myReader.GetInt32(10);
                // Adds RecordStatusEnum.HeaderOnly to the stored status. A NULL status leaves the
                // node's existing value, without the addition.
                if (!myReader.IsDBNull(11)) //XStatus
                    an.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) //CureEachChapterName
                    an.CureEachChapterName = myReader.GetString(12);

                // Sections are also loaded header-only, under the same level rule as the full
                // loader.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    an.aAcuCureEachSection = new ACAcuCureEachSection();
                    an.aAcuCureEachSection.GetDBHeadbyPar(connStr, an.IDX, cLevel + 1, maxLevel);
                }
                a_last = an;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Same header load, but each node is also appended to aList in read order. Callers get
        /// both the linked chain and a flat list of the same objects.
        /// </summary>
        public int GetDBHeadbySql(String connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuCureEachChapter an;
            ACAcuCureEachChapter a_last = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int k = 0;
            while (myReader.Read())
            {
                if (k == 0) an = this;
                else an = new ACAcuCureEachChapter();
                k ++;

                if (a_last != null) a_last.next = an;
                if (!myReader.IsDBNull(0)) //IDX
                    an.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) //XSource_IDX
                    an.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) //XParent_IDX
                    an.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) //XParent_TBL
                    an.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) //XParent_OBJ
                    an.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) //XCreateTime
                    an.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) //XTime
                    an.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) //XOwner
                    an.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) //XReadPrvg
                    an.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) //XWritePrvg
                    an.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) //XCurrent
                    an.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) //XStatus
                    an.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) //CureEachChapterName
                    an.CureEachChapterName = myReader.GetString(12);

                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    an.aAcuCureEachSection = new ACAcuCureEachSection();
                    an.aAcuCureEachSection.GetDBHeadbyPar(connStr, an.IDX, cLevel + 1, maxLevel);
                }
                // A node is added only after its sections are loaded, so every list entry already
                // has its children attached.
                aList.Add(an);
                a_last = an;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Full-row counterpart of the list-filling header loader. Nodes are linked as a chain
        /// starting at this object and are also added to aList in read order.
        /// </summary>
        public int GetDBbySql(String connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuCureEachChapter an;
            ACAcuCureEachChapter a_last = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int k = 0;
            while (myReader.Read())
            {
                if (k == 0) an = this;
                else an = new ACAcuCureEachChapter();
                k ++;

                if (a_last != null) a_last.next = an;
                if (!myReader.IsDBNull(0)) //IDX
                    an.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) //XSource_IDX
                    an.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) //XParent_IDX
                    an.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) //XParent_TBL
                    an.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) //XParent_OBJ
                    an.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) //XCreateTime
                    an.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) //XTime
                    an.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) //XOwner
                    an.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) //XReadPrvg
                    an.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) //XWritePrvg
                    an.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) //XCurrent
                    an.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) //XStatus
                    an.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) //CureEachChapter
                    an.CureEachChapter = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) //CureEachChapterName
                    an.CureEachChapterName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) //CureEachChapterContent
                    an.CureEachChapterContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) //CureEachChapterPictureFile
                    an.CureEachChapterPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) //CureEachChapterVideoFile
                    an.CureEachChapterVideoFile = myReader.GetString(16);


                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    an.aAcuCureEachSection = new ACAcuCureEachSection();
                    an.aAcuCureEachSection.GetDBbyPar(connStr, an.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(an);
                a_last = an;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }

        public void FindByCureEachChapterName(String connStr, string sValue, int iSource, ArrayList aList)
        {
            // Collects into aList the ids of all current rows in source iSource whose name equals
            // sValue, which is sent as a parameter. A null sValue is sent as an empty string, so
            // it matches rows with an empty name, not rows where the name is NULL. Nothing in this
            // object changes.
            string myQuery = "SELECT IDX from AcuCureEachChapter where XCurrent = 1 AND XSource_IDX="
                             + iSource.ToString()
                             + " AND CureEachChapterName = @CureEachChapterName"
                ;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            SqlParameter parameter1 = new SqlParameter("@CureEachChapterName", SqlDbType.NVarChar, 128);
            parameter1.Value = sValue ?? "";
            myCommand.Parameters.Add(parameter1);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                // Rows with a NULL id are skipped, so aList receives only integers.
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }

            myReader.Close();
            myConnection.Close();
        }

		public void FindByCureEachChapterName(String connStr, string sValue, int iSource, int iParent)
		{
			// Loads, as a chain starting at this object, every current row in source iSource named
			// sValue, adding a parent filter only when iParent is positive. The name goes into an
			// N'' literal with each single quote doubled, so "it's" becomes N'it''s'. Level 0 with
			// maxLevel -1 loads sections with no level limit.
			string myQuery = "SELECT * from AcuCureEachChapter where XCurrent = 1 AND XSource_IDX="
							 + iSource.ToString()
							 + (iParent > 0? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "")
							 + " AND CureEachChapterName = N'"
							 + (sValue ?? "").Replace("'", "''")
							 + "'"
							 ;
			this.GetDBbySql(connStr, myQuery, 0, -1);
		}

        public ACAcuCureEachChapter GetLast()
        {
            // Returns the last node reached through next; for a single node that is this object.
            for (ACAcuCureEachChapter p = this; p != null; p = p.next)
                if (p.next == null) return p;
            return null;

        }


        /// <summary>
        /// Copies the chain bp, node for node, into this object and into new nodes linked after it.
        /// Every header and chapter field is copied except IDX: this object keeps its own id and
        /// new nodes start at 0, so EditDB stores the new nodes as new rows. Returns 0 for a null
        /// bp and 1 otherwise.
        /// </summary>
        public int XCopy(ACAcuCureEachChapter bp)
        {
            if (bp == null) return 0;
            int cnt = 0;
            ACAcuCureEachChapter an;
            ACAcuCureEachChapter a_last = null;
            an = this;


            for (ACAcuCureEachChapter p = bp; p != null; p = p.next)
            {
                if (cnt != 0)
                {
                    // New nodes come from the constructor, whose stamps are overwritten at once by
                    // the source's header values.
                    an = new ACAcuCureEachChapter();
                    a_last.next = an;
                }
                cnt ++;

                an.XSource_IDX = p.XSource_IDX;
                an.XParent_IDX = p.XParent_IDX;
                an.XParent_TBL = p.XParent_TBL;
                an.XParent_OBJ = p.XParent_OBJ;
                an.XCreateTime = p.XCreateTime;
                an.XTime = p.XTime;
                an.XOwner = p.XOwner;
                an.XReadPrvg = p.XReadPrvg;
                an.XWritePrvg = p.XWritePrvg;
                an.XCurrent = p.XCurrent;
                an.XStatus = p.XStatus;
                an.CureEachChapter = p.CureEachChapter;
                an.CureEachChapterName = p.CureEachChapterName;
                an.CureEachChapterContent = p.CureEachChapterContent;
                an.CureEachChapterPictureFile = p.CureEachChapterPictureFile;
                an.CureEachChapterVideoFile = p.CureEachChapterVideoFile;
                if (p.aAcuCureEachSection != null)
                {
                    // The copy gets a new section object filled by that object's XCopy, so the two
                    // chains do not share their section head.
                    an.aAcuCureEachSection = new ACAcuCureEachSection();
                    an.aAcuCureEachSection.XCopy(p.aAcuCureEachSection);
                }

                a_last = an;

            }
            return 1;

        }

        // TAG-Display
        public string ToString(int nind, int iopt)
        {
            // Renders the node as indented "name: value" lines. Header fields are included when
            // iopt is above 0. Sections follow, indented two more spaces, and then the following
            // siblings at the same indent, separated by a blank line. A node with IDX 0 or less
            // returns an empty string, and because siblings are reached only through it, so does
            // the rest of the chain after it.
            string rp = "";

            if (IDX <= 0) return rp;
            string sh = "";
            for (int j = 0; j < nind; j ++) sh = sh + " ";
            rp += sh + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                rp += sh + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                rp +=     sh + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                rp += sh + "XParent_TBL: " + XParent_TBL + "\r\n";
                rp += sh + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) rp += sh + "XCreateTime: " + XCreateTime + "\r\n";
                if (XTime != null) rp += sh + "XTime: " + XTime + "\r\n";
                if (XOwner != null) rp += sh + "XOwner: " + XOwner + "\r\n";
                rp += sh + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                rp += sh + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                rp += sh + "XCurrent: " + XCurrent.ToString() + "\r\n";
                rp += sh + "XStatus: " + XStatus.ToString() + "\r\n";
            }

            // Unlike ToXML, the chapter fields are always printed, and a null field shows an empty
            // value.
            rp += sh + "CureEachChapter: " + CureEachChapter + "\r\n";
            rp += sh + "CureEachChapterName: " + CureEachChapterName + "\r\n";
            rp += sh + "CureEachChapterContent: " + CureEachChapterContent + "\r\n";
            rp += sh + "CureEachChapterPictureFile: " + CureEachChapterPictureFile + "\r\n";
            rp += sh + "CureEachChapterVideoFile: " + CureEachChapterVideoFile + "\r\n";
            if (aAcuCureEachSection != null)
            {
                rp += sh + "AcuCureEachSection:\r\n";
                rp += this.aAcuCureEachSection.ToString(nind + 2, iopt);
            }

            if (next != null)
                rp += "\r\n" + next.ToString(nind, iopt);

            return rp;

        }


        /// <summary>
        /// HTML counterpart of ToTagString. It writes one paragraph per field, indented by nind
        /// non-breaking spaces, with values HTML-encoded. The id is written as a link whose href is
        /// ACAcuCureEachChapter: followed by the id. Sections follow at nind + 2 and siblings at
        /// nind, and a node without a positive IDX ends the output, as in ToString.
        /// </summary>
        public string ToHTML(int nind)
        {
            string rp = "";

            if (IDX <= 0) return rp;
            string sh = "";
            for (int j = 0; j < nind; j ++) sh = sh + "&nbsp;";
            rp += "<P class=\"MsoNormal\"><span>" + sh + "<b>*AcuCureEachChapter: </b></span><a href=\"ACAcuCureEachChapter:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            rp += "<P class=\"MsoNormal\"><span>" + sh + "&nbsp;&nbsp;<b>CureEachChapter: </b>" + System.Net.WebUtility.HtmlEncode(CureEachChapter) + "</span></P>";
            rp += "<P class=\"MsoNormal\"><span>" + sh + "&nbsp;&nbsp;<b>CureEachChapterName: </b>" + System.Net.WebUtility.HtmlEncode(CureEachChapterName) + "</span></P>";
            rp += "<P class=\"MsoNormal\"><span>" + sh + "&nbsp;&nbsp;<b>CureEachChapterContent: </b>" + System.Net.WebUtility.HtmlEncode(CureEachChapterContent) + "</span></P>";
            rp += "<P class=\"MsoNormal\"><span>" + sh + "&nbsp;&nbsp;<b>CureEachChapterPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CureEachChapterPictureFile) + "</span></P>";
            rp += "<P class=\"MsoNormal\"><span>" + sh + "&nbsp;&nbsp;<b>CureEachChapterVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CureEachChapterVideoFile) + "</span></P>";
            if (aAcuCureEachSection != null)
            {
                rp += this.aAcuCureEachSection.ToHTML(nind + 2);
            }

            if (next != null)
                rp += next.ToHTML(nind);
            return rp;

        }
        /// <summary>
        /// Plain text with a marker on the heading line: IDX 12 gives
        /// "*AcuCureEachChapter:&lt;&lt;12@ACAcuCureEachChapter:12&gt;&gt;". Field lines are
        /// indented two spaces past the heading and sections two more. A node without a positive
        /// IDX ends the output, as in ToString.
        /// </summary>
        public string ToTagString(int nind)
        {
            string rp = "";

            if (IDX <= 0) return rp;
            string sh = "";
            for (int j = 0; j < nind; j ++) sh = sh + " ";
            rp += sh + "*AcuCureEachChapter:<<" + IDX.ToString() + "@ACAcuCureEachChapter:" + IDX.ToString() + ">>\r\n";
            rp += sh + "  CureEachChapter: " + CureEachChapter + "\r\n";
            rp += sh + "  CureEachChapterName: " + CureEachChapterName + "\r\n";
            rp += sh + "  CureEachChapterContent: " + CureEachChapterContent + "\r\n";
            rp += sh + "  CureEachChapterPictureFile: " + CureEachChapterPictureFile + "\r\n";
            rp += sh + "  CureEachChapterVideoFile: " + CureEachChapterVideoFile + "\r\n";
            if (aAcuCureEachSection != null)
            {
                rp += this.aAcuCureEachSection.ToTagString(nind + 2);
            }

            if (next != null)
                rp += next.ToTagString(nind);
            return rp;

        }


    }
    #endregion

}
