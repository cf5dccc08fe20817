/*
 * Maps rows of the MDDiscussionCategory table to objects and links several rows through the next
 * field, so most methods act on the node they are called on and on every node after it. Reads fill
 * the chain from a SQL result set, reusing the called node for the first row and appending new
 * nodes for the rest. Writes walk the chain and call the Add, Edit, Copy or Delete stored
 * procedures once per node, each on its own connection. After a write, each node's IDX holds the
 * stored procedure's return value. ToXML, ToString, ToHTML and ToTagString render the chain as
 * text.
 */
using System;
using System.Text;
using System.Collections;
using System.Data.SqlClient;
using System.Net;

namespace Com.Torvilio.User
{
	/// <summary>
	/// Each instance is one category record and also a list node. A chain starts wherever a method
	/// is called, so a call on a middle node covers only that node and the nodes after it.
	/// </summary>
	[Serializable()]
	public class MDDiscussionCategory 
	{
		/// <summary>
		/// Record key. Values of zero or below mean the record is not yet stored, which is how
		/// EditDB picks Add over Edit and why DeleteDB and the renderers stop at such nodes.
		/// </summary>
		public int			IDX;
		/// <summary>
		/// Parent record key. AddDB and EditDB overwrite it on every node with the value of the
		/// node they are called on, so a chain is always saved under one parent.
		/// </summary>
		public int			XParent_IDX;
		public DateTime?	XCreateTime;
		public DateTime?	XTime;
		public int			XReadPrvg;
		public int			XWritePrvg;
		public int			XCurrent;
		public int			XStatus;
		public int			User_IDX;
		public int			Rating;
		public string		Name;
		public string		Description;
		/// <summary>
		/// Next node in the chain, or null at the tail. GetDBbySql and XCopy fill it, and every
		/// write and render method follows it.
		/// </summary>
		public MDDiscussionCategory next;

