/*
 * Maps rows of the MDSuggestion table to objects and chains several of them into a singly linked
 * list through next, so one instance can stand for a whole result set. Readers pass SQL text to
 * GetDBbySql, which fills the calling instance from the first row and appends a new instance for
 * each further row. Writers walk the same chain, call one stored procedure per record on its own
 * connection, and write the returned value back into IDX. EditDB can first look up a matching row
 * by subject and description to choose between adding and editing. The text renderers recurse
 * along next, so they cover the chain from the called node onward.
 */
namespace Com.Torvilio.User
{
	using System; using System.IO; using System.Text; using System.Xml; using System.Diagnostics;
	using System.Data; using System.Data.SqlClient;
	using System.Collections;

	using XHelper;
	using Com.Torvilio.MDGlobal;
	/// <summary>
	/// One record. GetDBbySql reads result columns 0 to 11 into IDX through Description in the
	/// order the fields are declared here.
	/// </summary>
	[Serializable]
	public class MDSuggestion
	{
		/// <summary>
		/// A value of zero or less means the record is not stored yet. EditDB adds such a record
		/// instead of editing it, DeleteDB stops at it, and the text renderers print nothing for
		/// it.
		/// </summary>
		public int IDX;
		public int XParent_IDX;
		/// <summary>
		/// These are nullable so a missing time is sent to the database as DBNull and left out of
		/// the XML and text output.
		/// </summary>
		public DateTime? XCreateTime;
		public DateTime? XTime ;
		public int XReadPrvg ;
		public int XWritePrvg ;
		public int XCurrent ;
		public int XStatus ;
		public int User_IDX ;
		public string Author ;
		public string Subject ;
		public string Description ;

		/// <summary>
		/// Link to the following record. Null ends the chain, and every walking method stops there.
		/// </summary>
		public MDSuggestion next;

		/// <summary>
		/// Stamps both times with the local clock and takes default privileges and the current flag
		/// from MDGVar, with status set to active. A fresh instance can therefore be inserted
		/// without further setup.
		/// </summary>
		public MDSuggestion()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;

		}
		/// <summary>
		/// Restores the constructor's defaults on a reused instance. IDX, XParent_IDX, User_IDX and
		/// the text fields keep their values.
		/// </summary>
		public void Init()
		{
			XCreateTime = DateTime.Now;
			XTime = DateTime.Now;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;

		}
		/// <summary>
		/// Builds an optional sTag wrapper around an MDSuggestion element that holds a self-closing
		/// MDSuggestiontop element, with the fields as attributes. When iOne is 0, later records
		/// are appended inside the wrapper without their own wrapper. For example, with sTag "L",
		/// two records and iOne 0, the result is "&lt;L&gt;
		/// &lt;MDSuggestion&gt;…&lt;/MDSuggestion&gt;  &lt;MDSuggestion&gt;…&lt;/MDSuggestion&gt;
		/// &lt;/L&gt; ".
		/// </summary>
		public string ToXML(int iOne,string sTag,int iHead)
		{
			string str="";
			if (sTag != "" && sTag != null)
			{
				str +="<"+sTag+"> ";
			}

			str +="<MDSuggestion> ";
			str +="<MDSuggestiontop ";
			str +="IDX='"+IDX.ToString()+"' ";
			// An iHead above zero adds the parent and bookkeeping attributes; otherwise only IDX,
			// User_IDX and the text fields are written.
			if (iHead > 0)
			{
			    str +="XParent_IDX='"+XParent_IDX.ToString()+"' ";
                // The dates go through DateTime.ToString, so their format follows the current
                // culture.
                if (XCreateTime != null) str +="XCreateTime='"+XCreateTime.ToString()+"' ";
                if (XTime != null) str +="XTime='"+XTime.ToString()+"' ";
			    str +="XReadPrvg='"+XReadPrvg.ToString()+"' ";
			    str +="XWritePrvg='"+XWritePrvg.ToString()+"' ";
			    str +="XCurrent='"+XCurrent.ToString()+"' ";
			    str +="XStatus='"+XStatus.ToString()+"' ";
			}
			str +="User_IDX='"+User_IDX.ToString()+"' ";
			// Values sit inside single-quoted attributes, so quotes and angle brackets are
			// escaped. Null fields are left out rather than written as empty attributes.
			if (Author != null) str +="Author='"+System.Security.SecurityElement.Escape(Author)+"' ";
			if (Subject != null) str +="Subject='"+System.Security.SecurityElement.Escape(Subject)+"' ";
			if (Description != null) str +="Description='"+System.Security.SecurityElement.Escape(Description)+"' ";

			str +="/>";

			str +="</MDSuggestion> ";

			if(iOne==0 && next!=null)
				str +=" " + next.ToXML(iOne,"",iHead);

			if (sTag != "" && sTag != null)
			{
				str +="</"+sTag+"> ";
			}

			return str;
			
		}

