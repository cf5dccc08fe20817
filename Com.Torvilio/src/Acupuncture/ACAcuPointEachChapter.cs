/*
 * Keeps chapter records as a singly linked chain joined by next, where each node may own a chain
 * of child sections in aAcuPointEachSection, and moves that chain between objects, SQL Server and
 * several text formats. The loaders run a query, fill this object from the first row, append a new
 * node for each later row, and recurse into each node's sections while the level limit allows. The
 * writers walk the chain from this node and send every field to a stored procedure. Each takes the
 * procedure's return value as the node's key and, when asked, passes that key to the node's
 * sections as their parent before saving them. The XML, plain text, HTML and tag formatters walk
 * next and the sections in the same recursive way. The constructor and Init fill the owner,
 * privilege, current and status defaults from MDGVar.
 */
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;
using Com.Torvilio.Acupuncture;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Security;

namespace Com.Torvilio.Acupuncture
{
    /// <summary>
    /// ACAcuPointEachChapter
    ///</summary>
    [Serializable]
    public class ACAcuPointEachChapter
    {
        /// <summary>
        /// Row key. A value of 0 or less marks the node as unsaved: EditDB inserts such a node
        /// instead of editing it, DeleteDB stops at it, and the formatters print nothing for it.
        /// </summary>
        public int IDX;
        public int XSource_IDX;
        /// <summary>
        /// Key of the owning row. AddDB and EditDB give every node in the chain the head's value
        /// before saving.
        /// </summary>
        public int XParent_IDX;
        /// <summary>
        /// AddDB and EditDB turn both null and empty into "" before saving, so the database never
        /// gets NULL for this field or for XParent_OBJ.
        /// </summary>
        public string XParent_TBL;
        public string XParent_OBJ;
        /// <summary>
        /// Nullable. When null it is sent to the database as DBNull and left out of the XML and
        /// text output.
        /// </summary>
        public DateTime? XCreateTime;
        public DateTime? XTime;
        public string XOwner;
        public int XReadPrvg;
        public int XWritePrvg;
        /// <summary>
        /// The loaders that select by parent or by filter read only rows where this is 1. The
        /// loaders that select by key read a row whatever its value.
        /// </summary>
        public int XCurrent;
        /// <summary>
        /// Nodes built by the header loaders hold the stored value plus
        /// RecordStatusEnum.HeaderOnly, and saving such a node writes that sum back.
        /// </summary>
        public int XStatus;
        public string PointEachChapter;
        public string PointEachChapterName;
        public string PointEachChapterContent;
        public string PointEachChapterPictureFile;
        public string PointEachChapterVideoFile;
        /// <summary>
        /// Head of this chapter's section chain. The loaders fill it with rows whose XParent_IDX
        /// equals this node's IDX.
        /// </summary>
        public ACAcuPointEachSection aAcuPointEachSection;
        /// <summary>
        /// Next chapter in the same chain; null ends it. Every method that walks the chain starts
        /// at the node it is called on, not at the first node of the list.
        /// </summary>
        public ACAcuPointEachChapter next;


    


    /// <summary>
    /// Only PointEachChapterContent is rewritten, on each node in turn. The section chain gets the
    /// same list through its own ResetLink, and the other text fields stay as they are.
    /// </summary>
    public void ResetLink(List<SubjectXX> aList) {
        for (ACAcuPointEachChapter ms = this; ms != null; ms = ms.next) {
            Helper.RemoveLink(ref ms.PointEachChapterContent); Helper.SetLink(ref ms.PointEachChapterContent,aList);
            if (ms.aAcuPointEachSection != null)ms.aAcuPointEachSection.ResetLink(aList);
        }
    }


