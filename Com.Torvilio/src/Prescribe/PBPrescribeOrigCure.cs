/*
 * Maps rows of the PrescribeOrigCure table onto a singly linked chain of objects joined by next,
 * with the object a method is called on acting as the chain's head. The readers run a query, fill
 * the head from the first row and append a new node for each further row. The writers walk the
 * chain from the head, call one stored procedure per node, stamp every node with the head's parent
 * key and write the returned key back into IDX. The text, XML and HTML renderers recurse along
 * next, and the constructor or Init fills the audit fields from MDGVar before a record is saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Collections;
using Com.Torvilio;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Prescribe
{
    /// <summary>
    /// One node holds one PrescribeOrigCure record plus its link to the next sibling. A chain is
    /// always handled through its head, so most methods act on every node reachable from the
    /// instance they are called on.
    /// </summary>
    [Serializable]
    public class PBPrescribeOrigCure
    {
        /// <summary>
        /// Record key assigned by the database. The add and edit methods overwrite it with the
        /// stored procedure's return value. DeleteDB and the ToString, ToHTML and ToTagString
        /// renderers treat a value of 0 or less as a record that was never stored.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
		/// <summary>
		/// Key of the owning record. AddDB and EditDB copy the head's value onto every node before
		/// saving, and GetParentData only loads a parent when this is above 0.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// AddDB and EditDB set this to "PrescribePrescrip" when it is null or empty, so saved rows
		/// never carry an empty parent table name.
		/// </summary>
		public string XParent_TBL;
		public string XParent_OBJ;
		/// <summary>
		/// Nullable so that a missing database value can stay unset. Null is sent as DBNull and is
		/// left out of the XML and text output.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		/// <summary>
		/// GetDBHeadbySql adds RecordStatusEnum.HeaderOnly to the stored value, so after a
		/// header-only load this no longer equals the database value.
		/// </summary>
		public int XStatus;
		/// <summary>
		/// Stored in the Originated column and sent as an nvarchar(512) parameter. FindByName
		/// matches on it.
		/// </summary>
		public string OcOriginated;
		/// <summary>
		/// Stored in the OriginCure column and sent as NText, so FindByName has to cast the column
		/// before it can compare it.
		/// </summary>
		public string OcOriginCure;
		/// <summary>
		/// Next sibling in the chain. It is null on the last node, and every chain-walking loop
		/// stops there.
		/// </summary>
		public PBPrescribeOrigCure next;
		/// <summary>
		/// Filled only by GetParentData. No other method in this class reads or clears it.
		/// </summary>
		public PBPrescribePrescrip aParent = null;

		/// <summary>
		/// Walks the whole chain. On each node it calls Helper.RemoveLink and then Helper.SetLink,
		/// with aList, on both text fields, so each field is first stripped and then rebuilt in
		/// that order.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			PBPrescribeOrigCure t = this;
			while (t != null)
			{
				Helper.RemoveLink(ref t.OcOriginated);
				Helper.SetLink(ref t.OcOriginated, aList);
				Helper.RemoveLink(ref t.OcOriginCure);
				Helper.SetLink(ref t.OcOriginCure, aList);
				t = t.next;
			}
		}

        /// <summary>
        /// Stamps a new object with the current time, the current user and privileges from MDGVar,
        /// the current-version flag and Actived status. The object is ready to save without further
        /// setup.
        /// </summary>
        public PBPrescribeOrigCure()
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
        /// Reapplies the same audit stamps as the constructor, so an existing object can be reused
        /// as a fresh record. DateTime.Now is read twice, so XCreateTime and XTime can differ
        /// slightly.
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
		/// Builds a parent object and loads it by XParent_IDX, passing cLevel and maxLevel through.
		/// With no parent key, aParent keeps its current value.
		/// </summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			if (XParent_IDX > 0)
			{
				aParent = new PBPrescribePrescrip();
				aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
			}
		}

		/// <summary>
		/// Returns the parent's display string, or "" without touching the database when no parent
		/// key is set.
		/// </summary>
		public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0)
                return "";
            PBPrescribePrescrip p = new PBPrescribePrescrip();
            return p.GetDisplayStr(connStr, XParent_IDX);
        }

		/// <summary>
		/// Emits the node as one self-closing element wrapped in a PBPrescribeOrigCure element.
		/// iHead &gt; 0 adds the audit attributes, and iOne == 0 appends the following nodes. For
		/// sTag "L", iHead 0, IDX 5 and Originated "a&amp;b", the result is "&lt;L&gt;
		/// &lt;PBPrescribeOrigCure&gt; &lt;PBPrescribeOrigCuretop IDX='5' Originated='a&amp;amp;b'
		/// /&gt;&lt;/PBPrescribeOrigCure&gt; &lt;/L&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string s = "";
			if (sTag != "" && sTag != null)
			{
				s = s + "<" + sTag + "> ";
			}
			s = s + "<PBPrescribeOrigCure> ";
			s = s + "<PBPrescribeOrigCuretop ";
			s = s + "IDX='" + IDX.ToString() + "' ";
			// Header attributes are written only on request, so a compact export carries just IDX
			// and the two text fields.
			if (iHead > 0)
			{
				s = s + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				s = s + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				s = s + "XParent_TBL='" + XParent_TBL + "' ";
				s = s + "XParent_OBJ='" + XParent_OBJ + "' ";
				if (XCreateTime != null)
				{
					s = s + "XCreateTime='" + XCreateTime.ToString() + "' ";
				}
				if (XTime != null)
				{
					s = s + "XTime='" + XTime.ToString() + "' ";
				}
				if (XOwner != null)
					s = s + "XOwner='" + XOwner + "' ";
				s = s + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				s = s + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				s = s + "XCurrent='" + XCurrent.ToString() + "' ";
				s = s + "XStatus='" + XStatus.ToString() + "' ";
			}
			// Only the two text fields go through SecurityElement.Escape, which turns quotes,
			// ampersands and angle brackets into entities inside the quoted attribute.
			if (OcOriginated != null)
				s = s + "Originated='" + System.Security.SecurityElement.Escape(OcOriginated) + "' ";
			if (OcOriginCure != null)
				s = s + "OriginCure='" + System.Security.SecurityElement.Escape(OcOriginCure) + "' ";
			s = s + "/>";
			s = s + "</PBPrescribeOrigCure> ";
			// The recursive call passes an empty tag, so only the outermost call writes the sTag
			// wrapper and the whole chain ends up inside one wrapper.
			if (iOne == 0 && next != null)
				s = s + " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null)
			{
				s = s + "</" + sTag + "> ";
			}
			return s;
		}

		/// <summary>
		/// Inserts every node through the PrescribeOrigCureAdd procedure, one connection per node,
		/// and stores each returned key in that node's IDX. Returns the first positive key. For
		/// example, returns of 11 and 12 give 11, while 0 followed by 12 gives 12.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int idx = 0;
			int cret = 0;
			string s;
			PBPrescribeOrigCure p = this;
			// The head's parent key is read once before the loop, so every node is saved under the
			// head's parent whatever it held before.
			int xparent = this.XParent_IDX;
			while (p != null)
			{
				p.XParent_IDX = xparent;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("PrescribeOrigCureAdd", conn);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				parameterRV.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterRV);
				// The parent table and object names are defaulted before the parameters are built,
				// so the null checks below only send DBNull when that default has not been
				// applied.
				if (string.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "PrescribePrescrip";
				if (string.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "PBPrescribePrescrip";
				SqlParameter p1 = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
				p1.Value = p.XSource_IDX;
				myCommand.Parameters.Add(p1);
				SqlParameter p2 = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
				p2.Value = p.XParent_IDX;
				myCommand.Parameters.Add(p2);
				SqlParameter p3 = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
				if (p.XParent_TBL == null) p3.Value = DBNull.Value;
				else p3.Value = p.XParent_TBL;
				myCommand.Parameters.Add(p3);
				SqlParameter p4 = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
				if (p.XParent_OBJ == null) p4.Value = DBNull.Value;
				else p4.Value = p.XParent_OBJ;
				myCommand.Parameters.Add(p4);
				SqlParameter p5 = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
				if (p.XCreateTime == null) p5.Value = DBNull.Value;
				else p5.Value = p.XCreateTime;
				myCommand.Parameters.Add(p5);
				SqlParameter p6 = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
				if (p.XTime == null) p6.Value = DBNull.Value;
				else p6.Value = p.XTime;
				myCommand.Parameters.Add(p6);
				SqlParameter p7 = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
				if (p.XOwner == null) p7.Value = DBNull.Value;
				else p7.Value = p.XOwner;
				myCommand.Parameters.Add(p7);
				SqlParameter p8 = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
				p8.Value = p.XReadPrvg;
				myCommand.Parameters.Add(p8);
				SqlParameter p9 = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
				p9.Value = p.XWritePrvg;
				myCommand.Parameters.Add(p9);
				SqlParameter p10 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
				p10.Value = p.XCurrent;
				myCommand.Parameters.Add(p10);
				SqlParameter p11 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
				p11.Value = p.XStatus;
				myCommand.Parameters.Add(p11);
				SqlParameter p12 = new SqlParameter("@Originated", System.Data.SqlDbType.NVarChar, 512);
				if (p.OcOriginated == null) p12.Value = DBNull.Value;
				else p12.Value = p.OcOriginated;
				myCommand.Parameters.Add(p12);
				SqlParameter p13 = new SqlParameter("@OriginCure", System.Data.SqlDbType.NText);
				if (p.OcOriginCure == null) p13.Value = DBNull.Value;
				else p13.Value = p.OcOriginCure;
				myCommand.Parameters.Add(p13);
				conn.Open();
				myCommand.ExecuteNonQuery();
				conn.Close();
				// The procedure's return value is read as the new key. Reading it after the call
				// is required, because a ReturnValue parameter is filled only once the command has
				// run.
				idx = (int)parameterRV.Value;
				p.IDX = idx;
				if (fChild)
				{
				}
				if (cret <= 0)
					cret = idx;
				p = p.next;
			}
			return cret;
		}

		/// <summary>
		/// Asks PrescribeOrigCureCopy to copy the single record iIDX with the given XCurrent and
		/// XStatus, and returns the procedure's return value. It does not walk the chain. A key of
		/// 0 or less returns 0 without opening a connection.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if (iIDX <= 0) return 0;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("PrescribeOrigCureCopy", conn);
			myCommand.CommandType = System.Data.CommandType.StoredProcedure;
			SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			parameterRV.Direction = System.Data.ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(parameterRV);
			SqlParameter p1 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			p1.Value = iIDX;
			myCommand.Parameters.Add(p1);
			SqlParameter p2 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			p2.Value = iCurrent;
			myCommand.Parameters.Add(p2);
			SqlParameter p3 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			p3.Value = iStatus;
			myCommand.Parameters.Add(p3);
			conn.Open();
			myCommand.ExecuteNonQuery();
			int iret = (int)(parameterRV.Value);
			conn.Close();
			return (iret);
		}
				// check or get record:
		public int FindByName(string connStr, string sOrigin, string sCure, int iParent)
		{
			// Looks for a current row under iParent whose two text columns equal the arguments.
			// Quotes in sOrigin are doubled, and null is treated as "". OriginCure is cast to
			// NVARCHAR(MAX) because SQL Server cannot compare an ntext column with "=". The result
			// loads into a throwaway object, so the method returns 0 when nothing matches, and the
			// first row's IDX when one or more rows match.
			string s = "SELECT * from [PrescribeOrigCure] where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND [Originated] = N'" + (sOrigin ?? "").Replace("'", "''")
				+ "' AND CAST([OriginCure] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sCure) + "'";
			PBPrescribeOrigCure p = new PBPrescribeOrigCure();
			p.GetDBbySql(connStr, s, 0, -1);
			return p.IDX;
		}

		/// <summary>
		/// Saves every node, using PrescribeOrigCureEdit when the node has a key and
		/// PrescribeOrigCureAdd when it does not. The returned key is written back into IDX.
		/// Returns the first positive key, as AddDB does.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			PBPrescribeOrigCure p = this;
			int idx = 0;
			int cret = 0;
			string s = "";
			int xparent = this.XParent_IDX;
			while (p != null)
			{
				p.XParent_IDX = xparent;
				// With fCheckName set, the node's key is replaced by a content lookup under the
				// parent. A node whose text matches an existing row edits that row, and a node
				// with no match gets IDX 0 and is inserted, even if it had a key before.
				if (fCheckName)
					p.IDX = FindByName(connStr, p.OcOriginated, p.OcOriginCure, p.XParent_IDX);

				SqlConnection conn = new SqlConnection(connStr);
				SqlConnection conn2 = new SqlConnection(connStr);
				s = "PrescribeOrigCureAdd";
				// The choice of procedure depends on the key after the optional lookup. For
				// example, IDX 8 runs the edit procedure with @IDX = 8, and IDX 0 runs the add
				// procedure with no @IDX parameter.
				if (p.IDX > 0)
					s = "PrescribeOrigCureEdit";
				SqlCommand myCommand = new SqlCommand(s, conn2);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				parameterRV.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterRV);
				if (string.IsNullOrEmpty(p.XParent_TBL)) p.XParent_TBL = "PrescribePrescrip";
				if (string.IsNullOrEmpty(p.XParent_OBJ)) p.XParent_OBJ = "PBPrescribePrescrip";
				SqlParameter p1 = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
				p1.Value = p.XSource_IDX;
				myCommand.Parameters.Add(p1);
				SqlParameter p2 = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
				p2.Value = p.XParent_IDX;
				myCommand.Parameters.Add(p2);
				SqlParameter p3 = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
				if (p.XParent_TBL == null) p3.Value = DBNull.Value;
				else p3.Value = p.XParent_TBL;
				myCommand.Parameters.Add(p3);
				SqlParameter p4 = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
				if (p.XParent_OBJ == null) p4.Value = DBNull.Value;
				else p4.Value = p.XParent_OBJ;
				myCommand.Parameters.Add(p4);
				SqlParameter p5 = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
				if (p.XCreateTime == null) p5.Value = DBNull.Value;
				else p5.Value = p.XCreateTime;
				myCommand.Parameters.Add(p5);
				SqlParameter p6 = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
				if (p.XTime == null) p6.Value = DBNull.Value;
				else p6.Value = p.XTime;
				myCommand.Parameters.Add(p6);
				SqlParameter p7 = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
				if (p.XOwner == null) p7.Value = DBNull.Value;
				else p7.Value = p.XOwner;
				myCommand.Parameters.Add(p7);
				SqlParameter p8 = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
				p8.Value = p.XReadPrvg;
				myCommand.Parameters.Add(p8);
				SqlParameter p9 = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
				p9.Value = p.XWritePrvg;
				myCommand.Parameters.Add(p9);
				SqlParameter p10 = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
				p10.Value = p.XCurrent;
				myCommand.Parameters.Add(p10);
				SqlParameter p11 = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
				p11.Value = p.XStatus;
				myCommand.Parameters.Add(p11);
				SqlParameter p12 = new SqlParameter("@Originated", System.Data.SqlDbType.NVarChar, 512);
				if (p.OcOriginated == null) p12.Value = DBNull.Value;
				else p12.Value = p.OcOriginated;
				myCommand.Parameters.Add(p12);
				SqlParameter p13 = new SqlParameter("@OriginCure", System.Data.SqlDbType.NText);
				if (p.OcOriginCure == null) p13.Value = DBNull.Value;
				else p13.Value = p.OcOriginCure;
				myCommand.Parameters.Add(p13);
				// @IDX is added last and only for edits, because the add procedure takes no key.
				if (p.IDX > 0)
				{
					SqlParameter p43 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
					p43.Value = p.IDX;
					myCommand.Parameters.Add(p43);
				}
				conn2.Open();
				myCommand.ExecuteNonQuery();
				conn2.Close();
				idx = (int)parameterRV.Value;
				if (fChild)
				{
				}
				if (cret <= 0)
					cret = idx;
				p.IDX = idx;
				p = p.next;
			}
			// Logs the procedure name used for the last node, the head's Originated text and the
			// first key returned.
			Console.WriteLine("PBPrescribeOrigCure {0} {1}   => {2}", s, OcOriginated, cret);
			return cret;
		}

		/// <summary>
		/// Deletes each node's row through PrescribeOrigCureDelete, from the head onward. It stops
		/// and returns 0 at the first node with no key, and rows deleted before that point stay
		/// deleted. For example, keys 4, 0 and 6 delete 4, return 0 and leave 6 untouched. Returns
		/// 1 when the whole chain is processed.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			PBPrescribeOrigCure p = this;
			while (p != null)
			{
				if (fChild)
				{
				}
				if (p.IDX <= 0) return 0;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("PrescribeOrigCureDelete", conn);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter parameterRV = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				parameterRV.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(parameterRV);
				SqlParameter p1 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
				p1.Value = p.IDX;
				myCommand.Parameters.Add(p1);
				conn.Open();
				myCommand.ExecuteNonQuery();
				conn.Close();
				p = p.next;
			}
			return 1;
		}

		/// <summary>
		/// Builds "id : Originated : OriginCure" from the current row with key iID and skips null
		/// columns. For example, 7 with "x" and a null cure gives "7 : x". When no current row
		/// matches, the result is just "7".
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string s = iID.ToString() ?? "";
			string query = "SELECT Originated,OriginCure FROM PrescribeOrigCure WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(query, conn);
			conn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0))
					s = s + " : " + myReader.GetString(0);
				if (!myReader.IsDBNull(1))
					s = s + " : " + myReader.GetString(1);
			}
			myReader.Close();
			conn.Close();
			return s;
		}

		/// <summary>
		/// Loads the record with key iID into this object, including non-current versions, and
		/// always returns 1. When no row matches, the object keeps its previous values.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string query = "SELECT * FROM PrescribeOrigCure WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, query, cLevel, maxLevel);
			return (1);
		}

		/// <summary>
		/// Loads the requested record followed by every other row with the same parent, non-current
		/// ones included. When the record exists it forms the head, and its siblings follow it as
		/// the rest of the chain.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string query = "SELECT * FROM PrescribeOrigCure WHERE IDX=" + iID.ToString()
				+ " UNION ALL SELECT * FROM PrescribeOrigCure WHERE XPARENT_IDX IN "
				+ " (SELECT XPARENT_IDX FROM PrescribeOrigCure WHERE IDX=" + iID.ToString()
				+ ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, query, cLevel, maxLevel);
			return (1);
		}

		/// <summary>
		/// Loads every current child of parent iPar as a chain headed by this object. Always
		/// returns 1.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string query = "SELECT * from PrescribeOrigCure where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, query, cLevel, maxLevel);
			return (1);
		}

		/// <summary>
		/// Reads columns by position 0 through 13, so the query must return the full table row in
		/// column order, as SELECT * does. The first row fills this object and each further row
		/// gets a new node linked after the previous one. A null column leaves that field at its
		/// earlier value. When no rows come back, the object and its next stay as they were.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			PBPrescribeOrigCure p;
			PBPrescribeOrigCure last = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int i = 0;
			while (myReader.Read())
			{
				if (i == 0) p = this;
				else p = new PBPrescribeOrigCure();
				i++;
				if (last != null)
					last.next = p;
				if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) p.OcOriginated = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) p.OcOriginCure = myReader.GetString(13);
				last = p;
			}
			myReader.Close();
			conn.Close();
			return 1;
		}
				/// <summary>
				/// Returns the 12 audit columns, qualified by table name, in the positional order
				/// that GetDBHeadbySql reads.
				/// </summary>
				public string GetDBHeadFields()
		{
			return ("PrescribeOrigCure.IDX,PrescribeOrigCure.XSource_IDX,PrescribeOrigCure.XParent_IDX,PrescribeOrigCure.XParent_TBL,PrescribeOrigCure.XParent_OBJ,PrescribeOrigCure.XCreateTime,PrescribeOrigCure.XTime,PrescribeOrigCure.XOwner,PrescribeOrigCure.XReadPrvg,PrescribeOrigCure.XWritePrvg,PrescribeOrigCure.XCurrent,PrescribeOrigCure.XStatus");
		}

		/// <summary>
		/// Loads only the audit columns of record iID. The two text fields are not read and keep
		/// their current values.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string query = "SELECT PrescribeOrigCure.IDX,PrescribeOrigCure.XSource_IDX,PrescribeOrigCure.XParent_IDX,PrescribeOrigCure.XParent_TBL,PrescribeOrigCure.XParent_OBJ,PrescribeOrigCure.XCreateTime,PrescribeOrigCure.XTime,PrescribeOrigCure.XOwner,PrescribeOrigCure.XReadPrvg,PrescribeOrigCure.XWritePrvg,PrescribeOrigCure.XCurrent,PrescribeOrigCure.XStatus FROM PrescribeOrigCure WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, query, cLevel, maxLevel);
			return (1);
		}

		/// <summary>
		/// Loads the audit columns of every current child of iPar into a chain headed by this
		/// object.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string query = "SELECT PrescribeOrigCure.IDX,PrescribeOrigCure.XSource_IDX,PrescribeOrigCure.XParent_IDX,PrescribeOrigCure.XParent_TBL,PrescribeOrigCure.XParent_OBJ,PrescribeOrigCure.XCreateTime,PrescribeOrigCure.XTime,PrescribeOrigCure.XOwner,PrescribeOrigCure.XReadPrvg,PrescribeOrigCure.XWritePrvg,PrescribeOrigCure.XCurrent,PrescribeOrigCure.XStatus from PrescribeOrigCure where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBHeadbySql(connStr, query, cLevel, maxLevel);
			return (1);
		}

		/// <summary>
		/// sFilter is appended straight after FROM, so it has to supply its own WHERE. For example,
		/// "WHERE XParent_IDX = 3" becomes "...from PrescribeOrigCure WHERE XParent_IDX = 3 AND
		/// PrescribeOrigCure.XCurrent = 1". An empty filter becomes "WHERE
		/// PrescribeOrigCure.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string query = "SELECT PrescribeOrigCure.IDX,PrescribeOrigCure.XSource_IDX,PrescribeOrigCure.XParent_IDX,PrescribeOrigCure.XParent_TBL,PrescribeOrigCure.XParent_OBJ,PrescribeOrigCure.XCreateTime,PrescribeOrigCure.XTime,PrescribeOrigCure.XOwner,PrescribeOrigCure.XReadPrvg,PrescribeOrigCure.XWritePrvg,PrescribeOrigCure.XCurrent,PrescribeOrigCure.XStatus from PrescribeOrigCure ";
			if (sFilter != null && sFilter != "")
				query = query + sFilter + " AND PrescribeOrigCure.XCurrent = 1";
			else query = query + " WHERE PrescribeOrigCure.XCurrent = 1";
			GetDBHeadbySql(connStr, query, cLevel, maxLevel);
			return (1);
		}

		/// <summary>
		/// Unlike GetDBHeadbyFilter, the base query already ends in WHERE XCurrent = 1, so sFilter
		/// must carry on that condition, for example starting with AND. IsDistinct true with nMax
		/// 10 gives "SELECT  DISTINCT TOP 10 PrescribeOrigCure.IDX,...". An nMax of 0 or less adds
		/// no TOP.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string query = "SELECT ";
			if (IsDistinct) query = query + " DISTINCT";
			if (nMax > 0) query = query + " TOP " + nMax.ToString();
			query = query + " PrescribeOrigCure.IDX,PrescribeOrigCure.XSource_IDX,PrescribeOrigCure.XParent_IDX,PrescribeOrigCure.XParent_TBL,PrescribeOrigCure.XParent_OBJ,PrescribeOrigCure.XCreateTime,PrescribeOrigCure.XTime,PrescribeOrigCure.XOwner,PrescribeOrigCure.XReadPrvg,PrescribeOrigCure.XWritePrvg,PrescribeOrigCure.XCurrent,PrescribeOrigCure.XStatus from PrescribeOrigCure WHERE XCurrent = 1 ";
			if (sFilter != null && sFilter != "")
				query = query + sFilter + " AND PrescribeOrigCure.XCurrent = 1";
			GetDBHeadbySql(connStr, query, cLevel, maxLevel);
			return (1);
		}

		/// <summary>
		/// Replaces every "$HEADFIELDS" token in the caller's query with the header column list,
		/// then loads the result as a header-only chain. A null sQuery throws before any connection
		/// opens.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string query = sQuery.Replace("$HEADFIELDS", "PrescribeOrigCure.IDX,PrescribeOrigCure.XSource_IDX,PrescribeOrigCure.XParent_IDX,PrescribeOrigCure.XParent_TBL,PrescribeOrigCure.XParent_OBJ,PrescribeOrigCure.XCreateTime,PrescribeOrigCure.XTime,PrescribeOrigCure.XOwner,PrescribeOrigCure.XReadPrvg,PrescribeOrigCure.XWritePrvg,PrescribeOrigCure.XCurrent,PrescribeOrigCure.XStatus");
			GetDBHeadbySql(connStr, query, cLevel, maxLevel);
			return (1);
		}

		/// <summary>
		/// Same chaining as GetDBbySql but reads only the 12 header columns, so the text fields
		/// keep their values. XStatus has RecordStatusEnum.HeaderOnly added to mark the node as
		/// partly loaded.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			PBPrescribeOrigCure p;
			PBPrescribeOrigCure last = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int i = 0;
			while (myReader.Read())
			{
				if (i == 0) p = this;
				else p = new PBPrescribeOrigCure();
				i++;
				if (last != null)
					last.next = p;
				if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				last = p;
			}
			myReader.Close();
			conn.Close();
			return 1;
		}

		/// <summary>
		/// Same as the four-argument header loader, but also appends each filled node, the head
		/// included, to aList. The list and the chain therefore hold the same objects in the same
		/// order.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			PBPrescribeOrigCure p;
			PBPrescribeOrigCure last = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int i = 0;
			while (myReader.Read())
			{
				if (i == 0) p = this;
				else p = new PBPrescribeOrigCure();
				i++;
				if (last != null)
					last.next = p;
				if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				aList.Add(p);
				last = p;
			}
			myReader.Close();
			conn.Close();
			return 1;
		}

		/// <summary>
		/// Full-row loader that, like GetDBbySql, builds the chain and also appends each node, the
		/// head included, to aList in read order.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			PBPrescribeOrigCure p;
			PBPrescribeOrigCure last = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int i = 0;
			while (myReader.Read())
			{
				if (i == 0) p = this;
				else p = new PBPrescribeOrigCure();
				i++;
				if (last != null)
					last.next = p;
				if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) p.OcOriginated = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) p.OcOriginCure = myReader.GetString(13);
				aList.Add(p);
				last = p;
			}
			myReader.Close();
			conn.Close();
			return 1;
		}

		/// <summary>
		/// Follows next from this object and returns the node whose next is null. A single node
		/// returns itself.
		/// </summary>
		public PBPrescribeOrigCure GetLast()
		{
			PBPrescribeOrigCure p = this;
			while (p != null)
			{
				if (p.next == null) return p;
				p = p.next;
			}
			return null;
		}

		// copy pointer and link
		public int XCopy(PBPrescribeOrigCure bp)
		{
			// Copies every field except IDX and aParent from the bp chain into this chain. The
			// first values go into this object and each further node is created and linked. The
			// head keeps its own IDX and new nodes start at 0, so AddDB or EditDB treat the copies
			// as new rows. Returns 0 for null bp, otherwise 1.
			if (bp == null) return 0;
			int n = 0;
			PBPrescribeOrigCure p = null; PBPrescribeOrigCure pcur = this; PBPrescribeOrigCure first = pcur;
			PBPrescribeOrigCure txt = bp;
			while (txt != null)
			{
				// The first source node is copied into this object itself, and only later source
				// nodes get fresh objects. The old next of this is replaced only when bp has more
				// than one node.
				if (n != 0)
				{
					pcur = new PBPrescribeOrigCure();
					p.next = pcur;
				}
				n++;
				pcur.XSource_IDX = txt.XSource_IDX;
				pcur.XParent_IDX = txt.XParent_IDX;
				pcur.XParent_TBL = txt.XParent_TBL;
				pcur.XParent_OBJ = txt.XParent_OBJ;
				pcur.XCreateTime = txt.XCreateTime;
				pcur.XTime = txt.XTime;
				pcur.XOwner = txt.XOwner;
				pcur.XReadPrvg = txt.XReadPrvg;
				pcur.XWritePrvg = txt.XWritePrvg;
				pcur.XCurrent = txt.XCurrent;
				pcur.XStatus = txt.XStatus;
				pcur.OcOriginated = txt.OcOriginated;
				pcur.OcOriginCure = txt.OcOriginCure;
				p = pcur;
				txt = txt.next;
			}
			return 1;
		}

		/// <summary>
		/// Renders the chain as indented "Name: value" lines, with nind spaces of indent and the
		/// audit fields only when iopt &gt; 0. Nodes are separated by a blank line. For nind 2, IDX
		/// 5 and texts "a" and "b", the result is "  *IDX: 5\r\n  Originated: a\r\n  OriginCure:
		/// b\r\n".
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string sval = "";
			// A node without a key returns "" before it recurses, so output stops at the first
			// unsaved node and later nodes are not shown.
			if (IDX <= 0) return sval;
			string sind = "";
			for (int i = 0; i < nind; i++) sind = sind + " ";
			sval = sval + sind + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
				sval = sval + sind + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				sval = sval + sind + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				sval = sval + sind + "XParent_TBL: " + XParent_TBL + "\r\n";
				sval = sval + sind + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null)
					sval = sval + sind + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime != null)
					sval = sval + sind + "XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null)
					sval = sval + sind + "XOwner: " + XOwner + "\r\n";
				sval = sval + sind + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				sval = sval + sind + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				sval = sval + sind + "XCurrent: " + XCurrent.ToString() + "\r\n";
				sval = sval + sind + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			sval = sval + sind + "Originated: " + OcOriginated + "\r\n";
			sval = sval + sind + "OriginCure: " + OcOriginCure + "\r\n";
			if (next != null) sval = sval + "\r\n" + next.ToString(nind, iopt);
			return sval;
		}

		/// <summary>
		/// Renders each saved node as MsoNormal paragraphs, indented by nind non-breaking spaces,
		/// with a link whose href is "PBPrescribeOrigCure:" plus the key. Both text fields are
		/// HTML-encoded, and the chain stops at the first node with no key.
		/// </summary>
		public string ToHTML(int nind)
		{
			string sval = "";
			if (IDX <= 0) return sval;
			string sind = "";
			for (int i = 0; i < nind; i++) sind = sind + "&nbsp;";
			sval = sval + "<P class=\"MsoNormal\"><span>" + sind + "<b>*PrescribeOrigCure: </b></span>"
				+ "<a href=\"PBPrescribeOrigCure:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			sval = sval + "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>Originated: </b>" + System.Net.WebUtility.HtmlEncode(OcOriginated) + "</span></P>";
			sval = sval + "<P class=\"MsoNormal\"><span>" + sind + "&nbsp;&nbsp;<b>OriginCure: </b>" + System.Net.WebUtility.HtmlEncode(OcOriginCure) + "</span></P>";
			if (next != null) sval = sval + next.ToHTML(nind);
			return sval;
		}

		/// <summary>
		/// Renders each node as a tag line followed by the two text fields, indented by nind spaces
		/// plus two more. For IDX 5, the tag line is
		/// "*PrescribeOrigCure:&lt;&lt;5@PBPrescribeOrigCure:5&gt;&gt;". Like the other renderers,
		/// it stops at a node with no key.
		/// </summary>
		public string ToTagString(int nind)
		{
			string sval = "";
			if (IDX <= 0) return sval;
			string sind = "";
			for (int i = 0; i < nind; i++) sind = sind + " ";
			sval = sval + sind + "*PrescribeOrigCure:<<" + IDX.ToString() + "@PBPrescribeOrigCure:" + IDX.ToString() + ">>\r\n";
			sval = sval + sind + "  Originated: " + OcOriginated + "\r\n";
			sval = sval + sind + "  OriginCure: " + OcOriginCure + "\r\n";
			if (next != null) sval = sval + next.ToTagString(nind);
			return sval;
		}
    }
}
