/*
 * Three record classes hold a drug-usage tree: a chapter owns section and summary collections, a
 * section owns prescription-group, class and case-type collections, and a prescription group owns
 * prescriptions. Each class pairs shared bookkeeping fields (key, parent link, times, owner, read
 * and write privilege, status) with its own text and media fields. Each class also offers Copy,
 * CheckData and ResetIdx, each with a collection overload that loops over the single-record
 * version. These walk down the tree by calling the matching collection method of each child type.
 * Copy and CheckData descend only when fChild is true, while ResetIdx always descends.
 */
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Usage_WCF
{
 
  /// <summary>
  /// Top node of the tree; its XParent_TBL and XParent_OBJ start empty, whereas the section and
  /// group constructors preset them to the names of their parent kinds.
  /// </summary>
  public class XDGDrugUsageChapter: IBase
  {
    /// <summary>
    /// Record key: the constructor leaves it at 0, Copy sets it only when fIDX is true, and
    /// ResetIdx sets it to -1.
    /// </summary>
    public int IDX{get;set;}
    public int XSource_IDX{get;set;}
    /// <summary>
    /// Starts at -1 and is copied as-is by Copy; ResetIdx leaves it unchanged, so a reset record
    /// still points at its old parent number.
    /// </summary>
    public int XParent_IDX{get;set;}
    public string XParent_TBL{get;set;}
    public string XParent_OBJ{get;set;}
    public System.DateTime? XCreateTime{get;set;}
    public System.DateTime? XTime{get;set;}
    public string XOwner{get;set;}
    public int XReadPrvg{get;set;}
    public int XWritePrvg{get;set;}
    public int XCurrent{get;set;}
    public int XStatus{get;set;}
    public string Chapter{get;set;}
    public string ChName{get;set;}
    public string ChapterContent{get;set;}
    public string ChPictureFile{get;set;}
    public string ChVideoFile{get;set;}
    /// <summary>
    /// Both child collections stay null until assigned, because the constructor creates neither and
    /// Copy fills them only when fChild is true.
    /// </summary>
    public ObservableCollection<XDGDrugUsageSection> aDrugUsageSection{get;set;}
    public ObservableCollection<XDGDrugUsageSummary> aDrugUsageSummary{get;set;}

    public XDGDrugUsageChapter()
    { 
     XSource_IDX = -1;
     XParent_IDX = -1;
     XParent_TBL = "";
     XParent_OBJ ="";
     // The two timestamps come from separate DateTime.Now reads, so they can differ slightly; Copy
     // overwrites both with the source's values.
     XCreateTime = System.DateTime.Now;
     XTime = System.DateTime.Now;
     XOwner = "System";
     XReadPrvg = (int)MRGPrvgType.Guest;
     XWritePrvg = (int)MRGPrvgType.Developer;
     XCurrent = 1;
     XStatus = (int)MRGStatusType.WaitingApproval;
    }

    /// <summary>
    /// Builds a new chapter field by field, and a must not be null. With fIDX false the copy's IDX
    /// stays 0 rather than -1, and with fChild false both child collections stay null, giving a
    /// header-only record. Both flags pass unchanged to the child Copy calls, so one choice applies
    /// to the whole subtree.
    /// </summary>
    public static  XDGDrugUsageChapter Copy(XDGDrugUsageChapter a,bool fIDX,bool fChild)
    {
      XDGDrugUsageChapter b = new XDGDrugUsageChapter();
      if(fIDX) b.IDX = a.IDX;
      b.XSource_IDX = a.XSource_IDX;
      b.XParent_IDX = a.XParent_IDX;
      b.XParent_TBL = a.XParent_TBL;
      b.XParent_OBJ = a.XParent_OBJ;
      // Keeps the source's creation and edit times in place of the fresh ones the constructor just
      // set.
      b.XCreateTime = a.XCreateTime;
      b.XTime = a.XTime;
      b.XOwner = a.XOwner;
      b.XReadPrvg = a.XReadPrvg;
      b.XWritePrvg = a.XWritePrvg;
      b.XCurrent = a.XCurrent;
      b.XStatus = a.XStatus;
      b.Chapter = a.Chapter;
      b.ChName = a.ChName;
      b.ChapterContent = a.ChapterContent;
      b.ChPictureFile = a.ChPictureFile;
      b.ChVideoFile = a.ChVideoFile;
      
    
      
      if(fChild)
      {
       b.aDrugUsageSection = XDGDrugUsageSection.Copy(a.aDrugUsageSection,fIDX,fChild);
       b.aDrugUsageSummary = XDGDrugUsageSummary.Copy(a.aDrugUsageSummary,fIDX,fChild);
   }
   return b;
 }
 
 /// <summary>
 /// Returns null for a null list and a new empty collection for an empty one; items keep their
 /// order because they are added as enumerated.
 /// </summary>
 public static ObservableCollection<XDGDrugUsageChapter> Copy(ObservableCollection<XDGDrugUsageChapter> aList,bool fIDX,bool fChild)
 {
   if(aList ==null) return null;
   ObservableCollection<XDGDrugUsageChapter> a = new ObservableCollection<XDGDrugUsageChapter>();
   foreach(XDGDrugUsageChapter inV in aList)
   {
     a.Add(Copy(inV,fIDX,fChild));
   }
   return a;   
 }        


/// <summary>
/// Writes one ERROR line to the console for each null required text field, tagged with sFile, IDX,
/// parent IDX and parent object name. It neither throws nor stops, so one record can print up to
/// three lines. Empty strings pass, the picture and video file fields are not checked, and a must
/// not be null.
/// </summary>
public static void CheckData(string sFile,XDGDrugUsageChapter a,bool fChild)
  {
  
   if(a.Chapter ==null)
   {
    System.Console.WriteLine("ERROR: {0} DGDrugUsageChapter.Chapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",sFile,a.IDX,a.XParent_IDX,a.XParent_OBJ);
  }
  
  
  if(a.ChName ==null)
  {
   System.Console.WriteLine("ERROR: {0} DGDrugUsageChapter.ChName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",sFile,a.IDX,a.XParent_IDX,a.XParent_OBJ);
 }
 
 
 if(a.ChapterContent ==null)
 {
   System.Console.WriteLine("ERROR: {0} DGDrugUsageChapter.ChapterContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",sFile,a.IDX,a.XParent_IDX,a.XParent_OBJ);
 }
 
 
 
 
 
 
 // Children are checked only when fChild is true, and the same flag is passed down so the whole
 // subtree is covered.
 if(fChild)
 {
 XDGDrugUsageSection.CheckData(sFile,a.aDrugUsageSection,fChild);
 XDGDrugUsageSummary.CheckData(sFile,a.aDrugUsageSummary,fChild);
}
}   
/// <summary>
/// A null list is skipped without any message, unlike a null field inside a record.
/// </summary>
public static void CheckData(string sFile,ObservableCollection<XDGDrugUsageChapter> aList,bool fChild)
{
 if(aList == null) return;
 foreach(XDGDrugUsageChapter inV in aList)
 {
  CheckData(sFile,inV,fChild);
}
}

public string GetName()
{
  return ChName;

}
public string GetIdxName()
{
  // Example: IDX 5, XParent_IDX 2, XSource_IDX -1 and ChName "Dosing" give "DrugUsageChapter: 5:
  // 2: -1: Dosing"; a null ChName adds nothing after the last colon.
  return "DrugUsageChapter: "+ IDX.ToString()+": "+XParent_IDX.ToString()+": "+XSource_IDX.ToString()+": "+ChName;

}
public string GetIdxParent()
{
  // Same numbers as GetIdxName but with no space after the label's colon and no name, e.g.
  // "DrugUsageChapter:5: 2: -1".
  return "DrugUsageChapter:"+ IDX.ToString() +": "+ XParent_IDX.ToString() +": "+ XSource_IDX.ToString();
}
public string GetHeaderStr()
{
  // Drops the type label and ends with Chapter and then ChName, e.g. "5: 2: -1: 3: Dosing".
  return IDX.ToString()+": "+XParent_IDX.ToString()+": "+XSource_IDX.ToString()+": "+Chapter+": "+ChName;

}


//Reset All IDX=================================
public static void ResetIdx(XDGDrugUsageChapter a)
{
 // A null chapter is ignored. Otherwise IDX becomes -1 and both child collections are reset to any
 // depth, since, unlike Copy and CheckData, this method takes no flag.
 if(a == null) return;
 a.IDX = -1;
 XDGDrugUsageSection.ResetIdxAll(a.aDrugUsageSection);
 XDGDrugUsageSummary.ResetIdxAll(a.aDrugUsageSummary);
}

public static void ResetIdxAll(ObservableCollection<XDGDrugUsageChapter> aList)
{
 if(aList == null) return;
 foreach(XDGDrugUsageChapter inV in aList)
 {
  ResetIdx(inV);
}
}

}

}