    /// <summary>
    /// Stamps both times with the local clock and takes owner, privileges, current flag and status
    /// from MDGVar. A new node is therefore active and current until a loader or copy overwrites
    /// these fields.
    /// </summary>
    public ACAcuPointEachChapter() {
XCreateTime = DateTime.Now;
XTime = DateTime.Now;
XOwner = MDGVar.CurrentUserID;
XReadPrvg = MDGVar.ReadPrivilege;
XWritePrvg = MDGVar.WritePrivilege;
XCurrent = (int)MDGVar.XCurrent.Current;
XStatus = (int)RecordStatusEnum.Actived;
}


/// <summary>
/// Repeats the constructor's stamping on an existing object. IDX, the text fields, next and the
/// sections are left as they were.
/// </summary>
public void Init(){
XCreateTime = DateTime.Now;
XTime = DateTime.Now;
XOwner = MDGVar.CurrentUserID;
XReadPrvg = MDGVar.ReadPrivilege;
XWritePrvg = MDGVar.WritePrivilege;
XCurrent = (int)MDGVar.XCurrent.Current;
XStatus = (int)RecordStatusEnum.Actived;
}


/// <summary>
/// Builds one fragment for this node: an element whose self-closing top child carries the fields as
/// attributes, followed by the sections' XML under the AcuPointEachSectionList tag. iHead above 0
/// adds the audit attributes, and sTag, when set, wraps the whole output once. For a two-node chain
/// with sTag L and iOne 0, the result is L's open tag, both chapter elements one after the other,
/// then L's close tag.
/// </summary>
public string ToXML(int iOne,string sTag,int iHead) {
string sOut="";
// Both null and "" mean no wrapper element.
if(sTag!="" && sTag!=null) {
    sOut += "<"+sTag+"> ";
}
sOut+="<ACAcuPointEachChapter> ";
sOut+="<ACAcuPointEachChaptertop ";
	sOut += "IDX='" + this.IDX.ToString() + "' ";
if(iHead>0) {
	sOut += "XSource_IDX='" + this.XSource_IDX.ToString() + "' ";
	sOut += "XParent_IDX='" + this.XParent_IDX.ToString() + "' ";
	sOut += "XParent_TBL='" + this.XParent_TBL + "' ";
	sOut += "XParent_OBJ='" + this.XParent_OBJ + "' ";
	// A null time or owner is left out rather than written as an empty attribute. The times use
	// DateTime's default culture formatting.
	if (this.XCreateTime != null)
	sOut += "XCreateTime='" + this.XCreateTime.ToString() + "' ";
	if (this.XTime != null)
	sOut += "XTime='" + this.XTime.ToString() + "' ";
	if (this.XOwner != null)
	sOut += "XOwner='" + this.XOwner + "' ";
	sOut += "XReadPrvg='" + this.XReadPrvg.ToString() + "' ";
	sOut += "XWritePrvg='" + this.XWritePrvg.ToString() + "' ";
	sOut += "XCurrent='" + this.XCurrent.ToString() + "' ";
	sOut += "XStatus='" + this.XStatus.ToString() + "' ";
}
	// Null text fields are left out. Non-null ones pass through SecurityElement.Escape so that
	// quotes and angle brackets cannot break the single-quoted attribute.
	if (this.PointEachChapter != null)
	sOut += "PointEachChapter='" + SecurityElement.Escape(this.PointEachChapter) + "' ";
	if (this.PointEachChapterName != null)
	sOut += "PointEachChapterName='" + SecurityElement.Escape(this.PointEachChapterName) + "' ";
	if (this.PointEachChapterContent != null)
	sOut += "PointEachChapterContent='" + SecurityElement.Escape(this.PointEachChapterContent) + "' ";
	if (this.PointEachChapterPictureFile != null)
	sOut += "PointEachChapterPictureFile='" + SecurityElement.Escape(this.PointEachChapterPictureFile) + "' ";
	if (this.PointEachChapterVideoFile != null)
	sOut += "PointEachChapterVideoFile='" + SecurityElement.Escape(this.PointEachChapterVideoFile) + "' ";
sOut += "/>";
if(aAcuPointEachSection!=null) sOut+=this.aAcuPointEachSection.ToXML(iOne,"AcuPointEachSectionList",iHead);
sOut+="</ACAcuPointEachChapter> ";
// With iOne 0 the rest of the chain follows inside the same wrapper. The call passes "" as the tag
// so the wrapper is not repeated, and any other iOne writes this node only.
if(iOne==0 && next!=null) sOut+=" "+next.ToXML(iOne,"",iHead);
if(sTag!="" && sTag!=null) {
    sOut += "</"+sTag+"> ";
}
return sOut;
}


//Insert to Database
public int AddDB(string connStr,bool fChild,bool fCheckName) {
// iret keeps the first positive key returned and becomes the method's result.
int iret = 0;
int iSav = 0;
string sqlCmd="";
// Each node is inserted by its own call to AcuPointEachChapterAdd over a new connection.
// fCheckName is not used for the chapters here and is only passed on to the sections.
for(ACAcuPointEachChapter ms=this; ms!=null; ms=ms.next) {
// Every node in the chain takes the head's parent key, whatever parent it held before.
ms.XParent_IDX=XParent_IDX;
SqlConnection myConnection0 = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand("AcuPointEachChapterAdd", myConnection0);
myCommand.CommandType = CommandType.StoredProcedure;
SqlParameter prmRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
prmRet.Direction = ParameterDirection.ReturnValue;
myCommand.Parameters.Add(prmRet);
if(string.IsNullOrEmpty(ms.XParent_TBL))ms.XParent_TBL="";
if(string.IsNullOrEmpty(ms.XParent_OBJ))ms.XParent_OBJ="";
SqlParameter prmXSource_IDX=new SqlParameter("@XSource_IDX", SqlDbType.Int,4);
prmXSource_IDX.Value=ms.XSource_IDX;
myCommand.Parameters.Add(prmXSource_IDX);
SqlParameter prmXParent_IDX=new SqlParameter("@XParent_IDX", SqlDbType.Int,4);
prmXParent_IDX.Value=ms.XParent_IDX;
myCommand.Parameters.Add(prmXParent_IDX);
            SqlParameter prmXParent_TBL=new SqlParameter("@XParent_TBL", SqlDbType.NVarChar,64);
            if(ms.XParent_TBL==null) prmXParent_TBL.Value=DBNull.Value; else prmXParent_TBL.Value=ms.XParent_TBL;
myCommand.Parameters.Add(prmXParent_TBL);
            SqlParameter prmXParent_OBJ=new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar,64);
            if(ms.XParent_OBJ==null) prmXParent_OBJ.Value=DBNull.Value; else prmXParent_OBJ.Value=ms.XParent_OBJ;
myCommand.Parameters.Add(prmXParent_OBJ);
SqlParameter prmXCreateTime=new SqlParameter("@XCreateTime", SqlDbType.DateTime,8);
if(ms.XCreateTime==null) prmXCreateTime.Value=DBNull.Value; else prmXCreateTime.Value=ms.XCreateTime;
myCommand.Parameters.Add(prmXCreateTime);
SqlParameter prmXTime=new SqlParameter("@XTime", SqlDbType.DateTime,8);
if(ms.XTime==null) prmXTime.Value=DBNull.Value; else prmXTime.Value=ms.XTime;
myCommand.Parameters.Add(prmXTime);
            SqlParameter prmXOwner=new SqlParameter("@XOwner", SqlDbType.NVarChar,64);
            if(ms.XOwner==null) prmXOwner.Value=DBNull.Value; else prmXOwner.Value=ms.XOwner;
myCommand.Parameters.Add(prmXOwner);
SqlParameter prmXReadPrvg=new SqlParameter("@XReadPrvg", SqlDbType.Int,4);
prmXReadPrvg.Value=ms.XReadPrvg;
myCommand.Parameters.Add(prmXReadPrvg);
SqlParameter prmXWritePrvg=new SqlParameter("@XWritePrvg", SqlDbType.Int,4);
prmXWritePrvg.Value=ms.XWritePrvg;
myCommand.Parameters.Add(prmXWritePrvg);
SqlParameter prmXCurrent=new SqlParameter("@XCurrent", SqlDbType.Int,4);
prmXCurrent.Value=ms.XCurrent;
myCommand.Parameters.Add(prmXCurrent);
SqlParameter prmXStatus=new SqlParameter("@XStatus", SqlDbType.Int,4);
prmXStatus.Value=ms.XStatus;
myCommand.Parameters.Add(prmXStatus);
            SqlParameter prmPointEachChapter=new SqlParameter("@PointEachChapter", SqlDbType.NVarChar,32);
            if(ms.PointEachChapter==null) prmPointEachChapter.Value=DBNull.Value; else prmPointEachChapter.Value=ms.PointEachChapter;
myCommand.Parameters.Add(prmPointEachChapter);
            SqlParameter prmPointEachChapterName=new SqlParameter("@PointEachChapterName", SqlDbType.NVarChar,128);
            if(ms.PointEachChapterName==null) prmPointEachChapterName.Value=DBNull.Value; else prmPointEachChapterName.Value=ms.PointEachChapterName;
myCommand.Parameters.Add(prmPointEachChapterName);
            // NText is given no size, so content of any length is sent whole.
            SqlParameter prmPointEachChapterContent=new SqlParameter("@PointEachChapterContent", SqlDbType.NText);
            if(ms.PointEachChapterContent==null) prmPointEachChapterContent.Value=DBNull.Value; else prmPointEachChapterContent.Value=ms.PointEachChapterContent;
myCommand.Parameters.Add(prmPointEachChapterContent);
            SqlParameter prmPointEachChapterPictureFile=new SqlParameter("@PointEachChapterPictureFile", SqlDbType.NVarChar,1024);
            if(ms.PointEachChapterPictureFile==null) prmPointEachChapterPictureFile.Value=DBNull.Value; else prmPointEachChapterPictureFile.Value=ms.PointEachChapterPictureFile;
myCommand.Parameters.Add(prmPointEachChapterPictureFile);
            SqlParameter prmPointEachChapterVideoFile=new SqlParameter("@PointEachChapterVideoFile", SqlDbType.NVarChar,1024);
            if(ms.PointEachChapterVideoFile==null) prmPointEachChapterVideoFile.Value=DBNull.Value; else prmPointEachChapterVideoFile.Value=ms.PointEachChapterVideoFile;
myCommand.Parameters.Add(prmPointEachChapterVideoFile);
myConnection0.Open();
myCommand.ExecuteNonQuery();
myConnection0.Close();
// The procedure's return value is taken as the new key and written back to the node. Callers see
// it in IDX afterwards.
iSav = (int)prmRet.Value;
ms.IDX=iSav;
// The sections get the new key as their parent and are saved with EditDB. Each section is then
// added or edited according to its own IDX, or by name lookup when fCheckName is set.
if(fChild){
if(ms.aAcuPointEachSection!=null) {
    ms.aAcuPointEachSection.XParent_IDX=iSav;
    ms.aAcuPointEachSection.EditDB(connStr,fChild,fCheckName);
}
}
// If the nodes return 0, 57 and 58, the result is 57. A first result of 0 or less gets replaced by
// the next positive one.
if(iret<=0) iret=iSav; }
return iret;
}


//Copy to Database
public int CopyDB(string connStr,int iIDX,int iCurrent,int iStatus) {
// A key of 0 or less returns 0 without opening a connection.
if(iIDX<=0) return 0;

// Copy to database
SqlConnection myConnection0 = new SqlConnection(connStr);
// Passes only the source key and the new current and status values to AcuPointEachChapterCopy and
// returns its return value. This object's fields and sections are neither read nor changed.
SqlCommand myCommand = new SqlCommand("AcuPointEachChapterCopy", myConnection0);
myCommand.CommandType = CommandType.StoredProcedure;
SqlParameter prmRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
prmRet.Direction = ParameterDirection.ReturnValue;
myCommand.Parameters.Add(prmRet);

// Fields in the data base
SqlParameter prmIDX=new SqlParameter("@IDX", SqlDbType.Int,4);
prmIDX.Value=iIDX;
myCommand.Parameters.Add(prmIDX);
SqlParameter prmXCurrent=new SqlParameter("@XCurrent", SqlDbType.Int,4);
prmXCurrent.Value=iCurrent;
myCommand.Parameters.Add(prmXCurrent);

SqlParameter prmXStatus=new SqlParameter("@XStatus", SqlDbType.Int,4);
prmXStatus.Value=iStatus;
myCommand.Parameters.Add(prmXStatus);

myConnection0.Open();
myCommand.ExecuteNonQuery();
int iret = (int)prmRet.Value;
myConnection0.Close();

return iret;
}

/// <summary>
/// Looks up a current row with ap's name and source, and its parent when that is positive, through
/// a scratch object. Returns the first match's key or -1. The lookup loads every match with its
/// whole section tree, because it passes maxLevel -1.
/// </summary>
public int CheckNameDB(string connStr,ACAcuPointEachChapter ap){
	ACAcuPointEachChapter ap1=new ACAcuPointEachChapter();
	ap1.FindByPointEachChapterName(connStr,ap.PointEachChapterName,ap.XSource_IDX,ap.XParent_IDX);
	if(ap1.IDX>0) return ap1.IDX; else return -1;
}

//Update to Database
public int EditDB(string connStr,bool fChild,bool fCheckName) {
ACAcuPointEachChapter ms=this;
int iret=0;
int iSav = 0;
string sqlCmd="";
// The parent key is read from the head once, before the loop, so every node in the chain is saved
// under the same parent.
int ipar = XParent_IDX;
for(; ms!=null; ms=ms.next) {
ms.XParent_IDX = ipar;
 // With fCheckName, the name lookup decides the key. A match edits that row, even when the node
 // held another key, and no match gives -1, which forces an insert.
 if(fCheckName) ms.IDX=CheckNameDB(connStr,ms);
SqlConnection myConnection0 = new SqlConnection(connStr);
SqlConnection myConnection = new SqlConnection(connStr);
sqlCmd = "AcuPointEachChapterAdd";
// The choice is made per node, so one chain can mix inserts and edits.
if(ms.IDX>0)sqlCmd="AcuPointEachChapterEdit";
SqlCommand myCommand = new SqlCommand(sqlCmd, myConnection);
myCommand.CommandType = CommandType.StoredProcedure;
SqlParameter prmRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
prmRet.Direction = ParameterDirection.ReturnValue;
myCommand.Parameters.Add(prmRet);
if(string.IsNullOrEmpty(ms.XParent_TBL))ms.XParent_TBL="";
if(string.IsNullOrEmpty(ms.XParent_OBJ))ms.XParent_OBJ="";
SqlParameter prmXSource_IDX=new SqlParameter("@XSource_IDX", SqlDbType.Int,4);
prmXSource_IDX.Value=ms.XSource_IDX;
myCommand.Parameters.Add(prmXSource_IDX);
SqlParameter prmXParent_IDX=new SqlParameter("@XParent_IDX", SqlDbType.Int,4);
prmXParent_IDX.Value=ms.XParent_IDX;
myCommand.Parameters.Add(prmXParent_IDX);
            SqlParameter prmXParent_TBL=new SqlParameter("@XParent_TBL", SqlDbType.NVarChar,64);
            if(ms.XParent_TBL==null) prmXParent_TBL.Value=DBNull.Value; else prmXParent_TBL.Value=ms.XParent_TBL;
myCommand.Parameters.Add(prmXParent_TBL);
            SqlParameter prmXParent_OBJ=new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar,64);
            if(ms.XParent_OBJ==null) prmXParent_OBJ.Value=DBNull.Value; else prmXParent_OBJ.Value=ms.XParent_OBJ;
myCommand.Parameters.Add(prmXParent_OBJ);
SqlParameter prmXCreateTime=new SqlParameter("@XCreateTime", SqlDbType.DateTime,8);
if(ms.XCreateTime==null) prmXCreateTime.Value=DBNull.Value; else prmXCreateTime.Value=ms.XCreateTime;
myCommand.Parameters.Add(prmXCreateTime);
SqlParameter prmXTime=new SqlParameter("@XTime", SqlDbType.DateTime,8);
if(ms.XTime==null) prmXTime.Value=DBNull.Value; else prmXTime.Value=ms.XTime;
myCommand.Parameters.Add(prmXTime);
            SqlParameter prmXOwner=new SqlParameter("@XOwner", SqlDbType.NVarChar,64);
            if(ms.XOwner==null) prmXOwner.Value=DBNull.Value; else prmXOwner.Value=ms.XOwner;
myCommand.Parameters.Add(prmXOwner);
SqlParameter prmXReadPrvg=new SqlParameter("@XReadPrvg", SqlDbType.Int,4);
prmXReadPrvg.Value=ms.XReadPrvg;
myCommand.Parameters.Add(prmXReadPrvg);
SqlParameter prmXWritePrvg=new SqlParameter("@XWritePrvg", SqlDbType.Int,4);
prmXWritePrvg.Value=ms.XWritePrvg;
myCommand.Parameters.Add(prmXWritePrvg);
SqlParameter prmXCurrent=new SqlParameter("@XCurrent", SqlDbType.Int,4);
prmXCurrent.Value=ms.XCurrent;
myCommand.Parameters.Add(prmXCurrent);
SqlParameter prmXStatus=new SqlParameter("@XStatus", SqlDbType.Int,4);
prmXStatus.Value=ms.XStatus;
myCommand.Parameters.Add(prmXStatus);
            SqlParameter prmPointEachChapter=new SqlParameter("@PointEachChapter", SqlDbType.NVarChar,32);
            if(ms.PointEachChapter==null) prmPointEachChapter.Value=DBNull.Value; else prmPointEachChapter.Value=ms.PointEachChapter;
myCommand.Parameters.Add(prmPointEachChapter);
            SqlParameter prmPointEachChapterName=new SqlParameter("@PointEachChapterName", SqlDbType.NVarChar,128);
            if(ms.PointEachChapterName==null) prmPointEachChapterName.Value=DBNull.Value; else prmPointEachChapterName.Value=ms.PointEachChapterName;
myCommand.Parameters.Add(prmPointEachChapterName);
            SqlParameter prmPointEachChapterContent=new SqlParameter("@PointEachChapterContent", SqlDbType.NText);
            if(ms.PointEachChapterContent==null) prmPointEachChapterContent.Value=DBNull.Value; else prmPointEachChapterContent.Value=ms.PointEachChapterContent;
myCommand.Parameters.Add(prmPointEachChapterContent);
            SqlParameter prmPointEachChapterPictureFile=new SqlParameter("@PointEachChapterPictureFile", SqlDbType.NVarChar,1024);
            if(ms.PointEachChapterPictureFile==null) prmPointEachChapterPictureFile.Value=DBNull.Value; else prmPointEachChapterPictureFile.Value=ms.PointEachChapterPictureFile;
myCommand.Parameters.Add(prmPointEachChapterPictureFile);
            SqlParameter prmPointEachChapterVideoFile=new SqlParameter("@PointEachChapterVideoFile", SqlDbType.NVarChar,1024);
            if(ms.PointEachChapterVideoFile==null) prmPointEachChapterVideoFile.Value=DBNull.Value; else prmPointEachChapterVideoFile.Value=ms.PointEachChapterVideoFile;
myCommand.Parameters.Add(prmPointEachChapterVideoFile);
// Only the edit procedure receives @IDX. The add procedure gets the same field parameters without
// a key.
if(ms.IDX>0) {
     SqlParameter prmIDX=new SqlParameter("@IDX", SqlDbType.Int,4);
     prmIDX.Value=ms.IDX;
     myCommand.Parameters.Add(prmIDX);
}
myConnection.Open();
myCommand.ExecuteNonQuery();
myConnection.Close();
// The return value is used as the key for edits as well as inserts, so the edit procedure's return
// value becomes the node's IDX.
iSav = (int)prmRet.Value;
if(fChild){
if(ms.aAcuPointEachSection!=null){
   ms.aAcuPointEachSection.XParent_IDX=iSav;
   ms.aAcuPointEachSection.EditDB(connStr,fChild,fCheckName);
}
}
// Same rule as in AddDB: the first positive key is returned. It is written into IDX only after the
// sections have been saved.
if(iret<=0) iret=iSav;
ms.IDX=iSav;
}
// Prints the procedure name used for the last node, the head's name and the returned key.
Console.WriteLine("ACAcuPointEachChapter {0} {1}  => {2}",sqlCmd,PointEachChapterName,iret);
return iret;
}

