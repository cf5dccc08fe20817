/*
 * Maps rows of the AcuCureEachSubSection table onto objects and chains sibling rows through the
 * next field, so one instance usually stands for a whole list whose head is the object callers
 * hold. The loaders run a SELECT, fill this instance from the first row and append new nodes for
 * later rows, then recurse into ACAcuCureEachPart for each node's children while the level counter
 * stays below maxLevel. The save and delete methods walk the same chain, call one stored procedure
 * per node and pass each node's returned IDX to its part list as XParent_IDX, so a sub-section is
 * written before its parts. The remaining methods render the chain and its parts as XML, plain
 * text, HTML or tag text, or copy another chain into this one.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections;
using System.Xml.Serialization;
using TORVILIO = Com.Torvilio.XHelper;
namespace Com.Torvilio.Acupuncture {
    using Com.Torvilio.MDGlobal;
    using Com.Torvilio.XHelper;
    using System.Collections.Generic;

    /// <summary>
    /// One node of a singly linked list of sub-section records; every list operation below starts
    /// at this node and follows next until it reaches null, so calling a method on a node in the
    /// middle affects only that node and the ones after it.
    /// </summary>
    [Serializable()]
    public class ACAcuCureEachSubSection {
        /// <summary>
        /// Database key of the row. A value of zero or less means the node is not stored: EditDB
        /// then chooses the add procedure, DeleteDB stops, and the text and HTML renderers return
        /// an empty string.
        /// </summary>
        public int IDX;
        /// <summary>
        /// Source key; FindByCureEachSubSectionName and CheckNameDB match on it together with the
        /// name, so the same name may exist once per source.
        /// </summary>
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning section row. AddDB and EditDB overwrite this on every node with the
        /// head node's value, and GetParentData and GetParentStr look up the section only when it
        /// is above zero.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// Filled with the default table name at save time when null or empty, and the default
        /// stays on the node after the save returns.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable timestamps: a null is sent to the database as DBNull and left out of ToXML and
        /// ToString.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Current flag; most lookups filter on XCurrent = 1, but GetDB, GetDBx, GetDBHead and the
        /// raw SQL loaders return rows whatever its value.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Record status. The header loaders store the database value plus
        /// RecordStatusEnum.HeaderOnly, so a node loaded without its content fields carries a
        /// different value from a fully loaded one.
        /// </summary>
        public int XStatus;
        /// <summary>
        /// Content columns; the save methods send them as NVarChar of 32, 128, 1024 and 1024
        /// characters and as NText for the content, so longer strings are cut or rejected by the
        /// database.
        /// </summary>
        public string CureEachSubSection;
        public string CureEachSubSectionName;
        public string CureEachSubSectionContent;
        public string CureEachSubSectionPictureFile;
        public string CureEachSubSectionVideoFile;
        /// <summary>
        /// Head of this node's child part list; set by the loaders only when the level limit
        /// allows, and saved, deleted, copied and rendered with the node.
        /// </summary>
        public ACAcuCureEachPart aAcuCureEachPart;
        /// <summary>
        /// Following sibling in the chain, or null at the end.
        /// </summary>
        public ACAcuCureEachSubSection next;
        /// <summary>
        /// Walks the whole chain from this node. Both helpers take the content string by ref, so
        /// either may replace it; links are removed before they are set again from aList, and each
        /// node's part list then gets the same treatment through its own ResetLink before the loop
        /// moves on.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList) {
            for (var a = this; a != null; a = a.next) {
                Helper.RemoveLink(ref a.CureEachSubSectionContent);
                Helper.SetLink(ref a.CureEachSubSectionContent, aList);
                if (a.aAcuCureEachPart != null) a.aAcuCureEachPart.ResetLink(aList);
            }
        }
        
        /// <summary>
        /// Owning section, null until GetParentData loads it. No save, copy or rendering method
        /// reads it, so it is never written back or copied.
        /// </summary>
        public ACAcuCureEachSection aParent = null;
        /// <summary>
        /// A new node is stamped with the local time for both timestamps and takes owner,
        /// privileges and current flag from the MDGVar globals, with status Actived. The loaders
        /// overwrite these only for non-null columns, so a null column keeps the value set here.
        /// </summary>
        public ACAcuCureEachSubSection()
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
        /// Resets the bookkeeping fields to the same defaults as the constructor, for reusing an
        /// instance; IDX, the content fields, next and the child list are left as they are.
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
        /// Loads the parent section only when XParent_IDX is above zero; each call builds a new
        /// section object and replaces any earlier aParent, and the level arguments pass through
        /// unchanged to the section's GetDB.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel) {
            if (XParent_IDX > 0) {
                aParent = new ACAcuCureEachSection();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }
        /// <summary>
        /// Returns an empty string for a node without a parent, otherwise the section's own display
        /// string; aParent is not set by this call.
        /// </summary>
        public string GetParentStr(string connStr) {
            if (XParent_IDX <= 0) return "";
            ACAcuCureEachSection aSection = new ACAcuCureEachSection();
            return aSection.GetDisplayStr(connStr, XParent_IDX);
        }

        /// <summary>
        /// Builds XML by string concatenation. With iOne equal to 0 the whole chain from this node
        /// is rendered, otherwise only this node and its part list. A non-empty sTag wraps the
        /// output once, and iHead above zero adds the bookkeeping attributes. Example: sTag "L",
        /// iOne 0, two nodes give "&lt;L&gt; &lt;ACAcuCureEachSubSection&gt;
        /// &lt;ACAcuCureEachSubSectiontop IDX='5' .../&gt;...&lt;/ACAcuCureEachSubSection&gt;
        /// &lt;ACAcuCureEachSubSection&gt;...&lt;/ACAcuCureEachSubSection&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
        {
			string sXml="";
            if (sTag != "" && sTag != null) {
                sXml = sXml + "<" + sTag + "> ";
            }
            sXml = sXml + "<ACAcuCureEachSubSection> ";
            sXml = sXml + "<ACAcuCureEachSubSectiontop ";

                // IDX is written even when iHead is 0, so a reader of the XML can always tie an
                // element to its row.
                sXml = sXml + "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0)
            {
                sXml = sXml + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				sXml = sXml + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				sXml = sXml + "XParent_TBL='" + XParent_TBL + "' ";
				sXml = sXml + "XParent_OBJ='" + XParent_OBJ + "' ";
				// The nullable DateTime is formatted with the current culture, so the text differs
				// between machines with different settings.
				if (XCreateTime != null) sXml = sXml + "XCreateTime='" + XCreateTime.ToString() + "' " ;
				if (XTime != null) sXml = sXml + "XTime='" + XTime.ToString() + "' " ;
				if (XOwner != null) sXml = sXml + "XOwner='" + XOwner + "' ";
				sXml = sXml + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				sXml = sXml + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				sXml = sXml + "XCurrent='" + XCurrent.ToString() + "' ";
				sXml = sXml + "XStatus='" + XStatus.ToString() + "' ";
			}
            // The content strings pass through SecurityElement.Escape so quotes, ampersands and
            // angle brackets cannot end the attribute early; null fields are left out instead of
            // written as empty.
            if (CureEachSubSection != null) sXml = sXml + "CureEachSubSection='" + System.Security.SecurityElement.Escape(CureEachSubSection) + "' ";
            if (CureEachSubSectionName != null) sXml = sXml + "CureEachSubSectionName='" + System.Security.SecurityElement.Escape(CureEachSubSectionName) + "' ";
            if (CureEachSubSectionContent != null) sXml = sXml + "CureEachSubSectionContent='" + System.Security.SecurityElement.Escape(CureEachSubSectionContent) + "' ";
            if (CureEachSubSectionPictureFile != null) sXml = sXml + "CureEachSubSectionPictureFile='" + System.Security.SecurityElement.Escape(CureEachSubSectionPictureFile) + "' ";
            if (CureEachSubSectionVideoFile != null) sXml = sXml + "CureEachSubSectionVideoFile='" + System.Security.SecurityElement.Escape(CureEachSubSectionVideoFile) + "' ";
            // The node's own data is a self-closing element; the part list, if any, follows it as
            // a sibling inside the ACAcuCureEachSubSection element.
            sXml = sXml + "/>";
            // iOne is passed on, so with iOne 0 the part list renders its whole chain as well,
            // wrapped once in AcuCureEachPartList.
            if (aAcuCureEachPart != null) sXml = sXml + aAcuCureEachPart.ToXML(iOne, "AcuCureEachPartList", iHead);
            sXml = sXml + "</ACAcuCureEachSubSection> ";
            // The rest of the chain is rendered with an empty tag, so the wrapper from sTag
            // appears once around all nodes rather than around each one.
            if (iOne == 0 && next != null) sXml = sXml + " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null) {
                sXml = sXml + "</" + sTag + "> ";
            }
            return sXml;
        }
        /// <summary>
        /// Inserts every node of the chain through the add procedure, whatever its current IDX, and
        /// stores the returned key in IDX. Each node receives the head node's XParent_IDX. With
        /// fChild the part list gets the new key as its parent and is saved through its EditDB,
        /// which receives fCheckName; this method does not use fCheckName itself. Returns the first
        /// positive key: keys 41 and 42 give 41, and 0 then 42 give 42.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iRet = 0;
            int res = 0;

			string SPName = "";
			ACAcuCureEachSubSection myNode = this;
            // Captured before the loop, because myNode moves along the chain and every node must
            // be filed under the head's parent.
            int aXParent_IDX = this.XParent_IDX;

			while(myNode != null) {
			   myNode.XParent_IDX = aXParent_IDX;
               // Each node gets its own connection and command; the connection is opened only
               // around ExecuteNonQuery.
               SqlConnection dbConnection = new SqlConnection(connStr);
               SqlCommand DBCmd = new SqlCommand("AcuCureEachSubSectionAdd", dbConnection);
               DBCmd.CommandType = CommandType.StoredProcedure;

			   SqlParameter parameterRET = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
               parameterRET.Direction = ParameterDirection.ReturnValue;
               DBCmd.Parameters.Add(parameterRET);

				// The defaults are written onto the node itself, so after the call the object
				// holds the same table and object names that were sent to the database.
				if(string.IsNullOrEmpty(myNode.XParent_TBL)) myNode.XParent_TBL = "AcuCureEachSection";
				if(string.IsNullOrEmpty(myNode.XParent_OBJ)) myNode.XParent_OBJ = "ACAcuCureEachSection";
               SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
               parameterXSource_IDX.Value = myNode.XSource_IDX;
               DBCmd.Parameters.Add(parameterXSource_IDX);
               SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
               parameterXParent_IDX.Value = myNode.XParent_IDX;
               DBCmd.Parameters.Add(parameterXParent_IDX);
               SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
               if (myNode.XParent_TBL == null) parameterXParent_TBL.Value = System.DBNull.Value;
               else parameterXParent_TBL.Value = myNode.XParent_TBL;
               DBCmd.Parameters.Add(parameterXParent_TBL);
               SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
               if (myNode.XParent_OBJ == null) parameterXParent_OBJ.Value = System.DBNull.Value;
               else parameterXParent_OBJ.Value = myNode.XParent_OBJ;
               DBCmd.Parameters.Add(parameterXParent_OBJ);
               SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
               if (myNode.XCreateTime == null) parameterXCreateTime.Value = System.DBNull.Value;
               else parameterXCreateTime.Value = myNode.XCreateTime;
               DBCmd.Parameters.Add(parameterXCreateTime);
               SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
               if (myNode.XTime == null) parameterXTime.Value = System.DBNull.Value;
               else parameterXTime.Value = myNode.XTime;
               DBCmd.Parameters.Add(parameterXTime);
               SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
               if (myNode.XOwner == null) parameterXOwner.Value = System.DBNull.Value;
               else parameterXOwner.Value = myNode.XOwner;
               DBCmd.Parameters.Add(parameterXOwner);
               SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
               parameterXReadPrvg.Value = myNode.XReadPrvg;
               DBCmd.Parameters.Add(parameterXReadPrvg);
               SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
               parameterXWritePrvg.Value = myNode.XWritePrvg;
               DBCmd.Parameters.Add(parameterXWritePrvg);
               SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
               parameterXCurrent.Value = myNode.XCurrent;
               DBCmd.Parameters.Add(parameterXCurrent);
               SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
               parameterXStatus.Value = myNode.XStatus;
               DBCmd.Parameters.Add(parameterXStatus);
               SqlParameter parameterCureEachSubSection = new SqlParameter("@CureEachSubSection", SqlDbType.NVarChar, 32);
               if (myNode.CureEachSubSection == null) parameterCureEachSubSection.Value = System.DBNull.Value;
               else parameterCureEachSubSection.Value = myNode.CureEachSubSection;
               DBCmd.Parameters.Add(parameterCureEachSubSection);
               SqlParameter parameterCureEachSubSectionName = new SqlParameter("@CureEachSubSectionName", SqlDbType.NVarChar, 128);
               if (myNode.CureEachSubSectionName == null) parameterCureEachSubSectionName.Value = System.DBNull.Value;
               else parameterCureEachSubSectionName.Value = myNode.CureEachSubSectionName;
               DBCmd.Parameters.Add(parameterCureEachSubSectionName);
               SqlParameter parameterCureEachSubSectionContent = new SqlParameter("@CureEachSubSectionContent", SqlDbType.NText);
               if (myNode.CureEachSubSectionContent == null) parameterCureEachSubSectionContent.Value = System.DBNull.Value;
               else parameterCureEachSubSectionContent.Value = myNode.CureEachSubSectionContent;
               DBCmd.Parameters.Add(parameterCureEachSubSectionContent);
               SqlParameter parameterCureEachSubSectionPictureFile = new SqlParameter("@CureEachSubSectionPictureFile", SqlDbType.NVarChar, 1024);
               if (myNode.CureEachSubSectionPictureFile == null) parameterCureEachSubSectionPictureFile.Value = System.DBNull.Value;
               else parameterCureEachSubSectionPictureFile.Value = myNode.CureEachSubSectionPictureFile;
               DBCmd.Parameters.Add(parameterCureEachSubSectionPictureFile);
               SqlParameter parameterCureEachSubSectionVideoFile = new SqlParameter("@CureEachSubSectionVideoFile", SqlDbType.NVarChar, 1024);
               if (myNode.CureEachSubSectionVideoFile == null) parameterCureEachSubSectionVideoFile.Value = System.DBNull.Value;
               else parameterCureEachSubSectionVideoFile.Value = myNode.CureEachSubSectionVideoFile;
               DBCmd.Parameters.Add(parameterCureEachSubSectionVideoFile);
               dbConnection.Open();
               DBCmd.ExecuteNonQuery();
               dbConnection.Close();
               // The procedure's RETURN value is read only after ExecuteNonQuery has finished; a
               // SQL Server procedure that ends without RETURN yields 0, which this code stores as
               // the IDX.
               iRet = (int)parameterRET.Value;
               myNode.IDX = iRet;

			   // Children are saved only after their parent has a key, because that key becomes
			   // their XParent_IDX.
			   if(fChild)
               {
                   if(myNode.aAcuCureEachPart!=null) {
                     myNode.aAcuCureEachPart.XParent_IDX = iRet;
                     myNode.aAcuCureEachPart.EditDB(connStr, fChild, fCheckName);
                   }

               }               

               // res keeps the first positive key it meets, so the caller gets the head's key when
               // the head insert succeeded.
               if(res <= 0) res = iRet;
               myNode = myNode.next;
           }
           return res;
        }
        /// <summary>
        /// Asks the copy procedure to duplicate row iIDX with the given current flag and status,
        /// and returns whatever the procedure returns. An iIDX of zero or less returns 0 without
        /// touching the database, and this instance is never changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if(iIDX <= 0) return 0;
            SqlConnection dbConnection = new SqlConnection(connStr);
            SqlCommand DBCmd = new SqlCommand("AcuCureEachSubSectionCopy", dbConnection);
            DBCmd.CommandType = CommandType.StoredProcedure;

			SqlParameter parameterRET = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterRET.Direction = ParameterDirection.ReturnValue;
            DBCmd.Parameters.Add(parameterRET);
            SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parameterIDX.Value = iIDX;
            DBCmd.Parameters.Add(parameterIDX);
            SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameterXCurrent.Value = iCurrent;
            DBCmd.Parameters.Add(parameterXCurrent);
            SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameterXStatus.Value = iStatus;
            DBCmd.Parameters.Add(parameterXStatus);
            dbConnection.Open();
            DBCmd.ExecuteNonQuery();
            // The return value is read before the connection closes; either order works here
            // because ExecuteNonQuery has already completed.
            int iRet = (int)parameterRET.Value;
            dbConnection.Close();
            return iRet;
        }
        /// <summary>
        /// Looks for a current row with the same name and source, narrowed to the same parent when
        /// the parent key is above zero. The lookup loads into a new instance, whose IDX starts at
        /// 0 and stays 0 when nothing matches, so the result is the matched key or -1; with several
        /// matches the first row returned wins. The search runs with no level limit, so the match's
        /// parts are loaded too.
        /// </summary>
        public int CheckNameDB(string connStr, ACAcuCureEachSubSection ap)
        {
             ACAcuCureEachSubSection aSub = new ACAcuCureEachSubSection();
             aSub.FindByCureEachSubSectionName(connStr, ap.CureEachSubSectionName, ap.XSource_IDX, ap.XParent_IDX);
             if(aSub.IDX > 0) return aSub.IDX;
             else return -1;
        }

        /// <summary>
        /// Saves each node of the chain, editing rows whose IDX is above zero and adding the rest,
        /// then stores the returned key in IDX. With fChild the part list follows, filed under that
        /// key. Returns the first positive key, as AddDB does, and writes one console line for the
        /// whole call.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
			ACAcuCureEachSubSection myNode = this;
            int iRet = 0;
            int res = 0;
            string SPName = "";

            // Every node is filed under the head's XParent_IDX, captured before the loop moves
            // myNode.
            int aXParent_IDX = this.XParent_IDX;
            while(myNode != null) {
                myNode.XParent_IDX = aXParent_IDX;
                // With fCheckName the node's own IDX is replaced by the name lookup. Example: a
                // node with IDX 7 whose name matches row 12 edits row 12; with no match the IDX
                // becomes -1 and the node is added as a new row even though it had IDX 7.
                if(fCheckName) myNode.IDX = CheckNameDB(connStr, myNode);

                SqlConnection dbConnection = new SqlConnection(connStr);
                SqlConnection dbCommcConnection = new SqlConnection(connStr);
                SPName = "AcuCureEachSubSectionAdd";
                // The procedure is chosen per node, so one call can add some nodes and edit
                // others.
                if(myNode.IDX > 0) SPName = "AcuCureEachSubSectionEdit";
                SqlCommand DBCmd = new SqlCommand(SPName, dbCommcConnection);
                DBCmd.CommandType = CommandType.StoredProcedure;

			    SqlParameter parameterRET = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRET.Direction = ParameterDirection.ReturnValue;
                DBCmd.Parameters.Add(parameterRET);

				if(string.IsNullOrEmpty(myNode.XParent_TBL)) myNode.XParent_TBL = "AcuCureEachSection";
				if(string.IsNullOrEmpty(myNode.XParent_OBJ)) myNode.XParent_OBJ = "ACAcuCureEachSection";
                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = myNode.XSource_IDX;
                DBCmd.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = myNode.XParent_IDX;
                DBCmd.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (myNode.XParent_TBL == null) parameterXParent_TBL.Value = System.DBNull.Value;
                else parameterXParent_TBL.Value = myNode.XParent_TBL;
                DBCmd.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (myNode.XParent_OBJ == null) parameterXParent_OBJ.Value = System.DBNull.Value;
                else parameterXParent_OBJ.Value = myNode.XParent_OBJ;
                DBCmd.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (myNode.XCreateTime == null) parameterXCreateTime.Value = System.DBNull.Value;
                else parameterXCreateTime.Value = myNode.XCreateTime;
                DBCmd.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (myNode.XTime == null) parameterXTime.Value = System.DBNull.Value;
                else parameterXTime.Value = myNode.XTime;
                DBCmd.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (myNode.XOwner == null) parameterXOwner.Value = System.DBNull.Value;
                else parameterXOwner.Value = myNode.XOwner;
                DBCmd.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = myNode.XReadPrvg;
                DBCmd.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = myNode.XWritePrvg;
                DBCmd.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = myNode.XCurrent;
                DBCmd.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = myNode.XStatus;
                DBCmd.Parameters.Add(parameterXStatus);
                SqlParameter parameterCureEachSubSection = new SqlParameter("@CureEachSubSection", SqlDbType.NVarChar, 32);
                if (myNode.CureEachSubSection == null) parameterCureEachSubSection.Value = System.DBNull.Value;
                else parameterCureEachSubSection.Value = myNode.CureEachSubSection;
                DBCmd.Parameters.Add(parameterCureEachSubSection);
                SqlParameter parameterCureEachSubSectionName = new SqlParameter("@CureEachSubSectionName", SqlDbType.NVarChar, 128);
                if (myNode.CureEachSubSectionName == null) parameterCureEachSubSectionName.Value = System.DBNull.Value;
                else parameterCureEachSubSectionName.Value = myNode.CureEachSubSectionName;
                DBCmd.Parameters.Add(parameterCureEachSubSectionName);
                SqlParameter parameterCureEachSubSectionContent = new SqlParameter("@CureEachSubSectionContent", SqlDbType.NText);
                if (myNode.CureEachSubSectionContent == null) parameterCureEachSubSectionContent.Value = System.DBNull.Value;
                else parameterCureEachSubSectionContent.Value = myNode.CureEachSubSectionContent;
                DBCmd.Parameters.Add(parameterCureEachSubSectionContent);
                SqlParameter parameterCureEachSubSectionPictureFile = new SqlParameter("@CureEachSubSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (myNode.CureEachSubSectionPictureFile == null) parameterCureEachSubSectionPictureFile.Value = System.DBNull.Value;
                else parameterCureEachSubSectionPictureFile.Value = myNode.CureEachSubSectionPictureFile;
                DBCmd.Parameters.Add(parameterCureEachSubSectionPictureFile);
                SqlParameter parameterCureEachSubSectionVideoFile = new SqlParameter("@CureEachSubSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (myNode.CureEachSubSectionVideoFile == null) parameterCureEachSubSectionVideoFile.Value = System.DBNull.Value;
                else parameterCureEachSubSectionVideoFile.Value = myNode.CureEachSubSectionVideoFile;
                DBCmd.Parameters.Add(parameterCureEachSubSectionVideoFile);

                // The key parameter is added only for the edit procedure; the add procedure
                // receives no @IDX.
                if(myNode.IDX > 0) {
				     SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				     parameterIDX.Value = myNode.IDX;
				     DBCmd.Parameters.Add(parameterIDX);
			    }

                dbCommcConnection.Open();
                DBCmd.ExecuteNonQuery();
                dbCommcConnection.Close();
                // For an edit the stored key becomes whatever the edit procedure returns, so that
                // procedure must return the row's key for IDX and the children's parent key to
                // stay right.
                iRet = (int)parameterRET.Value;

                if(fChild)
                {
                   if(myNode.aAcuCureEachPart!=null) {
                     myNode.aAcuCureEachPart.XParent_IDX = iRet;
                     myNode.aAcuCureEachPart.EditDB(connStr, fChild, fCheckName);
                   }

                }               

                if(res <= 0) res = iRet;
                myNode.IDX = iRet;
                myNode = myNode.next;
            }
            // SPName holds the procedure of the last node processed and the name is the head's, so
            // for a mixed chain the line shows only part of what happened.
            Console.WriteLine("ACAcuCureEachSubSection {0} {1}  => {2}", SPName, this.CureEachSubSectionName, res);
            return res;
        }
        /// <summary>
        /// Deletes every node of the chain by key, deleting each node's part list first when fChild
        /// is set. The procedure's return value is not read. Returns 1 after the whole chain, or 0
        /// as soon as a node has IDX zero or less; the nodes after that one are not visited.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
			ACAcuCureEachSubSection myNode = this;
			while(myNode != null) {
               if(fChild)
               {
                   // The part list is handled before the key check, so a node that was never
                   // stored still has its parts' DeleteDB called before the loop returns 0.
                   if(myNode.aAcuCureEachPart!=null) {
                     myNode.aAcuCureEachPart.DeleteDB(connStr, fChild);
                   }

               }               
               if(myNode.IDX <= 0) return 0;
               SqlConnection dbConnection = new SqlConnection(connStr);
               SqlCommand DBCmd = new SqlCommand("AcuCureEachSubSectionDelete", dbConnection);
               DBCmd.CommandType = CommandType.StoredProcedure;

 			   SqlParameter parameterRET = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
               parameterRET.Direction = ParameterDirection.ReturnValue;
               DBCmd.Parameters.Add(parameterRET);
               SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
               parameterIDX.Value = myNode.IDX;
               DBCmd.Parameters.Add(parameterIDX);
               dbConnection.Open();
               DBCmd.ExecuteNonQuery();
               dbConnection.Close();

               myNode = myNode.next;
            }
            return 1;
        }
        /// <summary>
        /// Builds a short label from the key and, for a current row, the code and name. Example:
        /// key 15 with code "A1" and name "Neck" gives "15 : A1 : Neck"; a key with no current row
        /// gives just "15", and null columns are skipped. This instance is not changed.
        /// </summary>
        public string GetDisplayStr(string connStr,int iID)
        {
 			string myStr = iID.ToString() ?? "";
            string myQuery="SELECT CureEachSubSection,CureEachSubSectionName FROM AcuCureEachSubSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection dbConnection=new SqlConnection(connStr);
            SqlCommand dbCommand=new SqlCommand(myQuery, dbConnection);
            dbConnection.Open();
            SqlDataReader dbReader=dbCommand.ExecuteReader();
            while (dbReader.Read()){
            	if(!dbReader.IsDBNull(0)) myStr=myStr + " : " + dbReader.GetString(0);
            	if(!dbReader.IsDBNull(1)) myStr=myStr + " : " + dbReader.GetString(1);
            }
            dbReader.Close();
            dbConnection.Close();
            return myStr;
        }

        /// <summary>
        /// Loads the row with key iID into this instance, with its parts up to maxLevel, whatever
        /// its current flag. When no row matches, the fields keep their previous values. Returns 1
        /// in every case.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery="SELECT * FROM AcuCureEachSubSection WHERE IDX=" + iID.ToString();
        	GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            
            return 1;
        }
        /// <summary>
        /// Loads the row itself together with the other rows under the same parent into one chain.
        /// The query has no ORDER BY, so the database decides the row order, and whichever row
        /// comes first fills this instance. The current flag is not checked.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery="SELECT * FROM AcuCureEachSubSection WHERE IDX=" + iID.ToString() + " UNION ALL "
			  + "SELECT * FROM AcuCureEachSubSection WHERE XPARENT_IDX IN "
			  + " (SELECT XPARENT_IDX FROM AcuCureEachSubSection WHERE IDX=" + iID.ToString() + ") "
			  + "AND IDX != " + iID.ToString() ;
        	GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// Loads every current row under parent iPar into this chain; if none exists this instance
        /// is left as it was.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery="SELECT * from AcuCureEachSubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
        	GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// Main loader for full rows. The first row fills this instance and each later row a new
        /// node linked after the previous one. Columns are read by ordinal 0 to 16, so the query
        /// must return all 17 table columns in table order, as SELECT * does here. Null columns
        /// leave the field as it was, and zero rows change nothing.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
        	ACAcuCureEachSubSection aCurr;
			ACAcuCureEachSubSection aPrev = null;
            int myInd=0;
            SqlConnection dbConnection=new SqlConnection(connStr);
            SqlCommand dbCommand=new SqlCommand(myQuery, dbConnection);
            dbConnection.Open();
            SqlDataReader dbReader=dbCommand.ExecuteReader();
            while (dbReader.Read())
            {
                // Reusing this for the first row keeps the caller's reference valid as the head of
                // the loaded chain.
                if (myInd == 0)
                    aCurr = this;
				else
                    aCurr = new ACAcuCureEachSubSection();
                myInd++;
                if (aPrev != null) aPrev.next = aCurr;
	            if(!dbReader.IsDBNull(0))  aCurr.IDX=dbReader.GetInt32(0);
            	if(!dbReader.IsDBNull(1))  aCurr.XSource_IDX=dbReader.GetInt32(1);
            	if(!dbReader.IsDBNull(2))  aCurr.XParent_IDX=dbReader.GetInt32(2);
            	if(!dbReader.IsDBNull(3))  aCurr.XParent_TBL=dbReader.GetString(3);
            	if(!dbReader.IsDBNull(4))  aCurr.XParent_OBJ=dbReader.GetString(4);
            	if(!dbReader.IsDBNull(5))  aCurr.XCreateTime=dbReader.GetDateTime(5);
            	if(!dbReader.IsDBNull(6))  aCurr.XTime=dbReader.GetDateTime(6);
            	if(!dbReader.IsDBNull(7))  aCurr.XOwner=dbReader.GetString(7);
            	if(!dbReader.IsDBNull(8))  aCurr.XReadPrvg=dbReader.GetInt32(8);
            	if(!dbReader.IsDBNull(9))  aCurr.XWritePrvg=dbReader.GetInt32(9);
            	if(!dbReader.IsDBNull(10))  aCurr.XCurrent=dbReader.GetInt32(10);
            	if(!dbReader.IsDBNull(11))  aCurr.XStatus=dbReader.GetInt32(11);
            	if(!dbReader.IsDBNull(12))  aCurr.CureEachSubSection=dbReader.GetString(12);
            	if(!dbReader.IsDBNull(13))  aCurr.CureEachSubSectionName=dbReader.GetString(13);
            	if(!dbReader.IsDBNull(14))  aCurr.CureEachSubSectionContent=dbReader.GetString(14);
            	if(!dbReader.IsDBNull(15))  aCurr.CureEachSubSectionPictureFile=dbReader.GetString(15);
            	if(!dbReader.IsDBNull(16))  aCurr.CureEachSubSectionVideoFile=dbReader.GetString(16);
                // Parts load when maxLevel is negative, meaning no limit, or when the next level
                // is still below maxLevel. Example: cLevel 0 with maxLevel 2 loads parts at level
                // 1; maxLevel 1 or 0 loads none.
                if(maxLevel < 0 || cLevel + 1 < maxLevel) {
            	
				  aCurr.aAcuCureEachPart = new ACAcuCureEachPart();
				  // The part list is filtered on this row's IDX, so IDX must already be read from
				  // column 0 before this call.
				  aCurr.aAcuCureEachPart.GetDBbyPar(connStr, aCurr.IDX, cLevel + 1, maxLevel);
				}
                aPrev = aCurr;
            }

            dbReader.Close();
            dbConnection.Close();
            return 1;
        }

        /// <summary>
        /// Returns the 13 header columns, the bookkeeping fields plus the name, in the order
        /// GetDBHeadbySql reads them, so a custom query can select the same set.
        /// </summary>
        public string GetDBHeadFields()
        {
            return "AcuCureEachSubSection.IDX,AcuCureEachSubSection.XSource_IDX,AcuCureEachSubSection.XParent_IDX,AcuCureEachSubSection.XParent_TBL,AcuCureEachSubSection.XParent_OBJ,AcuCureEachSubSection.XCreateTime,AcuCureEachSubSection.XTime,AcuCureEachSubSection.XOwner,AcuCureEachSubSection.XReadPrvg,AcuCureEachSubSection.XWritePrvg,AcuCureEachSubSection.XCurrent,AcuCureEachSubSection.XStatus,AcuCureEachSubSection.CureEachSubSectionName";
        }
        /// <summary>
        /// Header load of the row with key iID, with no current flag filter; the code, content,
        /// picture and video fields are not read.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery="SELECT AcuCureEachSubSection.IDX,AcuCureEachSubSection.XSource_IDX,AcuCureEachSubSection.XParent_IDX,AcuCureEachSubSection.XParent_TBL,AcuCureEachSubSection.XParent_OBJ,AcuCureEachSubSection.XCreateTime,AcuCureEachSubSection.XTime,AcuCureEachSubSection.XOwner,AcuCureEachSubSection.XReadPrvg,AcuCureEachSubSection.XWritePrvg,AcuCureEachSubSection.XCurrent,AcuCureEachSubSection.XStatus,AcuCureEachSubSection.CureEachSubSectionName FROM AcuCureEachSubSection WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// Header load of all current rows under parent iPar, with their parts also loaded as
        /// headers up to maxLevel.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery="SELECT AcuCureEachSubSection.IDX,AcuCureEachSubSection.XSource_IDX,AcuCureEachSubSection.XParent_IDX,AcuCureEachSubSection.XParent_TBL,AcuCureEachSubSection.XParent_OBJ,AcuCureEachSubSection.XCreateTime,AcuCureEachSubSection.XTime,AcuCureEachSubSection.XOwner,AcuCureEachSubSection.XReadPrvg,AcuCureEachSubSection.XWritePrvg,AcuCureEachSubSection.XCurrent,AcuCureEachSubSection.XStatus,AcuCureEachSubSection.CureEachSubSectionName from AcuCureEachSubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// The filter is appended right after the table name, so it must bring its own WHERE
        /// clause, to which the current flag condition is added with AND. Example: "WHERE
        /// XSource_IDX=3" gives "... from AcuCureEachSubSection WHERE XSource_IDX=3 AND
        /// AcuCureEachSubSection.XCurrent = 1"; an empty or null filter gives only the current flag
        /// condition.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery="SELECT AcuCureEachSubSection.IDX,AcuCureEachSubSection.XSource_IDX,AcuCureEachSubSection.XParent_IDX,AcuCureEachSubSection.XParent_TBL,AcuCureEachSubSection.XParent_OBJ,AcuCureEachSubSection.XCreateTime,AcuCureEachSubSection.XTime,AcuCureEachSubSection.XOwner,AcuCureEachSubSection.XReadPrvg,AcuCureEachSubSection.XWritePrvg,AcuCureEachSubSection.XCurrent,AcuCureEachSubSection.XStatus,AcuCureEachSubSection.CureEachSubSectionName from AcuCureEachSubSection ";
		    if(sFilter != null && sFilter != "")
                 myQuery = myQuery + sFilter + " AND AcuCureEachSubSection.XCurrent = 1";
            else
                 myQuery += " WHERE AcuCureEachSubSection.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// Adds DISTINCT when asked and TOP nMax when nMax is above zero, so 0 or less means no
        /// limit. The base query already ends in WHERE XCurrent = 1, so a filter must start with a
        /// connector. Example: "AND XSource_IDX=3" gives "... WHERE XCurrent = 1 AND XSource_IDX=3
        /// AND AcuCureEachSubSection.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery="SELECT ";
			if(IsDistinct) myQuery += " DISTINCT";
			if(nMax > 0) myQuery += " TOP " + nMax.ToString() ;
			
            myQuery += " AcuCureEachSubSection.IDX,AcuCureEachSubSection.XSource_IDX,AcuCureEachSubSection.XParent_IDX,AcuCureEachSubSection.XParent_TBL,AcuCureEachSubSection.XParent_OBJ,AcuCureEachSubSection.XCreateTime,AcuCureEachSubSection.XTime,AcuCureEachSubSection.XOwner,AcuCureEachSubSection.XReadPrvg,AcuCureEachSubSection.XWritePrvg,AcuCureEachSubSection.XCurrent,AcuCureEachSubSection.XStatus,AcuCureEachSubSection.CureEachSubSectionName from AcuCureEachSubSection WHERE XCurrent = 1 ";
		    if(sFilter != null && sFilter != "")
                 myQuery += sFilter + " AND AcuCureEachSubSection.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// Replaces every "$HEADFIELDS" in the caller's query with the header column list and runs
        /// it as a header load. Example: "SELECT $HEADFIELDS FROM AcuCureEachSubSection WHERE
        /// XSource_IDX=3". The query must return those columns in that order for the ordinal reads
        /// to line up.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
			sQuery=sQuery.Replace("$HEADFIELDS","AcuCureEachSubSection.IDX,AcuCureEachSubSection.XSource_IDX,AcuCureEachSubSection.XParent_IDX,AcuCureEachSubSection.XParent_TBL,AcuCureEachSubSection.XParent_OBJ,AcuCureEachSubSection.XCreateTime,AcuCureEachSubSection.XTime,AcuCureEachSubSection.XOwner,AcuCureEachSubSection.XReadPrvg,AcuCureEachSubSection.XWritePrvg,AcuCureEachSubSection.XCurrent,AcuCureEachSubSection.XStatus,AcuCureEachSubSection.CureEachSubSectionName");
            GetDBHeadbySql(connStr, sQuery, cLevel, maxLevel);

            return 1;
        }
        /// <summary>
        /// Header loader: works like the full loader but reads only the 13 header columns, leaves
        /// the content fields at their previous values, and loads parts through their header
        /// loader, so a whole tree can be listed without its large text.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
        	ACAcuCureEachSubSection aCurr;
			ACAcuCureEachSubSection aPrev = null;
            int myInd=0;
            SqlConnection dbConnection=new SqlConnection(connStr);
            SqlCommand dbCommand=new SqlCommand(myQuery, dbConnection);
            dbConnection.Open();
            SqlDataReader dbReader=dbCommand.ExecuteReader();
            while (dbReader.Read())
            {
                if (myInd == 0)
                    aCurr = this;
				else
                    aCurr = new ACAcuCureEachSubSection();
                myInd++;
                if (aPrev != null) aPrev.next = aCurr;
	            if(!dbReader.IsDBNull(0))  aCurr.IDX=dbReader.GetInt32(0);
            	if(!dbReader.IsDBNull(1))  aCurr.XSource_IDX=dbReader.GetInt32(1);
            	if(!dbReader.IsDBNull(2))  aCurr.XParent_IDX=dbReader.GetInt32(2);
            	if(!dbReader.IsDBNull(3))  aCurr.XParent_TBL=dbReader.GetString(3);
            	if(!dbReader.IsDBNull(4))  aCurr.XParent_OBJ=dbReader.GetString(4);
            	if(!dbReader.IsDBNull(5))  aCurr.XCreateTime=dbReader.GetDateTime(5);
            	if(!dbReader.IsDBNull(6))  aCurr.XTime=dbReader.GetDateTime(6);
            	if(!dbReader.IsDBNull(7))  aCurr.XOwner=dbReader.GetString(7);
            	if(!dbReader.IsDBNull(8))  aCurr.XReadPrvg=dbReader.GetInt32(8);
            	if(!dbReader.IsDBNull(9))  aCurr.XWritePrvg=dbReader.GetInt32(9);
            	if(!dbReader.IsDBNull(10))  aCurr.XCurrent=dbReader.GetInt32(10);
            	// The stored status is shifted by the HeaderOnly value. A null status column keeps
            	// the previous XStatus without the shift, so on a new instance it stays Actived.
            	if(!dbReader.IsDBNull(11))  aCurr.XStatus=(int)RecordStatusEnum.HeaderOnly + dbReader.GetInt32(11);
            	if(!dbReader.IsDBNull(12))  aCurr.CureEachSubSectionName=dbReader.GetString(12);
                if(maxLevel < 0 || cLevel + 1 < maxLevel) {
            	
				    aCurr.aAcuCureEachPart = new ACAcuCureEachPart();
				    aCurr.aAcuCureEachPart.GetDBHeadbyPar(connStr, aCurr.IDX, cLevel + 1, maxLevel);
			    }
                aPrev = aCurr;
            }

            dbReader.Close();
            dbConnection.Close();
            return 1;
        }

        /// <summary>
        /// Same header load, but each node is also appended to aList in row order, so the caller
        /// gets both the chain and an indexable list. aList is not cleared first, and its first
        /// added element is this instance.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuCureEachSubSection aNext;
			ACAcuCureEachSubSection aPrev = null;
            int myInd = 0;
            SqlConnection dbConnection=new SqlConnection(connStr);
            SqlCommand dbCommand=new SqlCommand(myQuery, dbConnection);
            dbConnection.Open();
            SqlDataReader dbReader=dbCommand.ExecuteReader();
            while (dbReader.Read())
            {
                if (myInd == 0)
                    aNext = this;
				else
                    aNext = new ACAcuCureEachSubSection();
                myInd++;
                if (aPrev != null) aPrev.next = aNext;
	            if(!dbReader.IsDBNull(0))  aNext.IDX=dbReader.GetInt32(0);
            	if(!dbReader.IsDBNull(1))  aNext.XSource_IDX=dbReader.GetInt32(1);
            	if(!dbReader.IsDBNull(2))  aNext.XParent_IDX=dbReader.GetInt32(2);
            	if(!dbReader.IsDBNull(3))  aNext.XParent_TBL=dbReader.GetString(3);
            	if(!dbReader.IsDBNull(4))  aNext.XParent_OBJ=dbReader.GetString(4);
            	if(!dbReader.IsDBNull(5))  aNext.XCreateTime=dbReader.GetDateTime(5);
            	if(!dbReader.IsDBNull(6))  aNext.XTime=dbReader.GetDateTime(6);
            	if(!dbReader.IsDBNull(7))  aNext.XOwner=dbReader.GetString(7);
            	if(!dbReader.IsDBNull(8))  aNext.XReadPrvg=dbReader.GetInt32(8);
            	if(!dbReader.IsDBNull(9))  aNext.XWritePrvg=dbReader.GetInt32(9);
            	if(!dbReader.IsDBNull(10))  aNext.XCurrent=dbReader.GetInt32(10);
            	if(!dbReader.IsDBNull(11))  aNext.XStatus=(int)RecordStatusEnum.HeaderOnly + dbReader.GetInt32(11);
            	if(!dbReader.IsDBNull(12))  aNext.CureEachSubSectionName=dbReader.GetString(12);
                if(maxLevel < 0 || cLevel + 1 < maxLevel) {
            	
				    aNext.aAcuCureEachPart = new ACAcuCureEachPart();
				    aNext.aAcuCureEachPart.GetDBHeadbyPar(connStr, aNext.IDX, cLevel + 1, maxLevel);
			    }

                // The node is added after its part list has been loaded, so list order follows row
                // order and not tree order.
                aList.Add(aNext);
                aPrev = aNext;
            }

            dbReader.Close();
            dbConnection.Close();

            return 1;
        }

        /// <summary>
        /// Full-row load that, like the header variant above, also appends each node to aList in
        /// row order without clearing the list first.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            ACAcuCureEachSubSection aNext;
            ACAcuCureEachSubSection aPrev = null;
            int myInd=0;
            SqlConnection dbConnection=new SqlConnection(connStr);
            SqlCommand dbCommand=new SqlCommand(myQuery, dbConnection);
            dbConnection.Open();
            SqlDataReader dbReader=dbCommand.ExecuteReader();
            while (dbReader.Read())
            {
                if (myInd == 0)
                    aNext = this;
                else
                    aNext = new ACAcuCureEachSubSection();
                myInd++;
                if (aPrev != null) aPrev.next = aNext;
	            if(!dbReader.IsDBNull(0))  aNext.IDX=dbReader.GetInt32(0);
            	if(!dbReader.IsDBNull(1))  aNext.XSource_IDX=dbReader.GetInt32(1);
            	if(!dbReader.IsDBNull(2))  aNext.XParent_IDX=dbReader.GetInt32(2);
            	if(!dbReader.IsDBNull(3))  aNext.XParent_TBL=dbReader.GetString(3);
            	if(!dbReader.IsDBNull(4))  aNext.XParent_OBJ=dbReader.GetString(4);
            	if(!dbReader.IsDBNull(5))  aNext.XCreateTime=dbReader.GetDateTime(5);
            	if(!dbReader.IsDBNull(6))  aNext.XTime=dbReader.GetDateTime(6);
            	if(!dbReader.IsDBNull(7))  aNext.XOwner=dbReader.GetString(7);
            	if(!dbReader.IsDBNull(8))  aNext.XReadPrvg=dbReader.GetInt32(8);
            	if(!dbReader.IsDBNull(9))  aNext.XWritePrvg=dbReader.GetInt32(9);
            	if(!dbReader.IsDBNull(10))  aNext.XCurrent=dbReader.GetInt32(10);
            	if(!dbReader.IsDBNull(11))  aNext.XStatus=dbReader.GetInt32(11);
            	if(!dbReader.IsDBNull(12))  aNext.CureEachSubSection=dbReader.GetString(12);
            	if(!dbReader.IsDBNull(13))  aNext.CureEachSubSectionName=dbReader.GetString(13);
            	if(!dbReader.IsDBNull(14))  aNext.CureEachSubSectionContent=dbReader.GetString(14);
            	if(!dbReader.IsDBNull(15))  aNext.CureEachSubSectionPictureFile=dbReader.GetString(15);
            	if(!dbReader.IsDBNull(16))  aNext.CureEachSubSectionVideoFile=dbReader.GetString(16);
                if(maxLevel < 0 || cLevel + 1 < maxLevel) {
            	
				    aNext.aAcuCureEachPart = new ACAcuCureEachPart();
				    aNext.aAcuCureEachPart.GetDBbyPar(connStr, aNext.IDX, cLevel + 1, maxLevel);
			    }

                aList.Add(aNext);
                aPrev = aNext;
            }

            dbReader.Close();
            dbConnection.Close();

            return 1;
        }

		/// <summary>
		/// Collects the keys of all current rows with this source and name into aList. The name
		/// goes in as a SQL parameter, with null sent as an empty string; this instance is not
		/// changed and aList is not cleared.
		/// </summary>
		public void FindByCureEachSubSectionName(string connStr, string sValue, int iSource, ArrayList aList)
        {
            string myQuery="SELECT IDX from AcuCureEachSubSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND CureEachSubSectionName = @CureEachSubSectionName";
            SqlConnection dbConnection=new SqlConnection(connStr);
            SqlCommand dbCommand=new SqlCommand(myQuery, dbConnection);
            dbCommand.Parameters.AddWithValue("@CureEachSubSectionName", sValue ?? "");
            dbConnection.Open();
            SqlDataReader dbReader=dbCommand.ExecuteReader();
            while (dbReader.Read())
            {
 												if(!dbReader.IsDBNull(0)) aList.Add(dbReader.GetInt32(0));
            }
            dbReader.Close();
            dbConnection.Close();
        }

        /// <summary>
        /// Loads all current rows with this source and name into this chain, with parts at every
        /// depth, as the level pair 0 and -1 sets no limit. A parent key above zero narrows the
        /// search. The name is placed in an N'...' literal with single quotes doubled, so "Liver's"
        /// becomes N'Liver''s'. When nothing matches, this instance is left unchanged, which
        /// CheckNameDB relies on.
        /// </summary>
        public void FindByCureEachSubSectionName(string connStr, string sValue, int iSource, int iParent)
        {
			string sParent = iParent > 0 ? String.Format(" AND XParent_IDX=" + iParent.ToString())  : "";
            string myQuery = "SELECT * from AcuCureEachSubSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
			     + sParent + " AND CureEachSubSectionName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			GetDBbySql(connStr, myQuery, 0, -1);
        }

		/// <summary>
		/// Returns the last node of the chain, which is this node itself when next is null; called
		/// on an instance, the loop always ends on a node before the final return is reached.
		/// </summary>
		public ACAcuCureEachSubSection GetLast() {
            for(ACAcuCureEachSubSection myNode = this; myNode != null; myNode = myNode.next) {
			    if(myNode.next==null) return myNode;
			}
			return null;
		}
        /// <summary>
        /// Copies the chain starting at bp into this chain: this node takes bp's values and a new
        /// node is created and linked for each later entry. All fields except IDX are copied, so
        /// this node keeps its own key and the new nodes have 0, which the save methods treat as
        /// unsaved. Part lists are copied into new part objects through their own XCopy. A null bp
        /// returns 0 and changes nothing; otherwise returns 1.
        /// </summary>
        public int XCopy(ACAcuCureEachSubSection bp)
        {
            if(bp == null) return 0;
            int ind = 0;
            ACAcuCureEachSubSection aPrev = null;
            ACAcuCureEachSubSection aNext = this;
            ACAcuCureEachSubSection aHead = aNext;
            ACAcuCureEachSubSection aEntry = bp;
            while(aEntry != null) {
               // The first entry is written into this node itself, so the caller's reference
               // becomes the head of the copy; later entries get new nodes, which replaces this
               // node's old next only when bp has more than one node.
               if(ind > 0) {
                   aNext = new ACAcuCureEachSubSection();
                   aPrev.next = aNext;
               }
               ind++;
               aNext.XSource_IDX = aEntry.XSource_IDX;
               aNext.XParent_IDX = aEntry.XParent_IDX;
               aNext.XParent_TBL = aEntry.XParent_TBL;
               aNext.XParent_OBJ = aEntry.XParent_OBJ;
               aNext.XCreateTime = aEntry.XCreateTime;
               aNext.XTime = aEntry.XTime;
               aNext.XOwner = aEntry.XOwner;
               aNext.XReadPrvg = aEntry.XReadPrvg;
               aNext.XWritePrvg = aEntry.XWritePrvg;
               aNext.XCurrent = aEntry.XCurrent;
               aNext.XStatus = aEntry.XStatus;
               aNext.CureEachSubSection = aEntry.CureEachSubSection;
               aNext.CureEachSubSectionName = aEntry.CureEachSubSectionName;
               aNext.CureEachSubSectionContent = aEntry.CureEachSubSectionContent;
               aNext.CureEachSubSectionPictureFile = aEntry.CureEachSubSectionPictureFile;
               aNext.CureEachSubSectionVideoFile = aEntry.CureEachSubSectionVideoFile;
                // A new part object is created before copying, so the copy's parts are separate
                // objects from bp's.
                if(aEntry.aAcuCureEachPart != null) {
                   aNext.aAcuCureEachPart = new ACAcuCureEachPart();
                   aNext.aAcuCureEachPart.XCopy(aEntry.aAcuCureEachPart);
                }

               aPrev = aNext;
               aEntry = aEntry.next;
            }
            return 1;
            
        }

		/// <summary>
		/// Renders the chain as indented text, nind spaces per line, with the bookkeeping fields
		/// only when iopt is above zero. Parts are indented two more spaces, and the extra line
		/// break before next leaves a blank line between siblings. A node with IDX zero or less
		/// returns an empty string, and since later nodes are reached only through that node's
		/// call, nothing after it is rendered.
		/// </summary>
		public string ToString(int nind, int iopt) {
		    string sRet="";
            if(IDX <= 0) return sRet;
            string sind = "";
			// nind counts single spaces, so each nesting step adds two spaces through the nind+2
			// passed to the part list.
			for(int i = 0; i < nind; i++) sind += " ";

            sRet = sRet + sind + "*IDX: " + IDX.ToString()+"\r\n";
            if(iopt > 0) {
		      sRet=sRet + sind + "XSource_IDX: " + XSource_IDX.ToString()+"\r\n";
		      sRet=sRet + sind + "XParent_IDX: " + XParent_IDX.ToString()+"\r\n";
		      sRet=sRet + sind + "XParent_TBL: " + XParent_TBL+"\r\n";
		      sRet=sRet + sind + "XParent_OBJ: " + XParent_OBJ+"\r\n";
			  if(XCreateTime != null) sRet=sRet + sind + "XCreateTime: " + XCreateTime.ToString()+"\r\n";
			  if(XTime != null) sRet=sRet + sind + "XTime: " + XTime.ToString()+"\r\n";
		      if(XOwner != null) sRet=sRet + sind + "XOwner: " + XOwner+"\r\n";
		      sRet=sRet + sind + "XReadPrvg: " + XReadPrvg.ToString()+"\r\n";
		      sRet=sRet + sind + "XWritePrvg: " + XWritePrvg.ToString()+"\r\n";
		      sRet=sRet + sind + "XCurrent: " + XCurrent.ToString()+"\r\n";
		      sRet=sRet + sind + "XStatus: " + XStatus.ToString()+"\r\n";
			}
		    sRet=sRet + sind + "CureEachSubSection: " + CureEachSubSection+"\r\n";
		    sRet=sRet + sind + "CureEachSubSectionName: " + CureEachSubSectionName+"\r\n";
		    sRet=sRet + sind + "CureEachSubSectionContent: " + CureEachSubSectionContent+"\r\n";
		    sRet=sRet + sind + "CureEachSubSectionPictureFile: " + CureEachSubSectionPictureFile+"\r\n";
		    sRet=sRet + sind + "CureEachSubSectionVideoFile: " + CureEachSubSectionVideoFile+"\r\n";
			if(aAcuCureEachPart != null) {
			  sRet = sRet + sind + "AcuCureEachPart:\r\n";
			  sRet=sRet + aAcuCureEachPart.ToString(nind+2, iopt);
			}
			if(next != null) sRet=sRet + "\r\n" + next.ToString(nind, iopt);
			return sRet;
		}
		/// <summary>
		/// Renders the chain as HTML paragraphs, indented with nind non-breaking spaces. The
		/// heading line links to "ACAcuCureEachSubSection:" followed by the key, and the field
		/// values pass through WebUtility.HtmlEncode so their markup shows as text. As in ToString,
		/// a node with IDX zero or less ends the output for itself and the rest of the chain.
		/// </summary>
		public string ToHTML(int nind) {
		    string sRet="";
            if(IDX <= 0) return sRet;
            string sFormat = "<P class=\"MsoNormal\"><span>";
            string sEFormat = "</span></P>";
			string sind = "";
			for(int i = 0; i < nind; i++) sind += "&nbsp;";

		    // This heading line closes its span and paragraph itself instead of using sEFormat,
		    // and carries the key both in the link target and as the link text.
		    sRet=sRet + sFormat + sind + "<b>*AcuCureEachSubSection: </b></span><a href=\"ACAcuCureEachSubSection:" + IDX.ToString()+"\">" + IDX.ToString() + "</a></P>";
		    sRet=sRet + sFormat + sind + "&nbsp;&nbsp;<b>CureEachSubSection: </b>" + System.Net.WebUtility.HtmlEncode(CureEachSubSection) + sEFormat;
		    sRet=sRet + sFormat + sind + "&nbsp;&nbsp;<b>CureEachSubSectionName: </b>" + System.Net.WebUtility.HtmlEncode(CureEachSubSectionName) + sEFormat;
		    sRet=sRet + sFormat + sind + "&nbsp;&nbsp;<b>CureEachSubSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(CureEachSubSectionContent) + sEFormat;
		    sRet=sRet + sFormat + sind + "&nbsp;&nbsp;<b>CureEachSubSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CureEachSubSectionPictureFile) + sEFormat;
		    sRet=sRet + sFormat + sind + "&nbsp;&nbsp;<b>CureEachSubSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CureEachSubSectionVideoFile) + sEFormat;
			if(aAcuCureEachPart != null) {
			  sRet=sRet + aAcuCureEachPart.ToHTML(nind+2);
			}
			if(next != null) sRet=sRet + next.ToHTML(nind);
			return sRet;
		}
		/// <summary>
		/// Renders the chain as indented text with a tag of the form key@type:key. Example: IDX 9
		/// gives "*AcuCureEachSubSection:&lt;&lt;9@ACAcuCureEachSubSection:9&gt;&gt;". Parts are
		/// indented two more spaces and siblings follow with no blank line; a node with IDX zero or
		/// less returns empty and ends the output.
		/// </summary>
		public string ToTagString(int nind) {
		    string sRet="";
            if(IDX <= 0) return sRet;
			string sind = "";
			for(int i = 0; i < nind; i++) sind += " ";

		    sRet=sRet + sind + "*AcuCureEachSubSection:<<" + IDX.ToString() + "@ACAcuCureEachSubSection:" + IDX.ToString()+">>\r\n";
		    sRet=sRet + sind + "  CureEachSubSection: " + CureEachSubSection+"\r\n";
		    sRet=sRet + sind + "  CureEachSubSectionName: " + CureEachSubSectionName+"\r\n";
		    sRet=sRet + sind + "  CureEachSubSectionContent: " + CureEachSubSectionContent+"\r\n";
		    sRet=sRet + sind + "  CureEachSubSectionPictureFile: " + CureEachSubSectionPictureFile+"\r\n";
		    sRet=sRet + sind + "  CureEachSubSectionVideoFile: " + CureEachSubSectionVideoFile+"\r\n";
			if(aAcuCureEachPart != null) {
			  sRet=sRet + aAcuCureEachPart.ToTagString(nind+2);
			}
			if(next != null) sRet=sRet + next.ToTagString(nind);
			return sRet;
		}
    }
}