		// db
		public int AddDB(string connStr,bool fChild,bool fCheckName)
		{
			// AddDB inserts each record from this one to the end of the chain through
			// MDSuggestionAdd, and each record takes the procedure's return value as its IDX. It
			// returns the first positive id, or the last return value if none was positive.
			int rValue=0;
			int iReturn=0;

			for (MDSuggestion aaa=this;  aaa!=null;  aaa=aaa.next)
			{
               // Copies the head's parent id so the whole chain is stored under one parent.
               aaa.XParent_IDX = XParent_IDX;

			    // Each record gets its own connection and command with no shared transaction. If a
			    // record fails partway through, the records before it stay inserted.
			    SqlConnection conn = new SqlConnection(connStr);

			    SqlCommand cmd = new SqlCommand("MDSuggestionAdd", conn);
			    cmd.CommandType = CommandType.StoredProcedure;
			    // This return-value parameter receives the stored procedure's RETURN result, and
			    // that result is used as the new row id.
			    SqlParameter resultParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			    resultParam.Direction = ParameterDirection.ReturnValue;
			    cmd.Parameters.Add(resultParam);

			    SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
			    paramXParent_IDX.Value = aaa.XParent_IDX;
			    cmd.Parameters.Add(paramXParent_IDX);
			    SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
			    if (aaa.XCreateTime == null) paramXCreateTime.Value = System.DBNull.Value;
			    else paramXCreateTime.Value = aaa.XCreateTime;
			    cmd.Parameters.Add(paramXCreateTime);
			    SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
			    if (aaa.XTime == null) paramXTime.Value = System.DBNull.Value;
			    else paramXTime.Value = aaa.XTime;
			    cmd.Parameters.Add(paramXTime);
			    SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
			    paramXReadPrvg.Value = aaa.XReadPrvg;
			    cmd.Parameters.Add(paramXReadPrvg);
			    SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
			    paramXWritePrvg.Value = aaa.XWritePrvg;
			    cmd.Parameters.Add(paramXWritePrvg);
			    SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			    paramXCurrent.Value = aaa.XCurrent;
			    cmd.Parameters.Add(paramXCurrent);
			    SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			    paramXStatus.Value = aaa.XStatus;
			    cmd.Parameters.Add(paramXStatus);
			    SqlParameter paramUser_IDX = new SqlParameter("@User_IDX", SqlDbType.Int, 4);
			    paramUser_IDX.Value = aaa.User_IDX;
			    cmd.Parameters.Add(paramUser_IDX);
			    // The declared lengths of 128 and 256 set the parameter sizes sent for Author and
			    // Subject.
			    SqlParameter paramAuthor = new SqlParameter("@Author", SqlDbType.NVarChar, 128);
			    if (aaa.Author == null) paramAuthor.Value = System.DBNull.Value;
			    else paramAuthor.Value = aaa.Author;
			    cmd.Parameters.Add(paramAuthor);
			    SqlParameter paramSubject = new SqlParameter("@Subject", SqlDbType.NVarChar, 256);
			    if (aaa.Subject == null) paramSubject.Value = System.DBNull.Value;
			    else paramSubject.Value = aaa.Subject;
			    cmd.Parameters.Add(paramSubject);
			    SqlParameter paramDescription = new SqlParameter("@Description", SqlDbType.NText);
			    if (aaa.Description == null) paramDescription.Value = System.DBNull.Value;
			    else paramDescription.Value = aaa.Description;
			    cmd.Parameters.Add(paramDescription);

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
			    // The return value is read only after the connection is closed. The int cast
			    // expects the procedure to have returned a value.
			    iReturn = (int)resultParam.Value;
	
                
				aaa.IDX = iReturn;
				if (fChild)
				{
				}
				// Stays at the first positive id. For example, returns of 12 and 13 give 12, while
				// returns of 0 and then 13 give 13.
				if (rValue <= 0) rValue = iReturn;
			}

			return rValue;
		}
		public int CopyDB(string connStr,int iIDX,int iCurrent,int iStatus)
		{
		    // A non-positive id returns 0 without contacting the database. This instance's fields
		    // are never read or changed here.
		    if (iIDX <= 0) return 0;

		    SqlConnection copyConn = new SqlConnection(connStr);
		    SqlCommand cmd = new SqlCommand("MDSuggestionCopy", copyConn);
		    cmd.CommandType = CommandType.StoredProcedure;
		    SqlParameter resultParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
		    resultParam.Direction = ParameterDirection.ReturnValue;
		    cmd.Parameters.Add(resultParam);
		    SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
		    paramIDX.Value = iIDX;
		    cmd.Parameters.Add(paramIDX);
		    SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
		    paramXCurrent.Value = iCurrent;
		    cmd.Parameters.Add(paramXCurrent);
		    SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
		    paramXStatus.Value = iStatus;
		    cmd.Parameters.Add(paramXStatus);

		    copyConn.Open();
		    cmd.ExecuteNonQuery();
		    int iReturn = (int)resultParam.Value;
		    copyConn.Close();

		    return iReturn;
		}
		/// <summary>
		/// Finds a current row (XCurrent = 1) under iParent whose Subject and Description equal the
		/// given text, and returns its IDX. It returns 0 when nothing matches, because the fresh
		/// instance starts at 0. When several rows match, the first row read supplies the id.
		/// </summary>
		public int FindByName(string connStr,string sSubject,string sDescription,int iParent)
		{
			string sCommand="";
			// Quotes are doubled, so "Bob's" becomes N'Bob''s', and null is searched as an empty
			// string. Description is cast because an NTEXT column cannot be compared with =.
			sCommand ="SELECT * from [MDSuggestion] where XCurrent = 1 AND XParent_IDX="+iParent.ToString()+" AND Subject = N'"+(sSubject ?? "").Replace("'","''")+"' AND CAST(Description AS NVARCHAR(MAX)) = N'"+(sDescription ?? "").Replace("'","''")+"'";
			MDSuggestion aa = new MDSuggestion();
			aa.GetDBbySql(connStr, sCommand,0,-1);
			return aa.IDX; 
		}

