/*
 * Defines five linked record types that form a tree: chapter, section, subsection, part and
 * sub-part, where each level holds a list of the next and each sub-part holds a list of
 * XACAcu12PathKey. Every level repeats one pattern: a constructor that fills default bookkeeping
 * values, static Copy and CheckData methods that walk down the child lists by calling the next
 * level's matching list method with the same flags, string helpers for display, and ResetIdx
 * methods that set IDX to -1 across a whole subtree. A call made on a chapter list therefore
 * reaches every level below and ends at the XACAcu12PathKey methods of the same names. The classes
 * keep no static or shared state; all state lives in each instance's properties.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Acupuncture_WCF
{
    /// <summary>
    /// Top of the tree; unlike the levels below, its constructor leaves both parent names empty, so
    /// a fresh chapter names no parent type.
    /// </summary>
    public class XACAcu12PathChapter : IBase
    {
        // Idx
        public int IDX { get; set; }
        /// <summary>
        /// Both this and XParent_IDX start at -1 from the constructor, while IDX is left at the int
        /// default of 0 until something assigns it.
        /// </summary>
        public int XSource_IDX { get; set; }

        // Parent
        public int XParent_IDX { get; set; }
        /// <summary>
        /// Each lower level's constructor fills this and XParent_OBJ with the names of the level
        /// above; at this level they start empty.
        /// </summary>
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }

        // Data
        public DateTime? XCreateTime { get; set; }
        /// <summary>
        /// Both times are nullable, but the constructor fills them from two separate DateTime.Now
        /// reads, so they can differ by a few ticks.
        /// </summary>
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        /// <summary>
        /// Stored as plain ints; the constructor fills the privilege, current and status fields by
        /// casting members of Prvg, Current and Status, and any int can be assigned to them later.
        /// </summary>
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        // Data (Attribute)
        public string A12PathChapter { get; set; }
        public string A12PathChapterName { get; set; }
        public string A12PathChapterContent { get; set; }
        public string A12PathChapterPictureFile { get; set; }
        public string A12PathChapterVideoFile { get; set; }
        /// <summary>
        /// Copied by Copy but read by neither CheckData nor any of the string helpers.
        /// </summary>
        public int iSeq { get; set; }

        // Child
        public ObservableCollection<XACAcu12PathSection> aAcu12PathSection { get; set; }

        // Constuctor
        public XACAcu12PathChapter()
        {
            // IDX is not set here, so a new chapter has IDX 0, not the -1 that ResetIdx writes.
            XSource_IDX = -1;
            XParent_IDX = -1;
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

        // Init
        public static XACAcu12PathChapter Copy(XACAcu12PathChapter a, bool fIDX, bool fChild)
        {
            // The copy starts as a fresh instance, so every field the body does not overwrite
            // keeps the constructor's value: IDX stays 0 when fIDX is false, and the child list
            // stays null when fChild is false. The source a must not be null, since its fields are
            // read without a guard.
            XACAcu12PathChapter b = new XACAcu12PathChapter();
            if (fIDX) b.IDX = a.IDX;
            // Every other field, parent links included, is copied even when fIDX is false, so a
            // copy with a cleared IDX still points at the same parent as its source.
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            // The source's creation and edit times replace the DateTime.Now values the constructor
            // set, so a copy does not look newer than its source.
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            // String fields are copied by reference; .NET strings are immutable, so a later
            // assignment on either object does not show in the other.
            b.A12PathChapter = a.A12PathChapter;
            b.A12PathChapterName = a.A12PathChapterName;
            b.A12PathChapterContent = a.A12PathChapterContent;
            b.A12PathChapterPictureFile = a.A12PathChapterPictureFile;
            b.A12PathChapterVideoFile = a.A12PathChapterVideoFile;
            b.iSeq = a.iSeq;

            // fChild goes unchanged to every level below, so true copies the whole subtree down to
            // the XACAcu12PathKey lists, while false leaves b.aAcu12PathSection null rather than
            // sharing the source's list.
            if (fChild)
            {
                // fIDX is forwarded as well, so keeping or dropping IDX applies to every copied
                // descendant; a null child list comes back null from the list overload.
                b.aAcu12PathSection = XACAcu12PathSection.Copy(a.aAcu12PathSection, fIDX, fChild);
            }
            return b;
        }

        /// <summary>
        /// Copies each element in order into a new collection by calling the single-item Copy, so
        /// the result holds new objects, not the source's.
        /// </summary>
        public static ObservableCollection<XACAcu12PathChapter> Copy(ObservableCollection<XACAcu12PathChapter> aList, bool fIDX, bool fChild)
        {
            // A null list maps to null rather than to an empty collection, and an empty list gives
            // a new empty collection; a null element inside the list reaches the single-item Copy,
            // which reads its fields unguarded.
            if (aList == null) return null;
            else
            {
                ObservableCollection<XACAcu12PathChapter> a = new ObservableCollection<XACAcu12PathChapter>();
                foreach (XACAcu12PathChapter e in aList)
                {
                    a.Add(Copy(e, fIDX, fChild));
                }
                return a;
            }
        }

        /// <summary>
        /// Only reports, through Console.WriteLine: it does not throw on bad data, change the
        /// object or return a result, and it reads a without a null check.
        /// </summary>
        public static void CheckData(string sFile, XACAcu12PathChapter a, bool fChild)
        {
            // The three checks are independent, so one chapter can write up to three lines. For
            // example, with sFile "data.txt", only A12PathChapterName null, IDX 7 and the
            // constructor's parent defaults, the single line reads: ERROR: data.txt
            // ACAcu12PathChapter.A12PathChapterName is null. => IDX:7 XParent_IDX:-1 XParent_OBJ:
            if (a.A12PathChapter == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathChapter.A12PathChapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // Only null is reported; an empty string passes.
            if (a.A12PathChapterName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathChapter.A12PathChapterName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.A12PathChapterContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathChapter.A12PathChapterContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            // With fChild true the section list is checked and each section passes the same flag
            // down, so every level to XACAcu12PathKey is checked; a child list that was never set
            // is skipped by the list overload.
            if (fChild)
            {
                XACAcu12PathSection.CheckData(sFile, a.aAcu12PathSection, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcu12PathChapter> aList, bool fChild)
        {
            // A null list returns without output, which lets the parent level hand over a child
            // list that was never filled.
            if (aList == null) return;
            foreach (XACAcu12PathChapter a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        // Method
        public string GetName()
        {
            // May return null, since the name gets no default in the constructor.
            return A12PathChapterName;
        }

        public string GetIdxName()
        {
            // Joins the type label, IDX, XParent_IDX, XSource_IDX and name with ": ". IDX 5,
            // XParent_IDX 2, XSource_IDX -1 and name Intro give "Acu12PathChapter: 5: 2: -1:
            // Intro"; a null name adds nothing, as C# concatenation treats null as empty.
            return "Acu12PathChapter: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + A12PathChapterName;
        }

        public string GetIdxParent()
        {
            // Same numbers without the name, and with no space after the first colon: the values
            // above give "Acu12PathChapter:5: 2: -1".
            return "Acu12PathChapter:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            // No type label; the chapter code comes before the name, so IDX 5, XParent_IDX 2,
            // XSource_IDX -1, code C1 and name Intro give "5: 2: -1: C1: Intro".
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                 + ": " + A12PathChapter + ": " + A12PathChapterName;
        }

        // Reset idx
        public static void ResetIdx(XACAcu12PathChapter a)
        {
            // A null chapter is ignored, so the list overload can pass any entry through.
            if (a == null) return;
            // Only IDX changes; XSource_IDX and XParent_IDX keep their values, so children below
            // still carry the parent IDX they had before.
            a.IDX = -1;
            // Recurses without any flag, unlike Copy and CheckData, so the whole subtree down to
            // the XACAcu12PathKey lists gets IDX -1.
            XACAcu12PathSection.ResetIdxAll(a.aAcu12PathSection);
        }

        public static void ResetIdxAll(ObservableCollection<XACAcu12PathChapter> aList)
        {
            // Each element is reset in place, so the caller's own objects change rather than
            // copies.
            if (aList == null) return;
            foreach (XACAcu12PathChapter a in aList)
            {
                ResetIdx(a);
            }
        }

    }

    /// <summary>
    /// Second level; it has the chapter's layout, and its constructor names the chapter level as
    /// parent.
    /// </summary>
    public class XACAcu12PathSection : IBase
    {
        // Idx
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }

        // Parent
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }

        // Data
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        // Data (Attribute)
        public string A12PathSection { get; set; }
        public string A12PathSectionName { get; set; }
        public string A12PathSectionContent { get; set; }
        public string A12PathSectionPictureFile { get; set; }
        public string A12PathSectionVideoFile { get; set; }
        public int iSeq { get; set; }

        // Child
        public ObservableCollection<XACAcu12PathSubSection> aAcu12PathSubSection { get; set; }

        // Constuctor
        public XACAcu12PathSection()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // These defaults name the level above; the OBJ form carries the same AC prefix that
            // CheckData prints, the TBL form does not.
            XParent_TBL = "Acu12PathChapter";
            XParent_OBJ = "ACAcu12PathChapter";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        // Init
        public static XACAcu12PathSection Copy(XACAcu12PathSection a, bool fIDX, bool fChild)
        {
            // Follows the chapter's Copy step for step: IDX stays 0 unless fIDX is set, and the
            // subsection list is built only when fChild is true.
            XACAcu12PathSection b = new XACAcu12PathSection();
            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            // The source's parent names overwrite the constructor defaults, so a copy keeps
            // whatever parent its source named.
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.A12PathSection = a.A12PathSection;
            b.A12PathSectionName = a.A12PathSectionName;
            b.A12PathSectionContent = a.A12PathSectionContent;
            b.A12PathSectionPictureFile = a.A12PathSectionPictureFile;
            b.A12PathSectionVideoFile = a.A12PathSectionVideoFile;
            b.iSeq = a.iSeq;

            if (fChild)
            {
                // Hands both flags on to XACAcu12PathSubSection.Copy, which continues the same
                // walk one level lower.
                b.aAcu12PathSubSection = XACAcu12PathSubSection.Copy(a.aAcu12PathSubSection, fIDX, fChild);
            }
            return b;
        }

        public static ObservableCollection<XACAcu12PathSection> Copy(ObservableCollection<XACAcu12PathSection> aList, bool fIDX, bool fChild)
        {
            // Null stays null; otherwise a new list of new sections in source order.
            if (aList == null) return null;
            else
            {
                ObservableCollection<XACAcu12PathSection> a = new ObservableCollection<XACAcu12PathSection>();
                foreach (XACAcu12PathSection e in aList)
                {
                    a.Add(Copy(e, fIDX, fChild));
                }
                return a;
            }
        }

        public static void CheckData(string sFile, XACAcu12PathSection a, bool fChild)
        {
            // Same three null checks as the chapter level, labelled with the section type so the
            // output shows which level the empty field belongs to.
            if (a.A12PathSection == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathSection.A12PathSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.A12PathSectionName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathSection.A12PathSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.A12PathSectionContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathSection.A12PathSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            if (fChild)
            {
                // Passing fChild on lets a check started at the chapter level reach subsections
                // and below.
                XACAcu12PathSubSection.CheckData(sFile, a.aAcu12PathSubSection, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcu12PathSection> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcu12PathSection a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        // Method
        public string GetName()
        {
            return A12PathSectionName;
        }

        public string GetIdxName()
        {
            // IDX 12, XParent_IDX 5, XSource_IDX -1 and name Intro give "Acu12PathSection: 12: 5:
            // -1: Intro"; the 5 matches a chapter's IDX only if it was set that way, as nothing in
            // this class fills XParent_IDX from the parent.
            return "Acu12PathSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + A12PathSectionName;
        }

        public string GetIdxParent()
        {
            return "Acu12PathSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                 + ": " + A12PathSection + ": " + A12PathSectionName;
        }

        // Reset idx
        public static void ResetIdx(XACAcu12PathSection a)
        {
            if (a == null) return;
            // Clears IDX and then resets every subsection below, whether or not the list came from
            // Copy.
            a.IDX = -1;
            XACAcu12PathSubSection.ResetIdxAll(a.aAcu12PathSubSection);
        }

        public static void ResetIdxAll(ObservableCollection<XACAcu12PathSection> aList)
        {
            if (aList == null) return;
            foreach (XACAcu12PathSection a in aList)
            {
                ResetIdx(a);
            }
        }

    }

    /// <summary>
    /// Third level; its constructor names the section level as parent, and it holds parts as
    /// children.
    /// </summary>
    public class XACAcu12PathSubSection : IBase
    {
        // Idx
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }

        // Parent
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }

        // Data
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        // Data (Attribute)
        public string A12PathSubSection { get; set; }
        public string A12PathSubSectionName { get; set; }
        public string A12PathSubSectionContent { get; set; }
        public string A12PathSubSectionPictureFile { get; set; }
        public string A12PathSubSectionVideoFile { get; set; }
        public int iSeq { get; set; }

        // Child
        public ObservableCollection<XACAcu12PathPart> aAcu12PathPart { get; set; }

        // Constuctor
        public XACAcu12PathSubSection()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // Defaults name the section level; Copy replaces them with the source's values.
            XParent_TBL = "Acu12PathSection";
            XParent_OBJ = "ACAcu12PathSection";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        // Init
        public static XACAcu12PathSubSection Copy(XACAcu12PathSubSection a, bool fIDX, bool fChild)
        {
            XACAcu12PathSubSection b = new XACAcu12PathSubSection();
            // As at the levels above, IDX is copied only with fIDX, while every other field is
            // always copied.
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
            b.A12PathSubSection = a.A12PathSubSection;
            b.A12PathSubSectionName = a.A12PathSubSectionName;
            b.A12PathSubSectionContent = a.A12PathSubSectionContent;
            b.A12PathSubSectionPictureFile = a.A12PathSubSectionPictureFile;
            b.A12PathSubSectionVideoFile = a.A12PathSubSectionVideoFile;
            b.iSeq = a.iSeq;

            if (fChild)
            {
                // Parts are the first level without iSeq, but both flags travel on in the same
                // way.
                b.aAcu12PathPart = XACAcu12PathPart.Copy(a.aAcu12PathPart, fIDX, fChild);
            }
            return b;
        }

        public static ObservableCollection<XACAcu12PathSubSection> Copy(ObservableCollection<XACAcu12PathSubSection> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            else
            {
                ObservableCollection<XACAcu12PathSubSection> a = new ObservableCollection<XACAcu12PathSubSection>();
                foreach (XACAcu12PathSubSection e in aList)
                {
                    a.Add(Copy(e, fIDX, fChild));
                }
                return a;
            }
        }

        public static void CheckData(string sFile, XACAcu12PathSubSection a, bool fChild)
        {
            // Checks the code, name and content fields for null in that order, each with its own
            // line.
            if (a.A12PathSubSection == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathSubSection.A12PathSubSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.A12PathSubSectionName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathSubSection.A12PathSubSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.A12PathSubSectionContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathSubSection.A12PathSubSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            if (fChild)
            {
                XACAcu12PathPart.CheckData(sFile, a.aAcu12PathPart, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcu12PathSubSection> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcu12PathSubSection a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        // Method
        public string GetName()
        {
            return A12PathSubSectionName;
        }

        public string GetIdxName()
        {
            // IDX 20, XParent_IDX 12, XSource_IDX -1 and name Intro give "Acu12PathSubSection: 20:
            // 12: -1: Intro".
            return "Acu12PathSubSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + A12PathSubSectionName;
        }

        public string GetIdxParent()
        {
            return "Acu12PathSubSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                 + ": " + A12PathSubSection + ": " + A12PathSubSectionName;
        }

        // Reset idx
        public static void ResetIdx(XACAcu12PathSubSection a)
        {
            if (a == null) return;
            a.IDX = -1;
            // Resets the part list after this IDX, continuing the cascade started at any higher
            // level.
            XACAcu12PathPart.ResetIdxAll(a.aAcu12PathPart);
        }

        public static void ResetIdxAll(ObservableCollection<XACAcu12PathSubSection> aList)
        {
            if (aList == null) return;
            foreach (XACAcu12PathSubSection a in aList)
            {
                ResetIdx(a);
            }
        }

    }

    /// <summary>
    /// Fourth level; in place of the int iSeq of the levels above it has the string A12PathPartSeq,
    /// which CheckData and GetHeaderStr use where those levels use their code field.
    /// </summary>
    public class XACAcu12PathPart : IBase
    {
        // Idx
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }

        // Parent
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }

        // Data
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        // Data (Attribute)
        public string A12PathPartSeq { get; set; }
        public string A12PathPartName { get; set; }
        public string A12PathPartContent { get; set; }
        public string A12PathPartPictureFile { get; set; }
        public string A12PathPartVideoFile { get; set; }

        // Child
        public ObservableCollection<XACAcu12PathSubPart> aAcu12PathSubPart { get; set; }

        // Constuctor
        public XACAcu12PathPart()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // Defaults name the subsection level as parent.
            XParent_TBL = "Acu12PathSubSection";
            XParent_OBJ = "ACAcu12PathSubSection";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        // Init
        public static XACAcu12PathPart Copy(XACAcu12PathPart a, bool fIDX, bool fChild)
        {
            XACAcu12PathPart b = new XACAcu12PathPart();
            // Same copy rules as above; A12PathPartSeq is a string, so it is copied by reference
            // like the other text fields.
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
            b.A12PathPartSeq = a.A12PathPartSeq;
            b.A12PathPartName = a.A12PathPartName;
            b.A12PathPartContent = a.A12PathPartContent;
            b.A12PathPartPictureFile = a.A12PathPartPictureFile;
            b.A12PathPartVideoFile = a.A12PathPartVideoFile;

            if (fChild)
            {
                // Passes both flags to the sub-part level.
                b.aAcu12PathSubPart = XACAcu12PathSubPart.Copy(a.aAcu12PathSubPart, fIDX, fChild);
            }
            return b;
        }

        public static ObservableCollection<XACAcu12PathPart> Copy(ObservableCollection<XACAcu12PathPart> aList, bool fIDX, bool fChild)
        {
            // Null stays null; an empty list gives a new empty list.
            if (aList == null) return null;
            else
            {
                ObservableCollection<XACAcu12PathPart> a = new ObservableCollection<XACAcu12PathPart>();
                foreach (XACAcu12PathPart e in aList)
                {
                    a.Add(Copy(e, fIDX, fChild));
                }
                return a;
            }
        }

        public static void CheckData(string sFile, XACAcu12PathPart a, bool fChild)
        {
            // Here the Seq string is the first field checked, where the higher levels check their
            // code field; being a string it can be null, which iSeq cannot.
            if (a.A12PathPartSeq == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathPart.A12PathPartSeq is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.A12PathPartName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathPart.A12PathPartName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.A12PathPartContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathPart.A12PathPartContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            if (fChild)
            {
                XACAcu12PathSubPart.CheckData(sFile, a.aAcu12PathSubPart, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcu12PathPart> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcu12PathPart a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        // Method
        public string GetName()
        {
            return A12PathPartName;
        }

        public string GetIdxName()
        {
            // IDX 30, XParent_IDX 20, XSource_IDX -1 and name Intro give "Acu12PathPart: 30: 20:
            // -1: Intro".
            return "Acu12PathPart: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + A12PathPartName;
        }

        public string GetIdxParent()
        {
            return "Acu12PathPart:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            // The Seq string takes the code field's place: IDX 30, XParent_IDX 20, XSource_IDX -1,
            // Seq "2" and name Intro give "30: 20: -1: 2: Intro".
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                 + ": " + A12PathPartSeq + ": " + A12PathPartName;
        }

        // Reset idx
        public static void ResetIdx(XACAcu12PathPart a)
        {
            if (a == null) return;
            a.IDX = -1;
            // Resets the sub-part list, which in turn resets its key lists.
            XACAcu12PathSubPart.ResetIdxAll(a.aAcu12PathSubPart);
        }

        public static void ResetIdxAll(ObservableCollection<XACAcu12PathPart> aList)
        {
            if (aList == null) return;
            foreach (XACAcu12PathPart a in aList)
            {
                ResetIdx(a);
            }
        }

    }

    /// <summary>
    /// Lowest of the five here; its Copy, CheckData and ResetIdx each hand off to the list methods
    /// of XACAcu12PathKey with the same arguments, so that type decides what happens below.
    /// </summary>
    public class XACAcu12PathSubPart : IBase
    {
        // Idx
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }

        // Parent
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }

        // Data
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        // Data (Attribute)
        public string A12PathSubPartSeq { get; set; }
        public string A12PathSubPartName { get; set; }
        public string A12PathSubPartContent { get; set; }
        public string A12PathSubPartPictureFile { get; set; }
        public string A12PathSubPartVideoFile { get; set; }

        // Child
        public ObservableCollection<XACAcu12PathKey> aAcu12PathKey { get; set; }

        // Constuctor
        public XACAcu12PathSubPart()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // Defaults name the part level as parent.
            XParent_TBL = "Acu12PathPart";
            XParent_OBJ = "ACAcu12PathPart";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        // Init
        public static XACAcu12PathSubPart Copy(XACAcu12PathSubPart a, bool fIDX, bool fChild)
        {
            XACAcu12PathSubPart b = new XACAcu12PathSubPart();
            // IDX is copied only with fIDX, as at every level above.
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
            b.A12PathSubPartSeq = a.A12PathSubPartSeq;
            b.A12PathSubPartName = a.A12PathSubPartName;
            b.A12PathSubPartContent = a.A12PathSubPartContent;
            b.A12PathSubPartPictureFile = a.A12PathSubPartPictureFile;
            b.A12PathSubPartVideoFile = a.A12PathSubPartVideoFile;

            if (fChild)
            {
                // The last Copy step here; with fChild false, aAcu12PathKey stays null on the
                // copy.
                b.aAcu12PathKey = XACAcu12PathKey.Copy(a.aAcu12PathKey, fIDX, fChild);
            }
            return b;
        }

        public static ObservableCollection<XACAcu12PathSubPart> Copy(ObservableCollection<XACAcu12PathSubPart> aList, bool fIDX, bool fChild)
        {
            // A null list yields null; otherwise each sub-part is copied in order into a new list.
            if (aList == null) return null;
            else
            {
                ObservableCollection<XACAcu12PathSubPart> a = new ObservableCollection<XACAcu12PathSubPart>();
                foreach (XACAcu12PathSubPart e in aList)
                {
                    a.Add(Copy(e, fIDX, fChild));
                }
                return a;
            }
        }

        public static void CheckData(string sFile, XACAcu12PathSubPart a, bool fChild)
        {
            // The Seq string, name and content are each checked for null, as at the part level.
            if (a.A12PathSubPartSeq == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathSubPart.A12PathSubPartSeq is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.A12PathSubPartName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathSubPart.A12PathSubPartName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.A12PathSubPartContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcu12PathSubPart.A12PathSubPartContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            if (fChild)
            {
                // With fChild true, the key list is passed to XACAcu12PathKey.CheckData with the
                // same file label.
                XACAcu12PathKey.CheckData(sFile, a.aAcu12PathKey, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcu12PathSubPart> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcu12PathSubPart a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        // Method
        public string GetName()
        {
            return A12PathSubPartName;
        }

        public string GetIdxName()
        {
            // IDX 40, XParent_IDX 30, XSource_IDX -1 and name Intro give "Acu12PathSubPart: 40:
            // 30: -1: Intro".
            return "Acu12PathSubPart: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + A12PathSubPartName;
        }

        public string GetIdxParent()
        {
            return "Acu12PathSubPart:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                 + ": " + A12PathSubPartSeq + ": " + A12PathSubPartName;
        }

        // Reset idx
        public static void ResetIdx(XACAcu12PathSubPart a)
        {
            if (a == null) return;
            a.IDX = -1;
            // Ends the reset chain started from any level above by passing the key list to
            // XACAcu12PathKey.ResetIdxAll.
            XACAcu12PathKey.ResetIdxAll(a.aAcu12PathKey);
        }

        public static void ResetIdxAll(ObservableCollection<XACAcu12PathSubPart> aList)
        {
            // A null list is ignored; each sub-part is reset in place.
            if (aList == null) return;
            foreach (XACAcu12PathSubPart a in aList)
            {
                ResetIdx(a);
            }
        }

    }
}
