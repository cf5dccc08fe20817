/*
 * Defines five IBase record classes (XDGDaNote, XDGDaUseNote, XDGDaAlias, XDGDrugChapterSummary,
 * XDGDrugQuestion) and one XQueryFilter record. Each carries the same block of X-prefixed
 * bookkeeping fields next to its own data strings. The five IBase classes share one shape: the
 * constructor fills defaults; the static Copy builds a new instance field by field, and its
 * collection overload maps it over an ObservableCollection; Merge walks two collections; CheckData
 * prints console errors for null data strings; ResetIdx and ResetIdxAll set IDX to -1. The Get*
 * methods join the index fields and data strings into labels with ": " separators, while
 * XQueryFilter copies through an instance method and sets no defaults.
 */
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    // BEGIN: XDGDaNote
    public class XDGDaNote : IBase
    {
        /// <summary>
        /// Gives a new record its defaults. Both index links start at -1, and the parent table and
        /// object strings name DrugAssDrug and DGDrugAssDrug. Both timestamps come from the local
        /// clock, and the privilege and status enum values are stored as ints. IDX is not set here,
        /// so a new instance has the int default 0, not -1. Copy with fIDX false therefore leaves a
        /// copy's IDX at 0.
        /// </summary>
        public XDGDaNote()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "DrugAssDrug";
            this.XParent_OBJ = "DGDrugAssDrug";
            // XCreateTime and XTime each read DateTime.Now separately, so the two can differ
            // slightly. Copy overwrites both with the source record's values.
            this.XCreateTime = System.DateTime.Now;
            this.XTime = System.DateTime.Now;
            this.XOwner = "System";
            // The enum members are stored as plain ints, so comparing XReadPrvg or XWritePrvg with
            // MRGPrvgType needs a cast back.
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /// <summary>
        /// IDX is this record's own index. ResetIdx sets it to -1, and Copy carries it over only
        /// when fIDX is true.
        /// </summary>
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        /// <summary>
        /// Both timestamps are nullable even though the constructor fills them. A record whose time
        /// was set to null keeps null through Copy.
        /// </summary>
        public System.Nullable<System.DateTime> XCreateTime { get; set; }
        public System.Nullable<System.DateTime> XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        public string DaNote_From { get; set; }
        public string DaNote_Value { get; set; }

        /// <summary>
        /// Returns a new XDGDaNote built from a, and a itself is not changed. Every bookkeeping
        /// field and both data strings are copied, and the strings are shared references, which
        /// strings being immutable makes harmless. IDX is copied only when fIDX is true.
        /// </summary>
        public static XDGDaNote Copy(XDGDaNote a, bool fIDX, bool fChild, int iSource = -1)
        {
            XDGDaNote b = new XDGDaNote();
            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            // Only a non-negative iSource overrides the source index, so the default -1 means keep
            // a's value. For a.XSource_IDX 7, iSource -1 gives 7 and iSource 3 gives 3; iSource 0
            // also overrides.
            if (iSource >= 0) b.XSource_IDX = iSource;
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
            b.DaNote_From = a.DaNote_From;
            b.DaNote_Value = a.DaNote_Value;
            return b;
        }

        /// <summary>
        /// Maps the single-item Copy over aList into a new collection in the same order, passing
        /// the same flags to every item. With iSource 0 or more, every copy therefore gets that
        /// same XSource_IDX. A null list returns null, and an empty list returns a new empty
        /// collection.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XDGDaNote> Copy(System.Collections.ObjectModel.ObservableCollection<XDGDaNote> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null)
                return null;
            System.Collections.ObjectModel.ObservableCollection<XDGDaNote> bList = new System.Collections.ObjectModel.ObservableCollection<XDGDaNote>();
            foreach (XDGDaNote a in aList)
            {
                bList.Add(XDGDaNote.Copy(a, fIDX, fChild, iSource));
            }
            return bList;
        }
        public static void Merge(XDGDaNote x, XDGDaNote a)
        {
        }
        /// <summary>
        /// Appends each item of aList to the end of xList in order. These are the same object
        /// references, not copies, so a later edit through either list shows in both. A null aList
        /// returns at once.
        /// </summary>
        public static void Merge(System.Collections.ObjectModel.ObservableCollection<XDGDaNote> xList, System.Collections.ObjectModel.ObservableCollection<XDGDaNote> aList)
        {
            if (aList == null)
                return;
            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDaNote a in aList)
                {
                    // Before each append, the per-item Merge is called with xList's first item
                    // whenever xList has any items. For an empty xList and aList [A, B], A is
                    // added with no call; then Merge(A, B) runs and B is added.
                    if (xList.Count > 0)
                        XDGDaNote.Merge(xList[0], a);
                    xList.Add(a);
                }
            }
        }


        /// <summary>
        /// Checks both data strings and writes one ERROR line to the console for each that is null.
        /// Each line names sFile, IDX, XParent_IDX and XParent_OBJ so the record can be found. An
        /// empty string passes, since only null is reported. Nothing is returned, so the caller
        /// gets no result to act on.
        /// </summary>
        public static void CheckData(string sFile, XDGDaNote a, bool fChild)
        {
            if (a.DaNote_From == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDaNote.DaNote_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DaNote_Value == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDaNote.DaNote_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        /// <summary>
        /// Runs the per-item check over every item in list order. A null list is skipped without
        /// any console output.
        /// </summary>
        public static void CheckData(string sFile, System.Collections.ObjectModel.ObservableCollection<XDGDaNote> aList, bool fChild)
        {
            if (aList == null)
                return;
            foreach (XDGDaNote a in aList)
            {
                XDGDaNote.CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        /// Uses DaNote_From as the display name, which may be null.
        /// </summary>
        public string GetName()
        {
            return this.DaNote_From;
        }
        /// <summary>
        /// Joins a fixed prefix, IDX, XParent_IDX, XSource_IDX and DaNote_From with ": ". IDX 5,
        /// parent 12, source -1 and From "ab" give "DaNote: 5: 12: -1: ab". A null From adds
        /// nothing, so the label then ends with ": ".
        /// </summary>
        public string GetIdxName()
        {
            return "DaNote: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DaNote_From;
        }
        /// <summary>
        /// Same index fields without the data string, and with no space after the prefix colon. The
        /// record above gives "DaNote:5: 12: -1".
        /// </summary>
        public string GetIdxParent()
        {
            return "DaNote:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }
        /// <summary>
        /// Drops the type prefix but adds both data strings. IDX 5, parent 12, source -1, From "ab"
        /// and Value "cd" give "5: 12: -1: ab: cd".
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DaNote_From + ": " + this.DaNote_Value;
        }
        /// <summary>
        /// Marks the record as having no index by setting IDX to -1, which differs from the 0 that
        /// a new instance starts with. A null argument is ignored.
        /// </summary>
        public static void ResetIdx(XDGDaNote a)
        {
            if (a == null)
                return;
            a.IDX = -1;
        }
        /// <summary>
        /// Resets IDX in place on every item of the list, and the items are not copied. ResetIdx
        /// skips null entries, and a null list does nothing.
        /// </summary>
        public static void ResetIdxAll(System.Collections.ObjectModel.ObservableCollection<XDGDaNote> aList)
        {
            if (aList == null)
                return;
            foreach (XDGDaNote a in aList)
            {
                XDGDaNote.ResetIdx(a);
            }
        }
    }
    // END: XDGDaNote
    // BEGIN: XDGDaUseNote
    public class XDGDaUseNote : IBase
    {
        /// <summary>
        /// Uses the same defaults as XDGDaNote: parent links -1 naming DrugAssDrug and
        /// DGDrugAssDrug, clock timestamps, Guest read, Developer write, XCurrent 1 and
        /// WaitingApproval status. IDX is left at 0.
        /// </summary>
        public XDGDaUseNote()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "DrugAssDrug";
            this.XParent_OBJ = "DGDrugAssDrug";
            this.XCreateTime = System.DateTime.Now;
            this.XTime = System.DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /// <summary>
        /// IDX is this record's own index. It starts at 0 and becomes -1 only through ResetIdx.
        /// </summary>
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public System.Nullable<System.DateTime> XCreateTime { get; set; }
        public System.Nullable<System.DateTime> XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        public string DaUseNote_From { get; set; }
        public string DaUseNote_Value { get; set; }

        /// <summary>
        /// Builds a new XDGDaUseNote from a and leaves a unchanged. IDX is taken from a only when
        /// fIDX is true, and otherwise stays 0.
        /// </summary>
        public static XDGDaUseNote Copy(XDGDaUseNote a, bool fIDX, bool fChild, int iSource = -1)
        {
            XDGDaUseNote b = new XDGDaUseNote();
            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            // A non-negative iSource replaces the copied source index, and the default -1 keeps
            // a's value.
            if (iSource >= 0) b.XSource_IDX = iSource;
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
            b.DaUseNote_From = a.DaUseNote_From;
            b.DaUseNote_Value = a.DaUseNote_Value;
            return b;
        }

        /// <summary>
        /// Returns null for a null list and a new, same-ordered collection otherwise. Every item
        /// gets the same fIDX and iSource.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XDGDaUseNote> Copy(System.Collections.ObjectModel.ObservableCollection<XDGDaUseNote> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null)
                return null;
            System.Collections.ObjectModel.ObservableCollection<XDGDaUseNote> bList = new System.Collections.ObjectModel.ObservableCollection<XDGDaUseNote>();
            foreach (XDGDaUseNote a in aList)
            {
                bList.Add(XDGDaUseNote.Copy(a, fIDX, fChild, iSource));
            }
            return bList;
        }
        public static void Merge(XDGDaUseNote x, XDGDaUseNote a)
        {
        }
        /// <summary>
        /// Appends aList's items, as shared references, to the end of xList. Before each append,
        /// the per-item Merge runs against xList[0] if xList is not empty. A null aList returns at
        /// once.
        /// </summary>
        public static void Merge(System.Collections.ObjectModel.ObservableCollection<XDGDaUseNote> xList, System.Collections.ObjectModel.ObservableCollection<XDGDaUseNote> aList)
        {
            if (aList == null)
                return;
            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDaUseNote a in aList)
                {
                    if (xList.Count > 0)
                        XDGDaUseNote.Merge(xList[0], a);
                    xList.Add(a);
                }
            }
        }


        /// <summary>
        /// Writes one console ERROR line for each null data string, naming sFile and the record's
        /// IDX, XParent_IDX and XParent_OBJ. Empty strings are not reported.
        /// </summary>
        public static void CheckData(string sFile, XDGDaUseNote a, bool fChild)
        {
            if (a.DaUseNote_From == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDaUseNote.DaUseNote_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DaUseNote_Value == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDaUseNote.DaUseNote_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        /// <summary>
        /// Checks each item in order, and a null list produces no output.
        /// </summary>
        public static void CheckData(string sFile, System.Collections.ObjectModel.ObservableCollection<XDGDaUseNote> aList, bool fChild)
        {
            if (aList == null)
                return;
            foreach (XDGDaUseNote a in aList)
            {
                XDGDaUseNote.CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        /// Returns DaUseNote_From as the display name, which may be null.
        /// </summary>
        public string GetName()
        {
            return this.DaUseNote_From;
        }
        /// <summary>
        /// IDX 2, parent 9, source 4 and From "u" give "DaUseNote: 2: 9: 4: u".
        /// </summary>
        public string GetIdxName()
        {
            return "DaUseNote: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DaUseNote_From;
        }
        /// <summary>
        /// Has no space after the prefix colon, so the same record gives "DaUseNote:2: 9: 4".
        /// </summary>
        public string GetIdxParent()
        {
            return "DaUseNote:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }
        /// <summary>
        /// Adds both data strings after the three indexes, so Value "v" gives "2: 9: 4: u: v". Null
        /// strings add nothing.
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DaUseNote_From + ": " + this.DaUseNote_Value;
        }
        /// <summary>
        /// Sets IDX to -1 and does nothing for a null argument.
        /// </summary>
        public static void ResetIdx(XDGDaUseNote a)
        {
            if (a == null)
                return;
            a.IDX = -1;
        }
        /// <summary>
        /// Resets every item's IDX in place, and a null list is left alone.
        /// </summary>
        public static void ResetIdxAll(System.Collections.ObjectModel.ObservableCollection<XDGDaUseNote> aList)
        {
            if (aList == null)
                return;
            foreach (XDGDaUseNote a in aList)
            {
                XDGDaUseNote.ResetIdx(a);
            }
        }
    }
    // END: XDGDaUseNote
    // BEGIN: XDGDaAlias
    public class XDGDaAlias : IBase
    {
        /// <summary>
        /// Uses the same defaults as the two classes above, with parent links naming DrugAssDrug
        /// and DGDrugAssDrug. IDX is not set, so it starts at 0.
        /// </summary>
        public XDGDaAlias()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "DrugAssDrug";
            this.XParent_OBJ = "DGDrugAssDrug";
            this.XCreateTime = System.DateTime.Now;
            this.XTime = System.DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public System.Nullable<System.DateTime> XCreateTime { get; set; }
        public System.Nullable<System.DateTime> XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        public string DaAlias_From { get; set; }
        public string DaAlias_Value { get; set; }

        /// <summary>
        /// Copies every field of a into a new XDGDaAlias. IDX is copied only when fIDX is true.
        /// </summary>
        public static XDGDaAlias Copy(XDGDaAlias a, bool fIDX, bool fChild, int iSource = -1)
        {
            XDGDaAlias b = new XDGDaAlias();
            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            // Overrides XSource_IDX only when iSource is 0 or more. For a.XSource_IDX 5, iSource 8
            // gives 8 and iSource -1 gives 5.
            if (iSource >= 0) b.XSource_IDX = iSource;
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
            b.DaAlias_From = a.DaAlias_From;
            b.DaAlias_Value = a.DaAlias_Value;
            return b;
        }

        /// <summary>
        /// Copies item by item into a new collection and keeps the order. A null input returns null
        /// rather than an empty collection.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XDGDaAlias> Copy(System.Collections.ObjectModel.ObservableCollection<XDGDaAlias> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null)
                return null;
            System.Collections.ObjectModel.ObservableCollection<XDGDaAlias> bList = new System.Collections.ObjectModel.ObservableCollection<XDGDaAlias>();
            foreach (XDGDaAlias a in aList)
            {
                bList.Add(XDGDaAlias.Copy(a, fIDX, fChild, iSource));
            }
            return bList;
        }
        public static void Merge(XDGDaAlias x, XDGDaAlias a)
        {
        }
        /// <summary>
        /// Puts aList's items on the end of xList without copying them. From the second item on, or
        /// from the first if xList already had items, each append is preceded by Merge(xList[0],
        /// a).
        /// </summary>
        public static void Merge(System.Collections.ObjectModel.ObservableCollection<XDGDaAlias> xList, System.Collections.ObjectModel.ObservableCollection<XDGDaAlias> aList)
        {
            if (aList == null)
                return;
            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDaAlias a in aList)
                {
                    if (xList.Count > 0)
                        XDGDaAlias.Merge(xList[0], a);
                    xList.Add(a);
                }
            }
        }


        /// <summary>
        /// Reports a null DaAlias_From or DaAlias_Value as a console ERROR line that names sFile,
        /// IDX, XParent_IDX and XParent_OBJ. Nothing is returned.
        /// </summary>
        public static void CheckData(string sFile, XDGDaAlias a, bool fChild)
        {
            if (a.DaAlias_From == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDaAlias.DaAlias_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DaAlias_Value == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDaAlias.DaAlias_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        /// <summary>
        /// Applies the per-item check to each item in turn, and a null list is skipped.
        /// </summary>
        public static void CheckData(string sFile, System.Collections.ObjectModel.ObservableCollection<XDGDaAlias> aList, bool fChild)
        {
            if (aList == null)
                return;
            foreach (XDGDaAlias a in aList)
            {
                XDGDaAlias.CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        /// Returns DaAlias_From as the display name, which may be null.
        /// </summary>
        public string GetName()
        {
            return this.DaAlias_From;
        }
        /// <summary>
        /// IDX 1, parent 3, source -1 and From "al" give "DaAlias: 1: 3: -1: al".
        /// </summary>
        public string GetIdxName()
        {
            return "DaAlias: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DaAlias_From;
        }
        /// <summary>
        /// Has no space after "DaAlias:", so the same record gives "DaAlias:1: 3: -1".
        /// </summary>
        public string GetIdxParent()
        {
            return "DaAlias:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }
        /// <summary>
        /// Ends with both data strings, so Value "x" gives "1: 3: -1: al: x".
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DaAlias_From + ": " + this.DaAlias_Value;
        }
        /// <summary>
        /// Sets IDX to -1 on a non-null record.
        /// </summary>
        public static void ResetIdx(XDGDaAlias a)
        {
            if (a == null)
                return;
            a.IDX = -1;
        }
        /// <summary>
        /// Resets IDX on each item in place, and a null list returns at once.
        /// </summary>
        public static void ResetIdxAll(System.Collections.ObjectModel.ObservableCollection<XDGDaAlias> aList)
        {
            if (aList == null)
                return;
            foreach (XDGDaAlias a in aList)
            {
                XDGDaAlias.ResetIdx(a);
            }
        }
    }
    // END: XDGDaAlias
    // BEGIN: XDGDrugChapterSummary
    public class XDGDrugChapterSummary : IBase
    {
        /// <summary>
        /// Sets the same defaults as the classes above, except that the parent table and object
        /// strings name DrugChapter and DGDrugChapter instead of DrugAssDrug. IDX stays 0.
        /// </summary>
        public XDGDrugChapterSummary()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "DrugChapter";
            this.XParent_OBJ = "DGDrugChapter";
            this.XCreateTime = System.DateTime.Now;
            this.XTime = System.DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public System.Nullable<System.DateTime> XCreateTime { get; set; }
        public System.Nullable<System.DateTime> XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        /// <summary>
        /// DrugChapterSummary_From and SuSummary are the two data strings that CheckData and
        /// GetHeaderStr read.
        /// </summary>
        public string DrugChapterSummary_From { get; set; }
        public string SuSummary { get; set; }

        /// <summary>
        /// Copies a into a new XDGDrugChapterSummary, taking IDX only when fIDX is true. A
        /// non-negative iSource replaces the copied XSource_IDX.
        /// </summary>
        public static XDGDrugChapterSummary Copy(XDGDrugChapterSummary a, bool fIDX, bool fChild, int iSource = -1)
        {
            XDGDrugChapterSummary b = new XDGDrugChapterSummary();
            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            if (iSource >= 0) b.XSource_IDX = iSource;
            if (iSource >= 0) b.XSource_IDX = iSource;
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
            b.DrugChapterSummary_From = a.DrugChapterSummary_From;
            b.SuSummary = a.SuSummary;
            return b;
        }

        /// <summary>
        /// Maps the single-item Copy over the list into a new collection in order. Null in gives
        /// null out.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XDGDrugChapterSummary> Copy(System.Collections.ObjectModel.ObservableCollection<XDGDrugChapterSummary> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null)
                return null;
            System.Collections.ObjectModel.ObservableCollection<XDGDrugChapterSummary> bList = new System.Collections.ObjectModel.ObservableCollection<XDGDrugChapterSummary>();
            foreach (XDGDrugChapterSummary a in aList)
            {
                bList.Add(XDGDrugChapterSummary.Copy(a, fIDX, fChild, iSource));
            }
            return bList;
        }
        public static void Merge(XDGDrugChapterSummary x, XDGDrugChapterSummary a)
        {
        }
        /// <summary>
        /// Unlike the three classes above, this overload adds nothing to xList and only calls the
        /// per-item Merge for every pair, with xList items as the outer loop. Three xList items and
        /// four aList items give twelve calls in that order, and an empty xList gives none. A null
        /// aList returns at once.
        /// </summary>
        public static void Merge(System.Collections.ObjectModel.ObservableCollection<XDGDrugChapterSummary> xList, System.Collections.ObjectModel.ObservableCollection<XDGDrugChapterSummary> aList)
        {
            if (aList == null)
                return;
            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDrugChapterSummary x in xList)
                {
                    foreach (XDGDrugChapterSummary a in aList)
                    {
                        XDGDrugChapterSummary.Merge(x, a);
                    }
                }
            }
        }


        /// <summary>
        /// Writes a console ERROR line for a null DrugChapterSummary_From and another for a null
        /// SuSummary. Each line names sFile, IDX, XParent_IDX and XParent_OBJ, and an empty string
        /// passes.
        /// </summary>
        public static void CheckData(string sFile, XDGDrugChapterSummary a, bool fChild)
        {
            if (a.DrugChapterSummary_From == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDrugChapterSummary.DrugChapterSummary_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SuSummary == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDrugChapterSummary.SuSummary is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        /// <summary>
        /// Checks every item in order, and a null list is skipped silently.
        /// </summary>
        public static void CheckData(string sFile, System.Collections.ObjectModel.ObservableCollection<XDGDrugChapterSummary> aList, bool fChild)
        {
            if (aList == null)
                return;
            foreach (XDGDrugChapterSummary a in aList)
            {
                XDGDrugChapterSummary.CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        /// Returns DrugChapterSummary_From as the display name, which may be null.
        /// </summary>
        public string GetName()
        {
            return this.DrugChapterSummary_From;
        }
        /// <summary>
        /// IDX 4, parent 2, source -1 and From "s" give "DrugChapterSummary: 4: 2: -1: s".
        /// </summary>
        public string GetIdxName()
        {
            return "DrugChapterSummary: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DrugChapterSummary_From;
        }
        /// <summary>
        /// Has no space after the prefix colon, so the same record gives "DrugChapterSummary:4: 2:
        /// -1".
        /// </summary>
        public string GetIdxParent()
        {
            return "DrugChapterSummary:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }
        /// <summary>
        /// Uses SuSummary as the last part, so SuSummary "t" gives "4: 2: -1: s: t".
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DrugChapterSummary_From + ": " + this.SuSummary;
        }
        /// <summary>
        /// Sets IDX to -1, and a null record is ignored.
        /// </summary>
        public static void ResetIdx(XDGDrugChapterSummary a)
        {
            if (a == null)
                return;
            a.IDX = -1;
        }
        /// <summary>
        /// Resets every item's IDX in place, and does nothing for a null list.
        /// </summary>
        public static void ResetIdxAll(System.Collections.ObjectModel.ObservableCollection<XDGDrugChapterSummary> aList)
        {
            if (aList == null)
                return;
            foreach (XDGDrugChapterSummary a in aList)
            {
                XDGDrugChapterSummary.ResetIdx(a);
            }
        }
    }
    // END: XDGDrugChapterSummary
    // BEGIN: XDGDrugQuestion
    public class XDGDrugQuestion : IBase
    {
        /// <summary>
        /// Uses the same defaults as XDGDrugChapterSummary, with parent links naming DrugChapter
        /// and DGDrugChapter. IDX starts at 0.
        /// </summary>
        public XDGDrugQuestion()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "DrugChapter";
            this.XParent_OBJ = "DGDrugChapter";
            this.XCreateTime = System.DateTime.Now;
            this.XTime = System.DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public System.Nullable<System.DateTime> XCreateTime { get; set; }
        public System.Nullable<System.DateTime> XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        /// <summary>
        /// DrugQuestion_From and DqQuestion are the data strings that CheckData, GetName and
        /// GetHeaderStr use.
        /// </summary>
        public string DrugQuestion_From { get; set; }
        public string DqQuestion { get; set; }

        /// <summary>
        /// Builds a new record from a, taking IDX only when fIDX is true. XSource_IDX is replaced
        /// by iSource only when iSource is 0 or more.
        /// </summary>
        public static XDGDrugQuestion Copy(XDGDrugQuestion a, bool fIDX, bool fChild, int iSource = -1)
        {
            XDGDrugQuestion b = new XDGDrugQuestion();
            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            if (iSource >= 0) b.XSource_IDX = iSource;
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
            b.DrugQuestion_From = a.DrugQuestion_From;
            b.DqQuestion = a.DqQuestion;
            return b;
        }

        /// <summary>
        /// Returns null for a null list and a new, same-ordered collection of copies otherwise.
        /// </summary>
        public static System.Collections.ObjectModel.ObservableCollection<XDGDrugQuestion> Copy(System.Collections.ObjectModel.ObservableCollection<XDGDrugQuestion> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null)
                return null;
            System.Collections.ObjectModel.ObservableCollection<XDGDrugQuestion> bList = new System.Collections.ObjectModel.ObservableCollection<XDGDrugQuestion>();
            foreach (XDGDrugQuestion a in aList)
            {
                bList.Add(XDGDrugQuestion.Copy(a, fIDX, fChild, iSource));
            }
            return bList;
        }
        public static void Merge(XDGDrugQuestion x, XDGDrugQuestion a)
        {
        }
        /// <summary>
        /// Like the XDGDrugChapterSummary overload, this leaves xList's contents unchanged and
        /// calls the per-item Merge for each pair of an xList item and an aList item. Two items by
        /// five items give ten calls. A null aList returns at once.
        /// </summary>
        public static void Merge(System.Collections.ObjectModel.ObservableCollection<XDGDrugQuestion> xList, System.Collections.ObjectModel.ObservableCollection<XDGDrugQuestion> aList)
        {
            if (aList == null)
                return;
            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDrugQuestion x in xList)
                {
                    foreach (XDGDrugQuestion a in aList)
                    {
                        XDGDrugQuestion.Merge(x, a);
                    }
                }
            }
        }


        /// <summary>
        /// Prints one console ERROR line for each null data string, naming sFile, IDX, XParent_IDX
        /// and XParent_OBJ.
        /// </summary>
        public static void CheckData(string sFile, XDGDrugQuestion a, bool fChild)
        {
            if (a.DrugQuestion_From == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDrugQuestion.DrugQuestion_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DqQuestion == null)
            {
                System.Console.WriteLine("ERROR: {0} DGDrugQuestion.DqQuestion is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        /// <summary>
        /// Runs the per-item check on each item, and a null list is skipped.
        /// </summary>
        public static void CheckData(string sFile, System.Collections.ObjectModel.ObservableCollection<XDGDrugQuestion> aList, bool fChild)
        {
            if (aList == null)
                return;
            foreach (XDGDrugQuestion a in aList)
            {
                XDGDrugQuestion.CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        /// Returns DrugQuestion_From as the display name, which may be null.
        /// </summary>
        public string GetName()
        {
            return this.DrugQuestion_From;
        }
        /// <summary>
        /// IDX 6, parent 1, source 2 and From "q" give "DrugQuestion: 6: 1: 2: q".
        /// </summary>
        public string GetIdxName()
        {
            return "DrugQuestion: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DrugQuestion_From;
        }
        /// <summary>
        /// Has no space after the prefix colon, so the same record gives "DrugQuestion:6: 1: 2".
        /// </summary>
        public string GetIdxParent()
        {
            return "DrugQuestion:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }
        /// <summary>
        /// Ends with DqQuestion, so DqQuestion "w" gives "6: 1: 2: q: w".
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DrugQuestion_From + ": " + this.DqQuestion;
        }
        /// <summary>
        /// Sets IDX to -1, and does nothing for a null argument.
        /// </summary>
        public static void ResetIdx(XDGDrugQuestion a)
        {
            if (a == null)
                return;
            a.IDX = -1;
        }
        /// <summary>
        /// Resets IDX on each item in place, and a null list is left untouched.
        /// </summary>
        public static void ResetIdxAll(System.Collections.ObjectModel.ObservableCollection<XDGDrugQuestion> aList)
        {
            if (aList == null)
                return;
            foreach (XDGDrugQuestion a in aList)
            {
                XDGDrugQuestion.ResetIdx(a);
            }
        }
    }
    // END: XDGDrugQuestion
    // BEGIN: XQueryFilter
    public class XQueryFilter
    {
        /// <summary>
        /// XQueryFilter has no constructor, so a new instance holds 0 in every int field and null
        /// in every string and in both timestamps. None of the IBase classes' defaults apply, so
        /// XSource_IDX and XParent_IDX start at 0, not -1.
        /// </summary>
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public System.Nullable<System.DateTime> XCreateTime { get; set; }
        public System.Nullable<System.DateTime> XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        /// <summary>
        /// QName, AndOr, QString and QType are plain strings, and nothing in this class checks
        /// their values.
        /// </summary>
        public string QName { get; set; }
        public string AndOr { get; set; }
        public string QString { get; set; }
        public string QType { get; set; }

        /// <summary>
        /// An instance copy that always carries IDX over and has no source-index override, unlike
        /// the static Copy of the classes above. All sixteen fields are assigned from this, and the
        /// strings are shared references.
        /// </summary>
        public XQueryFilter Copy()
        {
            XQueryFilter a = new XQueryFilter();

            a.IDX = this.IDX;
            a.XSource_IDX = this.XSource_IDX;
            a.XParent_IDX = this.XParent_IDX;
            a.XParent_TBL = this.XParent_TBL;
            a.XParent_OBJ = this.XParent_OBJ;
            a.XCreateTime = this.XCreateTime;
            a.XTime = this.XTime;
            a.XOwner = this.XOwner;
            a.XReadPrvg = this.XReadPrvg;
            a.XWritePrvg = this.XWritePrvg;
            a.XCurrent = this.XCurrent;
            a.XStatus = this.XStatus;
            a.QName = this.QName;
            a.AndOr = this.AndOr;
            a.QString = this.QString;
            a.QType = this.QType;

            return a;
        }
    }
    // END: XQueryFilter
}
