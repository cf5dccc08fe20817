/*
 * Maps article rows to and from a SQL Server table and renders them as XML, indented text or HTML.
 * Instances form a singly linked list through next. The GetDBbySql readers fill this instance with
 * the first row and append one new node per later row. AddDB, EditDB, DeleteDB, ResetLink and the
 * renderers then walk that chain starting from the node they are called on. AddDB and EditDB give
 * every node the head's XParent_IDX and store each stored procedure's return value in that node's
 * IDX. Every database call opens and closes its own connection.
 */
namespace Com.Torvilio.XArticle
{
    using System;
    using System.Text;
    using System.Data.SqlClient;
    using System.Data;
    using System.Net;
    using System.Collections.Generic;
    using Com.Torvilio.MDGlobal;
    using Com.Torvilio.XHelper;
 
	/// <summary>
	/// One article row. The public fields follow the column order that GetDBbySql reads by ordinal,
	/// from IDX at column 0 to VideoFileName at column 19. next links further rows of the same
	/// result set or the same save batch.
	/// </summary>
	[Serializable]
	public class MDXArticle
	{
    	        /// <summary>
    	        /// Row key. A value of zero or less means the node is not stored yet: EditDB
    	        /// inserts it instead of editing it, DeleteDB stops at it, and the three text
    	        /// renderers return an empty string for it.
    	        /// </summary>
    	        public int IDX;
		public int XParent_IDX;
		/// <summary>
		/// Nullable timestamps. A null value is sent to the database as DBNull and left out of the
		/// ToXML attributes. The constructor and Init set both to the current local time.
		/// </summary>
		public System.Nullable<DateTime> XCreateTime; 
		public System.Nullable<DateTime> XTime; 
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		public int XStatus;
		public int XArticleCategory_IDX;
		public string XID; 
		public string Name; 
		public string Author; 
		public string Publisher; 
		public System.Nullable<DateTime> PublishDate; 
		public System.Nullable<DateTime> ExpireDate; 
		public string Abstract; 
		public string URL; 
		public string Content; 
		public string PictureFileName; 
		public string VideoFileName; 
		/// <summary>
		/// Link to the following node. Every method that walks the chain stops only when it reaches
		/// null, so the chain must end in null.
		/// </summary>
		public MDXArticle next;    
        /// <summary>
        /// For each node from this one to the end of the chain, rewrites Abstract and then Content.
        /// Each field goes through Helper.RemoveLink and then Helper.SetLink with the same aList.
        /// The fields are passed by ref, so the helpers can replace the strings held by the node
        /// itself.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        {
            for (MDXArticle ip = this; ip != null; ip = ip.next)
            {
                // RemoveLink runs before SetLink on each field, so SetLink always receives the
                // text that RemoveLink returned.
                Helper.RemoveLink(ref ip.Abstract);
                Helper.SetLink(ref ip.Abstract, aList);
                Helper.RemoveLink(ref ip.Content);
                Helper.SetLink(ref ip.Content, aList);
            }
        }

	/// <summary>
	/// New objects start with IDX 0, so EditDB treats them as inserts. Privileges come from MDGVar,
	/// XCurrent comes from the XCurrent.Current marker, and the status is Actived.
	/// </summary>
	public MDXArticle()
	{
		XCreateTime = System.DateTime.Now ;
		XTime = System.DateTime.Now ;
		XReadPrvg = MDGVar.ReadPrivilege ;
		XWritePrvg = MDGVar.WritePrivilege ;
		XCurrent = (int)MDGVar.XCurrent.Current ;
		XStatus = (int)RecordStatusEnum.Actived ;
		
	}