		/// <summary>
		/// Fills the housekeeping fields with fresh timestamps and defaults from MDGlobal. IDX and
		/// the other data fields keep their type defaults, so a new node counts as unsaved.
		/// </summary>
		public MDDiscussionCategory()
		{
			XCreateTime		= DateTime.Now;
			XTime			= DateTime.Now;
			XReadPrvg		= MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg 		= MDGlobal.MDGVar.WritePrivilege;
			XCurrent 		= (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus 		= (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Resets the housekeeping fields to the same defaults the constructor sets and leaves IDX,
		/// the other data fields and next unchanged.
		/// </summary>
		public void Init()
		{
			XCreateTime		= DateTime.Now;
			XTime			= DateTime.Now;
			XReadPrvg		= MDGlobal.MDGVar.ReadPrivilege;
			XWritePrvg 		= MDGlobal.MDGVar.WritePrivilege;
			XCurrent 		= (int)MDGlobal.MDGVar.XCurrent.Current;
			XStatus 		= (int)MDGlobal.RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Builds an XML fragment by string concatenation. If iHead is above zero, it adds the
		/// parent, timestamp, privilege, current and status attributes. Name and Description are
		/// HTML-encoded and left out when null. When iOne is zero, the rest of the chain is
		/// appended by recursion.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string		sXML;
			sXML = "";
			// The optional wrapper tag is opened and closed only by the outer call, because the
			// recursive call passes an empty tag. For example, a chain of two nodes wrapped in "L"
			// gives "<L> <MDDiscussionCategory>...</MDDiscussionCategory>
			// <MDDiscussionCategory>...</MDDiscussionCategory> </L> ".
			if (sTag != "" && sTag != null)	{ sXML = sXML + "<" + sTag + "> "; }
			sXML = sXML + "<MDDiscussionCategory> ";
			sXML = sXML + "<MDDiscussionCategorytop ";
			sXML = sXML + "IDX='" + IDX.ToString() + "' ";
			if (iHead > 0)
			{
			sXML = sXML + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
			// The nullable DateTime prints in the current culture's date format, so the attribute
			// text depends on the machine's settings.
			if (XCreateTime != null) { sXML = sXML + "XCreateTime='" + XCreateTime.ToString() + "' "; }
			if (XTime != null) { sXML = sXML + "XTime='" + XTime.ToString() + "' "; }
			sXML = sXML + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
			sXML = sXML + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
			sXML = sXML + "XCurrent='" + XCurrent.ToString() + "' ";
			sXML = sXML + "XStatus='" + XStatus.ToString() + "' ";
			}
			sXML = sXML + "User_IDX='" + User_IDX.ToString() + "' ";
			sXML = sXML + "Rating='" + Rating.ToString() + "' ";
			if (Name != null)		sXML = sXML + "Name='" + WebUtility.HtmlEncode(Name) + "' ";
			if (Description != null)		sXML = sXML + "Description='" + WebUtility.HtmlEncode(Description) + "' ";
			sXML = sXML + "/>";
			sXML = sXML + "</MDDiscussionCategory> ";
			if (iOne == 0 && next != null)	sXML =sXML+" " + next.ToXML(iOne, "", iHead);
			if (sTag != "" && sTag != null)	{ sXML = sXML + "</" + sTag + "> "; }
			return sXML;
		}

			/// <summary>
			/// Inserts every node from this one to the tail through MDDiscussionCategoryAdd and
			/// stores each returned value in that node's IDX. It returns the first positive value
			/// seen: returns of 12 then 13 give 12, and returns of 0 then 15 give 15.
			/// </summary>
			public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int		iRet;
			int		iNewIDX;
			int		i;

			MDDiscussionCategory	np;
			iNewIDX = 0;
			for (i=0, np = this; np != null; i++, np = np.next)
			{
				// Puts each node under this node's parent, so a chain copied from elsewhere is
				// inserted beside this record's siblings.
				np.XParent_IDX = XParent_IDX;
				SqlConnection conn1 		= new SqlConnection(connStr);
				SqlCommand myCmd1 			= new SqlCommand("MDDiscussionCategoryAdd", conn1);
				myCmd1.CommandType 			= System.Data.CommandType.StoredProcedure;
				SqlParameter parameter1 	= new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				parameter1.Direction 		= System.Data.ParameterDirection.ReturnValue;
				myCmd1.Parameters.Add(parameter1);
				SqlParameter parameter2 	= new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
				parameter2.Value 			= np.XParent_IDX;
				myCmd1.Parameters.Add(parameter2);
				SqlParameter parameter3 	= new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
				// A null nullable field is sent as DBNull, so the stored procedure receives SQL
				// NULL rather than a missing parameter.
				if (np.XCreateTime == null) parameter3.Value = DBNull.Value; else parameter3.Value = np.XCreateTime;
				myCmd1.Parameters.Add(parameter3);
				SqlParameter parameter4 	= new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
				if (np.XTime == null) parameter4.Value = DBNull.Value; else parameter4.Value = np.XTime;
				myCmd1.Parameters.Add(parameter4);
				SqlParameter parameter5 	= new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
				parameter5.Value 			= np.XReadPrvg;
				myCmd1.Parameters.Add(parameter5);
				SqlParameter parameter6 	= new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
				parameter6.Value 			= np.XWritePrvg;
				myCmd1.Parameters.Add(parameter6);
				SqlParameter parameter7 	= new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
				parameter7.Value 			= np.XCurrent;
				myCmd1.Parameters.Add(parameter7);
				SqlParameter parameter8 	= new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
				parameter8.Value 			= np.XStatus;
				myCmd1.Parameters.Add(parameter8);
				SqlParameter parameter9 	= new SqlParameter("@User_IDX", System.Data.SqlDbType.Int, 4);
				parameter9.Value 			= np.User_IDX;
				myCmd1.Parameters.Add(parameter9);
				SqlParameter parameter10 	= new SqlParameter("@Rating", System.Data.SqlDbType.Int, 4);
				parameter10.Value 			= np.Rating;
				myCmd1.Parameters.Add(parameter10);
				SqlParameter parameter11 	= new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 256);
				if (np.Name == null) parameter11.Value = DBNull.Value; else parameter11.Value = np.Name;
				myCmd1.Parameters.Add(parameter11);
				SqlParameter parameter12 	= new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 2048);
				if (np.Description == null) parameter12.Value = DBNull.Value; else parameter12.Value = np.Description;
				myCmd1.Parameters.Add(parameter12);

				conn1.Open();
				myCmd1.ExecuteNonQuery();
				conn1.Close();
				// The return value parameter is filled once the procedure has run, and it becomes
				// the node's IDX.
				iRet 	= (int)parameter1.Value;
				np.IDX	= iRet;
				if (iNewIDX <= 0)	iNewIDX = iRet;
			}
			return iNewIDX;
		}

