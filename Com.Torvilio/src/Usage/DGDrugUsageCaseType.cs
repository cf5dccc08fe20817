/*
 * Maps rows of the DrugUsageCaseType table to objects linked into a chain through next, each able
 * to hold a child DGDrugUsageCase chain and a loaded DGDrugUsageSection parent. Readers run a
 * query, fill this instance from the first row and append new instances for later rows, then load
 * children while cLevel+1 stays below maxLevel. Writers walk the chain from this node, call one
 * stored procedure per node on its own connection, stamp the parent table and object names, and
 * pass each node's new ID down to its children as their parent ID. Text writers walk the same
 * chain and child tree to build XML, plain text, HTML or tagged output.
 */
using System;
using System.Data.SqlClient;
using System.Collections;
using Com.Torvilio.XHelper;
using Com.Torvilio.MDGlobal;

namespace Com.Torvilio.Usage
{
	/// <summary>
	/// DGDrugUsageCaseType: object class for table DrugUsageCaseType
	/// </summary>
	[Serializable]
	public class DGDrugUsageCaseType
	{
		// Local variables
		public int IDX;
		/// <summary>
		/// Header columns read from ordinals 1 to 11 by every reader, and sent by AddDB and EditDB
		/// as stored procedure parameters of the same names.
		/// </summary>
		public int XSource_IDX;
		public int XParent_IDX;
		public string XParent_TBL;
		public string XParent_OBJ;
		public DateTime? XCreateTime;
		public DateTime? XTime;
		public string XOwner;
		public int XReadPrvg;
		public int XWritePrvg;
		public int XCurrent;
		public int XStatus;
		/// <summary>
		/// Content columns at ordinals 12 to 14; the header-only readers never touch these, so they
		/// keep whatever values the object already had.
		/// </summary>
		public string CtName;
		public string CtPictureFile;
		public string CtVideoFile;
		/// <summary>
		/// Head of the child chain whose XParent_IDX is this node's IDX; readers fill it only when
		/// the depth rule allows, and writers save or delete it only when fChild is true.
		/// </summary>
		public DGDrugUsageCase aDrugUsageCase;
		/// <summary>
		/// Sibling link; most methods treat the instance they are called on as the head and walk
		/// next until null, so calling them on a middle node skips the nodes before it.
		/// </summary>
		public DGDrugUsageCaseType next;
		/// <summary>
		/// Visits every node from this one to the end and hands the same list to each node's child
		/// chain; nodes with no child are skipped and nothing is done to the nodes themselves.
		/// </summary>
		public void ResetLink(System.Collections.Generic.List<SubjectXX> aList)
		{
			for(DGDrugUsageCaseType aDGDrugUsageCaseType = this; aDGDrugUsageCaseType != null; aDGDrugUsageCaseType = aDGDrugUsageCaseType.next)
			{
				if(aDGDrugUsageCaseType.aDrugUsageCase != null) aDGDrugUsageCaseType.aDrugUsageCase.ResetLink(aList);
			}
		}
	
	
		/// <summary>
		/// Filled only by GetParentData; it stays null, or keeps an earlier load, otherwise.
		/// </summary>
		public DGDrugUsageSection aParent=null;
	
		/// <summary>
		/// Stamps both times with the local clock, takes owner and privileges from MDGVar and sets
		/// status to Actived, so a new object can go straight to AddDB; IDX stays 0, which EditDB
		/// reads as "insert".
		/// </summary>
		public DGDrugUsageCaseType() 
		{
			XCreateTime = System.DateTime.Now;
			XTime = System.DateTime.Now;
			XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}
	
		/// <summary>
		/// Repeats the constructor's stamping on an existing object; IDX, parent link, content
		/// fields, children and next are left untouched.
		/// </summary>
		public void Init()
		{
			XCreateTime = System.DateTime.Now;
			XTime = System.DateTime.Now;
			XOwner = MDGVar.CurrentUserID;
			XReadPrvg = MDGVar.ReadPrivilege;
			XWritePrvg = MDGVar.WritePrivilege;
			XCurrent = (int)MDGVar.XCurrent.Current;
			XStatus = (int)RecordStatusEnum.Actived;
		}
		///<summary> Get Parent Object = DGDrugUsageSection, XParent_TBL="DrugUsageSection"</summary>
		public void GetParentData(string connStr, int cLevel, int maxLevel)
		{
			// Parent is a DrugUsageSection object
			if(XParent_IDX>0)
			{
				// Runs only for a positive parent ID; with 0 or less, aParent keeps its previous
				// value. The same cLevel and maxLevel are passed on, so the parent loads to the
				// depth the caller chose.
				aParent = new DGDrugUsageSection();
				aParent.GetDB(connStr,XParent_IDX,cLevel,maxLevel);
			}
		}
		
