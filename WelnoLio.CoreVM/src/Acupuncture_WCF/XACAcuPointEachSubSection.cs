/*
 * Holds one sub-section record of the point tree: the bookkeeping fields, a few text and media
 * fields, and aAcuPointEachPoint, the list of point records under it. Copy, CheckData and ResetIdx
 * first handle the record's own fields and then call the matching XACAcuPointEachPoint method on
 * the child list. Copy and CheckData do this only when fChild is true, so one call on a list of
 * sub-sections covers both levels. The constructor links the record to a parent of kind
 * AcuPointEachSection.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Acupuncture_WCF {
    public class XACAcuPointEachSubSection : IBase {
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

        public string PointEachSubSection { get; set; }
        public string PointEachSubSectionName { get; set; }
        public string PointEachSubSectionContent { get; set; }
        public string PointEachSubSectionPictureFile { get; set; }
        public string PointEachSubSectionVideoFile { get; set; }
        /// <summary>
        /// The constructor does not create this list, so it is null until set. Every method here
        /// that walks it accepts null.
        /// </summary>
        public ObservableCollection<XACAcuPointEachPoint> aAcuPointEachPoint { get; set; }

        /// <summary>
        /// IDX and the child list keep their defaults, 0 and null.
        /// </summary>
        public XACAcuPointEachSubSection() {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "AcuPointEachSection";
            this.XParent_OBJ = "ACAcuPointEachSection";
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
        /// With fChild false the copy's child list stays null even if the source has points. With
        /// fChild true it holds new point objects, so changes to them do not reach the source. fIDX
        /// is passed down and also decides the children's IDX.
        /// </summary>
        public static XACAcuPointEachSubSection Copy(XACAcuPointEachSubSection a, bool fIDX, bool fChild) {
            XACAcuPointEachSubSection b = new XACAcuPointEachSubSection();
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

            b.PointEachSubSection = a.PointEachSubSection;
            b.PointEachSubSectionName = a.PointEachSubSectionName;
            b.PointEachSubSectionContent = a.PointEachSubSectionContent;
            b.PointEachSubSectionPictureFile = a.PointEachSubSectionPictureFile;
            b.PointEachSubSectionVideoFile = a.PointEachSubSectionVideoFile;

            // A source with 3 points and fChild true gives a copy whose list holds 3 new objects.
            // A null source list stays null, because XACAcuPointEachPoint.Copy returns null for
            // it.
            if (fChild) {
                b.aAcuPointEachPoint = XACAcuPointEachPoint.Copy(a.aAcuPointEachPoint, fIDX, fChild);
            }

            return b;
        }
        /// <summary>
        /// A null list gives null. Order is kept, and fChild decides for every element whether its
        /// points are copied.
        /// </summary>
        public static ObservableCollection<XACAcuPointEachSubSection> Copy(ObservableCollection<XACAcuPointEachSubSection> aList, bool fIDX, bool fChild) {
            if (aList == null) return null;

            ObservableCollection<XACAcuPointEachSubSection> a = new ObservableCollection<XACAcuPointEachSubSection>();
            foreach (XACAcuPointEachSubSection c in aList) {
                a.Add(XACAcuPointEachSubSection.Copy(c, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Only the code, name and content fields are tested; the two media fields are not. With
        /// fChild true the points under this record are checked after it, and all their lines are
        /// reported under the same sFile.
        /// </summary>
        public static void CheckData(string sFile, XACAcuPointEachSubSection a, bool fChild) {
            if (a.PointEachSubSection == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachSubSection.PointEachSubSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PointEachSubSectionName == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachSubSection.PointEachSubSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PointEachSubSectionContent == null) {
                Console.WriteLine("ERROR: {0} ACAcuPointEachSubSection.PointEachSubSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            if (fChild) {
                XACAcuPointEachPoint.CheckData(sFile, a.aAcuPointEachPoint, fChild);
            }
        }
        public static void CheckData(string sFile, ObservableCollection<XACAcuPointEachSubSection> aList, bool fChild) {
            if (aList == null) return;

            foreach (XACAcuPointEachSubSection a in aList) {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName() {
            return this.PointEachSubSectionName;
        }
        public string GetIdxName() {
            return "AcuPointEachSubSection: " + this.IDX.ToString() +
                ": " + this.XParent_IDX + ": " + this.XSource_IDX + ": " + this.PointEachSubSectionName;
        }
        public string GetIdxParent() {
            return "AcuPointEachSubSection:" + this.IDX.ToString() + ": " + this.XParent_IDX + ": " + this.XSource_IDX;
        }
        /// <summary>
        /// PointEachSubSection comes between the keys and the name, so IDX 7, XParent_IDX 1,
        /// XSource_IDX -1 gives "7: 1: -1: &lt;PointEachSubSection&gt;: &lt;name&gt;".
        /// </summary>
        public string GetHeaderStr() {
            return this.IDX.ToString() +
                ": " + this.XParent_IDX +
                ": " + this.XSource_IDX +
                ": " + this.PointEachSubSection +
                ": " + this.PointEachSubSectionName;
        }
        /// <summary>
        /// Unlike Copy and CheckData, this always recurses, with no fChild switch: every point
        /// under the record also gets IDX -1. The points' XParent_IDX values still hold this
        /// record's old IDX.
        /// </summary>
        public static void ResetIdx(XACAcuPointEachSubSection a) {
            if (a == null) return;

            a.IDX = -1;

            XACAcuPointEachPoint.ResetIdxAll(a.aAcuPointEachPoint);
        }
        /// <summary>
        /// A null list is ignored. Each sub-section and its points are reset in list order.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuPointEachSubSection> aList) {
            if (aList == null) return;

            foreach (XACAcuPointEachSubSection a in aList) {
                ResetIdx(a);
            }
        }
    }
}