			/// <summary>
			/// Returns the stored procedure's return value, or 0 without touching the database when
			/// iIDX is not positive. The values sent are iIDX, iCurrent and iStatus.
			/// </summary>
			public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if (iIDX <= 0) return 0;
			
			SqlConnection conn1 		= new SqlConnection(connStr);
			SqlCommand myCmd1 			= new SqlCommand("MDDiscussionCategoryCopy", conn1);
			myCmd1.CommandType 			= System.Data.CommandType.StoredProcedure;
			SqlParameter parameter1 	= new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
			parameter1.Direction 		= System.Data.ParameterDirection.ReturnValue;
			myCmd1.Parameters.Add(parameter1);
			SqlParameter parameter2 	= new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			parameter2.Value 			= iIDX;
			myCmd1.Parameters.Add(parameter2);
			SqlParameter parameter3 	= new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			parameter3.Value 			= iCurrent;
			myCmd1.Parameters.Add(parameter3);
			SqlParameter parameter4 	= new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			parameter4.Value 			= iStatus;
			myCmd1.Parameters.Add(parameter4);

			conn1.Open();
			myCmd1.ExecuteNonQuery();
			int iRet 	= (int)parameter1.Value;
			conn1.Close();
			return iRet;
		}

		/// <summary>
		/// Looks up a current record (XCurrent = 1) under the given parent with exactly this name
		/// and description. It returns column 0 of the first matching row, which GetDBbySql reads
		/// as IDX, or 0 when nothing matches.
		/// </summary>
		public int FindByName(string connStr, string sName, string sDescription, int iParent)
		{
			// The description test is written into the SQL text because "= NULL" never matches in
			// SQL. Only the choice between two fixed clauses is concatenated, and the values stay
			// parameters.
			string sQ 				= "SELECT * from MDDiscussionCategory where XCurrent = 1 AND XParent_IDX=@XParent_IDX AND Name = @Name AND " + (sDescription == null ? "Description IS NULL" : "Description = @Description");
			int iIDX 				= 0;
			SqlConnection conn 		= new SqlConnection(connStr);
			SqlCommand myCmd 		= new SqlCommand(sQ, conn);
			myCmd.Parameters.Add("@XParent_IDX", System.Data.SqlDbType.Int).Value = iParent;
			// A null name is searched as an empty string; a null description, stored as NULL, as NULL.
			myCmd.Parameters.Add("@Name", System.Data.SqlDbType.NVarChar, 256).Value = sName ?? "";
			// When the description is null, the query text has no @Description, so this empty
			// value is sent but not used.
			myCmd.Parameters.Add("@Description", System.Data.SqlDbType.NVarChar, 2048).Value = sDescription ?? "";
			conn.Open();
			SqlDataReader myReader 	= myCmd.ExecuteReader();
			if (myReader.Read() && !myReader.IsDBNull(0)) iIDX = myReader.GetInt32(0);
			myReader.Close();
			conn.Close();
			return (iIDX);
		}

		/// <summary>
		/// Saves every node from this one to the tail. For each node it calls
		/// MDDiscussionCategoryEdit when IDX is positive and MDDiscussionCategoryAdd otherwise.
		/// Each call's return value becomes that node's IDX, and the first positive one is
		/// returned, as in AddDB.
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			MDDiscussionCategory	np;
			int						iRet;
			int						iNewIDX;
			int						i;
			string					sCmdType;

