/*
 * Defines five plain data records for two trees: cure-type parts that own sub-parts, which own
 * keys, and overview chapters that own sections, which own subsections. Each record carries the
 * same bookkeeping fields (own, source and parent index, parent table and object names, times,
 * owner, privileges, current and status flags) plus its own sequence, name, content and media file
 * fields. Each class offers static Copy, CheckData and ResetIdx helpers in a single-item form and
 * a collection form. The collection form loops over the single form, and the single form calls the
 * child class's collection form, so one call on a top-level list descends through every level it
 * reaches.
 */
namespace Com.Torvilio.Acupuncture_WCF
{
    using WelnoLio.CoreVM; //IBase
    using System;
    using System.Collections.Generic; //IList
    using System.Collections.ObjectModel;

    //==========================================================================
    //AcuCureTypePart Data Structures

    public class XACAcuCureTypePart : IBase
    {
        /// <summary>
        /// The record's own index. ResetIdx sets it to -1. Copy carries it over only when fIDX is
        /// true; otherwise it stays at the int default 0, because the constructor never sets it.
        /// </summary>
        public int IDX { get; set; }
        /// <summary>
        /// Starts at -1 from the constructor and Copy always carries it over. It is the third value
        /// in the GetIdxName, GetIdxParent and GetHeaderStr strings.
        /// </summary>
        public int XSource_IDX { get; set; }
        /// <summary>
        /// Parent's index, -1 until set. CheckData prints it in every null-field message so the
        /// faulty record can be located.
        /// </summary>
        public int XParent_IDX { get; set; }
        /// <summary>
        /// Defaults to "AcuCureTypeSubSection" from the constructor. XParent_OBJ holds the matching
        /// object name that CheckData prints.
        /// </summary>
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        /// <summary>
        /// Both timestamps get DateTime.Now in the constructor, but Copy overwrites them with the
        /// source's values, so a copy keeps the original times.
        /// </summary>
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        /// <summary>
        /// Read and write privileges are stored as ints cast from the Prvg enum, defaulting to
        /// Guest for reading and Master for writing.
        /// </summary>
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        /// <summary>
        /// Current and Status flags are stored as ints cast from the Current and Status enums,
        /// defaulting to Cur and Ready.
        /// </summary>
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        //非 Primary Key,外來鍵或其他重要欄位互相參照(可為 null)
        public string CureTypePartSeq { get; set; }
        /// <summary>
        /// Seq, Name and Content are the three fields CheckData reports when null; the picture and
        /// video file fields are never checked.
        /// </summary>
        public string CureTypePartName { get; set; }
        public string CureTypePartContent { get; set; }
        public string CureTypePartPictureFile { get; set; }
        public string CureTypePartVideoFile { get; set; }

        /// <summary>
        /// Child sub-parts. The constructor leaves this null, and Copy fills it only when fChild is
        /// true, so a shallow copy has no child list at all rather than an empty one.
        /// </summary>
        public ObservableCollection<XACAcuCureTypeSubPart> aAcuCureTypeSubPart { get; set; }
        //End Data Structures

