/*
 * Holds one role record per object and chains records into a singly linked list through next, each
 * node optionally owning a child MDUser list in aMDUser. Rows are read with plain SELECT text and
 * turned into that list by GetDBbySql, which reuses the calling object as the head. Saving and
 * deleting walk the list from the calling node and call stored procedures. Each node's returned
 * key is then handed to its child users as their parent key. The head node's XParent_IDX is
 * shared: AddDB and EditDB copy it onto every node before saving. The XML, text and HTML writers
 * recurse through the children and then the rest of the list.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Net;
using System.Security;
using System.Text;
using Com.Torvilio.MDGlobal;

using Com.Torvilio.User;

namespace Com.Torvilio.User
{
	/// <summary>
	/// A role row that is also a list node; most instance methods act on this node and every node
	/// after it through next.
	/// </summary>
	[Serializable()]
	public class MDRole
	{
		/// <summary>
		/// Database key; zero or below means not stored yet, which makes EditDB insert, makes
		/// DeleteDB stop and makes the text and HTML writers print nothing from this node on.
		/// </summary>
		public int IDX;
		/// <summary>
		/// Key of the owning record; AddDB and EditDB overwrite every node's value with the head's,
		/// and GetDBbyPar selects rows by it.
		/// </summary>
		public int XParent_IDX;
		/// <summary>
		/// The X-prefixed fields are bookkeeping columns; the constructor and Init fill them from
		/// the clock and MDGVar, and ToXML and ToString print them only when asked for the head
		/// part.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		public int XStatus;
		public string Name;
		public string GroupName;
		public string Description;
		/// <summary>
		/// Four privilege integers that this class stores, copies and prints as plain numbers
		/// without interpreting them.
		/// </summary>
		public int ReadPrivilege;
		public int WritePrivilege;
		public int ExecPrivilege;
		public int DeletePrivilege;

		/// <summary>
		/// Child user list; GetDBbySql loads it when the depth limit allows, and it is saved or
		/// deleted with its role when fChild is set.
		/// </summary>
		public MDUser aMDUser;
			// Next Member

		public MDRole next;
		/// <summary>
		/// Starts the record as active and current with the present local time; values read later
		/// from the database replace these defaults only where the column is non-null.
		/// </summary>
		public MDRole()
		{
			XCreateTime	= DateTime.Now;
			XTime	= DateTime.Now;
			XReadPrvg	= MDGVar.ReadPrivilege;
			XWritePrvg	= MDGVar.WritePrivilege;
			XCurrent	= (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Resets the same bookkeeping fields as the constructor on a reused object; IDX, Name,
		/// privileges, next and aMDUser keep their values.
		/// </summary>
		public void Init()
		{
			XCreateTime	= DateTime.Now;
			XTime	= DateTime.Now;
			XReadPrvg	= MDGVar.ReadPrivilege;
			XWritePrvg	= MDGVar.WritePrivilege;
			XCurrent	= (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}
		/// <summary>
		/// Writes an MDRole element holding an MDRoletop element with this node's attributes, then
		/// the child users wrapped as MDUserList; iHead &gt; 0 adds the bookkeeping attributes and
		/// iOne == 0 appends the following nodes by recursion.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			var a = "";
			// The outer tag wraps this node and, when iOne is 0, all following ones, because the
			// recursive call passes an empty tag; two roles with sTag "Roles" give <Roles>
			// <MDRole>...</MDRole> <MDRole>...</MDRole> </Roles>.
			if (sTag != "" && sTag != null)
				a += "<" + sTag + "> ";
			a += "<MDRole> ";
			a += "<MDRoletop ";
			a += "IDX='" + IDX.ToString() + "' ";
			if (iHead > 0)
			{
				a += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				// Dates are concatenated with the default DateTime string of the current culture,
				// not an XML date format.
				if(XCreateTime != null)
					a += "XCreateTime='" + XCreateTime +  "' ";
				if(XTime != null)
					a += "XTime='" + XTime +  "' ";
				a += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				a += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				a += "XCurrent='" + XCurrent.ToString() + "' ";
				a += "XStatus='" + XStatus.ToString() + "' ";
			}
			// Only the text fields go through SecurityElement.Escape; a null text field is left
			// out rather than written empty.
			if(Name != null)
				a += "Name='" + SecurityElement.Escape(Name) + "' ";
			if(GroupName != null)
				a += "GroupName='" + SecurityElement.Escape(GroupName) + "' ";
			if(Description != null)
				a += "Description='" + SecurityElement.Escape(Description) + "' ";
			a += "ReadPrivilege='" + ReadPrivilege.ToString() + "' ";
			a += "WritePrivilege='" + WritePrivilege.ToString() + "' ";
			a += "ExecPrivilege='" + ExecPrivilege.ToString() + "' ";
			a += "DeletePrivilege='" + DeletePrivilege.ToString() + "' ";
			a += "/>";
			if (aMDUser != null)
				a += aMDUser.ToXML(iOne, "MDUserList", iHead);
			a += "</MDRole> ";
			if (iOne == 0 && next != null)
				a += " " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null)
				a += "</" + sTag + "> ";
			return a;
		}
		//*******************************************************************************************
		// AddDB
		//*******************************************************************************************
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			var iRet = 0;
			var iFirst = 0;
			var sProc = "";

			for (MDRole ap = this; ap != null; ap = ap.next)
			{
				// Every node takes the head's parent key, so a whole list is saved under one
				// parent.
				ap.XParent_IDX = XParent_IDX;
				SqlConnection conn = new SqlConnection(connStr);   // Open DB Server
				SqlCommand cmd = new SqlCommand("MDRoleAdd", conn);
				cmd.CommandType = CommandType.StoredProcedure;
				// The procedure's return value is read back as the node's new key.
				SqlParameter param0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);  // New Param
				param0.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(param0);
				SqlParameter param = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);  // New Param
				param.Value = ap.XParent_IDX;
				cmd.Parameters.Add(param);
				SqlParameter param1 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);  // New Param
				// DBNull sends SQL NULL; a plain null Value would leave the parameter unsent.
				if (ap.XCreateTime == null)
        			param1.Value = DBNull.Value;
        		else
        			param1.Value = ap.XCreateTime;
				cmd.Parameters.Add(param1);
				SqlParameter param2 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);  // New Param
				if (ap.XTime == null)
        			param2.Value = DBNull.Value;
        		else
        			param2.Value = ap.XTime;
				cmd.Parameters.Add(param2);
				SqlParameter param3 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);  // New Param
				param3.Value = ap.XReadPrvg;
				cmd.Parameters.Add(param3);
				SqlParameter param4 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);  // New Param
				param4.Value = ap.XWritePrvg;
				cmd.Parameters.Add(param4);
				SqlParameter param5 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);  // New Param
				param5.Value = ap.XCurrent;
				cmd.Parameters.Add(param5);
				SqlParameter param6 = new SqlParameter("@XStatus", SqlDbType.Int, 4);  // New Param
				param6.Value = ap.XStatus;
				cmd.Parameters.Add(param6);
				// The sizes 128 and 512 set the length sent for the text parameters.
				SqlParameter param7 = new SqlParameter("@Name", SqlDbType.NVarChar, 128);  // New Param
				if (ap.Name == null)
					param7.Value = DBNull.Value;
				else
					param7.Value = ap.Name;
				cmd.Parameters.Add(param7);
				SqlParameter param8 = new SqlParameter("@GroupName", SqlDbType.NVarChar, 128);  // New Param
				if (ap.GroupName == null)
					param8.Value = DBNull.Value;
				else
					param8.Value = ap.GroupName;
				cmd.Parameters.Add(param8);
				SqlParameter param9 = new SqlParameter("@Description", SqlDbType.NVarChar, 512);  // New Param
				if (ap.Description == null)
					param9.Value = DBNull.Value;
				else
					param9.Value = ap.Description;
				cmd.Parameters.Add(param9);
				SqlParameter param10 = new SqlParameter("@ReadPrivilege", SqlDbType.Int, 4);  // New Param
				param10.Value = ap.ReadPrivilege;
				cmd.Parameters.Add(param10);
				SqlParameter param11 = new SqlParameter("@WritePrivilege", SqlDbType.Int, 4);  // New Param
				param11.Value = ap.WritePrivilege;
				cmd.Parameters.Add(param11);
				SqlParameter param12 = new SqlParameter("@ExecPrivilege", SqlDbType.Int, 4);  // New Param
				param12.Value = ap.ExecPrivilege;
				cmd.Parameters.Add(param12);
				SqlParameter param13 = new SqlParameter("@DeletePrivilege", SqlDbType.Int, 4);  // New Param
				param13.Value = ap.DeletePrivilege;
				cmd.Parameters.Add(param13);
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
				// The return value is available only after ExecuteNonQuery has run the procedure.
				iRet = (int)param0.Value;
				ap.IDX = iRet;
				// Children are saved right after their role so they can take its new key as their
				// parent key.
				if (fChild)
				{
					if (ap.aMDUser != null)
					{
						ap.aMDUser.XParent_IDX = iRet;
						ap.aMDUser.EditDB(connStr, fChild, fCheckName);
					}
				}
				// iFirst keeps the first positive key: returns of 12 then 13 give 12, while 0 then
				// 13 give 13.
				if (iFirst <= 0)
					iFirst = iRet;
			}
			return iFirst;
		}
		/// <summary>
		/// Has MDRoleCopy copy the row with key iIDX using the given current and status values and
		/// returns the procedure's return value; a key of zero or less returns 0 without opening a
		/// connection.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if (iIDX <= 0)
				return 0;
			SqlConnection conn = new SqlConnection(connStr);   // Open DB Server

			SqlCommand cmd = new SqlCommand("MDRoleCopy", conn);
			cmd.CommandType = CommandType.StoredProcedure;
			SqlParameter param0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);  // New Param
			param0.Direction = ParameterDirection.ReturnValue;
			cmd.Parameters.Add(param0);
			SqlParameter param = new SqlParameter("@IDX", SqlDbType.Int, 4);  // New Param
			param.Value = iIDX;
			cmd.Parameters.Add(param);
			SqlParameter param1 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);  // New Param
			param1.Value = iCurrent;
			cmd.Parameters.Add(param1);
			SqlParameter param2 = new SqlParameter("@XStatus", SqlDbType.Int, 4);  // New Param
			param2.Value = iStatus;
			cmd.Parameters.Add(param2);
			conn.Open();
			cmd.ExecuteNonQuery();
			int iRet = (int)param0.Value;
			conn.Close();
			return iRet;
		}
		//*******************************************************************************************
		// CheckNameDB
		//*******************************************************************************************
		public int CheckNameDB(string connStr, MDRole ap)
		{
			return ap.IDX;
		}
		//*******************************************************************************************
		// EditDB
		//*******************************************************************************************  
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			var iRet = 0;
			var iFirst = 0;
			var sProc = "";

			for (MDRole ap = this; ap != null; ap = ap.next)
			{
                ap.XParent_IDX = XParent_IDX;
				if(fCheckName)
					ap.IDX = CheckNameDB(connStr, ap);
				SqlConnection connA = new SqlConnection(connStr);
				SqlConnection conn = new SqlConnection(connStr);   // Open DB Server
				// The procedure is chosen per node, so one list can mix updates and inserts.
				sProc = "MDRoleAdd";
				if (ap.IDX > 0)
					sProc = "MDRoleEdit";
				SqlCommand cmd = new SqlCommand(sProc, conn);
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter param0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);  // New Param
				param0.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(param0);
				SqlParameter param = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);  // New Param
				param.Value = ap.XParent_IDX;
				cmd.Parameters.Add(param);
				SqlParameter param1 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);  // New Param
				if (ap.XCreateTime == null)
        			param1.Value = DBNull.Value;
        		else
        			param1.Value = ap.XCreateTime;
				cmd.Parameters.Add(param1);
				SqlParameter param2 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);  // New Param
				if (ap.XTime == null)
        			param2.Value = DBNull.Value;
        		else
        			param2.Value = ap.XTime;
				cmd.Parameters.Add(param2);
				SqlParameter param3 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);  // New Param
				param3.Value = ap.XReadPrvg;
				cmd.Parameters.Add(param3);
				SqlParameter param4 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);  // New Param
				param4.Value = ap.XWritePrvg;
				cmd.Parameters.Add(param4);
				SqlParameter param5 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);  // New Param
				param5.Value = ap.XCurrent;
				cmd.Parameters.Add(param5);
				SqlParameter param6 = new SqlParameter("@XStatus", SqlDbType.Int, 4);  // New Param
				param6.Value = ap.XStatus;
				cmd.Parameters.Add(param6);
				SqlParameter param7 = new SqlParameter("@Name", SqlDbType.NVarChar, 128);  // New Param
				if (ap.Name == null)
					param7.Value = DBNull.Value;
				else
					param7.Value = ap.Name;
				cmd.Parameters.Add(param7);
				SqlParameter param8 = new SqlParameter("@GroupName", SqlDbType.NVarChar, 128);  // New Param
				if (ap.GroupName == null)
					param8.Value = DBNull.Value;
				else
					param8.Value = ap.GroupName;
				cmd.Parameters.Add(param8);
				SqlParameter param9 = new SqlParameter("@Description", SqlDbType.NVarChar, 512);  // New Param
				if (ap.Description == null)
					param9.Value = DBNull.Value;
				else
					param9.Value = ap.Description;
				cmd.Parameters.Add(param9);
				SqlParameter param10 = new SqlParameter("@ReadPrivilege", SqlDbType.Int, 4);  // New Param
				param10.Value = ap.ReadPrivilege;
				cmd.Parameters.Add(param10);
				SqlParameter param11 = new SqlParameter("@WritePrivilege", SqlDbType.Int, 4);  // New Param
				param11.Value = ap.WritePrivilege;
				cmd.Parameters.Add(param11);
				SqlParameter param12 = new SqlParameter("@ExecPrivilege", SqlDbType.Int, 4);  // New Param
				param12.Value = ap.ExecPrivilege;
				cmd.Parameters.Add(param12);
				SqlParameter param13 = new SqlParameter("@DeletePrivilege", SqlDbType.Int, 4);  // New Param
				param13.Value = ap.DeletePrivilege;
				cmd.Parameters.Add(param13);
				// @IDX is sent only to MDRoleEdit, after the shared parameters.
				if (ap.IDX > 0)
				{
					SqlParameter param99 = new SqlParameter("@IDX", SqlDbType.Int, 4);  // New Param
					param99.Value = ap.IDX;
					cmd.Parameters.Add(param99);
				}
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
				iRet = (int)param0.Value;
				if (fChild)
				{
					if (ap.aMDUser != null)
					{
						ap.aMDUser.XParent_IDX = iRet;
						ap.aMDUser.EditDB(connStr, fChild, fCheckName);
					}
				}
				if (iFirst <= 0)
					iFirst = iRet;
                // Set after the children are saved; the node keeps whatever the procedure
                // returned, not the key it sent.
                ap.IDX = iRet;

            }
			// The log line shows the head's Name, the procedure used for the last node and the
			// first key returned.
			Console.WriteLine("MDRole " + sProc + " " + Name + " => " + iFirst);
			return iFirst;
		}
		//*******************************************************************************************
		// DeleteDB
		//*******************************************************************************************
		public int DeleteDB(string connStr, bool fChild)
		{
	
			for (MDRole ap = this; ap != null; ap = ap.next)
			{
				// Child users are deleted before their role row.
				if (fChild)
				{
					if (ap.aMDUser != null)
					{
						ap.aMDUser.DeleteDB(connStr, fChild);
					}
				}
				if (ap.IDX <= 0)
					return 0;
				SqlConnection conn = new SqlConnection(connStr);   // Open DB Server
				SqlCommand cmd = new SqlCommand("MDRoleDelete", conn);
				cmd.CommandType = CommandType.StoredProcedure;
				SqlParameter param0 = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);  // New Param
				param0.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(param0);
				SqlParameter param = new SqlParameter("@IDX", SqlDbType.Int, 4);  // New Param
				param.Value = ap.IDX;
				cmd.Parameters.Add(param);
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
			return 1;
		}
		//*******************************************************************************************
		// getDisplayStr
		//*******************************************************************************************
		public string GetDisplayStr(string connStr, int iID)
		{
			var oStr = "";
			return oStr;
		}
		//*******************************************************************************************
		// getDB - IDX
		//*******************************************************************************************
		public int GetDB(string connStr, int iID,
				int cLevel, int maxLevel)
		{
			var myQuery = "SELECT * FROM MDRole WHERE IDX=" + iID.ToString();

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;

		}
		/// <summary>
		/// Loads the row iID and the other rows sharing its parent key into one list headed by this
		/// object, linked in the order the server returns them.
		/// </summary>
		public int GetDBx(string connStr, int iID,
				int cLevel, int maxLevel)
		{

			var myQuery = "SELECT * FROM MDRole WHERE IDX=" + iID.ToString() +
						" UNION ALL SELECT * FROM MDRole WHERE XPARENT_IDX IN " +
						" (SELECT XPARENT_IDX FROM MDRole WHERE IDX=" + iID.ToString() + ")" +
						" AND IDX != " + iID.ToString() ;

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;

		}
		//*******************************************************************************************
		// GetDBbyPar
		//*******************************************************************************************
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{

			var myQuery = "SELECT * from MDRole where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
			
			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			
			return 1;
		}
		//*******************************************************************************************
		// GetDBbySql
		//*******************************************************************************************
		public int GetDBbySql(string connStr, string myQuery,
				int cLevel, int maxLevel)
		{
			MDRole ap;
			MDRole pap = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);

			conn.Open();
			SqlDataReader dbReader = cmd.ExecuteReader();
			int iRow = 0;
			while (dbReader.Read())
			{
				// Row 0 fills this object so the caller's reference stays the head; later rows
				// become new nodes linked after the previous one, and with no rows nothing
				// changes.
				if (iRow == 0)
					ap = this;
				else
					ap = new MDRole();
				iRow++;
				if (pap != null)
					pap.next = ap;

				// A null column leaves the field as it was, so new nodes keep constructor defaults
				// and this object keeps its earlier values.
				if (!dbReader.IsDBNull(0)) ap.IDX = dbReader.GetInt32(0);
				if (!dbReader.IsDBNull(1)) ap.XParent_IDX = dbReader.GetInt32(1);
				if (!dbReader.IsDBNull(2)) ap.XCreateTime = dbReader.GetDateTime(2);
				if (!dbReader.IsDBNull(3)) ap.XTime = dbReader.GetDateTime(3);
				if (!dbReader.IsDBNull(4)) ap.XReadPrvg = dbReader.GetInt32(4);
				if (!dbReader.IsDBNull(5)) ap.XWritePrvg = dbReader.GetInt32(5);
				if (!dbReader.IsDBNull(6)) ap.XCurrent = dbReader.GetInt32(6);
				if (!dbReader.IsDBNull(7)) ap.XStatus = dbReader.GetInt32(7);
				if (!dbReader.IsDBNull(8)) ap.Name = dbReader.GetString(8);
				if (!dbReader.IsDBNull(9)) ap.GroupName = dbReader.GetString(9);
				if (!dbReader.IsDBNull(10)) ap.Description = dbReader.GetString(10);
				if (!dbReader.IsDBNull(11)) ap.ReadPrivilege = dbReader.GetInt32(11);
				if (!dbReader.IsDBNull(12)) ap.WritePrivilege = dbReader.GetInt32(12);
				if (!dbReader.IsDBNull(13)) ap.ExecPrivilege = dbReader.GetInt32(13);
				if (!dbReader.IsDBNull(14)) ap.DeletePrivilege = dbReader.GetInt32(14);
				// maxLevel below zero loads children at every depth; otherwise only while the next
				// level is below maxLevel. With cLevel 0, maxLevel 2 gives 1 < 2 and loads users;
				// maxLevel 1 loads none.
				if (maxLevel < 0 || (cLevel + 1) < maxLevel)
				{
					ap.aMDUser = new MDUser();
					ap.aMDUser.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}
				pap = ap;
			}
			dbReader.Close();
			conn.Close();
			return 1;
		}
		//*******************************************************************************************
		// GetDBbySql
		//*******************************************************************************************
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList,
				int cLevel, int maxLevel)
		{
			MDRole ap;
			MDRole pap = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);

			conn.Open();
			SqlDataReader dbReader = cmd.ExecuteReader();
			int iRow = 0;
			while (dbReader.Read())
			{
				if (iRow == 0)
					ap = this;
				else
					ap = new MDRole();
				iRow++;
				if (pap != null)
					pap.next = ap;

				if (!dbReader.IsDBNull(0)) ap.IDX = dbReader.GetInt32(0);
				if (!dbReader.IsDBNull(1)) ap.XParent_IDX = dbReader.GetInt32(1);
				if (!dbReader.IsDBNull(2)) ap.XCreateTime = dbReader.GetDateTime(2);
				if (!dbReader.IsDBNull(3)) ap.XTime = dbReader.GetDateTime(3);
				if (!dbReader.IsDBNull(4)) ap.XReadPrvg = dbReader.GetInt32(4);
				if (!dbReader.IsDBNull(5)) ap.XWritePrvg = dbReader.GetInt32(5);
				if (!dbReader.IsDBNull(6)) ap.XCurrent = dbReader.GetInt32(6);
				if (!dbReader.IsDBNull(7)) ap.XStatus = dbReader.GetInt32(7);
				if (!dbReader.IsDBNull(8)) ap.Name = dbReader.GetString(8);
				if (!dbReader.IsDBNull(9)) ap.GroupName = dbReader.GetString(9);
				if (!dbReader.IsDBNull(10)) ap.Description = dbReader.GetString(10);
				if (!dbReader.IsDBNull(11)) ap.ReadPrivilege = dbReader.GetInt32(11);
				if (!dbReader.IsDBNull(12)) ap.WritePrivilege = dbReader.GetInt32(12);
				if (!dbReader.IsDBNull(13)) ap.ExecPrivilege = dbReader.GetInt32(13);
				if (!dbReader.IsDBNull(14)) ap.DeletePrivilege = dbReader.GetInt32(14);
				if (maxLevel < 0 || (cLevel + 1) < maxLevel)
				{
					ap.aMDUser = new MDUser();
					ap.aMDUser.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel);
				}
				aList.Add(ap);
				pap = ap;
			}
			dbReader.Close();
			conn.Close();
			return 1;
		}
		//*******************************************************************************************
		// getLast
		//*******************************************************************************************
		public MDRole GetLast()
		{
			
			for (MDRole ap = this; ap != null; ap = ap.next)
			{
				if (ap.next == null)
					return ap;
			}
			return null;
		}
		//*******************************************************************************************
		// XCopy
		//*******************************************************************************************
		public int XCopy(MDRole bp)
		{
			if (bp == null)
				return 0;
			var iRow = 0;
			MDRole pap = null;
			MDRole ap = this;
			MDRole aap = ap;
		
			for (MDRole abr = bp; abr != null; abr = abr.next)
			{
				if (iRow != 0)
				{
					ap = new MDRole();
					pap.next = ap;
				}
				iRow++;
				ap.XParent_IDX = abr.XParent_IDX;
				ap.XCreateTime = abr.XCreateTime;
				ap.XTime = abr.XTime;
				ap.XReadPrvg = abr.XReadPrvg;
				ap.XWritePrvg = abr.XWritePrvg;
				ap.XCurrent = abr.XCurrent;
				ap.XStatus = abr.XStatus;
				ap.Name = abr.Name;
				ap.GroupName = abr.GroupName;
				ap.Description = abr.Description;
				ap.ReadPrivilege = abr.ReadPrivilege;
				ap.WritePrivilege = abr.WritePrivilege;
				ap.ExecPrivilege = abr.ExecPrivilege;
				ap.DeletePrivilege = abr.DeletePrivilege;
				// Child users are copied into a new MDUser; when the source has none, this node's
				// aMDUser is left as it was.
				if (abr.aMDUser != null)
				{
					ap.aMDUser = new MDUser();
					ap.aMDUser.XCopy(abr.aMDUser);
				}
				pap = ap;
			}
			return 1;
		}
		//*******************************************************************************************
		// toString
		//*******************************************************************************************
		public string ToString(int nind, int iopt)
		{
			var oStr = "";
			if (IDX <= 0)
				return oStr;
                string blank = "";
            for (var i = 0; i < nind; i++)
                blank += " ";

			oStr += blank + "*IDX: " + IDX.ToString() + "\r\n";
                if (iopt > 0)
                {
                    oStr += blank + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
					if (XCreateTime != null)
						oStr += blank + "XCreateTime: " + XCreateTime + "\r\n";
					if (XTime != null)
						oStr += blank + "XTime: " + XTime + "\r\n";
					oStr += blank + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                    oStr += blank + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                    oStr += blank + "XCurrent: " + XCurrent.ToString() + "\r\n";
                    oStr += blank + "XStatus: " + XStatus.ToString() + "\r\n";
                }
                oStr += blank + "Name: " + Name + "\r\n";
                oStr += blank + "GroupName: " + GroupName + "\r\n";
                oStr += blank + "Description: " + Description + "\r\n";
                oStr += blank + "ReadPrivilege: " + ReadPrivilege.ToString() + "\r\n";
                oStr += blank + "WritePrivilege: " + WritePrivilege.ToString() + "\r\n";
                oStr += blank + "ExecPrivilege: " + ExecPrivilege.ToString() + "\r\n";
                oStr += blank + "DeletePrivilege: " + DeletePrivilege.ToString() + "\r\n";
			if (aMDUser != null)
            {
				oStr += blank + "MDUser:\r\n";
				oStr += aMDUser.ToString(nind + 2, iopt);
			}

			if (next != null)
				oStr += "\r\n" + next.ToString(nind, iopt);
			return oStr;
		}
		//*******************************************************************************************
		// toHTML
		//*******************************************************************************************
		public string ToHTML(int nind)
		{
			var oStr = "";
			if (IDX <= 0)
				return oStr;
			String blank = "";
			for (var i = 0; i < nind; i++)
				blank += "&nbsp;";
			oStr += "<P class=\"MsoNormal\"><span>" + blank + "<b>*MDRole: </b></span>" +
				"<a href=\"MDRole:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			// Text fields are HTML-encoded; a null field shows as empty.
			oStr += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>Name: </b>" + WebUtility.HtmlEncode(Name) + "</span></P>";
			oStr += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>GroupName: </b>" + WebUtility.HtmlEncode(GroupName) + "</span></P>";
			oStr += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>Description: </b>" + WebUtility.HtmlEncode(Description) + "</span></P>";
			oStr += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>ReadPrivilege: </b>" + ReadPrivilege.ToString() + "</span></P>";
			oStr += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>WritePrivilege: </b>" + WritePrivilege.ToString() + "</span></P>";
			oStr += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>ExecPrivilege: </b>" + ExecPrivilege.ToString() + "</span></P>";
			oStr += "<P class=\"MsoNormal\"><span>" + blank + "&nbsp;&nbsp;<b>DeletePrivilege: </b>" + DeletePrivilege.ToString() + "</span></P>";
			if (aMDUser != null)
			{
				oStr += aMDUser.ToHTML(nind + 2);
			}
			if (next != null)
				oStr += next.ToHTML(nind);
			return oStr;
		}
		//*******************************************************************************************
		// toTagString
		//*******************************************************************************************
		public string ToTagString(int nind)
		{
			var oStr = "";
			if (IDX <= 0)
				return oStr;
			String blank = "";
			for (var i = 0; i < nind; i++)
				blank += " ";
			oStr += blank + "*MDRole:<<" + IDX.ToString() + "@MDRole:" + IDX.ToString() + ">>\r\n";
			oStr += blank + "  Name: " + Name + "\r\n";
			oStr += blank + "  GroupName: " + GroupName + "\r\n";
			oStr += blank + "  Description: " + Description + "\r\n";
			oStr += blank + "  ReadPrivilege: " + ReadPrivilege.ToString() + "\r\n";
			oStr += blank + "  WritePrivilege: " + WritePrivilege.ToString() + "\r\n";
			oStr += blank + "  ExecPrivilege: " + ExecPrivilege.ToString() + "\r\n";
			oStr += blank + "  DeletePrivilege: " + DeletePrivilege.ToString() + "\r\n";
			if (aMDUser != null)
			{
				oStr += aMDUser.ToTagString(nind + 2);
			}
			if (next != null)
				oStr += next.ToTagString(nind);
			return oStr;

		}
	}
}
