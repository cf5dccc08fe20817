/*
 * Represents one SongSong table row that can also act as the head of a singly linked chain of rows
 * through its next field. The read methods run a query and put the first row into this instance,
 * then append a new node for each later row. The write methods (AddDB, EditDB, DeleteDB) walk the
 * chain from this instance and make one stored procedure call per node. On insert and edit, each
 * node gets the head's XParent_IDX and has its IDX replaced by the procedure's return value. The
 * text, XML, HTML and tag formatters follow the same chain recursively, so all of these methods
 * rely on next being the only link between records.
 */
using System;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;

using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.SongSong
{
	/// <summary>
	/// A node holds the columns of one SongSong row, and next links the rest of a result set, so
	/// one reference can stand for a whole query result.
	/// </summary>
	[Serializable]
	public class DGSongSong
	{
		/// <summary>
		/// This is the row key. A value of 0 or less means the node has no stored row: the
		/// formatters return an empty string for such a node, and DeleteDB stops when it reaches
		/// one.
		/// </summary>
		public int IDX;
		public int XSource_IDX;
		public int XParent_IDX;
		public string XParent_TBL;
		public string XParent_OBJ;
		/// <summary>
		/// Both time fields are nullable. A null value is sent to the database as DBNull and is
		/// left out of the XML and text output.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		/// <summary>
		/// The header-only readers add RecordStatusEnum.HeaderOnly to the stored status, so this
		/// value shows whether Song_Value was loaded for the node.
		/// </summary>
		public int XStatus;
		public string Name;
		/// <summary>
		/// Stored in an NText column. It is read at ordinal 13 by the full readers, and ResetLink
		/// rewrites it.
		/// </summary>
		public string Song_Value;

		/// <summary>
		/// The next record in the chain, or null at the tail. Every loop and recursive formatter in
		/// this class walks through this field.
		/// </summary>
		public DGSongSong next = null;
		/// <summary>
		/// For each node, Song_Value is passed by reference to Helper.RemoveLink and then to
		/// Helper.SetLink with aList, so the field is replaced in place. Inside the loop, the local
		/// variable named next hides the field, so next.next means the field of the current node.
		/// </summary>
		public void ResetLink(List<SubjectXX> aList)
		{
			for ( DGSongSong next = this; next != null; next = (DGSongSong) next.next )
			{
			    Com.Torvilio.XHelper.Helper.RemoveLink(ref next.Song_Value);
			    Com.Torvilio.XHelper.Helper.SetLink(ref next.Song_Value, aList);
             }
		}

		/// <summary>
		/// Stamps a new record with the current time, the current user, the privileges and current
		/// flag from MDGVar, and the Actived status. The readers only overwrite columns that are
		/// not NULL, so a new node keeps these defaults wherever its row has a NULL.
		/// </summary>
		public DGSongSong()
		{
			this.XCreateTime = DateTime.Now;
			this.XTime = DateTime.Now;
			this.XOwner = MDGVar.CurrentUserID;
			this.XReadPrvg = MDGVar.ReadPrivilege;
			this.XWritePrvg = MDGVar.WritePrivilege;
			this.XCurrent = (int)MDGVar.XCurrent.Current;
			this.XStatus = (int)RecordStatusEnum.Actived;
		}

		/// <summary>
		/// Applies the same audit stamps as the constructor to an existing instance. IDX, Name,
		/// Song_Value and next are left unchanged, so a loaded record keeps its identity and its
		/// chain.
		/// </summary>
		public void Init()
		{
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = MDGVar.CurrentUserID;
            this.XReadPrvg = MDGVar.ReadPrivilege;
            this.XWritePrvg = MDGVar.WritePrivilege;
            this.XCurrent = (int)MDGVar.XCurrent.Current;
            this.XStatus = (int)RecordStatusEnum.Actived;
        }

		/// <summary>
		/// Builds an XML fragment for this node. iHead &gt; 0 adds the audit attributes, and iOne
		/// == 0 also appends every following node. A non-empty sTag wraps the whole chain once,
		/// because the recursive calls pass an empty tag. For example, IDX 5, Name "a&amp;b", iHead
		/// 0 and no tag give "&lt;DGSongSong&gt; &lt;DGSongSongtop IDX='5' Name='a&amp;amp;b'
		/// /&gt;&lt;/DGSongSong&gt; ".
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead)
		{
			string s = "";
			if ( sTag != "" && sTag != null )
			{
				s += "<" + sTag + "> ";
			}
			s += "<DGSongSong> ";
			s += "<DGSongSongtop ";
			s += "IDX='" + IDX.ToString() + "' ";
			if ( iHead > 0 )
			{
				s += "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				s += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				s += "XParent_TBL='" + XParent_TBL + "' ";
				s += "XParent_OBJ='" + XParent_OBJ + "' ";
				// Nullable DateTime concatenation uses the current culture's default format, so
				// the text of these attributes depends on the thread culture.
				if ( XCreateTime != null ) s += "XCreateTime='" + XCreateTime + "' ";
				if ( XTime != null ) s += "XTime='" + XTime + "' ";
				if ( XOwner != null ) s += "XOwner='" + XOwner + "' ";
				s += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				s += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				s += "XCurrent='" + XCurrent.ToString() + "' ";
				s += "XStatus='" + XStatus.ToString() + "' ";
			}
			// Name and Song_Value pass through SecurityElement.Escape, so quotes, ampersands and
			// angle brackets in them become entities inside the attribute.
			if ( Name != null ) s += "Name='" + System.Security.SecurityElement.Escape(Name) + "' ";
			if ( Song_Value != null ) s += "Song_Value='" + System.Security.SecurityElement.Escape(Song_Value) + "' ";
			s += "/>";
			s +="</DGSongSong> ";
			// The recursion happens before the closing tag is added, so the wrapper encloses the
			// nodes that follow.
			if ( iOne == 0 && next != null ) s += " " + next.ToXML(iOne, "", iHead);
			if ( sTag != "" && sTag != null )
			{
				s += "</" + sTag + "> ";
			}
			return s;
		}

		
		/// <summary>
		/// Inserts every node in the chain through SongSongAdd, opening one connection per node.
		/// The procedure's return value becomes the node's IDX. The method returns the first
		/// positive IDX, which is normally the head's, or 0 if no call returned a positive value.
		/// </summary>
		public int AddDB(string connStr, bool fChild, bool fCheckName)
		{
			int iFirstIDX = 0;
			int iRetIDX = 0;
             String sql = "";

             // The parent is taken from the head before the loop, so every node is inserted under
             // the same parent whatever XParent_IDX it had.
             int iParent = XParent_IDX;
             for (DGSongSong curSongSong = this; curSongSong != null; curSongSong = (DGSongSong)curSongSong.next)
			{
				curSongSong.XParent_IDX = iParent;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("SongSongAdd", conn);
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter _iRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				_iRetVal.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(_iRetVal);

				// Null parent table and object names are turned into "" and written back into the
				// node. Because of this, the DBNull branches below never apply to these two
				// parameters.
				if ( curSongSong.XParent_TBL == null || curSongSong.XParent_TBL == "")  curSongSong.XParent_TBL = "";
				if ( curSongSong.XParent_OBJ == null || curSongSong.XParent_OBJ == "" )  curSongSong.XParent_OBJ = ""; SqlParameter _XSource_IDX2 = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4); 
				_XSource_IDX2.Value = curSongSong.XSource_IDX; cmd.Parameters.Add(_XSource_IDX2);
				SqlParameter _XParent_IDX3 = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4); _XParent_IDX3.Value = curSongSong.XParent_IDX; cmd.Parameters.Add(_XParent_IDX3);
				SqlParameter _XParent_TBL4 = new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64); 
				if ( curSongSong.XParent_TBL == null )  _XParent_TBL4.Value = System.DBNull.Value; else  _XParent_TBL4.Value = curSongSong.XParent_TBL;
				cmd.Parameters.Add(_XParent_TBL4);
				SqlParameter _XParent_OBJ5 = new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64); 
				if ( curSongSong.XParent_OBJ == null ) _XParent_OBJ5.Value = System.DBNull.Value; else  _XParent_OBJ5.Value = curSongSong.XParent_OBJ;
				cmd.Parameters.Add(_XParent_OBJ5);
				SqlParameter _XCreateTime6 = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
				if ( curSongSong.XCreateTime == null )  _XCreateTime6.Value = System.DBNull.Value; else  _XCreateTime6.Value = curSongSong.XCreateTime;
				cmd.Parameters.Add(_XCreateTime6);
				SqlParameter _XTime7 = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
				if ( curSongSong.XTime == null )  _XTime7.Value = System.DBNull.Value; else  _XTime7.Value = curSongSong.XTime;
				cmd.Parameters.Add(_XTime7);
				SqlParameter _XOwner8 = new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
				if ( curSongSong.XOwner == null ) _XOwner8.Value = System.DBNull.Value; else  _XOwner8.Value = curSongSong.XOwner;
				cmd.Parameters.Add(_XOwner8);
				SqlParameter _XReadPrvg9 = new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4); _XReadPrvg9.Value = curSongSong.XReadPrvg; cmd.Parameters.Add(_XReadPrvg9);
				SqlParameter _XWritePrvg10 = new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4); _XWritePrvg10.Value = curSongSong.XWritePrvg; cmd.Parameters.Add(_XWritePrvg10);
				SqlParameter _XCurrent11 = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4); _XCurrent11.Value = curSongSong.XCurrent; cmd.Parameters.Add(_XCurrent11);
				SqlParameter _XStatus12 = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4); _XStatus12.Value = curSongSong.XStatus; cmd.Parameters.Add(_XStatus12);
				SqlParameter _Name13 = new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 128); 
				if ( curSongSong.Name == null ) _Name13.Value = System.DBNull.Value; else  _Name13.Value = curSongSong.Name;
				cmd.Parameters.Add(_Name13);
				// Song_Value is sent as NText with no size, so text of any length is passed
				// through.
				SqlParameter _Song_Value14 = new System.Data.SqlClient.SqlParameter("@Song_Value", System.Data.SqlDbType.NText); 
				if ( curSongSong.Song_Value == null ) _Song_Value14.Value = System.DBNull.Value; else  _Song_Value14.Value = curSongSong.Song_Value;
				cmd.Parameters.Add(_Song_Value14);

				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();

				// RETURN_VALUE is filled only after ExecuteNonQuery has finished, and the cast
				// assumes the procedure returns an int.
				iRetIDX = (int)_iRetVal.Value;
				curSongSong.IDX = iRetIDX;

				if ( fChild )
				{
				}
				// Only the first positive key is kept. For example, returns of 0, 12 and 13 make
				// the method return 12.
				if ( iFirstIDX <= 0 ) iFirstIDX = iRetIDX;
			}
			return iFirstIDX;
		}

		/// <summary>
		/// Asks SongSongCopy to copy row iIDX with new XCurrent and XStatus values, and returns the
		/// procedure's return value. The instance's own fields are not used. An iIDX of 0 or less
		/// returns 0 without opening a connection.
		/// </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			if ( iIDX <= 0 ) return 0;
			
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand("SongSongCopy", conn);
			cmd.CommandType = CommandType.StoredProcedure;

			SqlParameter _iRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			_iRetVal.Direction = ParameterDirection.ReturnValue;
			cmd.Parameters.Add(_iRetVal);

           
			SqlParameter _IDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			_IDX.Value = iIDX; cmd.Parameters.Add(_IDX); 
			SqlParameter _XCurrent = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4); 
			_XCurrent.Value = iCurrent; cmd.Parameters.Add(_XCurrent);
			SqlParameter _XStatus = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4); 
			_XStatus.Value = iStatus; cmd.Parameters.Add(_XStatus);
          
			conn.Open();
			cmd.ExecuteNonQuery();
			int iRetIDX = (int)_iRetVal.Value;
			conn.Close();
			return iRetIDX;
		}

		/// <summary>
		/// Looks for a current row under iParent whose Name and Song_Value are exactly equal to the
		/// inputs, and returns its IDX. If there is no match, the result is 0, because the lookup
		/// fills a fresh instance whose IDX starts at 0. A null sName is matched as an empty name,
		/// not as NULL.
		/// </summary>
		public int FindByName(string connStr, string sName, string sContent, int iParent) 
		{
			// Song_Value is cast to NVARCHAR(MAX) because SQL Server does not allow ntext in an
			// equality comparison. Quotes in the name are doubled, and the content goes through
			// Helper.MakeGoodSqlValue.
			string myQuery = "SELECT * from [SongSong] where XCurrent = 1 AND XParent_IDX="+iParent.ToString()+" AND Name = N'"+(sName ?? "").Replace("'", "''")+ "' AND CAST(Song_Value AS NVARCHAR(MAX)) = N'"+Helper.MakeGoodSqlValue(sContent)+"'";
			DGSongSong aFound = new DGSongSong();
			aFound.GetDBbySql(connStr, myQuery, 0, -1);
			return aFound.IDX;
		}
		
		public int EditDB(string connStr, bool fChild, bool fCheckName)
		{
            DGSongSong curSongSong = this;
            int iFirstIDX = 0;
			int iRetIDX = 0;
			String sql = "";

            int iParent = XParent_IDX;
            for (; curSongSong != null; curSongSong = (DGSongSong)curSongSong.next)
            {
                curSongSong.XParent_IDX = iParent;
                // When fCheckName is set, the lookup result replaces any IDX the node already had.
                // A node with no matching name and value therefore gets 0 and is inserted as a new
                // row.
                if (fCheckName)
                    curSongSong.IDX = FindByName(connStr, curSongSong.Name, curSongSong.Song_Value, curSongSong.XParent_IDX);
				SqlConnection connA = new SqlConnection(connStr);
				SqlConnection connE = new SqlConnection(connStr);
				sql = "SongSongAdd";
				// This choice is made per node, so one chain can mix inserts and edits.
				if ( curSongSong.IDX > 0 ) sql = "SongSongEdit";
				SqlCommand cmd = new SqlCommand(sql, connE);
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter _iRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				_iRetVal.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(_iRetVal);

                if (curSongSong.XParent_TBL == null || curSongSong.XParent_TBL == "") curSongSong.XParent_TBL = "";
                if (curSongSong.XParent_OBJ == null || curSongSong.XParent_OBJ == "") curSongSong.XParent_OBJ = "";
                SqlParameter _XSource_IDX2 = new System.Data.SqlClient.SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
                _XSource_IDX2.Value = curSongSong.XSource_IDX; cmd.Parameters.Add(_XSource_IDX2);
                SqlParameter _XParent_IDX3 = new System.Data.SqlClient.SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4); _XParent_IDX3.Value = curSongSong.XParent_IDX; cmd.Parameters.Add(_XParent_IDX3);
                SqlParameter _XParent_TBL4 = new System.Data.SqlClient.SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
                if (curSongSong.XParent_TBL == null) _XParent_TBL4.Value = System.DBNull.Value; else _XParent_TBL4.Value = curSongSong.XParent_TBL;
                cmd.Parameters.Add(_XParent_TBL4);
                SqlParameter _XParent_OBJ5 = new System.Data.SqlClient.SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
                if (curSongSong.XParent_OBJ == null) _XParent_OBJ5.Value = System.DBNull.Value; else _XParent_OBJ5.Value = curSongSong.XParent_OBJ;
                cmd.Parameters.Add(_XParent_OBJ5);
                SqlParameter _XCreateTime6 = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
                if (curSongSong.XCreateTime == null) _XCreateTime6.Value = System.DBNull.Value; else _XCreateTime6.Value = curSongSong.XCreateTime;
                cmd.Parameters.Add(_XCreateTime6);
                SqlParameter _XTime7 = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
                if (curSongSong.XTime == null) _XTime7.Value = System.DBNull.Value; else _XTime7.Value = curSongSong.XTime;
                cmd.Parameters.Add(_XTime7);
                SqlParameter _XOwner8 = new System.Data.SqlClient.SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
                if (curSongSong.XOwner == null) _XOwner8.Value = System.DBNull.Value; else _XOwner8.Value = curSongSong.XOwner;
                cmd.Parameters.Add(_XOwner8);
                SqlParameter _XReadPrvg9 = new System.Data.SqlClient.SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4); _XReadPrvg9.Value = curSongSong.XReadPrvg; cmd.Parameters.Add(_XReadPrvg9);
                SqlParameter _XWritePrvg10 = new System.Data.SqlClient.SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4); _XWritePrvg10.Value = curSongSong.XWritePrvg; cmd.Parameters.Add(_XWritePrvg10);
                SqlParameter _XCurrent11 = new System.Data.SqlClient.SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4); _XCurrent11.Value = curSongSong.XCurrent; cmd.Parameters.Add(_XCurrent11);
                SqlParameter _XStatus12 = new System.Data.SqlClient.SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4); _XStatus12.Value = curSongSong.XStatus; cmd.Parameters.Add(_XStatus12);
                SqlParameter _Name13 = new System.Data.SqlClient.SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 128);
                if (curSongSong.Name == null) _Name13.Value = System.DBNull.Value; else _Name13.Value = curSongSong.Name;
                cmd.Parameters.Add(_Name13);
                SqlParameter _Song_Value14 = new System.Data.SqlClient.SqlParameter("@Song_Value", System.Data.SqlDbType.NText);
                if (curSongSong.Song_Value == null) _Song_Value14.Value = System.DBNull.Value; else _Song_Value14.Value = curSongSong.Song_Value;
                cmd.Parameters.Add(_Song_Value14);

                // @IDX is added only for the edit procedure, so the parameter set differs between
                // the two calls.
                if (curSongSong.IDX > 0)
                {
                    SqlParameter _IDX15 = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4); _IDX15.Value = curSongSong.IDX; cmd.Parameters.Add(_IDX15);
                }

				connE.Open();
				cmd.ExecuteNonQuery();
				connE.Close();
				iRetIDX = (int)_iRetVal.Value;
				if ( fChild )
				{
				}
				if ( iFirstIDX <= 0 ) iFirstIDX = iRetIDX;
				curSongSong.IDX = iRetIDX;
			}
			// Logs the procedure name of the last node, the head's Name and the returned key.
			Console.WriteLine("DGSongSong {0} {1}  => {2}", sql, Name, iFirstIDX);
			return iFirstIDX;
		}

		/// <summary>
		/// Deletes the rows of the chain one node at a time through SongSongDelete. It returns 0 as
		/// soon as a node has an IDX of 0 or less, and by then the earlier nodes are already
		/// deleted. If every node is deleted, it returns 1. The IDX fields are not reset
		/// afterwards.
		/// </summary>
		public int DeleteDB(string connStr, bool fChild)
		{
			for ( DGSongSong curSongSong = this; curSongSong != null; curSongSong = (DGSongSong) curSongSong.next )
			{
				if ( fChild )
				{
				}
				if ( curSongSong.IDX <= 0 ) return 0;
				SqlConnection conn = new SqlConnection(connStr);
				SqlCommand cmd = new SqlCommand("SongSongDelete", conn);
				cmd.CommandType = CommandType.StoredProcedure;

				SqlParameter _iRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
				_iRetVal.Direction = ParameterDirection.ReturnValue;
				cmd.Parameters.Add(_iRetVal);

				SqlParameter IDX1 = new System.Data.SqlClient.SqlParameter("@IDX", System.Data.SqlDbType.Int, 4); IDX1.Value = curSongSong.IDX; cmd.Parameters.Add(IDX1);
				conn.Open();
				cmd.ExecuteNonQuery();
				conn.Close();
			}
			return 1;
		}

		/// <summary>
		/// Returns iID followed by " : Name" and " : Song_Value" for the current row with that key,
		/// skipping NULL columns. For example, row 7 with "Intro" and "x" gives "7 : Intro : x". If
		/// no row matches, the result is just "7". The instance is not modified.
		/// </summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			string displayStr = iID.ToString();
			string sql = "SELECT Name,Song_Value FROM SongSong WHERE XCurrent=1 AND IDX=" + iID.ToString();
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(sql, conn);
			conn.Open();
			SqlDataReader sdr = cmd.ExecuteReader();
			while (sdr.Read())
			{
				if (!sdr.IsDBNull(0)) displayStr += " : " + sdr.GetString(0);
				if (!sdr.IsDBNull(1)) displayStr += " : " + sdr.GetString(1);
			}
			sdr.Close(); conn.Close();
			return displayStr;
		}
		
		/// <summary>
		/// Loads the row with key iID whatever its XCurrent value. The method always returns 1, so
		/// whether the row was found has to be judged from IDX. cLevel and maxLevel are passed
		/// straight through.
		/// </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM SongSong WHERE IDX="+iID.ToString();

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads the row with key iID together with every other row that has the same XParent_IDX.
		/// Neither branch of the UNION ALL filters on XCurrent.
		/// </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * FROM SongSong WHERE IDX="+iID.ToString() + " UNION ALL SELECT * FROM SongSong WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM SongSong WHERE IDX="+iID.ToString()+") AND IDX != " +iID.ToString();

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads all current rows of the given parent as a chain. If no rows match, the instance is
		/// left unchanged.
		/// </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT * from SongSong where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

			GetDBbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

	
		/// <summary>
		/// This is the shared full reader. It maps ordinals 0 to 13 to fields in a fixed order, so
		/// a query must return the columns in SongSong table order; SELECT * does this. If the
		/// query returns no rows, this instance is unchanged. A NULL column leaves the field with
		/// its previous value: the caller's value for the head, and the constructor defaults for
		/// new nodes.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGSongSong curSongSong;
            DGSongSong lastSongSong = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader sdr = cmd.ExecuteReader();
			int i=0;
			while (sdr.Read())
			{
            	// The first row reuses this instance so that the caller's reference becomes the
            	// head of the chain. Each later row gets a new node.
            	if ( i == 0 )
					curSongSong = this;
				else
					curSongSong = new DGSongSong();

				i++;

				// The previous node is linked to the current one before the fields are filled,
				// which builds the chain in the order the rows come back.
				if ( lastSongSong != null )
                    lastSongSong.next = curSongSong;
				if (!sdr.IsDBNull(0)) curSongSong.IDX = sdr.GetInt32(0);
				if (!sdr.IsDBNull(1)) curSongSong.XSource_IDX = sdr.GetInt32(1);
				if (!sdr.IsDBNull(2)) curSongSong.XParent_IDX = sdr.GetInt32(2);
				if (!sdr.IsDBNull(3)) curSongSong.XParent_TBL = sdr.GetString(3);
				if (!sdr.IsDBNull(4)) curSongSong.XParent_OBJ = sdr.GetString(4);
				if (!sdr.IsDBNull(5)) curSongSong.XCreateTime = sdr.GetDateTime(5);
				if (!sdr.IsDBNull(6)) curSongSong.XTime = sdr.GetDateTime(6);
				if (!sdr.IsDBNull(7)) curSongSong.XOwner = sdr.GetString(7);
				if (!sdr.IsDBNull(8)) curSongSong.XReadPrvg = sdr.GetInt32(8);
				if (!sdr.IsDBNull(9)) curSongSong.XWritePrvg = sdr.GetInt32(9);
				if (!sdr.IsDBNull(10)) curSongSong.XCurrent = sdr.GetInt32(10);
				if (!sdr.IsDBNull(11)) curSongSong.XStatus = sdr.GetInt32(11);
				if (!sdr.IsDBNull(12)) curSongSong.Name = sdr.GetString(12);
				if (!sdr.IsDBNull(13)) curSongSong.Song_Value = sdr.GetString(13);

				lastSongSong = curSongSong;
			}
			sdr.Close(); conn.Close();



			return 1;
		}

		/// <summary>
		/// Returns the 13 column names that the header readers select. They are every column except
		/// Song_Value, in the same order as ordinals 0 to 12 in GetDBHeadbySql.
		/// </summary>
		public string GetDBHeadFields()
		{
			return "SongSong.IDX,SongSong.XSource_IDX,SongSong.XParent_IDX,SongSong.XParent_TBL,SongSong.XParent_OBJ,SongSong.XCreateTime,SongSong.XTime,SongSong.XOwner,SongSong.XReadPrvg,SongSong.XWritePrvg,SongSong.XCurrent,SongSong.XStatus,SongSong.Name";
		}

		/// <summary>
		/// Loads only the header columns of row iID, whatever its XCurrent value. Song_Value is not
		/// read.
		/// </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT SongSong.IDX,SongSong.XSource_IDX,SongSong.XParent_IDX,SongSong.XParent_TBL,SongSong.XParent_OBJ,SongSong.XCreateTime,SongSong.XTime,SongSong.XOwner,SongSong.XReadPrvg,SongSong.XWritePrvg,SongSong.XCurrent,SongSong.XStatus,SongSong.Name FROM SongSong WHERE IDX="+iID.ToString();

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// Loads the header columns of every current row under parent iPar.
		/// </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT SongSong.IDX,SongSong.XSource_IDX,SongSong.XParent_IDX,SongSong.XParent_TBL,SongSong.XParent_OBJ,SongSong.XCreateTime,SongSong.XTime,SongSong.XOwner,SongSong.XReadPrvg,SongSong.XWritePrvg,SongSong.XCurrent,SongSong.XStatus,SongSong.Name from SongSong where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// sFilter is appended directly after the FROM clause and must supply its own WHERE,
		/// because " AND SongSong.XCurrent = 1" follows it. For example, " WHERE Name = N'x'" gives
		/// "... from SongSong  WHERE Name = N'x' AND SongSong.XCurrent = 1". An empty or null
		/// filter gives just "WHERE SongSong.XCurrent = 1".
		/// </summary>
		public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT SongSong.IDX,SongSong.XSource_IDX,SongSong.XParent_IDX,SongSong.XParent_TBL,SongSong.XParent_OBJ,SongSong.XCreateTime,SongSong.XTime,SongSong.XOwner,SongSong.XReadPrvg,SongSong.XWritePrvg,SongSong.XCurrent,SongSong.XStatus,SongSong.Name from SongSong ";
			if ( sFilter != null && sFilter != "" ) myQuery += sFilter  + " AND SongSong.XCurrent = 1";
			else myQuery += " WHERE SongSong.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// The WHERE clause is already present here, so sFilter has to start with a connective. For
		/// example, "AND Name = N'x'" with nMax 10 and IsDistinct true gives "SELECT  DISTINCT TOP
		/// 10 ... WHERE XCurrent = 1 AND Name = N'x' AND SongSong.XCurrent = 1". An nMax of 0 or
		/// less adds no TOP clause.
		/// </summary>
		public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			string myQuery = "SELECT ";
			if ( IsDistinct ) myQuery += " DISTINCT";
			if ( nMax > 0 ) myQuery += " TOP " + nMax.ToString();
			myQuery += " SongSong.IDX,SongSong.XSource_IDX,SongSong.XParent_IDX,SongSong.XParent_TBL,SongSong.XParent_OBJ,SongSong.XCreateTime,SongSong.XTime,SongSong.XOwner,SongSong.XReadPrvg,SongSong.XWritePrvg,SongSong.XCurrent,SongSong.XStatus,SongSong.Name from SongSong WHERE XCurrent = 1 ";
			if ( sFilter != null && sFilter != "" ) myQuery += sFilter  + " AND SongSong.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}
		/// <summary>
		/// Each "$HEADFIELDS" in sQuery is replaced with the header column list, so the caller
		/// writes the rest of the statement. A null sQuery throws at the Replace call.
		/// </summary>
		public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
		{
			string myQuery = sQuery.Replace("$HEADFIELDS","SongSong.IDX,SongSong.XSource_IDX,SongSong.XParent_IDX,SongSong.XParent_TBL,SongSong.XParent_OBJ,SongSong.XCreateTime,SongSong.XTime,SongSong.XOwner,SongSong.XReadPrvg,SongSong.XWritePrvg,SongSong.XCurrent,SongSong.XStatus,SongSong.Name");
			GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
			return 1;
		}

		/// <summary>
		/// This is the header reader. It works like GetDBbySql but reads only ordinals 0 to 12, so
		/// it expects the header columns in GetDBHeadFields order. Song_Value keeps its earlier
		/// value on this instance and stays null on new nodes.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			DGSongSong curSongSong;
			DGSongSong lastSongSong = null;

			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader sdr = cmd.ExecuteReader();
			int i=0;
			while (sdr.Read())
			{
				if ( i == 0 )
					curSongSong = this;
				else
					curSongSong = new DGSongSong();

				i++;

				if ( lastSongSong != null )
                    lastSongSong.next = curSongSong;
				if (!sdr.IsDBNull(0)) curSongSong.IDX = sdr.GetInt32(0);
				if (!sdr.IsDBNull(1)) curSongSong.XSource_IDX = sdr.GetInt32(1);
				if (!sdr.IsDBNull(2)) curSongSong.XParent_IDX = sdr.GetInt32(2);
				if (!sdr.IsDBNull(3)) curSongSong.XParent_TBL = sdr.GetString(3);
				if (!sdr.IsDBNull(4)) curSongSong.XParent_OBJ = sdr.GetString(4);
				if (!sdr.IsDBNull(5)) curSongSong.XCreateTime = sdr.GetDateTime(5);
				if (!sdr.IsDBNull(6)) curSongSong.XTime = sdr.GetDateTime(6);
				if (!sdr.IsDBNull(7)) curSongSong.XOwner = sdr.GetString(7);
				if (!sdr.IsDBNull(8)) curSongSong.XReadPrvg = sdr.GetInt32(8);
				if (!sdr.IsDBNull(9)) curSongSong.XWritePrvg = sdr.GetInt32(9);
				if (!sdr.IsDBNull(10)) curSongSong.XCurrent = sdr.GetInt32(10);
				// HeaderOnly is added to the stored status, so code can tell that this node was
				// loaded without Song_Value. The same flag is added again if the node is written
				// back unchanged.
				if (!sdr.IsDBNull(11)) curSongSong.XStatus = sdr.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
				if (!sdr.IsDBNull(12)) curSongSong.Name = sdr.GetString(12);

				lastSongSong = curSongSong;
			}
			sdr.Close(); conn.Close();



			return 1;
		}

		/// <summary>
		/// Works like the header reader above, but also adds each node to aList. The list and the
		/// chain then hold the same objects, so a change through one is visible through the other.
		/// aList must not be null if the query returns any rows.
		/// </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGSongSong curSongSong = null;
			DGSongSong lastSongSong = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader sdr = cmd.ExecuteReader();
			int i=0;
			while (sdr.Read())
			{
				if ( i == 0 )
					curSongSong = this;
				else
					curSongSong = new DGSongSong();

				i++;

				if ( lastSongSong != null ) lastSongSong.next = curSongSong;
				if (!sdr.IsDBNull(0)) curSongSong.IDX = sdr.GetInt32(0);
				if (!sdr.IsDBNull(1)) curSongSong.XSource_IDX = sdr.GetInt32(1);
				if (!sdr.IsDBNull(2)) curSongSong.XParent_IDX = sdr.GetInt32(2);
				if (!sdr.IsDBNull(3)) curSongSong.XParent_TBL = sdr.GetString(3);
				if (!sdr.IsDBNull(4)) curSongSong.XParent_OBJ = sdr.GetString(4);
				if (!sdr.IsDBNull(5)) curSongSong.XCreateTime = sdr.GetDateTime(5);
				if (!sdr.IsDBNull(6)) curSongSong.XTime = sdr.GetDateTime(6);
				if (!sdr.IsDBNull(7)) curSongSong.XOwner = sdr.GetString(7);
				if (!sdr.IsDBNull(8)) curSongSong.XReadPrvg = sdr.GetInt32(8);
				if (!sdr.IsDBNull(9)) curSongSong.XWritePrvg = sdr.GetInt32(9);
				if (!sdr.IsDBNull(10)) curSongSong.XCurrent = sdr.GetInt32(10);
				if (!sdr.IsDBNull(11)) curSongSong.XStatus = sdr.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
				if (!sdr.IsDBNull(12)) curSongSong.Name = sdr.GetString(12);
				aList.Add(curSongSong);
				lastSongSong = curSongSong;
			}
			sdr.Close(); conn.Close();
	
			return 1;
		}

		/// <summary>
		/// Works like the full reader, but also adds every node, the head included, to aList in row
		/// order.
		/// </summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			DGSongSong curSongSong;
			DGSongSong lastSongSong = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader sdr = cmd.ExecuteReader();
			int i=0;
			while (sdr.Read())
			{
				if ( i == 0 )
					curSongSong = this;
				else
					curSongSong = new DGSongSong();

				i++;

				if ( lastSongSong != null ) lastSongSong.next = curSongSong;
				if (!sdr.IsDBNull(0)) curSongSong.IDX = sdr.GetInt32(0);
				if (!sdr.IsDBNull(1)) curSongSong.XSource_IDX = sdr.GetInt32(1);
				if (!sdr.IsDBNull(2)) curSongSong.XParent_IDX = sdr.GetInt32(2);
				if (!sdr.IsDBNull(3)) curSongSong.XParent_TBL = sdr.GetString(3);
				if (!sdr.IsDBNull(4)) curSongSong.XParent_OBJ = sdr.GetString(4);
				if (!sdr.IsDBNull(5)) curSongSong.XCreateTime = sdr.GetDateTime(5);
				if (!sdr.IsDBNull(6)) curSongSong.XTime = sdr.GetDateTime(6);
				if (!sdr.IsDBNull(7)) curSongSong.XOwner = sdr.GetString(7);
				if (!sdr.IsDBNull(8)) curSongSong.XReadPrvg = sdr.GetInt32(8);
				if (!sdr.IsDBNull(9)) curSongSong.XWritePrvg = sdr.GetInt32(9);
				if (!sdr.IsDBNull(10)) curSongSong.XCurrent = sdr.GetInt32(10);
				if (!sdr.IsDBNull(11)) curSongSong.XStatus = sdr.GetInt32(11);
				if (!sdr.IsDBNull(12)) curSongSong.Name = sdr.GetString(12);
				if (!sdr.IsDBNull(13)) curSongSong.Song_Value = sdr.GetString(13);
				aList.Add(curSongSong);
				lastSongSong = curSongSong;
			}
			sdr.Close(); conn.Close();
	
			return 1;
		}

		/// <summary>
		/// Adds to aList the IDX of each current row that has the given XSource_IDX and Name. This
		/// instance is not touched. Quotes in the name are doubled, and a null name is matched as
		/// an empty name.
		/// </summary>
		public void FindByName(string connStr, string sValue, int iSource, ArrayList aList)
		{
			string myQuery = "SELECT IDX from SongSong where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND Name = N'"+(sValue ?? "").Replace("'", "''")+"'";
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader sdr = cmd.ExecuteReader();
			while (sdr.Read())
			{
				if (!sdr.IsDBNull(0)) aList.Add(sdr.GetInt32(0));
			}
			sdr.Close(); conn.Close();
			return;
		}

		/// <summary>
		/// Loads as a chain the current rows that have the given XSource_IDX and Name. If nothing
		/// matches, this instance is unchanged.
		/// </summary>
		public void FindByName(string connStr, string sValue, int iSource)
		{
			string myQuery = "SELECT * from SongSong where XCurrent = 1 AND XSource_IDX=" + iSource.ToString() + " AND Name = N'"+(sValue ?? "").Replace("'", "''")+"'";
			GetDBbySql(connStr, myQuery, 0, -1);
			return;
		}

		/// <summary>
		/// Returns the tail of the chain. Because the loop starts at this instance, the result is
		/// this instance when next is null.
		/// </summary>
		public DGSongSong GetLast()
		{
			for ( DGSongSong curSongSong = this; curSongSong != null; curSongSong = (DGSongSong) curSongSong.next )
			{
				if ( curSongSong.next == null )
					return curSongSong;
			}
			return null;
		}

		/// <summary>
		/// Copies every field except IDX from the chain bp, writing the first source node into this
		/// instance and creating new nodes for the rest. This instance keeps its own IDX, and new
		/// nodes start at 0. When bp has only one node, this.next is left as it was. The method
		/// returns 0 for a null bp and 1 otherwise.
		/// </summary>
		public int XCopy(DGSongSong bp)
		{
			if ( bp == null ) return 0;

			int iObj = 0;
            DGSongSong lastSongSong = null;
			DGSongSong curSongSong = this;
            DGSongSong topSongSong = curSongSong;
            for ( DGSongSong curSongSongx = bp; curSongSongx != null; curSongSongx = (DGSongSong) curSongSongx.next )
			{
                // After the first pass, each source node gets a new target node linked to the
                // previous one. This keeps the copy in the same order as the source.
                if (iObj != 0)
                {
                    curSongSong = new DGSongSong();
                    lastSongSong.next = curSongSong;
                }
				iObj++;
				curSongSong.XSource_IDX = curSongSongx.XSource_IDX;
				curSongSong.XParent_IDX = curSongSongx.XParent_IDX;
				curSongSong.XParent_TBL = curSongSongx.XParent_TBL;
				curSongSong.XParent_OBJ = curSongSongx.XParent_OBJ;
				curSongSong.XCreateTime = curSongSongx.XCreateTime;
				curSongSong.XTime = curSongSongx.XTime;
				curSongSong.XOwner = curSongSongx.XOwner;
				curSongSong.XReadPrvg = curSongSongx.XReadPrvg;
				curSongSong.XWritePrvg = curSongSongx.XWritePrvg;
				curSongSong.XCurrent = curSongSongx.XCurrent;
				curSongSong.XStatus = curSongSongx.XStatus;
				curSongSong.Name = curSongSongx.Name;
				curSongSong.Song_Value = curSongSongx.Song_Value;
                lastSongSong = curSongSong;
			}
			return 1;
		}


		/// <summary>
		/// Renders this node and the following nodes as indented text lines, with a blank line
		/// between nodes. iopt &gt; 0 adds the audit fields. A node whose IDX is 0 or less returns
		/// "", which also ends the walk at that point. For example, nind 2 and iopt 0 with IDX 5
		/// give "  *IDX: 5\r\n  Name: a\r\n  Song_Value: b\r\n".
		/// </summary>
		public string ToString(int nind, int iopt)
		{
			 string s = "";
			 if ( IDX <= 0 ) return s;
			 string rs = "";
			 for (int i=0; i<nind; i++) rs += " ";

			 s += rs + "*IDX: " + IDX.ToString() + "\r\n";
			 if ( iopt > 0 ) 
			 {
				s += rs + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				s += rs + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				s += rs + "XParent_TBL: " + XParent_TBL + "\r\n";
				s += rs + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if ( XCreateTime != null ) s += rs + "XCreateTime: " + XCreateTime + "\r\n";
				if ( XTime != null ) s += rs + "XTime: " + XTime + "\r\n";
				if ( XOwner != null ) s += rs + "XOwner: " + XOwner + "\r\n";
				s += rs + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				s += rs + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				s += rs + "XCurrent: " + XCurrent.ToString() + "\r\n";
				s += rs + "XStatus: " + XStatus.ToString() + "\r\n";
			 }
			 s += rs + "Name: " + Name + "\r\n";
			 s += rs + "Song_Value: " + Song_Value + "\r\n";
			 if ( next != null ) s += "\r\n" + next.ToString(nind, iopt);
			 return s;
		}

		/// <summary>
		/// Renders each node as HTML paragraphs indented with nind non-breaking spaces, with the
		/// key as a link of the form "DGSongSong:5". Name and Song_Value are HTML-encoded. A node
		/// with an IDX of 0 or less ends the output.
		/// </summary>
		public string ToHTML(int nind)
		{
			string s = "";
			if ( IDX <= 0 ) return s;
			string rs = "";
			for (int i=0; i<nind; i++) rs += "&nbsp;";
			s += "<P class=\"MsoNormal\"><span>" + rs + "<b>*SongSong: </b></span>";
			s += "<a href=\"DGSongSong:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			s += "<P class=\"MsoNormal\"><span>" + rs + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(Name) + "</span></P>";
			s += "<P class=\"MsoNormal\"><span>" + rs + "&nbsp;&nbsp;<b>Song_Value: </b>" + System.Net.WebUtility.HtmlEncode(Song_Value) + "</span></P>";
			if ( next != null ) s += next.ToHTML(nind);
			return s;
		}

		/// <summary>
		/// Renders each node as plain text with a tag line such as
		/// "*SongSong:&lt;&lt;5@DGSongSong:5&gt;&gt;", followed by its Name and Song_Value lines.
		/// The output stops at the first node whose IDX is 0 or less.
		/// </summary>
		public string ToTagString(int nind)
		{
			string s = "";
			if ( IDX <= 0 ) return s;
			string rs = "";
			for (int i=0; i<nind; i++) rs += " ";
			s += rs + "*SongSong:<<" + IDX.ToString() + "@DGSongSong:" + IDX.ToString() + ">>\r\n";
			s += rs + "  Name: " + Name + "\r\n";
			s += rs + "  Song_Value: " + Song_Value + "\r\n";
			if ( next != null ) s += next.ToTagString(nind);
			return s;
		}
	}
}
