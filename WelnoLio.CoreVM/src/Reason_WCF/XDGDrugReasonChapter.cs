/*
 * Defines a tree of record types held in observable collections. A chapter owns a list of drugs
 * and a list of prescriptions, and each drug owns a list of studies. Every level carries the same
 * bookkeeping fields, such as IDX, XParent_IDX, XSource_IDX, owner, privilege and status, followed
 * by its own text and media-file fields. Each class has static helpers that walk down the same
 * tree. Copy clones a node or list and can keep IDX and clone children. CheckData prints a console
 * line for each required text field that is null. ResetIdx sets IDX to -1 on a node and on every
 * descendant.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Reason_WCF
{
    /// <summary>
    /// Root of the tree: holds chapter text fields plus two child lists, aDrugReasonDrug and
    /// aDrugReasonPrescription.
    /// </summary>
    public class XDGDrugReasonChapter : IBase
    {
        /// <summary>
        /// Sets default bookkeeping values only; IDX keeps the int default of 0, and both child
        /// collections stay null until a caller assigns them.
        /// </summary>
        public XDGDrugReasonChapter()
        {
            // Source and parent indexes start at -1, the same value ResetIdx later writes into
            // IDX.
            XSource_IDX = -1;
            XParent_IDX = -1;
            // The chapter is the top of this tree, so its parent table and object names default to
            // empty strings, while each child class defaults them to its parent's names.
            XParent_TBL = "";
            XParent_OBJ = "";
            // DateTime.Now is read twice, so XCreateTime and XTime can differ by a tick or so on a
            // fresh object.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            // Privilege and status are stored as plain ints cast from the enums, so Copy and the
            // property setters move them as numbers with no enum check.
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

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

        public string Chapter { get; set; }
        public string ChName { get; set; }
        public string ChDefinition { get; set; }
        public string ChDiagnose { get; set; }
        public string ChCurrentStudy { get; set; }
        public string ChPictureFile { get; set; }
        public string ChVideoFile { get; set; }

        /// <summary>
        /// Nothing in this file creates these lists except Copy; the list-level Copy, CheckData and
        /// ResetIdxAll helpers all return early on null, so a chapter without children passes
        /// through them.
        /// </summary>
        public ObservableCollection<XDGDrugReasonDrug> aDrugReasonDrug { get; set; }
        public ObservableCollection<XDGDrugReasonPrescription> aDrugReasonPrescription { get; set; }


        /// <summary>
        /// Builds a new chapter through the constructor and then overwrites every bookkeeping and
        /// text field from a, so defaults such as XParent_TBL or XCreateTime never survive in the
        /// result. The argument a must be non-null, because its fields are read at once.
        /// </summary>
        public static XDGDrugReasonChapter Copy(XDGDrugReasonChapter a, bool fIDX, bool fChild)
        {
            XDGDrugReasonChapter b = new XDGDrugReasonChapter();
            // Without fIDX the copy keeps IDX at 0 from the constructor; with it the copy shares
            // the source's IDX.
            if (fIDX) b.IDX = a.IDX;
            // XSource_IDX and XParent_IDX are copied whatever fIDX says, so a copy made with fIDX
            // false still points at the same parent index.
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
            b.Chapter = a.Chapter;
            b.ChName = a.ChName;
            b.ChDefinition = a.ChDefinition;
            b.ChDiagnose = a.ChDiagnose;
            b.ChCurrentStudy = a.ChCurrentStudy;
            b.ChPictureFile = a.ChPictureFile;
            b.ChVideoFile = a.ChVideoFile;
            // Without fChild both child lists on the copy stay null, not empty. With it each list
            // is rebuilt element by element, passing fIDX and fChild down, so drugs also get their
            // studies copied.
            if (fChild)
            {
                b.aDrugReasonDrug = XDGDrugReasonDrug.Copy(a.aDrugReasonDrug, fIDX, fChild);
                b.aDrugReasonPrescription = XDGDrugReasonPrescription.Copy(a.aDrugReasonPrescription, fIDX, fChild);
            }
            return b;
        }
        /// <summary>
        /// A null list gives null back and an empty list gives a new empty collection; order is
        /// kept because elements are added in enumeration order.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> Copy(ObservableCollection<XDGDrugReasonChapter> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XDGDrugReasonChapter> a = new ObservableCollection<XDGDrugReasonChapter>();
            foreach (XDGDrugReasonChapter e in aList)
            {
                a.Add(XDGDrugReasonChapter.Copy(e, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Writes one console line per null required field and keeps going, so a record can produce
        /// several lines. The method throws nothing of its own and returns nothing, and a must be
        /// non-null.
        /// </summary>
        public static void CheckData(string sFile, XDGDrugReasonChapter a, bool fChild)
        {
            // Only null is reported: an empty string passes. The picture and video file fields are
            // not checked at all.
            if (a.Chapter == null)
            {
                // Each message carries the file label sFile plus IDX, XParent_IDX and XParent_OBJ,
                // so the faulty row can be found in its source.
                Console.WriteLine("ERROR: {0} DGDrugReasonChapter.Chapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonChapter.ChName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChDefinition == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonChapter.ChDefinition is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChDiagnose == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonChapter.ChDiagnose is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChCurrentStudy == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonChapter.ChCurrentStudy is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // With fChild the check runs over both child lists, and drugs in turn check their
            // studies; null lists are skipped by the list overloads.
            if (fChild)
            {
                XDGDrugReasonDrug.CheckData(sFile, a.aDrugReasonDrug, fChild);
                XDGDrugReasonPrescription.CheckData(sFile, a.aDrugReasonPrescription, fChild);
            }
        }
        /// <summary>
        /// A null list is skipped quietly, but a null element inside a list is passed to the
        /// single-item overload, which reads its fields.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XDGDrugReasonChapter> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XDGDrugReasonChapter e in aList)
            {
                XDGDrugReasonChapter.CheckData(sFile, e, fChild);
            }
        }

        /// <summary>
        /// Returns ChName, which may be null.
        /// </summary>
        public string GetName()
        {
            return this.ChName;
        }
        /// <summary>
        /// Joins the type label, IDX, XParent_IDX, XSource_IDX and ChName with ": ". For example
        /// IDX 5, parent 2, source -1 and name "A" give "DrugReasonChapter: 5: 2: -1: A"; a null
        /// name adds nothing after the last separator.
        /// </summary>
        public string GetIdxName()
        {
            return "DrugReasonChapter: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.ChName;
        }
        /// <summary>
        /// Same numbers as GetIdxName without the name, and with no space after the leading label,
        /// e.g. "DrugReasonChapter:5: 2: -1".
        /// </summary>
        public string GetIdxParent()
        {
            return "DrugReasonChapter:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }
        /// <summary>
        /// Unlike the other chapter strings, this one has no type label and adds the Chapter field
        /// before ChName, e.g. "5: 2: -1: 3: A".
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.Chapter + ": " + this.ChName;
        }

        /// <summary>
        /// Sets IDX to -1 on the chapter and on all drugs, studies and prescriptions beneath it;
        /// XParent_IDX and XSource_IDX are left as they are.
        /// </summary>
        public static void ResetIdx(XDGDrugReasonChapter a)
        {
            if (a == null) return;
            a.IDX = -1;
            // The children are reset every time, with no flag, unlike Copy and CheckData, which
            // only descend when fChild is set.
            XDGDrugReasonDrug.ResetIdxAll(a.aDrugReasonDrug);
            XDGDrugReasonPrescription.ResetIdxAll(a.aDrugReasonPrescription);
        }
        /// <summary>
        /// A null list is ignored, and null elements are skipped by ResetIdx's own null check.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDrugReasonChapter> aList)
        {
            if (aList == null) return;
            foreach (XDGDrugReasonChapter a in aList)
            {
                XDGDrugReasonChapter.ResetIdx(a);
            }
        }
    }

    /// <summary>
    /// Middle level of the tree: a drug record under a chapter that owns its own list of studies.
    /// </summary>
    public class XDGDrugReasonDrug : IBase
    {
        public XDGDrugReasonDrug()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // A new drug already names the chapter table and object as its parent, but XParent_IDX
            // stays -1 until a caller sets it.
            XParent_TBL = "DrugReasonChapter";
            XParent_OBJ = "DGDrugReasonChapter";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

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

        public string DgName { get; set; }
        public string DgOrigin { get; set; }
        public string DgChar { get; set; }
        public string DgOrgan { get; set; }
        public string DgPictureFile { get; set; }
        public string DgVideoFile { get; set; }

        /// <summary>
        /// Null after construction; filled only by Copy with fChild or by a caller.
        /// </summary>
        public ObservableCollection<XDGDrugReasonStudy> aDrugReasonStudy { get; set; }

        /// <summary>
        /// Same pattern as the chapter Copy: fIDX decides whether IDX is carried over or left at 0,
        /// and a must be non-null.
        /// </summary>
        public static XDGDrugReasonDrug Copy(XDGDrugReasonDrug a, bool fIDX, bool fChild)
        {
            XDGDrugReasonDrug b = new XDGDrugReasonDrug();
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
            b.DgName = a.DgName;
            b.DgOrigin = a.DgOrigin;
            b.DgChar = a.DgChar;
            b.DgOrgan = a.DgOrgan;
            b.DgPictureFile = a.DgPictureFile;
            b.DgVideoFile = a.DgVideoFile;
            // Without fChild aDrugReasonStudy on the copy stays null; with it every study is
            // cloned into a new collection.
            if (fChild)
            {
                b.aDrugReasonStudy = XDGDrugReasonStudy.Copy(a.aDrugReasonStudy, fIDX, fChild);
            }
            return b;
        }
        public static ObservableCollection<XDGDrugReasonDrug> Copy(ObservableCollection<XDGDrugReasonDrug> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XDGDrugReasonDrug> a = new ObservableCollection<XDGDrugReasonDrug>();
            foreach (XDGDrugReasonDrug e in aList)
            {
                a.Add(XDGDrugReasonDrug.Copy(e, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Reports null DgName, DgOrigin, DgChar and DgOrgan, one console line each; empty strings
        /// and the media file fields are not checked.
        /// </summary>
        public static void CheckData(string sFile, XDGDrugReasonDrug a, bool fChild)
        {
            if (a.DgName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonDrug.DgName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgOrigin == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonDrug.DgOrigin is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgChar == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonDrug.DgChar is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgOrgan == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonDrug.DgOrgan is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // Studies are checked only when fChild is set; the flag is passed on, though the study
            // check does not use it.
            if (fChild)
            {
                XDGDrugReasonStudy.CheckData(sFile, a.aDrugReasonStudy, fChild);
            }
        }
        public static void CheckData(string sFile, ObservableCollection<XDGDrugReasonDrug> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XDGDrugReasonDrug e in aList)
            {
                XDGDrugReasonDrug.CheckData(sFile, e, fChild);
            }
        }

        public string GetName()
        {
            return this.DgName;
        }
        /// <summary>
        /// For IDX 7, parent 5, source -1 and DgName "B" the result is "DrugReasonDrug: 7: 5: -1:
        /// B".
        /// </summary>
        public string GetIdxName()
        {
            return "DrugReasonDrug: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgName;
        }
        public string GetIdxParent()
        {
            return "DrugReasonDrug:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }
        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgName;
        }

        /// <summary>
        /// Sets the drug's IDX to -1 and always resets all of its studies.
        /// </summary>
        public static void ResetIdx(XDGDrugReasonDrug a)
        {
            if (a == null) return;
            a.IDX = -1;
            XDGDrugReasonStudy.ResetIdxAll(a.aDrugReasonStudy);
        }
        public static void ResetIdxAll(ObservableCollection<XDGDrugReasonDrug> aList)
        {
            if (aList == null) return;
            foreach (XDGDrugReasonDrug a in aList)
            {
                XDGDrugReasonDrug.ResetIdx(a);
            }
        }
    }

    /// <summary>
    /// Leaf level of the tree: a study record under a drug, with no child collection.
    /// </summary>
    public class XDGDrugReasonStudy : IBase
    {
        public XDGDrugReasonStudy()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // Parent names default to the drug table and object, mirroring how drugs point at
            // chapters.
            XParent_TBL = "DrugReasonDrug";
            XParent_OBJ = "DGDrugReasonDrug";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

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

        public string StFrom { get; set; }
        public string StFunction { get; set; }
        public string StReport { get; set; }
        public string StReaction { get; set; }
        public string StPictureFile { get; set; }
        public string StVideoFile { get; set; }

        /// <summary>
        /// There are no children here, so fChild has no effect; only fIDX changes the result.
        /// </summary>
        public static XDGDrugReasonStudy Copy(XDGDrugReasonStudy a, bool fIDX, bool fChild)
        {
            XDGDrugReasonStudy b = new XDGDrugReasonStudy();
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
            b.StFrom = a.StFrom;
            b.StFunction = a.StFunction;
            b.StReport = a.StReport;
            b.StReaction = a.StReaction;
            b.StPictureFile = a.StPictureFile;
            b.StVideoFile = a.StVideoFile;
            return b;
        }
        /// <summary>
        /// A null list gives null and an empty list gives a new empty collection; fChild is passed
        /// along but is not used.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonStudy> Copy(ObservableCollection<XDGDrugReasonStudy> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XDGDrugReasonStudy> a = new ObservableCollection<XDGDrugReasonStudy>();
            foreach (XDGDrugReasonStudy e in aList)
            {
                a.Add(XDGDrugReasonStudy.Copy(e, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Reports null StFrom, StFunction, StReport and StReaction; fChild is unused because a
        /// study has no children.
        /// </summary>
        public static void CheckData(string sFile, XDGDrugReasonStudy a, bool fChild)
        {
            if (a.StFrom == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonStudy.StFrom is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.StFunction == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonStudy.StFunction is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.StReport == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonStudy.StReport is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.StReaction == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonStudy.StReaction is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        public static void CheckData(string sFile, ObservableCollection<XDGDrugReasonStudy> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XDGDrugReasonStudy e in aList)
            {
                XDGDrugReasonStudy.CheckData(sFile, e, fChild);
            }
        }

        /// <summary>
        /// The display name is StFunction, not StFrom, so GetName and GetIdxName show the function
        /// text.
        /// </summary>
        public string GetName()
        {
            return this.StFunction;
        }
        public string GetIdxName()
        {
            return "DrugReasonStudy: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.StFunction;
        }
        public string GetIdxParent()
        {
            return "DrugReasonStudy:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }
        /// <summary>
        /// The header joins both StFrom and StFunction, e.g. "9: 7: -1: F: G" for IDX 9, parent 7
        /// and source -1.
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.StFrom + ": " + this.StFunction;
        }

        /// <summary>
        /// A leaf reset: only IDX is set to -1, because there is nothing beneath it.
        /// </summary>
        public static void ResetIdx(XDGDrugReasonStudy a)
        {
            if (a == null) return;
            a.IDX = -1;
        }
        public static void ResetIdxAll(ObservableCollection<XDGDrugReasonStudy> aList)
        {
            if (aList == null) return;
            foreach (XDGDrugReasonStudy a in aList)
            {
                XDGDrugReasonStudy.ResetIdx(a);
            }
        }
    }

    /// <summary>
    /// Second child type under a chapter, beside the drugs; it is a leaf with no child collection.
    /// </summary>
    public class XDGDrugReasonPrescription : IBase
    {
        public XDGDrugReasonPrescription()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // Defaults to the chapter as its parent, the same as a drug.
            XParent_TBL = "DrugReasonChapter";
            XParent_OBJ = "DGDrugReasonChapter";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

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

        public string PrName { get; set; }
        public string PrOrigin { get; set; }
        public string PrComponent { get; set; }
        public string PrPictureFile { get; set; }
        public string PrVideoFile { get; set; }

        /// <summary>
        /// Has no children to clone, so fChild is ignored; fIDX alone decides whether IDX is
        /// carried over or left at 0.
        /// </summary>
        public static XDGDrugReasonPrescription Copy(XDGDrugReasonPrescription a, bool fIDX, bool fChild)
        {
            XDGDrugReasonPrescription b = new XDGDrugReasonPrescription();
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
            b.PrName = a.PrName;
            b.PrOrigin = a.PrOrigin;
            b.PrComponent = a.PrComponent;
            b.PrPictureFile = a.PrPictureFile;
            b.PrVideoFile = a.PrVideoFile;
            return b;
        }
        public static ObservableCollection<XDGDrugReasonPrescription> Copy(ObservableCollection<XDGDrugReasonPrescription> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XDGDrugReasonPrescription> a = new ObservableCollection<XDGDrugReasonPrescription>();
            foreach (XDGDrugReasonPrescription e in aList)
            {
                a.Add(XDGDrugReasonPrescription.Copy(e, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Reports null PrName, PrOrigin and PrComponent; the picture and video file fields and
        /// fChild are not used.
        /// </summary>
        public static void CheckData(string sFile, XDGDrugReasonPrescription a, bool fChild)
        {
            if (a.PrName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonPrescription.PrName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PrOrigin == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonPrescription.PrOrigin is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PrComponent == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugReasonPrescription.PrComponent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        public static void CheckData(string sFile, ObservableCollection<XDGDrugReasonPrescription> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XDGDrugReasonPrescription e in aList)
            {
                XDGDrugReasonPrescription.CheckData(sFile, e, fChild);
            }
        }

        public string GetName()
        {
            return this.PrName;
        }
        public string GetIdxName()
        {
            // For IDX 4, parent 5, source -1 and PrName "C" the result is "DrugReasonPrescription:
            // 4: 5: -1: C".
            return "DrugReasonPrescription: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.PrName;
        }
        public string GetIdxParent()
        {
            return "DrugReasonPrescription:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }
        /// <summary>
        /// The header is the three indexes plus PrName, with no type label, e.g. "4: 5: -1: C".
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.PrName;
        }

        /// <summary>
        /// A leaf reset that only writes -1 into IDX.
        /// </summary>
        public static void ResetIdx(XDGDrugReasonPrescription a)
        {
            if (a == null) return;
            a.IDX = -1;
        }
        public static void ResetIdxAll(ObservableCollection<XDGDrugReasonPrescription> aList)
        {
            if (aList == null) return;
            foreach (XDGDrugReasonPrescription a in aList)
            {
                XDGDrugReasonPrescription.ResetIdx(a);
            }
        }
    }
}
