/*
 * Models the third level of the tree: a sub-part record that sits under a part and owns a
 * collection of points. Copy, CheckData and ResetIdx each take a single item or a collection. The
 * single-item forms hand the point collection to the matching point helpers, so the part level's
 * recursion continues through here down to the leaves. The index strings satisfy IBase.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;
using Com.Torvilio.XSupport_WCF;

namespace Com.Torvilio.Acupuncture_WCF
{
    public class XACAcuPunchSubPart : IBase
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

        public string PunchSubPartSeq { get; set; }
        public string PunchSubPartName { get; set; }
        public string PunchSubPartContent { get; set; }
        public string PunchSubPartPictureFile { get; set; }
        public string PunchSubPartVideoFile { get; set; }

        /// <summary>
        /// Points under this sub-part. The constructor leaves this null, and only Copy with fChild
        /// or outside assignment fills it.
        /// </summary>
        public ObservableCollection<XACAcuPunchPoint> aAcuPunchPoint { get; set; }
        /// <summary>
        /// The defaults name a part as the parent table and object, with parent and source indexes
        /// of -1 and IDX at 0. The two timestamps come from separate clock reads.
        /// </summary>
        public XACAcuPunchSubPart()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "AcuPunchPart";
            XParent_OBJ = "ACAcuPunchPart";

            XCreateTime = (DateTime?)DateTime.Now;
            XTime = (DateTime?)DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }
        /// <summary>
        /// Builds a new sub-part from a, which must not be null. Without fIDX the new IDX is 0, not
        /// a's. With fChild the point list is rebuilt as new point objects, or stays null if a had
        /// none. Without fChild the copy has no point list at all instead of sharing a's.
        /// </summary>
        static public XACAcuPunchSubPart Copy(XACAcuPunchSubPart a, bool fIDX, bool fChild)
        {
            XACAcuPunchSubPart b = new XACAcuPunchSubPart();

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

            b.PunchSubPartSeq = a.PunchSubPartSeq;
            b.PunchSubPartName = a.PunchSubPartName;
            b.PunchSubPartContent = a.PunchSubPartContent;
            b.PunchSubPartPictureFile = a.PunchSubPartPictureFile;
            b.PunchSubPartVideoFile = a.PunchSubPartVideoFile;
            if (fChild)
            {
                b.aAcuPunchPoint = XACAcuPunchPoint.Copy(a.aAcuPunchPoint, fIDX, fChild);
            }
            return b;
        }
        /// <summary>
        /// A null list gives null, and an empty list gives a new empty collection. The part-level
        /// Copy uses this to copy its children.
        /// </summary>
        static public ObservableCollection<XACAcuPunchSubPart> Copy(ObservableCollection<XACAcuPunchSubPart> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XACAcuPunchSubPart> a = new ObservableCollection<XACAcuPunchSubPart>();

            foreach (XACAcuPunchSubPart d in aList)
            {
                a.Add(Copy(d, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Reports each null among the sequence, name and content fields on the console without
        /// stopping, and leaves the media file names unchecked. With fChild set it goes on to check
        /// every point, so one call can produce lines for several levels. a must not be null.
        /// </summary>
        static public void CheckData(string sFile, XACAcuPunchSubPart a, bool fChild)
        {
            if (a.PunchSubPartSeq == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchSubPart.PunchSubPartSeq is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PunchSubPartName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchSubPart.PunchSubPartName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PunchSubPartContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchSubPart.PunchSubPartContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            if (fChild)
            {
                XACAcuPunchPoint.CheckData(sFile, a.aAcuPunchPoint, fChild);
            }
        }
        /// <summary>
        /// A null list produces no output, but any null entry in it would fail in the single-item
        /// check.
        /// </summary>
        static public void CheckData(string sFile, ObservableCollection<XACAcuPunchSubPart> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuPunchSubPart d in aList)
            {
                CheckData(sFile, d, fChild);
            }
        }
        public string GetName()
        {
            return this.PunchSubPartName;
        }
        /// <summary>
        /// Example: IDX 4, parent 5, source -1 and name Arm give "AcuPunchSubPart: 4: 5: -1: Arm".
        /// </summary>
        public string GetIdxName()
        {
            return "AcuPunchSubPart: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PunchSubPartName;
        }
        /// <summary>
        /// Gives the index triple only, with no space after the first colon.
        /// </summary>
        public string GetIdxParent()
        {
            return "AcuPunchSubPart:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        /// <summary>
        /// Gives the bare indexes followed by the sequence and the name, e.g. "4: 5: -1: 01: Arm".
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PunchSubPartSeq + ": " + PunchSubPartName;
        }
        /// <summary>
        /// Clears IDX to -1 and then clears every point below it. Parent and source indexes are not
        /// touched, so the links to ancestors are kept.
        /// </summary>
        static public void ResetIdx(XACAcuPunchSubPart a)
        {
            if (a == null) return;
            a.IDX = -1;
            XACAcuPunchPoint.ResetIdxAll(a.aAcuPunchPoint);
        }
        /// <summary>
        /// A null list is a no-op. The part-level ResetIdx uses this for its children.
        /// </summary>
        static public void ResetIdxAll(ObservableCollection<XACAcuPunchSubPart> aList)
        {
            if (aList == null) return;
            foreach (XACAcuPunchSubPart d in aList)
            {
                ResetIdx(d);
            }
        }
    }
}
