/*
 * Carries one DgNote_From and DgNote_Value text pair along with id, parent, timestamp, owner,
 * privilege and status fields, whose defaults point the parent at "Drug" and "DGDrug". Copy and
 * its list overload produce new objects field by field, and Merge appends to an existing list.
 * CheckData and ResetIdx check or mark items one at a time, and the list versions of both loop
 * over the single-item ones. The Get methods only format ids and text into strings.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    public class XDGDgNote : IBase
    {
        public XDGDgNote()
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
        public string DgNote_From { get; set; }
        public string DgNote_Value { get; set; }

        public static XDGDgNote Copy(XDGDgNote a, bool fIDX, bool fChild, int iSource = -1)
        {
            var _a = new XDGDgNote();
            // When fIDX is false IDX is never assigned, so the copy keeps 0, whereas ResetIdx
            // would give -1.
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
            _a.DgNote_From = a.DgNote_From;
            _a.DgNote_Value = a.DgNote_Value;
            return _a;
        }

        /// <summary>
        /// A null list gives null rather than an empty collection. An empty list gives a new empty
        /// one, and items keep their order.
        /// </summary>
        public static ObservableCollection<XDGDgNote> Copy(ObservableCollection<XDGDgNote> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null)
                return null;
            var _aList = new ObservableCollection<XDGDgNote>();
            foreach (XDGDgNote a in aList)
            {
                _aList.Add(XDGDgNote.Copy(a, fIDX, fChild, iSource));
            }
            return _aList;
        }

        public static void Merge(XDGDgNote x, XDGDgNote a)
        {
            // DoNot change public properties
        }

        public static void Merge(ObservableCollection<XDGDgNote> xList, ObservableCollection<XDGDgNote> aList)
        {
            if (aList == null)
                return;

            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDgNote a in aList)
                {
                    // The single-item Merge runs only once xList holds an item, and always against
                    // xList[0]. If xList starts empty, the first appended item becomes that target
                    // for the rest.
                    if (xList.Count > 0)
                        XDGDgNote.Merge(xList[0], a);
                    xList.Add(a);
                }
            }
        }

        public static void CheckData(string sFile, XDGDgNote a, bool fChild)
        {
            if (a.DgNote_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDgNote.DgNote_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgNote_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDgNote.DgNote_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        /// <summary>
        /// Skips a null list. Each item is checked in order, and a null item throws inside the
        /// single-item CheckData.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XDGDgNote> aList, bool fChild)
        {
            if (aList == null)
                return;

            foreach (XDGDgNote a in aList)
            {
                XDGDgNote.CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        /// A fresh object returns null here, because the constructor never sets DgNote_From.
        /// </summary>
        public string GetName()
        {
            return this.DgNote_From;
        }

        public string GetIdxName()
        {
            return "DgNote: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgNote_From;
        }

        /// <summary>
        /// Uses the same ids as GetIdxName, without the text and with no space after the label: IDX
        /// 3, parent 8 and source 2 give "DgNote:3: 8: 2".
        /// </summary>
        public string GetIdxParent()
        {
            return "DgNote:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }

        /// <summary>
        /// Has no label and ends with the value: with those ids, From "a" and Value "b" it gives
        /// "3: 8: 2: a: b".
        /// </summary>
        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgNote_From + ": " + this.DgNote_Value;
        }

        /// <summary>
        /// -1 differs from the 0 a new object starts with. A null argument is ignored.
        /// </summary>
        public static void ResetIdx(XDGDgNote a)
        {
            if(a == null)
                return;

            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XDGDgNote> aList)
        {
            if (aList == null)
                return;

            foreach (XDGDgNote a in aList)
            {
                XDGDgNote.ResetIdx(a);
            }
        }
    }
}
