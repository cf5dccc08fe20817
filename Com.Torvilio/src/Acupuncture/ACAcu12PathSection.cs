/*
 * Maps one row of the Acu12PathSection table to an object, and strings such objects into a singly
 * linked chain through next. Each node may own a sub-section chain and may load its parent
 * chapter. The reads build SQL and pass it to GetDBbySql or GetDBHeadbySql. These fill this
 * instance from the first row and append a new node for each later row, descending into
 * ACAcu12PathSubSection while the level limit allows. The writes walk the chain: AddDB always
 * adds, EditDB adds or edits, and DeleteDB removes sub-sections before their section, each saved
 * row's IDX becoming its sub-sections' XParent_IDX. ToXML, ToString, ToHTML and ToTagString render
 * a node, its sub-sections and normally the rest of the chain.
 */
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace Com.Torvilio.Acupuncture
{
    /// <summary>
    /// An instance is both a record and the head or a link of a chain. Most methods act on this
    /// node and every node reached through next, so calling one on a middle node skips the nodes
    /// before it.
    /// </summary>
    [Serializable()]
    public class ACAcu12PathSection
    {
        /// <summary>
        /// Key of the row. A value of 0 or less means the object has no stored row: EditDB then
        /// adds instead of edits, DeleteDB stops, and the three text renderers return an empty
        /// string.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Together with the name, it scopes the lookups in FindByA12PathSectionName and
        /// CheckNameDB.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the parent chapter row. AddDB and EditDB copy the head node's value onto every
        /// node before saving, so one chain is always saved under a single parent.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Defaults to "Acu12PathChapter" when null or empty at save time.
        /// </summary>
        public String XParent_TBL;
        /// <summary>
        /// Defaults to "ACAcu12PathChapter" when null or empty at save time.
        /// </summary>
        public String XParent_OBJ;
        // 创建时间

        public DateTime? XCreateTime;

        // 最新时间
        public DateTime? XTime;

        // 所有者
        public String XOwner;

        // 读访问权限
        public int XReadPrvg;

        // 写访问权限
        public int XWritePrvg;

        // 0-不可用,1-可用
        public int XCurrent;

        // 状态
        public int XStatus;
        /// <summary>
        /// Sent as NVarChar(32). GetDisplayStr shows it before the name.
        /// </summary>
        public String A12PathSection;
        /// <summary>
        /// Sent as NVarChar(128). CheckNameDB matches rows by this value, so changing it changes
        /// which row EditDB will edit when fCheckName is set.
        /// </summary>
        public String A12PathSectionName;
        /// <summary>
        /// Sent as NText, with no length limit. ResetLink rewrites this string in place.
        /// </summary>
        public String A12PathSectionContent;
        /// <summary>
        /// Sent as NVarChar(1024).
        /// </summary>
        public String A12PathSectionPictureFile;
        /// <summary>
        /// Sent as NVarChar(1024).
        /// </summary>
        public String A12PathSectionVideoFile;
        /// <summary>
        /// The constructor leaves it at 0. Init sets it to 1.
        /// </summary>
        public int iSeq;

        /// <summary>
        /// Head of this node's sub-section chain. It is loaded with this node's IDX as the parent
        /// key, and it is saved only after this node's IDX is known.
        /// </summary>
        public ACAcu12PathSubSection aAcu12PathSubSection;

        /// <summary>
        /// Following node in the chain, or null at the tail.
        /// </summary>
        public ACAcu12PathSection next;

        /// <summary>
        /// For each node, RemoveLink runs before SetLink on the same content string, so SetLink
        /// works on the text RemoveLink left. Both take the field by ref, so either may replace the
        /// string. Sub-section chains are processed with the same list.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            // The loop starts at this node, so nodes before it in a chain are not touched.
            for (ACAcu12PathSection xp = this; xp != null; xp = xp.next)
            {
                Helper.RemoveLink(ref xp.A12PathSectionContent);
                Helper.SetLink(ref xp.A12PathSectionContent, aList);
                // Each node's sub-section chain is handled inside its own ResetLink call, so a
                // whole tree is covered from the head.
                if (xp.aAcu12PathSubSection != null) xp.aAcu12PathSubSection.ResetLink(aList);
            }
        }

        /// <summary>
        /// Stays null until GetParentData loads a chapter.
        /// </summary>
        public ACAcu12PathChapter aParent = null;

        /// <summary>
        /// Stamps both times with local DateTime.Now and takes owner and privileges from MDGVar. It
        /// marks the record current and active, so a fresh object is ready for AddDB without
        /// further setup.
        /// </summary>
        public ACAcu12PathSection()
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
        /// Re-stamps an existing instance exactly like the constructor and also sets iSeq to 1. It
        /// leaves IDX, next, the sub-sections and the content fields unchanged, so a loaded object
        /// keeps its key and would be edited, not added.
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
            iSeq = 1;
        }

        /// <summary>
        /// Passes cLevel and maxLevel to the chapter unchanged, not incremented. When XParent_IDX
        /// is 0 or less nothing is loaded, and aParent keeps whatever it held before.
        /// </summary>
        public void GetParentData(String connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                this.aParent = new ACAcu12PathChapter();
                this.aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Builds a throwaway chapter object for its display string. aParent is not set, so this
        /// does not replace GetParentData.
        /// </summary>
        public String GetParentStr(String connStr)
        {
            // No parent key yields the empty string without a database call.
            if (XParent_IDX <= 0) return "";
            ACAcu12PathChapter xp = new ACAcu12PathChapter();
            return xp.GetDisplayStr(connStr, XParent_IDX);
        }

        /// <summary>
        /// Renders the node as XML text, optionally inside a wrapper tag. Example with IDX 5, iHead
        /// 0, an empty sTag, name "A&amp;B", other text fields null and iSeq 0:
        /// "&lt;ACAcu12PathSection&gt; &lt;ACAcu12PathSectiontop IDX='5'
        /// A12PathSectionName='A&amp;amp;B' iSeq='0' /&gt;&lt;/ACAcu12PathSection&gt; ".
        /// </summary>
        public String ToXML(int iOne, String sTag, int iHead)
        {
            String s = "";
            // Both null and empty sTag mean no wrapper.
            if (sTag != "" && sTag != null)
            {
                s += "<" + sTag + "> ";
            }
            s += "<ACAcu12PathSection> ";
            s += "<ACAcu12PathSectiontop ";
            s += "IDX='" + IDX.ToString() + "' ";
            // Any positive iHead adds the bookkeeping attributes. With 0 or less, only IDX, the
            // text fields and iSeq are written.
            if (iHead > 0)
            {
                s += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                s += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                s += "XParent_TBL='" + XParent_TBL + "' ";
                s += "XParent_OBJ='" + XParent_OBJ + "' ";
                // Nullable DateTime.ToString uses the current culture's format, so the text
                // depends on the machine's settings.
                if (XCreateTime != null) s += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null) s += "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) s += "XOwner='" + XOwner + "' ";
                s += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                s += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                s += "XCurrent='" + XCurrent.ToString() + "' ";
                s += "XStatus='" + XStatus.ToString() + "' ";
            }
            // Null text fields are left out rather than written as empty attributes. Present ones
            // go through SecurityElement.Escape, so quotes, ampersands and angle brackets become
            // entities and do not break the attribute.
            if (A12PathSection != null) s += "A12PathSection='" + System.Security.SecurityElement.Escape(A12PathSection) + "' ";
            if (A12PathSectionName != null) s += "A12PathSectionName='" + System.Security.SecurityElement.Escape(A12PathSectionName) + "' ";
            if (A12PathSectionContent != null) s += "A12PathSectionContent='" + System.Security.SecurityElement.Escape(A12PathSectionContent) + "' ";
            if (A12PathSectionPictureFile != null) s += "A12PathSectionPictureFile='" + System.Security.SecurityElement.Escape(A12PathSectionPictureFile) + "' ";
            if (A12PathSectionVideoFile != null) s += "A12PathSectionVideoFile='" + System.Security.SecurityElement.Escape(A12PathSectionVideoFile) + "' ";
            s += "iSeq='" + iSeq.ToString() + "' ";
            s += "/>";


            // The sub-section chain is nested inside this section's element under its own wrapper
            // tag, and the same iOne and iHead are passed down.
            if (aAcu12PathSubSection != null) s += aAcu12PathSubSection.ToXML(iOne, "Acu12PathSubSectionList", iHead);
            s += "</ACAcu12PathSection> ";


            // With iOne 0, the rest of the chain follows inside the same wrapper, because the
            // later nodes get an empty tag. Any other iOne renders this node alone.
            if (iOne == 0 && next != null) s += " " + next.ToXML(iOne, "", iHead);


            // Closes the wrapper after the whole chain, so one tag encloses all nodes.
            if (sTag != "" && sTag != null)
            {
                s += "</" + sTag + "> ";
            }
            return s;
        }

        /// <summary>
        /// Inserts every node through the Acu12PathSectionAdd procedure, even nodes that already
        /// have an IDX, and stores each returned value as the node's new IDX. It returns the first
        /// positive value. Example: three nodes returning 11, 12 and 13 end with those IDX values,
        /// and 11 is returned.
        /// </summary>
        public int AddDB(String connStr, Boolean fChild, Boolean fCheckName)
        {
            // Holds the last node's return value. oret keeps the first positive one.
            int iret = 0;
            int oret = 0;
            String cmdStr = "";

            for (ACAcu12PathSection xp = this; xp != null; xp = xp.next)
            {
                // Every node is placed under the head's parent, overriding any parent the node
                // held.
                xp.XParent_IDX = XParent_IDX;
                // A fresh connection is opened and closed for each node.
                SqlConnection myConnChk = new SqlConnection(connStr);
                SqlCommand aCommand = new SqlCommand("Acu12PathSectionAdd", myConnChk);
                aCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRetVal.Direction = ParameterDirection.ReturnValue;
                aCommand.Parameters.Add(parameterRetVal);
                // The defaults are written into the node itself, not only into the parameter, so
                // the object keeps them after saving.
                if (String.IsNullOrEmpty(xp.XParent_TBL)) xp.XParent_TBL = "Acu12PathChapter";
                if (String.IsNullOrEmpty(xp.XParent_OBJ)) xp.XParent_OBJ = "ACAcu12PathChapter";
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = xp.XSource_IDX;
                aCommand.Parameters.Add(parameterXSource_IDX);

                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = xp.XParent_IDX;
                aCommand.Parameters.Add(parameterXParent_IDX);

                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                // A null Value would leave the parameter unsent, so null strings are sent as
                // DBNull to store NULL.
                if (xp.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
                else parameterXParent_TBL.Value = xp.XParent_TBL;
                aCommand.Parameters.Add(parameterXParent_TBL);

                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (xp.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
                else parameterXParent_OBJ.Value = xp.XParent_OBJ;
                aCommand.Parameters.Add(parameterXParent_OBJ);

                // XCreateTime is a nullable DateTime, so a null is turned into DBNull in the same
                // way as the strings.
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (xp.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
                else parameterXCreateTime.Value = xp.XCreateTime;
                aCommand.Parameters.Add(parameterXCreateTime);

                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (xp.XTime == null) parameterXTime.Value = DBNull.Value;
                else parameterXTime.Value = xp.XTime;
                aCommand.Parameters.Add(parameterXTime);

                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (xp.XOwner == null) parameterXOwner.Value = DBNull.Value;
                else parameterXOwner.Value = xp.XOwner;
                aCommand.Parameters.Add(parameterXOwner);

                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = xp.XReadPrvg;
                aCommand.Parameters.Add(parameterXReadPrvg);

                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = xp.XWritePrvg;
                aCommand.Parameters.Add(parameterXWritePrvg);

                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = xp.XCurrent;
                aCommand.Parameters.Add(parameterXCurrent);

                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = xp.XStatus;
                aCommand.Parameters.Add(parameterXStatus);

                SqlParameter parameterA12PathSection = new SqlParameter("@A12PathSection", SqlDbType.NVarChar, 32);
                if (xp.A12PathSection == null) parameterA12PathSection.Value = DBNull.Value;
                else parameterA12PathSection.Value = xp.A12PathSection;
                aCommand.Parameters.Add(parameterA12PathSection);

                SqlParameter parameterA12PathSectionName = new SqlParameter("@A12PathSectionName", SqlDbType.NVarChar, 128);
                if (xp.A12PathSectionName == null) parameterA12PathSectionName.Value = DBNull.Value;
                else parameterA12PathSectionName.Value = xp.A12PathSectionName;
                aCommand.Parameters.Add(parameterA12PathSectionName);

                // NText has no size argument, so content of any length is passed whole.
                SqlParameter parameterA12PathSectionContent = new SqlParameter("@A12PathSectionContent", SqlDbType.NText);
                if (xp.A12PathSectionContent == null) parameterA12PathSectionContent.Value = DBNull.Value;
                else parameterA12PathSectionContent.Value = xp.A12PathSectionContent;
                aCommand.Parameters.Add(parameterA12PathSectionContent);

                SqlParameter parameterA12PathSectionPictureFile = new SqlParameter("@A12PathSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (xp.A12PathSectionPictureFile == null) parameterA12PathSectionPictureFile.Value = DBNull.Value;
                else parameterA12PathSectionPictureFile.Value = xp.A12PathSectionPictureFile;
                aCommand.Parameters.Add(parameterA12PathSectionPictureFile);

                SqlParameter parameterA12PathSectionVideoFile = new SqlParameter("@A12PathSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (xp.A12PathSectionVideoFile == null) parameterA12PathSectionVideoFile.Value = DBNull.Value;
                else parameterA12PathSectionVideoFile.Value = xp.A12PathSectionVideoFile;
                aCommand.Parameters.Add(parameterA12PathSectionVideoFile);

                SqlParameter parameteriSeq = new SqlParameter("@iSeq", SqlDbType.Int, 4);
                parameteriSeq.Value = xp.iSeq;
                aCommand.Parameters.Add(parameteriSeq);
                // ExecuteNonQuery must finish before the return value can be read.
                myConnChk.Open();
                aCommand.ExecuteNonQuery();
                myConnChk.Close();

                // The procedure's return value is taken as the new key. Whatever the procedure
                // returns becomes IDX, so a non-positive result leaves the node looking unsaved.
                iret = (int)parameterRetVal.Value;

                // The node's IDX is set before its sub-sections are saved.
                xp.IDX = iret;

                // Sub-sections are saved through EditDB, not AddDB, with the fresh IDX as their
                // parent. They get the same fChild and fCheckName.
                if (fChild)
                {
                    if (xp.aAcu12PathSubSection != null)
                    {
                        xp.aAcu12PathSubSection.XParent_IDX = iret;
                        xp.aAcu12PathSubSection.EditDB(connStr, fChild, fCheckName);
                    }
                }

                // Example: return values 0 then 12 give oret 12, because oret is only replaced
                // while it is 0 or less.
                if (oret <= 0) oret = iret;
            }
            return oret;
        }

        // copy
        public int CopyDB(String connStr, int iIDX, int iCurrent, int iStatus)
        {
            // A key of 0 or less returns 0 without reaching the database. Otherwise the
            // Acu12PathSectionCopy procedure gets the source key and the XCurrent and XStatus to
            // apply, and its return value is passed back. This instance's fields are neither read
            // nor changed, so any instance can run it.
            if (iIDX <= 0)
            {
                return 0;
            }

            SqlConnection myConn = new SqlConnection(connStr);
            SqlCommand aCommand = new SqlCommand("Acu12PathSectionCopy", myConn);
            aCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterRetVal.Direction = ParameterDirection.ReturnValue;
            aCommand.Parameters.Add(parameterRetVal);

            SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parameterIDX.Value = iIDX;
            aCommand.Parameters.Add(parameterIDX);

            SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameterXCurrent.Value = iCurrent;
            aCommand.Parameters.Add(parameterXCurrent);

            SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameterXStatus.Value = iStatus;
            aCommand.Parameters.Add(parameterXStatus);

            myConn.Open();
            aCommand.ExecuteNonQuery();
            // The return value is read before Close. The method does not load the copy into any
            // object.
            int iret = (int)parameterRetVal.Value;
            myConn.Close();

            return iret;
        }

        /// <summary>
        /// Looks for a current row with ap's name and XSource_IDX, also matching XParent_IDX when
        /// that is positive, and returns its IDX or -1. With several matches, the first row read
        /// supplies the key. The match is loaded with maxLevel -1, so its whole sub-section tree is
        /// read too.
        /// </summary>
        public int CheckNameDB(String connStr, ACAcu12PathSection ap)
        {
            ACAcu12PathSection xp = new ACAcu12PathSection();

            xp.FindByA12PathSectionName(connStr, ap.A12PathSectionName, (ap.XSource_IDX), (ap.XParent_IDX));
            if (xp.IDX > 0) return xp.IDX;
            return -1;
        }

        public int EditDB(String connStr, Boolean fChild, Boolean fCheckName)
        {
            int iret = 0;
            int oret = 0;


            // Multi-connect
            SqlConnection myConnChk = new SqlConnection(connStr);
            // One connection is reused for every node, opened and closed around each command.
            SqlConnection myConnDo = new SqlConnection(connStr);
            String cmdStr = "";

            for (ACAcu12PathSection xp = this; xp != null; xp = xp.next)
            {
                // As in AddDB, every node takes the head's parent key before anything else.
                xp.XParent_IDX = XParent_IDX;
                // Example: a node with IDX 7 and no name match gets -1 here, so it is added as a
                // new row and 7 is discarded. A match with key 9 makes it edit row 9.
                if (fCheckName) xp.IDX = CheckNameDB(connStr, xp);
                cmdStr = "Acu12PathSectionAdd";
                // Only a positive IDX selects Edit, so the -1 from CheckNameDB falls back to Add.
                if (xp.IDX > 0) cmdStr = "Acu12PathSectionEdit";

                SqlCommand aCommand = new SqlCommand(cmdStr, myConnDo);
                aCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRetVal.Direction = ParameterDirection.ReturnValue;
                aCommand.Parameters.Add(parameterRetVal);
                if (String.IsNullOrEmpty(xp.XParent_TBL)) xp.XParent_TBL = "Acu12PathChapter";
                if (String.IsNullOrEmpty(xp.XParent_OBJ)) xp.XParent_OBJ = "ACAcu12PathChapter";
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = xp.XSource_IDX;
                aCommand.Parameters.Add(parameterXSource_IDX);

                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = xp.XParent_IDX;
                aCommand.Parameters.Add(parameterXParent_IDX);

                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (xp.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
                else parameterXParent_TBL.Value = xp.XParent_TBL;
                aCommand.Parameters.Add(parameterXParent_TBL);

                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (xp.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
                else parameterXParent_OBJ.Value = xp.XParent_OBJ;
                aCommand.Parameters.Add(parameterXParent_OBJ);

                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (xp.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
                else parameterXCreateTime.Value = xp.XCreateTime;
                aCommand.Parameters.Add(parameterXCreateTime);

                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (xp.XTime == null) parameterXTime.Value = DBNull.Value;
                else parameterXTime.Value = xp.XTime;
                aCommand.Parameters.Add(parameterXTime);

                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (xp.XOwner == null) parameterXOwner.Value = DBNull.Value;
                else parameterXOwner.Value = xp.XOwner;
                aCommand.Parameters.Add(parameterXOwner);

                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = xp.XReadPrvg;
                aCommand.Parameters.Add(parameterXReadPrvg);

                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = xp.XWritePrvg;
                aCommand.Parameters.Add(parameterXWritePrvg);

                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = xp.XCurrent;
                aCommand.Parameters.Add(parameterXCurrent);

                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = xp.XStatus;
                aCommand.Parameters.Add(parameterXStatus);

                SqlParameter parameterA12PathSection = new SqlParameter("@A12PathSection", SqlDbType.NVarChar, 32);
                if (xp.A12PathSection == null) parameterA12PathSection.Value = DBNull.Value;
                else parameterA12PathSection.Value = xp.A12PathSection;
                aCommand.Parameters.Add(parameterA12PathSection);

                SqlParameter parameterA12PathSectionName = new SqlParameter("@A12PathSectionName", SqlDbType.NVarChar, 128);
                if (xp.A12PathSectionName == null) parameterA12PathSectionName.Value = DBNull.Value;
                else parameterA12PathSectionName.Value = xp.A12PathSectionName;
                aCommand.Parameters.Add(parameterA12PathSectionName);

                SqlParameter parameterA12PathSectionContent = new SqlParameter("@A12PathSectionContent", SqlDbType.NText);
                if (xp.A12PathSectionContent == null) parameterA12PathSectionContent.Value = DBNull.Value;
                else parameterA12PathSectionContent.Value = xp.A12PathSectionContent;
                aCommand.Parameters.Add(parameterA12PathSectionContent);

                SqlParameter parameterA12PathSectionPictureFile = new SqlParameter("@A12PathSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (xp.A12PathSectionPictureFile == null) parameterA12PathSectionPictureFile.Value = DBNull.Value;
                else parameterA12PathSectionPictureFile.Value = xp.A12PathSectionPictureFile;
                aCommand.Parameters.Add(parameterA12PathSectionPictureFile);

                SqlParameter parameterA12PathSectionVideoFile = new SqlParameter("@A12PathSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (xp.A12PathSectionVideoFile == null) parameterA12PathSectionVideoFile.Value = DBNull.Value;
                else parameterA12PathSectionVideoFile.Value = xp.A12PathSectionVideoFile;
                aCommand.Parameters.Add(parameterA12PathSectionVideoFile);

                SqlParameter parameteriSeq = new SqlParameter("@iSeq", SqlDbType.Int, 4);
                parameteriSeq.Value = xp.iSeq;
                aCommand.Parameters.Add(parameteriSeq);

                // Only the Edit call takes @IDX. Sending it to the add procedure would pass a
                // parameter it was not given here.
                if (xp.IDX > 0)
                {
                    SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    parameterIDX.Value = xp.IDX;
                    aCommand.Parameters.Add(parameterIDX);
                }

                myConnDo.Open();
                aCommand.ExecuteNonQuery();
                myConnDo.Close();

                // Edit and Add both report a key through the return value, and it is read the same
                // way for both.
                iret = (int)parameterRetVal.Value;


                if (fChild)
                {
                    if (xp.aAcu12PathSubSection != null)
                    {
                        // Sub-sections get iret as their parent key before this node's IDX is
                        // updated at the end of the loop body.
                        xp.aAcu12PathSubSection.XParent_IDX = iret;
                        xp.aAcu12PathSubSection.EditDB(connStr, fChild, fCheckName);
                    }
                }

                if (oret <= 0) oret = iret;
                // The node's IDX is set only after the child save, so a failing child save leaves
                // the node with its pre-save IDX.
                xp.IDX = iret;
            }
            // The log line shows the command of the last node processed but the name of the head
            // node, alongside the returned key.
            Console.WriteLine("ACAcu12PathSection {0} {1}  => {2}", cmdStr, A12PathSectionName, oret);

            return oret;
        }

        // 删除对象
        public int DeleteDB(String connStr, Boolean fChild)
        {
            // Each node's sub-sections are deleted first when fChild is set, then its own row
            // through Acu12PathSectionDelete. It returns 1 after the whole chain. At the first
            // node with IDX 0 or less it returns 0 at once, after that node's sub-sections but
            // before any later node. IDX values are not cleared afterwards.
            for (ACAcu12PathSection xp = this; xp != null; xp = xp.next)
            {
                if (fChild)
                {
                    if (xp.aAcu12PathSubSection != null)
                    {
                        xp.aAcu12PathSubSection.DeleteDB(connStr, fChild);
                    }
                }

                // This test comes after the child deletion, so an unsaved node still has its
                // sub-sections processed.
                if (xp.IDX <= 0) return 0;

                // Each delete uses its own connection.
                SqlConnection myConnDoChk = new SqlConnection(connStr);
                SqlCommand aCommand = new SqlCommand("Acu12PathSectionDelete", myConnDoChk);
                aCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRetVal.Direction = ParameterDirection.ReturnValue;
                aCommand.Parameters.Add(parameterRetVal);
                SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                parameterIDX.Value = xp.IDX;
                aCommand.Parameters.Add(parameterIDX);
                myConnDoChk.Open();
                aCommand.ExecuteNonQuery();
                myConnDoChk.Close();
            }
            return 1;
        }

        // ##################################include#################################  

        public String GetDisplayStr(String connStr, int iID)
        {
            // Reads the code and name of a current row. The result starts with the key, and each
            // non-null column is appended after " : ".
            String sQuery = "SELECT A12PathSection,A12PathSectionName FROM Acu12PathSection WHERE XCurrent=1 AND IDX=" + iID.ToString();

            // Example: iID 42 with code X1 and name Y gives "42 : X1 : Y". With no current row the
            // result is just "42".
            String ss = iID.ToString() ?? "";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            // The query is by IDX, so at most one row is expected. Each extra row would append
            // more pairs.
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) ss += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) ss += " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConnection.Close();
            return ss;
        }

        /// <summary>
        /// Loads the row with this key into this object, including rows whose XCurrent is not 1. It
        /// returns 1 whether or not a row was found. With none, the object is left unchanged.
        /// </summary>
        public int GetDB(String connStr, int iID, int cLevel, int maxLevel)
        {
            String sQuery = "SELECT * FROM Acu12PathSection WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the requested row together with every other row that has the same XParent_IDX,
        /// whatever their XCurrent. The requested row's query is written first in the UNION ALL,
        /// and its key is excluded from the sibling part, so it is not read twice.
        /// </summary>
        public int GetDBx(String connStr, int iID, int cLevel, int maxLevel)
        {
            String sQuery = "SELECT * FROM Acu12PathSection WHERE IDX=" + iID.ToString();
            sQuery += " UNION ALL SELECT * FROM Acu12PathSection WHERE XPARENT_IDX IN ";
            sQuery += " (SELECT XPARENT_IDX FROM Acu12PathSection WHERE IDX=" + iID.ToString() + ")";
            sQuery += " AND IDX != " + iID.ToString();
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads only the current children of one parent as a chain starting at this object.
        /// </summary>
        public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            String sQuery = "SELECT * from Acu12PathSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// The first row fills this object, and each later row gets a new node linked through next.
        /// Columns are read by position, so the query must return the table's columns in the order
        /// 0 to 17 shown below, as SELECT * does. A NULL column leaves the field as it was:
        /// constructor defaults for new nodes, earlier values for this object. It always returns 1.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            ACAcu12PathSection xp;
            ACAcu12PathSection pp = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                // Reusing this object for the first row keeps the caller's reference valid as the
                // head of the chain.
                if (i == 0) xp = this; else xp = new ACAcu12PathSection();
                i++;
                if (pp != null) pp.next = xp;

                //  0 as IDX
                if (!myReader.IsDBNull(0)) xp.IDX = myReader.GetInt32(0);

                // 1 as XSource_IDX
                if (!myReader.IsDBNull(1)) xp.XSource_IDX = myReader.GetInt32(1);

                // 2 as XParent_IDX
                if (!myReader.IsDBNull(2)) xp.XParent_IDX = myReader.GetInt32(2);

                // 3 as XParent_TBL
                if (!myReader.IsDBNull(3)) xp.XParent_TBL = myReader.GetString(3);

                // 4 as XParent_OBJ
                if (!myReader.IsDBNull(4)) xp.XParent_OBJ = myReader.GetString(4);

                // 5 as XCteateTime
                if (!myReader.IsDBNull(5)) xp.XCreateTime = myReader.GetDateTime(5);

                // 6 as XTime
                if (!myReader.IsDBNull(6)) xp.XTime = myReader.GetDateTime(6);

                // 7 as XOwner
                if (!myReader.IsDBNull(7)) xp.XOwner = myReader.GetString(7);

                // 8 as XReadPrvg
                if (!myReader.IsDBNull(8)) xp.XReadPrvg = myReader.GetInt32(8);

                // 9 as XWritePrvg
                if (!myReader.IsDBNull(9)) xp.XWritePrvg = myReader.GetInt32(9);

                // 10 as XCurrent
                if (!myReader.IsDBNull(10)) xp.XCurrent = myReader.GetInt32(10);

                // 11 as XStatus
                if (!myReader.IsDBNull(11)) xp.XStatus = myReader.GetInt32(11);

                // 12 as A12PathSection
                if (!myReader.IsDBNull(12)) xp.A12PathSection = myReader.GetString(12);

                // 13 as A12PathSectionName
                if (!myReader.IsDBNull(13)) xp.A12PathSectionName = myReader.GetString(13);

                // 14 as A12PathSectionContent
                if (!myReader.IsDBNull(14)) xp.A12PathSectionContent = myReader.GetString(14);

                // 15 as A12PathSectionPictureFile
                if (!myReader.IsDBNull(15)) xp.A12PathSectionPictureFile = myReader.GetString(15);

                // 16 as A12PathSectionVideoFile
                if (!myReader.IsDBNull(16)) xp.A12PathSectionVideoFile = myReader.GetString(16);

                // 17 as iSeq
                if (!myReader.IsDBNull(17)) xp.iSeq = myReader.GetInt32(17);
                // A negative maxLevel means no depth limit. Example: cLevel 0 with maxLevel 1
                // gives 1 < 1, which is false, so no sub-sections load. With maxLevel 2 they load
                // at level 1.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    // A new sub-section object is assigned whether or not the parent key has child
                    // rows. A non-null field therefore does not by itself show that children were
                    // found.
                    xp.aAcu12PathSubSection = new ACAcu12PathSubSection();
                    xp.aAcu12PathSubSection.GetDBbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                }

                // pp tracks the previous node, so the next row is linked behind it.
                pp = xp;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }

        // HEAD
        public String GetDBHeadFields()
        {
            return "Acu12PathSection.IDX,Acu12PathSection.XSource_IDX,Acu12PathSection.XParent_IDX,Acu12PathSection.XParent_TBL,Acu12PathSection.XParent_OBJ,Acu12PathSection.XCreateTime,Acu12PathSection.XTime,Acu12PathSection.XOwner,Acu12PathSection.XReadPrvg,Acu12PathSection.XWritePrvg,Acu12PathSection.XCurrent,Acu12PathSection.XStatus,Acu12PathSection.A12PathSectionName";
        }

        /// <summary>
        /// Header-only load of one row by key, with no XCurrent filter.
        /// </summary>
        public int GetDBHead(String connStr, int iID, int cLevel, int maxLevel)
        {
            String sQuery = "SELECT Acu12PathSection.IDX,Acu12PathSection.XSource_IDX,Acu12PathSection.XParent_IDX,Acu12PathSection.XParent_TBL,Acu12PathSection.XParent_OBJ,Acu12PathSection.XCreateTime,Acu12PathSection.XTime,Acu12PathSection.XOwner,Acu12PathSection.XReadPrvg,Acu12PathSection.XWritePrvg,Acu12PathSection.XCurrent,Acu12PathSection.XStatus,Acu12PathSection.A12PathSectionName FROM Acu12PathSection WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Header-only load of the current children of one parent.
        /// </summary>
        public int GetDBHeadbyPar(String connStr, int iPar, int cLevel, int maxLevel)
        {
            String sQuery = "SELECT Acu12PathSection.IDX,Acu12PathSection.XSource_IDX,Acu12PathSection.XParent_IDX,Acu12PathSection.XParent_TBL,Acu12PathSection.XParent_OBJ,Acu12PathSection.XCreateTime,Acu12PathSection.XTime,Acu12PathSection.XOwner,Acu12PathSection.XReadPrvg,Acu12PathSection.XWritePrvg,Acu12PathSection.XCurrent,Acu12PathSection.XStatus,Acu12PathSection.A12PathSectionName from Acu12PathSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// sFilter is placed straight after the table name, so it has to supply its own WHERE.
        /// Example: "WHERE XSource_IDX=3" gives "... from Acu12PathSection WHERE XSource_IDX=3 AND
        /// Acu12PathSection.XCurrent = 1". An empty or null filter keeps only current rows.
        /// </summary>
        public int GetDBHeadbyFilter(String connStr, String sFilter, int cLevel, int maxLevel)
        {
            String sQuery = "SELECT Acu12PathSection.IDX,Acu12PathSection.XSource_IDX,Acu12PathSection.XParent_IDX,Acu12PathSection.XParent_TBL,Acu12PathSection.XParent_OBJ,Acu12PathSection.XCreateTime,Acu12PathSection.XTime,Acu12PathSection.XOwner,Acu12PathSection.XReadPrvg,Acu12PathSection.XWritePrvg,Acu12PathSection.XCurrent,Acu12PathSection.XStatus,Acu12PathSection.A12PathSectionName from Acu12PathSection ";
            if (sFilter != null && sFilter != "") sQuery += sFilter + " AND Acu12PathSection.XCurrent = 1";
            else sQuery += " WHERE Acu12PathSection.XCurrent = 1";
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// The query already ends in WHERE XCurrent = 1, so sFilter has to begin with a connective
        /// such as AND. DISTINCT is added when asked, and TOP n only for a positive nMax. Example:
        /// true and 10 give "SELECT  DISTINCT TOP 10 Acu12PathSection.IDX,...".
        /// </summary>
        public int GetDBHeadbyFilterX(String connStr, String sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            String sQuery = "SELECT ";
            if (IsDistinct) sQuery += " DISTINCT";
            if (nMax > 0) sQuery += " TOP " + nMax.ToString();
            sQuery += " Acu12PathSection.IDX,Acu12PathSection.XSource_IDX,Acu12PathSection.XParent_IDX,Acu12PathSection.XParent_TBL,Acu12PathSection.XParent_OBJ,Acu12PathSection.XCreateTime,Acu12PathSection.XTime,Acu12PathSection.XOwner,Acu12PathSection.XReadPrvg,Acu12PathSection.XWritePrvg,Acu12PathSection.XCurrent,Acu12PathSection.XStatus,Acu12PathSection.A12PathSectionName from Acu12PathSection WHERE XCurrent = 1 ";
            // Example: "AND XSource_IDX=3" is appended and then followed by a second XCurrent
            // test.
            if (sFilter != null && sFilter != "") sQuery += sFilter + " AND Acu12PathSection.XCurrent = 1";
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Every "$HEADFIELDS" in the caller's query is replaced with the header column list, as in
        /// "SELECT $HEADFIELDS FROM Acu12PathSection WHERE XParent_IDX=4". The rest of the query is
        /// the caller's and must keep those 13 columns first and in order.
        /// </summary>
        public int GetDBHeadbySqlX(String connStr, String sQuery, int cLevel, int maxLevel)
        {
            string ssQuery = sQuery.Replace("$HEADFIELDS", "Acu12PathSection.IDX,Acu12PathSection.XSource_IDX,Acu12PathSection.XParent_IDX,Acu12PathSection.XParent_TBL,Acu12PathSection.XParent_OBJ,Acu12PathSection.XCreateTime,Acu12PathSection.XTime,Acu12PathSection.XOwner,Acu12PathSection.XReadPrvg,Acu12PathSection.XWritePrvg,Acu12PathSection.XCurrent,Acu12PathSection.XStatus,Acu12PathSection.A12PathSectionName");
            GetDBHeadbySql(connStr, ssQuery, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Works like GetDBbySql but reads only the 13 header columns. A12PathSection, the content,
        /// the file fields and iSeq are not touched. XStatus is stored as the database value plus
        /// RecordStatusEnum.HeaderOnly, which marks the object as partly loaded. Sub-sections are
        /// loaded header-only too.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, int cLevel, int maxLevel)
        {
            ACAcu12PathSection xp;
            ACAcu12PathSection pp = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                // As in the full loader, the first row reuses this object so the caller's
                // reference becomes the head.
                if (i == 0) xp = this; else xp = new ACAcu12PathSection();
                i++;
                if (pp != null) pp.next = xp;

                //  0 as IDX
                if (!myReader.IsDBNull(0)) xp.IDX = myReader.GetInt32(0);

                // 1 as XSource_IDX
                if (!myReader.IsDBNull(1)) xp.XSource_IDX = myReader.GetInt32(1);

                // 2 as XParent_IDX
                if (!myReader.IsDBNull(2)) xp.XParent_IDX = myReader.GetInt32(2);

                // 3 as XParent_TBL
                if (!myReader.IsDBNull(3)) xp.XParent_TBL = myReader.GetString(3);

                // 4 as XParent_OBJ
                if (!myReader.IsDBNull(4)) xp.XParent_OBJ = myReader.GetString(4);

                // 5 as XCteateTime
                if (!myReader.IsDBNull(5)) xp.XCreateTime = myReader.GetDateTime(5);

                // 6 as XTime
                if (!myReader.IsDBNull(6)) xp.XTime = myReader.GetDateTime(6);

                // 7 as XOwner
                if (!myReader.IsDBNull(7)) xp.XOwner = myReader.GetString(7);

                // 8 as XReadPrvg
                if (!myReader.IsDBNull(8)) xp.XReadPrvg = myReader.GetInt32(8);

                // 9 as XWritePrvg
                if (!myReader.IsDBNull(9)) xp.XWritePrvg = myReader.GetInt32(9);

                // 10 as XCurrent
                if (!myReader.IsDBNull(10)) xp.XCurrent = myReader.GetInt32(10);

                // 11 as XStatus
                if (!myReader.IsDBNull(11)) xp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

                // 12 as A12PathSectionName
                if (!myReader.IsDBNull(12)) xp.A12PathSectionName = myReader.GetString(12);
                // Same depth rule as the full loader: a negative maxLevel is unlimited, otherwise
                // the children load only while cLevel + 1 < maxLevel.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    xp.aAcu12PathSubSection = new ACAcu12PathSubSection();
                    xp.aAcu12PathSubSection.GetDBHeadbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                }

                pp = xp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Same header-only load, but each node is also added to aList in row order, so the caller
        /// gets both the chain and a flat list of the same objects.
        /// </summary>
        public int GetDBHeadbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcu12PathSection xp;
            ACAcu12PathSection pp = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) xp = this; else xp = new ACAcu12PathSection();
                i++;
                if (pp != null) pp.next = xp;

                //  0 as IDX
                if (!myReader.IsDBNull(0)) xp.IDX = myReader.GetInt32(0);

                // 1 as XSource_IDX
                if (!myReader.IsDBNull(1)) xp.XSource_IDX = myReader.GetInt32(1);

                // 2 as XParent_IDX
                if (!myReader.IsDBNull(2)) xp.XParent_IDX = myReader.GetInt32(2);

                // 3 as XParent_TBL
                if (!myReader.IsDBNull(3)) xp.XParent_TBL = myReader.GetString(3);

                // 4 as XParent_OBJ
                if (!myReader.IsDBNull(4)) xp.XParent_OBJ = myReader.GetString(4);

                // 5 as XCteateTime
                if (!myReader.IsDBNull(5)) xp.XCreateTime = myReader.GetDateTime(5);

                // 6 as XTime
                if (!myReader.IsDBNull(6)) xp.XTime = myReader.GetDateTime(6);

                // 7 as XOwner
                if (!myReader.IsDBNull(7)) xp.XOwner = myReader.GetString(7);

                // 8 as XReadPrvg
                if (!myReader.IsDBNull(8)) xp.XReadPrvg = myReader.GetInt32(8);

                // 9 as XWritePrvg
                if (!myReader.IsDBNull(9)) xp.XWritePrvg = myReader.GetInt32(9);

                // 10 as XCurrent
                if (!myReader.IsDBNull(10)) xp.XCurrent = myReader.GetInt32(10);

                // 11 as XStatus
                if (!myReader.IsDBNull(11)) xp.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

                // 12 as A12PathSectionName
                if (!myReader.IsDBNull(12)) xp.A12PathSectionName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    xp.aAcu12PathSubSection = new ACAcu12PathSubSection();
                    xp.aAcu12PathSubSection.GetDBHeadbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                }
                // The node is added after its sub-sections have loaded, so list entries are
                // complete when added.
                aList.Add(xp);

                pp = xp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        /// <summary>
        /// Full-column variant that also adds each node to aList in row order. The nodes are also
        /// linked through next as usual.
        /// </summary>
        public int GetDBbySql(String connStr, String myQuery, ArrayList aList, int cLevel, int maxLevel)
        {

            ACAcu12PathSection xp;
            ACAcu12PathSection pp = null;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int i = 0;
            while (myReader.Read())
            {
                if (i == 0) xp = this; else xp = new ACAcu12PathSection();
                i++;
                if (pp != null) pp.next = xp;

                // 0  IDX
                if (!myReader.IsDBNull(0)) xp.IDX = myReader.GetInt32(0);

                // 1 as XSource_IDX
                if (!myReader.IsDBNull(1)) xp.XSource_IDX = myReader.GetInt32(1);

                // 2 as XParent_IDX
                if (!myReader.IsDBNull(2)) xp.XParent_IDX = myReader.GetInt32(2);

                // 3 as XParent_TBL
                if (!myReader.IsDBNull(3)) xp.XParent_TBL = myReader.GetString(3);

                // 4 as XParent_OBJ
                if (!myReader.IsDBNull(4)) xp.XParent_OBJ = myReader.GetString(4);

                // 5 as XCteateTime
                if (!myReader.IsDBNull(5)) xp.XCreateTime = myReader.GetDateTime(5);

                // 6 as XTime
                if (!myReader.IsDBNull(6)) xp.XTime = myReader.GetDateTime(6);

                // 7 as XOwner
                if (!myReader.IsDBNull(7)) xp.XOwner = myReader.GetString(7);

                // 8 as XReadPrvg
                if (!myReader.IsDBNull(8)) xp.XReadPrvg = myReader.GetInt32(8);

                // 9 as XWritePrvg
                if (!myReader.IsDBNull(9)) xp.XWritePrvg = myReader.GetInt32(9);

                // 10 as XCurrent
                if (!myReader.IsDBNull(10)) xp.XCurrent = myReader.GetInt32(10);

                // 11 as XStatus
                if (!myReader.IsDBNull(11)) xp.XStatus = myReader.GetInt32(11);

                // 12 as A12PathSection
                if (!myReader.IsDBNull(12)) xp.A12PathSection = myReader.GetString(12);

                // 13 as A12PathSectionName
                if (!myReader.IsDBNull(13)) xp.A12PathSectionName = myReader.GetString(13);

                // 14 as A12PathSectionContent
                if (!myReader.IsDBNull(14)) xp.A12PathSectionContent = myReader.GetString(14);

                // 15 as A12PathSectionPictureFile
                if (!myReader.IsDBNull(15)) xp.A12PathSectionPictureFile = myReader.GetString(15);

                // 16 as A12PathSectionVideoFile
                if (!myReader.IsDBNull(16)) xp.A12PathSectionVideoFile = myReader.GetString(16);

                // 17 as iSeq
                if (!myReader.IsDBNull(17)) xp.iSeq = myReader.GetInt32(17);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    xp.aAcu12PathSubSection = new ACAcu12PathSubSection();
                    xp.aAcu12PathSubSection.GetDBbyPar(connStr, xp.IDX, cLevel + 1, maxLevel);
                }

                // The node is listed after its sub-sections have loaded. The list holds the same
                // objects as the chain, not copies.
                aList.Add(xp);

                pp = xp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        // ObjectList functions

        public void FindByA12PathSectionName(String connStr, String sValue, int iSource, ArrayList aList)
        {
            // Adds to aList, as boxed ints, the key of every current row with this name and
            // source, without changing this object. The name goes in as a parameter, and null is
            // sent as an empty string.
            String sQuery = "SELECT IDX from Acu12PathSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + "  AND A12PathSectionName = @A12PathSectionName";
            // Create and open a connection.
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sQuery, myConnection);
            myCommand.Parameters.AddWithValue("@A12PathSectionName", sValue ?? "");
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }
        public void FindByA12PathSectionName(String connStr, String sValue, int iSource, int iParent)
        {
            // Loads the full matching rows, with their whole sub-section trees, into this object.
            // The parent test is added only for a positive iParent. Single quotes in the name are
            // doubled inside the N'' literal, so a'b becomes N'a''b'.
            String sQuery = "SELECT * from Acu12PathSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + ((iParent>0)?String.Format(" AND XParent_IDX="+iParent.ToString()):"") + "  AND A12PathSectionName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            this.GetDBbySql(connStr, sQuery, 0, -1);
        }

        // 获取最后一个结点
        public ACAcu12PathSection GetLast()
        {
            // Starting from this object, it returns the first node whose next is null.
            for (ACAcu12PathSection xp = this; xp != null; xp = xp.next)
            {
                if (xp.next == null) return xp;
            }
            return null;
        }

        /// <summary>
        /// Copies field values from bp's chain into this chain. This object takes the first node's
        /// values, and a new node is appended for each later one. IDX and aParent are not copied,
        /// so the appended nodes start at 0 and EditDB adds them as new rows, while this object
        /// keeps its own key. Sub-sections are copied into new objects through their own XCopy. It
        /// returns 0 for a null bp, otherwise 1.
        /// </summary>
        public int XCopy(ACAcu12PathSection bp)
        {
            if (bp == null) return 0;
            int i = 0;
            ACAcu12PathSection xp = this;
            ACAcu12PathSection pp = null;
            ACAcu12PathSection x = xp;
            for (ACAcu12PathSection p = bp; p != null; p = p.next)
            {
                // From the second source node on, a new target node is created and linked behind
                // the previous one.
                if (i != 0)
                {
                    xp = new ACAcu12PathSection();
                    pp.next = xp;
                }
                i++;
                xp.XSource_IDX = p.XSource_IDX;
                xp.XParent_IDX = p.XParent_IDX;
                xp.XParent_TBL = p.XParent_TBL;
                xp.XParent_OBJ = p.XParent_OBJ;
                xp.XCreateTime = p.XCreateTime;
                xp.XTime = p.XTime;
                xp.XOwner = p.XOwner;
                xp.XReadPrvg = p.XReadPrvg;
                xp.XWritePrvg = p.XWritePrvg;
                xp.XCurrent = p.XCurrent;
                xp.XStatus = p.XStatus;
                xp.A12PathSection = p.A12PathSection;
                xp.A12PathSectionName = p.A12PathSectionName;
                xp.A12PathSectionContent = p.A12PathSectionContent;
                xp.A12PathSectionPictureFile = p.A12PathSectionPictureFile;
                xp.A12PathSectionVideoFile = p.A12PathSectionVideoFile;
                xp.iSeq = p.iSeq;

                // The sub-section copy is made through a new object, so the two chains do not
                // share sub-section nodes.
                if (p.aAcu12PathSubSection != null)
                {
                    xp.aAcu12PathSubSection = new ACAcu12PathSubSection();
                    xp.aAcu12PathSubSection.XCopy(p.aAcu12PathSubSection);
                }

                pp = xp;
            }
            return 1;
        }

        /// <summary>
        /// Plain-text dump with nind leading spaces. Any positive iopt adds the bookkeeping fields.
        /// Example: nind 2 and IDX 5 start with "  *IDX: 5\r\n". A node with IDX 0 or less returns
        /// "", which also drops every node after it.
        /// </summary>
        public String ToString(int nind, int iopt)
        {
            String s = "";
            if (IDX <= 0) return s;

            String ns = "";
            // Indentation is built one space per level, and sub-sections get two more than their
            // section.
            for (int i = 0; i < nind; i++) ns += " ";


            s += ns + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                s += ns + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                s += ns + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                s += ns + "XParent_TBL: " + XParent_TBL + "\r\n";
                s += ns + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) s += ns + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null) s += ns + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) s += ns + "XOwner: " + XOwner + "\r\n";
                s += ns + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                s += ns + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                s += ns + "XCurrent: " + XCurrent.ToString() + "\r\n";
                s += ns + "XStatus: " + XStatus.ToString() + "\r\n";
            }

            s += ns + "A12PathSection: " + A12PathSection + "\r\n";
            s += ns + "A12PathSectionName: " + A12PathSectionName + "\r\n";
            s += ns + "A12PathSectionContent: " + A12PathSectionContent + "\r\n";
            s += ns + "A12PathSectionPictureFile: " + A12PathSectionPictureFile + "\r\n";
            s += ns + "A12PathSectionVideoFile: " + A12PathSectionVideoFile + "\r\n";
            s += ns + "iSeq: " + iSeq.ToString() + "\r\n";
            if (aAcu12PathSubSection != null)
            {
                s += ns + "Acu12PathSubSection:\r\n";
                s += aAcu12PathSubSection.ToString(nind + 2, iopt);
            }

            // Chain nodes are separated by an extra line break, so consecutive sections show a
            // blank line between them.
            if (next != null) s += "\r\n" + next.ToString(nind, iopt);
            return s;
        }

        /// <summary>
        /// HTML dump with nind non-breaking spaces of indent. A link carries "ACAcu12PathSection:"
        /// plus the key, and text fields pass through WebUtility.HtmlEncode, so null fields print
        /// as empty. IDX 0 or less returns "" and stops the chain here too.
        /// </summary>
        public String ToHTML(int nind)
        {
            String s = "";
            if (IDX <= 0) return s;

            String ns = "";
            for (int i = 0; i < nind; i++) ns += "&nbsp;";

            // Example: IDX 5 gives a link whose href is "ACAcu12PathSection:5" and whose text is
            // "5".
            s += "<P class=\"MsoNormal\"><span>" + ns + "<b>*Acu12PathSection: </b></span><a href=\"ACAcu12PathSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";

            s += "<P class=\"MsoNormal\"><span>" + ns + "&nbsp;&nbsp;<b>A12PathSection: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSection) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ns + "&nbsp;&nbsp;<b>A12PathSectionName: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSectionName) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ns + "&nbsp;&nbsp;<b>A12PathSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSectionContent) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ns + "&nbsp;&nbsp;<b>A12PathSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSectionPictureFile) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ns + "&nbsp;&nbsp;<b>A12PathSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(A12PathSectionVideoFile) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + ns + "&nbsp;&nbsp;<b>iSeq: </b>" + iSeq.ToString() + "</span></P>";
            if (aAcu12PathSubSection != null)
            {
                // Sub-sections are indented two more steps than their section.
                s += aAcu12PathSubSection.ToHTML(nind + 2);
            }

            // Later nodes keep the same indent, with no separator beyond their own paragraphs.
            if (next != null) s += next.ToHTML(nind);
            return s;
        }

        /// <summary>
        /// Text dump whose first line carries a tag of the form
        /// "&lt;&lt;5@ACAcu12PathSection:5&gt;&gt;" for IDX 5. The fields are indented two spaces
        /// past nind, and sub-sections two steps further. IDX 0 or less returns "" and ends the
        /// chain output.
        /// </summary>
        public String ToTagString(int nind)
        {
            String s = "";
            if (IDX <= 0) return s;

            String ns = "";
            for (int i = 0; i < nind; i++) ns += " ";

            s += ns + "*Acu12PathSection:<<" + IDX.ToString() + "@ACAcu12PathSection:" + IDX.ToString() + ">>\r\n";

            s += ns + "  A12PathSection: " + A12PathSection + "\r\n";
            s += ns + "  A12PathSectionName: " + A12PathSectionName + "\r\n";
            s += ns + "  A12PathSectionContent: " + A12PathSectionContent + "\r\n";
            s += ns + "  A12PathSectionPictureFile: " + A12PathSectionPictureFile + "\r\n";
            s += ns + "  A12PathSectionVideoFile: " + A12PathSectionVideoFile + "\r\n";
            s += ns + "  iSeq: " + iSeq.ToString() + "\r\n";
            if (aAcu12PathSubSection != null)
            {
                s += aAcu12PathSubSection.ToTagString(nind + 2);
            }

            // Later nodes follow directly, at the same indent.
            if (next != null) s += next.ToTagString(nind);
            return s;
        }
    }
}
