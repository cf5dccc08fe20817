/*
 * Holds one article category row and doubles as a singly linked list through next, so most methods
 * act on this node and every node after it. GetDBbySql fills the chain from a query, reusing this
 * instance for the first row and appending new nodes for the rest; GetDB, GetDBbyPar and
 * FindByName only build the SQL for it. AddDB, EditDB and DeleteDB walk the chain and call one
 * stored procedure per node, each on its own connection. EditDB with fCheckName relies on
 * FindByName to choose between insert and update. ToXML, ToString, ToHTML and ToTagString render
 * the chain by recursing along next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Net;
using System.Security;
using System.Text;

using Com.Torvilio.XHelper;


using Com.Torvilio.MDGlobal;

namespace    Com.Torvilio.XArticle {
   
    /// <summary>
    /// One category record; the same type serves as list head and list node, so a single instance
    /// is a one-item list.
    /// </summary>
    [Serializable]
    public class MDXArticleCategory
    {
    	/// <summary>
    	/// Database key. A value of zero or less means the node has no stored row: EditDB then
    	/// inserts it, DeleteDB stops at it, and the text renderers print nothing for it.
    	/// </summary>
    	public int IDX; 	
    	/// <summary>
    	/// AddDB and EditDB overwrite this on every node with the head's value, so a saved chain
    	/// always becomes siblings under one parent.
    	/// </summary>
    	public int XParent_IDX; 
    	/// <summary>
    	/// Nullable so a missing time can be sent to SQL as DBNull and left out of the XML and text
    	/// output.
    	/// </summary>
    	public DateTime? XCreateTime; 
    	public DateTime? XTime; 
    	public int XReadPrvg; 
    	public int XWritePrvg; 
    	/// <summary>
    	/// FindByName and GetDBbyPar only match rows where this column equals 1.
    	/// </summary>
    	public int XCurrent; 
    	public int XStatus; 
    	public string Name; 
    	public string Description; 
        /// <summary>
        /// Next node in the chain; null marks the end.
        /// </summary>
        public MDXArticleCategory next;
/// <summary>
/// For each node, Helper.RemoveLink and then Helper.SetLink run on Description with aList.
/// Description is passed by ref, so either call may replace the field's string.
/// </summary>
public void  ResetLink(  List<SubjectXX>  aList )
		{
			{
				for ( MDXArticleCategory  itemxx = this; itemxx != null; itemxx = itemxx.next )
				{
					Helper.RemoveLink( ref itemxx.Description ); 
					Helper.SetLink( ref itemxx.Description , aList); 
				}
			}
		}

    	/// <summary>
    	/// The timestamps, privileges, current flag and status come from the MDGVar globals at
    	/// construction time; IDX and XParent_IDX stay 0.
    	/// </summary>
    	public  MDXArticleCategory() 
    	{
    	    XCreateTime = DateTime.Now; 
    	    XTime = DateTime.Now; 
		    XReadPrvg = MDGVar.ReadPrivilege; 
		    XWritePrvg = MDGVar.WritePrivilege; 
    	    XCurrent = (int)MDGVar.XCurrent.Current; 
    	    XStatus = (int)RecordStatusEnum.Actived; 
    	}
        /// <summary>
        /// Assigns the same defaults as the constructor, so an existing instance can be reset
        /// without allocating a new one.
        /// </summary>
        public  void  Init() 
    	{
    	    XCreateTime = DateTime.Now; 
    	    XTime = DateTime.Now; 
		    XReadPrvg = MDGVar.ReadPrivilege; 
		    XWritePrvg = MDGVar.WritePrivilege; 
		    XCurrent = (int)MDGVar.XCurrent.Current; 
		    XStatus = (int)RecordStatusEnum.Actived; 
    	}
        /// <summary>
        /// Builds one element per node, with fields as attributes. A non-empty sTag wraps the whole
        /// output once. iHead &gt; 0 adds the audit attributes, and iOne == 0 appends the rest of
        /// the chain. Example: a two-node chain with sTag "L" and iOne 0 gives "&lt;L&gt;
        /// &lt;MDXArticleCategory&gt;…&lt;/MDXArticleCategory&gt;
        /// &lt;MDXArticleCategory&gt;…&lt;/MDXArticleCategory&gt; &lt;/L&gt; ".
        /// </summary>
        public string ToXML( int  iOne, string  sTag, int iHead )
    	{
    		string  s;
    		// Starting from null is harmless, because C# string concatenation treats a null
    		// operand as empty.
    		s = null;
    		if ( sTag != "" && sTag != null )
    		{
    			s = s + "<" + sTag + "> ";
    		}
    		s = s + "<MDXArticleCategory> ";
    		s = s + "<MDXArticleCategorytop ";
    		s = s + "IDX='"+ IDX.ToString() +"' ";
            if (iHead > 0)
            {
                s = s + "XParent_IDX='"+ XParent_IDX.ToString() +"' ";
                if (XCreateTime.HasValue)
                    s = s + "XCreateTime='" + XCreateTime.ToString() + "' ";
                if (XTime.HasValue)
                    s = s + "XTime='" + XTime.ToString() + "' ";
                s = s + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
                s = s + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
                s = s + "XCurrent='" + XCurrent.ToString() + "' ";
                s = s + "XStatus='" + XStatus.ToString() + "' ";
            }
            // Only Name and Description are escaped with SecurityElement.Escape. The other
            // attributes are numbers or dates and are written as they are.
            if ( Name !=null) s =s + "Name='"+ SecurityElement.Escape(Name)  +"' "; 
            if ( Description !=null) s =s + "Description='"+ SecurityElement.Escape(Description)  +"' "; 
    		s = s + "/>";
    		s = s + "</MDXArticleCategory> ";
    		if ( (iOne ==0) && (next!=null))
    			s = s + " "+next.ToXML(iOne,"",iHead);
    		if ( sTag != "" && sTag != null )
    		{
    			s = s + "</" + sTag + "> ";
    		}
    		return s;
    	}
        /// <summary>
        /// Inserts every node through the add procedure. The procedure's return value is taken as
        /// the node's new IDX. The method returns the first positive value; if none is positive, it
        /// returns the last one. Example: returns 12 then 13 give 12, while 0 then 7 give 7.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            MDXArticleCategory lp = this;
            int i;
            int retValue = 0;

            SqlConnection myConn;
            SqlCommand myCmd;
            SqlParameter myParm;
            SqlParameter myParmRet;

            // The head's parent is read once before the loop, so every following node is saved
            // under that same parent.
            int iParent = XParent_IDX;
            while (lp != null)
            {
                lp.XParent_IDX = iParent;
                myConn = new SqlConnection(connStr);
                myCmd = new SqlCommand("XArticleCategoryAdd", myConn);
                myCmd.CommandType = CommandType.StoredProcedure;

                myParmRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParmRet.Direction = ParameterDirection.ReturnValue;
                myCmd.Parameters.Add(myParmRet);

                myParm = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
		        myParm.Value = lp.XParent_IDX; 
                myCmd.Parameters.Add(myParm);
                myParm = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
		        if ( ! lp.XCreateTime.HasValue   ) myParm.Value = DBNull.Value; else
		        myParm.Value = lp.XCreateTime; 
                myCmd.Parameters.Add(myParm);
                myParm = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
		        if ( ! lp.XTime.HasValue   ) myParm.Value = DBNull.Value; else
		        myParm.Value = lp.XTime; 
                myCmd.Parameters.Add(myParm);
                myParm = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
		        myParm.Value = lp.XReadPrvg; 
                myCmd.Parameters.Add(myParm);
                myParm = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
		        myParm.Value = lp.XWritePrvg; 
                myCmd.Parameters.Add(myParm);
                myParm = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
		        myParm.Value = lp.XCurrent; 
                myCmd.Parameters.Add(myParm);
                myParm = new SqlParameter("@XStatus", SqlDbType.Int, 4);
		        myParm.Value = lp.XStatus; 
                myCmd.Parameters.Add(myParm);
                myParm = new SqlParameter("@Name", SqlDbType.NVarChar, 256);
		        if ( lp.Name==null  ) myParm.Value = DBNull.Value; else
                myParm.Value = lp.Name; 
                myCmd.Parameters.Add(myParm);
                myParm = new SqlParameter("@Description", SqlDbType.NVarChar, 512);
		        if ( lp.Description==null  ) myParm.Value = DBNull.Value; else
                myParm.Value = lp.Description; 
                myCmd.Parameters.Add(myParm);

                // A fresh connection is opened and closed per node, so a failure part way leaves
                // the earlier nodes inserted with their IDX already set.
                myConn.Open();
                myCmd.ExecuteNonQuery();
                myConn.Close();
                // The ReturnValue parameter is filled once ExecuteNonQuery finishes, so it can be
                // read after the connection closes.
                i = (int)myParmRet.Value;
                lp.IDX = i;
                if (fChild)
                {
                }
                if ( retValue <=0 )
                    retValue = i;
                lp = lp.next;
            }

            return retValue;
        }
        /// <summary>
        /// Calls the copy procedure for the row iIDX, passing the given current flag and status. It
        /// returns the procedure's return value and uses none of this instance's fields. A
        /// non-positive iIDX returns 0 without contacting the database.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection myConn;
            SqlCommand myCmd;
            SqlParameter myParm;
            SqlParameter myParmRet;

            int i;

            myConn = new SqlConnection(connStr);
            myCmd = new SqlCommand("XArticleCategoryCopy", myConn);
            myCmd.CommandType = CommandType.StoredProcedure;

            myParmRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            myParmRet.Direction = ParameterDirection.ReturnValue;
            myCmd.Parameters.Add(myParmRet);

            myParm = new SqlParameter("@IDX", SqlDbType.Int, 4);
            myParm.Value = iIDX;
            myCmd.Parameters.Add(myParm);
            myParm = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            myParm.Value = iCurrent;
            myCmd.Parameters.Add(myParm);
            myParm = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            myParm.Value = iStatus;
            myCmd.Parameters.Add(myParm);

            myConn.Open();
            myCmd.ExecuteNonQuery();
            i = (int)myParmRet.Value;
            myConn.Close();
            return i;
        }
        /// <summary>
        /// Doubles single quotes so a value can sit inside an N'…' literal; for example it's
        /// becomes it''s. A null value is returned as null.
        /// </summary>
        private static string SqlEscape(string sValue)
        {
            if (sValue == null) return null;
            return sValue.Replace("'", "''");
        }
        /// <summary>
        /// Looks for a current row under iParent whose Name and Description match. A null
        /// description matches only NULL in the database. The lookup fills a fresh instance whose
        /// IDX starts at 0, so the result is the first matching row's IDX, or 0 when nothing
        /// matches.
        /// </summary>
        public int FindByName(string connStr, string sName, string sDescription, int iParent)
        {
            string sqlComm;
            MDXArticleCategory aXArticleCategory;

            // A null name escapes to null, and concatenation turns it into an empty literal here.
            sqlComm = "SELECT * from XArticleCategory where XCurrent = 1 AND XParent_IDX=" + iParent.ToString() + " AND Name = N'" + SqlEscape(sName) + "'" + (sDescription == null ? " AND Description IS NULL" : " AND Description = N'" + SqlEscape(sDescription) + "'");
            aXArticleCategory = new MDXArticleCategory();
            aXArticleCategory.GetDBbySql(connStr, sqlComm, 0, -1);
            return aXArticleCategory.IDX;
        }
    	/// <summary>
    	/// Saves each node. With fCheckName, IDX is first replaced by the FindByName result, which
    	/// may be 0. Then a positive IDX calls the edit procedure and any other value calls the add
    	/// procedure. The return value is written back into IDX, and the method's result follows
    	/// the same first-positive rule as AddDB.
    	/// </summary>
    	public int EditDB( string  connStr, bool  fChild, bool fCheckName ) 
    	{
    		MDXArticleCategory  lp;
    		int  iRet;
    		int retValue = 0;
    		String ac;
    		SqlConnection   myConn;
    		SqlConnection   myConnSql;
    		int iParent;
    	  
            lp = this;
            ac = "";
            iParent = XParent_IDX;
            while (lp != null) {
                lp.XParent_IDX = iParent;
                // This overwrites any IDX the caller set, so a node with no name match is inserted
                // even if it had an IDX before.
                if (fCheckName) lp.IDX = FindByName(connStr, lp.Name, lp.Description, lp.XParent_IDX);
                myConn = new SqlConnection(connStr);
                myConnSql = new SqlConnection(connStr);
                ac = "XArticleCategoryAdd";
                if (lp.IDX > 0)
                    ac = "XArticleCategoryEdit";
              
                // The command runs on myConnSql, which is the only connection this loop opens.
                SqlCommand  myCmd = new SqlCommand(ac,myConnSql);              
    		    myCmd.CommandType = CommandType.StoredProcedure;
    		    
    		    SqlParameter myParmr = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
    		    myParmr.Direction = ParameterDirection.ReturnValue;
    		    myCmd.Parameters.Add(myParmr);
    		    
    		    SqlParameter myParm1 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
		        myParm1.Value = lp.XParent_IDX; 
    		    myCmd.Parameters.Add(myParm1);
    		    SqlParameter myParm2 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
		        if ( ! lp.XCreateTime.HasValue   ) myParm2.Value = DBNull.Value; else
		        myParm2.Value = lp.XCreateTime; 
    		    myCmd.Parameters.Add(myParm2);
    		    SqlParameter myParm3 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
		        if ( ! lp.XTime.HasValue   ) myParm3.Value = DBNull.Value; else
		        myParm3.Value = lp.XTime; 
    		    myCmd.Parameters.Add(myParm3);
    		    SqlParameter myParm4 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
		        myParm4.Value = lp.XReadPrvg; 
    		    myCmd.Parameters.Add(myParm4);
    		    SqlParameter myParm5 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
		        myParm5.Value = lp.XWritePrvg; 
    		    myCmd.Parameters.Add(myParm5);
    		    SqlParameter myParm6 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
		        myParm6.Value = lp.XCurrent; 
    		    myCmd.Parameters.Add(myParm6);
    		    SqlParameter myParm7 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
		        myParm7.Value = lp.XStatus; 
    		    myCmd.Parameters.Add(myParm7);
    		    // NVARCHAR PARM 
    		    SqlParameter myParm8 = new SqlParameter("@Name", SqlDbType.NVarChar, 256);
		        if ( lp.Name==null  ) myParm8.Value = DBNull.Value; else
    		    myParm8.Value = lp.Name; 
    		    myCmd.Parameters.Add(myParm8);
    		    SqlParameter myParm9 = new SqlParameter("@Description", SqlDbType.NVarChar, 512);
		        if ( lp.Description==null  ) myParm9.Value = DBNull.Value; else
    		    myParm9.Value = lp.Description; 
    		    myCmd.Parameters.Add(myParm9);
		
		        // Only the edit procedure receives @IDX; the add procedure gets the same
		        // parameters without it.
		        if ( lp.IDX > 0 ) {
    			    SqlParameter myParmxx = new SqlParameter("@IDX", SqlDbType.Int, 4);
		            myParmxx.Value = lp.IDX; 
    			    myCmd.Parameters.Add(myParmxx);
    		    }
		        myConnSql.Open();
                myCmd.ExecuteNonQuery();
                myConnSql.Close();
                iRet = (int)myParmr.Value;
                if ( fChild )
                    {
                    }
                    
                if ( retValue <=0 )
                    retValue = iRet;
                lp.IDX = iRet;
                lp = lp.next;
            }

    	    // The log line shows the procedure chosen for the last node but the head's Name.
    	    Console.WriteLine( "MDXArticleCategory {0} {1}  => {2}", ac, Name, retValue);
    		return retValue;
    	}
        /// <summary>
        /// Calls the delete procedure for each node in order. The first node with IDX of zero or
        /// less stops the walk and returns 0, and any nodes before it stay deleted. It returns 1
        /// only when the whole chain was processed.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            MDXArticleCategory lp;
            lp = this;
            while (lp != null)
            {
                if (fChild)
                {
                }
                if (lp.IDX <= 0)
                    return 0;
                SqlConnection myConn;
                SqlCommand myCmd;
                SqlParameter myParm;

                myConn = new SqlConnection(connStr);
                myCmd = new SqlCommand("XArticleCategoryDelete", myConn);
                myCmd.CommandType = CommandType.StoredProcedure;

                myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm.Direction = ParameterDirection.ReturnValue;
                myCmd.Parameters.Add(myParm);

                myParm = new SqlParameter("@IDX", SqlDbType.Int, 4);
                myParm.Value = lp.IDX;
                myCmd.Parameters.Add(myParm);

                myConn.Open();
                myCmd.ExecuteNonQuery();
                myConn.Close();

                lp = lp.next;
            }
            return 1;
        }

        /// <summary>
        /// Returns an empty string for any input.
        /// </summary>
        public String GetDisplayStr(String connStr, int iID)
        {
            String sRet = "";
            return sRet;
        }

        /// <summary>
        /// Loads the row with key iID into this node; the key is an int, so building the query by
        /// concatenation needs no quoting. It returns 1 whether or not a row was found, and if none
        /// was found this node keeps its previous values.
        /// </summary>
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            String myQuery;
            myQuery = "SELECT * FROM XArticleCategory WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return (1);
        }

        /// <summary>
        /// Loads every current child of iPar, with the first into this node and the rest chained
        /// after it in reader order.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            String myQuery;
            myQuery = "SELECT * from XArticleCategory where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return (1);
        }
        /// <summary>
        /// Reads columns by position 0 to 9, so the query must return them in the order of the
        /// fields below, as SELECT * on this table does. The first row fills this node and each
        /// later row becomes a new node linked to the previous one.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            MDXArticleCategory lp, lpLast;

            lp = null;
            SqlConnection myConn;
            SqlCommand myCmd;
            myConn = new SqlConnection(connStr);
            myCmd = new SqlCommand(myQuery, myConn);

            myConn.Open();
            SqlDataReader myReader = myCmd.ExecuteReader();
            int i;
            i = 0;
            lpLast = null;
            while (myReader.Read())
            {
                // Reusing this for the first row keeps the caller's reference as the head.
                // this.next is only reassigned when a second row arrives, so with one row any
                // existing chain stays attached.
                if (i == 0)
                    lp = this;
                else
                    lp = new MDXArticleCategory();
                i++;
                if (lpLast != null)
                    lpLast.next = lp;

                // A NULL column leaves the field as it was. For this node that is its previous
                // value; for new nodes it is the constructor default.
                if (!myReader.IsDBNull(0)) lp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) lp.XParent_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) lp.XCreateTime = myReader.GetDateTime(2);
                if (!myReader.IsDBNull(3)) lp.XTime = myReader.GetDateTime(3);
                if (!myReader.IsDBNull(4)) lp.XReadPrvg = myReader.GetInt32(4);
                if (!myReader.IsDBNull(5)) lp.XWritePrvg = myReader.GetInt32(5);
                if (!myReader.IsDBNull(6)) lp.XCurrent = myReader.GetInt32(6);
                if (!myReader.IsDBNull(7)) lp.XStatus = myReader.GetInt32(7);
                if (!myReader.IsDBNull(8)) lp.Name = myReader.GetString(8);
                if (!myReader.IsDBNull(9)) lp.Description = myReader.GetString(9);
                lpLast = lp;
            }
            myReader.Close();
            myConn.Close();
            return (1);
        }
        /// <summary>
        /// Works like the overload above, and also appends every node it fills, this node included,
        /// to aList in row order.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            MDXArticleCategory lp, lpLast;

            lp = null;
            lpLast = null;
            SqlConnection myConn;
            SqlCommand myCmd;
            myConn = new SqlConnection(connStr);
            myCmd = new SqlCommand(myQuery, myConn);


            myConn.Open();
            SqlDataReader myReader = myCmd.ExecuteReader();
            int i;
            i = 0;

            while (myReader.Read())
            {
                if (i == 0)
                    lp = this;
                else
                    lp = new MDXArticleCategory();
                i++;

                if (lpLast != null)
                    lpLast.next = lp;
                if ( !myReader.IsDBNull(0)   ) lp.IDX = myReader.GetInt32(0); 
                if ( !myReader.IsDBNull(1)   ) lp.XParent_IDX = myReader.GetInt32(1); 
                if ( !myReader.IsDBNull(2)   ) lp.XCreateTime = myReader.GetDateTime(2); 
                if ( !myReader.IsDBNull(3)   ) lp.XTime = myReader.GetDateTime(3); 
                if ( !myReader.IsDBNull(4)   ) lp.XReadPrvg = myReader.GetInt32(4); 
                if ( !myReader.IsDBNull(5)   ) lp.XWritePrvg = myReader.GetInt32(5); 
                if ( !myReader.IsDBNull(6)   ) lp.XCurrent = myReader.GetInt32(6); 
                if ( !myReader.IsDBNull(7)   ) lp.XStatus = myReader.GetInt32(7); 
                if ( !myReader.IsDBNull(8)   ) lp.Name = myReader.GetString(8); 
                if ( !myReader.IsDBNull(9)   ) lp.Description = myReader.GetString(9); 
                aList.Add( lp );
                lpLast = lp;
            }
            myReader.Close();
            myConn.Close();
            return (1);
        }
	    /// <summary>
	    /// Walks next until it reaches the node whose next is null and returns that tail. For a
	    /// single node this is the node itself.
	    /// </summary>
	    public MDXArticleCategory  GetLast() 
		  {
		    MDXArticleCategory  lp;
	    	
		     for( lp = this; lp != null; lp = lp.next )
		     {
		    	 if ( lp.next == null) return(lp);
		     }
			 return(null);
	    }
    	/// <summary>
    	/// Copies every field except IDX from the chain bp into this node and new nodes linked
    	/// after it. This node keeps its own IDX and the new nodes start at 0. A null bp returns 0
    	/// and changes nothing; otherwise it returns 1.
    	/// </summary>
    	public int  XCopy ( MDXArticleCategory  bp )
    	{
            int i=0;
            MDXArticleCategory lp, lpLast;
            lp = this;
            lpLast = lp;
			if ( bp ==null ) return(0);

            for ( ; bp != null; bp = bp.next )
			  {
                  // The first source node is written into this instance, and each later source
                  // node gets a new node appended to the tail.
                  if ( i!=0)
                  {
                      lp = new MDXArticleCategory();
                      lpLast.next = lp;
                   }
                    i++;
                    lp.XParent_IDX = bp.XParent_IDX;
                    lp.XCreateTime = bp.XCreateTime;
                    lp.XTime = bp.XTime;
                    lp.XReadPrvg = bp.XReadPrvg;
                    lp.XWritePrvg = bp.XWritePrvg;
                    lp.XCurrent = bp.XCurrent;
                    lp.XStatus = bp.XStatus;
                    lp.Name = bp.Name;
                    lp.Description = bp.Description;
                    lpLast = lp;
		    }
            return(1);
		}
  	/// <summary>
  	/// Plain-text dump indented by nind spaces, with one field per line and nodes separated by a
  	/// blank line. iopt &gt; 0 adds the audit fields. A node with IDX of zero or less prints
  	/// nothing, and the recursion stops there, so nodes after it are not printed either.
  	/// </summary>
  	public string ToString( int nind, int  iopt ) 
    {
    	    	
        string s;
        int i;

    	s = "";
    	if ( this.IDX <=0 ) return(s);

		string  sb;
		sb = "";
		  // Example: nind 3 gives a three-space prefix on every line of every node.
		  for ( i=0; i<nind ; i++ )
			  sb = sb + " ";
    	
        s = s + sb + "*IDX: " + IDX.ToString() + "\r\n";
        if ( iopt > 0 )
        {
            s = s + sb + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
            if ( XCreateTime.HasValue   ) s = s + sb + "XCreateTime: " + XCreateTime + "\r\n";
            if ( XTime.HasValue   ) s = s + sb + "XTime: " + XTime + "\r\n";
            s = s + sb + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
            s = s + sb + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
            s = s + sb + "XCurrent: " + XCurrent.ToString() + "\r\n";
            s = s + sb + "XStatus: " + XStatus.ToString() + "\r\n";
        }
        s = s + sb + "Name: " + Name + "\r\n";
        s = s + sb + "Description: " + Description + "\r\n";
        if ( next != null )
            s = s + "\r\n" + next.ToString(nind, iopt ); 
        return s;
    }
    /// <summary>
    /// HTML rendering indented with nind non-breaking spaces. Name and Description go through
    /// WebUtility.HtmlEncode. The IDX is shown as a link whose target is "MDXArticleCategory:"
    /// followed by the key. Nodes follow each other with no separator, and a non-positive IDX ends
    /// the output.
    /// </summary>
    public string ToHTML(int nind)
    {
        string s;
        int i;

        s = "";

        if (this.IDX <= 0) return (s);
        string sb;

        sb = "";
        for (i = 0; i < nind; i++)
            sb += "&nbsp;";
        s = s + "<P class=\"MsoNormal\"><span>" + sb + "<b>*XArticleCategory: </b></span><a href=\"MDXArticleCategory:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
        s = s + "<P class=\"MsoNormal\"><span>" + sb + "&nbsp;&nbsp;<b>Name: </b>" + WebUtility.HtmlEncode(Name) + "</span></P>";
        s = s + "<P class=\"MsoNormal\"><span>" + sb + "&nbsp;&nbsp;<b>Description: </b>" + WebUtility.HtmlEncode(Description) + "</span></P>";
        if (next != null) s = s + next.ToHTML(nind);

        return s;
    }
    /// <summary>
    /// Text form that marks each node with a tag built from its key. For example, IDX 5 gives
    /// "*XArticleCategory:&lt;&lt;5@MDXArticleCategory:5&gt;&gt;", followed by indented Name and
    /// Description lines. Like the other renderers, it stops at a node whose IDX is zero or less.
    /// </summary>
    public string ToTagString(int nind)
    {
        string s;
        int i;

        s = "";

        if (this.IDX <= 0) return (s);
        string sb;

        sb = "";

        for (i = 0; i < nind; i++)
            sb += " ";
        s = s + sb + "*XArticleCategory:<<" + IDX.ToString() + "@MDXArticleCategory:" + IDX.ToString() + ">>\r\n";
        s = s + sb + "  Name: " + Name + "\r\n";
        s = s + sb + "  Description: " + Description + "\r\n";
        if (next != null) s = s + next.ToTagString(nind);
        return s;


    }
   }
}