		public string GetParentStr(string connStr)
		{
			if(XParent_IDX>0)
			{
				DGDrugUsageSection aDGDrugUsageSection = new DGDrugUsageSection();
				// A new DGDrugUsageSection is used only to build the text, and aParent is left
				// unchanged; with no parent ID the result is an empty string.
				return aDGDrugUsageSection.GetDisplayStr(connStr, XParent_IDX);
			}
			return "";
		}
		///<summary> Make XML string</summary>
		public string ToXML(int iOne, String sTag, int iHead)
		{
			// Output is an optional sTag wrapper, a DGDrugUsageCaseType element holding a
			// self-closing DGDrugUsageCaseTypetop element of attributes, the child list, and then
			// the siblings. Example: IDX 5, iHead 0, CtName "A&B", no child, no next and empty
			// sTag give "<DGDrugUsageCaseType> <DGDrugUsageCaseTypetop IDX='5' Name='A&amp;B'
			// /></DGDrugUsageCaseType> ".
			string strXML = "";
			if(sTag != "" && sTag != null)
			{
				strXML = strXML + "<" + sTag + "> ";
			}
			strXML = strXML + "<DGDrugUsageCaseType> ";
			// Header information
			strXML = strXML + "<DGDrugUsageCaseTypetop ";
			strXML = strXML + "IDX='" + IDX.ToString() + "' ";
			// Header attributes appear only when iHead is above 0; the two times use the default
			// DateTime text of the current culture.
			if (iHead > 0)
			{
				strXML = strXML + "XSource_IDX='" + XSource_IDX.ToString() + "' ";
				strXML = strXML + "XParent_IDX='" + XParent_IDX.ToString() + "' ";
				strXML = strXML + "XParent_TBL='" + XParent_TBL + "' ";
				strXML = strXML + "XParent_OBJ='" + XParent_OBJ + "' ";
				if(XCreateTime != null) strXML = strXML + "XCreateTime='" + XCreateTime + "' ";
				if(XTime != null) strXML = strXML + "XTime='" + XTime + "' ";
				if(XOwner != null) strXML = strXML + "XOwner='" + XOwner + "' ";
				strXML = strXML + "XReadPrvg='" + XReadPrvg.ToString() + "' ";
				strXML = strXML + "XWritePrvg='" + XWritePrvg.ToString() + "' ";
				strXML = strXML + "XCurrent='" + XCurrent.ToString() + "' ";
				strXML = strXML + "XStatus='" + XStatus.ToString() + "' ";
			}
			// Content attributes drop the Ct prefix and are left out entirely when null.
			// SecurityElement.Escape turns <, >, &, " and ' into entities, so a value cannot end
			// the single-quoted attribute early.
			if(CtName != null) strXML = strXML + "Name='" + System.Security.SecurityElement.Escape(CtName) + "' ";
			if(CtPictureFile != null) strXML = strXML + "PictureFile='" + System.Security.SecurityElement.Escape(CtPictureFile) + "' ";
			if(CtVideoFile != null) strXML = strXML + "VideoFile='" + System.Security.SecurityElement.Escape(CtVideoFile) + "' ";
			strXML = strXML + "/>";
			// The child chain is wrapped in a DrugUsageCaseList tag and gets the same iOne and
			// iHead.
			if(aDrugUsageCase != null) strXML = strXML + aDrugUsageCase.ToXML(iOne, "DrugUsageCaseList", iHead); 
			strXML = strXML + "</DGDrugUsageCaseType> ";
			// With iOne 0 the whole sibling chain follows this node's closing tag, still inside
			// the outer sTag, since siblings get an empty tag; any other iOne writes only this
			// node.
			if(iOne == 0) { if (next != null) strXML = strXML + " " + next.ToXML(iOne,"",iHead); }
			if(sTag != "" && sTag != null)
			{
				strXML = strXML + "</" + sTag + "> ";
			}			
			return strXML;	
		}
	
		
		
		///<summary> Insert DrugUsageCaseType object information into database </summary>
		public int AddDB(string connStr, Boolean fChild, Boolean fCheckName)
		{
			// Inserts every node from this one through DrugUsageCaseTypeAdd and returns the first
			// positive ID the procedure gives back. Example: three nodes given IDs 10, 11 and 12
			// return 10. fCheckName is only passed on to the children.
			int iID = 0;
			int iLastID = 0;
			String SqlCmd = "";
			
			for(DGDrugUsageCaseType ap1 = this ; ap1 != null ; ap1 = ap1.next){
			// Every node is placed under this node's XParent_IDX before its insert, so all
			// siblings share the head's parent.
			ap1.XParent_IDX = XParent_IDX;			

			// Create database connection
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand sqlCmd = new SqlCommand("DrugUsageCaseTypeAdd", conn);
			sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;

			// Prepare parameters for return value
			SqlParameter myRetVal = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int,4);
			myRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
			sqlCmd.Parameters.Add(myRetVal);
			
			// Prepare parameters
			ap1.XParent_TBL = "DrugUsageSection";
			ap1.XParent_OBJ = "DGDrugUsageSection";
			SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
			pXSource_IDX.Value = ap1.XSource_IDX;
			sqlCmd.Parameters.Add(pXSource_IDX);
			SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
			pXParent_IDX.Value = ap1.XParent_IDX;
			sqlCmd.Parameters.Add(pXParent_IDX);
			SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
			if(ap1.XParent_TBL == null) pXParent_TBL.Value = DBNull.Value;
			else pXParent_TBL.Value = ap1.XParent_TBL;
			sqlCmd.Parameters.Add(pXParent_TBL);
			SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
			if(ap1.XParent_OBJ == null) pXParent_OBJ.Value = DBNull.Value;
			else pXParent_OBJ.Value = ap1.XParent_OBJ;
			sqlCmd.Parameters.Add(pXParent_OBJ);
			SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
			if(ap1.XCreateTime == null) pXCreateTime.Value = DBNull.Value;
			else pXCreateTime.Value = ap1.XCreateTime;
			sqlCmd.Parameters.Add(pXCreateTime);
			SqlParameter pXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
			if(ap1.XTime == null) pXTime.Value = DBNull.Value;
			else pXTime.Value = ap1.XTime;
			sqlCmd.Parameters.Add(pXTime);
			SqlParameter pXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
			if(ap1.XOwner == null) pXOwner.Value = DBNull.Value;
			else pXOwner.Value = ap1.XOwner;
			sqlCmd.Parameters.Add(pXOwner);
			SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
			pXReadPrvg.Value = ap1.XReadPrvg;
			sqlCmd.Parameters.Add(pXReadPrvg);
			SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
			pXWritePrvg.Value = ap1.XWritePrvg;
			sqlCmd.Parameters.Add(pXWritePrvg);
			SqlParameter pXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			pXCurrent.Value = ap1.XCurrent;
			sqlCmd.Parameters.Add(pXCurrent);
			SqlParameter pXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			pXStatus.Value = ap1.XStatus;
			sqlCmd.Parameters.Add(pXStatus);
			// The declared sizes set the widths sent to the server: 32 characters for the name and
			// 1024 for each file path.
			SqlParameter pName = new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 32);
			if(ap1.CtName == null) pName.Value = DBNull.Value;
			else pName.Value = ap1.CtName;
			sqlCmd.Parameters.Add(pName);
			SqlParameter pPictureFile = new SqlParameter("@PictureFile", System.Data.SqlDbType.NVarChar, 1024);
			if(ap1.CtPictureFile == null) pPictureFile.Value = DBNull.Value;
			else pPictureFile.Value = ap1.CtPictureFile;
			sqlCmd.Parameters.Add(pPictureFile);
			SqlParameter pVideoFile = new SqlParameter("@VideoFile", System.Data.SqlDbType.NVarChar, 1024);
			if(ap1.CtVideoFile == null) pVideoFile.Value = DBNull.Value;
			else pVideoFile.Value = ap1.CtVideoFile;
			sqlCmd.Parameters.Add(pVideoFile);

