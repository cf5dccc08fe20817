/*
 * Maps rows of the AcuCureTypeSection table onto a chain of these objects linked through next,
 * where the instance a method is called on is the head of the chain. Each node can own a chain of
 * sub-section objects and, on request, a loaded parent chapter. The read methods run a query, fill
 * the head from the first row, append a new node for each further row, and go on into sub-sections
 * while the level limit allows. The save and delete methods walk the chain and call one stored
 * procedure per node, and saving passes each new key to that node's sub-sections as their parent
 * key. The text, XML and HTML writers walk the same chains.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Generic;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture
{
	
	/// <summary>
	/// One node of a sibling chain. Nearly every method works from this node through next to the
	/// end of the chain, so callers normally hold the head node.
	/// </summary>
	[Serializable]
	public class ACAcuCureTypeSection
	{
		/// <summary>
		/// Primary key. Zero or a negative value means the node has no stored row: the text writers
		/// print nothing for it, DeleteDB stops at it, and EditDB inserts it instead of updating
		/// it.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// Key of the parent chapter row. AddDB and EditDB copy the head's value onto every node
		/// before saving, and GetParentData loads a parent only when this value is positive.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// When empty, AddDB and EditDB set this to "AcuCureTypeChapter" on the node itself before
		/// saving.
		/// </summary>
		public String XParent_TBL;
		public String XParent_OBJ;
		/// <summary>
		/// Nullable, so a missing time is sent to the database as DBNull rather than as a default
		/// date.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public String XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		/// <summary>
		/// Every query that filters rows keeps only XCurrent = 1.
		/// </summary>
		public int XCurrent;
		/// <summary>
		/// The header-only loaders add RecordStatusEnum.HeaderOnly to the stored value.
		/// </summary>
		public int XStatus;
		public String CureTypeSection;
		public String CureTypeSectionName;
		/// <summary>
		/// Sent as NText with no length limit. ResetLink rewrites the links inside this text.
		/// </summary>
		public String CureTypeSectionContent;
		public String CureTypeSectionPictureFile;
		public String CureTypeSectionVideoFile;

		/// <summary>
		/// Head of this node's child chain. The loaders fill it only while the level limit allows,
		/// and the save, delete, copy and text methods pass into it when it is not null.
		/// </summary>
		public ACAcuCureTypeSubSection aAcuCureTypeSubSection;

		/// <summary>
		/// Next sibling. A null value ends the chain.
		/// </summary>
		public ACAcuCureTypeSection next;

        /// <summary>
        /// For each node in the chain, removes the links from the content and then applies them
        /// again from aList, then hands the same list to the node's sub-section chain. The node's
        /// other fields are left as they are.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (ACAcuCureTypeSection ap = this; ap != null; ap = ap.next)
            {
                Helper.RemoveLink(ref ap.CureTypeSectionContent);
                Helper.SetLink(ref ap.CureTypeSectionContent, aList);
                if (ap.aAcuCureTypeSubSection != null) ap.aAcuCureTypeSubSection.ResetLink(aList);
            }
        }
        /// <summary>
        /// Filled only by GetParentData. None of the loaders or savers here touch it.
        /// </summary>
        public ACAcuCureTypeChapter aParent = null;

		/// <summary>
		/// Stamps a new node with the current time as both its creation and modification time,
		/// takes the owner and privileges from the MDGVar globals, and marks it current and
		/// Actived. IDX stays 0, so the node counts as unsaved.
		/// </summary>
		public ACAcuCureTypeSection()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Sets the same defaults as the constructor on an existing node. IDX, the parent fields,
		/// the content fields and the links are not changed.
		/// </summary>
		public void Init()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Loads the parent chapter into aParent only when a parent key is set, and passes cLevel
		/// and maxLevel through unchanged. When there is no key, aParent keeps whatever value it
		/// had.
		/// </summary>
		public void GetParentData(string connStr,int cLevel, int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent = new ACAcuCureTypeChapter();
				aParent.GetDB(connStr, XParent_IDX,cLevel,maxLevel);
			}
		}

		/// <summary>
		/// Returns an empty string when there is no parent key. Otherwise it returns the parent
		/// chapter's display text, built by a temporary chapter object, and aParent is not touched.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (XParent_IDX <= 0) return "";
			ACAcuCureTypeChapter ap = new ACAcuCureTypeChapter();
			return ap.GetDisplayStr(connStr, XParent_IDX);
		}

		/// <summary>
		/// Builds an XML fragment. A non-empty sTag wraps the output. iHead &gt; 0 adds the
		/// bookkeeping attributes, and iOne == 0 appends the siblings. For example, a chain of two
		/// nodes with sTag "List" and iOne 0 gives "&lt;List&gt;
		/// &lt;ACAcuCureTypeSection&gt;…&lt;/ACAcuCureTypeSection&gt;
		/// &lt;ACAcuCureTypeSection&gt;…&lt;/ACAcuCureTypeSection&gt; &lt;/List&gt; ". The siblings
		/// go inside the one wrapper because each recursive call gets an empty tag.
		/// </summary>
		public String ToXML(int iOne, String sTag,int iHead)
		{
			String sXml = "";

			if (sTag != "" && sTag != null)
			{
				sXml += "<" + sTag + "> ";
			}

			sXml += "<ACAcuCureTypeSection> ";
			sXml += "<ACAcuCureTypeSectiontop ";
			sXml += "IDX='" + IDX.ToString() + "' ";
			if (iHead > 0)
			{
				sXml += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				sXml += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				sXml += "XParent_TBL='" + XParent_TBL + "' ";
				sXml += "XParent_OBJ='" + XParent_OBJ + "' ";
				// The nullable times are turned into text by string concatenation, so their format
				// follows the current culture.
				if (XCreateTime != null) sXml += "XCreateTime='" + XCreateTime + "' ";
				if (XTime != null) sXml += "XTime='" + XTime + "' ";
				if (XOwner != null) sXml += "XOwner='" + XOwner + "' ";
				sXml += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				sXml += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				sXml += "XCurrent='" + XCurrent.ToString() + "' ";
				sXml += "XStatus='" + XStatus.ToString() + "' ";
			}
			// Only the content attributes go through SecurityElement.Escape. The header strings
			// above are inserted as they are.
			if (CureTypeSection != null) sXml += "CureTypeSection='" + System.Security.SecurityElement.Escape(CureTypeSection) + "' ";
			if (CureTypeSectionName != null) sXml += "CureTypeSectionName='" + System.Security.SecurityElement.Escape(CureTypeSectionName) + "' ";
			if (CureTypeSectionContent != null) sXml += "CureTypeSectionContent='" + System.Security.SecurityElement.Escape(CureTypeSectionContent) + "' ";
			if (CureTypeSectionPictureFile != null) sXml += "CureTypeSectionPictureFile='" + System.Security.SecurityElement.Escape(CureTypeSectionPictureFile) + "' ";
			if (CureTypeSectionVideoFile != null) sXml += "CureTypeSectionVideoFile='" + System.Security.SecurityElement.Escape(CureTypeSectionVideoFile) + "' ";

			sXml += "/>";

			// The sub-section chain is written inside this element, wrapped in an
			// AcuCureTypeSubSectionList tag, and gets the same iOne and iHead values.
			if (aAcuCureTypeSubSection != null) sXml += aAcuCureTypeSubSection.ToXML(iOne, "AcuCureTypeSubSectionList",iHead);

			sXml += "</ACAcuCureTypeSection> ";
			// Siblings are added after this element closes, so they come out as elements next to
			// it rather than nested inside it.
			if (iOne == 0 && next != null) sXml += " " + next.ToXML(iOne, "",iHead);

			if (sTag != "" && sTag != null)
			{
				sXml += "</" + sTag + "> ";
			}
			return sXml;
		}

		/// <summary>
		/// Inserts every node in the chain through the AcuCureTypeSectionAdd procedure, even nodes
		/// that already have an IDX, and stores each returned key in that node's IDX. It returns
		/// the first returned key that is positive. For example, returns of 0, 15 and 16 give 15.
		/// fCheckName is only passed on to the sub-sections, which are saved with their EditDB.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int retV, Val;
            ACAcuCureTypeSection app = this;
            // Taken from the head before the loop, so every sibling is saved under the head's
            // parent whatever its own value was.
            int iPar = XParent_IDX;
            Val = 0;
			retV = 0;

            for (; app != null; app = app.next)
            {
                app.XParent_IDX = iPar;

                // Each node opens its own connection just for its own call.
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("AcuCureTypeSectionAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter paramRtnV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paramRtnV.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(paramRtnV);

                // These defaults are written back into the node, so it keeps the table and object
                // names after the save.
                if (String.IsNullOrEmpty(app.XParent_TBL)) app.XParent_TBL = "AcuCureTypeChapter";
                if (String.IsNullOrEmpty(app.XParent_OBJ)) app.XParent_OBJ = "ACAcuCureTypeChapter";

                SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                paramXSource_IDX.Value = app.XSource_IDX;
                myCommand.Parameters.Add(paramXSource_IDX);
                SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paramXParent_IDX.Value = app.XParent_IDX;
                myCommand.Parameters.Add(paramXParent_IDX);
                SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (app.XParent_TBL == null) paramXParent_TBL.Value = DBNull.Value;
                else paramXParent_TBL.Value = app.XParent_TBL;
                myCommand.Parameters.Add(paramXParent_TBL);
                SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (app.XParent_OBJ == null) paramXParent_OBJ.Value = DBNull.Value;
                else paramXParent_OBJ.Value = app.XParent_OBJ;
                myCommand.Parameters.Add(paramXParent_OBJ);
                SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (app.XCreateTime == null) paramXCreateTime.Value = DBNull.Value;
                else paramXCreateTime.Value = app.XCreateTime;
                myCommand.Parameters.Add(paramXCreateTime);
                SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (app.XTime == null) paramXTime.Value = DBNull.Value;
                else paramXTime.Value = app.XTime;
                myCommand.Parameters.Add(paramXTime);
                SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (app.XOwner == null) paramXOwner.Value = DBNull.Value;
                else paramXOwner.Value = app.XOwner;
                myCommand.Parameters.Add(paramXOwner);
                SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paramXReadPrvg.Value = app.XReadPrvg;
                myCommand.Parameters.Add(paramXReadPrvg);
                SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paramXWritePrvg.Value = app.XWritePrvg;
                myCommand.Parameters.Add(paramXWritePrvg);
                SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paramXCurrent.Value = app.XCurrent;
                myCommand.Parameters.Add(paramXCurrent);
                SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paramXStatus.Value = app.XStatus;
                myCommand.Parameters.Add(paramXStatus);
                SqlParameter paramCureTypeSection = new SqlParameter("@CureTypeSection", SqlDbType.NVarChar, 32);
                if (app.CureTypeSection == null) paramCureTypeSection.Value = DBNull.Value;
                else paramCureTypeSection.Value = app.CureTypeSection;
                myCommand.Parameters.Add(paramCureTypeSection);
                SqlParameter paramCureTypeSectionName = new SqlParameter("@CureTypeSectionName", SqlDbType.NVarChar, 128);
                if (app.CureTypeSectionName == null) paramCureTypeSectionName.Value = DBNull.Value;
                else paramCureTypeSectionName.Value = app.CureTypeSectionName;
                myCommand.Parameters.Add(paramCureTypeSectionName);
                SqlParameter paramCureTypeSectionContent = new SqlParameter("@CureTypeSectionContent", SqlDbType.NText);
                if (app.CureTypeSectionContent == null) paramCureTypeSectionContent.Value = DBNull.Value;
                else paramCureTypeSectionContent.Value = app.CureTypeSectionContent;
                myCommand.Parameters.Add(paramCureTypeSectionContent);
                SqlParameter paramCureTypeSectionPictureFile = new SqlParameter("@CureTypeSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (app.CureTypeSectionPictureFile == null) paramCureTypeSectionPictureFile.Value = DBNull.Value;
                else paramCureTypeSectionPictureFile.Value = app.CureTypeSectionPictureFile;
                myCommand.Parameters.Add(paramCureTypeSectionPictureFile);
                SqlParameter paramCureTypeSectionVideoFile = new SqlParameter("@CureTypeSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (app.CureTypeSectionVideoFile == null) paramCureTypeSectionVideoFile.Value = DBNull.Value;
                else paramCureTypeSectionVideoFile.Value = app.CureTypeSectionVideoFile;
                myCommand.Parameters.Add(paramCureTypeSectionVideoFile);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                // The procedure's RETURN_VALUE is read as the new key after ExecuteNonQuery
                // completes. The cast expects the procedure to return an integer.
                Val = (int)paramRtnV.Value;

                app.IDX = Val;

                if (fChild)
                {
                    if (app.aAcuCureTypeSubSection != null)
                    {
                        // The child chain's head gets the key that was just returned, so its rows
                        // are stored under this new row.
                        app.aAcuCureTypeSubSection.XParent_IDX = Val;
                        app.aAcuCureTypeSubSection.EditDB(connStr, fChild,fCheckName);
                    }
                }

                // Keeps the first positive key. A zero or negative key from an earlier node is
                // replaced by a later one.
                if (retV <= 0) retV = Val;
            }

			return retV;

		}

		/// <summary>
		/// Runs the AcuCureTypeSectionCopy procedure on the row iIDX, passing the new XCurrent and
		/// XStatus values, and returns the procedure's result. It returns 0 without touching the
		/// database when iIDX is 0 or less. This object's fields are not read or changed.
		/// </summary>
		public int CopyDB(string connStr, int iIDX,int iCurrent,int iStatus)
		{
			if (iIDX <= 0) return 0;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("AcuCureTypeSectionCopy", myConnection);
			myCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter paramRtnV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			paramRtnV.Direction = ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(paramRtnV);

			SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			paramIDX.Value = iIDX;
			myCommand.Parameters.Add(paramIDX);
			SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			paramXCurrent.Value = iCurrent;
			myCommand.Parameters.Add(paramXCurrent);
			SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			paramXStatus.Value = iStatus;
			myCommand.Parameters.Add(paramXStatus);
			myConnection.Open();
			myCommand.ExecuteNonQuery();
			int retV = (int)paramRtnV.Value;
			myConnection.Close();

			return retV;
		}

		/// <summary>
		/// Looks for a current row with the same name and source under the same parent, and checks
		/// the parent only when ap.XParent_IDX is positive. It returns the key of the first
		/// matching row, or -1 when there is none. The lookup loads the match into a temporary
		/// object, sub-sections included, because it uses an unlimited depth.
		/// </summary>
		public int CheckNameDB(String connStr,ACAcuCureTypeSection ap)
		{
			// 检查数据库中是否有重名对象
			ACAcuCureTypeSection cs = new ACAcuCureTypeSection();
			cs.FindByCureTypeSectionName(connStr, ap.CureTypeSectionName, ap.XSource_IDX, ap.XParent_IDX);
			if (cs.IDX > 0) return cs.IDX;
			return -1; // 没有重名
		}

		/// <summary>
		/// Saves each node in the chain. A node with a positive IDX is updated through the Edit
		/// procedure, and any other node is inserted through the Add procedure. The node's IDX then
		/// becomes the returned value, and the first positive returned value is what the method
		/// returns. The sub-sections are saved after each node, under the returned key.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			int retV, Val;
            ACAcuCureTypeSection app = this;
            Val = 0;
            retV = 0;
			string sCommand = "";

            int iPar = XParent_IDX;

            for (; app != null; app = app.next)
            {
                app.XParent_IDX = iPar;

                // With fCheckName, the match by name replaces the node's own key. For example, if
                // a node with IDX 7 matches row 12, row 12 is updated. If it matches no row, IDX
                // becomes -1 and a new row is inserted.
                if (fCheckName) app.IDX = CheckNameDB(connStr, app);

                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection2 = new SqlConnection(connStr);
                sCommand = "AcuCureTypeSectionAdd";
                // Selects the procedure from the key. Only the Edit call gets the @IDX parameter,
                // which is added further down.
                if (app.IDX > 0) sCommand = "AcuCureTypeSectionEdit";
                SqlCommand myCommand = new SqlCommand(sCommand, myConnection2);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter paramRtnV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                paramRtnV.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(paramRtnV);

                if (String.IsNullOrEmpty(app.XParent_TBL)) app.XParent_TBL = "AcuCureTypeChapter";
                if (String.IsNullOrEmpty(app.XParent_OBJ)) app.XParent_OBJ = "ACAcuCureTypeChapter";

                SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                paramXSource_IDX.Value = app.XSource_IDX;
                myCommand.Parameters.Add(paramXSource_IDX);
                SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                paramXParent_IDX.Value = app.XParent_IDX;
                myCommand.Parameters.Add(paramXParent_IDX);
                SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (app.XParent_TBL == null) paramXParent_TBL.Value = DBNull.Value;
                else paramXParent_TBL.Value = app.XParent_TBL;
                myCommand.Parameters.Add(paramXParent_TBL);
                SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (app.XParent_OBJ == null) paramXParent_OBJ.Value = DBNull.Value;
                else paramXParent_OBJ.Value = app.XParent_OBJ;
                myCommand.Parameters.Add(paramXParent_OBJ);
                SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (app.XCreateTime == null) paramXCreateTime.Value = DBNull.Value;
                else paramXCreateTime.Value = app.XCreateTime;
                myCommand.Parameters.Add(paramXCreateTime);
                SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (app.XTime == null) paramXTime.Value = DBNull.Value;
                else paramXTime.Value = app.XTime;
                myCommand.Parameters.Add(paramXTime);
                SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (app.XOwner == null) paramXOwner.Value = DBNull.Value;
                else paramXOwner.Value = app.XOwner;
                myCommand.Parameters.Add(paramXOwner);
                SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                paramXReadPrvg.Value = app.XReadPrvg;
                myCommand.Parameters.Add(paramXReadPrvg);
                SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                paramXWritePrvg.Value = app.XWritePrvg;
                myCommand.Parameters.Add(paramXWritePrvg);
                SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                paramXCurrent.Value = app.XCurrent;
                myCommand.Parameters.Add(paramXCurrent);
                SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                paramXStatus.Value = app.XStatus;
                myCommand.Parameters.Add(paramXStatus);
                SqlParameter paramCureTypeSection = new SqlParameter("@CureTypeSection", SqlDbType.NVarChar, 32);
                if (app.CureTypeSection == null) paramCureTypeSection.Value = DBNull.Value;
                else paramCureTypeSection.Value = app.CureTypeSection;
                myCommand.Parameters.Add(paramCureTypeSection);
                SqlParameter paramCureTypeSectionName = new SqlParameter("@CureTypeSectionName", SqlDbType.NVarChar, 128);
                if (app.CureTypeSectionName == null) paramCureTypeSectionName.Value = DBNull.Value;
                else paramCureTypeSectionName.Value = app.CureTypeSectionName;
                myCommand.Parameters.Add(paramCureTypeSectionName);
                SqlParameter paramCureTypeSectionContent = new SqlParameter("@CureTypeSectionContent", SqlDbType.NText);
                if (app.CureTypeSectionContent == null) paramCureTypeSectionContent.Value = DBNull.Value;
                else paramCureTypeSectionContent.Value = app.CureTypeSectionContent;
                myCommand.Parameters.Add(paramCureTypeSectionContent);
                SqlParameter paramCureTypeSectionPictureFile = new SqlParameter("@CureTypeSectionPictureFile", SqlDbType.NVarChar, 1024);
                if (app.CureTypeSectionPictureFile == null) paramCureTypeSectionPictureFile.Value = DBNull.Value;
                else paramCureTypeSectionPictureFile.Value = app.CureTypeSectionPictureFile;
                myCommand.Parameters.Add(paramCureTypeSectionPictureFile);
                SqlParameter paramCureTypeSectionVideoFile = new SqlParameter("@CureTypeSectionVideoFile", SqlDbType.NVarChar, 1024);
                if (app.CureTypeSectionVideoFile == null) paramCureTypeSectionVideoFile.Value = DBNull.Value;
                else paramCureTypeSectionVideoFile.Value = app.CureTypeSectionVideoFile;
                myCommand.Parameters.Add(paramCureTypeSectionVideoFile);

                // The @IDX parameter is added last, and only for the Edit procedure.
                if (app.IDX > 0)
                {
                    SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    paramIDX.Value = app.IDX;
                    myCommand.Parameters.Add(paramIDX);
                }

                myConnection2.Open();
                myCommand.ExecuteNonQuery();
                myConnection2.Close();
                Val = (int)paramRtnV.Value;

                if (fChild)
                {
                    if (app.aAcuCureTypeSubSection != null)
                    {
                        // The child chain is saved under the value the procedure returned, which
                        // is set on the node's IDX after the children are saved.
                        app.aAcuCureTypeSubSection.XParent_IDX = Val;
                        app.aAcuCureTypeSubSection.EditDB(connStr, fChild,fCheckName);
                    }
                }

                if (retV <= 0) retV = Val;

                app.IDX = Val;
            }
			// The log line shows the procedure used for the last node, the head's name, and the
			// returned key.
			System.Console.WriteLine("ACAcuCureTypeSection {0} {1}  => {2}", sCommand , CureTypeSectionName, retV);
			return retV;

		}

		/// <summary>
		/// Walks the chain and deletes each node's row through the AcuCureTypeSectionDelete
		/// procedure. With fChild, a node's sub-sections are deleted before its own row. It returns
		/// 1 after a full walk.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{

			for (ACAcuCureTypeSection app = this; app != null; app = app.next )
			{
				if (fChild) 
				{
					if (app.aAcuCureTypeSubSection != null)
					{ 
						app.aAcuCureTypeSubSection.DeleteDB(connStr,fChild);
					}
				}

				// At the first node whose IDX is 0 or less, the walk stops and returns 0. By then
				// that node's sub-sections have already been processed, and the nodes after it are
				// not visited.
				if (app.IDX <= 0) return 0;

				SqlConnection myConnection = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("AcuCureTypeSectionDelete", myConnection);
				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter paramRtnV = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paramRtnV.Direction = ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(paramRtnV);

				SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				paramIDX.Value = app.IDX;
				myCommand.Parameters.Add(paramIDX);
				myConnection.Open();
				myCommand.ExecuteNonQuery();
				myConnection.Close();
			}

			return 1;
		}

		/// <summary>
		/// Starts with the key as text and appends " : value" for each column that is not null. For
		/// example, key 5 with the row ("A1", "Head") gives "5 : A1 : Head". When no current row
		/// matches, the result is just "5".
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string sRet = iID.ToString();
			String myQuery = "SELECT CureTypeSection,CureTypeSectionName " 
				+ "FROM AcuCureTypeSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0)) 	sRet += " : "+ myReader.GetString(0);
				if (!myReader.IsDBNull(1)) 	sRet += " : "+ myReader.GetString(1);
			}
			myReader.Close();
			myConnection.Close();
			return sRet;
		}

		/// <summary>
		/// Loads the row with the given key whatever its XCurrent value, together with its
		/// sub-sections as allowed by the level limit. It returns 1 whether or not the row was
		/// found.
		/// </summary>
		public int GetDB(string connStr, int iID,int cLevel,int maxLevel)
		{
			String myQuery = "SELECT * FROM AcuCureTypeSection WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr,myQuery,cLevel,maxLevel); 
			return 1;
		}

		/// <summary>
		/// The first UNION ALL branch selects the requested row. The second selects the other rows
		/// that share its parent. They are loaded into the chain, and the sibling rows are not
		/// filtered by XCurrent.
		/// </summary>
		public int GetDBx(string connStr, int iID,int cLevel,int maxLevel)
		{
			String myQuery = "SELECT * FROM AcuCureTypeSection WHERE IDX=" + iID.ToString()
				+ " UNION ALL SELECT * FROM AcuCureTypeSection WHERE XPARENT_IDX IN " 
				+ " (SELECT XPARENT_IDX FROM AcuCureTypeSection WHERE IDX=" + iID.ToString() + ")"
				+ " AND IDX != " + iID.ToString();
			GetDBbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads every current row under the parent iPar into the chain that starts at this node.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar,int cLevel,int maxLevel)
		{
			String myQuery = "SELECT * from AcuCureTypeSection where XParent_IDX = " + iPar.ToString() 
				+ " AND XCurrent = 1";
			GetDBbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}

		/// <summary>
		/// Fills this node from the first row, and creates and links a new node for each later row.
		/// Columns are read by position 0 to 16, so the query must return the full column set in
		/// table order, as SELECT * does here. When no row comes back, this node, including its
		/// next link, keeps its earlier values.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery,int cLevel,int maxLevel)
		{
			ACAcuCureTypeSection ap;
			ACAcuCureTypeSection lastap = null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int counter = 0;
			while (myReader.Read())
			{
				if (counter == 0) ap = this;
				else ap = new ACAcuCureTypeSection();
				counter += 1;
				// Links the previous node to this one before its fields are filled. The first row
				// reuses the head, so nothing is linked for it.
				if (lastap != null) lastap.next = ap;
				//判断字段是否存放空值 
				if (!myReader.IsDBNull(0))
					ap.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))
					ap.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))
					ap.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))
					ap.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4))
					ap.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5))
					ap.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))
					ap.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))
					ap.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8))
					ap.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))
					ap.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))
					ap.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11))
					ap.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12))
					ap.CureTypeSection = myReader.GetString(12);
				if (!myReader.IsDBNull(13))
					ap.CureTypeSectionName = myReader.GetString(13);
				if (!myReader.IsDBNull(14))
					ap.CureTypeSectionContent = myReader.GetString(14);
				if (!myReader.IsDBNull(15))
					ap.CureTypeSectionPictureFile = myReader.GetString(15);
				if (!myReader.IsDBNull(16))
					ap.CureTypeSectionVideoFile = myReader.GetString(16);
				// A negative maxLevel means no limit. Otherwise sub-sections are loaded only while
				// cLevel + 1 < maxLevel. For example, cLevel 0 with maxLevel 1 loads none, and
				// with maxLevel 2 it loads the first level of sub-sections.
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ap.aAcuCureTypeSubSection = new ACAcuCureTypeSubSection();
					// The sub-sections are looked up by this row's key as their parent, one level
					// deeper.
					ap.aAcuCureTypeSubSection.GetDBbyPar(connStr, ap.IDX,cLevel+1,maxLevel);
				}
				lastap = ap;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		}

		/// <summary>
		/// Returns the same 13 header columns, in the same order, that GetDBHeadbySql reads by
		/// position. A caller building its own header query should use this list so the positions
		/// line up.
		/// </summary>
		public string GetDBHeadFields()
		{
			string ret = "AcuCureTypeSection.IDX,"
				+ "AcuCureTypeSection.XSource_IDX,"
				+ "AcuCureTypeSection.XParent_IDX,"
				+ "AcuCureTypeSection.XParent_TBL,"
				+ "AcuCureTypeSection.XParent_OBJ,"
				+ "AcuCureTypeSection.XCreateTime,"
				+ "AcuCureTypeSection.XTime,"
				+ "AcuCureTypeSection.XOwner,"
				+ "AcuCureTypeSection.XReadPrvg,"
				+ "AcuCureTypeSection.XWritePrvg,"
				+ "AcuCureTypeSection.XCurrent,"
				+ "AcuCureTypeSection.XStatus,"
 				+ "AcuCureTypeSection.CureTypeSectionName";
			return ret;
		}
		/// <summary>
		/// Loads only the header columns of the row with the given key. As with GetDB, there is no
		/// XCurrent filter.
		/// </summary>
		public int GetDBHead(string connStr, int iID,int cLevel,int maxLevel)
		{
			String myQuery = "SELECT AcuCureTypeSection.IDX,"
				+ "AcuCureTypeSection.XSource_IDX,"
				+ "AcuCureTypeSection.XParent_IDX,"
				+ "AcuCureTypeSection.XParent_TBL,"
				+ "AcuCureTypeSection.XParent_OBJ,"
				+ "AcuCureTypeSection.XCreateTime,"
				+ "AcuCureTypeSection.XTime,"
				+ "AcuCureTypeSection.XOwner,"
				+ "AcuCureTypeSection.XReadPrvg,"
				+ "AcuCureTypeSection.XWritePrvg,"
				+ "AcuCureTypeSection.XCurrent,"
				+ "AcuCureTypeSection.XStatus,"
 				+ "AcuCureTypeSection.CureTypeSectionName "
				+ "FROM AcuCureTypeSection WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel); 
			return 1;
		}

		/// <summary>
		/// Loads the header columns of the current rows under the parent iPar into the chain.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar,int cLevel,int maxLevel)
		{
			String myQuery = "SELECT AcuCureTypeSection.IDX,"
				+ "AcuCureTypeSection.XSource_IDX,"
				+ "AcuCureTypeSection.XParent_IDX,"
				+ "AcuCureTypeSection.XParent_TBL,"
				+ "AcuCureTypeSection.XParent_OBJ,"
				+ "AcuCureTypeSection.XCreateTime,"
				+ "AcuCureTypeSection.XTime,"
				+ "AcuCureTypeSection.XOwner,"
				+ "AcuCureTypeSection.XReadPrvg,"
				+ "AcuCureTypeSection.XWritePrvg,"
				+ "AcuCureTypeSection.XCurrent,"
				+ "AcuCureTypeSection.XStatus,"
 				+ "AcuCureTypeSection.CureTypeSectionName "
				+ "from AcuCureTypeSection where XParent_IDX = " + iPar.ToString() 
				+ " AND XCurrent = 1";
			GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}

		/// <summary>
		/// sFilter is appended directly after the FROM clause, so it must supply its own WHERE
		/// clause. For example, "WHERE XParent_IDX = 3" becomes "… from AcuCureTypeSection WHERE
		/// XParent_IDX = 3 AND AcuCureTypeSection.XCurrent = 1". A null or empty filter falls back
		/// to "WHERE AcuCureTypeSection.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter,int cLevel,int maxLevel)
		{
			String myQuery = "SELECT AcuCureTypeSection.IDX,"
				+ "AcuCureTypeSection.XSource_IDX,"
				+ "AcuCureTypeSection.XParent_IDX,"
				+ "AcuCureTypeSection.XParent_TBL,"
				+ "AcuCureTypeSection.XParent_OBJ,"
				+ "AcuCureTypeSection.XCreateTime,"
				+ "AcuCureTypeSection.XTime,"
				+ "AcuCureTypeSection.XOwner,"
				+ "AcuCureTypeSection.XReadPrvg,"
				+ "AcuCureTypeSection.XWritePrvg,"
				+ "AcuCureTypeSection.XCurrent,"
				+ "AcuCureTypeSection.XStatus,"
 				+ "AcuCureTypeSection.CureTypeSectionName "
				+ "from AcuCureTypeSection ";
			if(sFilter != null && sFilter != "") 
				myQuery += sFilter + " AND AcuCureTypeSection.XCurrent = 1";
			else
				myQuery += " WHERE AcuCureTypeSection.XCurrent = 1";
			GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}
		/// <summary>
		/// Adds DISTINCT and TOP nMax when they are asked for. The query already ends in "WHERE
		/// XCurrent = 1 ", so sFilter must continue the condition. For example, with distinct true,
		/// nMax 10 and "AND XParent_IDX = 3", the query reads "SELECT  DISTINCT TOP 10 … WHERE
		/// XCurrent = 1 AND XParent_IDX = 3 AND AcuCureTypeSection.XCurrent = 1". An nMax of 0 or
		/// less means no TOP.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter,bool IsDistinct,int nMax,int cLevel,int maxLevel)
		{
			String myQuery = "SELECT ";
			if (IsDistinct)	myQuery += " DISTINCT";
			if (nMax > 0)	myQuery += " TOP " + nMax.ToString();
			myQuery += " AcuCureTypeSection.IDX,"
				+ "AcuCureTypeSection.XSource_IDX,"
				+ "AcuCureTypeSection.XParent_IDX,"
				+ "AcuCureTypeSection.XParent_TBL,"
				+ "AcuCureTypeSection.XParent_OBJ,"
				+ "AcuCureTypeSection.XCreateTime,"
				+ "AcuCureTypeSection.XTime,"
				+ "AcuCureTypeSection.XOwner,"
				+ "AcuCureTypeSection.XReadPrvg,"
				+ "AcuCureTypeSection.XWritePrvg,"
				+ "AcuCureTypeSection.XCurrent,"
				+ "AcuCureTypeSection.XStatus,"
 				+ "AcuCureTypeSection.CureTypeSectionName "
				+ "from AcuCureTypeSection WHERE XCurrent = 1 ";
			if(sFilter != null && sFilter != "") 
				myQuery += sFilter + " AND AcuCureTypeSection.XCurrent = 1";
			else
				myQuery += " AND AcuCureTypeSection.XCurrent = 1";
			GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}

		/// <summary>
		/// Replaces every "$HEADFIELDS" in the caller's query with the header column list, so a
		/// query such as "SELECT $HEADFIELDS FROM AcuCureTypeSection WHERE …" gets the columns in
		/// the positions the header loader reads.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery,int cLevel,int maxLevel)
		{
			String myQuery = sQuery.Replace("$HEADFIELDS","AcuCureTypeSection.IDX,"
				+ "AcuCureTypeSection.XSource_IDX,"
				+ "AcuCureTypeSection.XParent_IDX,"
				+ "AcuCureTypeSection.XParent_TBL,"
				+ "AcuCureTypeSection.XParent_OBJ,"
				+ "AcuCureTypeSection.XCreateTime,"
				+ "AcuCureTypeSection.XTime,"
				+ "AcuCureTypeSection.XOwner,"
				+ "AcuCureTypeSection.XReadPrvg,"
				+ "AcuCureTypeSection.XWritePrvg,"
				+ "AcuCureTypeSection.XCurrent,"
				+ "AcuCureTypeSection.XStatus,"
 				+ "AcuCureTypeSection.CureTypeSectionName");
			GetDBHeadbySql(connStr,myQuery,cLevel,maxLevel);
			return 1;
		}

		/// <summary>
		/// Works like GetDBbySql but reads only the 13 header columns, with the name at position
		/// 12. CureTypeSection, the content and the file fields keep their earlier values.
		/// Sub-sections are loaded through their own header-only loader.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery,int cLevel,int maxLevel)
		{
			ACAcuCureTypeSection ap;
			ACAcuCureTypeSection lastap = null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int counter = 0;
			while (myReader.Read())
			{
				if (counter == 0) ap = this;
				else ap = new ACAcuCureTypeSection();
				counter += 1;
				if (lastap != null) lastap.next = ap;
				//判断字段是否存放空值 
				if (!myReader.IsDBNull(0))
					ap.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))
					ap.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))
					ap.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))
					ap.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4))
					ap.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5))
					ap.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))
					ap.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))
					ap.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8))
					ap.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))
					ap.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))
					ap.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11))
					ap.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly; // 虚拟状态
				if (!myReader.IsDBNull(12))
					ap.CureTypeSectionName = myReader.GetString(12);
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ap.aAcuCureTypeSubSection = new ACAcuCureTypeSubSection();
					ap.aAcuCureTypeSubSection.GetDBHeadbyPar(connStr, ap.IDX,cLevel+1,maxLevel);
				}
				lastap = ap;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		}

		/// <summary>
		/// Same header load, except that every node, including this head, is also added to aList.
		/// The nodes stay linked through next as well.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, System.Collections.ArrayList aList,int cLevel,int maxLevel)
		{
			ACAcuCureTypeSection ap;
			ACAcuCureTypeSection lastap = null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int counter = 0;
			while (myReader.Read())
			{
				if (counter == 0) ap = this;
				else ap = new ACAcuCureTypeSection();
				counter += 1;
				if (lastap != null) lastap.next = ap;
				//判断字段是否存放空值 
				if (!myReader.IsDBNull(0))
					ap.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))
					ap.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))
					ap.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))
					ap.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4))
					ap.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5))
					ap.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))
					ap.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))
					ap.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8))
					ap.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))
					ap.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))
					ap.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11))
					ap.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly; // 虚拟状态
				if (!myReader.IsDBNull(12))
					ap.CureTypeSectionName = myReader.GetString(12);
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ap.aAcuCureTypeSubSection = new ACAcuCureTypeSubSection();
					ap.aAcuCureTypeSubSection.GetDBHeadbyPar(connStr, ap.IDX,cLevel+1,maxLevel);
				}
				aList.Add(ap);
				lastap = ap;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		}
		/// <summary>
		/// Same full-column load as the other GetDBbySql, except that every node, including the
		/// head, is also added to aList.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList,int cLevel,int maxLevel)
		{
			ACAcuCureTypeSection ap;
			ACAcuCureTypeSection lastap = null;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int counter = 0;
			while (myReader.Read())
			{
				if (counter == 0) ap = this;
				else ap = new ACAcuCureTypeSection();
				counter += 1;
				if (lastap != null) lastap.next = ap;
				//判断字段是否存放空值 
				if (!myReader.IsDBNull(0))
					ap.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1))
					ap.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2))
					ap.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3))
					ap.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4))
					ap.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5))
					ap.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6))
					ap.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7))
					ap.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8))
					ap.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9))
					ap.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10))
					ap.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11))
					ap.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12))
					ap.CureTypeSection = myReader.GetString(12);
				if (!myReader.IsDBNull(13))
					ap.CureTypeSectionName = myReader.GetString(13);
				if (!myReader.IsDBNull(14))
					ap.CureTypeSectionContent = myReader.GetString(14);
				if (!myReader.IsDBNull(15))
					ap.CureTypeSectionPictureFile = myReader.GetString(15);
				if (!myReader.IsDBNull(16))
					ap.CureTypeSectionVideoFile = myReader.GetString(16);
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					ap.aAcuCureTypeSubSection = new ACAcuCureTypeSubSection();
					ap.aAcuCureTypeSubSection.GetDBbyPar(connStr, ap.IDX,cLevel+1,maxLevel);
				}
				aList.Add(ap);
				lastap = ap;
			}
			myReader.Close();
			myConnection.Close();
			return 1;
		}

		/// <summary>
		/// Appends to aList the boxed integer key of each current row that matches the source and
		/// the name, with no parent check. A null name is searched as an empty string, and this
		/// object is not changed.
		/// </summary>
		public void FindByCureTypeSectionName(string connStr, string sValue,int iSource, System.Collections.ArrayList aList)
		{
			String myQuery = "SELECT IDX from AcuCureTypeSection where XCurrent = 1 "
				+ "AND XSource_IDX=" + iSource.ToString() 
				+ " AND CureTypeSectionName = @CureTypeSectionName" ;
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
			SqlParameter paramName = new SqlParameter("@CureTypeSectionName", SqlDbType.NVarChar, 128);
			paramName.Value = sValue ?? "";
			myCommand.Parameters.Add(paramName);
			myConnection.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
				// Rows with a null key are skipped, so aList can end up shorter than the number of
				// rows returned.
				if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
			}
			myReader.Close();
			myConnection.Close();
		}

		/// <summary>
		/// Loads into this chain the full current rows that match the name and source, with
		/// sub-sections to any depth. The parent is checked only when iParent is positive. Single
		/// quotes are doubled before quoting, so the name a'b becomes N'a''b'.
		/// </summary>
		public void FindByCureTypeSectionName(string connStr, string sValue,int iSource,int iParent)
		{
			String myQuery = "SELECT * from AcuCureTypeSection where XCurrent = 1 "
				+ "AND XSource_IDX=" + iSource.ToString() 
				+ ((iParent > 0) ? String.Format(" AND XParent_IDX=" + iParent.ToString() ) : "")

				+ " AND CureTypeSectionName = N'" + (sValue ?? "").Replace("'", "''") + "'" ;
			GetDBbySql(connStr,myQuery,0,-1);
		}

		/// <summary>
		/// Follows next to the final node. Because it starts from this node, the loop returns
		/// before reaching the trailing return.
		/// </summary>
		public ACAcuCureTypeSection GetLast()
		{
			for (ACAcuCureTypeSection ap = this; ap != null; ap = ap.next)
			{
				if (ap.next == null) return ap;
			}
			return null;
		}

		/// <summary>
		/// Copies the chain bp into this chain field by field. The head is reused for the first
		/// node, and a new node is created and linked for each later one. IDX is not copied, so the
		/// head keeps its own key and the new nodes start at 0, ready for AddDB. Sub-section chains
		/// are copied into new objects. It returns 0 for a null bp and 1 otherwise.
		/// </summary>
		public int XCopy(ACAcuCureTypeSection bp)
		{
			if (bp == null) return 0;
			int counter = 0;
			ACAcuCureTypeSection lastap = null;
			ACAcuCureTypeSection ap = this;
			ACAcuCureTypeSection tap = ap;

			for (ACAcuCureTypeSection app = bp; app != null; app = app.next)
			{

				// Only later source nodes create new targets. When bp has a single node, this
				// node's existing next link is left as it is.
				if (counter != 0)
				{
					ap = new ACAcuCureTypeSection();
					lastap.next = ap;
				}
				counter += 1;
                ap.XSource_IDX = app.XSource_IDX;
				ap.XParent_IDX = app.XParent_IDX;
				ap.XParent_TBL = app.XParent_TBL;
				ap.XParent_OBJ = app.XParent_OBJ;
				ap.XCreateTime = app.XCreateTime;
				ap.XTime = app.XTime;
				ap.XOwner = app.XOwner;
				ap.XReadPrvg = app.XReadPrvg;
				ap.XWritePrvg = app.XWritePrvg;
				ap.XCurrent = app.XCurrent;
				ap.XStatus = app.XStatus;
				ap.CureTypeSection = app.CureTypeSection;
				ap.CureTypeSectionName = app.CureTypeSectionName;
				ap.CureTypeSectionContent = app.CureTypeSectionContent;
				ap.CureTypeSectionPictureFile = app.CureTypeSectionPictureFile;
				ap.CureTypeSectionVideoFile = app.CureTypeSectionVideoFile;
				if (app.aAcuCureTypeSubSection != null)
				{
					ap.aAcuCureTypeSubSection = new ACAcuCureTypeSubSection();
					ap.aAcuCureTypeSubSection.XCopy(app.aAcuCureTypeSubSection);
				}
				lastap = ap;
			}
			return 1;
		}

		/// <summary>
		/// Builds an indented text dump with nind spaces before each line. iopt &gt; 0 adds the
		/// bookkeeping fields. Sub-sections are indented two more spaces, and siblings follow at
		/// the same indent after a blank line. A node with IDX 0 or less returns an empty string,
		/// so its siblings are not printed either.
		/// </summary>
		public string ToString(int nind,int iopt)
		{
			string ret = "";
			if (IDX <= 0) return ret;
			string ss = "";
			for (int i = 0; i < nind; i++) ss += " ";
			ret += ss + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
				ret += ss + "XSource_IDX: " +  XSource_IDX.ToString() + "\r\n";
				ret += ss + "XParent_IDX: " +  XParent_IDX.ToString() + "\r\n";
				ret += ss + "XParent_TBL: " +  XParent_TBL + "\r\n";
				ret += ss + "XParent_OBJ: " +  XParent_OBJ + "\r\n";
				if (XCreateTime != null) ret += ss + "XCreateTime: " +  XCreateTime + "\r\n";
				if (XTime != null) ret += ss + "XTime: " +  XTime + "\r\n";
				if (XOwner != null) ret += ss + "XOwner: " +  XOwner + "\r\n";
				ret += ss + "XReadPrvg: " +  XReadPrvg.ToString() + "\r\n";
				ret += ss + "XWritePrvg: " +  XWritePrvg.ToString() + "\r\n";
				ret += ss + "XCurrent: " +  XCurrent.ToString() + "\r\n";
				ret += ss + "XStatus: " +  XStatus.ToString() + "\r\n";
			}
			ret += ss + "CureTypeSection: " +  CureTypeSection + "\r\n";
			ret += ss + "CureTypeSectionName: " +  CureTypeSectionName + "\r\n";
			ret += ss + "CureTypeSectionContent: " +  CureTypeSectionContent + "\r\n";
			ret += ss + "CureTypeSectionPictureFile: " +  CureTypeSectionPictureFile + "\r\n";
			ret += ss + "CureTypeSectionVideoFile: " +  CureTypeSectionVideoFile + "\r\n";

			if (aAcuCureTypeSubSection != null)
			{
				ret += ss + "AcuCureTypeSubSection:\r\n";
				ret += aAcuCureTypeSubSection.ToString(nind+2,iopt);
			}
			if (next != null) ret += "\r\n" + next.ToString(nind,iopt);
			return ret;
		}

		/// <summary>
		/// Writes one MsoNormal paragraph per field, indented by nind &amp;nbsp; entities. The
		/// values are HTML-encoded, and the key becomes a link of the form
		/// "ACAcuCureTypeSection:IDX". Sub-sections are indented two more, and siblings are
		/// appended directly. A node with IDX 0 or less returns an empty string.
		/// </summary>
		public string ToHTML(int nind)
		{
			string ret = "";
			if (IDX <= 0) return ret;
			string ss = "";
			for (int i = 0; i < nind; i++) ss += "&nbsp;";
			ret += "<P class=\"MsoNormal\"><span>" + ss + "<b>*AcuCureTypeSection: </b></span>" + 
				"<a href=\"ACAcuCureTypeSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CureTypeSection: </b>" +  System.Net.WebUtility.HtmlEncode(CureTypeSection) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CureTypeSectionName: </b>" +  System.Net.WebUtility.HtmlEncode(CureTypeSectionName) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CureTypeSectionContent: </b>" +  System.Net.WebUtility.HtmlEncode(CureTypeSectionContent) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CureTypeSectionPictureFile: </b>" +  System.Net.WebUtility.HtmlEncode(CureTypeSectionPictureFile) + "</span></P>";
			ret += "<P class=\"MsoNormal\"><span>" + ss + "&nbsp;&nbsp;<b>CureTypeSectionVideoFile: </b>" +  System.Net.WebUtility.HtmlEncode(CureTypeSectionVideoFile) + "</span></P>";

			if (aAcuCureTypeSubSection != null)
			{
				ret += aAcuCureTypeSubSection.ToHTML(nind+2);
			}
			if (next != null) ret += next.ToHTML(nind);
			return ret;
		}
		/// <summary>
		/// Writes a plain-text block whose first line carries a tag of the form key@object:key. For
		/// example, IDX 42 gives "*AcuCureTypeSection:&lt;&lt;42@ACAcuCureTypeSection:42&gt;&gt;".
		/// The field values are written unescaped. Sub-sections are indented two spaces more than
		/// their parent, and siblings follow at the same indent.
		/// </summary>
		public string ToTagString(int nind)
		{
			string ret = "";
			if (IDX <= 0) return ret;
			string ss = "";
			for (int i = 0; i < nind; i++) ss += " ";
			ret += ss + "*AcuCureTypeSection:" + "<<" + IDX.ToString() + "@ACAcuCureTypeSection:" + IDX.ToString() + ">>" + "\r\n";
			ret += ss + "  CureTypeSection: " +  CureTypeSection + "\r\n";
			ret += ss + "  CureTypeSectionName: " +  CureTypeSectionName + "\r\n";
			ret += ss + "  CureTypeSectionContent: " +  CureTypeSectionContent + "\r\n";
			ret += ss + "  CureTypeSectionPictureFile: " +  CureTypeSectionPictureFile + "\r\n";
			ret += ss + "  CureTypeSectionVideoFile: " +  CureTypeSectionVideoFile + "\r\n";

			if (aAcuCureTypeSubSection != null)
			{
				ret += aAcuCureTypeSubSection.ToTagString(nind+2);
			}
			if (next != null) ret += next.ToTagString(nind);
			return ret;
		}
	}


}