namespace Com.Torvilio.Usage_WCF
{
 
  /// <summary>
  /// Middle level: a child of a chapter and the parent of three collections, which Copy, CheckData
  /// and ResetIdx handle in the order prescription groups, classes, case types.
  /// </summary>
  public class XDGDrugUsageSection: IBase
  {
    public int IDX{get;set;}
    public int XSource_IDX{get;set;}
    public int XParent_IDX{get;set;}
    public string XParent_TBL{get;set;}
    public string XParent_OBJ{get;set;}
    public System.DateTime? XCreateTime{get;set;}
    public System.DateTime? XTime{get;set;}
    public string XOwner{get;set;}
    public int XReadPrvg{get;set;}
    public int XWritePrvg{get;set;}
    public int XCurrent{get;set;}
    public int XStatus{get;set;}
    public string Section{get;set;}
    public string SeName{get;set;}
    public string SectionContent{get;set;}
    public string SePictureFile{get;set;}
    public string SeVideoFile{get;set;}
    public ObservableCollection<XDGDrugUsagePrescripGrp> aDrugUsagePrescripGrp{get;set;}
    public ObservableCollection<XDGDrugUsageClass> aDrugUsageClass{get;set;}
    public ObservableCollection<XDGDrugUsageCaseType> aDrugUsageCaseType{get;set;}

