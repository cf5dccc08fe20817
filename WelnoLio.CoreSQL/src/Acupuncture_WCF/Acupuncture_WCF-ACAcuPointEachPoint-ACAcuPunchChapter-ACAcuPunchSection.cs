/*
 * Moves data between the X-prefixed view-model objects and the ACAcu model classes for acupoint
 * entries, chapters and sections. Callers pass and receive single view models or
 * ObservableCollections, while the model classes do the database work. Each wrapper makes a fresh
 * model, calls one of its database methods with the connection string and passes cLevel and
 * maxLevel through unchanged, then converts the result back. Models come back as a chain linked
 * through next: the M2VMList converters walk that chain into a collection, and the VM2MList
 * converters rebuild a chain from a collection. Chapter conversions also convert each chapter's
 * nested section collection.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;


using Com.Torvilio.Acupuncture;

using Com.Torvilio.XHelper;


namespace Com.Torvilio.Acupuncture_WCF
{
 /// <summary>
 /// Acupuncture_WCF
 /// </summary>
  public partial class Acupuncture_WCF
 { 

#region EachPoint
/// <summary>
/// Builds a WHERE clause from optional filters and loads only the head columns of AcuPointEachPoint
/// rows. XOwner is skipped when null or empty, and iSource, iParent and iStatus are skipped when
/// below zero, so -1 means no filter for each. iCurrent has no skip value and is always compared.
/// </summary>
public static ObservableCollection<XACAcuPointEachPoint> XACAcuPointEachPoint_ListDBHead(string connectStr, 
   string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        //________________________取得全部
{
  // Every wrapper in this class sets ServiceError to null here and writes nothing else into it, so
  // a null value does not show that the call succeeded.
  ServiceError = null;
  ACAcuPointEachPoint myACAcuPointEachPoint = new ACAcuPointEachPoint();

  // The select list stops at PEPName, so columns such as PEPCode or PEPNote are not read here.
  // After conversion they hold whatever the model has for them, or "" when that is null.
  string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PEPName from AcuPointEachPoint WHERE ";
  // Single quotes are doubled before the value goes inside the quoted literal, so a'b becomes
  // 'a''b'. The value is compared with LIKE, so any % or _ in it acts as a wildcard.
  if(XOwner != null &&  XOwner != "")
   myQuery += " XOwner like '" +  XOwner.Replace("'", "''") + "' AND ";
  // Each optional clause ends with " AND ", which is why the unconditional XCurrent comparison
  // must come last to close it. Example: XOwner empty, iSource -1, iParent 5, iStatus -1 and
  // iCurrent 1 give "... WHERE  XParent_IDX = 5 AND  XCurrent = 1".
  if(iSource > -1)
   myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
  if(iParent > -1)
   myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
  if(iStatus > -1)
   myQuery += " XStatus = " + iStatus.ToString() + " AND ";
   
  myQuery += " XCurrent = " + iCurrent.ToString();

  // The model fills itself, and any further rows it reads hang off its next link, which the list
  // converter walks.
  myACAcuPointEachPoint.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
  return ACAcuPointEachPoint_M2VMList(myACAcuPointEachPoint);
}

/// <summary>
/// Passes sFilter to the model unchanged; how the filter text becomes a query is decided by
/// GetDBHeadbyFilter, not here.
/// </summary>
public static ObservableCollection<XACAcuPointEachPoint> XACAcuPointEachPoint_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPointEachPoint myACAcuPointEachPoint = new ACAcuPointEachPoint();
  myACAcuPointEachPoint.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
  return ACAcuPointEachPoint_M2VMList(myACAcuPointEachPoint);                       
}                                

/// <summary>
/// Same as the filter wrapper above, with IsDistinct and nMax also handed to GetDBHeadbyFilterX as
/// given.
/// </summary>
public static ObservableCollection<XACAcuPointEachPoint> XACAcuPointEachPoint_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPointEachPoint myACAcuPointEachPoint = new ACAcuPointEachPoint();
  myACAcuPointEachPoint.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
  return ACAcuPointEachPoint_M2VMList(myACAcuPointEachPoint);                       
}                                

/// <summary>
/// Forwards a caller-written query to GetDBHeadbySqlX; unlike ListDBHead, this adds no WHERE clause
/// or filters of its own.
/// </summary>
public static ObservableCollection<XACAcuPointEachPoint> XACAcuPointEachPoint_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPointEachPoint myACAcuPointEachPoint = new ACAcuPointEachPoint();
  myACAcuPointEachPoint.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
  return ACAcuPointEachPoint_M2VMList(myACAcuPointEachPoint);                       
}                                

/// <summary>
/// Runs a caller-built query through the same GetDBHeadbySql call that ListDBHead uses, so the
/// query's own select list decides which columns are filled.
/// </summary>
public static ObservableCollection<XACAcuPointEachPoint> XACAcuPointEachPoint_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPointEachPoint myACAcuPointEachPoint = new ACAcuPointEachPoint();
  myACAcuPointEachPoint.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
  return ACAcuPointEachPoint_M2VMList(myACAcuPointEachPoint);                       
}                                

/// <summary>
/// 把VM换成MODEL
/// </summary>
public static ACAcuPointEachPoint ACAcuPointEachPoint_VM2M(XACAcuPointEachPoint s)
 {
 
  // Converts only this one object; the new model's next link is not set here.
  ACAcuPointEachPoint aACAcuPointEachPoint = new ACAcuPointEachPoint();
  aACAcuPointEachPoint.IDX = s.IDX;
  aACAcuPointEachPoint.XSource_IDX = s.XSource_IDX;
  aACAcuPointEachPoint.XParent_IDX = s.XParent_IDX;
  aACAcuPointEachPoint.XParent_TBL = s.XParent_TBL;
  aACAcuPointEachPoint.XParent_OBJ = s.XParent_OBJ;
  // A null XCreateTime is taken as a record not yet stamped. The defaults are written onto the
  // incoming view model s itself, so the caller's object also gets the current local time in
  // XCreateTime and XTime, Group read and ALL write privilege, Current and CheckIn. They are set
  // before the copies below so the model receives them too. A record that already has XCreateTime
  // keeps its own values for all six fields.
  if(s.XCreateTime == null)
   {s.XCreateTime = DateTime.Now;
    s.XTime = DateTime.Now;
    s.XReadPrvg = (int)PrvgType.Group;
    s.XWritePrvg = (int)PrvgType.ALL;
    s.XCurrent = (int)CurrentType.Current;
    s.XStatus = (int)StatusType.CheckIn;
   }
  aACAcuPointEachPoint.XCreateTime = s.XCreateTime;
  aACAcuPointEachPoint.XTime = s.XTime;
  aACAcuPointEachPoint.XOwner = s.XOwner;
  aACAcuPointEachPoint.XReadPrvg = s.XReadPrvg;
  aACAcuPointEachPoint.XWritePrvg = s.XWritePrvg;
  aACAcuPointEachPoint.XCurrent = s.XCurrent;
  aACAcuPointEachPoint.XStatus = s.XStatus;  

  // Each string field is copied with null replaced by "", so the model never receives null for
  // these fields, and null and empty in the view model end up the same.
  if(s.PointEachPointSeq != null) aACAcuPointEachPoint.PointEachPointSeq = s.PointEachPointSeq;
   else aACAcuPointEachPoint.PointEachPointSeq = ""; 
  if(s.PEPCode != null) aACAcuPointEachPoint.PEPCode = s.PEPCode;
   else aACAcuPointEachPoint.PEPCode = ""; 
  if(s.PEPName != null) aACAcuPointEachPoint.PEPName = s.PEPName;
   else aACAcuPointEachPoint.PEPName = ""; 
  if(s.PEPProunce != null) aACAcuPointEachPoint.PEPProunce = s.PEPProunce;
   else aACAcuPointEachPoint.PEPProunce = ""; 
  if(s.PEPNameFrom != null) aACAcuPointEachPoint.PEPNameFrom = s.PEPNameFrom;
   else aACAcuPointEachPoint.PEPNameFrom = ""; 
  if(s.PEPOtherName != null) aACAcuPointEachPoint.PEPOtherName = s.PEPOtherName;
   else aACAcuPointEachPoint.PEPOtherName = ""; 
  if(s.PEPNameNote != null) aACAcuPointEachPoint.PEPNameNote = s.PEPNameNote;
   else aACAcuPointEachPoint.PEPNameNote = ""; 
  if(s.PEPFixPoint != null) aACAcuPointEachPoint.PEPFixPoint = s.PEPFixPoint;
   else aACAcuPointEachPoint.PEPFixPoint = ""; 
  if(s.PEPPartialAu != null) aACAcuPointEachPoint.PEPPartialAu = s.PEPPartialAu;
   else aACAcuPointEachPoint.PEPPartialAu = ""; 
  if(s.PEPFunction != null) aACAcuPointEachPoint.PEPFunction = s.PEPFunction;
   else aACAcuPointEachPoint.PEPFunction = ""; 
  if(s.PEPMainCure != null) aACAcuPointEachPoint.PEPMainCure = s.PEPMainCure;
   else aACAcuPointEachPoint.PEPMainCure = ""; 
  if(s.PEPMethod != null) aACAcuPointEachPoint.PEPMethod = s.PEPMethod;
   else aACAcuPointEachPoint.PEPMethod = ""; 
  if(s.PEPPair != null) aACAcuPointEachPoint.PEPPair = s.PEPPair;
   else aACAcuPointEachPoint.PEPPair = ""; 
  if(s.PEPExperience != null) aACAcuPointEachPoint.PEPExperience = s.PEPExperience;
   else aACAcuPointEachPoint.PEPExperience = ""; 
  if(s.PEPDocNote != null) aACAcuPointEachPoint.PEPDocNote = s.PEPDocNote;
   else aACAcuPointEachPoint.PEPDocNote = ""; 
  if(s.PEPNote != null) aACAcuPointEachPoint.PEPNote = s.PEPNote;
   else aACAcuPointEachPoint.PEPNote = ""; 
  if(s.PEPPictureFile != null) aACAcuPointEachPoint.PEPPictureFile = s.PEPPictureFile;
   else aACAcuPointEachPoint.PEPPictureFile = ""; 
  if(s.PEPVideoFile != null) aACAcuPointEachPoint.PEPVideoFile = s.PEPVideoFile;
   else aACAcuPointEachPoint.PEPVideoFile = ""; 

  return aACAcuPointEachPoint;
 }
 

/// <summary>
/// 把MODEL换成VM
/// </summary>
public static XACAcuPointEachPoint ACAcuPointEachPoint_M2VM(ACAcuPointEachPoint s)
 {
  // Converts exactly one model. s must not be null, and s.next is ignored, so the list converter
  // is needed to follow further rows. Unlike VM2M, no defaults are filled in and the source is not
  // changed.
  XACAcuPointEachPoint aACAcuPointEachPoint = new XACAcuPointEachPoint();
  aACAcuPointEachPoint.IDX = s.IDX;
  aACAcuPointEachPoint.XSource_IDX = s.XSource_IDX;
  aACAcuPointEachPoint.XParent_IDX = s.XParent_IDX;
  aACAcuPointEachPoint.XParent_TBL = s.XParent_TBL;
  aACAcuPointEachPoint.XParent_OBJ = s.XParent_OBJ;
  aACAcuPointEachPoint.XCreateTime = s.XCreateTime;
  aACAcuPointEachPoint.XTime = s.XTime;
  aACAcuPointEachPoint.XOwner = s.XOwner;
  aACAcuPointEachPoint.XReadPrvg = s.XReadPrvg;
  aACAcuPointEachPoint.XWritePrvg = s.XWritePrvg;
  aACAcuPointEachPoint.XCurrent = s.XCurrent;
  aACAcuPointEachPoint.XStatus = s.XStatus;  
  // Same null-to-"" rule as VM2M, so a VM2M then M2VM round trip never yields null strings.
  if(s.PointEachPointSeq != null) aACAcuPointEachPoint.PointEachPointSeq = s.PointEachPointSeq;
   else aACAcuPointEachPoint.PointEachPointSeq = ""; 
  if(s.PEPCode != null) aACAcuPointEachPoint.PEPCode = s.PEPCode;
   else aACAcuPointEachPoint.PEPCode = ""; 
  if(s.PEPName != null) aACAcuPointEachPoint.PEPName = s.PEPName;
   else aACAcuPointEachPoint.PEPName = ""; 
  if(s.PEPProunce != null) aACAcuPointEachPoint.PEPProunce = s.PEPProunce;
   else aACAcuPointEachPoint.PEPProunce = ""; 
  if(s.PEPNameFrom != null) aACAcuPointEachPoint.PEPNameFrom = s.PEPNameFrom;
   else aACAcuPointEachPoint.PEPNameFrom = ""; 
  if(s.PEPOtherName != null) aACAcuPointEachPoint.PEPOtherName = s.PEPOtherName;
   else aACAcuPointEachPoint.PEPOtherName = ""; 
  if(s.PEPNameNote != null) aACAcuPointEachPoint.PEPNameNote = s.PEPNameNote;
   else aACAcuPointEachPoint.PEPNameNote = ""; 
  if(s.PEPFixPoint != null) aACAcuPointEachPoint.PEPFixPoint = s.PEPFixPoint;
   else aACAcuPointEachPoint.PEPFixPoint = ""; 
  if(s.PEPPartialAu != null) aACAcuPointEachPoint.PEPPartialAu = s.PEPPartialAu;
   else aACAcuPointEachPoint.PEPPartialAu = ""; 
  if(s.PEPFunction != null) aACAcuPointEachPoint.PEPFunction = s.PEPFunction;
   else aACAcuPointEachPoint.PEPFunction = ""; 
  if(s.PEPMainCure != null) aACAcuPointEachPoint.PEPMainCure = s.PEPMainCure;
   else aACAcuPointEachPoint.PEPMainCure = ""; 
  if(s.PEPMethod != null) aACAcuPointEachPoint.PEPMethod = s.PEPMethod;
   else aACAcuPointEachPoint.PEPMethod = ""; 
  if(s.PEPPair != null) aACAcuPointEachPoint.PEPPair = s.PEPPair;
   else aACAcuPointEachPoint.PEPPair = ""; 
  if(s.PEPExperience != null) aACAcuPointEachPoint.PEPExperience = s.PEPExperience;
   else aACAcuPointEachPoint.PEPExperience = ""; 
  if(s.PEPDocNote != null) aACAcuPointEachPoint.PEPDocNote = s.PEPDocNote;
   else aACAcuPointEachPoint.PEPDocNote = ""; 
  if(s.PEPNote != null) aACAcuPointEachPoint.PEPNote = s.PEPNote;
   else aACAcuPointEachPoint.PEPNote = ""; 
  if(s.PEPPictureFile != null) aACAcuPointEachPoint.PEPPictureFile = s.PEPPictureFile;
   else aACAcuPointEachPoint.PEPPictureFile = ""; 
  if(s.PEPVideoFile != null) aACAcuPointEachPoint.PEPVideoFile = s.PEPVideoFile;
   else aACAcuPointEachPoint.PEPVideoFile = ""; 

  return aACAcuPointEachPoint;
 }

 
 /// <summary>
 /// Turns a model chain into a collection in chain order. A null head gives null, but a non-null
 /// head gives a collection that may be empty, so callers must handle both null and zero items.
 /// </summary>
 public static ObservableCollection<XACAcuPointEachPoint> ACAcuPointEachPoint_M2VMList(ACAcuPointEachPoint s)
 {
  if(s == null)   return null;
  ObservableCollection<XACAcuPointEachPoint> aList = new ObservableCollection<XACAcuPointEachPoint>();
  // The walk ends at the first node that is null or has IDX of 0 or less, and that node and every
  // node after it are dropped. A load that leaves IDX at 0 or below therefore yields an empty
  // collection.
  while(s != null && s.IDX >0)
  {  
    // This field copying repeats M2VM line for line, so a change to the field list has to be made
    // in both places.
    XACAcuPointEachPoint aACAcuPointEachPoint = new XACAcuPointEachPoint();
    aACAcuPointEachPoint.IDX = s.IDX;
    aACAcuPointEachPoint.XSource_IDX = s.XSource_IDX;
    aACAcuPointEachPoint.XParent_IDX = s.XParent_IDX;
    aACAcuPointEachPoint.XParent_TBL = s.XParent_TBL;
    aACAcuPointEachPoint.XParent_OBJ = s.XParent_OBJ;
    aACAcuPointEachPoint.XCreateTime = s.XCreateTime;
    aACAcuPointEachPoint.XTime = s.XTime;
    aACAcuPointEachPoint.XOwner = s.XOwner;
    aACAcuPointEachPoint.XReadPrvg = s.XReadPrvg;
    aACAcuPointEachPoint.XWritePrvg = s.XWritePrvg;
    aACAcuPointEachPoint.XCurrent = s.XCurrent;
    aACAcuPointEachPoint.XStatus = s.XStatus;  
    if(s.PointEachPointSeq != null) aACAcuPointEachPoint.PointEachPointSeq = s.PointEachPointSeq;
     else aACAcuPointEachPoint.PointEachPointSeq = ""; 
    if(s.PEPCode != null) aACAcuPointEachPoint.PEPCode = s.PEPCode;
     else aACAcuPointEachPoint.PEPCode = ""; 
    if(s.PEPName != null) aACAcuPointEachPoint.PEPName = s.PEPName;
     else aACAcuPointEachPoint.PEPName = ""; 
    if(s.PEPProunce != null) aACAcuPointEachPoint.PEPProunce = s.PEPProunce;
     else aACAcuPointEachPoint.PEPProunce = ""; 
    if(s.PEPNameFrom != null) aACAcuPointEachPoint.PEPNameFrom = s.PEPNameFrom;
     else aACAcuPointEachPoint.PEPNameFrom = ""; 
    if(s.PEPOtherName != null) aACAcuPointEachPoint.PEPOtherName = s.PEPOtherName;
     else aACAcuPointEachPoint.PEPOtherName = ""; 
    if(s.PEPNameNote != null) aACAcuPointEachPoint.PEPNameNote = s.PEPNameNote;
     else aACAcuPointEachPoint.PEPNameNote = ""; 
    if(s.PEPFixPoint != null) aACAcuPointEachPoint.PEPFixPoint = s.PEPFixPoint;
     else aACAcuPointEachPoint.PEPFixPoint = ""; 
    if(s.PEPPartialAu != null) aACAcuPointEachPoint.PEPPartialAu = s.PEPPartialAu;
     else aACAcuPointEachPoint.PEPPartialAu = ""; 
    if(s.PEPFunction != null) aACAcuPointEachPoint.PEPFunction = s.PEPFunction;
     else aACAcuPointEachPoint.PEPFunction = ""; 
    if(s.PEPMainCure != null) aACAcuPointEachPoint.PEPMainCure = s.PEPMainCure;
     else aACAcuPointEachPoint.PEPMainCure = ""; 
    if(s.PEPMethod != null) aACAcuPointEachPoint.PEPMethod = s.PEPMethod;
     else aACAcuPointEachPoint.PEPMethod = ""; 
    if(s.PEPPair != null) aACAcuPointEachPoint.PEPPair = s.PEPPair;
     else aACAcuPointEachPoint.PEPPair = ""; 
    if(s.PEPExperience != null) aACAcuPointEachPoint.PEPExperience = s.PEPExperience;
     else aACAcuPointEachPoint.PEPExperience = ""; 
    if(s.PEPDocNote != null) aACAcuPointEachPoint.PEPDocNote = s.PEPDocNote;
     else aACAcuPointEachPoint.PEPDocNote = ""; 
    if(s.PEPNote != null) aACAcuPointEachPoint.PEPNote = s.PEPNote;
     else aACAcuPointEachPoint.PEPNote = ""; 
    if(s.PEPPictureFile != null) aACAcuPointEachPoint.PEPPictureFile = s.PEPPictureFile;
     else aACAcuPointEachPoint.PEPPictureFile = ""; 
    if(s.PEPVideoFile != null) aACAcuPointEachPoint.PEPVideoFile = s.PEPVideoFile;
     else aACAcuPointEachPoint.PEPVideoFile = ""; 
    aList.Add(aACAcuPointEachPoint);
    s = s.next;
  }
  return aList;
 }
    
 /// <summary>
 /// Rebuilds a model chain from a collection in the same order, converting each item with VM2M, so
 /// defaults for unstamped items are also written back onto those collection items. For items A, B
 /// and C, the result is A, with A.next = B and B.next = C.
 /// </summary>
 public static ACAcuPointEachPoint ACAcuPointEachPoint_VM2MList(ObservableCollection<XACAcuPointEachPoint> aList)
 {
  // A null or empty collection returns null rather than an empty model.
  if(aList == null ||aList.Count < 1)     return null;
  ACAcuPointEachPoint aACAcuPointEachPoint = null, aACAcuPointEachPointTemp = null;
  foreach(XACAcuPointEachPoint s in aList)
  {
    ACAcuPointEachPoint aTemp = ACAcuPointEachPoint_VM2M(s);
    // aACAcuPointEachPointTemp tracks the tail. On the first pass it is null, so the item becomes
    // the head; each later item is attached to the tail's next and then becomes the tail.
    if(aACAcuPointEachPointTemp == null) aACAcuPointEachPoint = aTemp;
    else aACAcuPointEachPointTemp.next = aTemp;
    aACAcuPointEachPointTemp = aTemp;
   }
  return aACAcuPointEachPoint;
 }
#endregion EachPoint

#region PunchChapter
 /// <summary>
 /// Converts the chapter and its nested sections to a model, asks it to insert itself with fChild
 /// and fCheckName as given, then returns a new view model built from the model afterwards. The
 /// caller's own object is not updated apart from the defaults VM2M may write.
 /// </summary>
 public static XACAcuPunchChapter XACAcuPunchChapter_AddDB(string connectStr, XACAcuPunchChapter s, bool fChild, bool fCheckName, out string ServiceError)
 {
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = ACAcuPunchChapter_VM2M(s);
  myACAcuPunchChapter.AddDB(connectStr, fChild, fCheckName);
  return ACAcuPunchChapter_M2VM(myACAcuPunchChapter);      
 }
    
/// <summary>
/// Mirrors AddDB but calls EditDB; the return value, not the argument, reflects the model after the
/// edit.
/// </summary>
public static XACAcuPunchChapter XACAcuPunchChapter_EditDB(string connectStr, XACAcuPunchChapter s, bool fChild, bool fCheckName, out string ServiceError)
 {
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = ACAcuPunchChapter_VM2M(s);
   myACAcuPunchChapter.EditDB(connectStr, fChild, fCheckName);
  return ACAcuPunchChapter_M2VM(myACAcuPunchChapter);
 }
    
/// <summary>
/// Edits each chapter with its own EditDB call, in order, and replaces each item with a freshly
/// converted view model. If a call throws, earlier items stay edited and replaced while later ones
/// are untouched. aList must not be null.
/// </summary>
public static void XACAcuPunchChapter_EditListDB(string connectStr, ObservableCollection<XACAcuPunchChapter> aList, bool fChild, bool fCheckName, out string ServiceError)
{
  ServiceError = null;

  // Uses an index loop rather than foreach because items are replaced through the indexer inside
  // the loop, and changing the collection during a foreach makes the enumerator throw.
  for(int i=0; i < aList.Count ; i ++)
  {
   ACAcuPunchChapter s = ACAcuPunchChapter_VM2M(aList[i]);
   s.EditDB(connectStr, fChild, fCheckName);
   // Puts a new object in the slot instead of updating the old one, so code holding the old object
   // will not see the changes, while collection observers get a replace notification.
   aList[i] = ACAcuPunchChapter_M2VM(s);
  }
}
    
 /// <summary>
 /// Same round trip as EditListDB but with no database: each chapter becomes a model, runs
 /// ResetLink against aSubList, and the converted result replaces the item.
 /// </summary>
 public static void XACAcuPunchChapter_ResetLink(ObservableCollection<XACAcuPunchChapter> aList, List<SubjectXX> aSubList)
    {
        for (int i = 0; i < aList.Count; i++)
        {
            ACAcuPunchChapter s = ACAcuPunchChapter_VM2M(aList[i]);
            s.ResetLink(aSubList);
            aList[i] = ACAcuPunchChapter_M2VM(s);
        }
    }

/// <summary>
/// Returns DeleteDB's integer result unchanged. The caller's object is touched only by the VM2M
/// defaults when XCreateTime is null.
/// </summary>
public static int XACAcuPunchChapter_DeleteDB(string connectStr, XACAcuPunchChapter s, bool fChild, out string ServiceError)
 {
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = ACAcuPunchChapter_VM2M(s);
  return myACAcuPunchChapter.DeleteDB(connectStr, fChild);
 }

 
/// <summary>
/// Loads one chapter by id and converts it with M2VM, which does no IDX check. Whatever the model
/// holds after GetDB is returned, never null.
/// </summary>
public static XACAcuPunchChapter XACAcuPunchChapter_GetDB(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
 {
  ServiceError = null;
  ACAcuPunchChapter s = new ACAcuPunchChapter();
  s.GetDB(connectStr, iID, cLevel, maxLevel);   
  return ACAcuPunchChapter_M2VM(s);
 }

/// <summary>
/// Unlike GetDB, this goes through the list converter, so it returns every chained row with IDX
/// above zero, or an empty collection.
/// </summary>
public static ObservableCollection<XACAcuPunchChapter> XACAcuPunchChapter_GetDBx(string connectStr, int IDX, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = new ACAcuPunchChapter();
  myACAcuPunchChapter.GetDBx(connectStr, IDX, cLevel, maxLevel);
  return ACAcuPunchChapter_M2VMList(myACAcuPunchChapter);
}

public static ObservableCollection<XACAcuPunchChapter> XACAcuPunchChapter_GetDBbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = new ACAcuPunchChapter();
  myACAcuPunchChapter.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
  return ACAcuPunchChapter_M2VMList(myACAcuPunchChapter);
}

/// <summary>
/// Uses the same optional filters as ListDBHead, but selects every column and loads through
/// GetDBbySql instead of the head loader.
/// </summary>
public static ObservableCollection<XACAcuPunchChapter> XACAcuPunchChapter_ListDB(string connectStr, string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        //________________________取得全部
{
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = new ACAcuPunchChapter();

  string myQuery = "SELECT * from AcuPunchChapter WHERE ";
  if(XOwner != null &&  XOwner != "")
   myQuery += " XOwner like '" +  XOwner.Replace("'", "''") + "' AND ";
  if(iSource > -1)
   myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
  if(iParent > -1)
   myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
  if(iStatus > -1)
   myQuery += " XStatus = " + iStatus.ToString() + " AND ";
  // This clause is always added last, closing any trailing " AND ". With every filter skipped, the
  // query is just "... WHERE  XCurrent = n".
  myQuery += " XCurrent = " + iCurrent.ToString();
  myACAcuPunchChapter.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
  return ACAcuPunchChapter_M2VMList(myACAcuPunchChapter);
}

public static ObservableCollection<XACAcuPunchChapter> XACAcuPunchChapter_GetDBbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = new ACAcuPunchChapter();
  myACAcuPunchChapter.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
  return ACAcuPunchChapter_M2VMList(myACAcuPunchChapter);
}
/// <summary>
/// Name lookup is delegated to FindByPunchChapterName with sValue, iSource and iParent as given. No
/// depth values are passed, and any matching rules live in the model.
/// </summary>
public static ObservableCollection<XACAcuPunchChapter> XACAcuPunchChapter_FindByPunchChapterName(string connectStr, string sValue, int iSource, int iParent, out string ServiceError)
{
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = new ACAcuPunchChapter();
  myACAcuPunchChapter.FindByPunchChapterName(connectStr, sValue, iSource, iParent);
  return ACAcuPunchChapter_M2VMList(myACAcuPunchChapter);
}



/// <summary>
/// Single-record counterpart of the head list loaders: GetDBHead fills one model, which M2VM
/// converts alone.
/// </summary>
public static XACAcuPunchChapter XACAcuPunchChapter_GetDBHead(string connectStr, int iID, int cLevel, int maxLevel, out string ServiceError)
        //________________________取得单件
 {
  ServiceError = null;
  ACAcuPunchChapter s = new ACAcuPunchChapter();

  s.GetDBHead(connectStr, iID, cLevel, maxLevel);   
  return ACAcuPunchChapter_M2VM(s);
 }

/// <summary>
/// Head-only version of GetDBbyPar; the resulting chain is converted the same way.
/// </summary>
public static ObservableCollection<XACAcuPunchChapter> XACAcuPunchChapter_GetDBHeadbyPar(string connectStr, int iPar, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = new ACAcuPunchChapter();
  myACAcuPunchChapter.GetDBHeadbyPar(connectStr, iPar, cLevel, maxLevel);
  return ACAcuPunchChapter_M2VMList(myACAcuPunchChapter);
}


 /// <summary>
 /// Returns the same column list that ListDBHead puts after SELECT, so a caller writing its own
 /// query for GetDBHeadbySql can request exactly the head columns. The two strings are separate, so
 /// a change to one must be copied to the other.
 /// </summary>
 public static string XACAcuPunchChapter_GetDBHeadFields(out string ServiceError)
 {
  ServiceError = null;
  return "IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PunchChapterName";
 }

public static ObservableCollection<XACAcuPunchChapter> XACAcuPunchChapter_ListDBHead(string connectStr, 
   string XOwner, int iSource, int iParent, int iCurrent, int iStatus, int cLevel, int maxLevel, out string ServiceError)
        //________________________取得全部
{
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = new ACAcuPunchChapter();

  // PunchChapterName is the only content column selected; PunchChapterContent and the picture and
  // video file columns are not read by this query.
  string myQuery = "SELECT IDX,XSource_IDX,XParent_IDX,XParent_TBL,XParent_OBJ,XCreateTime,XTime,XOwner,XReadPrvg,XWritePrvg,XCurrent,XStatus,PunchChapterName from AcuPunchChapter WHERE ";
  if(XOwner != null &&  XOwner != "")
   myQuery += " XOwner like '" +  XOwner.Replace("'", "''") + "' AND ";
  if(iSource > -1)
   myQuery += " XSource_IDX = " + iSource.ToString() + " AND ";
  if(iParent > -1)
   myQuery += " XParent_IDX = " + iParent.ToString() + " AND ";
  if(iStatus > -1)
   myQuery += " XStatus = " + iStatus.ToString() + " AND ";
   
  myQuery += " XCurrent = " + iCurrent.ToString();

  myACAcuPunchChapter.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
  return ACAcuPunchChapter_M2VMList(myACAcuPunchChapter);
}

/// <summary>
/// The chapter filter and query wrappers follow the EachPoint ones exactly: a new model, one call
/// with the arguments unchanged, then conversion of the chain to a collection.
/// </summary>
public static ObservableCollection<XACAcuPunchChapter> XACAcuPunchChapter_GetDBHeadbyFilter(string connectStr, string sFilter, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = new ACAcuPunchChapter();
  myACAcuPunchChapter.GetDBHeadbyFilter(connectStr, sFilter, cLevel, maxLevel);
  return ACAcuPunchChapter_M2VMList(myACAcuPunchChapter);                       
}                                

public static ObservableCollection<XACAcuPunchChapter> XACAcuPunchChapter_GetDBHeadbyFilterX(string connectStr, string sFilter, bool IsDistinct, int nMax, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = new ACAcuPunchChapter();
  myACAcuPunchChapter.GetDBHeadbyFilterX(connectStr, sFilter, IsDistinct, nMax, cLevel, maxLevel);
  return ACAcuPunchChapter_M2VMList(myACAcuPunchChapter);                       
}                                

public static ObservableCollection<XACAcuPunchChapter> XACAcuPunchChapter_GetDBHeadbySqlX(string connectStr, string sQuery, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = new ACAcuPunchChapter();
  myACAcuPunchChapter.GetDBHeadbySqlX(connectStr, sQuery, cLevel, maxLevel);
  return ACAcuPunchChapter_M2VMList(myACAcuPunchChapter);                       
}                                

public static ObservableCollection<XACAcuPunchChapter> XACAcuPunchChapter_GetDBHeadbySql(string connectStr, string myQuery, int cLevel, int maxLevel, out string ServiceError)
{
  ServiceError = null;
  ACAcuPunchChapter myACAcuPunchChapter = new ACAcuPunchChapter();
  myACAcuPunchChapter.GetDBHeadbySql(connectStr, myQuery, cLevel, maxLevel);
  return ACAcuPunchChapter_M2VMList(myACAcuPunchChapter);                       
}                                

/// <summary>
/// 把VM换成MODEL
/// </summary>
public static ACAcuPunchChapter ACAcuPunchChapter_VM2M(XACAcuPunchChapter s)
 {
 
  // The field copying matches the EachPoint converter, including the defaults written back onto s
  // when XCreateTime is null.
  ACAcuPunchChapter aACAcuPunchChapter = new ACAcuPunchChapter();
  aACAcuPunchChapter.IDX = s.IDX;
  aACAcuPunchChapter.XSource_IDX = s.XSource_IDX;
  aACAcuPunchChapter.XParent_IDX = s.XParent_IDX;
  aACAcuPunchChapter.XParent_TBL = s.XParent_TBL;
  aACAcuPunchChapter.XParent_OBJ = s.XParent_OBJ;
  if(s.XCreateTime == null)
   {s.XCreateTime = DateTime.Now;
    s.XTime = DateTime.Now;
    s.XReadPrvg = (int)PrvgType.Group;
    s.XWritePrvg = (int)PrvgType.ALL;
    s.XCurrent = (int)CurrentType.Current;
    s.XStatus = (int)StatusType.CheckIn;
   }
  aACAcuPunchChapter.XCreateTime = s.XCreateTime;
  aACAcuPunchChapter.XTime = s.XTime;
  aACAcuPunchChapter.XOwner = s.XOwner;
  aACAcuPunchChapter.XReadPrvg = s.XReadPrvg;
  aACAcuPunchChapter.XWritePrvg = s.XWritePrvg;
  aACAcuPunchChapter.XCurrent = s.XCurrent;
  aACAcuPunchChapter.XStatus = s.XStatus;  

  if(s.PunchChapter != null) aACAcuPunchChapter.PunchChapter = s.PunchChapter;
   else aACAcuPunchChapter.PunchChapter = ""; 
  if(s.PunchChapterName != null) aACAcuPunchChapter.PunchChapterName = s.PunchChapterName;
   else aACAcuPunchChapter.PunchChapterName = ""; 
  if(s.PunchChapterContent != null) aACAcuPunchChapter.PunchChapterContent = s.PunchChapterContent;
   else aACAcuPunchChapter.PunchChapterContent = ""; 
  if(s.PunchChapterPictureFile != null) aACAcuPunchChapter.PunchChapterPictureFile = s.PunchChapterPictureFile;
   else aACAcuPunchChapter.PunchChapterPictureFile = ""; 
  if(s.PunchChapterVideoFile != null) aACAcuPunchChapter.PunchChapterVideoFile = s.PunchChapterVideoFile;
   else aACAcuPunchChapter.PunchChapterVideoFile = ""; 

  // The section collection is converted as a whole by ACAcuPunchSection_VM2MList, so the sections
  // form their own chain held in aAcuPunchSection, apart from the chapter's next link.
  aACAcuPunchChapter.aAcuPunchSection = ACAcuPunchSection_VM2MList(s.aAcuPunchSection);

  return aACAcuPunchChapter;
 }
 

/// <summary>
/// 把MODEL换成VM
/// </summary>
public static XACAcuPunchChapter ACAcuPunchChapter_M2VM(ACAcuPunchChapter s)
 {
  XACAcuPunchChapter aACAcuPunchChapter = new XACAcuPunchChapter();
  aACAcuPunchChapter.IDX = s.IDX;
  aACAcuPunchChapter.XSource_IDX = s.XSource_IDX;
  aACAcuPunchChapter.XParent_IDX = s.XParent_IDX;
  aACAcuPunchChapter.XParent_TBL = s.XParent_TBL;
  aACAcuPunchChapter.XParent_OBJ = s.XParent_OBJ;
  aACAcuPunchChapter.XCreateTime = s.XCreateTime;
  aACAcuPunchChapter.XTime = s.XTime;
  aACAcuPunchChapter.XOwner = s.XOwner;
  aACAcuPunchChapter.XReadPrvg = s.XReadPrvg;
  aACAcuPunchChapter.XWritePrvg = s.XWritePrvg;
  aACAcuPunchChapter.XCurrent = s.XCurrent;
  aACAcuPunchChapter.XStatus = s.XStatus;  
  if(s.PunchChapter != null) aACAcuPunchChapter.PunchChapter = s.PunchChapter;
   else aACAcuPunchChapter.PunchChapter = ""; 
  if(s.PunchChapterName != null) aACAcuPunchChapter.PunchChapterName = s.PunchChapterName;
   else aACAcuPunchChapter.PunchChapterName = ""; 
  if(s.PunchChapterContent != null) aACAcuPunchChapter.PunchChapterContent = s.PunchChapterContent;
   else aACAcuPunchChapter.PunchChapterContent = ""; 
  if(s.PunchChapterPictureFile != null) aACAcuPunchChapter.PunchChapterPictureFile = s.PunchChapterPictureFile;
   else aACAcuPunchChapter.PunchChapterPictureFile = ""; 
  if(s.PunchChapterVideoFile != null) aACAcuPunchChapter.PunchChapterVideoFile = s.PunchChapterVideoFile;
   else aACAcuPunchChapter.PunchChapterVideoFile = ""; 
  // The chapter itself is copied alone, but its nested sections are converted as a whole chain
  // through the section list converter.
  aACAcuPunchChapter.aAcuPunchSection = ACAcuPunchSection_M2VMList(s.aAcuPunchSection);

  return aACAcuPunchChapter;
 }

 
 public static ObservableCollection<XACAcuPunchChapter> ACAcuPunchChapter_M2VMList(ACAcuPunchChapter s)
 {
  if(s == null)   return null;
  ObservableCollection<XACAcuPunchChapter> aList = new ObservableCollection<XACAcuPunchChapter>();
  while(s != null && s.IDX >0)
  {  
    XACAcuPunchChapter aACAcuPunchChapter = new XACAcuPunchChapter();
    aACAcuPunchChapter.IDX = s.IDX;
    aACAcuPunchChapter.XSource_IDX = s.XSource_IDX;
    aACAcuPunchChapter.XParent_IDX = s.XParent_IDX;
    aACAcuPunchChapter.XParent_TBL = s.XParent_TBL;
    aACAcuPunchChapter.XParent_OBJ = s.XParent_OBJ;
    aACAcuPunchChapter.XCreateTime = s.XCreateTime;
    aACAcuPunchChapter.XTime = s.XTime;
    aACAcuPunchChapter.XOwner = s.XOwner;
    aACAcuPunchChapter.XReadPrvg = s.XReadPrvg;
    aACAcuPunchChapter.XWritePrvg = s.XWritePrvg;
    aACAcuPunchChapter.XCurrent = s.XCurrent;
    aACAcuPunchChapter.XStatus = s.XStatus;  
    if(s.PunchChapter != null) aACAcuPunchChapter.PunchChapter = s.PunchChapter;
     else aACAcuPunchChapter.PunchChapter = ""; 
    if(s.PunchChapterName != null) aACAcuPunchChapter.PunchChapterName = s.PunchChapterName;
     else aACAcuPunchChapter.PunchChapterName = ""; 
    if(s.PunchChapterContent != null) aACAcuPunchChapter.PunchChapterContent = s.PunchChapterContent;
     else aACAcuPunchChapter.PunchChapterContent = ""; 
    if(s.PunchChapterPictureFile != null) aACAcuPunchChapter.PunchChapterPictureFile = s.PunchChapterPictureFile;
     else aACAcuPunchChapter.PunchChapterPictureFile = ""; 
    if(s.PunchChapterVideoFile != null) aACAcuPunchChapter.PunchChapterVideoFile = s.PunchChapterVideoFile;
     else aACAcuPunchChapter.PunchChapterVideoFile = ""; 
    // Each chapter in the walk gets its own sections converted, so the work grows with the number
    // of chapters times the number of sections.
    aACAcuPunchChapter.aAcuPunchSection = ACAcuPunchSection_M2VMList(s.aAcuPunchSection);

    aList.Add(aACAcuPunchChapter);
    s = s.next;
  }
  return aList;
 }
    
 /// <summary>
 /// Builds the chain by tracking the tail, like the EachPoint version. Sections are handled inside
 /// VM2M, so each chapter in the result carries its own section chain.
 /// </summary>
 public static ACAcuPunchChapter ACAcuPunchChapter_VM2MList(ObservableCollection<XACAcuPunchChapter> aList)
 {
  if(aList == null ||aList.Count < 1)     return null;
  ACAcuPunchChapter aACAcuPunchChapter = null, aACAcuPunchChapterTemp = null;
  foreach(XACAcuPunchChapter s in aList)
  {
    ACAcuPunchChapter aTemp = ACAcuPunchChapter_VM2M(s);
    if(aACAcuPunchChapterTemp == null) aACAcuPunchChapter = aTemp;
    else aACAcuPunchChapterTemp.next = aTemp;
    aACAcuPunchChapterTemp = aTemp;
   }
  return aACAcuPunchChapter;
 }
#endregion

#region PunchSection
    
 /// <summary>
 /// Section insert follows the chapter AddDB pattern: convert with VM2M, call AddDB with fChild and
 /// fCheckName as given, and return a new view model built from the model afterwards.
 /// </summary>
 public static XACAcuPunchSection XACAcuPunchSection_AddDB(string connectStr, XACAcuPunchSection s, bool fChild, bool fCheckName, out string ServiceError)
 {
  ServiceError = null;
  ACAcuPunchSection myACAcuPunchSection = ACAcuPunchSection_VM2M(s);
  myACAcuPunchSection.AddDB(connectStr, fChild, fCheckName);
  return ACAcuPunchSection_M2VM(myACAcuPunchSection);      
 }
#endregion
   }

}
