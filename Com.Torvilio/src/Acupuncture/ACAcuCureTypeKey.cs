/*
 * Holds AcuCureTypeKey records and moves them between objects, the AcuCureTypeKey table and
 * several text forms. Records form a singly linked chain through next. The readers fill the
 * calling object from the first row and hang a new object behind it for each further row. The
 * save, delete, link and render methods walk that chain from the calling object. Writes go through
 * the stored procedures AcuCureTypeKeyAdd, AcuCureTypeKeyEdit, AcuCureTypeKeyDelete and
 * AcuCureTypeKeyCopy, and each record opens and closes its own connection. Full reads map
 * seventeen columns by position, header reads map thirteen and mark XStatus with
 * RecordStatusEnum.HeaderOnly, and the parent is an ACAcuCureTypeSubPart found through
 * XParent_IDX.
 */
using Com.Torvilio.XHelper;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Collections.Generic;
using Com.Torvilio.MDGlobal;
namespace Com.Torvilio.Acupuncture {
/// <summary>
/// Every instance is also a chain node: a chain is addressed through its first object, and most
/// methods act on that object and everything reachable through next. Fields are public and are
/// filled directly by the readers, by XCopy and by callers.
/// </summary>
[Serializable]
public class ACAcuCureTypeKey 
{
   /// <summary>
   /// Primary key. It is 0 on a new object, and AddDB and EditDB set it from the procedure's return
   /// value. A value of 0 or less makes DeleteDB stop and makes the three text renderers return an
   /// empty string.
   /// </summary>
   public int IDX ;
   /// <summary>
   /// Compared with the iSource argument by both FindByCureTypeKeyName overloads.
   /// </summary>
   public int XSource_IDX;
   /// <summary>
   /// Key of the parent ACAcuCureTypeSubPart. AddDB and EditDB overwrite it on every node with the
   /// first node's value, and GetParentData and GetParentStr only look the parent up when it is
   /// above 0.
   /// </summary>
   public int XParent_IDX;
   /// <summary>
   /// When null or empty at save time, AddDB and EditDB set this to "AcuCureTypeSubPart" and
   /// XParent_OBJ to "ACAcuCureTypeSubPart" before sending them.
   /// </summary>
   public string XParent_TBL;
   public string XParent_OBJ;
   public  DateTime? XCreateTime;
   public  DateTime? XTime;
   public string XOwner;
   /// <summary>
   /// Privileges are taken from MDGVar at construction and by Init, and are sent and read back as
   /// plain integers.
   /// </summary>
   public int XReadPrvg;
   public int XWritePrvg;
   /// <summary>
   /// Most lookups here select only rows whose XCurrent is 1, while GetDB, GetDBx and GetDBHead do
   /// not filter on it.
   /// </summary>
   public int XCurrent;
   /// <summary>
   /// Starts as RecordStatusEnum.Actived, and header-only reads store the column value plus
   /// RecordStatusEnum.HeaderOnly.
   /// </summary>
   public int XStatus;
   /// <summary>
   /// On save these five fields go out as NVarChar 32, NVarChar 128, NText, NVarChar 1024 and
   /// NVarChar 1024, in this order.
   /// </summary>
   public string CureTypeKeySeq;
   public string CureTypeKeyName;
   public string CureTypeKeyContent;
   public string CureTypeKeyPictureFile;
   public string CureTypeKeyVideoFile;