			// Open database connection (Retrieve)
			conn.Open();

			// Execute
			sqlCmd.ExecuteNonQuery();

			// The connection is closed before the return value is read; a ReturnValue parameter is
			// filled once execution finishes, so the value is still there.
			conn.Close();

			// Retrieve result
			iID = (int)(myRetVal.Value);
			// The procedure's return value becomes the node's IDX, which later writes use to pick
			// edit over insert.
			ap1.IDX = iID;
			// Children are saved only after this node's ID is known, since that ID becomes their
			// XParent_IDX; they go through their own EditDB, not AddDB.
			if(fChild)
			{
				if(ap1.aDrugUsageCase != null)
				{
					ap1.aDrugUsageCase.XParent_IDX = iID;
					ap1.aDrugUsageCase.EditDB(connStr, fChild, fCheckName);
				}
					
			}
			
			// Only the first positive ID is kept; a node returning 0 or less leaves iLastID to be
			// set by a later node.
			if(iLastID <= 0) iLastID = iID;
		}
			return iLastID;
		}
		

		///<summary> Copy DrugUsageCaseType object information into database </summary>
		public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
		{
			// A non-positive ID returns 0 with no database call. Otherwise DrugUsageCaseTypeCopy
			// gets the source ID with the XCurrent and XStatus values for the copy, and its return
			// value is passed back; this object's fields are not changed.
			if(iIDX <= 0) return 0;
			// Create database connection
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand sqlCmd = new SqlCommand("DrugUsageCaseTypeCopy", conn);
			sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;

			// Prepare parameters for return value
			SqlParameter myRetVal = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int,4);
			myRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
			sqlCmd.Parameters.Add(myRetVal);

			// Prepare parameters
			SqlParameter pIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			pIDX.Value = iIDX;
			sqlCmd.Parameters.Add(pIDX);
			SqlParameter pXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			pXCurrent.Value = iCurrent;
			sqlCmd.Parameters.Add(pXCurrent);
			SqlParameter pXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			pXStatus.Value = iStatus;
			sqlCmd.Parameters.Add(pXStatus);

			// Open database connection (Retrieve)
			conn.Open();

			// Execute
			sqlCmd.ExecuteNonQuery();

			// Here the value is read before Close; either order works because it is set once
			// execution ends.
			int iOutput = (int)(myRetVal.Value);
			conn.Close();
			return iOutput;
		}
		///<summary> Return the ID of the given DrugUsageCaseType object </summary>
		public int CheckNameDB(string connStr, DGDrugUsageCaseType ap)
		{
			// Gives back the IDX already on ap without any query, and connStr is not used, so in
			// EditDB a true fCheckName leaves each IDX as it was.
			return ap.IDX;
		}

	
		///<summary> Update DrugUsageCaseType object information into database </summary>
		public int EditDB(string connStr, Boolean fChild, Boolean fCheckName)
		{
			// For each node, picks DrugUsageCaseTypeEdit when IDX is positive and
			// DrugUsageCaseTypeAdd otherwise, sends the same fields, stores the returned value in
			// IDX and returns the first positive one. Example: a chain with IDX 7 and 0 edits
			// record 7, inserts the second node and gives it the new ID.
			DGDrugUsageCaseType ap1 = this;
			int iID = 0;
			int iLastID = 0;
			String SqlCmd = "";
			
			for(;ap1!=null;ap1 = ap1.next)
			{
			// As in AddDB, every sibling is put under the head's parent ID.
			ap1.XParent_IDX = XParent_IDX;								
			if(fCheckName) ap1.IDX = CheckNameDB(connStr, ap1);

			// Create database connection
			SqlConnection conn = new SqlConnection(connStr);
			SqlConnection conn1 = new SqlConnection(connStr);
			// The procedure is chosen again for each node; SqlCmd keeps the last choice, which is
			// what the console line at the end prints.
			if(ap1.IDX > 0) SqlCmd = "DrugUsageCaseTypeEdit";
			else SqlCmd = "DrugUsageCaseTypeAdd";
			SqlCommand sqlCmd = new SqlCommand(SqlCmd, conn1);
			sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;

			// Prepare parameters for return value
			SqlParameter myRetVal = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int,4);
			myRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
			sqlCmd.Parameters.Add(myRetVal);

			// Prepare parameters
			ap1.XParent_TBL = "DrugUsageSection";
			ap1.XParent_OBJ = "DGDrugUsageSection";
			SqlParameter pXSource_IDX = new SqlParameter("@XSource_IDX", System.Data.SqlDbType.Int, 4);
			pXSource_IDX.Value = ap1.XSource_IDX;
			sqlCmd.Parameters.Add(pXSource_IDX);
			SqlParameter pXParent_IDX = new SqlParameter("@XParent_IDX", System.Data.SqlDbType.Int, 4);
			pXParent_IDX.Value = ap1.XParent_IDX;
			sqlCmd.Parameters.Add(pXParent_IDX);
			SqlParameter pXParent_TBL = new SqlParameter("@XParent_TBL", System.Data.SqlDbType.NVarChar, 64);
			if(ap1.XParent_TBL == null) pXParent_TBL.Value = DBNull.Value;
			else pXParent_TBL.Value = ap1.XParent_TBL;
			sqlCmd.Parameters.Add(pXParent_TBL);
			SqlParameter pXParent_OBJ = new SqlParameter("@XParent_OBJ", System.Data.SqlDbType.NVarChar, 64);
			if(ap1.XParent_OBJ == null) pXParent_OBJ.Value = DBNull.Value;
			else pXParent_OBJ.Value = ap1.XParent_OBJ;
			sqlCmd.Parameters.Add(pXParent_OBJ);
			SqlParameter pXCreateTime = new SqlParameter("@XCreateTime", System.Data.SqlDbType.DateTime, 8);
			if(ap1.XCreateTime == null) pXCreateTime.Value = DBNull.Value;
			else pXCreateTime.Value = ap1.XCreateTime;
			sqlCmd.Parameters.Add(pXCreateTime);
			SqlParameter pXTime = new SqlParameter("@XTime", System.Data.SqlDbType.DateTime, 8);
			if(ap1.XTime == null) pXTime.Value = DBNull.Value;
			else pXTime.Value = ap1.XTime;
			sqlCmd.Parameters.Add(pXTime);
			SqlParameter pXOwner = new SqlParameter("@XOwner", System.Data.SqlDbType.NVarChar, 64);
			if(ap1.XOwner == null) pXOwner.Value = DBNull.Value;
			else pXOwner.Value = ap1.XOwner;
			sqlCmd.Parameters.Add(pXOwner);
			SqlParameter pXReadPrvg = new SqlParameter("@XReadPrvg", System.Data.SqlDbType.Int, 4);
			pXReadPrvg.Value = ap1.XReadPrvg;
			sqlCmd.Parameters.Add(pXReadPrvg);
			SqlParameter pXWritePrvg = new SqlParameter("@XWritePrvg", System.Data.SqlDbType.Int, 4);
			pXWritePrvg.Value = ap1.XWritePrvg;
			sqlCmd.Parameters.Add(pXWritePrvg);
			SqlParameter pXCurrent = new SqlParameter("@XCurrent", System.Data.SqlDbType.Int, 4);
			pXCurrent.Value = ap1.XCurrent;
			sqlCmd.Parameters.Add(pXCurrent);
			SqlParameter pXStatus = new SqlParameter("@XStatus", System.Data.SqlDbType.Int, 4);
			pXStatus.Value = ap1.XStatus;
			sqlCmd.Parameters.Add(pXStatus);
			SqlParameter pName = new SqlParameter("@Name", System.Data.SqlDbType.NVarChar, 32);
			if(ap1.CtName == null) pName.Value = DBNull.Value;
			else pName.Value = ap1.CtName;
			sqlCmd.Parameters.Add(pName);
			SqlParameter pPictureFile = new SqlParameter("@PictureFile", System.Data.SqlDbType.NVarChar, 1024);
			if(ap1.CtPictureFile == null) pPictureFile.Value = DBNull.Value;
			else pPictureFile.Value = ap1.CtPictureFile;
			sqlCmd.Parameters.Add(pPictureFile);
			SqlParameter pVideoFile = new SqlParameter("@VideoFile", System.Data.SqlDbType.NVarChar, 1024);
			if(ap1.CtVideoFile == null) pVideoFile.Value = DBNull.Value;
			else pVideoFile.Value = ap1.CtVideoFile;
			sqlCmd.Parameters.Add(pVideoFile);
			// @IDX is added only for an edit, so the insert call sends exactly the parameter list
			// AddDB uses.
			if(ap1.IDX >0)
			{
				SqlParameter pIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
				pIDX.Value = ap1.IDX;
				sqlCmd.Parameters.Add(pIDX);
			}

			// Open database connection (Update)
			conn1.Open();

			// Execute
			sqlCmd.ExecuteNonQuery();

			conn1.Close();

			// Retrieve result
			iID = (int)(myRetVal.Value);
			// Children are saved after this node's call so they can take its returned ID as their
			// parent ID.
			if(fChild)
			{
				if(ap1.aDrugUsageCase != null)
				{
					ap1.aDrugUsageCase.XParent_IDX = iID;
					ap1.aDrugUsageCase.EditDB(connStr, fChild, fCheckName);
				}
					
			}
			if(iLastID <= 0) iLastID = iID;
			// IDX takes the returned value for edits too, so it always holds what the procedure
			// gave back.
			ap1.IDX = iID;
		}
			// Prints the last procedure used, the head node's CtName and the returned ID to the
			// console.
			System.Console.WriteLine("DGDrugUsageCaseType {0} {1}  => {2}", SqlCmd, CtName, iLastID);
			return iLastID;
		}
		
		/// <summary>
		/// Delete
		/// </summary>
		public int DeleteDB(string connStr, Boolean fChild)
		{
			// Walks the chain; with fChild, a node's child chain is deleted before the node itself
			// through DrugUsageCaseTypeDelete. A node with IDX of 0 or less ends the walk and
			// returns 0, leaving later nodes alone. Example: IDs 4, 0, 9 delete record 4, delete
			// the second node's children, then return 0 with record 9 still there. Returns 1 only
			// after every node is handled.
			for(DGDrugUsageCaseType ap = this; ap != null; ap = ap.next)
			{
				if(fChild)
				{
					if(ap.aDrugUsageCase != null)
					{
						ap.aDrugUsageCase.DeleteDB(connStr, fChild);
					}
						
			}
				if(ap.IDX <= 0) return 0;
			
			// Create database connection
			SqlConnection conn1 = new SqlConnection(connStr);
			SqlCommand sqlCmd = new SqlCommand("DrugUsageCaseTypeDelete", conn1);
			sqlCmd.CommandType = System.Data.CommandType.StoredProcedure;

			// Prepare parameters for return value
			SqlParameter myRetVal = new SqlParameter("RETURN_VALUE", System.Data.SqlDbType.Int,4);
			myRetVal.Direction = System.Data.ParameterDirection.ReturnValue;
			sqlCmd.Parameters.Add(myRetVal);

			// Prepare parameters
			SqlParameter pIDX = new SqlParameter("@IDX", System.Data.SqlDbType.Int, 4);
			pIDX.Value = ap.IDX;
			sqlCmd.Parameters.Add(pIDX);

			// Open database connection (Update)
			conn1.Open();
			// Execute
			sqlCmd.ExecuteNonQuery();

			conn1.Close();
			}
			return 1;
		}
		///<summary> Get display string (always empty)</summary>
		public string GetDisplayStr(string connStr, int iID)
		{
			// Returns an empty string whatever connection and ID it is given.
			return "";
		}


