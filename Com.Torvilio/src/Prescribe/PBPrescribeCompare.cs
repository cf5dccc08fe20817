/*
 * Maps rows of the PrescribeCompare table to objects that chain through a next reference, so one
 * object can be the head of a list of sibling records. The read methods run a query and fill the
 * head from the first row, then append a new node for each further row. The write methods walk
 * that chain and call stored procedures once per node. Header reads fill only the metadata columns
 * and mark the status as header-only. The text methods (XML, plain, HTML, tag form) recurse along
 * the same chain, and the parent record is reached through PBPrescribePrescrip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Prescribe
{
	/// <summary>
	/// One record per object. A query that returns several rows yields a chain starting at the
	/// object the read method was called on, and every list-walking method here starts at this and
	/// follows next until null.
	/// </summary>
	[Serializable()]
	public class PBPrescribeCompare
	{

		/// <summary>
		/// Row key. A value of zero or less means no stored row: DeleteDB and the text methods test
		/// for that, and EditDB and AddDB overwrite it with the id that the stored procedure
		/// returns.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		/// <summary>
		/// Id of the owning PBPrescribePrescrip row. Zero or less means no parent, so GetParentData
		/// and GetParentStr do nothing.
		/// </summary>
		public int XParent_IDX;
		public string XParent_TBL;
		public string XParent_OBJ;
		/// <summary>
		/// Nullable. A null time is sent to the database as DBNull and is left out of the XML and
		/// plain-text output.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		public int XStatus;
		/// <summary>
		/// Free text that is stored as NText. FindByName matches it exactly, after a cast to
		/// NVARCHAR(MAX).
		/// </summary>
		public string CpDrugs;
		public string CpCompare;


		/// <summary>
		/// Link to the next record of the same result set or list. Null ends the chain.
		/// </summary>
		public PBPrescribeCompare next;  // For list only

		/// <summary>
		/// For every node in the chain, calls RemoveLink and then SetLink on CpDrugs, then the same
		/// pair on CpCompare. The same aList is passed to every node. Both fields are passed by
		/// ref, so the helper may replace the strings in place.
		/// </summary>
		public void ResetLink(List<XHelper.SubjectXX> aList)
        {
			for (PBPrescribeCompare co = this; co != null; co = co.next)
			{
				XHelper.Helper.RemoveLink(ref co.CpDrugs);
				XHelper.Helper.SetLink(ref co.CpDrugs, aList);
				XHelper.Helper.RemoveLink(ref co.CpCompare);
				XHelper.Helper.SetLink(ref co.CpCompare, aList);
			}
		}

        /// <summary>
        /// Filled only by GetParentData. It stays null until that is called with a positive
        /// XParent_IDX.
        /// </summary>
        public PBPrescribePrescrip aParent = null;
        /// <summary>
        /// Stamps a new record with the current time, the current user, the privilege levels and
        /// the current flag from MDGVar, and the Actived status. AddDB and EditDB then send these
        /// values as they are.
        /// </summary>
        public PBPrescribeCompare()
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
		/// Sets the same defaults as the constructor, so an object that is reused or was
		/// deserialized can be stamped again before it is saved.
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
        /// Loads the parent record into aParent only when XParent_IDX is positive. cLevel and
        /// maxLevel are passed through to the parent's GetDB unchanged.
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
        /// Returns an empty string when there is no parent. Otherwise it builds a throwaway
        /// PBPrescribePrescrip and returns its display string for XParent_IDX.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            PBPrescribePrescrip aco = new PBPrescribePrescrip();
            return aco.GetDisplayStr(connStr, XParent_IDX);
        }

        /// <summary>
        /// Builds the XML for this node and, when iOne is 0, for every following node. Example:
        /// iOne 0, sTag "List", two nodes gives "&lt;List&gt; &lt;PBPrescribeCompare&gt;
        /// &lt;PBPrescribeComparetop IDX='1' .../&gt;&lt;/PBPrescribeCompare&gt;
        /// &lt;PBPrescribeCompare&gt; ... &lt;/PBPrescribeCompare&gt; &lt;/List&gt; ".
        /// </summary>
        public string ToXML(int iOne, string sTag, int iHead)
		{
			string sText = "";
			// The wrapper tag is emitted only by the outermost call, because the recursive call
			// further down passes an empty sTag.
			if (sTag != "" && sTag != null)
			{
				sText = sText + "<" + sTag + "> ";
			}
			sText = sText + "<PBPrescribeCompare> ";
			sText = sText + "<PBPrescribeComparetop ";
			sText = sText + "IDX='" + IDX.ToString() + "' ";
			// Metadata attributes are included only when iHead is positive. IDX is always written.
			if (iHead > 0)
			{
				sText = sText + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				sText = sText + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				sText = sText + "XParent_TBL='" + XParent_TBL + "' ";
				sText = sText + "XParent_OBJ='" + XParent_OBJ + "' ";
				if (XCreateTime != null) sText = sText + "XCreateTime='" + XCreateTime + "' ";
				if (XTime != null) sText = sText + "XTime='" + XTime + "' ";
				if (XOwner != null) sText = sText + "XOwner='" + XOwner + "' ";
				sText = sText + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				sText = sText + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				sText = sText + "XCurrent='" + XCurrent.ToString() + "' ";
				sText = sText + "XStatus='" + XStatus.ToString() + "' ";
			}
			
			// Drugs and Compare go through SecurityElement.Escape, so quotes and angle brackets in
			// the text do not break the single-quoted attribute. A null field leaves the attribute
			// out.
			if (CpDrugs != null) sText = sText + "Drugs='" + System.Security.SecurityElement.Escape(CpDrugs) + "' ";
			if (CpCompare != null) sText = sText + "Compare='" + System.Security.SecurityElement.Escape(CpCompare) + "' ";
			sText = sText + "/>";

			sText = sText + "</PBPrescribeCompare> ";
			// Recursion along next, with the same iOne and iHead.
			if (iOne == 0 && next != null) sText = sText + " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null)
			{
				sText = sText + "</" + sTag + "> ";
			}
			return sText;
		}


		/// <summary>
		/// Inserts every node of the chain through PrescribeCompareAdd, one connection per node.
		/// Each node gets back its new IDX. The result is the first positive id returned, for
		/// example 41 when the ids returned are 41 and 42.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int nid = 0;
			int rid = 0;
			for (PBPrescribeCompare co = this; co != null; co = co.next)
			{
				// Every node takes the head's XParent_IDX, so a chain is always saved under a
				// single parent.
				co.XParent_IDX = XParent_IDX;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("PrescribeCompareAdd", conn);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				paramReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(paramReturnValue);
				// Empty parent table and object names default to the prescription parent before
				// the parameters are built. That is why the null checks on the next lines never
				// send DBNull for these two.
				if (string.IsNullOrEmpty(co.XParent_TBL)) co.XParent_TBL = "PrescribePrescrip";
				if (string.IsNullOrEmpty(co.XParent_OBJ)) co.XParent_OBJ = "PBPrescribePrescrip";
				SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);paramXSource_IDX.Value = co.XSource_IDX;myCommand.Parameters.Add(paramXSource_IDX);
				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);paramXParent_IDX.Value = co.XParent_IDX;myCommand.Parameters.Add(paramXParent_IDX);
				SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);if (co.XParent_TBL == null) paramXParent_TBL.Value = System.DBNull.Value; else paramXParent_TBL.Value = co.XParent_TBL;myCommand.Parameters.Add(paramXParent_TBL);
				SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);if (co.XParent_OBJ == null) paramXParent_OBJ.Value = System.DBNull.Value; else paramXParent_OBJ.Value = co.XParent_OBJ;myCommand.Parameters.Add(paramXParent_OBJ);
				SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);if (co.XCreateTime == null) paramXCreateTime.Value = System.DBNull.Value; else paramXCreateTime.Value = co.XCreateTime;myCommand.Parameters.Add(paramXCreateTime);
				SqlParameter paramXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);if (co.XTime == null) paramXTime.Value = System.DBNull.Value; else paramXTime.Value = co.XTime;myCommand.Parameters.Add(paramXTime);
				SqlParameter paramXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);if (co.XOwner == null) paramXOwner.Value = System.DBNull.Value; else paramXOwner.Value = co.XOwner;myCommand.Parameters.Add(paramXOwner);
				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);paramXReadPrvg.Value = co.XReadPrvg;myCommand.Parameters.Add(paramXReadPrvg);
				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);paramXWritePrvg.Value = co.XWritePrvg;myCommand.Parameters.Add(paramXWritePrvg);
				SqlParameter paramXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);paramXCurrent.Value = co.XCurrent;myCommand.Parameters.Add(paramXCurrent);
				SqlParameter paramXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);paramXStatus.Value = co.XStatus;myCommand.Parameters.Add(paramXStatus);
				SqlParameter paramDrugs = new SqlParameter("@Drugs", System.Data.SqlDbType.NText);if (co.CpDrugs == null) paramDrugs.Value = System.DBNull.Value; else paramDrugs.Value = co.CpDrugs;myCommand.Parameters.Add(paramDrugs);
				SqlParameter paramCompare = new SqlParameter("@Compare", System.Data.SqlDbType.NText);if (co.CpCompare == null) paramCompare.Value = System.DBNull.Value; else paramCompare.Value = co.CpCompare;myCommand.Parameters.Add(paramCompare);


				conn.Open();
				myCommand.ExecuteNonQuery();
				conn.Close();

				// The new id comes from the procedure's RETURN value, not from a result set.
				nid = (int)paramReturnValue.Value;
				co.IDX = nid;

				if (fChild)
				{

				}

				// rid keeps the first positive id. A node that returns zero or less does not
				// replace it, and a later positive id can still fill it.
				if (rid <= 0) rid = nid;
			}
			return rid;
		}

		/// <summary>
		/// Runs PrescribeCompareCopy on row iIDX with the given current flag and status, and
		/// returns the procedure's RETURN value. It returns 0 without opening a connection when
		/// iIDX is zero or less.
		/// </summary>
		public int CopyDB(string connStr,int iIDX, int iCurrent, int iStatus)
		{
			if (iIDX <= 0) return 0;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand("PrescribeCompareCopy", conn);
			myCommand.CommandType = System.Data.CommandType.StoredProcedure;
			SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			paramReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(paramReturnValue);
			SqlParameter paramIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);paramIDX.Value = iIDX;myCommand.Parameters.Add(paramIDX);
			SqlParameter paramXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);paramXCurrent.Value = iCurrent;myCommand.Parameters.Add(paramXCurrent);
			SqlParameter paramXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);paramXStatus.Value = iStatus;myCommand.Parameters.Add(paramXStatus);

			conn.Open();
			myCommand.ExecuteNonQuery();
			int id = (int)paramReturnValue.Value;
			conn.Close();
			return id;
		}

		/// <summary>
		/// Looks up a current row under parent iParent whose Drugs and Compare both equal the given
		/// text. It returns that row's IDX, or 0 when nothing matches, because a fresh object keeps
		/// its default IDX of 0 when the query yields no rows.
		/// </summary>
		public int FindByName(string connStr, string sDrugs, string sCompare, int iParent)
		{
			// Null text is treated as an empty string, and each single quote is doubled before it
			// is embedded in the N'' literal. Example: O'Neil becomes N'O''Neil'. The ntext
			// columns are cast so that the = comparison is allowed.
			string sql = "SELECT * from [PrescribeCompare] where XCurrent = 1 " + "AND XParent_IDX=" + iParent.ToString() + " AND CAST(Drugs AS NVARCHAR(MAX)) = N'" + (sDrugs ?? "").Replace("'", "''") + "' AND CAST(Compare AS NVARCHAR(MAX)) = N'" + (sCompare ?? "").Replace("'", "''") + "'";
			PBPrescribeCompare aFound = new PBPrescribeCompare();
			aFound.GetDBbySql(connStr, sql, 0,-1);
			return aFound.IDX;
		}

		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			PBPrescribeCompare co = this;
			int iid = 0;
			int rid = 0;
			string sql = "";

			// The parent is read once from the head before the loop, and every node is forced onto
			// it.
			int iPid = XParent_IDX;
			for (; co != null; co = co.next)
			{
				co.XParent_IDX = iPid;

				// With fCheckName set, the node's own IDX is replaced by the id of an identical
				// current row under the same parent. A match therefore turns into an edit of that
				// row, and no match resets IDX to 0 and turns into an add, even if the node had an
				// IDX before.
				if (fCheckName) co.IDX = FindByName(connStr, co.CpDrugs, co.CpCompare, co.XParent_IDX);



				SqlConnection connUdx = new SqlConnection(connStr);
				sql = "PrescribeCompareAdd";
				if (co.IDX > 0) sql = "PrescribeCompareEdit";
				SqlCommand myCommand = new SqlCommand(sql, connUdx);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE",System.Data.SqlDbType.Int,4);
				paramReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(paramReturnValue);
				if (string.IsNullOrEmpty(co.XParent_TBL)) co.XParent_TBL = "PrescribePrescrip";
				if (string.IsNullOrEmpty(co.XParent_OBJ)) co.XParent_OBJ = "PBPrescribePrescrip";
				SqlParameter paramXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);paramXSource_IDX.Value = co.XSource_IDX;myCommand.Parameters.Add(paramXSource_IDX);
				SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);paramXParent_IDX.Value = co.XParent_IDX;myCommand.Parameters.Add(paramXParent_IDX);
				SqlParameter paramXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);if (co.XParent_TBL == null) paramXParent_TBL.Value = System.DBNull.Value; else paramXParent_TBL.Value = co.XParent_TBL;myCommand.Parameters.Add(paramXParent_TBL);
				SqlParameter paramXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);if (co.XParent_OBJ == null) paramXParent_OBJ.Value = System.DBNull.Value; else paramXParent_OBJ.Value = co.XParent_OBJ;myCommand.Parameters.Add(paramXParent_OBJ);
				SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);if (co.XCreateTime == null) paramXCreateTime.Value = System.DBNull.Value; else paramXCreateTime.Value = co.XCreateTime;myCommand.Parameters.Add(paramXCreateTime);
				SqlParameter paramXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);if (co.XTime == null) paramXTime.Value = System.DBNull.Value; else paramXTime.Value = co.XTime;myCommand.Parameters.Add(paramXTime);
				SqlParameter paramXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);if (co.XOwner == null) paramXOwner.Value = System.DBNull.Value; else paramXOwner.Value = co.XOwner;myCommand.Parameters.Add(paramXOwner);
				SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);paramXReadPrvg.Value = co.XReadPrvg;myCommand.Parameters.Add(paramXReadPrvg);
				SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);paramXWritePrvg.Value = co.XWritePrvg;myCommand.Parameters.Add(paramXWritePrvg);
				SqlParameter paramXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);paramXCurrent.Value = co.XCurrent;myCommand.Parameters.Add(paramXCurrent);
				SqlParameter paramXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);paramXStatus.Value = co.XStatus;myCommand.Parameters.Add(paramXStatus);
				SqlParameter paramDrugs = new SqlParameter("@Drugs", System.Data.SqlDbType.NText);if (co.CpDrugs == null) paramDrugs.Value = System.DBNull.Value; else paramDrugs.Value = co.CpDrugs;myCommand.Parameters.Add(paramDrugs);
				SqlParameter paramCompare = new SqlParameter("@Compare", System.Data.SqlDbType.NText);if (co.CpCompare == null) paramCompare.Value = System.DBNull.Value; else paramCompare.Value = co.CpCompare;myCommand.Parameters.Add(paramCompare);

				// @IDX is added only on the edit path. PrescribeCompareAdd gets exactly the same
				// parameter set as in AddDB.
				if (co.IDX > 0) { SqlParameter paramIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);paramIDX.Value = co.IDX;myCommand.Parameters.Add(paramIDX); }


				connUdx.Open();
				myCommand.ExecuteNonQuery();
				connUdx.Close();

				iid = (int)paramReturnValue.Value;

				if (fChild)
				{

				}

				if (rid <= 0) rid = iid;
				// The node's IDX is overwritten with the returned id on both paths, so after an
				// add the node points at its new row.
				co.IDX = iid;

            }

            // Logs the procedure name used for the last node, the head's Compare text and the
            // first returned id.
            Console.WriteLine("PBPrescribeCompare {0} {1}  => {2}", sql, CpCompare, rid);


            return rid;
		}

		/// <summary>
		/// Calls PrescribeCompareDelete for each node in turn. The walk stops and returns 0 at the
		/// first node whose IDX is zero or less, after the nodes before it have already been
		/// deleted. It returns 1 when the whole chain has been processed.
		/// </summary>
		public int DeleteDB(string connStr,bool fChild)
		{
		
			for (PBPrescribeCompare co = this; co != null; co = co.next)
			{
				if (fChild)
				{

				}

				if (co.IDX <= 0) return 0;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("PrescribeCompareDelete", conn);
				myCommand.CommandType = System.Data.CommandType.StoredProcedure;
				SqlParameter paramReturnValue = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				paramReturnValue.Direction = System.Data.ParameterDirection.ReturnValue;
				myCommand.Parameters.Add(paramReturnValue);
				SqlParameter paramIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);paramIDX.Value = co.IDX;myCommand.Parameters.Add(paramIDX);


				conn.Open();
				myCommand.ExecuteNonQuery();
				conn.Close();
			}
			return 1;
		}


		/// <summary>
		/// Builds "id : Drugs : Compare" for a current row. Example: id 7 with Drugs "A" and
		/// Compare "B" gives "7 : A : B". A null column is skipped together with its separator.
		/// With no current row, only "7" is returned.
		/// </summary>
		public string GetDisplayStr(string connStr,int iID)
		{
			string sText = iID.ToString() + "";
			string primeCmd = "SELECT Drugs,Compare FROM PrescribeCompare WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(primeCmd, conn);
			conn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			while (myReader.Read())
			{
				if (!myReader.IsDBNull(0)) sText = sText + " : " + myReader.GetString(0);
				if (!myReader.IsDBNull(1)) sText = sText + " : " + myReader.GetString(1);
			}
			myReader.Close();
			conn.Close();
			return sText;
			
		}

		/// <summary>
		/// Reads one row by IDX, whatever its current flag, into this object through GetDBbySql. It
		/// always returns 1, whether or not a row was found.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sql = "SELECT * FROM PrescribeCompare WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// The first SELECT yields the record itself. The second yields every other record sharing
		/// its XParent_IDX, with no XCurrent filter. All of them go into this object's chain.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sql = "SELECT * FROM PrescribeCompare WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM PrescribeCompare WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM PrescribeCompare WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads every current record under parent iPar as a chain headed by this object.
		/// </summary>
		public int GetDBbyPar(string connStr,int iPar, int cLevel, int maxLevel)
		{
			string sql = "SELECT * from PrescribeCompare where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			GetDBbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Runs any query whose columns 0 to 13 are, in order, the PrescribeCompare columns read
		/// below. SELECT * depends on the table's column order. The first row is written into this,
		/// and each later row goes into a new node linked after the previous one.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			PBPrescribeCompare co;
			PBPrescribeCompare lco = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int nind = 0;

			while (myReader.Read())
			{
				// nind counts rows. Only row 0 reuses this. With no rows, nothing is assigned and
				// this keeps its previous values.
				if (nind == 0) co = this;
					else co = new PBPrescribeCompare();
				nind++;
				// Links the previous node to the current one before its fields are filled.
				if (lco != null) lco.next = co;
				// A NULL column leaves the field at its constructor default, or at its earlier
				// value when this is being reused.
				if (!myReader.IsDBNull(0)) co.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) co.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) co.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) co.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) co.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) co.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) co.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) co.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) co.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) co.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) co.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) co.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) co.CpDrugs = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) co.CpCompare = myReader.GetString(13);

				lco = co;

			}
			myReader.Close();
			conn.Close();
			return 1;
		}

		/// <summary>
		/// The twelve header columns, in the order GetDBHeadbySql reads them by ordinal. Drugs and
		/// Compare are left out.
		/// </summary>
		public string GetDBHeadFields()
		{
			return
			"PrescribeCompare.IDX,PrescribeCompare.XSource_IDX,PrescribeCompare.XParent_IDX,PrescribeCompare.XParent_TBL,PrescribeCompare.XParent_OBJ,PrescribeCompare.XCreateTime,PrescribeCompare.XTime,PrescribeCompare.XOwner,PrescribeCompare.XReadPrvg,PrescribeCompare.XWritePrvg,PrescribeCompare.XCurrent,PrescribeCompare.XStatus";
		}

		/// <summary>
		/// Header-only read by IDX. The text fields are left as they were, and the status is marked
		/// HeaderOnly.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sql =
			"SELECT PrescribeCompare.IDX,PrescribeCompare.XSource_IDX,PrescribeCompare.XParent_IDX,PrescribeCompare.XParent_TBL,PrescribeCompare.XParent_OBJ,PrescribeCompare.XCreateTime,PrescribeCompare.XTime,PrescribeCompare.XOwner,PrescribeCompare.XReadPrvg,PrescribeCompare.XWritePrvg,PrescribeCompare.XCurrent,PrescribeCompare.XStatus " + " FROM PrescribeCompare WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);

			return 1;
		}
		
		/// <summary>
		/// Header-only read of all current records under parent iPar.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string sql = 
			"SELECT PrescribeCompare.IDX,PrescribeCompare.XSource_IDX,PrescribeCompare.XParent_IDX,PrescribeCompare.XParent_TBL,PrescribeCompare.XParent_OBJ,PrescribeCompare.XCreateTime,PrescribeCompare.XTime,PrescribeCompare.XOwner,PrescribeCompare.XReadPrvg,PrescribeCompare.XWritePrvg,PrescribeCompare.XCurrent,PrescribeCompare.XStatus "
			+ "from PrescribeCompare where "
			+ "XParent_IDX = " + iPar.ToString()
			+ " AND XCurrent = 1";
			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}
		

		/// <summary>
		/// sFilter is appended straight after "from PrescribeCompare ", so it has to begin with its
		/// own WHERE clause. Example: "WHERE XParent_IDX=5" gives "... from PrescribeCompare WHERE
		/// XParent_IDX=5 AND PrescribeCompare.XCurrent = 1". An empty filter reads all current
		/// rows.
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string sql = 
			"SELECT PrescribeCompare.IDX,PrescribeCompare.XSource_IDX,PrescribeCompare.XParent_IDX,PrescribeCompare.XParent_TBL,PrescribeCompare.XParent_OBJ,PrescribeCompare.XCreateTime,PrescribeCompare.XTime,PrescribeCompare.XOwner,PrescribeCompare.XReadPrvg,PrescribeCompare.XWritePrvg,PrescribeCompare.XCurrent,PrescribeCompare.XStatus " + "from PrescribeCompare ";
			
			
				if (sFilter != null && sFilter != "") 	sql = sql + sFilter + " AND PrescribeCompare.XCurrent = 1";
				else sql = sql + " WHERE PrescribeCompare.XCurrent = 1";
				
			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}


		/// <summary>
		/// Same as GetDBHeadbyFilter with optional DISTINCT and TOP. Example: IsDistinct true and
		/// nMax 10 gives "SELECT  DISTINCT TOP 10 PrescribeCompare.IDX,...". TOP is omitted when
		/// nMax is zero or less.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string sql = "SELECT ";
			if (IsDistinct) sql = sql + " DISTINCT";
		if (nMax > 0) 		sql = sql + " TOP " + nMax.ToString();
			sql = sql + " PrescribeCompare.IDX,PrescribeCompare.XSource_IDX,PrescribeCompare.XParent_IDX,PrescribeCompare.XParent_TBL,PrescribeCompare.XParent_OBJ,PrescribeCompare.XCreateTime,PrescribeCompare.XTime,PrescribeCompare.XOwner,PrescribeCompare.XReadPrvg,PrescribeCompare.XWritePrvg,PrescribeCompare.XCurrent,PrescribeCompare.XStatus  from PrescribeCompare ";

			if (sFilter != null && sFilter != "") sql = sql + sFilter + " AND PrescribeCompare.XCurrent = 1";
			else sql = sql + " WHERE PrescribeCompare.XCurrent = 1";

			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Replaces the $HEADFIELDS placeholder in a caller-written query with the header column
		/// list. The query must keep those columns first and in that order, because they are read
		/// by ordinal.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string sql = sQuery.Replace("$HEADFIELDS","PrescribeCompare.IDX,PrescribeCompare.XSource_IDX,PrescribeCompare.XParent_IDX,PrescribeCompare.XParent_TBL,PrescribeCompare.XParent_OBJ,PrescribeCompare.XCreateTime,PrescribeCompare.XTime,PrescribeCompare.XOwner,PrescribeCompare.XReadPrvg,PrescribeCompare.XWritePrvg,PrescribeCompare.XCurrent,PrescribeCompare.XStatus");
			GetDBHeadbySql(connStr, sql, cLevel, maxLevel);
			return 1;
        }

        /// <summary>
        /// Same chain-building loop as GetDBbySql, but it reads only columns 0 to 11, so CpDrugs
        /// and CpCompare are never filled.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            PBPrescribeCompare co;
            PBPrescribeCompare lco = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nind = 0;

            while (myReader.Read())
            {
                if (nind == 0) co = this;
                else co = new PBPrescribeCompare();
                nind++;
                if (lco != null) lco.next = co;
                if (!myReader.IsDBNull(0)) co.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) co.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) co.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) co.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) co.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) co.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) co.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) co.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) co.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) co.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) co.XCurrent = myReader.GetInt32(10);
                // Adds RecordStatusEnum.HeaderOnly to the stored status, so the in-memory XStatus
                // differs from the database value. When the column is NULL, XStatus keeps its
                // earlier value and gets no marker.
                if (!myReader.IsDBNull(11)) co.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;

                lco = co;
            }
            myReader.Close();
            conn.Close();
            return 1;
        }


        /// <summary>
        /// Header read as above, but it also appends each node to aList, so the caller gets both
        /// the linked chain and the flat list, holding the same objects.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            PBPrescribeCompare co;
            PBPrescribeCompare lco = null;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, conn);
            conn.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int nind = 0;

            while (myReader.Read())
            {
                if (nind == 0) co = this;
                else co = new PBPrescribeCompare();
                nind++;
                if (lco != null) lco.next = co;
                if (!myReader.IsDBNull(0)) co.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) co.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) co.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) co.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) co.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) co.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) co.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) co.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) co.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) co.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) co.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) co.XStatus = myReader.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
                // The list holds references to the chain nodes, and this object is the first entry
                // when any row is read.
                aList.Add(co);

                lco = co;
            }
            myReader.Close();
            conn.Close();
            return 1;
        }


        /// <summary>
        /// Full-row variant of GetDBbySql that also appends every node, this first, to aList.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			PBPrescribeCompare co;
			PBPrescribeCompare lco = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader myReader = myCommand.ExecuteReader();
			int nind = 0;

			while (myReader.Read())
			{
				if (nind == 0) co = this;
					else co = new PBPrescribeCompare();
				nind++;
				if (lco != null) lco.next = co;
				if (!myReader.IsDBNull(0)) co.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) co.XSource_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) co.XParent_IDX = myReader.GetInt32(2);
				if (!myReader.IsDBNull(3)) co.XParent_TBL = myReader.GetString(3);
				if (!myReader.IsDBNull(4)) co.XParent_OBJ = myReader.GetString(4);
				if (!myReader.IsDBNull(5)) co.XCreateTime = myReader.GetDateTime(5);
				if (!myReader.IsDBNull(6)) co.XTime = myReader.GetDateTime(6);
				if (!myReader.IsDBNull(7)) co.XOwner = myReader.GetString(7);
				if (!myReader.IsDBNull(8)) co.XReadPrvg = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) co.XWritePrvg = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) co.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) co.XStatus = myReader.GetInt32(11);
				if (!myReader.IsDBNull(12)) co.CpDrugs = myReader.GetString(12);
				if (!myReader.IsDBNull(13)) co.CpCompare = myReader.GetString(13);
				aList.Add(co);

				lco = co;

			}
			myReader.Close();
			conn.Close();
			return 1;
		}

		/// <summary>
		/// Walks next to the tail and returns it. A single node returns itself.
		/// </summary>
		public PBPrescribeCompare GetLast()
        {
			for (PBPrescribeCompare lco = this; lco != null; lco = lco.next)
			{
				if (lco.next == null) return lco;
			}
			return null;
		}

		/// <summary>
		/// Copies every field except IDX from chain bp into this object and new nodes. The copies
		/// therefore carry no row key and are saved as new rows by EditDB or AddDB. Returns 0 only
		/// when bp is null.
		/// </summary>
		public int XCopy(PBPrescribeCompare bp)
		{
			if (bp == null) return 0;
			PBPrescribeCompare lco = null;
			PBPrescribeCompare co = this;
			int heads = 0;
			for (PBPrescribeCompare co2 = bp; co2 != null; co2 = co2.next)
			{
				// Only the first source node is copied into this. Each later one gets a new node
				// linked after the last copy.
				if (heads != 0)
				{
					co = new PBPrescribeCompare();
					lco.next = co;
				}
				heads++;
				co.XSource_IDX = co2.XSource_IDX;
				co.XParent_IDX = co2.XParent_IDX;
				co.XParent_TBL = co2.XParent_TBL;
				co.XParent_OBJ = co2.XParent_OBJ;
				co.XCreateTime = co2.XCreateTime;
				co.XTime = co2.XTime;
				co.XOwner = co2.XOwner;
				co.XReadPrvg = co2.XReadPrvg;
				co.XWritePrvg = co2.XWritePrvg;
				co.XCurrent = co2.XCurrent;
				co.XStatus = co2.XStatus;
				co.CpDrugs = co2.CpDrugs;
				co.CpCompare = co2.CpCompare;
				lco = co;
			}
			return 1;
		}

		/// <summary>
		/// Plain-text dump indented by nind spaces. Metadata is included when iopt is positive. A
		/// node with IDX zero or less returns an empty string, so the recursion stops there and the
		/// nodes after it are not printed.
		/// </summary>
		public string ToString(int nind,int iopt)
		{
			
			string sText = "";

			if (IDX <= 0) return sText;
			
			string blank = "";
			for (int j = 0; j < nind; j++) blank += " ";

			sText = sText + blank + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
				sText = sText + blank + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				sText = sText + blank + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				sText = sText + blank + "XParent_TBL: " + XParent_TBL + "\r\n";
				sText = sText + blank + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) sText = sText + blank + "XCreateTime: " + XCreateTime + "\r\n";
				if (XTime != null) sText = sText + blank + "XTime: " + XTime + "\r\n";
				if (XOwner != null) sText = sText + blank + "XOwner: " + XOwner + "\r\n";
				sText = sText + blank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				sText = sText + blank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				sText = sText + blank + "XCurrent: " + XCurrent.ToString() + "\r\n";
				sText = sText + blank + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			
			sText = sText + blank + "Drugs: " + CpDrugs + "\r\n";
			sText = sText + blank + "Compare: " + CpCompare + "\r\n";
			// Nodes are separated by a blank line, and the same indent and option are used for
			// every node.
			if (next != null) sText = sText + "\r\n" + next.ToString(nind,iopt);
			return sText;
		}
		/// <summary>
		/// HTML paragraphs for each node. The IDX becomes a link whose href is
		/// "PBPrescribeCompare:" followed by the id, and the text fields are HTML-encoded. The same
		/// IDX check as ToString ends the chain early.
		/// </summary>
		public string ToHTML(int nind)
		{
			
			string sText = "";

			if (IDX <= 0) return sText;
			
			string blank = "";
			// Indentation uses non-breaking space entities, one per level, so it survives HTML
			// whitespace collapsing.
			for (int j = 0; j < nind; j++) blank += "&nbsp;";
			
			sText = sText + "<P class=\"MsoNormal\"><span>" + blank + "<b>*PrescribeCompare: </b></span><a href=\"PBPrescribeCompare:" + IDX.ToString() +"\">" + IDX.ToString()+"</a></P>";
			sText = sText + "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>Drugs: </b>" + System.Net.WebUtility.HtmlEncode(CpDrugs) + "</span></P>";
			sText = sText + "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>Compare: </b>" + System.Net.WebUtility.HtmlEncode(CpCompare) + "</span></P>";
			if (next != null) sText = sText + next.ToHTML(nind);
			return sText;
		}
		/// <summary>
		/// Tag form of each node. Example: IDX 12 gives
		/// "*PrescribeCompare:&lt;&lt;12@PBPrescribeCompare:12&gt;&gt;" followed by two indented
		/// text lines.
		/// </summary>
		public string ToTagString(int nind)
		{
			
			string sText = "";

			if (IDX <= 0) return sText;
			
			string blank = "";
			for (int j = 0; j < nind; j++) blank += " ";
			sText = sText + blank + "*PrescribeCompare:<<" + IDX.ToString() + "@PBPrescribeCompare:" + IDX.ToString() + ">>\r\n";
			sText = sText + blank + "  Drugs: " + CpDrugs + "\r\n";
			sText = sText + blank + "  Compare: " + CpCompare + "\r\n";
			if (next != null) sText = sText + next.ToTagString(nind);
			return sText;
		}


		
	}
}
