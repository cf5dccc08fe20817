/*
 * Maps rows of the DgChCharacter table to a chain of DGDgChCharacter objects linked through next,
 * where the object a method is called on acts as the head. Load methods build a SQL query and pass
 * it to GetDBbySql or GetDBHeadbySql, which fill the head from the first row and append new nodes
 * for later rows. The header variants skip the two content columns and add HeaderOnly to XStatus.
 * Save, edit and delete walk the chain and call one stored procedure per node, writing the
 * returned id back into IDX. The text, XML and HTML renderers recurse along next, so their output
 * covers the head and every node after it.
 */
namespace Com.Torvilio.Drug
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Web;
    using Com.Torvilio.XHelper;

	/// <summary>
	/// One DgChCharacter record. An instance is also the head of a chain of records linked by next,
	/// and most methods below walk that chain starting from this object.
	/// </summary>
	[Serializable()]
	public  class DGDgChCharacter
	{
        /// <summary>
        /// Database identity of the row. It is 0 on a new object and is set from the stored
        /// procedure's return value in AddDB and EditDB. The ToString, ToHTML and ToTagString
        /// renderers output nothing for a node whose IDX is 0 or below.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        public int XParent_IDX;
        /// <summary>
        /// AddDB and EditDB replace a null or empty value here with "DrugChapter", and XParent_OBJ
        /// with "DGDrugChapter", before saving.
        /// </summary>
        public String XParent_TBL;
        public String XParent_OBJ;
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// Most queries below select only rows where this column equals 1. The constructor and Init
        /// set it from MDGlobal.MDGVar.XCurrent.Current.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// A header-only load stores the database value plus RecordStatusEnum.HeaderOnly, so after
        /// GetDBHeadbySql this is not the raw column value.
        /// </summary>
        public int XStatus;
        public String ChCharacter_From;
        /// <summary>
        /// Saved as NText. FindByName therefore casts the column to NVARCHAR(MAX) before comparing
        /// it with =.
        /// </summary>
        public String ChCharacter_Value;
        /// <summary>
        /// Link to the following record in the chain. The loaders, XCopy and the renderers all
        /// build or follow it, and null ends the chain.
        /// </summary>
        public DGDgChCharacter next;
        /// <summary>
        /// For every node in the chain, passes ChCharacter_Value by ref to Helper.RemoveLink and
        /// then to Helper.SetLink with aList, so each helper can replace the field. The call order
        /// inside the loop is remove first, then set.
        /// </summary>
        public void ResetLink(List<SubjectXX> aList)
        { 
            for (DGDgChCharacter cp = this; cp != null; cp = cp.next)
            {
                Helper.RemoveLink(ref		cp.ChCharacter_Value);
                Helper.SetLink(ref		cp.ChCharacter_Value, aList);
            }
        }
        /// <summary>
        /// Set only by GetParentData. It keeps its value, null by default, when there is no parent
        /// to load.
        /// </summary>
        public DGDrugChapter aParent = null;
		/// <summary>
		/// Stamps a new record with the current local time for both timestamps, the owner and
		/// privileges from MDGlobal.MDGVar, the current flag and the Actived status. IDX stays 0,
		/// so AddDB or EditDB treats the object as unsaved.
		/// </summary>
		public DGDgChCharacter ()
		{
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Re-applies the same stamps as the constructor, so a reused instance can be saved as if
        /// new. It does not touch IDX, the parent fields, the content fields or next.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Loads the DGDrugChapter this record points to into aParent, passing cLevel and maxLevel
        /// through unchanged. With no parent id (0 or below), aParent keeps whatever it held
        /// before.
        /// </summary>
        public void GetParentData(string connStr,int cLevel,int maxLevel)
        {
            if(XParent_IDX >  0)
            {
                aParent = new DGDrugChapter();
                aParent.GetDB(connStr, XParent_IDX,cLevel,maxLevel);
            }
        }
        /// <summary>
        /// Returns the parent chapter's display text, or an empty string when XParent_IDX is 0 or
        /// below, without caching the result in aParent.
        /// </summary>
        public String GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            DGDrugChapter dp = new DGDrugChapter();
            return dp.GetDisplayStr(connStr, XParent_IDX);
        }
        /// <summary>
        /// Builds an XML fragment for this node and, when iOne is 0, for every node after it. iHead
        /// above 0 adds the audit attributes, and a non-empty sTag wraps the whole output once.
        /// Example: IDX 5, iHead 0, empty sTag and ChCharacter_From "a&amp;b" yield
        /// "&lt;DGDgChCharacter&gt; &lt;DGDgChCharactertop IDX='5' ChCharacter_From='a&amp;amp;b'
        /// /&gt;&lt;/DGDgChCharacter&gt; ".
        /// </summary>
        public String ToXML(int iOne,string sTag,int iHead)
        {
            String s1="";
            if(sTag != "" && sTag != null)
            {
                s1 = s1 + "<" + sTag +"> ";
            }
            s1 = s1 + "<DGDgChCharacter> ";
            s1 = s1 + "<DGDgChCharactertop ";
            s1 = s1 + "IDX='" + IDX.ToString()  + "' ";
            if(iHead > 0)
            {
                s1 = s1 + "XSource_IDX='" + XSource_IDX.ToString()  + "' ";
                s1 = s1 + "XParent_IDX='" + XParent_IDX.ToString()  + "' ";
                s1 = s1 + "XParent_TBL='" + XParent_TBL  + "' ";
                s1 = s1 + "XParent_OBJ='" + XParent_OBJ  + "' ";
	            if(XCreateTime.HasValue) { 
		            s1 = s1 + "XCreateTime='" + XCreateTime + "' ";
	            }
				if(XTime.HasValue) { 
	            	s1 = s1 + "XTime='" + XTime + "' ";
		        }
                if(XOwner != null) s1 = s1 + "XOwner='" + XOwner + "' ";
                s1 = s1 + "XReadPrvg='" + XReadPrvg.ToString()  + "' ";
                s1 = s1 + "XWritePrvg='" + XWritePrvg.ToString()  + "' ";
                s1 = s1 + "XCurrent='" + XCurrent.ToString()  + "' ";
                s1 = s1 + "XStatus='" + XStatus.ToString()  + "' ";
            }
            // Only the two content fields pass through SecurityElement.Escape, which turns
            // characters such as &, < and ' into XML entities so they can sit inside single-quoted
            // attributes.
            if(ChCharacter_From != null) s1 = s1 + "ChCharacter_From='" + System.Security.SecurityElement.Escape(ChCharacter_From) + "' ";
            if(ChCharacter_Value != null) s1 = s1 + "ChCharacter_Value='" + System.Security.SecurityElement.Escape(ChCharacter_Value) + "' ";
            s1 = s1 + "/>";
            s1 = s1 + "</DGDgChCharacter> ";
            // The recursive call passes an empty tag, so the wrapper element from sTag opens and
            // closes only around the full chain, not around each node.
            if(iOne == 0 && next != null) s1 = s1 + " " + next.ToXML(iOne,"",iHead);
            if(sTag != "" && sTag != null) {
                s1 = s1 + "</" + sTag + "> ";
            }
            return s1;
        }
        /// <summary>
        /// Inserts every node of the chain through the DgChCharacterAdd procedure, one connection
        /// per node, and stores each returned id in that node's IDX. It returns the first id above
        /// 0. Example: three nodes receiving 10, 11 and 12 return 10; if the first received 0, the
        /// result is 11. Nodes are added even if they already have an IDX.
        /// </summary>
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
           int iID = 0;
            int nId  = 0;
            String s;
            for (DGDgChCharacter cp = this; cp != null; cp = cp.next)
            {
                // Every node takes the head's XParent_IDX, so the whole chain is saved under one
                // parent whatever the later nodes held.
                cp.XParent_IDX = XParent_IDX;
                SqlConnection myConnection = new SqlConnection(connStr);

                SqlCommand myCommand = new SqlCommand("DgChCharacterAdd", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

                // The procedure's RETURN_VALUE carries the new row id. It is read after
                // ExecuteNonQuery, because a return value is available only once the command has
                // run.
                SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                myParm.Direction = System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);
                if(String.IsNullOrEmpty(cp.XParent_TBL)) cp.XParent_TBL = "DrugChapter";
				if(String.IsNullOrEmpty(cp.XParent_OBJ)) cp.XParent_OBJ = "DGDrugChapter";
                SqlParameter p1 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                p1.Value = cp.XSource_IDX;
                myCommand.Parameters.Add(p1);

                SqlParameter p2 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                p2.Value = cp.XParent_IDX;
                myCommand.Parameters.Add(p2);

                SqlParameter p3 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (cp.XParent_TBL == null)  p3.Value = System.DBNull.Value; else  p3.Value = cp.XParent_TBL;
                myCommand.Parameters.Add(p3);

                SqlParameter p4 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (cp.XParent_OBJ == null)  p4.Value = System.DBNull.Value; else  p4.Value = cp.XParent_OBJ;
                myCommand.Parameters.Add(p4);

                SqlParameter p5 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (!cp.XCreateTime.HasValue)  p5.Value = System.DBNull.Value; else  p5.Value = cp.XCreateTime;
                myCommand.Parameters.Add(p5);

                SqlParameter p6 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (!cp.XTime.HasValue)  p6.Value = System.DBNull.Value; else  p6.Value = cp.XTime;
                myCommand.Parameters.Add(p6);

                SqlParameter p7 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (cp.XOwner == null)  p7.Value = System.DBNull.Value; else  p7.Value = cp.XOwner;
                myCommand.Parameters.Add(p7);

                SqlParameter p8 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                p8.Value = cp.XReadPrvg;
                myCommand.Parameters.Add(p8);

                SqlParameter p9 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                p9.Value = cp.XWritePrvg;
                myCommand.Parameters.Add(p9);

                SqlParameter p10 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                p10.Value = cp.XCurrent;
                myCommand.Parameters.Add(p10);

                SqlParameter p11 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                p11.Value = cp.XStatus;
                myCommand.Parameters.Add(p11);

                SqlParameter p12 = new SqlParameter("@ChCharacter_From", SqlDbType.NVarChar, 256);
                if (cp.ChCharacter_From == null)  p12.Value = System.DBNull.Value; else  p12.Value = cp.ChCharacter_From;
                myCommand.Parameters.Add(p12);

                SqlParameter p13 = new SqlParameter("@ChCharacter_Value", SqlDbType.NText);
                if (cp.ChCharacter_Value == null)  p13.Value = System.DBNull.Value; else  p13.Value = cp.ChCharacter_Value;
                myCommand.Parameters.Add(p13);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
                iID = (int)myParm.Value;
                cp.IDX = iID;
                if (fChild)
                {
                }
                // Keeps the first positive id, so the caller gets the head's new id in the normal
                // case.
                if (nId <= 0) nId = iID;
            }
            return nId;
        }
        /// <summary>
        /// Runs the DgChCharacterCopy procedure on row iIDX with the given XCurrent and XStatus
        /// values, and returns the procedure's return value. It returns 0 without touching the
        /// database when iIDX is 0 or below, and it neither reads nor changes this object's fields.
        /// </summary>
        public int CopyDB(string connStr,int iIDX,int iCurrent,int iStatus)
        {
            if (iIDX <= 0) return 0;
            SqlConnection myConnection = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand("DgChCharacterCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;

			SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
	    	myParm.Direction =  System.Data.ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(myParm);

            SqlParameter p1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
            p1.Value = iIDX;
            myCommand.Parameters.Add(p1);
            SqlParameter p2 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            p2.Value = iCurrent;
            myCommand.Parameters.Add(p2);
            SqlParameter p3 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            p3.Value = iStatus;
            myCommand.Parameters.Add(p3);
            myConnection.Open();
            myCommand.ExecuteNonQuery();
			int xIDX = (int) myParm.Value;
            myConnection.Close();
            return xIDX;
        }
        /// <summary>
        /// Looks for a current row under parent iParent whose ChCharacter_From and
        /// ChCharacter_Value both equal the given strings. It returns the first column of the first
        /// match, 0 when nothing matches or that column is null, and ignores any further matches.
        /// Under default SQL null handling, a null name or content never equals anything, so it
        /// returns 0.
        /// </summary>
        public int FindByName(String connStr, String sName, String sContent, int iParent)
        {
            // SELECT * places IDX first, which is what the reader's column 0 relies on. The CAST
            // exists because NText cannot be compared with the = operator.
            String myQuery = "SELECT * from [DgChCharacter] where XCurrent = 1 AND XParent_IDX=@XParent_IDX AND [ChCharacter_From] = @ChCharacter_From AND CAST([ChCharacter_Value] AS NVARCHAR(MAX)) = @ChCharacter_Value";
            int iFound = 0;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            SqlParameter p1 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
            p1.Value = iParent;
            myCommand.Parameters.Add(p1);
            SqlParameter p2 = new SqlParameter("@ChCharacter_From", SqlDbType.NVarChar, 256);
            if (sName == null) p2.Value = System.DBNull.Value; else p2.Value = sName;
            myCommand.Parameters.Add(p2);
            // Size -1 declares the parameter as NVARCHAR(MAX), matching the cast column so long
            // values are compared in full.
            SqlParameter p3 = new SqlParameter("@ChCharacter_Value", SqlDbType.NVarChar, -1);
            if (sContent == null) p3.Value = System.DBNull.Value; else p3.Value = sContent;
            myCommand.Parameters.Add(p3);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            if (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) iFound = myReader.GetInt32(0);
            }
            myReader.Close();
            myConnection.Close();
            return iFound;
        }
        /// <summary>
        /// Saves each node by calling DgChCharacterEdit when it has an IDX above 0, otherwise
        /// DgChCharacterAdd, and then stores the returned id in IDX. With fCheckName set, IDX is
        /// first replaced by the id of an existing current row with the same parent, From and
        /// Value. A match is then edited instead of duplicated, and a node with no match is added
        /// again even if it had an IDX. It returns the first positive id, as AddDB does.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            DGDgChCharacter cp = this;
            int iID = 0;
            int nId = 0;

            String s = "";;
            for (DGDgChCharacter fp = this; fp != null; fp = fp.next)
            {
                fp.XParent_IDX = XParent_IDX;
                // FindByName returns 0 on no match, which overwrites any IDX the node already had
                // and sends it down the add path.
                if(fCheckName) fp.IDX = FindByName(connStr, fp.ChCharacter_From, fp.ChCharacter_Value, fp.XParent_IDX);
				SqlConnection myConnection = new SqlConnection(connStr);
	            SqlConnection myConnection1  = new SqlConnection(connStr);

		        s = "DgChCharacterAdd";
			    // The procedure is chosen per node, so a single chain can mix inserts and edits in
			    // one call.
			    if (fp.IDX > 0) s = "DgChCharacterEdit";
                SqlCommand myCommand = new SqlCommand(s, myConnection1);
                myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
	    		myParm.Direction =  System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);
				if(String.IsNullOrEmpty(fp.XParent_TBL)) fp.XParent_TBL = "DrugChapter";
				if(String.IsNullOrEmpty(fp.XParent_OBJ)) fp.XParent_OBJ = "DGDrugChapter";
                SqlParameter p1 = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                p1.Value = fp.XSource_IDX;
                myCommand.Parameters.Add(p1);

                SqlParameter p2 = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                p2.Value = fp.XParent_IDX;
                myCommand.Parameters.Add(p2);

                SqlParameter p3 = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (fp.XParent_TBL == null)  p3.Value = System.DBNull.Value; else  p3.Value = fp.XParent_TBL;
                myCommand.Parameters.Add(p3);

                SqlParameter p4 = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (fp.XParent_OBJ == null)  p4.Value = System.DBNull.Value; else  p4.Value = fp.XParent_OBJ;
                myCommand.Parameters.Add(p4);

                SqlParameter p5 = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (!fp.XCreateTime.HasValue)  p5.Value = System.DBNull.Value; else  p5.Value = fp.XCreateTime;
                myCommand.Parameters.Add(p5);

                SqlParameter p6 = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (!fp.XTime.HasValue)  p6.Value = System.DBNull.Value; else  p6.Value = fp.XTime;
                myCommand.Parameters.Add(p6);

                SqlParameter p7 = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (fp.XOwner == null)  p7.Value = System.DBNull.Value; else  p7.Value = fp.XOwner;
                myCommand.Parameters.Add(p7);

                SqlParameter p8 = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                p8.Value = fp.XReadPrvg;
                myCommand.Parameters.Add(p8);

                SqlParameter p9 = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                p9.Value = fp.XWritePrvg;
                myCommand.Parameters.Add(p9);

                SqlParameter p10 = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                p10.Value = fp.XCurrent;
                myCommand.Parameters.Add(p10);

                SqlParameter p11 = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                p11.Value = fp.XStatus;
                myCommand.Parameters.Add(p11);
                SqlParameter p12 = new SqlParameter("@ChCharacter_From", SqlDbType.NVarChar, 256);
                if (fp.ChCharacter_From == null)  p12.Value = System.DBNull.Value; else  p12.Value = fp.ChCharacter_From;
                myCommand.Parameters.Add(p12);

                SqlParameter p13 = new SqlParameter("@ChCharacter_Value", SqlDbType.NText);
                if (fp.ChCharacter_Value == null)  p13.Value = System.DBNull.Value; else  p13.Value = fp.ChCharacter_Value;
                myCommand.Parameters.Add(p13);
                // Only the edit procedure receives @IDX. The add call has no such parameter, so
                // the parameter is appended only in that case.
                if (fp.IDX > 0)
                {
                    SqlParameter p14 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    p14.Value = fp.IDX;
                    myCommand.Parameters.Add(p14);
                }
                myConnection1.Open();
                myCommand.ExecuteNonQuery();
	    		myConnection1.Close();
				// For both procedures, the return value is taken as the node's id from now on.
				iID = (int) myParm.Value;
                if (fChild)
                {
                }
                if (nId <= 0) nId = iID;
                fp.IDX = iID;
            }
            // Writes to the console the procedure name used for the last node, the head's
            // ChCharacter_From and the returned id.
            Console.WriteLine("DGDgChCharacter {0} {1}  => {2}", s, ChCharacter_From,nId);
            return nId;
        }
        /// <summary>
        /// Calls DgChCharacterDelete for each node in order and returns 1 when all are processed.
        /// Any fChild value leads to the same calls.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            
            for (DGDgChCharacter cp = this; cp != null; cp = cp.next)
            {
                 if (fChild)
                {
                }
                // Stops at the first node with no id and returns 0. Nodes before it in the chain
                // have already been deleted, and nodes after it are not touched.
                if (cp.IDX <= 0) return 0;
				SqlConnection myConnection = new SqlConnection(connStr);

                SqlCommand myCommand = new SqlCommand("DgChCharacterDelete", myConnection);
                myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter myParm = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
	    		myParm.Direction =  System.Data.ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(myParm);
                SqlParameter p1 = new SqlParameter("@IDX", SqlDbType.Int, 4);
                p1.Value = cp.IDX;
                myCommand.Parameters.Add(p1);
                myConnection.Open();
                myCommand.ExecuteNonQuery();
	    		myConnection.Close();
            }
            return 1;
        }
        /// <summary>
        /// Builds a label of the form "id : From : Value" for row iID, leaving out any part that is
        /// null. Example: id 7 with From "x" and a null value gives "7 : x". If no current row has
        /// that id, only "7" comes back.
        /// </summary>
        public String GetDisplayStr(string connStr, int iID)
        {
            String s = iID.ToString() ?? "";
            string sQuery = "SELECT ChCharacter_From,ChCharacter_Value" + " FROM DgChCharacter" +
                            " WHERE XCurrent=1 AND IDX=" + iID.ToString();
		    SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(sQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            // IDX selects at most one row in the normal case. Any extra rows would each append
            // their own parts to the same string.
            while (myReader.Read())
            {
                 if (!myReader.IsDBNull(0)) s = s + " : "+ myReader.GetString(0);
                 if (!myReader.IsDBNull(1)) s = s + " : "+ myReader.GetString(1);
             }
            myReader.Close();
            myConnection.Close();
            return s;
        }
        /// <summary>
        /// Loads the row with id iID into this object, whatever its XCurrent value. If the id does
        /// not exist, this object is left as it was. It always returns 1.
        /// </summary>
        public int GetDB(string connStr,int iID,int cLevel,int maxLevel)
        {
            String myQuery = "SELECT * FROM DgChCharacter" +
                          " WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery,cLevel,maxLevel);
            return 1;
        }
         /// <summary>
         /// Loads the row iID together with every other row sharing its XParent_IDX, without
         /// filtering on XCurrent, all as one chain headed by this object. It always returns 1.
         /// </summary>
         public int GetDBx(string connStr,int iID,int cLevel,int maxLevel)
        {
            String myQuery = "SELECT * FROM DgChCharacter" +
                          " WHERE IDX=" + iID.ToString()
                          + " UNION ALL SELECT * FROM DgChCharacter" +
                            " WHERE XPARENT_IDX IN " +
                            " (SELECT XPARENT_IDX FROM DgChCharacter WHERE IDX=" + iID.ToString() + ")"
                            + " AND IDX != " + iID.ToString();
            GetDBbySql(connStr, myQuery,cLevel,maxLevel);
            return 1;
        }
        /// <summary>
        /// Loads all current rows under parent iPar into the chain. With no such rows, this object
        /// keeps its previous contents. It always returns 1.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from DgChCharacter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
            GetDBbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
       /// <summary>
       /// Runs the query and fills the chain: the first row goes into this object and every later
       /// row into a new node linked after the previous one. The query must return the full
       /// DgChCharacter column set in table order, because the fields are read by position 0 to 13.
       /// Null columns leave the field's existing value in place.
       /// </summary>
       public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDgChCharacter fp;
            DGDgChCharacter lp = null;
		    SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iCount = 0;
            while (myReader.Read())
            {
                // Reusing this object for the first row keeps the caller's reference valid as the
                // head of the loaded chain.
                if (iCount == 0) fp = this;
                else fp = new DGDgChCharacter();
                iCount++;
                // Links the new node behind the previous one before filling it. The last node
                // created in this call keeps a null next.
                if (lp != null) lp.next = fp;
                if (!myReader.IsDBNull(0)) fp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) fp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) fp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) fp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) fp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) fp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) fp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) fp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) fp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) fp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) fp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) fp.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) fp.ChCharacter_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) fp.ChCharacter_Value = myReader.GetString(13);
                lp = fp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Returns the comma-separated list of the twelve header columns, which leaves out
        /// ChCharacter_From and ChCharacter_Value. It is the same list the header loaders select,
        /// in the same order GetDBHeadbySql reads them.
        /// </summary>
        public String GetDBHeadFields()
        {
           String sRet = "DgChCharacter.IDX";
            sRet = sRet + ",DgChCharacter.XSource_IDX";
            sRet = sRet + ",DgChCharacter.XParent_IDX";
            sRet = sRet + ",DgChCharacter.XParent_TBL";
            sRet = sRet + ",DgChCharacter.XParent_OBJ";
            sRet = sRet + ",DgChCharacter.XCreateTime";
            sRet = sRet + ",DgChCharacter.XTime";
            sRet = sRet + ",DgChCharacter.XOwner";
            sRet = sRet + ",DgChCharacter.XReadPrvg";
            sRet = sRet + ",DgChCharacter.XWritePrvg";
            sRet = sRet + ",DgChCharacter.XCurrent";
            sRet = sRet + ",DgChCharacter.XStatus";
            return sRet;
        }
        /// <summary>
        /// Loads only the header columns of row iID into this object, marking XStatus as
        /// header-only. The content fields keep whatever they held before.
        /// </summary>
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT DgChCharacter.IDX";
            myQuery = myQuery + ",DgChCharacter.XSource_IDX";
            myQuery = myQuery + ",DgChCharacter.XParent_IDX";
            myQuery = myQuery + ",DgChCharacter.XParent_TBL";
            myQuery = myQuery + ",DgChCharacter.XParent_OBJ";
            myQuery = myQuery + ",DgChCharacter.XCreateTime";
            myQuery = myQuery + ",DgChCharacter.XTime";
            myQuery = myQuery + ",DgChCharacter.XOwner";
            myQuery = myQuery + ",DgChCharacter.XReadPrvg";
            myQuery = myQuery + ",DgChCharacter.XWritePrvg";
            myQuery = myQuery + ",DgChCharacter.XCurrent";
            myQuery = myQuery + ",DgChCharacter.XStatus FROM DgChCharacter" +
                          " WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery,cLevel,maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only load of all current rows under parent iPar, chained from this object.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT DgChCharacter.IDX";
            myQuery = myQuery + ",DgChCharacter.XSource_IDX";
            myQuery = myQuery + ",DgChCharacter.XParent_IDX";
            myQuery = myQuery + ",DgChCharacter.XParent_TBL";
            myQuery = myQuery + ",DgChCharacter.XParent_OBJ";
            myQuery = myQuery + ",DgChCharacter.XCreateTime";
            myQuery = myQuery + ",DgChCharacter.XTime";
            myQuery = myQuery + ",DgChCharacter.XOwner";
            myQuery = myQuery + ",DgChCharacter.XReadPrvg";
            myQuery = myQuery + ",DgChCharacter.XWritePrvg";
            myQuery = myQuery + ",DgChCharacter.XCurrent";
            myQuery = myQuery + ",DgChCharacter.XStatus from DgChCharacter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
 
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Header-only load with a caller-supplied clause placed right after "FROM DgChCharacter".
        /// Because " AND DgChCharacter.XCurrent = 1" is appended to it, a non-empty filter must
        /// contain its own WHERE, for example "WHERE XParent_IDX = 3". An empty or null filter
        /// selects every current row.
        /// </summary>
        public int GetDBHeadbyFilter(string connStr,string sFilter, int cLevel, int maxLevel)
        {
            String myQuery = "SELECT DgChCharacter.IDX";
            myQuery = myQuery + ",DgChCharacter.XSource_IDX";
            myQuery = myQuery + ",DgChCharacter.XParent_IDX";
            myQuery = myQuery + ",DgChCharacter.XParent_TBL";
            myQuery = myQuery + ",DgChCharacter.XParent_OBJ";
            myQuery = myQuery + ",DgChCharacter.XCreateTime";
            myQuery = myQuery + ",DgChCharacter.XTime";
            myQuery = myQuery + ",DgChCharacter.XOwner";
            myQuery = myQuery + ",DgChCharacter.XReadPrvg";
            myQuery = myQuery + ",DgChCharacter.XWritePrvg";
            myQuery = myQuery + ",DgChCharacter.XCurrent";
            myQuery = myQuery + ",DgChCharacter.XStatus from DgChCharacter ";
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND DgChCharacter.XCurrent = 1";
            else myQuery = myQuery + " WHERE DgChCharacter.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Same as GetDBHeadbyFilter, but DISTINCT can be added and nMax above 0 limits the result
        /// with TOP. Example: IsDistinct true and nMax 20 start the query "SELECT  DISTINCT TOP 20
        /// DgChCharacter.IDX,...". An nMax of 0 or less applies no limit.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter,bool IsDistinct,int nMax, int cLevel,int maxLevel)
        {
            String myQuery = "SELECT ";
            if (IsDistinct) myQuery = myQuery + " DISTINCT";
            if (nMax > 0)   myQuery = myQuery + " TOP " + nMax.ToString();
            myQuery = myQuery +  " DgChCharacter.IDX";
            myQuery = myQuery + ",DgChCharacter.XSource_IDX";
            myQuery = myQuery + ",DgChCharacter.XParent_IDX";
            myQuery = myQuery + ",DgChCharacter.XParent_TBL";
            myQuery = myQuery + ",DgChCharacter.XParent_OBJ";
            myQuery = myQuery + ",DgChCharacter.XCreateTime";
            myQuery = myQuery + ",DgChCharacter.XTime";
            myQuery = myQuery + ",DgChCharacter.XOwner";
            myQuery = myQuery + ",DgChCharacter.XReadPrvg";
            myQuery = myQuery + ",DgChCharacter.XWritePrvg";
            myQuery = myQuery + ",DgChCharacter.XCurrent";
            myQuery = myQuery + ",DgChCharacter.XStatus from DgChCharacter ";
            if (sFilter != null && sFilter != "")
                myQuery = myQuery + sFilter + " AND DgChCharacter.XCurrent = 1";
            else myQuery = myQuery + " WHERE DgChCharacter.XCurrent = 1";
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Replaces the $HEADFIELDS placeholder in a caller's query with the header column list and
        /// runs it as a header-only load. The rest of the query must keep those columns first and
        /// in that order.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            String myQuery = sQuery.Replace("$HEADFIELDS"
    ,"DgChCharacter.IDX,DgChCharacter.XSource_IDX,DgChCharacter.XParent_IDX,DgChCharacter.XParent_TBL,DgChCharacter.XParent_OBJ,DgChCharacter.XCreateTime,DgChCharacter.XTime,DgChCharacter.XOwner,DgChCharacter.XReadPrvg,DgChCharacter.XWritePrvg,DgChCharacter.XCurrent,DgChCharacter.XStatus");
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
            return 1;
        }
        /// <summary>
        /// Like GetDBbySql, but reads only positions 0 to 11, so the content fields of reused or
        /// new nodes are not set.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDgChCharacter fp;
            DGDgChCharacter lp = null;
		    SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iCount = 0;
            while (myReader.Read())
            {
                if (iCount == 0) fp = this;
                else fp = new DGDgChCharacter();
                iCount++;
                if (lp != null) lp.next = fp;
                if (!myReader.IsDBNull(0)) fp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) fp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) fp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) fp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) fp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) fp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) fp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) fp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) fp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) fp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) fp.XCurrent = myReader.GetInt32(10);
                // Adding HeaderOnly to the stored status marks the node as loaded without its
                // content. The raw database status can be recovered only by subtracting it again.
                if (!myReader.IsDBNull(11)) fp.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                lp = fp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Header-only load that also appends every node to aList, with this object first, so
        /// callers get both the linked chain and an indexable list of the same objects.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgChCharacter fp;
            DGDgChCharacter lp = null;
		    SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iCount = 0;
            while (myReader.Read())
            {
                if (iCount == 0) fp = this;
                else fp = new DGDgChCharacter();
                iCount++;
                if (lp != null) lp.next = fp;
                if (!myReader.IsDBNull(0)) fp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) fp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) fp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) fp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) fp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) fp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) fp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) fp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) fp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) fp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) fp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) fp.XStatus = myReader.GetInt32(11) + (int)MDGlobal.RecordStatusEnum.HeaderOnly;
                aList.Add(fp);
                lp = fp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Full-column load that, like the header overload above, fills the chain and also appends
        /// every node to aList in row order.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDgChCharacter fp;
            DGDgChCharacter lp = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iCount = 0;
            while (myReader.Read())
            {
                if (iCount == 0) fp = this;
                else fp = new DGDgChCharacter();
                iCount++;
                if (lp != null) lp.next = fp;
                if (!myReader.IsDBNull(0)) fp.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) fp.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) fp.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) fp.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) fp.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) fp.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) fp.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) fp.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) fp.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) fp.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) fp.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) fp.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) fp.ChCharacter_From = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) fp.ChCharacter_Value = myReader.GetString(13);
                aList.Add(fp);
                lp = fp;
            }
            myReader.Close();
            myConnection.Close();
            return 1;
        }
        /// <summary>
        /// Walks next to the tail and returns it, which is this object itself when next is null.
        /// Since the loop starts at this, the final null return is reached only if the loop ends
        /// without finding a node whose next is null.
        /// </summary>
        public DGDgChCharacter GetLast()
        {
            for( DGDgChCharacter cp = this ; cp != null ; cp = cp.next)
            {
                if(cp.next == null) return cp;
            }
            return null;
        }
        /// <summary>
        /// Copies field values from chain bp into this chain, reusing this object for the first
        /// node and creating new nodes for the rest. IDX is not copied: the head keeps its own id
        /// and new nodes start at 0, so AddDB or EditDB inserts them as new rows. It returns 0 when
        /// bp is null, otherwise 1.
        /// </summary>
        public int XCopy(DGDgChCharacter bp)
        {
            if (bp == null) return 0;
            int nCount = 0;
            DGDgChCharacter lp = null, cp = this, sp = cp;
            for (DGDgChCharacter fp = bp; fp != null; fp = fp.next)
            {
                // Only nodes after the first are created fresh. If bp has a single node, this
                // object's existing next link is left as it was.
                if (nCount != 0)
                {
                    cp = new DGDgChCharacter();
                    lp.next = cp;
                }
                nCount++;
                cp.XSource_IDX = fp.XSource_IDX;
                cp.XParent_IDX = fp.XParent_IDX;
                cp.XParent_TBL = fp.XParent_TBL;
                cp.XParent_OBJ = fp.XParent_OBJ;
                cp.XCreateTime = fp.XCreateTime;
                cp.XTime = fp.XTime;
                cp.XOwner = fp.XOwner;
                cp.XReadPrvg = fp.XReadPrvg;
                cp.XWritePrvg = fp.XWritePrvg;
                cp.XCurrent = fp.XCurrent;
                cp.XStatus = fp.XStatus;
                cp.ChCharacter_From = fp.ChCharacter_From;
                cp.ChCharacter_Value = fp.ChCharacter_Value;
                lp = cp;
           }
			return 1;        
        }
        /// <summary>
        /// Renders this node and its followers as indented "name: value" lines, with nind spaces of
        /// indent. iopt above 0 adds the audit fields. A node with IDX 0 or below returns an empty
        /// string, which also drops every node after it, because the recursion happens inside that
        /// node.
        /// </summary>
        public String ToString(int nind,int iopt)
        {
            String s1 = "";
            if (IDX <= 0) return s1;
            String t1 = "";
            for (int i = 0; i < nind; i++) t1 = t1 + " ";
            s1 = s1 + t1 + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
            {
                s1 = s1 + t1 + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
                s1 = s1 + t1 + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
                s1 = s1 + t1 + "XParent_TBL: " + XParent_TBL + "\r\n";
                s1 = s1 + t1 + "XParent_OBJ: " + XParent_OBJ + "\r\n";
	            if(XCreateTime.HasValue) { 
		            s1 = s1 + t1 + "XCreateTime: " + XCreateTime + "\r\n";
	            }
				if(XTime.HasValue) { 
	            	s1 = s1 + t1 + "XTime: " + XTime + "\r\n";
		        }
                if (XOwner != null) s1 = s1 + t1 + "XOwner: " + XOwner + "\r\n";
                s1 = s1 + t1 + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
                s1 = s1 + t1 + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
                s1 = s1 + t1 + "XCurrent: " + XCurrent.ToString() + "\r\n";
                s1 = s1 + t1 + "XStatus: " + XStatus.ToString() + "\r\n";
            }
            s1 = s1 + t1 + "ChCharacter_From: " + ChCharacter_From + "\r\n";
            s1 = s1 + t1 + "ChCharacter_Value: " + ChCharacter_Value + "\r\n";
            // Each following node is separated by a blank line and uses the same indent, so the
            // chain reads as a flat list.
            if(next != null) s1 = s1 + "\r\n" + next.ToString(nind,iopt);
            return s1;
        }

        /// <summary>
        /// HTML version of the tag string: nind non-breaking spaces of indent, an anchor whose href
        /// is "DGDgChCharacter:" plus the id, and both content fields HTML-encoded. As with
        /// ToString, a node without an id ends the output.
        /// </summary>
        public String ToHTML(int nind)
        {
            String s1 = "";
            if (IDX <= 0) return s1;
            String t1 = "";
            for (int i = 0; i < nind; i++) t1 = t1 + "&nbsp;";
            s1 = s1 + "<P class=\"MsoNormal\"><span>" + t1 +  "<b>*DgChCharacter: </b></span><a href=\"DGDgChCharacter:" + IDX.ToString() + "\">"  + IDX.ToString() + "</a></P>"; 
            s1 = s1 + "<P class=\"MsoNormal\"><span>" + t1 +  "&nbsp;&nbsp;<b>ChCharacter_From: </b>" + System.Net.WebUtility.HtmlEncode(ChCharacter_From) + "</span></P>";
            s1 = s1 + "<P class=\"MsoNormal\"><span>" + t1 +  "&nbsp;&nbsp;<b>ChCharacter_Value: </b>" + System.Net.WebUtility.HtmlEncode(ChCharacter_Value) + "</span></P>";
            if(next != null) s1 = s1 + next.ToHTML(nind);
            return s1;
        }
        /// <summary>
        /// Plain-text form in which the header line carries a
        /// "&lt;&lt;id@DGDgChCharacter:id&gt;&gt;" marker, for example
        /// "*DgChCharacter:&lt;&lt;5@DGDgChCharacter:5&gt;&gt;" for IDX 5, followed by the two
        /// content fields indented two extra spaces.
        /// </summary>
        public String ToTagString(int nind)
        {
            String s1 = "";
            if (IDX <= 0) return s1;
            String t1 = "";
            for (int i = 0; i < nind; i++) t1 = t1 + " ";
            s1 = s1 + t1 +  "*DgChCharacter:<<" + IDX.ToString() + "@DGDgChCharacter:" + IDX.ToString() + ">>\r\n";
            s1 = s1 + t1 + "  ChCharacter_From: " + ChCharacter_From + "\r\n";
            s1 = s1 + t1 + "  ChCharacter_Value: " + ChCharacter_Value + "\r\n";
            if(next != null) s1 = s1 + next.ToTagString(nind);
            return s1;
        }
	}
}