   /// <summary>
   /// Link to the next record of the chain, null at the tail.
   /// </summary>
   public ACAcuCureTypeKey next;
   /// <summary>
   /// Applies Helper.RemoveLink and then Helper.SetLink to the CureTypeKeyContent of every record
   /// in the chain, passing the same aList each time. Content is the only field touched.
   /// </summary>
   public void ResetLink (List<SubjectXX> aList)
   {
      // Removal runs before setting on each record, so the two calls never act on different
      // records in one pass.
      for (ACAcuCureTypeKey aD = this; aD != null; aD = aD.next) {
         Helper.RemoveLink (ref aD.CureTypeKeyContent);
         Helper.SetLink (ref aD.CureTypeKeyContent,aList);
      }
   }
   /// <summary>
   /// Filled only by GetParentData, and keeps its earlier value, null at first, when there is no
   /// parent key.
   /// </summary>
   public ACAcuCureTypeSubPart aParent = null;
/// <summary>
/// Stamps both times with the local clock and reads owner, privileges and the current marker from
/// MDGVar at the moment of construction. IDX stays 0, which EditDB reads as a record to add.
/// </summary>
public ACAcuCureTypeKey()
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
   /// Repeats the constructor's stamping on an existing object, for example one whose bookkeeping
   /// fields came from XCopy or the database. Content fields and next are left as they are.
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
   /// Loads the parent ACAcuCureTypeSubPart into aParent through its GetDB, passing the level
   /// arguments on unchanged. With XParent_IDX of 0 or less nothing is read.
   /// </summary>
   public void GetParentData (string connStr, int cLevel, int maxLevel)
   {
      if (XParent_IDX > 0) {
         aParent = new ACAcuCureTypeSubPart ();
         aParent.GetDB (connStr, XParent_IDX, cLevel, maxLevel);
      }
   }
   /// <summary>
   /// Returns an empty string when there is no parent key, and otherwise the text that
   /// ACAcuCureTypeSubPart.GetDisplayStr builds for that key.
   /// </summary>
   public string GetParentStr (string connStr)
   {
      if (XParent_IDX <= 0)
         return "";
      ACAcuCureTypeSubPart p = new ACAcuCureTypeSubPart ();
      return p.GetDisplayStr (connStr, XParent_IDX);
   }
   /// <summary>
   /// A nonzero iOne renders only this record. Zero also appends the rest of the chain. iHead &gt;
   /// 0 adds the bookkeeping attributes. Text values are escaped for attribute use.
   /// </summary>
   public string ToXML (int iOne, string sTag, int iHead)
   {
      string aS = "";
      // A null or empty sTag means no wrapper. Otherwise the wrapper encloses the whole output
      // including the appended chain, and the recursive call passes an empty tag so inner records
      // are not wrapped again. Example: sTag "L", iOne 0, iHead 0 and records with IDX 1 and 2 and
      // no text fields give "<L> <ACAcuCureTypeKey> <ACAcuCureTypeKeytop IDX='1'
      // /></ACAcuCureTypeKey>  <ACAcuCureTypeKey> <ACAcuCureTypeKeytop IDX='2'
      // /></ACAcuCureTypeKey> </L> ".
      if (sTag != "" && sTag != null) {
         aS += "<" + sTag + "> ";
      }
      aS += "<ACAcuCureTypeKey> ";
      aS += "<ACAcuCureTypeKeytop ";
      aS += "IDX='" + IDX.ToString () + "' ";
      if (iHead > 0) {
         aS += "XSource_IDX='" + XSource_IDX.ToString () + "' ";
         aS += "XParent_IDX='" + XParent_IDX.ToString () + "' ";
         aS += "XParent_TBL='" + XParent_TBL + "' ";
         aS += "XParent_OBJ='" + XParent_OBJ + "' ";
         // Nullable DateTime values are concatenated through their default ToString, so the text
         // follows the current culture's date format. A null time or owner leaves its attribute
         // out.
         if (XCreateTime.HasValue) aS += "XCreateTime='" + XCreateTime + "' ";
         if (XTime.HasValue) aS += "XTime='" + XTime + "' ";
         if (XOwner != null) aS += "XOwner='" + XOwner + "' ";
         aS += "XReadPrvg='" + XReadPrvg.ToString () + "' ";
         aS += "XWritePrvg='" + XWritePrvg.ToString () + "' ";
         aS += "XCurrent='" + XCurrent.ToString () + "' ";
         aS += "XStatus='" + XStatus.ToString () + "' ";
      }
      // A null text field is left out rather than written as an empty attribute.
      // SecurityElement.Escape turns quotes, apostrophes, ampersands and angle brackets into
      // entities, so a value cannot close the single-quoted attribute early.
      if (CureTypeKeySeq != null) aS += "CureTypeKeySeq='" + System.Security.SecurityElement.Escape(CureTypeKeySeq) + "' ";
      if (CureTypeKeyName != null) aS += "CureTypeKeyName='" + System.Security.SecurityElement.Escape(CureTypeKeyName) + "' ";
      if (CureTypeKeyContent != null) aS += "CureTypeKeyContent='" + System.Security.SecurityElement.Escape(CureTypeKeyContent) + "' ";
      if (CureTypeKeyPictureFile != null) aS += "CureTypeKeyPictureFile='" + System.Security.SecurityElement.Escape(CureTypeKeyPictureFile) + "' ";
      if (CureTypeKeyVideoFile != null) aS += "CureTypeKeyVideoFile='" + System.Security.SecurityElement.Escape(CureTypeKeyVideoFile) + "' ";
      aS += "/>";
      aS += "</ACAcuCureTypeKey> ";
      // The rest of the chain is appended after this record's element but inside the wrapper, so
      // records appear in chain order.
      if (iOne == 0 && next != null) aS += " " + next.ToXML (iOne, "", iHead);
      if (sTag != "" && sTag != null) {
         aS += "</" + sTag + "> ";
      }
      return aS;
   }
   /// <summary>
   /// Inserts every record of the chain through AcuCureTypeKeyAdd and writes each returned key into
   /// that record's IDX. The result is the first positive key returned, or the last non-positive
   /// one when none is positive. Example: returns of 0, 15 and 16 move irtn through 0, 15 and 15,
   /// so 15 is returned.
   /// </summary>
   public int AddDB (string connStr, bool fChild, bool fCheckName)
   {
      int rtn = 0;
      int irtn = 0;
      string sSql = "";
      for (ACAcuCureTypeKey p = this;p != null;p=p.next) {
         // Every record gets the first record's parent key, so the chain is saved under a single
         // parent.
         p.XParent_IDX = XParent_IDX;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand("AcuCureTypeKeyAdd", myConnection);
      myCommand.CommandType = CommandType.StoredProcedure;
      SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int, 4);
      parameterReturnValue.Direction = ParameterDirection.ReturnValue;
      myCommand.Parameters.Add(parameterReturnValue);
           // The defaults are written back into the record, not only into the parameters, so the
           // record keeps them after the save.
           if (String.IsNullOrEmpty (p.XParent_TBL)) p.XParent_TBL = "AcuCureTypeSubPart";
           if (String.IsNullOrEmpty (p.XParent_OBJ)) p.XParent_OBJ = "ACAcuCureTypeSubPart";
      SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int, 4);
      parameterXSource_IDX.Value = p.XSource_IDX;
      myCommand.Parameters.Add(parameterXSource_IDX);
      SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int, 4);
      parameterXParent_IDX.Value = p.XParent_IDX;
      myCommand.Parameters.Add(parameterXParent_IDX);
      SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar, 64);
      // Null strings and null times go out as DBNull so the procedure receives SQL NULL, and other
      // values are sent as they are; the same pattern repeats for each nullable field below.
      if (p.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value; else parameterXParent_TBL.Value = p.XParent_TBL;
      myCommand.Parameters.Add(parameterXParent_TBL);
      SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar, 64);
      if (p.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value; else parameterXParent_OBJ.Value = p.XParent_OBJ;
      myCommand.Parameters.Add(parameterXParent_OBJ);
      SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime, 8);
      if (!p.XCreateTime.HasValue) parameterXCreateTime.Value = DBNull.Value; else parameterXCreateTime.Value = p.XCreateTime;
      myCommand.Parameters.Add(parameterXCreateTime);
      SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime, 8);
      if (!p.XTime.HasValue) parameterXTime.Value = DBNull.Value; else parameterXTime.Value = p.XTime;
      myCommand.Parameters.Add(parameterXTime);
      SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar, 64);
      if (p.XOwner == null) parameterXOwner.Value = DBNull.Value; else parameterXOwner.Value = p.XOwner;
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
      SqlParameter parameterCureTypeKeySeq = new SqlParameter("@CureTypeKeySeq", SqlDbType.NVarChar, 32);
      if (p.CureTypeKeySeq == null) parameterCureTypeKeySeq.Value = DBNull.Value; else parameterCureTypeKeySeq.Value = p.CureTypeKeySeq;
      myCommand.Parameters.Add(parameterCureTypeKeySeq);
      SqlParameter parameterCureTypeKeyName = new SqlParameter("@CureTypeKeyName", SqlDbType.NVarChar, 128);
      if (p.CureTypeKeyName == null) parameterCureTypeKeyName.Value = DBNull.Value; else parameterCureTypeKeyName.Value = p.CureTypeKeyName;
      myCommand.Parameters.Add(parameterCureTypeKeyName);
      // The content parameter is NText with no size, unlike the other strings.
      SqlParameter parameterCureTypeKeyContent = new SqlParameter("@CureTypeKeyContent", SqlDbType.NText);
      if (p.CureTypeKeyContent == null) parameterCureTypeKeyContent.Value = DBNull.Value; else parameterCureTypeKeyContent.Value = p.CureTypeKeyContent;
      myCommand.Parameters.Add(parameterCureTypeKeyContent);
      SqlParameter parameterCureTypeKeyPictureFile = new SqlParameter("@CureTypeKeyPictureFile", SqlDbType.NVarChar, 1024);
      if (p.CureTypeKeyPictureFile == null) parameterCureTypeKeyPictureFile.Value = DBNull.Value; else parameterCureTypeKeyPictureFile.Value = p.CureTypeKeyPictureFile;
      myCommand.Parameters.Add(parameterCureTypeKeyPictureFile);
      SqlParameter parameterCureTypeKeyVideoFile = new SqlParameter("@CureTypeKeyVideoFile", SqlDbType.NVarChar, 1024);
      if (p.CureTypeKeyVideoFile == null) parameterCureTypeKeyVideoFile.Value = DBNull.Value; else parameterCureTypeKeyVideoFile.Value = p.CureTypeKeyVideoFile;
      myCommand.Parameters.Add(parameterCureTypeKeyVideoFile);
      // Each record opens and closes its own connection, so a failure part way through leaves the
      // earlier records already inserted.
      myConnection.Open();
      myCommand.ExecuteNonQuery();
      myConnection.Close();
      // The new key is the procedure's RETURN_VALUE, which is available once ExecuteNonQuery has
      // returned.
      rtn = (int) parameterReturnValue.Value;
      p.IDX = rtn;
      if (fChild) {
      }
	  if (irtn <= 0) irtn = rtn; 
      }
	  return irtn;
   }
   /// <summary>
   /// Asks AcuCureTypeKeyCopy to act on the stored row iIDX with the given current and status
   /// values, and returns the procedure's return value. A key of 0 or less returns 0 without
   /// opening a connection, and this object's own fields are neither sent nor changed.
   /// </summary>
   public int CopyDB(string connStr, int iIDX, int iCurrent,int iStatus)
   {
      if (iIDX <= 0) return 0;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand("AcuCureTypeKeyCopy",myConnection);
      myCommand.CommandType = CommandType.StoredProcedure;
      SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int,4);
      parameterReturnValue.Direction = ParameterDirection.ReturnValue;
      myCommand.Parameters.Add(parameterReturnValue);
      SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int,4);
      // The procedure is sent the given iIDX, iCurrent and iStatus.
      parameterIDX.Value = iIDX;
      myCommand.Parameters.Add(parameterIDX);
      SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int,4);
      parameterXCurrent.Value = iCurrent;
      myCommand.Parameters.Add(parameterXCurrent);
      SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int,4);
      parameterXStatus.Value = iStatus;
      myCommand.Parameters.Add(parameterXStatus);
      myConnection.Open();
      myCommand.ExecuteNonQuery();
      int rtn = (int)parameterReturnValue.Value;
      myConnection.Close();
      return rtn;
   }
  /// <summary>
  /// Returns the key of a current record under parent iParent whose name and content both match, or
  /// 0 when none does, because the lookup object starts with IDX 0 and GetDBbySql leaves it
  /// unchanged on no rows. With several matches the first row returned wins.
  /// </summary>
  public int FindByName(string connStr, string sName, string sContent, int iParent) {
	  // Apostrophes in the name are doubled, so a'b becomes N'a''b', and a null name matches the
	  // empty name. The content goes through Helper.MakeGoodSqlValue, and the column is cast to
	  // NVARCHAR(MAX) for the equality test.
	  string sQ = "SELECT * from AcuCureTypeKey where XCurrent = 1 AND XParent_IDX=" + iParent.ToString () + " AND CureTypeKeyName = N'" + (sName ?? "").Replace ("'", "''") + "' AND CAST(CureTypeKeyContent AS NVARCHAR(MAX)) = N'" + Helper.MakeGoodSqlValue(sContent) + "'";
      ACAcuCureTypeKey p = new ACAcuCureTypeKey ();
      p.GetDBbySql (connStr, sQ, 0, -1);
      return p.IDX;
   }
   public int EditDB(string connStr, bool fChild, bool fCheckName)
   {
      ACAcuCureTypeKey p = this;
      int irtn = 0;
      int nrtn = 0;
      string act = "";
      // The first record's parent key is applied to every record, so the chain is saved under one
      // parent.
      int iPar = XParent_IDX;
      for (;p != null; p=p.next) {
         p.XParent_IDX = iPar;
	 // With fCheckName the record's own key is discarded and replaced by FindByName's result. A
	 // record is then edited when a current sibling with the same name and content exists, and
	 // added when none exists, even if it carried a key before.
	 if (fCheckName) p.IDX = FindByName(connStr, p.CureTypeKeyName, p.CureTypeKeyContent, p.XParent_IDX);
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlConnection myConnection1 = new SqlConnection(connStr);
      act = "AcuCureTypeKeyAdd";
      if (p.IDX > 0) act = "AcuCureTypeKeyEdit";
      SqlCommand myCommand = new SqlCommand(act, myConnection1);
      myCommand.CommandType = CommandType.StoredProcedure;
      SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int,4);
      parameterReturnValue.Direction = ParameterDirection.ReturnValue;
      myCommand.Parameters.Add(parameterReturnValue);
           if (String.IsNullOrEmpty (p.XParent_TBL)) p.XParent_TBL = "AcuCureTypeSubPart";
           if (String.IsNullOrEmpty (p.XParent_OBJ)) p.XParent_OBJ = "ACAcuCureTypeSubPart";
      SqlParameter parameterXSource_IDX = new SqlParameter("@XSource_IDX", SqlDbType.Int,4);
      parameterXSource_IDX.Value = p.XSource_IDX;
      myCommand.Parameters.Add(parameterXSource_IDX);
      SqlParameter parameterXParent_IDX = new SqlParameter("@XParent_IDX", SqlDbType.Int,4);
      parameterXParent_IDX.Value = p.XParent_IDX;
      myCommand.Parameters.Add(parameterXParent_IDX);
      SqlParameter parameterXParent_TBL = new SqlParameter("@XParent_TBL", SqlDbType.NVarChar,64);
      if (p.XParent_TBL == null) parameterXParent_TBL.Value = DBNull.Value; else parameterXParent_TBL.Value = p.XParent_TBL;
      myCommand.Parameters.Add(parameterXParent_TBL);
      SqlParameter parameterXParent_OBJ = new SqlParameter("@XParent_OBJ", SqlDbType.NVarChar,64);
      if (p.XParent_OBJ == null) parameterXParent_OBJ.Value = DBNull.Value; else parameterXParent_OBJ.Value = p.XParent_OBJ;
      myCommand.Parameters.Add(parameterXParent_OBJ);
      SqlParameter parameterXCreateTime = new SqlParameter("@XCreateTime", SqlDbType.DateTime,8);
      if (!p.XCreateTime.HasValue) parameterXCreateTime.Value = DBNull.Value; else parameterXCreateTime.Value = p.XCreateTime;
      myCommand.Parameters.Add(parameterXCreateTime);
      SqlParameter parameterXTime = new SqlParameter("@XTime", SqlDbType.DateTime,8);
      if (!p.XTime.HasValue) parameterXTime.Value = DBNull.Value; else parameterXTime.Value = p.XTime;
      myCommand.Parameters.Add(parameterXTime);
      SqlParameter parameterXOwner = new SqlParameter("@XOwner", SqlDbType.NVarChar,64);
      if (p.XOwner == null) parameterXOwner.Value = DBNull.Value; else parameterXOwner.Value = p.XOwner;
      myCommand.Parameters.Add(parameterXOwner);
      SqlParameter parameterXReadPrvg = new SqlParameter("@XReadPrvg", SqlDbType.Int,4);
      parameterXReadPrvg.Value = p.XReadPrvg;
      myCommand.Parameters.Add(parameterXReadPrvg);
      SqlParameter parameterXWritePrvg = new SqlParameter("@XWritePrvg", SqlDbType.Int,4);
      parameterXWritePrvg.Value = p.XWritePrvg;
      myCommand.Parameters.Add(parameterXWritePrvg);
      SqlParameter parameterXCurrent = new SqlParameter("@XCurrent", SqlDbType.Int,4);
      parameterXCurrent.Value = p.XCurrent;
      myCommand.Parameters.Add(parameterXCurrent);
      SqlParameter parameterXStatus = new SqlParameter("@XStatus", SqlDbType.Int,4);
      parameterXStatus.Value = p.XStatus;
      myCommand.Parameters.Add(parameterXStatus);
      SqlParameter parameterCureTypeKeySeq = new SqlParameter("@CureTypeKeySeq", SqlDbType.NVarChar,32);
      if (p.CureTypeKeySeq == null) parameterCureTypeKeySeq.Value = DBNull.Value; else parameterCureTypeKeySeq.Value = p.CureTypeKeySeq;
      myCommand.Parameters.Add(parameterCureTypeKeySeq);
      SqlParameter parameterCureTypeKeyName = new SqlParameter("@CureTypeKeyName", SqlDbType.NVarChar,128);
      if (p.CureTypeKeyName == null) parameterCureTypeKeyName.Value = DBNull.Value; else parameterCureTypeKeyName.Value = p.CureTypeKeyName;
      myCommand.Parameters.Add(parameterCureTypeKeyName);
      SqlParameter parameterCureTypeKeyContent = new SqlParameter("@CureTypeKeyContent", SqlDbType.NText);
      if (p.CureTypeKeyContent == null) parameterCureTypeKeyContent.Value = DBNull.Value; else parameterCureTypeKeyContent.Value = p.CureTypeKeyContent;
      myCommand.Parameters.Add(parameterCureTypeKeyContent);
      SqlParameter parameterCureTypeKeyPictureFile = new SqlParameter("@CureTypeKeyPictureFile", SqlDbType.NVarChar,1024);
      if (p.CureTypeKeyPictureFile == null) parameterCureTypeKeyPictureFile.Value = DBNull.Value; else parameterCureTypeKeyPictureFile.Value = p.CureTypeKeyPictureFile;
      myCommand.Parameters.Add(parameterCureTypeKeyPictureFile);
      SqlParameter parameterCureTypeKeyVideoFile = new SqlParameter("@CureTypeKeyVideoFile", SqlDbType.NVarChar,1024);
      if (p.CureTypeKeyVideoFile == null) parameterCureTypeKeyVideoFile.Value = DBNull.Value; else parameterCureTypeKeyVideoFile.Value = p.CureTypeKeyVideoFile;
      myCommand.Parameters.Add(parameterCureTypeKeyVideoFile);
      // @IDX is added only for the edit procedure; the add procedure is called without it.
      if (p.IDX > 0) {
          SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int,4);
          parameterIDX.Value = p.IDX;
          myCommand.Parameters.Add(parameterIDX);
      }
      myConnection1.Open();
      myCommand.ExecuteNonQuery();
      myConnection1.Close();
      nrtn = (int) parameterReturnValue.Value;
      if (fChild) {
      }
      if (irtn <= 0) irtn = nrtn; 
      p.IDX = nrtn;
      }
      // Writes to the console the procedure used for the last record, the first record's name and
      // the returned key.
      System.Console.WriteLine ("ACAcuCureTypeKey {0} {1}  => {2}", act, CureTypeKeyName, irtn);
      return irtn;
   }
   /// <summary>
   /// Deletes the chain record by record through AcuCureTypeKeyDelete. It stops at the first record
   /// whose IDX is 0 or less and returns 0, leaving earlier records deleted and later ones
   /// untouched. A result of 1 means every record was sent, and the objects keep their IDX values
   /// afterwards.
   /// </summary>
   public int DeleteDB(string connStr, bool fChild)
   {
      for (ACAcuCureTypeKey p = this;p != null; p=p.next) {
         if (fChild) {
         }
         if (p.IDX <= 0) return 0;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand("AcuCureTypeKeyDelete",myConnection);
      myCommand.CommandType = CommandType.StoredProcedure;
      SqlParameter parameterReturnValue = new SqlParameter("RETURN_VALUE", SqlDbType.Int,4);
      parameterReturnValue.Direction = ParameterDirection.ReturnValue;
      myCommand.Parameters.Add(parameterReturnValue);
      SqlParameter parameterIDX = new SqlParameter("@IDX", SqlDbType.Int,4);
      parameterIDX.Value = p.IDX;
      myCommand.Parameters.Add(parameterIDX);
      myConnection.Open();
      myCommand.ExecuteNonQuery();
      myConnection.Close();
      }
      return 1;
   }
   /// <summary>
   /// Builds "key : seq : name" for a current record, skipping null columns; with no current row
   /// for iID only the number comes back. Example: iID 42, seq "3" and a null name give "42 : 3".
   /// The object itself is not changed.
   /// </summary>
   public string GetDisplayStr(string connStr, int iID)
   {
      string vString = iID.ToString () ;
      string myQuery = "SELECT CureTypeKeySeq,CureTypeKeyName FROM AcuCureTypeKey WHERE XCurrent=1 AND IDX=" + iID.ToString();
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
      myConnection.Open();
      SqlDataReader myReader = myCommand.ExecuteReader();
      while (myReader.Read())
      {
        if (!myReader.IsDBNull(0)) vString += " : " + myReader.GetString(0);
        if (!myReader.IsDBNull(1)) vString += " : " + myReader.GetString(1);
      }
      myReader.Close();
      myConnection.Close();
      return(vString);
   }
   /// <summary>
   /// Loads record iID into this object with all seventeen columns. It returns 1 even when no row
   /// matches, and then the object keeps its previous values, so a miss shows only in the fields,
   /// for example IDX still 0 on a fresh object.
   /// </summary>
   public int GetDB(string connStr, int iID, int cLevel, int maxLevel)
   {
      // No XCurrent filter here, so a stored record is found by key whatever its current marker.
      string myQuery = "SELECT * FROM AcuCureTypeKey WHERE IDX=" + iID.ToString();
      GetDBbySql (connStr, myQuery, cLevel, maxLevel);
  return 1;
   }
   /// <summary>
   /// Loads record iID together with every other record that shares its XParent_IDX into a chain
   /// starting at this object, with no XCurrent filter in either part. The IDX != iID condition
   /// keeps the record from appearing twice.
   /// </summary>
   public int GetDBx(string connStr, int iID, int cLevel, int maxLevel)
   {
      string myQuery = "SELECT * FROM AcuCureTypeKey WHERE IDX=" + iID.ToString() + " UNION ALL SELECT * FROM AcuCureTypeKey WHERE XPARENT_IDX IN " + " (SELECT XPARENT_IDX FROM AcuCureTypeKey WHERE IDX=" + iID.ToString() + ") AND IDX != " + iID.ToString() ;
      GetDBbySql (connStr, myQuery, cLevel, maxLevel);
      return 1;
   }
   /// <summary>
   /// Loads all current records under parent iPar into a chain starting at this object.
   /// </summary>
   public int GetDBbyPar(string connStr, int iPar, int cLevel, int maxLevel)
   {
      string myQuery = "SELECT * from AcuCureTypeKey where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1" ;
      GetDBbySql (connStr, myQuery, cLevel, maxLevel);
      return 1;
   }
   /// <summary>
   /// Runs any SELECT and maps each row by column position. The query must return the seventeen
   /// columns in the order IDX, XSource_IDX, XParent_IDX, XParent_TBL, XParent_OBJ, XCreateTime,
   /// XTime, XOwner, XReadPrvg, XWritePrvg, XCurrent, XStatus, CureTypeKeySeq, CureTypeKeyName,
   /// CureTypeKeyContent, CureTypeKeyPictureFile, CureTypeKeyVideoFile. A null column leaves the
   /// field's previous value. With no rows nothing changes, and with exactly one row this.next
   /// keeps whatever it held before.
   /// </summary>
   public int GetDBbySql(string connStr, string myQuery, int cLevel, int maxLevel)
   {
      ACAcuCureTypeKey md1 = null;
      ACAcuCureTypeKey mdp = null;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
      myConnection.Open();
      SqlDataReader myReader = myCommand.ExecuteReader();
      int mn = 0;
      while (myReader.Read()) 
      {
        // mn counts the rows read so far, and only the first row reuses this object; each later
        // row gets a fresh object with constructor defaults.
        if (mn == 0) md1 = this; else md1 = new ACAcuCureTypeKey();
        mn ++;
        // mdp is the object filled by the previous row, so linking here appends the new object at
        // the tail.
        if (mdp != null) mdp.next = md1;
        if (!myReader.IsDBNull(0)) md1.IDX = myReader.GetInt32(0);
        if (!myReader.IsDBNull(1)) md1.XSource_IDX = myReader.GetInt32(1);
        if (!myReader.IsDBNull(2)) md1.XParent_IDX = myReader.GetInt32(2);
        if (!myReader.IsDBNull(3)) md1.XParent_TBL = myReader.GetString(3);
        if (!myReader.IsDBNull(4)) md1.XParent_OBJ = myReader.GetString(4);
        if (!myReader.IsDBNull(5)) md1.XCreateTime = myReader.GetDateTime(5);
        if (!myReader.IsDBNull(6)) md1.XTime = myReader.GetDateTime(6);
        if (!myReader.IsDBNull(7)) md1.XOwner = myReader.GetString(7);
        if (!myReader.IsDBNull(8)) md1.XReadPrvg = myReader.GetInt32(8);
        if (!myReader.IsDBNull(9)) md1.XWritePrvg = myReader.GetInt32(9);
        if (!myReader.IsDBNull(10)) md1.XCurrent = myReader.GetInt32(10);
        if (!myReader.IsDBNull(11)) md1.XStatus = myReader.GetInt32(11);
        if (!myReader.IsDBNull(12)) md1.CureTypeKeySeq = myReader.GetString(12);
        if (!myReader.IsDBNull(13)) md1.CureTypeKeyName = myReader.GetString(13);
        if (!myReader.IsDBNull(14)) md1.CureTypeKeyContent = myReader.GetString(14);
        if (!myReader.IsDBNull(15)) md1.CureTypeKeyPictureFile = myReader.GetString(15);
        if (!myReader.IsDBNull(16)) md1.CureTypeKeyVideoFile = myReader.GetString(16);
        mdp = md1;
      }
      myReader.Close();
      myConnection.Close();
      return 1;
   }
    /// <summary>
    /// The thirteen header columns, ending with CureTypeKeyName, in the order GetDBHeadbySql reads
    /// them by position. GetDBHeadbySqlX inserts the same list.
    /// </summary>
    public string GetDBHeadFields()
    {
        return "AcuCureTypeKey.IDX,AcuCureTypeKey.XSource_IDX,AcuCureTypeKey.XParent_IDX,AcuCureTypeKey.XParent_TBL,AcuCureTypeKey.XParent_OBJ,AcuCureTypeKey.XCreateTime,AcuCureTypeKey.XTime,AcuCureTypeKey.XOwner,AcuCureTypeKey.XReadPrvg,AcuCureTypeKey.XWritePrvg,AcuCureTypeKey.XCurrent,AcuCureTypeKey.XStatus,AcuCureTypeKey.CureTypeKeyName";
    }
   /// <summary>
   /// Header-only load of record iID, without an XCurrent filter.
   /// </summary>
   public int GetDBHead(string connStr, int iID, int cLevel, int maxLevel)
   {
      string myQuery = "SELECT AcuCureTypeKey.IDX,AcuCureTypeKey.XSource_IDX,AcuCureTypeKey.XParent_IDX,AcuCureTypeKey.XParent_TBL,AcuCureTypeKey.XParent_OBJ,AcuCureTypeKey.XCreateTime,AcuCureTypeKey.XTime,AcuCureTypeKey.XOwner,AcuCureTypeKey.XReadPrvg,AcuCureTypeKey.XWritePrvg,AcuCureTypeKey.XCurrent,AcuCureTypeKey.XStatus,AcuCureTypeKey.CureTypeKeyName FROM AcuCureTypeKey WHERE IDX=" + iID.ToString();
      GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
  return 1;
   }
   /// <summary>
   /// Header-only load of the current records under parent iPar, chained from this object.
   /// </summary>
   public int GetDBHeadbyPar(string connStr, int iPar, int cLevel, int maxLevel)
   {
      string myQuery = "SELECT AcuCureTypeKey.IDX,AcuCureTypeKey.XSource_IDX,AcuCureTypeKey.XParent_IDX,AcuCureTypeKey.XParent_TBL,AcuCureTypeKey.XParent_OBJ,AcuCureTypeKey.XCreateTime,AcuCureTypeKey.XTime,AcuCureTypeKey.XOwner,AcuCureTypeKey.XReadPrvg,AcuCureTypeKey.XWritePrvg,AcuCureTypeKey.XCurrent,AcuCureTypeKey.XStatus,AcuCureTypeKey.CureTypeKeyName from AcuCureTypeKey where XParent_IDX = " + iPar.ToString() + " AND XCurrent = 1" ;
      GetDBHeadbySql (connStr, myQuery, cLevel, maxLevel);
      return 1;
   }
   /// <summary>
   /// sFilter is placed directly after the table name, so it must start with its own WHERE, for
   /// example "WHERE CureTypeKeyName LIKE N'A%'", and " AND AcuCureTypeKey.XCurrent = 1" is
   /// appended to it. A null or empty filter gives just the XCurrent test.
   /// </summary>
   public int GetDBHeadbyFilter(string connStr, string sFilter, int cLevel, int maxLevel)
   {
      string myQuery = "SELECT AcuCureTypeKey.IDX,AcuCureTypeKey.XSource_IDX,AcuCureTypeKey.XParent_IDX,AcuCureTypeKey.XParent_TBL,AcuCureTypeKey.XParent_OBJ,AcuCureTypeKey.XCreateTime,AcuCureTypeKey.XTime,AcuCureTypeKey.XOwner,AcuCureTypeKey.XReadPrvg,AcuCureTypeKey.XWritePrvg,AcuCureTypeKey.XCurrent,AcuCureTypeKey.XStatus,AcuCureTypeKey.CureTypeKeyName from AcuCureTypeKey ";
      if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuCureTypeKey.XCurrent = 1"; else myQuery += " WHERE AcuCureTypeKey.XCurrent = 1";
      GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
   }
   /// <summary>
   /// Here the text already ends in "WHERE XCurrent = 1 ", so sFilter must start with a connector
   /// such as "AND ...", and the XCurrent test is appended once more after it. Example: IsDistinct
   /// true and nMax 10 start the query "SELECT  DISTINCT TOP 10 AcuCureTypeKey.IDX,...". An nMax of
   /// 0 or less sets no row limit.
   /// </summary>
   public int GetDBHeadbyFilterX(string connStr, string sFilter, bool IsDistinct,  int nMax, int cLevel, int maxLevel)
   {
      string myQuery = "SELECT ";
      if (IsDistinct) myQuery += " DISTINCT";
      if (nMax > 0) myQuery += " TOP " + nMax.ToString();
      myQuery +=  " AcuCureTypeKey.IDX,AcuCureTypeKey.XSource_IDX,AcuCureTypeKey.XParent_IDX,AcuCureTypeKey.XParent_TBL,AcuCureTypeKey.XParent_OBJ,AcuCureTypeKey.XCreateTime,AcuCureTypeKey.XTime,AcuCureTypeKey.XOwner,AcuCureTypeKey.XReadPrvg,AcuCureTypeKey.XWritePrvg,AcuCureTypeKey.XCurrent,AcuCureTypeKey.XStatus,AcuCureTypeKey.CureTypeKeyName from AcuCureTypeKey WHERE XCurrent = 1 ";
      if (sFilter != null && sFilter != "") myQuery += sFilter + " AND AcuCureTypeKey.XCurrent = 1";
      GetDBHeadbySql(connStr, myQuery, cLevel, maxLevel);
      return 1;
   }
   /// <summary>
   /// sQuery supplies the statement and marks the column list with $HEADFIELDS, as in "SELECT
   /// $HEADFIELDS FROM AcuCureTypeKey WHERE ...". Every occurrence of the marker is replaced by the
   /// thirteen header columns, and a null sQuery throws NullReferenceException.
   /// </summary>
   public int GetDBHeadbySqlX(string connStr,  string sQuery,  int cLevel, int maxLevel)
   {
   string myQuery = sQuery.Replace ("$HEADFIELDS", "AcuCureTypeKey.IDX,AcuCureTypeKey.XSource_IDX,AcuCureTypeKey.XParent_IDX,AcuCureTypeKey.XParent_TBL,AcuCureTypeKey.XParent_OBJ,AcuCureTypeKey.XCreateTime,AcuCureTypeKey.XTime,AcuCureTypeKey.XOwner,AcuCureTypeKey.XReadPrvg,AcuCureTypeKey.XWritePrvg,AcuCureTypeKey.XCurrent,AcuCureTypeKey.XStatus,AcuCureTypeKey.CureTypeKeyName");
   GetDBHeadbySql (connStr,  myQuery,  cLevel, maxLevel);
return 1;
   }
   /// <summary>
   /// Builds a chain the same way as GetDBbySql but from the thirteen header columns, with
   /// CureTypeKeyName at position 12. Seq, content and file fields are not read and keep their
   /// previous values.
   /// </summary>
   public int GetDBHeadbySql(string connStr, string myQuery, int cLevel, int maxLevel)
   {
      ACAcuCureTypeKey md1 = null;
      ACAcuCureTypeKey mdp = null;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
      myConnection.Open();
      SqlDataReader myReader = myCommand.ExecuteReader();
      int mn = 0;
      while (myReader.Read()) 
      {
        if (mn == 0) md1 = this; else md1 = new ACAcuCureTypeKey();
        mn ++;
        if (mdp != null) mdp.next = md1;
        if (!myReader.IsDBNull(0)) md1.IDX = myReader.GetInt32(0);
        if (!myReader.IsDBNull(1)) md1.XSource_IDX = myReader.GetInt32(1);
        if (!myReader.IsDBNull(2)) md1.XParent_IDX = myReader.GetInt32(2);
        if (!myReader.IsDBNull(3)) md1.XParent_TBL = myReader.GetString(3);
        if (!myReader.IsDBNull(4)) md1.XParent_OBJ = myReader.GetString(4);
        if (!myReader.IsDBNull(5)) md1.XCreateTime = myReader.GetDateTime(5);
        if (!myReader.IsDBNull(6)) md1.XTime = myReader.GetDateTime(6);
        if (!myReader.IsDBNull(7)) md1.XOwner = myReader.GetString(7);
        if (!myReader.IsDBNull(8)) md1.XReadPrvg = myReader.GetInt32(8);
        if (!myReader.IsDBNull(9)) md1.XWritePrvg = myReader.GetInt32(9);
        if (!myReader.IsDBNull(10)) md1.XCurrent = myReader.GetInt32(10);
        // Adding RecordStatusEnum.HeaderOnly to the stored status marks in XStatus that the record
        // was only partly loaded.
        if (!myReader.IsDBNull(11)) md1.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
        if (!myReader.IsDBNull(12)) md1.CureTypeKeyName = myReader.GetString(12);
        mdp = md1;
      }
      myReader.Close();
      myConnection.Close();
      return 1;
   }
   /// <summary>
   /// Same as the overload without aList, and it also appends each object, the first being this
   /// one, to aList. The records are then reachable both through next and through the list, and
   /// entries already in aList stay.
   /// </summary>
   public int GetDBHeadbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
   {
      ACAcuCureTypeKey md1 = null;
      ACAcuCureTypeKey mdp = null;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
      myConnection.Open();
      SqlDataReader myReader = myCommand.ExecuteReader();
      int mn = 0;
      while (myReader.Read()) 
      {
        if (mn == 0) md1 = this; else md1 = new ACAcuCureTypeKey();
        mn ++;
        if (mdp != null) mdp.next = md1;
        if (!myReader.IsDBNull(0)) md1.IDX = myReader.GetInt32(0);
        if (!myReader.IsDBNull(1)) md1.XSource_IDX = myReader.GetInt32(1);
        if (!myReader.IsDBNull(2)) md1.XParent_IDX = myReader.GetInt32(2);
        if (!myReader.IsDBNull(3)) md1.XParent_TBL = myReader.GetString(3);
        if (!myReader.IsDBNull(4)) md1.XParent_OBJ = myReader.GetString(4);
        if (!myReader.IsDBNull(5)) md1.XCreateTime = myReader.GetDateTime(5);
        if (!myReader.IsDBNull(6)) md1.XTime = myReader.GetDateTime(6);
        if (!myReader.IsDBNull(7)) md1.XOwner = myReader.GetString(7);
        if (!myReader.IsDBNull(8)) md1.XReadPrvg = myReader.GetInt32(8);
        if (!myReader.IsDBNull(9)) md1.XWritePrvg = myReader.GetInt32(9);
        if (!myReader.IsDBNull(10)) md1.XCurrent = myReader.GetInt32(10);
        if (!myReader.IsDBNull(11)) md1.XStatus = myReader.GetInt32(11)+(int)RecordStatusEnum.HeaderOnly;
        if (!myReader.IsDBNull(12)) md1.CureTypeKeyName = myReader.GetString(12);
        aList.Add(md1);
        mdp = md1;
      }
      myReader.Close();
      myConnection.Close();
      return 1;
   }
   /// <summary>
   /// Full seventeen-column counterpart of the list overload above: it builds the chain and also
   /// appends every filled object to aList.
   /// </summary>
   public int GetDBbySql(string connStr, string myQuery, ArrayList aList, int cLevel, int maxLevel)
   {
      ACAcuCureTypeKey md1 = null;
      ACAcuCureTypeKey mdp = null;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
      myConnection.Open();
      SqlDataReader myReader = myCommand.ExecuteReader();
      int mn = 0;
      while (myReader.Read()) 
      {
        if (mn == 0) md1 = this; else md1 = new ACAcuCureTypeKey();
        mn ++;
        if (mdp != null) mdp.next = md1;
        if (!myReader.IsDBNull(0)) md1.IDX = myReader.GetInt32(0);
        if (!myReader.IsDBNull(1)) md1.XSource_IDX = myReader.GetInt32(1);
        if (!myReader.IsDBNull(2)) md1.XParent_IDX = myReader.GetInt32(2);
        if (!myReader.IsDBNull(3)) md1.XParent_TBL = myReader.GetString(3);
        if (!myReader.IsDBNull(4)) md1.XParent_OBJ = myReader.GetString(4);
        if (!myReader.IsDBNull(5)) md1.XCreateTime = myReader.GetDateTime(5);
        if (!myReader.IsDBNull(6)) md1.XTime = myReader.GetDateTime(6);
        if (!myReader.IsDBNull(7)) md1.XOwner = myReader.GetString(7);
        if (!myReader.IsDBNull(8)) md1.XReadPrvg = myReader.GetInt32(8);
        if (!myReader.IsDBNull(9)) md1.XWritePrvg = myReader.GetInt32(9);
        if (!myReader.IsDBNull(10)) md1.XCurrent = myReader.GetInt32(10);
        if (!myReader.IsDBNull(11)) md1.XStatus = myReader.GetInt32(11);
        if (!myReader.IsDBNull(12)) md1.CureTypeKeySeq = myReader.GetString(12);
        if (!myReader.IsDBNull(13)) md1.CureTypeKeyName = myReader.GetString(13);
        if (!myReader.IsDBNull(14)) md1.CureTypeKeyContent = myReader.GetString(14);
        if (!myReader.IsDBNull(15)) md1.CureTypeKeyPictureFile = myReader.GetString(15);
        if (!myReader.IsDBNull(16)) md1.CureTypeKeyVideoFile = myReader.GetString(16);
        aList.Add(md1);
        mdp = md1;
      }
      myReader.Close();
      myConnection.Close();
      return 1;
   }
   /// <summary>
   /// Adds only the keys of current records with source iSource and name sValue to aList, in the
   /// order returned, without loading any record. A null sValue matches the empty name, and
   /// apostrophes are doubled.
   /// </summary>
   public void FindByCureTypeKeyName(string connStr, string sValue, int iSource, ArrayList aList)
   {
      string myQuery = "SELECT IDX from AcuCureTypeKey where XCurrent = 1 AND XSource_IDX=" + iSource.ToString () + " AND CureTypeKeyName = N'" + (sValue ?? "").Replace ("'", "''") + "'" ;
      SqlConnection myConnection = new SqlConnection(connStr);
      SqlCommand myCommand = new SqlCommand(myQuery,myConnection);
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
   /// Loads the matching current records into a chain starting at this object. An iParent of 0 or
   /// less drops the parent condition, and a miss leaves the object unchanged.
   /// </summary>
   public void FindByCureTypeKeyName(string connStr, string sValue, int iSource, int iParent)
   {
      string myQuery = "SELECT * from AcuCureTypeKey where XCurrent = 1 AND XSource_IDX=" + iSource.ToString () + (iParent > 0 ? string.Format (" AND XParent_IDX=" + iParent.ToString ()) : "") + " AND CureTypeKeyName = N'" + (sValue ?? "").Replace ("'", "''") + "'" ;
      GetDBbySql (connStr, myQuery, 0, -1);
   }
   /// <summary>
   /// Walks next to the tail and returns it; for a one-record chain that is this object.
   /// </summary>
   public ACAcuCureTypeKey GetLast()
   {
      for (ACAcuCureTypeKey p=this;p != null; p=p.next) {
         if (p.next == null) return p;
      }
      return null;
   }
   /// <summary>
   /// Copies bp's chain into this chain: this object takes bp's first record, and a new object is
   /// created and linked for each further one. IDX is not copied, so this object keeps its own key
   /// and the added objects keep 0, which EditDB treats as records to add. Returns 0 for a null bp
   /// and 1 otherwise, and with a one-record bp this.next is left as it was.
   /// </summary>
   public int XCopy(ACAcuCureTypeKey bp)
   {
      if (bp == null) return 0;
      int iCnt = 0 ;
      ACAcuCureTypeKey ap1 = null;
      ACAcuCureTypeKey p = this;
      ACAcuCureTypeKey pold = p;
      for (ACAcuCureTypeKey p1 = bp; p1 != null; p1=p1.next) {
         // The first pass writes into this object, and later passes create an object and hang it
         // on the one filled before.
         if (iCnt != 0) {
            p = new ACAcuCureTypeKey();
            ap1.next = p;
         }
         iCnt ++;
         p.XSource_IDX = p1.XSource_IDX;
         p.XParent_IDX = p1.XParent_IDX;
         p.XParent_TBL = p1.XParent_TBL;
         p.XParent_OBJ = p1.XParent_OBJ;
         p.XCreateTime = p1.XCreateTime;
         p.XTime = p1.XTime;
         p.XOwner = p1.XOwner;
         p.XReadPrvg = p1.XReadPrvg;
         p.XWritePrvg = p1.XWritePrvg;
         p.XCurrent = p1.XCurrent;
         p.XStatus = p1.XStatus;
         p.CureTypeKeySeq = p1.CureTypeKeySeq;
         p.CureTypeKeyName = p1.CureTypeKeyName;
         p.CureTypeKeyContent = p1.CureTypeKeyContent;
         p.CureTypeKeyPictureFile = p1.CureTypeKeyPictureFile;
         p.CureTypeKeyVideoFile = p1.CureTypeKeyVideoFile;
         ap1 = p;
      }
      return 1;
   }
   /// <summary>
   /// Plain-text dump of the chain with one "name: value" line per field, indented by nind spaces;
   /// an iopt above 0 adds the bookkeeping fields. Example: nind 2 and IDX 7 start with "  *IDX: 7"
   /// followed by CRLF, and records are separated by an empty line.
   /// </summary>
   public string ToString(int nind, int iopt)
   {
      string aS = "";
      // A record without a key returns an empty string, and since the call into next comes after
      // this test, the dump also ends there.
      if (IDX <= 0) return aS;
      string sBlk = "";
      for (int i=0;i<nind;i++)
         sBlk += " ";
      aS += sBlk + "*IDX: " + IDX.ToString() + "\r\n";
      if (iopt > 0) {
      aS += sBlk + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
      aS += sBlk + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
      aS += sBlk + "XParent_TBL: " + XParent_TBL + "\r\n";
      aS += sBlk + "XParent_OBJ: " + XParent_OBJ + "\r\n";
      if (XCreateTime.HasValue) aS += sBlk + "XCreateTime: " + XCreateTime + "\r\n";
      if (XTime.HasValue) aS += sBlk + "XTime: " + XTime + "\r\n";
      if (XOwner != null) aS += sBlk + "XOwner: " + XOwner + "\r\n";
      aS += sBlk + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
      aS += sBlk + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
      aS += sBlk + "XCurrent: " + XCurrent.ToString() + "\r\n";
      aS += sBlk + "XStatus: " + XStatus.ToString() + "\r\n";
      }
      aS += sBlk + "CureTypeKeySeq: " + CureTypeKeySeq + "\r\n";
      aS += sBlk + "CureTypeKeyName: " + CureTypeKeyName + "\r\n";
      aS += sBlk + "CureTypeKeyContent: " + CureTypeKeyContent + "\r\n";
      aS += sBlk + "CureTypeKeyPictureFile: " + CureTypeKeyPictureFile + "\r\n";
      aS += sBlk + "CureTypeKeyVideoFile: " + CureTypeKeyVideoFile + "\r\n";
      if (next != null) aS += "\r\n" + next.ToString(nind, iopt);
      return(aS);
   }
   /// <summary>
   /// Renders each record as HTML paragraphs indented by nind non-breaking spaces, with the same
   /// stop at a record whose IDX is 0 or less. Records follow one another without separators.
   /// </summary>
   public string ToHTML(int nind)
   {
      string aS = "";
      if (IDX <= 0) return aS;
      string sBlk = "";
      for (int i=0;i<nind;i++)
         sBlk += "&nbsp;";
      // The link uses the class name and the key as its target, so a handler can resolve it back
      // to this record. Field values are HTML-encoded.
      aS += "<P class=\"MsoNormal\"><span>" + sBlk + "<b>*AcuCureTypeKey: </b></span><a href=\"ACAcuCureTypeKey:" + IDX.ToString () + "\">" + IDX.ToString() + "</a></P>";
      aS += "<P class=\"MsoNormal\"><span>" + sBlk + "&nbsp;&nbsp;<b>CureTypeKeySeq: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeKeySeq) + "</span></P>";
      aS += "<P class=\"MsoNormal\"><span>" + sBlk + "&nbsp;&nbsp;<b>CureTypeKeyName: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeKeyName) + "</span></P>";
      aS += "<P class=\"MsoNormal\"><span>" + sBlk + "&nbsp;&nbsp;<b>CureTypeKeyContent: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeKeyContent) + "</span></P>";
      aS += "<P class=\"MsoNormal\"><span>" + sBlk + "&nbsp;&nbsp;<b>CureTypeKeyPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeKeyPictureFile) + "</span></P>";
      aS += "<P class=\"MsoNormal\"><span>" + sBlk + "&nbsp;&nbsp;<b>CureTypeKeyVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeKeyVideoFile) + "</span></P>";
      if (next != null) aS += next.ToHTML(nind);
      return(aS);
   }
   /// <summary>
   /// Text like ToString without bookkeeping fields, but the key line carries a marker naming class
   /// and key together, for example "*AcuCureTypeKey:&lt;&lt;7@ACAcuCureTypeKey:7&gt;&gt;" for IDX
   /// 7. Field values are written unescaped, and a record with IDX 0 or less ends the output.
   /// </summary>
   public string ToTagString(int nind)
   {
      string aS = "";
      if (IDX <= 0) return aS;
      string sBlk = "";
      for (int i=0;i<nind;i++)
         sBlk += " ";
      aS += sBlk + "*AcuCureTypeKey:<<" + IDX.ToString () + "@ACAcuCureTypeKey:" + IDX.ToString () + ">>\r\n";
      aS += sBlk + "  CureTypeKeySeq: " + CureTypeKeySeq + "\r\n";
      aS += sBlk + "  CureTypeKeyName: " + CureTypeKeyName + "\r\n";
      aS += sBlk + "  CureTypeKeyContent: " + CureTypeKeyContent + "\r\n";
      aS += sBlk + "  CureTypeKeyPictureFile: " + CureTypeKeyPictureFile + "\r\n";
      aS += sBlk + "  CureTypeKeyVideoFile: " + CureTypeKeyVideoFile + "\r\n";
      if (next != null) aS += next.ToTagString(nind);
      return(aS);
   }
}
}