    public XDGDrugUsageSection()
    { 
     XSource_IDX = -1;
     XParent_IDX = -1;
     // Unlike the chapter, a new section already names its parent kind, but XParent_IDX stays -1
     // until a caller links it.
     XParent_TBL = "DrugUsageChapter";
     XParent_OBJ ="DGDrugUsageChapter";
     XCreateTime = System.DateTime.Now;
     XTime = System.DateTime.Now;
     XOwner = "System";
     XReadPrvg = (int)MRGPrvgType.Guest;
     XWritePrvg = (int)MRGPrvgType.Developer;
     XCurrent = 1;
     XStatus = (int)MRGStatusType.WaitingApproval;
    }

    /// <summary>
    /// Same rules as the chapter's Copy: with fIDX false IDX stays 0, and with fChild false all
    /// three child collections stay null.
    /// </summary>
    public static  XDGDrugUsageSection Copy(XDGDrugUsageSection a,bool fIDX,bool fChild)
    {
      XDGDrugUsageSection b = new XDGDrugUsageSection();
      if(fIDX) b.IDX = a.IDX;
      b.XSource_IDX = a.XSource_IDX;
      b.XParent_IDX = a.XParent_IDX;
      b.XParent_TBL = a.XParent_TBL;
      b.XParent_OBJ = a.XParent_OBJ;
      b.XCreateTime = a.XCreateTime;
      b.XTime = a.XTime;
      b.XOwner = a.XOwner;
      b.XReadPrvg = a.XReadPrvg;
      b.XWritePrvg = a.XWritePrvg;
      b.XCurrent = a.XCurrent;
      b.XStatus = a.XStatus;
      b.Section = a.Section;
      b.SeName = a.SeName;
      b.SectionContent = a.SectionContent;
      b.SePictureFile = a.SePictureFile;
      b.SeVideoFile = a.SeVideoFile;
      
    
      
      if(fChild)
      {
       b.aDrugUsagePrescripGrp = XDGDrugUsagePrescripGrp.Copy(a.aDrugUsagePrescripGrp,fIDX,fChild);
       b.aDrugUsageClass = XDGDrugUsageClass.Copy(a.aDrugUsageClass,fIDX,fChild);
       b.aDrugUsageCaseType = XDGDrugUsageCaseType.Copy(a.aDrugUsageCaseType,fIDX,fChild);
   }
   return b;
 }
 
