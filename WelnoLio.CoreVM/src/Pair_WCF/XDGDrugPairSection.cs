/*
 * Models a tree of records: a drug pair section owns a list of drug pairs, and each drug pair owns
 * five child lists, four of whose element types are declared here as leaves. Every class here has
 * the same bookkeeping fields, set in its constructor, plus a few text fields, and the same static
 * helpers. Copy builds new objects field by field, CheckData prints a console error for each
 * required text field that is null, and ResetIdx sets IDX to -1. List overloads call the
 * single-item overload, and parent helpers call the children's list overloads, so one call on a
 * section walks the tree; fChild decides whether Copy and CheckData descend, while ResetIdx always
 * does.
 */
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Pair_WCF
{
    //-----------------------XDG_DrugPairSection
    public class XDGDrugPairSection : WelnoLio.CoreVM.IBase
    {
        //*---Local
        public int IDX { get; set; }
        /// <summary>
        /// IDX, declared just above, is never set by the constructor, so a new object has IDX 0;
        /// XSource_IDX and XParent_IDX start at -1, and ResetIdx uses -1 for IDX as well.
        /// </summary>
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        /// <summary>
        /// XParent_TBL and XParent_OBJ hold fixed text chosen per class in the constructor: a table
        /// name and an object name for the level above, here the chapter level.
        /// </summary>
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        /// <summary>
        /// Privilege and status fields are plain ints holding enum values cast in the constructor,
        /// so comparisons elsewhere must cast the enum the same way.
        /// </summary>
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        //*---Table
        public string Section { get; set; }
        /// <summary>
        /// CheckData treats Section and SeName as required, and GetName returns SeName; the picture
        /// and video file fields are never checked and may stay null.
        /// </summary>
        public string SeName { get; set; }
        public string SePictureFile { get; set; }
        public string SeVideoFile { get; set; }
        //*---Child
        public ObservableCollection<XDGDrugPair> aDrugPair { get; set; }

        //-------------------------Initial
        public XDGDrugPairSection()
        {
            // aDrugPair is not created here and stays null until assigned; every helper below
            // checks for a null list before looping.
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugPairChapter";
            XParent_OBJ = "DGDrugPairChapter";
            // DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks on a
            // new object.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            // Read access starts at Guest and write access at Developer, and XStatus starts as
            // WaitingApproval, all stored as their int values.
            XReadPrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Guest;
            XWritePrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)WelnoLio.CoreVM.MRGStatusType.WaitingApproval;
        }
        //-------------------------Copy
        public static XDGDrugPairSection Copy(XDGDrugPairSection a, bool fIDX, bool fChild)
        {
            //*---Create instance of class
            XDGDrugPairSection b = new XDGDrugPairSection();
            //*---Copy class members
            if (fIDX) b.IDX = a.IDX;
            // b comes from the constructor, and each assignment below overwrites a default, so the
            // copy keeps the source's times, owner, privileges and status rather than fresh ones.
            // When fIDX is false IDX is skipped and stays 0, not -1. a must not be null, since its
            // members are read without a check.
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            // The nullable DateTime values are copied as values; the strings are shared
            // references, which is harmless because .NET strings cannot change.
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            //*---Table
            b.Section = a.Section;
            b.SeName = a.SeName;
            b.SePictureFile = a.SePictureFile;
            b.SeVideoFile = a.SeVideoFile;
            //*---Add childs
            if (fChild)
            {
                // With fChild true the pair list is rebuilt through XDGDrugPair.Copy, which also
                // copies each pair's own children, so the new tree shares no collection or record
                // with the source. With fChild false aDrugPair stays null on the copy rather than
                // pointing at the source's list.
                b.aDrugPair = XDGDrugPair.Copy(a.aDrugPair, fIDX, fChild);
            }
            //*---Return instance
            return b;
        }
        /// <summary>
        /// Returns null for a null list and a new empty collection for an empty one. Items are
        /// copied in order, so position 0 of the result copies position 0 of aList; a null item
        /// would reach the single-item Copy and fail there.
        /// </summary>
        public static ObservableCollection<XDGDrugPairSection> Copy(ObservableCollection<XDGDrugPairSection> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            else
            {
                ObservableCollection<XDGDrugPairSection> a = new ObservableCollection<XDGDrugPairSection>();
                //*---Append list
                foreach (XDGDrugPairSection f in aList)
                {
                    // The fIDX and fChild flags are passed to every item unchanged, so one call
                    // decides the depth and ID handling for the whole list.
                    a.Add(Copy(f, fIDX, fChild));
                }
                return a;
            }
        }
        //-------------------------CheckData
        public static void CheckData(string sFile, XDGDrugPairSection a, bool fChild)
        {
            // Only null counts as missing: an empty string passes. Problems are written to the
            // console and checking goes on, so one call can print several lines and never throws
            // for a missing field. a itself must not be null.
            if (a.Section == null)
            {
                // With sFile "a.xml", IDX 7, XParent_IDX 3 and XParent_OBJ "DGDrugPairChapter",
                // this prints: ERROR: a.xml DGDrugPairSection.Section is null. => IDX:7
                // XParent_IDX:3 XParent_OBJ:DGDrugPairChapter.
                System.Console.WriteLine("ERROR: {0} DGDrugPairSection.Section is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SeName == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDrugPairSection.SeName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (fChild)
            {
                // The same sFile and fChild go down, so errors in child pairs and their own
                // children report the same file name as the section.
                XDGDrugPair.CheckData(sFile, a.aDrugPair, fChild);
            }
        }
        public static void CheckData(string sFile, ObservableCollection<XDGDrugPairSection> aList, bool fChild)
        {
            // A null list prints nothing and is not reported as an error.
            if (aList == null) return;
            //*---Append list
            foreach (XDGDrugPairSection f in aList)
            {
                CheckData(sFile, f, fChild);
            }
        }
        //-------------------------GetName
        public string GetName()
        {
            // May return null, since nothing here forces SeName to be set.
            return SeName;
        }
        //-------------------------GetIdxName
        public string GetIdxName()
        {
            // With IDX 5, XParent_IDX 2, XSource_IDX -1 and SeName "Tonics" the result is
            // "DrugPairSection: 5: 2: -1: Tonics". A null SeName adds nothing, because C#
            // concatenation treats null as an empty string.
            return "DrugPairSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + SeName;
        }
        //-------------------------GetIdxParent
        public string GetIdxParent()
        {
            // Unlike GetIdxName there is no space after the first colon and no name, so IDX 5,
            // parent 2, source -1 gives "DrugPairSection:5: 2: -1".
            return "DrugPairSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        //===========================GetHeaderStr
        public string GetHeaderStr()
        {
            // The only header that includes two text fields: IDX 5, parent 2, source -1, Section
            // "S1", SeName "Tonics" gives "5: 2: -1: S1: Tonics".
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + Section + ": " + SeName;
        }
        //===========================ResetIdx
        public static void ResetIdx(XDGDrugPairSection a)
        {
            // A null section is ignored rather than throwing, so ResetIdxAll can pass list items
            // straight through.
            if (a == null) return;
            //*---Assign
            a.IDX = -1;
            // Recursion has no fChild flag, so every pair and every child record under the section
            // gets IDX -1. XParent_IDX and XSource_IDX keep their values.
            XDGDrugPair.ResetIdxAll(a.aDrugPair);
        }
        public static void ResetIdxAll(ObservableCollection<XDGDrugPairSection> aList)
        {
            // A null list does nothing; an empty list also does nothing, since the loop body never
            // runs.
            if (aList == null) return;
            //*---Append list
            foreach (XDGDrugPairSection f in aList)
            {
                // Items are changed in place, so callers holding these objects see IDX -1 at once.
                ResetIdx(f);
            }
        }
    }
    //-----------------------XDG_DrugPair
    public class XDGDrugPair : WelnoLio.CoreVM.IBase
    {
        //*---Local
        public int IDX { get; set; }
        /// <summary>
        /// Same bookkeeping layout as the section; the difference is in the text fields and in
        /// owning five child lists instead of one.
        /// </summary>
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
        //*---Table
        public string PaName { get; set; }
        /// <summary>
        /// CheckData requires PaName and PaCategory; GetName and the header strings use PaName
        /// only.
        /// </summary>
        public string PaCategory { get; set; }
        public string PaPictureFile { get; set; }
        public string PaVideoFile { get; set; }
        //*---Child
        public ObservableCollection<XDGPairDrugFunc> aPairDrugFunc { get; set; }
        /// <summary>
        /// Like aDrugPair on the section, these five lists start null and are only filled by
        /// assignment or by Copy with fChild true.
        /// </summary>
        public ObservableCollection<XDGPairPairFunc> aPairPairFunc { get; set; }
        public ObservableCollection<XDGPairMainApply> aPairMainApply { get; set; }
        public ObservableCollection<XDGPairUsage> aPairUsage { get; set; }
        public ObservableCollection<XDGPairExperience> aPairExperience { get; set; }

        //-------------------------Initial
        public XDGDrugPair()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // The parent names point at the section level, matching the class that holds pairs in
            // its aDrugPair list.
            XParent_TBL = "DrugPairSection";
            XParent_OBJ = "DGDrugPairSection";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Guest;
            XWritePrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)WelnoLio.CoreVM.MRGStatusType.WaitingApproval;
        }
        //-------------------------Copy
        public static XDGDrugPair Copy(XDGDrugPair a, bool fIDX, bool fChild)
        {
            //*---Create instance of class
            XDGDrugPair b = new XDGDrugPair();
            //*---Copy class members
            if (fIDX) b.IDX = a.IDX;
            // As in the section's Copy, every field below replaces a constructor default, and IDX
            // stays 0 when fIDX is false.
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
            //*---Table
            b.PaName = a.PaName;
            b.PaCategory = a.PaCategory;
            b.PaPictureFile = a.PaPictureFile;
            b.PaVideoFile = a.PaVideoFile;
            //*---Add childs
            if (fChild)
            {
                // All five child lists are copied with the same fIDX and fChild; each list call
                // returns null for a null list, so a missing child list on the source stays
                // missing on the copy.
                b.aPairDrugFunc = XDGPairDrugFunc.Copy(a.aPairDrugFunc, fIDX, fChild);
                b.aPairPairFunc = XDGPairPairFunc.Copy(a.aPairPairFunc, fIDX, fChild);
                b.aPairMainApply = XDGPairMainApply.Copy(a.aPairMainApply, fIDX, fChild);
                b.aPairUsage = XDGPairUsage.Copy(a.aPairUsage, fIDX, fChild);
                b.aPairExperience = XDGPairExperience.Copy(a.aPairExperience, fIDX, fChild);
            }
            //*---Return instance
            return b;
        }
        /// <summary>
        /// Same contract as the section's list Copy: null gives null, order is kept, and each item
        /// gets a fresh object.
        /// </summary>
        public static ObservableCollection<XDGDrugPair> Copy(ObservableCollection<XDGDrugPair> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            else
            {
                ObservableCollection<XDGDrugPair> a = new ObservableCollection<XDGDrugPair>();
                //*---Append list
                foreach (XDGDrugPair f in aList)
                {
                    a.Add(Copy(f, fIDX, fChild));
                }
                return a;
            }
        }
        //-------------------------CheckData
        public static void CheckData(string sFile, XDGDrugPair a, bool fChild)
        {
            // PaName is checked before PaCategory, so for a pair missing both the PaName line is
            // printed first.
            if (a.PaName == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDrugPair.PaName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PaCategory == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDrugPair.PaCategory is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (fChild)
            {
                // Child lists are checked in this fixed order, so console output for one pair
                // groups errors by child kind in this order, not by position in the source.
                XDGPairDrugFunc.CheckData(sFile, a.aPairDrugFunc, fChild);
                XDGPairPairFunc.CheckData(sFile, a.aPairPairFunc, fChild);
                XDGPairMainApply.CheckData(sFile, a.aPairMainApply, fChild);
                XDGPairUsage.CheckData(sFile, a.aPairUsage, fChild);
                XDGPairExperience.CheckData(sFile, a.aPairExperience, fChild);
            }
        }
        /// <summary>
        /// Called by the section's CheckData with its aDrugPair list; a null list returns quietly.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XDGDrugPair> aList, bool fChild)
        {
            if (aList == null) return;
            //*---Append list
            foreach (XDGDrugPair f in aList)
            {
                CheckData(sFile, f, fChild);
            }
        }
        //-------------------------GetName
        public string GetName()
        {
            // Returns PaName as stored, which may be null.
            return PaName;
        }
        //-------------------------GetIdxName
        public string GetIdxName()
        {
            // With IDX 4, XParent_IDX 5, XSource_IDX -1 and PaName "P1" the result is "DrugPair:
            // 4: 5: -1: P1".
            return "DrugPair: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PaName;
        }
        //-------------------------GetIdxParent
        public string GetIdxParent()
        {
            return "DrugPair:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        //===========================GetHeaderStr
        public string GetHeaderStr()
        {
            // Same fields as GetIdxName without the type prefix: "4: 5: -1: P1" for the values
            // above.
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PaName;
        }
        //===========================ResetIdx
        public static void ResetIdx(XDGDrugPair a)
        {
            // A null pair is skipped, as in the section's ResetIdx.
            if (a == null) return;
            //*---Assign
            a.IDX = -1;
            // All five child lists are reset in turn, each list helper skipping a null list, so
            // the whole subtree under this pair ends with IDX -1.
            XDGPairDrugFunc.ResetIdxAll(a.aPairDrugFunc);
            XDGPairPairFunc.ResetIdxAll(a.aPairPairFunc);
            XDGPairMainApply.ResetIdxAll(a.aPairMainApply);
            XDGPairUsage.ResetIdxAll(a.aPairUsage);
            XDGPairExperience.ResetIdxAll(a.aPairExperience);
        }
        /// <summary>
        /// Called by the section's ResetIdx; changes items in place and returns nothing.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDrugPair> aList)
        {
            if (aList == null) return;
            //*---Append list
            foreach (XDGDrugPair f in aList)
            {
                ResetIdx(f);
            }
        }
    }
    //-----------------------XDG_PairDrugFunc
    public class XDGPairDrugFunc : WelnoLio.CoreVM.IBase
    {
        //*---Local
        public int IDX { get; set; }
        /// <summary>
        /// A leaf record: no child lists, so its Copy, CheckData and ResetIdx never go further
        /// down.
        /// </summary>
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
        //*---Table
        public string DfName { get; set; }
        /// <summary>
        /// Both DfName and DfValue are required by CheckData; GetName and the header strings show
        /// only DfName.
        /// </summary>
        public string DfValue { get; set; }

        //-------------------------Initial
        public XDGPairDrugFunc()
        {
            // Parent names point at the drug pair level; the other leaf classes here use the same
            // pair.
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugPair";
            XParent_OBJ = "DGDrugPair";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Guest;
            XWritePrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)WelnoLio.CoreVM.MRGStatusType.WaitingApproval;
        }
        //-------------------------Copy
        public static XDGPairDrugFunc Copy(XDGPairDrugFunc a, bool fIDX, bool fChild)
        {
            //*---Create instance of class
            XDGPairDrugFunc b = new XDGPairDrugFunc();
            //*---Copy class members
            if (fIDX) b.IDX = a.IDX;
            // fChild is accepted but not used, since there are no children; it keeps the signature
            // the same as the parent classes use.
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
            //*---Table
            b.DfName = a.DfName;
            b.DfValue = a.DfValue;
            //*---Return instance
            return b;
        }
        /// <summary>
        /// Called by XDGDrugPair.Copy for aPairDrugFunc; null gives null, and an empty list gives a
        /// new empty collection.
        /// </summary>
        public static ObservableCollection<XDGPairDrugFunc> Copy(ObservableCollection<XDGPairDrugFunc> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            else
            {
                ObservableCollection<XDGPairDrugFunc> a = new ObservableCollection<XDGPairDrugFunc>();
                //*---Append list
                foreach (XDGPairDrugFunc f in aList)
                {
                    // Each item becomes a new object, so changing the copy's fields never touches
                    // the source list.
                    a.Add(Copy(f, fIDX, fChild));
                }
                return a;
            }
        }
        //-------------------------CheckData
        public static void CheckData(string sFile, XDGPairDrugFunc a, bool fChild)
        {
            // fChild is not read here; only the two text fields are checked.
            if (a.DfName == null)
            {
                System.Console.WriteLine("ERROR: {0} DGPairDrugFunc.DfName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DfValue == null)
            {
                System.Console.WriteLine("ERROR: {0} DGPairDrugFunc.DfValue is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        /// <summary>
        /// A null list prints nothing; every item must be non-null, since the single-item check
        /// reads its fields.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XDGPairDrugFunc> aList, bool fChild)
        {
            if (aList == null) return;
            //*---Append list
            foreach (XDGPairDrugFunc f in aList)
            {
                CheckData(sFile, f, fChild);
            }
        }
        //-------------------------GetName
        public string GetName()
        {
            // Returns DfName only, never DfValue.
            return DfName;
        }
        //-------------------------GetIdxName
        public string GetIdxName()
        {
            // With IDX 9, XParent_IDX 4, XSource_IDX -1 and DfName "F" the result is
            // "PairDrugFunc: 9: 4: -1: F".
            return "PairDrugFunc: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + DfName;
        }
        //-------------------------GetIdxParent
        public string GetIdxParent()
        {
            return "PairDrugFunc:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        //===========================GetHeaderStr
        public string GetHeaderStr()
        {
            // For the same values the header is "9: 4: -1: F".
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + DfName;
        }
        //===========================ResetIdx
        public static void ResetIdx(XDGPairDrugFunc a)
        {
            // Only IDX changes, since there are no children to visit.
            if (a == null) return;
            //*---Assign
            a.IDX = -1;
        }
        /// <summary>
        /// Called by XDGDrugPair.ResetIdx with aPairDrugFunc; null items are skipped by ResetIdx.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGPairDrugFunc> aList)
        {
            if (aList == null) return;
            //*---Append list
            foreach (XDGPairDrugFunc f in aList)
            {
                ResetIdx(f);
            }
        }
    }
    //-----------------------XDG_PairPairFunc
    public class XDGPairPairFunc : WelnoLio.CoreVM.IBase
    {
        //*---Local
        public int IDX { get; set; }
        /// <summary>
        /// Same layout and helper set as XDGPairDrugFunc, with a From and a Value text field.
        /// </summary>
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
        //*---Table
        public string PairFunc_From { get; set; }
        /// <summary>
        /// CheckData requires both PairFunc_From and PairFunc_Value, but names and headers use
        /// PairFunc_From only.
        /// </summary>
        public string PairFunc_Value { get; set; }

        //-------------------------Initial
        public XDGPairPairFunc()
        {
            // Parent names point at the drug pair level, the class that holds this type in
            // aPairPairFunc.
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugPair";
            XParent_OBJ = "DGDrugPair";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Guest;
            XWritePrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)WelnoLio.CoreVM.MRGStatusType.WaitingApproval;
        }
        //-------------------------Copy
        public static XDGPairPairFunc Copy(XDGPairPairFunc a, bool fIDX, bool fChild)
        {
            //*---Create instance of class
            XDGPairPairFunc b = new XDGPairPairFunc();
            //*---Copy class members
            if (fIDX) b.IDX = a.IDX;
            // All fields after IDX are copied whatever fIDX says; fChild is unused at this leaf.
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
            //*---Table
            b.PairFunc_From = a.PairFunc_From;
            b.PairFunc_Value = a.PairFunc_Value;
            //*---Return instance
            return b;
        }
        /// <summary>
        /// Called by XDGDrugPair.Copy for aPairPairFunc; null in gives null out.
        /// </summary>
        public static ObservableCollection<XDGPairPairFunc> Copy(ObservableCollection<XDGPairPairFunc> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            else
            {
                ObservableCollection<XDGPairPairFunc> a = new ObservableCollection<XDGPairPairFunc>();
                //*---Append list
                foreach (XDGPairPairFunc f in aList)
                {
                    a.Add(Copy(f, fIDX, fChild));
                }
                return a;
            }
        }
        //-------------------------CheckData
        public static void CheckData(string sFile, XDGPairPairFunc a, bool fChild)
        {
            // PairFunc_From is checked first, then PairFunc_Value; each null field gives its own
            // console line.
            if (a.PairFunc_From == null)
            {
                System.Console.WriteLine("ERROR: {0} DGPairPairFunc.PairFunc_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PairFunc_Value == null)
            {
                System.Console.WriteLine("ERROR: {0} DGPairPairFunc.PairFunc_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        public static void CheckData(string sFile, ObservableCollection<XDGPairPairFunc> aList, bool fChild)
        {
            if (aList == null) return;
            //*---Append list
            foreach (XDGPairPairFunc f in aList)
            {
                CheckData(sFile, f, fChild);
            }
        }
        //-------------------------GetName
        public string GetName()
        {
            // GetName returns the From field, so two records with the same From but different
            // Values show the same name.
            return PairFunc_From;
        }
        //-------------------------GetIdxName
        public string GetIdxName()
        {
            // With IDX 2, XParent_IDX 4, XSource_IDX -1 and PairFunc_From "A" the result is
            // "PairPairFunc: 2: 4: -1: A".
            return "PairPairFunc: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PairFunc_From;
        }
        //-------------------------GetIdxParent
        public string GetIdxParent()
        {
            return "PairPairFunc:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        //===========================GetHeaderStr
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PairFunc_From;
        }
        //===========================ResetIdx
        public static void ResetIdx(XDGPairPairFunc a)
        {
            // Only IDX is set to -1; XParent_IDX is left alone.
            if (a == null) return;
            //*---Assign
            a.IDX = -1;
        }
        public static void ResetIdxAll(ObservableCollection<XDGPairPairFunc> aList)
        {
            if (aList == null) return;
            //*---Append list
            foreach (XDGPairPairFunc f in aList)
            {
                ResetIdx(f);
            }
        }
    }
    //-----------------------XDG_PairMainApply
    public class XDGPairMainApply : WelnoLio.CoreVM.IBase
    {
        //*---Local
        public int IDX { get; set; }
        /// <summary>
        /// Leaf record with the same bookkeeping fields and a From and a Value text field.
        /// </summary>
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
        //*---Table
        public string MainApply_From { get; set; }
        /// <summary>
        /// MainApply_From and MainApply_Value are both required by CheckData; GetName and the
        /// headers use only MainApply_From.
        /// </summary>
        public string MainApply_Value { get; set; }

        //-------------------------Initial
        public XDGPairMainApply()
        {
            // Parent names point at the drug pair level, the class that holds this type in
            // aPairMainApply.
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugPair";
            XParent_OBJ = "DGDrugPair";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Guest;
            XWritePrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)WelnoLio.CoreVM.MRGStatusType.WaitingApproval;
        }
        //-------------------------Copy
        public static XDGPairMainApply Copy(XDGPairMainApply a, bool fIDX, bool fChild)
        {
            //*---Create instance of class
            XDGPairMainApply b = new XDGPairMainApply();
            //*---Copy class members
            if (fIDX) b.IDX = a.IDX;
            // When fIDX is false the copy keeps IDX 0 from construction; every other field is
            // taken from a.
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
            //*---Table
            b.MainApply_From = a.MainApply_From;
            b.MainApply_Value = a.MainApply_Value;
            //*---Return instance
            return b;
        }
        /// <summary>
        /// Called by XDGDrugPair.Copy for aPairMainApply; a new collection is built even when aList
        /// is empty.
        /// </summary>
        public static ObservableCollection<XDGPairMainApply> Copy(ObservableCollection<XDGPairMainApply> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            else
            {
                ObservableCollection<XDGPairMainApply> a = new ObservableCollection<XDGPairMainApply>();
                //*---Append list
                foreach (XDGPairMainApply f in aList)
                {
                    a.Add(Copy(f, fIDX, fChild));
                }
                return a;
            }
        }
        //-------------------------CheckData
        public static void CheckData(string sFile, XDGPairMainApply a, bool fChild)
        {
            // Only null is reported; an empty MainApply_From passes.
            if (a.MainApply_From == null)
            {
                System.Console.WriteLine("ERROR: {0} DGPairMainApply.MainApply_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.MainApply_Value == null)
            {
                System.Console.WriteLine("ERROR: {0} DGPairMainApply.MainApply_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        public static void CheckData(string sFile, ObservableCollection<XDGPairMainApply> aList, bool fChild)
        {
            if (aList == null) return;
            //*---Append list
            foreach (XDGPairMainApply f in aList)
            {
                CheckData(sFile, f, fChild);
            }
        }
        //-------------------------GetName
        public string GetName()
        {
            // Returns MainApply_From, which may be null.
            return MainApply_From;
        }
        //-------------------------GetIdxName
        public string GetIdxName()
        {
            return "PairMainApply: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + MainApply_From;
        }
        //-------------------------GetIdxParent
        public string GetIdxParent()
        {
            // With IDX 3, XParent_IDX 4 and XSource_IDX -1 the result is "PairMainApply:3: 4: -1",
            // with no space after the first colon.
            return "PairMainApply:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        //===========================GetHeaderStr
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + MainApply_From;
        }
        //===========================ResetIdx
        public static void ResetIdx(XDGPairMainApply a)
        {
            // A null record is ignored; otherwise only IDX becomes -1.
            if (a == null) return;
            //*---Assign
            a.IDX = -1;
        }
        public static void ResetIdxAll(ObservableCollection<XDGPairMainApply> aList)
        {
            if (aList == null) return;
            //*---Append list
            foreach (XDGPairMainApply f in aList)
            {
                ResetIdx(f);
            }
        }
    }
    //-----------------------XDG_PairUsage
    public class XDGPairUsage : WelnoLio.CoreVM.IBase
    {
        //*---Local
        public int IDX { get; set; }
        /// <summary>
        /// Last leaf declared here, with the same fields and helpers as the other leaves.
        /// </summary>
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
        //*---Table
        public string Usage_From { get; set; }
        /// <summary>
        /// Usage_From and Usage_Value are required by CheckData; names and headers use Usage_From
        /// only.
        /// </summary>
        public string Usage_Value { get; set; }

        //-------------------------Initial
        public XDGPairUsage()
        {
            // Parent names point at the drug pair level, the class that holds this type in
            // aPairUsage.
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugPair";
            XParent_OBJ = "DGDrugPair";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Guest;
            XWritePrvg = (int)WelnoLio.CoreVM.MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)WelnoLio.CoreVM.MRGStatusType.WaitingApproval;
        }
        //-------------------------Copy
        public static XDGPairUsage Copy(XDGPairUsage a, bool fIDX, bool fChild)
        {
            //*---Create instance of class
            XDGPairUsage b = new XDGPairUsage();
            //*---Copy class members
            if (fIDX) b.IDX = a.IDX;
            // All fields after IDX are copied from a; fChild is unused because there are no
            // children.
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
            //*---Table
            b.Usage_From = a.Usage_From;
            b.Usage_Value = a.Usage_Value;
            //*---Return instance
            return b;
        }
        /// <summary>
        /// Called by XDGDrugPair.Copy for aPairUsage; order is kept and null gives null.
        /// </summary>
        public static ObservableCollection<XDGPairUsage> Copy(ObservableCollection<XDGPairUsage> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            else
            {
                ObservableCollection<XDGPairUsage> a = new ObservableCollection<XDGPairUsage>();
                //*---Append list
                foreach (XDGPairUsage f in aList)
                {
                    a.Add(Copy(f, fIDX, fChild));
                }
                return a;
            }
        }
        //-------------------------CheckData
        public static void CheckData(string sFile, XDGPairUsage a, bool fChild)
        {
            // Usage_From is checked first, then Usage_Value, each giving its own console line.
            if (a.Usage_From == null)
            {
                System.Console.WriteLine("ERROR: {0} DGPairUsage.Usage_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.Usage_Value == null)
            {
                System.Console.WriteLine("ERROR: {0} DGPairUsage.Usage_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        public static void CheckData(string sFile, ObservableCollection<XDGPairUsage> aList, bool fChild)
        {
            if (aList == null) return;
            //*---Append list
            foreach (XDGPairUsage f in aList)
            {
                CheckData(sFile, f, fChild);
            }
        }
        //-------------------------GetName
        public string GetName()
        {
            // Returns Usage_From, not Usage_Value.
            return Usage_From;
        }
        //-------------------------GetIdxName
        public string GetIdxName()
        {
            return "PairUsage: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + Usage_From;
        }
        //-------------------------GetIdxParent
        public string GetIdxParent()
        {
            // With IDX 6, XParent_IDX 4 and XSource_IDX -1 the result is "PairUsage:6: 4: -1".
            return "PairUsage:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        //===========================GetHeaderStr
        public string GetHeaderStr()
        {
            // For the same values and Usage_From "U" the header is "6: 4: -1: U".
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + Usage_From;
        }
        //===========================ResetIdx
        public static void ResetIdx(XDGPairUsage a)
        {
            // A null record is ignored; otherwise only IDX becomes -1.
            if (a == null) return;
            //*---Assign
            a.IDX = -1;
        }
        public static void ResetIdxAll(ObservableCollection<XDGPairUsage> aList)
        {
            if (aList == null) return;
            //*---Append list
            foreach (XDGPairUsage f in aList)
            {
                // A null item is passed on and stopped by ResetIdx's null check, unlike Copy and
                // CheckData, which read each item's fields.
                ResetIdx(f);
            }
        }
    }
}