	/// <summary>
	/// Restores the constructor defaults on an existing instance. It does not touch IDX, the text
	/// fields or next, so a node reset this way keeps its key, its content and its place in the
	/// chain.
	/// </summary>
	public void Init()
	{
		XCreateTime = System.DateTime.Now ;
		XTime = System.DateTime.Now ;
		XReadPrvg = MDGVar.ReadPrivilege ;
		XWritePrvg = MDGVar.WritePrivilege ;
		XCurrent = (int)MDGVar.XCurrent.Current ;
		XStatus = (int)RecordStatusEnum.Actived ;
		
	}
	        /// <summary>
	        /// Builds one self-closing MDXArticletop element inside an MDXArticle wrapper,
	        /// optionally wrapped again in sTag. With iHead &gt; 0 it adds the parent, time,
	        /// privilege, current and status attributes. With iOne == 0 it appends the rest of the
	        /// chain. Example: sTag "L" with two nodes and iOne 0 gives "&lt;L&gt;
	        /// &lt;MDXArticle&gt; &lt;MDXArticletop IDX='1' .../&gt;&lt;/MDXArticle&gt;
	        /// &lt;MDXArticle&gt; ...&lt;/MDXArticle&gt; &lt;/L&gt; ".
	        /// </summary>
	        public string ToXML(int iOne,string sTag,int iHead)
        {
            string s = "";
            // The outer tag is opened only for a non-null, non-empty sTag. The same test closes it
            // further down, so the pair always matches.
            if(sTag != "" && sTag != null)
            {
                s += "<"+sTag+"> ";
            }
			s += "<MDXArticle> ";
			s += "<MDXArticletop ";
        s = s + "IDX='"+IDX.ToString()+"' " ;
        if(iHead > 0)
        {
        s = s + "XParent_IDX='"+XParent_IDX.ToString()+"' " ;
        // Time attributes are written only when they have a value. They use the current culture's
        // DateTime format and are not escaped.
        if(XCreateTime != null)  s = s + "XCreateTime='"+XCreateTime.ToString()+"' " ;
        if(XTime != null)  s = s + "XTime='"+XTime.ToString()+"' " ;
        s = s + "XReadPrvg='"+XReadPrvg.ToString()+"' " ;
        s = s + "XWritePrvg='"+XWritePrvg.ToString()+"' " ;
        s = s + "XCurrent='"+XCurrent.ToString()+"' " ;
        s = s + "XStatus='"+XStatus.ToString()+"' " ;
        }
        s = s + "XArticleCategory_IDX='"+XArticleCategory_IDX.ToString()+"' " ;
        // Text fields go through SecurityElement.Escape, so quotes, apostrophes, ampersands and
        // angle brackets cannot end the single-quoted attribute early. A null field leaves its
        // attribute out completely.
        if(XID != null ) s = s + "XID='"+System.Security.SecurityElement.Escape(XID)+ "' ";
        if(Name != null ) s = s + "Name='"+System.Security.SecurityElement.Escape(Name)+ "' ";
        if(Author != null ) s = s + "Author='"+System.Security.SecurityElement.Escape(Author)+ "' ";
        if(Publisher != null ) s = s + "Publisher='"+System.Security.SecurityElement.Escape(Publisher)+ "' ";
        // PublishDate and ExpireDate have no null check. A Nullable without a value prints as an
        // empty string, so these attributes appear as PublishDate='' in that case.
        s = s + "PublishDate='"+PublishDate.ToString()+"' " ;
        s = s + "ExpireDate='"+ExpireDate.ToString()+"' " ;
        if(Abstract != null ) s = s + "Abstract='"+System.Security.SecurityElement.Escape(Abstract)+ "' ";
        if(URL != null ) s = s + "URL='"+System.Security.SecurityElement.Escape(URL)+ "' ";
        if(Content != null ) s = s + "Content='"+System.Security.SecurityElement.Escape(Content)+ "' ";
        if(PictureFileName != null ) s = s + "PictureFileName='"+System.Security.SecurityElement.Escape(PictureFileName)+ "' ";
        if(VideoFileName != null ) s = s + "VideoFileName='"+System.Security.SecurityElement.Escape(VideoFileName)+ "' ";
           s = s +"/>";
 		// The recursive call passes an empty tag, so later nodes add no outer tag and the single
 		// closing sTag follows the whole chain. With a nonzero iOne only this node is written.
 		s += "</MDXArticle> ";			if( iOne == 0 && next != null) s = s+" "+ next.ToXML(iOne,"",iHead);
            if(sTag != "" && sTag != null)
            {
                s += "</"+sTag+"> ";
            }
            return s;
		}

