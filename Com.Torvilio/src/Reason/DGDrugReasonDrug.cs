/*
 * Maps rows of the DrugReasonDrug table onto objects chained through next into a singly linked
 * list, where each node may own a DGDrugReasonStudy child list and may point to a
 * DGDrugReasonChapter parent. The loaders run a query, fill this instance from the first row, and
 * append a new node for each further row, loading children recursively down to a level limit. The
 * writers walk the same chain, send each node to a stored procedure, store the returned key in
 * IDX, and pass that key to the children as their parent key before saving them. The text, XML and
 * HTML outputs each print a node, then its children indented deeper, then its siblings through
 * next.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using Com.Torvilio.XHelper;
namespace Com.Torvilio.Reason
{
	/// <summary>
	/// One row of DrugReasonDrug and also the head of a chain of sibling rows linked by next. A
	/// caller holds a whole query result through this single object because the first row read
	/// fills this instance itself.
	/// </summary>
	[Serializable]
	public class DGDrugReasonDrug 
	{
		/// <summary>
		/// Row key. Zero or less means the node is not stored yet: AddDB and EditDB set it from the
		/// procedure's return value, and ToString, ToHTML and ToTagString print nothing for such a
		/// node.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// Key of the parent chapter row. AddDB and EditDB copy the head's value onto every node of
		/// the chain, and GetParentData and GetParentStr only look up a parent when it is positive.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// Filled with "DrugReasonChapter" by AddDB and EditDB when null or empty before the row is
		/// written.
		/// </summary>
		public string XParent_TBL;
		/// <summary>
		/// Filled with "DGDrugReasonChapter" by AddDB and EditDB when null or empty before the row
		/// is written.
		/// </summary>
		public string XParent_OBJ;
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		/// <summary>
		/// The by-parent, by-name and filter queries only return rows whose stored value is 1.
		/// </summary>
		public int XCurrent;
		/// <summary>
		/// The header loaders add MDGlobal.RecordStatusEnum.HeaderOnly to the stored value, so a
		/// node read that way carries a different status from one read in full.
		/// </summary>
		public int XStatus;
		public string DgName;
		public string DgOrigin;
		public string DgChar;
		public string DgOrgan;
		public string DgPictureFile;
		public string DgVideoFile;
		/// <summary>
		/// Child list whose rows have this node's IDX as their parent key. The loaders only create
		/// it while the level limit allows.
		/// </summary>
		public DGDrugReasonStudy aDrugReasonStudy;
		/// <summary>
		/// Next sibling in the chain, or null at the end; every chain walk in this class stops at
		/// null.
		/// </summary>
		public DGDrugReasonDrug next = null;
		/// <summary>
		/// Walks the chain. For each node, DgOrigin, DgChar and DgOrgan first go through
		/// Helper.RemoveLink and then Helper.SetLink with aList, after which the node's study list
		/// is relinked the same way. DgName and the two file fields are left unchanged.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			for (DGDrugReasonDrug aOne = this; aOne != null; aOne = aOne.next)
			{
				Helper.RemoveLink(ref aOne.DgOrigin);
				Helper.SetLink(ref aOne.DgOrigin, aList);

				Helper.RemoveLink(ref aOne.DgChar);
				Helper.SetLink(ref aOne.DgChar, aList);
				Helper.RemoveLink(ref aOne.DgOrgan);
				Helper.SetLink(ref aOne.DgOrgan, aList);

				if (aOne.aDrugReasonStudy != null) aOne.aDrugReasonStudy.ResetLink(aList);
			}
		}

		/// <summary>
		/// Set only by GetParentData; the loaders and XCopy leave it alone.
		/// </summary>
		public DGDrugReasonChapter aParent = null;
		/// <summary>
		/// Stamps both times with the local clock. It takes the owner, the read and write
		/// privileges, and the current flag from MDGlobal.MDGVar, and marks the record Actived, so
		/// an unsaved object already carries the values AddDB will write.
		/// </summary>
		public DGDrugReasonDrug()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Repeats the constructor's stamping so an object already in use can be reset to the
		/// current user, privileges and time before it is saved as a new row.
		/// </summary>
		public void Init()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XOwner = MDGlobal.MDGVar.CurrentUserID;
			XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Loads the parent chapter into aParent with the same level arguments, so the chapter's
		/// own child loading follows the same limit; nothing is loaded when XParent_IDX is zero or
		/// negative.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent = new DGDrugReasonChapter();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}
		/// <summary>
		/// Returns an empty string when there is no parent key, otherwise whatever the chapter's
		/// GetDisplayStr produces for that key; aParent is not touched.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (!(XParent_IDX > 0)) return "";

			DGDrugReasonChapter apar = new DGDrugReasonChapter();
			return apar.GetDisplayStr(connStr, XParent_IDX);
		}

		/// <summary>
		/// Builds an XML fragment by string concatenation. sTag, when given, wraps the output;
		/// iHead above zero adds the bookkeeping attributes. With iOne equal to 0 the siblings are
		/// appended inside the same wrapper. For a two-node chain with sTag "List": "&lt;List&gt;
		/// &lt;DGDrugReasonDrug&gt; &lt;DGDrugReasonDrugtop .../&gt;&lt;/DGDrugReasonDrug&gt;
		/// &lt;DGDrugReasonDrug&gt; ...&lt;/DGDrugReasonDrug&gt; &lt;/List&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string s = "";

			if (sTag != "" && sTag != null)
			{
				s += "<" + sTag + "> ";
			}

			s += "<DGDrugReasonDrug> ";

			s += "<DGDrugReasonDrugtop ";
			s += "IDX='" + IDX.ToString() + "' ";
			if (iHead > 0)
			{
				s += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				s += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				s += "XParent_TBL='" + XParent_TBL + "' ";
				s += "XParent_OBJ='" + XParent_OBJ + "' ";
				if (XCreateTime != null) s += "XCreateTime='" + XCreateTime.ToString() + "' ";
				if (XTime != null) s += "XTime='" + XTime.ToString() + "' ";
				if (XOwner != null) s += "XOwner='" + XOwner + "' ";
				s += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				s += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				s += "XCurrent='" + XCurrent.ToString() + "' ";
				s += "XStatus='" + XStatus.ToString() + "' ";
			}
			// The text fields go through SecurityElement.Escape so quotes and angle brackets in
			// them cannot end the single-quoted attribute; null fields are left out entirely.
			if (DgName != null) s += "DgName='" + System.Security.SecurityElement.Escape(DgName) + "' ";
			if (DgOrigin != null) s += "DgOrigin='" + System.Security.SecurityElement.Escape(DgOrigin) + "' ";
			if (DgChar != null) s += "DgChar='" + System.Security.SecurityElement.Escape(DgChar) + "' ";
			if (DgOrgan != null) s += "DgOrgan='" + System.Security.SecurityElement.Escape(DgOrgan) + "' ";
			if (DgPictureFile != null) s += "DgPictureFile='" + System.Security.SecurityElement.Escape(DgPictureFile) + "' ";
			if (DgVideoFile != null) s += "DgVideoFile='" + System.Security.SecurityElement.Escape(DgVideoFile) + "' ";

			s += "/>";
			// The study list is nested inside this node's element under its own
			// DrugReasonStudyList wrapper, with the same iOne and iHead.
			if (aDrugReasonStudy != null) s += aDrugReasonStudy.ToXML(iOne, "DrugReasonStudyList", iHead);

			s += "</DGDrugReasonDrug> ";
			// The siblings are called with an empty tag so that only the head writes the outer
			// wrapper; a nonzero iOne prints this node alone.
			if (iOne == 0 && next != null) s += " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null)
			{
				s += "</" + sTag + "> ";
			}
			return s;
		}

		/// <summary>
		/// Inserts every node of the chain through the DrugReasonDrugAdd procedure, opening one
		/// connection per node. It returns the first positive key returned, or the last returned
		/// value if none was positive: for returns 0, 5, 7 the result is 5. fCheckName is only
		/// passed on to the children.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int nRet = 0;
			int res0 = 0;

			DGDrugReasonDrug aOne = this;
			// The loop body declares SqlParameter locals named like the fields. These hide the
			// fields throughout the block, so the head's parent key has to be copied out here
			// before it can be assigned to each node.
			int XParent_IDX1 = XParent_IDX;

			for (; aOne != null; aOne = aOne.next)
			{
				aOne.XParent_IDX = XParent_IDX1;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand mycom = new SqlCommand("DrugReasonDrugAdd", conn);
				mycom.CommandType = System.Data.CommandType.StoredProcedure;

				// The procedure's return value carries the key of the new row; it is read back
				// after execution.
				SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				myParm.Direction = ParameterDirection.ReturnValue;
				mycom.Parameters.Add(myParm);
				// prepare for add new one
				if (string.IsNullOrEmpty(aOne.XParent_TBL)) aOne.XParent_TBL = "DrugReasonChapter";
				if (string.IsNullOrEmpty(aOne.XParent_OBJ)) aOne.XParent_OBJ = "DGDrugReasonChapter"; 

				SqlParameter XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				XSource_IDX.Value = aOne.XSource_IDX;
				mycom.Parameters.Add(XSource_IDX);

				SqlParameter XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				XParent_IDX.Value = aOne.XParent_IDX;
				mycom.Parameters.Add(XParent_IDX);
				SqlParameter XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				// Null strings and dates are sent as DBNull; integer fields are always sent as
				// they are.
				if (aOne.XParent_TBL == null) XParent_TBL.Value = System.DBNull.Value; else XParent_TBL.Value = aOne.XParent_TBL;
				mycom.Parameters.Add(XParent_TBL);
				SqlParameter XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (aOne.XParent_OBJ == null) XParent_OBJ.Value = System.DBNull.Value; else XParent_OBJ.Value = aOne.XParent_OBJ;
				mycom.Parameters.Add(XParent_OBJ);
				SqlParameter XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (aOne.XCreateTime == null) XCreateTime.Value = System.DBNull.Value; else XCreateTime.Value = aOne.XCreateTime;
				mycom.Parameters.Add(XCreateTime);
				SqlParameter XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (aOne.XTime == null) XTime.Value = System.DBNull.Value; else XTime.Value = aOne.XTime;
				mycom.Parameters.Add(XTime);
				SqlParameter XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (aOne.XOwner == null) XOwner.Value = System.DBNull.Value; else XOwner.Value = aOne.XOwner;
				mycom.Parameters.Add(XOwner);
				SqlParameter XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				XReadPrvg.Value = aOne.XReadPrvg;
				mycom.Parameters.Add(XReadPrvg);
				SqlParameter XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				XWritePrvg.Value = aOne.XWritePrvg;
				mycom.Parameters.Add(XWritePrvg);
				SqlParameter XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				XCurrent.Value = aOne.XCurrent;
				mycom.Parameters.Add(XCurrent);
				SqlParameter XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				XStatus.Value = aOne.XStatus;
				mycom.Parameters.Add(XStatus);
				SqlParameter DgName = new SqlParameter("@DgName", SqlDbType.NVarChar, 128);
				if (aOne.DgName == null) DgName.Value = System.DBNull.Value; else DgName.Value = aOne.DgName;
				mycom.Parameters.Add(DgName);
				// DgOrigin is sent as NText with no size, while the other text fields have fixed
				// NVarChar lengths of 128, 512 or 1024.
				SqlParameter DgOrigin = new SqlParameter("@DgOrigin", SqlDbType.NText);
				if (aOne.DgOrigin == null) DgOrigin.Value = System.DBNull.Value; else DgOrigin.Value = aOne.DgOrigin;
				mycom.Parameters.Add(DgOrigin);
				SqlParameter DgChar = new SqlParameter("@DgChar", SqlDbType.NVarChar, 512);
				if (aOne.DgChar == null) DgChar.Value = System.DBNull.Value; else DgChar.Value = aOne.DgChar;
				mycom.Parameters.Add(DgChar);
				SqlParameter DgOrgan = new SqlParameter("@DgOrgan", SqlDbType.NVarChar, 512);
				if (aOne.DgOrgan == null) DgOrgan.Value = System.DBNull.Value; else DgOrgan.Value = aOne.DgOrgan;
				mycom.Parameters.Add(DgOrgan);
				SqlParameter DgPictureFile = new SqlParameter("@DgPictureFile", SqlDbType.NVarChar, 1024);
				if (aOne.DgPictureFile == null) DgPictureFile.Value = System.DBNull.Value; else DgPictureFile.Value = aOne.DgPictureFile;
				mycom.Parameters.Add(DgPictureFile);
				SqlParameter DgVideoFile = new SqlParameter("@DgVideoFile", SqlDbType.NVarChar, 1024);
				if (aOne.DgVideoFile == null) DgVideoFile.Value = System.DBNull.Value; else DgVideoFile.Value = aOne.DgVideoFile;
				mycom.Parameters.Add(DgVideoFile);

				//connect to SQL server
				conn.Open();
				// Each node is executed and its connection closed before the next node is built,
				// so nodes are saved one at a time in chain order.
				mycom.ExecuteNonQuery();
				conn.Close();
				// retrieve return value
				nRet = (int)myParm.Value;
				// Storing the new key on the node lets later EditDB calls on the same objects
				// update these rows instead of adding them again.
				aOne.IDX = nRet;

				// add child object here
				if (fChild)
				{
					// The children are saved only when fChild is set, and only after this row has
					// its key.
					if (aOne.aDrugReasonStudy != null)
					{
						// The study list gets the new key as its parent before saving. Its EditDB
						// is used rather than an add, so fCheckName decides there whether existing
						// child rows are reused.
						aOne.aDrugReasonStudy.XParent_IDX = nRet;
						aOne.aDrugReasonStudy.EditDB(connStr, fChild, fCheckName);
					}
				}

				// Keeps the first positive key; a zero or negative return lets a later node's key
				// take its place.
				if (res0 <= 0) res0 = nRet;
			}

			return res0;
		}
		/// <summary>
		/// Asks the DrugReasonDrugCopy procedure to copy the stored row iIDX with the given current
		/// flag and status, and returns the procedure's return value. It returns 0 without touching
		/// the database when iIDX is not positive, and it neither reads nor changes this object.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if (!(iIDX > 0)) return 0;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand mycom = new SqlCommand("DrugReasonDrugCopy", conn);
			mycom.CommandType = System.Data.CommandType.StoredProcedure;

			SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			myParm.Direction = ParameterDirection.ReturnValue;
			mycom.Parameters.Add(myParm);
			SqlParameter myIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			myIDX.Value = iIDX;
			mycom.Parameters.Add(myIDX);
			SqlParameter myCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			myCurrent.Value = iCurrent;
			mycom.Parameters.Add(myCurrent);
			SqlParameter myStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			myStatus.Value = iStatus;
			mycom.Parameters.Add(myStatus);

			//connect to SQL server
			conn.Open();
			mycom.ExecuteNonQuery();
			// The return value is read while the connection is still open, after ExecuteNonQuery
			// has completed.
			int nRet = (int)myParm.Value;
			conn.Close();

			return nRet;
		}
		/// <summary>
		/// Looks for a current row with ap's name, source and parent (any parent when
		/// ap.XParent_IDX is not positive) by loading it into a throwaway object. It returns that
		/// row's key, or -1 when nothing matched, so EditDB's positive-key test then picks the add
		/// procedure.
		/// </summary>
		public int CheckNameDB(string connStr, DGDrugReasonDrug ap)
		{
			DGDrugReasonDrug cp = new DGDrugReasonDrug();
			cp.FindByDgName(connStr, ap.DgName, ap.XSource_IDX, ap.XParent_IDX);
			if (cp.IDX > 0) return cp.IDX;
			return -1;
		}

		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			DGDrugReasonDrug aOne = this;
			int nRet = 0; 
			int res0 = 0; 
			string method = "";
			// Copied out for the same reason as in AddDB: the parameter locals in the loop hide
			// the field of the same name.
			int XParent_IDX1 = XParent_IDX;

			for (; aOne != null; aOne = aOne.next)
			{
				aOne.XParent_IDX = XParent_IDX1;
				// With fCheckName, a stored row with the same name, source and parent overrides
				// the node's own IDX, so saving twice updates that row instead of adding a
				// duplicate. When no row matches, the node's IDX becomes -1 and a new row is
				// added.
				if (fCheckName) aOne.IDX = CheckNameDB(connStr, aOne);

				SqlConnection conn1 = new SqlConnection(connStr);

				method = "DrugReasonDrugAdd";
				// The procedure is chosen per node, so one chain can mix inserts and updates.
				if (aOne.IDX > 0) method = "DrugReasonDrugEdit";
				SqlCommand mycom = new SqlCommand(method, conn1);
				mycom.CommandType = System.Data.CommandType.StoredProcedure;

				SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				myParm.Direction = ParameterDirection.ReturnValue;
				mycom.Parameters.Add(myParm);
				// prepare for add new one
				if (string.IsNullOrEmpty(aOne.XParent_TBL)) aOne.XParent_TBL = "DrugReasonChapter";
				if (string.IsNullOrEmpty(aOne.XParent_OBJ)) aOne.XParent_OBJ = "DGDrugReasonChapter";
				SqlParameter XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				XSource_IDX.Value = aOne.XSource_IDX;
				mycom.Parameters.Add(XSource_IDX);
				SqlParameter XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				XParent_IDX.Value = aOne.XParent_IDX;
				mycom.Parameters.Add(XParent_IDX);
				SqlParameter XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (aOne.XParent_TBL == null) XParent_TBL.Value = System.DBNull.Value; else XParent_TBL.Value = aOne.XParent_TBL;
				mycom.Parameters.Add(XParent_TBL);
				SqlParameter XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (aOne.XParent_OBJ == null) XParent_OBJ.Value = System.DBNull.Value; else XParent_OBJ.Value = aOne.XParent_OBJ;
				mycom.Parameters.Add(XParent_OBJ);
				SqlParameter XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (aOne.XCreateTime == null) XCreateTime.Value = System.DBNull.Value; else XCreateTime.Value = aOne.XCreateTime;
				mycom.Parameters.Add(XCreateTime);
				SqlParameter XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (aOne.XTime == null) XTime.Value = System.DBNull.Value; else XTime.Value = aOne.XTime;
				mycom.Parameters.Add(XTime);
				SqlParameter XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (aOne.XOwner == null) XOwner.Value = System.DBNull.Value; else XOwner.Value = aOne.XOwner;
				mycom.Parameters.Add(XOwner);
				SqlParameter XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				XReadPrvg.Value = aOne.XReadPrvg;
				mycom.Parameters.Add(XReadPrvg);
				SqlParameter XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				XWritePrvg.Value = aOne.XWritePrvg;
				mycom.Parameters.Add(XWritePrvg);
				SqlParameter XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				XCurrent.Value = aOne.XCurrent;
				mycom.Parameters.Add(XCurrent);
				SqlParameter XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				XStatus.Value = aOne.XStatus;
				mycom.Parameters.Add(XStatus);
				SqlParameter DgName = new SqlParameter("@DgName", SqlDbType.NVarChar, 128);
				if (aOne.DgName == null) DgName.Value = System.DBNull.Value; else DgName.Value = aOne.DgName;
				mycom.Parameters.Add(DgName);
				SqlParameter DgOrigin = new SqlParameter("@DgOrigin", SqlDbType.NText);
				if (aOne.DgOrigin == null) DgOrigin.Value = System.DBNull.Value; else DgOrigin.Value = aOne.DgOrigin;
				mycom.Parameters.Add(DgOrigin);
				SqlParameter DgChar = new SqlParameter("@DgChar", SqlDbType.NVarChar, 512);
				if (aOne.DgChar == null) DgChar.Value = System.DBNull.Value; else DgChar.Value = aOne.DgChar;
				mycom.Parameters.Add(DgChar);
				SqlParameter DgOrgan = new SqlParameter("@DgOrgan", SqlDbType.NVarChar, 512);
				if (aOne.DgOrgan == null) DgOrgan.Value = System.DBNull.Value; else DgOrgan.Value = aOne.DgOrgan;
				mycom.Parameters.Add(DgOrgan);
				SqlParameter DgPictureFile = new SqlParameter("@DgPictureFile", SqlDbType.NVarChar, 1024);
				if (aOne.DgPictureFile == null) DgPictureFile.Value = System.DBNull.Value; else DgPictureFile.Value = aOne.DgPictureFile;
				mycom.Parameters.Add(DgPictureFile);
				SqlParameter DgVideoFile = new SqlParameter("@DgVideoFile", SqlDbType.NVarChar, 1024);
				if (aOne.DgVideoFile == null) DgVideoFile.Value = System.DBNull.Value; else DgVideoFile.Value = aOne.DgVideoFile;
				mycom.Parameters.Add(DgVideoFile);

				// Only the edit procedure receives @IDX; the add procedure gets exactly the
				// parameters AddDB sends.
				if (aOne.IDX > 0)
				{
					SqlParameter IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					IDX.Value = aOne.IDX;
					mycom.Parameters.Add(IDX);
				}

				//connect to SQL server
				conn1.Open();
				mycom.ExecuteNonQuery();
				conn1.Close();

				// retrieve return value
				nRet = (int)myParm.Value;

				// add child object here
				if (fChild)
				{
					if (aOne.aDrugReasonStudy != null)
					{
						// The study list gets this row's key before it is saved. This is the key
						// returned just now, not the node's IDX field, which is updated after the
						// children.
						aOne.aDrugReasonStudy.XParent_IDX = nRet;
						aOne.aDrugReasonStudy.EditDB(connStr, fChild, fCheckName);
					}
				}

				// Same first-positive rule as AddDB, for example returns 0, 12, 13 give 12.
				if (res0 <= 0) res0 = nRet;
				// Done after the children are saved; a later save of these objects then sees a
				// positive IDX and edits instead of adding.
				aOne.IDX = nRet;
			}

			// Outside the loop, DgName is the head's field again, and method is the procedure used
			// for the last node of the chain.
			Console.WriteLine("DGDrugReasonDrug {0} {1}   => {2}", method, DgName, res0);
			return res0;
		}

		/// <summary>
		/// Deletes each node's row through DrugReasonDrugDelete, deleting its study list first when
		/// fChild is set. A node whose IDX is not positive ends the walk with 0 after its children
		/// were already handled, and later nodes stay. Otherwise it returns 1.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			for (DGDrugReasonDrug aOne = this; aOne != null; aOne = aOne.next)
			{
				if (fChild)
				{
					if (aOne.aDrugReasonStudy != null)
					{
						// Children are removed before their own row, in chain order.
						aOne.aDrugReasonStudy.DeleteDB(connStr, fChild);
					}
				}
 
				if (!(aOne.IDX > 0)) return 0;

				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand mycom = new SqlCommand("DrugReasonDrugDelete", conn);
				mycom.CommandType = System.Data.CommandType.StoredProcedure;

				SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				myParm.Direction = ParameterDirection.ReturnValue;
				mycom.Parameters.Add(myParm);
				SqlParameter IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				IDX.Value = aOne.IDX;
				mycom.Parameters.Add(IDX);

				//connect to SQL server
				conn.Open();
				mycom.ExecuteNonQuery();
				conn.Close();
			}
			return 1;
		}

		// get a given record from database
		public string GetDisplayStr(string connStr, int iID)
		{
			string s = iID.ToString() ?? ""; ;
			string myQuery = "SELECT DgName" + " FROM DrugReasonDrug WHERE XCurrent=1 AND IDX="+iID.ToString();
			SqlConnection myConn = new SqlConnection(connStr);
			SqlCommand myCom = new SqlCommand(myQuery, myConn);
			myConn.Open();
			SqlDataReader myReader = myCom.ExecuteReader();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0)) s += " : "+myReader.GetString(0);
			}
			myReader.Close();
			myConn.Close();
			return s;
		}

		/// <summary>
		/// Loads the row with key iID and, within the level limit, its children into this object,
		/// whatever the row's current flag. With no matching row this object stays as it was, and
		/// the method always returns 1.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM DrugReasonDrug WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;

		}
		/// <summary>
		/// Loads the row iID and then every other row with the same parent key into one chain, so
		/// the head is the requested row and the rest are its siblings. Current flags are not
		/// checked.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM DrugReasonDrug WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM DrugReasonDrug WHERE XPARENT_IDX IN "+
				" (SELECT XPARENT_IDX FROM DrugReasonDrug WHERE IDX=" + iID.ToString()+ ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;

		}
		/// <summary>
		/// Loads all current rows whose parent key is iPar into this chain; the study lists use
		/// this same call to fill their own children.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * from DrugReasonDrug where XParent_IDX = "+ iPar.ToString()+ " AND XCurrent = 1";

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;

		}

		/// <summary>
		/// Reads any query whose columns follow the table's order, indexes 0 to 17, so the caller
		/// must select all columns in that order. The first row fills this object, and every
		/// further row gets a new node linked from the previous one. With no rows this object is
		/// left unchanged and the method still returns 1.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGDrugReasonDrug adata;
			DGDrugReasonDrug bdata = null;

			SqlConnection myConn = new SqlConnection(connStr);
			SqlCommand myCom = new SqlCommand(myQuery, myConn);
			myConn.Open();
			SqlDataReader myReader = myCom.ExecuteReader();
			int nCounter = 0;
			while (myReader.Read())
			{
				if (nCounter == 0)
				{
					adata = this;
				}
				else
				{
					adata = new DGDrugReasonDrug();
				}
				nCounter++;

				// Links the previous node to the current one. For the first row bdata is still
				// null, so the head is not linked to anything.
				if (bdata != null) bdata.next = adata;

				if (!myReader.IsDBNull(0)) adata.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) adata.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) adata.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) adata.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) adata.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) adata.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) adata.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) adata.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) adata.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) adata.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) adata.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) adata.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) adata.DgName = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) adata.DgOrigin = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) adata.DgChar = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) adata.DgOrgan = myReader.GetString(15);
				if (!myReader.IsDBNull(16)) adata.DgPictureFile = myReader.GetString(16);
				if (!myReader.IsDBNull(17)) adata.DgVideoFile = myReader.GetString(17);
				// maxLevel below zero loads every depth; otherwise children are loaded while the
				// next level is under the limit. At cLevel 0, maxLevel 1 gives 1 < 1 false, so no
				// study lists are loaded, and maxLevel 2 loads them at level 1.
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					adata.aDrugReasonStudy = new DGDrugReasonStudy();
					// The children are read through their own connection while this reader is
					// still open on the current row.
					adata.aDrugReasonStudy.GetDBbyPar(connStr, adata.IDX, cLevel + 1, maxLevel);
				}

				bdata = adata;

			}
			myReader.Close();
			myConn.Close();

			return 1;

		}

		/// <summary>
		/// Returns the 13 table-qualified header columns, in the same order the header readers
		/// expect, for callers composing their own queries.
		/// </summary>
		public string GetDBHeadFields()
		{
			string sReturn = "";
			sReturn = "DrugReasonDrug.IDX,DrugReasonDrug.XSource_IDX,DrugReasonDrug.XParent_IDX,DrugReasonDrug.XParent_TBL,DrugReasonDrug.XParent_OBJ,"
			+ "DrugReasonDrug.XCreateTime,DrugReasonDrug.XTime,DrugReasonDrug.XOwner,DrugReasonDrug.XReadPrvg,DrugReasonDrug.XWritePrvg,DrugReasonDrug.XCurrent,"
			+ "DrugReasonDrug.XStatus,DrugReasonDrug.DgName";
			return sReturn;
		}
		/// <summary>
		/// Loads only the header columns of row iID into this object, plus its children in header
		/// form within the level limit.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT DrugReasonDrug.IDX,DrugReasonDrug.XSource_IDX,DrugReasonDrug.XParent_IDX,DrugReasonDrug.XParent_TBL,DrugReasonDrug.XParent_OBJ,"+
				"DrugReasonDrug.XCreateTime,DrugReasonDrug.XTime,DrugReasonDrug.XOwner,DrugReasonDrug.XReadPrvg,DrugReasonDrug.XWritePrvg,DrugReasonDrug.XCurrent,"+
				"DrugReasonDrug.XStatus,DrugReasonDrug.DgName"+
				" FROM DrugReasonDrug WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}
		/// <summary>
		/// Header-only version of GetDBbyPar: current rows with parent key iPar.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT DrugReasonDrug.IDX,DrugReasonDrug.XSource_IDX,DrugReasonDrug.XParent_IDX,DrugReasonDrug.XParent_TBL,DrugReasonDrug.XParent_OBJ,"+
				"DrugReasonDrug.XCreateTime,DrugReasonDrug.XTime,DrugReasonDrug.XOwner,DrugReasonDrug.XReadPrvg,DrugReasonDrug.XWritePrvg,DrugReasonDrug.XCurrent,"+
				"DrugReasonDrug.XStatus,DrugReasonDrug.DgName from DrugReasonDrug where XParent_IDX = "+ iPar.ToString()+ " AND XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}
		/// <summary>
		/// sFilter is appended right after the FROM clause and followed by " AND ... XCurrent = 1",
		/// so it has to supply its own WHERE. For example, " WHERE DrugReasonDrug.XSource_IDX=3"
		/// gives "...from DrugReasonDrug  WHERE DrugReasonDrug.XSource_IDX=3 AND
		/// DrugReasonDrug.XCurrent = 1". With no filter, only current rows are read.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT DrugReasonDrug.IDX,DrugReasonDrug.XSource_IDX,DrugReasonDrug.XParent_IDX,DrugReasonDrug.XParent_TBL,DrugReasonDrug.XParent_OBJ,"+
				"DrugReasonDrug.XCreateTime,DrugReasonDrug.XTime,DrugReasonDrug.XOwner,DrugReasonDrug.XReadPrvg,DrugReasonDrug.XWritePrvg,DrugReasonDrug.XCurrent,"+
				"DrugReasonDrug.XStatus,DrugReasonDrug.DgName from DrugReasonDrug ";

			if (sFilter != null && sFilter != "")
				myQuery += sFilter + " AND DrugReasonDrug.XCurrent = 1";
			else
				myQuery += " WHERE DrugReasonDrug.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}
		/// <summary>
		/// The query already ends with "WHERE XCurrent = 1 ", so sFilter has to continue that
		/// condition, for example with an AND clause. IsDistinct true and nMax 10 start the query
		/// with "SELECT  DISTINCT TOP 10 DrugReasonDrug.IDX,..."; an nMax of zero or less adds no
		/// TOP.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT ";
			if (IsDistinct) myQuery += " DISTINCT";
			if (nMax > 0) myQuery += " TOP " + nMax.ToString();
			myQuery += " DrugReasonDrug.IDX,DrugReasonDrug.XSource_IDX,DrugReasonDrug.XParent_IDX,DrugReasonDrug.XParent_TBL,DrugReasonDrug.XParent_OBJ,"+
				"DrugReasonDrug.XCreateTime,DrugReasonDrug.XTime,DrugReasonDrug.XOwner,DrugReasonDrug.XReadPrvg,DrugReasonDrug.XWritePrvg,DrugReasonDrug.XCurrent,"+
				"DrugReasonDrug.XStatus,DrugReasonDrug.DgName from DrugReasonDrug WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "")
				myQuery += sFilter + " AND DrugReasonDrug.XCurrent = 1";
			else
				myQuery += " AND DrugReasonDrug.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// Replaces every $HEADFIELDS token in sQuery with the header column list, so the caller
		/// writes the rest of the query and the reader still gets its columns in order.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string myQuery = sQuery.Replace("$HEADFIELDS", "DrugReasonDrug.IDX,DrugReasonDrug.XSource_IDX,DrugReasonDrug.XParent_IDX,DrugReasonDrug.XParent_TBL,DrugReasonDrug.XParent_OBJ,"+
				"DrugReasonDrug.XCreateTime,DrugReasonDrug.XTime,DrugReasonDrug.XOwner,DrugReasonDrug.XReadPrvg,DrugReasonDrug.XWritePrvg,DrugReasonDrug.XCurrent,"+
				"DrugReasonDrug.XStatus,DrugReasonDrug.DgName");
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

			return 1;
		}

		/// <summary>
		/// Reads the first 13 columns by position, so the query must start with the header columns
		/// in GetDBHeadFields order. The text fields after DgName are left as they were, and each
		/// node gets children in header form through GetDBHeadbyPar.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGDrugReasonDrug adata;
			DGDrugReasonDrug bdata = null;

			SqlConnection myConn = new SqlConnection(connStr);
			SqlCommand myCom = new SqlCommand(myQuery, myConn);
			myConn.Open();
			SqlDataReader myReader = myCom.ExecuteReader();
			int nCounter = 0;
			while (myReader.Read())
			{
				if (nCounter == 0)
				{
					adata = this;
				}
				else
				{
					adata = new DGDrugReasonDrug();
				}
				nCounter++;

				if (bdata != null) bdata.next = adata;

				if (!myReader.IsDBNull(0)) adata.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) adata.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) adata.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) adata.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) adata.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) adata.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) adata.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) adata.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) adata.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) adata.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) adata.XCurrent = myReader.GetInt32(10);
				// Adding HeaderOnly to the stored status marks the node as partly loaded. For
				// example, a stored status read here ends up differing from the same row read by
				// GetDBbySql by exactly that enum value.
				if (!myReader.IsDBNull(11)) adata.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (!myReader.IsDBNull(12)) adata.DgName = myReader.GetString(12);
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					adata.aDrugReasonStudy = new DGDrugReasonStudy();
					adata.aDrugReasonStudy.GetDBHeadbyPar(connStr, adata.IDX, cLevel + 1, maxLevel);
				}

				bdata = adata;

			}
			myReader.Close();
			myConn.Close();

			return 1;

		}
		/// <summary>
		/// Same as the header reader above, but every node, the head included, is also added to
		/// aList. The list and the chain hold the same objects.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGDrugReasonDrug adata;
			DGDrugReasonDrug bdata = null;

			SqlConnection myConn = new SqlConnection(connStr);
			SqlCommand myCom = new SqlCommand(myQuery, myConn);
			myConn.Open();
			SqlDataReader myReader = myCom.ExecuteReader();
			int nCounter = 0;
			while (myReader.Read())
			{
				if (nCounter == 0)
				{
					adata = this;
				}
				else
				{
					adata = new DGDrugReasonDrug();
				}
				nCounter++;

				if (bdata != null) bdata.next = adata;

				if (!myReader.IsDBNull(0)) adata.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) adata.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) adata.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) adata.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) adata.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) adata.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) adata.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) adata.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) adata.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) adata.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) adata.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) adata.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (!myReader.IsDBNull(12)) adata.DgName = myReader.GetString(12);
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					adata.aDrugReasonStudy = new DGDrugReasonStudy();
					adata.aDrugReasonStudy.GetDBHeadbyPar(connStr, adata.IDX, cLevel + 1, maxLevel);
				}

				// The list gets the node after its children are loaded, so an entry already
				// carries its study list.
				aList.Add(adata);
				bdata = adata;

			}
			myReader.Close();
			myConn.Close();

			return 1;

		}

		// get the query to be processed.
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGDrugReasonDrug adata;
			DGDrugReasonDrug bdata = null;

			SqlConnection myConn = new SqlConnection(connStr);
			SqlCommand myCom = new SqlCommand(myQuery, myConn);
			myConn.Open();
			SqlDataReader myReader = myCom.ExecuteReader();
			int nCounter = 0;
			while (myReader.Read())
			{
				if (nCounter == 0)
				{
					adata = this;
				}
				else
				{
					adata = new DGDrugReasonDrug();
				}
				nCounter++;

				if (bdata != null) bdata.next = adata;

				if (!myReader.IsDBNull(0)) adata.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) adata.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) adata.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) adata.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) adata.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) adata.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) adata.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) adata.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) adata.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) adata.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) adata.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) adata.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) adata.DgName = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) adata.DgOrigin = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) adata.DgChar = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) adata.DgOrgan = myReader.GetString(15);
				if (!myReader.IsDBNull(16)) adata.DgPictureFile = myReader.GetString(16);
				if (!myReader.IsDBNull(17)) adata.DgVideoFile = myReader.GetString(17);
				if (maxLevel < 0 || cLevel + 1 < maxLevel)
				{
					adata.aDrugReasonStudy = new DGDrugReasonStudy();
					adata.aDrugReasonStudy.GetDBbyPar(connStr, adata.IDX, cLevel + 1, maxLevel);
				}

				aList.Add(adata);
				bdata = adata;

			}
			myReader.Close();
			myConn.Close();

			return 1;
		}

		// get a given records from database
		public void FindByDgName(
			string connStr,
			string sValue,
			int iSource,
			ArrayList aList)
		{
			string myQuery = "SELECT IDX from DrugReasonDrug where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()+ " AND DgName = @DgName";
			SqlConnection myConn = new SqlConnection(connStr);
			SqlCommand myCom = new SqlCommand(myQuery, myConn);
			SqlParameter DgName = new SqlParameter("@DgName", SqlDbType.NVarChar, 128);
			DgName.Value = sValue ?? "";
			myCom.Parameters.Add(DgName);
			myConn.Open();
			SqlDataReader myReader = myCom.ExecuteReader();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
			}
			myReader.Close();
			myConn.Close();
		}

		// get a given record from database
		public void FindByDgName(string connStr, string sValue, int iSource, int iParent)
		{
			string myQuery = "SELECT * from DrugReasonDrug where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()
				+ (iParent > 0 ? string.Format(" AND XParent_IDX=" + iParent.ToString()) : "")
				+ " AND DgName = N'" + (sValue ?? "").Replace("'", "''") + "'";
			GetDBbySql(connStr, myQuery, 0, -1);
		}
		// get the last one
		public DGDrugReasonDrug GetLast()
		{
			for (DGDrugReasonDrug aOne = this; aOne != null; aOne = aOne.next)
			{
				if (aOne.next == null) return aOne;
			}
			return null;
		}

		/// <summary>
		/// Copies bp's chain field by field into this object and new nodes created as needed,
		/// deep-copying each study list through its own XCopy. IDX and aParent are not copied, so
		/// nodes created here start with IDX 0. It returns 0 when bp is null and 1 otherwise.
		/// </summary>
		public int XCopy(DGDrugReasonDrug bp)
		{
			if (bp == null) return 0;
			int nCounter = 0;
			DGDrugReasonDrug bdata = null;
			DGDrugReasonDrug adata = this;
			for (DGDrugReasonDrug aOne = bp; aOne != null; aOne=aOne.next)
			{
				if (nCounter != 0)
				{
					adata = new DGDrugReasonDrug();
					// bdata is always set by the time this runs, because the first pass fills this
					// object and only later passes create nodes.
					bdata.next = adata;
				}
				nCounter++;

				adata.XSource_IDX = aOne.XSource_IDX;
				adata.XParent_IDX = aOne.XParent_IDX;
				adata.XParent_TBL = aOne.XParent_TBL;
				adata.XParent_OBJ = aOne.XParent_OBJ;
				adata.XCreateTime = aOne.XCreateTime;
				adata.XTime = aOne.XTime;
				adata.XOwner = aOne.XOwner;
				adata.XReadPrvg = aOne.XReadPrvg;
				adata.XWritePrvg = aOne.XWritePrvg;
				adata.XCurrent = aOne.XCurrent;
				adata.XStatus = aOne.XStatus;
				adata.DgName = aOne.DgName;
				adata.DgOrigin = aOne.DgOrigin;
				adata.DgChar = aOne.DgChar;
				adata.DgOrgan = aOne.DgOrgan;
				adata.DgPictureFile = aOne.DgPictureFile;
				adata.DgVideoFile = aOne.DgVideoFile;
				if (aOne.aDrugReasonStudy != null)
				{
					adata.aDrugReasonStudy = new DGDrugReasonStudy();
					adata.aDrugReasonStudy.XCopy(aOne.aDrugReasonStudy);
				}
				bdata = adata;
			}

			return 1;
		}

		/// <summary>
		/// Text dump with nind leading spaces per line; iopt above zero adds the bookkeeping
		/// fields. The study list prints two spaces deeper, and each sibling prints at the same
		/// depth after a blank line. A node without a positive IDX prints nothing, and so do the
		/// siblings after it.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string sInfo = "";
			if (!(IDX > 0)) return sInfo;

			string sInd = "";
			for (int j = 0; j < nind; j++) sInd += " ";
			sInfo += sInd + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
				sInfo += sInd + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				sInfo += sInd + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				sInfo += sInd + "XParent_TBL: " + XParent_TBL + "\r\n";
				sInfo += sInd + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) sInfo += sInd + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime != null) sInfo += sInd + "XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null) sInfo += sInd + "XOwner: " + XOwner + "\r\n";
				sInfo += sInd + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				sInfo += sInd + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				sInfo += sInd + "XCurrent: " + XCurrent.ToString() + "\r\n";
				sInfo += sInd + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			sInfo += sInd + "DgName: " + DgName + "\r\n";
			sInfo += sInd + "DgOrigin: " + DgOrigin + "\r\n";
			sInfo += sInd + "DgChar: " + DgChar + "\r\n";
			sInfo += sInd + "DgOrgan: " + DgOrgan + "\r\n";
			sInfo += sInd + "DgPictureFile: " + DgPictureFile + "\r\n";
			sInfo += sInd + "DgVideoFile: " + DgVideoFile + "\r\n";
			if (aDrugReasonStudy != null)
			{
				sInfo += sInd + "DrugReasonStudy:\r\n";
				sInfo += aDrugReasonStudy.ToString(nind + 2, iopt);
			}
			if (next != null) sInfo += "\r\n" + next.ToString(nind, iopt);
			return sInfo;
		}

		/// <summary>
		/// HTML dump with &amp;nbsp; indentation. It links the key with an href of the form
		/// "DGDrugReasonDrug:7", HTML-encodes the text fields, prints the study list two steps
		/// deeper and then the siblings. A node without a positive key returns an empty string.
		/// </summary>
		public string ToHTML(int nind)
		{
			string sInfo = "";

			if (!(IDX > 0)) return sInfo;

			string sInd = "";
			for (int j = 0; j < nind; j++) sInd += "&nbsp;";

			sInfo += "<P class=\"MsoNormal\"><span>" + sInd + "<b>*DrugReasonDrug: </b></span><a href=\"DGDrugReasonDrug:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			sInfo += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DgName: </b>" + System.Net.WebUtility.HtmlEncode(DgName) + "</span></P>";
			sInfo += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DgOrigin: </b>" + System.Net.WebUtility.HtmlEncode(DgOrigin) + "</span></P>";
			sInfo += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DgChar: </b>" + System.Net.WebUtility.HtmlEncode(DgChar) + "</span></P>";
			sInfo += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DgOrgan: </b>" + System.Net.WebUtility.HtmlEncode(DgOrgan) + "</span></P>";
			sInfo += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DgPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(DgPictureFile) + "</span></P>";
			sInfo += "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>DgVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(DgVideoFile) + "</span></P>";
			if (aDrugReasonStudy != null)
			{
				sInfo += aDrugReasonStudy.ToHTML(nind + 2);
			}

			if (next != null) sInfo += next.ToHTML(nind);
			return sInfo;
		}
		/// <summary>
		/// Plain-text dump that marks the row with a tag built from its key. IDX 7 gives
		/// "*DrugReasonDrug:&lt;&lt;7@DGDrugReasonDrug:7&gt;&gt;". Children print two spaces deeper
		/// and siblings at the same depth, and a node without a positive key ends the output.
		/// </summary>
		public string ToTagString(int nind)
		{
			string sInfo = "";

			if (!(IDX > 0)) return sInfo;

			string sInd = "";
			for (int j = 0; j < nind; j++) sInd += " ";

			sInfo += sInd + "*DrugReasonDrug:<<" + IDX.ToString() + "@DGDrugReasonDrug:" + IDX.ToString() + ">>\r\n";
			sInfo += sInd + "  DgName: " + DgName + "\r\n";
			sInfo += sInd + "  DgOrigin: " + DgOrigin + "\r\n";
			sInfo += sInd + "  DgChar: " + DgChar + "\r\n";
			sInfo += sInd + "  DgOrgan: " + DgOrgan + "\r\n";
			sInfo += sInd + "  DgPictureFile: " + DgPictureFile + "\r\n";
			sInfo += sInd + "  DgVideoFile: " + DgVideoFile + "\r\n";
			if (aDrugReasonStudy != null)
			{
				sInfo += aDrugReasonStudy.ToTagString(nind + 2);
			}

			if (next != null) sInfo += next.ToTagString(nind);
			return sInfo;
		}
	}
}