//Delete from Database
public int DeleteDB(string connStr,bool fChild) {
for(ACAcuPointEachChapter ms=this; ms!=null; ms=ms.next) {
if(fChild){
if(ms.aAcuPointEachSection!=null){
 ms.aAcuPointEachSection.DeleteDB(connStr,fChild);
}
   }
// The first node with no key ends the walk and returns 0. Nodes after it are not deleted, although
// this node's sections may already be gone.
if(ms.IDX<=0)return 0;
SqlConnection myConnection0 = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand("AcuPointEachChapterDelete", myConnection0);
myCommand.CommandType = CommandType.StoredProcedure;
SqlParameter prmRet = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
prmRet.Direction = ParameterDirection.ReturnValue;
myCommand.Parameters.Add(prmRet);
SqlParameter prmIDX=new SqlParameter("@IDX",SqlDbType.Int,4);
prmIDX.Value=ms.IDX;
myCommand.Parameters.Add(prmIDX);
myConnection0.Open();
myCommand.ExecuteNonQuery();
myConnection0.Close();
}
// Returns 1 only when every node had a key. The nodes keep their IDX values after the delete.
return 1;
}

/// <summary>
/// Reads the code and name of the current row with this key and returns them joined to the key. For
/// key 12 with code A and name B the result is "12 : A : B". A null column is skipped, and with no
/// matching row only "12" comes back. This object is not changed.
/// </summary>
public string GetDisplayStr(string connStr,int iID){
string sOut=iID.ToString();
string sqlCmd="SELECT PointEachChapter,PointEachChapterName FROM AcuPointEachChapter WHERE XCurrent=1 AND IDX="+iID.ToString();
SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(sqlCmd, myConnection);
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
while (myReader.Read()) {
if(!myReader.IsDBNull(0)) sOut = sOut + " : "+myReader.GetString(0);
if(!myReader.IsDBNull(1)) sOut = sOut + " : "+myReader.GetString(1);
}
myReader.Close();
myConnection.Close();
return sOut;
}

