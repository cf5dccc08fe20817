/*
 * Holds a drug record with the lists of child records under it, and gives each record type shown
 * the same static helpers. Copy builds new instances field by field and goes into the child lists
 * only when asked. Merge appends another drug's child items onto an existing drug. CheckData
 * prints a console line for each required text field left null, and ResetIdx sets IDX to -1 on a
 * record and, for a drug, on every child. A child names its drug through XParent_IDX, XParent_TBL
 * and XParent_OBJ, and a drug names its section the same way; the helpers share no state.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Drug_WCF
{
    #region DGDrugDataClass
    /// <summary>
    /// Drug record: bookkeeping fields shared by every record type here, the drug's own text
    /// fields, and eleven child lists. The constructor sets the bookkeeping fields but creates none
    /// of the lists, so each list is null until something assigns it.
    /// </summary>
    public class XDGDrug : IBase
    {
        /// <summary>
        /// The constructor never sets IDX, so a new record starts at 0, while ResetIdx marks a
        /// record with -1.
        /// </summary>
        public int IDX { set; get; }
        /// <summary>
        /// Copy keeps the source record's value here unless it is given an iSource of zero or more.
        /// </summary>
        public int XSource_IDX { set; get; }
        public int XParent_IDX { set; get; }
        public string XParent_TBL { set; get; }
        public string XParent_OBJ { set; get; }
        /// <summary>
        /// Nullable; the constructor stamps both times with the current local time, and Copy then
        /// replaces them with the source record's values.
        /// </summary>
        public DateTime? XCreateTime { set; get; }
        public DateTime? XTime { set; get; }
        public string XOwner { set; get; }
        public int XReadPrvg { set; get; }
        public int XWritePrvg { set; get; }
        public int XCurrent { set; get; }
        public int XStatus { set; get; }
        public string DgName { set; get; }
        public string DgFrom { set; get; }
        public string DgPronounce { set; get; }
        public string DgEnglishName { set; get; }
        public string DgOrigin { set; get; }
        public string DgChar { set; get; }
        public string DgOrgan { set; get; }
        public string DgWork { set; get; }
        public string DgPictureFile { set; get; }
        public string DgVideoFile { set; get; }
        /// <summary>
        /// Copy with fChild false leaves these lists null, and the list overloads of Copy,
        /// CheckData and ResetIdxAll all return at once on a null list.
        /// </summary>
        public ObservableCollection<XDGDgApply> aDgApply { set; get; }
        public ObservableCollection<XDGDgRelateDrug> aDgRelateDrug { set; get; }
        public ObservableCollection<XDGDgUsage> aDgUsage { set; get; }
        public ObservableCollection<XDGDgUseNote> aDgUseNote { set; get; }
        public ObservableCollection<XDGDgSpecialChar> aDgSpecialChar { set; get; }
        public ObservableCollection<XDGDgOldArticle> aDgOldArticle { set; get; }
        public ObservableCollection<XDGDgNote> aDgNote { set; get; }
        public ObservableCollection<XDGDgIdUsage> aDgIdUsage { set; get; }
        public ObservableCollection<XDGDgAlias> aDgAlias { set; get; }
        public ObservableCollection<XDGDrugResearch> aDrugResearch { set; get; }
        public ObservableCollection<XDGDrugAssDrug> aDrugAssDrug { set; get; }

        /// <summary>
        /// A new drug starts linked to no source or parent (-1), owned by "System", readable from
        /// Guest and writable from Developer level, current flag 1, and waiting approval.
        /// </summary>
        public XDGDrug()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "DrugSection";
            this.XParent_OBJ = "DGDrugSection";
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /// <summary>
        /// Builds a new drug from a, which must not be null: XSource_IDX is read unconditionally,
        /// so a null a throws NullReferenceException. With fIDX false the copy keeps IDX 0 from the
        /// constructor. With fChild false its eleven lists stay null rather than shared with a.
        /// Text fields are copied as string references.
        /// </summary>
        public static XDGDrug Copy(XDGDrug a, bool fIDX, bool fChild, int iSource = -1)
        {
            // The constructor's fresh timestamps are overwritten a few lines below, so the copy
            // keeps a's creation and change times.
            XDGDrug x = new XDGDrug();
            if (fIDX == true) x.IDX = a.IDX;
            x.XSource_IDX = a.XSource_IDX;
            // Example: a.XSource_IDX is 3. With iSource 12 the copy gets 12; with the default -1,
            // or any negative value, it keeps 3.
            if (iSource >= 0) x.XSource_IDX = iSource;
            x.XParent_IDX = a.XParent_IDX;
            x.XParent_TBL = a.XParent_TBL;
            x.XParent_OBJ = a.XParent_OBJ;
            x.XCreateTime = a.XCreateTime;
            x.XTime = a.XTime;
            x.XOwner = a.XOwner;
            x.XReadPrvg = a.XReadPrvg;
            x.XWritePrvg = a.XWritePrvg;
            x.XCurrent = a.XCurrent;
            x.XStatus = a.XStatus;
            x.DgName = a.DgName;
            x.DgFrom = a.DgFrom;
            x.DgPronounce = a.DgPronounce;
            x.DgEnglishName = a.DgEnglishName;
            x.DgOrigin = a.DgOrigin;
            x.DgChar = a.DgChar;
            x.DgOrgan = a.DgOrgan;
            x.DgWork = a.DgWork;
            x.DgPictureFile = a.DgPictureFile;
            x.DgVideoFile = a.DgVideoFile;
            // Each list overload of Copy returns null for a null list, so a list missing on a
            // stays missing on the copy. XDGDgApply, XDGDgRelateDrug and XDGDgUsage accept fChild
            // but copy only their own fields.
            if (fChild == true)
            {
                x.aDgApply = XDGDgApply.Copy(a.aDgApply, fIDX, fChild, iSource);
                x.aDgRelateDrug = XDGDgRelateDrug.Copy(a.aDgRelateDrug, fIDX, fChild, iSource);
                x.aDgUsage = XDGDgUsage.Copy(a.aDgUsage, fIDX, fChild, iSource);
                x.aDgUseNote = XDGDgUseNote.Copy(a.aDgUseNote, fIDX, fChild, iSource);
                x.aDgSpecialChar = XDGDgSpecialChar.Copy(a.aDgSpecialChar, fIDX, fChild, iSource);
                x.aDgOldArticle = XDGDgOldArticle.Copy(a.aDgOldArticle, fIDX, fChild, iSource);
                x.aDgNote = XDGDgNote.Copy(a.aDgNote, fIDX, fChild, iSource);
                x.aDgIdUsage = XDGDgIdUsage.Copy(a.aDgIdUsage, fIDX, fChild, iSource);
                x.aDgAlias = XDGDgAlias.Copy(a.aDgAlias, fIDX, fChild, iSource);
                x.aDrugResearch = XDGDrugResearch.Copy(a.aDrugResearch, fIDX, fChild, iSource);
                x.aDrugAssDrug = XDGDrugAssDrug.Copy(a.aDrugAssDrug, fIDX, fChild, iSource);
            }
            return x;
        }

        /// <summary>
        /// Returns null for a null list, otherwise a new list in the same order whose elements are
        /// all new instances; an empty list gives a new empty list, and a null element throws
        /// inside the single-item Copy.
        /// </summary>
        public static ObservableCollection<XDGDrug> Copy(ObservableCollection<XDGDrug> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null) return null;
            ObservableCollection<XDGDrug> xList = new ObservableCollection<XDGDrug>();
            foreach (XDGDrug a in aList)
            {
                xList.Add(XDGDrug.Copy(a, fIDX, fChild, iSource));
            }
            return xList;
        }

        /// <summary>
        /// Appends a's child items onto x, list by list, and leaves every scalar field of x
        /// unchanged. The appended items are the same instances as in a, so they are then shared by
        /// both drugs, and their XParent_IDX still holds its old value. Both x and a must not be
        /// null. Example: x.aDgAlias is null and a.aDgAlias is [p, q], so x ends with a new list
        /// [p, q].
        /// </summary>
        public static void Merge(XDGDrug x, XDGDrug a)
        {
            // Creating x's list first gives the call below a list owned by x to append into; when
            // a's list is null, nothing is created and the child Merge returns at once.
            if (x.aDgApply == null && a.aDgApply != null) x.aDgApply = new ObservableCollection<XDGDgApply>();
            XDGDgApply.Merge(x.aDgApply, a.aDgApply);
            if (x.aDgRelateDrug == null && a.aDgRelateDrug != null) x.aDgRelateDrug = new ObservableCollection<XDGDgRelateDrug>();
            XDGDgRelateDrug.Merge(x.aDgRelateDrug, a.aDgRelateDrug);
            if (x.aDgUsage == null && a.aDgUsage != null) x.aDgUsage = new ObservableCollection<XDGDgUsage>();
            XDGDgUsage.Merge(x.aDgUsage, a.aDgUsage);
            if (x.aDgUseNote == null && a.aDgUseNote != null) x.aDgUseNote = new ObservableCollection<XDGDgUseNote>();
            XDGDgUseNote.Merge(x.aDgUseNote, a.aDgUseNote);
            if (x.aDgSpecialChar == null && a.aDgSpecialChar != null) x.aDgSpecialChar = new ObservableCollection<XDGDgSpecialChar>();
            XDGDgSpecialChar.Merge(x.aDgSpecialChar, a.aDgSpecialChar);
            if (x.aDgOldArticle == null && a.aDgOldArticle != null) x.aDgOldArticle = new ObservableCollection<XDGDgOldArticle>();
            XDGDgOldArticle.Merge(x.aDgOldArticle, a.aDgOldArticle);
            if (x.aDgNote == null && a.aDgNote != null) x.aDgNote = new ObservableCollection<XDGDgNote>();
            XDGDgNote.Merge(x.aDgNote, a.aDgNote);
            if (x.aDgIdUsage == null && a.aDgIdUsage != null) x.aDgIdUsage = new ObservableCollection<XDGDgIdUsage>();
            XDGDgIdUsage.Merge(x.aDgIdUsage, a.aDgIdUsage);
            if (x.aDgAlias == null && a.aDgAlias != null) x.aDgAlias = new ObservableCollection<XDGDgAlias>();
            XDGDgAlias.Merge(x.aDgAlias, a.aDgAlias);
            if (x.aDrugResearch == null && a.aDrugResearch != null) x.aDrugResearch = new ObservableCollection<XDGDrugResearch>();
            XDGDrugResearch.Merge(x.aDrugResearch, a.aDrugResearch);
            if (x.aDrugAssDrug == null && a.aDrugAssDrug != null) x.aDrugAssDrug = new ObservableCollection<XDGDrugAssDrug>();
            XDGDrugAssDrug.Merge(x.aDrugAssDrug, a.aDrugAssDrug);
        }

        /// <summary>
        /// Appends every drug of aList to xList as the same instance, keeping its own children. For
        /// example, with xList [d0] and aList [d1, d2], xList becomes [d0, d1, d2] and d0's lists
        /// are unchanged.
        /// </summary>
        public static void Merge(ObservableCollection<XDGDrug> xList, ObservableCollection<XDGDrug> aList)
        {
            // A null source list leaves xList as it is.
            if (aList == null) return;
            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                // No duplicate check: a drug found in both lists ends up in xList twice. aList
                // must not be the same collection as xList, because adding to an
                // ObservableCollection while enumerating it throws InvalidOperationException.
                foreach (XDGDrug a in aList)
                {
                    xList.Add(a);
                }
            }
        }

        /// <summary>
        /// Only reports: it never throws for a null field and never changes a. Only a null value is
        /// flagged, so an empty string passes, and DgPictureFile, DgVideoFile and the bookkeeping
        /// fields are not checked. Each message carries sFile plus IDX, XParent_IDX and XParent_OBJ
        /// so the record can be found.
        /// </summary>
        public static void CheckData(string sFile, XDGDrug a, bool fChild)
        {
            // Example: with IDX 5, XParent_IDX 2 and DgName null, the output is "ERROR: f
            // DGDrug.DgName is null. => IDX:5 XParent_IDX:2 XParent_OBJ:DGDrugSection" when sFile
            // is "f" and XParent_OBJ keeps its default.
            if (a.DgName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrug.DgName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgFrom == null)
            {
                Console.WriteLine("ERROR: {0} DGDrug.DgFrom is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgPronounce == null)
            {
                Console.WriteLine("ERROR: {0} DGDrug.DgPronounce is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgEnglishName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrug.DgEnglishName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgOrigin == null)
            {
                Console.WriteLine("ERROR: {0} DGDrug.DgOrigin is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgChar == null)
            {
                Console.WriteLine("ERROR: {0} DGDrug.DgChar is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgOrgan == null)
            {
                Console.WriteLine("ERROR: {0} DGDrug.DgOrgan is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgWork == null)
            {
                Console.WriteLine("ERROR: {0} DGDrug.DgWork is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // Children are checked only when fChild is set; the list overloads skip null lists, so
            // a drug without a given list adds no output for it.
            if (fChild)
            {
                XDGDgApply.CheckData(sFile, a.aDgApply, fChild);
                XDGDgRelateDrug.CheckData(sFile, a.aDgRelateDrug, fChild);
                XDGDgUsage.CheckData(sFile, a.aDgUsage, fChild);
                XDGDgUseNote.CheckData(sFile, a.aDgUseNote, fChild);
                XDGDgSpecialChar.CheckData(sFile, a.aDgSpecialChar, fChild);
                XDGDgOldArticle.CheckData(sFile, a.aDgOldArticle, fChild);
                XDGDgNote.CheckData(sFile, a.aDgNote, fChild);
                XDGDgIdUsage.CheckData(sFile, a.aDgIdUsage, fChild);
                XDGDgAlias.CheckData(sFile, a.aDgAlias, fChild);
                XDGDrugResearch.CheckData(sFile, a.aDrugResearch, fChild);
                XDGDrugAssDrug.CheckData(sFile, a.aDrugAssDrug, fChild);
            }
        }

        /// <summary>
        /// A null list prints nothing; a null element throws inside the single-item CheckData.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XDGDrug> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XDGDrug a in aList)
            {
                XDGDrug.CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        /// May return null, since the constructor leaves DgName unset.
        /// </summary>
        public string GetName()
        {
            return this.DgName;
        }

        /// <summary>
        /// Example: IDX 5, XParent_IDX 2, XSource_IDX -1 and DgName "N" give "Drug: 5: 2: -1: N"; a
        /// null DgName concatenates as an empty string.
        /// </summary>
        public string GetIdxName()
        {
            return "Drug: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + DgName;
        }

        /// <summary>
        /// Unlike GetIdxName there is no space after "Drug:", and the name is left out.
        /// </summary>
        public string GetIdxParent()
        {
            return "Drug:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        /// <summary>
        /// Same numbers as GetIdxName without the type prefix, for example "5: 2: -1: N".
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + DgName;
        }

        /// <summary>
        /// Sets IDX to -1 on the drug and on every element of its eleven child lists, leaving
        /// XSource_IDX and XParent_IDX as they were, so children still hold the old parent number.
        /// A null drug is ignored, and a null list is skipped by each ResetIdxAll.
        /// </summary>
        public static void ResetIdx(XDGDrug a) {
            if (a == null) return;
    		a.IDX = -1;
    		XDGDgApply.ResetIdxAll(a.aDgApply);
    		XDGDgRelateDrug.ResetIdxAll(a.aDgRelateDrug);
    		XDGDgUsage.ResetIdxAll(a.aDgUsage);
    		XDGDgUseNote.ResetIdxAll(a.aDgUseNote);
    		XDGDgSpecialChar.ResetIdxAll(a.aDgSpecialChar);
    		XDGDgOldArticle.ResetIdxAll(a.aDgOldArticle);
    		XDGDgNote.ResetIdxAll(a.aDgNote);
    		XDGDgIdUsage.ResetIdxAll(a.aDgIdUsage);
    		XDGDgAlias.ResetIdxAll(a.aDgAlias);
    		XDGDrugResearch.ResetIdxAll(a.aDrugResearch);
    		XDGDrugAssDrug.ResetIdxAll(a.aDrugAssDrug);
        }

        /// <summary>
        /// A null list is ignored; each drug and all of its children get IDX -1.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDrug> aList) {
            if (aList == null) return;
            foreach (XDGDrug a in aList) {
                XDGDrug.ResetIdx(a);
            }
        }
    }

    #endregion
    #region DGDg_ApplyDataClass
    /// <summary>
    /// Child record of a drug holding one DgApply_From and DgApply_Value pair. It has no lists of
    /// its own, so fChild changes nothing in its helpers.
    /// </summary>
    public class XDGDgApply : IBase
    {
        public int IDX { set; get; }
        public int XSource_IDX { set; get; }
        public int XParent_IDX { set; get; }
        public string XParent_TBL { set; get; }
        public string XParent_OBJ { set; get; }
        public DateTime? XCreateTime { set; get; }
        public DateTime? XTime { set; get; }
        public string XOwner { set; get; }
        public int XReadPrvg { set; get; }
        public int XWritePrvg { set; get; }
        public int XCurrent { set; get; }
        public int XStatus { set; get; }
        public string DgApply_From { set; get; }
        public string DgApply_Value { set; get; }

        /// <summary>
        /// Same defaults as the drug, except that the parent link names "Drug" and "DGDrug".
        /// </summary>
        public XDGDgApply()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "Drug";
            this.XParent_OBJ = "DGDrug";
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /// <summary>
        /// Same rules as the drug's Copy: IDX is copied only with fIDX, otherwise it stays 0. An
        /// iSource of zero or more replaces XSource_IDX, and the timestamps come from a. A null a
        /// throws.
        /// </summary>
        public static XDGDgApply Copy(XDGDgApply a, bool fIDX, bool fChild, int iSource = -1)
        {
            XDGDgApply x = new XDGDgApply();
            if (fIDX == true) x.IDX = a.IDX;
            x.XSource_IDX = a.XSource_IDX;
            if (iSource >= 0) x.XSource_IDX = iSource;
            x.XParent_IDX = a.XParent_IDX;
            x.XParent_TBL = a.XParent_TBL;
            x.XParent_OBJ = a.XParent_OBJ;
            x.XCreateTime = a.XCreateTime;
            x.XTime = a.XTime;
            x.XOwner = a.XOwner;
            x.XReadPrvg = a.XReadPrvg;
            x.XWritePrvg = a.XWritePrvg;
            x.XCurrent = a.XCurrent;
            x.XStatus = a.XStatus;
            x.DgApply_From = a.DgApply_From;
            x.DgApply_Value = a.DgApply_Value;
            return x;
        }

        /// <summary>
        /// Null gives null, otherwise a new list of new instances in the same order.
        /// </summary>
        public static ObservableCollection<XDGDgApply> Copy(ObservableCollection<XDGDgApply> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null) return null;
            ObservableCollection<XDGDgApply> xList = new ObservableCollection<XDGDgApply>();
            foreach (XDGDgApply a in aList)
            {
                xList.Add(XDGDgApply.Copy(a, fIDX, fChild, iSource));
            }
            return xList;
        }

        /// <summary>
        /// Flags only a null DgApply_From or DgApply_Value; empty strings pass, and fChild is not
        /// used.
        /// </summary>
        public static void CheckData(string sFile, XDGDgApply a, bool fChild)
        {
            if (a.DgApply_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDgApply.DgApply_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgApply_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDgApply.DgApply_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        /// <summary>
        /// The body is empty, so calling it changes neither record.
        /// </summary>
        public static void Merge(XDGDgApply x, XDGDgApply a)
        {
        }

        /// <summary>
        /// Because the per-item Merge has an empty body, the call against xList[0] leaves every
        /// record as it was and the net effect is a plain append. Example: xList [e0] and aList
        /// [e1, e2] give [e0, e1, e2], with e1 and e2 shared between both lists.
        /// </summary>
        public static void Merge(ObservableCollection<XDGDgApply> xList, ObservableCollection<XDGDgApply> aList)
        {
            if (aList == null) return;
            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDgApply a in aList)
                {
                    // Runs only when xList already holds an item, so the first element of an empty
                    // xList is never touched.
                    if (xList.Count > 0) XDGDgApply.Merge(xList[0], a);
                    xList.Add(a);
                }
            }
        }

        /// <summary>
        /// A null list prints nothing; a null element throws.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XDGDgApply> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XDGDgApply a in aList)
            {
                XDGDgApply.CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        /// May return null; the constructor leaves DgApply_From unset.
        /// </summary>
        public string GetName()
        {
            return this.DgApply_From;
        }

        public string GetIdxName()
        {
            // Example: IDX 4, XParent_IDX 9, XSource_IDX -1 and From "A" give "DgApply: 4: 9: -1:
            // A".
            return "DgApply: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + DgApply_From;
        }

        public string GetIdxParent()
        {
            return "DgApply:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        public string GetHeaderStr()
        {
            // Adds DgApply_Value after the name, for example "4: 9: -1: A: B".
            return this.IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + DgApply_From + ": " + DgApply_Value;
        }

        /// <summary>
        /// Only IDX changes; a null record is ignored.
        /// </summary>
        public static void ResetIdx(XDGDgApply a) {
            if (a == null) return;
    		a.IDX = -1;
        }

        /// <summary>
        /// Each element gets IDX -1; a null list is ignored.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDgApply> aList) {
            if (aList == null) return;
            foreach (XDGDgApply a in aList) {
                XDGDgApply.ResetIdx(a);
            }
        }
    }
    #endregion
    #region DGDg_RelateDrugDataClass
    /// <summary>
    /// Child record of a drug holding one DgRelateDrug_From and DgRelateDrug_Value pair. It has no
    /// lists of its own, so fChild changes nothing in its helpers.
    /// </summary>
    public class XDGDgRelateDrug : IBase
    {
        public int IDX { set; get; }
        public int XSource_IDX { set; get; }
        public int XParent_IDX { set; get; }
        public string XParent_TBL { set; get; }
        public string XParent_OBJ { set; get; }
        public DateTime? XCreateTime { set; get; }
        public DateTime? XTime { set; get; }
        public string XOwner { set; get; }
        public int XReadPrvg { set; get; }
        public int XWritePrvg { set; get; }
        public int XCurrent { set; get; }
        public int XStatus { set; get; }
        public string DgRelateDrug_From { set; get; }
        public string DgRelateDrug_Value { set; get; }

        /// <summary>
        /// Same defaults as XDGDgApply: unlinked (-1), parent "Drug" and "DGDrug", waiting
        /// approval.
        /// </summary>
        public XDGDgRelateDrug()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "Drug";
            this.XParent_OBJ = "DGDrug";
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /// <summary>
        /// IDX is copied only with fIDX and stays 0 otherwise. An iSource of zero or more replaces
        /// XSource_IDX; a null a throws.
        /// </summary>
        public static XDGDgRelateDrug Copy(XDGDgRelateDrug a, bool fIDX, bool fChild, int iSource = -1)
        {
            XDGDgRelateDrug x = new XDGDgRelateDrug();
            if (fIDX == true) x.IDX = a.IDX;
            x.XSource_IDX = a.XSource_IDX;
            if (iSource >= 0) x.XSource_IDX = iSource;
            x.XParent_IDX = a.XParent_IDX;
            x.XParent_TBL = a.XParent_TBL;
            x.XParent_OBJ = a.XParent_OBJ;
            x.XCreateTime = a.XCreateTime;
            x.XTime = a.XTime;
            x.XOwner = a.XOwner;
            x.XReadPrvg = a.XReadPrvg;
            x.XWritePrvg = a.XWritePrvg;
            x.XCurrent = a.XCurrent;
            x.XStatus = a.XStatus;
            x.DgRelateDrug_From = a.DgRelateDrug_From;
            x.DgRelateDrug_Value = a.DgRelateDrug_Value;
            return x;
        }

        /// <summary>
        /// Null gives null; otherwise every element is copied into a new list in the same order.
        /// </summary>
        public static ObservableCollection<XDGDgRelateDrug> Copy(ObservableCollection<XDGDgRelateDrug> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null) return null;
            ObservableCollection<XDGDgRelateDrug> xList = new ObservableCollection<XDGDgRelateDrug>();
            foreach (XDGDgRelateDrug a in aList)
            {
                xList.Add(XDGDgRelateDrug.Copy(a, fIDX, fChild, iSource));
            }
            return xList;
        }

        /// <summary>
        /// The body is empty, so calling it changes neither record.
        /// </summary>
        public static void Merge(XDGDgRelateDrug x, XDGDgRelateDrug a)
        {
        }

        /// <summary>
        /// The net effect is a plain append of aList's instances to xList, with no duplicate check;
        /// a null aList changes nothing.
        /// </summary>
        public static void Merge(ObservableCollection<XDGDgRelateDrug> xList, ObservableCollection<XDGDgRelateDrug> aList)
        {
            if (aList == null) return;
            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDgRelateDrug a in aList)
                {
                    if (xList.Count > 0) XDGDgRelateDrug.Merge(xList[0], a);
                    xList.Add(a);
                }
            }
        }

        /// <summary>
        /// Flags only a null DgRelateDrug_From or DgRelateDrug_Value; fChild is not used.
        /// </summary>
        public static void CheckData(string sFile, XDGDgRelateDrug a, bool fChild)
        {
            if (a.DgRelateDrug_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDgRelateDrug.DgRelateDrug_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgRelateDrug_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDgRelateDrug.DgRelateDrug_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XDGDgRelateDrug> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XDGDgRelateDrug a in aList)
            {
                XDGDgRelateDrug.CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return this.DgRelateDrug_From;
        }

        public string GetIdxName()
        {
            // Example: IDX 4, XParent_IDX 9, XSource_IDX -1 and From "R" give "DgRelateDrug: 4: 9:
            // -1: R".
            return "DgRelateDrug: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + DgRelateDrug_From;
        }

        public string GetIdxParent()
        {
            return "DgRelateDrug:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        public string GetHeaderStr()
        {
            // Adds DgRelateDrug_Value after the name, for example "4: 9: -1: R: V".
            return this.IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + DgRelateDrug_From + ": " + DgRelateDrug_Value;
        }

        /// <summary>
        /// Only IDX changes, to -1; a null record is ignored.
        /// </summary>
        public static void ResetIdx(XDGDgRelateDrug a) {
            if (a == null) return;
    		a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XDGDgRelateDrug> aList) {
            if (aList == null) return;
            foreach (XDGDgRelateDrug a in aList) {
                XDGDgRelateDrug.ResetIdx(a);
            }
        }
    }
    #endregion
    #region DGDg_UsageDataClass
    /// <summary>
    /// Child record of a drug holding one DgUsage_From and DgUsage_Value pair. It has no lists of
    /// its own, so fChild changes nothing in its helpers.
    /// </summary>
    public class XDGDgUsage : IBase
    {
        public int IDX { set; get; }
        public int XSource_IDX { set; get; }
        public int XParent_IDX { set; get; }
        public string XParent_TBL { set; get; }
        public string XParent_OBJ { set; get; }
        public DateTime? XCreateTime { set; get; }
        public DateTime? XTime { set; get; }
        public string XOwner { set; get; }
        public int XReadPrvg { set; get; }
        public int XWritePrvg { set; get; }
        public int XCurrent { set; get; }
        public int XStatus { set; get; }
        public string DgUsage_From { set; get; }
        public string DgUsage_Value { set; get; }

        /// <summary>
        /// Same defaults as the other drug children: unlinked (-1), parent "Drug" and "DGDrug",
        /// owner "System", waiting approval.
        /// </summary>
        public XDGDgUsage()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "Drug";
            this.XParent_OBJ = "DGDrug";
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;
            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /// <summary>
        /// IDX is copied only with fIDX and stays 0 otherwise. An iSource of zero or more replaces
        /// XSource_IDX, and the timestamps come from a.
        /// </summary>
        public static XDGDgUsage Copy(XDGDgUsage a, bool fIDX, bool fChild, int iSource = -1)
        {
            XDGDgUsage x = new XDGDgUsage();
            if (fIDX == true) x.IDX = a.IDX;
            x.XSource_IDX = a.XSource_IDX;
            if (iSource >= 0) x.XSource_IDX = iSource;
            x.XParent_IDX = a.XParent_IDX;
            x.XParent_TBL = a.XParent_TBL;
            x.XParent_OBJ = a.XParent_OBJ;
            x.XCreateTime = a.XCreateTime;
            x.XTime = a.XTime;
            x.XOwner = a.XOwner;
            x.XReadPrvg = a.XReadPrvg;
            x.XWritePrvg = a.XWritePrvg;
            x.XCurrent = a.XCurrent;
            x.XStatus = a.XStatus;
            x.DgUsage_From = a.DgUsage_From;
            x.DgUsage_Value = a.DgUsage_Value;
            return x;
        }

        /// <summary>
        /// Null gives null; otherwise the result holds new instances in the original order.
        /// </summary>
        public static ObservableCollection<XDGDgUsage> Copy(ObservableCollection<XDGDgUsage> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null) return null;
            ObservableCollection<XDGDgUsage> xList = new ObservableCollection<XDGDgUsage>();
            foreach (XDGDgUsage a in aList)
            {
                xList.Add(XDGDgUsage.Copy(a, fIDX, fChild, iSource));
            }
            return xList;
        }

        /// <summary>
        /// The body is empty, so calling it changes neither record.
        /// </summary>
        public static void Merge(XDGDgUsage x, XDGDgUsage a)
        {
        }

        /// <summary>
        /// The net effect is a plain append of aList's instances, shared with aList and not
        /// de-duplicated; a null aList changes nothing.
        /// </summary>
        public static void Merge(ObservableCollection<XDGDgUsage> xList, ObservableCollection<XDGDgUsage> aList)
        {
            if (aList == null) return;
            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDgUsage a in aList)
                {
                    if (xList.Count > 0) XDGDgUsage.Merge(xList[0], a);
                    xList.Add(a);
                }
            }
        }

        /// <summary>
        /// Flags only a null DgUsage_From or DgUsage_Value; an empty string passes, and fChild is
        /// not used.
        /// </summary>
        public static void CheckData(string sFile, XDGDgUsage a, bool fChild)
        {
            if (a.DgUsage_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDgUsage.DgUsage_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgUsage_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDgUsage.DgUsage_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XDGDgUsage> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XDGDgUsage a in aList)
            {
                XDGDgUsage.CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return this.DgUsage_From;
        }

        public string GetIdxName()
        {
            // Example: IDX 4, XParent_IDX 9, XSource_IDX -1 and From "U" give "DgUsage: 4: 9: -1:
            // U".
            return "DgUsage: " + IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + DgUsage_From;
        }

        public string GetIdxParent()
        {
            return "DgUsage:" + IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        public string GetHeaderStr()
        {
            // Adds DgUsage_Value after the name, for example "4: 9: -1: U: V".
            return this.IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + DgUsage_From + ": " + DgUsage_Value;
        }

        /// <summary>
        /// Only IDX changes, to -1; a null record is ignored.
        /// </summary>
        public static void ResetIdx(XDGDgUsage a) {
            if (a == null) return;
    		a.IDX = -1;
        }

        /// <summary>
        /// Each element gets IDX -1; a null list is ignored.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDgUsage> aList) {
            if (aList == null) return;
            foreach (XDGDgUsage a in aList) {
                XDGDgUsage.ResetIdx(a);
            }
        }
    }
    #endregion
}
