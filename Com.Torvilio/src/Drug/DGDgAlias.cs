/*
 * Stores rows of the DgAlias SQL Server table as a singly linked chain of DGDgAlias objects joined
 * through the next field, and moves them between that chain and the database. The read methods
 * build a query and pass it to GetDBbySql or GetDBHeadbySql. These fill the calling object from
 * the first row and append a new node for each further row; the header variants skip the two alias
 * columns and mark XStatus. AddDB, EditDB and DeleteDB walk the chain from the calling node and
 * call one stored procedure per node, each on its own connection, writing returned ids back into
 * IDX. In AddDB and EditDB every node takes the head's XParent_IDX, which ties the chain to a
 * parent DGDrug record that GetParentData and GetParentStr load on demand. ToXML, ToString, ToHTML
 * and ToTagString render the node and, by recursion on next, the rest of the chain.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Collections;

using Com.Torvilio.XHelper;


namespace Com.Torvilio.Drug
{
    /// <summary>
    /// Description : Class DGDgAlias.
    /// </summary>
    [Serializable]
    public class DGDgAlias
    {
        //--------
        // Fields.
        //--------
        public int		IDX;
	public int		XSource_IDX;
	/// <summary>
	/// Record id of the parent DGDrug; 0 or less means no parent, so GetParentData and GetParentStr
	/// then do nothing. AddDB and EditDB overwrite it on every chain node with the head's value
	/// before saving.
	/// </summary>
	public int		XParent_IDX;
	/// <summary>
	/// When null or empty at save time, AddDB and EditDB set this to "Drug" and XParent_OBJ to
	/// "DGDrug", and those defaults stay on the object afterwards.
	/// </summary>
	public string		XParent_TBL;
	public string		XParent_OBJ;
	/// <summary>
	/// Nullable, so a missing time is sent to the database as DBNull and left out of ToXML and
	/// ToString; the constructor and Init set both times to the local DateTime.Now.
	/// </summary>
	public DateTime?		XCreateTime;
	public DateTime?		XTime;
	public string		XOwner;
	public int		XReadPrvg;
	public int		XWritePrvg;
	public int		XCurrent;
	/// <summary>
	/// GetDBHeadbySql stores the database value plus RecordStatusEnum.HeaderOnly, so a node loaded
	/// that way carries a status that differs from the stored one and marks that its alias columns
	/// were not read.
	/// </summary>
	public int		XStatus;
	/// <summary>
	/// Sent to the stored procedures as NVarChar(256); DgAlias_Value below goes as NText, which is
	/// why FindByName casts that column to NVARCHAR(MAX) before comparing it.
	/// </summary>
	public string		DgAlias_From;
	public string		DgAlias_Value;


        
        /// <summary>
        /// Link to the following node of the chain; null marks the tail. The loaders build the
        /// chain, and the write and print methods walk it from the node they are called on, so
        /// calling them on a middle node skips the nodes before it.
        /// </summary>
        public DGDgAlias next;

       /// <summary>
       /// Runs over this node and every later one, calling Helper.RemoveLink first and then
       /// Helper.SetLink with aList on DgAlias_Value; both take the field by ref, so they can
       /// replace the stored string in place.
       /// </summary>
       public  void ResetLink(List<SubjectXX> aList)
        {
            for (DGDgAlias bp = this; bp != null; bp = bp.next)
            {
                Helper.RemoveLink(ref bp.DgAlias_Value);
                Helper.SetLink(ref bp.DgAlias_Value, aList);
            }
        }


        /// <summary>
        /// Variable to store parent object.
        /// </summary>
        public DGDrug aParent = null;

        //-------------
        // Constructor
        //-------------
        public DGDgAlias()
        {
            // Stamps a new node with the current time, the current user id and the read and write
            // privileges from MDGlobal.MDGVar, and marks it current and active; AddDB sends these
            // values unless the caller changes them.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }
  
        //
        // Initialize values
        //
        public void Init()
        {
            // Repeats the constructor's defaults so an existing node can be re-stamped; IDX, the
            // alias fields and next are not touched.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGlobal.MDGVar.CurrentUserID;
            XReadPrvg = MDGlobal.MDGVar.ReadPrivilege;
            XWritePrvg = MDGlobal.MDGVar.WritePrivilege;
            XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
            XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
        }



        //--------------------
        // Get Parent Object.
        //--------------------
        public void GetParentData(string connStr, int cLevel, int maxLevel)
        {
            // With no parent id, aParent is left as it was rather than cleared. cLevel and
            // maxLevel are passed to DGDrug.GetDB unchanged.
            if (XParent_IDX > 0)
            {
                aParent = new DGDrug();
                aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
            }
        }

        /// <summary>
        /// Get Display string.
        /// </summary>
        /// <param name="connStr"></param>
        /// <returns></returns>
        public string GetParentStr(string connStr)
        {
             // Returns an empty string when there is no parent; otherwise a temporary DGDrug
             // builds the display text for XParent_IDX.
             if (XParent_IDX <= 0) return "";
             DGDrug aDGDrug = new DGDrug();
             return aDGDrug.GetDisplayStr(connStr, XParent_IDX);
        }

        //===================================
        #region Output object as XML string



        //-------------------------------
        // Output object as XML format.
        //-------------------------------
        public string ToXML(int iOne, string sTag, int iHead)
        {
            // Builds one <DGDgAlias> element holding a self-closing <DGDgAliastop> whose
            // attributes are the fields. iHead > 0 adds the system fields, and only the two alias
            // fields pass through SecurityElement.Escape.
            string sXML = "";

            // The wrapper tag is written only by the outer call, since the recursion below passes
            // an empty tag. With sTag "List" and two nodes the result is "<List> <DGDgAlias> ...
            // </DGDgAlias>  <DGDgAlias> ... </DGDgAlias> </List> ".
            if (sTag != "" && sTag != null)
            {
                sXML = sXML + "<" + sTag + "> ";
            }

            sXML = sXML + "<DGDgAlias> ";
            sXML = sXML + "<DGDgAliastop ";
            sXML = sXML + "IDX='" + IDX.ToString() + "' ";
	    if (iHead > 0)
	    {
		sXML = sXML + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
		sXML = sXML + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
		sXML = sXML + "XParent_TBL='" + XParent_TBL + "' ";
		sXML = sXML + "XParent_OBJ='" + XParent_OBJ + "' ";
	// A null time or owner is left out as an attribute rather than written empty.
	if (XCreateTime != null) sXML = sXML + "XCreateTime='" + XCreateTime.ToString() + "' ";
	if (XTime != null) sXML = sXML + "XTime='" + XTime.ToString() + "' ";
	if (XOwner != null) sXML = sXML + "XOwner='" + XOwner + "' ";
		sXML = sXML + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
		sXML = sXML + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
		sXML = sXML + "XCurrent='" + XCurrent.ToString() + "' ";
		sXML = sXML + "XStatus='" + XStatus.ToString() + "' ";
	    }
	if (DgAlias_From != null) sXML = sXML + "DgAlias_From='" + System.Security.SecurityElement.Escape(DgAlias_From) + "' ";
	if (DgAlias_Value != null) sXML = sXML + "DgAlias_Value='" + System.Security.SecurityElement.Escape(DgAlias_Value) + "' ";
            sXML = sXML + "/>";


            sXML = sXML + "</DGDgAlias> ";
            // iOne == 0 appends the rest of the chain, each node as its own <DGDgAlias> element;
            // any other value renders this node alone.
            if (iOne == 0 && next != null)
                sXML = sXML + " " + next.ToXML(iOne, "", iHead);

            if (sTag != "" && sTag != null)
            {
                sXML = sXML + "</" + sTag + "> ";
            }

            return sXML;
        }

        #endregion

        //=================================
        #region Modify database functions

        //----------------------
        // Add A <DGDgAlias> to database.
        //----------------------
        public int AddDB(string connStr, bool fChild, bool fCheckName)
        {
            // Inserts this node and every later one through the DgAliasAdd stored procedure,
            // opening one connection per node. iIDX takes each procedure return value, and
            // firstIDX keeps the first positive one as the method's result.
            int iIDX = 0;
            int firstIDX = 0;
            string sNote = "";

            //
            // Looping object if not null.
            //
            for (DGDgAlias aDGDgAlias = this; aDGDgAlias != null; aDGDgAlias = aDGDgAlias.next)
            {
                //
                // Always check Parent,Child relationship when applicable.
                //
                aDGDgAlias.XParent_IDX = XParent_IDX;

                //------------
                // Connection
                //------------
                SqlConnection conDB = new SqlConnection(connStr);

                //--------------
                // SQL Command.
                //--------------   
                SqlCommand sqlCmd = new SqlCommand("DgAliasAdd", conDB);
                // The procedure's RETURN_VALUE carries the new record id and is read back after
                // ExecuteNonQuery.
                sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter parReturn = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                parReturn.Direction = System.Data.ParameterDirection.ReturnValue;
                sqlCmd.Parameters.Add(parReturn);

                 // Empty parent table and object names are replaced by defaults on the node itself
                 // before the parameters are filled, so the later null checks for these two never
                 // send DBNull.
                 if (aDGDgAlias.XParent_TBL == null || aDGDgAlias.XParent_TBL == "") aDGDgAlias.XParent_TBL = "Drug";
	                 if (aDGDgAlias.XParent_OBJ == null || aDGDgAlias.XParent_OBJ == "") aDGDgAlias.XParent_OBJ = "DGDrug";
                
                
 		SqlParameter parXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
			parXSource_IDX.Value = aDGDgAlias.XSource_IDX;
			sqlCmd.Parameters.Add(parXSource_IDX);
		
		SqlParameter parXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
			parXParent_IDX.Value = aDGDgAlias.XParent_IDX;
			sqlCmd.Parameters.Add(parXParent_IDX);
		
		SqlParameter parXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
			// Strings and nullable times go to the database as DBNull when null; int fields are
			// always sent as they are, so an unset int is stored as 0.
			if (aDGDgAlias.XParent_TBL == null) parXParent_TBL.Value = System.DBNull.Value; else parXParent_TBL.Value = aDGDgAlias.XParent_TBL;
			sqlCmd.Parameters.Add(parXParent_TBL);
		
		SqlParameter parXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
			if (aDGDgAlias.XParent_OBJ == null) parXParent_OBJ.Value = System.DBNull.Value; else parXParent_OBJ.Value = aDGDgAlias.XParent_OBJ;
			sqlCmd.Parameters.Add(parXParent_OBJ);
		
		SqlParameter parXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime,8);
			if (!aDGDgAlias.XCreateTime.HasValue) parXCreateTime.Value = System.DBNull.Value; else parXCreateTime.Value = aDGDgAlias.XCreateTime;
			sqlCmd.Parameters.Add(parXCreateTime);
		
		SqlParameter parXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime,8);
			if (!aDGDgAlias.XTime.HasValue) parXTime.Value = System.DBNull.Value; else parXTime.Value = aDGDgAlias.XTime;
			sqlCmd.Parameters.Add(parXTime);
		
		SqlParameter parXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
			if (aDGDgAlias.XOwner == null) parXOwner.Value = System.DBNull.Value; else parXOwner.Value = aDGDgAlias.XOwner;
			sqlCmd.Parameters.Add(parXOwner);
		
		SqlParameter parXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
			parXReadPrvg.Value = aDGDgAlias.XReadPrvg;
			sqlCmd.Parameters.Add(parXReadPrvg);
		
		SqlParameter parXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
			parXWritePrvg.Value = aDGDgAlias.XWritePrvg;
			sqlCmd.Parameters.Add(parXWritePrvg);
		
		SqlParameter parXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			parXCurrent.Value = aDGDgAlias.XCurrent;
			sqlCmd.Parameters.Add(parXCurrent);
		
		SqlParameter parXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			parXStatus.Value = aDGDgAlias.XStatus;
			sqlCmd.Parameters.Add(parXStatus);
		
		SqlParameter parDgAlias_From = new SqlParameter("@DgAlias_From", System.Data.SqlDbType.NVarChar, 256);
			if (aDGDgAlias.DgAlias_From == null) parDgAlias_From.Value = System.DBNull.Value; else parDgAlias_From.Value = aDGDgAlias.DgAlias_From;
			sqlCmd.Parameters.Add(parDgAlias_From);
		
		// The NText parameter is given no size, so DgAlias_Value is not cut to a fixed length
		// here.
		SqlParameter parDgAlias_Value = new SqlParameter("@DgAlias_Value", System.Data.SqlDbType.NText);
			if (aDGDgAlias.DgAlias_Value == null) parDgAlias_Value.Value = System.DBNull.Value; else parDgAlias_Value.Value = aDGDgAlias.DgAlias_Value;
			sqlCmd.Parameters.Add(parDgAlias_Value);
 

                //--------------------
                // Execute SQL.
                //--------------------
                conDB.Open();
                // Each node is inserted by a separate call on its own connection; if
                // ExecuteNonQuery throws, the earlier nodes stay saved and the exception leaves
                // the method.
                sqlCmd.ExecuteNonQuery();
                conDB.Close();

                //--------------------
                // Return Code.
                //--------------------
                iIDX = (int)parReturn.Value;

                //
                // Assign new ID to object.
                //
                aDGDgAlias.IDX = iIDX;

                //
                // Add DGDgAlias children
                //
                if (fChild)
                {
                }

                 // Example: for a three-node chain where DgAliasAdd returns 10, 11 and 12, the
                 // nodes get IDX 10, 11 and 12 and the method returns 10. If the first call
                 // returned 0 and the second 11, the result would be 11.
                 if (firstIDX <= 0) firstIDX = iIDX;
            }

            return firstIDX;
        }

        //----------------------
        // Copy A <DGDgAlias> to database.
        //----------------------
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // A non-positive source id returns 0 without opening a connection. Otherwise
            // DgAliasCopy is called for record iIDX with the given XCurrent and XStatus, and its
            // return value is passed back as is; this node's fields are neither read nor changed.
            if (iIDX <= 0) return 0;

            //------------
            // Connection
            //------------
            SqlConnection conDB = new SqlConnection(connStr);

            //--------------
            // SQL Command.
            //--------------   
            SqlCommand sqlCmd = new SqlCommand("DgAliasCopy", conDB);
            sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
            SqlParameter paramReturn = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
            paramReturn.Direction = System.Data.ParameterDirection.ReturnValue;
            sqlCmd.Parameters.Add(paramReturn);

            //--------------------------------------
            // Parameters match your SQL procedure.
            //--------------------------------------  

		SqlParameter parIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			parIDX.Value = iIDX;
			sqlCmd.Parameters.Add(parIDX);
		
		SqlParameter parXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			parXCurrent.Value = iCurrent;
			sqlCmd.Parameters.Add(parXCurrent);
		
		SqlParameter parXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			parXStatus.Value = iStatus;
			sqlCmd.Parameters.Add(parXStatus);
 

            //--------------------
            // Execute SQL.
            //--------------------
            conDB.Open();
            sqlCmd.ExecuteNonQuery();

            //--------------------
            // Return Code.
            //--------------------
            int iReturn = (int)paramReturn.Value;

            conDB.Close();

            return iReturn;
        }
 
        /// <summary>
        /// Find by unique string.
        /// </summary>
        //------------------------
        // Find By Unique String
        //------------------------
        public int FindByName(string connStr, string sName, string sContent, int iParent)
        {
            // Only current rows under parent iParent match. The name has its single quotes doubled
            // inline, while the content goes through Helper.MakeGoodSqlValue. The NText value
            // column is cast to NVARCHAR(MAX) because SQL Server cannot compare NText with =.
            string myQuery = "SELECT * from [DgAlias] where XCurrent = 1"
                + " AND XParent_IDX=" + iParent.ToString() 
		+ " AND [DgAlias_From] = N'" + (sName ?? "").Replace("'", "''") 
		+ "' AND CAST([DgAlias_Value] AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";

            // A fresh holder starts with IDX 0, so the result is 0 when no row matches; when
            // several rows match, the first row read decides the id.
            DGDgAlias aHolder = new DGDgAlias(); 
            aHolder.GetDBbySql(connStr, myQuery, 0, -1);

            return aHolder.IDX;
        }

 

        //---------------------------
        // Edit A <DGDgAlias> to database.
        //---------------------------
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            // Saves this node and every later one, choosing per node between DgAliasEdit (IDX > 0)
            // and DgAliasAdd (IDX 0 or less). With fCheckName, IDX is first replaced by
            // FindByName's lookup on alias name, value and parent. An identical existing row is
            // then edited instead of duplicated, and a node without a match is inserted even if it
            // had an IDX.
            DGDgAlias aHolder;
            int iRet = 0, firstRet = 0;
            string sQuery = "";

            //
            // Looping object if not null.
            //
            for (aHolder = this; aHolder != null; aHolder = aHolder.next)
            {
                //
                // Always check Parent,Child relationship when applicable.
                //
                aHolder.XParent_IDX = XParent_IDX;

                //
                // Check if name existed?
                //
                if (fCheckName)
                    aHolder.IDX = FindByName(connStr, aHolder.DgAlias_From, aHolder.DgAlias_Value, aHolder.XParent_IDX);
               

                //------------
                // Connection
                //------------
                SqlConnection conDB = new SqlConnection(connStr);

                //------------
                // Connection
                //------------
                SqlConnection conDB2 = new SqlConnection(connStr);

                //--------------
                // SQL Command.
                //--------------   
                sQuery = "DgAliasAdd";
                // Example: a node with IDX 42 calls DgAliasEdit with @IDX 42 appended after the
                // other parameters; a node with IDX 0 calls DgAliasAdd without @IDX.
                if (aHolder.IDX > 0)
                    sQuery = "DgAliasEdit";

                SqlCommand sqlCmd = new SqlCommand(sQuery, conDB2);
                sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter paramReturn = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                paramReturn.Direction = System.Data.ParameterDirection.ReturnValue;
                sqlCmd.Parameters.Add(paramReturn);



                 if (aHolder.XParent_TBL == null || aHolder.XParent_TBL=="") aHolder.XParent_TBL = "Drug";
	                 if (aHolder.XParent_OBJ == null || aHolder.XParent_OBJ=="") aHolder.XParent_OBJ = "DGDrug";

               
		SqlParameter parXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
			parXSource_IDX.Value = aHolder.XSource_IDX;
			sqlCmd.Parameters.Add(parXSource_IDX);
		
		SqlParameter parXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
			parXParent_IDX.Value = aHolder.XParent_IDX;
			sqlCmd.Parameters.Add(parXParent_IDX);
		
		SqlParameter parXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
			if (aHolder.XParent_TBL == null) parXParent_TBL.Value = System.DBNull.Value; else parXParent_TBL.Value = aHolder.XParent_TBL;
			sqlCmd.Parameters.Add(parXParent_TBL);
		
		SqlParameter parXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
			if (aHolder.XParent_OBJ == null) parXParent_OBJ.Value = System.DBNull.Value; else parXParent_OBJ.Value = aHolder.XParent_OBJ;
			sqlCmd.Parameters.Add(parXParent_OBJ);
		
		SqlParameter parXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime,8);
			if (!aHolder.XCreateTime.HasValue) parXCreateTime.Value = System.DBNull.Value; else parXCreateTime.Value = aHolder.XCreateTime;
			sqlCmd.Parameters.Add(parXCreateTime);
		
		SqlParameter parXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime,8);
			if (!aHolder.XTime.HasValue) parXTime.Value = System.DBNull.Value; else parXTime.Value = aHolder.XTime;
			sqlCmd.Parameters.Add(parXTime);
		
		SqlParameter parXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
			if (aHolder.XOwner == null) parXOwner.Value = System.DBNull.Value; else parXOwner.Value = aHolder.XOwner;
			sqlCmd.Parameters.Add(parXOwner);
		
		SqlParameter parXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
			parXReadPrvg.Value = aHolder.XReadPrvg;
			sqlCmd.Parameters.Add(parXReadPrvg);
		
		SqlParameter parXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
			parXWritePrvg.Value = aHolder.XWritePrvg;
			sqlCmd.Parameters.Add(parXWritePrvg);
		
		SqlParameter parXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			parXCurrent.Value = aHolder.XCurrent;
			sqlCmd.Parameters.Add(parXCurrent);
		
		SqlParameter parXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			parXStatus.Value = aHolder.XStatus;
			sqlCmd.Parameters.Add(parXStatus);
		
		SqlParameter parDgAlias_From = new SqlParameter("@DgAlias_From", System.Data.SqlDbType.NVarChar, 256);
			if (aHolder.DgAlias_From == null) parDgAlias_From.Value = System.DBNull.Value; else parDgAlias_From.Value = aHolder.DgAlias_From;
			sqlCmd.Parameters.Add(parDgAlias_From);
		
		SqlParameter parDgAlias_Value = new SqlParameter("@DgAlias_Value", System.Data.SqlDbType.NText);
			if (aHolder.DgAlias_Value == null) parDgAlias_Value.Value = System.DBNull.Value; else parDgAlias_Value.Value = aHolder.DgAlias_Value;
			sqlCmd.Parameters.Add(parDgAlias_Value);
 

                // @IDX is added last and only for edits, so the Add call gets the same parameter
                // list that AddDB sends.
                if (aHolder.IDX > 0)
		{
			SqlParameter parIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			parIDX.Value = aHolder.IDX;
			sqlCmd.Parameters.Add(parIDX);
		}

                //--------------------
                // Execute SQL.
                //--------------------
                conDB2.Open();
                sqlCmd.ExecuteNonQuery();
                conDB2.Close();
                //--------------------
                // Return Code.
                //--------------------
                iRet = (int)paramReturn.Value;

                //
                // Add DGDgAlias children
                //
                if (fChild)
                {
                }

                // For both procedures the return value becomes the node's IDX, and the first
                // positive one is returned; for a chain whose calls return 5 and 9, the result is
                // 5.
                if (firstRet <= 0) firstRet = iRet;
                aHolder.IDX = iRet;
            }

            // The log line shows the procedure chosen for the last node and the head's alias name,
            // followed by the returned id.
            Console.WriteLine("DGDgAlias {0} {1}  => {2}", sQuery, DgAlias_From, firstRet);

            return firstRet;
        }



        //------------------------
        // Delete a <DGDgAlias> from databse.
        //------------------------
        public int DeleteDB(string connStr, bool fChild)
        {
            // Calls DgAliasDelete for this node and each later one in order. A result of 1 means
            // the whole chain was processed. The objects keep their IDX and links afterwards.
            for (DGDgAlias aDGDgAlias = this; aDGDgAlias != null; aDGDgAlias = aDGDgAlias.next)
            {
                //
                // Delete DGDgAlias children
                //
                if (fChild)
                {
                }

                // The walk stops at the first node whose IDX is 0 or less and returns 0, with the
                // nodes before it already deleted. Example: for a chain with IDX 3, 0, 7, record 3
                // is deleted, the walk stops at the second node, and record 7 stays.
                if (aDGDgAlias.IDX <= 0) return 0;

                //------------
                // Connection
                //------------
                SqlConnection conDB = new SqlConnection(connStr);

                //--------------
                // SQL Command.
                //--------------   
                SqlCommand sqlCmd = new SqlCommand("DgAliasDelete", conDB);
                sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;
                SqlParameter paramReturn = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int, 4);
                paramReturn.Direction = System.Data.ParameterDirection.ReturnValue;
                sqlCmd.Parameters.Add(paramReturn);

                //--------------------------------------
                // Parameters match your SQL procedure.
                //--------------------------------------  
		SqlParameter parIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
		parIDX.Value = aDGDgAlias.IDX;
		sqlCmd.Parameters.Add(parIDX);
 
 

                //--------------------
                // Execute SQL.
                //--------------------
                conDB.Open();
                sqlCmd.ExecuteNonQuery();
                conDB.Close();
            }

            return 1;
        }
        #endregion

        //=========================
        #region Get object from DB


        //------------------------
        // Get display string
        //------------------------
        public string GetDisplayStr(string connStr, int iID)
        {
            // Starts from the id text and appends " : " plus each non-null alias column, so id 7
            // with name "A" and value "B" yields "7 : A : B", and an id with no current row yields
            // just "7". This node is not changed.
            string sDesc = iID.ToString() ?? "";
            string myQuery = "SELECT DgAlias_From,DgAlias_Value FROM DgAlias WHERE XCurrent=1 AND IDX=" + iID.ToString();

            SqlConnection conDB = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, conDB);

            conDB.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) 
			sDesc += " : " + myReader.GetString(0);
	        if (!myReader.IsDBNull(1)) 
			sDesc += " : " + myReader.GetString(1);
            } 
                
            // always call
            myReader.Close();
            conDB.Close();

            return sDesc;
        }


        //------------------------
        // Get object from DB.
        //------------------------
        //
        // Get by id
        //
        public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Loads by id without the XCurrent filter, so a non-current record is returned too.
            // The method returns 1 whether or not a row was found; when nothing matches, this node
            // keeps its previous IDX and fields.
            string myQuery = "SELECT * FROM DgAlias WHERE IDX=" + iID.ToString();

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        //
        // Get by id with related data
        //
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Fetches record iID followed by every other record sharing its parent, current or
            // not. The requested row is the first SELECT of the union so that it fills this node,
            // with the siblings chained after it.
            string myQuery = "SELECT * FROM DgAlias WHERE IDX=" + iID.ToString()
                   + " UNION ALL SELECT * FROM DgAlias WHERE XPARENT_IDX IN "
                   + " (SELECT XPARENT_IDX FROM DgAlias WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        //
        // Get by parent
        //
        public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            // Loads all current aliases of one parent into this chain; with no match this node
            // keeps its previous content.
            string myQuery = "SELECT * from DgAlias where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }


        //
        // Get collection from Database without children
        //
        public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            // Fills this node from the first row and appends one new node per further row, linking
            // each through the previous node's next; sp holds the previous node. Columns are read
            // by position 0 to 13, so the query must return the full DgAlias column list in table
            // order. With no rows nothing is touched, and the last node filled keeps whatever next
            // link it already had.
            DGDgAlias bp;
            DGDgAlias sp = null;

            SqlConnection conDB = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand(myQuery, conDB);

            //--------------------
            // Execute SQL.
            //--------------------
            conDB.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();

            int iHead = 0;
            while (myReader.Read())
            {
                // iHead counts rows read: row 1 reuses this object, and each later row gets a new
                // node, so three rows give this -> new -> new.
                if (iHead == 0) bp = this;
                else bp = new DGDgAlias();

                iHead = iHead + 1;

                if (sp != null) sp.next = bp;
		if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
		if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
		if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
		if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
		if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
		if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
		if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
		if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
		if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
		if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
		if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
		if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11);
		if (!myReader.IsDBNull(12)) bp.DgAlias_From = myReader.GetString(12);
		if (!myReader.IsDBNull(13)) bp.DgAlias_Value = myReader.GetString(13);

                sp = bp;
            }   //while NOT eof

            myReader.Close();
            conDB.Close();           

            return 1;
        }

        //---------------------
        // Get Header Record
        //---------------------
        /// <summary>
        /// Get header fields.
        /// </summary>
        /// <returns></returns>
        public string GetDBHeadFields()
        {
            
            // Twelve system columns in table order, each qualified with the table name, which
            // keeps them unambiguous when a caller's query joins other tables. Their order must
            // match positions 0 to 11 read in GetDBHeadbySql. The alias columns are left out.
            string fields = "DgAlias.IDX,DgAlias.XSource_IDX,DgAlias.XParent_IDX,DgAlias.XParent_TBL,DgAlias.XParent_OBJ,DgAlias.XCreateTime,DgAlias.XTime,DgAlias.XOwner,DgAlias.XReadPrvg,DgAlias.XWritePrvg,DgAlias.XCurrent,DgAlias.XStatus";           

            return fields;
        }

        /// <summary>
        /// Get head record by Id.
        /// </summary>
        //
        // Get header
        // 
        public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
        {
            // Same as GetDB but reads only the header columns, so DgAlias_From and DgAlias_Value
            // keep their previous values on this node.
            string fields = GetDBHeadFields();
          
            string myQuery = "SELECT " + fields + " FROM DgAlias"
+ " WHERE IDX=" + iID.ToString();

            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        //
        // Get by parent
        //
        public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
        {
            string fields = GetDBHeadFields();

            string myQuery = "SELECT " + fields + " from DgAlias where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
        
GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        //
        // Get record by filter
        //
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string fields = GetDBHeadFields();
            // sFilter is appended right after "from DgAlias ", so a non-empty filter must bring
            // its own WHERE or join clause before " AND DgAlias.XCurrent = 1" is added. Example:
            // "WHERE XParent_IDX = 8" gives "... from DgAlias WHERE XParent_IDX = 8 AND
            // DgAlias.XCurrent = 1".
            string myQuery = "SELECT " + fields + " from DgAlias ";

            if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND DgAlias.XCurrent = 1";
            else myQuery = myQuery + " WHERE DgAlias.XCurrent = 1";


            
GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        //
        // Get record by filter
        //
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            // DISTINCT and TOP n go in front of the field list; nMax 0 or less means no limit. The
            // base query already ends in "WHERE XCurrent = 1 ", so a filter must start with a
            // connector such as AND. Example: "AND XParent_IDX = 8" with nMax 5 gives "SELECT  TOP
            // 5 <fields> from DgAlias WHERE XCurrent = 1 AND XParent_IDX = 8 AND DgAlias.XCurrent
            // = 1".
            string myQuery = "SELECT ";
            if (IsDistinct) myQuery = myQuery + " DISTINCT";
            if (nMax > 0) myQuery = myQuery + " TOP " + nMax.ToString();

            string fields = GetDBHeadFields();

            myQuery = myQuery + " " + fields+" from DgAlias WHERE XCurrent = 1 ";
            if (sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND DgAlias.XCurrent = 1";
            else myQuery = myQuery + " AND DgAlias.XCurrent = 1";
         
GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        
        //
        // Get record by general sql statement
        //
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            // The caller writes $HEADFIELDS where the column list belongs, as in "SELECT
            // $HEADFIELDS FROM DgAlias WHERE ...", and it is replaced by the GetDBHeadFields list
            // before the query runs.
            string myQuery = sQuery.Replace("$HEADFIELDS",GetDBHeadFields());
            GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

            return 1;
        }

        /// <summary>
        /// Get object with header fields from sql.
        /// </summary>
        /// <param name="connStr"></param>
        /// <param name="myQuery"></param>
        /// <param name="cLevel"></param>
        /// <param name="maxLevel"></param>
        /// <returns></returns>
        //
        // Get header from sql 
        //
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            // Builds the chain like GetDBbySql but reads only positions 0 to 11, so the query
            // should start with the GetDBHeadFields list. Alias fields of the reused first node
            // stay as they were, and new nodes have them null.
            DGDgAlias bp;
            DGDgAlias sp = null;

            SqlConnection conDB = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, conDB);

            conDB.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int iHead = 0;
            while (myReader.Read())
            {
                if (iHead == 0) bp = this;
                else bp = new DGDgAlias();

                iHead = iHead + 1;

                if (sp != null) sp.next = bp;
	        if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
		if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
		if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
		if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
		if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
		if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
		if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
		if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
		if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
		if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
		if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
		// HeaderOnly is added to the stored status to mark a partly loaded node; a stored status S
		// becomes S + HeaderOnly. AddDB and EditDB send XStatus as it is, so saving such a node
		// writes this sum.
		if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11)+(int)MDGlobal.RecordStatusEnum.HeaderOnly;

                sp = bp;
            }

            myReader.Close();
            conDB.Close();            

            return 1;
        }

        //
        // Get header from sql 
        //
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            // Same as the other GetDBHeadbySql, but it also adds every filled node, this one
            // first, to aList. The list and the chain then hold the same objects, so a change
            // through one shows in the other.
            DGDgAlias bp;
            DGDgAlias sp = null;

            SqlConnection conDB = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand(myQuery, conDB);

            //--------------------
            // Execute SQL.
            //--------------------
            conDB.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();

            int iHead = 0;
            while (myReader.Read())
            {
                if (iHead == 0) bp = this;
                else bp = new DGDgAlias();

                iHead = iHead + 1;

                if (sp != null) sp.next = bp;
	        if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
		if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
		if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
		if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
		if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
		if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
		if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
		if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
		if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
		if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
		if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
		if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11)+(int)MDGlobal.RecordStatusEnum.HeaderOnly;

                aList.Add(bp);

                sp = bp;
            }

            myReader.Close();
            conDB.Close();          

            return 1;
        }

        //---------------------
        // Get collection from Database without children
        //---------------------
        //
        // Get record by sql
        //
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            // Full-row version: the chain is built as in GetDBbySql, and each node, starting with
            // this one, is also added to aList. Entries already in aList are kept, so repeated
            // calls append.
            DGDgAlias bp;
            DGDgAlias sp = null;

            SqlConnection conDB = new SqlConnection(connStr);

            SqlCommand myCommand = new SqlCommand(myQuery, conDB);

            //--------------------
            // Execute SQL.
            //--------------------
            conDB.Open();

            SqlDataReader myReader = myCommand.ExecuteReader();

            int iHead = 0;
            while (myReader.Read())
            {
                if (iHead == 0) bp = this;
                else bp = new DGDgAlias();

                iHead = iHead + 1;

                if (sp != null) sp.next = bp;
		if (!myReader.IsDBNull(0)) bp.IDX = myReader.GetInt32(0);
		if (!myReader.IsDBNull(1)) bp.XSource_IDX = myReader.GetInt32(1);
		if (!myReader.IsDBNull(2)) bp.XParent_IDX = myReader.GetInt32(2);
		if (!myReader.IsDBNull(3)) bp.XParent_TBL = myReader.GetString(3);
		if (!myReader.IsDBNull(4)) bp.XParent_OBJ = myReader.GetString(4);
		if (!myReader.IsDBNull(5)) bp.XCreateTime = myReader.GetDateTime(5);
		if (!myReader.IsDBNull(6)) bp.XTime = myReader.GetDateTime(6);
		if (!myReader.IsDBNull(7)) bp.XOwner = myReader.GetString(7);
		if (!myReader.IsDBNull(8)) bp.XReadPrvg = myReader.GetInt32(8);
		if (!myReader.IsDBNull(9)) bp.XWritePrvg = myReader.GetInt32(9);
		if (!myReader.IsDBNull(10)) bp.XCurrent = myReader.GetInt32(10);
		if (!myReader.IsDBNull(11)) bp.XStatus = myReader.GetInt32(11);
		if (!myReader.IsDBNull(12)) bp.DgAlias_From = myReader.GetString(12);
		if (!myReader.IsDBNull(13)) bp.DgAlias_Value = myReader.GetString(13);
                
                aList.Add(bp);

                sp = bp;
            }
            myReader.Close();
            conDB.Close();        

            return 1;
        }

        //-------------------
        // Get last in chain
        //-------------------
        public DGDgAlias GetLast()
        {
            // Follows next from this node and returns the first node without a successor. For A ->
            // B -> C called on A that is C; for a lone node it is the node itself.
            for (DGDgAlias bp = this; bp != null; bp = bp.next) {
                if (bp.next == null) return bp;
            }

            return null;
        }

		/// <summary>
		/// Copies every field except IDX from the chain bp onto this node and onto new nodes linked
		/// after it, one per source node; hp is the last target node filled. The new nodes keep IDX
		/// 0, so EditDB would insert them, while this node keeps its own IDX. Returns 0 only for a
		/// null source.
		/// </summary>
		public int XCopy(DGDgAlias bp)
		{
            if (bp == null) return 0;

			DGDgAlias tp = this;
			DGDgAlias hp = null;

            int iHead = 0;
            for (DGDgAlias sp = bp; sp != null; sp = sp.next)
            {
            	// From the second source node on, a new target node is created and linked after
            	// the previous one; a one-node source leaves this node's next link unchanged.
            	if (iHead != 0)
                {
                	tp = new DGDgAlias();
                    tp.next = null;
                    hp.next = tp;
                    
                }
                iHead = iHead + 1;

				tp.XSource_IDX = sp.XSource_IDX;
				tp.XParent_IDX = sp.XParent_IDX;
				tp.XParent_TBL = sp.XParent_TBL;
				tp.XParent_OBJ = sp.XParent_OBJ;
				tp.XCreateTime = sp.XCreateTime;
				tp.XTime = sp.XTime;
				tp.XOwner = sp.XOwner;
				tp.XReadPrvg = sp.XReadPrvg;
				tp.XWritePrvg = sp.XWritePrvg;
				tp.XCurrent = sp.XCurrent;
				tp.XStatus = sp.XStatus;
				tp.DgAlias_From = sp.DgAlias_From;
				tp.DgAlias_Value = sp.DgAlias_Value;
       
                 hp = tp;
	    }
	    return 1;
            }
        #endregion

        //=========================
        #region Debug functions.


        //
        // Print all members 
        //
        public string ToString(int nind, int iopt)
        {
            // Returns an empty string for a node with IDX 0 or less, which also ends the recursion
            // there, so an unsaved node and everything after it print nothing. Every line gets
            // nind spaces of indent, and iopt > 0 adds the system fields.
            string tStr = "";
            if (IDX <= 0) return tStr;

            string tSp = "";
            for (int i = 0; i < nind; i++) tSp = tSp + " ";

            tStr = tStr + tSp + "*IDX: " + IDX.ToString() + "\r\n";
            if (iopt > 0)
	    {
		tStr = tStr + tSp + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
		tStr = tStr + tSp + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
		tStr = tStr + tSp + "XParent_TBL: " + XParent_TBL + "\r\n";
		tStr = tStr + tSp + "XParent_OBJ: " + XParent_OBJ + "\r\n";
        if (XCreateTime != null) tStr = tStr + tSp + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
        if (XTime != null) tStr = tStr + tSp + "XTime: " + XTime.ToString() + "\r\n";
        if (XOwner != null) tStr = tStr + tSp + "XOwner: " + XOwner + "\r\n";
		tStr = tStr + tSp + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
		tStr = tStr + tSp + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
		tStr = tStr + tSp + "XCurrent: " + XCurrent.ToString() + "\r\n";
		tStr = tStr + tSp + "XStatus: " + XStatus.ToString() + "\r\n";
	    }
	tStr = tStr + tSp + "DgAlias_From: " + DgAlias_From + "\r\n";
	tStr = tStr + tSp + "DgAlias_Value: " + DgAlias_Value + "\r\n";

            // Nodes are separated by an extra blank line, and every node uses the same indent.
            if (next != null) tStr = tStr + "\r\n" + next.ToString(nind, iopt);

            return tStr;
        }

		//
		// HTML format printer
		//
		public string ToHTML(int nind)
		{
			// Writes one MsoNormal paragraph per line with &nbsp; indents. The id is a link whose
			// href is "DGDgAlias:" plus IDX, such as "DGDgAlias:12". Alias text is HTML-encoded,
			// and a node with IDX 0 or less ends the output as in ToString.
			string tStr = "";
            if (IDX <= 0) return tStr;

            string tSp="";
            for (int ii = 0; ii < nind; ii++) tSp = tSp + "&nbsp;";

	    tStr = tStr + "<P class=\"MsoNormal\"><span>" + tSp + "<b>*DgAlias: </b></span><a href=\"DGDgAlias:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";

	tStr = tStr + "<P class=\"MsoNormal\"><span>" + tSp + "&nbsp;&nbsp;<b>DgAlias_From: </b>" + System.Net.WebUtility.HtmlEncode(DgAlias_From) + "</span></P>";
	tStr = tStr + "<P class=\"MsoNormal\"><span>" + tSp + "&nbsp;&nbsp;<b>DgAlias_Value: </b>" + System.Net.WebUtility.HtmlEncode(DgAlias_Value) + "</span></P>";
            
            if (next != null) tStr = tStr + next.ToHTML(nind);            

            return tStr;
        }

        //
        // Print all members with specific structure
        //
        public string ToTagString(int nind)
        {
            // Same layout as ToString without the system fields, but the first line carries the
            // marker "<<IDX@DGDgAlias:IDX>>", so record 12 gives "*DgAlias:<<12@DGDgAlias:12>>".
            // Nodes follow each other without a blank line.
            string tStr = "";
            if (IDX <= 0) return tStr;

            string tSp = "";
            for (int i = 0; i < nind; i++) tSp = tSp + " ";

            tStr = tStr + tSp + "*DgAlias:<<" + IDX.ToString() + "@DGDgAlias:" + IDX.ToString() + ">>\r\n";
	tStr = tStr + tSp + "  DgAlias_From: " + DgAlias_From + "\r\n";
	tStr = tStr + tSp + "  DgAlias_Value: " + DgAlias_Value + "\r\n";
            
            if (next != null) tStr = tStr + next.ToTagString(nind);

            return tStr;
        }
        #endregion
    }
}