/// <summary>
/// Loads the row with this key, whatever its XCurrent, together with its sections. Returns 1 even
/// when no row matches, in which case the fields keep their earlier values.
/// </summary>
public int GetDB(string connStr,int iID,int cLevel,int maxLevel) {
string sqlCmd="SELECT * FROM AcuPointEachChapter WHERE IDX="+iID.ToString();
GetDBbySql(connStr,sqlCmd,cLevel,maxLevel);
return 1;
}

/// <summary>
/// Loads the row with this key plus every other row that shares its parent, in whatever order the
/// server returns the combined result. The head node is whichever row comes first.
/// </summary>
public int GetDBx(string connStr,int iID,int cLevel,int maxLevel) {
string sqlCmd="SELECT * FROM AcuPointEachChapter WHERE IDX="+iID.ToString()+" UNION ALL SELECT * FROM AcuPointEachChapter WHERE XPARENT_IDX IN " +
" (SELECT XPARENT_IDX FROM AcuPointEachChapter WHERE IDX="+iID.ToString()+") AND IDX != "+iID.ToString();
GetDBbySql(connStr,sqlCmd,cLevel,maxLevel);
return 1;
}

/// <summary>
/// Loads only current rows under the given parent, each with its sections down to the level limit.
/// </summary>
public int GetDBbyPar(string connStr,int iPar,int cLevel,int maxLevel) {
string sqlCmd="SELECT * from AcuPointEachChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
GetDBbySql(connStr,sqlCmd,cLevel,maxLevel);
return 1;
}

