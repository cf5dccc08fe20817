/*
 * Maps rows of the ExpertPAuthor table onto objects that also form a singly linked list through
 * the next field. The loaders run a query and copy the first row into the called instance, then
 * append a new instance for each further row. AddDB, EditDB and DeleteDB walk that chain and make
 * one stored-procedure call per node, each on its own connection. The head loaders read only the
 * first thirteen columns and add HeaderOnly to XStatus. ToXML, ToString, ToHTML and ToTagString
 * render a node and then recurse into next.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using Com.Torvilio;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.ExpertP
{
	/// <summary>
	/// Serializable, so runtime serialization carries every field, including the whole next chain
	/// and the aParent object.
	/// </summary>
	[Serializable()]
	public class DGExpertPAuthor
	{
		/// <summary>
		/// Database key of the row. Zero or less means the node is not stored: DeleteDB stops
		/// there, EditDB inserts instead of updating, and ToString, ToHTML and ToTagString render
		/// nothing from that node onward.
		/// </summary>
		public Int32 IDX;
		/// <summary>
		/// Matched against the iSource argument in both FindByAuName overloads.
		/// </summary>
		public Int32 XSource_IDX;
		/// <summary>
		/// Id of the parent subsection. Values of zero or less make GetParentData and GetParentStr
		/// skip the lookup. AddDB and EditDB overwrite this field on every node with the head
		/// node's value.
		/// </summary>
		public Int32 XParent_IDX;
		/// <summary>
		/// When null or empty, AddDB and EditDB set it to "ExpertPSubSection" and write that back
		/// into the node before sending it.
		/// </summary>
		public String XParent_TBL;
		/// <summary>
		/// Defaulted the same way to "DGExpertPSubSection" when null or empty on save.
		/// </summary>
		public String XParent_OBJ;
		/// <summary>
		/// Nullable, so a missing time is sent as SQL NULL and left out of the ToXML and ToString
		/// output.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public String XOwner;
		public Int32 XReadPrvg;
		public Int32 XWritePrvg;
		/// <summary>
		/// The lookup queries keep only rows where this column equals 1. CopyDB takes a replacement
		/// value for it.
		/// </summary>
		public Int32 XCurrent;
		/// <summary>
		/// The head loaders store the database value plus HeaderOnly here, so a partly loaded node
		/// can be told apart from a full one.
		/// </summary>
		public Int32 XStatus;
		/// <summary>
		/// Lookup key for FindByName (together with AuID) and for both FindByAuName overloads.
		/// </summary>
		public String AuName;
		public String AuTitle;
		public String AuCompany;
		public String AuID;
		public String AuPictureFile;

		/// <summary>
		/// Next node of the chain, or null at the end. The loaders link nodes in row order, and
		/// every method that walks the list follows this field.
		/// </summary>
		public DGExpertPAuthor next;
		/// <summary>
		/// Walks this node and all following nodes. For each one it calls Helper.RemoveLink and
		/// then Helper.SetLink on AuCompany by reference with aList. Removal runs before setting on
		/// each node.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			DGExpertPAuthor p = this;
			while (p != null)
			{
				Helper.RemoveLink(ref p.AuCompany);
				Helper.SetLink(ref p.AuCompany, aList);
				p = p.next;
			}
		}


		/// <summary>
		/// Filled only by GetParentData. It stays null until that call finds a positive
		/// XParent_IDX.
		/// </summary>
		public DGExpertPSubSection aParent = null;
		/// <summary>
		/// Stamps both times with the local current time and copies owner, privileges, current flag
		/// and active status from the global settings. The loaders assign only non-NULL columns, so
		/// a NULL column leaves these defaults in place.
		/// </summary>
		public DGExpertPAuthor()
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
		/// Re-applies the constructor defaults to an existing instance. IDX, the Au fields, aParent
		/// and next are not touched.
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
		/// Creates a fresh DGExpertPSubSection and loads it by XParent_IDX, passing the level
		/// arguments through unchanged. When XParent_IDX is zero or less, aParent keeps whatever it
		/// held before.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent = new DGExpertPSubSection();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);

			}
		}
		/// <summary>
		/// Returns "" when there is no parent. Otherwise it asks a temporary DGExpertPSubSection
		/// for its display string for XParent_IDX, without storing that object in aParent.
		/// </summary>
		public string GetParentStr(string connStr)
		{
			if (XParent_IDX <= 0)
				return "";

			DGExpertPSubSection tModule = new DGExpertPSubSection();
			return tModule.GetDisplayStr(connStr, XParent_IDX);
		}
		/// <summary>
		/// Builds an XML fragment per node: a DGExpertPAuthor element wrapping a self-closing
		/// DGExpertPAuthortop element whose attributes hold the fields. The optional sTag wraps the
		/// result. With iOne 0 the method recurses into next with an empty tag, so the wrapper
		/// encloses the whole chain once. Example: sTag "A" with two nodes gives "&lt;A&gt;
		/// &lt;DGExpertPAuthor&gt; …/&gt;&lt;/DGExpertPAuthor&gt;  &lt;DGExpertPAuthor&gt;
		/// …&lt;/DGExpertPAuthor&gt; &lt;/A&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string myX = "";
			// A null or empty sTag adds no wrapper element, both here and at the closing step
			// below.
			if (sTag != "" && sTag != null)
			{
				myX += "<" + sTag + "> ";
			}
			myX += "<DGExpertPAuthor> ";
			myX += "<DGExpertPAuthortop ";
			myX += "IDX='" + IDX + "' ";
			// The bookkeeping attributes appear only when iHead is positive. IDX and the author
			// fields are written either way.
			if (iHead > 0)
			{
				myX += "XSource_IDX='" + XSource_IDX + "' ";
				myX += "XParent_IDX='" + XParent_IDX + "' ";
				myX += "XParent_TBL='" + XParent_TBL + "' ";
				myX += "XParent_OBJ='" + XParent_OBJ + "' ";
				// The dates go through default DateTime formatting, so their text follows the
				// current culture.
				if (XCreateTime != null) myX += "XCreateTime='" + XCreateTime + "' ";
				if (XTime != null) myX += "XTime='" + XTime + "' ";
				if (XOwner != null) myX += "XOwner='" + XOwner + "' ";
				myX += "XReadPrvg='" + XReadPrvg + "' ";
				myX += "XWritePrvg='" + XWritePrvg + "' ";
				myX += "XCurrent='" + XCurrent + "' ";
				myX += "XStatus='" + XStatus + "' ";
			}
			// The author fields pass through SecurityElement.Escape, which turns quotes,
			// ampersands and angle brackets into XML entities so the value stays inside its
			// single-quoted attribute. Null fields are omitted rather than written empty.
			if (AuName != null) myX += "AuName='" + System.Security.SecurityElement.Escape(AuName) + "' ";
			if (AuTitle != null) myX += "AuTitle='" + System.Security.SecurityElement.Escape(AuTitle) + "' ";
			if (AuCompany != null) myX += "AuCompany='" + System.Security.SecurityElement.Escape(AuCompany) + "' ";
			if (AuID != null) myX += "AuID='" + System.Security.SecurityElement.Escape(AuID) + "' ";
			if (AuPictureFile != null) myX += "AuPictureFile='" + System.Security.SecurityElement.Escape(AuPictureFile) + "' ";
			myX += "/>";
			myX += "</DGExpertPAuthor> ";
			// A nonzero iOne limits the output to this single node.
			if (iOne == 0 && next != null)
				myX += " " + next.ToXML(iOne, "",iHead);
			if (sTag != "" && sTag != null)
			{
				myX += "</" + sTag + "> ";
			}
			return myX;
		}
		/// <summary>
		/// Inserts every node of the chain through ExpertPAuthorAdd and stores each returned id in
		/// that node's IDX. It returns the first positive id: for returned ids 0, 12 and 13 the
		/// result is 12, and if none is positive the result is the last id returned.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int nid;
			int nret = 0;
			string sname;
			DGExpertPAuthor dp = this;
			// Taken once from the head node before the loop, so every node is saved under the same
			// parent as the head.
			int nPar = this.XParent_IDX;
			while (dp != null)
			{
				dp.XParent_IDX = nPar;

				// Each node gets its own connection, which is opened just for the single command
				// and closed after it.
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("ExpertPAuthorAdd", conn);
				cmd.CommandType = CommandType.StoredProcedure;

				// The stored procedure's return value arrives through this parameter and is read
				// as the new row id.
				SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameter.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(parameter);
				// The defaults are written into the node itself, so the in-memory chain matches
				// what was saved.
				if (String.IsNullOrEmpty(dp.XParent_TBL)) dp.XParent_TBL = "ExpertPSubSection";
				if (String.IsNullOrEmpty(dp.XParent_OBJ)) dp.XParent_OBJ = "DGExpertPSubSection";

				SqlParameter Par_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				Par_XSource_IDX.Value = dp.XSource_IDX;
				cmd.Parameters.Add(Par_XSource_IDX);

				SqlParameter Par_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				Par_XParent_IDX.Value = dp.XParent_IDX;
				cmd.Parameters.Add(Par_XParent_IDX);

				SqlParameter Par_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				// A null string is sent as DBNull so the procedure receives SQL NULL rather than
				// an empty value.
				if (dp.XParent_TBL == null) Par_XParent_TBL.Value = System.DBNull.Value;
				else Par_XParent_TBL.Value = dp.XParent_TBL;
				cmd.Parameters.Add(Par_XParent_TBL);

				SqlParameter Par_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (dp.XParent_OBJ == null) Par_XParent_OBJ.Value = System.DBNull.Value;
				else Par_XParent_OBJ.Value = dp.XParent_OBJ;
				cmd.Parameters.Add(Par_XParent_OBJ);

				SqlParameter Par_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (dp.XCreateTime == null) Par_XCreateTime.Value = System.DBNull.Value;
				else Par_XCreateTime.Value = dp.XCreateTime;
				cmd.Parameters.Add(Par_XCreateTime);

				SqlParameter Par_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (dp.XTime == null) Par_XTime.Value = System.DBNull.Value;
				else Par_XTime.Value = dp.XTime;
				cmd.Parameters.Add(Par_XTime);

				SqlParameter Par_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (dp.XOwner == null) Par_XOwner.Value = System.DBNull.Value;
				else Par_XOwner.Value = dp.XOwner;
				cmd.Parameters.Add(Par_XOwner);

				SqlParameter Par_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				Par_XReadPrvg.Value = dp.XReadPrvg;
				cmd.Parameters.Add(Par_XReadPrvg);

				SqlParameter Par_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				Par_XWritePrvg.Value = dp.XWritePrvg;
				cmd.Parameters.Add(Par_XWritePrvg);

				SqlParameter Par_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				Par_XCurrent.Value = dp.XCurrent;
				cmd.Parameters.Add(Par_XCurrent);

				SqlParameter Par_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				Par_XStatus.Value = dp.XStatus;
				cmd.Parameters.Add(Par_XStatus);

				// The declared sizes (128, 256, 64, 1024) set how many characters of each input
				// value the client sends.
				SqlParameter Par_AuName = new SqlParameter("@AuName", SqlDbType.NVarChar, 128);
				if (dp.AuName == null) Par_AuName.Value = System.DBNull.Value;
				else Par_AuName.Value = dp.AuName;
				cmd.Parameters.Add(Par_AuName);

				SqlParameter Par_AuTitle = new SqlParameter("@AuTitle", SqlDbType.NVarChar, 256);
				if (dp.AuTitle == null) Par_AuTitle.Value = System.DBNull.Value;
				else Par_AuTitle.Value = dp.AuTitle;
				cmd.Parameters.Add(Par_AuTitle);

				SqlParameter Par_AuCompany = new SqlParameter("@AuCompany", SqlDbType.NVarChar, 256);
				if (dp.AuCompany == null) Par_AuCompany.Value = System.DBNull.Value;
				else Par_AuCompany.Value = dp.AuCompany;
				cmd.Parameters.Add(Par_AuCompany);

				SqlParameter Par_AuID = new SqlParameter("@AuID", SqlDbType.NVarChar, 64);
				if (dp.AuID == null) Par_AuID.Value = System.DBNull.Value;
				else Par_AuID.Value = dp.AuID;
				cmd.Parameters.Add(Par_AuID);

				SqlParameter Par_AuPictureFile = new SqlParameter("@AuPictureFile", SqlDbType.NVarChar, 1024);
				if (dp.AuPictureFile == null) Par_AuPictureFile.Value = System.DBNull.Value;
				else Par_AuPictureFile.Value = dp.AuPictureFile;
				cmd.Parameters.Add(Par_AuPictureFile);

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
				// The return-value parameter is filled once ExecuteNonQuery completes. The cast
				// assumes the procedure returned an integer.
				nid = (int)parameter.Value;
				dp.IDX = nid;
				// nret keeps the first positive id and ignores later ones.
				if (nret <= 0)
					nret = nid;
				dp = dp.next;
			}
			return nret;
		}


		/// <summary>
		/// Asks ExpertPAuthorCopy to copy row iIDX with the given current flag and status, and
		/// returns the procedure's return value. The instance's own fields play no part. Returns 0
		/// without touching the database when iIDX is zero or less.
		/// </summary>
		public Int32 CopyDB(string connStr, Int32 iIDX, Int32 iCurrent, Int32 iStatus)
		{
			if (iIDX <= 0)
				return 0;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand("ExpertPAuthorCopy", conn);
			cmd.CommandType = CommandType.StoredProcedure;

			SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			parameter.Direction = ParameterDirection.ReturnValue;
			cmd.Parameters.Add(parameter);

			SqlParameter Par_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			Par_IDX.Value = iIDX;
			cmd.Parameters.Add(Par_IDX);

			SqlParameter Par_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			Par_XCurrent.Value = iCurrent;
			cmd.Parameters.Add(Par_XCurrent);

			SqlParameter Par_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			Par_XStatus.Value = iStatus;
			cmd.Parameters.Add(Par_XStatus);

			conn.Open();
			cmd.ExecuteNonQuery();
			int nret = (int)parameter.Value;
			conn.Close();

			return nret;
		}
		/// <summary>
		/// Doubles single quotes so the value stays inside an N'…' literal, and maps null to "".
		/// Example: it's becomes it''s.
		/// </summary>
		private static string SqlText(string s)
		{
			return s == null ? "" : s.Replace("'", "''");
		}
		/// <summary>
		/// Loads, into a throwaway instance, the current rows under iParent whose AuName equals
		/// sName and AuID equals sContent. It returns that instance's IDX: the first row's id, or 0
		/// when nothing matches.
		/// </summary>
		public int FindByName(string connStr, string sName,string sContent, int iParent)
		{
			string myQuery = "SELECT * from [ExpertPAuthor] where XCurrent = 1 AND XParent_IDX=" + iParent + " AND [AuName] = N'" + SqlText(sName) + "' AND [AuID] = N'" + Helper.MakeGoodSqlValue(sContent)+"'";
			DGExpertPAuthor dp = new DGExpertPAuthor();
			dp.GetDBbySql(connStr, myQuery, 0, -1);
			return dp.IDX;
		}

		/// <summary>
		/// Saves every node of the chain. A node with a positive IDX is updated through
		/// ExpertPAuthorEdit; any other node is inserted through ExpertPAuthorAdd. Each node's IDX
		/// is then replaced by the procedure's return value. Like AddDB, it returns the first
		/// positive id, and every node takes the head's parent id.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			DGExpertPAuthor dp = this;
			int nret = 0;
			int nret0 = 0;
			string sname = "";
			int nPar = this.XParent_IDX;

			while (dp != null)
			{
				dp.XParent_IDX = nPar;
				// With fCheckName set, IDX is replaced by a name-and-AuID lookup under the parent.
				// A miss sets IDX to 0, so that node is inserted even if it held an id before.
				if (fCheckName) dp.IDX = FindByName(connStr, (dp.AuName), dp.AuID, dp.XParent_IDX);

				SqlConnection conn = new SqlConnection(connStr);
				SqlConnection conn2 = new SqlConnection(connStr);
				sname = "ExpertPAuthorAdd";
				// The procedure is chosen per node, so one chain can mix inserts and updates.
				if (dp.IDX > 0)
					sname = "ExpertPAuthorEdit";

				SqlCommand cmd = new SqlCommand(sname, conn2);
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameter.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(parameter);
				if (String.IsNullOrEmpty(dp.XParent_TBL)) dp.XParent_TBL = "ExpertPSubSection";
				if (String.IsNullOrEmpty(dp.XParent_OBJ)) dp.XParent_OBJ = "DGExpertPSubSection";

				SqlParameter Par_XSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
				Par_XSource_IDX.Value = dp.XSource_IDX;
				cmd.Parameters.Add(Par_XSource_IDX);

				SqlParameter Par_XParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				Par_XParent_IDX.Value = dp.XParent_IDX;
				cmd.Parameters.Add(Par_XParent_IDX);

				SqlParameter Par_XParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
				if (dp.XParent_TBL == null) Par_XParent_TBL.Value = System.DBNull.Value;
				else Par_XParent_TBL.Value = dp.XParent_TBL;
				cmd.Parameters.Add(Par_XParent_TBL);

				SqlParameter Par_XParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
				if (dp.XParent_OBJ == null) Par_XParent_OBJ.Value = System.DBNull.Value;
				else Par_XParent_OBJ.Value = dp.XParent_OBJ;
				cmd.Parameters.Add(Par_XParent_OBJ);

				SqlParameter Par_XCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (dp.XCreateTime == null) Par_XCreateTime.Value = System.DBNull.Value;
				else Par_XCreateTime.Value = dp.XCreateTime;
				cmd.Parameters.Add(Par_XCreateTime);

				SqlParameter Par_XTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (dp.XTime == null) Par_XTime.Value = System.DBNull.Value;
				else Par_XTime.Value = dp.XTime;
				cmd.Parameters.Add(Par_XTime);

				SqlParameter Par_XOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
				if (dp.XOwner == null) Par_XOwner.Value = System.DBNull.Value;
				else Par_XOwner.Value = dp.XOwner;
				cmd.Parameters.Add(Par_XOwner);

				SqlParameter Par_XReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				Par_XReadPrvg.Value = dp.XReadPrvg;
				cmd.Parameters.Add(Par_XReadPrvg);

				SqlParameter Par_XWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				Par_XWritePrvg.Value = dp.XWritePrvg;
				cmd.Parameters.Add(Par_XWritePrvg);

				SqlParameter Par_XCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				Par_XCurrent.Value = dp.XCurrent;
				cmd.Parameters.Add(Par_XCurrent);

				SqlParameter Par_XStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				Par_XStatus.Value = dp.XStatus;
				cmd.Parameters.Add(Par_XStatus);

				SqlParameter Par_AuName = new SqlParameter("@AuName", SqlDbType.NVarChar, 128);
				if (dp.AuName == null) Par_AuName.Value = System.DBNull.Value;
				else Par_AuName.Value = dp.AuName;
				cmd.Parameters.Add(Par_AuName);

				SqlParameter Par_AuTitle = new SqlParameter("@AuTitle", SqlDbType.NVarChar, 256);
				if (dp.AuTitle == null) Par_AuTitle.Value = System.DBNull.Value;
				else Par_AuTitle.Value = dp.AuTitle;
				cmd.Parameters.Add(Par_AuTitle);

				SqlParameter Par_AuCompany = new SqlParameter("@AuCompany", SqlDbType.NVarChar, 256);
				if (dp.AuCompany == null) Par_AuCompany.Value = System.DBNull.Value;
				else Par_AuCompany.Value = dp.AuCompany;
				cmd.Parameters.Add(Par_AuCompany);

				SqlParameter Par_AuID = new SqlParameter("@AuID", SqlDbType.NVarChar, 64);
				if (dp.AuID == null) Par_AuID.Value = System.DBNull.Value;
				else Par_AuID.Value = dp.AuID;
				cmd.Parameters.Add(Par_AuID);

				SqlParameter Par_AuPictureFile = new SqlParameter("@AuPictureFile", SqlDbType.NVarChar, 1024);
				if (dp.AuPictureFile == null) Par_AuPictureFile.Value = System.DBNull.Value;
				else Par_AuPictureFile.Value = dp.AuPictureFile;
				cmd.Parameters.Add(Par_AuPictureFile);

				// Only the update call receives @IDX, which identifies the row to change.
				if (dp.IDX > 0)
				{
					SqlParameter Par_eIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
					Par_eIDX.Value = dp.IDX;
					cmd.Parameters.Add(Par_eIDX);
				}

				conn2.Open();
				cmd.ExecuteNonQuery();
				conn2.Close();
				nret = (int)parameter.Value;
				if (nret0 <= 0)
					nret0 = nret;
				// After an insert this becomes the new id. After an update it is whatever the edit
				// procedure returns.
				dp.IDX = nret;
				dp = dp.next;
			}
			// Logs the procedure name used for the last node, the head's AuName and the returned
			// id.
			Console.WriteLine("DGExpertPAuthor {0} {1}  => {2}",sname, this.AuName,nret0);
			return nret0;
		}

		/// <summary>
		/// Calls ExpertPAuthorDelete for each node in order and ignores the procedure's return
		/// value. It stops and returns 0 at the first node whose IDX is zero or less, so for ids 4,
		/// 0 and 7, row 4 is deleted and 7 is not. It returns 1 when every node was sent.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			DGExpertPAuthor dp = this;
			while (dp != null)
			{
				if (dp.IDX <= 0)
					return 0;

				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("ExpertPAuthorDelete", conn);
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter parameter = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parameter.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(parameter);

				SqlParameter Par_IDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
				Par_IDX.Value = dp.IDX;
				cmd.Parameters.Add(Par_IDX);

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
				dp = dp.next;
			}
			return 1;
		}
		/// <summary>
		/// Returns the id, followed by " : " and the AuName of the current row with that id.
		/// Example: id 42 with AuName "Editor" gives "42 : Editor". When no current row exists, or
		/// its name is NULL, the result is just "42".
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{

			string ret = iID.ToString();
			string sql = "SELECT AuName FROM ExpertPAuthor WHERE XCurrent=1 AND IDX="+iID;
			SqlConnection Conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(sql, Conn);
			Conn.Open();
			SqlDataReader dr = cmd.ExecuteReader();
			while (dr.Read())
			{
				// Each row read appends its own name part, and a NULL name adds nothing.
				if (!dr.IsDBNull(0)) ret += " : "+dr.GetString(0);
			}
			dr.Close();
			Conn.Close();
			return ret;
		}


		/// <summary>
		/// Loads the row with this id regardless of XCurrent and always returns 1. When no row
		/// matches, the instance is left unchanged.
		/// </summary>
		public int GetDB(string connStr, Int32 iID, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT * FROM ExpertPAuthor WHERE IDX=" + iID;
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Loads the row iID and then every other row sharing its XParent_IDX, with no XCurrent
		/// filter. The subquery finds the parent, and "IDX != iID" keeps the row itself from
		/// appearing twice.
		/// </summary>
		public int GetDBx(string connStr, Int32 iID, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT * FROM ExpertPAuthor WHERE IDX=" + iID + 
				" UNION ALL SELECT * FROM ExpertPAuthor WHERE XPARENT_IDX IN "+
				" (SELECT XPARENT_IDX FROM ExpertPAuthor WHERE IDX=" + iID + ")"+
				" AND IDX != " + iID;
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Loads all current rows whose parent is iPar into this chain and always returns 1.
		/// </summary>
		public int GetDBbyPar(string connStr, Int32 iPar, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT * from ExpertPAuthor where XParent_IDX = " + iPar + " AND XCurrent = 1";
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Shared full loader. The first row fills this instance; each further row gets a new
		/// instance, linked to the previous one through next. Columns are read by position 0 to 16,
		/// so the query must return the table's columns in exactly this order, as SELECT * does.
		/// When no row is returned, nothing changes.
		/// </summary>
		public int GetDBbySql(string connStr, String myQuery, int cLevel, int maxLevel)
		{
			DGExpertPAuthor dp;
			DGExpertPAuthor dp2 = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();

			SqlDataReader dr = cmd.ExecuteReader();
			int jj = 0;
			// Trace for three rows: jj 0 reuses this, jj 1 and jj 2 create nodes A and B, and dp2
			// links this.next to A and A.next to B.
			while (dr.Read())
			{
				if (jj == 0) dp = this;
				else dp = new DGExpertPAuthor();
				jj++;
				if (dp2 != null) dp2.next = dp;
				// A NULL column is skipped, so the field keeps its earlier value, which on new
				// nodes is the constructor default.
				if (!dr.IsDBNull(0)) dp.IDX = dr.GetInt32(0);
				if (!dr.IsDBNull(1)) dp.XSource_IDX = dr.GetInt32(1);
				if (!dr.IsDBNull(2)) dp.XParent_IDX = dr.GetInt32(2);
				if (!dr.IsDBNull(3)) dp.XParent_TBL = dr.GetString(3);
				if (!dr.IsDBNull(4)) dp.XParent_OBJ = dr.GetString(4);
				if (!dr.IsDBNull(5)) dp.XCreateTime = dr.GetDateTime(5);
				if (!dr.IsDBNull(6)) dp.XTime = dr.GetDateTime(6);
				if (!dr.IsDBNull(7)) dp.XOwner = dr.GetString(7);
				if (!dr.IsDBNull(8)) dp.XReadPrvg = dr.GetInt32(8);
				if (!dr.IsDBNull(9)) dp.XWritePrvg = dr.GetInt32(9);
				if (!dr.IsDBNull(10)) dp.XCurrent = dr.GetInt32(10);
				if (!dr.IsDBNull(11)) dp.XStatus = dr.GetInt32(11);
				if (!dr.IsDBNull(12)) dp.AuName = dr.GetString(12);
				if (!dr.IsDBNull(13)) dp.AuTitle = dr.GetString(13);
				if (!dr.IsDBNull(14)) dp.AuCompany = dr.GetString(14);
				if (!dr.IsDBNull(15)) dp.AuID = dr.GetString(15);
				if (!dr.IsDBNull(16)) dp.AuPictureFile = dr.GetString(16);
				dp2 = dp;
			}
			dr.Close();
			conn.Close();
			return 1;
		}


		/// <summary>
		/// Returns the thirteen-column list the head loaders select, qualified with the table name
		/// and ending at AuName.
		/// </summary>
		public string GetDBHeadFields()
		{
			return "ExpertPAuthor.IDX,ExpertPAuthor.XSource_IDX,ExpertPAuthor.XParent_IDX,ExpertPAuthor.XParent_TBL,ExpertPAuthor.XParent_OBJ,ExpertPAuthor.XCreateTime,ExpertPAuthor.XTime,ExpertPAuthor.XOwner,ExpertPAuthor.XReadPrvg,ExpertPAuthor.XWritePrvg,ExpertPAuthor.XCurrent,ExpertPAuthor.XStatus,ExpertPAuthor.AuName";
		}

		/// <summary>
		/// Loads the header columns of the row with this id, regardless of XCurrent.
		/// </summary>
		public int GetDBHead(string connStr, Int32 iID, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT ExpertPAuthor.IDX,ExpertPAuthor.XSource_IDX,ExpertPAuthor.XParent_IDX,ExpertPAuthor.XParent_TBL,ExpertPAuthor.XParent_OBJ,ExpertPAuthor.XCreateTime,ExpertPAuthor.XTime,ExpertPAuthor.XOwner,ExpertPAuthor.XReadPrvg,ExpertPAuthor.XWritePrvg,ExpertPAuthor.XCurrent,ExpertPAuthor.XStatus,ExpertPAuthor.AuName"+
			" FROM ExpertPAuthor WHERE IDX=" + iID;
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Loads the header columns of all current rows under iPar.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, Int32 iPar, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT ExpertPAuthor.IDX,ExpertPAuthor.XSource_IDX,ExpertPAuthor.XParent_IDX,ExpertPAuthor.XParent_TBL,ExpertPAuthor.XParent_OBJ,ExpertPAuthor.XCreateTime,ExpertPAuthor.XTime,ExpertPAuthor.XOwner,ExpertPAuthor.XReadPrvg,ExpertPAuthor.XWritePrvg,ExpertPAuthor.XCurrent,ExpertPAuthor.XStatus,ExpertPAuthor.AuName"+
			" from ExpertPAuthor where XParent_IDX = " + iPar + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// sFilter is appended straight after "from ExpertPAuthor ", so it must supply its own
		/// WHERE clause. Example: "WHERE AuName LIKE N'A%'" yields "… from ExpertPAuthor WHERE
		/// AuName LIKE N'A%' AND ExpertPAuthor.XCurrent = 1". An empty filter yields just the
		/// XCurrent condition.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT ExpertPAuthor.IDX,ExpertPAuthor.XSource_IDX,ExpertPAuthor.XParent_IDX,ExpertPAuthor.XParent_TBL,ExpertPAuthor.XParent_OBJ,ExpertPAuthor.XCreateTime,ExpertPAuthor.XTime,ExpertPAuthor.XOwner,ExpertPAuthor.XReadPrvg,ExpertPAuthor.XWritePrvg,ExpertPAuthor.XCurrent,ExpertPAuthor.XStatus,ExpertPAuthor.AuName"+
			" from ExpertPAuthor ";
			if (sFilter != null && sFilter != "") myQuery += sFilter + " AND ExpertPAuthor.XCurrent = 1";
			else myQuery += " WHERE ExpertPAuthor.XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// The WHERE clause is already present here, so sFilter must begin with a connective such
		/// as AND. Example: IsDistinct true and nMax 10 with no filter gives "SELECT  DISTINCT TOP
		/// 10 … from ExpertPAuthor WHERE XCurrent = 1  AND ExpertPAuthor.XCurrent = 1". An nMax of
		/// zero or less adds no TOP.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			String myQuery = "SELECT ";
			if (IsDistinct) myQuery += " DISTINCT";
			if (nMax > 0) myQuery += " TOP " + nMax;
			myQuery += " ExpertPAuthor.IDX,ExpertPAuthor.XSource_IDX,ExpertPAuthor.XParent_IDX,ExpertPAuthor.XParent_TBL,ExpertPAuthor.XParent_OBJ,ExpertPAuthor.XCreateTime,ExpertPAuthor.XTime,ExpertPAuthor.XOwner,ExpertPAuthor.XReadPrvg,ExpertPAuthor.XWritePrvg,ExpertPAuthor.XCurrent,ExpertPAuthor.XStatus,ExpertPAuthor.AuName"+
			" from ExpertPAuthor WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "") myQuery += sFilter + " AND ExpertPAuthor.XCurrent = 1";
			else myQuery += " AND ExpertPAuthor.XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Replaces every "$HEADFIELDS" in the caller's query with the header column list and loads
		/// the result. A null sQuery throws at Replace.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string myQuery = sQuery.Replace("$HEADFIELDS", "ExpertPAuthor.IDX,ExpertPAuthor.XSource_IDX,ExpertPAuthor.XParent_IDX,ExpertPAuthor.XParent_TBL,ExpertPAuthor.XParent_OBJ,ExpertPAuthor.XCreateTime,ExpertPAuthor.XTime,ExpertPAuthor.XOwner,ExpertPAuthor.XReadPrvg,ExpertPAuthor.XWritePrvg,ExpertPAuthor.XCurrent,ExpertPAuthor.XStatus,ExpertPAuthor.AuName");
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Head loader. It chains rows like GetDBbySql but reads only positions 0 to 12, so
		/// AuTitle, AuCompany, AuID and AuPictureFile keep their previous values. XStatus receives
		/// the stored status plus HeaderOnly.
		/// </summary>
		public int GetDBHeadbySql(string connStr, String myQuery, int cLevel, int maxLevel)
		{
			DGExpertPAuthor dp;
			DGExpertPAuthor dp2 = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();

			SqlDataReader dr = cmd.ExecuteReader();
			int jj = 0;
			while (dr.Read())
			{
				if (jj == 0) dp = this;
				else dp = new DGExpertPAuthor();
				jj++;
				if (dp2 != null) dp2.next = dp;
				if (!dr.IsDBNull(0)) dp.IDX = dr.GetInt32(0);
				if (!dr.IsDBNull(1)) dp.XSource_IDX = dr.GetInt32(1);
				if (!dr.IsDBNull(2)) dp.XParent_IDX = dr.GetInt32(2);
				if (!dr.IsDBNull(3)) dp.XParent_TBL = dr.GetString(3);
				if (!dr.IsDBNull(4)) dp.XParent_OBJ = dr.GetString(4);
				if (!dr.IsDBNull(5)) dp.XCreateTime = dr.GetDateTime(5);
				if (!dr.IsDBNull(6)) dp.XTime = dr.GetDateTime(6);
				if (!dr.IsDBNull(7)) dp.XOwner = dr.GetString(7);
				if (!dr.IsDBNull(8)) dp.XReadPrvg = dr.GetInt32(8);
				if (!dr.IsDBNull(9)) dp.XWritePrvg = dr.GetInt32(9);
				if (!dr.IsDBNull(10)) dp.XCurrent = dr.GetInt32(10);
				if (!dr.IsDBNull(11)) dp.XStatus = dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (!dr.IsDBNull(12)) dp.AuName = dr.GetString(12);
				dp2 = dp;
			}
			dr.Close();
			conn.Close();
			return 1;
		}
		/// <summary>
		/// Same header load, and every node (this one first) is also added to aList. The list and
		/// the chain then hold the same objects in row order.
		/// </summary>
		public int GetDBHeadbySql(string connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			DGExpertPAuthor dp;
			DGExpertPAuthor dp2 = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();

			SqlDataReader dr = cmd.ExecuteReader();
			int jj = 0;
			while (dr.Read())
			{
				if (jj == 0) dp = this;
				else dp = new DGExpertPAuthor();
				jj++;
				if (dp2 != null) dp2.next = dp;
				if (!dr.IsDBNull(0)) dp.IDX = dr.GetInt32(0);
				if (!dr.IsDBNull(1)) dp.XSource_IDX = dr.GetInt32(1);
				if (!dr.IsDBNull(2)) dp.XParent_IDX = dr.GetInt32(2);
				if (!dr.IsDBNull(3)) dp.XParent_TBL = dr.GetString(3);
				if (!dr.IsDBNull(4)) dp.XParent_OBJ = dr.GetString(4);
				if (!dr.IsDBNull(5)) dp.XCreateTime = dr.GetDateTime(5);
				if (!dr.IsDBNull(6)) dp.XTime = dr.GetDateTime(6);
				if (!dr.IsDBNull(7)) dp.XOwner = dr.GetString(7);
				if (!dr.IsDBNull(8)) dp.XReadPrvg = dr.GetInt32(8);
				if (!dr.IsDBNull(9)) dp.XWritePrvg = dr.GetInt32(9);
				if (!dr.IsDBNull(10)) dp.XCurrent = dr.GetInt32(10);
				if (!dr.IsDBNull(11)) dp.XStatus = dr.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
				if (!dr.IsDBNull(12)) dp.AuName = dr.GetString(12);
				aList.Add(dp);
				dp2 = dp;
			}
			dr.Close();
			conn.Close();
			return 1;

		}
		/// <summary>
		/// Full seventeen-column load that, like the head variant above, also adds each node, this
		/// one first, to aList.
		/// </summary>
		public int GetDBbySql(string connStr, String myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
		{
			DGExpertPAuthor dp;
			DGExpertPAuthor dp2 = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();

			SqlDataReader dr = cmd.ExecuteReader();
			int jj = 0;
			while (dr.Read())
			{
				if (jj == 0) dp = this;
				else dp = new DGExpertPAuthor();
				jj++;
				if (dp2 != null) dp2.next = dp;
				if (!dr.IsDBNull(0)) dp.IDX = dr.GetInt32(0);
				if (!dr.IsDBNull(1)) dp.XSource_IDX = dr.GetInt32(1);
				if (!dr.IsDBNull(2)) dp.XParent_IDX = dr.GetInt32(2);
				if (!dr.IsDBNull(3)) dp.XParent_TBL = dr.GetString(3);
				if (!dr.IsDBNull(4)) dp.XParent_OBJ = dr.GetString(4);
				if (!dr.IsDBNull(5)) dp.XCreateTime = dr.GetDateTime(5);
				if (!dr.IsDBNull(6)) dp.XTime = dr.GetDateTime(6);
				if (!dr.IsDBNull(7)) dp.XOwner = dr.GetString(7);
				if (!dr.IsDBNull(8)) dp.XReadPrvg = dr.GetInt32(8);
				if (!dr.IsDBNull(9)) dp.XWritePrvg = dr.GetInt32(9);
				if (!dr.IsDBNull(10)) dp.XCurrent = dr.GetInt32(10);
				if (!dr.IsDBNull(11)) dp.XStatus = dr.GetInt32(11);
				if (!dr.IsDBNull(12)) dp.AuName = dr.GetString(12);
				if (!dr.IsDBNull(13)) dp.AuTitle = dr.GetString(13);
				if (!dr.IsDBNull(14)) dp.AuCompany = dr.GetString(14);
				if (!dr.IsDBNull(15)) dp.AuID = dr.GetString(15);
				if (!dr.IsDBNull(16)) dp.AuPictureFile = dr.GetString(16);
				aList.Add(dp);
				dp2 = dp;
			}
			dr.Close();
			conn.Close();
			return 1;

		}
		/// <summary>
		/// Adds to aList the ids of current rows with this source and AuName, in reader order. The
		/// instance itself is left unchanged.
		/// </summary>
		public void FindByAuName(string connStr, string sValue, Int32 iSource, System.Collections.ArrayList aList)
		{
			String myQuery = "SELECT IDX from ExpertPAuthor where XCurrent = 1 AND XSource_IDX=" + iSource + " AND AuName = N'" + SqlText(sValue) + "'";
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader dr = cmd.ExecuteReader();
			while (dr.Read())
			{
				if (!dr.IsDBNull(0)) aList.Add(dr.GetInt32(0));
			}
			dr.Close();
			conn.Close();
		}
		/// <summary>
		/// Loads into this chain the current rows with this source and AuName. A parent filter is
		/// added only when iParent is positive. The Format call has no placeholders, so it returns
		/// the text as given.
		/// </summary>
		public void FindByAuName(string connStr, string sValue, Int32 iSource, Int32 iParent)
		{
			String myQuery = "SELECT * from ExpertPAuthor where XCurrent = 1 AND XSource_IDX=" + iSource + ((iParent > 0) ? String.Format(" AND XParent_IDX=" + iParent) : "") + " AND AuName = N'" + SqlText(sValue) + "'";
			GetDBbySql(connStr, myQuery, 0, -1);
		}
		/// <summary>
		/// Follows next to the tail and returns it. Called on an instance, it returns that instance
		/// when it has no next; the loop never runs out before returning.
		/// </summary>
		public DGExpertPAuthor GetLast()
		{
			DGExpertPAuthor dp = this;
			while (dp != null)
			{
				if (dp.next == null)
					return dp;
				dp = dp.next;
			}
			return null;
		}

		/// <summary>
		/// Copies the field values of the bp chain into this chain. The first bp node is written
		/// into this instance, and each further bp node gets a new instance appended after it; a
		/// 3-node bp leaves this plus 2 new nodes. IDX is not copied, so new nodes start with 0.
		/// Returns 0 for a null bp, otherwise 1.
		/// </summary>
		public int XCopy(DGExpertPAuthor bp)
		{
			if (bp == null)
				return 0;

			int i = 0;
			DGExpertPAuthor dp = null;
			DGExpertPAuthor dpn = this;
			DGExpertPAuthor dps = dpn;
			DGExpertPAuthor dpx = bp;
			while (dpx != null)
			{
				// On the first pass dpn is still this instance, so no node is created.
				if (i != 0)
				{
					dpn = new DGExpertPAuthor();
					dp.next = dpn;
				}
				i++;
				dpn.XSource_IDX = dpx.XSource_IDX;
				dpn.XParent_IDX = dpx.XParent_IDX;
				dpn.XParent_TBL = dpx.XParent_TBL;
				dpn.XParent_OBJ = dpx.XParent_OBJ;
				dpn.XCreateTime = dpx.XCreateTime;
				dpn.XTime = dpx.XTime;
				dpn.XOwner = dpx.XOwner;
				dpn.XReadPrvg = dpx.XReadPrvg;
				dpn.XWritePrvg = dpx.XWritePrvg;
				dpn.XCurrent = dpx.XCurrent;
				dpn.XStatus = dpx.XStatus;
				dpn.AuName = dpx.AuName;
				dpn.AuTitle = dpx.AuTitle;
				dpn.AuCompany = dpx.AuCompany;
				dpn.AuID = dpx.AuID;
				dpn.AuPictureFile = dpx.AuPictureFile;
				dp = dpn;
				dpx = dpx.next;
			}
			return 1;
		}

		/// <summary>
		/// Renders the chain as indented "name: value" lines, with nind spaces of indent and a
		/// blank line between nodes. Example: nind 2 and IDX 5 start with "  *IDX: 5". iopt above 0
		/// adds the bookkeeping fields. A node with IDX of zero or less returns "" and ends the
		/// output there.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string ret = "";
			if (IDX <= 0) return ret;
			string ind = "";
			for ( int i=0;i < nind; i++) ind += " ";
			ret += ind+"*IDX: "+IDX+"\r\n";
			if ( iopt > 0 )
			{
				ret += ind+"XSource_IDX: "+XSource_IDX+"\r\n";
				ret += ind+"XParent_IDX: "+XParent_IDX+"\r\n";
				ret += ind+"XParent_TBL: "+XParent_TBL+"\r\n";
				ret += ind+"XParent_OBJ: "+XParent_OBJ+"\r\n";
				if ( XCreateTime != null ) ret += ind+"XCreateTime: "+XCreateTime+"\r\n";
				if ( XTime != null ) ret += ind+"XTime: "+XTime+"\r\n";
				if ( XOwner != null ) ret += ind+"XOwner: "+XOwner+"\r\n";
				ret += ind+"XReadPrvg: "+XReadPrvg+"\r\n";
				ret += ind+"XWritePrvg: "+XWritePrvg+"\r\n";
				ret += ind+"XCurrent: "+XCurrent+"\r\n";
				ret += ind+"XStatus: "+XStatus+"\r\n";
			}
			ret += ind+"AuName: "+AuName+"\r\n";
			ret += ind+"AuTitle: "+AuTitle+"\r\n";
			ret += ind+"AuCompany: "+AuCompany+"\r\n";
			ret += ind+"AuID: "+AuID+"\r\n";
			ret += ind+"AuPictureFile: "+AuPictureFile+"\r\n";
			if ( next != null ) ret += "\r\n" + next.ToString( nind , iopt );
			return ret;
		}
		/// <summary>
		/// Renders each node as MsoNormal paragraphs indented with nind non-breaking spaces. A
		/// link's href is "DGExpertPAuthor:" plus IDX. Author fields go through HtmlEncode, and
		/// null ones show as empty. The chain is appended without separators.
		/// </summary>
		public string ToHTML(int nind)
		{
			string ret = "";
			if (IDX <= 0) return ret;
			string ind = "";
			for (int i = 0; i < nind; i++) ind += "&nbsp;";
			ret += "<P class=\"MsoNormal\"><span>"+ind+"<b>*ExpertPAuthor: </b></span><a href=\"DGExpertPAuthor:"+IDX+"\">"+IDX+"</a></P>";
			ret += "<P class=\"MsoNormal\"><span>"+ind+"&nbsp;&nbsp;<b>AuName: </b>"+System.Net.WebUtility.HtmlEncode(AuName)+"</span></P>";
			ret += "<P class=\"MsoNormal\"><span>"+ind+"&nbsp;&nbsp;<b>AuTitle: </b>"+System.Net.WebUtility.HtmlEncode(AuTitle)+"</span></P>";
			ret += "<P class=\"MsoNormal\"><span>"+ind+"&nbsp;&nbsp;<b>AuCompany: </b>"+System.Net.WebUtility.HtmlEncode(AuCompany)+"</span></P>";
			ret += "<P class=\"MsoNormal\"><span>"+ind+"&nbsp;&nbsp;<b>AuID: </b>"+System.Net.WebUtility.HtmlEncode(AuID)+"</span></P>";
			ret += "<P class=\"MsoNormal\"><span>"+ind+"&nbsp;&nbsp;<b>AuPictureFile: </b>"+System.Net.WebUtility.HtmlEncode(AuPictureFile)+"</span></P>";
			if ( next != null ) ret += next.ToHTML( nind );
			return ret;
		}
		/// <summary>
		/// Renders each node as plain text lines headed by a marker such as
		/// "*ExpertPAuthor:&lt;&lt;9@DGExpertPAuthor:9&gt;&gt;" for IDX 9. The author fields
		/// follow, two spaces deeper than the nind-space indent. Stops at the first node with IDX
		/// of zero or less.
		/// </summary>
		public string ToTagString(int nind)
		{
			string ret = "";
			if (IDX <= 0) return ret;
			string ind = "";
			for (int i = 0; i < nind; i++) ind += " ";
			ret += ind+"*ExpertPAuthor:<<"+IDX+"@DGExpertPAuthor:"+IDX+">>\r\n";
			ret += ind+"  AuName: "+AuName+"\r\n";
			ret += ind+"  AuTitle: "+AuTitle+"\r\n";
			ret += ind+"  AuCompany: "+AuCompany+"\r\n";
			ret += ind+"  AuID: "+AuID+"\r\n";
			ret += ind+"  AuPictureFile: "+AuPictureFile+"\r\n";
			if ( next != null ) ret += next.ToTagString( nind );
			return ret;
		}
	}
}
