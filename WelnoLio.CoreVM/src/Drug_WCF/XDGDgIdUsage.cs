/*
 * Holds one text pair, DgIdUsage_From and DgIdUsage_Value, together with ids, timestamps, owner,
 * privilege and status fields, and defaults its parent link to the "Drug" table and "DGDrug"
 * object names. Copy makes new objects field by field, and Merge appends items to an existing
 * collection. CheckData prints an ERROR line for each null text field, and ResetIdx marks ids with
 * -1. The collection overloads of Copy, CheckData and ResetIdx loop and pass every item to the
 * single-item version. The Get methods build colon-joined strings from the three ids and the text.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    public class XDGDgIdUsage : IBase
    {
        /// <summary>
        /// IDX is left at 0 while XSource_IDX and XParent_IDX start at -1. The two timestamps come
        /// from separate DateTime.Now reads, so they can differ slightly.
        /// </summary>
        public XDGDgIdUsage()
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
        public string DgIdUsage_From { get; set; }
        public string DgIdUsage_Value { get; set; }

        /// <summary>
        /// Reads every field of a, so a must not be null. With fIDX false the copy keeps the
        /// constructor's IDX of 0 instead of a's id. The copied XCreateTime and XTime replace the
        /// constructor's own timestamps.
        /// </summary>
        public static XDGDgIdUsage Copy(XDGDgIdUsage a, bool fIDX, bool fChild, int iSource = -1)
        {
            var _a = new XDGDgIdUsage();
            if (fIDX)
                _a.IDX = a.IDX;
            _a.XSource_IDX = a.XSource_IDX;
            // Only a non-negative iSource overrides: iSource 7 gives XSource_IDX 7, while the
            // default -1 keeps a.XSource_IDX.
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
            _a.DgIdUsage_From = a.DgIdUsage_From;
            _a.DgIdUsage_Value = a.DgIdUsage_Value;
            return _a;
        }

        public static ObservableCollection<XDGDgIdUsage> Copy(ObservableCollection<XDGDgIdUsage> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null)
                return null;
            var _aList = new ObservableCollection<XDGDgIdUsage>();
            foreach (XDGDgIdUsage a in aList)
            {
                _aList.Add(XDGDgIdUsage.Copy(a, fIDX, fChild, iSource));
            }
            return _aList;
        }

        public static void Merge(XDGDgIdUsage x, XDGDgIdUsage a)
        {
            // DoNot change public properties
        }

        /// <summary>
        /// Appends the objects of aList themselves, not copies, so later edits show in both
        /// collections, and each Add raises xList's CollectionChanged once. aList must not be xList
        /// itself, because adding to a collection inside its own foreach throws
        /// InvalidOperationException.
        /// </summary>
        public static void Merge(ObservableCollection<XDGDgIdUsage> xList, ObservableCollection<XDGDgIdUsage> aList)
        {
            if (aList == null)
                return;

            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDgIdUsage a in aList)
                {
                    if (xList.Count > 0)
                        XDGDgIdUsage.Merge(xList[0], a);
                    xList.Add(a);
                }
            }
        }

        /// <summary>
        /// Only reports to the console and changes nothing. The two checks are independent, so an
        /// item with both fields null prints two ERROR lines. a itself must not be null.
        /// </summary>
        public static void CheckData(string sFile, XDGDgIdUsage a, bool fChild)
        {
            if (a.DgIdUsage_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDgIdUsage.DgIdUsage_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgIdUsage_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDgIdUsage.DgIdUsage_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XDGDgIdUsage> aList, bool fChild)
        {
            if (aList == null)
                return;

            foreach (XDGDgIdUsage a in aList)
            {
                XDGDgIdUsage.CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return this.DgIdUsage_From;
        }

        /// <summary>
        /// For IDX 5, XParent_IDX 12, XSource_IDX -1 and DgIdUsage_From "abc" this gives
        /// "DgIdUsage: 5: 12: -1: abc". A null From adds nothing, since concatenation treats null
        /// as empty.
        /// </summary>
        public string GetIdxName()
        {
            return "DgIdUsage: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgIdUsage_From;
        }

        public string GetIdxParent()
        {
            return "DgIdUsage:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgIdUsage_From + ": " + this.DgIdUsage_Value;
        }

        public static void ResetIdx(XDGDgIdUsage a)
        {
            if(a == null)
                return;

            a.IDX = -1;
        }

        /// <summary>
        /// A null list is ignored, and null items are passed on because ResetIdx skips them itself.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDgIdUsage> aList)
        {
            if (aList == null)
                return;

            foreach (XDGDgIdUsage a in aList)
            {
                XDGDgIdUsage.ResetIdx(a);
            }
        }
    }
}