/// <summary>
/// Reads columns by position 0 to 16, so the query must return the table's columns in table order,
/// as SELECT * does. If the query returns no rows, this object is left unchanged.
/// </summary>
public int GetDBbySql(string connStr,string myQuery,int cLevel,int maxLevel) {
ACAcuPointEachChapter ms;
ACAcuPointEachChapter ms1=null;
SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
int iRec=0;
while (myReader.Read()) {
  // The first row reuses this object, so callers keep their reference to the chain's head. Every
  // later row gets a new node with the constructor's defaults.
  if(iRec==0) ms=this; else ms=new ACAcuPointEachChapter();
  iRec++;
  // Links the new node after the previous one. The last node's next is never set here, so with one
  // row this object keeps whatever next it already had.
  if(ms1!=null) ms1.next=ms;
// A null column leaves the field unchanged: the head keeps its earlier value and a new node keeps
// its default.
if(!myReader.IsDBNull(0))ms.IDX=myReader.GetInt32(0);
if(!myReader.IsDBNull(1))ms.XSource_IDX=myReader.GetInt32(1);
if(!myReader.IsDBNull(2))ms.XParent_IDX=myReader.GetInt32(2);
if(!myReader.IsDBNull(3))ms.XParent_TBL=myReader.GetString(3);
if(!myReader.IsDBNull(4))ms.XParent_OBJ=myReader.GetString(4);
if(!myReader.IsDBNull(5))ms.XCreateTime=myReader.GetDateTime(5);
if(!myReader.IsDBNull(6))ms.XTime=myReader.GetDateTime(6);
if(!myReader.IsDBNull(7))ms.XOwner=myReader.GetString(7);
if(!myReader.IsDBNull(8))ms.XReadPrvg=myReader.GetInt32(8);
if(!myReader.IsDBNull(9))ms.XWritePrvg=myReader.GetInt32(9);
if(!myReader.IsDBNull(10))ms.XCurrent=myReader.GetInt32(10);
if(!myReader.IsDBNull(11))ms.XStatus=myReader.GetInt32(11);
if(!myReader.IsDBNull(12))ms.PointEachChapter=myReader.GetString(12);
if(!myReader.IsDBNull(13))ms.PointEachChapterName=myReader.GetString(13);
if(!myReader.IsDBNull(14))ms.PointEachChapterContent=myReader.GetString(14);
if(!myReader.IsDBNull(15))ms.PointEachChapterPictureFile=myReader.GetString(15);
if(!myReader.IsDBNull(16))ms.PointEachChapterVideoFile=myReader.GetString(16);
// A negative maxLevel means no limit. With cLevel 0 and maxLevel 2, the test 1 < 2 passes and
// sections load at level 1. With maxLevel 1, no sections are read.
if (maxLevel<0 || cLevel+1 < maxLevel) {
	ms.aAcuPointEachSection=new ACAcuPointEachSection();
ms.aAcuPointEachSection.GetDBbyPar(connStr,ms.IDX,cLevel+1,maxLevel);
}
ms1=ms;
}
myReader.Close();
myConnection.Close();
return 1;

}

/// <summary>
/// Lists the thirteen columns, in the order the header loaders read them. The code, content,
/// picture and video columns are left out.
/// </summary>
public string GetDBHeadFields() {
    return "AcuPointEachChapter.IDX,AcuPointEachChapter.XSource_IDX,AcuPointEachChapter.XParent_IDX,AcuPointEachChapter.XParent_TBL,AcuPointEachChapter.XParent_OBJ,AcuPointEachChapter.XCreateTime,AcuPointEachChapter.XTime,AcuPointEachChapter.XOwner,AcuPointEachChapter.XReadPrvg,AcuPointEachChapter.XWritePrvg,AcuPointEachChapter.XCurrent,AcuPointEachChapter.XStatus,AcuPointEachChapter.PointEachChapterName";
}

/// <summary>
/// Header columns for a single key, whatever its XCurrent.
/// </summary>
public int GetDBHead(string connStr,int iID,int cLevel,int maxLevel) {
string sqlCmd="SELECT AcuPointEachChapter.IDX,AcuPointEachChapter.XSource_IDX,AcuPointEachChapter.XParent_IDX,AcuPointEachChapter.XParent_TBL,AcuPointEachChapter.XParent_OBJ,AcuPointEachChapter.XCreateTime,AcuPointEachChapter.XTime,AcuPointEachChapter.XOwner,AcuPointEachChapter.XReadPrvg,AcuPointEachChapter.XWritePrvg,AcuPointEachChapter.XCurrent,AcuPointEachChapter.XStatus,AcuPointEachChapter.PointEachChapterName FROM AcuPointEachChapter WHERE IDX="+iID.ToString();
GetDBHeadbySql(connStr,sqlCmd,cLevel,maxLevel);
return 1;
}

/// <summary>
/// Header columns for the current rows under one parent.
/// </summary>
public int GetDBHeadbyPar(string connStr,int iPar,int cLevel,int maxLevel) {
string sqlCmd="SELECT AcuPointEachChapter.IDX,AcuPointEachChapter.XSource_IDX,AcuPointEachChapter.XParent_IDX,AcuPointEachChapter.XParent_TBL,AcuPointEachChapter.XParent_OBJ,AcuPointEachChapter.XCreateTime,AcuPointEachChapter.XTime,AcuPointEachChapter.XOwner,AcuPointEachChapter.XReadPrvg,AcuPointEachChapter.XWritePrvg,AcuPointEachChapter.XCurrent,AcuPointEachChapter.XStatus,AcuPointEachChapter.PointEachChapterName from AcuPointEachChapter where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
GetDBHeadbySql(connStr,sqlCmd,cLevel,maxLevel);
return 1;
}

/// <summary>
/// sFilter is appended right after the FROM clause, so it must supply its own WHERE. The XCurrent
/// test is then joined with AND. An empty filter gives just the XCurrent test.
/// </summary>
public int GetDBHeadbyFilter(string connStr,string sFilter,int cLevel,int maxLevel) {
string sqlCmd="SELECT AcuPointEachChapter.IDX,AcuPointEachChapter.XSource_IDX,AcuPointEachChapter.XParent_IDX,AcuPointEachChapter.XParent_TBL,AcuPointEachChapter.XParent_OBJ,AcuPointEachChapter.XCreateTime,AcuPointEachChapter.XTime,AcuPointEachChapter.XOwner,AcuPointEachChapter.XReadPrvg,AcuPointEachChapter.XWritePrvg,AcuPointEachChapter.XCurrent,AcuPointEachChapter.XStatus,AcuPointEachChapter.PointEachChapterName from AcuPointEachChapter ";
if(sFilter!=null && sFilter!="")sqlCmd=sqlCmd+sFilter+" AND AcuPointEachChapter.XCurrent = 1"; else sqlCmd+=" WHERE AcuPointEachChapter.XCurrent = 1";
GetDBHeadbySql(connStr,sqlCmd,cLevel,maxLevel);
return 1;
}

