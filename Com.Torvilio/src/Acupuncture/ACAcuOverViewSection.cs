/*
 * Maps rows of the AcuOverViewSection table to a singly linked chain of objects joined through
 * next, where each node may own a chain of sub-sections, and renders that chain as XML, indented
 * text, HTML or tagged text. The read methods run a query, fill this object from the first row,
 * append a new node for each further row, and recurse into sub-sections while the level limit
 * allows. The write methods walk the chain from this node, call one stored procedure per node on
 * its own connection, and store the returned key in IDX. That key is then passed down as the
 * parent key of the node's sub-section chain. AddDB and EditDB give every node the parent key of
 * the head node, so one chain is always saved under a single parent.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Security;

using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture
{
    /// <summary>
    /// One AcuOverViewSection row, and also the head of a chain through next. Serializable covers
    /// all public fields, including next, the sub-section link and aParent, so serializing the head
    /// carries the whole reachable graph with it.
    /// </summary>
    [System.Serializable]
    public class ACAcuOverViewSection
    {
        /// <summary>
        /// Database key. A value of zero or less means the row has not been stored: EditDB then
        /// adds instead of edits, DeleteDB stops at it, and ToString, ToHTML and ToTagString return
        /// an empty string for it.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Stored and read back as is; both FindByOverViewSectionName overloads use it as a filter.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning chapter row. GetParentData and GetParentStr look it up only when it is
        /// above zero, and AddDB and EditDB copy the head node's value onto every node they save.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Filled with a default by AddDB and EditDB on the object itself when it is null or empty,
        /// so a save changes this field in memory.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Set to the current local time by the constructor and by Init. AddDB and EditDB send
        /// DBNull when it has no value, and ToXML leaves the attribute out in that case.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        /// <summary>
        /// Taken from MDGVar.CurrentUserID when the object is built or Init runs; written as DBNull
        /// when null.
        /// </summary>
        public string XOwner;
        /// <summary>
        /// This field and XWritePrvg are copied from MDGVar at construction and by Init, and saved
        /// and loaded unchanged.
        /// </summary>
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// GetDisplayStr, GetDBbyPar and the filter readers select only rows where this column
        /// equals 1.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// GetDBHeadbySql adds RecordStatusEnum.HeaderOnly to the stored value, so a node loaded
        /// with head fields only carries a different status than a full load of the same row.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Saved as NVarChar(32). The name below is NVarChar(128), the content is NText, and the
        /// picture and video paths are NVarChar(1024).
        /// </summary>
        public string OverViewSection;
        public string OverViewSectionName;
        public string OverViewSectionContent;
        public string OverViewSectionPictureFile;
        public string OverViewSectionVideoFile;
        /// <summary>
        /// Head of this node's sub-section chain. The full readers fill it when the level limit
        /// allows, and the head readers fill it with head fields only. The save, delete, copy and
        /// render methods all follow it.
        /// </summary>
        public ACAcuOverViewSubSection aAcuOverViewSubSection;
        /// <summary>
        /// Next sibling in the chain, or null at the end. The readers link it, and XCopy builds it.
        /// </summary>
        public ACAcuOverViewSection next;
        /// <summary>
        /// Walks the chain from this node. For each node it passes the content to Helper.RemoveLink
        /// and then to Helper.SetLink with aList, so SetLink receives the content as RemoveLink
        /// left it. It then repeats the work on the node's sub-section chain.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (ACAcuOverViewSection aprev = this; aprev != null; aprev = aprev.next)
            {
                Helper.RemoveLink(ref aprev.OverViewSectionContent);
                Helper.SetLink(ref aprev.OverViewSectionContent, aList);
                if (aprev.aAcuOverViewSubSection != null) aprev.aAcuOverViewSubSection.ResetLink(aList);
            }
        }
        /// <summary>
        /// Null until GetParentData loads the owning chapter. No other method here reads it.
        /// </summary>
        public ACAcuOverViewChapter aParent = null;
        //Constructor ACAcuOverViewSection
        public ACAcuOverViewSection()
        {
            XCreateTime = System.DateTime.Now;
            XTime = System.DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Repeats the constructor's stamping on an existing object. It leaves IDX and the content
        /// fields alone, so a loaded record keeps IDX above zero, and EditDB would still update
        /// that row instead of inserting a new one.
        /// </summary>
        public void Init()
        {
            XCreateTime = System.DateTime.Now;
            XTime = System.DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Builds aParent only when XParent_IDX is above zero. It passes cLevel and maxLevel
        /// through unchanged, so the chapter loader applies the same depth limit. Otherwise aParent
        /// keeps whatever it held.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new ACAcuOverViewChapter();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns the empty string without touching the database when there is no parent key.
        /// Otherwise it asks a fresh chapter object for its display string.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            ACAcuOverViewChapter aparent = new ACAcuOverViewChapter();
            return aparent.GetDisplayStr(connStr, XParent_IDX);
        }
        // Method ToXML
        public string ToXML(int iOne, string sTag, int iHead)
        {
            string sRet = "";
            if (sTag != "" && sTag != null)
            {
                sRet += ("<" + sTag + "> ");
            }
            sRet += "<ACAcuOverViewSection> ";
            sRet += "<ACAcuOverViewSectiontop ";
            // IDX is always written. The bookkeeping attributes that follow appear only when iHead
            // is above zero.
            sRet += ("IDX='" + IDX.ToString() + "' ");
            if (iHead > 0)
            {
                sRet += ("XSource_IDX='" + XSource_IDX.ToString() + "' ");
                sRet += ("XParent_IDX='" + XParent_IDX.ToString() + "' ");
                sRet += ("XParent_TBL='" + XParent_TBL + "' ");
                sRet += ("XParent_OBJ='" + XParent_OBJ + "' ");
                // The nullable time is turned into text with the current culture's default format,
                // so the attribute text depends on the machine's settings.
                if (XCreateTime.HasValue) sRet += ("XCreateTime='" + XCreateTime.ToString() + "' ");
                if (XTime.HasValue) sRet += ("XTime='" + XTime.ToString() + "' ");
                if (XOwner != null) sRet += ("XOwner='" + XOwner + "' ");
                sRet += ("XReadPrvg='" + XReadPrvg.ToString() + "' ");
                sRet += ("XWritePrvg='" + XWritePrvg.ToString() + "' ");
                sRet += ("XCurrent='" + XCurrent.ToString() + "' ");
                sRet += ("XStatus='" + XStatus.ToString() + "' ");
            }
            // SecurityElement.Escape turns <, >, &, " and ' into entities, so text holding an
            // apostrophe cannot close the single-quoted attribute early.
            if (OverViewSection != null) sRet += ("OverViewSection='" + SecurityElement.Escape(OverViewSection) + "' ");
            if (OverViewSectionName != null) sRet += ("OverViewSectionName='" + SecurityElement.Escape(OverViewSectionName) + "' ");
            if (OverViewSectionContent != null) sRet += ("OverViewSectionContent='" + SecurityElement.Escape(OverViewSectionContent) + "' ");
            if (OverViewSectionPictureFile != null) sRet += ("OverViewSectionPictureFile='" + SecurityElement.Escape(OverViewSectionPictureFile) + "' ");
            if (OverViewSectionVideoFile != null) sRet += ("OverViewSectionVideoFile='" + SecurityElement.Escape(OverViewSectionVideoFile) + "' ");
            sRet += ("/>");
            // The sub-section chain receives the same iOne and iHead and the tag name
            // AcuOverViewSubSectionList, so with iOne 0 all of its nodes are emitted inside this
            // element.
            if (aAcuOverViewSubSection != null) sRet += (aAcuOverViewSubSection.ToXML(iOne, "AcuOverViewSubSectionList", iHead));
            sRet += "</ACAcuOverViewSection> ";
            // Continues along the chain only in whole-chain mode. The leading space separates
            // sibling elements.
            if (iOne == 0 && next != null) sRet += (" " + next.ToXML(iOne, "", iHead));
            if (sTag != "" && sTag != null)
            {
                sRet += ("</" + sTag + "> ");
            }
            return sRet;
        }
        // Method AddDB
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iret = 0;
            int iret1 = 0;

            String cmdStr = "";
            ACAcuOverViewSection aprev = this;
            // The head's parent key is captured once, so every node in the chain is saved under
            // the same parent, whatever its own field held.
            int iXParent_IDX = XParent_IDX;
            for (; aprev != null; aprev = aprev.next)
            {
                aprev.XParent_IDX = iXParent_IDX;

                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuOverViewSectionAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                // The procedure's return code is read through this parameter and becomes the
                // node's new key.
                SqlParameter isqlret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                isqlret.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(isqlret);
                // Defaults are written into the node itself before the parameters are built, so
                // both parent-name parameters below always get a value.
                if (aprev.XParent_TBL == null || aprev.XParent_TBL == "") aprev.XParent_TBL = "AcuOverViewChapter";
                if (aprev.XParent_OBJ == null || aprev.XParent_OBJ == "") aprev.XParent_OBJ = "ACAcuOverViewChapter";
                SqlParameter para_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                para_XSource_IDX.Value = aprev.XSource_IDX;
                myCommand.Parameters.Add(para_XSource_IDX);
                SqlParameter para_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                para_XParent_IDX.Value = aprev.XParent_IDX;
                myCommand.Parameters.Add(para_XParent_IDX);
                SqlParameter para_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aprev.XParent_TBL == null) para_XParent_TBL.Value = System.DBNull.Value;
                else para_XParent_TBL.Value = aprev.XParent_TBL;
                myCommand.Parameters.Add(para_XParent_TBL);
                SqlParameter para_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aprev.XParent_OBJ == null) para_XParent_OBJ.Value = System.DBNull.Value;
                else para_XParent_OBJ.Value = aprev.XParent_OBJ;
                myCommand.Parameters.Add(para_XParent_OBJ);
                SqlParameter para_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aprev.XCreateTime == null) para_XCreateTime.Value = System.DBNull.Value;
                else para_XCreateTime.Value = aprev.XCreateTime;
                myCommand.Parameters.Add(para_XCreateTime);
                SqlParameter para_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aprev.XTime == null) para_XTime.Value = System.DBNull.Value;
                else para_XTime.Value = aprev.XTime;
                myCommand.Parameters.Add(para_XTime);
                SqlParameter para_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aprev.XOwner == null) para_XOwner.Value = System.DBNull.Value;
                else para_XOwner.Value = aprev.XOwner;
                myCommand.Parameters.Add(para_XOwner);
                SqlParameter para_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                para_XReadPrvg.Value = aprev.XReadPrvg;
                myCommand.Parameters.Add(para_XReadPrvg);
                SqlParameter para_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                para_XWritePrvg.Value = aprev.XWritePrvg;
                myCommand.Parameters.Add(para_XWritePrvg);
                SqlParameter para_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                para_XCurrent.Value = aprev.XCurrent;
                myCommand.Parameters.Add(para_XCurrent);
                SqlParameter para_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                para_XStatus.Value = aprev.XStatus;
                myCommand.Parameters.Add(para_XStatus);
                SqlParameter para_OverViewSection = new SqlParameter("@OverViewSection", SqlDbType.NVarChar, 32);
                if (aprev.OverViewSection == null) para_OverViewSection.Value = System.DBNull.Value;
                else para_OverViewSection.Value = aprev.OverViewSection;
                myCommand.Parameters.Add(para_OverViewSection);
                SqlParameter para_OverViewSectionName = new SqlParameter("@OverViewSectionName", SqlDbType.NVarChar, 128);
                if (aprev.OverViewSectionName == null) para_OverViewSectionName.Value = System.DBNull.Value;
                else para_OverViewSectionName.Value = aprev.OverViewSectionName;
                myCommand.Parameters.Add(para_OverViewSectionName);
                // NText is added without a size, so content of any length is passed whole.
                SqlParameter para_OverViewSectionContent = new SqlParameter("@OverViewSectionContent", SqlDbType.NText);
                if (aprev.OverViewSectionContent == null) para_OverViewSectionContent.Value = System.DBNull.Value;
                else para_OverViewSectionContent.Value = aprev.OverViewSectionContent;
                myCommand.Parameters.Add(para_OverViewSectionContent);
                SqlParameter para_OverViewSectionPictureFile = new SqlParameter("@OverViewSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (aprev.OverViewSectionPictureFile == null) para_OverViewSectionPictureFile.Value = System.DBNull.Value;
                else para_OverViewSectionPictureFile.Value = aprev.OverViewSectionPictureFile;
                myCommand.Parameters.Add(para_OverViewSectionPictureFile);
                SqlParameter para_OverViewSectionVideoFile = new SqlParameter("@OverViewSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (aprev.OverViewSectionVideoFile == null) para_OverViewSectionVideoFile.Value = System.DBNull.Value;
                else para_OverViewSectionVideoFile.Value = aprev.OverViewSectionVideoFile;
                myCommand.Parameters.Add(para_OverViewSectionVideoFile);


                // Each node opens and closes its own connection. If a call throws, the loop ends
                // there: the nodes before it stay inserted and the later nodes are not sent.
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();

                // The return value can be read only after ExecuteNonQuery has completed.
                iret = (int)isqlret.Value;
                aprev.IDX = iret;
                // When fChild is set, the sub-section chain takes this node's new key as its
                // parent and is saved through its own EditDB, with the same flags passed on.
                if (fChild)
                {
                    if (aprev.aAcuOverViewSubSection != null)
                    {
                        aprev.aAcuOverViewSubSection.XParent_IDX = iret;
                        aprev.aAcuOverViewSubSection.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Only the first positive key is kept, so the caller gets the head's key when that
                // key is positive.
                if (iret1 <= 0) iret1 = iret;
            }
            return iret1;
        }
        // Method CopyDB
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("AcuOverViewSectionCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter isqlret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            isqlret.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(isqlret);
            SqlParameter para_iIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            para_iIDX.Value = iIDX;
            myCommand.Parameters.Add(para_iIDX);
            SqlParameter para_iCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            para_iCurrent.Value = iCurrent;
            myCommand.Parameters.Add(para_iCurrent);
            SqlParameter para_iStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            para_iStatus.Value = iStatus;
            myCommand.Parameters.Add(para_iStatus);

            myConnection.Open();
            myCommand.ExecuteNonQuery();

            // The return value is taken before Close. It is available as soon as ExecuteNonQuery
            // returns.
            int iret = (int)isqlret.Value;
            myConnection.Close();
            return iret;
        }
        /// <summary>
        /// Looks up a row with the same name, source key and parent key through a scratch object,
        /// and returns that row's IDX or -1. When ap.XParent_IDX is zero or less, the lookup
        /// ignores the parent. When several rows match, the key of the first row read is returned.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcuOverViewSection ap)
        {
            ACAcuOverViewSection atc = new ACAcuOverViewSection();
            atc.FindByOverViewSectionName(connStr, ap.OverViewSectionName, ap.XSource_IDX, ap.XParent_IDX);
            if (atc.IDX > 0) return atc.IDX;
            return -1;
        }
        // Method EditDB
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            ACAcuOverViewSection aprev = this;
            int iret = 0;
            int iret1 = 0;
            String cmdStr = "";
            int iXParent_IDX = XParent_IDX;
            for (; aprev != null; aprev = aprev.next)
            {
                aprev.XParent_IDX = iXParent_IDX;
                // With fCheckName set, the in-memory IDX is replaced by the name lookup. Example:
                // a matching row with key 17 makes this an edit of row 17, and no match gives -1,
                // so the node is added.
                if (fCheckName) aprev.IDX = CheckNameDB(connStr, aprev);

                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection2 = new SqlConnection(connStr);
                // The procedure is chosen again for each node, so one chain can mix inserts and
                // updates.
                cmdStr = "AcuOverViewSectionAdd";
                if (aprev.IDX > 0)
                    cmdStr = "AcuOverViewSectionEdit";
                SqlCommand myCommand = new SqlCommand(cmdStr, myConnection2);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter isqlret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                isqlret.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(isqlret);
                if (aprev.XParent_TBL == null || aprev.XParent_TBL == "") aprev.XParent_TBL = "AcuOverViewChapter";
                if (aprev.XParent_OBJ == null || aprev.XParent_OBJ == "") aprev.XParent_OBJ = "ACAcuOverViewChapter";
                SqlParameter para_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                para_XSource_IDX.Value = aprev.XSource_IDX;
                myCommand.Parameters.Add(para_XSource_IDX);
                SqlParameter para_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                para_XParent_IDX.Value = aprev.XParent_IDX;
                myCommand.Parameters.Add(para_XParent_IDX);
                SqlParameter para_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (aprev.XParent_TBL == null) para_XParent_TBL.Value = System.DBNull.Value;
                else para_XParent_TBL.Value = aprev.XParent_TBL;
                myCommand.Parameters.Add(para_XParent_TBL);
                SqlParameter para_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (aprev.XParent_OBJ == null) para_XParent_OBJ.Value = System.DBNull.Value;
                else para_XParent_OBJ.Value = aprev.XParent_OBJ;
                myCommand.Parameters.Add(para_XParent_OBJ);
                SqlParameter para_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (aprev.XCreateTime == null) para_XCreateTime.Value = System.DBNull.Value;
                else para_XCreateTime.Value = aprev.XCreateTime;
                myCommand.Parameters.Add(para_XCreateTime);
                SqlParameter para_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (aprev.XTime == null) para_XTime.Value = System.DBNull.Value;
                else para_XTime.Value = aprev.XTime;
                myCommand.Parameters.Add(para_XTime);
                SqlParameter para_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (aprev.XOwner == null) para_XOwner.Value = System.DBNull.Value;
                else para_XOwner.Value = aprev.XOwner;
                myCommand.Parameters.Add(para_XOwner);
                SqlParameter para_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                para_XReadPrvg.Value = aprev.XReadPrvg;
                myCommand.Parameters.Add(para_XReadPrvg);
                SqlParameter para_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                para_XWritePrvg.Value = aprev.XWritePrvg;
                myCommand.Parameters.Add(para_XWritePrvg);
                SqlParameter para_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                para_XCurrent.Value = aprev.XCurrent;
                myCommand.Parameters.Add(para_XCurrent);
                SqlParameter para_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                para_XStatus.Value = aprev.XStatus;
                myCommand.Parameters.Add(para_XStatus);
                SqlParameter para_OverViewSection = new SqlParameter("@OverViewSection", SqlDbType.NVarChar, 32);
                if (aprev.OverViewSection == null) para_OverViewSection.Value = System.DBNull.Value;
                else para_OverViewSection.Value = aprev.OverViewSection;
                myCommand.Parameters.Add(para_OverViewSection);
                SqlParameter para_OverViewSectionName = new SqlParameter("@OverViewSectionName", SqlDbType.NVarChar, 128);
                if (aprev.OverViewSectionName == null) para_OverViewSectionName.Value = System.DBNull.Value;
                else para_OverViewSectionName.Value = aprev.OverViewSectionName;
                myCommand.Parameters.Add(para_OverViewSectionName);
                SqlParameter para_OverViewSectionContent = new SqlParameter("@OverViewSectionContent", SqlDbType.NText);
                if (aprev.OverViewSectionContent == null) para_OverViewSectionContent.Value = System.DBNull.Value;
                else para_OverViewSectionContent.Value = aprev.OverViewSectionContent;
                myCommand.Parameters.Add(para_OverViewSectionContent);
                SqlParameter para_OverViewSectionPictureFile = new SqlParameter("@OverViewSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (aprev.OverViewSectionPictureFile == null) para_OverViewSectionPictureFile.Value = System.DBNull.Value;
                else para_OverViewSectionPictureFile.Value = aprev.OverViewSectionPictureFile;
                myCommand.Parameters.Add(para_OverViewSectionPictureFile);
                SqlParameter para_OverViewSectionVideoFile = new SqlParameter("@OverViewSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (aprev.OverViewSectionVideoFile == null) para_OverViewSectionVideoFile.Value = System.DBNull.Value;
                else para_OverViewSectionVideoFile.Value = aprev.OverViewSectionVideoFile;
                myCommand.Parameters.Add(para_OverViewSectionVideoFile);
                // @IDX is sent only to the edit procedure. The add procedure receives no key.
                if (aprev.IDX > 0)
                {
                    SqlParameter para_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    para_IDX.Value = aprev.IDX;
                    myCommand.Parameters.Add(para_IDX);
                }
                myConnection2.Open();
                myCommand.ExecuteNonQuery();
                myConnection2.Close();

                // The returned value serves both as the parent key for the sub-sections below and
                // as this node's new IDX.
                iret = (int)isqlret.Value;
                if (fChild)
                {
                    if (aprev.aAcuOverViewSubSection != null)
                    {
                        aprev.aAcuOverViewSubSection.XParent_IDX = iret;
                        aprev.aAcuOverViewSubSection.EditDB(connStr, fChild, fCheckName);
                    }
                }
                if (iret1 <= 0) iret1 = iret;
                aprev.IDX = iret;
            }
            // Writes to the console the procedure used for the last node, the head node's name and
            // the first key.
            Console.WriteLine("ACAcuOverViewSection {0} {1}  => {2}", cmdStr, OverViewSectionName, iret1);
            return iret1;
        }
        // Method DeleteDB
        public int DeleteDB(string connStr, bool fChild)
        {
            for (ACAcuOverViewSection aprev = this; aprev != null; aprev = aprev.next)
            {
                if (fChild)
                {
                    if (aprev.aAcuOverViewSubSection != null)
                    {
                        aprev.aAcuOverViewSubSection.DeleteDB(connStr, fChild);
                    }
                }
                // A node with no key ends the walk with 0, after its sub-sections have already
                // been handled. Nodes after it are not touched.
                if (aprev.IDX <= 0) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuOverViewSectionDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter isqlret = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                isqlret.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(isqlret);
                SqlParameter para_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                para_IDX.Value = aprev.IDX;
                myCommand.Parameters.Add(para_IDX);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            return 1;
        }
        /// <summary>
        /// Builds a label from the key and the current row's section and name. Example: key 5 with
        /// section "A" and name "B" gives "5 : A : B". When no current row matches, the result is
        /// just "5", and a null column is left out.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string sDisplayStr = iID.ToString() ?? "";
            string qryStr = "SELECT OverViewSection,OverViewSectionName FROM AcuOverViewSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(qryStr, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) sDisplayStr += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) sDisplayStr += " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConnection.Close();
            return sDisplayStr;
        }
        // Method GetDB
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            String cmdStr = "SELECT * FROM AcuOverViewSection WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, cmdStr, cLevel, maxLevel);
            return 1;
        }
        // Method GetDBx
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            String cmdStr = "SELECT * FROM AcuOverViewSection WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM AcuOverViewSection WHERE XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM AcuOverViewSection WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, cmdStr, cLevel, maxLevel);
            return 1;
        }
        // Method GetDBbyPar
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            String cmdStr = "SELECT * from AcuOverViewSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, cmdStr, cLevel, maxLevel);
            return 1;
        }
        // Method GetDBbySql
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuOverViewSection anow = null;
            ACAcuOverViewSection aprev = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                // Reusing this object keeps the caller's reference valid as the head of the loaded
                // chain.
                if (i == 0) anow = this;
                else anow = new ACAcuOverViewSection();
                i++;
                if (aprev != null) aprev.next = anow;
                if (!myReader.IsDBNull(0)) anow.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) anow.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) anow.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) anow.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) anow.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) anow.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) anow.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) anow.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) anow.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) anow.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) anow.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) anow.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) anow.OverViewSection = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) anow.OverViewSectionName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) anow.OverViewSectionContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) anow.OverViewSectionPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) anow.OverViewSectionVideoFile = myReader.GetString(16);
                // maxLevel below zero means no limit. Otherwise sub-sections load only while
                // cLevel + 1 is below maxLevel. Example: cLevel 0 with maxLevel 1 loads none,
                // while maxLevel 2 loads them at level 1.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    anow.aAcuOverViewSubSection = new ACAcuOverViewSubSection();
                    anow.aAcuOverViewSubSection.GetDBbyPar(connStr, anow.IDX, cLevel + 1, maxLevel);
                }
                aprev = anow;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }
        // Method GetDBHeadFields
        public string GetDBHeadFields()
        {
            return "AcuOverViewSection.IDX,AcuOverViewSection.XSource_IDX,AcuOverViewSection.XParent_IDX,AcuOverViewSection.XParent_TBL,AcuOverViewSection.XParent_OBJ,AcuOverViewSection.XCreateTime,AcuOverViewSection.XTime,AcuOverViewSection.XOwner,AcuOverViewSection.XReadPrvg,AcuOverViewSection.XWritePrvg,AcuOverViewSection.XCurrent,AcuOverViewSection.XStatus,AcuOverViewSection.OverViewSectionName";
        }
        // Method GetDBHead
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            String cmdStr = "SELECT " + GetDBHeadFields() + " FROM AcuOverViewSection WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, cmdStr, cLevel, maxLevel);
            return 1;
        }
        // Method GetDBHeadbyPar
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            String cmdStr = "SELECT " + GetDBHeadFields() + " from AcuOverViewSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, cmdStr, cLevel, maxLevel);
            return 1;
        }
        // Method GetDBHeadbyFilter
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            String cmdStr = "SELECT " + GetDBHeadFields() + " from AcuOverViewSection ";
            if (sFilter != null && sFilter != "") cmdStr += (sFilter + " AND AcuOverViewSection.XCurrent = 1");
            else cmdStr += " WHERE AcuOverViewSection.XCurrent = 1";
            GetDBHeadbySql(connStr, cmdStr, cLevel, maxLevel);
            return 1;
        }
        // Method GetDBHeadbyFilterX
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            String cmdStr = "SELECT ";
            if (IsDistinct) cmdStr += " DISTINCT";
            if (nMax > 0) cmdStr += " TOP " + nMax.ToString();
            cmdStr += " " + GetDBHeadFields();
            cmdStr += " from AcuOverViewSection WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "") cmdStr += (sFilter + " AND AcuOverViewSection.XCurrent = 1");
            GetDBHeadbySql(connStr, cmdStr, cLevel, maxLevel);
            return 1;
        }
        // Method GetDBHeadbySqlX
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            String cmdStr = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());
            GetDBHeadbySql(connStr, cmdStr, cLevel, maxLevel);
            return 1;
        }
        // Method GetDBHeadbySql
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            ACAcuOverViewSection anow = null;
            ACAcuOverViewSection aprev = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) anow = this;
                else anow = new ACAcuOverViewSection();
                i++;
                if (aprev != null) aprev.next = anow;
                if (!myReader.IsDBNull(0)) anow.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) anow.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) anow.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) anow.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) anow.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) anow.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) anow.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) anow.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) anow.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) anow.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) anow.XCurrent = myReader.GetInt32(10);
                // The HeaderOnly value is added to the stored status, so code can tell a node was
                // loaded without its content.
                if (!myReader.IsDBNull(11)) anow.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) anow.OverViewSectionName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    anow.aAcuOverViewSubSection = new ACAcuOverViewSubSection();
                    anow.aAcuOverViewSubSection.GetDBHeadbyPar(connStr, anow.IDX, cLevel + 1, maxLevel);
                }
                aprev = anow;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }
        // Method GetDBHeadbySql
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuOverViewSection anow = null;
            ACAcuOverViewSection aprev = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) anow = this;
                else anow = new ACAcuOverViewSection();
                i++;
                if (aprev != null) aprev.next = anow;
                if (!myReader.IsDBNull(0)) anow.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) anow.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) anow.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) anow.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) anow.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) anow.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) anow.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) anow.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) anow.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) anow.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) anow.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) anow.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) anow.OverViewSectionName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    anow.aAcuOverViewSubSection = new ACAcuOverViewSubSection();
                    anow.aAcuOverViewSubSection.GetDBHeadbyPar(connStr, anow.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(anow);
                aprev = anow;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }
        // Method GetDBbySql
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuOverViewSection anow = null;
            ACAcuOverViewSection aprev = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) anow = this;
                else anow = new ACAcuOverViewSection();
                i++;
                if (aprev != null) aprev.next = anow;
                if (!myReader.IsDBNull(0)) anow.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) anow.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) anow.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) anow.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) anow.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) anow.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) anow.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) anow.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) anow.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) anow.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) anow.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) anow.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) anow.OverViewSection = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) anow.OverViewSectionName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) anow.OverViewSectionContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) anow.OverViewSectionPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) anow.OverViewSectionVideoFile = myReader.GetString(16);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    anow.aAcuOverViewSubSection = new ACAcuOverViewSubSection();
                    anow.aAcuOverViewSubSection.GetDBbyPar(connStr, anow.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(anow);
                aprev = anow;
            }

            myReader.Close();
            myConnection.Close();
            return 1;
        }
        // Method FindByOverViewSectionName
        public void FindByOverViewSectionName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            String cmdStr = "SELECT IDX from AcuOverViewSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND OverViewSectionName = @OverViewSectionName";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(cmdStr, myConnection);
            SqlParameter para_OverViewSectionName = new SqlParameter("@OverViewSectionName", SqlDbType.NVarChar, 128);
            para_OverViewSectionName.Value = sValue ?? "";
            myCommand.Parameters.Add(para_OverViewSectionName);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }
        // Method FindByOverViewSectionName
        public void FindByOverViewSectionName(string connStr, string sValue, int iSource, int iParent)
        {
            String cmdStr = "SELECT * from AcuOverViewSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "") + " AND OverViewSectionName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, cmdStr, 0, -1);
        }
        /// <summary>
        /// Walks to the node whose next is null. The walk starts at this object, which is never
        /// null, so a node is always returned, and a single node returns itself.
        /// </summary>
        public ACAcuOverViewSection GetLast()
        {
            for (ACAcuOverViewSection aprev = this; aprev != null; aprev = aprev.next)
            {
                if (aprev.next == null) return aprev;
            }
            return null;
        }
        /// <summary>
        /// Copies bp's chain into this object and into new nodes appended after it, field by field,
        /// and copies each sub-section chain into new objects. IDX is not copied: this object keeps
        /// its own key and each added node starts at 0, which EditDB treats as a new row. It
        /// returns 0 for a null bp, otherwise 1.
        /// </summary>
        public int XCopy(ACAcuOverViewSection bp)
        {
            if (bp == null) return 0;
            int icheck = 0;
            ACAcuOverViewSection aprev = null;
            ACAcuOverViewSection anow = this;
            ACAcuOverViewSection aRoot = anow;
            for (ACAcuOverViewSection cprev = bp; cprev != null; cprev = cprev.next)
            {
                if (icheck != 0)
                {
                    anow = new ACAcuOverViewSection();
                    aprev.next = anow;
                }
                icheck++;
                anow.XSource_IDX = cprev.XSource_IDX;
                anow.XParent_IDX = cprev.XParent_IDX;
                anow.XParent_TBL = cprev.XParent_TBL;
                anow.XParent_OBJ = cprev.XParent_OBJ;
                anow.XCreateTime = cprev.XCreateTime;
                anow.XTime = cprev.XTime;
                anow.XOwner = cprev.XOwner;
                anow.XReadPrvg = cprev.XReadPrvg;
                anow.XWritePrvg = cprev.XWritePrvg;
                anow.XCurrent = cprev.XCurrent;
                anow.XStatus = cprev.XStatus;
                anow.OverViewSection = cprev.OverViewSection;
                anow.OverViewSectionName = cprev.OverViewSectionName;
                anow.OverViewSectionContent = cprev.OverViewSectionContent;
                anow.OverViewSectionPictureFile = cprev.OverViewSectionPictureFile;
                anow.OverViewSectionVideoFile = cprev.OverViewSectionVideoFile;
                if (cprev.aAcuOverViewSubSection != null)
                {
                    anow.aAcuOverViewSubSection = new ACAcuOverViewSubSection();
                    anow.aAcuOverViewSubSection.XCopy(cprev.aAcuOverViewSubSection);
                }
                aprev = anow;
            }
            return 1;
        }
        /// <summary>
        /// Renders the chain as lines prefixed by nind spaces. Sub-sections are indented two more
        /// spaces, and a blank line separates sibling nodes. With iopt above zero the bookkeeping
        /// fields are included too. A node with IDX zero or less returns the empty string, which
        /// also ends output for the nodes after it.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string sRet = "";
            if (IDX <= 0) return sRet;
            string sspace = "";
            for (int i = 0; i < nind; i++)
                sspace += " ";
            sRet += (sspace + "*IDX: " + IDX.ToString() + "\r\n");
            if (iopt > 0)
            {
                sRet += (sspace + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n");
                sRet += (sspace + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n");
                sRet += (sspace + "XParent_TBL: " + XParent_TBL + "\r\n");
                sRet += (sspace + "XParent_OBJ: " + XParent_OBJ + "\r\n");
                if (XCreateTime != null) sRet += (sspace + "XCreateTime: " + XCreateTime + "\r\n");
                if (XTime != null) sRet += (sspace + "XTime: " + XTime + "\r\n");
                if (XOwner != null) sRet += (sspace + "XOwner: " + XOwner + "\r\n");
                sRet += (sspace + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n");
                sRet += (sspace + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n");
                sRet += (sspace + "XCurrent: " + XCurrent.ToString() + "\r\n");
                sRet += (sspace + "XStatus: " + XStatus.ToString() + "\r\n");
            }
            sRet += (sspace + "OverViewSection: " + OverViewSection + "\r\n");
            sRet += (sspace + "OverViewSectionName: " + OverViewSectionName + "\r\n");
            sRet += (sspace + "OverViewSectionContent: " + OverViewSectionContent + "\r\n");
            sRet += (sspace + "OverViewSectionPictureFile: " + OverViewSectionPictureFile + "\r\n");
            sRet += (sspace + "OverViewSectionVideoFile: " + OverViewSectionVideoFile + "\r\n");
            if (aAcuOverViewSubSection != null)
            {
                sRet += (sspace + "AcuOverViewSubSection:\r\n");
                sRet += (aAcuOverViewSubSection.ToString(nind + 2, iopt));
            }
            if (next != null) sRet += ("\r\n" + next.ToString(nind, iopt));
            return sRet;
        }
        /// <summary>
        /// Renders the chain as paragraphs with the MsoNormal class. Indentation uses nind
        /// non-breaking spaces, and each node links to "ACAcuOverViewSection:" plus its key. Field
        /// text is HTML-encoded. Output stops at a node whose IDX is zero or less.
        /// </summary>
        public string ToHTML(int nind)
        {
            string sRet = "";
            if (IDX <= 0) return sRet;
            string sspace = "";
            for (int i = 0; i < nind; i++)
                sspace += "&nbsp;";
            sRet += ("<P class=\"MsoNormal\"><span>" + sspace + "<b>*AcuOverViewSection: </b></span>" + "<a href=\"ACAcuOverViewSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a>" + "</P>");
            sRet += ("<P class=\"MsoNormal\"><span>" + sspace + "&nbsp;&nbsp;<b>OverViewSection: </b>" + System.Net.WebUtility.HtmlEncode(OverViewSection) + "</span></P>");
            sRet += ("<P class=\"MsoNormal\"><span>" + sspace + "&nbsp;&nbsp;<b>OverViewSectionName: </b>" + System.Net.WebUtility.HtmlEncode(OverViewSectionName) + "</span></P>");
            sRet += ("<P class=\"MsoNormal\"><span>" + sspace + "&nbsp;&nbsp;<b>OverViewSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(OverViewSectionContent) + "</span></P>");
            sRet += ("<P class=\"MsoNormal\"><span>" + sspace + "&nbsp;&nbsp;<b>OverViewSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(OverViewSectionPictureFile) + "</span></P>");
            sRet += ("<P class=\"MsoNormal\"><span>" + sspace + "&nbsp;&nbsp;<b>OverViewSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(OverViewSectionVideoFile) + "</span></P>");
            if (aAcuOverViewSubSection != null)
            {
                sRet += (aAcuOverViewSubSection.ToHTML(nind + 2));
            }
            if (next != null) sRet += (next.ToHTML(nind));
            return sRet;
        }
        /// <summary>
        /// Renders the chain as indented text headed by a tag built from the key. Example: IDX 7
        /// gives "*AcuOverViewSection:&lt;&lt;7@ACAcuOverViewSection:7&gt;&gt;". Sub-sections are
        /// indented two more spaces, and output stops at a node whose IDX is zero or less.
        /// </summary>
        public string ToTagString(int nind)
        {
            string sRet = "";
            if (IDX <= 0) return sRet;
            string sspace = "";
            for (int i = 0; i < nind; i++)
                sspace += " ";
            sRet += (sspace + "*AcuOverViewSection:<<" + IDX.ToString() + "@ACAcuOverViewSection:" + IDX.ToString() + ">>\r\n");
            sRet += (sspace + "  OverViewSection: " + OverViewSection + "\r\n");
            sRet += (sspace + "  OverViewSectionName: " + OverViewSectionName + "\r\n");
            sRet += (sspace + "  OverViewSectionContent: " + OverViewSectionContent + "\r\n");
            sRet += (sspace + "  OverViewSectionPictureFile: " + OverViewSectionPictureFile + "\r\n");
            sRet += (sspace + "  OverViewSectionVideoFile: " + OverViewSectionVideoFile + "\r\n");
            if (aAcuOverViewSubSection != null)
            {
                sRet += (aAcuOverViewSubSection.ToTagString(nind + 2));
            }
            if (next != null) sRet += (next.ToTagString(nind));
            return sRet;
        }
    }
}
