/*
 * Defines four acupuncture content record types. They share a common header: database index,
 * source index, parent link, timestamps, owner, read and write privilege, currency and status.
 * Each type adds its own text and media fields. The Dif and Jix types are flat leaf records, while
 * a chapter holds a collection of sections and a section holds a collection of subsection records,
 * forming a tree. Every type has the same static helpers: Copy for a record or a collection,
 * CheckData to log null text fields to the console, and ResetIdx/ResetIdxAll to set IDX to -1. The
 * fChild flag makes Copy and CheckData descend into child collections, while ResetIdx always
 * descends.
 */
#pragma warning disable 1591

namespace   Com.Torvilio.Acupuncture_WCF
{
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;



#region "ACAcuPathEachDif"
///////////////////////////////////////////////////////////////////////////////
public class XACAcuPathEachDif: IBase
{  //all IDs are document specifics

/// <summary>
/// The constructor never sets IDX, so a new record holds the int default 0 until something assigns
/// it. Copy carries it over only when fIDX is true, and ResetIdx sets it to -1.
/// </summary>
public int			        IDX		                {get; set;}	//auto incremented by dB
/// <summary>
/// Set to -1 by the constructor. Copy always carries it over whatever fIDX is, so a copy keeps its
/// source index even when IDX is dropped.
/// </summary>
public int                  XSource_IDX             {get; set;} //Interface Consistency Keeping in 2026/01/01

/// <summary>
/// Parent link made of an index plus table and object names. The constructor fills them with the
/// subsection table and type names.
/// </summary>
public int                  XParent_IDX             {get; set;}
public string               XParent_TBL             {get; set;}
public string               XParent_OBJ             {get; set;}
/// <summary>
/// Both timestamps start as local DateTime.Now at construction. Copy then overwrites them with the
/// source's values, so a copy never gets a fresh time.
/// </summary>
public DateTime?		    XCreateTime		        {get; set;}
public DateTime?		    XTime		            {get; set;}
public string			    XOwner		            {get; set;}
/// <summary>
/// Privilege levels are stored as int casts of the Prvg enum. Reading defaults to Guest and writing
/// to Master.
/// </summary>
public int			        XReadPrvg               {get; set;}
public int			        XWritePrvg		        {get; set;}
/// <summary>
/// Stored as int casts of the Current and Status enums, with defaults Cur and Ready.
/// </summary>
public int			        XCurrent		        {get; set;}
public int			        XStatus		            {get; set;}
/// <summary>
/// CheckData reports a null in any of the text fields from here down to DifNote.
/// </summary>
public string                DifName                  {get; set;}
public string                DifCirculate             {get; set;}
public string                DifBasePoint             {get; set;}
public string                DifJoinPoint             {get; set;}
public string                DifFootNote              {get; set;}
public string                DifExplain               {get; set;}
public string                DifSymptom               {get; set;}
public string                DifFootNote2             {get; set;}
public string                DifExplain2              {get; set;}
public string                DifNote                  {get; set;}
/// <summary>
/// The picture and video file names are copied like the other fields but CheckData never tests
/// them.
/// </summary>
public string                DifPictureFile           {get; set;}
public string                DifVideoFile             {get; set;}

//geenral constructor
public XACAcuPathEachDif()
{
XSource_IDX= -1;		//요소 생성 비교 확인키에 대한 처리 일관성 유지, new 옵젝으로 일관성 유지 => 2026/01/01
// A parent index of -1 means no parent has been assigned yet. The table and object names below
// keep these values unless a caller overwrites them.
XParent_IDX = -1;
XParent_TBL = "AcuPathEachSubSection";
XParent_OBJ = "ACAcuPathEachSubSection";
XCreateTime= DateTime.Now;
XTime= DateTime.Now;
XOwner= "System";
XReadPrvg= (int)Prvg.Guest;
XWritePrvg= (int)Prvg.Master;
XCurrent= (int)Current.Cur;
XStatus= (int)Status.Ready;
}
//static copy constructor
public static XACAcuPathEachDif Copy (XACAcuPathEachDif a, bool fIDX, bool fChild)
{
// The copy is built through the constructor, so IDX stays 0 rather than -1 when fIDX is false.
// Every other header and text field is then overwritten from the source; a null source throws
// NullReferenceException on the first field read.
XACAcuPathEachDif r= new XACAcuPathEachDif();

if (fIDX) r.IDX= a.IDX;
r.XSource_IDX= a.XSource_IDX;		//     2026/01/01 Add

// Strings are copied by reference, but since .NET strings are immutable, changing the copy's text
// never alters the source.
r.XParent_IDX = a.XParent_IDX;
r.XParent_TBL= a.XParent_TBL;
r.XParent_OBJ= a.XParent_OBJ;
r.XCreateTime = a.XCreateTime;
r.XTime= a.XTime;
r.XOwner= a.XOwner;
r.XReadPrvg= a.XReadPrvg;
r.XWritePrvg= a.XWritePrvg;
r.XCurrent= a.XCurrent;
r.XStatus= a.XStatus;
r.DifName= a.DifName;
r.DifCirculate= a.DifCirculate;
r.DifBasePoint= a.DifBasePoint;
r.DifJoinPoint= a.DifJoinPoint;
r.DifFootNote= a.DifFootNote;
r.DifExplain= a.DifExplain;
r.DifSymptom= a.DifSymptom;
r.DifFootNote2= a.DifFootNote2;
r.DifExplain2= a.DifExplain2;
r.DifNote= a.DifNote;
r.DifPictureFile= a.DifPictureFile;
r.DifVideoFile= a.DifVideoFile;
return r;
}

public static ObservableCollection<XACAcuPathEachDif> Copy (ObservableCollection<XACAcuPathEachDif> aList, bool fIDX, bool fChild)
{
// A null list gives null, and an empty list gives a new empty collection. Elements are copied in
// order through the single-record Copy with the same flags. Example: three records copied with
// fIDX false give three new records, all with IDX 0 and their original XSource_IDX.
if (aList==null) return (null);
ObservableCollection<XACAcuPathEachDif> r= new ObservableCollection<XACAcuPathEachDif>();
foreach (XACAcuPathEachDif a in aList) {
 r.Add(Copy(a, fIDX, fChild));
}
return r;
}

/// <summary>
/// CheckData only reports and never changes the record. It writes one ERROR line per null field,
/// giving sFile, IDX, XParent_IDX and XParent_OBJ. Empty strings pass and only null is reported.
/// Example: IDX 7 with DifName and DifNote null prints two lines. The record argument itself must
/// not be null.
/// </summary>
public static void CheckData(string sFile, XACAcuPathEachDif a, bool fChild)
{
if (a.DifName == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachDif.DifName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.DifCirculate == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachDif.DifCirculate is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.DifBasePoint == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachDif.DifBasePoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.DifJoinPoint == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachDif.DifJoinPoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.DifFootNote == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachDif.DifFootNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.DifExplain == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachDif.DifExplain is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.DifSymptom == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachDif.DifSymptom is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.DifFootNote2 == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachDif.DifFootNote2 is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.DifExplain2 == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachDif.DifExplain2 is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.DifNote == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachDif.DifNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
}

public static void CheckData(string sFile, ObservableCollection<XACAcuPathEachDif> aList, bool fChild)
{
	// A null list is skipped silently; otherwise each record is checked in list order.
	if (aList == null) return;

	foreach (XACAcuPathEachDif r in aList) {
		 CheckData(sFile, r, fChild);
	}
}

public string GetName() { 
	// Returns the raw name, which may be null.
	return (this.DifName); 
} 

public string  GetIdxName() 
{
// String concatenation turns a null name into nothing. Example: IDX 12, parent 3, source -1 and
// name "A" give "AcuPathEachDif: 12: 3: -1: A".
return "AcuPathEachDif: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + DifName;
} 

public string GetIdxParent() 
{
// Same numbers as GetIdxName without the name, and with no space after the type prefix. The
// example above gives "AcuPathEachDif:12: 3: -1".
return "AcuPathEachDif:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
} 

public string GetHeaderStr() 
{
// Same as GetIdxName but without the type prefix, for example "12: 3: -1: A".
return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + DifName; 
} 

public static void ResetIdx (XACAcuPathEachDif a)
{
// A null record is ignored. Leaf records have no child collections, so only this record's IDX
// changes.
if (a == null) return;

a.IDX= -1;
}

public static void ResetIdxAll (ObservableCollection<XACAcuPathEachDif> aList)
{
	// Null lists are ignored; each element goes through ResetIdx, which also skips null elements.
	if (aList == null) return;

	foreach (XACAcuPathEachDif r in aList) {
		 ResetIdx(r);
	}
}

} //XACAcuPathEachDif
///////////////////////////////////////////////////////////////////////////////
#endregion

#region "ACAcuPathEachJix"
///////////////////////////////////////////////////////////////////////////////
public class XACAcuPathEachJix: IBase
{  //all IDs are document specifics

/// <summary>
/// Same header layout and defaults as the Dif record; only the Jix-prefixed text fields differ.
/// </summary>
public int			        IDX		                {get; set;}	//auto incremented by dB
public int                  XSource_IDX             {get; set;} //Interface Consistency Keeping in 2026/01/01

public int                  XParent_IDX             {get; set;}
public string               XParent_TBL             {get; set;}
public string               XParent_OBJ             {get; set;}
public DateTime?		    XCreateTime		        {get; set;}
public DateTime?		    XTime		            {get; set;}
public string			    XOwner		            {get; set;}
public int			        XReadPrvg               {get; set;}
public int			        XWritePrvg		        {get; set;}
public int			        XCurrent		        {get; set;}
public int			        XStatus		            {get; set;}
/// <summary>
/// CheckData tests the fields from JixName through JixNote; the picture and video names are copied
/// but never checked.
/// </summary>
public string                JixName                  {get; set;}
public string                JixCirculate             {get; set;}
public string                JixBasePoint             {get; set;}
public string                JixJoinPoint             {get; set;}
public string                JixFootNote              {get; set;}
public string                JixExplain               {get; set;}
public string                JixSymptom               {get; set;}
public string                JixFootNote2             {get; set;}
public string                JixExplain2              {get; set;}
public string                JixNote                  {get; set;}
public string                JixPictureFile           {get; set;}
public string                JixVideoFile             {get; set;}

//geenral constructor
public XACAcuPathEachJix()
{
XSource_IDX= -1;		//요소 생성 비교 확인키에 대한 처리 일관성 유지, new 옵젝으로 일관성 유지 => 2026/01/01
// The parent index starts unassigned at -1, and the names default to the subsection table and
// type, as in the Dif record.
XParent_IDX = -1;
XParent_TBL = "AcuPathEachSubSection";
XParent_OBJ = "ACAcuPathEachSubSection";
XCreateTime= DateTime.Now;
XTime= DateTime.Now;
XOwner= "System";
XReadPrvg= (int)Prvg.Guest;
XWritePrvg= (int)Prvg.Master;
XCurrent= (int)Current.Cur;
XStatus= (int)Status.Ready;
}
//static copy constructor
public static XACAcuPathEachJix Copy (XACAcuPathEachJix a, bool fIDX, bool fChild)
{
// As in the Dif Copy, IDX stays 0 unless fIDX is set, while XSource_IDX, timestamps and all text
// fields are taken from the source.
XACAcuPathEachJix r= new XACAcuPathEachJix();

if (fIDX) r.IDX= a.IDX;
r.XSource_IDX= a.XSource_IDX;		//     2026/01/01 Add

r.XParent_IDX = a.XParent_IDX;
r.XParent_TBL= a.XParent_TBL;
r.XParent_OBJ= a.XParent_OBJ;
r.XCreateTime = a.XCreateTime;
r.XTime= a.XTime;
r.XOwner= a.XOwner;
r.XReadPrvg= a.XReadPrvg;
r.XWritePrvg= a.XWritePrvg;
r.XCurrent= a.XCurrent;
r.XStatus= a.XStatus;
r.JixName= a.JixName;
r.JixCirculate= a.JixCirculate;
r.JixBasePoint= a.JixBasePoint;
r.JixJoinPoint= a.JixJoinPoint;
r.JixFootNote= a.JixFootNote;
r.JixExplain= a.JixExplain;
r.JixSymptom= a.JixSymptom;
r.JixFootNote2= a.JixFootNote2;
r.JixExplain2= a.JixExplain2;
r.JixNote= a.JixNote;
r.JixPictureFile= a.JixPictureFile;
r.JixVideoFile= a.JixVideoFile;
return r;
}

public static ObservableCollection<XACAcuPathEachJix> Copy (ObservableCollection<XACAcuPathEachJix> aList, bool fIDX, bool fChild)
{
// A null list returns null and an empty list returns an empty collection; element order is kept.
if (aList==null) return (null);
ObservableCollection<XACAcuPathEachJix> r= new ObservableCollection<XACAcuPathEachJix>();
foreach (XACAcuPathEachJix a in aList) {
 r.Add(Copy(a, fIDX, fChild));
}
return r;
}

public static void CheckData(string sFile, XACAcuPathEachJix a, bool fChild)
{
// One console line per null Jix text field; a null record argument throws.
if (a.JixName == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachJix.JixName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.JixCirculate == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachJix.JixCirculate is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.JixBasePoint == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachJix.JixBasePoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.JixJoinPoint == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachJix.JixJoinPoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.JixFootNote == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachJix.JixFootNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.JixExplain == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachJix.JixExplain is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.JixSymptom == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachJix.JixSymptom is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.JixFootNote2 == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachJix.JixFootNote2 is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.JixExplain2 == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachJix.JixExplain2 is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.JixNote == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPathEachJix.JixNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
}

public static void CheckData(string sFile, ObservableCollection<XACAcuPathEachJix> aList, bool fChild)
{
	if (aList == null) return;

	foreach (XACAcuPathEachJix r in aList) {
		 CheckData(sFile, r, fChild);
	}
}

public string GetName() { 
	return (this.JixName); 
} 

public string  GetIdxName() 
{
// Example: IDX 5, parent 2, source -1 and name "B" give "AcuPathEachJix: 5: 2: -1: B".
return "AcuPathEachJix: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + JixName;
} 

public string GetIdxParent() 
{
// The type prefix is followed directly by IDX with no space.
return "AcuPathEachJix:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
} 

public string GetHeaderStr() 
{
return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + JixName; 
} 

public static void ResetIdx (XACAcuPathEachJix a)
{
// Null is ignored; there are no children to reset.
if (a == null) return;

a.IDX= -1;
}

public static void ResetIdxAll (ObservableCollection<XACAcuPathEachJix> aList)
{
	// A null list is skipped; every element gets IDX -1.
	if (aList == null) return;

	foreach (XACAcuPathEachJix r in aList) {
		 ResetIdx(r);
	}
}

} //XACAcuPathEachJix
///////////////////////////////////////////////////////////////////////////////
#endregion

#region "ACAcuPointEachChapter:AcuPointEachSection"
///////////////////////////////////////////////////////////////////////////////
public class XACAcuPointEachChapter: IBase
{  //all IDs are document specifics