        public XACAcuCureTypePart()
        {
            // IDX is not set here, so a new record starts with IDX 0 while its source and parent
            // indexes start at -1.
            XSource_IDX = -1;
            XParent_IDX = -1;

            // Default parent names for a part; Copy overwrites both with the source's values.
            XParent_TBL = "AcuCureTypeSubSection";
            XParent_OBJ = "ACAcuCureTypeSubSection";

            // DateTime.Now is read twice, so XCreateTime and XTime on a fresh record may differ by
            // a few ticks.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            // Every new record is owned by "System" until a caller changes XOwner.
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// Builds a new part field by field. Strings are assigned by reference, but .NET strings
        /// are immutable, so changing one on the copy means assigning a new string and does not
        /// touch the source. The child list is never shared: with fChild it is rebuilt by the child
        /// Copy, and without it it stays null. a must not be null, since every line reads from it.
        /// </summary>
        public static XACAcuCureTypePart Copy(XACAcuCureTypePart a, bool fIDX, bool fChild) 
        { 
            XACAcuCureTypePart b = new XACAcuCureTypePart(); 
            // With fIDX false the copy keeps IDX 0 from the default, not -1. Call ResetIdx
            // afterwards if -1 is wanted.
            if (fIDX) b.IDX = a.IDX; 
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

            b.CureTypePartSeq = a.CureTypePartSeq; 
            b.CureTypePartName = a.CureTypePartName; 
            b.CureTypePartContent = a.CureTypePartContent; 
            b.CureTypePartPictureFile = a.CureTypePartPictureFile; 
            b.CureTypePartVideoFile = a.CureTypePartVideoFile; 
            // fChild is passed down unchanged, so true copies every level below. The child Copy
            // returns null for a null source list, so a part without sub-parts gets a null list,
            // not an empty one.
            if (fChild) 
            { 
                b.aAcuCureTypeSubPart = XACAcuCureTypeSubPart.Copy(a.aAcuCureTypeSubPart, fIDX, fChild); 
            } 
            return b; 
        }

        /// <summary>
        /// Returns null for a null list and an empty collection for an empty one; otherwise it
        /// copies each item in order with the same flags. A null element inside the list makes the
        /// single-item Copy throw NullReferenceException.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypePart> Copy(ObservableCollection<XACAcuCureTypePart> aList, bool fIDX, bool fChild) 
        { 
            if (aList == null) return null; 
            ObservableCollection<XACAcuCureTypePart> a = new ObservableCollection<XACAcuCureTypePart>(); 
            foreach (XACAcuCureTypePart x in aList) 
            { 
                a.Add(XACAcuCureTypePart.Copy(x, fIDX, fChild)); 
            } 
            return a; 
        }

        /// <summary>
        /// Writes one console line for each of Seq, Name and Content that is null, then checks the
        /// sub-parts when fChild is true; it neither throws nor changes the record. Example: sFile
        /// "data.txt", IDX 5, XParent_IDX 2 and a null Name print "ERROR: data.txt
        /// ACAcuCureTypePart.CureTypePartName is null. =&gt; IDX:5 XParent_IDX:2
        /// XParent_OBJ:ACAcuCureTypeSubSection". a itself must not be null.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCureTypePart a, bool fChild)
        {
            if (a.CureTypePartSeq == null) { Console.WriteLine("ERROR: {0} ACAcuCureTypePart.CureTypePartSeq is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }
            if (a.CureTypePartName == null) { Console.WriteLine("ERROR: {0} ACAcuCureTypePart.CureTypePartName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }
            if (a.CureTypePartContent == null) { Console.WriteLine("ERROR: {0} ACAcuCureTypePart.CureTypePartContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }

            // A null child list is fine here, because the sub-part collection overload returns at
            // once on null.
            if (fChild)
            {
                XACAcuCureTypeSubPart.CheckData(sFile, a.aAcuCureTypeSubPart, fChild);
            }
        }

        /// <summary>
        /// Skips a null list silently. Each element goes to the single-item overload, which needs
        /// the element to be non-null.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XACAcuCureTypePart> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuCureTypePart a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        /// Returns the name as it is, which may be null.
        /// </summary>
        public string GetName()
        {
            return CureTypePartName;
        }

        /// <summary>
        /// Joins the type label, IDX, parent index, source index and name. IDX 7, XParent_IDX 3,
        /// XSource_IDX -1 and name "Head" give "AcuCureTypePart: 7: 3: -1: Head"; a null name adds
        /// nothing.
        /// </summary>
        public string GetIdxName()
        {
            return "AcuCureTypePart: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + CureTypePartName;
        }

        /// <summary>
        /// Same as GetIdxName but without the name and with no space after the first colon: IDX 7,
        /// parent 3, source -1 gives "AcuCureTypePart:7: 3: -1".
        /// </summary>
        public string GetIdxParent()
        {
            return "AcuCureTypePart:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        /// <summary>
        /// Unlike the sub-part and key versions, this ends with Seq only and leaves out the name:
        /// IDX 7, parent 3, source -1, Seq "01" gives "7: 3: -1: 01".
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + CureTypePartSeq;
        }

        /// <summary>
        /// Sets IDX to -1 on the part and on every descendant. Unlike Copy, it takes no flag and
        /// always descends into the children. A null part is ignored.
        /// </summary>
        public static void ResetIdx(XACAcuCureTypePart a)
        {
            if (a == null) return;
            //Reset Primary Field to -1
            a.IDX = -1;
            //Reset Child Structures
            XACAcuCureTypeSubPart.ResetIdxAll(a.aAcuCureTypeSubPart);
        }

        /// <summary>
        /// Null-safe on the list; a null element is also skipped, because ResetIdx checks for null.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuCureTypePart> aList)
        {
            if (aList == null) return;
            foreach (XACAcuCureTypePart a in aList)
            {
                ResetIdx(a);
            }
        }
    } //End XACAcuCureTypePart
    //==========================================================================
    //AcuCureTypeSubPart Data Structures

    public class XACAcuCureTypeSubPart : IBase
    {
        /// <summary>
        /// Same bookkeeping fields and defaults as the part record, except that the default parent
        /// names point to the part level.
        /// </summary>
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        //非 Primary Key,外來鍵或其他重要欄位互相參照(可為 null)
        public string CureTypeSubPartSeq { get; set; }
        public string CureTypeSubPartName { get; set; }
        public string CureTypeSubPartContent { get; set; }
        public string CureTypeSubPartPictureFile { get; set; }
        public string CureTypeSubPartVideoFile { get; set; }

        /// <summary>
        /// Child keys; null until assigned, or filled by Copy when fChild is true.
        /// </summary>
        public ObservableCollection<XACAcuCureTypeKey> aAcuCureTypeKey { get; set; }
        //End Data Structures

        public XACAcuCureTypeSubPart()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;

            // A sub-part's default parent is the part level, matching the child list held by
            // XACAcuCureTypePart.
            XParent_TBL = "AcuCureTypePart";
            XParent_OBJ = "ACAcuCureTypePart";

            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// Same field-by-field copy as the part version. With fChild the keys are copied too, and
        /// because the key Copy ignores fChild, the recursion stops there.
        /// </summary>
        public static XACAcuCureTypeSubPart Copy(XACAcuCureTypeSubPart a, bool fIDX, bool fChild) 
        { 
            XACAcuCureTypeSubPart b = new XACAcuCureTypeSubPart(); 
            if (fIDX) b.IDX = a.IDX; 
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

            b.CureTypeSubPartSeq = a.CureTypeSubPartSeq; 
            b.CureTypeSubPartName = a.CureTypeSubPartName; 
            b.CureTypeSubPartContent = a.CureTypeSubPartContent; 
            b.CureTypeSubPartPictureFile = a.CureTypeSubPartPictureFile; 
            b.CureTypeSubPartVideoFile = a.CureTypeSubPartVideoFile; 
            if (fChild) 
            { 
                // A null key list in the source gives a null list in the copy.
                b.aAcuCureTypeKey = XACAcuCureTypeKey.Copy(a.aAcuCureTypeKey, fIDX, fChild); 
            } 
            return b; 
        }

        /// <summary>
        /// Null in gives null out, and empty in gives an empty collection out. Each element must be
        /// non-null.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeSubPart> Copy(ObservableCollection<XACAcuCureTypeSubPart> aList, bool fIDX, bool fChild) 
        { 
            if (aList == null) return null; 
            ObservableCollection<XACAcuCureTypeSubPart> a = new ObservableCollection<XACAcuCureTypeSubPart>(); 
            foreach (XACAcuCureTypeSubPart x in aList) 
            { 
                a.Add(XACAcuCureTypeSubPart.Copy(x, fIDX, fChild)); 
            } 
            return a; 
        }

        /// <summary>
        /// Logs a null Seq, Name or Content for a sub-part with the same message layout, then
        /// checks the keys when fChild is true; nothing is thrown.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCureTypeSubPart a, bool fChild)
        {
            if (a.CureTypeSubPartSeq == null) { Console.WriteLine("ERROR: {0} ACAcuCureTypeSubPart.CureTypeSubPartSeq is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }
            if (a.CureTypeSubPartName == null) { Console.WriteLine("ERROR: {0} ACAcuCureTypeSubPart.CureTypeSubPartName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }
            if (a.CureTypeSubPartContent == null) { Console.WriteLine("ERROR: {0} ACAcuCureTypeSubPart.CureTypeSubPartContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }

            if (fChild)
            {
                XACAcuCureTypeKey.CheckData(sFile, a.aAcuCureTypeKey, fChild);
            }
        }

        /// <summary>
        /// Ignores a null list and checks each sub-part in order, passing fChild on.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XACAcuCureTypeSubPart> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuCureTypeSubPart a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return CureTypeSubPartName;
        }

        public string GetIdxName()
        {
            // IDX 4, parent 7, source -1 and name "Arm" give "AcuCureTypeSubPart: 4: 7: -1: Arm".
            return "AcuCureTypeSubPart: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + CureTypeSubPartName;
        }

        public string GetIdxParent()
        {
            return "AcuCureTypeSubPart:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        /// <summary>
        /// Unlike the part version, this appends both Seq and name: IDX 4, parent 7, source -1, Seq
        /// "02", name "Arm" gives "4: 7: -1: 02: Arm".
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + CureTypeSubPartSeq + ": " + CureTypeSubPartName;
        }

        /// <summary>
        /// Sets IDX to -1 and then resets every key below it; a null sub-part is ignored.
        /// </summary>
        public static void ResetIdx(XACAcuCureTypeSubPart a)
        {
            if (a == null) return;
            //Reset Primary Field to -1
            a.IDX = -1;
            //Reset Child Structures
            XACAcuCureTypeKey.ResetIdxAll(a.aAcuCureTypeKey);
        }

        public static void ResetIdxAll(ObservableCollection<XACAcuCureTypeSubPart> aList)
        {
            if (aList == null) return;
            foreach (XACAcuCureTypeSubPart a in aList)
            {
                ResetIdx(a);
            }
        }
    } //End XACAcuCureTypeSubPart
    //==========================================================================
    //AcuCureTypeKey Data Structures

    public class XACAcuCureTypeKey : IBase
    {
        /// <summary>
        /// Leaf record: the same bookkeeping fields, but no child collection.
        /// </summary>
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        //非 Primary Key,外來鍵或其他重要欄位互相參照(可為 null)
        public string CureTypeKeySeq { get; set; }
        public string CureTypeKeyName { get; set; }
        public string CureTypeKeyContent { get; set; }
        public string CureTypeKeyPictureFile { get; set; }
        public string CureTypeKeyVideoFile { get; set; }
        //End Data Structures

        public XACAcuCureTypeKey()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;

            // Default parent names point to the sub-part level.
            XParent_TBL = "AcuCureTypeSubPart";
            XParent_OBJ = "ACAcuCureTypeSubPart";

            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// Copies every field. fChild is accepted to match the other Copy signatures, but there is
        /// nothing below a key to copy.
        /// </summary>
        public static XACAcuCureTypeKey Copy(XACAcuCureTypeKey a, bool fIDX, bool fChild) 
        { 
            XACAcuCureTypeKey b = new XACAcuCureTypeKey(); 
            if (fIDX) b.IDX = a.IDX; 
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

            b.CureTypeKeySeq = a.CureTypeKeySeq; 
            b.CureTypeKeyName = a.CureTypeKeyName; 
            b.CureTypeKeyContent = a.CureTypeKeyContent; 
            b.CureTypeKeyPictureFile = a.CureTypeKeyPictureFile; 
            b.CureTypeKeyVideoFile = a.CureTypeKeyVideoFile; 
            return b; 
        }

        /// <summary>
        /// A null list gives null. fChild is passed through to the single copy, where it has no
        /// effect.
        /// </summary>
        public static ObservableCollection<XACAcuCureTypeKey> Copy(ObservableCollection<XACAcuCureTypeKey> aList, bool fIDX, bool fChild) 
        { 
            if (aList == null) return null; 
            ObservableCollection<XACAcuCureTypeKey> a = new ObservableCollection<XACAcuCureTypeKey>(); 
            foreach (XACAcuCureTypeKey x in aList) 
            { 
                a.Add(XACAcuCureTypeKey.Copy(x, fIDX, fChild)); 
            } 
            return a; 
        }

        /// <summary>
        /// Only the three null checks are logged; fChild has no effect, since keys have no
        /// children.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCureTypeKey a, bool fChild)
        {
            if (a.CureTypeKeySeq == null) { Console.WriteLine("ERROR: {0} ACAcuCureTypeKey.CureTypeKeySeq is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }
            if (a.CureTypeKeyName == null) { Console.WriteLine("ERROR: {0} ACAcuCureTypeKey.CureTypeKeyName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }
            if (a.CureTypeKeyContent == null) { Console.WriteLine("ERROR: {0} ACAcuCureTypeKey.CureTypeKeyContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcuCureTypeKey> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuCureTypeKey a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return CureTypeKeyName;
        }

        public string GetIdxName()
        {
            return "AcuCureTypeKey: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + CureTypeKeyName;
        }
        public string GetIdxParent()
        {
            return "AcuCureTypeKey:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        public string GetHeaderStr()
        {
            // IDX 9, parent 4, source -1, Seq "03" and name "Point" give "9: 4: -1: 03: Point".
            return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + CureTypeKeySeq + ": " + CureTypeKeyName;
        }

        /// <summary>
        /// Only IDX is reset, because there are no children to walk.
        /// </summary>
        public static void ResetIdx(XACAcuCureTypeKey a)
        {
            if (a == null) return;
            //Reset Primary Field to -1
            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XACAcuCureTypeKey> aList)
        {
            if (aList == null) return;
            foreach (XACAcuCureTypeKey a in aList)
            {
                ResetIdx(a);
            }
        }
    } //End XACAcuCureTypeKey
    //==========================================================================
    //AcuOverViewChapter Data Structures

    public class XACAcuOverViewChapter : IBase
    {
        /// <summary>
        /// Top record of the overview tree. It has the same bookkeeping fields, and a field named
        /// OverViewChapter takes the place of the Seq field.
        /// </summary>
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        //非 Primary Key,外來鍵或其他重要欄位互相參照(可為 null)
        public string OverViewChapter { get; set; }
        public string OverViewChapterName { get; set; }
        public string OverViewChapterContent { get; set; }
        public string OverViewChapterPictureFile { get; set; }
        public string OverViewChapterVideoFile { get; set; }
        /// <summary>
        /// Sections of this chapter; null unless assigned or copied with fChild true.
        /// </summary>
        public ObservableCollection<XACAcuOverViewSection> aAcuOverViewSection { get; set; }
        //End Data Structures

        public XACAcuOverViewChapter()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;

            // Both parent names are set to empty strings rather than to a table name, so CheckData
            // messages for chapters show nothing after "XParent_OBJ:".
            XParent_TBL = "";
            XParent_OBJ = "";

            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// Same copy rules as the other records: IDX is copied only with fIDX, sections only with
        /// fChild, and a null section list stays null.
        /// </summary>
        public static XACAcuOverViewChapter Copy(XACAcuOverViewChapter a, bool fIDX, bool fChild) 
        { 
            XACAcuOverViewChapter b = new XACAcuOverViewChapter(); 
            if (fIDX) b.IDX = a.IDX; 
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

            b.OverViewChapter = a.OverViewChapter; 
            b.OverViewChapterName = a.OverViewChapterName; 
            b.OverViewChapterContent = a.OverViewChapterContent; 
            b.OverViewChapterPictureFile = a.OverViewChapterPictureFile; 
            b.OverViewChapterVideoFile = a.OverViewChapterVideoFile; 
            if (fChild) 
            { 
                b.aAcuOverViewSection = XACAcuOverViewSection.Copy(a.aAcuOverViewSection, fIDX, fChild); 
            } 
            return b; 
        }

        public static ObservableCollection<XACAcuOverViewChapter> Copy(ObservableCollection<XACAcuOverViewChapter> aList, bool fIDX, bool fChild) 
        { 
            if (aList == null) return null; 
            ObservableCollection<XACAcuOverViewChapter> a = new ObservableCollection<XACAcuOverViewChapter>(); 
            foreach (XACAcuOverViewChapter x in aList) 
            { 
                a.Add(XACAcuOverViewChapter.Copy(x, fIDX, fChild)); 
            } 
            return a; 
        }

        /// <summary>
        /// Checks OverViewChapter, Name and Content for null and logs each one, then checks the
        /// sections when fChild is true.
        /// </summary>
        public static void CheckData(string sFile, XACAcuOverViewChapter a, bool fChild)
        {
            if (a.OverViewChapter == null) { Console.WriteLine("ERROR: {0} ACAcuOverViewChapter.OverViewChapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }
            if (a.OverViewChapterName == null) { Console.WriteLine("ERROR: {0} ACAcuOverViewChapter.OverViewChapterName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }
            if (a.OverViewChapterContent == null) { Console.WriteLine("ERROR: {0} ACAcuOverViewChapter.OverViewChapterContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }

            if (fChild)
            {
                XACAcuOverViewSection.CheckData(sFile, a.aAcuOverViewSection, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcuOverViewChapter> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuOverViewChapter a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return OverViewChapterName;
        }

        public string GetIdxName()
        {
            // IDX 1, parent -1, source -1 and name "Intro" give "AcuOverViewChapter: 1: -1: -1:
            // Intro".
            return "AcuOverViewChapter: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + OverViewChapterName;
        }
        public string GetIdxParent()
        {
            return "AcuOverViewChapter:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        public string GetHeaderStr()
        {
            // Appends both the chapter field and the name, like the sub-part and key versions.
            return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + OverViewChapter + ": " + OverViewChapterName;
        }

        /// <summary>
        /// Resets the chapter and, through the section's ResetIdxAll, every section below it.
        /// </summary>
        public static void ResetIdx(XACAcuOverViewChapter a)
        {
            if (a == null) return;
            //Reset Primary Field to -1
            a.IDX = -1;
            //Reset Child Structures
            XACAcuOverViewSection.ResetIdxAll(a.aAcuOverViewSection);
        }

        public static void ResetIdxAll(ObservableCollection<XACAcuOverViewChapter> aList)
        {
            if (aList == null) return;
            foreach (XACAcuOverViewChapter a in aList)
            {
                ResetIdx(a);
            }
        }
    } //End XACAcuOverViewChapter
    //==========================================================================
    //AcuOverViewSection Data Structures

    public class XACAcuOverViewSection : IBase
    {
        /// <summary>
        /// Middle record of the overview tree: the child of a chapter and the parent of
        /// subsections.
        /// </summary>
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        //非 Primary Key,外來鍵或其他重要欄位互相參照(可為 null)
        public string OverViewSection { get; set; }
        public string OverViewSectionName { get; set; }
        public string OverViewSectionContent { get; set; }
        public string OverViewSectionPictureFile { get; set; }
        public string OverViewSectionVideoFile { get; set; }

        /// <summary>
        /// Subsections. This list is handed to the subsection class's Copy, CheckData and
        /// ResetIdxAll.
        /// </summary>
        public ObservableCollection<XACAcuOverViewSubSection> aAcuOverViewSubSection { get; set; }
        //End Data Structures

        public XACAcuOverViewSection()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;

            // Default parent names point to the chapter level.
            XParent_TBL = "AcuOverViewChapter";
            XParent_OBJ = "ACAcuOverViewChapter";

            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// Same copy rules as the chapter; with fChild, the subsection list is built by
        /// XACAcuOverViewSubSection.Copy.
        /// </summary>
        public static XACAcuOverViewSection Copy(XACAcuOverViewSection a, bool fIDX, bool fChild) 
        { 
            XACAcuOverViewSection b = new XACAcuOverViewSection(); 
            if (fIDX) b.IDX = a.IDX; 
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

            b.OverViewSection = a.OverViewSection; 
            b.OverViewSectionName = a.OverViewSectionName; 
            b.OverViewSectionContent = a.OverViewSectionContent; 
            b.OverViewSectionPictureFile = a.OverViewSectionPictureFile; 
            b.OverViewSectionVideoFile = a.OverViewSectionVideoFile; 
            if (fChild) 
            { 
                b.aAcuOverViewSubSection = XACAcuOverViewSubSection.Copy(a.aAcuOverViewSubSection, fIDX, fChild); 
            } 
            return b; 
        }

        public static ObservableCollection<XACAcuOverViewSection> Copy(ObservableCollection<XACAcuOverViewSection> aList, bool fIDX, bool fChild) 
        { 
            if (aList == null) return null; 
            ObservableCollection<XACAcuOverViewSection> a = new ObservableCollection<XACAcuOverViewSection>(); 
            foreach (XACAcuOverViewSection x in aList) 
            { 
                a.Add(XACAcuOverViewSection.Copy(x, fIDX, fChild)); 
            } 
            return a; 
        }

        /// <summary>
        /// Logs a null OverViewSection, Name or Content, and hands the subsections to their own
        /// check when fChild is true.
        /// </summary>
        public static void CheckData(string sFile, XACAcuOverViewSection a, bool fChild)
        {
            if (a.OverViewSection == null) { Console.WriteLine("ERROR: {0} ACAcuOverViewSection.OverViewSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }
            if (a.OverViewSectionName == null) { Console.WriteLine("ERROR: {0} ACAcuOverViewSection.OverViewSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }
            if (a.OverViewSectionContent == null) { Console.WriteLine("ERROR: {0} ACAcuOverViewSection.OverViewSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", new object[] { sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ }); }

            if (fChild)
            {
                XACAcuOverViewSubSection.CheckData(sFile, a.aAcuOverViewSubSection, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcuOverViewSection> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuOverViewSection a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return OverViewSectionName;
        }

        public string GetIdxName()
        {
            return "AcuOverViewSection: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + OverViewSectionName;
        }
        public string GetIdxParent()
        {
            return "AcuOverViewSection:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        public string GetHeaderStr()
        {
            // Like the part version, this ends with the section field only and no name: IDX 2,
            // parent 1, source -1, field "1.1" gives "2: 1: -1: 1.1".
            return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + OverViewSection;
        }

        /// <summary>
        /// Sets IDX to -1 and passes the subsection list on to
        /// XACAcuOverViewSubSection.ResetIdxAll.
        /// </summary>
        public static void ResetIdx(XACAcuOverViewSection a)
        {
            if (a == null) return;
            //Reset Primary Field to -1
            a.IDX = -1;
            //Reset Child Structures
            XACAcuOverViewSubSection.ResetIdxAll(a.aAcuOverViewSubSection);
        }

        /// <summary>
        /// Ignores a null list and resets each section in order, so a whole chapter's sections can
        /// be cleared with one call.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuOverViewSection> aList)
        {
            if (aList == null) return;
            foreach (XACAcuOverViewSection a in aList)
            {
                ResetIdx(a);
            }
        }
    } //End XACAcuOverViewSection

} //End Namespace