///<summary> Get object information from database by ID </summary>
		public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
		{
			// SELECT * relies on the table's column order matching the ordinals 0 to 14 read in
			// GetDBbySql. Returns 1 even when no row matches, in which case this object keeps its
			// earlier values.
			String StrQuery = "SELECT * FROM DrugUsageCaseType WHERE IDX=" + iID.ToString();
			GetDBbySql(connStr, StrQuery, cLevel,maxLevel);
			return 1;
		}

///<summary> Get object information inclduing brothers (all have same parent) from database by ID </summary>
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
		{
			// The requested row comes first, then every other row with the same XParent_IDX, so
			// this object takes the requested record and next holds its siblings. With no ORDER
			// BY, the query does not fix the order of the siblings.
			String StrQuery = "SELECT * FROM DrugUsageCaseType WHERE IDX=" + iID.ToString() 
			+ " UNION ALL SELECT * FROM DrugUsageCaseType WHERE XPARENT_IDX IN " 
			+ " (SELECT XPARENT_IDX FROM DrugUsageCaseType WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
			GetDBbySql(connStr, StrQuery, cLevel,maxLevel);
			return 1;
		}

		///<summary> Get object information from database by parent ID </summary>
		public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			// Only rows with XCurrent equal to 1 are loaded as children of the given parent.
			String StrQuery = "SELECT * from DrugUsageCaseType where XParent_IDX = " + iPar.ToString() +  " AND XCurrent = 1";
			GetDBbySql(connStr, StrQuery, cLevel,maxLevel);
			return 1;
		}
				///<summary> Get object information from database by sql statement</summary>
		public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			// The first row fills this object and each later row fills a new one linked through
			// next. With no rows this object and its next stay as they were. A NULL column leaves
			// the field unchanged: the old value on this object, the constructor default on a new
			// one.
			DGDrugUsageCaseType ap1;
			DGDrugUsageCaseType ap0 = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand sqlCmd = new SqlCommand(myQuery, conn);

			// Open database connection
			conn.Open();
		
			// Execute SQL statement to retrieve data		
			SqlDataReader dbRead = sqlCmd.ExecuteReader();

			int iCount = 0;
			// Read data
			while(dbRead.Read())
			{
				// Prepare new object
				if(iCount == 0) ap1 = this;
				else ap1 = new DGDrugUsageCaseType();
				iCount++;
				// Links the previous node to the current one, building the chain in row order.
				if(ap0 != null) ap0.next = ap1;
				// Retrieve data from database
				if(!dbRead.IsDBNull(0)) ap1.IDX = dbRead.GetInt32(0);
				if(!dbRead.IsDBNull(1)) ap1.XSource_IDX = dbRead.GetInt32(1);
				if(!dbRead.IsDBNull(2)) ap1.XParent_IDX = dbRead.GetInt32(2);
				if(!dbRead.IsDBNull(3)) ap1.XParent_TBL = dbRead.GetString(3);
				if(!dbRead.IsDBNull(4)) ap1.XParent_OBJ = dbRead.GetString(4);
				if(!dbRead.IsDBNull(5)) ap1.XCreateTime = dbRead.GetDateTime(5);
				if(!dbRead.IsDBNull(6)) ap1.XTime = dbRead.GetDateTime(6);
				if(!dbRead.IsDBNull(7)) ap1.XOwner = dbRead.GetString(7);
				if(!dbRead.IsDBNull(8)) ap1.XReadPrvg = dbRead.GetInt32(8);
				if(!dbRead.IsDBNull(9)) ap1.XWritePrvg = dbRead.GetInt32(9);
				if(!dbRead.IsDBNull(10)) ap1.XCurrent = dbRead.GetInt32(10);
				if(!dbRead.IsDBNull(11)) ap1.XStatus = dbRead.GetInt32(11);
				if(!dbRead.IsDBNull(12)) ap1.CtName = dbRead.GetString(12);
				if(!dbRead.IsDBNull(13)) ap1.CtPictureFile = dbRead.GetString(13);
				if(!dbRead.IsDBNull(14)) ap1.CtVideoFile = dbRead.GetString(14);
				// A negative maxLevel loads children at any depth. Example: cLevel 0 and maxLevel
				// 2 give 1 < 2, so children load at level 1; there cLevel 1 gives 2 < 2, which is
				// false, so grandchildren are not loaded.
				if(maxLevel < 0 || cLevel+1 < maxLevel)
				{
					ap1.aDrugUsageCase = new DGDrugUsageCase();
					// The child query runs on its own connection while this reader is still open,
					// so each level of depth holds another open connection.
					ap1.aDrugUsageCase.GetDBbyPar(connStr, ap1.IDX, cLevel+1, maxLevel);
			}
				ap0 = ap1;
			}
			// The reader is closed before its connection, and only after every row and its
			// children are loaded.
			dbRead.Close();
			conn.Close();
			return 1;
		}
		///<summary> DB_HEADFIELDS </summary>
		public string GetDBHeadFields()
		{
				// Columns 0 to 11 in the order the header readers read them by ordinal; content
				// columns are left out.
				return "DrugUsageCaseType.IDX,DrugUsageCaseType.XSource_IDX,DrugUsageCaseType.XParent_IDX,DrugUsageCaseType.XParent_TBL,DrugUsageCaseType.XParent_OBJ,DrugUsageCaseType.XCreateTime,DrugUsageCaseType.XTime,DrugUsageCaseType.XOwner,DrugUsageCaseType.XReadPrvg,DrugUsageCaseType.XWritePrvg,DrugUsageCaseType.XCurrent,DrugUsageCaseType.XStatus";
		}
		///<summary> Get header information from database by ID </summary>
		public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
		{
			// Same lookup as GetDB but header columns only, read through GetDBHeadbySql.
			String StrQuery = "SELECT " + GetDBHeadFields() + " FROM DrugUsageCaseType WHERE IDX=" + iID.ToString();
			GetDBHeadbySql(connStr, StrQuery, cLevel,maxLevel);
			return 1;
		}
		///<summary> Get header information from database by parent ID </summary>
		public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
		{
			// Header-only load of the current rows (XCurrent 1) under one parent.
			String StrQuery = "SELECT " + GetDBHeadFields() + " from DrugUsageCaseType where XParent_IDX = " + iPar.ToString() +  " AND XCurrent = 1";
			GetDBHeadbySql(connStr, StrQuery, cLevel,maxLevel);
			return 1;
		}
