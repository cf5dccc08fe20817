/*
 * Maps rows of the DrugUsageCase table to objects and back, and each object is also a node of a
 * singly linked list through next, so one instance can hold a single record or a whole result set.
 * The loaders build a query string and pass it to GetDBbySql or GetDBHeadbySql. These fill this
 * instance from the first row and append a new node for each further row; the head variants read
 * only the first 13 columns and add HeaderOnly to XStatus. AddDB, EditDB and DeleteDB walk the
 * chain from this and call a stored procedure once per node on a new connection. AddDB and EditDB
 * store each returned value as that node's IDX. The parent record is reached through
 * DGDrugUsageCaseType using XParent_IDX.
 */
namespace Com.Torvilio.Usage {
    using System;
    using System.Collections;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;
    using Com.Torvilio.XHelper;
    using Com.Torvilio.MDGlobal;

    /// <summary>
    /// Because next has the same type, binary serialization of a head object carries every node
    /// linked after it as part of the same object graph.
    /// </summary>
    [Serializable()]
    public class DGDrugUsageCase
    {
        /// <summary>
        /// Record key. AddDB and EditDB set it from the stored procedure's return value. A value of
        /// 0 or less makes ToString, ToHTML and ToTagString print nothing and makes DeleteDB stop.
        /// GetDBbySql leaves it unchanged when no row comes back, which FindByName relies on to
        /// return 0.
        /// </summary>
        public Int32 IDX;
        public Int32 XSource_IDX;
        /// <summary>
        /// Key of the owning DGDrugUsageCaseType record. AddDB and EditDB copy the head node's
        /// value onto every node before saving, so a chain is always stored under a single parent.
        /// </summary>
        public Int32 XParent_IDX;
        /// <summary>
        /// Overwritten with a fixed table name by AddDB and EditDB before each save, so a value set
        /// by the caller is not persisted.
        /// </summary>
        public String XParent_TBL;
        public String XParent_OBJ;
        /// <summary>
        /// Nullable, so a null value is sent as DBNull on save and is left out of ToXML and
        /// ToString output; the constructor and Init fill it with the current local time.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public String XOwner;
        /// <summary>
        /// Read and write privilege values are taken from MDGVar when the object is constructed or
        /// Init is called, and are saved as plain integers.
        /// </summary>
        public Int32 XReadPrvg;
        public Int32 XWritePrvg;
        public Int32 XCurrent;
        /// <summary>
        /// Holds the stored status for full loads. The head loaders store the database value plus
        /// HeaderOnly instead, so a node loaded that way is marked as lacking its content columns.
        /// </summary>
        public Int32 XStatus;
        /// <summary>
        /// Stored in the Name column (NVarChar 128 on save). ToXML, ToString and ToHTML label it
        /// "Name" rather than by the field name.
        /// </summary>
        public String CaName;
        /// <summary>
        /// Saved as NText. FindByName casts that column to NVARCHAR(MAX) because SQL Server cannot
        /// compare NText with the = operator.
        /// </summary>
        public String CaseContent;
        public String CaPictureFile;
        public String CaVideoFile;

        /// <summary>
        /// Link to the next record in the chain; null ends the list. GetDBbySql, GetDBHeadbySql and
        /// XCopy append to it but never clear it, so a chain that was already longer than the new
        /// result keeps its old tail when only one row arrives.
        /// </summary>
        public DGDrugUsageCase next;
        #region ResetLink
        /// <summary>
        /// For every node in the chain, rewrites CaseContent in place. It first calls
        /// Helper.RemoveLink and then Helper.SetLink with aList; both take the field by ref and so
        /// can replace the string. The removal runs before the setting on each node.
        /// </summary>
        public void ResetLink(List<Com.Torvilio.XHelper.SubjectXX> aList)
        {
            DGDrugUsageCase p;
            for (p = this; p != null; p = p.next) {
                Com.Torvilio.XHelper.Helper.RemoveLink(ref p.CaseContent);
                Com.Torvilio.XHelper.Helper.SetLink(ref p.CaseContent,aList);
            }
        }
        #endregion
        /// <summary>
        /// Stays null until GetParentData finds a positive XParent_IDX and loads the parent into
        /// it.
        /// </summary>
        public DGDrugUsageCaseType aParent = null;
        /// <summary>
        /// New objects start as active, current records owned by MDGVar.CurrentUserID with both
        /// timestamps set to now. IDX stays 0, so a new object is treated as not yet stored.
        /// </summary>
        public DGDrugUsageCase()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }
        /// <summary>
        /// Repeats the constructor's defaults on an existing object. It resets owner, privileges,
        /// timestamps, XCurrent and XStatus, but leaves IDX, content fields and next untouched, so
        /// an object loaded from the database keeps its key.
        /// </summary>
        public void Init()
        {
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = MDGVar.CurrentUserID;
            XReadPrvg = MDGVar.ReadPrivilege;
            XWritePrvg = MDGVar.WritePrivilege;
            XCurrent = (int)MDGVar.XCurrent.Current;
            XStatus = (int)RecordStatusEnum.Actived;
        }

        /// <summary>
        /// Loads the parent DGDrugUsageCaseType into aParent, passing cLevel and maxLevel through
        /// to its GetDB. When XParent_IDX is 0 or negative nothing happens and aParent keeps
        /// whatever it held before.
        /// </summary>
        public void GetParentData(String connStr,int cLevel,int maxLevel)
        {
            if (XParent_IDX > 0)
            {
				aParent = new DGDrugUsageCaseType();
				aParent.GetDB(connStr, XParent_IDX,cLevel,maxLevel);
            }
        }

