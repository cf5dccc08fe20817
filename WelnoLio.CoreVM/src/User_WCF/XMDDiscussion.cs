/*
 * Two user-side record classes: a discussion post whose aMDDiscussion collection nests further
 * posts of the same type, forming a reply tree of any depth, and a flat key and value entry tied
 * to a user by User_IDX. Both share the bookkeeping fields, default privileges and status of the
 * drug-usage records, but they have no XSource_IDX, XParent_TBL, XParent_OBJ or XOwner. Copy,
 * CheckData and ResetIdx follow the same pattern. The discussion's versions recurse into the same
 * type, while the quick key's versions stop at the single record.
 */
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.User_WCF
{
 
  /// <summary>
  /// Because aMDDiscussion holds XMDDiscussion items, Copy, CheckData and ResetIdx call back into
  /// this class; the nesting must form a tree, since a post reachable from itself would recurse
  /// without end.
  /// </summary>
  public class XMDDiscussion: IBase
  {
    public int IDX{get;set;}
    public int XParent_IDX{get;set;}
    public System.DateTime? XCreateTime{get;set;}
    public System.DateTime? XTime{get;set;}
    public int XReadPrvg{get;set;}
    public int XWritePrvg{get;set;}
    public int XCurrent{get;set;}
    public int XStatus{get;set;}
    public int MDDiscussionCategory_IDX{get;set;}
    public int User_IDX{get;set;}
    public string Author{get;set;}
    public int Rating{get;set;}
    public string Subject{get;set;}
    public string Description{get;set;}
    public string PictureFileName{get;set;}
    public string VideoFileName{get;set;}
    public ObservableCollection<XMDDiscussion> aMDDiscussion{get;set;}

    public XMDDiscussion()
    { 
     // IDX is not set here, so a new post has key 0 and parent -1 until assigned.
     XParent_IDX = -1;
     XCreateTime = System.DateTime.Now;
     XTime = System.DateTime.Now;
     XReadPrvg = (int)MRGPrvgType.Guest;
     XWritePrvg = (int)MRGPrvgType.Developer;
     XCurrent = 1;
     XStatus = (int)MRGStatusType.WaitingApproval;
    }

    /// <summary>
    /// With fChild true the whole reply tree is cloned level by level through the list overload;
    /// with fIDX false every cloned post at every depth gets IDX 0.
    /// </summary>
    public static  XMDDiscussion Copy(XMDDiscussion a,bool fIDX,bool fChild)
    {
      XMDDiscussion b = new XMDDiscussion();
      if(fIDX) b.IDX = a.IDX;
      b.XParent_IDX = a.XParent_IDX;
      b.XCreateTime = a.XCreateTime;
      b.XTime = a.XTime;
      b.XReadPrvg = a.XReadPrvg;
      b.XWritePrvg = a.XWritePrvg;
      b.XCurrent = a.XCurrent;
      b.XStatus = a.XStatus;
      b.MDDiscussionCategory_IDX = a.MDDiscussionCategory_IDX;
      b.User_IDX = a.User_IDX;
      b.Author = a.Author;
      b.Rating = a.Rating;
      b.Subject = a.Subject;
      b.Description = a.Description;
      b.PictureFileName = a.PictureFileName;
      b.VideoFileName = a.VideoFileName;
      
    
      
      if(fChild)
      {
       b.aMDDiscussion = Copy(a.aMDDiscussion,fIDX,fChild);
   }
   return b;
 }
 
 public static ObservableCollection<XMDDiscussion> Copy(ObservableCollection<XMDDiscussion> aList,bool fIDX,bool fChild)
 {
   if(aList ==null) return null;
   ObservableCollection<XMDDiscussion> a = new ObservableCollection<XMDDiscussion>();
   foreach(XMDDiscussion inV in aList)
   {
     a.Add(Copy(inV,fIDX,fChild));
   }
   return a;   
 }        


/// <summary>
/// Author, Subject and Description must be non-null. The messages omit a parent object name because
/// this type has none, and Rating, category and file names are not checked.
/// </summary>
public static void CheckData(string sFile,XMDDiscussion a,bool fChild)
  {
  
   if(a.Author ==null)
   {
    System.Console.WriteLine("ERROR: {0} MDDiscussion.Author is null. => IDX:{1} XParent_IDX:{2}",sFile,a.IDX,a.XParent_IDX);
  }
  
  
  if(a.Subject ==null)
  {
   System.Console.WriteLine("ERROR: {0} MDDiscussion.Subject is null. => IDX:{1} XParent_IDX:{2}",sFile,a.IDX,a.XParent_IDX);
 }
 
 
 if(a.Description ==null)
 {
   System.Console.WriteLine("ERROR: {0} MDDiscussion.Description is null. => IDX:{1} XParent_IDX:{2}",sFile,a.IDX,a.XParent_IDX);
 }
 
 
 
 
 
 
 
 if(fChild)
 {
 CheckData(sFile,a.aMDDiscussion,fChild);
}
}   
public static void CheckData(string sFile,ObservableCollection<XMDDiscussion> aList,bool fChild)
{
 if(aList == null) return;
 foreach(XMDDiscussion inV in aList)
 {
  CheckData(sFile,inV,fChild);
}
}

public string GetName()
{
  // Names the record by its user number, e.g. User_IDX 42 gives "42", so all posts by one user
  // share the same name.
  return User_IDX.ToString();

}
public string GetIdxName()
{
  return "MDDiscussion: "+ IDX.ToString()+": "+XParent_IDX.ToString()+": "+User_IDX.ToString();

}
public string GetIdxParent()
{
  return "MDDiscussion:"+ IDX.ToString() +": "+ XParent_IDX.ToString();
}
public string GetHeaderStr()
{
  return IDX.ToString()+": "+XParent_IDX.ToString()+": "+User_IDX.ToString();

}


//Reset All IDX=================================
public static void ResetIdx(XMDDiscussion a)
{
 if(a == null) return;
 a.IDX = -1;
 // Recurses through every nested reply, whatever the depth, with no flag to limit it.
 ResetIdxAll(a.aMDDiscussion);
}

public static void ResetIdxAll(ObservableCollection<XMDDiscussion> aList)
{
 if(aList == null) return;
 foreach(XMDDiscussion inV in aList)
 {
  ResetIdx(inV);
}
}

}

}