			sCmdType = "";
			iNewIDX = 0;
			for (i=0, np = this; np != null; i++, np = np.next)
			{
				np.XParent_IDX = XParent_IDX;
				// With fCheckName, the lookup result replaces the node's IDX. A node that matches
				// an existing current record by parent, name and description is edited in place. A
				// node with no match gets IDX 0 and is added, even if it held an IDX before.
				if (fCheckName)	np.IDX = FindByName(connStr, np.Name, np.Description, np.XParent_IDX);
				SqlConnection conn 			= new SqlConnection(connStr);
				SqlConnection conn1 		= new SqlConnection(connStr);
				sCmdType 					= "MDDiscussionCategoryAdd";
				if (np.IDX > 0) sCmdType 	= "MDDiscussionCategoryEdit";
				SqlCommand myCmd1 			= new SqlCommand(sCmdType, conn1);
				myCmd1.CommandType 			= System.Data.CommandType.StoredProcedure;
				SqlParameter parameter1 	= new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				parameter1.Direction 		= System.Data.ParameterDirection.ReturnValue;
				myCmd1.Parameters.Add(parameter1);
				SqlParameter parameter2 	= new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
                parameter2.Value 			= np.XParent_IDX;
				myCmd1.Parameters.Add(parameter2);
				SqlParameter parameter3 	= new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
				if (np.XCreateTime == null) parameter3.Value = DBNull.Value; else parameter3.Value = np.XCreateTime;
				myCmd1.Parameters.Add(parameter3);
				SqlParameter parameter4 	= new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
				if (np.XTime == null) parameter4.Value = DBNull.Value; else parameter4.Value = np.XTime;
				myCmd1.Parameters.Add(parameter4);
				SqlParameter parameter5 	= new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
				parameter5.Value 			= np.XReadPrvg;
				myCmd1.Parameters.Add(parameter5);
				SqlParameter parameter6 	= new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
				parameter6.Value 			= np.XWritePrvg;
				myCmd1.Parameters.Add(parameter6);
				SqlParameter parameter7 	= new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
				parameter7.Value 			= np.XCurrent;
				myCmd1.Parameters.Add(parameter7);
				SqlParameter parameter8 	= new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
				parameter8.Value 			= np.XStatus;
				myCmd1.Parameters.Add(parameter8);
				SqlParameter parameter9 	= new SqlParameter("@User_IDX", System.Data.SqlDbType.Int, 4);
				parameter9.Value 			= np.User_IDX;
				myCmd1.Parameters.Add(parameter9);
				SqlParameter parameter10 	= new SqlParameter("@Rating", System.Data.SqlDbType.Int, 4);
				parameter10.Value 			= np.Rating;
				myCmd1.Parameters.Add(parameter10);
				SqlParameter parameter11 	= new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 256);
				if (np.Name == null) parameter11.Value = DBNull.Value; else parameter11.Value = np.Name;
				myCmd1.Parameters.Add(parameter11);
				SqlParameter parameter12 	= new SqlParameter("@Description", System.Data.SqlDbType.NVarChar, 2048);
				if (np.Description == null) parameter12.Value = DBNull.Value; else parameter12.Value = np.Description;
				myCmd1.Parameters.Add(parameter12);
				// Only the Edit call gets @IDX; Add receives the same parameters without a key.
				if (np.IDX > 0)
				{
					SqlParameter parameter13 = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
					parameter13.Value = np.IDX;
					myCmd1.Parameters.Add(parameter13);
				}