		public int EditDB(string connStr,bool fChild,bool fCheckName)
		{
			MDSuggestion aaa = this;
			int rValue=0;
			int iReturn=0;
			string sCmd="";

			// The parent is taken from the head once, before the loop starts changing records.
			int iPar = XParent_IDX;
			for(;  aaa!=null;  aaa=aaa.next)
			{

                aaa.XParent_IDX = iPar;

			    // With fCheckName, even a positive IDX is overwritten. A record holding IDX 5 that
			    // has no matching row gets 0 and is inserted as new.
			    if (fCheckName) aaa.IDX = FindByName(connStr,aaa.Subject,aaa.Description,aaa.XParent_IDX);
			    sCmd="MDSuggestionAdd";
			    if (aaa.IDX > 0) sCmd = "MDSuggestionEdit";
			    SqlConnection conn = new SqlConnection(connStr);
			    SqlCommand cmd = new SqlCommand(sCmd, conn);
			    cmd.CommandType = CommandType.StoredProcedure;
			    SqlParameter resultParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			    resultParam.Direction = ParameterDirection.ReturnValue;
			    cmd.Parameters.Add(resultParam);

			    SqlParameter paramXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
			    paramXParent_IDX.Value = aaa.XParent_IDX;
			    cmd.Parameters.Add(paramXParent_IDX);
			    SqlParameter paramXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
			    if (aaa.XCreateTime == null) paramXCreateTime.Value = System.DBNull.Value;
			    else paramXCreateTime.Value = aaa.XCreateTime;
			    cmd.Parameters.Add(paramXCreateTime);
			    SqlParameter paramXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
			    if (aaa.XTime == null) paramXTime.Value = System.DBNull.Value;
			    else paramXTime.Value = aaa.XTime;
			    cmd.Parameters.Add(paramXTime);
			    SqlParameter paramXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
			    paramXReadPrvg.Value = aaa.XReadPrvg;
			    cmd.Parameters.Add(paramXReadPrvg);
			    SqlParameter paramXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
			    paramXWritePrvg.Value = aaa.XWritePrvg;
			    cmd.Parameters.Add(paramXWritePrvg);
			    SqlParameter paramXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			    paramXCurrent.Value = aaa.XCurrent;
			    cmd.Parameters.Add(paramXCurrent);
			    SqlParameter paramXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			    paramXStatus.Value = aaa.XStatus;
			    cmd.Parameters.Add(paramXStatus);
			    SqlParameter paramUser_IDX = new SqlParameter("@User_IDX", SqlDbType.Int, 4);
			    paramUser_IDX.Value = aaa.User_IDX;
			    cmd.Parameters.Add(paramUser_IDX);
			    SqlParameter paramAuthor = new SqlParameter("@Author", SqlDbType.NVarChar, 128);
			    if (aaa.Author == null) paramAuthor.Value = System.DBNull.Value;
			    else paramAuthor.Value = aaa.Author;
			    cmd.Parameters.Add(paramAuthor);
			    SqlParameter paramSubject = new SqlParameter("@Subject", SqlDbType.NVarChar, 256);
			    if (aaa.Subject == null) paramSubject.Value = System.DBNull.Value;
			    else paramSubject.Value = aaa.Subject;
			    cmd.Parameters.Add(paramSubject);
			    SqlParameter paramDescription = new SqlParameter("@Description", SqlDbType.NText);
			    if (aaa.Description == null) paramDescription.Value = System.DBNull.Value;
			    else paramDescription.Value = aaa.Description;
			    cmd.Parameters.Add(paramDescription);

			    // Only the edit call receives @IDX; the add call gets the same parameters without
			    // it.
			    if (aaa.IDX > 0)
			    {
			        SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			        paramIDX.Value = aaa.IDX;
			        cmd.Parameters.Add(paramIDX);
			    }

                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
			    iReturn = (int)resultParam.Value;
	
				if (fChild)
				{
				}
				if (rValue <= 0) rValue = iReturn;
				// After an add, the record holds its new id, so a later EditDB call on the same
				// chain edits that row instead of adding it again.
				aaa.IDX = iReturn;
			}
			// The log shows the command chosen for the last record, together with the head's
			// Subject.
			Console.WriteLine("MDSuggestion {0} {1}  => {2}",sCmd,Subject,rValue);


			return rValue;
		}