 public static ObservableCollection<XDGDrugUsageSection> Copy(ObservableCollection<XDGDrugUsageSection> aList,bool fIDX,bool fChild)
 {
   if(aList ==null) return null;
   ObservableCollection<XDGDrugUsageSection> a = new ObservableCollection<XDGDrugUsageSection>();
   foreach(XDGDrugUsageSection inV in aList)
   {
     a.Add(Copy(inV,fIDX,fChild));
   }
   return a;   
 }        


/// <summary>
/// Only Section, SeName and SectionContent are required; the picture and video fields may be null
/// without a message.
/// </summary>
public static void CheckData(string sFile,XDGDrugUsageSection a,bool fChild)
  {
  
   if(a.Section ==null)
   {
    System.Console.WriteLine("ERROR: {0} DGDrugUsageSection.Section is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",sFile,a.IDX,a.XParent_IDX,a.XParent_OBJ);
  }
  
  
  if(a.SeName ==null)
  {
   System.Console.WriteLine("ERROR: {0} DGDrugUsageSection.SeName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",sFile,a.IDX,a.XParent_IDX,a.XParent_OBJ);
 }
 
 
 if(a.SectionContent ==null)
 {
   System.Console.WriteLine("ERROR: {0} DGDrugUsageSection.SectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",sFile,a.IDX,a.XParent_IDX,a.XParent_OBJ);
 }
 
 
 
 
 
 
 if(fChild)
 {
 XDGDrugUsagePrescripGrp.CheckData(sFile,a.aDrugUsagePrescripGrp,fChild);
 XDGDrugUsageClass.CheckData(sFile,a.aDrugUsageClass,fChild);
 XDGDrugUsageCaseType.CheckData(sFile,a.aDrugUsageCaseType,fChild);
}
}   
public static void CheckData(string sFile,ObservableCollection<XDGDrugUsageSection> aList,bool fChild)
{
 if(aList == null) return;
 foreach(XDGDrugUsageSection inV in aList)
 {
  CheckData(sFile,inV,fChild);
}
}

public string GetName()
{
  return SeName;

}
public string GetIdxName()
{
  return "DrugUsageSection: "+ IDX.ToString()+": "+XParent_IDX.ToString()+": "+XSource_IDX.ToString()+": "+SeName;

}
public string GetIdxParent()
{
  return "DrugUsageSection:"+ IDX.ToString() +": "+ XParent_IDX.ToString() +": "+ XSource_IDX.ToString();
}
public string GetHeaderStr()
{
  // Example: IDX 8, parent 5, source -1, Section "2" and SeName "Adults" give "8: 5: -1: 2:
  // Adults".
  return IDX.ToString()+": "+XParent_IDX.ToString()+": "+XSource_IDX.ToString()+": "+Section+": "+SeName;

}


//Reset All IDX=================================
public static void ResetIdx(XDGDrugUsageSection a)
{
 // Resets this section's IDX to -1 and then every nested group, class and case type, whatever the
 // depth.
 if(a == null) return;
 a.IDX = -1;
 XDGDrugUsagePrescripGrp.ResetIdxAll(a.aDrugUsagePrescripGrp);
 XDGDrugUsageClass.ResetIdxAll(a.aDrugUsageClass);
 XDGDrugUsageCaseType.ResetIdxAll(a.aDrugUsageCaseType);
}

public static void ResetIdxAll(ObservableCollection<XDGDrugUsageSection> aList)
{
 if(aList == null) return;
 foreach(XDGDrugUsageSection inV in aList)
 {
  ResetIdx(inV);
}
}

}

}



namespace Com.Torvilio.Usage_WCF
{
 
  /// <summary>
  /// Lowest level defined here: a child of a section that owns one prescription collection.
  /// </summary>
  public class XDGDrugUsagePrescripGrp: IBase
  {
    public int IDX{get;set;}
    public int XSource_IDX{get;set;}
    public int XParent_IDX{get;set;}
    public string XParent_TBL{get;set;}
    public string XParent_OBJ{get;set;}
    public System.DateTime? XCreateTime{get;set;}
    public System.DateTime? XTime{get;set;}
    public string XOwner{get;set;}
    public int XReadPrvg{get;set;}
    public int XWritePrvg{get;set;}
    public int XCurrent{get;set;}
    public int XStatus{get;set;}
    public string GpName{get;set;}
    public string PrescripPoint{get;set;}
    public string GpPictureFile{get;set;}
    public string GpVideoFile{get;set;}
    public ObservableCollection<XDGDrugUsagePrescrip> aDrugUsagePrescrip{get;set;}

    public XDGDrugUsagePrescripGrp()
    { 
     XSource_IDX = -1;
     XParent_IDX = -1;
     // A new group presets its parent kind to the section names, matching the section
     // constructor's pattern.
     XParent_TBL = "DrugUsageSection";
     XParent_OBJ ="DGDrugUsageSection";
     XCreateTime = System.DateTime.Now;
     XTime = System.DateTime.Now;
     XOwner = "System";
     XReadPrvg = (int)MRGPrvgType.Guest;
     XWritePrvg = (int)MRGPrvgType.Developer;
     XCurrent = 1;
     XStatus = (int)MRGStatusType.WaitingApproval;
    }

