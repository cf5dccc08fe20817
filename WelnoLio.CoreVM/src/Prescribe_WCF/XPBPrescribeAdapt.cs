/*
 * Holds one adapt record with the shared X bookkeeping fields and three text fields, and static
 * helpers that work on one record or on an ObservableCollection of them. Its parent table and
 * object names default to the chapter. Copy builds a fresh record field by field. CheckData writes
 * a console line for each null text field, and ResetIdx sets IDX to -1. XPBPrescribeChapter calls
 * the list forms of these helpers for its aPrescribeAdapt collection.
 */
using System;
using WelnoLio.CoreVM;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Prescribe_WCF
{
    public class XPBPrescribeAdapt : IBase
    {
        /// <summary>
        /// Starts with no source and no parent index (-1), but the parent table and object names
        /// already point at the chapter. IDX is not set here, so it stays 0 rather than -1.
        /// </summary>
        public XPBPrescribeAdapt()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "PrescribeChapter";
            XParent_OBJ = "PBPrescribeChapter";
            // DateTime.Now is read twice, so XCreateTime and XTime can differ by a few ticks.
            XCreateTime = DateTime.Now;
            XTime       = DateTime.Now;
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
        public Nullable<DateTime> XCreateTime { get; set; }
        public Nullable<DateTime> XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        /// <summary>
        /// Builds a new record and then overwrites each constructor default with the source's
        /// value, including both timestamps. With fIDX false the copy keeps IDX 0, so copying a
        /// record with IDX 42 gives 0, not 42 and not -1. A null a throws on the first read.
        /// </summary>
        public static XPBPrescribeAdapt Copy(XPBPrescribeAdapt a, bool fIDX, bool fChild)
        {
            XPBPrescribeAdapt b = new XPBPrescribeAdapt();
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
            b.AdAdapt = a.AdAdapt;
            b.AdApplyType = a.AdApplyType;
            b.AdAvoidApply = a.AdAvoidApply;
            return b;
        }
        /// <summary>
        /// A null list gives null, and an empty list gives a new empty collection. Elements go
        /// through the single-record Copy in order, so a null element throws.
        /// </summary>
        public static ObservableCollection<XPBPrescribeAdapt> Copy(ObservableCollection<XPBPrescribeAdapt> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XPBPrescribeAdapt> a = new ObservableCollection<XPBPrescribeAdapt>();
            foreach (XPBPrescribeAdapt i in aList)
            {
                a.Add(Copy(i, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Only reports. Each null text field writes one ERROR line with sFile, the field name and
        /// the record's IDX, XParent_IDX and XParent_OBJ, so a record with all three fields null
        /// prints three lines. Empty strings pass, and nothing is thrown or returned.
        /// </summary>
        public static void CheckData(string sFile, XPBPrescribeAdapt a, bool fChild)
        {
            if (a.AdAdapt == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeAdapt.AdAdapt is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.AdApplyType == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeAdapt.AdApplyType is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.AdAvoidApply == null)
            {
                Console.WriteLine("ERROR: {0} PBPrescribeAdapt.AdAvoidApply is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        /// <summary>
        /// A null list is skipped silently, but a null element makes the single-record check throw.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XPBPrescribeAdapt> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XPBPrescribeAdapt a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        public string          AdAdapt { get; set; }
        public string          AdApplyType { get; set; }
        public string          AdAvoidApply { get; set; }


        /// <summary>
        /// AdApplyType serves as the display name, so this returns null while that field is unset.
        /// </summary>
        public string GetName()
        {
            return AdApplyType;
        }
        /// <summary>
        /// With IDX 5, XParent_IDX 3, XSource_IDX -1 and AdApplyType "X", this gives
        /// "PrescribeAdapt: 5: 3: -1: X". A null AdApplyType concatenates as empty.
        /// </summary>
        public string GetIdxName()
        {
            return "PrescribeAdapt: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + AdApplyType;
        }
        /// <summary>
        /// Uses the same numbers without the name and with no space after the first colon, e.g.
        /// "PrescribeAdapt:5: 3: -1".
        /// </summary>
        public string GetIdxParent()
        {
            return "PrescribeAdapt:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + AdAdapt + ": " + AdApplyType;
        }


        /// <summary>
        /// The record has no child lists, so only its own IDX changes. Null is ignored.
        /// </summary>
        public static void ResetIdx(XPBPrescribeAdapt a)
        {
            if (a == null) return;

            a.IDX = -1;
        }
        /// <summary>
        /// A null list is ignored. Each element is reset in place, and null elements pass because
        /// ResetIdx skips them.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XPBPrescribeAdapt> aList)
        {
            if (aList == null) return;
            foreach (XPBPrescribeAdapt a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}