        /// <summary>
        /// Returns "" for a record without a parent. Otherwise it returns the display string that
        /// DGDrugUsageCaseType builds for XParent_IDX, using a temporary object so aParent is not
        /// touched.
        /// </summary>
        public string GetParentStr(string connStr)
        {
            if (XParent_IDX <= 0) return "";
            DGDrugUsageCaseType aType = new DGDrugUsageCaseType();
            return aType.GetDisplayStr(connStr, XParent_IDX);
        }

        /// <summary>
        /// Builds an XML fragment by string concatenation. sTag, when non-empty, wraps the whole
        /// output once. iHead &gt; 0 adds the header attributes, and iOne == 0 appends the
        /// following nodes. Example: IDX 5, CaName "A&amp;B", iHead 0, sTag "" gives
        /// "&lt;DGDrugUsageCase&gt; &lt;DGDrugUsageCasetop IDX='5' Name='A&amp;amp;B'
        /// /&gt;&lt;/DGDrugUsageCase&gt; ".
        /// </summary>
        public string ToXML(Int32 iOne, string sTag, Int32 iHead)
        {
            string myString = "";

            if( sTag != "" && sTag != null )
            {
                myString += "<"+sTag+"> ";
            }

            myString += "<DGDrugUsageCase> ";

            myString += "<DGDrugUsageCasetop ";
            myString += "IDX='"+IDX.ToString()+"' ";

			// The header attributes are written without SecurityElement.Escape, unlike the four
			// content attributes below.
			if ( iHead > 0 )
			{
	            myString += "XSource_IDX='"+XSource_IDX.ToString()+"' ";
    	        myString += "XParent_IDX='"+XParent_IDX.ToString()+"' ";
        	    myString += "XParent_TBL='"+XParent_TBL+"' ";
            	myString += "XParent_OBJ='"+XParent_OBJ+"' ";
	            if ( XCreateTime != null ) myString += "XCreateTime='"+XCreateTime.ToString()+"' ";
    	        if ( XTime != null ) myString += "XTime='"+XTime.ToString()+"' ";
        	    if ( XOwner != null ) myString += "XOwner='"+XOwner+"' ";
            	myString += "XReadPrvg='"+XReadPrvg.ToString()+"' ";
	            myString += "XWritePrvg='"+XWritePrvg.ToString()+"' ";
    	        myString += "XCurrent='"+XCurrent.ToString()+"' ";
        	    myString += "XStatus='"+XStatus.ToString()+"' ";
			}

            // SecurityElement.Escape replaces &, <, >, quote and apostrophe with entities, so the
            // single-quoted attribute values stay well formed; null fields are left out entirely.
            if ( CaName != null ) myString += "Name='"+System.Security.SecurityElement.Escape(CaName)+"' ";
            if ( CaseContent != null ) myString += "CaseContent='"+System.Security.SecurityElement.Escape(CaseContent)+"' ";
            if ( CaPictureFile != null ) myString += "PictureFile='"+System.Security.SecurityElement.Escape(CaPictureFile)+"' ";
            if ( CaVideoFile != null ) myString += "VideoFile='"+System.Security.SecurityElement.Escape(CaVideoFile)+"' ";
            myString += "/>";

            myString += "</DGDrugUsageCase> ";

            // Following nodes are rendered with an empty tag, so the wrapper from sTag appears
            // once around the whole chain instead of around each record.
            if (iOne == 0 && next != null)
            {
                myString += " " + next.ToXML(iOne, "", iHead);
            }
            
            if( sTag != "" && sTag != null )
            {
                myString += "</"+sTag+"> ";
            }
			return myString;

        }
        #region AddDB
        /// <summary>
        /// Inserts every node of the chain through DrugUsageCaseAdd and writes each returned key
        /// into that node's IDX. It returns the first positive key; for example, returns of 0, 17
        /// and 18 give 17. A failing call throws out of the loop, leaving earlier nodes saved and
        /// later ones unsaved.
        /// </summary>
        public int AddDB(string connStr, bool fChild,bool fCheckName)
        {
            int iRetValue = 0;
            int iFirst = 0;

            DGDrugUsageCase p;
            // The head's parent key is captured once before the loop, so every node, including
            // later ones with a different XParent_IDX, is saved under the head's parent.
            Int32 Parent_IDX = XParent_IDX;
            for (p = this; p != null; p = p.next)
            {
				p.XParent_IDX = Parent_IDX;
			
                // Each node gets its own connection and command, which is opened and closed around
                // a single ExecuteNonQuery.
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlCommand myCommand = new SqlCommand("DrugUsageCaseAdd", myConnection);

                myCommand.CommandType = CommandType.StoredProcedure;

                // The stored procedure's RETURN_VALUE carries the new record's key; the code reads
                // it after execution.
                SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRetVal.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRetVal);


				p.XParent_TBL = "DrugUsageCaseType";
				p.XParent_OBJ = "DGDrugUsageCaseType";

                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = p.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = p.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                // A null reference becomes DBNull.Value, since a SqlParameter whose Value is null
                // is treated as not supplied rather than as SQL NULL; the same pattern repeats for
                // every nullable field below.
                if (p.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
                else parameterXParent_TBL.Value = p.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (p.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
                else parameterXParent_OBJ.Value = p.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (p.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
                else parameterXCreateTime.Value = p.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (p.XTime == null) parameterXTime.Value = DBNull.Value;
                else parameterXTime.Value = p.XTime;
                myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (p.XOwner == null) parameterXOwner.Value = DBNull.Value;
                else parameterXOwner.Value = p.XOwner;
                myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = p.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = p.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = p.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = p.XStatus;
                myCommand.Parameters.Add(parameterXStatus);
                SqlParameter parameterName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (p.CaName == null) parameterName.Value = DBNull.Value;
                else parameterName.Value = p.CaName;
                myCommand.Parameters.Add(parameterName);
                // NText is given without a size, so CaseContent of any length is passed through.
                SqlParameter parameterCaseContent = new SqlParameter("@CaseContent", SqlDbType.NText);
                if (p.CaseContent == null) parameterCaseContent.Value = DBNull.Value;
                else parameterCaseContent.Value = p.CaseContent;
                myCommand.Parameters.Add(parameterCaseContent);
                SqlParameter parameterPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (p.CaPictureFile == null) parameterPictureFile.Value = DBNull.Value;
                else parameterPictureFile.Value = p.CaPictureFile;
                myCommand.Parameters.Add(parameterPictureFile);
                SqlParameter parameterVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (p.CaVideoFile == null) parameterVideoFile.Value = DBNull.Value;
                else parameterVideoFile.Value = p.CaVideoFile;
                myCommand.Parameters.Add(parameterVideoFile);

                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();

                // The cast assumes the procedure returned an integer; the value replaces the
                // node's IDX even if it is 0.
                iRetValue = (int)parameterRetVal.Value;
				p.IDX = iRetValue;

                if ( iFirst <= 0 ) iFirst = iRetValue;
            }
            return iFirst;
        }
        #endregion

        #region CopyDB
        /// <summary>
        /// Asks DrugUsageCaseCopy to duplicate record iIDX with the given XCurrent and XStatus
        /// values and returns the procedure's return value. It neither reads nor changes this
        /// object or its chain.
        /// </summary>
        public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
        {
            // A non-positive key returns 0 without contacting the database.
            if (iIDX <= 0) return 0;

            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand("DrugUsageCaseCopy", myConnection);
            myCommand.CommandType = CommandType.StoredProcedure;
            SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
            parameterRetVal.Direction = ParameterDirection.ReturnValue;
            myCommand.Parameters.Add(parameterRetVal);

            SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
            parameterIDX.Value = iIDX;
            myCommand.Parameters.Add(parameterIDX);

            SqlParameter parameterCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
            parameterCurrent.Value = iCurrent;
            myCommand.Parameters.Add(parameterCurrent);

            SqlParameter parameterStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
            parameterStatus.Value = iStatus;
            myCommand.Parameters.Add(parameterStatus);

            myConnection.Open();
            myCommand.ExecuteNonQuery();
            int iRetValue = (int)parameterRetVal.Value;
            myConnection.Close();
            return iRetValue;
        }
        #endregion
        /// <summary>
        /// Returns the IDX of a current record under parent iParent whose Name and CaseContent both
        /// equal the given values, or 0 when none matches. When several rows match, the key of the
        /// first row read is returned.
        /// </summary>
        public int FindByName(string connStr,string sName,
            string sContent,int iParent)
        {
			// The name has its apostrophes doubled and null treated as "", so O'Brien becomes
			// N'O''Brien'. The content goes through Helper.MakeGoodSqlValue before being embedded.
			string myQuery = "SELECT * from [DrugUsageCase] where XCurrent = 1"
                    + " AND XParent_IDX="+iParent.ToString()
					+" AND Name = N'"+(sName ?? "").Replace("'", "''")+"'"
                    +" AND CAST(CaseContent AS NVARCHAR(MAX)) = N'"+Com.Torvilio.XHelper.Helper.MakeGoodSqlValue(sContent)+"'";

            // A fresh object is used so that IDX stays at its default 0 when no row comes back,
            // and this object's fields are not overwritten by the lookup.
            DGDrugUsageCase bp = new DGDrugUsageCase();

            // Search by sql
            bp.GetDBbySql(connStr, myQuery,0,-1);
            return bp.IDX;
        }
        #region EditDB
        /// <summary>
        /// Saves each node of the chain. A node with IDX &gt; 0 is updated through
        /// DrugUsageCaseEdit; otherwise it is inserted through DrugUsageCaseAdd. With fCheckName
        /// set, IDX is first replaced by the key of an existing current row with the same name,
        /// content and parent, or by 0. It returns the first positive key returned.
        /// </summary>
        public int EditDB(string connStr, bool fChild, bool fCheckName)
        {
            int iRetValue = 0;
            int iFirst = 0;
			string myName = "";
			
			DGDrugUsageCase p = this;

			// As in AddDB, every node is forced onto the head's parent before the name check and
			// the save.
			int Parent_IDX = XParent_IDX;
            for (; p != null; p = p.next)
            {
				p.XParent_IDX = Parent_IDX;
                // This lookup can turn an unsaved node into an update of a matching row, or reset
                // a stale IDX to 0 and so cause an insert.
                if (fCheckName)
					p.IDX = FindByName(connStr,p.CaName,
                        p.CaseContent,p.XParent_IDX);
            
                SqlConnection myConnection = new SqlConnection(connStr);
                SqlConnection myConnection2 = new SqlConnection(connStr);
                myName = "DrugUsageCaseAdd";
                // The procedure is chosen per node, so one chain can mix inserts and updates.
                if (p.IDX > 0) myName = "DrugUsageCaseEdit";

                SqlCommand myCommand = new SqlCommand(myName, myConnection2);
                myCommand.CommandType = CommandType.StoredProcedure;

                SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
                parameterRetVal.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRetVal);

		
				p.XParent_TBL = "DrugUsageCaseType";
				p.XParent_OBJ = "DGDrugUsageCaseType";


                SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
                parameterXSource_IDX.Value = p.XSource_IDX;
                myCommand.Parameters.Add(parameterXSource_IDX);
                SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
                parameterXParent_IDX.Value = p.XParent_IDX;
                myCommand.Parameters.Add(parameterXParent_IDX);
                SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
                if (p.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value;
                else parameterXParent_TBL.Value = p.XParent_TBL;
                myCommand.Parameters.Add(parameterXParent_TBL);
                SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
                if (p.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value;
                else parameterXParent_OBJ.Value = p.XParent_OBJ;
                myCommand.Parameters.Add(parameterXParent_OBJ);
                SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
                if (p.XCreateTime == null) parameterXCreateTime.Value = DBNull.Value;
                else parameterXCreateTime.Value = p.XCreateTime;
                myCommand.Parameters.Add(parameterXCreateTime);
                SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
                if (p.XTime == null) parameterXTime.Value = DBNull.Value;
                else parameterXTime.Value = p.XTime;
                myCommand.Parameters.Add(parameterXTime);
                SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
                if (p.XOwner == null) parameterXOwner.Value = DBNull.Value;
                else parameterXOwner.Value = p.XOwner;
                myCommand.Parameters.Add(parameterXOwner);
                SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
                parameterXReadPrvg.Value = p.XReadPrvg;
                myCommand.Parameters.Add(parameterXReadPrvg);
                SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
                parameterXWritePrvg.Value = p.XWritePrvg;
                myCommand.Parameters.Add(parameterXWritePrvg);
                SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
                parameterXCurrent.Value = p.XCurrent;
                myCommand.Parameters.Add(parameterXCurrent);
                SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
                parameterXStatus.Value = p.XStatus;
                myCommand.Parameters.Add(parameterXStatus);
                SqlParameter parameterName = new SqlParameter("@Name", SqlDbType.NVarChar, 128);
                if (p.CaName == null) parameterName.Value = DBNull.Value;
                else parameterName.Value = p.CaName;
                myCommand.Parameters.Add(parameterName);
                SqlParameter parameterCaseContent = new SqlParameter("@CaseContent", SqlDbType.NText);
                if (p.CaseContent == null) parameterCaseContent.Value = DBNull.Value;
                else parameterCaseContent.Value = p.CaseContent;
                myCommand.Parameters.Add(parameterCaseContent);
                SqlParameter parameterPictureFile = new SqlParameter("@PictureFile", SqlDbType.NVarChar, 1024);
                if (p.CaPictureFile == null) parameterPictureFile.Value = DBNull.Value;
                else parameterPictureFile.Value = p.CaPictureFile;
                myCommand.Parameters.Add(parameterPictureFile);
                SqlParameter parameterVideoFile = new SqlParameter("@VideoFile", SqlDbType.NVarChar, 1024);
                if (p.CaVideoFile == null) parameterVideoFile.Value = DBNull.Value;
                else parameterVideoFile.Value = p.CaVideoFile;
                myCommand.Parameters.Add(parameterVideoFile);


				
                // Only the edit call receives @IDX; the add call gets the same parameter list
                // without it.
                if (p.IDX > 0)
                {
                    SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                    parameterIDX.Value = p.IDX;
                    myCommand.Parameters.Add(parameterIDX);
                }

                myConnection2.Open();
                myCommand.ExecuteNonQuery();
                myConnection2.Close();

                // The returned value becomes the node's IDX for both procedures, so a node that
                // was added keeps its new key for later saves.
                iRetValue = (int)parameterRetVal.Value;

                if ( iFirst <= 0 ) iFirst = iRetValue;
				p.IDX = iRetValue;
            }
            // Logs the procedure name of the last node processed, the head's name and the first
            // returned key.
            System.Console.WriteLine("DGDrugUsageCase {0} {1}  => {2}",
                myName , CaName, iFirst );
            return iFirst;
        }
        #endregion

        #region DeleteDB
        /// <summary>
        /// Deletes the records of the chain one by one through DrugUsageCaseDelete and returns 1.
        /// The first node with IDX 0 or less makes it return 0 at once. Nodes before that one are
        /// already deleted; later nodes are left alone. Local IDX values are not cleared.
        /// </summary>
        public int DeleteDB(string connStr, bool fChild)
        {
            DGDrugUsageCase p;
            for (p = this; p != null; p = p.next)
            {
				if ( p.IDX <= 0 ) return 0;
                SqlConnection myConnection = new SqlConnection(connStr);
				SqlCommand myCommand = new SqlCommand("DrugUsageCaseDelete",myConnection);

				myCommand.CommandType = CommandType.StoredProcedure;

				SqlParameter parameterRetVal = new SqlParameter("RETURN_VALUE", SqlDbType.Int,4);
                parameterRetVal.Direction = ParameterDirection.ReturnValue;
                myCommand.Parameters.Add(parameterRetVal);

	            SqlParameter parameterIDX = new SqlParameter("@IDX",SqlDbType.Int,4);
                parameterIDX.Value = p.IDX;
                myCommand.Parameters.Add(parameterIDX);


                myConnection.Open();
                myCommand.ExecuteNonQuery();
                myConnection.Close();
            }

            return 1;
        }
        #endregion
        #region GetDisplayStr
        /// <summary>
        /// Returns the key as text, followed by " : Name" when a current row with that key has a
        /// non-null name. For example, 42 with name "Aspirin case" gives "42 : Aspirin case", and a
        /// missing or non-current row gives just "42".
        /// </summary>
        public string GetDisplayStr(string connStr, int iID)
        {
            string myString = "";

            myString = "" + iID.ToString();

            string myQuery = "SELECT Name FROM DrugUsageCase WHERE XCurrent=1 AND IDX=" + iID.ToString();
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            // Each row read appends its name, so duplicate keys would produce one " : Name"
            // segment per row.
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) myString += " : " + myReader.GetString(0);
            }
            myReader.Close();
            myConnection.Close();
            return myString;
        }
        #endregion
        #region GetDB
        /// <summary>
        /// Loads the row with key iID into this object through GetDBbySql, without filtering on
        /// XCurrent. It always returns 1, even when no row exists, in which case this object keeps
        /// its previous values.
        /// </summary>
        public int GetDB(string connStr, int iID,int cLevel,int maxLevel)
        {
            string myQuery = "SELECT * FROM DrugUsageCase WHERE IDX=" + iID.ToString();
            GetDBbySql(connStr, myQuery,cLevel,maxLevel);
            return 1;
        }
        #endregion
        #region GetDBx
        /// <summary>
        /// Loads the row iID together with every other row that shares its XParent_IDX, in both
        /// cases without an XCurrent filter. The rows arrive in the order SQL Server returns them
        /// for the UNION ALL; the query has no ORDER BY.
        /// </summary>
        public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * FROM DrugUsageCase WHERE IDX=" + iID.ToString() +" UNION ALL "
            +"SELECT * FROM DrugUsageCase WHERE XPARENT_IDX IN " +
            " (SELECT XPARENT_IDX FROM DrugUsageCase WHERE IDX=" + iID.ToString() + ")"+
            " AND IDX != "+iID.ToString();
            GetDBbySql(connStr, myQuery,cLevel,maxLevel);
            return 1;
        }
        #endregion
        #region GetDBbyPar
        /// <summary>
        /// Loads all current records under parent iPar into this chain. With no rows this object is
        /// left unchanged.
        /// </summary>
        public int GetDBbyPar(string connStr, int iPar,int cLevel, int maxLevel)
        {
            string myQuery = "SELECT * from DrugUsageCase where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBbySql(connStr, myQuery,cLevel,maxLevel);
            return 1;
        }
        #endregion
        #region GetDBbySql
        /// <summary>
        /// Runs a query that must return the DrugUsageCase columns in table order, since fields are
        /// read by position 0 through 15. The first row fills this object, and each further row
        /// becomes a new node linked after the previous one. For example, rows with IDX 4, 7 and 9
        /// give this(4) then 7 then 9.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery,int cLevel, int maxLevel)
        {
            DGDrugUsageCase p;
            DGDrugUsageCase bpBefore = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iNum = 0;
            while (myReader.Read())
            {
                // The head object is reused rather than replaced, so callers keep their reference
                // to the first record.
                if (iNum == 0) p = this;
                else p = new DGDrugUsageCase();
                iNum++;
                if (bpBefore != null) bpBefore.next = p;

                // A NULL column leaves the field as it was: on this object that may be a value
                // left from earlier, and on new nodes it is the constructor default, such as the
                // current time for XCreateTime.
                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) p.CaName = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) p.CaseContent = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) p.CaPictureFile = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) p.CaVideoFile = myReader.GetString(15);
                bpBefore = p;
            }
            // The reader and connection are closed only on normal completion; an exception from
            // Read or a Get call propagates from here.
            myReader.Close();
            myConnection.Close();

            return 1;
        }
        #endregion

        #region Headobjects
    
        #region GetDBHeadFields
        /// <summary>
        /// Returns the 13 header columns in the exact order that GetDBHeadbySql reads them, for
        /// callers that compose their own header queries.
        /// </summary>
        public String GetDBHeadFields()
        {
            return "DrugUsageCase.IDX,DrugUsageCase.XSource_IDX,DrugUsageCase.XParent_IDX,DrugUsageCase.XParent_TBL,DrugUsageCase.XParent_OBJ,DrugUsageCase.XCreateTime,DrugUsageCase.XTime,DrugUsageCase.XOwner,DrugUsageCase.XReadPrvg,DrugUsageCase.XWritePrvg,DrugUsageCase.XCurrent,DrugUsageCase.XStatus,DrugUsageCase.Name";
        }
        #endregion

        #region GetDBHead
        /// <summary>
        /// Loads only the header columns of record iID into this object, with no XCurrent filter;
        /// content fields keep their previous values.
        /// </summary>
        public int GetDBHead(string connStr, int iID,int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DrugUsageCase.IDX,DrugUsageCase.XSource_IDX,DrugUsageCase.XParent_IDX,DrugUsageCase.XParent_TBL,DrugUsageCase.XParent_OBJ,DrugUsageCase.XCreateTime,DrugUsageCase.XTime,DrugUsageCase.XOwner,DrugUsageCase.XReadPrvg,DrugUsageCase.XWritePrvg,DrugUsageCase.XCurrent,DrugUsageCase.XStatus,DrugUsageCase.Name FROM DrugUsageCase WHERE IDX=" + iID.ToString();
            GetDBHeadbySql(connStr, myQuery,cLevel,maxLevel);
            return 1;
        }
        #endregion
        #region GetDBHeadbyPar
        /// <summary>
        /// Header-only load of all current records under parent iPar.
        /// </summary>
        public int GetDBHeadbyPar(string connStr, int iPar,int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DrugUsageCase.IDX,DrugUsageCase.XSource_IDX,DrugUsageCase.XParent_IDX,DrugUsageCase.XParent_TBL,DrugUsageCase.XParent_OBJ,DrugUsageCase.XCreateTime,DrugUsageCase.XTime,DrugUsageCase.XOwner,DrugUsageCase.XReadPrvg,DrugUsageCase.XWritePrvg,DrugUsageCase.XCurrent,DrugUsageCase.XStatus,DrugUsageCase.Name from DrugUsageCase where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery,cLevel,maxLevel);
            return 1;
        }
        #endregion
        #region GetDBHeadbyFilter
        /// <summary>
        /// sFilter is appended right after the table name, so it must supply its own WHERE clause.
        /// For example, "WHERE Name LIKE N'A%'" becomes "... from DrugUsageCase WHERE Name LIKE
        /// N'A%' AND DrugUsageCase.XCurrent = 1". An empty or null filter gives "WHERE
        /// DrugUsageCase.XCurrent = 1".
        /// </summary>
        public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT DrugUsageCase.IDX,DrugUsageCase.XSource_IDX,DrugUsageCase.XParent_IDX,DrugUsageCase.XParent_TBL,DrugUsageCase.XParent_OBJ,DrugUsageCase.XCreateTime,DrugUsageCase.XTime,DrugUsageCase.XOwner,DrugUsageCase.XReadPrvg,DrugUsageCase.XWritePrvg,DrugUsageCase.XCurrent,DrugUsageCase.XStatus,DrugUsageCase.Name from DrugUsageCase ";
            if ( sFilter != null && sFilter != "" ) myQuery += sFilter + " AND DrugUsageCase.XCurrent = 1";
            else myQuery += " WHERE DrugUsageCase.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery,cLevel,maxLevel);
            return 1;
        }
        #endregion
        #region GetDBHeadbyFilterX
        /// <summary>
        /// Header-only load where the base query already ends with "WHERE XCurrent = 1", so sFilter
        /// must start with a connector such as "AND XParent_IDX = 5". IsDistinct adds DISTINCT and
        /// nMax &gt; 0 adds TOP nMax: with both set to true and 10 the query starts "SELECT
        /// DISTINCT TOP 10", which is the order T-SQL requires.
        /// </summary>
        public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel)
        {
            string myQuery = "SELECT ";
            if ( IsDistinct ) myQuery += " DISTINCT";
            if ( nMax > 0 ) myQuery += " TOP "+nMax.ToString();
            myQuery += " DrugUsageCase.IDX,DrugUsageCase.XSource_IDX,DrugUsageCase.XParent_IDX,DrugUsageCase.XParent_TBL,DrugUsageCase.XParent_OBJ,DrugUsageCase.XCreateTime,DrugUsageCase.XTime,DrugUsageCase.XOwner,DrugUsageCase.XReadPrvg,DrugUsageCase.XWritePrvg,DrugUsageCase.XCurrent,DrugUsageCase.XStatus,DrugUsageCase.Name from DrugUsageCase WHERE XCurrent = 1 ";
            if ( sFilter != null && sFilter != "" ) myQuery += sFilter + " AND DrugUsageCase.XCurrent = 1";

            GetDBHeadbySql(connStr, myQuery,cLevel,maxLevel);
            return 1;
        }
        #endregion
        #region GetDBHeadbySqlX
        /// <summary>
        /// Replaces every $HEADFIELDS token in a caller's query with the header column list. The
        /// caller must keep those columns first and in that order, because GetDBHeadbySql reads
        /// them by position.
        /// </summary>
        public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
        {
            string myQuery = sQuery.Replace("$HEADFIELDS", "DrugUsageCase.IDX,DrugUsageCase.XSource_IDX,DrugUsageCase.XParent_IDX,DrugUsageCase.XParent_TBL,DrugUsageCase.XParent_OBJ,DrugUsageCase.XCreateTime,DrugUsageCase.XTime,DrugUsageCase.XOwner,DrugUsageCase.XReadPrvg,DrugUsageCase.XWritePrvg,DrugUsageCase.XCurrent,DrugUsageCase.XStatus,DrugUsageCase.Name");

            GetDBHeadbySql(connStr, myQuery,cLevel,maxLevel);
            return 1;
        }
        #endregion
        #region GetDBHeadbySql
        /// <summary>
        /// Works like GetDBbySql but reads only positions 0 to 12. It adds HeaderOnly to the stored
        /// status, so a row stored with status s loads as s + HeaderOnly, and leaves CaseContent
        /// and the file fields as they were.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
        {
            DGDrugUsageCase p;
            DGDrugUsageCase bpBefore = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iNum = 0;
            while (myReader.Read())
            {
                if (iNum == 0) p = this;
                else p = new DGDrugUsageCase();
                iNum++;
                if (bpBefore != null) bpBefore.next = p;

                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) p.CaName = myReader.GetString(12);
                bpBefore = p;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }
        #endregion
        #region GetDBHeadbySql
        /// <summary>
        /// Same header-only chaining, but also adds every node, starting with this object, to
        /// aList. The caller gets both a linked chain and an indexable list of the same objects.
        /// </summary>
        public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsageCase p;
            DGDrugUsageCase bpBefore = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iNum = 0;
            while (myReader.Read())
            {
                if (iNum == 0) p = this;
                else p = new DGDrugUsageCase();
                iNum++;
                if (bpBefore != null) bpBefore.next = p;

                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
				if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
                if (!myReader.IsDBNull(12)) p.CaName = myReader.GetString(12);
                aList.Add(p);
                bpBefore = p;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }
        #endregion

    #endregion
    
        #region GetDBbySql2
        /// <summary>
        /// Full-column version of the list-filling loader: nodes are linked through next exactly as
        /// in GetDBbySql and also added to aList in row order.
        /// </summary>
        public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
        {
            DGDrugUsageCase p;
            DGDrugUsageCase bpBefore = null;
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            int iNum = 0;
            while (myReader.Read())
            {
                if (iNum == 0) p = this;
                else p = new DGDrugUsageCase();
                iNum++;
                if (bpBefore != null) bpBefore.next = p;

                if (!myReader.IsDBNull(0)) p.IDX = myReader.GetInt32(0);
                if (!myReader.IsDBNull(1)) p.XSource_IDX = myReader.GetInt32(1);
                if (!myReader.IsDBNull(2)) p.XParent_IDX = myReader.GetInt32(2);
                if (!myReader.IsDBNull(3)) p.XParent_TBL = myReader.GetString(3);
                if (!myReader.IsDBNull(4)) p.XParent_OBJ = myReader.GetString(4);
                if (!myReader.IsDBNull(5)) p.XCreateTime = myReader.GetDateTime(5);
                if (!myReader.IsDBNull(6)) p.XTime = myReader.GetDateTime(6);
                if (!myReader.IsDBNull(7)) p.XOwner = myReader.GetString(7);
                if (!myReader.IsDBNull(8)) p.XReadPrvg = myReader.GetInt32(8);
                if (!myReader.IsDBNull(9)) p.XWritePrvg = myReader.GetInt32(9);
                if (!myReader.IsDBNull(10)) p.XCurrent = myReader.GetInt32(10);
                if (!myReader.IsDBNull(11)) p.XStatus = myReader.GetInt32(11);
                if (!myReader.IsDBNull(12)) p.CaName = myReader.GetString(12);
                if (!myReader.IsDBNull(13)) p.CaseContent = myReader.GetString(13);
                if (!myReader.IsDBNull(14)) p.CaPictureFile = myReader.GetString(14);
                if (!myReader.IsDBNull(15)) p.CaVideoFile = myReader.GetString(15);
                aList.Add(p);
                bpBefore = p;
            }
            myReader.Close();
            myConnection.Close();

            return 1;
        }
        #endregion
        #region Find
        /// <summary>
        /// Adds to aList the key of every current record whose name equals sValue. Apostrophes are
        /// doubled and null is treated as an empty name, and rows with a NULL key are skipped.
        /// Existing entries in aList are kept.
        /// </summary>
        public void FindByName(string connStr, string sValue, ArrayList aList)
        {
            string myQuery = "SELECT IDX from DrugUsageCase where XCurrent = 1 AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
            SqlConnection myConnection = new SqlConnection(connStr);
            SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
            myConnection.Open();
            SqlDataReader myReader = myCommand.ExecuteReader();
            while (myReader.Read())
            {
                if (!myReader.IsDBNull(0)) aList.Add(myReader.GetInt32(0));
            }
            myReader.Close();
            myConnection.Close();
        }
        /// <summary>
        /// Loads every current record named sValue into this chain. When none match, this object is
        /// left unchanged.
        /// </summary>
        public void FindByName(string connStr, string sValue)
        {
            string myQuery = "SELECT * from DrugUsageCase where XCurrent = 1 AND Name = N'" + (sValue ?? "").Replace("'", "''") + "'";
            GetDBbySql(connStr, myQuery, 0, -1);
        }
        #endregion
        /// <summary>
        /// Walks next to the final node. The head itself is returned when the chain has one
        /// element.
        /// </summary>
        public DGDrugUsageCase GetLast()
        {
            DGDrugUsageCase p;
            for (p = this; p != null; p = p.next)
            {
                if ( p.next == null ) return p;
            }
            return null;
        }
        /// <summary>
        /// Copies every field except IDX and aParent from the chain starting at bp into this chain.
        /// This object takes bp's first record, and a new node is created and linked for each
        /// further record. The copies therefore have IDX 0, except the head, which keeps its own
        /// key. It returns 0 for a null bp and 1 otherwise.
        /// </summary>
        public int XCopy(DGDrugUsageCase bp)
        {
            if (bp == null) return 0;
            int iFirst = 0;
            DGDrugUsageCase bpBefore = null;
            DGDrugUsageCase p = this;
            DGDrugUsageCase t;
            for (t = bp; t != null; t = t.next)
            {
                // iFirst counts the records copied. A new node is created only from the second
                // record on, which replaces this object's old tail. When bp has a single record,
                // the old next is kept.
                if ( iFirst != 0 )
                {
                    p = new DGDrugUsageCase();
                    bpBefore.next = p;
                }
                iFirst++;
                p.XSource_IDX = t.XSource_IDX;
                p.XParent_IDX = t.XParent_IDX;
                p.XParent_TBL = t.XParent_TBL;
                p.XParent_OBJ = t.XParent_OBJ;
                p.XCreateTime = t.XCreateTime;
                p.XTime = t.XTime;
                p.XOwner = t.XOwner;
                p.XReadPrvg = t.XReadPrvg;
                p.XWritePrvg = t.XWritePrvg;
                p.XCurrent = t.XCurrent;
                p.XStatus = t.XStatus;
                p.CaName = t.CaName;
                p.CaseContent = t.CaseContent;
                p.CaPictureFile = t.CaPictureFile;
                p.CaVideoFile = t.CaVideoFile;
                bpBefore = p;
            }
            return 1;
        }
        #region ToString
        /// <summary>
        /// Plain-text dump with nind leading spaces per line. iopt &gt; 0 adds the header fields,
        /// and the following nodes are appended after a blank line.
        /// </summary>
        public string ToString(int nind, int iopt)
        {
            string myString = "";

            // A node with IDX 0 or less yields "" and, because recursion happens only below this
            // check, hides every node after it.
            if ( IDX <= 0 ) return myString;

            string nindString="";
            for ( int i=0; i < nind; i++ ) nindString += " ";
            myString += nindString+"*IDX: "+IDX.ToString()+"\r\n";
            if ( iopt > 0 )
            {
                myString += nindString+"XSource_IDX: "+XSource_IDX.ToString()+"\r\n";
                myString += nindString+"XParent_IDX: "+XParent_IDX.ToString()+"\r\n";
                myString += nindString+"XParent_TBL: "+XParent_TBL+"\r\n";
                myString += nindString+"XParent_OBJ: "+XParent_OBJ+"\r\n";
                if ( XCreateTime != null ) myString += nindString+"XCreateTime: "
                    +XCreateTime.ToString()+"\r\n";
                if ( XTime != null ) myString += nindString+"XTime: "
                    +XTime.ToString()+"\r\n";
                if ( XOwner != null ) myString += nindString+"XOwner: "+XOwner+"\r\n";
                myString += nindString+"XReadPrvg: "+XReadPrvg.ToString()+"\r\n";
                myString += nindString+"XWritePrvg: "+XWritePrvg.ToString()+"\r\n";
                myString += nindString+"XCurrent: "+XCurrent.ToString()+"\r\n";
                myString += nindString+"XStatus: "+XStatus.ToString()+"\r\n";
            }
            myString += nindString + "Name: " + CaName + "\r\n";
            myString += nindString + "CaseContent: " + CaseContent + "\r\n";
            myString += nindString + "PictureFile: " + CaPictureFile + "\r\n";
            myString += nindString + "VideoFile: " + CaVideoFile + "\r\n";

            if ( next != null ) myString += "\r\n"+next.ToString(nind,iopt);
            return myString;
        }
        /// <summary>
        /// HTML rendering with nind non-breaking spaces as the indent. Each record gets a heading
        /// linked to "DGDrugUsageCase:IDX" and its four content fields, HTML-encoded. It stops,
        /// like ToString, at the first node with IDX 0 or less.
        /// </summary>
        public string ToHTML(int nind)
        {
            string myString = "";

            if (IDX <= 0) return myString;

            string nindString = "";
            for (int i = 0; i < nind; i++) nindString += "&nbsp;";
            myString += "<P class=\"MsoNormal\"><span>"+nindString+"<b>*DrugUsageCase: </b></span><a href=\"DGDrugUsageCase:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
            myString += "<P class=\"MsoNormal\"><span>"+nindString+"&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(CaName) + "</span></P>";
            myString += "<P class=\"MsoNormal\"><span>"+nindString+"&nbsp;&nbsp;<b>CaseContent: </b>" + System.Net.WebUtility.HtmlEncode(CaseContent) + "</span></P>";
            myString += "<P class=\"MsoNormal\"><span>"+nindString+"&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CaPictureFile) + "</span></P>";
            myString += "<P class=\"MsoNormal\"><span>"+nindString+"&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CaVideoFile) + "</span></P>";

            if (next != null) myString += next.ToHTML(nind);
            return myString;
    
        }
        /// <summary>
        /// Text rendering where each record's heading carries a
        /// "&lt;&lt;IDX@DGDrugUsageCase:IDX&gt;&gt;" marker. For example, IDX 12 gives
        /// "*DrugUsageCase:&lt;&lt;12@DGDrugUsageCase:12&gt;&gt;". The content fields follow,
        /// indented two extra spaces, and the following nodes are appended without a separator
        /// line.
        /// </summary>
        public string ToTagString(int nind)
        {
            string myString = "";

            if (IDX <= 0) return myString;

            string nindString = "";
            for (int i = 0; i < nind; i++) nindString += " ";
            myString += nindString + "*DrugUsageCase:<<" + IDX.ToString() + "@DGDrugUsageCase:" + IDX.ToString() + ">>\r\n";
            myString += nindString + "  Name: " + CaName + "\r\n";
            myString += nindString + "  CaseContent: " + CaseContent + "\r\n";
            myString += nindString + "  PictureFile: " + CaPictureFile + "\r\n";
            myString += nindString + "  VideoFile: " + CaVideoFile + "\r\n";

            if (next != null) myString += next.ToTagString(nind);
            return myString;
    
        }
        #endregion
    }
}