/// <summary>
/// Adds DISTINCT and TOP n when asked. For example, nMax 10 gives TOP 10, and 0 or less gives no
/// limit.
/// </summary>
public int GetDBHeadbyFilterX(string connStr,string sFilter,bool IsDistinct, int nMax,int cLevel,int maxLevel) {
string sqlCmd="SELECT ";
if(IsDistinct) sqlCmd+=" DISTINCT";
if(nMax>0)sqlCmd=sqlCmd+" TOP "+nMax.ToString();
// The query already has a WHERE clause here, so sFilter must begin with AND or another
// continuation. The XCurrent test appears twice in the final text.
sqlCmd+=" AcuPointEachChapter.IDX,AcuPointEachChapter.XSource_IDX,AcuPointEachChapter.XParent_IDX,AcuPointEachChapter.XParent_TBL,AcuPointEachChapter.XParent_OBJ,AcuPointEachChapter.XCreateTime,AcuPointEachChapter.XTime,AcuPointEachChapter.XOwner,AcuPointEachChapter.XReadPrvg,AcuPointEachChapter.XWritePrvg,AcuPointEachChapter.XCurrent,AcuPointEachChapter.XStatus,AcuPointEachChapter.PointEachChapterName from AcuPointEachChapter WHERE XCurrent = 1 ";
if(sFilter!=null && sFilter!="")sqlCmd=sqlCmd+sFilter+" AND AcuPointEachChapter.XCurrent = 1"; else sqlCmd+=" AND AcuPointEachChapter.XCurrent = 1";
GetDBHeadbySql(connStr,sqlCmd,cLevel,maxLevel);
return 1;
}

public int GetDBHeadbySqlX(string connStr,string sQuery,int cLevel,int maxLevel) {
// The caller writes the FROM and WHERE parts and puts the $HEADFIELDS token where the column list
// belongs. The column order then matches what GetDBHeadbySql reads.
string sqlCmd=sQuery.Replace("$HEADFIELDS","AcuPointEachChapter.IDX,AcuPointEachChapter.XSource_IDX,AcuPointEachChapter.XParent_IDX,AcuPointEachChapter.XParent_TBL,AcuPointEachChapter.XParent_OBJ,AcuPointEachChapter.XCreateTime,AcuPointEachChapter.XTime,AcuPointEachChapter.XOwner,AcuPointEachChapter.XReadPrvg,AcuPointEachChapter.XWritePrvg,AcuPointEachChapter.XCurrent,AcuPointEachChapter.XStatus,AcuPointEachChapter.PointEachChapterName");
GetDBHeadbySql(connStr,sqlCmd,cLevel,maxLevel);
return 1;
}

/// <summary>
/// Builds the chain the same way as GetDBbySql but from the thirteen header columns. The code,
/// content, picture and video fields keep their earlier values, and the sections are also loaded as
/// headers only.
/// </summary>
public int GetDBHeadbySql(string connStr,string myQuery,int cLevel,int maxLevel) {
ACAcuPointEachChapter ms;
ACAcuPointEachChapter ms1=null;
SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
int iRec=0;
while (myReader.Read()) {
  if(iRec==0) ms=this; else ms=new ACAcuPointEachChapter();
  iRec++;
  if(ms1!=null) ms1.next=ms;
if(!myReader.IsDBNull(0))ms.IDX=myReader.GetInt32(0);
if(!myReader.IsDBNull(1))ms.XSource_IDX=myReader.GetInt32(1);
if(!myReader.IsDBNull(2))ms.XParent_IDX=myReader.GetInt32(2);
if(!myReader.IsDBNull(3))ms.XParent_TBL=myReader.GetString(3);
if(!myReader.IsDBNull(4))ms.XParent_OBJ=myReader.GetString(4);
if(!myReader.IsDBNull(5))ms.XCreateTime=myReader.GetDateTime(5);
if(!myReader.IsDBNull(6))ms.XTime=myReader.GetDateTime(6);
if(!myReader.IsDBNull(7))ms.XOwner=myReader.GetString(7);
if(!myReader.IsDBNull(8))ms.XReadPrvg=myReader.GetInt32(8);
if(!myReader.IsDBNull(9))ms.XWritePrvg=myReader.GetInt32(9);
if(!myReader.IsDBNull(10))ms.XCurrent=myReader.GetInt32(10);
// Adds RecordStatusEnum.HeaderOnly to the stored status, so the node's fields show that it was not
// fully loaded.
if(!myReader.IsDBNull(11))ms.XStatus=myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
if(!myReader.IsDBNull(12))ms.PointEachChapterName=myReader.GetString(12);
if (maxLevel<0 || cLevel+1 < maxLevel) {
	ms.aAcuPointEachSection=new ACAcuPointEachSection();
ms.aAcuPointEachSection.GetDBHeadbyPar(connStr,ms.IDX,cLevel+1,maxLevel);
}
ms1=ms;
}
myReader.Close();
myConnection.Close();
return 1;

}

/// <summary>
/// Same as the other header loader, and it also adds each node, including this head, to aList in
/// row order. The nodes are still linked through next.
/// </summary>
public int GetDBHeadbySql(string connStr,string myQuery,ArrayList aList,int cLevel,int maxLevel) {
ACAcuPointEachChapter ms;
ACAcuPointEachChapter ms1=null;
SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
int iRec=0;
while (myReader.Read()) {
  if(iRec==0) ms=this; else ms=new ACAcuPointEachChapter();
  iRec++;
  if(ms1!=null) ms1.next=ms;
if(!myReader.IsDBNull(0))ms.IDX=myReader.GetInt32(0);
if(!myReader.IsDBNull(1))ms.XSource_IDX=myReader.GetInt32(1);
if(!myReader.IsDBNull(2))ms.XParent_IDX=myReader.GetInt32(2);
if(!myReader.IsDBNull(3))ms.XParent_TBL=myReader.GetString(3);
if(!myReader.IsDBNull(4))ms.XParent_OBJ=myReader.GetString(4);
if(!myReader.IsDBNull(5))ms.XCreateTime=myReader.GetDateTime(5);
if(!myReader.IsDBNull(6))ms.XTime=myReader.GetDateTime(6);
if(!myReader.IsDBNull(7))ms.XOwner=myReader.GetString(7);
if(!myReader.IsDBNull(8))ms.XReadPrvg=myReader.GetInt32(8);
if(!myReader.IsDBNull(9))ms.XWritePrvg=myReader.GetInt32(9);
if(!myReader.IsDBNull(10))ms.XCurrent=myReader.GetInt32(10);
if(!myReader.IsDBNull(11))ms.XStatus=myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
if(!myReader.IsDBNull(12))ms.PointEachChapterName=myReader.GetString(12);
if (maxLevel<0 || cLevel+1 < maxLevel) {
	ms.aAcuPointEachSection=new ACAcuPointEachSection();
ms.aAcuPointEachSection.GetDBHeadbyPar(connStr,ms.IDX,cLevel+1,maxLevel);
}
// The list holds the same node objects as the chain, so a change made through either one shows in
// both.
aList.Add(ms);
ms1=ms;
}
myReader.Close();
myConnection.Close();
return 1;

}

