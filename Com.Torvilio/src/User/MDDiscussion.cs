/*
 * Holds one discussion record and, through the next field, a singly linked chain of records whose
 * head is the calling object itself. The loaders run a query and copy each row into the chain by
 * column position, reusing this object for the first row and appending new nodes for the rest. The
 * savers walk the same chain, call one stored procedure per node and write the returned key back
 * into that node's IDX. The key of the first saved row is what they return. The text, HTML and XML
 * writers also follow next recursively, so any call on the head covers the whole chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.User
{
	/// <summary>
	/// Because next is an ordinary field, serializing one instance also serializes every node after
	/// it in the chain.
	/// </summary>
	[Serializable]
	public class MDDiscussion 
	{

		/// <summary>
		/// Row key. A value of 0 or less means the node has no stored row: EditDB then inserts,
		/// DeleteDB stops at that node, and the text and HTML writers print nothing for it or for
		/// any node after it.
		/// </summary>
		public Int32 IDX;
		/// <summary>
		/// On AddDB and EditDB every node in the chain is given the head's value before it is
		/// written, so all saved nodes share one parent.
		/// </summary>
		public Int32 XParent_IDX;
		/// <summary>
		/// Nullable so that a missing time can be sent to the database as DBNull and left out of
		/// the XML and text output.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public Int32 XReadPrvg;
		public Int32 XWritePrvg;
		public Int32 XCurrent;
		public Int32 XStatus;
		public Int32 MDDiscussionCategory_IDX;
		public Int32 User_IDX;
		public String Author;
		public Int32 Rating;
		public String Subject;
		public String Description;
		public String PictureFileName;
		public String VideoFileName;

		/// <summary>
		/// Link to the next record in the chain; null marks the tail.
		/// </summary>
		public MDDiscussion next;

		// Constructor
		public MDDiscussion()
		{
			// These defaults come from MDGVar and RecordStatusEnum, so a new record is stamped
			// with the current time and the global privileges and flags before any field is set.
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Applies the same stamps as the constructor but leaves IDX, the content fields and next
		/// as they are, so it restamps a record rather than clearing it.
		/// </summary>
		public void Init()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Builds one MDDiscussion element per node. sTag, when not null or empty, wraps the whole
		/// result. iHead &gt; 0 adds the parent, time, privilege, current and status attributes.
		/// iOne == 0 appends the rest of the chain. For example, a two-node chain with iOne 0 and
		/// sTag "L" yields "&lt;L&gt; &lt;MDDiscussion&gt; &lt;MDDiscussiontop IDX='..'
		/// .../&gt;&lt;/MDDiscussion&gt;  &lt;MDDiscussion&gt; ... &lt;/MDDiscussion&gt; &lt;/L&gt;
		/// ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string stmp = "";
			if (sTag != "" && sTag != null){ stmp = stmp + "<" + sTag + "> "; }
			stmp = stmp + "<MDDiscussion> ";
			stmp = stmp + "<MDDiscussiontop ";
			stmp = stmp + "IDX='" + this.IDX.ToString() + "' ";
			if (iHead > 0){ 
				stmp = stmp + "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
				// Dates go through the nullable's ToString, so their text follows the current
				// culture's format.
				if (this.XCreateTime != null) stmp = stmp + "XCreateTime='" + this.XCreateTime.ToString() + "' ";
				if (this.XTime != null) stmp = stmp + "XTime='" + this.XTime.ToString() + "' ";
				stmp = stmp + "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
				stmp = stmp + "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
				stmp = stmp + "XCurrent='" + this.XCurrent.ToString() + "' ";
				stmp = stmp + "XStatus='" + this.XStatus.ToString() + "' ";
			}
			stmp = stmp + "MDDiscussionCategory_IDX='" + this.MDDiscussionCategory_IDX.ToString() + "' ";
			stmp = stmp + "User_IDX='" + this.User_IDX.ToString() + "' ";
			// SecurityElement.Escape turns <, >, &, " and ' into entities, which keeps the
			// single-quoted attribute well formed even when the text contains a quote.
			if (this.Author != null) stmp = stmp + "Author='" + System.Security.SecurityElement.Escape(this.Author) + "' ";
			stmp = stmp + "Rating='" + this.Rating.ToString() + "' ";
			if (this.Subject != null) stmp = stmp + "Subject='" + System.Security.SecurityElement.Escape(this.Subject) + "' ";
			if (this.Description != null) stmp = stmp + "Description='" + System.Security.SecurityElement.Escape(this.Description) + "' ";
			if (this.PictureFileName != null) stmp = stmp + "PictureFileName='" + System.Security.SecurityElement.Escape(this.PictureFileName) + "' ";
			if (this.VideoFileName != null) stmp = stmp + "VideoFileName='" + System.Security.SecurityElement.Escape(this.VideoFileName) + "' ";

			stmp = stmp + "/>";
			stmp = stmp + "</MDDiscussion> ";

			// The recursive call passes an empty tag so the wrapper appears once around the whole
			// chain. Recursion depth grows by one per node.
			if (iOne == 0){ if (this.next != null){ stmp = stmp + " " + this.next.ToXML(iOne, "", iHead); } }
			if (sTag != "" && sTag != null){ stmp = stmp + "</" + sTag + "> "; }
			return stmp;
		}

		/// <summary>
		/// Inserts every node in the chain through MDDiscussionAdd, using a new connection for each
		/// node. Each node's IDX becomes the procedure's return value. The method returns the first
		/// positive key, so a chain whose inserts return 10, 11 and 12 gets those IDX values and
		/// returns 10.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int cnt = 0;
			int iret = 0;
			string ssql = "";
			MDDiscussion bCase = this;
			// The head's parent is captured before the loop so that each later node is overwritten
			// with that same value.
			Int32 XParent_IDX_Cr = XParent_IDX;
			while (bCase != null)
			{
				bCase.XParent_IDX = XParent_IDX_Cr;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("MDDiscussionAdd", conn);
				cmd.CommandType = CommandType.StoredProcedure;
				// The procedure's RETURN value carries the new key. It is read only after
				// ExecuteNonQuery, once the output has been filled in.
				SqlParameter parm0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parm0.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(parm0);
				SqlParameter parm1 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parm1.Value = bCase.XParent_IDX;
				cmd.Parameters.Add(parm1);
				SqlParameter parm2 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (bCase.XCreateTime == null) {
					parm2.Value = DBNull.Value;
				} else {
					parm2.Value = bCase.XCreateTime;
				}
				cmd.Parameters.Add(parm2);
				SqlParameter parm3 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (bCase.XTime == null) {
					parm3.Value = DBNull.Value;
				} else {
					parm3.Value = bCase.XTime;
				}
				cmd.Parameters.Add(parm3);
				SqlParameter parm4 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parm4.Value = bCase.XReadPrvg;
				cmd.Parameters.Add(parm4);
				SqlParameter parm5 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parm5.Value = bCase.XWritePrvg;
				cmd.Parameters.Add(parm5);
				SqlParameter parm6 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parm6.Value = bCase.XCurrent;
				cmd.Parameters.Add(parm6);
				SqlParameter parm7 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parm7.Value = bCase.XStatus;
				cmd.Parameters.Add(parm7);
				SqlParameter parm20 = new SqlParameter("@MDDiscussionCategory_IDX", SqlDbType.Int, 4);
				parm20.Value = bCase.MDDiscussionCategory_IDX;
				cmd.Parameters.Add(parm20);
				SqlParameter parm21 = new SqlParameter("@User_IDX", SqlDbType.Int, 4);
				parm21.Value = bCase.User_IDX;
				cmd.Parameters.Add(parm21);
				SqlParameter parm22 = new SqlParameter("@Author", SqlDbType.NVarChar, 128);
				if (bCase.Author == null) {
					parm22.Value = DBNull.Value;
				} else {
					parm22.Value = bCase.Author;
				}
				cmd.Parameters.Add(parm22);
				SqlParameter parm23 = new SqlParameter("@Rating", SqlDbType.Int, 4);
				parm23.Value = bCase.Rating;
				cmd.Parameters.Add(parm23);
				SqlParameter parm24 = new SqlParameter("@Subject", SqlDbType.NVarChar, 256);
				if (bCase.Subject == null) {
					parm24.Value = DBNull.Value;
				} else {
					parm24.Value = bCase.Subject;
				}
				cmd.Parameters.Add(parm24);
				SqlParameter parm25 = new SqlParameter("@Description", SqlDbType.NVarChar, 2048);
				if (bCase.Description == null) {
					parm25.Value = DBNull.Value;
				} else {
					parm25.Value = bCase.Description;
				}
				cmd.Parameters.Add(parm25);
				SqlParameter parm26 = new SqlParameter("@PictureFileName", SqlDbType.NVarChar, 256);
				if (bCase.PictureFileName == null) {
					parm26.Value = DBNull.Value;
				} else {
					parm26.Value = bCase.PictureFileName;
				}
				cmd.Parameters.Add(parm26);
				SqlParameter parm27 = new SqlParameter("@VideoFileName", SqlDbType.NVarChar, 256);
				if (bCase.VideoFileName == null) {
					parm27.Value = DBNull.Value;
				} else {
					parm27.Value = bCase.VideoFileName;
				}
				cmd.Parameters.Add(parm27);

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
				iret = (int)parm0.Value;
				bCase.IDX = iret;
				if (fChild){
				}
// cnt keeps the first positive key: if the head's insert returns 0, the next node's key is taken
// instead.
if (cnt <= 0) cnt = iret;
				
				bCase = bCase.next;
			}
			return cnt;
		}

		/// <summary>
		/// Returns whatever MDDiscussionCopy returns. When iIDX is 0 or negative it returns 0
		/// without opening a connection.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			// The row copied is iIDX, with iCurrent and iStatus.
			if (iIDX <= 0) return 0;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand("MDDiscussionCopy", conn);
			cmd.CommandType = CommandType.StoredProcedure;
			SqlParameter parm0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			parm0.Direction = ParameterDirection.ReturnValue;
			cmd.Parameters.Add(parm0);

			SqlParameter parm = new SqlParameter("@IDX", SqlDbType.Int, 4);
			parm.Value = iIDX;
			cmd.Parameters.Add(parm);

			SqlParameter parm1 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			parm1.Value = iCurrent;
			cmd.Parameters.Add(parm1);

			SqlParameter parm2 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			parm2.Value = iStatus;
			cmd.Parameters.Add(parm2);

			conn.Open();
			cmd.ExecuteNonQuery();
			Int32 iret = (int)parm0.Value;
			conn.Close();

			return iret;
		}
		/// <summary>
		/// Finds the current (XCurrent = 1) row under parent iParent whose Subject and Description
		/// both equal the given text, and returns its key, or 0 when no row matches because the
		/// fresh object's IDX stays 0. A null argument is sent as an empty string, so it matches
		/// only empty values and not SQL NULLs. With several matches, the first row the reader
		/// returns wins.
		/// </summary>
		public int FindByName(string connStr, string sSubject, string sDescription, int iParent)
		{
			// Only the integer parent is concatenated into the SQL text; the two strings are
			// passed as parameters.
			string ssql = "SELECT * from MDDiscussion where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND Subject = @Subject AND Description = @Description";
			SqlParameter[] parms = new SqlParameter[2];
			parms[0] = new SqlParameter("@Subject", SqlDbType.NVarChar, 256);
			parms[0].Value = sSubject ?? "";
			parms[1] = new SqlParameter("@Description", SqlDbType.NVarChar, 2048);
			parms[1].Value = sDescription ?? "";
			MDDiscussion oPar = new MDDiscussion();
			oPar.GetDBbySql(connStr, ssql, parms);
			return oPar.IDX;
		}
		/// <summary>
		/// Saves each node in the chain as an update when it has a key and as an insert otherwise.
		/// Each node's IDX is replaced by the procedure's return value, and the method returns the
		/// first positive one.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			MDDiscussion bCase = this;
			int cnt = 0;
			int iret = 0;
			string ssql = "";
			Int32 XParent_IDX_Cr = XParent_IDX;
			while (bCase != null)
			{
				bCase.XParent_IDX = XParent_IDX_Cr;
// With fCheckName set, the node's key is replaced by the lookup result, so a node whose subject
// and description match no current sibling gets IDX 0 and is inserted even if it had a key before.
if (fCheckName) bCase.IDX = FindByName(connStr, bCase.Subject, bCase.Description, bCase.XParent_IDX);
				SqlConnection conn = new SqlConnection(connStr);
				SqlConnection conn2 = new SqlConnection(connStr);
				ssql = "MDDiscussionAdd";
				// The procedure name is chosen per node, so one chain can mix inserts and edits.
				// ssql keeps the name used for the last node for the log line below.
				if (bCase.IDX > 0) ssql = "MDDiscussionEdit";
				SqlCommand cmd = new SqlCommand(ssql, conn2);
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter parm0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parm0.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(parm0);
				SqlParameter parm1 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
				parm1.Value = bCase.XParent_IDX;
				cmd.Parameters.Add(parm1);
				SqlParameter parm2 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
				if (bCase.XCreateTime == null) {
					parm2.Value = DBNull.Value;
				} else {
					parm2.Value = bCase.XCreateTime;
				}
				cmd.Parameters.Add(parm2);
				SqlParameter parm3 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
				if (bCase.XTime == null) {
					parm3.Value = DBNull.Value;
				} else {
					parm3.Value = bCase.XTime;
				}
				cmd.Parameters.Add(parm3);
				SqlParameter parm4 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
				parm4.Value = bCase.XReadPrvg;
				cmd.Parameters.Add(parm4);
				SqlParameter parm5 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
				parm5.Value = bCase.XWritePrvg;
				cmd.Parameters.Add(parm5);
				SqlParameter parm6 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
				parm6.Value = bCase.XCurrent;
				cmd.Parameters.Add(parm6);
				SqlParameter parm7 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
				parm7.Value = bCase.XStatus;
				cmd.Parameters.Add(parm7);
				SqlParameter parm20 = new SqlParameter("@MDDiscussionCategory_IDX", SqlDbType.Int, 4);
				parm20.Value = bCase.MDDiscussionCategory_IDX;
				cmd.Parameters.Add(parm20);
				SqlParameter parm21 = new SqlParameter("@User_IDX", SqlDbType.Int, 4);
				parm21.Value = bCase.User_IDX;
				cmd.Parameters.Add(parm21);
				SqlParameter parm22 = new SqlParameter("@Author", SqlDbType.NVarChar, 128);
				if (bCase.Author == null) {
					parm22.Value = DBNull.Value;
				} else {
					parm22.Value = bCase.Author;
				}
				cmd.Parameters.Add(parm22);
				SqlParameter parm23 = new SqlParameter("@Rating", SqlDbType.Int, 4);
				parm23.Value = bCase.Rating;
				cmd.Parameters.Add(parm23);
				SqlParameter parm24 = new SqlParameter("@Subject", SqlDbType.NVarChar, 256);
				if (bCase.Subject == null) {
					parm24.Value = DBNull.Value;
				} else {
					parm24.Value = bCase.Subject;
				}
				cmd.Parameters.Add(parm24);
				SqlParameter parm25 = new SqlParameter("@Description", SqlDbType.NVarChar, 2048);
				if (bCase.Description == null) {
					parm25.Value = DBNull.Value;
				} else {
					parm25.Value = bCase.Description;
				}
				cmd.Parameters.Add(parm25);
				SqlParameter parm26 = new SqlParameter("@PictureFileName", SqlDbType.NVarChar, 256);
				if (bCase.PictureFileName == null) {
					parm26.Value = DBNull.Value;
				} else {
					parm26.Value = bCase.PictureFileName;
				}
				cmd.Parameters.Add(parm26);
				SqlParameter parm27 = new SqlParameter("@VideoFileName", SqlDbType.NVarChar, 256);
				if (bCase.VideoFileName == null) {
					parm27.Value = DBNull.Value;
				} else {
					parm27.Value = bCase.VideoFileName;
				}
				cmd.Parameters.Add(parm27);

				// Only the Edit call gets @IDX; the Add call has no key parameter.
				if (bCase.IDX > 0) {
					SqlParameter parm = new SqlParameter("@IDX", SqlDbType.Int, 4);
					parm.Value = bCase.IDX;
					cmd.Parameters.Add(parm);
				}
					
				conn2.Open();
				cmd.ExecuteNonQuery();
				conn2.Close();
				iret = (int)parm0.Value;
				if (fChild){
				}
if (cnt <= 0) cnt = iret;
				bCase.IDX = iret;
				
				bCase = bCase.next;
			}
			// Logs the last procedure name, the head's Subject and the returned key.
			Console.WriteLine("MDDiscussion {0} {1}  => {2}", ssql, Subject, cnt);
			return cnt;
		}

		/// <summary>
		/// Deletes each node's row through MDDiscussionDelete in chain order and returns 1. At the
		/// first node with IDX 0 or less it returns 0 at once, so for keys 5, 0, 7 row 5 is
		/// deleted, 0 is returned and row 7 is left in place.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			MDDiscussion bCase = this;
			while (bCase != null)
			{
				if (fChild){
				}
if (bCase.IDX <= 0) return 0;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("MDDiscussionDelete", conn);
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter parm0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				parm0.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(parm0);

				SqlParameter parm = new SqlParameter("@IDX", SqlDbType.Int, 4);
				parm.Value = bCase.IDX;
				cmd.Parameters.Add(parm);

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
				
				bCase = bCase.next;
			}
			return 1;
		}
		public string GetDisplayStr(string connStr, int iID)
		{
			string sret = "";
			return sret;
		}
		/// <summary>
		/// Loads the row with key iID into this object and returns 1 whether or not the row exists.
		/// When it does not exist, the object keeps its previous values.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string ssql = "SELECT * FROM MDDiscussion WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, ssql, cLevel, maxLevel);
			return 1;
		}
		// with siblings
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			// The first SELECT puts the requested row at the head. The UNION ALL then appends
			// every other row sharing its parent, excluding the row itself by key so it does not
			// appear twice.
			string ssql = "SELECT * FROM MDDiscussion WHERE IDX=" + iID.ToString() + 
				" UNION ALL SELECT * FROM MDDiscussion WHERE XPARENT_IDX IN " +
				" (SELECT XPARENT_IDX FROM MDDiscussion WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, ssql, cLevel, maxLevel);
			return 1;
		}
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			// Loads only the rows under iPar whose XCurrent is 1, in the order the server returns
			// them.
			string ssql = "SELECT * from MDDiscussion where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, ssql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Forwards to the parameterized loader with an empty parameter array, so myQuery must be
		/// complete SQL text.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			return GetDBbySql(connStr, myQuery, new SqlParameter[0]);
		}

		/// <summary>
		/// Core loader. The first row fills this object and each later row fills a new node linked
		/// after the previous one. Columns are read by position 0 to 15, so the query must return
		/// them in the order of the fields above. A NULL column leaves the field's earlier value,
		/// such as a constructor default.
		/// </summary>
		private int GetDBbySql(string connStr, string myQuery, SqlParameter[] parms)
		{
			MDDiscussion bCase;
			MDDiscussion oPrev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			cmd.Parameters.AddRange(parms);
			conn.Open();
			SqlDataReader myReader = cmd.ExecuteReader();
			int cnt = 0;
			while (myReader.Read())
			{
				// Reusing this for the first row keeps callers' references valid. With a single
				// row, this object's next keeps whatever it pointed to before; with no rows,
				// nothing changes.
				if (cnt == 0) bCase = this; else bCase = new MDDiscussion();
				cnt ++;
				if (oPrev != null) oPrev.next = bCase;

				if (!myReader.IsDBNull(0)) bCase.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) bCase.XParent_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) bCase.XCreateTime = myReader.GetDateTime(2);
				if (!myReader.IsDBNull(3)) bCase.XTime = myReader.GetDateTime(3);
				if (!myReader.IsDBNull(4)) bCase.XReadPrvg = myReader.GetInt32(4);
				if (!myReader.IsDBNull(5)) bCase.XWritePrvg = myReader.GetInt32(5);
				if (!myReader.IsDBNull(6)) bCase.XCurrent = myReader.GetInt32(6);
				if (!myReader.IsDBNull(7)) bCase.XStatus = myReader.GetInt32(7);
				if (!myReader.IsDBNull(8)) bCase.MDDiscussionCategory_IDX = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) bCase.User_IDX = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) bCase.Author = myReader.GetString(10);
				if (!myReader.IsDBNull(11)) bCase.Rating = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) bCase.Subject = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) bCase.Description = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) bCase.PictureFileName = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) bCase.VideoFileName = myReader.GetString(15);
				oPrev = bCase;
			}
			myReader.Close();
			conn.Close();
			return 1;
		}
		
		/// <summary>
		/// Same row-to-chain mapping as the private loader, but without parameters; every node,
		/// this object included, is also added to aList in row order.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			MDDiscussion bCase;
			MDDiscussion oPrev = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader myReader = cmd.ExecuteReader();
			int cnt = 0;
			while (myReader.Read())
			{
				if (cnt == 0) bCase = this; else bCase = new MDDiscussion();
				cnt ++;
				if (oPrev != null) oPrev.next = bCase;

				if (!myReader.IsDBNull(0)) bCase.IDX = myReader.GetInt32(0);

				if (!myReader.IsDBNull(1)) bCase.XParent_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) bCase.XCreateTime = myReader.GetDateTime(2);
				if (!myReader.IsDBNull(3)) bCase.XTime = myReader.GetDateTime(3);
				if (!myReader.IsDBNull(4)) bCase.XReadPrvg = myReader.GetInt32(4);
				if (!myReader.IsDBNull(5)) bCase.XWritePrvg = myReader.GetInt32(5);
				if (!myReader.IsDBNull(6)) bCase.XCurrent = myReader.GetInt32(6);
				if (!myReader.IsDBNull(7)) bCase.XStatus = myReader.GetInt32(7);
				if (!myReader.IsDBNull(8)) bCase.MDDiscussionCategory_IDX = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) bCase.User_IDX = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) bCase.Author = myReader.GetString(10);
				if (!myReader.IsDBNull(11)) bCase.Rating = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) bCase.Subject = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) bCase.Description = myReader.GetString(13);
				if (!myReader.IsDBNull(14)) bCase.PictureFileName = myReader.GetString(14);
				if (!myReader.IsDBNull(15)) bCase.VideoFileName = myReader.GetString(15);
				aList.Add(bCase);
				oPrev = bCase;
			}
			myReader.Close();
			conn.Close();
			return 1;
		}
		// get last child
		public MDDiscussion GetLast()
		{
			MDDiscussion bp = this;
			while (bp != null)
			{
				if (bp.next == null) return bp;
				bp = bp.next;
			}
			return null;
		}
		/// <summary>
		/// Copies every field except IDX from the chain starting at bp into this chain, one node
		/// per source node. This object takes the first source node and new nodes are created and
		/// linked for the rest. Returns 0 for a null bp and 1 otherwise.
		/// </summary>
		public int XCopy(MDDiscussion bp)
		{
			if (bp == null) return 0;
			int cnt = 0;
			MDDiscussion bPrev = null;
			MDDiscussion bCase = this;
			MDDiscussion bnext = bCase;
			MDDiscussion bpCase = bp;
			while (bpCase != null)
			{
				// New nodes start with constructor defaults and IDX 0, and all their listed fields
				// are then overwritten from the source. This object's own IDX is kept, and its old
				// next stays when bp has a single node.
				if (cnt > 0){ 
					bCase = new MDDiscussion();
					bPrev.next = bCase;
				}
				cnt ++;


				bCase.XParent_IDX = bpCase.XParent_IDX;
				bCase.XCreateTime = bpCase.XCreateTime;
				bCase.XTime = bpCase.XTime;
				bCase.XReadPrvg = bpCase.XReadPrvg;
				bCase.XWritePrvg = bpCase.XWritePrvg;
				bCase.XCurrent = bpCase.XCurrent;
				bCase.XStatus = bpCase.XStatus;
				bCase.MDDiscussionCategory_IDX = bpCase.MDDiscussionCategory_IDX;
				bCase.User_IDX = bpCase.User_IDX;
				bCase.Author = bpCase.Author;
				bCase.Rating = bpCase.Rating;
				// Strings are immutable, so sharing the references between source and copy cannot
				// let one change the other.
				bCase.Subject = bpCase.Subject;
				bCase.Description = bpCase.Description;
				bCase.PictureFileName = bpCase.PictureFileName;
				bCase.VideoFileName = bpCase.VideoFileName;
				bPrev = bCase;
				bpCase = bpCase.next;
			}
			return 1;
		}

		/// <summary>
		/// Writes one "label: value" line per field, each prefixed by nind spaces. For example,
		/// nind 2 with IDX 5 starts with "  *IDX: 5\r\n". iopt &gt; 0 adds the parent, time,
		/// privilege, current and status lines, and a blank line separates nodes.
		/// </summary>
		public String ToString(int nind, int iopt)
		{
			string sret = "";
			// Returning empty here also ends the listing for the rest of the chain, because later
			// nodes are reached only through this recursion.
			if (this.IDX <= 0) return sret;
			string lead = "";
			for (int i = 0; i < nind; i++) lead = lead + " ";
			sret = sret + lead + "*IDX: " + this.IDX.ToString() + "\r\n";
			if (iopt > 0){
				sret = sret + lead + "XParent_IDX: " + this.XParent_IDX.ToString() + "\r\n";
				if (this.XCreateTime != null) sret = sret + lead + "XCreateTime: " + this.XCreateTime.ToString() + "\r\n";
				if (this.XTime != null) sret = sret + lead + "XTime: " + this.XTime.ToString() + "\r\n";
				sret = sret + lead + "XReadPrvg: " + this.XReadPrvg.ToString() + "\r\n";
				sret = sret + lead + "XWritePrvg: " + this.XWritePrvg.ToString() + "\r\n";
				sret = sret + lead + "XCurrent: " + this.XCurrent.ToString() + "\r\n";
				sret = sret + lead + "XStatus: " + this.XStatus.ToString() + "\r\n";
			}
			sret = sret + lead + "MDDiscussionCategory_IDX: " + this.MDDiscussionCategory_IDX.ToString() + "\r\n";
			sret = sret + lead + "User_IDX: " + this.User_IDX.ToString() + "\r\n";
			// Null strings add nothing after their label.
			sret = sret + lead + "Author: " + this.Author + "\r\n";
			sret = sret + lead + "Rating: " + this.Rating.ToString() + "\r\n";
			sret = sret + lead + "Subject: " + this.Subject + "\r\n";
			sret = sret + lead + "Description: " + this.Description + "\r\n";
			sret = sret + lead + "PictureFileName: " + this.PictureFileName + "\r\n";
			sret = sret + lead + "VideoFileName: " + this.VideoFileName + "\r\n";
			if (this.next != null) sret = sret + "\r\n" + this.next.ToString(nind,iopt);
			return sret;
		}

		/// <summary>
		/// Renders each node as paragraphs with class MsoNormal, indented by nind non-breaking
		/// spaces. The heading links to an "MDDiscussion:" href built from the key. Text fields
		/// pass through WebUtility.HtmlEncode so markup in them is shown as text.
		/// </summary>
		public String ToHTML(int nind)
		{
			string sret = "";
			if (this.IDX <= 0) return sret;
			
			string lead = "";
			for (int i = 0; i < nind; i++) lead = lead + "&nbsp;";
			sret = sret + "<P class=\"MsoNormal\"><span>" + lead + "<b>*MDDiscussion: </b></span><a href=\"MDDiscussion:" + this.IDX.ToString() + "\">" + this.IDX.ToString() + "</a></P>";
			sret = sret + "<P class=\"MsoNormal\"><span>" + lead + "&nbsp;&nbsp;<b>MDDiscussionCategory_IDX: </b>" + this.MDDiscussionCategory_IDX.ToString() + "</span></P>";
			sret = sret + "<P class=\"MsoNormal\"><span>" + lead + "&nbsp;&nbsp;<b>User_IDX: </b>" + this.User_IDX.ToString() + "</span></P>";
			sret = sret + "<P class=\"MsoNormal\"><span>" + lead + "&nbsp;&nbsp;<b>Author: </b>" + WebUtility.HtmlEncode(this.Author) + "</span></P>";
			sret = sret + "<P class=\"MsoNormal\"><span>" + lead + "&nbsp;&nbsp;<b>Rating: </b>" + this.Rating.ToString() + "</span></P>";
			sret = sret + "<P class=\"MsoNormal\"><span>" + lead + "&nbsp;&nbsp;<b>Subject: </b>" + WebUtility.HtmlEncode(this.Subject) + "</span></P>";
			sret = sret + "<P class=\"MsoNormal\"><span>" + lead + "&nbsp;&nbsp;<b>Description: </b>" + WebUtility.HtmlEncode(this.Description) + "</span></P>";
			sret = sret + "<P class=\"MsoNormal\"><span>" + lead + "&nbsp;&nbsp;<b>PictureFileName: </b>" + WebUtility.HtmlEncode(this.PictureFileName) + "</span></P>";
			sret = sret + "<P class=\"MsoNormal\"><span>" + lead + "&nbsp;&nbsp;<b>VideoFileName: </b>" + WebUtility.HtmlEncode(this.VideoFileName) + "</span></P>";
			if (this.next != null) sret = sret + this.next.ToHTML(nind);
			return sret;
		}
		/// <summary>
		/// Plain-text form like ToString without the housekeeping fields. The heading carries a
		/// "&lt;&lt;key@MDDiscussion:key&gt;&gt;" marker and each field line is indented two more
		/// spaces than the heading. Text fields are written unescaped.
		/// </summary>
		public string ToTagString(int nind)
		{
			string sret = "";
			if (this.IDX <= 0) return sret;
			
			string lead = "";
			for (int i = 0; i < nind; i++) lead = lead + " ";
			sret = sret + lead + "*MDDiscussion:<<" + this.IDX.ToString() + "@MDDiscussion:" + this.IDX.ToString() + ">>\r\n";
			sret = sret + lead + "  MDDiscussionCategory_IDX: " + this.MDDiscussionCategory_IDX.ToString() + "\r\n";
			sret = sret + lead + "  User_IDX: " + this.User_IDX.ToString() + "\r\n";
			sret = sret + lead + "  Author: " + this.Author + "\r\n";
			sret = sret + lead + "  Rating: " + this.Rating.ToString() + "\r\n";
			sret = sret + lead + "  Subject: " + this.Subject + "\r\n";
			sret = sret + lead + "  Description: " + this.Description + "\r\n";
			sret = sret + lead + "  PictureFileName: " + this.PictureFileName + "\r\n";
			sret = sret + lead + "  VideoFileName: " + this.VideoFileName + "\r\n";
			if (this.next != null) sret = sret + this.next.ToTagString(nind);
			return sret;
		}
	}//public class MDDiscussion 

}// namespace Com.Torvilio.User
