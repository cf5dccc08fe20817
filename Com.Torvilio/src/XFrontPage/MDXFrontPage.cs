/*
 * Maps one XFrontPage database row to an object and back, and links several rows into a singly
 * linked list through the next field. Reads run SQL text through GetDBbySql. Each row returned
 * fills the next node, with the first row filling the object it was called on. Writes walk the
 * same list and call one stored procedure per node (XFrontPageAdd, XFrontPageEdit,
 * XFrontPageDelete, XFrontPageCopy), storing each returned key in that node's IDX. ToXML,
 * ToString, ToHTML and ToTagString render the node and, by recursing into next, the nodes after
 * it.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Net;

namespace Com.Torvilio.XFrontPage
{
	/// <summary>
	/// The object model of the record: XFrontPage
	/// </summary>
    [Serializable]
    public class MDXFrontPage 
    {
		#region Class Property Declarations
    	/// <summary>
    	/// Database key of the record; 0 or less means the object has no stored row, which stops
    	/// DeleteDB, ToString, ToHTML and ToTagString.
    	/// </summary>
    	public int IDX;
    	/// <summary>
    	/// Key of the parent category; AddDB and EditDB copy the first node's value onto every node
    	/// in the list before saving.
    	/// </summary>
    	public int XParent_IDX;
    	public DateTime? XCreateTime;
    	public DateTime? XTime;
    	public int XReadPrvg;
    	public int XWritePrvg;
    	/// <summary>
    	/// FindByName and GetDBbyPar only match rows whose XCurrent equals 1.
    	/// </summary>
    	public int XCurrent;
    	public int XStatus;
    	public int User_IDX;
    	public string XID;
    	public string Name;
    	public string Author;
    	public string Publisher;
    	public DateTime? PublishDate;
    	public DateTime? ExpireDate;
    	public string Abstract;
    	public string URL;
    	public string Content;
    	public string PictureFileName;
    	public string VideoFileName;
       	/// <summary>
       	/// Link to the following sibling record; null ends the list that the save, delete, copy and
       	/// render methods walk.
       	/// </summary>
       	public MDXFrontPage next;
		/// <summary>
		/// Set only by GetParentData; it stays null until that call finds a positive XParent_IDX.
		/// </summary>
		public MDXFrontPageCategory aParent = null;
		#endregion
 
		#region Class Construction
		/// <summary>
		/// New records start stamped with the local current time, the global default read and write
		/// privileges, the Current flag and Actived status; the key and text fields stay at their
		/// defaults.
		/// </summary>
		public MDXFrontPage() 
		{
            XCreateTime = DateTime.Now; 
            XTime = DateTime.Now; 
    XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
     XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
    		XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
    		XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

        /// <summary>
        /// Resets the same stamps and defaults as the constructor on an existing object, leaving
        /// IDX, parent, links and text fields untouched.
        /// </summary>
        public void Init() 
		{
            XCreateTime = DateTime.Now; 
            XTime = DateTime.Now; 
    XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
     XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;

    		XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
    		XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		}

        /// <summary>
        /// cLevel and maxLevel are passed on unchanged to the category's own load.
        /// </summary>
        public void GetParentData(string connStr, int cLevel, int maxLevel) 
        {
            // With no positive parent key, no query runs and aParent keeps whatever it held
            // before.
            if (XParent_IDX > 0) 
            {
                aParent = new MDXFrontPageCategory();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Returns the empty string without touching the database when there is no parent;
        /// otherwise it uses a fresh local category object, so the aParent field is not changed.
        /// </summary>
        public string GetParentStr(string connStr) 
        {
            if (XParent_IDX <= 0) return "";
            MDXFrontPageCategory aParent = new MDXFrontPageCategory();
            return aParent.GetDisplayStr(connStr, XParent_IDX);
        }



		#endregion

		#region Class Methods

		/// <summary>
		/// Builds the XML text by concatenation: iOne 0 includes the rest of the list, sTag wraps
		/// the whole output once, and iHead above 0 adds the bookkeeping attributes. For example,
		/// ToXML(1, "list", 0) on IDX 5 and User_IDX 3 gives "&lt;list&gt; &lt;MDXFrontPage&gt;
		/// &lt;MDXFrontPagetop IDX='5' User_IDX='3' PublishDate='' ExpireDate=''
		/// /&gt;&lt;/MDXFrontPage&gt; &lt;/list&gt; " when every string is null.
		/// </summary>
		public string ToXML(int iOne, string sTag, int iHead) 
		{
			string xp="";
			// Both null and empty mean no wrapper element.
			if (sTag!="" && sTag!=null) 
			{
				xp += "<" + sTag + "> ";
			}

			xp += "<MDXFrontPage> ";
			xp += "<MDXFrontPagetop ";
            xp += "IDX='" + IDX.ToString() + "' ";
            if (iHead > 0) 
            {
                xp += "XParent_IDX='" + XParent_IDX.ToString() + "' ";
                // Dates are written with DateTime.ToString, so their text follows the current
                // culture.
                if (XCreateTime != null)
                {
                    xp += "XCreateTime='" + XCreateTime.ToString() + "' ";
                }
                if (XTime != null)
                {
                    xp += "XTime='" + XTime.ToString() + "' ";
                }
                xp += "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                xp += "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                xp += "XCurrent='" + XCurrent.ToString() + "' ";
                xp += "XStatus='" + XStatus.ToString() + "' ";
            }
            // A null PublishDate or ExpireDate gives an empty value.
            xp += "User_IDX='" + User_IDX.ToString() + "' ";
            // String attributes pass through SecurityElement.Escape, which turns < > & ' and "
            // into entities so that a quote cannot end the attribute early; a null string leaves
            // out the attribute entirely.
            if (XID!=null) xp += "XID='" + System.Security.SecurityElement.Escape(XID) + "' ";
            if (Name!=null) xp += "Name='" + System.Security.SecurityElement.Escape(Name) + "' ";
            if (Author!=null) xp += "Author='" + System.Security.SecurityElement.Escape(Author) + "' ";
            if (Publisher!=null) xp += "Publisher='" + System.Security.SecurityElement.Escape(Publisher) + "' ";
            xp += "PublishDate='" + PublishDate.ToString() + "' ";
            xp += "ExpireDate='" + ExpireDate.ToString() + "' ";
            if (Abstract!=null) xp += "Abstract='" + System.Security.SecurityElement.Escape(Abstract) + "' ";
            if (URL!=null) xp += "URL='" + System.Security.SecurityElement.Escape(URL) + "' ";
            if (Content!=null) xp += "Content='" + System.Security.SecurityElement.Escape(Content) + "' ";
            if (PictureFileName!=null) xp += "PictureFileName='" + System.Security.SecurityElement.Escape(PictureFileName) + "' ";
            if (VideoFileName!=null) xp += "VideoFileName='" + System.Security.SecurityElement.Escape(VideoFileName) + "' ";

			xp += "/>";
			xp += "</MDXFrontPage> ";

            // The recursive call passes an empty tag so that the wrapper appears only once, around
            // the whole list, not around each node.
            if (iOne == 0 && next != null) xp += " " + next.ToXML(iOne, "", iHead);

			if (sTag!="" && sTag!=null) 
			{
				xp += "</" + sTag + "> ";
			}
            return xp;  
        }

        // adds this and all brothers, returns the IDX of the first one added
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            // retd holds the key returned for the current node, and retIDX holds the first
            // positive key seen.
            int retd = 0;
            int retIDX = 0;
            String myCmd = "";
            
            MDXFrontPage item = this;

            // The first node's parent key is captured once and given to every sibling so that the
            // whole list is saved under one parent.
            int xparent_idx = XParent_IDX;
            while (item != null)
            {
                item.XParent_IDX = xparent_idx;
                // Each node opens and closes its own connection; a failing insert throws and
                // leaves the later nodes unsaved.
                SqlConnection sqlCon = new SqlConnection(connStr);
                SqlCommand sqlCmd = new SqlCommand("XFrontPageAdd", sqlCon);
                sqlCmd.CommandType = CommandType.StoredProcedure;
                SqlParameter p, pRet;
                // The RETURN_VALUE parameter receives the stored procedure's return code, which
                // the code treats as the new row's key.
                p = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                p.Direction = ParameterDirection.ReturnValue;
                sqlCmd.Parameters.Add(p);
                pRet = p;
                p = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                p.Value = item.XParent_IDX;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                // Null nullable and string members are sent as DBNull so that the column gets SQL
                // NULL.
                if (item.XCreateTime == null) p.Value = System.DBNull.Value;
                else p.Value = item.XCreateTime;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (item.XTime == null) p.Value = System.DBNull.Value;
                else p.Value = item.XTime;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                p.Value = item.XReadPrvg;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                p.Value = item.XWritePrvg;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                p.Value = item.XCurrent;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                p.Value = item.XStatus;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@User_IDX", SqlDbType.Int, 4);
                p.Value = item.User_IDX;
                sqlCmd.Parameters.Add(p);
                // The declared sizes (64 for XID, 256 for Name, Author, Publisher and URL, 512 for
                // Abstract, 1024 for file names) bound the text sent; Content goes as NText with
                // no size.
                p = new SqlParameter("@XID", SqlDbType.NVarChar, 64);
                if (item.XID == null) p.Value = System.DBNull.Value;
                else p.Value = item.XID;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@Name", SqlDbType.NVarChar, 256);
                if (item.Name == null) p.Value = System.DBNull.Value;
                else p.Value = item.Name;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@Author", SqlDbType.NVarChar, 256);
                if (item.Author == null) p.Value = System.DBNull.Value;
                else p.Value = item.Author;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@Publisher", SqlDbType.NVarChar, 256);
                if (item.Publisher == null) p.Value = System.DBNull.Value;
                else p.Value = item.Publisher;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@PublishDate", SqlDbType.DateTime, 8);
                if (item.PublishDate == null) p.Value = System.DBNull.Value;
                else p.Value = item.PublishDate;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@ExpireDate", SqlDbType.DateTime, 8);
                if (item.ExpireDate == null) p.Value = System.DBNull.Value;
                else p.Value = item.ExpireDate;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@Abstract", SqlDbType.NVarChar, 512);
                if (item.Abstract == null) p.Value = System.DBNull.Value;
                else p.Value = item.Abstract;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@URL", SqlDbType.NVarChar, 256);
                if (item.URL == null) p.Value = System.DBNull.Value;
                else p.Value = item.URL;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@Content", SqlDbType.NText);
                if (item.Content == null) p.Value = System.DBNull.Value;
                else p.Value = item.Content;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@PictureFileName", SqlDbType.NVarChar, 1024);
                if (item.PictureFileName == null) p.Value = System.DBNull.Value;
                else p.Value = item.PictureFileName;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@VideoFileName", SqlDbType.NVarChar, 1024);
                if (item.VideoFileName == null) p.Value = System.DBNull.Value;
                else p.Value = item.VideoFileName;
                sqlCmd.Parameters.Add(p);

                sqlCon.Open();
                sqlCmd.ExecuteNonQuery();
                sqlCon.Close();
                // The return value is read after ExecuteNonQuery and written back into the node,
                // so the objects know their new keys. For example, three nodes that get 41, 42 and
                // 43 end up with those IDX values, and the method returns 41.
                retd = (int)pRet.Value;
                item.IDX = retd;

                if (fChild) 
                {
                }
                // A node whose insert returns 0 or less does not set the result, so the first
                // positive key further on is returned instead.
                if (retIDX <= 0) retIDX = retd;
                item = item.next;
            }

            return retIDX;
        }

        /// <summary>
        /// Runs XFrontPageCopy on the row iIDX with the given XCurrent and XStatus and returns the
        /// procedure's return value; this object's fields are neither read nor changed.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // A key of 0 or less returns 0 without opening a connection.
            if (iIDX <= 0) return 0;

            SqlConnection sqlCon = new SqlConnection(connStr);
            SqlCommand sqlCmd = new SqlCommand("XFrontPageCopy", sqlCon);
            sqlCmd.CommandType = CommandType.StoredProcedure;
            SqlParameter p, pRet;
            p = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            p.Direction = ParameterDirection.ReturnValue;
            sqlCmd.Parameters.Add(p);
            pRet = p;
            p = new SqlParameter("@IDX", SqlDbType.Int, 4);
            p.Value = iIDX;
            sqlCmd.Parameters.Add(p);
            p = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            p.Value = iCurrent;
            sqlCmd.Parameters.Add(p);
            p = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            p.Value = iStatus;
            sqlCmd.Parameters.Add(p);

            sqlCon.Open();
            sqlCmd.ExecuteNonQuery();
            int retd = (int)pRet.Value;
            sqlCon.Close();
            return retd;
        }

        /// <summary>
        /// Looks up a current row under parent iParent whose Name and Content both match exactly
        /// and returns its IDX, or 0 when none matches, because the fresh object keeps its default
        /// key. When several rows match, the first row returned decides.
        /// </summary>
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            // Single quotes are doubled, so a name such as O'Neil becomes O''Neil inside the
            // N'...' literal; null is searched as the empty string. Content is cast to
            // NVARCHAR(MAX) so that it can be compared with =.
            string myCmd = "SELECT * from XFrontPage where XCurrent = 1 AND XParent_IDX=" + iParent.ToString()
                + " AND Name = N'" + (sName ?? "").Replace("'", "''") + "' AND CAST(Content AS NVARCHAR(MAX)) = N'" + (sContent ?? "").Replace("'", "''") + "'";
            MDXFrontPage item = new MDXFrontPage();
            // Level 0 and maximum -1 are passed through to the loader unchanged.
            item.GetDBbySql(connStr, myCmd, 0, -1 );
            return item.IDX;
        }

        // adds or updates this and all brothers, returns the IDX of the first one
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            // Like AddDB, but a node with a positive IDX is updated in place instead of inserted.
            MDXFrontPage item = this;
            int ret = 0;
            int retIDX = 0;
            String myCmd = "";
            int xparent_idx = XParent_IDX;

            while (item != null)
            {
                item.XParent_IDX = xparent_idx;
                // With fCheckName set, any IDX already on the node is replaced by the lookup
                // result. A match (for example 17) turns the save into an edit of row 17, and no
                // match gives 0, which turns it into an insert.
                if (fCheckName) item.IDX = FindByName(connStr, item.Name, item.Content, item.XParent_IDX);

                SqlConnection sqlCon = new SqlConnection(connStr);
                SqlConnection sqlCon2 = new SqlConnection(connStr);
                // The node's IDX chooses the procedure: 0 or less calls XFrontPageAdd, and a
                // positive key calls XFrontPageEdit.
                myCmd = "XFrontPageAdd";
                if (item.IDX > 0) myCmd = "XFrontPageEdit";
                SqlCommand sqlCmd = new SqlCommand(myCmd, sqlCon2);
                sqlCmd.CommandType = CommandType.StoredProcedure;

                SqlParameter p, pRet;
                p = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                p.Direction = ParameterDirection.ReturnValue;
                sqlCmd.Parameters.Add(p);
                pRet = p;
                p = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                p.Value = item.XParent_IDX;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (item.XCreateTime == null) p.Value = System.DBNull.Value;
                else p.Value = item.XCreateTime;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (item.XTime == null) p.Value = System.DBNull.Value;
                else p.Value = item.XTime;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                p.Value = item.XReadPrvg;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                p.Value = item.XWritePrvg;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                p.Value = item.XCurrent;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                p.Value = item.XStatus;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@User_IDX", SqlDbType.Int, 4);
                p.Value = item.User_IDX;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@XID", SqlDbType.NVarChar, 64);
                if (item.XID == null) p.Value = System.DBNull.Value;
                else p.Value = item.XID;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@Name", SqlDbType.NVarChar, 256);
                if (item.Name == null) p.Value = System.DBNull.Value;
                else p.Value = item.Name;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@Author", SqlDbType.NVarChar, 256);
                if (item.Author == null) p.Value = System.DBNull.Value;
                else p.Value = item.Author;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@Publisher", SqlDbType.NVarChar, 256);
                if (item.Publisher == null) p.Value = System.DBNull.Value;
                else p.Value = item.Publisher;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@PublishDate", SqlDbType.DateTime, 8);
                if (item.PublishDate == null) p.Value = System.DBNull.Value;
                else p.Value = item.PublishDate;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@ExpireDate", SqlDbType.DateTime, 8);
                if (item.ExpireDate == null) p.Value = System.DBNull.Value;
                else p.Value = item.ExpireDate;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@Abstract", SqlDbType.NVarChar, 512);
                if (item.Abstract == null) p.Value = System.DBNull.Value;
                else p.Value = item.Abstract;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@URL", SqlDbType.NVarChar, 256);
                if (item.URL == null) p.Value = System.DBNull.Value;
                else p.Value = item.URL;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@Content", SqlDbType.NText);
                if (item.Content == null) p.Value = System.DBNull.Value;
                else p.Value = item.Content;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@PictureFileName", SqlDbType.NVarChar, 1024);
                if (item.PictureFileName == null) p.Value = System.DBNull.Value;
                else p.Value = item.PictureFileName;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@VideoFileName", SqlDbType.NVarChar, 1024);
                if (item.VideoFileName == null) p.Value = System.DBNull.Value;
                else p.Value = item.VideoFileName;
                sqlCmd.Parameters.Add(p);
                // Only the edit call gets an @IDX parameter, since the add procedure is called
                // without one.
                if (item.IDX > 0) {
                    p = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    p.Value = item.IDX;
                    sqlCmd.Parameters.Add(p);
                }


                sqlCon2.Open();
                sqlCmd.ExecuteNonQuery();
                sqlCon2.Close();
                // The procedure's return code becomes the node's IDX for both add and edit, so an
                // edit procedure must return the row's key to keep it.
                ret = (int)pRet.Value;

                if (fChild) 
                {
                }
                // As in AddDB, the first positive return code is the one the method returns.
                if (retIDX <= 0) retIDX = ret;
                item.IDX = ret;
                item = item.next;
            }

// Logs the procedure used for the last node, the first node's Name and the returned key to the
// console.
Console.WriteLine("MDXFrontPage {0} {1} => {2}", myCmd, Name, retIDX);
            return retIDX;
        }

        /// <summary>
        /// Deletes the row of each node in the list, one connection per node, and returns 1 when
        /// all of them were sent.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            MDXFrontPage item = this;
            while (item != null)
            {
                if (fChild) { }
                // Reaching a node without a stored key returns 0 at once; the nodes before it have
                // already been deleted and the nodes after it are not touched.
                if (item.IDX <= 0) return 0;
                
                SqlConnection sqlCon = new SqlConnection(connStr);
                SqlCommand sqlCmd = new SqlCommand("XFrontPageDelete", sqlCon);
                sqlCmd.CommandType = CommandType.StoredProcedure;
                SqlParameter p;
                p = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                p.Direction = ParameterDirection.ReturnValue;
                sqlCmd.Parameters.Add(p);
                p = new SqlParameter("@IDX", SqlDbType.Int, 4);
                p.Value = item.IDX;
                sqlCmd.Parameters.Add(p);

                sqlCon.Open();
                sqlCmd.ExecuteNonQuery();
                sqlCon.Close();
                item = item.next;
            }
            return 1;

        }

        /// <summary>
        /// Always returns the empty string without querying.
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            return "";
        }

        /// <summary>
        /// Loads the row whose key is iID into this object; it returns 1 whether or not a row was
        /// found, so callers must check IDX to learn whether the row exists.
        /// </summary>
        public int GetDB( string connStr, int iID, int cLevel, int maxLevel )
        {
            // iID is an int, so its text can only be digits and an optional minus sign.
            string myCmd = "SELECT * FROM XFrontPage WHERE IDX=" + iID.ToString();
            GetDBbySql ( connStr, myCmd, cLevel, maxLevel);
            return 1;
        }

        /// <summary>
        /// Loads the record iID together with every other row that shares its parent, chained
        /// through next; the first row returned fills this object.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myCmd = "SELECT * FROM XFrontPage WHERE IDX=" + iID.ToString()
                + " UNION ALL SELECT * FROM XFrontPage WHERE XPARENT_IDX IN "
                + " (SELECT XPARENT_IDX FROM XFrontPage WHERE IDX=" + iID.ToString() +") AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myCmd, cLevel, maxLevel);
            return 1;
        }

      /// <summary>
      /// Loads the current rows (XCurrent = 1) under parent iPar into this object and its next
      /// chain, and returns 1 even when none exist.
      /// </summary>
      public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myCmd = "SELECT * from XFrontPage where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myCmd, cLevel, maxLevel);
            return 1;
        }
 
        /// <summary>
        /// Runs any query whose columns come in the XFrontPage table order, because fields are read
        /// by position 0 to 19. The first row fills this object and each later row becomes a new
        /// node linked after the previous one.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            MDXFrontPage item;
			MDXFrontPage pItem = null;
            SqlConnection sqlCon = new SqlConnection(connStr);
            SqlCommand sqlCmd = new SqlCommand(myQuery, sqlCon);
            // With no rows, this object is left exactly as it was, including a key from an earlier
            // load.
            sqlCon.Open();
            SqlDataReader myReader = sqlCmd.ExecuteReader();
            int nItem = 0;
            while (myReader.Read())
            {
                // This object is reused for the first row, so a caller's reference always points
                // at the head of the loaded list.
                if (nItem==0) 
                    item = this;
                else item = new MDXFrontPage();
                nItem++;
                // Only the next links of the rows read are written; a next link the last filled
                // node already had is left as it was.
                if (pItem != null) pItem.next = item;
    
                // A NULL column leaves the member at its current value, so a reused object can
                // keep data from before the load.
                if (!myReader.IsDBNull(0)) item.IDX=myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) item.XParent_IDX=myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) item.XCreateTime=myReader.GetDateTime(2);
                if (!myReader.IsDBNull(3)) item.XTime=myReader.GetDateTime(3);
                if (!myReader.IsDBNull(4)) item.XReadPrvg=myReader.GetInt32(4);
                if (!myReader.IsDBNull(5)) item.XWritePrvg=myReader.GetInt32(5);
                if (!myReader.IsDBNull(6)) item.XCurrent=myReader.GetInt32(6);
                if (!myReader.IsDBNull(7)) item.XStatus=myReader.GetInt32(7);
                if (!myReader.IsDBNull(8)) item.User_IDX=myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) item.XID=myReader.GetString(9);
                if (!myReader.IsDBNull(10)) item.Name=myReader.GetString(10);
                if (!myReader.IsDBNull(11)) item.Author=myReader.GetString(11);
                if (!myReader.IsDBNull(12)) item.Publisher=myReader.GetString(12);
                if (!myReader.IsDBNull(13)) item.PublishDate=myReader.GetDateTime(13);
                if (!myReader.IsDBNull(14)) item.ExpireDate=myReader.GetDateTime(14);
                if (!myReader.IsDBNull(15)) item.Abstract=myReader.GetString(15);
                if (!myReader.IsDBNull(16)) item.URL=myReader.GetString(16);
                if (!myReader.IsDBNull(17)) item.Content=myReader.GetString(17);
                if (!myReader.IsDBNull(18)) item.PictureFileName=myReader.GetString(18);
                if (!myReader.IsDBNull(19)) item.VideoFileName=myReader.GetString(19);
 
               // pItem trails one node behind so that the next row can be linked after it.
               pItem = item;
            }
            myReader.Close();  
            sqlCon.Close();
            return 1;
        }

        /// <summary>
        /// Same loading as the other GetDBbySql, and it also appends every node, starting with this
        /// object, to aList in row order; aList must not be null when the query returns rows.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            MDXFrontPage item;
			MDXFrontPage pItem = null;
            SqlConnection sqlCon = new SqlConnection(connStr);
            SqlCommand sqlCmd = new SqlCommand(myQuery, sqlCon);
            sqlCon.Open();
            SqlDataReader myReader = sqlCmd.ExecuteReader();
            int nItem = 0;
            while (myReader.Read())
            {
                if (nItem==0) 
                    item = this;
                else item = new MDXFrontPage();
                nItem++;
                if (pItem != null) pItem.next = item;
    
                if (!myReader.IsDBNull(0)) item.IDX=myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) item.XParent_IDX=myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) item.XCreateTime=myReader.GetDateTime(2);
                if (!myReader.IsDBNull(3)) item.XTime=myReader.GetDateTime(3);
                if (!myReader.IsDBNull(4)) item.XReadPrvg=myReader.GetInt32(4);
                if (!myReader.IsDBNull(5)) item.XWritePrvg=myReader.GetInt32(5);
                if (!myReader.IsDBNull(6)) item.XCurrent=myReader.GetInt32(6);
                if (!myReader.IsDBNull(7)) item.XStatus=myReader.GetInt32(7);
                if (!myReader.IsDBNull(8)) item.User_IDX=myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) item.XID=myReader.GetString(9);
                if (!myReader.IsDBNull(10)) item.Name=myReader.GetString(10);
                if (!myReader.IsDBNull(11)) item.Author=myReader.GetString(11);
                if (!myReader.IsDBNull(12)) item.Publisher=myReader.GetString(12);
                if (!myReader.IsDBNull(13)) item.PublishDate=myReader.GetDateTime(13);
                if (!myReader.IsDBNull(14)) item.ExpireDate=myReader.GetDateTime(14);
                if (!myReader.IsDBNull(15)) item.Abstract=myReader.GetString(15);
                if (!myReader.IsDBNull(16)) item.URL=myReader.GetString(16);
                if (!myReader.IsDBNull(17)) item.Content=myReader.GetString(17);
                if (!myReader.IsDBNull(18)) item.PictureFileName=myReader.GetString(18);
                if (!myReader.IsDBNull(19)) item.VideoFileName=myReader.GetString(19);
 
                // The same node objects are both linked through next and held in the list, so a
                // change through either one shows in both.
                aList.Add(item);
               pItem = item;
            }
            myReader.Close();  
            sqlCon.Close();
            return 1;
        }


        /// <summary>
        /// Follows next until it is null and returns that node; a single object returns itself.
        /// </summary>
        public MDXFrontPage GetLast()
        {
            MDXFrontPage item;
            item = this;
            while (item != null)
            {
                if (item.next == null) return item;
                item = item.next;
            }
            return null;
        }

        /// <summary>
        /// Copies the field values of the list starting at bp into this object and new nodes
        /// created after it, and returns 0 for a null source, otherwise 1. IDX is not copied, so
        /// this keeps its key and the new nodes start at 0.
        /// </summary>
        public int XCopy( MDXFrontPage bp)
        {
            if (bp == null) return 0;
            int nItem = 0;
            MDXFrontPage item=null;   //item: previous "to" node
            MDXFrontPage item1 = this;  //item1: current "to" node, this is the first
            MDXFrontPage pItem = item1;

            while (bp != null)
            {
                 // The first source node fills this object; each further source node gets a new
                 // target linked after the previous one, which replaces any next link that target
                 // already had.
                 if (nItem != 0)         //next node is created for each further "from" node
                {
                    item1 = new MDXFrontPage();
                    item.next = item1;
                }
               nItem++;
 
                // String members are copied as references, and since strings are immutable the two
                // lists cannot affect each other through them.
                item1.XParent_IDX = bp.XParent_IDX;
                item1.XCreateTime = bp.XCreateTime;
                item1.XTime = bp.XTime;
                item1.XReadPrvg = bp.XReadPrvg;
                item1.XWritePrvg = bp.XWritePrvg;
                item1.XCurrent = bp.XCurrent;
                item1.XStatus = bp.XStatus;
                item1.User_IDX = bp.User_IDX;
                item1.XID = bp.XID;
                item1.Name = bp.Name;
                item1.Author = bp.Author;
                item1.Publisher = bp.Publisher;
                item1.PublishDate = bp.PublishDate;
                item1.ExpireDate = bp.ExpireDate;
                item1.Abstract = bp.Abstract;
                item1.URL = bp.URL;
                item1.Content = bp.Content;
                item1.PictureFileName = bp.PictureFileName;
                item1.VideoFileName = bp.VideoFileName;

                item = item1;
                bp = bp.next;
            }
            return 1;
       }
 		#endregion

          #region Override Methods
 
        /// <summary>
        /// Renders the node as indented "name: value" lines and recurses into next with the same
        /// indent. nind is the number of leading spaces, and iopt above 0 adds the bookkeeping
        /// fields.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string s = "";
            // A node without a stored key returns the empty string before recursing, so it also
            // hides every node after it.
            if (IDX <= 0) return s;
            
            string sp="";
            for (int i = 0; i < nind; i++) {
              sp += " ";
            }
            // For example, nind 2 and IDX 5 give the line "  *IDX: 5" followed by CR LF.
            s += sp + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0) {
              s += sp + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
              if (XCreateTime != null) {
                s += sp + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
              }
              if (XTime != null) {
                s += sp + "XTime: " + XTime.ToString() + "\r\n";
              }
              s += sp + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
              s += sp + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
              s += sp + "XCurrent: " + XCurrent.ToString() + "\r\n";
              s += sp + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            s += sp + "User_IDX: " + User_IDX.ToString() + "\r\n";
            s += sp + "XID: " + XID + "\r\n";
            s += sp + "Name: " + Name + "\r\n";
            s += sp + "Author: " + Author + "\r\n";
            s += sp + "Publisher: " + Publisher + "\r\n";
            s += sp + "PublishDate: " + PublishDate.ToString() + "\r\n";
            s += sp + "ExpireDate: " + ExpireDate.ToString() + "\r\n";
            s += sp + "Abstract: " + Abstract + "\r\n";
            s += sp + "URL: " + URL + "\r\n";
            s += sp + "Content: " + Content + "\r\n";
            s += sp + "PictureFileName: " + PictureFileName + "\r\n";
            s += sp + "VideoFileName: " + VideoFileName + "\r\n";
            if (next != null) s += "\r\n" + next.ToString(nind,iopt);
            return s;
        }

        /// <summary>
        /// Renders the node as HTML paragraphs, indented with nind non-breaking spaces, and appends
        /// the following nodes with no separator; the bookkeeping fields are never included.
        /// </summary>
        public string ToHTML(int nind)
        {
            string s = "";
            if (IDX <= 0) return s;
            string sp = "";
            for (int i = 0; i < nind; i++) {
              sp += "&nbsp;";
            }
            // The record's number links to an href of the form MDXFrontPage:key, for example
            // MDXFrontPage:5.
            s += "<P class=\"MsoNormal\"><span>" + sp + "<b>*XFrontPage: </b></span><a href=\"MDXFrontPage:" + IDX.ToString () +  "\">" + IDX.ToString() + "</a></P>";
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>User_IDX: </b>" + User_IDX.ToString() + "</span></P>";
            // Text fields are HTML-encoded so that markup inside them shows as text; numbers and
            // dates are written as they are.
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>XID: </b>" + WebUtility.HtmlEncode(XID) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>Name: </b>" + WebUtility.HtmlEncode(Name) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>Author: </b>" + WebUtility.HtmlEncode(Author) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>Publisher: </b>" + WebUtility.HtmlEncode(Publisher) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>PublishDate: </b>" + PublishDate.ToString() + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>ExpireDate: </b>" + ExpireDate.ToString() + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>Abstract: </b>" + WebUtility.HtmlEncode(Abstract) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>URL: </b>" + WebUtility.HtmlEncode(URL) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>Content: </b>" + WebUtility.HtmlEncode(Content) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>PictureFileName: </b>" + WebUtility.HtmlEncode(PictureFileName) + "</span></P>";
            s += "<P class=\"MsoNormal\"><span>" + sp + "&nbsp;&nbsp;<b>VideoFileName: </b>" + WebUtility.HtmlEncode(VideoFileName) + "</span></P>";
            if (next != null) s += next.ToHTML(nind);
            return s;
        }

        /// <summary>
        /// Renders the node as indented text whose header carries a marker of the form
        /// &lt;&lt;key@MDXFrontPage:key&gt;&gt;, for example &lt;&lt;5@MDXFrontPage:5&gt;&gt;, then
        /// the content fields indented two more spaces. The following nodes are appended after it,
        /// and a node with no key ends the output.
        /// </summary>
        public string ToTagString(int nind)
        {
            string s = "";
            if (IDX <= 0) return s;
            
            string sp="";
            for (int i = 0; i < nind; i++) {
              sp += " ";
            }
            s += sp + "*XFrontPage:<<" + IDX.ToString() + "@MDXFrontPage:" + IDX.ToString() + ">>\r\n";
            s += sp + "  User_IDX: " + User_IDX.ToString() + "\r\n";
            s += sp + "  XID: " + XID + "\r\n";
            s += sp + "  Name: " + Name + "\r\n";
            s += sp + "  Author: " + Author + "\r\n";
            s += sp + "  Publisher: " + Publisher + "\r\n";
            s += sp + "  PublishDate: " + PublishDate.ToString() + "\r\n";
            s += sp + "  ExpireDate: " + ExpireDate.ToString() + "\r\n";
            s += sp + "  Abstract: " + Abstract + "\r\n";
            s += sp + "  URL: " + URL + "\r\n";
            s += sp + "  Content: " + Content + "\r\n";
            s += sp + "  PictureFileName: " + PictureFileName + "\r\n";
            s += sp + "  VideoFileName: " + VideoFileName + "\r\n";
            if (next != null) s += next.ToTagString(nind);
            return s;
        }

       #endregion

    }
    

}
