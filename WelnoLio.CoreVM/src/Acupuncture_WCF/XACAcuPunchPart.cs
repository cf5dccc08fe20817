/*
 * Holds one record of a four-level tree and handles it as a unit. Each instance carries shared
 * bookkeeping fields, its own text and media fields, and a collection of sub-part children. Each
 * static helper has a single-item form and a collection form. The helpers recurse downward through
 * the sub-part type, which in turn recurses into its points, so one call can copy, null-check or
 * index-reset a part's whole subtree. GetIdxName and GetIdxParent fulfil the IBase contract.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;
using Com.Torvilio.XSupport_WCF;

namespace Com.Torvilio.Acupuncture_WCF
{
    public class XACAcuPunchPart : IBase
    {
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

        public string PunchPartSeq { get; set; }
        public string PunchPartName { get; set; }
        public string PunchPartContent { get; set; }
        public string PunchPartPictureFile { get; set; }
        public string PunchPartVideoFile { get; set; }

        /// <summary>
        /// Child records. The constructor leaves this null, so it stays null until assigned or
        /// until Copy fills it with fChild set.
        /// </summary>
        public ObservableCollection<XACAcuPunchSubPart> aAcuPunchSubPart { get; set; }
        /// <summary>
        /// The defaults point the parent reference at the sub-section table, with parent and source
        /// indexes of -1, and leave IDX at 0. XCreateTime and XTime come from two separate
        /// DateTime.Now calls, so they can differ slightly.
        /// </summary>
        public XACAcuPunchPart()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "AcuPunchSubSection";
            XParent_OBJ = "ACAcuPunchSubSection";

            XCreateTime = (DateTime?)DateTime.Now;
            XTime = (DateTime?)DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }
        /// <summary>
        /// Builds a new instance field by field, so a must not be null. Without fIDX the copy's IDX
        /// stays 0 from the constructor instead of taking a's value. With fChild the sub-parts, and
        /// through them their points, are copied as new objects. Without fChild the copy's child
        /// collection is null rather than shared.
        /// </summary>
        static public XACAcuPunchPart Copy(XACAcuPunchPart a, bool fIDX, bool fChild)
        {
            XACAcuPunchPart b = new XACAcuPunchPart();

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

            b.PunchPartSeq = a.PunchPartSeq;
            b.PunchPartName = a.PunchPartName;
            b.PunchPartContent = a.PunchPartContent;
            b.PunchPartPictureFile = a.PunchPartPictureFile;
            b.PunchPartVideoFile = a.PunchPartVideoFile;
            if (fChild)
            {
                b.aAcuPunchSubPart = XACAcuPunchSubPart.Copy(a.aAcuPunchSubPart, fIDX, fChild);
            }
            return b;
        }
        /// <summary>
        /// Returns null for a null list and a new empty collection for an empty one. Otherwise each
        /// element is copied with the same flags and added in the same order.
        /// </summary>
        static public ObservableCollection<XACAcuPunchPart> Copy(ObservableCollection<XACAcuPunchPart> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XACAcuPunchPart> a = new ObservableCollection<XACAcuPunchPart>();

            foreach (XACAcuPunchPart d in aList)
            {
                a.Add(Copy(d, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Prints one ERROR line for each null required field, tagged with sFile and the record's
        /// IDX and parent, and reports rather than throws. The picture and video file names are not
        /// checked, and a itself must not be null. With fChild the check continues through every
        /// sub-part and point.
        /// </summary>
        static public void CheckData(string sFile, XACAcuPunchPart a, bool fChild)
        {
            if (a.PunchPartSeq == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPart.PunchPartSeq is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PunchPartName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPart.PunchPartName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PunchPartContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPart.PunchPartContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            if (fChild)
            {
                XACAcuPunchSubPart.CheckData(sFile, a.aAcuPunchSubPart, fChild);
            }
        }
        /// <summary>
        /// A null list is skipped silently, but a null element inside it would fail in the
        /// single-item check.
        /// </summary>
        static public void CheckData(string sFile, ObservableCollection<XACAcuPunchPart> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuPunchPart d in aList)
            {
                CheckData(sFile, d, fChild);
            }
        }
        public string GetName()
        {
            return this.PunchPartName;
        }
        /// <summary>
        /// Example: IDX 5, parent 2, source -1 and name Head give "AcuPunchPart: 5: 2: -1: Head".
        /// </summary>
        public string GetIdxName()
        {
            return "AcuPunchPart: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PunchPartName;
        }
        /// <summary>
        /// Gives the same numbers without the name and with no space after the first colon, e.g.
        /// "AcuPunchPart:5: 2: -1".
        /// </summary>
        public string GetIdxParent()
        {
            return "AcuPunchPart:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        /// <summary>
        /// Unlike the IBase strings this has no type prefix and includes the sequence, e.g. "5: 2:
        /// -1: 03: Head".
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PunchPartSeq + ": " + PunchPartName;
        }
        /// <summary>
        /// Sets IDX to -1 and always clears the indexes of all sub-parts and their points too, with
        /// no flag to stop at this level. The parent and source indexes are left as they are.
        /// </summary>
        static public void ResetIdx(XACAcuPunchPart a)
        {
            if (a == null) return;
            a.IDX = -1;
            XACAcuPunchSubPart.ResetIdxAll(a.aAcuPunchSubPart);
        }
        /// <summary>
        /// A null list is a no-op, and a null element is passed to ResetIdx, which ignores it.
        /// </summary>
        static public void ResetIdxAll(ObservableCollection<XACAcuPunchPart> aList)
        {
            if (aList == null) return;
            foreach (XACAcuPunchPart d in aList)
            {
                ResetIdx(d);
            }
        }
    }
}