		/// <summary>
		/// Deletes each record by IDX through MDSuggestionDelete, one connection per record. At the
		/// first record with IDX ≤ 0 it returns 0, and records already deleted stay deleted.
		/// Otherwise it returns 1.
		/// </summary>
		public int DeleteDB(string connStr,bool fChild)
		{
			for (MDSuggestion aaa=this;  aaa!=null;  aaa=aaa.next)
			{
				if (fChild)
				{
				}
				if (aaa.IDX <= 0) return 0;

			    SqlConnection conn = new SqlConnection(connStr);

			    SqlCommand cmd = new SqlCommand("MDSuggestionDelete", conn);
			    cmd.CommandType = CommandType.StoredProcedure;
			    SqlParameter resultParam = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			    resultParam.Direction = ParameterDirection.ReturnValue;
			    cmd.Parameters.Add(resultParam);

			    SqlParameter paramIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			    paramIDX.Value = aaa.IDX;
			    cmd.Parameters.Add(paramIDX);


                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
			}

			return 1;
		}

		public string GetDisplayStr(string connStr,int iID)
		{
			// Always returns an empty string and does not touch the database.
			return ""; 
		}

		/// <summary>
		/// Loads row iID into this instance and returns 1 whether or not the row exists. A missing
		/// row leaves the fields unchanged.
		/// </summary>
		public int GetDB(string connStr,int iID,int cLevel,int maxLevel)
		{
			string sCommand="";

			sCommand =  "SELECT * FROM MDSuggestion WHERE IDX="+iID.ToString()+"";

			GetDBbySql(connStr, sCommand,cLevel,maxLevel);

			return 1; 
		}