/// <summary>
/// Full-column loader that also adds each node, head included, to aList while it links the chain.
/// </summary>
public int GetDBbySql(string connStr,string myQuery,ArrayList aList,int cLevel,int maxLevel) {
ACAcuPointEachChapter ms;
ACAcuPointEachChapter ms1=null;
SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
int iRec=0;
while (myReader.Read()) {
  if(iRec==0) ms=this; else ms=new ACAcuPointEachChapter();
  iRec++;
  if(ms1!=null) ms1.next=ms;
if(!myReader.IsDBNull(0))ms.IDX=myReader.GetInt32(0);
if(!myReader.IsDBNull(1))ms.XSource_IDX=myReader.GetInt32(1);
if(!myReader.IsDBNull(2))ms.XParent_IDX=myReader.GetInt32(2);
if(!myReader.IsDBNull(3))ms.XParent_TBL=myReader.GetString(3);
if(!myReader.IsDBNull(4))ms.XParent_OBJ=myReader.GetString(4);
if(!myReader.IsDBNull(5))ms.XCreateTime=myReader.GetDateTime(5);
if(!myReader.IsDBNull(6))ms.XTime=myReader.GetDateTime(6);
if(!myReader.IsDBNull(7))ms.XOwner=myReader.GetString(7);
if(!myReader.IsDBNull(8))ms.XReadPrvg=myReader.GetInt32(8);
if(!myReader.IsDBNull(9))ms.XWritePrvg=myReader.GetInt32(9);
if(!myReader.IsDBNull(10))ms.XCurrent=myReader.GetInt32(10);
if(!myReader.IsDBNull(11))ms.XStatus=myReader.GetInt32(11);
if(!myReader.IsDBNull(12))ms.PointEachChapter=myReader.GetString(12);
if(!myReader.IsDBNull(13))ms.PointEachChapterName=myReader.GetString(13);
if(!myReader.IsDBNull(14))ms.PointEachChapterContent=myReader.GetString(14);
if(!myReader.IsDBNull(15))ms.PointEachChapterPictureFile=myReader.GetString(15);
if(!myReader.IsDBNull(16))ms.PointEachChapterVideoFile=myReader.GetString(16);
if (maxLevel<0 || cLevel+1 < maxLevel) {
	ms.aAcuPointEachSection=new ACAcuPointEachSection();
ms.aAcuPointEachSection.GetDBbyPar(connStr,ms.IDX,cLevel+1,maxLevel);
}
aList.Add(ms);
ms1=ms;
}
myReader.Close();
myConnection.Close();
return 1;

}

	/// <summary>
	/// Adds to aList the key of every current row with this source and this exact name. The name
	/// goes in as a parameter, with null sent as "", and this object is not changed.
	/// </summary>
	public void FindByPointEachChapterName( string connStr,string sValue,int iSource,ArrayList aList) {
	string sqlCmd="SELECT IDX from AcuPointEachChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()+" AND PointEachChapterName = @PointEachChapterName";
	SqlConnection myConnection = new SqlConnection(connStr);
	SqlCommand myCommand = new SqlCommand(sqlCmd, myConnection);
	myCommand.Parameters.AddWithValue("@PointEachChapterName", (object)sValue ?? "");
	myConnection.Open();
	SqlDataReader myReader = myCommand.ExecuteReader();
	while (myReader.Read()) {
		if(!myReader.IsDBNull(0))aList.Add(myReader.GetInt32(0));
	}
	myReader.Close();
	myConnection.Close();
	}

	/// <summary>
	/// Loads every current row with this source and exact name, and this parent when iParent is
	/// positive, into this object with its full section tree. Single quotes in the name are doubled
	/// inside the N-prefixed literal. If nothing matches, IDX keeps its earlier value, which is why
	/// CheckNameDB calls this on a fresh object.
	/// </summary>
	public void FindByPointEachChapterName( string connStr,string sValue,int iSource,int iParent) {
	string sqlCmd="SELECT * from AcuPointEachChapter where XCurrent = 1 AND XSource_IDX=" + iSource.ToString()+((iParent>0)?string.Format(" AND XParent_IDX={0}",iParent):"")+" AND PointEachChapterName = N'" + (sValue==null?"":sValue.Replace("'","''")) + "'";
	GetDBbySql(connStr,sqlCmd,0,-1);
	}

/// <summary>
/// Follows next from this node to the node whose next is null and returns it. Called on a single
/// node, it returns that node.
/// </summary>
public ACAcuPointEachChapter GetLast() {
	ACAcuPointEachChapter ms=this;
	while(ms!=null) {
		if(ms.next==null) return ms;
		ms=ms.next;
	}
	return null;
}


/// <summary>
/// Copies the source chain into this one: the first source node goes into this object and each
/// later one into a new node linked after it. IDX is not copied, so the head keeps its own key and
/// the added nodes have 0. Sections are copied through the section class's own XCopy. Returns 0 for
/// a null source and 1 otherwise.
/// </summary>
public int XCopy(ACAcuPointEachChapter bp) {
	if(bp==null) return 0;
	int iRec=0;
	ACAcuPointEachChapter lp=null;
	ACAcuPointEachChapter ms=this;
	ACAcuPointEachChapter fp=ms;
	while(bp!=null) {
		// The first pass writes into this object. Later passes create a node and link it after the
		// last one written, so this object's old next is replaced only when the source has more
		// than one node.
		if(iRec!=0) {
			ms=new ACAcuPointEachChapter();
			lp.next=ms;
		}
		iRec++;
		ms.XSource_IDX = bp.XSource_IDX;
		ms.XParent_IDX = bp.XParent_IDX;
		ms.XParent_TBL = bp.XParent_TBL;
		ms.XParent_OBJ = bp.XParent_OBJ;
		ms.XCreateTime = bp.XCreateTime;
		ms.XTime = bp.XTime;
		ms.XOwner = bp.XOwner;
		ms.XReadPrvg = bp.XReadPrvg;
		ms.XWritePrvg = bp.XWritePrvg;
		ms.XCurrent = bp.XCurrent;
		ms.XStatus = bp.XStatus;
		ms.PointEachChapter = bp.PointEachChapter;
		ms.PointEachChapterName = bp.PointEachChapterName;
		ms.PointEachChapterContent = bp.PointEachChapterContent;
		ms.PointEachChapterPictureFile = bp.PointEachChapterPictureFile;
		ms.PointEachChapterVideoFile = bp.PointEachChapterVideoFile;
		if (bp.aAcuPointEachSection!=null) {
			ms.aAcuPointEachSection=new ACAcuPointEachSection();
			ms.aAcuPointEachSection.XCopy(bp.aAcuPointEachSection);
		}
		lp=ms;
		bp=bp.next;
	}
	return 1;
}