				conn1.Open();
				myCmd1.ExecuteNonQuery();
				conn1.Close();
				iRet 	= (int)parameter1.Value;
				if (iNewIDX <= 0)	iNewIDX = iRet;
				np.IDX = iRet;
			}
			// Logs the command type of the last node saved and the name of the head node.
			Console.WriteLine("MDDiscussionCategory {0} {1} => {2}", sCmdType, Name, iNewIDX);
			return iNewIDX;
		}

			/// <summary>
			/// Deletes each node's record through MDDiscussionCategoryDelete and returns 1. At the
			/// first node whose IDX is not positive, it returns 0 at once, after the nodes before
			/// it have already been deleted.
			/// </summary>
			public int DeleteDB(string connStr, bool fChild)
		{
			MDDiscussionCategory	np;
			for (np = this; np != null; np = np.next)
			{
				if (np.IDX <= 0) return 0;
				SqlConnection conn1 		= new SqlConnection(connStr);
	
				SqlCommand myCmd1 			= new SqlCommand("MDDiscussionCategoryDelete", conn1);
				myCmd1.CommandType 			= System.Data.CommandType.StoredProcedure;
				SqlParameter parameter1 	= new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
				parameter1.Direction 		= System.Data.ParameterDirection.ReturnValue;
				myCmd1.Parameters.Add(parameter1);
				SqlParameter parameter2 	= new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
				parameter2.Value 			= np.IDX;
				myCmd1.Parameters.Add(parameter2);
	
				conn1.Open();
				myCmd1.ExecuteNonQuery();
				conn1.Close();
			}
			return 1;
		}

		public string GetDisplayStr(string connStr, int iID)
		{
			string		sRet;
			sRet = "";
			return sRet;
		}

		/// <summary>
		/// Loads the record with key iID into this node. If the query finds no row, this node is
		/// left unchanged.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sQ;
			sQ = "SELECT * FROM MDDiscussionCategory WHERE IDX="+iID.ToString();
			GetDBbySql(connStr, sQ, cLevel, maxLevel);
			return (1);
		}

		/// <summary>
		/// Loads the record with key iID and every other record that shares its parent, whatever
		/// their XCurrent value. The rows go into this node and new nodes linked after it.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string sQ;
			sQ = "SELECT * FROM MDDiscussionCategory WHERE IDX="+iID.ToString()
					+" UNION ALL SELECT * FROM MDDiscussionCategory WHERE XPARENT_IDX IN "
					+" (SELECT XPARENT_IDX FROM MDDiscussionCategory WHERE IDX="+iID.ToString()
					+") AND IDX != "+iID.ToString();
			GetDBbySql(connStr, sQ, cLevel, maxLevel);
			return (1);
		}

		/// <summary>
		/// Loads the current records (XCurrent = 1) under parent iPar as a chain starting at this
		/// node.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string sQ;
			sQ = "SELECT * from MDDiscussionCategory where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
			GetDBbySql(connStr, sQ, cLevel, maxLevel);
			return (1);
		}

		/// <summary>
		/// Runs the query and copies rows into the chain: the first row overwrites this node, and
		/// each later row goes into a new node linked to the previous one. Columns are read by
		/// position 0 to 11, so the query must return IDX, XParent_IDX, XCreateTime, XTime,
		/// XReadPrvg, XWritePrvg, XCurrent, XStatus, User_IDX, Rating, Name, Description in that
		/// order.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			MDDiscussionCategory		np;
			MDDiscussionCategory		cp;
			
			cp 		= null;
			SqlConnection conn 		= new SqlConnection(connStr);
			SqlCommand myCmd 		= new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader myReader 	= myCmd.ExecuteReader();
			int iCnt = 0;
			while(myReader.Read())
			{
				if (iCnt == 0)	np = this;
				else			np = new MDDiscussionCategory();
				iCnt++;
				if (cp != null) cp.next = np;
				// A NULL column leaves the field as it was, so the node keeps its constructor
				// default or earlier value rather than being cleared.
				if (!myReader.IsDBNull(0)) np.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) np.XParent_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) np.XCreateTime = myReader.GetDateTime(2);
				if (!myReader.IsDBNull(3)) np.XTime = myReader.GetDateTime(3);
				if (!myReader.IsDBNull(4)) np.XReadPrvg = myReader.GetInt32(4);
				if (!myReader.IsDBNull(5)) np.XWritePrvg = myReader.GetInt32(5);
				if (!myReader.IsDBNull(6)) np.XCurrent = myReader.GetInt32(6);
				if (!myReader.IsDBNull(7)) np.XStatus = myReader.GetInt32(7);
				if (!myReader.IsDBNull(8)) np.User_IDX = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) np.Rating = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) np.Name = myReader.GetString(10);
				if (!myReader.IsDBNull(11)) np.Description = myReader.GetString(11);
				cp = np;
			}
			myReader.Close();
			conn.Close();
			return (1);
		}

		/// <summary>
		/// Works like the other overload but also appends every node it fills, this one included,
		/// to aList in row order.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			MDDiscussionCategory		np;
			MDDiscussionCategory		cp;
			
			cp 		= null;
			SqlConnection conn 		= new SqlConnection(connStr);
			SqlCommand myCmd 		= new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader myReader 	= myCmd.ExecuteReader();
			int iCnt = 0;
			while(myReader.Read())
			{
				if (iCnt == 0)	np = this;
				else			np = new MDDiscussionCategory();
				iCnt++;
				if (cp != null) cp.next = np;
				if (!myReader.IsDBNull(0)) np.IDX = myReader.GetInt32(0);
				if (!myReader.IsDBNull(1)) np.XParent_IDX = myReader.GetInt32(1);
				if (!myReader.IsDBNull(2)) np.XCreateTime = myReader.GetDateTime(2);
				if (!myReader.IsDBNull(3)) np.XTime = myReader.GetDateTime(3);
				if (!myReader.IsDBNull(4)) np.XReadPrvg = myReader.GetInt32(4);
				if (!myReader.IsDBNull(5)) np.XWritePrvg = myReader.GetInt32(5);
				if (!myReader.IsDBNull(6)) np.XCurrent = myReader.GetInt32(6);
				if (!myReader.IsDBNull(7)) np.XStatus = myReader.GetInt32(7);
				if (!myReader.IsDBNull(8)) np.User_IDX = myReader.GetInt32(8);
				if (!myReader.IsDBNull(9)) np.Rating = myReader.GetInt32(9);
				if (!myReader.IsDBNull(10)) np.Name = myReader.GetString(10);
				if (!myReader.IsDBNull(11)) np.Description = myReader.GetString(11);
				aList.Add(np);
				cp = np;
			}
			myReader.Close();
			conn.Close();
			return (1);
		}

		/// <summary>
		/// Walks to the tail of the chain and returns it. A node with no next returns itself.
		/// </summary>
		public MDDiscussionCategory GetLast()
		{
			MDDiscussionCategory		np;
			for (np = this; np != null; np = np.next)
			{
				if (np.next == null) return np;
			}
			return null;
		}

		/// <summary>
		/// Copies the data fields of bp's chain into this node and new nodes linked after it, one
		/// node per source node. Returns 1, or 0 when bp is null. IDX is not copied: this node
		/// keeps its own key and new nodes start at 0. A later EditDB therefore adds the new nodes
		/// as new records unless fCheckName finds a match.
		/// </summary>
		public int XCopy(MDDiscussionCategory bp)
		{
			if (bp == null) return 0;
			
			int						nInd;
			MDDiscussionCategory		cp;
			MDDiscussionCategory		np;
			MDDiscussionCategory		mp;
			
			nInd 		= 0;
			cp			= null;
			np 			= this;
			mp			= np;
			for (mp = bp; mp != null; mp = mp.next)
			{
				if (nInd != 0)	
				{
					np = new MDDiscussionCategory();
					cp.next = np;
				}
				nInd++;
				
				np.XParent_IDX = mp.XParent_IDX;
				np.XCreateTime = mp.XCreateTime;
				np.XTime = mp.XTime;
				np.XReadPrvg = mp.XReadPrvg;
				np.XWritePrvg = mp.XWritePrvg;
				np.XCurrent = mp.XCurrent;
				np.XStatus = mp.XStatus;
				np.User_IDX = mp.User_IDX;
				np.Rating = mp.Rating;
				np.Name = mp.Name;
				np.Description = mp.Description;
				cp = np;
			}
			return 1;
		}
		/// <summary>
		/// Renders the chain as plain text lines, each prefixed by nind spaces. If iopt is above
		/// zero, it adds the housekeeping fields. A node whose IDX is not positive gives an empty
		/// string and, because it returns before recursing, also ends the output for the nodes
		/// after it.
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			string		sRet;
			sRet = "";
			if (IDX <= 0) return sRet;
			string		sInd;
			sInd = "";
			// With nind 2, each line starts with two spaces, for example "  *IDX: 5".
			for (int i=0; i<nind; i++) { sInd = sInd + " ";}
			sRet = sRet + sInd + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0)
			{
			sRet = sRet + sInd + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
			if (XCreateTime != null) {sRet = sRet + sInd + "XCreateTime: " + XCreateTime.ToString() + "\r\n";}
			if (XTime != null) {sRet = sRet + sInd + "XTime: " + XTime.ToString() + "\r\n";}
			sRet = sRet + sInd + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
			sRet = sRet + sInd + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
			sRet = sRet + sInd + "XCurrent: " + XCurrent.ToString() + "\r\n";
			sRet = sRet + sInd + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			sRet = sRet + sInd + "User_IDX: " + User_IDX.ToString() + "\r\n";
			sRet = sRet + sInd + "Rating: " + Rating.ToString() + "\r\n";
			sRet = sRet + sInd + "Name: " + Name + "\r\n";
			sRet = sRet + sInd + "Description: " + Description + "\r\n";
			if (next != null) sRet = sRet + "\r\n"+next.ToString(nind, iopt);
			return sRet;
		}
		/// <summary>
		/// Renders the chain as HTML paragraphs indented by nind non-breaking spaces. The key is a
		/// link whose href is "MDDiscussionCategory:" plus IDX, and Name and Description are
		/// HTML-encoded. Output stops at the first node whose IDX is not positive.
		/// </summary>
		public string ToHTML(int nind)
		{
			string		sRet;
			sRet = "";
			if (IDX <= 0) return sRet;
			string		sInd;
			sInd = "";
			for (int i=0; i<nind; i++) { sInd = sInd + "&nbsp;";}
			sRet = sRet + "<P class=\"MsoNormal\"><span>" + sInd + "<b>*MDDiscussionCategory: </b></span>" 
			+ "<a href=\"MDDiscussionCategory:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			sRet = sRet + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>User_IDX: </b>" + User_IDX.ToString() + "</span></P>";
			sRet = sRet + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>Rating: </b>" + Rating.ToString() + "</span></P>";
			sRet = sRet + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>Name: </b>" + WebUtility.HtmlEncode(Name) + "</span></P>";
			sRet = sRet + "<P class=\"MsoNormal\"><span>" + sInd + "&nbsp;&nbsp;<b>Description: </b>" + WebUtility.HtmlEncode(Description) + "</span></P>";
			if (next != null) sRet = sRet + next.ToHTML(nind);
			return sRet;
		}

		/// <summary>
		/// Renders the chain as indented text with a tag marker per node: IDX 7 gives
		/// "*MDDiscussionCategory:&lt;&lt;7@MDDiscussionCategory:7&gt;&gt;". Name and Description
		/// are written unencoded, and output stops at the first node without a positive IDX.
		/// </summary>
		public string ToTagString(int nind)
		{
			string		sRet;
			sRet = "";
			if (IDX <= 0) return sRet;
			string		sInd;
			sInd = "";
			for (int i=0; i<nind; i++) { sInd = sInd + " ";}
			sRet = sRet + sInd + "*MDDiscussionCategory:<<" + IDX.ToString() + "@MDDiscussionCategory:" + IDX.ToString() + ">>\r\n";
			sRet = sRet + sInd + "  User_IDX: " + User_IDX.ToString() + "\r\n";
			sRet = sRet + sInd + "  Rating: " + Rating.ToString() + "\r\n";
			sRet = sRet + sInd + "  Name: " + Name + "\r\n";
			sRet = sRet + sInd + "  Description: " + Description + "\r\n";
			if (next != null) sRet = sRet + next.ToTagString(nind);
			return sRet;
		}
	}
}