		/// <summary>
		/// UNION ALL selects row iID together with the other rows that share its parent, and they
		/// are chained in reader order. For example, if row 7 has parent 3, rows 8 and 9 with
		/// parent 3 are loaded along with it.
		/// </summary>
		public int GetDBx(string connStr,int iID,int cLevel,int maxLevel)
		{
			string sCommand="";
			sCommand =  "SELECT * FROM MDSuggestion WHERE IDX="+iID.ToString()+" UNION ALL SELECT * FROM MDSuggestion WHERE XPARENT_IDX IN " + " (SELECT XPARENT_IDX FROM MDSuggestion WHERE IDX="+iID.ToString()+") AND IDX != "+iID.ToString();

			GetDBbySql(connStr, sCommand,cLevel,maxLevel);

			return 1; 
		}
		/// <summary>
		/// Loads every current row under parent iPar as a chain, with this instance as the head.
		/// </summary>
		public int GetDBbyPar(string connStr,int iPar,int cLevel,int maxLevel)
		{
			string sCommand="";
			sCommand = "SELECT * from MDSuggestion where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";

			GetDBbySql(connStr, sCommand,cLevel,maxLevel);

			return 1; 
		}

		/// <summary>
		/// Runs myQuery and reads columns by position, so the query must return the table's columns
		/// in the declared field order, as SELECT * does. No rows leaves this instance untouched.
		/// It returns 1 in every case, and cLevel and maxLevel are not used.
		/// </summary>
		public int GetDBbySql(string connStr,string myQuery,int cLevel,int maxLevel)
		{
			MDSuggestion qValue;
			MDSuggestion qValue0=null;

	
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader returnReader = cmd.ExecuteReader();
			int iReturn=0;
			while (returnReader.Read()) 
			{
                // The first row reuses this instance, so the caller's reference becomes the head
                // of the loaded chain.
                if(iReturn==0) qValue=this;
                else qValue = new MDSuggestion();

                iReturn++;
    			// Links the previous node to the current one, building the chain in reader order.
    			if (qValue0 != null) qValue0.next = qValue;

			    if (!returnReader.IsDBNull(0)) qValue.IDX = returnReader.GetInt32(0);
			    if (!returnReader.IsDBNull(1)) qValue.XParent_IDX = returnReader.GetInt32(1);
			    if (!returnReader.IsDBNull(2)) qValue.XCreateTime = returnReader.GetDateTime(2);
			    if (!returnReader.IsDBNull(3)) qValue.XTime = returnReader.GetDateTime(3);
			    if (!returnReader.IsDBNull(4)) qValue.XReadPrvg = returnReader.GetInt32(4);
			    if (!returnReader.IsDBNull(5)) qValue.XWritePrvg = returnReader.GetInt32(5);
			    if (!returnReader.IsDBNull(6)) qValue.XCurrent = returnReader.GetInt32(6);
			    if (!returnReader.IsDBNull(7)) qValue.XStatus = returnReader.GetInt32(7);
			    if (!returnReader.IsDBNull(8)) qValue.User_IDX = returnReader.GetInt32(8);
			    if (!returnReader.IsDBNull(9)) qValue.Author = returnReader.GetString(9);
			    if (!returnReader.IsDBNull(10)) qValue.Subject = returnReader.GetString(10);
			    if (!returnReader.IsDBNull(11)) qValue.Description = returnReader.GetString(11);

				qValue0 = qValue;
			}
			returnReader.Close();
			conn.Close();
			return 1; 
		}

