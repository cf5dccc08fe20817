/*
 * Represents a drug chapter record with its own text fields and eight child lists. Five lists hold
 * chapter parts: aDgChDefinition, aDgChCharacter, aDgChApply, aDgChAvoidApply and
 * aDgChCurrentStudy. Three more hold aDrugSection, aDrugChapterSummary and aDrugQuestion. Copy,
 * CheckData and ResetIdx descend into the child types by calling their list helpers with the same
 * arguments, so one call on a chapter list reaches every descendant those helpers visit. Merge
 * folds another chapter's child lists into this one by appending items, and FindByName locates a
 * chapter by ChName. Unlike the part entries, which name DrugChapter as their parent, a new
 * chapter has empty parent table and object names.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    /**
     * 藥典 - 章節
     */
    public class XDGDrugChapter : IBase
    {
        /// <summary>
        /// The child lists are not created here and stay null until a caller assigns them, Copy
        /// rebuilds them with fChild, or Merge creates them.
        /// </summary>
        public XDGDrugChapter()
        {
            // The parent link starts empty: indexes of -1 and empty table and object names. IDX is
            // not assigned and reads 0.
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "";
            this.XParent_OBJ = "";

            // Both timestamps come from separate DateTime.Now reads. Privileges default to Guest
            // read and Developer write, with XCurrent 1 and status WaitingApproval.
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;

            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /**
         * Merge
         */
        static public void Merge(XDGDrugChapter x, XDGDrugChapter a)
        {
            // If either chapter is null, nothing happens. Otherwise only x is changed, and its own
            // scalar fields are left as they were.
            if (x == null || a == null)
                return;
            ////////////////////////
            if (x.aDgChDefinition == null && a.aDgChDefinition != null) x.aDgChDefinition = new ObservableCollection<XDGDgChDefinition>();
            XDGDgChDefinition.Merge(x.aDgChDefinition, a.aDgChDefinition);
            if (x.aDgChCharacter == null && a.aDgChCharacter != null) x.aDgChCharacter = new ObservableCollection<XDGDgChCharacter>();
            XDGDgChCharacter.Merge(x.aDgChCharacter, a.aDgChCharacter);
            if (x.aDgChApply == null && a.aDgChApply != null) x.aDgChApply = new ObservableCollection<XDGDgChApply>();
            XDGDgChApply.Merge(x.aDgChApply, a.aDgChApply);
            if (x.aDgChAvoidApply == null && a.aDgChAvoidApply != null) x.aDgChAvoidApply = new ObservableCollection<XDGDgChAvoidApply>();
            XDGDgChAvoidApply.Merge(x.aDgChAvoidApply, a.aDgChAvoidApply);
            if (x.aDgChCurrentStudy == null && a.aDgChCurrentStudy != null) x.aDgChCurrentStudy = new ObservableCollection<XDGDgChCurrentStudy>();
            XDGDgChCurrentStudy.Merge(x.aDgChCurrentStudy, a.aDgChCurrentStudy);

            if (x.aDrugChapterSummary == null && a.aDrugChapterSummary != null) x.aDrugChapterSummary = new ObservableCollection<XDGDrugChapterSummary>(a.aDrugChapterSummary);
            XDGDrugChapterSummary.Merge(x.aDrugChapterSummary, a.aDrugChapterSummary);
            if (x.aDrugQuestion == null && a.aDrugQuestion != null) x.aDrugQuestion = new ObservableCollection<XDGDrugQuestion>(a.aDrugQuestion);
            XDGDrugQuestion.Merge(x.aDrugQuestion, a.aDrugQuestion);

        }

        /// <summary>
        /// Calls Merge on each chapter of xList paired with each chapter of aList in turn. A null
        /// aList does nothing.
        /// </summary>
        static public void Merge(ObservableCollection<XDGDrugChapter> xList, ObservableCollection<XDGDrugChapter> aList)
        {
            if (aList == null)
                return;
            if (xList == null)
            {
                xList = aList;
                return;
            }
            foreach (XDGDrugChapter x in xList)
            {
                foreach (XDGDrugChapter a in aList)
                {
                    XDGDrugChapter.Merge(x, a);
                }
            }
        }

        /**
         * Copy
         */
        static public XDGDrugChapter Copy(XDGDrugChapter a, bool fIDX, bool fChild, int iSource = -1)
        {
            // Copies the scalar fields onto a new chapter, so a must be non-null. When fIDX is
            // false, the copy's IDX is 0 from the constructor rather than a's index.
            XDGDrugChapter x = new XDGDrugChapter();
            //////////////////////////
            if (fIDX)
                x.IDX = a.IDX;

            x.XSource_IDX = a.XSource_IDX;
            // A non-negative iSource replaces the copied source index. For example, a.XSource_IDX
            // 1 with iSource 4 gives 4, while -1 keeps 1.
            if (iSource >= 0)
                x.XSource_IDX = iSource;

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
            ////////////////
            x.ChChapter = a.ChChapter;
            x.ChName = a.ChName;
            x.ChPictureFile = a.ChPictureFile;
            x.ChVideoFile = a.ChVideoFile;
            x.iSeq = a.iSeq;
            ////////
            if (fChild)
            {
                // With fChild set, each child list is rebuilt by its type's list Copy using the
                // same fIDX, fChild and iSource, so every copied descendant receives the same
                // source override. A null child list stays null. Without fChild, all eight lists
                // on the copy stay null.
                x.aDgChDefinition = XDGDgChDefinition.Copy(a.aDgChDefinition, fIDX, fChild, iSource);
                x.aDgChCharacter = XDGDgChCharacter.Copy(a.aDgChCharacter, fIDX, fChild, iSource);
                x.aDgChApply = XDGDgChApply.Copy(a.aDgChApply, fIDX, fChild, iSource);
                x.aDgChAvoidApply = XDGDgChAvoidApply.Copy(a.aDgChAvoidApply, fIDX, fChild, iSource);
                x.aDgChCurrentStudy = XDGDgChCurrentStudy.Copy(a.aDgChCurrentStudy, fIDX, fChild, iSource);

                x.aDrugSection = XDGDrugSection.Copy(a.aDrugSection, fIDX, fChild, iSource);
                x.aDrugChapterSummary = XDGDrugChapterSummary.Copy(a.aDrugChapterSummary, fIDX, fChild, iSource);
                x.aDrugQuestion = XDGDrugQuestion.Copy(a.aDrugQuestion, fIDX, fChild, iSource);

            }
            //////////
            return x;
        }

        /**
         * Copy of List
         */
        static public ObservableCollection<XDGDrugChapter> Copy(ObservableCollection<XDGDrugChapter> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            // A null list returns null. Each chapter is copied independently with the same flags,
            // so a null entry throws in the single-item Copy.
            if (aList == null) return null;
            ///////////////////////////////////
            ObservableCollection<XDGDrugChapter> xList = new ObservableCollection<XDGDrugChapter>();

            foreach (XDGDrugChapter a in aList)
            {
                xList.Add(XDGDrugChapter.Copy(a, fIDX, fChild, iSource));
            }

            return xList;
        }


        /**
         * FindByName
         * return : index
         */
        static public int FindByName(List<XDGDrugChapter> aList, string sName)
        {
            // Scans the list from the start using string ==, which is ordinal and case-sensitive,
            // and returns the first matching position. For example, names "A", "B", "B" searched
            // for "B" give 1. It returns -1 for no match or a null list. A null sName matches the
            // first chapter whose ChName is null, and a null entry in the list throws.
            if (aList == null) return -1;
            //////////////////
            for (int i = 0; i < aList.Count; i++)
            {
                if (aList[i].ChName == sName)
                    return i;
            }
            return -1;
        }
        /**
         * CheckData
         */
        static public void CheckData(string sFile, XDGDrugChapter a, bool fChild)
        {
            // Only ChChapter and ChName are checked here; each null one prints an ERROR line with
            // sFile and the index fields. The chapter a must be non-null.
            if (a.ChChapter == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugChapter.ChChapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugChapter.ChName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // With fChild set, the check continues into all eight child lists, forwarding sFile
            // and fChild. The definition, character and apply list checks return quietly for a
            // null list.
            if(fChild)
            {
                XDGDgChDefinition.CheckData(sFile, a.aDgChDefinition, fChild);
                XDGDgChCharacter.CheckData(sFile, a.aDgChCharacter, fChild);
                XDGDgChApply.CheckData(sFile, a.aDgChApply, fChild);
                XDGDgChAvoidApply.CheckData(sFile, a.aDgChAvoidApply, fChild);
                XDGDgChCurrentStudy.CheckData(sFile, a.aDgChCurrentStudy, fChild);
                ////////
                XDGDrugSection.CheckData(sFile, a.aDrugSection, fChild);
                XDGDrugChapterSummary.CheckData(sFile, a.aDrugChapterSummary, fChild);
                XDGDrugQuestion.CheckData(sFile, a.aDrugQuestion, fChild);
            }

        }

        /**
         * CheckData - Collection
         */
        static public void CheckData(string sFile, ObservableCollection<XDGDrugChapter> aList, bool fChild)
        {
            // A null list is skipped. Otherwise each chapter, and with fChild its children, is
            // checked in order.
            if (aList == null)
                return;
            ///////////////
            foreach (XDGDrugChapter a in aList)
            {
                XDGDrugChapter.CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return this.ChName;
        }

        public string GetIdxName()
        {
            // For example, IDX 3, parent -1, source -1 and ChName "N" give "DrugChapter: 3: -1:
            // -1: N".
            String sName;
            //////////
            sName = "DrugChapter: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": "+ XSource_IDX.ToString() 
                + ": " + this.ChName;
            return sName;
        }

        public string GetIdxParent()
        {
            // Returns the same index triple without ChName and with no space after the prefix
            // colon, e.g. "DrugChapter:3: -1: -1".
            String sName;
            //////////
            sName = "DrugChapter:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
            return sName;
        }

        public string GetHeaderStr()
        {
            // Uses ChChapter and ChName after the index triple, e.g. "3: -1: -1: C: N". Null text
            // fields become empty.
            String sHeader;
            //////////
            sHeader = this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString()
                + ": " + this.ChChapter + ": " + this.ChName;
            return sHeader;
        }

        /**
         * ResetIdx
         */
        static public void ResetIdx(XDGDrugChapter a)
        {
            // Sets the chapter's IDX to -1, then calls ResetIdxAll on each of the eight child
            // lists. For definition, character and apply entries, this sets only IDX to -1 and
            // leaves their other indexes as they were.
            if (a == null)
                return;
            ////////////////////////
            a.IDX = -1;

            XDGDgChDefinition.ResetIdxAll(a.aDgChDefinition);
            XDGDgChCharacter.ResetIdxAll(a.aDgChCharacter);
            XDGDgChApply.ResetIdxAll(a.aDgChApply);
            XDGDgChAvoidApply.ResetIdxAll(a.aDgChAvoidApply);
            XDGDgChCurrentStudy.ResetIdxAll(a.aDgChCurrentStudy);

            XDGDrugSection.ResetIdxAll(a.aDrugSection);
            XDGDrugChapterSummary.ResetIdxAll(a.aDrugChapterSummary);
            XDGDrugQuestion.ResetIdxAll(a.aDrugQuestion);
        }

        /**
         * ResetIdxAll
         */
        static public void ResetIdxAll(ObservableCollection<XDGDrugChapter> aList)
        {
            // Resets each chapter and its children in place. A null list does nothing.
            if (aList == null)
                return;
            //////////////////
            foreach (XDGDrugChapter a in aList )
            {
                ResetIdx(a);
            }
        }

        /// <summary>
        /// The chapter's own index: 0 when constructed, -1 after ResetIdx, and copied by Copy only
        /// when fIDX is true.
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

        public string ChChapter { get; set; }
        public string ChName { get; set; }
        public String ChPictureFile { get; set; }
        public String ChVideoFile { get; set; }
        public int iSeq { get; set; }

        /// <summary>
        /// The part lists are null on a new chapter and can stay null. Copy, CheckData, ResetIdx
        /// and Merge each handle a null list through the part types' helpers.
        /// </summary>
        public ObservableCollection<XDGDgChDefinition> aDgChDefinition { get; set; }
        public ObservableCollection<XDGDgChCharacter> aDgChCharacter { get; set; }
        public ObservableCollection<XDGDgChApply> aDgChApply { get; set; }
        public ObservableCollection<XDGDgChAvoidApply> aDgChAvoidApply { get; set; }
        public ObservableCollection<XDGDgChCurrentStudy> aDgChCurrentStudy { get; set; }

        /// <summary>
        /// Like the part lists, these are null on a new chapter. They are copied with fChild, and
        /// checked and reset alongside the part lists.
        /// </summary>
        public ObservableCollection<XDGDrugSection> aDrugSection { get; set; }
        public ObservableCollection<XDGDrugChapterSummary> aDrugChapterSummary { get; set; }
        public ObservableCollection<XDGDrugQuestion> aDrugQuestion { get; set; }
    }
}