/// <summary>
/// Writes one "name: value" line per field, each indented by nind spaces. Sections are written two
/// spaces deeper, and iopt above 0 adds the audit fields. A node with no key returns "", and
/// because each node prints its own successor, the rest of the chain after it is dropped too.
/// </summary>
public string ToString(int nind,int iopt){
	string sOut="";
	if(IDX<=0) return sOut;
	string sInd="";
	for(int i=0;i<nind;i++)sInd+=" ";
	sOut=sOut+sInd+"*IDX: "+IDX.ToString()+"\r\n";
	if(iopt>0){
	sOut=sOut+sInd+"XSource_IDX: "+XSource_IDX.ToString()+"\r\n";
	sOut=sOut+sInd+"XParent_IDX: "+XParent_IDX.ToString()+"\r\n";
	sOut=sOut+sInd+"XParent_TBL: "+XParent_TBL+"\r\n";
	sOut=sOut+sInd+"XParent_OBJ: "+XParent_OBJ+"\r\n";
	if (XCreateTime!=null) sOut=sOut+sInd+"XCreateTime: "+XCreateTime.ToString()+"\r\n";
	if (XTime!=null) sOut=sOut+sInd+"XTime: "+XTime.ToString()+"\r\n";
	if (XOwner!=null) sOut=sOut+sInd+"XOwner: "+XOwner+"\r\n";
	sOut=sOut+sInd+"XReadPrvg: "+XReadPrvg.ToString()+"\r\n";
	sOut=sOut+sInd+"XWritePrvg: "+XWritePrvg.ToString()+"\r\n";
	sOut=sOut+sInd+"XCurrent: "+XCurrent.ToString()+"\r\n";
	sOut=sOut+sInd+"XStatus: "+XStatus.ToString()+"\r\n";
	}
	sOut=sOut+sInd+"PointEachChapter: "+PointEachChapter+"\r\n";
	sOut=sOut+sInd+"PointEachChapterName: "+PointEachChapterName+"\r\n";
	sOut=sOut+sInd+"PointEachChapterContent: "+PointEachChapterContent+"\r\n";
	sOut=sOut+sInd+"PointEachChapterPictureFile: "+PointEachChapterPictureFile+"\r\n";
	sOut=sOut+sInd+"PointEachChapterVideoFile: "+PointEachChapterVideoFile+"\r\n";
	if(aAcuPointEachSection!=null) {
	sOut=sOut+sInd+"AcuPointEachSection:\r\n";
	 sOut+=aAcuPointEachSection.ToString(nind+2,iopt);
	}
	if(next!=null) sOut=sOut+"\r\n"+next.ToString(nind,iopt);
	return sOut;
}

/// <summary>
/// Writes one paragraph per field, with non-breaking spaces for the indent and every text value
/// HTML-encoded. The key becomes a link target built from the class name and IDX. Sections are
/// indented two steps deeper, and a node with no key ends the output as in ToString.
/// </summary>
public string ToHTML(int nind){
	string sOut="";
	if(IDX<=0) return sOut;
	string sInd="";
	for(int i=0;i<nind;i++)sInd+="&nbsp;";
	sOut=sOut+"<P class=\"MsoNormal\"><span>"+sInd+"<b>*AcuPointEachChapter: </b></span><a href=\"ACAcuPointEachChapter:"+IDX.ToString()+"\">"+IDX.ToString()+"</a></P>";
	sOut=sOut+"<P class=\"MsoNormal\"><span>"+sInd+"&nbsp;&nbsp;<b>PointEachChapter: </b>"+System.Net.WebUtility.HtmlEncode(PointEachChapter)+"</span></P>";
	sOut=sOut+"<P class=\"MsoNormal\"><span>"+sInd+"&nbsp;&nbsp;<b>PointEachChapterName: </b>"+System.Net.WebUtility.HtmlEncode(PointEachChapterName)+"</span></P>";
	sOut=sOut+"<P class=\"MsoNormal\"><span>"+sInd+"&nbsp;&nbsp;<b>PointEachChapterContent: </b>"+System.Net.WebUtility.HtmlEncode(PointEachChapterContent)+"</span></P>";
	sOut=sOut+"<P class=\"MsoNormal\"><span>"+sInd+"&nbsp;&nbsp;<b>PointEachChapterPictureFile: </b>"+System.Net.WebUtility.HtmlEncode(PointEachChapterPictureFile)+"</span></P>";
	sOut=sOut+"<P class=\"MsoNormal\"><span>"+sInd+"&nbsp;&nbsp;<b>PointEachChapterVideoFile: </b>"+System.Net.WebUtility.HtmlEncode(PointEachChapterVideoFile)+"</span></P>";
	if(aAcuPointEachSection!=null) {
	 sOut+=aAcuPointEachSection.ToHTML(nind+2);
	}
	if(next!=null) sOut+=next.ToHTML(nind);
	return sOut;
}

/// <summary>
/// Writes the tag text form, whose header line holds a marker pairing the key with the class name,
/// followed by the five text fields unescaped. Sections are indented two spaces deeper, and a node
/// with no key returns "", which drops the rest of the chain.
/// </summary>
public string ToTagString(int nind){
	string sOut="";
	if(IDX<=0) return sOut;
	string sInd="";
	for(int i=0;i<nind;i++)sInd+=" ";
	sOut=sOut+sInd+"*AcuPointEachChapter:<<"+IDX.ToString()+"@ACAcuPointEachChapter:"+IDX.ToString()+">>\r\n";
	sOut=sOut+sInd+"  PointEachChapter: "+PointEachChapter+"\r\n";
	sOut=sOut+sInd+"  PointEachChapterName: "+PointEachChapterName+"\r\n";
	sOut=sOut+sInd+"  PointEachChapterContent: "+PointEachChapterContent+"\r\n";
	sOut=sOut+sInd+"  PointEachChapterPictureFile: "+PointEachChapterPictureFile+"\r\n";
	sOut=sOut+sInd+"  PointEachChapterVideoFile: "+PointEachChapterVideoFile+"\r\n";
	if(aAcuPointEachSection!=null) {
	 sOut+=aAcuPointEachSection.ToTagString(nind+2);
	}
	if(next!=null) sOut+=next.ToTagString(nind);
	return sOut;
}


	}
}
