/*
 * Represents one DgUseNote_From/DgUseNote_Value text entry plus ids, parent table and object
 * names, timestamps, owner, privileges and status. A new object takes fixed defaults, and Copy
 * copies the source's fields into it, IDX only when fIDX is set. Merge appends items by reference
 * into an existing ObservableCollection, CheckData prints console errors for null text, and
 * ResetIdx sets IDX to -1. Each of these has a list overload that ignores a null list. The Get
 * methods build colon-joined strings from IDX, XParent_IDX, XSource_IDX and the text.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    public class XDGDgUseNote : IBase
    {
        /// <summary>
        /// Both timestamps come from separate DateTime.Now calls in local time, and Copy replaces
        /// them with the source's values.
        /// </summary>
        public XDGDgUseNote()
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
        public string DgUseNote_From { get; set; }
        public string DgUseNote_Value { get; set; }

        /// <summary>
        /// a must not be null. The copy is a new object, so changing its fields leaves a untouched,
        /// and the strings it shares are immutable.
        /// </summary>
        public static XDGDgUseNote Copy(XDGDgUseNote a, bool fIDX, bool fChild, int iSource = -1)
        {
            var _a = new XDGDgUseNote();
            if (fIDX)
                _a.IDX = a.IDX;
            _a.XSource_IDX = a.XSource_IDX;
            // Any iSource of 0 or more wins: iSource 3 sets XSource_IDX 3, while the default -1
            // keeps a's value.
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
            _a.DgUseNote_From = a.DgUseNote_From;
            _a.DgUseNote_Value = a.DgUseNote_Value;
            return _a;
        }

        public static ObservableCollection<XDGDgUseNote> Copy(ObservableCollection<XDGDgUseNote> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null)
                return null;
            var _aList = new ObservableCollection<XDGDgUseNote>();
            foreach (XDGDgUseNote a in aList)
            {
                _aList.Add(XDGDgUseNote.Copy(a, fIDX, fChild, iSource));
            }
            return _aList;
        }

        public static void Merge(XDGDgUseNote x, XDGDgUseNote a)
        {
            // DoNot change public properties
        }

        /// <summary>
        /// Adds aList's own objects to xList in order, without copying. Passing one collection as
        /// both arguments throws InvalidOperationException, since xList is changed while it is
        /// being enumerated.
        /// </summary>
        public static void Merge(ObservableCollection<XDGDgUseNote> xList, ObservableCollection<XDGDgUseNote> aList)
        {
            if (aList == null)
                return;

            if (xList == null)
            {
                xList = aList;
            }
            else
            {
                foreach (XDGDgUseNote a in aList)
                {
                    // The per-item Merge has an empty body, so this call changes neither item.
                    if (xList.Count > 0)
                        XDGDgUseNote.Merge(xList[0], a);
                    xList.Add(a);
                }
            }
        }

        /// <summary>
        /// Each null field prints its own ERROR line with sFile, IDX, XParent_IDX and XParent_OBJ,
        /// and nothing is thrown. A null a throws.
        /// </summary>
        public static void CheckData(string sFile, XDGDgUseNote a, bool fChild)
        {
            if (a.DgUseNote_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDgUseNote.DgUseNote_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DgUseNote_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDgUseNote.DgUseNote_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XDGDgUseNote> aList, bool fChild)
        {
            if (aList == null)
                return;

            foreach (XDGDgUseNote a in aList)
            {
                XDGDgUseNote.CheckData(sFile, a, fChild);
            }
        }

        public string GetName()
        {
            return this.DgUseNote_From;
        }

        public string GetIdxName()
        {
            return "DgUseNote: " + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgUseNote_From;
        }

        /// <summary>
        /// Unlike GetIdxName there is no space after the label and no text: IDX 4, parent 10 and
        /// source -1 give "DgUseNote:4: 10: -1".
        /// </summary>
        public string GetIdxParent()
        {
            return "DgUseNote:" + this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return this.IDX.ToString() + ": " + this.XParent_IDX.ToString() + ": " + this.XSource_IDX.ToString() + ": " + this.DgUseNote_From + ": " + this.DgUseNote_Value;
        }

        /// <summary>
        /// -1 differs from the 0 that IDX holds after construction. A null argument is ignored.
        /// </summary>
        public static void ResetIdx(XDGDgUseNote a)
        {
            if(a == null)
                return;

            a.IDX = -1;
        }

        /// <summary>
        /// A null list is ignored, and null items are passed on, since ResetIdx skips them.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDgUseNote> aList)
        {
            if (aList == null)
                return;

            foreach (XDGDgUseNote a in aList)
            {
                XDGDgUseNote.ResetIdx(a);
            }
        }
    }
}
