/*
 * Maps rows of the DrugSection table onto a singly linked chain of objects joined through next,
 * where each node can own a list of section characters (aDgSeCharacter) and a list of drugs
 * (aDrug). The read methods run a query, fill this instance from the first row and append a new
 * node for each later row. While the depth limit allows, they also load each node's child lists.
 * The save methods walk the chain from this node and send each node's fields to stored procedures.
 * Each node then takes the returned key as its IDX and passes it to its children as their parent
 * key before the children are saved. The rendering methods (XML, plain text, HTML, tag text) walk
 * the same chain and its children recursively. The constructor and Init fill the audit fields from
 * the global session values in MDGVar.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;

using Com.Torvilio.XHelper;

namespace Com.Torvilio.Drug
{
/// <summary>
/// One DrugSection row plus its links. IDX stays 0 until a save or a read assigns it. EditDB uses
/// that value to choose between adding and editing, and the text renderers skip any node whose IDX
/// is not positive.
/// </summary>
[Serializable]	
public class DGDrugSection
{

	// xls header
	public int IDX;
	/// <summary>
	/// Scopes name lookups. Both FindBySeName overloads match SeName only among current rows with
	/// this source key.
	/// </summary>
	public int XSource_IDX;
	/// <summary>
	/// Key of the owning chapter row. GetParentData loads that chapter only when this value is
	/// positive. AddDB and EditDB overwrite every chained node's value with the head node's value
	/// before saving.
	/// </summary>
	public int XParent_IDX;
	/// <summary>
	/// Set to "DrugChapter" by AddDB and EditDB when empty. The assignment is made on the object,
	/// so it stays after the call.
	/// </summary>
	public string XParent_TBL;
	/// <summary>
	/// Set to "DGDrugChapter" by AddDB and EditDB when empty, in the same way as XParent_TBL.
	/// </summary>
	public string XParent_OBJ;
	/// <summary>
	/// Nullable so that a missing value can be stored as DBNull and left out of the XML and text
	/// output. The constructor and Init set it to the local time.
	/// </summary>
	public DateTime? XCreateTime;
	/// <summary>
	/// Set to local time together with XCreateTime. Nothing in this class refreshes it on save, so
	/// EditDB sends whatever value the object holds.
	/// </summary>
	public DateTime? XTime;
	/// <summary>
	/// Owner id copied from MDGVar.CurrentUserID at construction or Init. A null value is sent as
	/// DBNull.
	/// </summary>
	public string XOwner;
	/// <summary>
	/// Read privilege level copied from MDGVar.ReadPrivilege at construction or Init and stored as
	/// given.
	/// </summary>
	public int XReadPrvg;
	/// <summary>
	/// Write privilege level copied from MDGVar.WritePrivilege at construction or Init and stored
	/// as given.
	/// </summary>
	public int XWritePrvg;
	/// <summary>
	/// Several queries below keep only rows where this column is 1, including the by-parent reads,
	/// the filters, the name lookups and GetDisplayStr.
	/// </summary>
	public int XCurrent;
	/// <summary>
	/// The header-only reads store the database value plus RecordStatusEnum.HeaderOnly, so this
	/// field then differs from the stored column.
	/// </summary>
	public int XStatus;

	// Section
	public string SeSection;
	/// <summary>
	/// Name used by the duplicate-name checks. It is sent as an NVarChar(128) parameter.
	/// </summary>
	public string SeName;
	/// <summary>
	/// Sent as NVarChar(1024). The header-only reads never load it.
	/// </summary>
	public string SePictureFile;
	/// <summary>
	/// Sent as NVarChar(1024). The header-only reads never load it either.
	/// </summary>
	public string SeVideoFile;
	/// <summary>
	/// Sort key for siblings. GetDBbyPar orders by it, and the constructor and Init set it to 1.
	/// </summary>
	public int iSeq;


	// link lists
	public DGDgSeCharacter aDgSeCharacter;
	/// <summary>
	/// Head of this section's drug list. It is handled the same way as aDgSeCharacter on read,
	/// save, copy and delete.
	/// </summary>
	public DGDrug aDrug;

	// reference link
	public DGDrugChapter aParent = null;

	// next
	public DGDrugSection next;

	// rest link 
	public void ResetLink(List<SubjectXX> aList)
	{
		// Visits every node of the chain and passes the same list to both child lists of each
		// node. The section nodes themselves do nothing with the list here.
		for(DGDrugSection xpt = this ; xpt != null ; xpt = xpt.next) {
			if (xpt.aDgSeCharacter!=null) xpt.aDgSeCharacter.ResetLink(aList);
			if (xpt.aDrug!=null) xpt.aDrug.ResetLink(aList);
		}
	}

	// constructor
	public DGDrugSection()
	{
		// Both timestamps take DateTime.Now, the local time. Init repeats these exact steps so
		// that a reused object can be reset without building a new one.
		XCreateTime = DateTime.Now;
		XTime = DateTime.Now;
		XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
		XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
		XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
		XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
		XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		iSeq = 1;

	}

	// Init
	public void Init()
	{
		// Resets only the audit fields and iSeq. IDX, the Se text fields, next and the child links
		// keep their values, so a loaded object reset here still points at its old row and
		// children.
		XCreateTime = DateTime.Now;
		XTime = DateTime.Now;
		XOwner = Com.Torvilio.MDGlobal.MDGVar.CurrentUserID;
		XReadPrvg = Com.Torvilio.MDGlobal.MDGVar.ReadPrivilege;
		XWritePrvg = Com.Torvilio.MDGlobal.MDGVar.WritePrivilege;
		XCurrent = (int)MDGlobal.MDGVar.XCurrent.Current;
		XStatus = (int)MDGlobal.RecordStatusEnum.Actived;
		iSeq = 1;

	}

	// get parent
	public void GetParentData(string connStr, int cLevel, int maxLevel)
	{
		// With a non-positive parent key nothing is loaded and aParent keeps whatever it held. The
		// depth arguments are passed unchanged to the chapter read.
		if (XParent_IDX > 0) {
			aParent = new DGDrugChapter();
			aParent.GetDB(connStr,XParent_IDX, cLevel, maxLevel); 
		}
	}

	// display parent string
	public string GetParentStr(string connStr)
	{
		// A missing parent gives an empty string without touching the database. Otherwise the
		// chapter's own display string for that key is returned.
		if (XParent_IDX <= 0) return "";

		DGDrugChapter aDGDrugChapter = new DGDrugChapter();
		return aDGDrugChapter.GetDisplayStr(connStr, XParent_IDX);
	}


	// ToXML
	public string ToXML(int iOne, String sTag, int iHead) 
	{
		// Builds the XML by string concatenation. The result is an optional wrapper tag, then a
		// DGDrugSection element holding a self-closing DGDrugSectiontop element with the fields as
		// attributes, then the child lists. Example: iOne 0, sTag "L" and two chained nodes give
		// "<L> <DGDrugSection> … </DGDrugSection>  <DGDrugSection> … </DGDrugSection> </L> ".
		String xmlStr = "";

		if(sTag!="" && sTag!=null)
		{
			xmlStr = xmlStr+"<"+sTag+"> ";
		}

		xmlStr += "<DGDrugSection> ";

		xmlStr += "<DGDrugSectiontop ";
		xmlStr = xmlStr+"IDX='"+IDX.ToString()+"' ";
		// With iHead above 0 the audit fields are added as attributes. The times use the default
		// DateTime string of the current culture.
		if (iHead>0) {
			xmlStr = xmlStr+"XSource_IDX='"+XSource_IDX.ToString()+"' ";
			xmlStr = xmlStr+"XParent_IDX='"+XParent_IDX.ToString()+"' ";
			xmlStr = xmlStr+"XParent_TBL='"+XParent_TBL+"' ";
			xmlStr = xmlStr+"XParent_OBJ='"+XParent_OBJ+"' ";
			if (XCreateTime!=null) xmlStr = xmlStr+"XCreateTime='"+XCreateTime+"' ";
			if (XTime!=null) xmlStr = xmlStr+"XTime='"+XTime+"' ";
			if (XOwner!=null) xmlStr = xmlStr+"XOwner='"+XOwner+"' ";
			xmlStr = xmlStr+"XReadPrvg='"+XReadPrvg.ToString()+"' ";
			xmlStr = xmlStr+"XWritePrvg='"+XWritePrvg.ToString()+"' ";
			xmlStr = xmlStr+"XCurrent='"+XCurrent.ToString()+"' ";
			xmlStr = xmlStr+"XStatus='"+XStatus.ToString()+"' ";
		}
		// The Se text fields pass through SecurityElement.Escape, so quotes, ampersands and angle
		// brackets become entities inside the single-quoted attributes. Null fields are left out
		// entirely.
		if (SeSection!=null) xmlStr = xmlStr+"SeSection='"+System.Security.SecurityElement.Escape(SeSection)+"' ";
		if (SeName!=null) xmlStr = xmlStr+"SeName='"+System.Security.SecurityElement.Escape(SeName)+"' ";
		if (SePictureFile!=null) xmlStr = xmlStr+"SePictureFile='"+System.Security.SecurityElement.Escape(SePictureFile)+"' ";
		if (SeVideoFile!=null) xmlStr = xmlStr+"SeVideoFile='"+System.Security.SecurityElement.Escape(SeVideoFile)+"' ";
		xmlStr = xmlStr+"iSeq='"+iSeq.ToString()+"' ";

		xmlStr += "/>";

		// Child lists are written inside this node's element under their own list tags, with the
		// same iOne and iHead.
		if (aDgSeCharacter!=null) xmlStr += aDgSeCharacter.ToXML(iOne, "DgSeCharacterList", iHead);
		if (aDrug!=null) xmlStr += aDrug.ToXML(iOne, "DrugList", iHead);

		xmlStr += "</DGDrugSection> ";

		// With iOne 0 the rest of the chain follows inside the same wrapper, because the recursive
		// call passes an empty tag and so opens no nested wrapper. Any other iOne value limits the
		// output to this node and its children.
		if (iOne==0 && next!=null) xmlStr = xmlStr + " " + next.ToXML(iOne, "", iHead); 

		if(sTag!="" && sTag!=null)
		{
			xmlStr = xmlStr+"</"+sTag+"> ";
		}

		return xmlStr;
	}

	// Add to DB
	public int AddDB(string connStr, bool fChild, bool fCheckName)
	{
		// iRet holds the key returned for the current node, and iRet2 holds the first positive key
		// returned over the whole chain. The method returns iRet2.
		int iRet = 0;
		int iRet2 = 0;
		

		for(DGDrugSection ap = this ; ap != null ; ap=ap.next) {
			// Copies the head's parent key to every node, so the whole chain is stored under one
			// parent.
			ap.XParent_IDX = XParent_IDX;
	
			SqlConnection myConnection;
			SqlCommand myCommand;

			myConnection=new SqlConnection(connStr);

			myCommand=new SqlCommand("DrugSectionAdd",myConnection);
			myCommand.CommandType=CommandType.StoredProcedure;
	
			// @RETURN_VALUE
			SqlParameter p1=new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
			p1.Direction=ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(p1);

			// default
			if (String.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "DrugChapter";
			if (String.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "DGDrugChapter";

			// @XSource_IDX
			SqlParameter XSource_IDXParameter=new SqlParameter("@XSource_IDX",SqlDbType.Int,4);
			XSource_IDXParameter.Value=ap.XSource_IDX;
			myCommand.Parameters.Add(XSource_IDXParameter);

			// @XParent_IDX
			SqlParameter XParent_IDXParameter=new SqlParameter("@XParent_IDX",SqlDbType.Int,4);
			XParent_IDXParameter.Value=ap.XParent_IDX;
			myCommand.Parameters.Add(XParent_IDXParameter);

			// @XParent_TBL
			SqlParameter XParent_TBLParameter=new SqlParameter("@XParent_TBL",SqlDbType.NVarChar,64);
			if (ap.XParent_TBL==null) 
				XParent_TBLParameter.Value=System.DBNull.Value;
			else 
				XParent_TBLParameter.Value=ap.XParent_TBL;
			myCommand.Parameters.Add(XParent_TBLParameter);

			// @XParent_OBJ
			SqlParameter XParent_OBJParameter=new SqlParameter("@XParent_OBJ",SqlDbType.NVarChar,64);
			if (ap.XParent_OBJ==null) 
				XParent_OBJParameter.Value=System.DBNull.Value;
			else 
				XParent_OBJParameter.Value=ap.XParent_OBJ;
			myCommand.Parameters.Add(XParent_OBJParameter);

			// @XCreateTime
			SqlParameter XCreateTimeParameter=new SqlParameter("@XCreateTime",SqlDbType.DateTime,8);
			if (ap.XCreateTime==null) 
				XCreateTimeParameter.Value=System.DBNull.Value;
			else 
				XCreateTimeParameter.Value=ap.XCreateTime;
			myCommand.Parameters.Add(XCreateTimeParameter);

			// @XTime
			SqlParameter XTimeParameter=new SqlParameter("@XTime",SqlDbType.DateTime,8);
			if (ap.XTime==null) 
				XTimeParameter.Value=System.DBNull.Value;
			else 
				XTimeParameter.Value=ap.XTime;
			myCommand.Parameters.Add(XTimeParameter);

			// @XOwner
			SqlParameter XOwnerParameter=new SqlParameter("@XOwner",SqlDbType.NVarChar,64);
			if (ap.XOwner==null) 
				XOwnerParameter.Value=System.DBNull.Value;
			else 
				XOwnerParameter.Value=ap.XOwner;
			myCommand.Parameters.Add(XOwnerParameter);

			// @XReadPrvg
			SqlParameter XReadPrvgParameter=new SqlParameter("@XReadPrvg",SqlDbType.Int,4);
			XReadPrvgParameter.Value=ap.XReadPrvg;
			myCommand.Parameters.Add(XReadPrvgParameter);

			// @XWritePrvg
			SqlParameter XWritePrvgParameter=new SqlParameter("@XWritePrvg",SqlDbType.Int,4);
			XWritePrvgParameter.Value=ap.XWritePrvg;
			myCommand.Parameters.Add(XWritePrvgParameter);

			// @XCurrent
			SqlParameter XCurrentParameter=new SqlParameter("@XCurrent",SqlDbType.Int,4);
			XCurrentParameter.Value=ap.XCurrent;
			myCommand.Parameters.Add(XCurrentParameter);

			// @XStatus
			SqlParameter XStatusParameter=new SqlParameter("@XStatus",SqlDbType.Int,4);
			XStatusParameter.Value=ap.XStatus;
			myCommand.Parameters.Add(XStatusParameter);

			// @SeSection
			SqlParameter SeSectionParameter=new SqlParameter("@SeSection",SqlDbType.NVarChar,32);
			if (ap.SeSection==null) 
				SeSectionParameter.Value=System.DBNull.Value;
			else 
				SeSectionParameter.Value=ap.SeSection;
			myCommand.Parameters.Add(SeSectionParameter);

			// @SeName
			SqlParameter SeNameParameter=new SqlParameter("@SeName",SqlDbType.NVarChar,128);
			if (ap.SeName==null) 
				SeNameParameter.Value=System.DBNull.Value;
			else 
				SeNameParameter.Value=ap.SeName;
			myCommand.Parameters.Add(SeNameParameter);

			// @SePictureFile
			SqlParameter SePictureFileParameter=new SqlParameter("@SePictureFile",SqlDbType.NVarChar,1024);
			if (ap.SePictureFile==null) 
				SePictureFileParameter.Value=System.DBNull.Value;
			else 
				SePictureFileParameter.Value=ap.SePictureFile;
			myCommand.Parameters.Add(SePictureFileParameter);

			// @SeVideoFile
			SqlParameter SeVideoFileParameter=new SqlParameter("@SeVideoFile",SqlDbType.NVarChar,1024);
			if (ap.SeVideoFile==null) 
				SeVideoFileParameter.Value=System.DBNull.Value;
			else 
				SeVideoFileParameter.Value=ap.SeVideoFile;
			myCommand.Parameters.Add(SeVideoFileParameter);

			// @iSeq
			SqlParameter iSeq_Parameter=new SqlParameter("@iSeq",SqlDbType.Int,4);
			iSeq_Parameter.Value=ap.iSeq;
			myCommand.Parameters.Add(iSeq_Parameter);


			// Each node opens its own connection and closes it after its single ExecuteNonQuery.
			myConnection.Open();
			myCommand.ExecuteNonQuery();

			myConnection.Close();
			// The stored procedure's return value is taken as the new row key and written back to
			// IDX. The cast expects an int.
			iRet=(int)p1.Value;
			ap.IDX = iRet;

			// Children are saved with EditDB rather than AddDB, after their parent key is set to
			// the new row's key. fCheckName therefore only affects the children here and not the
			// sections themselves.
			if (fChild) {
				// subelements recurrence
				if (ap.aDgSeCharacter!=null) {
					ap.aDgSeCharacter.XParent_IDX = iRet;
					ap.aDgSeCharacter.EditDB(connStr, fChild, fCheckName);
				}
				if (ap.aDrug!=null) {
					ap.aDrug.XParent_IDX = iRet;
					ap.aDrug.EditDB(connStr, fChild, fCheckName);
				}
			} // Child


			// Keeps the first positive key. Example: keys 0, 14, 15 returned for three nodes give
			// a result of 14.
			if (iRet2 <= 0) iRet2 = iRet;

		} // for ap
		return iRet2;
	}


	// copy in DB 入档后的当前IDX复制一份，返回ID
	public int CopyDB(string connStr, int iIDX, int iCurrent, int iStatus)
	{
		// A non-positive key returns 0 without a database call. The method reads and changes no
		// fields of this instance.
		if (iIDX <= 0) return 0;

		SqlConnection myConnection;
		SqlCommand myCommand;

		myConnection=new SqlConnection(connStr);

		myCommand=new SqlCommand("DrugSectionCopy",myConnection);
		myCommand.CommandType=CommandType.StoredProcedure;

		// @RETURN_VALUE
		SqlParameter p1=new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
		p1.Direction=ParameterDirection.ReturnValue;
		myCommand.Parameters.Add(p1);

		// IDX
		SqlParameter iDX_Parameter=new SqlParameter("@IDX",SqlDbType.Int,4);
		iDX_Parameter.Value=iIDX;
		myCommand.Parameters.Add(iDX_Parameter);

		// @XCurrent
		SqlParameter XCurrentParameter=new SqlParameter("@XCurrent",SqlDbType.Int,4);
		XCurrentParameter.Value=iCurrent;
		myCommand.Parameters.Add(XCurrentParameter);

		// @XStatus
		SqlParameter XStatusParameter=new SqlParameter("@XStatus",SqlDbType.Int,4);
		XStatusParameter.Value=iStatus;
		myCommand.Parameters.Add(XStatusParameter);

		myConnection.Open();
		myCommand.ExecuteNonQuery();
		// Returns DrugSectionCopy's return value, which the comment above describes as the id of
		// the copy.
		int iRet=(int)p1.Value;

		myConnection.Close();
		return iRet;
	}


	// Check Name in DB
	public int CheckNameDB(string connStr, DGDrugSection ap)
	{
		// Looks up through a separate instance so that this object's fields and chain are not
		// overwritten. When ap's parent key is not positive, the lookup drops the parent filter
		// and matches across all parents of that source.
		DGDrugSection aDGDrugSection = new DGDrugSection();
		aDGDrugSection.FindBySeName(connStr, ap.SeName,ap.XSource_IDX,ap.XParent_IDX);

		// A fresh instance starts with IDX 0, so a positive value means at least one row matched
		// and the first match's key is returned. Otherwise the result is -1.
		if (aDGDrugSection.IDX>0) return aDGDrugSection.IDX;

		return (-1);
	}




	// Edit in DB
	public int EditDB(string connStr, bool fChild, bool fCheckName)
	{
		// For each node the key decides the procedure. A positive IDX calls DrugSectionEdit with
		// @IDX; zero or below calls DrugSectionAdd. Example: IDX 7 runs an edit of row 7, while
		// IDX 0 runs an add.
		DGDrugSection ap = this;

		int iRet = 0;
		int iRet2 = 0;
		String sqlS = "";

		for(ap = this ; ap != null ; ap=ap.next) 
		{
			ap.XParent_IDX = XParent_IDX;
			// With fCheckName set, any existing IDX is replaced by the key of a current row with
			// the same source, parent and name, or by -1 when there is none. -1 then leads to an
			// add.
			if (fCheckName) ap.IDX = CheckNameDB(connStr, ap);

			SqlConnection myConnection;
			SqlConnection myConnection2;
			

			myConnection2=new SqlConnection(connStr);
			myConnection=new SqlConnection(connStr);

			// sqlS keeps the last procedure name used, and only the log line after the loop reads
			// it.
			sqlS = "DrugSectionAdd";
			if (ap.IDX>0) sqlS = "DrugSectionEdit";

			SqlCommand myCommand;

			myCommand=new SqlCommand(sqlS,myConnection2);
			myCommand.CommandType=CommandType.StoredProcedure;
	
			// @RETURN_VALUE
			SqlParameter p1=new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
			p1.Direction=ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(p1);

			// default
			if (String.IsNullOrEmpty(ap.XParent_TBL)) ap.XParent_TBL = "DrugChapter";
			if (String.IsNullOrEmpty(ap.XParent_OBJ)) ap.XParent_OBJ = "DGDrugChapter";

			// @XSource_IDX
			SqlParameter XSource_IDXParameter=new SqlParameter("@XSource_IDX",SqlDbType.Int,4);
			XSource_IDXParameter.Value=ap.XSource_IDX;
			myCommand.Parameters.Add(XSource_IDXParameter);

			// @XParent_IDX
			SqlParameter XParent_IDXParameter=new SqlParameter("@XParent_IDX",SqlDbType.Int,4);
			XParent_IDXParameter.Value=ap.XParent_IDX;
			myCommand.Parameters.Add(XParent_IDXParameter);

			// @XParent_TBL
			SqlParameter XParent_TBLParameter=new SqlParameter("@XParent_TBL",SqlDbType.NVarChar,64);
			if (ap.XParent_TBL==null) 
				XParent_TBLParameter.Value=System.DBNull.Value;
			else 
				XParent_TBLParameter.Value=ap.XParent_TBL;
			myCommand.Parameters.Add(XParent_TBLParameter);

			// @XParent_OBJ
			SqlParameter XParent_OBJParameter=new SqlParameter("@XParent_OBJ",SqlDbType.NVarChar,64);
			if (ap.XParent_OBJ==null) 
				XParent_OBJParameter.Value=System.DBNull.Value;
			else 
				XParent_OBJParameter.Value=ap.XParent_OBJ;
			myCommand.Parameters.Add(XParent_OBJParameter);

			// @XCreateTime
			SqlParameter XCreateTimeParameter=new SqlParameter("@XCreateTime",SqlDbType.DateTime,8);
			if (ap.XCreateTime==null) 
				XCreateTimeParameter.Value=System.DBNull.Value;
			else 
				XCreateTimeParameter.Value=ap.XCreateTime;
			myCommand.Parameters.Add(XCreateTimeParameter);

			// @XTime
			SqlParameter XTimeParameter=new SqlParameter("@XTime",SqlDbType.DateTime,8);
			if (ap.XTime==null) 
				XTimeParameter.Value=System.DBNull.Value;
			else 
				XTimeParameter.Value=ap.XTime;
			myCommand.Parameters.Add(XTimeParameter);

			// @XOwner
			SqlParameter XOwnerParameter=new SqlParameter("@XOwner",SqlDbType.NVarChar,64);
			if (ap.XOwner==null) 
				XOwnerParameter.Value=System.DBNull.Value;
			else 
				XOwnerParameter.Value=ap.XOwner;
			myCommand.Parameters.Add(XOwnerParameter);

			// @XReadPrvg
			SqlParameter XReadPrvgParameter=new SqlParameter("@XReadPrvg",SqlDbType.Int,4);
			XReadPrvgParameter.Value=ap.XReadPrvg;
			myCommand.Parameters.Add(XReadPrvgParameter);

			// @XWritePrvg
			SqlParameter XWritePrvgParameter=new SqlParameter("@XWritePrvg",SqlDbType.Int,4);
			XWritePrvgParameter.Value=ap.XWritePrvg;
			myCommand.Parameters.Add(XWritePrvgParameter);

			// @XCurrent
			SqlParameter XCurrentParameter=new SqlParameter("@XCurrent",SqlDbType.Int,4);
			XCurrentParameter.Value=ap.XCurrent;
			myCommand.Parameters.Add(XCurrentParameter);

			// @XStatus
			SqlParameter XStatusParameter=new SqlParameter("@XStatus",SqlDbType.Int,4);
			XStatusParameter.Value=ap.XStatus;
			myCommand.Parameters.Add(XStatusParameter);

			// @SeSection
			SqlParameter SeSectionParameter=new SqlParameter("@SeSection",SqlDbType.NVarChar,32);
			if (ap.SeSection==null) 
				SeSectionParameter.Value=System.DBNull.Value;
			else 
				SeSectionParameter.Value=ap.SeSection;
			myCommand.Parameters.Add(SeSectionParameter);

			// @SeName
			SqlParameter SeNameParameter=new SqlParameter("@SeName",SqlDbType.NVarChar,128);
			if (ap.SeName==null) 
				SeNameParameter.Value=System.DBNull.Value;
			else 
				SeNameParameter.Value=ap.SeName;
			myCommand.Parameters.Add(SeNameParameter);

			// @SePictureFile
			SqlParameter SePictureFileParameter=new SqlParameter("@SePictureFile",SqlDbType.NVarChar,1024);
			if (ap.SePictureFile==null) 
				SePictureFileParameter.Value=System.DBNull.Value;
			else 
				SePictureFileParameter.Value=ap.SePictureFile;
			myCommand.Parameters.Add(SePictureFileParameter);

			// @SeVideoFile
			SqlParameter SeVideoFileParameter=new SqlParameter("@SeVideoFile",SqlDbType.NVarChar,1024);
			if (ap.SeVideoFile==null) 
				SeVideoFileParameter.Value=System.DBNull.Value;
			else 
				SeVideoFileParameter.Value=ap.SeVideoFile;
			myCommand.Parameters.Add(SeVideoFileParameter);

			// @iSeq
			SqlParameter iSeq_Parameter=new SqlParameter("@iSeq",SqlDbType.Int,4);
			iSeq_Parameter.Value=ap.iSeq;
			myCommand.Parameters.Add(iSeq_Parameter);

			// @IDX
			if (ap.IDX>0) {
				SqlParameter IDXParameter=new SqlParameter("@IDX",SqlDbType.Int,4);
				IDXParameter.Value=ap.IDX;
				myCommand.Parameters.Add(IDXParameter);
			} 

			myConnection2.Open();
			myCommand.ExecuteNonQuery();

			myConnection2.Close();
			// The returned key goes to the children first and then to IDX on the line after the
			// children are saved. Children are therefore always saved under the key the database
			// just returned.
			iRet=(int)p1.Value;

			if (fChild) {
				// subelements recurrence
				if (ap.aDgSeCharacter!=null) {
					ap.aDgSeCharacter.XParent_IDX = iRet;
					ap.aDgSeCharacter.EditDB(connStr, fChild, fCheckName);
				}
				if (ap.aDrug!=null) {
					ap.aDrug.XParent_IDX = iRet;
					ap.aDrug.EditDB(connStr, fChild, fCheckName);
				}
			} // Child

			// As in AddDB, the first positive key is kept. Example: keys 9 then 10 give 9.
			if (iRet2 <= 0) iRet2 = iRet;
			ap.IDX = iRet;

		}
		// The log line shows the last procedure name, the head node's SeName and the first
		// positive key.
		Console.WriteLine("DGDrugSection {0} {1}  => {2}", sqlS, SeName, iRet2);
		return iRet2;
	}


	// delete from DB
	public int DeleteDB(string connStr, bool fChild)
	{
		// Children are deleted before the node's own row, and each node is handled in chain order.
		for(DGDrugSection ap = this ; ap != null ; ap=ap.next) 
		{
			// subelements recurrence
			if (fChild) {
				if (ap.aDgSeCharacter!=null) {
						ap.aDgSeCharacter.DeleteDB(connStr, fChild);
				}
				if (ap.aDrug!=null) {
						ap.aDrug.DeleteDB(connStr, fChild);
				}
			}

			// A node without a positive key ends the walk and returns 0. Its children have already
			// been processed and the later nodes are not visited. When every node has a key, the
			// method returns 1.
			if (ap.IDX <= 0) return 0;

			SqlConnection myConnection;
			SqlCommand myCommand;

			myConnection=new SqlConnection(connStr);

			myCommand=new SqlCommand("DrugSectionDelete",myConnection);
			myCommand.CommandType=CommandType.StoredProcedure;

			// @RETURN_VALUE
			SqlParameter p1=new SqlParameter("RETURN_VALUE",SqlDbType.Int,4);
			p1.Direction=ParameterDirection.ReturnValue;
			myCommand.Parameters.Add(p1);

			// @IDX
			SqlParameter IDXParameter=new SqlParameter("@IDX",SqlDbType.Int,4);
			IDXParameter.Value=ap.IDX;
			myCommand.Parameters.Add(IDXParameter);

			myConnection.Open();
			myCommand.ExecuteNonQuery();

			myConnection.Close();

		}
		return 1;
	}

	// Get Display string base on IDX
	public string GetDisplayStr(string connStr, int iID)
	{
		// Starts from the key's text and appends " : SeSection" and " : SeName" for each current
		// row found, skipping NULL columns. Example: key 12 with "A" and "B" gives "12 : A : B",
		// while no current row gives "12".
		String ss = iID.ToString()??"";

		String sqlS = "SELECT SeSection,SeName FROM DrugSection WHERE XCurrent=1 AND IDX="+iID.ToString();
		SqlConnection myConnection = new SqlConnection(connStr);	
		SqlCommand myCommand = new SqlCommand(sqlS, myConnection);

		myConnection.Open();
		SqlDataReader myDataReader;
		myDataReader = myCommand.ExecuteReader();
		while(myDataReader.Read())
		{
			if (!myDataReader.IsDBNull(0)) ss = ss + " : " + myDataReader.GetString(0);
			if (!myDataReader.IsDBNull(1)) ss = ss + " : " + myDataReader.GetString(1);
		}
		myDataReader.Close();
		myConnection.Close();

		return ss;
	}

	// Get From DB by IDX
	public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
	{
		// Reads the whole row by key with no XCurrent filter, so a non-current version can be
		// loaded. The return value is 1 whether or not a row exists.
		String sqlS = "SELECT * FROM DrugSection WHERE IDX="+iID.ToString();
		GetDBbySql(connStr, sqlS,cLevel, maxLevel);
		return 1;
	}
		public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
	{
		// The query unites the row with this key and the other rows that share its parent,
		// excluding the row itself. All of them land in this chain.
		String sqlS = "SELECT * FROM DrugSection WHERE IDX="+iID.ToString() + " UNION ALL SELECT * FROM DrugSection WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM DrugSection WHERE IDX="+iID.ToString()+") AND IDX != "+iID.ToString();
		GetDBbySql(connStr, sqlS,cLevel, maxLevel);
		return 1;
	}

	// Get from DB by Parent
	public int GetDBbyPar(String connStr, int iPar, int cLevel, int maxLevel)
	{
		// Only current rows under the given parent are read, in iSeq order, so the chain follows
		// the stored sequence.
		String sqlS = "SELECT * from DrugSection where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1 order by iSeq";
		GetDBbySql(connStr, sqlS, cLevel, maxLevel);
		return 1;
	}
	// Get From DB by query
	public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
	{
		// Reads columns by position 0 to 16, so the query must return the full table's columns in
		// this order. The first row fills this instance and each later row becomes a new node
		// linked after the previous one through pp. With no rows nothing changes, and NULL columns
		// leave the previous field values in place.
		DGDrugSection ap;
		DGDrugSection pp=null;
		
		SqlConnection myConnection = new SqlConnection(connStr);	
		SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

		myConnection.Open();
		SqlDataReader myDataReader;
		myDataReader = myCommand.ExecuteReader();
		int k = 0;
		while(myDataReader.Read())
		{
			if(k==0) {
				ap = this;
			} else {
				ap = new DGDrugSection();
			}
			k++;
			if (pp!=null) pp.next = ap;

			if (!myDataReader.IsDBNull(0)) ap.IDX = myDataReader.GetInt32(0);
			if (!myDataReader.IsDBNull(1)) ap.XSource_IDX = myDataReader.GetInt32(1);
			if (!myDataReader.IsDBNull(2)) ap.XParent_IDX = myDataReader.GetInt32(2);
			if (!myDataReader.IsDBNull(3)) ap.XParent_TBL = myDataReader.GetString(3);
			if (!myDataReader.IsDBNull(4)) ap.XParent_OBJ = myDataReader.GetString(4);
			if (!myDataReader.IsDBNull(5)) ap.XCreateTime = myDataReader.GetDateTime(5);
			if (!myDataReader.IsDBNull(6)) ap.XTime = myDataReader.GetDateTime(6);
			if (!myDataReader.IsDBNull(7)) ap.XOwner = myDataReader.GetString(7);
			if (!myDataReader.IsDBNull(8)) ap.XReadPrvg = myDataReader.GetInt32(8);
			if (!myDataReader.IsDBNull(9)) ap.XWritePrvg = myDataReader.GetInt32(9);
			if (!myDataReader.IsDBNull(10)) ap.XCurrent = myDataReader.GetInt32(10);
			if (!myDataReader.IsDBNull(11)) ap.XStatus = myDataReader.GetInt32(11);
			if (!myDataReader.IsDBNull(12)) ap.SeSection = myDataReader.GetString(12);
			if (!myDataReader.IsDBNull(13)) ap.SeName = myDataReader.GetString(13);
			if (!myDataReader.IsDBNull(14)) ap.SePictureFile = myDataReader.GetString(14);
			if (!myDataReader.IsDBNull(15)) ap.SeVideoFile = myDataReader.GetString(15);
			if (!myDataReader.IsDBNull(16)) ap.iSeq = myDataReader.GetInt32(16);

			// A negative maxLevel means no limit. Otherwise children are loaded while cLevel + 1 <
			// maxLevel. Example: cLevel 0 and maxLevel 2 loads the children at level 1, but their
			// own test 2 < 2 fails, so grandchildren are not loaded. maxLevel 1 loads no children.
			if (maxLevel<0 || cLevel + 1 < maxLevel) {

			// get
			ap.aDgSeCharacter = new DGDgSeCharacter();
			ap.aDgSeCharacter.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel); 
			ap.aDrug = new DGDrug();
			ap.aDrug.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel); 
			}
			pp = ap;

		}
		myDataReader.Close();
		myConnection.Close();

		return 1;
	}

	/// <summary>
	/// Returns the same fourteen-column list used by the header reads below. That list ends at
	/// SeName and leaves out the picture, the video and iSeq.
	/// </summary>
	public string GetDBHeadFields()
	{
		return "DrugSection.IDX,DrugSection.XSource_IDX,DrugSection.XParent_IDX,DrugSection.XParent_TBL,DrugSection.XParent_OBJ,DrugSection.XCreateTime,DrugSection.XTime,DrugSection.XOwner,DrugSection.XReadPrvg,DrugSection.XWritePrvg,DrugSection.XCurrent,DrugSection.XStatus,DrugSection.SeSection,DrugSection.SeName" ;
	}

	// Get head from DB by IDX
	public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
	{

		// Header read by key. Like GetDB, it does not filter on XCurrent.
		String sqlS = "SELECT DrugSection.IDX,DrugSection.XSource_IDX,DrugSection.XParent_IDX,DrugSection.XParent_TBL,DrugSection.XParent_OBJ,DrugSection.XCreateTime,DrugSection.XTime,DrugSection.XOwner,DrugSection.XReadPrvg,DrugSection.XWritePrvg,DrugSection.XCurrent,DrugSection.XStatus,DrugSection.SeSection,DrugSection.SeName FROM DrugSection WHERE IDX="+iID.ToString();
		GetDBHeadbySql(connStr, sqlS,cLevel, maxLevel);
		return 1;
	}

	// Get head from DB by Parent
	public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
	{

		// Header read of current rows under a parent. Unlike GetDBbyPar, this query has no ORDER
		// BY.
		String sqlS = "SELECT DrugSection.IDX,DrugSection.XSource_IDX,DrugSection.XParent_IDX,DrugSection.XParent_TBL,DrugSection.XParent_OBJ,DrugSection.XCreateTime,DrugSection.XTime,DrugSection.XOwner,DrugSection.XReadPrvg,DrugSection.XWritePrvg,DrugSection.XCurrent,DrugSection.XStatus,DrugSection.SeSection,DrugSection.SeName from DrugSection where XParent_IDX = "+iPar.ToString()+" AND XCurrent = 1";
		GetDBHeadbySql(connStr, sqlS, cLevel, maxLevel);
		return 1;
	}
	// Get head from DB by filter
	public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
	{

		// sFilter is appended right after FROM, so it must supply its own WHERE clause. Example: "
		// WHERE SeName LIKE 'A%'" gives "… from DrugSection  WHERE SeName LIKE 'A%' AND
		// DrugSection.XCurrent = 1". An empty filter adds only the XCurrent test.
		String sqlS = "SELECT DrugSection.IDX,DrugSection.XSource_IDX,DrugSection.XParent_IDX,DrugSection.XParent_TBL,DrugSection.XParent_OBJ,DrugSection.XCreateTime,DrugSection.XTime,DrugSection.XOwner,DrugSection.XReadPrvg,DrugSection.XWritePrvg,DrugSection.XCurrent,DrugSection.XStatus,DrugSection.SeSection,DrugSection.SeName from DrugSection ";
		if (sFilter!=null && sFilter!="") sqlS = sqlS + sFilter + " AND DrugSection.XCurrent = 1"; else sqlS += " WHERE DrugSection.XCurrent = 1";
		GetDBHeadbySql(connStr, sqlS, cLevel, maxLevel);
		return 1;
	}

	// Get head from DB by filter
	public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct,int nMax, int cLevel, int maxLevel)
	{

		// DISTINCT and TOP n are inserted before the columns, and an nMax of zero or below means
		// no limit. The base query already contains WHERE, so a filter here must start with a
		// connective such as "AND SeName = 'x'".
		String sqlS = "SELECT ";
		if (IsDistinct) sqlS+=" DISTINCT";
		if (nMax>0) sqlS+=" TOP "+nMax.ToString();
		sqlS+=" DrugSection.IDX,DrugSection.XSource_IDX,DrugSection.XParent_IDX,DrugSection.XParent_TBL,DrugSection.XParent_OBJ,DrugSection.XCreateTime,DrugSection.XTime,DrugSection.XOwner,DrugSection.XReadPrvg,DrugSection.XWritePrvg,DrugSection.XCurrent,DrugSection.XStatus,DrugSection.SeSection,DrugSection.SeName from DrugSection WHERE XCurrent = 1 ";
		if (sFilter!=null && sFilter!="") sqlS = sqlS + sFilter + " AND DrugSection.XCurrent = 1"; else sqlS += " AND DrugSection.XCurrent = 1";
		GetDBHeadbySql(connStr, sqlS, cLevel, maxLevel);
		return 1;
	}

	// Get head from DB by Query
	public int GetDBHeadbySqlX(string connStr, string sQuery, int cLevel, int maxLevel)
	{

		// Every $HEADFIELDS marker in the caller's query becomes the header column list. The query
		// must still return these columns first and in this order, because GetDBHeadbySql reads
		// them by position.
		String sqlS = sQuery.Replace("$HEADFIELDS", "DrugSection.IDX,DrugSection.XSource_IDX,DrugSection.XParent_IDX,DrugSection.XParent_TBL,DrugSection.XParent_OBJ,DrugSection.XCreateTime,DrugSection.XTime,DrugSection.XOwner,DrugSection.XReadPrvg,DrugSection.XWritePrvg,DrugSection.XCurrent,DrugSection.XStatus,DrugSection.SeSection,DrugSection.SeName");
		GetDBHeadbySql(connStr, sqlS,cLevel, maxLevel);
		return 1;
	}

	// Get head from DB by Query
	public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
	{
		// Same chain building as GetDBbySql, but only columns 0 to 13 are read. The picture, the
		// video and iSeq keep their prior values, and the children are loaded through their
		// header-by-parent reads.
		DGDrugSection ap;
		DGDrugSection pp=null;
		
		SqlConnection myConnection = new SqlConnection(connStr);	
		SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

		myConnection.Open();
		SqlDataReader myDataReader;
		myDataReader = myCommand.ExecuteReader();
		int k = 0;
		while(myDataReader.Read())
		{
			if(k==0) {
				ap = this;
			} else {
				ap = new DGDrugSection();
			}
			k++;
			if (pp!=null) pp.next = ap;

			if (!myDataReader.IsDBNull(0)) ap.IDX = myDataReader.GetInt32(0);
			if (!myDataReader.IsDBNull(1)) ap.XSource_IDX = myDataReader.GetInt32(1);
			if (!myDataReader.IsDBNull(2)) ap.XParent_IDX = myDataReader.GetInt32(2);
			if (!myDataReader.IsDBNull(3)) ap.XParent_TBL = myDataReader.GetString(3);
			if (!myDataReader.IsDBNull(4)) ap.XParent_OBJ = myDataReader.GetString(4);
			if (!myDataReader.IsDBNull(5)) ap.XCreateTime = myDataReader.GetDateTime(5);
			if (!myDataReader.IsDBNull(6)) ap.XTime = myDataReader.GetDateTime(6);
			if (!myDataReader.IsDBNull(7)) ap.XOwner = myDataReader.GetString(7);
			if (!myDataReader.IsDBNull(8)) ap.XReadPrvg = myDataReader.GetInt32(8);
			if (!myDataReader.IsDBNull(9)) ap.XWritePrvg = myDataReader.GetInt32(9);
			if (!myDataReader.IsDBNull(10)) ap.XCurrent = myDataReader.GetInt32(10);
			// Adds RecordStatusEnum.HeaderOnly to the stored status so that later code can tell
			// that this node holds only header fields.
			if (!myDataReader.IsDBNull(11)) ap.XStatus = myDataReader.GetInt32(11)+ (int)MDGlobal.RecordStatusEnum.HeaderOnly;
			if (!myDataReader.IsDBNull(12)) ap.SeSection = myDataReader.GetString(12);
			if (!myDataReader.IsDBNull(13)) ap.SeName = myDataReader.GetString(13);

			if (maxLevel<0 || cLevel + 1 < maxLevel) {

			// get
			ap.aDgSeCharacter = new DGDgSeCharacter();
			ap.aDgSeCharacter.GetDBHeadbyPar(connStr, ap.IDX, cLevel +1, maxLevel); 
			ap.aDrug = new DGDrug();
			ap.aDrug.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel); 
			}
			pp = ap;

		}
		myDataReader.Close();
		myConnection.Close();

		return 1;
	}


	// Get head from DB by Query
	public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
	{
		// Same as the header read above, but each node is also added to aList, starting with this
		// instance. The list is not cleared first.
		DGDrugSection ap;
		DGDrugSection pp=null;
		
		SqlConnection myConnection = new SqlConnection(connStr);	
		SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

		myConnection.Open();
		SqlDataReader myDataReader;
		myDataReader = myCommand.ExecuteReader();
		int k = 0;
		while(myDataReader.Read())
		{
			if(k==0) {
				ap = this;
			} else {
				ap = new DGDrugSection();
			}
			k++;
			if (pp!=null) pp.next = ap;

			if (!myDataReader.IsDBNull(0)) ap.IDX = myDataReader.GetInt32(0);
			if (!myDataReader.IsDBNull(1)) ap.XSource_IDX = myDataReader.GetInt32(1);
			if (!myDataReader.IsDBNull(2)) ap.XParent_IDX = myDataReader.GetInt32(2);
			if (!myDataReader.IsDBNull(3)) ap.XParent_TBL = myDataReader.GetString(3);
			if (!myDataReader.IsDBNull(4)) ap.XParent_OBJ = myDataReader.GetString(4);
			if (!myDataReader.IsDBNull(5)) ap.XCreateTime = myDataReader.GetDateTime(5);
			if (!myDataReader.IsDBNull(6)) ap.XTime = myDataReader.GetDateTime(6);
			if (!myDataReader.IsDBNull(7)) ap.XOwner = myDataReader.GetString(7);
			if (!myDataReader.IsDBNull(8)) ap.XReadPrvg = myDataReader.GetInt32(8);
			if (!myDataReader.IsDBNull(9)) ap.XWritePrvg = myDataReader.GetInt32(9);
			if (!myDataReader.IsDBNull(10)) ap.XCurrent = myDataReader.GetInt32(10);
			if (!myDataReader.IsDBNull(11)) ap.XStatus = myDataReader.GetInt32(11)+ (int)MDGlobal.RecordStatusEnum.HeaderOnly;
			if (!myDataReader.IsDBNull(12)) ap.SeSection = myDataReader.GetString(12);
			if (!myDataReader.IsDBNull(13)) ap.SeName = myDataReader.GetString(13);

			if (maxLevel<0 || cLevel + 1 < maxLevel) {

			// get
			ap.aDgSeCharacter = new DGDgSeCharacter();
			ap.aDgSeCharacter.GetDBHeadbyPar(connStr, ap.IDX, cLevel +1, maxLevel); 
			ap.aDrug = new DGDrug();
			ap.aDrug.GetDBHeadbyPar(connStr, ap.IDX, cLevel + 1, maxLevel); 
			}
			aList.Add(ap);
			pp = ap;

		}
		myDataReader.Close();
		myConnection.Close();

		return 1;
	}
	/// <summary>
	/// Full-row read that also adds each node, starting with this instance, to aList. The column
	/// positions and depth rules match the other GetDBbySql overload.
	/// </summary>
	public int GetDBbySql(string connStr, string myQuery, ArrayList aList ,int cLevel, int maxLevel)
	{
		DGDrugSection ap;
		DGDrugSection pp=null;
		
		SqlConnection myConnection = new SqlConnection(connStr);	
		SqlCommand myCommand = new SqlCommand(myQuery, myConnection);

		myConnection.Open();
		SqlDataReader myDataReader;
		myDataReader = myCommand.ExecuteReader();
		int k = 0;
		while(myDataReader.Read())
		{
			if(k==0) {
				ap = this;
			} else {
				ap = new DGDrugSection();
			}
			k++;
			if (pp!=null) pp.next = ap;

			if (!myDataReader.IsDBNull(0)) ap.IDX = myDataReader.GetInt32(0);
			if (!myDataReader.IsDBNull(1)) ap.XSource_IDX = myDataReader.GetInt32(1);
			if (!myDataReader.IsDBNull(2)) ap.XParent_IDX = myDataReader.GetInt32(2);
			if (!myDataReader.IsDBNull(3)) ap.XParent_TBL = myDataReader.GetString(3);
			if (!myDataReader.IsDBNull(4)) ap.XParent_OBJ = myDataReader.GetString(4);
			if (!myDataReader.IsDBNull(5)) ap.XCreateTime = myDataReader.GetDateTime(5);
			if (!myDataReader.IsDBNull(6)) ap.XTime = myDataReader.GetDateTime(6);
			if (!myDataReader.IsDBNull(7)) ap.XOwner = myDataReader.GetString(7);
			if (!myDataReader.IsDBNull(8)) ap.XReadPrvg = myDataReader.GetInt32(8);
			if (!myDataReader.IsDBNull(9)) ap.XWritePrvg = myDataReader.GetInt32(9);
			if (!myDataReader.IsDBNull(10)) ap.XCurrent = myDataReader.GetInt32(10);
			if (!myDataReader.IsDBNull(11)) ap.XStatus = myDataReader.GetInt32(11);
			if (!myDataReader.IsDBNull(12)) ap.SeSection = myDataReader.GetString(12);
			if (!myDataReader.IsDBNull(13)) ap.SeName = myDataReader.GetString(13);
			if (!myDataReader.IsDBNull(14)) ap.SePictureFile = myDataReader.GetString(14);
			if (!myDataReader.IsDBNull(15)) ap.SeVideoFile = myDataReader.GetString(15);
			if (!myDataReader.IsDBNull(16)) ap.iSeq = myDataReader.GetInt32(16);

			if (maxLevel<0 || cLevel + 1 < maxLevel) {

			// get
			ap.aDgSeCharacter = new DGDgSeCharacter();
			ap.aDgSeCharacter.GetDBbyPar(connStr, ap.IDX, cLevel +1, maxLevel); 
			ap.aDrug = new DGDrug();
			ap.aDrug.GetDBbyPar(connStr, ap.IDX, cLevel + 1, maxLevel); 
			}
			aList.Add(ap);
			pp = ap;

		}
		myDataReader.Close();
		myConnection.Close();

		return 1;
	}

	// Find IDX list by SeName
	public void FindBySeName(String connStr, String sValue, int iSource, ArrayList aList)
	{
		// Adds the key of every current row with this source and name to aList as an int. The name
		// is passed as a parameter, with null sent as an empty string. This instance is left
		// unchanged and the list is not cleared.
		String sqlS = "SELECT IDX from DrugSection where XCurrent = 1 AND XSource_IDX="+iSource.ToString()+" AND SeName = @SeName";
		
		SqlConnection myConnection = new SqlConnection(connStr);	
		SqlCommand myCommand = new SqlCommand(sqlS, myConnection);

		SqlParameter SeNameParameter=new SqlParameter("@SeName",SqlDbType.NVarChar,128);
		SeNameParameter.Value=sValue ?? "";
		myCommand.Parameters.Add(SeNameParameter);
		
		myConnection.Open();
		SqlDataReader myDataReader;
		myDataReader = myCommand.ExecuteReader();
		while(myDataReader.Read())
		{
			if (!myDataReader.IsDBNull(0)) aList.Add(myDataReader.GetInt32(0));
		}
		myDataReader.Close();
		myConnection.Close();

		return;
	}


	// Find by SeName
	public void FindBySeName(String connStr, String sValue, int iSource, int iParent)
	{
		// Adds the parent filter only when iParent is positive. The name is embedded as an N'…'
		// literal with each single quote doubled, so O'Neil becomes N'O''Neil'. Matches are loaded
		// into this chain with their whole child tree, because maxLevel is -1.
		String sqlS = "SELECT * from DrugSection where XCurrent = 1 AND XSource_IDX="+iSource.ToString()+(iParent>0? String.Format(" AND XParent_IDX="+iParent.ToString()): "")+" AND SeName = N'"+(sValue ?? "").Replace("'", "''")+"'";
		
		GetDBbySql(connStr, sqlS, 0, -1);

		return;
	}


	// get the last element match with my next is null
	public DGDrugSection GetLast()
	{
		// Walks to the node whose next is null. Called on an instance, the loop always finds one,
		// since the chain ends in null.
		for(DGDrugSection ap = this ; ap != null ; ap=ap.next) {
			if (ap.next==null) return ap;
		}

		return null;
	}


	// Xcopy
	public int XCopy(DGDrugSection bp)
	{
		// Deep-copies bp's chain into this chain. This instance takes the first node and new nodes
		// are created for the rest. IDX and next are not copied, so the copies act as unsaved rows
		// for EditDB. Child lists are rebuilt with new objects. A child list missing in the source
		// leaves the target's existing list in place. Returns 0 for a null source, otherwise 1.
		if (bp==null) return 0;
		int i = 0; 
		DGDrugSection pp = null;
		DGDrugSection ap = this;
		DGDrugSection pThis = ap;
		for(DGDrugSection xpt = bp ; xpt != null ; xpt=xpt.next) 
		{
			if (i!=0) 
			{
				ap = new DGDrugSection();
				pp.next = ap;
			}
			i++;

			// don't copy others
			ap.XSource_IDX = xpt.XSource_IDX;
			ap.XParent_IDX = xpt.XParent_IDX;
			ap.XParent_TBL = xpt.XParent_TBL;
			ap.XParent_OBJ = xpt.XParent_OBJ;
			ap.XCreateTime = xpt.XCreateTime;
			ap.XTime = xpt.XTime;
			ap.XOwner = xpt.XOwner;
			ap.XReadPrvg = xpt.XReadPrvg;
			ap.XWritePrvg = xpt.XWritePrvg;
			ap.XCurrent = xpt.XCurrent;
			ap.XStatus = xpt.XStatus;
			ap.SeSection = xpt.SeSection;
			ap.SeName = xpt.SeName;
			ap.SePictureFile = xpt.SePictureFile;
			ap.SeVideoFile = xpt.SeVideoFile;
			ap.iSeq = xpt.iSeq;
			if (xpt.aDgSeCharacter != null) {
				ap.aDgSeCharacter = new DGDgSeCharacter();
				ap.aDgSeCharacter.XCopy(xpt.aDgSeCharacter);
			}
			if (xpt.aDrug != null) {
				ap.aDrug = new DGDrug();
				ap.aDrug.XCopy(xpt.aDrug);
			}
			pp = ap;

		}

		return 1;
	}



	// ToString
	public String ToString(int nind, int iopt)
	{
		// Renders one line per field, indented by nind spaces, with children at nind + 2. iopt
		// above 0 adds the audit fields. A node with IDX zero or below returns an empty string,
		// which also stops the rest of the chain.
		string pb = "";
		if (IDX <= 0) return pb;

		String strSpace = "";
		for(int i=0; i<nind; i++) strSpace+=" ";
		pb = pb + strSpace+"*IDX: "+IDX.ToString()+"\r\n";
		if (iopt>0) {
		pb = pb + strSpace+"XSource_IDX: "+XSource_IDX.ToString()+"\r\n";
		pb = pb + strSpace+"XParent_IDX: "+XParent_IDX.ToString()+"\r\n";
		pb = pb + strSpace+"XParent_TBL: "+XParent_TBL+"\r\n";
		pb = pb + strSpace+"XParent_OBJ: "+XParent_OBJ+"\r\n";
		if (XCreateTime!=null) pb = pb + strSpace+"XCreateTime: "+XCreateTime+"\r\n";
		if (XTime!=null) pb = pb + strSpace+"XTime: "+XTime+"\r\n";
		if (XOwner!=null) pb = pb + strSpace+"XOwner: "+XOwner+"\r\n";
		pb = pb + strSpace+"XReadPrvg: "+XReadPrvg.ToString()+"\r\n";
		pb = pb + strSpace+"XWritePrvg: "+XWritePrvg.ToString()+"\r\n";
		pb = pb + strSpace+"XCurrent: "+XCurrent.ToString()+"\r\n";
		pb = pb + strSpace+"XStatus: "+XStatus.ToString()+"\r\n";
		}
		pb = pb + strSpace+"SeSection: "+SeSection+"\r\n";
		pb = pb + strSpace+"SeName: "+SeName+"\r\n";
		pb = pb + strSpace+"SePictureFile: "+SePictureFile+"\r\n";
		pb = pb + strSpace+"SeVideoFile: "+SeVideoFile+"\r\n";
		pb = pb + strSpace+"iSeq: "+iSeq.ToString()+"\r\n";
		if (aDgSeCharacter!=null) 
		{
			pb = pb + strSpace + "DgSeCharacter:" + "\r\n";
			pb += aDgSeCharacter.ToString(nind + 2, iopt);
		}
		if (aDrug!=null) 
		{
			pb = pb + strSpace + "Drug:" + "\r\n";
			pb += aDrug.ToString(nind + 2, iopt);
		}

		// Chained nodes follow at the same indent. The extra "\r\n" leaves an empty line between
		// them.
		if (next != null) pb = pb + "\r\n"+ next.ToString(nind, iopt);

		return pb;
	}

	// ToHTML
	public string ToHTML(int nind)
	{
		// HTML version of the text output. Each indent step is one &nbsp;, text fields go through
		// WebUtility.HtmlEncode, and the key is shown as a link of the form "DGDrugSection:IDX".
		string pb = "";
		if (IDX <= 0) return pb;

		String strSpace = "";
		for(int i=0; i<nind; i++) strSpace+="&nbsp;";
		pb = pb + "<P class=\"MsoNormal\"><span>"+strSpace+"<b>*DrugSection: </b></span><a href=\"DGDrugSection:"+IDX.ToString()+"\">"+IDX.ToString()+"</a></P>";
		pb = pb + "<P class=\"MsoNormal\"><span>"+strSpace+"&nbsp;&nbsp;<b>SeSection: </b>"+System.Net.WebUtility.HtmlEncode(SeSection)+"</span></P>";
		pb = pb + "<P class=\"MsoNormal\"><span>"+strSpace+"&nbsp;&nbsp;<b>SeName: </b>"+System.Net.WebUtility.HtmlEncode(SeName)+"</span></P>";
		pb = pb + "<P class=\"MsoNormal\"><span>"+strSpace+"&nbsp;&nbsp;<b>SePictureFile: </b>"+System.Net.WebUtility.HtmlEncode(SePictureFile)+"</span></P>";
		pb = pb + "<P class=\"MsoNormal\"><span>"+strSpace+"&nbsp;&nbsp;<b>SeVideoFile: </b>"+System.Net.WebUtility.HtmlEncode(SeVideoFile)+"</span></P>";
		pb = pb + "<P class=\"MsoNormal\"><span>"+strSpace+"&nbsp;&nbsp;<b>iSeq: </b>"+iSeq.ToString()+"</span></P>";
		if (aDgSeCharacter!=null) 
		{
			pb += aDgSeCharacter.ToHTML(nind + 2);
		}
		if (aDrug!=null) 
		{
			pb += aDrug.ToHTML(nind + 2);
		}

		if (next != null) pb = pb + next.ToHTML(nind);

		return pb;
	}

	// ToTagString
	public String ToTagString(int nind)
	{
		// Tag-text version of the text output. The header line carries a marker of the form
		// "<<IDX@DGDrugSection:IDX>>", so IDX 5 gives "*DrugSection:<<5@DGDrugSection:5>>". Nodes
		// without a positive key are skipped, as in ToString.
		string pb = "";
		if (IDX <= 0) return pb;

		String strSpace = "";
		for(int i=0; i<nind; i++) strSpace+=" ";
		pb = pb + strSpace+"*DrugSection:<<"+IDX.ToString()+"@DGDrugSection:"+IDX.ToString()+">>\r\n";
		pb = pb + strSpace+"  SeSection: "+SeSection+"\r\n";
		pb = pb + strSpace+"  SeName: "+SeName+"\r\n";
		pb = pb + strSpace+"  SePictureFile: "+SePictureFile+"\r\n";
		pb = pb + strSpace+"  SeVideoFile: "+SeVideoFile+"\r\n";
		pb = pb + strSpace+"  iSeq: "+iSeq.ToString()+"\r\n";
		if (aDgSeCharacter!=null) 
		{
			pb += aDgSeCharacter.ToTagString(nind + 2);
		}
		if (aDrug!=null) 
		{
			pb += aDrug.ToTagString(nind + 2);
		}

		if (next != null) pb = pb + next.ToTagString(nind);

		return pb;
	}


};

}