///<summary> Get header information from database by filter string</summary>
		public int GetDBHeadbyFilter(string connStr, String sFilter, int cLevel, int maxLevel)
		{
			String StrQuery = "SELECT " + GetDBHeadFields() + " from DrugUsageCaseType ";
			// sFilter goes straight after the table name, so it must start with WHERE or a join.
			// Example: " WHERE IDX > 5" gives "... from DrugUsageCaseType  WHERE IDX > 5 AND
			// DrugUsageCaseType.XCurrent = 1"; an empty or null filter adds a plain WHERE on
			// XCurrent.
			if(sFilter != null && sFilter != "") StrQuery = StrQuery + sFilter + " AND DrugUsageCaseType.XCurrent = 1";
			else StrQuery+=" WHERE DrugUsageCaseType.XCurrent = 1";
			GetDBHeadbySql(connStr, StrQuery, cLevel,maxLevel);
			return 1;
		}
		///<summary> Get header information from database by filter string </summary>
		public int GetDBHeadbyFilterX(string connStr, String sFilter, Boolean IsDistinct, int nMax, int cLevel, int maxLevel)
		{
			// DISTINCT and TOP are added only when asked for. Example: true and 10 give "SELECT
			// DISTINCT TOP 10 <fields> from DrugUsageCaseType WHERE XCurrent = 1 ". Because a
			// WHERE is already in place, sFilter goes after it and must start with a connector
			// such as AND.
			String myQuery = "SELECT ";
			if(IsDistinct) myQuery+=" DISTINCT";
			if(nMax>0) myQuery+=" TOP " + nMax.ToString();
			myQuery+=" " + GetDBHeadFields() + " from DrugUsageCaseType WHERE XCurrent = 1 ";
			if(sFilter != null && sFilter != "") myQuery = myQuery + sFilter + " AND DrugUsageCaseType.XCurrent = 1";
			else myQuery+=" AND DrugUsageCaseType.XCurrent = 1";
			GetDBHeadbySql(connStr, myQuery, cLevel,maxLevel);
			 return 1;
		}
		///<summary> Get header information from database by SQL query string</summary>
		public int GetDBHeadbySqlX(string connStr, String sQuery, int cLevel, int maxLevel)
		{
			// Every $HEADFIELDS in the caller's query becomes the header column list, so the query
			// picks its own tables and conditions; a null sQuery throws before any database call.
			String MyQuery = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());
			GetDBHeadbySql(connStr, MyQuery, cLevel,maxLevel);
			return 1;
		}
		///<summary> Get header information from database by sql statement </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
		{
			// Works like GetDBbySql but reads only 12 columns, so content fields are never set,
			// and children are also loaded header-only.
			DGDrugUsageCaseType ap1;
			DGDrugUsageCaseType ap0 = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand sqlCmd = new SqlCommand(myQuery, conn);

			// Open database connection
			conn.Open();
		
			// Execute SQL statement to retrieve data		
			SqlDataReader dbRead = sqlCmd.ExecuteReader();

			int iCount = 0;
			// Read data
			while(dbRead.Read())
			{
				// Prepare new object
				if(iCount == 0) ap1 = this;
				else ap1 = new DGDrugUsageCaseType();
				iCount++;
				if(ap0 != null) ap0.next = ap1;
				// Retrieve data from database
				if(!dbRead.IsDBNull(0)) ap1.IDX = dbRead.GetInt32(0);
				if(!dbRead.IsDBNull(1)) ap1.XSource_IDX = dbRead.GetInt32(1);
				if(!dbRead.IsDBNull(2)) ap1.XParent_IDX = dbRead.GetInt32(2);
				if(!dbRead.IsDBNull(3)) ap1.XParent_TBL = dbRead.GetString(3);
				if(!dbRead.IsDBNull(4)) ap1.XParent_OBJ = dbRead.GetString(4);
				if(!dbRead.IsDBNull(5)) ap1.XCreateTime = dbRead.GetDateTime(5);
				if(!dbRead.IsDBNull(6)) ap1.XTime = dbRead.GetDateTime(6);
				if(!dbRead.IsDBNull(7)) ap1.XOwner = dbRead.GetString(7);
				if(!dbRead.IsDBNull(8)) ap1.XReadPrvg = dbRead.GetInt32(8);
				if(!dbRead.IsDBNull(9)) ap1.XWritePrvg = dbRead.GetInt32(9);
				if(!dbRead.IsDBNull(10)) ap1.XCurrent = dbRead.GetInt32(10);
				// RecordStatusEnum.HeaderOnly is added to the stored status, so a header-only
				// object's XStatus is not the same as that of a fully loaded copy of the record.
				if(!dbRead.IsDBNull(11)) ap1.XStatus = dbRead.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				if(maxLevel < 0 || cLevel+1 < maxLevel)
				{
					ap1.aDrugUsageCase = new DGDrugUsageCase();
					ap1.aDrugUsageCase.GetDBHeadbyPar(connStr, ap1.IDX, cLevel+1, maxLevel);
				}
				ap0 = ap1;
			}
			dbRead.Close();
			conn.Close();

			return 1;
		}
			

		///<summary> Get header information from database by sql statement </summary>
		public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			// Same as the header reader above, but also adds every object, this one included, to
			// aList in row order; the list and the next chain hold the same objects.
			DGDrugUsageCaseType ap1;
			DGDrugUsageCaseType ap0 = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand sqlCmd = new SqlCommand(myQuery, conn);

			// Open database connection
			conn.Open();
		
			// Execute SQL statement to retrieve data		
			SqlDataReader dbRead = sqlCmd.ExecuteReader();

			int iCount = 0;
			// Read data
			while(dbRead.Read())
			{
				// Prepare new object
				if(iCount == 0) ap1 = this;
				else ap1 = new DGDrugUsageCaseType();
				iCount++;
				if(ap0 != null) ap0.next = ap1;
				// Retrieve data from database
				if(!dbRead.IsDBNull(0)) ap1.IDX = dbRead.GetInt32(0);
				if(!dbRead.IsDBNull(1)) ap1.XSource_IDX = dbRead.GetInt32(1);
				if(!dbRead.IsDBNull(2)) ap1.XParent_IDX = dbRead.GetInt32(2);
				if(!dbRead.IsDBNull(3)) ap1.XParent_TBL = dbRead.GetString(3);
				if(!dbRead.IsDBNull(4)) ap1.XParent_OBJ = dbRead.GetString(4);
				if(!dbRead.IsDBNull(5)) ap1.XCreateTime = dbRead.GetDateTime(5);
				if(!dbRead.IsDBNull(6)) ap1.XTime = dbRead.GetDateTime(6);
				if(!dbRead.IsDBNull(7)) ap1.XOwner = dbRead.GetString(7);
				if(!dbRead.IsDBNull(8)) ap1.XReadPrvg = dbRead.GetInt32(8);
				if(!dbRead.IsDBNull(9)) ap1.XWritePrvg = dbRead.GetInt32(9);
				if(!dbRead.IsDBNull(10)) ap1.XCurrent = dbRead.GetInt32(10);
				if(!dbRead.IsDBNull(11)) ap1.XStatus = dbRead.GetInt32(11) + (int)RecordStatusEnum.HeaderOnly;
				if(maxLevel < 0 || cLevel+1 < maxLevel)
				{
					ap1.aDrugUsageCase = new DGDrugUsageCase();
					ap1.aDrugUsageCase.GetDBHeadbyPar(connStr, ap1.IDX, cLevel+1, maxLevel);
				}
				// The object is added after its children load, so list order follows rows, not
				// depth.
				aList.Add(ap1);
				ap0 = ap1;
			}
			dbRead.Close();
			conn.Close();
			return 1;
		}


		///<summary> Get object information from database by sql statement</summary>
		public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
		{
			// Full-column reader that also adds each loaded object, this one first, to aList in
			// row order.
			DGDrugUsageCaseType ap1;
			DGDrugUsageCaseType ap0 = null;
			SqlConnection conn = new SqlConnection(connStr);
			SqlCommand sqlCmd = new SqlCommand(myQuery, conn);

			// Open database connection
			conn.Open();
		
			// Execute SQL statement to retrieve data		
			SqlDataReader dbRead = sqlCmd.ExecuteReader();

			int iCount = 0;
			// Read data
			while(dbRead.Read())
			{
				// Prepare new object
				if(iCount == 0) ap1 = this;
				else ap1 = new DGDrugUsageCaseType();
				iCount++;
				if(ap0 != null) ap0.next = ap1;
				// Retrieve data from database
				if(!dbRead.IsDBNull(0)) ap1.IDX = dbRead.GetInt32(0);
				if(!dbRead.IsDBNull(1)) ap1.XSource_IDX = dbRead.GetInt32(1);
				if(!dbRead.IsDBNull(2)) ap1.XParent_IDX = dbRead.GetInt32(2);
				if(!dbRead.IsDBNull(3)) ap1.XParent_TBL = dbRead.GetString(3);
				if(!dbRead.IsDBNull(4)) ap1.XParent_OBJ = dbRead.GetString(4);
				if(!dbRead.IsDBNull(5)) ap1.XCreateTime = dbRead.GetDateTime(5);
				if(!dbRead.IsDBNull(6)) ap1.XTime = dbRead.GetDateTime(6);
				if(!dbRead.IsDBNull(7)) ap1.XOwner = dbRead.GetString(7);
				if(!dbRead.IsDBNull(8)) ap1.XReadPrvg = dbRead.GetInt32(8);
				if(!dbRead.IsDBNull(9)) ap1.XWritePrvg = dbRead.GetInt32(9);
				if(!dbRead.IsDBNull(10)) ap1.XCurrent = dbRead.GetInt32(10);
				if(!dbRead.IsDBNull(11)) ap1.XStatus = dbRead.GetInt32(11);
				if(!dbRead.IsDBNull(12)) ap1.CtName = dbRead.GetString(12);
				if(!dbRead.IsDBNull(13)) ap1.CtPictureFile = dbRead.GetString(13);
				if(!dbRead.IsDBNull(14)) ap1.CtVideoFile = dbRead.GetString(14);
				if(maxLevel < 0 || cLevel+1 < maxLevel)
				{
					ap1.aDrugUsageCase = new DGDrugUsageCase();
					ap1.aDrugUsageCase.GetDBbyPar(connStr, ap1.IDX, cLevel+1, maxLevel);
				}
				aList.Add(ap1);
				ap0 = ap1;
			}
			dbRead.Close();
			conn.Close();
			return 1;
		}
		///<summary> Get last pointer </summary>
		public DGDrugUsageCaseType GetLast()
		{
			// Follows next to the node with no successor; since the walk starts at this, a call on
			// an instance returns that instance or a later node.
			DGDrugUsageCaseType ap1;
			for(ap1 = this; ap1 != null; ap1 = ap1.next)
			{
				if(ap1.next == null) return ap1;
			}
			return null;
		}

		/// <summary>
		/// Copies every field except IDX from bp's chain into this chain, reusing this object for
		/// the first node and creating new objects for the rest. If bp has one node, this object's
		/// existing next is kept. Child chains are copied into new DGDrugUsageCase objects. Returns
		/// 0 for null bp and 1 otherwise.
		/// </summary>
		public int XCopy(DGDrugUsageCaseType bp)
		{
			if(bp == null) return 0;
			int iCount = 0;
			DGDrugUsageCaseType ap=null;
			DGDrugUsageCaseType ap1 = this;
			DGDrugUsageCaseType cp = ap1;
			for(DGDrugUsageCaseType aa = bp; aa != null; aa = aa.next)
			{
				// From the second source node on, a new object is linked after the previous target
				// node.
				if(iCount > 0) { ap1 = new DGDrugUsageCaseType(); ap.next = ap1; }
				iCount++;
				ap1.XSource_IDX = aa.XSource_IDX;
				ap1.XParent_IDX = aa.XParent_IDX;
				ap1.XParent_TBL = aa.XParent_TBL;
				ap1.XParent_OBJ = aa.XParent_OBJ;
				ap1.XCreateTime = aa.XCreateTime;
				ap1.XTime = aa.XTime;
				ap1.XOwner = aa.XOwner;
				ap1.XReadPrvg = aa.XReadPrvg;
				ap1.XWritePrvg = aa.XWritePrvg;
				ap1.XCurrent = aa.XCurrent;
				ap1.XStatus = aa.XStatus;
				ap1.CtName = aa.CtName;
				ap1.CtPictureFile = aa.CtPictureFile;
				ap1.CtVideoFile = aa.CtVideoFile;
				if(aa.aDrugUsageCase != null)
				{
					ap1.aDrugUsageCase = new DGDrugUsageCase();
					ap1.aDrugUsageCase.XCopy(aa.aDrugUsageCase);
				}
				ap = ap1;
			}
			return 1;
		}
		///<summary> Retrieve all field information</summary>
		public string ToString(int nind, int iopt)
		{
			string strOutput = "";
			// An object with IDX of 0 or less gives an empty string, and its next is then never
			// visited, so later siblings are not written either.
			if(IDX <= 0) return strOutput;

			string cind = "";
			// nind spaces start each line; children are written at nind+2. Example: nind 2 gives "
			// *IDX: 5" and child lines with four spaces.
			for( int i=0; i<nind; i++) cind = cind + " ";
			strOutput = strOutput + cind + "*IDX: " + IDX.ToString() + "\r\n";
			// Header fields appear only when iopt is above 0; name and file fields always appear,
			// with nothing after the label when null.
			if(iopt>0) {
			strOutput = strOutput + cind + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
			strOutput = strOutput + cind + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
			strOutput = strOutput + cind + "XParent_TBL: " + XParent_TBL + "\r\n";
			strOutput = strOutput + cind + "XParent_OBJ: " + XParent_OBJ + "\r\n";
			if(XCreateTime != null) strOutput = strOutput + cind + "XCreateTime: " + XCreateTime + "\r\n";
			if(XTime != null) strOutput = strOutput + cind + "XTime: " + XTime + "\r\n";
			if(XOwner != null) strOutput = strOutput + cind + "XOwner: " + XOwner + "\r\n";
			strOutput = strOutput + cind + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
			strOutput = strOutput + cind + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
			strOutput = strOutput + cind + "XCurrent: " + XCurrent.ToString() + "\r\n";
			strOutput = strOutput + cind + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			strOutput = strOutput + cind + "Name: " + CtName + "\r\n";
			strOutput = strOutput + cind + "PictureFile: " + CtPictureFile + "\r\n";
			strOutput = strOutput + cind + "VideoFile: " + CtVideoFile + "\r\n";
			
			if(aDrugUsageCase != null) 
			{
				strOutput = strOutput + cind + "DrugUsageCase:" + "\r\n";
				strOutput = strOutput + aDrugUsageCase.ToString(nind+2, iopt);
			}
			// Siblings follow at the same indent, each set apart by an extra line break.
			if(next != null) strOutput = strOutput + "\r\n" + next.ToString(nind, iopt);
			
			return strOutput;
		}

		///<summary> Retrieve all field information in html text</summary>
		public string ToHTML(int nind)
		{
			string strOutput = "";
			// Empty output for an IDX of 0 or less, which also skips the siblings after it.
			if(IDX <= 0) return strOutput;

			string cind = "";
			// Indents with &nbsp; because HTML would merge plain spaces into one.
			for( int i=0; i<nind; i++) cind = cind + "&nbsp;";
			strOutput = strOutput + "<P class=\"MsoNormal\"><span>" + cind + "<b>*DrugUsageCaseType: </b></span><a href=\"DGDrugUsageCaseType:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			// Content values pass through WebUtility.HtmlEncode; a null value becomes null and
			// adds nothing to the line.
			strOutput = strOutput + "<P class=\"MsoNormal\"><span>" + cind + "&nbsp;&nbsp;<b>Name: </b>" + System.Net.WebUtility.HtmlEncode(CtName) + "</span></P>";
			strOutput = strOutput + "<P class=\"MsoNormal\"><span>" + cind + "&nbsp;&nbsp;<b>PictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CtPictureFile) + "</span></P>";
			strOutput = strOutput + "<P class=\"MsoNormal\"><span>" + cind + "&nbsp;&nbsp;<b>VideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CtVideoFile) + "</span></P>";
			
			if(aDrugUsageCase != null) 
			{
				strOutput = strOutput + aDrugUsageCase.ToHTML(nind+2);
			}
			if(next != null) strOutput = strOutput + next.ToHTML(nind);
			
			return strOutput;
		}
		///<summary> Retrieve each field information</summary>
		public string ToTagString(int nind)
		{
			string strOutput = "";
			// Empty output for an IDX of 0 or less, which also ends the sibling walk.
			if(IDX <= 0) return strOutput;

			string cind = "";
			for( int i=0; i<nind; i++) cind = cind + " ";
			// Writes a tag with the ID twice. Example: IDX 8 gives
			// "*DrugUsageCaseType:<<8@DGDrugUsageCaseType:8>>" followed by the content lines
			// indented two more spaces.
			strOutput = strOutput + cind + "*DrugUsageCaseType:<<" + IDX.ToString() + "@DGDrugUsageCaseType:" + IDX.ToString() + ">>\r\n";
			strOutput = strOutput + cind + "  Name: " + CtName + "\r\n";
			strOutput = strOutput + cind + "  PictureFile: " + CtPictureFile + "\r\n";
			strOutput = strOutput + cind + "  VideoFile: " + CtVideoFile + "\r\n";
			
			if(aDrugUsageCase != null) 
			{
				strOutput = strOutput + aDrugUsageCase.ToTagString(nind+2);
			}
			// Siblings follow at the same indent with no blank line between them, while children
			// are written at nind+2.
			if(next != null) strOutput = strOutput + next.ToTagString(nind);
			return strOutput;
		}
	}
}