	/// <summary>
	/// Unlike the other three types, this class declares public fields instead of auto-properties.
	/// Reflection or binding that looks only at properties will not see them.
	/// </summary>
	public int              IDX;		    //auto incremented by dB
	public int              XSource_IDX;    //Interface Consistency Keeping in 2026/01/01

	public int              XParent_IDX;
	public string           XParent_TBL;
	public string           XParent_OBJ;
	public DateTime?	    XCreateTime;
	public DateTime?	    XTime;
	public string		    XOwner;
	public int			    XReadPrvg;
	public int			    XWritePrvg;
	public int			    XCurrent;
	public int			    XStatus;

	/// <summary>
	/// CheckData tests only the first three of these; the picture and video names are never
	/// checked.
	/// </summary>
	public string        PointEachChapter;
	public string        PointEachChapterName;
	public string        PointEachChapterContent;
	public string        PointEachChapterPictureFile;
	public string        PointEachChapterVideoFile;

	/// <summary>
	/// The constructor leaves this null. Copy fills it only when fChild is true, and even then it
	/// stays null if the source's collection is null.
	/// </summary>
	public ObservableCollection<XACAcuPointEachSection>		aAcuPointEachSection;

//geenral constructor
public XACAcuPointEachChapter()
{
XSource_IDX= -1;		//요소 생성 비교 확인키에 대한 처리 일관성 유지, new 옵젝으로 일관성 유지 => 2026/01/01
XParent_IDX = -1;
// Parent names default to empty strings here, while the section type's defaults name this chapter
// type as parent.
XParent_TBL = "";
XParent_OBJ = "";
XCreateTime= DateTime.Now;
XTime= DateTime.Now;
XOwner= "System";
XReadPrvg= (int)Prvg.Guest;
XWritePrvg= (int)Prvg.Master;
XCurrent= (int)Current.Cur;
XStatus= (int)Status.Ready;
}
//static copy constructor
public static XACAcuPointEachChapter Copy (XACAcuPointEachChapter a, bool fIDX, bool fChild)
{
XACAcuPointEachChapter r= new XACAcuPointEachChapter();

// IDX is kept only with fIDX; otherwise the new chapter has 0.
if (fIDX) r.IDX= a.IDX;
r.XSource_IDX= a.XSource_IDX;		//     2026/01/01 Add

r.XParent_IDX = a.XParent_IDX;
r.XParent_TBL= a.XParent_TBL;
r.XParent_OBJ= a.XParent_OBJ;
r.XCreateTime = a.XCreateTime;
r.XTime= a.XTime;
r.XOwner= a.XOwner;
r.XReadPrvg= a.XReadPrvg;
r.XWritePrvg= a.XWritePrvg;
r.XCurrent= a.XCurrent;
r.XStatus= a.XStatus;

r.PointEachChapter= a.PointEachChapter;
r.PointEachChapterName= a.PointEachChapterName;
r.PointEachChapterContent= a.PointEachChapterContent;
r.PointEachChapterPictureFile= a.PointEachChapterPictureFile;
r.PointEachChapterVideoFile= a.PointEachChapterVideoFile;

// With fChild, sections are copied recursively with the same flags, and each section copies its
// subsections in turn, so the copy shares no collection with the source. Without fChild, the field
// stays null rather than pointing at the source's list.
if (fChild) {
 r.aAcuPointEachSection= XACAcuPointEachSection.Copy(a.aAcuPointEachSection, fIDX, fChild);
}

return r;
}

public static ObservableCollection<XACAcuPointEachChapter> Copy (ObservableCollection<XACAcuPointEachChapter> aList, bool fIDX, bool fChild)
{
if (aList==null) return (null);
ObservableCollection<XACAcuPointEachChapter> r= new ObservableCollection<XACAcuPointEachChapter>();
foreach (XACAcuPointEachChapter a in aList) {
 r.Add(Copy(a, fIDX, fChild));
}
return r;
}

public static void CheckData(string sFile, XACAcuPointEachChapter a, bool fChild)
{
// Only the code, name and content fields are checked at this level.
if (a.PointEachChapter == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPointEachChapter.PointEachChapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.PointEachChapterName == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPointEachChapter.PointEachChapterName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.PointEachChapterContent == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPointEachChapter.PointEachChapterContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}

// With fChild, checking descends to the sections, whose collection overload ignores a null list,
// and from there to the subsections.
if (fChild) {
	XACAcuPointEachSection.CheckData(sFile, a.aAcuPointEachSection, fChild);
}
}

public static void CheckData(string sFile, ObservableCollection<XACAcuPointEachChapter> aList, bool fChild)
{
	if (aList == null) return;

	foreach (XACAcuPointEachChapter r in aList) {
		 CheckData(sFile, r, fChild);
	}
}

public string GetName() { 
	// Returns the chapter name, not the PointEachChapter code.
	return (this.PointEachChapterName); 
} 

public string  GetIdxName() 
{
return "AcuPointEachChapter: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + PointEachChapterName;
} 

public string GetIdxParent() 
{
return "AcuPointEachChapter:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
} 

public string GetHeaderStr() 
{
// The header carries both code and name. Example: IDX 4, parent -1, source -1, code "C1" and name
// "N" give "4: -1: -1: C1: N".
return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + PointEachChapter + ": " + PointEachChapterName;
} 

public static void ResetIdx (XACAcuPointEachChapter a)
{
if (a == null) return;

// There is no fChild test here, so resetting a chapter always reaches every section and, through
// them, their subsection collections.
a.IDX= -1;

// A null section list is skipped inside XACAcuPointEachSection.ResetIdxAll.
XACAcuPointEachSection.ResetIdxAll(a.aAcuPointEachSection);
}

public static void ResetIdxAll (ObservableCollection<XACAcuPointEachChapter> aList)
{
	// A null list is ignored; each chapter and its whole subtree gets IDX -1.
	if (aList == null) return;

	foreach (XACAcuPointEachChapter r in aList) {
		 ResetIdx(r);
	}
}

} //XACAcuPointEachChapter
///////////////////////////////////////////////////////////////////////////////
public class XACAcuPointEachSection: IBase
{  //all IDs are document specifics

/// <summary>
/// Uses auto-properties like the leaf types. IDX stays 0 after construction until loaded or reset.
/// </summary>
public int			    IDX		                {get; set;}	//auto incremented by dB
public int              XSource_IDX             {get; set;} //Interface Consistency Keeping in 2026/01/01

public int              XParent_IDX             {get; set;}
public string           XParent_TBL             {get; set;}
public string           XParent_OBJ             {get; set;}
public DateTime?	    XCreateTime		        {get; set;}
public DateTime?	    XTime		            {get; set;}
public string		    XOwner		            {get; set;}
public int			    XReadPrvg               {get; set;}
public int			    XWritePrvg		        {get; set;}
public int			    XCurrent		        {get; set;}
public int			    XStatus		            {get; set;}

/// <summary>
/// CheckData tests the section code, name and content; the picture and video names are only copied.
/// </summary>
public string        PointEachSection            {get; set;}
public string        PointEachSectionName        {get; set;}
public string        PointEachSectionContent     {get; set;}
public string        PointEachSectionPictureFile {get; set;}
public string        PointEachSectionVideoFile   {get; set;}

/// <summary>
/// Child collection of subsection records. The constructor leaves it null, and Copy sets it only
/// when fChild is true.
/// </summary>
public ObservableCollection<XACAcuPointEachSubSection> aAcuPointEachSubSection	{get; set;}

//geenral constructor
public XACAcuPointEachSection()
{
XSource_IDX= -1;		//요소 생성 비교 확인키에 대한 처리 일관성 유지, new 옵젝으로 일관성 유지 => 2026/01/01
XParent_IDX = -1;
// Defaults name the chapter table and type as parent, matching the chapter class that holds
// sections in its collection.
XParent_TBL = "AcuPointEachChapter";
XParent_OBJ = "ACAcuPointEachChapter";
XCreateTime= DateTime.Now;
XTime= DateTime.Now;
XOwner= "System";
XReadPrvg= (int)Prvg.Guest;
XWritePrvg= (int)Prvg.Master;
XCurrent= (int)Current.Cur;
XStatus= (int)Status.Ready;
}
//static copy constructor
public static XACAcuPointEachSection Copy (XACAcuPointEachSection a, bool fIDX, bool fChild)
{
XACAcuPointEachSection r= new XACAcuPointEachSection();

// The same IDX rule as the other types applies: it is copied only with fIDX, otherwise it is 0.
if (fIDX) r.IDX= a.IDX;
r.XSource_IDX= a.XSource_IDX;		//     2026/01/01 Add

r.XParent_IDX = a.XParent_IDX;
r.XParent_TBL= a.XParent_TBL;
r.XParent_OBJ= a.XParent_OBJ;
r.XCreateTime = a.XCreateTime;
r.XTime= a.XTime;
r.XOwner= a.XOwner;
r.XReadPrvg= a.XReadPrvg;
r.XWritePrvg= a.XWritePrvg;
r.XCurrent= a.XCurrent;
r.XStatus= a.XStatus;

r.PointEachSection= a.PointEachSection;
r.PointEachSectionName= a.PointEachSectionName;
r.PointEachSectionContent= a.PointEachSectionContent;
r.PointEachSectionPictureFile= a.PointEachSectionPictureFile;
r.PointEachSectionVideoFile= a.PointEachSectionVideoFile;

if (fChild) {
  // With fChild, the subsection list is copied through the subsection type's collection Copy with
  // the same flags; otherwise the field stays null.
  r.aAcuPointEachSubSection= XACAcuPointEachSubSection.Copy(a.aAcuPointEachSubSection, fIDX, fChild);
}

return r;
}

public static ObservableCollection<XACAcuPointEachSection> Copy (ObservableCollection<XACAcuPointEachSection> aList, bool fIDX, bool fChild)
{
// A null list gives null, an empty list gives an empty collection, and order is preserved.
if (aList==null) return (null);
ObservableCollection<XACAcuPointEachSection> r= new ObservableCollection<XACAcuPointEachSection>();
foreach (XACAcuPointEachSection a in aList) {
 r.Add(Copy(a, fIDX, fChild));
}
return r;
}

public static void CheckData(string sFile, XACAcuPointEachSection a, bool fChild)
{
// Each null field among code, name and content produces its own ERROR line; nothing is changed.
if (a.PointEachSection == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPointEachSection.PointEachSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.PointEachSectionName == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPointEachSection.PointEachSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}
if (a.PointEachSectionContent == null)	{
	Console.WriteLine("ERROR: {0} ACAcuPointEachSection.PointEachSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
}

if (fChild) {
	// Descends to subsection checks only when fChild is true.
	XACAcuPointEachSubSection.CheckData(sFile, a.aAcuPointEachSubSection, fChild);
}
}

public static void CheckData(string sFile, ObservableCollection<XACAcuPointEachSection> aList, bool fChild)
{
	// A null list is ignored, which lets a chapter with no sections pass its recursive check.
	if (aList == null) return;

	foreach (XACAcuPointEachSection r in aList) {
		 CheckData(sFile, r, fChild);
	}
}

public string GetName() { 
	// Returns the section name, which may be null.
	return (this.PointEachSectionName); 
} 

public string  GetIdxName() 
{
return "AcuPointEachSection: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + PointEachSectionName;
} 

public string GetIdxParent() 
{
return "AcuPointEachSection:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
} 

public string GetHeaderStr() 
{
// Example: IDX 9, parent 4, source -1, code "S2" and name "M" give "9: 4: -1: S2: M".
return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + PointEachSection + ": " + PointEachSectionName;
} 

public static void ResetIdx (XACAcuPointEachSection a)
{
if (a == null) return;

// The section is marked -1 first, then its subsection collection is handed on to be reset, whether
// or not it is null.
a.IDX= -1;

XACAcuPointEachSubSection.ResetIdxAll(a.aAcuPointEachSubSection);
}

public static void ResetIdxAll (ObservableCollection<XACAcuPointEachSection> aList)
{
	// A null list is skipped; otherwise every section and its subsections are reset in order.
	if (aList == null) return;

	foreach (XACAcuPointEachSection r in aList) {
		 ResetIdx(r);
	}
}

} //XACAcuPointEachSection
///////////////////////////////////////////////////////////////////////////////
#endregion
} //namespace Com.Torvilio.Acupuncture_WCF
#pragma warning restore 1591
