/*
 * Holds one point-level record as flat string fields, alongside the bookkeeping fields (IDX,
 * parent link, owner, privileges, status) that each type in this folder carries. The constructor
 * fills the bookkeeping defaults and links the record to a parent of kind AcuPointEachSubSection;
 * callers fill the content fields afterwards. Copy builds a new instance field by field and can
 * keep IDX. CheckData prints a console line for each null content field, and ResetIdx sets IDX to
 * -1. XACAcuPointEachSubSection calls all three through its aAcuPointEachPoint list, and this type
 * holds no child list, so the recursion stops here.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Acupuncture_WCF {
    public class XACAcuPointEachPoint : IBase {
        /// <summary>
        /// Row key. The constructor leaves it at the int default of 0, and so does Copy when fIDX
        /// is false; ResetIdx sets it to -1.
        /// </summary>
        public int IDX { get; set; }

        /// <summary>
        /// Both start at -1 in the constructor, and the header strings print them unchanged.
        /// ResetIdx does not touch them.
        /// </summary>
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        /// <summary>
        /// Parent table and parent type names. The constructor sets them to the sub-section kind
        /// and Copy copies them unchanged.
        /// </summary>
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        /// <summary>
        /// Nullable. The constructor stamps both with the local clock, and Copy replaces them with
        /// the source's values.
        /// </summary>
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        public string PointEachPointSeq { get; set; }
        public string PEPCode { get; set; }
        public string PEPName { get; set; }
        public string PEPProunce { get; set; }
        public string PEPNameFrom { get; set; }
        public string PEPOtherName { get; set; }
        public string PEPNameNote { get; set; }
        public string PEPFixPoint { get; set; }
        public string PEPPartialAu { get; set; }
        public string PEPFunction { get; set; }
        public string PEPMainCure { get; set; }
        public string PEPMethod { get; set; }
        public string PEPPair { get; set; }
        public string PEPExperience { get; set; }
        public string PEPDocNote { get; set; }
        public string PEPNote { get; set; }

        /// <summary>
        /// Copy copies the media file fields, but CheckData never tests them.
        /// </summary>
        public string PEPPictureFile { get; set; }
        public string PEPVideoFile { get; set; }

        /// <summary>
        /// Content fields stay null here, so a new instance fails every CheckData test until they
        /// are filled.
        /// </summary>
        public XACAcuPointEachPoint() {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "AcuPointEachSubSection";
            this.XParent_OBJ = "ACAcuPointEachSubSection";
            this.XCreateTime = DateTime.Now;
            this.XTime = DateTime.Now;
            this.XOwner = "System";
            // 2 = R : Read Privileges, 7 = RWE : Write privileges, 
            this.XReadPrvg = (int)Prvg.Guest;
            this.XWritePrvg = (int)Prvg.Master;
            // 1 = Current , 0 = Not.
            this.XCurrent = (int)Current.Cur;
            // 2 = Complete
            this.XStatus = (int)Status.Ready;

        }
        /// <summary>
        /// a must not be null, because its members are read without a check. Strings are shared by
        /// reference, which is harmless because .NET strings are immutable. fChild has no effect
        /// here because this type holds no child list; parent types simply pass their own flag
        /// through.
        /// </summary>
        public static XACAcuPointEachPoint Copy(XACAcuPointEachPoint a, bool fIDX, bool fChild) {
            XACAcuPointEachPoint b = new XACAcuPointEachPoint();
            // When fIDX is false the copy's IDX stays 0, not -1 and not the source key: a source
            // with IDX 42 gives a copy with IDX 0.
            if (fIDX) b.IDX = a.IDX;

            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            // This replaces the constructor's DateTime.Now stamps, so the copy shows the source's
            // times rather than its own creation time.
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;

            b.PointEachPointSeq = a.PointEachPointSeq;
            b.PEPCode = a.PEPCode;
            b.PEPName = a.PEPName;
            b.PEPProunce = a.PEPProunce;
            b.PEPNameFrom = a.PEPNameFrom;
            b.PEPOtherName = a.PEPOtherName;
            b.PEPNameNote = a.PEPNameNote;
            b.PEPFixPoint = a.PEPFixPoint;
            b.PEPPartialAu = a.PEPPartialAu;
            b.PEPFunction = a.PEPFunction;
            b.PEPMainCure = a.PEPMainCure;
            b.PEPMethod = a.PEPMethod;
            b.PEPPair = a.PEPPair;
            b.PEPExperience = a.PEPExperience;
            b.PEPDocNote = a.PEPDocNote;
            b.PEPNote = a.PEPNote;

            b.PEPPictureFile = a.PEPPictureFile;
            b.PEPVideoFile = a.PEPVideoFile;

            return b;
        }
        /// <summary>
        /// A null list returns null rather than an empty collection. Otherwise the result is a new
        /// collection with one fresh copy per element, in the same order. A null element would make
        /// the single-record Copy throw.
        /// </summary>
        public static ObservableCollection<XACAcuPointEachPoint> Copy(ObservableCollection<XACAcuPointEachPoint> aList, bool fIDX, bool fChild) {
            if (aList == null) return null;

            ObservableCollection<XACAcuPointEachPoint> a = new ObservableCollection<XACAcuPointEachPoint>();
            foreach (XACAcuPointEachPoint c in aList) {
                a.Add(XACAcuPointEachPoint.Copy(c, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Only reports and never changes or throws. Each null content field prints one ERROR line
        /// with sFile, the field name and the record's IDX, XParent_IDX and XParent_OBJ, so one
        /// record can print several lines. An empty string passes because only null is tested. a
        /// itself must not be null.
        /// </summary>
        public static void CheckData(string sFile, XACAcuPointEachPoint a, bool fChild) {
            if (a.PointEachPointSeq == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PointEachPointSeq is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPCode == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPCode is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPName == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPProunce == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPProunce is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPNameFrom == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPNameFrom is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPOtherName == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPOtherName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPNameNote == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPNameNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPFixPoint == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPFixPoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPPartialAu == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPPartialAu is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPFunction == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPFunction is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPMainCure == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPMainCure is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPMethod == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPMethod is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPPair == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPPair is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPExperience == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPExperience is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPDocNote == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPDocNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PEPNote == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachPoint.PEPNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        /// <summary>
        /// A null list is skipped without any output. Each element is checked in list order under
        /// the same sFile.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XACAcuPointEachPoint> aList, bool fChild) {
            if (aList == null) return;

            foreach (XACAcuPointEachPoint a in aList) {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName() {
            return this.PEPName;
        }
        /// <summary>
        /// For IDX 5, XParent_IDX 2, XSource_IDX -1 and PEPName "N" this gives "AcuPointEachPoint:
        /// 5: 2: -1: N". A null PEPName leaves nothing after the last separator.
        /// </summary>
        public string GetIdxName() {
            return "AcuPointEachPoint: " + this.IDX.ToString() +
                ": " + this.XParent_IDX + ": " + this.XSource_IDX + ": " + this.PEPName;
        }
        /// <summary>
        /// Same as GetIdxName without the name, and with no space after the first colon, as in
        /// "AcuPointEachPoint:5: 2: -1".
        /// </summary>
        public string GetIdxParent() {
            return "AcuPointEachPoint:" + this.IDX.ToString() + ": " + this.XParent_IDX + ": " + this.XSource_IDX;
        }
        /// <summary>
        /// No type prefix, and PointEachPointSeq comes before the name: sequence "3" with the
        /// values above gives "5: 2: -1: 3: N".
        /// </summary>
        public string GetHeaderStr() {
            return this.IDX.ToString() +
                ": " + this.XParent_IDX +
                ": " + this.XSource_IDX +
                ": " + this.PointEachPointSeq +
                ": " + this.PEPName;
        }
        /// <summary>
        /// Only IDX becomes -1; XParent_IDX and XSource_IDX keep their values. A null record is
        /// ignored.
        /// </summary>
        public static void ResetIdx(XACAcuPointEachPoint a) {
            if (a == null) return;

            a.IDX = -1;

        }
        /// <summary>
        /// A null list is ignored. Each record is reset in place and no new objects are made.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuPointEachPoint> aList) {
            if (aList == null) return;

            foreach (XACAcuPointEachPoint a in aList) {
                ResetIdx(a);
            }
        }
    }
}
