/*
 * Maps rows of the AcuCaseStudySubSection table onto a singly linked chain of objects joined by
 * next. Each node can own a child chain of ACAcuCaseStudyCase rows and, on request, one loaded
 * parent ACAcuCaseStudySection. Loading goes through GetDBbySql or GetDBHeadbySql: the first row
 * fills the instance the call was made on, each later row becomes a new node hung on the previous
 * one, and children are loaded by the node's IDX while the level limit allows. Saving walks the
 * same chain from the head, gives each node the head's XParent_IDX, stores the key the stored
 * procedure returns in IDX, and then saves the node's children under that key. XCopy, ResetLink
 * and the renderers recurse into the child chain; ToXML continues along next only when iOne is 0.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using Com.Torvilio.Acupuncture;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Acupuncture {
	/// <summary>
	/// Record type for one sub-section row. A variable of this type is both a node and, through
	/// next, the head of the chain that most methods below walk from this object to the end.
	/// </summary>
	[Serializable()]
	public class ACAcuCaseStudySubSection {
		/// <summary>
		/// Key of the stored row, set from column 0 on load and from the procedure's return value
		/// on save. A value of zero or less makes EditDB use the add procedure, makes DeleteDB stop
		/// with 0 and makes the renderers return an empty string.
		/// </summary>
		public int			IDX;
		public int			XSource_IDX;
		/// <summary>
		/// Key of the owning section row. On save the head's value is written into each node of the
		/// chain, and GetParentData and GetParentStr do nothing when it is zero or less.
		/// </summary>
		public int			XParent_IDX;
		/// <summary>
		/// When this or XParent_OBJ is null or empty, AddDB and EditDB fill in fixed table and
		/// class names before building the parameters, and the defaults stay on the object
		/// afterwards.
		/// </summary>
		public string		XParent_TBL;
		public string		XParent_OBJ;
		public DateTime? 	XCreateTime;
		public DateTime? 	XTime;
		public string		XOwner;
		public int			XReadPrvg;
		public int			XWritePrvg;
		public int			XCurrent;
		/// <summary>
		/// Set to Actived on construction. Rows loaded by GetDBHeadbySql carry the stored value
		/// plus the HeaderOnly enum value.
		/// </summary>
		public int			XStatus;
		public string		CaseStudySubSection;
		public string		CaseStudySubSectionName;
		public string		CaseStudySubSectionContent;
		public string		CaseStudySubSectionNote;
		public string		CaseStudySubSectionPictureFile;
		public string		CaseStudySubSectionVideoFile;
		/// <summary>
		/// Child chain whose rows point back to this node through their parent key. A load replaces
		/// it with a fresh object whenever the level limit allows children. Save and delete handle
		/// it only when fChild is true.
		/// </summary>
		public ACAcuCaseStudyCase	aAcuCaseStudyCase;
		/// <summary>
		/// Next sibling in the chain, and null ends every walk. Load methods link new nodes here,
		/// and the save, delete, copy and render methods iterate over it.
		/// </summary>
		public ACAcuCaseStudySubSection next;
		
		
		/// <summary>
		/// Stamps both times with the local clock and takes the owner, read and write privileges
		/// and current flag from the shared MDGlobal.MDGVar state, so a new object starts as an
		/// active record of the current user.
		/// </summary>
		public ACAcuCaseStudySubSection() {
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now ;
			XOwner = MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived; 
		}

		/// <summary>
		/// Walks the whole chain from this node. For each node, the link markup in the content and
		/// note texts is first removed and then rebuilt against aList, in that order, and the
		/// node's child chain gets the same treatment.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList) {
			for(ACAcuCaseStudySubSection b = this; b!=null; b=b.next) {
				Helper.RemoveLink(ref b.CaseStudySubSectionContent);
				Helper.SetLink(ref b.CaseStudySubSectionContent, aList);
				Helper.RemoveLink(ref b.CaseStudySubSectionNote);
				Helper.SetLink(ref b.CaseStudySubSectionNote, aList);
				
				if (b.aAcuCaseStudyCase != null) b.aAcuCaseStudyCase.ResetLink(aList);
			}
		}
		
		

		/// <summary>
		/// Parent section object. It stays null until GetParentData loads it, and the load, save
		/// and copy methods do not touch it.
		/// </summary>
		public ACAcuCaseStudySection aParent = null;

		/// <summary>
		/// Re-applies the constructor's stamps to an object already in use; IDX, the text fields
		/// and next keep their values.
		/// </summary>
		public void Init() {
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now ;
			XOwner = MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived; 
		}


		// one level parent
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			// A key of zero or less loads nothing and leaves aParent as it was; otherwise a new
			// parent object replaces aParent, and the level arguments are passed on unchanged.
			if (XParent_IDX > 0)
			{
				aParent = new ACAcuCaseStudySection();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}




		/// <summary>
		/// Returns an empty string for a key of zero or less, otherwise the display text the
		/// section type builds for that key; aParent is not set.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (XParent_IDX <= 0) return "";
			ACAcuCaseStudySection e = new ACAcuCaseStudySection();
			return e.GetDisplayStr(connStr, XParent_IDX);
		}
		
		/// <summary>
		/// iOne of 0 appends the XML of each following node, while any other value renders this
		/// node alone. iHead above 0 adds the bookkeeping attributes, and a non-empty sTag wraps
		/// the result in an element of that name. For example, ToXML(0, "List", 0) on a two-node
		/// chain gives a List element around two ACAcuCaseStudySubSection elements, each holding an
		/// ACAcuCaseStudySubSectiontop element with IDX and text attributes.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string s = "";
			// Text values are escaped, so a quote or a < in them keeps the XML well-formed.
			if (sTag != "" && sTag!=null) {
				s = s + "<" + sTag + "> ";
			} // if (
			s = s + "<ACAcuCaseStudySubSection> ";
			s = s + "<ACAcuCaseStudySubSectiontop ";
			s = s + "IDX='" + IDX.ToString() + "' ";
			if (iHead > 0)
			{
				s = s + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				s = s + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				s = s + "XParent_TBL='" + XParent_TBL + "' ";
				s = s + "XParent_OBJ='" + XParent_OBJ + "' ";
				// Nullable times are written with the current culture's DateTime formatting, so
				// the attribute text depends on the machine's settings.
				if (XCreateTime != null) s = s + "XCreateTime='" + XCreateTime.ToString() + "' ";
				if (XTime != null) s = s + "XTime='" + XTime.ToString() + "' ";
				if (XOwner != null) s = s + "XOwner='" + XOwner + "' ";
				s = s + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				s = s + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				s = s + "XCurrent='" + XCurrent.ToString() + "' ";
				s = s + "XStatus='" + XStatus.ToString() + "' ";
			} // if (iHead >
			if (CaseStudySubSection != null) s = s + "CaseStudySubSection='" + System.Security.SecurityElement.Escape(CaseStudySubSection) + "' ";
			if (CaseStudySubSectionName != null) s = s + "CaseStudySubSectionName='" + System.Security.SecurityElement.Escape(CaseStudySubSectionName) + "' ";
			if (CaseStudySubSectionContent != null) s = s + "CaseStudySubSectionContent='" + System.Security.SecurityElement.Escape(CaseStudySubSectionContent) + "' ";
			if (CaseStudySubSectionNote != null) s = s + "CaseStudySubSectionNote='" + System.Security.SecurityElement.Escape(CaseStudySubSectionNote) + "' ";
			if (CaseStudySubSectionPictureFile != null) s = s + "CaseStudySubSectionPictureFile='" + System.Security.SecurityElement.Escape(CaseStudySubSectionPictureFile) + "' ";
			if (CaseStudySubSectionVideoFile != null) s = s + "CaseStudySubSectionVideoFile='" + System.Security.SecurityElement.Escape(CaseStudySubSectionVideoFile) + "' ";
			s = s + "/>";

			// The child chain is rendered inside this node's element, under an
			// AcuCaseStudyCaseList wrapper, with the same iOne and iHead.
			if (aAcuCaseStudyCase != null)
				s = s + aAcuCaseStudyCase.ToXML(iOne, "AcuCaseStudyCaseList", iHead);

			s = s + "</ACAcuCaseStudySubSection> ";
			// Following nodes are appended after this node's closing tag but inside the wrapper,
			// and they are given an empty tag so they are not wrapped again.
			if (iOne == 0 && next != null) s = s + " " + next.ToXML(iOne, "", iHead);

			if (sTag != "" && sTag!=null) {
				s = s + "</" + sTag + "> ";
			} // if (
			
			return s;
		} // public string ToXML(

		#region Database functions
		/// <summary>
		/// Inserts each node of the chain through the add procedure, one connection per node. It
		/// returns the first key above zero that comes back, or the last key if none is above zero:
		/// for returns 41, 42 and 43 the result is 41. fCheckName is not read here; it is only
		/// passed to the children's EditDB, which runs when fChild is true.
		/// </summary>
		public int AddDB(string connStr, Boolean fChild, Boolean fCheckName)
		{
			int rv = 0;
			int iRet = 0;
			ACAcuCaseStudySubSection e = this;
			// The head's parent key is captured once and written into each node, so all siblings
			// are saved under the same parent even if their own keys differed.
			int nPar = this.XParent_IDX;
			while (e!=null) {
				e.XParent_IDX = nPar;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand command = new SqlCommand("AcuCaseStudySubSectionAdd", conn);
				command.CommandType = CommandType.StoredProcedure;

				// RETURN_VALUE
				SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				command.Parameters.Add(paramReturnValue);

				if (String.IsNullOrEmpty(e.XParent_TBL)) e.XParent_TBL = "AcuCaseStudySection";
				if (String.IsNullOrEmpty(e.XParent_OBJ)) e.XParent_OBJ = "ACAcuCaseStudySection";
				// XSource_IDX
				SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				paramXSource_IDX.Value = e.XSource_IDX;
				command.Parameters.Add(paramXSource_IDX);
				// XParent_IDX
				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				paramXParent_IDX.Value = e.XParent_IDX;
				command.Parameters.Add(paramXParent_IDX);
				// XParent_TBL
				SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (e.XParent_TBL == null) {
					paramXParent_TBL.Value = DBNull.Value;
				} // if _
				else {
					paramXParent_TBL.Value = e.XParent_TBL;
				} // else
				command.Parameters.Add(paramXParent_TBL);
				// XParent_OBJ
				SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (e.XParent_OBJ == null) {
					paramXParent_OBJ.Value = DBNull.Value;
				} // if _
				else {
					paramXParent_OBJ.Value = e.XParent_OBJ;
				} // else
				command.Parameters.Add(paramXParent_OBJ);
				// XCreateTime
				SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (e.XCreateTime == null) {
					paramXCreateTime.Value = DBNull.Value;
				} // if (
				else {
					paramXCreateTime.Value = e.XCreateTime;
				} // else
				command.Parameters.Add(paramXCreateTime);
				// XTime
				SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (e.XTime == null) {
					paramXTime.Value = DBNull.Value;
				} // if (
				else {
					paramXTime.Value = e.XTime;
				} // else
				command.Parameters.Add(paramXTime);
				// XOwner
				SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (e.XOwner == null) {
					paramXOwner.Value = DBNull.Value;
				} // if _
				else {
					paramXOwner.Value = e.XOwner;
				} // else
				command.Parameters.Add(paramXOwner);
				// XReadPrvg
				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				paramXReadPrvg.Value = e.XReadPrvg;
				command.Parameters.Add(paramXReadPrvg);
				// XWritePrvg
				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				paramXWritePrvg.Value = e.XWritePrvg;
				command.Parameters.Add(paramXWritePrvg);
				// XCurrent
				SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				paramXCurrent.Value = e.XCurrent;
				command.Parameters.Add(paramXCurrent);
				// XStatus
				SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				paramXStatus.Value = e.XStatus;
				command.Parameters.Add(paramXStatus);
				// CaseStudySubSection
				SqlParameter paramCaseStudySubSection = new SqlParameter("@CaseStudySubSection", SqlDbType.NVarChar, 32);
				if (e.CaseStudySubSection == null) {
					paramCaseStudySubSection.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSection.Value = e.CaseStudySubSection;
				} // else
				command.Parameters.Add(paramCaseStudySubSection);
				// CaseStudySubSectionName
				SqlParameter paramCaseStudySubSectionName = new SqlParameter("@CaseStudySubSectionName", SqlDbType.NVarChar, 128);
				if (e.CaseStudySubSectionName == null) {
					paramCaseStudySubSectionName.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSectionName.Value = e.CaseStudySubSectionName;
				} // else
				command.Parameters.Add(paramCaseStudySubSectionName);
				// CaseStudySubSectionContent
				SqlParameter paramCaseStudySubSectionContent = new SqlParameter("@CaseStudySubSectionContent", SqlDbType.NText);
				if (e.CaseStudySubSectionContent == null) {
					paramCaseStudySubSectionContent.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSectionContent.Value = e.CaseStudySubSectionContent;
				} // else
				command.Parameters.Add(paramCaseStudySubSectionContent);
				// CaseStudySubSectionNote
				SqlParameter paramCaseStudySubSectionNote = new SqlParameter("@CaseStudySubSectionNote", SqlDbType.NText);
				if (e.CaseStudySubSectionNote == null) {
					paramCaseStudySubSectionNote.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSectionNote.Value = e.CaseStudySubSectionNote;
				} // else
				command.Parameters.Add(paramCaseStudySubSectionNote);
				// CaseStudySubSectionPictureFile
				SqlParameter paramCaseStudySubSectionPictureFile = new SqlParameter("@CaseStudySubSectionPictureFile", SqlDbType.NVarChar, 1024);
				if (e.CaseStudySubSectionPictureFile == null) {
					paramCaseStudySubSectionPictureFile.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSectionPictureFile.Value = e.CaseStudySubSectionPictureFile;
				} // else
				command.Parameters.Add(paramCaseStudySubSectionPictureFile);
				// CaseStudySubSectionVideoFile
				SqlParameter paramCaseStudySubSectionVideoFile = new SqlParameter("@CaseStudySubSectionVideoFile", SqlDbType.NVarChar, 1024);
				if (e.CaseStudySubSectionVideoFile == null) {
					paramCaseStudySubSectionVideoFile.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSectionVideoFile.Value = e.CaseStudySubSectionVideoFile;
				} // else
				command.Parameters.Add(paramCaseStudySubSectionVideoFile);

				// Each node opens and closes its own connection without a transaction, so nodes
				// already inserted stay in the table if a later one throws.
				conn.Open();
				command.ExecuteNonQuery();
				conn.Close();
				// The procedure's return value becomes the node's key. The parameter still holds
				// it after the connection is closed.
				rv = (int)paramReturnValue.Value;
				e.IDX = rv;
			  // Children get the new key as their parent and are saved through EditDB, so with
			  // fCheckName they may update an existing row instead of adding one.
			  if (fChild) {
				if (e.aAcuCaseStudyCase != null) {
					e.aAcuCaseStudyCase.XParent_IDX = rv;
					e.aAcuCaseStudyCase.EditDB(connStr, fChild, fCheckName);
				} // if...
			  } // if (fChild)
				if (iRet <= 0) iRet = rv;
				e = e.next;
			} // while...
			return iRet;
		}
		/// <summary>
		/// The procedure receives iIDX, iCurrent and iStatus. An iIDX of zero or less is
		/// rejected.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			// A key of zero or less returns 0 without touching the database; otherwise the result
			// is whatever integer the procedure returns. This object's fields are neither read nor
			// changed.
			int rv = 0;
			if (iIDX <= 0) return rv;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand command = new SqlCommand("AcuCaseStudySubSectionCopy", conn);
			command.CommandType = CommandType.StoredProcedure;

			// RETURN_VALUE
			SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			paramReturnValue.Direction = ParameterDirection.ReturnValue;
			command.Parameters.Add(paramReturnValue);

			// IDX
			SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			paramIDX.Value = iIDX;
			command.Parameters.Add(paramIDX);

			// XCurrent
			SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			paramXCurrent.Value = iCurrent;
			command.Parameters.Add(paramXCurrent);

			// XStatus
			SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			paramXStatus.Value = iStatus;
			command.Parameters.Add(paramXStatus);

			conn.Open();
			command.ExecuteNonQuery();
			rv = (int)paramReturnValue.Value;
			conn.Close();
			return rv;
		}
		/// <summary>
		/// Looks up a current row with the same name and source, and the same parent when ap's
		/// parent key is above zero, by loading into a throwaway object. That object starts with
		/// IDX 0, so no match gives -1, and several matches give the first row's key. The lookup
		/// also loads the match's children to every depth, because FindByCaseStudySubSectionName
		/// passes maxLevel -1.
		/// </summary>
		public int CheckNameDB(string connStr, ACAcuCaseStudySubSection ap)
		{
			ACAcuCaseStudySubSection n = new ACAcuCaseStudySubSection();
			n.FindByCaseStudySubSectionName(connStr, ap.CaseStudySubSectionName, ap.XSource_IDX, ap.XParent_IDX);
			if (n.IDX > 0) return n.IDX;
			return -1;
		}
		/// <summary>
		/// Saves each node of the chain, choosing per node between the add and edit procedures by
		/// IDX after the optional name check, and returns the first positive key as AddDB does. The
		/// returned key is stored back into IDX, so a second EditDB on the same chain edits rather
		/// than adds whenever that key is positive.
		/// </summary>
		public int EditDB(string connStr, Boolean fChild, Boolean fCheckName)
		{
			int rv = 0;
			ACAcuCaseStudySubSection e = this;
			int iRet = 0;
			string sName = "";
			int nPar = this.XParent_IDX;
			while (e!=null) {
				e.XParent_IDX = nPar;
				// With fCheckName, the node's own IDX is discarded and replaced by the key of a
				// current row with the same name, source and parent, or by -1, which sends the
				// node to the add procedure. For example, a node with IDX 0 whose name is already
				// stored as row 17 under the same parent becomes an edit of row 17.
				if (fCheckName) e.IDX = CheckNameDB(connStr, e);
				SqlConnection connT = new SqlConnection(connStr);
				SqlConnection conn = new SqlConnection(connStr);
				sName = "AcuCaseStudySubSectionAdd";
				if (e.IDX > 0) sName = "AcuCaseStudySubSectionEdit";
				
				SqlCommand command = new SqlCommand(sName, conn);
				command.CommandType = CommandType.StoredProcedure;

				// RETURN_VALUE
				SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				command.Parameters.Add(paramReturnValue);

				if (String.IsNullOrEmpty(e.XParent_TBL)) e.XParent_TBL = "AcuCaseStudySection";
				if (String.IsNullOrEmpty(e.XParent_OBJ)) e.XParent_OBJ = "ACAcuCaseStudySection";

				// XSource_IDX
				SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				paramXSource_IDX.Value = e.XSource_IDX;
				command.Parameters.Add(paramXSource_IDX);
				// XParent_IDX
				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				paramXParent_IDX.Value = e.XParent_IDX;
				command.Parameters.Add(paramXParent_IDX);
				// XParent_TBL
				SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (e.XParent_TBL == null) {
					paramXParent_TBL.Value = DBNull.Value;
				} // if _
				else {
					paramXParent_TBL.Value = e.XParent_TBL;
				} // else
				command.Parameters.Add(paramXParent_TBL);
				// XParent_OBJ
				SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (e.XParent_OBJ == null) {
					paramXParent_OBJ.Value = DBNull.Value;
				} // if _
				else {
					paramXParent_OBJ.Value = e.XParent_OBJ;
				} // else
				command.Parameters.Add(paramXParent_OBJ);
				// XCreateTime
				SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (e.XCreateTime == null) {
					paramXCreateTime.Value = DBNull.Value;
				} // if (
				else {
					paramXCreateTime.Value = e.XCreateTime;
				} // else
				command.Parameters.Add(paramXCreateTime);
				// XTime
				SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (e.XTime == null) {
					paramXTime.Value = DBNull.Value;
				} // if (
				else {
					paramXTime.Value = e.XTime;
				} // else
				command.Parameters.Add(paramXTime);
				// XOwner
				SqlParameter paramXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (e.XOwner == null) {
					paramXOwner.Value = DBNull.Value;
				} // if _
				else {
					paramXOwner.Value = e.XOwner;
				} // else
				command.Parameters.Add(paramXOwner);
				// XReadPrvg
				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				paramXReadPrvg.Value = e.XReadPrvg;
				command.Parameters.Add(paramXReadPrvg);
				// XWritePrvg
				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				paramXWritePrvg.Value = e.XWritePrvg;
				command.Parameters.Add(paramXWritePrvg);
				// XCurrent
				SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				paramXCurrent.Value = e.XCurrent;
				command.Parameters.Add(paramXCurrent);
				// XStatus
				SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				paramXStatus.Value = e.XStatus;
				command.Parameters.Add(paramXStatus);
				// CaseStudySubSection
				SqlParameter paramCaseStudySubSection = new SqlParameter("@CaseStudySubSection", SqlDbType.NVarChar, 32);
				if (e.CaseStudySubSection == null) {
					paramCaseStudySubSection.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSection.Value = e.CaseStudySubSection;
				} // else
				command.Parameters.Add(paramCaseStudySubSection);
				// CaseStudySubSectionName
				SqlParameter paramCaseStudySubSectionName = new SqlParameter("@CaseStudySubSectionName", SqlDbType.NVarChar, 128);
				if (e.CaseStudySubSectionName == null) {
					paramCaseStudySubSectionName.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSectionName.Value = e.CaseStudySubSectionName;
				} // else
				command.Parameters.Add(paramCaseStudySubSectionName);
				// CaseStudySubSectionContent
				SqlParameter paramCaseStudySubSectionContent = new SqlParameter("@CaseStudySubSectionContent", SqlDbType.NText);
				if (e.CaseStudySubSectionContent == null) {
					paramCaseStudySubSectionContent.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSectionContent.Value = e.CaseStudySubSectionContent;
				} // else
				command.Parameters.Add(paramCaseStudySubSectionContent);
				// CaseStudySubSectionNote
				SqlParameter paramCaseStudySubSectionNote = new SqlParameter("@CaseStudySubSectionNote", SqlDbType.NText);
				if (e.CaseStudySubSectionNote == null) {
					paramCaseStudySubSectionNote.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSectionNote.Value = e.CaseStudySubSectionNote;
				} // else
				command.Parameters.Add(paramCaseStudySubSectionNote);
				// CaseStudySubSectionPictureFile
				SqlParameter paramCaseStudySubSectionPictureFile = new SqlParameter("@CaseStudySubSectionPictureFile", SqlDbType.NVarChar, 1024);
				if (e.CaseStudySubSectionPictureFile == null) {
					paramCaseStudySubSectionPictureFile.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSectionPictureFile.Value = e.CaseStudySubSectionPictureFile;
				} // else
				command.Parameters.Add(paramCaseStudySubSectionPictureFile);
				// CaseStudySubSectionVideoFile
				SqlParameter paramCaseStudySubSectionVideoFile = new SqlParameter("@CaseStudySubSectionVideoFile", SqlDbType.NVarChar, 1024);
				if (e.CaseStudySubSectionVideoFile == null) {
					paramCaseStudySubSectionVideoFile.Value = DBNull.Value;
				} // if (
				else {
					paramCaseStudySubSectionVideoFile.Value = e.CaseStudySubSectionVideoFile;
				} // else
				command.Parameters.Add(paramCaseStudySubSectionVideoFile);
				// Only the edit procedure gets the @IDX parameter; the add call is built without
				// it.
				if (e.IDX > 0) {
					SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					paramIDX.Value = e.IDX;
					command.Parameters.Add(paramIDX);
				} // if (

				conn.Open();
				command.ExecuteNonQuery();
				conn.Close();
				rv = (int)paramReturnValue.Value;
			  // Children are saved before e.IDX is updated, but they receive rv directly, so this
			  // order does not change the parent key they get.
			  if (fChild) {
				if (e.aAcuCaseStudyCase != null) {
					e.aAcuCaseStudyCase.XParent_IDX = rv;
					e.aAcuCaseStudyCase.EditDB(connStr, fChild, fCheckName);
				} // if...
			  } // if (fChild)
				if (iRet <= 0) iRet = rv;
				e.IDX = rv;
				e = e.next;
			} // while
			// The log line shows the procedure name used for the last node, the head's name and
			// the key that is returned.
			Console.WriteLine("ACAcuCaseStudySubSection {0} {1}  => {2}", sName, CaseStudySubSectionName, iRet);
			return iRet;
		} // public int EditDB
		/// <summary>
		/// Deletes the chain node by node; with fChild, a node's children are deleted before the
		/// node itself. A node with IDX zero or less ends the walk with result 0, after its
		/// children were already handled, and no later node is deleted. When all nodes have keys,
		/// the result is 1.
		/// </summary>
		public int DeleteDB(string connStr, Boolean fChild)
		{
			for (ACAcuCaseStudySubSection e=this; e!=null; e=e.next) {
				if (fChild) {
				if (e.aAcuCaseStudyCase != null) {
					e.aAcuCaseStudyCase.DeleteDB(connStr, fChild);
				} // if (
				} // if (fChild
				if (e.IDX <= 0) return 0;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand command = new SqlCommand("AcuCaseStudySubSectionDelete", conn);
				command.CommandType = CommandType.StoredProcedure;
				// RETURN_VALUE
				SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				paramReturnValue.Direction = ParameterDirection.ReturnValue;
				command.Parameters.Add(paramReturnValue);
				// IDX
				SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				paramIDX.Value = e.IDX;
				command.Parameters.Add(paramIDX);
	
				conn.Open();
				command.ExecuteNonQuery();
				conn.Close();
			}
			return 1;
		} // public int DeleteDB

		/// <summary>
		/// Builds the key followed by the code and then the name of the current row with that key,
		/// each preceded by " : ", and skips null columns. For key 7 with code A1 and name Intro
		/// the result is "7 : A1 : Intro", and with no current row it is just "7". The object's
		/// fields are not changed.
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string s = iID.ToString() ?? "";
			string myQuery = "SELECT CaseStudySubSection,CaseStudySubSectionName FROM AcuCaseStudySubSection WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand command = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader dr = command.ExecuteReader();
			while(dr.Read()) {
				if (!dr.IsDBNull(0)) s += " : " + dr.GetString(0);
				if (!dr.IsDBNull(1)) s += " : " + dr.GetString(1);
			} // while(
			dr.Close();
			conn.Close();
			return s;
		}


		
		/// <summary>
		/// Loads the row with the given key into this object, without an XCurrent filter, plus
		/// children as the level limits allow. The result is 1 even when no row matched, in which
		/// case the fields keep their earlier values.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM AcuCaseStudySubSection WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}


		/// <summary>
		/// Loads the row with key iID together with every other row under the same parent, without
		/// an XCurrent filter, into one chain headed by this object.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM AcuCaseStudySubSection WHERE IDX=" + iID.ToString() +
				" UNION ALL SELECT * FROM AcuCaseStudySubSection WHERE XPARENT_IDX IN " +
				" (SELECT XPARENT_IDX FROM AcuCaseStudySubSection WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}


		/// <summary>
		/// Loads only current rows under the given parent, chained in the order the server returns
		/// them.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * from AcuCaseStudySubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		
		/// <summary>
		/// Reads each row by column position 0 to 17, so the query must return the table's columns
		/// in that order, and a null column leaves its field as it was. With no rows, this object
		/// and its next link are unchanged. With rows, the last node's next keeps what it held,
		/// which is null on new nodes but may be an earlier link on this object when only one row
		/// comes back.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			ACAcuCaseStudySubSection e;
			ACAcuCaseStudySubSection prev = null;
		 	SqlConnection conn = new SqlConnection(connStr);
	    	SqlCommand command = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader dr = command.ExecuteReader();
			int i = 0;
			while (dr.Read()) {
				// The first row is written into this object itself, so the caller's reference
				// becomes the head of the loaded chain.
				if (i == 0) e = this;
				else
				e = new ACAcuCaseStudySubSection();
				i++;
				// prev is still null on the first row; from the second row on, each new node is
				// linked after the previous one.
				if (prev != null) prev.next = e;
				if (!dr.IsDBNull(0)) e.IDX				= dr.GetInt32(0);
				if (!dr.IsDBNull(1)) e.XSource_IDX		= dr.GetInt32(1);
				if (!dr.IsDBNull(2)) e.XParent_IDX		= dr.GetInt32(2);
				if (!dr.IsDBNull(3)) e.XParent_TBL		= dr.GetString(3);
				if (!dr.IsDBNull(4)) e.XParent_OBJ		= dr.GetString(4);
				if (!dr.IsDBNull(5)) e.XCreateTime		= dr.GetDateTime(5);
				if (!dr.IsDBNull(6)) e.XTime			= dr.GetDateTime(6);
				if (!dr.IsDBNull(7)) e.XOwner			= dr.GetString(7);
				if (!dr.IsDBNull(8)) e.XReadPrvg		= dr.GetInt32(8);
				if (!dr.IsDBNull(9)) e.XWritePrvg		= dr.GetInt32(9);
				if (!dr.IsDBNull(10)) e.XCurrent		= dr.GetInt32(10);
				if (!dr.IsDBNull(11)) e.XStatus			= dr.GetInt32(11);
				if (!dr.IsDBNull(12)) e.CaseStudySubSection		= dr.GetString(12);
				if (!dr.IsDBNull(13)) e.CaseStudySubSectionName	= dr.GetString(13);
				if (!dr.IsDBNull(14)) e.CaseStudySubSectionContent		= dr.GetString(14);
				if (!dr.IsDBNull(15)) e.CaseStudySubSectionNote		= dr.GetString(15);
				if (!dr.IsDBNull(16)) e.CaseStudySubSectionPictureFile		= dr.GetString(16);
				if (!dr.IsDBNull(17)) e.CaseStudySubSectionVideoFile		= dr.GetString(17);

				// Get All Child
				if (maxLevel < 0 || cLevel+1 < maxLevel) {
				// This runs when maxLevel is negative, which means no limit, or when the next
				// level is still below maxLevel. With cLevel 0 and maxLevel 2, the child chain is
				// loaded at level 1; with maxLevel 1 it is not, and aAcuCaseStudyCase keeps its
				// earlier value.
				e.aAcuCaseStudyCase = new ACAcuCaseStudyCase();
				e.aAcuCaseStudyCase.GetDBbyPar(connStr, e.IDX, cLevel+1, maxLevel);
				}

				// set next
				prev = e;
		    } // while (dr.Read())
			dr.Close();
			conn.Close();
	    	return 1;
		}
		
	#endregion Database functions

		#region General Operations

		/// <summary>
		/// Header column list of 13 columns ending with the name; its order must match positions 0
		/// to 12 as read by GetDBHeadbySql. Only GetDBHead uses it, and the other header queries
		/// repeat the same list inline, so a change has to be made in each of them.
		/// </summary>
		public string GetDBHeadFields() {
			return 
"AcuCaseStudySubSection.IDX," + 
"AcuCaseStudySubSection.XSource_IDX," +
"AcuCaseStudySubSection.XParent_IDX," +
"AcuCaseStudySubSection.XParent_TBL," +
"AcuCaseStudySubSection.XParent_OBJ," +
"AcuCaseStudySubSection.XCreateTime," +
"AcuCaseStudySubSection.XTime," +
"AcuCaseStudySubSection.XOwner," +
"AcuCaseStudySubSection.XReadPrvg," +
"AcuCaseStudySubSection.XWritePrvg," +
"AcuCaseStudySubSection.XCurrent," +
"AcuCaseStudySubSection.XStatus," +
"AcuCaseStudySubSection.CaseStudySubSectionName";
}
		/// <summary>
		/// Header-only load of one row by key, without an XCurrent filter.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT " + GetDBHeadFields() +
				" FROM AcuCaseStudySubSection" +
				" WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT " +
"AcuCaseStudySubSection.IDX," +
"AcuCaseStudySubSection.XSource_IDX," +
"AcuCaseStudySubSection.XParent_IDX," +
"AcuCaseStudySubSection.XParent_TBL," +
"AcuCaseStudySubSection.XParent_OBJ," +
"AcuCaseStudySubSection.XCreateTime," +
"AcuCaseStudySubSection.XTime," +
"AcuCaseStudySubSection.XOwner," +
"AcuCaseStudySubSection.XReadPrvg," +
"AcuCaseStudySubSection.XWritePrvg," +
"AcuCaseStudySubSection.XCurrent," +
"AcuCaseStudySubSection.XStatus," +
"AcuCaseStudySubSection.CaseStudySubSectionName from AcuCaseStudySubSection where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// sFilter is pasted straight after the FROM clause and followed by an AND condition, so it
		/// has to supply its own WHERE. For example, " WHERE XSource_IDX=5" gives "... from
		/// AcuCaseStudySubSection  WHERE XSource_IDX=5 AND AcuCaseStudySubSection.XCurrent = 1". A
		/// null or empty filter selects all current rows. The text is inserted as is, not as a
		/// parameter.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
          string myQuery="SELECT " +
"AcuCaseStudySubSection.IDX," +
"AcuCaseStudySubSection.XSource_IDX," +
"AcuCaseStudySubSection.XParent_IDX," +
"AcuCaseStudySubSection.XParent_TBL," +
"AcuCaseStudySubSection.XParent_OBJ," +
"AcuCaseStudySubSection.XCreateTime," +
"AcuCaseStudySubSection.XTime," +
"AcuCaseStudySubSection.XOwner," +
"AcuCaseStudySubSection.XReadPrvg," +
"AcuCaseStudySubSection.XWritePrvg," +
"AcuCaseStudySubSection.XCurrent," +
"AcuCaseStudySubSection.XStatus," +
"AcuCaseStudySubSection.CaseStudySubSectionName from AcuCaseStudySubSection ";
            if (sFilter !=null && sFilter!="")
                myQuery = myQuery + sFilter +" AND AcuCaseStudySubSection.XCurrent = 1";
            else
                myQuery = myQuery + " WHERE AcuCaseStudySubSection.XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}



		/// <summary>
		/// The query already ends in WHERE XCurrent = 1, so sFilter must start with a connective.
		/// For example, " AND XSource_IDX=5" with nMax 10 and IsDistinct true gives "SELECT
		/// DISTINCT TOP 10 ... WHERE XCurrent = 1 AND XSource_IDX=5 AND
		/// AcuCaseStudySubSection.XCurrent = 1". An nMax of zero or less sets no row limit.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, Boolean IsDistinct, 
			int nMax, int cLevel, int maxLevel)
		{
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery += " DISTINCT";
            if (nMax > 0) myQuery += " TOP " + nMax.ToString();
            myQuery += " AcuCaseStudySubSection.IDX," +
"AcuCaseStudySubSection.XSource_IDX," +
"AcuCaseStudySubSection.XParent_IDX," +
"AcuCaseStudySubSection.XParent_TBL," +
"AcuCaseStudySubSection.XParent_OBJ," +
"AcuCaseStudySubSection.XCreateTime," +
"AcuCaseStudySubSection.XTime," +
"AcuCaseStudySubSection.XOwner," +
"AcuCaseStudySubSection.XReadPrvg," +
"AcuCaseStudySubSection.XWritePrvg," +
"AcuCaseStudySubSection.XCurrent," +
"AcuCaseStudySubSection.XStatus," +
"AcuCaseStudySubSection.CaseStudySubSectionName from AcuCaseStudySubSection WHERE XCurrent = 1 ";
            if (sFilter !=null && sFilter!="")
                myQuery = myQuery + sFilter + " AND AcuCaseStudySubSection.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}


		/// <summary>
		/// Lets the caller write a complete query, joins and conditions included, with the token
		/// $HEADFIELDS where the column list belongs. Every occurrence of the token is replaced by
		/// the 13 header columns in the order GetDBHeadbySql reads them.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel) // with own headfields
		{
			string myQuery = sQuery.Replace("$HEADFIELDS",             
"AcuCaseStudySubSection.IDX," +
"AcuCaseStudySubSection.XSource_IDX," +
"AcuCaseStudySubSection.XParent_IDX," +
"AcuCaseStudySubSection.XParent_TBL," +                            
"AcuCaseStudySubSection.XParent_OBJ," +
"AcuCaseStudySubSection.XCreateTime," +
"AcuCaseStudySubSection.XTime," +
"AcuCaseStudySubSection.XOwner," +
"AcuCaseStudySubSection.XReadPrvg," +
"AcuCaseStudySubSection.XWritePrvg," +
"AcuCaseStudySubSection.XCurrent," +
"AcuCaseStudySubSection.XStatus," +
"AcuCaseStudySubSection.CaseStudySubSectionName");
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}



		/// <summary>
		/// Uses the same chaining as GetDBbySql but reads only the 13 header columns. Code,
		/// content, note and file fields therefore keep their earlier values, which are null on new
		/// nodes, and children are also loaded header-only.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
		 	ACAcuCaseStudySubSection e;
		 	ACAcuCaseStudySubSection prev = null;
		 	SqlConnection conn = new SqlConnection(connStr);
			SqlCommand command = new SqlCommand(myQuery, conn);
	    
	    	conn.Open();
	    	SqlDataReader dr = command.ExecuteReader();
	    
	    	int i=0;
			while(dr.Read()) {
		    	if (i == 0)
					e = this;
				else
					e = new ACAcuCaseStudySubSection();
		    	i++;
					if (prev != null) prev.next = e;
					if (!dr.IsDBNull(0)) e.IDX			= dr.GetInt32(0);
					if (!dr.IsDBNull(1)) e.XSource_IDX	= dr.GetInt32(1);
					if (!dr.IsDBNull(2)) e.XParent_IDX	= dr.GetInt32(2);
					if (!dr.IsDBNull(3)) e.XParent_TBL	= dr.GetString(3);
					if (!dr.IsDBNull(4)) e.XParent_OBJ	= dr.GetString(4);
					if (!dr.IsDBNull(5))
						{
							e.XCreateTime = dr.GetDateTime(5);
						}
					if (!dr.IsDBNull(6)) 
						{
							e.XTime = dr.GetDateTime(6); 
						}
					if (!dr.IsDBNull(7)) e.XOwner		= dr.GetString(7);
					if (!dr.IsDBNull(8)) e.XReadPrvg	= dr.GetInt32(8);
					if (!dr.IsDBNull(9)) e.XWritePrvg	= dr.GetInt32(9);
					if (!dr.IsDBNull(10)) e.XCurrent	= dr.GetInt32(10);
					// Because the stored status is raised by the HeaderOnly enum value, XStatus on
					// these objects differs from the column. EditDB sends XStatus as it stands.
					if (!dr.IsDBNull(11)) e.XStatus		= dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
					if (!dr.IsDBNull(12)) e.CaseStudySubSectionName	= dr.GetString(12);

					// Get All Child

					if (maxLevel < 0 || cLevel+1 < maxLevel) {
					e.aAcuCaseStudyCase = new ACAcuCaseStudyCase();
					e.aAcuCaseStudyCase.GetDBHeadbyPar(connStr, e.IDX, cLevel+1, maxLevel);
					}

					// set next
					prev = e;
	    } // while (dr.Read())
	      	dr.Close();
		  	conn.Close();
	      	return 1;
		}


		/// <summary>
		/// Header-only load that also adds each node to aList, starting with this object, so the
		/// caller gets both the linked chain and a flat list of the same objects.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
		 	ACAcuCaseStudySubSection e;
		 	ACAcuCaseStudySubSection prev = null;
		 	SqlConnection conn = new SqlConnection(connStr);
			SqlCommand command = new SqlCommand(myQuery, conn);
	    
	    	conn.Open();
	    	SqlDataReader dr = command.ExecuteReader();
	    
	    	int i=0;
			while(dr.Read()) {
		    	if (i == 0)
					e = this;
				else
					e = new ACAcuCaseStudySubSection();
		    	i++;
					if (prev != null) prev.next = e;
					if (!dr.IsDBNull(0)) e.IDX			= dr.GetInt32(0);
					if (!dr.IsDBNull(1)) e.XSource_IDX	= dr.GetInt32(1);
					if (!dr.IsDBNull(2)) e.XParent_IDX	= dr.GetInt32(2);
					if (!dr.IsDBNull(3)) e.XParent_TBL	= dr.GetString(3);
					if (!dr.IsDBNull(4)) e.XParent_OBJ	= dr.GetString(4);
					if (!dr.IsDBNull(5))
						{
							e.XCreateTime = dr.GetDateTime(5);
						}
					if (!dr.IsDBNull(6)) 
						{
							e.XTime = dr.GetDateTime(6);
						}
					if (!dr.IsDBNull(7)) e.XOwner		= dr.GetString(7);
					if (!dr.IsDBNull(8)) e.XReadPrvg	= dr.GetInt32(8);
					if (!dr.IsDBNull(9)) e.XWritePrvg	= dr.GetInt32(9);
					if (!dr.IsDBNull(10)) e.XCurrent	= dr.GetInt32(10);
					if (!dr.IsDBNull(11)) e.XStatus		= dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;						
					if (!dr.IsDBNull(12)) e.CaseStudySubSectionName = dr.GetString(12);

					// Get All Child
					if (maxLevel < 0 || cLevel+1 < maxLevel) {
					e.aAcuCaseStudyCase = new ACAcuCaseStudyCase();
					e.aAcuCaseStudyCase.GetDBHeadbyPar(connStr, e.IDX, cLevel+1, maxLevel);
					}

	    aList.Add(e);
					// set next
					prev = e;
	    } // while (dr.Read())
	      	dr.Close();
		  	conn.Close();
	      	return 1;
		}
		
		
		/// <summary>
		/// Full-row load like GetDBbySql that also adds each node to aList, starting with this
		/// object.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
		 	ACAcuCaseStudySubSection e;
		 	ACAcuCaseStudySubSection prev = null;
		 	SqlConnection conn = new SqlConnection(connStr);
			SqlCommand command = new SqlCommand(myQuery, conn);
	    
	    	conn.Open();
	    	SqlDataReader dr = command.ExecuteReader();
	    
	    	int i=0;
			while(dr.Read()) {
		    	if (i == 0)
					e = this;
				else
					e = new ACAcuCaseStudySubSection();
		    	i++;
					if (prev != null) prev.next = e;
					if (!dr.IsDBNull(0)) e.IDX			= dr.GetInt32(0);
					if (!dr.IsDBNull(1)) e.XSource_IDX	= dr.GetInt32(1);
					if (!dr.IsDBNull(2)) e.XParent_IDX	= dr.GetInt32(2);
					if (!dr.IsDBNull(3)) e.XParent_TBL	= dr.GetString(3);
					if (!dr.IsDBNull(4)) e.XParent_OBJ	= dr.GetString(4);
					if (!dr.IsDBNull(5)) 
						{
							e.XCreateTime = dr.GetDateTime(5);
						}
					if (!dr.IsDBNull(6)) 
						{
							e.XTime = dr.GetDateTime(6);
						}
					if (!dr.IsDBNull(7)) e.XOwner		= dr.GetString(7);
					if (!dr.IsDBNull(8)) e.XReadPrvg	= dr.GetInt32(8);
					if (!dr.IsDBNull(9)) e.XWritePrvg	= dr.GetInt32(9);
					if (!dr.IsDBNull(10)) e.XCurrent	= dr.GetInt32(10);
					if (!dr.IsDBNull(11)) e.XStatus		= dr.GetInt32(11);
					if (!dr.IsDBNull(12)) e.CaseStudySubSection = dr.GetString(12);
					if (!dr.IsDBNull(13)) e.CaseStudySubSectionName = dr.GetString(13);
					if (!dr.IsDBNull(14)) e.CaseStudySubSectionContent = dr.GetString(14);
					if (!dr.IsDBNull(15)) e.CaseStudySubSectionNote = dr.GetString(15);
					if (!dr.IsDBNull(16)) e.CaseStudySubSectionPictureFile = dr.GetString(16);
					if (!dr.IsDBNull(17)) e.CaseStudySubSectionVideoFile = dr.GetString(17);

					// Get All Child
					if (maxLevel < 0 || cLevel+1 < maxLevel) {
						e.aAcuCaseStudyCase = new ACAcuCaseStudyCase();
						e.aAcuCaseStudyCase.GetDBbyPar(connStr, e.IDX, cLevel+1, maxLevel);
					}

	    aList.Add(e);
					// set next
					prev = e;
	    } // while (dr.Read())
			dr.Close();
			conn.Close();
	      	return 1;
		}
		
		
	#endregion General Operations
		
		#region Find By SlotName
		/// <summary>
		/// Adds the key of each current row with the given name and source to aList, in the order
		/// returned; a null name is searched as the empty string. This object is not changed, and
		/// unlike the overload below no parent filter is applied.
		/// </summary>
		public void FindByCaseStudySubSectionName(string connStr, string sValue, int iSource, ArrayList aList)
		{
			// Select
			string myQuery = "SELECT IDX from AcuCaseStudySubSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + 
			" AND CaseStudySubSectionName = @CaseStudySubSectionName";
        	SqlConnection conn = new SqlConnection(connStr);
    		SqlCommand command = new SqlCommand(myQuery, conn);
			command.Parameters.Add("@CaseStudySubSectionName", SqlDbType.NVarChar, 128).Value = sValue ?? "";
	    	conn.Open();
			SqlDataReader dr = command.ExecuteReader();
		    while(dr.Read()) {
				if (!dr.IsDBNull(0)) aList.Add(dr.GetInt32(0));
	    } // while (dr.Read())
			dr.Close();
			conn.Close();
		}
		/// <summary>
		/// Loads into this chain every current row with this name and source, restricted to parent
		/// iParent when it is above zero, with all child levels. Single quotes in the name are
		/// doubled so they stay inside the N'...' literal. No match leaves this object as it was,
		/// which CheckNameDB depends on.
		/// </summary>
		public void FindByCaseStudySubSectionName(string connStr, string sValue, int iSource, int iParent)
		{
			// Select
			string myQuery = "SELECT * from AcuCaseStudySubSection where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + 
			 ((iParent>0) ? String.Format(" AND XParent_IDX=" + iParent.ToString()) : "")
			 + " AND CaseStudySubSectionName = N'" + (sValue == null ? "" : sValue.Replace("'", "''")) + "'";
			GetDBbySql(connStr, myQuery, 0, -1);
		}
		#endregion Find By SlotName

		#region X Operations
		/// <summary>
		/// Follows next to the last node; a single node returns itself.
		/// </summary>
		public ACAcuCaseStudySubSection GetLast() {
			ACAcuCaseStudySubSection p = this;
			while (p!=null) {
				if (p.next == null) return p;
				p = p.next;
			} // while (p!= null
			return null;
		} // public string GetLast(
		/// <summary>
		/// Copies the values of chain bp into this chain: this object takes the first node's
		/// values, and a new node is created and linked for each further one. IDX and aParent are
		/// not copied, so this object keeps its key and the new nodes have IDX 0, which makes
		/// EditDB add them. Child chains are copied into new objects. When bp has one node,
		/// this.next is left as it was. Returns 0 for a null bp, otherwise 1.
		/// </summary>
		public int XCopy(ACAcuCaseStudySubSection bp) {
			if (bp == null) return 0;
			ACAcuCaseStudySubSection ep = null;
			int i = 0;
			ACAcuCaseStudySubSection ap = this;
			ACAcuCaseStudySubSection ap0 = ap;
			for (ACAcuCaseStudySubSection a=bp; a!=null; a=a.next) {
				if (i != 0) {
					ap = new ACAcuCaseStudySubSection();
					// ep is still null on the first pass, which is why linking starts only from
					// the second node.
					ep.next = ap;
				} // if (
				i++;
				ap.XSource_IDX				      	= a.XSource_IDX;
				ap.XParent_IDX				      	= a.XParent_IDX;
				ap.XParent_TBL				       	= a.XParent_TBL;
				ap.XParent_OBJ				       	= a.XParent_OBJ;
				ap.XCreateTime				      	= a.XCreateTime;
				ap.XTime				     	  	= a.XTime;
				ap.XOwner				      		= a.XOwner;
				ap.XReadPrvg				      	= a.XReadPrvg;
				ap.XWritePrvg				      	= a.XWritePrvg;
				ap.XCurrent				       		= a.XCurrent;
				ap.XStatus				        	= a.XStatus;
				ap.CaseStudySubSection				= a.CaseStudySubSection;
				ap.CaseStudySubSectionName			= a.CaseStudySubSectionName;
				ap.CaseStudySubSectionContent		= a.CaseStudySubSectionContent;
				ap.CaseStudySubSectionNote			= a.CaseStudySubSectionNote;
				ap.CaseStudySubSectionPictureFile	= a.CaseStudySubSectionPictureFile;
				ap.CaseStudySubSectionVideoFile		= a.CaseStudySubSectionVideoFile;
				if (a.aAcuCaseStudyCase != null) {
				ap.aAcuCaseStudyCase = new ACAcuCaseStudyCase();
				ap.aAcuCaseStudyCase.XCopy(a.aAcuCaseStudyCase);
				}
				ep = ap;
			} // for (
			return 1;
		} // public int XCopy(
		#endregion X Operations
		

	#region To...String

		

	/// <summary>
	/// Indents each line by nind spaces, and iopt above 0 adds the bookkeeping fields. The child
	/// chain is indented two more spaces, and following nodes come after a blank line at the same
	/// indent. A node with IDX zero or less yields an empty string, so the text ends there and
	/// later nodes are not shown.
	/// </summary>
	public string ToString(int nind, int iopt)
	{
		string sp;
		string rp = "";
		if (IDX <= 0) return rp;
		
		sp = "";
		for (int i=0; i<nind; i++) {
			sp += " ";
		}
		rp = rp + sp + "*IDX: " + IDX.ToString() + "\r\n";
		if (iopt > 0) {
		rp = rp + sp + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
		rp = rp + sp + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
		rp = rp + sp + "XParent_TBL: " + XParent_TBL + "\r\n";
		rp = rp + sp + "XParent_OBJ: " + XParent_OBJ + "\r\n";
		if (XCreateTime != null) rp = rp + sp + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
		if (XTime != null) rp = rp + sp + "XTime: " + XTime.ToString() + "\r\n";
		if (XOwner != null) rp = rp + sp + "XOwner: " + XOwner + "\r\n";
		rp = rp + sp + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
		rp = rp + sp + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
		rp = rp + sp + "XCurrent: " + XCurrent.ToString() + "\r\n";
		rp = rp + sp + "XStatus: " + XStatus.ToString() + "\r\n";
		} // if (iopt 
		rp = rp + sp + "CaseStudySubSection: " + CaseStudySubSection + "\r\n";
		rp = rp + sp + "CaseStudySubSectionName: " + CaseStudySubSectionName + "\r\n";
		rp = rp + sp + "CaseStudySubSectionContent: " + CaseStudySubSectionContent + "\r\n";
		rp = rp + sp + "CaseStudySubSectionNote: " + CaseStudySubSectionNote + "\r\n";
		rp = rp + sp + "CaseStudySubSectionPictureFile: " + CaseStudySubSectionPictureFile + "\r\n";
		rp = rp + sp + "CaseStudySubSectionVideoFile: " + CaseStudySubSectionVideoFile + "\r\n";

		if (aAcuCaseStudyCase != null) {
			rp = rp + sp + "AcuCaseStudyCase:\r\n";
		rp = rp + aAcuCaseStudyCase.ToString(nind+2, iopt);
		}
		
		if (next != null) rp = rp + "\r\n" + next.ToString(nind, iopt);
		
		return rp;
	}
		
		/// <summary>
		/// Renders each node as MsoNormal paragraphs indented by nind non-breaking spaces. The key
		/// is a link whose target is "ACAcuCaseStudySubSection:" followed by the key. Text fields
		/// are HTML-encoded, children are indented two more, and, as in ToString, output stops at
		/// the first node whose IDX is zero or less.
		/// </summary>
		public string ToHTML(int nind)
		{
			string sp;
			string rp = "";
			if (IDX <= 0) return rp;
			
			sp = "";
			for (int i=0; i<nind; i++) {
				sp += "&nbsp;";
			}
			rp = rp + "<P class=\"MsoNormal\"><span>" + sp + "<b>*AcuCaseStudySubSection: </b></span>" + 
				"<a href=\"ACAcuCaseStudySubSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			rp = rp + "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>CaseStudySubSection: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudySubSection) + "</span></P>";
			rp = rp + "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>CaseStudySubSectionName: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudySubSectionName) + "</span></P>";
			rp = rp + "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>CaseStudySubSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudySubSectionContent) + "</span></P>";
			rp = rp + "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>CaseStudySubSectionNote: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudySubSectionNote) + "</span></P>";
			rp = rp + "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>CaseStudySubSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudySubSectionPictureFile) + "</span></P>";
			rp = rp + "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>CaseStudySubSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CaseStudySubSectionVideoFile) + "</span></P>";

			if (aAcuCaseStudyCase != null) {
				rp = rp + aAcuCaseStudyCase.ToHTML(nind+2);
			}
			
			if (next != null) rp = rp + next.ToHTML(nind);
			
			return rp;
		}

		/// <summary>
		/// Plain-text form that starts each node with a marker of the key and class name; for key
		/// 12 it is "&lt;&lt;12@ACAcuCaseStudySubSection:12&gt;&gt;". Fields are indented two
		/// spaces past nind and written without escaping, and children are indented two more.
		/// </summary>
		public string ToTagString(int nind)
		{
			string sp = "";
			string rp = "";
			if (IDX <= 0 ) return rp;
			for (int i=0; i<nind; i++) {
				sp = sp + " ";
			}
			rp = rp + sp + "*AcuCaseStudySubSection:<<" + IDX.ToString() + "@ACAcuCaseStudySubSection:" + IDX.ToString() + ">>\r\n";
			rp = rp + sp + "  CaseStudySubSection: " + CaseStudySubSection + "\r\n";
			rp = rp + sp + "  CaseStudySubSectionName: " + CaseStudySubSectionName + "\r\n";
			rp = rp + sp + "  CaseStudySubSectionContent: " + CaseStudySubSectionContent + "\r\n";
			rp = rp + sp + "  CaseStudySubSectionNote: " + CaseStudySubSectionNote + "\r\n";
			rp = rp + sp + "  CaseStudySubSectionPictureFile: " + CaseStudySubSectionPictureFile + "\r\n";
			rp = rp + sp + "  CaseStudySubSectionVideoFile: " + CaseStudySubSectionVideoFile + "\r\n";

			if (aAcuCaseStudyCase != null) {
				rp = rp + aAcuCaseStudyCase.ToTagString(nind+2);
			}
			
			if (next != null) rp = rp + next.ToTagString(nind);
			
			return rp;
		}


	#endregion To...String

	}
}
