/*
 * Maps rows of the PrescribeCureApply table onto objects that form a singly linked chain through
 * next, and each node may own a chain of PBPrescribeCustomerize child records. The load methods
 * run a query, fill this object from the first row and append a new node for every further row.
 * While the depth limit allows, they then load each node's children by its IDX. The save methods
 * walk the same chain, call stored procedures with parameters, write the returned IDX back into
 * each node and pass it to the children as their XParent_IDX, so a node gets its id before its
 * children are saved. The text, HTML and XML renderers recurse into children with deeper
 * indentation and follow next at the same level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using Com.Torvilio.MDGlobal;
using Com.Torvilio.XHelper;

namespace Com.Torvilio.Prescribe
{
    /// <summary>
    /// PBPrescribeCureApply类，对应于PrescribeCureApply表
    /// 购药申请单。
    /// </summary>
    [Serializable]
    public class PBPrescribeCureApply
    {
        //----- Field -----

        // 主键
        public Int32 IDX;
        // 式样Id
        public Int32 XSource_IDX;
        // 父文档Id
        public Int32 XParent_IDX;
        // 父文档表名
        public string XParent_TBL;
        // 父文档类名
        public string XParent_OBJ;
        // 记录创建时间
        public DateTime? XCreateTime;
        // 记录更新时间
        public DateTime? XTime;
        // 记录所有者
        public string XOwner;
        // 可读权限
        public Int32 XReadPrvg;
        // 可写权限
        public Int32 XWritePrvg;
        // 记录状态
        public Int32 XCurrent;
        // 单据状态
        public Int32 XStatus;
        // 用法
        public string ApUseNote;
        // 原使用情况及当前评估
        public string ApCurrentApply;
        // 注意事项
        public string ApAttention;
        // 医保定制
        public PBPrescribeCustomerize aPrescribeCustomerize;

        // 后继单据
        public PBPrescribeCureApply next;

        //--- Helper ---
        public void ResetLink(List<SubjectXX> aList)
        {
            // Walks the whole chain from this node. For each of the three free-text fields,
            // existing links are removed before new ones are set from aList, so repeated calls
            // start from unlinked text, and the child chain is reset with the same list.
            for (PBPrescribeCureApply p = this; p != null; p = p.next)
            {
                Helper.RemoveLink(ref p.ApUseNote);
                Helper.SetLink(ref p.ApUseNote, aList);
                Helper.RemoveLink(ref p.ApCurrentApply);
                Helper.SetLink(ref p.ApCurrentApply, aList);
                Helper.RemoveLink(ref p.ApAttention);
                Helper.SetLink(ref p.ApAttention, aList);
                if (p.aPrescribeCustomerize != null) p.aPrescribeCustomerize.ResetLink(aList);
            }
        }


        // parent
        public PBPrescribePrescrip aParent = null;


/// <summary>
/// Every new node, including those created while loading or copying, starts stamped with the
/// current time, the current user and the global privilege defaults, as current and active; loaded
/// columns or copied values overwrite these afterwards.
/// </summary>
public PBPrescribeCureApply()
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
/// Restamps an existing object with the same defaults as the constructor, leaving IDX, the parent
/// link, the text fields, the child and next untouched.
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


//----- Method -----

public void GetParentData(string connStr,int cLevel,int maxLevel)
{
// Only a positive XParent_IDX refers to a stored parent; otherwise aParent is left as it was.
// cLevel and maxLevel are passed on so the parent's own load uses the same depth limit.
if(XParent_IDX > 0){
aParent = new PBPrescribePrescrip();
aParent.GetDB(connStr, XParent_IDX, cLevel, maxLevel);
}

}
public string GetParentStr(string connStr)
{
// Without a stored parent the result is an empty string and no query runs.
if(XParent_IDX <= 0) return "";
PBPrescribePrescrip tObj = new PBPrescribePrescrip();
return tObj.GetDisplayStr(connStr, XParent_IDX);
}
/// <summary>
/// Builds the XML by string concatenation. An iHead above zero adds the bookkeeping attributes. An
/// iOne of zero appends the rest of the chain after this element, inside the same wrapper tag,
/// because the recursive call passes an empty tag.
/// </summary>
public string ToXML(int iOne,string sTag,int iHead)
{
string aXML = "";

      // A non-empty sTag wraps the output. For example, sTag "List" over a two-node chain with
      // iOne 0 gives "<List> <PBPrescribeCureApply> ... </PBPrescribeCureApply>
      // <PBPrescribeCureApply> ... </PBPrescribeCureApply> </List> ".
      if(sTag != "" && sTag!=null) 
      {
        aXML = aXML +  "<"+sTag + "> ";
      }
aXML += "<PBPrescribeCureApply> ";
aXML += "<PBPrescribeCureApplytop ";
aXML = aXML +  "IDX='"+IDX.ToString()+"' ";
if(iHead > 0){
aXML = aXML +  "XSource_IDX='"+XSource_IDX.ToString()+"' ";
aXML = aXML +  "XParent_IDX='"+XParent_IDX.ToString()+"' ";
aXML = aXML +  "XParent_TBL='"+XParent_TBL+"' ";
aXML = aXML +  "XParent_OBJ='"+XParent_OBJ+"' ";
if(XCreateTime.HasValue)
aXML = aXML +  "XCreateTime='"+XCreateTime.ToString()+"' ";
if(XTime.HasValue)
aXML = aXML +  "XTime='"+XTime.ToString()+"' ";
if(XOwner!=null)
aXML = aXML +  "XOwner='"+XOwner+"' ";
aXML = aXML +  "XReadPrvg='"+XReadPrvg.ToString()+"' ";
aXML = aXML +  "XWritePrvg='"+XWritePrvg.ToString()+"' ";
aXML = aXML +  "XCurrent='"+XCurrent.ToString()+"' ";
aXML = aXML +  "XStatus='"+XStatus.ToString()+"' ";
}
// The free-text fields pass through SecurityElement.Escape, so quotes, ampersands and angle
// brackets inside them do not break the single-quoted attributes. Null fields are left out
// entirely rather than written as empty.
if(ApUseNote!=null)
aXML = aXML +  "UseNote='"+System.Security.SecurityElement.Escape(ApUseNote)+"' ";
if(ApCurrentApply!=null)
aXML = aXML +  "CurrentApply='"+System.Security.SecurityElement.Escape(ApCurrentApply)+"' ";
if(ApAttention!=null)
aXML = aXML +  "Attention='"+System.Security.SecurityElement.Escape(ApAttention)+"' ";
aXML +="/>";
// The child chain is nested inside this element under its own PrescribeCustomerizeList wrapper,
// with the same iOne and iHead.
if(aPrescribeCustomerize != null)aXML += aPrescribeCustomerize.ToXML(iOne,"PrescribeCustomerizeList",iHead);
aXML +="</PBPrescribeCureApply> ";
if(iOne == 0 && next != null)aXML = aXML +" " + next.ToXML(iOne,"",iHead);
      if(sTag != "" && sTag!=null) 
      {
        aXML = aXML +  "</"+sTag + "> ";
      }
return aXML;
}

/// <summary>
/// Inserts every node of the chain as a new row and returns the IDX of the first node inserted.
/// fCheckName is not used here except to pass it on to the children.
/// </summary>
public int AddDB(string connStr, bool fChild, bool fCheckName)
{
Int32 RetIDX = 0;
Int32 TopIDX = 0;
string sSql = "";
PBPrescribeCureApply aNode = this;
// The parent id is taken from the head before the loop and forced onto every following node, so
// all nodes are stored as siblings under the head's parent.
Int32 iParent = XParent_IDX;
while(aNode != null){
aNode.XParent_IDX = iParent;
SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand("PrescribeCureApplyAdd", myConnection);
myCommand.CommandType = CommandType.StoredProcedure;

SqlParameter prmReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
prmReturn.Direction = ParameterDirection.ReturnValue;
myCommand.Parameters.Add(prmReturn);
// An empty parent table or class name defaults to the prescription record, which is the parent
// type that GetParentData loads.
if(string.IsNullOrEmpty(aNode.XParent_TBL))aNode.XParent_TBL="PrescribePrescrip";
if(string.IsNullOrEmpty(aNode.XParent_OBJ))aNode.XParent_OBJ="PBPrescribePrescrip";


SqlParameter prmXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
prmXSource_IDX.Value = aNode.XSource_IDX;
myCommand.Parameters.Add(prmXSource_IDX);
SqlParameter prmXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
prmXParent_IDX.Value = aNode.XParent_IDX;
myCommand.Parameters.Add(prmXParent_IDX);
SqlParameter prmXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
if(aNode.XParent_TBL == null)
prmXParent_TBL.Value = DBNull.Value;
else
prmXParent_TBL.Value = aNode.XParent_TBL;
myCommand.Parameters.Add(prmXParent_TBL);
SqlParameter prmXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
if(aNode.XParent_OBJ == null)
prmXParent_OBJ.Value = DBNull.Value;
else
prmXParent_OBJ.Value = aNode.XParent_OBJ;
myCommand.Parameters.Add(prmXParent_OBJ);
SqlParameter prmXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
if(!aNode.XCreateTime.HasValue)
prmXCreateTime.Value = DBNull.Value;
else
prmXCreateTime.Value = aNode.XCreateTime;
myCommand.Parameters.Add(prmXCreateTime);
SqlParameter prmXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
if(!aNode.XTime.HasValue)
prmXTime.Value = DBNull.Value;
else
prmXTime.Value = aNode.XTime;
myCommand.Parameters.Add(prmXTime);
SqlParameter prmXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
if(aNode.XOwner == null)
prmXOwner.Value = DBNull.Value;
else
prmXOwner.Value = aNode.XOwner;
myCommand.Parameters.Add(prmXOwner);
SqlParameter prmXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
prmXReadPrvg.Value = aNode.XReadPrvg;
myCommand.Parameters.Add(prmXReadPrvg);
SqlParameter prmXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
prmXWritePrvg.Value = aNode.XWritePrvg;
myCommand.Parameters.Add(prmXWritePrvg);
SqlParameter prmXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
prmXCurrent.Value = aNode.XCurrent;
myCommand.Parameters.Add(prmXCurrent);
SqlParameter prmXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
prmXStatus.Value = aNode.XStatus;
myCommand.Parameters.Add(prmXStatus);
SqlParameter prmUseNote = new SqlParameter("@UseNote", SqlDbType.NText);
if(aNode.ApUseNote == null)
prmUseNote.Value = DBNull.Value;
else
prmUseNote.Value = aNode.ApUseNote;
myCommand.Parameters.Add(prmUseNote);
SqlParameter prmCurrentApply = new SqlParameter("@CurrentApply", SqlDbType.NText);
if(aNode.ApCurrentApply == null)
prmCurrentApply.Value = DBNull.Value;
else
prmCurrentApply.Value = aNode.ApCurrentApply;
myCommand.Parameters.Add(prmCurrentApply);
SqlParameter prmAttention = new SqlParameter("@Attention", SqlDbType.NText);
if(aNode.ApAttention == null)
prmAttention.Value = DBNull.Value;
else
prmAttention.Value = aNode.ApAttention;
myCommand.Parameters.Add(prmAttention);
// Each node is inserted over its own connection, and no transaction spans the chain.
myConnection.Open();
myCommand.ExecuteNonQuery();
myConnection.Close();
// The stored procedure's return value is read as the new IDX and written back to the node before
// its children are saved.
RetIDX = (Int32) prmReturn.Value;
aNode.IDX = RetIDX;
// With fChild, the child chain is saved through EditDB under the new IDX. That call inserts child
// nodes that have no IDX yet and updates those that do.
if(fChild){
if(aNode.aPrescribeCustomerize != null){
aNode.aPrescribeCustomerize.XParent_IDX = RetIDX;
aNode.aPrescribeCustomerize.EditDB(connStr, fChild, fCheckName);
}
}
       // TopIDX keeps the first positive id; for example, inserts returning 15 then 16 give 15. If
       // the first insert returned zero, the next positive id would be taken instead.
       if(TopIDX <= 0) TopIDX = RetIDX;
aNode = aNode.next;
}
return TopIDX;
}
/// <summary>
/// Asks the PrescribeCureApplyCopy procedure to duplicate the stored row iIDX with the given
/// XCurrent and XStatus, and returns the procedure's return value. This object's fields are neither
/// read nor changed.
/// </summary>
public Int32 CopyDB(string connStr,Int32 iIDX,Int32 iCurrent,Int32 iStatus)
{
// A non-positive id does not name a stored row, so 0 comes back without touching the database.
if(iIDX <= 0) return 0;
SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand("PrescribeCureApplyCopy", myConnection);
myCommand.CommandType = CommandType.StoredProcedure;

SqlParameter prmReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
prmReturn.Direction = ParameterDirection.ReturnValue;
myCommand.Parameters.Add(prmReturn);
SqlParameter prmIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
prmIDX.Value = iIDX;
myCommand.Parameters.Add(prmIDX);
SqlParameter prmCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
prmCurrent.Value = iCurrent;
myCommand.Parameters.Add(prmCurrent);
SqlParameter prmStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
prmStatus.Value = iStatus;
myCommand.Parameters.Add(prmStatus);
myConnection.Open();
myCommand.ExecuteNonQuery();
Int32 RetIDX = (Int32) prmReturn.Value;
myConnection.Close();
return RetIDX;
}
/// <summary>
/// Returns the node's own IDX unchanged, so with fCheckName set, EditDB keeps each node's IDX as it
/// was.
/// </summary>
public Int32 CheckNameDB(string connStr,PBPrescribeCureApply ap)
{
return ap.IDX;
}
/// <summary>
/// Saves the whole chain, updating nodes that already have an IDX and inserting the rest, and
/// returns the IDX of the first node saved.
/// </summary>
public Int32 EditDB(string connStr, bool fChild, bool fCheckName)
{
PBPrescribeCureApply aNode = this;
Int32 RetIDX = 0;
Int32 TopIDX = 0;
string sSql = "";
Int32 iParent = XParent_IDX;
while(aNode != null){
aNode.XParent_IDX = iParent;
if(fCheckName)aNode.IDX = CheckNameDB(connStr, aNode);
SqlConnection myConnection = new SqlConnection(connStr);
SqlConnection testConnection = new SqlConnection(connStr);
sSql = "PrescribeCureApplyAdd";
// The procedure is chosen per node: IDX 0 gives PrescribeCureApplyAdd and IDX 12 gives
// PrescribeCureApplyEdit. Only the edit call gets the extra @IDX parameter added further down.
if(aNode.IDX > 0)sSql = "PrescribeCureApplyEdit";
SqlCommand myCommand = new SqlCommand(sSql, testConnection);
myCommand.CommandType = CommandType.StoredProcedure;

SqlParameter prmReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
prmReturn.Direction = ParameterDirection.ReturnValue;
myCommand.Parameters.Add(prmReturn);
if(string.IsNullOrEmpty(aNode.XParent_TBL))aNode.XParent_TBL="PrescribePrescrip";
if(string.IsNullOrEmpty(aNode.XParent_OBJ))aNode.XParent_OBJ="PBPrescribePrescrip";


SqlParameter prmXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
prmXSource_IDX.Value = aNode.XSource_IDX;
myCommand.Parameters.Add(prmXSource_IDX);
SqlParameter prmXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
prmXParent_IDX.Value = aNode.XParent_IDX;
myCommand.Parameters.Add(prmXParent_IDX);
SqlParameter prmXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
if(aNode.XParent_TBL == null)
prmXParent_TBL.Value = DBNull.Value;
else
prmXParent_TBL.Value = aNode.XParent_TBL;
myCommand.Parameters.Add(prmXParent_TBL);
SqlParameter prmXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
if(aNode.XParent_OBJ == null)
prmXParent_OBJ.Value = DBNull.Value;
else
prmXParent_OBJ.Value = aNode.XParent_OBJ;
myCommand.Parameters.Add(prmXParent_OBJ);
SqlParameter prmXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
if(!aNode.XCreateTime.HasValue)
prmXCreateTime.Value = DBNull.Value;
else
prmXCreateTime.Value = aNode.XCreateTime;
myCommand.Parameters.Add(prmXCreateTime);
SqlParameter prmXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
if(!aNode.XTime.HasValue)
prmXTime.Value = DBNull.Value;
else
prmXTime.Value = aNode.XTime;
myCommand.Parameters.Add(prmXTime);
SqlParameter prmXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
if(aNode.XOwner == null)
prmXOwner.Value = DBNull.Value;
else
prmXOwner.Value = aNode.XOwner;
myCommand.Parameters.Add(prmXOwner);
SqlParameter prmXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int, 4);
prmXReadPrvg.Value = aNode.XReadPrvg;
myCommand.Parameters.Add(prmXReadPrvg);
SqlParameter prmXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int, 4);
prmXWritePrvg.Value = aNode.XWritePrvg;
myCommand.Parameters.Add(prmXWritePrvg);
SqlParameter prmXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int, 4);
prmXCurrent.Value = aNode.XCurrent;
myCommand.Parameters.Add(prmXCurrent);
SqlParameter prmXStatus = new SqlParameter("@XStatus", SqlDbType.Int, 4);
prmXStatus.Value = aNode.XStatus;
myCommand.Parameters.Add(prmXStatus);
SqlParameter prmUseNote = new SqlParameter("@UseNote", SqlDbType.NText);
if(aNode.ApUseNote == null)
prmUseNote.Value = DBNull.Value;
else
prmUseNote.Value = aNode.ApUseNote;
myCommand.Parameters.Add(prmUseNote);
SqlParameter prmCurrentApply = new SqlParameter("@CurrentApply", SqlDbType.NText);
if(aNode.ApCurrentApply == null)
prmCurrentApply.Value = DBNull.Value;
else
prmCurrentApply.Value = aNode.ApCurrentApply;
myCommand.Parameters.Add(prmCurrentApply);
SqlParameter prmAttention = new SqlParameter("@Attention", SqlDbType.NText);
if(aNode.ApAttention == null)
prmAttention.Value = DBNull.Value;
else
prmAttention.Value = aNode.ApAttention;
myCommand.Parameters.Add(prmAttention);

              // @IDX is added last and only for edits, since the add procedure receives no id.
              if(aNode.IDX > 0)
              {
                //      fuer  BEdit
                SqlParameter prmBIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
                prmBIDX.Value = aNode.IDX;
                myCommand.Parameters.Add(prmBIDX);
              }

testConnection.Open();
myCommand.ExecuteNonQuery();
testConnection.Close();
// For an edit the id also comes from the procedure's return value, and it is written into the node
// below, so whatever the edit procedure returns becomes the node's IDX.
RetIDX = (Int32) prmReturn.Value;
if(fChild){
if(aNode.aPrescribeCustomerize != null){
aNode.aPrescribeCustomerize.XParent_IDX = RetIDX;
aNode.aPrescribeCustomerize.EditDB(connStr, fChild, fCheckName);
}
}
       // As in AddDB, the first positive id returned is what the caller gets back.
       if(TopIDX <= 0) TopIDX = RetIDX;
aNode.IDX = RetIDX;
aNode = aNode.next;
}
// Writes a trace line to the console with the procedure used for the last node, the head's
// CurrentApply text and the returned id.
Console.WriteLine("PBPrescribeCureApply {0} {1}  => {2}",sSql,this.ApCurrentApply,TopIDX);
return TopIDX;
}
/// <summary>
/// Deletes the chain from this node on, removing each node's children first when fChild is set.
/// Returns 1 when every node was deleted.
/// </summary>
public Int32 DeleteDB(string connStr, bool fChild)
{
PBPrescribeCureApply aNode = this;
while(aNode != null){
if(fChild){
if(aNode.aPrescribeCustomerize != null){
aNode.aPrescribeCustomerize.DeleteDB(connStr, fChild);
}
}
// A node without a stored id ends the walk with 0 after its children have already been handled,
// and the nodes after it in the chain are not deleted.
if(aNode.IDX <= 0) return 0;
SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand("PrescribeCureApplyDelete", myConnection);
myCommand.CommandType = CommandType.StoredProcedure;

SqlParameter prmReturn = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
prmReturn.Direction = ParameterDirection.ReturnValue;
myCommand.Parameters.Add(prmReturn);
SqlParameter prmIDX = new SqlParameter("@IDX", SqlDbType.Int, 4);
prmIDX.Value = aNode.IDX;
myCommand.Parameters.Add(prmIDX);
myConnection.Open();
myCommand.ExecuteNonQuery();
myConnection.Close();
aNode = aNode.next;
}
return 1;
}
public string GetDisplayStr(string connStr,Int32 iID)
{
// The result starts with the id itself, so a missing or non-current row gives just the number,
// such as "42". With UseNote "a" and a null CurrentApply it becomes "42 : a".
string sRes = iID.ToString() ?? "";
string sql = "SELECT UseNote,CurrentApply";
sql += " FROM PrescribeCureApply";
sql += " WHERE XCurrent=1 AND IDX="+iID.ToString();
SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(sql, myConnection);
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
while(myReader.Read()){
if(!myReader.IsDBNull(0))
sRes += " : " + myReader.GetString(0);
if(!myReader.IsDBNull(1))
sRes += " : " + myReader.GetString(1);
}
myReader.Close();
myConnection.Close();
return sRes;
}

/// <summary>
/// Loads the row with this IDX regardless of XCurrent, plus its children down to maxLevel. Returns
/// 1 whether or not a row was found.
/// </summary>
public Int32 GetDB(string connStr,Int32 iID,Int32 cLevel,Int32 maxLevel)
{
string sql = "SELECT * FROM PrescribeCureApply WHERE IDX="+iID.ToString();
GetDBbySql(connStr, sql, cLevel, maxLevel);

return 1;
}
public Int32 GetDBx(string connStr,Int32 iID,Int32 cLevel,Int32 maxLevel)
{
string sql = "SELECT * FROM PrescribeCureApply WHERE IDX="+iID.ToString();
// The second part adds the other rows that share this row's parent, so the requested row and its
// siblings come back in one chain. Which row fills this object depends on the order the reader
// returns, as the query has no ORDER BY.
sql += " UNION ALL SELECT * FROM PrescribeCureApply WHERE XPARENT_IDX IN  (SELECT XPARENT_IDX FROM PrescribeCureApply WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString();
GetDBbySql(connStr, sql, cLevel, maxLevel);

return 1;
}
/// <summary>
/// Loads all rows under parent iPar that have XCurrent 1 into this object and its next chain.
/// </summary>
public Int32 GetDBbyPar(string connStr,Int32 iPar,Int32 cLevel,Int32 maxLevel)
{
string sql = "SELECT * ";
sql += "from PrescribeCureApply where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
GetDBbySql(connStr, sql, cLevel, maxLevel);

return 1;
}
/// <summary>
/// myQuery must return the table's columns in the positional order read below, as SELECT * does for
/// this table. The first row fills this object, later rows become new nodes linked after it, and a
/// query with no rows leaves this object unchanged.
/// </summary>
public Int32 GetDBbySql(string connStr,string myQuery,Int32 cLevel,Int32 maxLevel)
{
// This local aParent shadows the field of the same name and holds the previously filled node, so
// the next row can be linked to it.
PBPrescribeCureApply aParent = null;
PBPrescribeCureApply aNode;

SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
int cnt = 0;
while(myReader.Read()){
if(cnt == 0){
aNode = this;
}
else{
aNode = new PBPrescribeCureApply();
}
cnt++;
if(aParent != null)aParent.next = aNode;
// Columns are read by position: 0 to 11 are the bookkeeping fields and 12 to 14 the three text
// fields. A NULL column leaves the field at its constructor default.
if (!myReader.IsDBNull(0))
aNode.IDX = myReader.GetInt32(0);
if (!myReader.IsDBNull(1))
aNode.XSource_IDX = myReader.GetInt32(1);
if (!myReader.IsDBNull(2))
aNode.XParent_IDX = myReader.GetInt32(2);
if (!myReader.IsDBNull(3))
aNode.XParent_TBL = myReader.GetString(3);
if (!myReader.IsDBNull(4))
aNode.XParent_OBJ = myReader.GetString(4);
if (!myReader.IsDBNull(5))
aNode.XCreateTime = myReader.GetDateTime(5);
if (!myReader.IsDBNull(6))
aNode.XTime = myReader.GetDateTime(6);
if (!myReader.IsDBNull(7))
aNode.XOwner = myReader.GetString(7);
if (!myReader.IsDBNull(8))
aNode.XReadPrvg = myReader.GetInt32(8);
if (!myReader.IsDBNull(9))
aNode.XWritePrvg = myReader.GetInt32(9);
if (!myReader.IsDBNull(10))
aNode.XCurrent = myReader.GetInt32(10);
if (!myReader.IsDBNull(11))
aNode.XStatus = myReader.GetInt32(11);
if (!myReader.IsDBNull(12))
aNode.ApUseNote = myReader.GetString(12);
if (!myReader.IsDBNull(13))
aNode.ApCurrentApply = myReader.GetString(13);
if (!myReader.IsDBNull(14))
aNode.ApAttention = myReader.GetString(14);
// Depth rule: a maxLevel of -1 or less loads children without limit. Otherwise children load only
// while cLevel+1 stays below maxLevel, so cLevel 0 with maxLevel 1 loads none and maxLevel 2 loads
// one level.
if(maxLevel <= -1 || cLevel+1 < maxLevel){
aNode.aPrescribeCustomerize = new PBPrescribeCustomerize();
aNode.aPrescribeCustomerize.GetDBbyPar(connStr,aNode.IDX,cLevel+1,maxLevel);
}
aParent = aNode;
}
myReader.Close();
myConnection.Close();



return 1;
}

/// <summary>
/// Lists the twelve bookkeeping columns, qualified with the table name, in the order that
/// GetDBHeadbySql reads them by position.
/// </summary>
public string GetDBHeadFields()
{
string sql = "PrescribeCureApply.IDX";
sql += ",PrescribeCureApply.XSource_IDX";
sql += ",PrescribeCureApply.XParent_IDX";
sql += ",PrescribeCureApply.XParent_TBL";
sql += ",PrescribeCureApply.XParent_OBJ";
sql += ",PrescribeCureApply.XCreateTime";
sql += ",PrescribeCureApply.XTime";
sql += ",PrescribeCureApply.XOwner";
sql += ",PrescribeCureApply.XReadPrvg";
sql += ",PrescribeCureApply.XWritePrvg";
sql += ",PrescribeCureApply.XCurrent";
sql += ",PrescribeCureApply.XStatus";
return sql;
}
/// <summary>
/// Header-only counterpart of GetDB: the text fields are not read, and XStatus is marked as
/// header-only.
/// </summary>
public Int32 GetDBHead(string connStr,Int32 iID,Int32 cLevel,Int32 maxLevel)
{

string sql = "SELECT ";
sql += GetDBHeadFields();
sql += " FROM PrescribeCureApply WHERE IDX="+iID.ToString();
GetDBHeadbySql(connStr, sql, cLevel, maxLevel);

return 1;
}
/// <summary>
/// Header-only load of the rows under parent iPar that have XCurrent 1.
/// </summary>
public Int32 GetDBHeadbyPar(string connStr,Int32 iPar,Int32 cLevel,Int32 maxLevel)
{
string sql = "SELECT ";
sql += GetDBHeadFields();
sql +=" ";
sql += "from PrescribeCureApply ";
sql += "where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1";
GetDBHeadbySql(connStr, sql, cLevel, maxLevel);

return 1;
}
/// <summary>
/// sFilter is placed right after the table name and must bring its own WHERE. For example, "WHERE
/// XOwner='u'" becomes "... from PrescribeCureApply WHERE XOwner='u' AND
/// PrescribeCureApply.XCurrent = 1". An empty filter falls back to the XCurrent test alone.
/// </summary>
public Int32 GetDBHeadbyFilter(string connStr,string sFilter,Int32 cLevel,Int32 maxLevel)
{
string sql = "SELECT ";
sql += GetDBHeadFields();
sql +=" ";
sql += "from PrescribeCureApply ";
if(sFilter!=null && sFilter!="")
{
sql += sFilter + " AND PrescribeCureApply.XCurrent = 1";
}
else
{
sql += " WHERE PrescribeCureApply.XCurrent = 1";
}
GetDBHeadbySql(connStr, sql, cLevel, maxLevel);

return 1;
}
/// <summary>
/// Unlike GetDBHeadbyFilter, the WHERE clause is already present here, so sFilter must start with a
/// connector such as AND. IsDistinct adds DISTINCT and a positive nMax adds TOP, so nMax 10 gives
/// "SELECT  DISTINCT TOP 10 ...".
/// </summary>
public Int32 GetDBHeadbyFilterX(string connStr,string sFilter,bool IsDistinct,Int32 nMax,Int32 cLevel,Int32 maxLevel)
{
string sql = ("SELECT ");
if(IsDistinct)sql += " DISTINCT";
if(nMax>0) sql += (" TOP " + nMax.ToString());
sql +=(" ");
sql += GetDBHeadFields();
sql += " from PrescribeCureApply";
sql +=" WHERE XCurrent = 1 ";
if(sFilter!=null && sFilter!="")
{
sql += sFilter + " AND PrescribeCureApply.XCurrent = 1";
}
else
{
// With no filter, the XCurrent test is simply appended a second time after the WHERE.
sql += " AND PrescribeCureApply.XCurrent = 1";
}
GetDBHeadbySql(connStr, sql, cLevel, maxLevel);

return 1;
}


public Int32 GetDBHeadbySqlX(string connStr,string sQuery,Int32 cLevel,Int32 maxLevel)
{

// Lets callers write their own query with the placeholder $HEADFIELDS. It is replaced by the
// header column list, so the column positions match what GetDBHeadbySql reads.
string myQuery = sQuery.Replace("$HEADFIELDS", GetDBHeadFields());
GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);

return 1;
}



/// <summary>
/// Builds the chain the same way as GetDBbySql but reads only the twelve header columns, so each
/// node's text fields keep whatever values they had.
/// </summary>
public Int32 GetDBHeadbySql(string connStr,string myQuery,Int32 cLevel,Int32 maxLevel)
{
PBPrescribeCureApply aParent = null;
PBPrescribeCureApply aNode;

SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
int cnt = 0;
while(myReader.Read()){
if(cnt == 0){
aNode = this;
}
else{
aNode = new PBPrescribeCureApply();
}
cnt++;
if(aParent != null)aParent.next = aNode;
if (!myReader.IsDBNull(0))
aNode.IDX = myReader.GetInt32(0);
if (!myReader.IsDBNull(1))
aNode.XSource_IDX = myReader.GetInt32(1);
if (!myReader.IsDBNull(2))
aNode.XParent_IDX = myReader.GetInt32(2);
if (!myReader.IsDBNull(3))
aNode.XParent_TBL = myReader.GetString(3);
if (!myReader.IsDBNull(4))
aNode.XParent_OBJ = myReader.GetString(4);
if (!myReader.IsDBNull(5))
aNode.XCreateTime = myReader.GetDateTime(5);
if (!myReader.IsDBNull(6))
aNode.XTime = myReader.GetDateTime(6);
if (!myReader.IsDBNull(7))
aNode.XOwner = myReader.GetString(7);
if (!myReader.IsDBNull(8))
aNode.XReadPrvg = myReader.GetInt32(8);
if (!myReader.IsDBNull(9))
aNode.XWritePrvg = myReader.GetInt32(9);
if (!myReader.IsDBNull(10))
aNode.XCurrent = myReader.GetInt32(10);
// The in-memory status is the stored value plus RecordStatusEnum.HeaderOnly. Saving such a node
// through AddDB or EditDB writes that sum back unless XStatus is reset first.
if (!myReader.IsDBNull(11))
aNode.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
if(maxLevel <= -1 || cLevel+1 < maxLevel){
aNode.aPrescribeCustomerize = new PBPrescribeCustomerize();
// Children are loaded header-only as well.
aNode.aPrescribeCustomerize.GetDBHeadbyPar(connStr,aNode.IDX,cLevel+1,maxLevel);
}
aParent = aNode;
}
myReader.Close();
myConnection.Close();



return 1;
}

/// <summary>
/// This overload also adds each node, this object included, to aList in row order, so the caller
/// gets both the linked chain and a flat list.
/// </summary>
public Int32 GetDBHeadbySql(string connStr,string myQuery,ArrayList aList,Int32 cLevel,Int32 maxLevel)
{
PBPrescribeCureApply aParent = null;
PBPrescribeCureApply aNode;

SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
int cnt = 0;
while(myReader.Read()){
if(cnt == 0){
aNode = this;
}
else{
aNode = new PBPrescribeCureApply();
}
cnt++;
if(aParent != null)aParent.next = aNode;
if (!myReader.IsDBNull(0))
aNode.IDX = myReader.GetInt32(0);
if (!myReader.IsDBNull(1))
aNode.XSource_IDX = myReader.GetInt32(1);
if (!myReader.IsDBNull(2))
aNode.XParent_IDX = myReader.GetInt32(2);
if (!myReader.IsDBNull(3))
aNode.XParent_TBL = myReader.GetString(3);
if (!myReader.IsDBNull(4))
aNode.XParent_OBJ = myReader.GetString(4);
if (!myReader.IsDBNull(5))
aNode.XCreateTime = myReader.GetDateTime(5);
if (!myReader.IsDBNull(6))
aNode.XTime = myReader.GetDateTime(6);
if (!myReader.IsDBNull(7))
aNode.XOwner = myReader.GetString(7);
if (!myReader.IsDBNull(8))
aNode.XReadPrvg = myReader.GetInt32(8);
if (!myReader.IsDBNull(9))
aNode.XWritePrvg = myReader.GetInt32(9);
if (!myReader.IsDBNull(10))
aNode.XCurrent = myReader.GetInt32(10);
if (!myReader.IsDBNull(11))
aNode.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
if(maxLevel <= -1 || cLevel+1 < maxLevel){
aNode.aPrescribeCustomerize = new PBPrescribeCustomerize();
aNode.aPrescribeCustomerize.GetDBHeadbyPar(connStr,aNode.IDX,cLevel+1,maxLevel);
}
// Each node is added after its children are loaded, so every listed node is filled to the chosen
// depth.
aList.Add(aNode);
aParent = aNode;
}
myReader.Close();
myConnection.Close();



return 1;
}

/// <summary>
/// Full-column counterpart of the list overload above: it also reads the three text fields and
/// loads children with GetDBbyPar.
/// </summary>
public Int32 GetDBbySql(string connStr,string myQuery,ArrayList aList,Int32 cLevel,Int32 maxLevel)
{
PBPrescribeCureApply aParent = null;
PBPrescribeCureApply aNode;

SqlConnection myConnection = new SqlConnection(connStr);
SqlCommand myCommand = new SqlCommand(myQuery, myConnection);
myConnection.Open();
SqlDataReader myReader = myCommand.ExecuteReader();
int cnt = 0;
while(myReader.Read()){
if(cnt == 0){
aNode = this;
}
else{
aNode = new PBPrescribeCureApply();
}
cnt++;
if(aParent != null)aParent.next = aNode;
if (!myReader.IsDBNull(0))
aNode.IDX = myReader.GetInt32(0);
if (!myReader.IsDBNull(1))
aNode.XSource_IDX = myReader.GetInt32(1);
if (!myReader.IsDBNull(2))
aNode.XParent_IDX = myReader.GetInt32(2);
if (!myReader.IsDBNull(3))
aNode.XParent_TBL = myReader.GetString(3);
if (!myReader.IsDBNull(4))
aNode.XParent_OBJ = myReader.GetString(4);
if (!myReader.IsDBNull(5))
aNode.XCreateTime = myReader.GetDateTime(5);
if (!myReader.IsDBNull(6))
aNode.XTime = myReader.GetDateTime(6);
if (!myReader.IsDBNull(7))
aNode.XOwner = myReader.GetString(7);
if (!myReader.IsDBNull(8))
aNode.XReadPrvg = myReader.GetInt32(8);
if (!myReader.IsDBNull(9))
aNode.XWritePrvg = myReader.GetInt32(9);
if (!myReader.IsDBNull(10))
aNode.XCurrent = myReader.GetInt32(10);
if (!myReader.IsDBNull(11))
aNode.XStatus = myReader.GetInt32(11);
if (!myReader.IsDBNull(12))
aNode.ApUseNote = myReader.GetString(12);
if (!myReader.IsDBNull(13))
aNode.ApCurrentApply = myReader.GetString(13);
if (!myReader.IsDBNull(14))
aNode.ApAttention = myReader.GetString(14);
if(maxLevel <= -1 || cLevel+1 < maxLevel){
aNode.aPrescribeCustomerize = new PBPrescribeCustomerize();
aNode.aPrescribeCustomerize.GetDBbyPar(connStr,aNode.IDX,cLevel+1,maxLevel);
}
aList.Add(aNode);
aParent = aNode;
}
myReader.Close();
myConnection.Close();



return 1;
}

/// <summary>
/// Returns the tail of the chain. Since the walk starts at this, which cannot be null, the loop
/// returns before the final null is reached.
/// </summary>
public PBPrescribeCureApply GetLast()
{
PBPrescribeCureApply bp=this;
while(bp != null){
if(bp.next == null)return bp;
bp = bp.next;
}
return null;
}

/// <summary>
/// Copies the field values of chain bp into this chain, creating one new node for each further
/// source node. IDX is not copied, so this object keeps its own id and the new nodes have 0, which
/// EditDB treats as rows to insert. Returns 0 for a null source, otherwise 1.
/// </summary>
public int XCopy(PBPrescribeCureApply bp)
{
if(bp == null)return 0;
int iNode = 0;
PBPrescribeCureApply lastNode=null;
PBPrescribeCureApply tNode = this;
PBPrescribeCureApply sNode = tNode;
while (bp != null)
{
// The first source node is copied into this object itself; each further one gets a fresh node
// linked after the previous target.
if(iNode != 0)
{
tNode = new PBPrescribeCureApply();
lastNode.next = tNode;
}
iNode++;
        tNode.XSource_IDX= bp.XSource_IDX;
        tNode.XParent_IDX= bp.XParent_IDX;
        tNode.XParent_TBL= bp.XParent_TBL;
        tNode.XParent_OBJ= bp.XParent_OBJ;
        tNode.XCreateTime= bp.XCreateTime;
        tNode.XTime= bp.XTime;
        tNode.XOwner= bp.XOwner;
        tNode.XReadPrvg= bp.XReadPrvg;
        tNode.XWritePrvg= bp.XWritePrvg;
        tNode.XCurrent= bp.XCurrent;
        tNode.XStatus= bp.XStatus;
        tNode.ApUseNote= bp.ApUseNote;
        tNode.ApCurrentApply= bp.ApCurrentApply;
        tNode.ApAttention= bp.ApAttention;
// The target gets its own new PBPrescribeCustomerize head, filled through that class's XCopy from
// the source child.
if(bp.aPrescribeCustomerize != null){
tNode.aPrescribeCustomerize = new PBPrescribeCustomerize();
tNode.aPrescribeCustomerize.XCopy(bp.aPrescribeCustomerize);
}
lastNode = tNode;
bp = bp.next;
}
return 1;
}

/// <summary>
/// Produces an indented plain-text dump of this node, its children and the rest of the chain.
/// </summary>
public string ToString(int nind,int iopt)
{
string sRes = "";
// A node without a stored id prints nothing, and it also stops the output for the rest of the
// chain after it.
if (IDX  <= 0) return sRes;
string ind="";
// nind spaces indent this node. Children go two spaces deeper, and next nodes stay at the same
// level, separated by a blank line.
for (int i=0;i<nind;i++)ind += " ";
sRes += ind+"*IDX: "+IDX.ToString()+"\r\n";
// An iopt above zero adds the bookkeeping fields; the IDX line is printed for every node that gets
// this far.
if(iopt > 0){
sRes += ind+"XSource_IDX: "+XSource_IDX.ToString()+"\r\n";
sRes += ind+"XParent_IDX: "+XParent_IDX.ToString()+"\r\n";
sRes += ind+"XParent_TBL: "+XParent_TBL+"\r\n";
sRes += ind+"XParent_OBJ: "+XParent_OBJ+"\r\n";
if(XCreateTime.HasValue)
sRes += ind+"XCreateTime: "+XCreateTime.ToString()+"\r\n";
if(XTime.HasValue)
sRes += ind+"XTime: "+XTime.ToString()+"\r\n";
if(XOwner!=null)
sRes += ind+"XOwner: "+XOwner+"\r\n";
sRes += ind+"XReadPrvg: "+XReadPrvg.ToString()+"\r\n";
sRes += ind+"XWritePrvg: "+XWritePrvg.ToString()+"\r\n";
sRes += ind+"XCurrent: "+XCurrent.ToString()+"\r\n";
sRes += ind+"XStatus: "+XStatus.ToString()+"\r\n";
}
sRes += ind+"UseNote: "+ApUseNote+"\r\n";
sRes += ind+"CurrentApply: "+ApCurrentApply+"\r\n";
sRes += ind+"Attention: "+ApAttention+"\r\n";
if(aPrescribeCustomerize != null){
sRes += ind+"PrescribeCustomerize:\r\n";
sRes += aPrescribeCustomerize.ToString(nind+2,iopt);
}
if(next!=null)sRes += "\r\n"+next.ToString(nind,iopt);
return sRes;
}
/// <summary>
/// Follows the same walk as ToString but emits HTML paragraphs indented with nind non-breaking
/// spaces. Text fields are HTML-encoded, and a node with no stored id ends the output.
/// </summary>
public string ToHTML(int nind)
{
string sRes = "";
if (IDX  <= 0) return sRes;
string ind="";
for (int i=0;i<nind;i++)ind += "&nbsp;";
// The id is rendered as a link whose href is "PBPrescribeCureApply:" plus the id, such as
// "PBPrescribeCureApply:7".
sRes += "<P class=\"MsoNormal\"><span>"+ind+"<b>*PrescribeCureApply: </b></span><a href=\"PBPrescribeCureApply:"+IDX.ToString()+"\">"+IDX.ToString()+"</a></P>";
sRes += "<P class=\"MsoNormal\"><span>"+ind+"&nbsp;&nbsp;<b>UseNote: </b>"+System.Net.WebUtility.HtmlEncode(ApUseNote)+"</span></P>";
sRes += "<P class=\"MsoNormal\"><span>"+ind+"&nbsp;&nbsp;<b>CurrentApply: </b>"+System.Net.WebUtility.HtmlEncode(ApCurrentApply)+"</span></P>";
sRes += "<P class=\"MsoNormal\"><span>"+ind+"&nbsp;&nbsp;<b>Attention: </b>"+System.Net.WebUtility.HtmlEncode(ApAttention)+"</span></P>";
if(aPrescribeCustomerize != null){
sRes += aPrescribeCustomerize.ToHTML(nind+2);
}
if(next!=null)sRes += next.ToHTML(nind);
return sRes;
}

/// <summary>
/// Plain-text form that carries a tag for each record: IDX 7 gives
/// "*PrescribeCureApply:&lt;&lt;7@PBPrescribeCureApply:7&gt;&gt;", followed by the three text
/// fields indented two spaces further. A node without a stored id ends the output.
/// </summary>
public string ToTagString(int nind)
{
string sRes = "";
if (IDX  <= 0) return sRes;
string ind="";
for (int i=0;i<nind;i++)ind += " ";
sRes += ind+"*PrescribeCureApply:<<"+IDX.ToString()+"@PBPrescribeCureApply:"+IDX.ToString()+">>\r\n";
sRes += ind+"  UseNote: "+ApUseNote+"\r\n";
sRes += ind+"  CurrentApply: "+ApCurrentApply+"\r\n";
sRes += ind+"  Attention: "+ApAttention+"\r\n";
if(aPrescribeCustomerize != null){
sRes += aPrescribeCustomerize.ToTagString(nind+2);
}
if(next!=null)sRes += next.ToTagString(nind);
return sRes;
}
    } // end -- public class PBPrescribeCureApply
} // end -- namespace Com.Torvilio.Prescribe