		/// <summary>
		/// Same loading as the overload above, but each filled node is also added to aList. The
		/// list and the chain then share the same objects.
		/// </summary>
		public int GetDBbySql(string connStr,string myQuery,ArrayList aList,int cLevel,int maxLevel)
		{
			MDSuggestion qValue;
			MDSuggestion qValue0=null;
	
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand(myQuery, conn);
			conn.Open();
			SqlDataReader returnReader = cmd.ExecuteReader();
			int iReturn=0;

			while (returnReader.Read()) 
			{
                if(iReturn==0) qValue=this;
                else qValue = new MDSuggestion();

                iReturn++;
    			if (qValue0 != null) qValue0.next = qValue;

			    if (!returnReader.IsDBNull(0)) qValue.IDX = returnReader.GetInt32(0);
			    if (!returnReader.IsDBNull(1)) qValue.XParent_IDX = returnReader.GetInt32(1);
			    if (!returnReader.IsDBNull(2)) qValue.XCreateTime = returnReader.GetDateTime(2);
			    if (!returnReader.IsDBNull(3)) qValue.XTime = returnReader.GetDateTime(3);
			    if (!returnReader.IsDBNull(4)) qValue.XReadPrvg = returnReader.GetInt32(4);
			    if (!returnReader.IsDBNull(5)) qValue.XWritePrvg = returnReader.GetInt32(5);
			    if (!returnReader.IsDBNull(6)) qValue.XCurrent = returnReader.GetInt32(6);
			    if (!returnReader.IsDBNull(7)) qValue.XStatus = returnReader.GetInt32(7);
			    if (!returnReader.IsDBNull(8)) qValue.User_IDX = returnReader.GetInt32(8);
			    if (!returnReader.IsDBNull(9)) qValue.Author = returnReader.GetString(9);
			    if (!returnReader.IsDBNull(10)) qValue.Subject = returnReader.GetString(10);
			    if (!returnReader.IsDBNull(11)) qValue.Description = returnReader.GetString(11);

			    aList.Add(qValue);

				qValue0 = qValue;
			}
			returnReader.Close();
			conn.Close();
			return 1; 
		}
		/// <summary>
		/// Walks to the node whose next is null. Called on a single record, it returns that record.
		/// </summary>
		public MDSuggestion GetLast()
		{
			for (MDSuggestion aaa=this;  aaa!=null;  aaa=aaa.next)
			{
				if (aaa.next == null) return aaa;
			}

			return null;
		}
		// copy bp
		public int XCopy(MDSuggestion bp)
		{
			// Copies the field values of the chain bp into this instance, creating and linking new
			// instances for the second source record onward. IDX is not copied, so the new nodes
			// keep 0, ready for AddDB. It returns 0 for a null bp and 1 otherwise.
			if (bp == null) return 0;
			int iTemp=0;
			MDSuggestion qValue0 = null;
			MDSuggestion rValue=this;

			for (MDSuggestion aaa=bp;  aaa!=null;  aaa=aaa.next)
			{

				// The first source record fills this instance; each later one fills a new node
				// linked to the previous copy.
				if (iTemp != 0)
				{
					rValue = new MDSuggestion();
					qValue0.next = rValue;
				}
				iTemp++;

			    rValue.XParent_IDX = aaa.XParent_IDX;
			    rValue.XCreateTime = aaa.XCreateTime;
			    rValue.XTime = aaa.XTime;
			    rValue.XReadPrvg = aaa.XReadPrvg;
			    rValue.XWritePrvg = aaa.XWritePrvg;
			    rValue.XCurrent = aaa.XCurrent;
			    rValue.XStatus = aaa.XStatus;
			    rValue.User_IDX = aaa.User_IDX;
			    rValue.Author = aaa.Author;
			    rValue.Subject = aaa.Subject;
			    rValue.Description = aaa.Description;

				qValue0 = rValue;
			}

			return 1; 
		}



