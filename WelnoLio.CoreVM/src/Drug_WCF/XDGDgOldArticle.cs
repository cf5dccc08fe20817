/*
 * Models one DgOldArticle_From/DgOldArticle_Value text pair tied by XParent_IDX to a parent whose
 * table and object names default to "Drug" and "DGDrug". It also carries a source id, timestamps,
 * owner, read and write privileges, and status. Copy makes new duplicates, Merge adds items to a
 * target ObservableCollection, CheckData writes console errors for null text, and ResetIdx sets
 * IDX to -1. Each of these helpers has a collection overload that returns or does nothing when
 * handed a null list. The instance Get methods turn the ids and text into labelled strings.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    public class XDGDgOldArticle : IBase
    {
        /// <summary>
        /// Privileges and status are stored as plain ints cast from MRGPrvgType and MRGStatusType.
        /// A new item therefore starts at Guest read, Developer write and WaitingApproval status,
        /// with XCurrent 1.
        /// </summary>
        public XDGDgOldArticle()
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
        public string DgOldArticle_From { get; set; }
        public string DgOldArticle_Value { get; set; }

        /// <summary>
        /// a must not be null, as every field is read from it. IDX is copied only when fIDX is
        /// true; otherwise it stays 0.
        /// </summary>
        public static XDGDgOldArticle Copy(XDGDgOldArticle a, bool fIDX, bool fChild, int iSource = -1)
        {
            var _a = new XDGDgOldArticle();
            if (fIDX)
                _a.IDX = a.IDX;
            _a.XSource_IDX = a.XSource_IDX;
            // iSource 0 already counts as an override and sets XSource_IDX to 0. Only negative
            // values keep a.XSource_IDX.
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
            _a.DgOldArticle_From = a.DgOldArticle_From;
            _a.DgOldArticle_Value = a.DgOldArticle_Value;
            return _a;
        }

        public static ObservableCollection<XDGDgOldArticle> Copy(ObservableCollection<XDGDgOldArticle> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null)
                return null;
            var _aList = new ObservableCollection<XDGDgOldArticle>();
            foreach (XDGDgOldArticle a in aList)
            {
                _aList.Add(XDGDgOldArticle.Copy(a, fIDX, fChild, iSource));
            }
            return _aList;
        }

        public static void Merge(XDGDgOldArticle x, XDGDgOldArticle a)
        {
            // DoNot change public properties
        }

        public static void Merge(ObservableCollection<XDGDgOldArticle> xList, ObservableCollection<XDGDgOldArticle> aList)
        {
            if (aList == null)
                return;

            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                // Items are added by reference in aList's order, so each object then sits in both
                // lists. Passing the same collection as both arguments throws
                // InvalidOperationException, because xList changes during the foreach over it.
                foreach (XDGDgOldArticle a in aList)
                {
                    if (xList.Count > 0)
                        XDGDgOldArticle.Merge(xList[0], a);
                    xList.Add(a);
                }
            }
        }

        public static void CheckData(string sFile, XDGDgOldArticle a, bool fChild)
        {
            if (a.DgOldArticle_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDgOldArticle.DgOldArticle_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // This is checked apart from the From field, so both checks may report for one item.
            // Neither check stops or throws.
            if (a.DgOldArticle_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDgOldArticle.DgOldArticle_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XDGDgOldArticle> aList, bool fChild)
        {
            if (aList == null)
                return;

            foreach (XDGDgOldArticle a in aList)
            {
                XDGDgOldArticle.CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return this.DgOldArticle_From;
        }

        /// <summary>
        /// IDX 5, XParent_IDX 12, XSource_IDX -1 and From "abc" give "DgOldArticle: 5: 12: -1:
        /// abc".
        /// </summary>
        public string GetIdxName()
        {
            return "DgOldArticle: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgOldArticle_From;
        }

        public string GetIdxParent()
        {
            return "DgOldArticle:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgOldArticle_From + ": " + this.DgOldArticle_Value;
        }

        /// <summary>
        /// Sets -1 rather than the 0 a new object gets. A null argument is ignored.
        /// </summary>
        public static void ResetIdx(XDGDgOldArticle a)
        {
            if(a == null)
                return;

            a.IDX = -1;
        }

        /// <summary>
        /// Each item is passed on, null ones included, as ResetIdx skips null.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDgOldArticle> aList)
        {
            if (aList == null)
                return;

            foreach (XDGDgOldArticle a in aList)
            {
                XDGDgOldArticle.ResetIdx(a);
            }
        }
    }
}
