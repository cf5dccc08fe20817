/*
 * Stores one DgSpecialChar_From/DgSpecialChar_Value pair with bookkeeping fields for ids, parent
 * link, timestamps, owner, privileges and status. Objects are built with defaults, duplicated by
 * Copy, appended into an existing ObservableCollection by Merge, checked for null text by
 * CheckData and re-marked with IDX -1 by ResetIdx. Copy, CheckData and ResetIdx each pair a
 * single-item method with a list method that loops over it. The list Merge calls the per-item
 * Merge against the target's first item before each append. The Get methods format the ids and
 * text into colon-separated strings.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    public class XDGDgSpecialChar : IBase
    {
        /// <summary>
        /// XParent_IDX starts at -1 while the two parent names are filled in, and IDX stays at 0.
        /// </summary>
        public XDGDgSpecialChar()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "Drug";
            XParent_OBJ = "DGDrug";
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
        public string DgSpecialChar_From { get; set; }
        public string DgSpecialChar_Value { get; set; }

        public static XDGDgSpecialChar Copy(XDGDgSpecialChar a, bool fIDX, bool fChild, int iSource = -1)
        {
            var _a = new XDGDgSpecialChar();
            // Without fIDX the copy keeps IDX 0, so all copies made this way share that same IDX.
            if (fIDX)
                _a.IDX = a.IDX;
            _a.XSource_IDX = a.XSource_IDX;
            if (iSource >= 0)
                _a.XSource_IDX = iSource;
            _a.XParent_IDX = a.XParent_IDX;
            _a.XParent_TBL = a.XParent_TBL;
            _a.XParent_OBJ = a.XParent_OBJ;
            _a.XCreateTime = a.XCreateTime;
            _a.XTime = a.XTime;
            _a.XOwner = a.XOwner;
            _a.XReadPrvg = a.XReadPrvg;
            _a.XWritePrvg = a.XWritePrvg;
            _a.XCurrent = a.XCurrent;
            _a.XStatus = a.XStatus;
            _a.DgSpecialChar_From = a.DgSpecialChar_From;
            _a.DgSpecialChar_Value = a.DgSpecialChar_Value;
            return _a;
        }

        /// <summary>
        /// Every item gets the same fIDX and iSource, so with iSource 4 all copies carry
        /// XSource_IDX 4. A null list returns null.
        /// </summary>
        public static ObservableCollection<XDGDgSpecialChar> Copy(ObservableCollection<XDGDgSpecialChar> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null)
                return null;
            var _aList = new ObservableCollection<XDGDgSpecialChar>();
            foreach (XDGDgSpecialChar a in aList)
            {
                _aList.Add(XDGDgSpecialChar.Copy(a, fIDX, fChild, iSource));
            }
            return _aList;
        }

        public static void Merge(XDGDgSpecialChar x, XDGDgSpecialChar a)
        {
            // DoNot change public properties
        }

        /// <summary>
        /// Returns without change for a null aList. When xList is not null, it grows by aList.Count
        /// items, each Add raising CollectionChanged once.
        /// </summary>
        public static void Merge(ObservableCollection<XDGDgSpecialChar> xList, ObservableCollection<XDGDgSpecialChar> aList)
        {
            if (aList == null)
                return;

            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDgSpecialChar a in aList)
                {
                    if (xList.Count > 0)
                        XDGDgSpecialChar.Merge(xList[0], a);
                    xList.Add(a);
                }
            }
        }

        public static void CheckData(string sFile, XDGDgSpecialChar a, bool fChild)
        {
            // Writes to the console only and throws nothing for null fields. A null a throws
            // NullReferenceException at the first check.
            if (a.DgSpecialChar_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDgSpecialChar.DgSpecialChar_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgSpecialChar_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDgSpecialChar.DgSpecialChar_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XDGDgSpecialChar> aList, bool fChild)
        {
            if (aList == null)
                return;

            foreach (XDGDgSpecialChar a in aList)
            {
                XDGDgSpecialChar.CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return this.DgSpecialChar_From;
        }

        /// <summary>
        /// With IDX 9, XParent_IDX 2, XSource_IDX -1 and From "x" this gives "DgSpecialChar: 9: 2:
        /// -1: x".
        /// </summary>
        public string GetIdxName()
        {
            return "DgSpecialChar: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgSpecialChar_From;
        }

        public string GetIdxParent()
        {
            return "DgSpecialChar:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }

        /// <summary>
        /// A null From or Value leaves its slot empty: From null and Value "v" with those ids give
        /// "9: 2: -1: : v".
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgSpecialChar_From + ": " + this.DgSpecialChar_Value;
        }

        public static void ResetIdx(XDGDgSpecialChar a)
        {
            if(a == null)
                return;

            a.IDX = -1;
        }

        /// <summary>
        /// A null list is ignored. Afterwards every non-null item's IDX is -1.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDgSpecialChar> aList)
        {
            if (aList == null)
                return;

            foreach (XDGDgSpecialChar a in aList)
            {
                XDGDgSpecialChar.ResetIdx(a);
            }
        }
    }
}
