/*
 * Holds one entry of a chapter's aDgChApply list: two strings, ChApply_From and ChApply_Value,
 * plus the record fields for its own index, source index, parent link, owner, privileges and
 * status. The static helpers handle either a single item or an ObservableCollection of items. Copy
 * builds new objects, and Merge appends items to an existing list by reference. CheckData prints
 * console errors for null text fields, and ResetIdx/ResetIdxAll set IDX to -1. XDGDrugChapter
 * reaches these entries only through the list forms of Copy, Merge, CheckData and ResetIdxAll,
 * passing along the flags it received.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    /**
     * 藥典 - 章節-主治
     */

    public class XDGDgChApply : IBase
    {
        /// <summary>
        /// A new entry names DrugChapter as its parent table and object, but its parent and source
        /// indexes are -1. IDX is not assigned here, so it keeps the int default of 0 until a
        /// caller sets it.
        /// </summary>
        public XDGDgChApply()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "DrugChapter";
            this.XParent_OBJ = "DGDrugChapter";

            // XCreateTime and XTime each read DateTime.Now separately, so the two values can
            // differ slightly.
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            // New entries start readable at Guest and writable at Developer privilege, with
            // XCurrent 1 and status WaitingApproval.
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;

            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /**
         * Copy
         */
        static public XDGDgChApply Copy(XDGDgChApply a, bool fIDX, bool fChild, int iSource = -1)
        {
            // Builds the copy field by field on a fresh object, so a must be non-null. The fields
            // are strings, ints and nullable DateTimes, so the copy shares nothing mutable with a.
            // When fIDX is false, the copy keeps IDX 0 from the constructor rather than a's index.
            XDGDgChApply x = new XDGDgChApply();
            //////////////////////////
            if (fIDX)
                x.IDX = a.IDX;

            x.XSource_IDX = a.XSource_IDX;
            // A non-negative iSource overrides the copied source index. For example, with
            // a.XSource_IDX 3, iSource 7 gives 7, the default -1 keeps 3, and 0 also overrides.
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
            x.ChApply_From = a.ChApply_From;
            x.ChApply_Value = a.ChApply_Value;

            return x;
        }


        /**
         * Copy of List
         */
        static public ObservableCollection<XDGDgChApply> Copy(ObservableCollection<XDGDgChApply> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            // A null list yields null, not an empty list, so XDGDrugChapter.Copy leaves an absent
            // child list absent. Each entry goes through the single-item Copy, so a null entry
            // throws there.
            if (aList == null) return null;
            ///////////////////////////////////
            ObservableCollection<XDGDgChApply> xList = new ObservableCollection<XDGDgChApply>();

            foreach (XDGDgChApply a in aList)
            {
                xList.Add(XDGDgChApply.Copy(a, fIDX, fChild, iSource));
            }

            return xList;
        }

        /**
         * Merge
         */
        static public void Merge(XDGDgChApply x, XDGDgChApply a)
        {

        }

        /// <summary>
        /// Each item of aList is added to xList as the same object, with no copy and no duplicate
        /// check. A null aList leaves xList as it was.
        /// </summary>
        static public void Merge(ObservableCollection<XDGDgChApply> xList, ObservableCollection<XDGDgChApply> aList)
        {
            if (aList == null)
                return;
            if (xList == null)
            {
                xList = aList;
                return;
            }
            //////////
            foreach (XDGDgChApply a in aList)
            {
                xList.Add(a);
            }
        }

        /**
         * CheckData
         */
        static public void CheckData(string sFile, XDGDgChApply a, bool fChild)
        {
            // Reports problems without throwing or changing anything. Each null text field prints
            // one ERROR line with sFile, IDX, XParent_IDX and XParent_OBJ, so an entry with both
            // fields null prints two lines. The entry a itself must be non-null.
            if (a.ChApply_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDgChApply.ChApply_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChApply_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDgChApply.ChApply_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        /**
         * CheckData - Collection
         */
        static public void CheckData(string sFile, ObservableCollection<XDGDgChApply> aList, bool fChild)
        {
            // A null list is skipped silently, and an empty list prints nothing.
            if (aList == null)
                return;
            ///////////////
            foreach (XDGDgChApply a in aList)
            {
                XDGDgChApply.CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return this.ChApply_From;
        }

        public string GetIdxName()
        {
            // For example, IDX 5, parent 2, source -1 and ChApply_From "A" give "DgChApply: 5: 2:
            // -1: A". A null ChApply_From adds nothing after the last separator.
            String sName;
            //////////
            sName = "DgChApply: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + this.ChApply_From;
            return sName;
        }

        public string GetIdxParent()
        {
            // Gives the same index triple as GetIdxName but without the name and without a space
            // after the prefix colon, e.g. "DgChApply:5: 2: -1".
            String sName;
            //////////
            sName = "DgChApply:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
            return sName;
        }

        public string GetHeaderStr()
        {
            // Appends both text fields to the index triple, e.g. "5: 2: -1: A: B". Null fields
            // concatenate as empty text.
            String sHeader;
            //////////
            sHeader = this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString()
                + ": " + this.ChApply_From + ": " + this.ChApply_Value;
            return sHeader;
        }

        /**
         * ResetIdx
         */
        static public void ResetIdx(XDGDgChApply a)
        {
            // Only IDX is reset; XSource_IDX and XParent_IDX keep their values.
            if (a == null)
                return;
            ////////////////////////
            a.IDX = -1;
        }

        /**
         * ResetIdxAll
         */
        static public void ResetIdxAll(ObservableCollection<XDGDgChApply> aList)
        {
            // Resets each entry in place. A null list does nothing.
            if (aList == null)
                return;
            //////////////////
            foreach (XDGDgChApply a in aList)
            {
                ResetIdx(a);
            }
        }

        /// <summary>
        /// The entry's own index: 0 on a new object, -1 after ResetIdx, and copied by Copy only
        /// when fIDX is true.
        /// </summary>
        public int IDX { get; set; }
        /// <summary>
        /// Set to -1 by the constructor, and replaced in Copy when iSource is non-negative.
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

        public string ChApply_From { get; set; }
        public string ChApply_Value { get; set; }
    }
}