	        /// <summary>
	        /// Inserts every node in the chain through the XArticleAdd stored procedure, one
	        /// connection per node. Each node's IDX is set to the procedure's return value. The
	        /// method returns the first positive returned key. Example: three nodes that get 41, 42
	        /// and 43 end with those IDX values, and the method returns 41.
	        /// </summary>
	        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            int iMaxIDX = 0;
            int iID1 = 0;
            string sTag = "";
            MDXArticle ip = this;
            // The parent is captured from the head before the loop, because the loop overwrites
            // each node's XParent_IDX. As a result the whole chain is saved under the head's
            // parent.
            int iParent = XParent_IDX;
			for(; ip != null; ip = ip.next)
			{
                ip.XParent_IDX = iParent;
                SqlConnection conn = new SqlConnection(connStr);
                SqlCommand cmd = new SqlCommand("XArticleAdd", conn);
                cmd.CommandType = CommandType.StoredProcedure;
                // The RETURN_VALUE parameter receives the procedure's RETURN code. It is read only
                // after ExecuteNonQuery, and the later cast to int expects the procedure to return
                // a value.
                SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterReturnValue.Direction = ParameterDirection.ReturnValue;
                cmd.Parameters.Add(parameterReturnValue);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                 parameterXParent_IDX.Value = ip.XParent_IDX ;
                cmd.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                 // DBNull.Value is what sends SQL NULL. With SqlClient, a parameter whose Value is
                 // a C# null is treated as not supplied.
                 if( ip.XCreateTime == null ) parameterXCreateTime.Value = System.DBNull.Value ;
                  else parameterXCreateTime.Value = ip.XCreateTime;
                cmd.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                 if( ip.XTime == null ) parameterXTime.Value = System.DBNull.Value ;
                  else parameterXTime.Value = ip.XTime;
                cmd.Parameters.Add(parameterXTime);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                 parameterXReadPrvg.Value = ip.XReadPrvg ;
                cmd.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                 parameterXWritePrvg.Value = ip.XWritePrvg ;
                cmd.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                 parameterXCurrent.Value = ip.XCurrent ;
                cmd.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                 parameterXStatus.Value = ip.XStatus ;
                cmd.Parameters.Add(parameterXStatus);
                SqlParameter parameterXArticleCategory_IDX = new SqlParameter("@XArticleCategory_IDX", SqlDbType.Int, 4);
                 parameterXArticleCategory_IDX.Value = ip.XArticleCategory_IDX ;
                cmd.Parameters.Add(parameterXArticleCategory_IDX);
                // Declared sizes cap what SqlClient sends for strings. For example, a
                // 300-character Name is sent as its first 256 characters and a 600-character
                // Abstract as its first 512. Content is NText and has no cap.
                SqlParameter parameterXID = new SqlParameter("@XID", SqlDbType.NVarChar, 64);
                 if( ip.XID == null ) parameterXID.Value = System.DBNull.Value ;
                  else parameterXID.Value = ip.XID;
                cmd.Parameters.Add(parameterXID);
                SqlParameter parameterName = new SqlParameter("@Name", SqlDbType.NVarChar, 256);
                 if( ip.Name == null ) parameterName.Value = System.DBNull.Value ;
                  else parameterName.Value = ip.Name;
                cmd.Parameters.Add(parameterName);
                SqlParameter parameterAuthor = new SqlParameter("@Author", SqlDbType.NVarChar, 256);
                 if( ip.Author == null ) parameterAuthor.Value = System.DBNull.Value ;
                  else parameterAuthor.Value = ip.Author;
                cmd.Parameters.Add(parameterAuthor);
                SqlParameter parameterPublisher = new SqlParameter("@Publisher", SqlDbType.NVarChar, 256);
                 if( ip.Publisher == null ) parameterPublisher.Value = System.DBNull.Value ;
                  else parameterPublisher.Value = ip.Publisher;
                cmd.Parameters.Add(parameterPublisher);
                SqlParameter parameterPublishDate = new SqlParameter("@PublishDate", SqlDbType.DateTime, 8);
                 if( ip.PublishDate == null ) parameterPublishDate.Value = System.DBNull.Value ;
                  else parameterPublishDate.Value = ip.PublishDate;
                cmd.Parameters.Add(parameterPublishDate);
                SqlParameter parameterExpireDate = new SqlParameter("@ExpireDate", SqlDbType.DateTime, 8);
                 if( ip.ExpireDate == null ) parameterExpireDate.Value = System.DBNull.Value ;
                  else parameterExpireDate.Value = ip.ExpireDate;
                cmd.Parameters.Add(parameterExpireDate);
                SqlParameter parameterAbstract = new SqlParameter("@Abstract", SqlDbType.NVarChar, 512);
                 if( ip.Abstract == null ) parameterAbstract.Value = System.DBNull.Value ;
                  else parameterAbstract.Value = ip.Abstract;
                cmd.Parameters.Add(parameterAbstract);
                SqlParameter parameterURL = new SqlParameter("@URL", SqlDbType.NVarChar, 256);
                 if( ip.URL == null ) parameterURL.Value = System.DBNull.Value ;
                  else parameterURL.Value = ip.URL;
                cmd.Parameters.Add(parameterURL);
                SqlParameter parameterContent = new SqlParameter("@Content", SqlDbType.NText);
                 if( ip.Content == null ) parameterContent.Value = System.DBNull.Value ;
                  else parameterContent.Value = ip.Content;
                cmd.Parameters.Add(parameterContent);
                SqlParameter parameterPictureFileName = new SqlParameter("@PictureFileName", SqlDbType.NVarChar, 256);
                 if( ip.PictureFileName == null ) parameterPictureFileName.Value = System.DBNull.Value ;
                  else parameterPictureFileName.Value = ip.PictureFileName;
                cmd.Parameters.Add(parameterPictureFileName);
                SqlParameter parameterVideoFileName = new SqlParameter("@VideoFileName", SqlDbType.NVarChar, 256);
                 if( ip.VideoFileName == null ) parameterVideoFileName.Value = System.DBNull.Value ;
                  else parameterVideoFileName.Value = ip.VideoFileName;
                cmd.Parameters.Add(parameterVideoFileName);
                // If Open or ExecuteNonQuery throws, the exception leaves the method before this
                // node's IDX is set. Nodes saved earlier in the loop keep their new keys, and
                // later nodes keep their old ones.
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                // The node takes the returned key right away, so a later EditDB or DeleteDB on the
                // same chain targets the new row.
                iMaxIDX = (int)parameterReturnValue.Value;
                ip.IDX = iMaxIDX;
                if(fChild == true)
                {
                }
                // iID1 is replaced while it is still zero or negative. Returns of 0 and then 42
                // yield 42; all non-positive returns yield the last one.
                if(iID1 <= 0) iID1 = iMaxIDX;
			}
			return iID1;
		}
		/// <summary>
		/// Asks the XArticleCopy procedure to copy the row with key iIDX, passing the XCurrent and
		/// XStatus values for the copy. It returns the procedure's return value and changes no
		/// field of this instance. A non-positive iIDX returns 0 without opening a connection.
		/// </summary>
		public int CopyDB(string connStr,int iIDX,int iCurrent,int iStatus)
		{
			if(iIDX <= 0) return 0;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand cmd = new SqlCommand("XArticleCopy", conn);
			cmd.CommandType = CommandType.StoredProcedure;
			SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
			parameterReturnValue.Direction = ParameterDirection.ReturnValue;
			cmd.Parameters.Add(parameterReturnValue);
			SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
			parameterIDX.Value = iIDX ;
			cmd.Parameters.Add(parameterIDX);
			SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
			parameterXCurrent.Value = iCurrent ;
			cmd.Parameters.Add(parameterXCurrent);
			SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
			parameterXStatus.Value = iStatus ;
			cmd.Parameters.Add(parameterXStatus);
			conn.Open();
			cmd.ExecuteNonQuery();
			// The return value is read while the connection is still open. Only ExecuteNonQuery
			// has to finish before it is available.
			int iNewIDX = (int)parameterReturnValue.Value;
			conn.Close();
			return iNewIDX;
		}
	        /// <summary>
	        /// Looks up a row that has XCurrent = 1, the given parent, and exactly the given Name
	        /// and Abstract, by loading it into a temporary object. It returns 0 when nothing
	        /// matches, because a new object keeps IDX 0. When several rows match, it returns the
	        /// key of the first row read.
	        /// </summary>
	        public int FindByName(string connStr, string sName, string sAbstract, int iParent)
        {
            string myQuery = "SELECT * from XArticle where XCurrent = 1 AND XParent_IDX=" +iParent.ToString()+
                " AND Name = N'"+SqlQuote(sName)+"' AND Abstract = N'"+SqlQuote(sAbstract)+"'";
            MDXArticle ip = new MDXArticle();
            ip.GetDBbySql(connStr, myQuery,0,-1);
            return ip.IDX;
        }

        /// <summary>
        /// Doubles each apostrophe so the value stays inside its N'...' literal, for example it's
        /// becomes it''s. A null value becomes an empty string, so a null Name matches rows whose
        /// Name is the empty string, not rows where it is NULL.
        /// </summary>
        private static string SqlQuote(string s)
        {
            if (s == null) return "";
            return s.Replace("'", "''");
        }

	        public int EditDB(string connStr, bool fChild, bool fCheckName)
	{
		MDXArticle ip = this;
		int iMaxIDX = 0;
		int iID1 = 0;
		string sTag = "";
         int iParent = XParent_IDX;
	 	for(; ip != null; ip = ip.next)
		{
        ip.XParent_IDX = iParent;
        // When fCheckName is set, the lookup result replaces IDX even on a node that already has a
        // key. A node with IDX 15 whose Name and Abstract match no current row under the parent
        // gets 0 and is inserted as a new row.
        if ( fCheckName ) ip.IDX = FindByName(connStr, ip.Name, ip.Abstract, ip.XParent_IDX);
		SqlConnection conn = new SqlConnection(connStr);
		SqlConnection connI = new SqlConnection(connStr);
		   sTag = "XArticleAdd";
		   // The procedure is chosen per node, so one call can insert some nodes and edit others.
		   // sTag keeps the last choice for the log line.
		   if(ip.IDX > 0) sTag = "XArticleEdit";
           SqlCommand cmd = new SqlCommand(sTag, connI);
		   cmd.CommandType = CommandType.StoredProcedure;
        SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
        parameterReturnValue.Direction = ParameterDirection.ReturnValue;
        cmd.Parameters.Add(parameterReturnValue);
        SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
         parameterXParent_IDX.Value = ip.XParent_IDX ;
        cmd.Parameters.Add(parameterXParent_IDX);
        SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
         if( ip.XCreateTime == null ) parameterXCreateTime.Value = System.DBNull.Value ;
          else parameterXCreateTime.Value = ip.XCreateTime;
        cmd.Parameters.Add(parameterXCreateTime);
        SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
         if( ip.XTime == null ) parameterXTime.Value = System.DBNull.Value ;
          else parameterXTime.Value = ip.XTime;
        cmd.Parameters.Add(parameterXTime);
        SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
         parameterXReadPrvg.Value = ip.XReadPrvg ;
        cmd.Parameters.Add(parameterXReadPrvg);
        SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
         parameterXWritePrvg.Value = ip.XWritePrvg ;
        cmd.Parameters.Add(parameterXWritePrvg);
        SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
         parameterXCurrent.Value = ip.XCurrent ;
        cmd.Parameters.Add(parameterXCurrent);
        SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
         parameterXStatus.Value = ip.XStatus ;
        cmd.Parameters.Add(parameterXStatus);
        SqlParameter parameterXArticleCategory_IDX = new SqlParameter("@XArticleCategory_IDX", SqlDbType.Int, 4);
         parameterXArticleCategory_IDX.Value = ip.XArticleCategory_IDX ;
        cmd.Parameters.Add(parameterXArticleCategory_IDX);
        SqlParameter parameterXID = new SqlParameter("@XID", SqlDbType.NVarChar, 64);
         if( ip.XID == null ) parameterXID.Value = System.DBNull.Value ;
          else parameterXID.Value = ip.XID;
        cmd.Parameters.Add(parameterXID);
        SqlParameter parameterName = new SqlParameter("@Name", SqlDbType.NVarChar, 256);
         if( ip.Name == null ) parameterName.Value = System.DBNull.Value ;
          else parameterName.Value = ip.Name;
        cmd.Parameters.Add(parameterName);
        SqlParameter parameterAuthor = new SqlParameter("@Author", SqlDbType.NVarChar, 256);
         if( ip.Author == null ) parameterAuthor.Value = System.DBNull.Value ;
          else parameterAuthor.Value = ip.Author;
        cmd.Parameters.Add(parameterAuthor);
        SqlParameter parameterPublisher = new SqlParameter("@Publisher", SqlDbType.NVarChar, 256);
         if( ip.Publisher == null ) parameterPublisher.Value = System.DBNull.Value ;
          else parameterPublisher.Value = ip.Publisher;
        cmd.Parameters.Add(parameterPublisher);
        SqlParameter parameterPublishDate = new SqlParameter("@PublishDate", SqlDbType.DateTime, 8);
         if( ip.PublishDate == null ) parameterPublishDate.Value = System.DBNull.Value ;
          else parameterPublishDate.Value = ip.PublishDate;
        cmd.Parameters.Add(parameterPublishDate);
        SqlParameter parameterExpireDate = new SqlParameter("@ExpireDate", SqlDbType.DateTime, 8);
         if( ip.ExpireDate == null ) parameterExpireDate.Value = System.DBNull.Value ;
          else parameterExpireDate.Value = ip.ExpireDate;
        cmd.Parameters.Add(parameterExpireDate);
        SqlParameter parameterAbstract = new SqlParameter("@Abstract", SqlDbType.NVarChar, 512);
         if( ip.Abstract == null ) parameterAbstract.Value = System.DBNull.Value ;
          else parameterAbstract.Value = ip.Abstract;
        cmd.Parameters.Add(parameterAbstract);
        SqlParameter parameterURL = new SqlParameter("@URL", SqlDbType.NVarChar, 256);
         if( ip.URL == null ) parameterURL.Value = System.DBNull.Value ;
          else parameterURL.Value = ip.URL;
        cmd.Parameters.Add(parameterURL);
        SqlParameter parameterContent = new SqlParameter("@Content", SqlDbType.NText);
         if( ip.Content == null ) parameterContent.Value = System.DBNull.Value ;
          else parameterContent.Value = ip.Content;
        cmd.Parameters.Add(parameterContent);
        SqlParameter parameterPictureFileName = new SqlParameter("@PictureFileName", SqlDbType.NVarChar, 256);
         if( ip.PictureFileName == null ) parameterPictureFileName.Value = System.DBNull.Value ;
          else parameterPictureFileName.Value = ip.PictureFileName;
        cmd.Parameters.Add(parameterPictureFileName);
        SqlParameter parameterVideoFileName = new SqlParameter("@VideoFileName", SqlDbType.NVarChar, 256);
         if( ip.VideoFileName == null ) parameterVideoFileName.Value = System.DBNull.Value ;
          else parameterVideoFileName.Value = ip.VideoFileName;
        cmd.Parameters.Add(parameterVideoFileName);
		   // @IDX is added only on the edit path. The insert path therefore sends the same
		   // parameter list as AddDB.
		   if(ip.IDX > 0)
		   {
		   SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
		   parameterIDX.Value = ip.IDX ;
		   cmd.Parameters.Add(parameterIDX);
		   }
		connI.Open();
		cmd.ExecuteNonQuery();
		connI.Close();
		// On the edit path the node's IDX also becomes XArticleEdit's return value. After an edit,
		// the node holds whatever that procedure returns.
		iMaxIDX = (int)parameterReturnValue.Value;
		if(fChild == true)
		{
		}
		if(iID1 <= 0) iID1 = iMaxIDX;
		ip.IDX = iMaxIDX ;
		}
		
		// Written once after the loop. It shows the procedure used for the last node, the head's
		// Name and the returned first key.
		Console.WriteLine("MDXArticle {0} {1}  => {2}",sTag,Name,iID1);
		
		return iID1;
		}

	        /// <summary>
	        /// Calls XArticleDelete once per node, passing its IDX. It stops at the first node with
	        /// no key and returns 0; rows already deleted stay deleted, and later nodes are left
	        /// alone. Example: keys 5, 0, 7 delete row 5, return 0, and leave 7. Otherwise it
	        /// returns 1.
	        /// </summary>
	        public int DeleteDB(string connStr, bool fChild)
        {          
		for(MDXArticle ip = this; ip != null; ip = ip.next)
		{
            if(fChild == true)
            {
            }
            // The key check sits inside the loop, so it applies to every node and not only the
            // head.
            if(ip.IDX <= 0) return 0;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand cmd = new SqlCommand("XArticleDelete", conn);
            cmd.CommandType = CommandType.StoredProcedure;
            SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterReturnValue.Direction = ParameterDirection.ReturnValue;
            cmd.Parameters.Add(parameterReturnValue);
            SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parameterIDX.Value = ip.IDX;
            cmd.Parameters.Add(parameterIDX);
            conn.Open();
            cmd.ExecuteNonQuery();
            conn.Close();
		}
		return 1;
		}

	public string GetDisplayStr(string connStr, int iID)
	{
		string sRet = "";
		return sRet;
	}

	        /// <summary>
	        /// Loads the row with key iID into this instance through GetDBbySql and always returns
	        /// 1. When no row matches, the fields keep their previous values, so callers have to
	        /// check IDX instead of the return value.
	        /// </summary>
	        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
		string myQuery="SELECT * FROM XArticle WHERE IDX="+iID.ToString();
		GetDBbySql(connStr, myQuery,cLevel,maxLevel);			
		return 1;
        }

	        /// <summary>
	        /// Loads every row with XCurrent = 1 under parent iPar. The first row fills this
	        /// instance and each further row becomes a new node after it.
	        /// </summary>
	        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
		string myQuery="SELECT * from XArticle where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
		GetDBbySql(connStr, myQuery,cLevel,maxLevel);			
		return 1;
        }

	        /// <summary>
	        /// Runs myQuery exactly as given and reads it with a data reader. The first row
	        /// overwrites this instance and each later row gets a new node linked after the
	        /// previous one. Columns are read by position, so the query must return the table's
	        /// columns in field order; a column of another type makes the Get call throw.
	        /// </summary>
	        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
		MDXArticle ip;
		MDXArticle ipo = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader dr = myCommand.ExecuteReader();
            int count = 0;
            while (dr.Read())
            {
                // Only the first row reuses this. With one row or none, this.next is left as it
                // was, so an older chain can still hang off the instance.
                if(count == 0) ip = this;
                 else ip = new MDXArticle();
                count++;
                // Linking happens before the fields are filled. After the loop, ipo is the tail,
                // and the tail's next keeps whatever it had before.
                if(ipo != null) ipo.next = ip;
                // A NULL column leaves the field unchanged. On this instance that keeps the old
                // value; on a new node it keeps the constructor default, such as the current time
                // for XCreateTime.
                if ( !dr.IsDBNull(0) ) ip.IDX = dr.GetInt32(0);
                if ( !dr.IsDBNull(1) ) ip.XParent_IDX = dr.GetInt32(1);
                if ( !dr.IsDBNull(2) ) ip.XCreateTime = dr.GetDateTime(2);
                if ( !dr.IsDBNull(3) ) ip.XTime = dr.GetDateTime(3);
                if ( !dr.IsDBNull(4) ) ip.XReadPrvg = dr.GetInt32(4);
                if ( !dr.IsDBNull(5) ) ip.XWritePrvg = dr.GetInt32(5);
                if ( !dr.IsDBNull(6) ) ip.XCurrent = dr.GetInt32(6);
                if ( !dr.IsDBNull(7) ) ip.XStatus = dr.GetInt32(7);
                if ( !dr.IsDBNull(8) ) ip.XArticleCategory_IDX = dr.GetInt32(8);
                if ( !dr.IsDBNull(9) ) ip.XID = dr.GetString(9);
                if ( !dr.IsDBNull(10) ) ip.Name = dr.GetString(10);
                if ( !dr.IsDBNull(11) ) ip.Author = dr.GetString(11);
                if ( !dr.IsDBNull(12) ) ip.Publisher = dr.GetString(12);
                if ( !dr.IsDBNull(13) ) ip.PublishDate = dr.GetDateTime(13);
                if ( !dr.IsDBNull(14) ) ip.ExpireDate = dr.GetDateTime(14);
                if ( !dr.IsDBNull(15) ) ip.Abstract = dr.GetString(15);
                if ( !dr.IsDBNull(16) ) ip.URL = dr.GetString(16);
                if ( !dr.IsDBNull(17) ) ip.Content = dr.GetString(17);
                if ( !dr.IsDBNull(18) ) ip.PictureFileName = dr.GetString(18);
                if ( !dr.IsDBNull(19) ) ip.VideoFileName = dr.GetString(19);
                ipo = ip;
            }
            dr.Close();
            myConnection.Close();
		return 1;
        }
	        /// <summary>
	        /// Same reading and chaining as the other overload. In addition, every node, including
	        /// this instance, is added to aList in row order, so the list and the chain hold the
	        /// same objects.
	        /// </summary>
	        public int GetDBbySql(string connStr, string myQuery, System.Collections.ArrayList aList, int cLevel, int maxLevel)
        {
		MDXArticle ip;
		MDXArticle ipo = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader dr = myCommand.ExecuteReader();
            int count = 0;
            while (dr.Read())
            {
                if(count == 0) ip = this;
                 else ip = new MDXArticle();
                count++;
                if(ipo != null) ipo.next = ip;
                if ( !dr.IsDBNull(0) ) ip.IDX = dr.GetInt32(0);
                if ( !dr.IsDBNull(1) ) ip.XParent_IDX = dr.GetInt32(1);
                if ( !dr.IsDBNull(2) ) ip.XCreateTime = dr.GetDateTime(2);
                if ( !dr.IsDBNull(3) ) ip.XTime = dr.GetDateTime(3);
                if ( !dr.IsDBNull(4) ) ip.XReadPrvg = dr.GetInt32(4);
                if ( !dr.IsDBNull(5) ) ip.XWritePrvg = dr.GetInt32(5);
                if ( !dr.IsDBNull(6) ) ip.XCurrent = dr.GetInt32(6);
                if ( !dr.IsDBNull(7) ) ip.XStatus = dr.GetInt32(7);
                if ( !dr.IsDBNull(8) ) ip.XArticleCategory_IDX = dr.GetInt32(8);
                if ( !dr.IsDBNull(9) ) ip.XID = dr.GetString(9);
                if ( !dr.IsDBNull(10) ) ip.Name = dr.GetString(10);
                if ( !dr.IsDBNull(11) ) ip.Author = dr.GetString(11);
                if ( !dr.IsDBNull(12) ) ip.Publisher = dr.GetString(12);
                if ( !dr.IsDBNull(13) ) ip.PublishDate = dr.GetDateTime(13);
                if ( !dr.IsDBNull(14) ) ip.ExpireDate = dr.GetDateTime(14);
                if ( !dr.IsDBNull(15) ) ip.Abstract = dr.GetString(15);
                if ( !dr.IsDBNull(16) ) ip.URL = dr.GetString(16);
                if ( !dr.IsDBNull(17) ) ip.Content = dr.GetString(17);
                if ( !dr.IsDBNull(18) ) ip.PictureFileName = dr.GetString(18);
                if ( !dr.IsDBNull(19) ) ip.VideoFileName = dr.GetString(19);
                // The node is added after its fields are filled, so the list never holds a
                // half-read row.
                aList.Add(ip);
                ipo = ip;
            }
            dr.Close();
            myConnection.Close();
		return 1;
        }

	                /// <summary>
	                /// Returns the node whose next is null. For a single node that is this
	                /// instance.
	                /// </summary>
	                public MDXArticle GetLast()
        {
            for (MDXArticle ip = this; ip != null; ip = ip.next ) {
                if ( ip.next == null ) return ip;
            }
            return null;
        }
	        /// <summary>
	        /// Copies field values from the chain starting at bp into this instance, creating a new
	        /// node for each further source node. IDX is never copied, so this keeps its own key
	        /// and new nodes have 0, which makes them inserts for EditDB. It returns 0 for a null
	        /// bp and 1 otherwise.
	        /// </summary>
	        public int XCopy(MDXArticle bp)
        {
		if(bp == null ) return 0;
        int count = 0;
		MDXArticle newPtr = null;
		MDXArticle ip = this;
		MDXArticle ipRet = ip;
            for (MDXArticle srcPtr = bp; srcPtr != null ; srcPtr = srcPtr.next )
            {
                // From the second source node on, a new node is linked after the previous copy.
                // This replaces this.next once the source has two or more nodes. With a single
                // source node, this.next is left unchanged.
                if(count != 0) {
                    ip = new MDXArticle();
                    newPtr.next = ip;
                }
                count++;
		// Strings and nullable dates are assigned directly. Strings are immutable, so later
		// changes on either chain do not affect the other.
		ip.XParent_IDX = srcPtr.XParent_IDX;
		ip.XCreateTime = srcPtr.XCreateTime;
		ip.XTime = srcPtr.XTime;
		ip.XReadPrvg = srcPtr.XReadPrvg;
		ip.XWritePrvg = srcPtr.XWritePrvg;
		ip.XCurrent = srcPtr.XCurrent;
		ip.XStatus = srcPtr.XStatus;
		ip.XArticleCategory_IDX = srcPtr.XArticleCategory_IDX;
		ip.XID = srcPtr.XID;
		ip.Name = srcPtr.Name;
		ip.Author = srcPtr.Author;
		ip.Publisher = srcPtr.Publisher;
		ip.PublishDate = srcPtr.PublishDate;
		ip.ExpireDate = srcPtr.ExpireDate;
		ip.Abstract = srcPtr.Abstract;
		ip.URL = srcPtr.URL;
		ip.Content = srcPtr.Content;
		ip.PictureFileName = srcPtr.PictureFileName;
		ip.VideoFileName = srcPtr.VideoFileName;
                newPtr = ip;
            }
		return 1;
        }
	        /// <summary>
	        /// Dumps the chain as label-value lines, each indented by nind spaces. iopt &gt; 0 adds
	        /// the parent, time, privilege, current and status lines. Nodes are separated by a
	        /// blank line. A node with IDX &lt;= 0 returns an empty string before recursing, which
	        /// also hides every node after it.
	        /// </summary>
	        public string ToString(int nind, int iopt)
        {
            string sRet = "";
            if(IDX <= 0) return sRet;
            string sI = "";
            // The indent is built one space at a time. With nind 2, the first line for key 7 is "
            // *IDX: 7" followed by CRLF. A null text field prints only its label, because
            // concatenating null adds nothing.
            for (int i=0; i<nind; i++) sI = sI + " ";            sRet += sI+ "*IDX: "+IDX.ToString()+"\r\n";
            if(iopt > 0)
            {
            sRet += sI+ "XParent_IDX: "+XParent_IDX.ToString()+"\r\n";
            if(XCreateTime != null)  sRet += sI+ "XCreateTime: "+XCreateTime.ToString()+"\r\n";
            if(XTime != null)  sRet += sI+ "XTime: "+XTime.ToString()+"\r\n";
            sRet += sI+ "XReadPrvg: "+XReadPrvg.ToString()+"\r\n";
            sRet += sI+ "XWritePrvg: "+XWritePrvg.ToString()+"\r\n";
            sRet += sI+ "XCurrent: "+XCurrent.ToString()+"\r\n";
            sRet += sI+ "XStatus: "+XStatus.ToString()+"\r\n";
            }
            sRet += sI+ "XArticleCategory_IDX: "+XArticleCategory_IDX.ToString()+"\r\n";
            sRet += sI+ "XID: "+XID+"\r\n";
            sRet += sI+ "Name: "+Name+"\r\n";
            sRet += sI+ "Author: "+Author+"\r\n";
            sRet += sI+ "Publisher: "+Publisher+"\r\n";
            sRet += sI+ "PublishDate: "+PublishDate.ToString()+"\r\n";
            sRet += sI+ "ExpireDate: "+ExpireDate.ToString()+"\r\n";
            sRet += sI+ "Abstract: "+Abstract+"\r\n";
            sRet += sI+ "URL: "+URL+"\r\n";
            sRet += sI+ "Content: "+Content+"\r\n";
            sRet += sI+ "PictureFileName: "+PictureFileName+"\r\n";
            sRet += sI+ "VideoFileName: "+VideoFileName+"\r\n";
            // The same nind and iopt are passed on, so every node in the chain has the same indent
            // and detail level.
            if(next != null) sRet += "\r\n"+ next.ToString(nind,iopt);
		    return sRet;
        }
	        /// <summary>
	        /// Renders the chain as MsoNormal paragraphs. The first paragraph of each node links to
	        /// "MDXArticle:" followed by its key, and each field sits on its own paragraph. The
	        /// housekeeping fields are left out, and nodes follow each other with no separator.
	        /// </summary>
	        public string ToHTML(int nind)
        {
            string sRet = "";
            if(IDX <= 0) return sRet;
            string sI = "";
            // Indentation is built from repeated &nbsp; entities so the browser does not collapse
            // it. Each field line adds two more, so fields sit further in than the header.
            for (int i=0; i<nind; i++) sI = sI + "&nbsp;";
            // Only IDX, XArticleCategory_IDX and the two dates are written unencoded. Every text
            // field goes through WebUtility.HtmlEncode, so markup stored in Content is shown as
            // text, not rendered.
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"<b>*XArticle: </b></span><a href=\"MDXArticle:"+IDX.ToString()+"\">"+IDX.ToString()+"</a></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>XArticleCategory_IDX: </b>"+XArticleCategory_IDX.ToString()+"</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>XID: </b>"+WebUtility.HtmlEncode(XID)+"</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>Name: </b>"+WebUtility.HtmlEncode(Name)+"</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>Author: </b>"+WebUtility.HtmlEncode(Author)+"</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>Publisher: </b>"+WebUtility.HtmlEncode(Publisher)+"</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>PublishDate: </b>"+PublishDate.ToString()+"</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>ExpireDate: </b>"+ExpireDate.ToString()+"</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>Abstract: </b>"+WebUtility.HtmlEncode(Abstract)+"</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>URL: </b>"+WebUtility.HtmlEncode(URL)+"</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>Content: </b>"+WebUtility.HtmlEncode(Content)+"</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>PictureFileName: </b>"+WebUtility.HtmlEncode(PictureFileName)+"</span></P>";
            sRet += "<P class=\"MsoNormal\"><span>"+sI+"&nbsp;&nbsp;<b>VideoFileName: </b>"+WebUtility.HtmlEncode(VideoFileName)+"</span></P>";
            // Recursion stops at the first node with IDX <= 0, as in ToString.
            if(next != null) sRet += next.ToHTML(nind);
		    return sRet;
		}
	        /// <summary>
	        /// Plain-text listing without the housekeeping fields. Each node starts with a header
	        /// line, and fields are indented two spaces more than the header. Nodes follow each
	        /// other with no blank line.
	        /// </summary>
	        public string ToTagString(int nind)
        {
            string sRet = "";
            if(IDX <= 0) return sRet;
            string sI = "";
            // For key 7 and nind 0, the header reads "*XArticle:<<7@MDXArticle:7>>". The key
            // appears twice, before and after the @.
            for (int i=0; i<nind; i++) sI = sI + " ";            sRet += sI+ "*XArticle:<<"+IDX.ToString()+"@MDXArticle:"+IDX.ToString()+">>\r\n";
            sRet += sI+ "  XArticleCategory_IDX: "+XArticleCategory_IDX.ToString()+"\r\n";
            sRet += sI+ "  XID: "+XID+"\r\n";
            sRet += sI+ "  Name: "+Name+"\r\n";
            sRet += sI+ "  Author: "+Author+"\r\n";
            sRet += sI+ "  Publisher: "+Publisher+"\r\n";
            sRet += sI+ "  PublishDate: "+PublishDate.ToString()+"\r\n";
            sRet += sI+ "  ExpireDate: "+ExpireDate.ToString()+"\r\n";
            sRet += sI+ "  Abstract: "+Abstract+"\r\n";
            sRet += sI+ "  URL: "+URL+"\r\n";
            sRet += sI+ "  Content: "+Content+"\r\n";
            sRet += sI+ "  PictureFileName: "+PictureFileName+"\r\n";
            sRet += sI+ "  VideoFileName: "+VideoFileName+"\r\n";
            if(next != null) sRet += next.ToTagString(nind);
		    return sRet;
        }
	}
}
