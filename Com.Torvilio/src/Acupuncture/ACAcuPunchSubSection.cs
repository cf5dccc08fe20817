/*
 * Maps rows of the AcuPunchSubSection table onto objects and chains sibling rows through `next`,
 * so many methods act on the whole list that starts at `this`. The loaders run a query, reuse
 * `this` as the first node and append one new node per further row. Until the depth limit is
 * reached they also load each node's ACAcuPunchPart children by using the node's IDX as the parent
 * id. The save methods walk the list and call one stored procedure per node, store the returned id
 * in IDX and pass that id to the child parts as their XParent_IDX. The owning section in `aParent`
 * is loaded only when GetParentData is called, and the ToXML, ToString, ToHTML and ToTagString
 * writers recurse through both the child parts and the `next` chain.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Acupuncture
{
    // ACAcuPunchSubSection : AcuPunch子章节（一般包含若干AcuPunchPart）
    [Serializable()]
    public class ACAcuPunchSubSection
    {
        /// <summary>
        /// Row key from the table. A value of 0 or less means the node is not stored yet: EditDB
        /// then chooses the Add procedure, DeleteDB stops, and the ToString, ToHTML and ToTagString
        /// writers return an empty string.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Id that FindByPunchSubSectionName matches on, together with the name and, when positive,
        /// the parent id.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Id of the owning section row. AddDB and EditDB copy the head node's value onto every
        /// node of the chain, and GetParentData and GetParentStr look up the parent only when this
        /// value is above 0.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Filled with "AcuPunchSection" by AddDB and EditDB when it is null or empty, and the
        /// default stays on the object after the save.
        /// </summary>
        public string XParent_TBL;
        /// <summary>
        /// Filled with "ACAcuPunchSection" by AddDB and EditDB when it is null or empty, just like
        /// XParent_TBL.
        /// </summary>
        public string XParent_OBJ;
        /// <summary>
        /// Nullable so that a row with a NULL column can be told apart on load. A null value is
        /// sent to the database as DBNull and is left out of ToXML and ToString.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        /// <summary>
        /// Set from MDGVar.ReadPrivilege when the object is built or reset, and then saved and
        /// loaded like any other column.
        /// </summary>
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Several queries here keep only rows whose XCurrent equals 1, so a row saved with another
        /// value drops out of GetDBbyPar, the header filters, the name lookups and GetDisplayStr.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Header-only loads add RecordStatusEnum.HeaderOnly to the stored value, so a node that
        /// lacks its text, content and file columns can be recognised by this field.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Saved as NVarChar(32). PunchSubSectionName is NVarChar(128), the content is NText, and
        /// both file fields are NVarChar(1024).
        /// </summary>
        public string PunchSubSection;
        public string PunchSubSectionName;
        public string PunchSubSectionContent;
        public string PunchSubSectionPictureFile;
        public string PunchSubSectionVideoFile;
        /// <summary>
        /// Head of this node's own list of child parts. The loaders fill it only when the depth
        /// rule allows, and it is left null otherwise.
        /// </summary>
        public ACAcuPunchPart aAcuPunchPart;
        /* 子 */
        public ACAcuPunchSubSection next;
        /// <summary>
        /// Rebuilds the links inside PunchSubSectionContent from aList for this node and every
        /// later node, and then hands the same list to each node's child parts.
        /// </summary>
        public void ResetLink(List<SubjectXX>aList)
        {
            for(ACAcuPunchSubSection obj = this; obj != null; obj = obj.next) {
                // Links are removed before they are set again from aList on the same field, so the
                // content ends up reflecting the list passed in on this call.
                Helper.RemoveLink(ref obj.PunchSubSectionContent);
                Helper.SetLink(ref obj.PunchSubSectionContent, aList);
                // Only the head of the child part list is called here; the child type handles its
                // own siblings.
                if (obj.aAcuPunchPart != null) obj.aAcuPunchPart.ResetLink(aList); }
        }
        /* 父 */
        public ACAcuPunchSection aParent = null;

        // 构造函数
        public ACAcuPunchSubSection()
        {
            // A new object starts stamped with the current time, the current user id and the
            // privilege and current values from MDGVar, and is marked active. IDX stays 0, so the
            // object counts as unsaved.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        // 初始化函数
        public void Init()
        {
            // Same stamping as the constructor, for reusing an existing object. IDX, the text
            // fields, `next` and the child parts are left as they are.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Replaces aParent with a freshly loaded section when XParent_IDX is positive, and leaves
        /// aParent untouched otherwise. cLevel and maxLevel are passed on unchanged, so the section
        /// applies its own depth rule from the same level.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            if (XParent_IDX > 0)
            {
                aParent = new ACAcuPunchSection();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns "" when there is no parent id. Otherwise the display string is built by a
        /// temporary section object, and because that local variable hides the field, aParent is
        /// not changed.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            ACAcuPunchSection aParent = new ACAcuPunchSection();
            return aParent.GetDisplayStr(connStr, XParent_IDX);
        }

        // 把本对象转化为格式化字符串
        public string ToXML(int iOne, string sTag, int iHead)
        {
            // Builds the XML text by concatenation. Example with sTag "List", iHead 0 and one node
            // with IDX 5 and name "A&B", all other text fields null: "<List>
            // <ACAcuPunchSubSection> <ACAcuPunchSubSectiontop IDX='5'
            // PunchSubSectionName='A&amp;B' /></ACAcuPunchSubSection> </List> ".
            string strXml = "";
            // The wrapper is written only when sTag is non-empty. Sibling nodes are serialized
            // with an empty tag, so the whole chain sits inside one wrapper.
            if (sTag != "" && sTag != null) { strXml += "<" + sTag + "> "; }
            strXml += "<ACAcuPunchSubSection> ";
            strXml += "<ACAcuPunchSubSectiontop ";
            strXml += "IDX='" + IDX.ToString() + "' ";
            // With iHead above 0 the bookkeeping columns are added as attributes, and the same
            // iHead reaches the child parts and the siblings.
            if (iHead > 0)
            {
                strXml += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
                strXml += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                strXml += "XParent_TBL='" + XParent_TBL + "' ";
                strXml += "XParent_OBJ='" + XParent_OBJ + "' ";
                // The nullable date is written with its ToString in the current culture's format,
                // and the attribute is left out when the value is null.
                if (XCreateTime != null) strXml += "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime != null) strXml += "XTime='" + XTime.ToString() + "' ";
                if (XOwner != null) strXml += "XOwner='" + XOwner + "' ";
                strXml += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                strXml += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                strXml += "XCurrent='" + XCurrent.ToString() + "' ";
                strXml += "XStatus='" + XStatus.ToString() + "' ";
            }
            // Null text fields are left out entirely, while an empty string still gives an empty
            // attribute. SecurityElement.Escape turns characters such as &, <, > and quotes into
            // entities so they cannot break the attribute.
            if (PunchSubSection != null) strXml += "PunchSubSection='" + System.Security.SecurityElement.Escape(PunchSubSection) + "' ";
            if (PunchSubSectionName != null) strXml += "PunchSubSectionName='" + System.Security.SecurityElement.Escape(PunchSubSectionName) + "' ";
            if (PunchSubSectionContent != null) strXml += "PunchSubSectionContent='" + System.Security.SecurityElement.Escape(PunchSubSectionContent) + "' ";
            if (PunchSubSectionPictureFile != null) strXml += "PunchSubSectionPictureFile='" + System.Security.SecurityElement.Escape(PunchSubSectionPictureFile) + "' ";
            if (PunchSubSectionVideoFile != null) strXml += "PunchSubSectionVideoFile='" + System.Security.SecurityElement.Escape(PunchSubSectionVideoFile) + "' ";
            strXml += "/>";
            if (aAcuPunchPart != null)
            {
                // Child parts are nested inside this node's element under an AcuPunchPartList
                // wrapper, with the same iOne and iHead.
                strXml += aAcuPunchPart.ToXML(iOne, "AcuPunchPartList", iHead);
            }
            strXml += "</ACAcuPunchSubSection> ";
            // With iOne at 0 every later sibling follows this element. Any other value writes this
            // node and its children only.
            if (iOne == 0 && next != null) strXml += " " + next.ToXML(iOne, "", iHead);
            if (sTag != "" && sTag != null) { strXml += "</" + sTag + "> "; }
            return strXml;
        }

        // 增加一个ACAcuPunchSubSection对象的数据库操作函数
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            // Inserts every node of the chain through AcuPunchSubSectionAdd, whatever IDX it
            // already has. It returns the first positive id handed back, or 0 when none was
            // positive.
            int iNew = 0;
            int iRet = 0;
            for (ACAcuPunchSubSection cur = this; cur != null; cur = cur.next)
            {
                // Every node takes the head node's parent id, so the whole chain is saved under
                // one section.
                cur.XParent_IDX = XParent_IDX;
                // Each node gets its own connection, which is opened just before the procedure
                // runs and closed right after it.
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuPunchSubSectionAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                // The stored procedure's return value arrives through this parameter and is taken
                // as the new row id.
                SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRet.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRet);
                // The defaults are written into the object itself, so they remain on it after the
                // save and are sent to the database.
                if (string.IsNullOrEmpty(cur.XParent_TBL)) cur.XParent_TBL = "AcuPunchSection";
                if (string.IsNullOrEmpty(cur.XParent_OBJ)) cur.XParent_OBJ = "ACAcuPunchSection";
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = cur.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = cur.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (cur.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
                else parameterXParent_TBL.Value = cur.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (cur.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
                else parameterXParent_OBJ.Value = cur.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (cur.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
                else parameterXCreateTime.Value = cur.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (cur.XTime == null) parameterXTime.Value = DBNull.Value;
                else parameterXTime.Value = cur.XTime;
                myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (cur.XOwner == null) parameterXOwner.Value = DBNull.Value;
                else parameterXOwner.Value = cur.XOwner;
                myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = cur.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = cur.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = cur.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = cur.XStatus;
                myCommand.Parameters.Add(parameterXStatus);
                SqlParameter parameterPunchSubSection = new SqlParameter("@PunchSubSection", SqlDbType.NVarChar, 32);
                if (cur.PunchSubSection == null) parameterPunchSubSection.Value = DBNull.Value;
                else parameterPunchSubSection.Value = cur.PunchSubSection;
                myCommand.Parameters.Add(parameterPunchSubSection);
                SqlParameter parameterPunchSubSectionName = new SqlParameter("@PunchSubSectionName", SqlDbType.NVarChar, 128);
                if (cur.PunchSubSectionName == null) parameterPunchSubSectionName.Value = DBNull.Value;
                else parameterPunchSubSectionName.Value = cur.PunchSubSectionName;
                myCommand.Parameters.Add(parameterPunchSubSectionName);
                // NText takes no size, so the content is passed at any length.
                SqlParameter parameterPunchSubSectionContent = new SqlParameter("@PunchSubSectionContent", SqlDbType.NText);
                if (cur.PunchSubSectionContent == null) parameterPunchSubSectionContent.Value = DBNull.Value;
                else parameterPunchSubSectionContent.Value = cur.PunchSubSectionContent;
                myCommand.Parameters.Add(parameterPunchSubSectionContent);
                SqlParameter parameterPunchSubSectionPictureFile = new SqlParameter("@PunchSubSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (cur.PunchSubSectionPictureFile == null) parameterPunchSubSectionPictureFile.Value = DBNull.Value;
                else parameterPunchSubSectionPictureFile.Value = cur.PunchSubSectionPictureFile;
                myCommand.Parameters.Add(parameterPunchSubSectionPictureFile);
                SqlParameter parameterPunchSubSectionVideoFile = new SqlParameter("@PunchSubSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (cur.PunchSubSectionVideoFile == null) parameterPunchSubSectionVideoFile.Value = DBNull.Value;
                else parameterPunchSubSectionVideoFile.Value = cur.PunchSubSectionVideoFile;
                myCommand.Parameters.Add(parameterPunchSubSectionVideoFile);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // The return value is read after ExecuteNonQuery, because ADO.NET fills
                // ReturnValue parameters only once the command has finished. The cast fails if the
                // procedure returns no value.
                iNew = (int)parameterRet.Value;
                cur.IDX = iNew;
                // With fChild set, the child parts are saved after their parent row, since they
                // need the new id as their XParent_IDX. They are saved through their EditDB, with
                // the same flags.
                if (fChild) {
                    if (cur.aAcuPunchPart != null) {
                        cur.aAcuPunchPart.XParent_IDX = iNew;
                        cur.aAcuPunchPart.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Example: three nodes inserted as 41, 42 and 43 return 41. If the first insert
                // returns 0, the next positive id is returned instead.
                if (iRet <= 0) iRet = iNew; // Retain First
            }
            return iRet;
        }
        // 拷贝一个ACAcuPunchSubSection(目前生成的对象全拷贝)
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // A non-positive id returns 0 without touching the database. Otherwise
            // AcuPunchSubSectionCopy receives the row id with the XCurrent and XStatus to use, and
            // its return value is passed back; this object is not changed.
            if (iIDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr );
            SqlCommand myCommand = new SqlCommand("AcuPunchSubSectionCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterRet.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterRet);
            SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parameterIDX.Value = iIDX;
            myCommand.Parameters.Add(parameterIDX);
            SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameterXCurrent.Value = iCurrent;
            myCommand.Parameters.Add(parameterXCurrent);
            SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameterXStatus.Value = iStatus;
            myCommand.Parameters.Add(parameterXStatus);
            myConnection.Open();
            myCommand.ExecuteNonQuery();
            // The return value is read once the command has run and before the connection is
            // closed.
            int iNew = (int)parameterRet.Value;
            myConnection.Close();
            return iNew;
        }
        /// <summary>
        /// Looks up a row with the same name and source id as ap, and with the same parent when
        /// ap's parent id is positive, by loading into a scratch object. It returns the IDX of the
        /// first row loaded, or -1 when nothing matched, because a fresh object keeps IDX 0.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcuPunchSubSection ap)
        {
            ACAcuPunchSubSection pca = new ACAcuPunchSubSection();
            // The lookup loads whole rows together with their child parts at every depth, since
            // FindByPunchSubSectionName passes a maxLevel of -1.
            pca.FindByPunchSubSectionName(connStr, ap.PunchSubSectionName, ap.XSource_IDX, ap.XParent_IDX);
            if (pca.IDX > 0) return pca.IDX;
            else return -1;
        }
        // 更新数据库记录
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            // Saves each node with either Add or Edit and returns the first positive id. Example
            // with fCheckName set: if a row with the same name exists as 17, IDX becomes 17 and
            // Edit runs with @IDX=17; if there is no match, IDX becomes -1 and Add runs.
            ACAcuPunchSubSection pca = this;
            int iRet = 0;
            int iNew = 0;
            string sCommand = "";
            for (pca = this; pca != null; pca = pca.next)
            {
                // As in AddDB, every node is placed under the head node's parent id before the
                // name check, so the check looks under that parent.
                pca.XParent_IDX = XParent_IDX;
                // When fCheckName is set, the result of the check replaces any IDX the node
                // already had, even a positive one.
                if (fCheckName) pca.IDX = CheckNameDB(connStr, pca);
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection1 = new SqlConnection(connStr);
                sCommand = "AcuPunchSubSectionAdd";
                // The procedure is chosen per node, so one chain can mix inserts and updates.
                if (pca.IDX > 0) sCommand = "AcuPunchSubSectionEdit";
                // The command is bound to myConnection1, which is the connection opened and closed
                // around the call.
                SqlCommand myCommand = new SqlCommand(sCommand, myConnection1);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRet.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRet);
                if (string.IsNullOrEmpty(pca.XParent_TBL)) pca.XParent_TBL = "AcuPunchSection";
                if (string.IsNullOrEmpty(pca.XParent_OBJ)) pca.XParent_OBJ = "ACAcuPunchSection";
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = pca.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = pca.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (pca.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
                else parameterXParent_TBL.Value = pca.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (pca.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
                else parameterXParent_OBJ.Value = pca.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (pca.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
                else parameterXCreateTime.Value = pca.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (pca.XTime == null) parameterXTime.Value = DBNull.Value;
                else parameterXTime.Value = pca.XTime;
                myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (pca.XOwner == null) parameterXOwner.Value = DBNull.Value;
                else parameterXOwner.Value = pca.XOwner;
                myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = pca.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = pca.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = pca.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = pca.XStatus;
                myCommand.Parameters.Add(parameterXStatus);
                SqlParameter parameterPunchSubSection = new SqlParameter("@PunchSubSection", SqlDbType.NVarChar, 32);
                if (pca.PunchSubSection == null) parameterPunchSubSection.Value = DBNull.Value;
                else parameterPunchSubSection.Value = pca.PunchSubSection;
                myCommand.Parameters.Add(parameterPunchSubSection);
                SqlParameter parameterPunchSubSectionName = new SqlParameter("@PunchSubSectionName", SqlDbType.NVarChar, 128);
                if (pca.PunchSubSectionName == null) parameterPunchSubSectionName.Value = DBNull.Value;
                else parameterPunchSubSectionName.Value = pca.PunchSubSectionName;
                myCommand.Parameters.Add(parameterPunchSubSectionName);
                SqlParameter parameterPunchSubSectionContent = new SqlParameter("@PunchSubSectionContent", SqlDbType.NText);
                if (pca.PunchSubSectionContent == null) parameterPunchSubSectionContent.Value = DBNull.Value;
                else parameterPunchSubSectionContent.Value = pca.PunchSubSectionContent;
                myCommand.Parameters.Add(parameterPunchSubSectionContent);
                SqlParameter parameterPunchSubSectionPictureFile = new SqlParameter("@PunchSubSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (pca.PunchSubSectionPictureFile == null) parameterPunchSubSectionPictureFile.Value = DBNull.Value;
                else parameterPunchSubSectionPictureFile.Value = pca.PunchSubSectionPictureFile;
                myCommand.Parameters.Add(parameterPunchSubSectionPictureFile);
                SqlParameter parameterPunchSubSectionVideoFile = new SqlParameter("@PunchSubSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (pca.PunchSubSectionVideoFile == null) parameterPunchSubSectionVideoFile.Value = DBNull.Value;
                else parameterPunchSubSectionVideoFile.Value = pca.PunchSubSectionVideoFile;
                myCommand.Parameters.Add(parameterPunchSubSectionVideoFile);
                // Only Edit receives @IDX. Add gets the same list of parameters without it.
                if (pca.IDX > 0)
                {
                    SqlParameter parameterIDX = new SqlParameter("@IDX",SqlDbType.Int, 4);
                    parameterIDX.Value = pca.IDX;
                    myCommand.Parameters.Add(parameterIDX);
                }
                myConnection1.Open();
                myCommand.ExecuteNonQuery();
                myConnection1.Close();
                // Both procedures pass their id back as the return value. The id is given to the
                // child parts as their parent id before it is stored in this node's IDX.
                iNew = (int)parameterRet.Value;
                if (fChild) {
                    if (pca.aAcuPunchPart != null) {
                        pca.aAcuPunchPart.XParent_IDX = iNew;
                        pca.aAcuPunchPart.EditDB(connStr, fChild, fCheckName);
                    }
                }
                // Keeps the first positive id, in the same way as AddDB.
                if (iRet <= 0) iRet = iNew;
                pca.IDX = iNew;
            }
            // Writes the procedure name of the last node, the head node's name and the returned id
            // to the console.
            Console.WriteLine("ACAcuPunchSubSection {0} {1}  => {2}", sCommand, PunchSubSectionName, iRet);
            return iRet;
        }
        // 删除一条记录
        public int DeleteDB(string connStr, bool fChild)
        {
            // Deletes the chain one node at a time. With fChild set, a node's child parts are
            // deleted before its own row.
            for (ACAcuPunchSubSection pca = this; pca != null; pca = pca.next)
            {
                if (fChild) {
                    if (pca.aAcuPunchPart != null) {
                        pca.aAcuPunchPart.DeleteDB(connStr, fChild); }
                }
                // A node with no stored id ends the whole walk with 0. Later nodes are not
                // deleted, although this node's child parts were already handled above.
                if (pca.IDX <= 0) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuPunchSubSectionDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;
                SqlParameter parameterRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRet.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRet);
                SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                parameterIDX.Value = pca.IDX;
                myCommand.Parameters.Add(parameterIDX);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }
            // Returns 1 once every node in the chain has been deleted.
            return 1;
        }
        // 取得本对象的显示字符串
        public string GetDisplayStr(string connStr, int iID)
        {
            // The result starts with the id, so an id with no current row returns just "17". For a
            // row with code "B1" and name "Neck" it returns "17 : B1 : Neck", and a NULL column
            // adds nothing.
            string sMyout = iID.ToString() + "";
            string sMyquery;
            // Only rows with XCurrent = 1 are shown. iID is an int, so the text put into the query
            // is only digits.
            sMyquery = "SELECT PunchSubSection,PunchSubSectionName FROM AcuPunchSubSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sMyquery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read() == true)
            {
                if (!myReader.IsDBNull(0)) sMyout += " : " + myReader.GetString(0);
                if (!myReader.IsDBNull(1)) sMyout += " : " + myReader.GetString(1);
            }
            myReader.Close();
            myConnection.Close();
            return sMyout;
        }
        // 获取数据库
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads the row with this IDX into `this`, whatever its XCurrent value, and then loads
            // its children. If no row is found the object is left as it was. The method always
            // returns 1.
            string myQuery = "SELECT * FROM AcuPunchSubSection WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        // 获取数据库
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            // The first SELECT returns the requested row and the second adds every other row with
            // the same XPARENT_IDX. The requested row and its siblings are therefore chained in
            // the order the reader returns them.
            string myQuery = "SELECT * FROM AcuPunchSubSection WHERE IDX=" + iID.ToString() +
                " UNION ALL " +
                "SELECT * FROM AcuPunchSubSection WHERE " +
                "XPARENT_IDX IN " +
                " (SELECT XPARENT_IDX FROM AcuPunchSubSection WHERE IDX=" + iID.ToString() + ") " +
                "AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        // 获取数据库
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads the current sub-sections of one section as a chain, starting at `this`.
            string myQuery = "SELECT * from AcuPunchSubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        // 获取指定对象列表 
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            // Reads the rows by column position 0 to 16. The query must return the table's columns
            // in exactly this order, as SELECT * on AcuPunchSubSection does here.
            ACAcuPunchSubSection pca;
            ACAcuPunchSubSection lastpca = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read() == true)
            {
                // The first row is read into `this`, and each later row goes into a new node
                // linked after the previous one. With no rows, `this` keeps its old values, and
                // the `next` of the last node read is not cleared.
                if (iFirst == 0) pca = this;
                else pca = new ACAcuPunchSubSection();
                iFirst++;
                if (lastpca != null) lastpca.next = pca;
                // A NULL column leaves the field at its current value, so a reused `this` can keep
                // stale data in that field.
                if (!myReader.IsDBNull(0)) pca.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) pca.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pca.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pca.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pca.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pca.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pca.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pca.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pca.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pca.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pca.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) pca.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) pca.PunchSubSection = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) pca.PunchSubSectionName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) pca.PunchSubSectionContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) pca.PunchSubSectionPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) pca.PunchSubSectionVideoFile = myReader.GetString(16);
                // Depth rule: a negative maxLevel loads children at every level. Otherwise
                // children are loaded only while cLevel+1 < maxLevel. Example: cLevel 0 with
                // maxLevel 2 loads the parts (1 < 2), while maxLevel 1 or 0 loads none.
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    pca.aAcuPunchPart = new ACAcuPunchPart();
                    // One query is made for the child parts of each row, using that row's IDX as
                    // the parent, while this reader is still open.
                    pca.aAcuPunchPart.GetDBbyPar(connStr, pca.IDX, cLevel + 1, maxLevel);
                }
                lastpca = pca;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        //  HEAD
        // 获取指定Head对象列表的SQL查询字符串
        // 将返回的数据栏位组合
        public string GetDBHeadFields()
        {
            // Returns 13 columns, and PunchSubSectionName sits at position 12. GetDBHeadbySql
            // reads by these positions, so a column added here must be read there as well. The
            // code, the content and the file columns are not included.
            return "AcuPunchSubSection.IDX," +
               "AcuPunchSubSection.XSource_IDX," +
               "AcuPunchSubSection.XParent_IDX," +
               "AcuPunchSubSection.XParent_TBL," +
               "AcuPunchSubSection.XParent_OBJ," +
               "AcuPunchSubSection.XCreateTime," +
               "AcuPunchSubSection.XTime," +
               "AcuPunchSubSection.XOwner," +
               "AcuPunchSubSection.XReadPrvg," +
               "AcuPunchSubSection.XWritePrvg," +
               "AcuPunchSubSection.XCurrent," +
               "AcuPunchSubSection.XStatus," +
               "AcuPunchSubSection.PunchSubSectionName" +
               "";
        }
        // 获取数据库
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Header-only load of one row by IDX, with no XCurrent filter.
            string myQuery = "SELECT " + GetDBHeadFields() + " FROM AcuPunchSubSection WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        // 获取数据库
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Header-only load of the current sub-sections of one section.
            string myQuery = "SELECT " + GetDBHeadFields() + " from AcuPunchSubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        // 获取数据库
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            // sFilter is placed right after the table name, so it must bring its own WHERE, as in
            // "WHERE XSource_IDX=3", and the current-row test is then added with AND. An empty or
            // null filter uses a WHERE that only tests the current-row flag.
            string myQuery = "SELECT " + GetDBHeadFields() + " from AcuPunchSubSection ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuPunchSubSection.XCurrent = 1";
            else myQuery += " WHERE AcuPunchSubSection.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        // 获取数据库
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            // In this variant WHERE XCurrent = 1 is already in place, so sFilter must start with a
            // joining word. Example with IsDistinct true, nMax 10 and sFilter "AND XSource_IDX=3":
            // "SELECT  DISTINCT TOP 10 <fields> from AcuPunchSubSection WHERE XCurrent = 1 AND
            // XSource_IDX=3 AND AcuPunchSubSection.XCurrent = 1".
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            // TOP is added only for a positive nMax, so 0 or a negative value returns every
            // matching row.
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
            myQuery += " " + GetDBHeadFields() + " from AcuPunchSubSection ";
            myQuery += "WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuPunchSubSection.XCurrent = 1";
            else myQuery += " AND AcuPunchSubSection.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        // 获取数据库
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            // Each $HEADFIELDS in the caller's query is replaced by the header column list, so
            // "SELECT $HEADFIELDS FROM AcuPunchSubSection WHERE XParent_IDX=5" becomes a header
            // query.
            string myQuery = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        // 获取指定Head对象列表 
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            // Works like the full loader but reads the 13 header columns by position. The children
            // are loaded through GetDBHeadbyPar, so they are header-only as well.
            ACAcuPunchSubSection pca;
            ACAcuPunchSubSection lastpca = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read() == true)
            {
                if (iFirst == 0) pca = this;
                else pca = new ACAcuPunchSubSection();
                iFirst++;
                if (lastpca != null) lastpca.next = pca;
                if (!myReader.IsDBNull(0)) pca.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) pca.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pca.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pca.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pca.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pca.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pca.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pca.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pca.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pca.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pca.XCurrent = myReader.GetInt32(10);
                // HeaderOnly is added to the stored status so the partial node can be told apart
                // from a fully loaded one. Code that saves or compares XStatus sees the combined
                // value.
                if (!myReader.IsDBNull(11)) pca.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) pca.PunchSubSectionName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    pca.aAcuPunchPart = new ACAcuPunchPart();
                    pca.aAcuPunchPart.GetDBHeadbyPar(connStr, pca.IDX, cLevel + 1, maxLevel);
                }
                lastpca = pca;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        // 获取指定Head对象列表 
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            // Same as the other header loader, but each node is also appended to aList in read
            // order. The list is not cleared, and the first item this call adds is `this`.
            ACAcuPunchSubSection pca;
            ACAcuPunchSubSection lastpca = null;
            SqlConnection myConnection = new SqlConnection(connStr );
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read() == true)
            {
                if (iFirst == 0) pca = this;
                else pca = new ACAcuPunchSubSection();
                iFirst++;
                if (lastpca != null) lastpca.next = pca;
                if (!myReader.IsDBNull(0)) pca.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) pca.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pca.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pca.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pca.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pca.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pca.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pca.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pca.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pca.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pca.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) pca.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) pca.PunchSubSectionName = myReader.GetString(12);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    pca.aAcuPunchPart = new ACAcuPunchPart();
                    pca.aAcuPunchPart.GetDBHeadbyPar(connStr, pca.IDX, cLevel + 1, maxLevel);
                }
                // Nodes are added to aList after their children have been loaded, so the items in
                // the list already hold their child parts.
                aList.Add(pca);
                lastpca = pca;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        // 获取指定对象列表
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            // Full-row loader that also appends each node to aList in read order. aList is not
            // cleared, and its first added item is `this`.
            ACAcuPunchSubSection pca;
            ACAcuPunchSubSection lastpca = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iFirst = 0;
            while (myReader.Read() == true)
            {
                if (iFirst == 0) pca = this;
                else pca = new ACAcuPunchSubSection();
                iFirst++;
                if (lastpca != null) lastpca.next = pca;
                if (!myReader.IsDBNull(0)) pca.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) pca.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) pca.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) pca.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) pca.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) pca.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) pca.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) pca.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) pca.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) pca.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) pca.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) pca.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) pca.PunchSubSection = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) pca.PunchSubSectionName = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) pca.PunchSubSectionContent = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) pca.PunchSubSectionPictureFile = myReader.GetString(15);
                if (!myReader.IsDBNull(16)) pca.PunchSubSectionVideoFile = myReader.GetString(16);
                if (maxLevel < 0 || cLevel + 1 < maxLevel)
                {
                    pca.aAcuPunchPart = new ACAcuPunchPart();
                    pca.aAcuPunchPart.GetDBbyPar(connStr, pca.IDX, cLevel + 1, maxLevel);
                }
                aList.Add(pca);
                lastpca = pca;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }

        // Find
        public void FindByPunchSubSectionName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            // Collects only the ids of current rows with the given name and source into aList,
            // leaving this object untouched. The name is bound as a parameter, and a null name
            // becomes "", so it matches empty names.
            string myQuery = "SELECT IDX from AcuPunchSubSection where XCurrent = 1"
                 + " AND XSource_IDX=" + iSource.ToString()
                + " AND PunchSubSectionName = @PunchSubSectionName";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            SqlParameter parameterPunchSubSectionName = new SqlParameter("@PunchSubSectionName", SqlDbType.NVarChar, 128);
            if (sValue == null) parameterPunchSubSectionName.Value = "";
            else parameterPunchSubSectionName.Value = sValue;
            myCommand.Parameters.Add(parameterPunchSubSectionName);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read() == true)
            {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }
        // Find
        public void FindByPunchSubSectionName(string connStr, string sValue, int iSource, int iParent)
        {
            // Loads every current row with the given name and source into this chain, together
            // with its children at every depth, and adds the parent test only when iParent is
            // positive. Single quotes are doubled and N marks a Unicode literal, so "O'Neil" is
            // sent as N'O''Neil'.
            string myQuery = "SELECT * from AcuPunchSubSection where XCurrent = 1"
                 + " AND XSource_IDX=" + iSource.ToString() + (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "")
                + " AND PunchSubSectionName = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, myQuery, 0, -1);
        }
        // Get Last one
        public ACAcuPunchSubSection GetLast()
        {
            // Returns the last node of the chain. Inside an instance method `this` is not null, so
            // the loop returns from within and the final null is not reached from here.
            for (ACAcuPunchSubSection curpca = this; curpca != null; curpca = curpca.next)
            {
                if (curpca.next == null) return curpca;
            }
            return null;
        }
  
        // Copy
        public int XCopy(ACAcuPunchSubSection bp)
        {
            // Copies bp's chain into `this` and new nodes, and returns 0 for a null source and 1
            // otherwise. IDX is not copied, so new nodes keep 0 and `this` keeps its own IDX.
            if (bp == null) return 0;
            int iFirst = 0;
            ACAcuPunchSubSection curpca = null;
            ACAcuPunchSubSection lastpca = null;
            ACAcuPunchSubSection newpac;
            newpac = this;
            for (curpca = bp; curpca != null; curpca = curpca.next)
            {
                // After the first source node, each copy goes into a newly built node linked after
                // the previous copy. If bp has a single node, this.next keeps whatever it held
                // before.
                if (iFirst != 0)
                {
                    newpac = new ACAcuPunchSubSection();
                    lastpca.next = newpac;
                }
                iFirst++;
                // Strings and dates are assigned directly. Strings cannot be changed, so the copy
                // and the source can still change these fields independently.
                newpac.XSource_IDX = curpca.XSource_IDX;
                newpac.XParent_IDX = curpca.XParent_IDX;
                newpac.XParent_TBL = curpca.XParent_TBL;
                newpac.XParent_OBJ = curpca.XParent_OBJ;
                newpac.XCreateTime = curpca.XCreateTime;
                newpac.XTime = curpca.XTime;
                newpac.XOwner = curpca.XOwner;
                newpac.XReadPrvg = curpca.XReadPrvg;
                newpac.XWritePrvg = curpca.XWritePrvg;
                newpac.XCurrent = curpca.XCurrent;
                newpac.XStatus = curpca.XStatus;
                newpac.PunchSubSection = curpca.PunchSubSection;
                newpac.PunchSubSectionName = curpca.PunchSubSectionName;
                newpac.PunchSubSectionContent = curpca.PunchSubSectionContent;
                newpac.PunchSubSectionPictureFile = curpca.PunchSubSectionPictureFile;
                newpac.PunchSubSectionVideoFile = curpca.PunchSubSectionVideoFile;
                // Child parts are copied into a new part object. When the source node has none,
                // `this` keeps the child parts it already had.
                if (curpca.aAcuPunchPart != null)
                {
                    newpac.aAcuPunchPart = new ACAcuPunchPart();
                    newpac.aAcuPunchPart.XCopy(curpca.aAcuPunchPart);
                }
                lastpca = newpac;
            }
            return 1;
        }
        // Debug.WriteLine
        public string ToString(int nind, int iopt)
        {
            // Returns "" for a node with no stored id. Siblings are reached only through the
            // recursive call at the end, so the output stops at the first such node.
            string sMyout = "";
            if (IDX <= 0) return sMyout;
            string sx = "";
            // Indents with nind spaces. Child parts are written two spaces deeper, and siblings
            // are written at the same depth.
            for (int i = 0; i < nind; i++) sx += " ";
            sMyout += sx + "*IDX: " + IDX.ToString() + "\r\n";
            // With iopt above 0 the bookkeeping columns are included, and the same iopt reaches
            // the children and the siblings.
            if (iopt > 0)
            {
                sMyout += sx + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                sMyout += sx + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                sMyout += sx + "XParent_TBL: " + XParent_TBL + "\r\n";
                sMyout += sx + "XParent_OBJ: " + XParent_OBJ + "\r\n";
                if (XCreateTime != null) sMyout += sx + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
                if (XTime != null) sMyout += sx + "XTime: " + XTime.ToString() + "\r\n";
                if (XOwner != null) sMyout += sx + "XOwner: " + XOwner + "\r\n";
                sMyout += sx + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                sMyout += sx + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                sMyout += sx + "XCurrent: " + XCurrent.ToString() + "\r\n";
                sMyout += sx + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            sMyout += sx + "PunchSubSection: " + PunchSubSection + "\r\n";
            sMyout += sx + "PunchSubSectionName: " + PunchSubSectionName + "\r\n";
            sMyout += sx + "PunchSubSectionContent: " + PunchSubSectionContent + "\r\n";
            sMyout += sx + "PunchSubSectionPictureFile: " + PunchSubSectionPictureFile + "\r\n";
            sMyout += sx + "PunchSubSectionVideoFile: " + PunchSubSectionVideoFile + "\r\n";
            if (aAcuPunchPart != null)
            {
                sMyout += sx + "AcuPunchPart:" + "\r\n";
                sMyout += aAcuPunchPart.ToString(nind + 2, iopt);
            }
            // Every node's text already ends with a line break, so the extra one here leaves a
            // blank line between siblings.
            if (next != null) sMyout += "\r\n" + next.ToString(nind, iopt);
            return sMyout;
        }
        // Debug.WriteLine for WebRef
        public string ToHTML(int nind)
        {
            // HTML version of ToString. It returns "" for a node with no stored id, indents with
            // &nbsp; entities, and HTML-encodes every text field, so a null field shows as empty.
            string sMyout = "";
            if (IDX <= 0) return sMyout;
            string sx = "";
            for (int i = 0; i < nind; i++) sx += "&nbsp;";
            // The IDX is written as a link whose href is "ACAcuPunchSubSection:" followed by the
            // id, so the target id can be read back from the link.
            sMyout += "<P class=\"MsoNormal\"><span>" + sx +"<b>*AcuPunchSubSection: </b></span><a href=\"ACAcuPunchSubSection:"
                  + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            sMyout += "<P class=\"MsoNormal\"><span>" + sx +"&nbsp;&nbsp;<b>PunchSubSection: </b>" + System.Net.WebUtility.HtmlEncode(PunchSubSection) + "</span></P>";
            sMyout += "<P class=\"MsoNormal\"><span>" + sx +"&nbsp;&nbsp;<b>PunchSubSectionName: </b>" + System.Net.WebUtility.HtmlEncode(PunchSubSectionName) + "</span></P>";
            sMyout += "<P class=\"MsoNormal\"><span>" + sx +"&nbsp;&nbsp;<b>PunchSubSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(PunchSubSectionContent) + "</span></P>";
            sMyout += "<P class=\"MsoNormal\"><span>" + sx +"&nbsp;&nbsp;<b>PunchSubSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(PunchSubSectionPictureFile) + "</span></P>";
            sMyout += "<P class=\"MsoNormal\"><span>" + sx +"&nbsp;&nbsp;<b>PunchSubSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(PunchSubSectionVideoFile) + "</span></P>";
            if (aAcuPunchPart != null)
            {
                sMyout += aAcuPunchPart.ToHTML(nind + 2);
            }
            if (next != null) sMyout += next.ToHTML(nind);
            return sMyout;
        }
        // Debug.WriteLine for Tag
        public string ToTagString(int nind)
        {
            // Plain-text version of the same output with a marker line. For IDX 17 the marker
            // reads "*AcuPunchSubSection:<<17@ACAcuPunchSubSection:17>>".
            string sMyout = "";
            // Returns "" for a node with no stored id. As in the other writers, the siblings after
            // such a node are not written.
            if (IDX <= 0) return sMyout;
            string sx = "";
            for (int i = 0; i < nind; i++) sx += " ";
            sMyout += sx + "*AcuPunchSubSection:<<" + IDX.ToString() + "@ACAcuPunchSubSection:" + IDX.ToString() + ">>\r\n";
            sMyout += sx + "  PunchSubSection: " + PunchSubSection + "\r\n";
            sMyout += sx + "  PunchSubSectionName: " + PunchSubSectionName + "\r\n";
            sMyout += sx + "  PunchSubSectionContent: " + PunchSubSectionContent + "\r\n";
            sMyout += sx + "  PunchSubSectionPictureFile: " + PunchSubSectionPictureFile + "\r\n";
            sMyout += sx + "  PunchSubSectionVideoFile: " + PunchSubSectionVideoFile + "\r\n";
            if (aAcuPunchPart != null)
            {
                sMyout += aAcuPunchPart.ToTagString(nind + 2);
            }
            if (next != null) sMyout += next.ToTagString(nind);
            return sMyout;
        }
    }
}