    public static  XDGDrugUsagePrescripGrp Copy(XDGDrugUsagePrescripGrp a,bool fIDX,bool fChild)
    {
      XDGDrugUsagePrescripGrp b = new XDGDrugUsagePrescripGrp();
      if(fIDX) b.IDX = a.IDX;
      b.XSource_IDX = a.XSource_IDX;
      b.XParent_IDX = a.XParent_IDX;
      b.XParent_TBL = a.XParent_TBL;
      b.XParent_OBJ = a.XParent_OBJ;
      b.XCreateTime = a.XCreateTime;
      b.XTime = a.XTime;
      b.XOwner = a.XOwner;
      b.XReadPrvg = a.XReadPrvg;
      b.XWritePrvg = a.XWritePrvg;
      b.XCurrent = a.XCurrent;
      b.XStatus = a.XStatus;
      b.GpName = a.GpName;
      b.PrescripPoint = a.PrescripPoint;
      b.GpPictureFile = a.GpPictureFile;
      b.GpVideoFile = a.GpVideoFile;
      
    
      
      if(fChild)
      {
       b.aDrugUsagePrescrip = XDGDrugUsagePrescrip.Copy(a.aDrugUsagePrescrip,fIDX,fChild);
   }
   return b;
 }
 
 public static ObservableCollection<XDGDrugUsagePrescripGrp> Copy(ObservableCollection<XDGDrugUsagePrescripGrp> aList,bool fIDX,bool fChild)
 {
   if(aList ==null) return null;
   ObservableCollection<XDGDrugUsagePrescripGrp> a = new ObservableCollection<XDGDrugUsagePrescripGrp>();
   foreach(XDGDrugUsagePrescripGrp inV in aList)
   {
     a.Add(Copy(inV,fIDX,fChild));
   }
   return a;   
 }        


/// <summary>
/// Only GpName and PrescripPoint are required; the picture and video fields are not checked.
/// </summary>
public static void CheckData(string sFile,XDGDrugUsagePrescripGrp a,bool fChild)
  {
  
   if(a.GpName ==null)
   {
    System.Console.WriteLine("ERROR: {0} DGDrugUsagePrescripGrp.GpName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",sFile,a.IDX,a.XParent_IDX,a.XParent_OBJ);
  }
  
  
  if(a.PrescripPoint ==null)
  {
   System.Console.WriteLine("ERROR: {0} DGDrugUsagePrescripGrp.PrescripPoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",sFile,a.IDX,a.XParent_IDX,a.XParent_OBJ);
 }
 
 
 
 
 if(fChild)
 {
 XDGDrugUsagePrescrip.CheckData(sFile,a.aDrugUsagePrescrip,fChild);
}
}   
public static void CheckData(string sFile,ObservableCollection<XDGDrugUsagePrescripGrp> aList,bool fChild)
{
 if(aList == null) return;
 foreach(XDGDrugUsagePrescripGrp inV in aList)
 {
  CheckData(sFile,inV,fChild);
}
}

public string GetName()
{
  // Returns PrescripPoint rather than GpName, so both GetName and GetIdxName show the prescription
  // point text.
  return PrescripPoint;

}
public string GetIdxName()
{
  return "DrugUsagePrescripGrp: "+ IDX.ToString()+": "+XParent_IDX.ToString()+": "+XSource_IDX.ToString()+": "+PrescripPoint;

}
public string GetIdxParent()
{
  return "DrugUsagePrescripGrp:"+ IDX.ToString() +": "+ XParent_IDX.ToString() +": "+ XSource_IDX.ToString();
}
public string GetHeaderStr()
{
  // Joins GpName and then PrescripPoint, e.g. IDX 7, parent 3, source -1 give "7: 3: -1: GroupA:
  // Point1".
  return IDX.ToString()+": "+XParent_IDX.ToString()+": "+XSource_IDX.ToString()+": "+GpName+": "+PrescripPoint;

}


//Reset All IDX=================================
public static void ResetIdx(XDGDrugUsagePrescripGrp a)
{
 if(a == null) return;
 a.IDX = -1;
 // Cascades to the prescriptions, the group's only child collection.
 XDGDrugUsagePrescrip.ResetIdxAll(a.aDrugUsagePrescrip);
}

public static void ResetIdxAll(ObservableCollection<XDGDrugUsagePrescripGrp> aList)
{
 if(aList == null) return;
 foreach(XDGDrugUsagePrescripGrp inV in aList)
 {
  ResetIdx(inV);
}
}

}

}
