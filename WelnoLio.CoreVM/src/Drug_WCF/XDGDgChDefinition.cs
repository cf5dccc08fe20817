/*
 * Holds one entry of a chapter's aDgChDefinition list, with ChDefinition_From and
 * ChDefinition_Value plus the common fields for indexes, parent link, owner, privileges and
 * status. Each static helper has a single-entry form and an ObservableCollection form. Copy
 * produces new entries, and Merge appends entries to an existing list as shared objects. CheckData
 * logs null text fields to the console, and ResetIdx/ResetIdxAll put IDX at -1. XDGDrugChapter
 * drives these through its aDgChDefinition list, handing down its own fIDX, fChild and iSource
 * values.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    /**
     * 藥典 - 章節-定義
     */

    public class XDGDgChDefinition : IBase
    {
        /// <summary>
        /// Sets the parent link to the DrugChapter table and object with parent and source indexes
        /// of -1. IDX is never set here, so it begins at 0.
        /// </summary>
        public XDGDgChDefinition()
        {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "DrugChapter";
            this.XParent_OBJ = "DGDrugChapter";

            // DateTime.Now is read twice, once for XCreateTime and once for XTime, so the two
            // stamps can be a moment apart.
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            // Read privilege defaults to Guest and write privilege to Developer. XCurrent starts
            // at 1 and the status at WaitingApproval.
            this.XReadPrvg = (int)MRGPrvgType.Guest;
            this.XWritePrvg = (int)MRGPrvgType.Developer;

            this.XCurrent = 1;
            this.XStatus = (int)MRGStatusType.WaitingApproval;
        }

        /**
         * Copy
         */
        static public XDGDgChDefinition Copy(XDGDgChDefinition a, bool fIDX, bool fChild, int iSource = -1)
        {
            // Creates a new entry and assigns every field from a, which must be non-null. Strings
            // are immutable and the other fields are value types, so later edits to one object
            // never show in the other. With fIDX false, IDX stays 0.
            XDGDgChDefinition x = new XDGDgChDefinition();
            //////////////////////////
            if (fIDX)
                x.IDX = a.IDX;

            x.XSource_IDX = a.XSource_IDX;
            // XSource_IDX is taken from a unless iSource is non-negative. For example, source 5
            // with iSource -1 stays 5, and with iSource 0 becomes 0.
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
            x.ChDefinition_From = a.ChDefinition_From;
            x.ChDefinition_Value = a.ChDefinition_Value;

            return x;
        }


        /**
         * Copy of List
         */
        static public ObservableCollection<XDGDgChDefinition> Copy(ObservableCollection<XDGDgChDefinition> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            // A null list maps to null, and an empty list to a new empty list. A null entry inside
            // the list throws in the single-entry Copy.
            if (aList == null) return null;
            ///////////////////////////////////
            ObservableCollection<XDGDgChDefinition> xList = new ObservableCollection<XDGDgChDefinition>();

            foreach (XDGDgChDefinition a in aList)
            {
                xList.Add(XDGDgChDefinition.Copy(a, fIDX, fChild, iSource));
            }

            return xList;
        }

        /**
         * Merge
         */
        static public void Merge(XDGDgChDefinition x, XDGDgChDefinition a)
        {
        }

        /// <summary>
        /// Appends aList's entries to xList as the same objects, in order and without checking for
        /// duplicates. A null aList is ignored.
        /// </summary>
        static public void Merge(ObservableCollection<XDGDgChDefinition> xList, ObservableCollection<XDGDgChDefinition> aList)
        {
            if (aList == null)
                return;
            if (xList == null)
            {
                xList = aList;
                return;
            }
            //////////
            foreach (XDGDgChDefinition a in aList)
            {
                xList.Add(a);
            }
        }

        /**
         * CheckData
         */
        static public void CheckData(string sFile, XDGDgChDefinition a, bool fChild)
        {
            // Prints one ERROR line per null text field, including sFile, IDX, XParent_IDX and
            // XParent_OBJ. It never throws for null fields and changes nothing, but a must be
            // non-null.
            if (a.ChDefinition_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDgChDefinition.ChDefinition_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.ChDefinition_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDgChDefinition.ChDefinition_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        /**
         * CheckData - Collection
         */
        static public void CheckData(string sFile, ObservableCollection<XDGDgChDefinition> aList, bool fChild)
        {
            // Nothing is printed for a null or empty list. Otherwise each entry is checked in
            // turn.
            if (aList == null)
                return;
            ///////////////
            foreach (XDGDgChDefinition a in aList)
            {
                XDGDgChDefinition.CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return this.ChDefinition_From;
        }
        
        public string GetIdxName()
        {
            // For example, IDX 2, parent 6, source -1 and ChDefinition_From "D" give
            // "DgChDefinition: 2: 6: -1: D". A null ChDefinition_From yields an empty tail.
            String sName;
            //////////
            sName = "DgChDefinition: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + this.ChDefinition_From;
            return sName;
        }

        public string GetIdxParent()
        {
            // Returns the prefix and index triple without the name, with no space after the prefix
            // colon, e.g. "DgChDefinition:2: 6: -1".
            String sName;
            //////////
            sName = "DgChDefinition:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
            return sName;
        }

        public string GetHeaderStr()
        {
            // Combines the index triple with both text fields, e.g. "2: 6: -1: D: E". Null fields
            // contribute nothing between the separators.
            String sHeader;
            //////////
            sHeader = this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString()
                + ": " + this.ChDefinition_From + ": " + this.ChDefinition_Value;
            return sHeader;
        }

        /**
         * ResetIdx
         */
        static public void ResetIdx(XDGDgChDefinition a)
        {
            // Ignores a null entry. Only IDX is set to -1, and XSource_IDX and XParent_IDX are
            // untouched.
            if (a == null)
                return;
            ////////////////////////
            a.IDX = -1;
        }

        /**
         * ResetIdxAll
         */
        static public void ResetIdxAll(ObservableCollection<XDGDgChDefinition> aList)
        {
            // Resets every entry in place, and does nothing for a null list.
            if (aList == null)
                return;
            //////////////////
            foreach (XDGDgChDefinition a in aList)
            {
                ResetIdx(a);
            }
        }

        /// <summary>
        /// The entry's own index: 0 from construction, -1 after ResetIdx, and copied by Copy only
        /// when fIDX is true.
        /// </summary>
        public int IDX { get; set; }
        /// <summary>
        /// Initialized to -1 and replaced in Copy when a non-negative iSource is given.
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

        public string ChDefinition_From { get; set; }
        public string ChDefinition_Value { get; set; }
    }
}
