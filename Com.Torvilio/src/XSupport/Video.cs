/*
 * Maps one XVideo row onto public fields and moves it to and from SQL Server, with each method
 * using a connection it opens and closes itself. Saves go through stored procedures whose integer
 * return value becomes IDX, and reads run SQL text and copy columns by position. EditDB picks the
 * edit or add procedure from IDX. When fCheckName is set, it first replaces IDX with the result of
 * the four-field FindByName, which reads into a separate instance through the private GetDBbySql.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

namespace Com.Torvilio.XSupport 
{
	/// <summary>
	/// 資料表 Video 的所有欄位描述
	/// </summary>
	[Serializable]
	public class Video 
	{
		/// <summary>
		/// Primary Key
		/// </summary>	
		public int IDX;
		#region 其他欄位
		public string sTable;
		public int PIDX;
		public string sName;
		public string sFile;

		#endregion

		/// <summary>
		/// 建構函式
		/// </summary>
		public Video()
		{
		}
		public void Init()
		{
		}
		/// <summary>
		/// 將實體資料新增至資料庫中
		/// </summary>
		/// <returns>回傳本次異動的主鍵值</returns>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			// rtn is 0 at the check below, so the procedure's return value is both returned and
			// stored in IDX.
			int rtn = 0;
			int myReturnValue = 0;
			Video d = this;
			SqlConnection myConnection0 = new SqlConnection(connStr);
			SqlCommand myCommand0 = new SqlCommand("XVideoAdd",myConnection0);
	 
			myCommand0.CommandType = CommandType.StoredProcedure;
			// This parameter is read after the call and taken as the new row's key.
			SqlParameter returnValue0 = new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
			returnValue0.Direction = ParameterDirection.ReturnValue;
			myCommand0.Parameters.Add(returnValue0);
			SqlParameter myParm0 = new  SqlParameter("@sTable", SqlDbType.VarChar,128);
			myParm0.Value = d.sTable;
			myCommand0.Parameters.Add(myParm0);
			SqlParameter myParm1 = new  SqlParameter("@PIDX", SqlDbType.Int,4);
			myParm1.Value = d.PIDX;
			myCommand0.Parameters.Add(myParm1);
			SqlParameter myParm2 = new  SqlParameter("@sName", SqlDbType.VarChar,256);
			// Null strings go to the procedure as DBNull and are stored as NULL.
			if(d.sName==null) myParm2.Value = System.DBNull.Value;
			else myParm2.Value = d.sName;
			myCommand0.Parameters.Add(myParm2);
			SqlParameter myParm3 = new  SqlParameter("@sFile", SqlDbType.VarChar,256);
			if(d.sFile==null) myParm3.Value = System.DBNull.Value;
			else myParm3.Value = d.sFile;
			myCommand0.Parameters.Add(myParm3);
			myConnection0.Open();
			myCommand0.ExecuteNonQuery();
			myConnection0.Close();
			// Value holds the result only after ExecuteNonQuery has run, so this line must stay
			// after the call.
			myReturnValue = (int)returnValue0.Value;
			d.IDX = myReturnValue;
			if(rtn<=0) rtn = myReturnValue;
			return rtn;
		}
		/// <summary>
		/// 將實體資料寫入資料庫，已存在則更新，否則新增
		/// fCheckName 時先依 sName、sFile、PIDX、sTable 查出既有資料
		/// </summary>
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
			Video dbp = this;
			int myReturnValue = 0;
			int rtn = 0;
			string IDS = "";
			// With fCheckName set, the lookup result replaces IDX even when one is already set.
			// For example, IDX 5 with no matching row becomes 0, and the add procedure runs.
			// Without the flag, the current IDX decides.
			if(fCheckName) dbp.IDX = FindByName(connStr,dbp.sName,dbp.sFile,dbp.PIDX,dbp.sTable);
			SqlConnection myConnection1 = new SqlConnection(connStr);

			IDS = "XVideoAdd";
			// Any positive IDX selects XVideoEdit; 0 or below selects XVideoAdd.
			if(dbp.IDX>0) IDS = "XVideoEdit";
			SqlCommand myCommand0 = new SqlCommand(IDS,myConnection1);
			myCommand0.CommandType = CommandType.StoredProcedure;

			SqlParameter returnValue0 = new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
			returnValue0.Direction = ParameterDirection.ReturnValue;
			myCommand0.Parameters.Add(returnValue0);
			SqlParameter myParm0 = new  SqlParameter("@sTable", SqlDbType.VarChar,128);
			myParm0.Value = dbp.sTable;
			myCommand0.Parameters.Add(myParm0);
			SqlParameter myParm1 = new  SqlParameter("@PIDX", SqlDbType.Int,4);
			myParm1.Value = dbp.PIDX;
			myCommand0.Parameters.Add(myParm1);
			SqlParameter myParm2 = new  SqlParameter("@sName", SqlDbType.VarChar,256);
			if(dbp.sName==null) myParm2.Value = System.DBNull.Value;
			else myParm2.Value = dbp.sName;
			myCommand0.Parameters.Add(myParm2);
			SqlParameter myParm3 = new  SqlParameter("@sFile", SqlDbType.VarChar,256);
			if(dbp.sFile==null) myParm3.Value = System.DBNull.Value;
			else myParm3.Value = dbp.sFile;
			myCommand0.Parameters.Add(myParm3);

			// Only the edit procedure receives @IDX, keyed to the row being updated.
			if(dbp.IDX>0)
			{
				SqlParameter myParm4 = new  SqlParameter("@IDX", SqlDbType.Int,4);
				myParm4.Value = dbp.IDX;
				myCommand0.Parameters.Add(myParm4);
			}

			myConnection1.Open();
			myCommand0.ExecuteNonQuery();
			myConnection1.Close();
			myReturnValue = (int)returnValue0.Value;
			if(rtn<=0) rtn = myReturnValue;
			// IDX takes the procedure's return value after either procedure, so a later call acts
			// on that key.
			dbp.IDX = myReturnValue;
			// Writes the procedure used, the name, the file and the returned key to the console.
			Console.WriteLine("XVideo {0} {1} {2} => {3}", IDS, sName, sFile, rtn);
			return rtn;
		}
		/// <summary>
		/// 刪除資料庫的該物件
		/// 以PK為依據
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			Video dbp = this;
			// An unsaved object returns 0 and issues no command.
			if(dbp.IDX<=0) return 0;
			SqlConnection myConnection0 = new SqlConnection(connStr);
			SqlCommand myCommand0 = new SqlCommand("XVideoDelete",myConnection0);
			myCommand0.CommandType = CommandType.StoredProcedure;
			SqlParameter returnValue0 = new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
			returnValue0.Direction = ParameterDirection.ReturnValue;
			myCommand0.Parameters.Add(returnValue0);
			SqlParameter myParm0 = new  SqlParameter("@IDX", SqlDbType.Int,4);
			myParm0.Value = dbp.IDX;
			myCommand0.Parameters.Add(myParm0);
			myConnection0.Open();
			myCommand0.ExecuteNonQuery();
			myConnection0.Close();
			// Success is reported as 1 once the procedure has executed. IDX is not cleared, so the
			// object still carries the deleted key.
			return 1;
		}
		/// <summary>
		/// 從資料庫中，讀入某ID，至本物件之內的工具方法。
		/// 以PK為依據
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			// Because iID is an int, the joined text is a plain numeric comparison.
			string myStr = "SELECT * FROM XVideo WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr,myStr);
			return 1;
		}
		/// <summary>
		/// 藉由一句SQL敘述字串，去資料庫完成一項查詢
		/// </summary>
		public int GetDBbySql(string connStr,string myQuery)
		{
			// Any query passed here must yield columns in the order IDX, sTable, PIDX, sName,
			// sFile, since they are read by ordinal.
			return GetDBbySql(connStr,myQuery,null);
		}
		private int GetDBbySql(string connStr,string myQuery,SqlParameter[] myParms)
		{
			Video dbp;
			SqlConnection myConnection0 = new SqlConnection(connStr);
			SqlCommand myCommand0 = new SqlCommand(myQuery,myConnection0);
			if(myParms!=null) myCommand0.Parameters.AddRange(myParms);
			myConnection0.Open();
			SqlDataReader myReader0 = myCommand0.ExecuteReader();
			int icnt = 0;
			while(myReader0.Read())
			{
				// The first row fills this object, and later rows fill new instances that are
				// discarded. An empty result leaves every field as it was.
				if(icnt==0) dbp = this;
				else dbp = new Video(); 
				icnt++;
				// A NULL column leaves the matching field untouched rather than resetting it.
				if(!myReader0.IsDBNull(0)) dbp.IDX = myReader0.GetInt32(0);
				if(!myReader0.IsDBNull(1)) dbp.sTable = myReader0.GetString(1);
				if(!myReader0.IsDBNull(2)) dbp.PIDX = myReader0.GetInt32(2);
				if(!myReader0.IsDBNull(3)) dbp.sName = myReader0.GetString(3);
				if(!myReader0.IsDBNull(4)) dbp.sFile = myReader0.GetString(4);
			}
			myReader0.Close();
			myConnection0.Close();
	
			return 1;
		}
		/// <summary>
		/// 查詢是否有已註冊此Name的稱呼，並將其ID加入清單
		/// 以 sName, sFile, 兩個欄位為依據
		/// </summary>
		public void FindByName(string connStr, string sName, string sFile, ArrayList aList)
		{
			string sql = "SELECT IDX from XVideo where sName = @sName AND sFile=@sFile";
			SqlConnection myConnection = new SqlConnection(connStr);
			SqlCommand myCommand = new SqlCommand(sql,myConnection);
			// Null arguments become empty strings before the search.
			myCommand.Parameters.Add(new SqlParameter("@sName", SqlDbType.VarChar,256) { Value = sName ?? "" });
			myCommand.Parameters.Add(new SqlParameter("@sFile", SqlDbType.VarChar,256) { Value = sFile ?? "" });
			myConnection.Open();
			SqlDataReader myReader0 = myCommand.ExecuteReader();
			while(myReader0.Read())
			{
				// Matching keys are added to the caller's list without clearing it first.
				if(!myReader0.IsDBNull(0)) aList.Add(myReader0.GetInt32(0));
			}
			myReader0.Close();
			myConnection.Close();
		}
		/// <summary>
		/// 查詢是否有已註冊此Name的稱呼，
		/// 以 sName, sFile, PIDX, sTable 四個欄位為依據
		/// </summary>
		public int FindByName(string connStr, string sName, string sFile, int pidx, string sTable)
		{
			// The query fills a separate instance, so this object keeps its own values during the
			// lookup.
			Video agentVideo = new Video();
			string sql = "SELECT * from XVideo where sName = @sName" + 
				" AND sFile=@sFile AND PIDX=@PIDX AND sTable=@sTable";
			SqlParameter[] myParms = new SqlParameter[]
			{
				new SqlParameter("@sName", SqlDbType.VarChar,256) { Value = sName ?? "" },
				new SqlParameter("@sFile", SqlDbType.VarChar,256) { Value = sFile ?? "" },
				new SqlParameter("@PIDX", SqlDbType.Int,4) { Value = pidx },
				new SqlParameter("@sTable", SqlDbType.VarChar,128) { Value = sTable ?? "" }
			};
			agentVideo.GetDBbySql(connStr,sql,myParms);
			// Returns 0 when nothing matches, otherwise the first matching row's IDX.
			return agentVideo.IDX;
		}

	}
}