namespace Com.Torvilio.User_WCF
{
 
  /// <summary>
  /// Has no child collection, so Copy and CheckData accept fChild but ignore it.
  /// </summary>
  public class XMDUserQuickKey: IBase
  {
    public int IDX{get;set;}
    public int XParent_IDX{get;set;}
    public System.DateTime? XCreateTime{get;set;}
    public System.DateTime? XTime{get;set;}
    public int XReadPrvg{get;set;}
    public int XWritePrvg{get;set;}
    public int XCurrent{get;set;}
    public int XStatus{get;set;}
    public int User_IDX{get;set;}
    public string Key{get;set;}
    public string Value{get;set;}

    public XMDUserQuickKey()
    { 
     XParent_IDX = -1;
     XCreateTime = System.DateTime.Now;
     XTime = System.DateTime.Now;
     XReadPrvg = (int)MRGPrvgType.Guest;
     XWritePrvg = (int)MRGPrvgType.Developer;
     XCurrent = 1;
     XStatus = (int)MRGStatusType.WaitingApproval;
    }

    /// <summary>
    /// Copies every field; only fIDX has an effect, and when it is false IDX stays at 0.
    /// </summary>
    public static  XMDUserQuickKey Copy(XMDUserQuickKey a,bool fIDX,bool fChild)
    {
      XMDUserQuickKey b = new XMDUserQuickKey();
      if(fIDX) b.IDX = a.IDX;
      b.XParent_IDX = a.XParent_IDX;
      b.XCreateTime = a.XCreateTime;
      b.XTime = a.XTime;
      b.XReadPrvg = a.XReadPrvg;
      b.XWritePrvg = a.XWritePrvg;
      b.XCurrent = a.XCurrent;
      b.XStatus = a.XStatus;
      b.User_IDX = a.User_IDX;
      b.Key = a.Key;
      b.Value = a.Value;
   return b;
 }
 
 public static ObservableCollection<XMDUserQuickKey> Copy(ObservableCollection<XMDUserQuickKey> aList,bool fIDX,bool fChild)
 {
   if(aList ==null) return null;
   ObservableCollection<XMDUserQuickKey> a = new ObservableCollection<XMDUserQuickKey>();
   foreach(XMDUserQuickKey inV in aList)
   {
     a.Add(Copy(inV,fIDX,fChild));
   }
   return a;   
 }        


/// <summary>
/// Reports a null Key or Value. Empty strings pass, and nothing here compares entries, so duplicate
/// keys go unreported.
/// </summary>
public static void CheckData(string sFile,XMDUserQuickKey a,bool fChild)
  {
  
   if(a.Key ==null)
   {
    System.Console.WriteLine("ERROR: {0} MDUserQuickKey.Key is null. => IDX:{1} XParent_IDX:{2}",sFile,a.IDX,a.XParent_IDX);
  }
  
  
  if(a.Value ==null)
  {
   System.Console.WriteLine("ERROR: {0} MDUserQuickKey.Value is null. => IDX:{1} XParent_IDX:{2}",sFile,a.IDX,a.XParent_IDX);
 }
 
}   
public static void CheckData(string sFile,ObservableCollection<XMDUserQuickKey> aList,bool fChild)
{
 if(aList == null) return;
 foreach(XMDUserQuickKey inV in aList)
 {
  CheckData(sFile,inV,fChild);
}
}

public string GetName()
{
  return User_IDX.ToString();

}
public string GetIdxName()
{
  return "MDUserQuickKey: "+ IDX.ToString()+": "+XParent_IDX.ToString()+": "+User_IDX.ToString();

}
public string GetIdxParent()
{
  return "MDUserQuickKey:"+ IDX.ToString() +": "+ XParent_IDX.ToString();
}
public string GetHeaderStr()
{
  return IDX.ToString()+": "+XParent_IDX.ToString()+": "+User_IDX.ToString();

}


//Reset All IDX=================================
public static void ResetIdx(XMDUserQuickKey a)
{
 if(a == null) return;
 // Only IDX is reset, since there are no children to cascade to.
 a.IDX = -1;
}

public static void ResetIdxAll(ObservableCollection<XMDUserQuickKey> aList)
{
 if(aList == null) return;
 foreach(XMDUserQuickKey inV in aList)
 {
  ResetIdx(inV);
}
}

}

}
