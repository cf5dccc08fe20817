/*
 * Holds one entry of a chapter's aDgChCharacter list, storing ChCharacter_From and
 * ChCharacter_Value beside the common index, parent, owner, privilege and status fields. Static
 * helpers come in single-item and ObservableCollection forms: Copy creates new entries, Merge adds
 * entries to an existing list without copying, CheckData writes console errors for null text, and
 * ResetIdx/ResetIdxAll set IDX to -1. XDGDrugChapter calls the list forms on its aDgChCharacter
 * list during its own Copy, Merge, CheckData and ResetIdx, forwarding the same flags.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    /**
     * 藥典 - 章節-性味
     */

    public class XDGDgChCharacter : IBase
    {
        /// <summary>
        /// The parent link names DrugChapter by table and object, while the parent and source
        /// indexes start at -1. IDX is left unset and reads 0 on a new entry.
        /// </summary>
        public XDGDgChCharacter()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "DrugChapter";
            this.XParent_OBJ = "DGDrugChapter";

            // The creation and change times come from two separate DateTime.Now reads, so they may
            // not be exactly equal.
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            // Defaults are Guest read privilege, Developer write privilege, XCurrent 1 and
            // WaitingApproval status.
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;

            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /**
         * Copy
         */
        static public XDGDgChCharacter Copy(XDGDgChCharacter a, bool fIDX, bool fChild, int iSource = -1)
        {
            // Copies each field onto a new entry; a null a throws here. Every field is a string,
            // an int or a nullable DateTime, so the two objects share no mutable state. If fIDX is
            // false, x.IDX stays 0 as set by the constructor default.
            XDGDgChCharacter x = new XDGDgChCharacter();
            //////////////////////////
            if (fIDX)
                x.IDX = a.IDX;

            x.XSource_IDX = a.XSource_IDX;
            // A negative iSource keeps a's source index, and any value 0 or above replaces it. For
            // example, a.XSource_IDX 2 with iSource 9 yields 9.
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
            x.ChCharacter_From = a.ChCharacter_From;
            x.ChCharacter_Value = a.ChCharacter_Value;

            return x;
        }


        /**
         * Copy of List
         */
        static public ObservableCollection<XDGDgChCharacter> Copy(ObservableCollection<XDGDgChCharacter> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            // Returns null for a null input so a missing list stays missing in the chapter copy.
            // An empty list gives a new empty list, and a null entry throws in the single-item
            // Copy.
            if (aList == null) return null;
            ///////////////////////////////////
            ObservableCollection<XDGDgChCharacter> xList = new ObservableCollection<XDGDgChCharacter>();

            foreach (XDGDgChCharacter a in aList)
            {
                xList.Add(XDGDgChCharacter.Copy(a, fIDX, fChild, iSource));
            }

            return xList;
        }

        /**
         * Merge
         */
        static public void Merge(XDGDgChCharacter x, XDGDgChCharacter a)
        {

        }

        /// <summary>
        /// Appends the entries of aList to xList in order, sharing the same objects and keeping any
        /// duplicates. Nothing happens when aList is null.
        /// </summary>
        static public void Merge(ObservableCollection<XDGDgChCharacter> xList, ObservableCollection<XDGDgChCharacter> aList)
        {
            if (aList == null)
                return;
            if (xList == null)
            {
                xList = aList;
                return;
            }
            //////////
            foreach (XDGDgChCharacter a in aList)
            {
                xList.Add(a);
            }
        }

        /**
         * CheckData
         */
        static public void CheckData(string sFile, XDGDgChCharacter a, bool fChild)
        {
            // Checks only the two text fields. A null field prints an ERROR line naming sFile,
            // IDX, XParent_IDX and XParent_OBJ, and processing continues, so one entry can print
            // zero, one or two lines. The argument a must not be null.
            if (a.ChCharacter_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDgChCharacter.ChCharacter_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChCharacter_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDgChCharacter.ChCharacter_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        /**
         * CheckData - Collection
         */
        static public void CheckData(string sFile, ObservableCollection<XDGDgChCharacter> aList, bool fChild)
        {
            // Returns quietly for a null list. Otherwise every entry is checked in list order.
            if (aList == null)
                return;
            ///////////////
            foreach (XDGDgChCharacter a in aList)
            {
                XDGDgChCharacter.CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return this.ChCharacter_From;
        }

        public string GetIdxName()
        {
            // For example, IDX 8, parent 1, source 4 and ChCharacter_From "K" give "DgChCharacter:
            // 8: 1: 4: K". A null ChCharacter_From leaves the text ending in ": ".
            String sName;
            //////////
            sName = "DgChCharacter: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + this.ChCharacter_From;
            return sName;
        }

        public string GetIdxParent()
        {
            // Produces only the prefix and index triple, with no space after "DgChCharacter:",
            // e.g. "DgChCharacter:8: 1: 4".
            String sName;
            //////////
            sName = "DgChCharacter:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
            return sName;
        }

        public string GetHeaderStr()
        {
            // Joins the index triple and both text fields, e.g. "8: 1: 4: K: V". Null text fields
            // become empty strings in the result.
            String sHeader;
            //////////
            sHeader = this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString()
                + ": " + this.ChCharacter_From + ": " + this.ChCharacter_Value;
            return sHeader;
        }

        /**
         * ResetIdx
         */
        static public void ResetIdx(XDGDgChCharacter a)
        {
            // A null entry is ignored. Only IDX changes, and the source and parent indexes are
            // kept.
            if (a == null)
                return;
            ////////////////////////
            a.IDX = -1;
        }

        /**
         * ResetIdxAll
         */
        static public void ResetIdxAll(ObservableCollection<XDGDgChCharacter> aList)
        {
            // Applies ResetIdx to every entry in place. A null list is ignored.
            if (aList == null)
                return;
            //////////////////
            foreach (XDGDgChCharacter a in aList)
            {
                ResetIdx(a);
            }
        }

        /// <summary>
        /// The entry's own index: 0 when constructed, -1 after ResetIdx, and carried over by Copy
        /// only when fIDX is set.
        /// </summary>
        public int IDX { get; set; }
        /// <summary>
        /// Starts at -1, and Copy overwrites it whenever iSource is 0 or more.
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

        public string ChCharacter_From { get; set; }
        public string ChCharacter_Value { get; set; }
    }
}