		/// <summary>
		/// Writes "Name: value" lines indented by nind spaces, and iopt &gt; 0 adds the parent and
		/// bookkeeping fields. Following records are appended after a blank line. A record with IDX
		/// ≤ 0 returns an empty string and does not recurse, so output stops at that record.
		/// </summary>
		public string ToString(int nind,int iopt)
		{

			string str="";
			if (IDX <= 0) return str;
			string ss="";
			for (int ii=0;ii<nind;ii++)ss+=" ";
			str +=ss+"*IDX: "+IDX.ToString()+"\r\n"; 
			if (iopt > 0)
			{   
				str +=ss+"XParent_IDX: "+XParent_IDX.ToString()+"\r\n"; 
				if (XCreateTime != null) str +=ss+"XCreateTime: "+XCreateTime.ToString()+"\r\n";
				if (XTime != null) str +=ss+"XTime: "+XTime.ToString()+"\r\n"; 
				str +=ss+"XReadPrvg: "+XReadPrvg.ToString()+"\r\n"; 
				str +=ss+"XWritePrvg: "+XWritePrvg.ToString()+"\r\n"; 
				str +=ss+"XCurrent: "+XCurrent.ToString()+"\r\n"; 
				str +=ss+"XStatus: "+XStatus.ToString()+"\r\n"; 
			}
			str +=ss+"User_IDX: "+User_IDX.ToString()+"\r\n"; 
			str +=ss+"Author: "+Author+"\r\n"; 
			str +=ss+"Subject: "+Subject+"\r\n"; 
			str +=ss+"Description: "+Description+"\r\n"; 
		
			if(next!=null)
				str +="\r\n" + next.ToString(nind,iopt);

			return str;

		}

		/// <summary>
		/// Renders each record as MsoNormal paragraphs indented by nind non-breaking spaces, with
		/// the id linked as href "MDSuggestion:&lt;IDX&gt;". Text fields are HTML-encoded, and an
		/// unsaved record ends the output, as in ToString.
		/// </summary>
		public string ToHTML(int nind)
		{
		
			string str="";
			if (IDX <= 0) return str;
			string ss="";
			for (int ii=0;ii<nind;ii++)ss+="&nbsp;";

			str +="<P class=\"MsoNormal\"><span>"+ss+"<b>*MDSuggestion: </b></span>"+
				    "<a href=\"MDSuggestion:"+IDX.ToString()+"\">"+
				    IDX.ToString()+"</a></P>";
			str +="<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>User_IDX: </b>"+User_IDX.ToString()+"</span></P>";
			str +="<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>Author: </b>"+System.Net.WebUtility.HtmlEncode(Author)+"</span></P>";
			str +="<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>Subject: </b>"+System.Net.WebUtility.HtmlEncode(Subject)+"</span></P>";
			str +="<P class=\"MsoNormal\"><span>"+ss+"&nbsp;&nbsp;<b>Description: </b>"+System.Net.WebUtility.HtmlEncode(Description)+"</span></P>";
		
			if(next!=null) str+=next.ToHTML(nind);

			return str;

		}

		/// <summary>
		/// Writes plain text with an id tag. For example, IDX 42 gives
		/// "*MDSuggestion:&lt;&lt;42@MDSuggestion:42&gt;&gt;", followed by the field lines indented
		/// by two more spaces.
		/// </summary>
		public string ToTagString(int nind)
		{

			string str="";
			if (IDX <= 0) return str;
			string ss="";
			for (int ii=0;ii<nind;ii++)ss+=" ";

			str +=ss+"*MDSuggestion:<<"+IDX.ToString()+"@MDSuggestion:"+IDX.ToString()+">>\r\n";
			str +=ss+"  User_IDX: "+User_IDX.ToString()+"\r\n"; 
			str +=ss+"  Author: "+Author+"\r\n"; 
			str +=ss+"  Subject: "+Subject+"\r\n"; 
			str +=ss+"  Description: "+Description+"\r\n"; 
		
			if(next!=null) str+=next.ToTagString(nind);

			return str;
		}
	}
}
