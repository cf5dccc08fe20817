/*
 * Represents the leaf level of the tree: a point record with the bookkeeping fields shared by
 * every level, many descriptive text fields and two media file names. It owns no child collection,
 * so its helpers end the recursion that the sub-part type starts. Copy and CheckData take fChild
 * only to match the signatures of the upper levels, and ResetIdx touches just this record. It
 * satisfies IBase through the two index strings.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;
using Com.Torvilio.XSupport_WCF;

namespace Com.Torvilio.Acupuncture_WCF
{
    public class XACAcuPunchPoint : IBase
    {
        /// <summary>
        /// This is the record's own index. The constructor leaves it at 0, ResetIdx sets it to -1,
        /// and Copy carries it over only when fIDX is set.
        /// </summary>
        public int IDX { get; set; }
        /// <summary>
        /// The source and parent indexes start at -1 and are always copied, even when IDX is not.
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

        /// <summary>
        /// The descriptive fields start null. CheckData reports each text field from here through
        /// PPNote that is still null.
        /// </summary>
        public string PunchPointSeq { get; set; }
        public string PPCode { get; set; }
        public string PPName { get; set; }
        public string PPProunce { get; set; }
        public string PPNameFrom { get; set; }
        public string PPOtherName { get; set; }
        public string PPNameNote { get; set; }
        public string PPFixPoint { get; set; }
        public string PPPartialAu { get; set; }
        public string PPFunction { get; set; }
        public string PPMainCure { get; set; }
        public string PPMethod { get; set; }
        public string PPPair { get; set; }
        public string PPDocNote { get; set; }
        public string PPNote { get; set; }
        /// <summary>
        /// CheckData never inspects the two media file names.
        /// </summary>
        public string PPPictureFile { get; set; }
        public string PPVideoFile { get; set; }
        /// <summary>
        /// The defaults name a sub-part as the parent table and object, with parent and source
        /// indexes of -1. The two timestamps come from separate DateTime.Now reads and may differ
        /// slightly.
        /// </summary>
        public XACAcuPunchPoint()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "AcuPunchSubPart";
            XParent_OBJ = "ACAcuPunchSubPart";

            XCreateTime = (DateTime?)DateTime.Now;
            XTime = (DateTime?)DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }
        /// <summary>
        /// Copies every property into a fresh instance, so a must not be null. fIDX decides whether
        /// IDX is copied or left at 0. fChild has no effect here because a point has no children.
        /// All seventeen descriptive strings are assigned, including the file names.
        /// </summary>
        static public XACAcuPunchPoint Copy(XACAcuPunchPoint a, bool fIDX, bool fChild)
        {
            XACAcuPunchPoint b = new XACAcuPunchPoint();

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

            b.PunchPointSeq = a.PunchPointSeq;
            b.PPCode = a.PPCode;
            b.PPName = a.PPName;
            b.PPProunce = a.PPProunce;
            b.PPNameFrom = a.PPNameFrom;
            b.PPOtherName = a.PPOtherName;
            b.PPNameNote = a.PPNameNote;
            b.PPFixPoint = a.PPFixPoint;
            b.PPPartialAu = a.PPPartialAu;
            b.PPFunction = a.PPFunction;
            b.PPMainCure = a.PPMainCure;
            b.PPMethod = a.PPMethod;
            b.PPPair = a.PPPair;
            b.PPDocNote = a.PPDocNote;
            b.PPNote = a.PPNote;
            b.PPPictureFile = a.PPPictureFile;
            b.PPVideoFile = a.PPVideoFile;

            return b;
        }
        /// <summary>
        /// Null in gives null out. Otherwise the result is a new collection with one fresh copy per
        /// element, in the same order. The sub-part Copy calls this when fChild is set.
        /// </summary>
        static public ObservableCollection<XACAcuPunchPoint> Copy(ObservableCollection<XACAcuPunchPoint> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XACAcuPunchPoint> a = new ObservableCollection<XACAcuPunchPoint>();

            foreach (XACAcuPunchPoint d in aList)
            {
                a.Add(Copy(d, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Tests fifteen text fields one by one and writes a console line for each null one. For
        /// example, a point with IDX 7 under parent 3 and no PPCode, checked with sFile f, gives
        /// "ERROR: f ACAcuPunchPoint.PPCode is null. =&gt; IDX:7 XParent_IDX:3
        /// XParent_OBJ:ACAcuPunchSubPart". An empty string passes, since only null is reported.
        /// fChild is unused, and a must not be null.
        /// </summary>
        static public void CheckData(string sFile, XACAcuPunchPoint a, bool fChild)
        {
            if (a.PunchPointSeq == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PunchPointSeq is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPCode == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPCode is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPProunce == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPProunce is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPNameFrom == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPNameFrom is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPOtherName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPOtherName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPNameNote == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPNameNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPFixPoint == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPFixPoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPPartialAu == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPPartialAu is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPFunction == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPFunction is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPMainCure == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPMainCure is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPMethod == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPMethod is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPPair == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPPair is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPDocNote == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPDocNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PPNote == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchPoint.PPNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        /// <summary>
        /// A null list returns without output. The sub-part check calls this when fChild is set.
        /// </summary>
        static public void CheckData(string sFile, ObservableCollection<XACAcuPunchPoint> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuPunchPoint d in aList)
            {
                CheckData(sFile, d, fChild);
            }
        }
        /// <summary>
        /// Returns PPName, which can be null, the same field CheckData reports when missing.
        /// </summary>
        public string GetName()
        {
            return this.PPName;
        }
        /// <summary>
        /// Example: IDX 7, parent 3, source -1 and PPName X give "AcuPunchPoint: 7: 3: -1: X". A
        /// null name just leaves the string ending in ": ".
        /// </summary>
        public string GetIdxName()
        {
            return "AcuPunchPoint: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PPName;
        }
        /// <summary>
        /// Gives the index numbers only, with no name and no space after the first colon.
        /// </summary>
        public string GetIdxParent()
        {
            return "AcuPunchPoint:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        /// <summary>
        /// Starts with the bare indexes, then the sequence and the name, e.g. "7: 3: -1: 2: X".
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PunchPointSeq + ": " + PPName;
        }
        /// <summary>
        /// Only IDX is cleared to -1, because there is nothing below this level to reset.
        /// </summary>
        static public void ResetIdx(XACAcuPunchPoint a)
        {
            if (a == null) return;
            a.IDX = -1;
        }
        /// <summary>
        /// A null list is ignored. The sub-part ResetIdx reaches this when it clears its points.
        /// </summary>
        static public void ResetIdxAll(ObservableCollection<XACAcuPunchPoint> aList)
        {
            if (aList == null) return;
            foreach (XACAcuPunchPoint d in aList)
            {
                ResetIdx(d);
            }
        }
    }
}
