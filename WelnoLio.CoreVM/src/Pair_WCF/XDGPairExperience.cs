/*
 * Holds one experience entry that belongs to a drug pair, along with the same family of static
 * helpers used by the ExpertP records: field-by-field Copy, null-field reporting in CheckData, IDX
 * reset to -1, and formatted identity strings. The record has no child list, so none of its
 * methods descend further. The list overloads loop over the single-record methods and return null
 * or do nothing for a null list.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Pair_WCF
{
    public class XDGPairExperience : IBase
    {
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public System.Int32 XReadPrvg { get; set; }
        public System.Int32 XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        /// <summary>
        /// Experience_From also serves as the display name in GetName, GetIdxName and GetHeaderStr.
        /// </summary>
        public string Experience_From { get; set; }
        public string Experience_Value { get; set; }

        #region
        public XDGPairExperience()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // The parent link names the drug pair table and object, with -1 ids until the entry is
            // linked to a pair.
            XParent_TBL = "DrugPair";
            XParent_OBJ = "DGDrugPair";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            // Stored as enum int values: readable at Guest, writable at Developer, current, and
            // waiting approval.
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }
        #endregion

        #region
        /// <summary>
        /// Overwrites each constructor default, including the timestamps, with the source's values.
        /// IDX is copied only when fIDX is true and otherwise stays 0, so a source with IDX 9 gives
        /// 9 or 0. a must not be null.
        /// </summary>
        public static XDGPairExperience Copy(XDGPairExperience a, bool fIDX, bool fChild)
        {
            XDGPairExperience b = new XDGPairExperience();

            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.Experience_From = a.Experience_From;
            b.Experience_Value = a.Experience_Value;

            return b;
        }
        /// <summary>
        /// A null list returns null and an empty list returns an empty collection. Order is kept
        /// and elements must be non-null.
        /// </summary>
        public static ObservableCollection<XDGPairExperience> Copy(ObservableCollection<XDGPairExperience> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XDGPairExperience> a = new ObservableCollection<XDGPairExperience>();
            foreach (var b in aList)
            {
                a.Add(Copy(b, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Prints an ERROR line for a null Experience_From or Experience_Value, labelled with
        /// sFile, IDX, XParent_IDX and XParent_OBJ. It neither throws nor changes the entry, and
        /// empty strings are not reported.
        /// </summary>
        public static void CheckData(string sFile, XDGPairExperience a, bool fChild)
        {
            if (a.Experience_From == null)
            {
                Console.WriteLine("ERROR: {0} DGPairExperience.Experience_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.Experience_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGPairExperience.Experience_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        public static void CheckData(string sFile, ObservableCollection<XDGPairExperience> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (var a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName()
        {
            return Experience_From;
        }
        /// <summary>
        /// With IDX 2, XParent_IDX 6, XSource_IDX -1 and Experience_From "F", this returns
        /// "PairExperience: 2: 6: -1: F".
        /// </summary>
        public string GetIdxName()
        {
            return "PairExperience: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + Experience_From;
        }
        public string GetIdxParent()
        {
            return "PairExperience:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        /// <summary>
        /// For the same entry, this returns "2: 6: -1: F", the GetIdxName text without its type
        /// prefix.
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + Experience_From;
        }

        /// <summary>
        /// A null entry is ignored. Note that -1 differs from the 0 a new entry has before IDX is
        /// set.
        /// </summary>
        public static void ResetIdx(XDGPairExperience a)
        {
            if (a == null) return;
            a.IDX = -1;
        }
        public static void ResetIdxAll(ObservableCollection<XDGPairExperience> aList)
        {
            if (aList == null) return;
            foreach (var a in aList)
            {
                ResetIdx(a);
            }
        }
        #endregion
    }
}
