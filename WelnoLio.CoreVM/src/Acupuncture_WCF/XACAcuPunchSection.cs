/*
 * Holds one section record of the punch tree, the middle level between XACAcuPunchChapter, which
 * lists it in aAcuPunchSection, and XACAcuPunchSubSection, which it lists in aAcuPunchSubSection.
 * The constructor links the record to a parent of kind AcuPunchChapter. Copy, CheckData and
 * ResetIdx each handle the section's own fields and pass the sub-section list, with the same
 * flags, to the matching XACAcuPunchSubSection method. Copy and CheckData do this only when fChild
 * is true.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Acupuncture_WCF {
    public class XACAcuPunchSection : IBase {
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

        public string PunchSection { get; set; }
        public string PunchSectionName { get; set; }
        public string PunchSectionContent { get; set; }
        public string PunchSectionPictureFile { get; set; }
        public string PunchSectionVideoFile { get; set; }

        /// <summary>
        /// The constructor does not create this list, so it stays null until set.
        /// </summary>
        public ObservableCollection<XACAcuPunchSubSection> aAcuPunchSubSection { get; set; }

        /// <summary>
        /// After construction IDX is 0 and the sub-section list is null.
        /// </summary>
        public XACAcuPunchSection() {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            this.XParent_TBL = "AcuPunchChapter";
            this.XParent_OBJ = "ACAcuPunchChapter";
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
        /// a must not be null. The copy's bookkeeping and text fields match the source's, including
        /// its timestamps. IDX is copied only with fIDX and is 0 otherwise.
        /// </summary>
        public static XACAcuPunchSection Copy(XACAcuPunchSection a, bool fIDX, bool fChild) {
            XACAcuPunchSection b = new XACAcuPunchSection();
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

            b.PunchSection = a.PunchSection;
            b.PunchSectionName = a.PunchSectionName;
            b.PunchSectionContent = a.PunchSectionContent;
            b.PunchSectionPictureFile = a.PunchSectionPictureFile;
            b.PunchSectionVideoFile = a.PunchSectionVideoFile;

            // With fChild true the sub-section list and both flags go to
            // XACAcuPunchSubSection.Copy, so fIDX also applies one level down. With fChild false
            // the copy's list stays null.
            if (fChild) {
                b.aAcuPunchSubSection = XACAcuPunchSubSection.Copy(a.aAcuPunchSubSection, fIDX, fChild);
            }

            return b;
        }
        /// <summary>
        /// A null list gives null. Otherwise every section is copied in order, each with the same
        /// pair of flags.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> Copy(ObservableCollection<XACAcuPunchSection> aList, bool fIDX, bool fChild) {
            if (aList == null) return null;

            ObservableCollection<XACAcuPunchSection> a = new ObservableCollection<XACAcuPunchSection>();
            foreach (XACAcuPunchSection c in aList) {
                a.Add(XACAcuPunchSection.Copy(c, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Prints one ERROR line for each of PunchSection, PunchSectionName and PunchSectionContent
        /// that is null; the media fields are not tested. With fChild true the sub-sections are
        /// then checked under the same sFile.
        /// </summary>
        public static void CheckData(string sFile, XACAcuPunchSection a, bool fChild) {
            if (a.PunchSection == null) {
                Console.WriteLine("ERROR: {0} ACAcuPunchSection.PunchSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PunchSectionName == null) {
                Console.WriteLine("ERROR: {0} ACAcuPunchSection.PunchSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PunchSectionContent == null) {
                Console.WriteLine("ERROR: {0} ACAcuPunchSection.PunchSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            if (fChild) {
                XACAcuPunchSubSection.CheckData(sFile, a.aAcuPunchSubSection, fChild);
            }
        }
        /// <summary>
        /// A null list is skipped without any output. Each section is checked in list order.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XACAcuPunchSection> aList, bool fChild) {
            if (aList == null) return;

            foreach (XACAcuPunchSection a in aList) {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName() {
            return this.PunchSectionName;
        }
        public string GetIdxName() {
            return "AcuPunchSection: " + this.IDX.ToString() +
                ": " + this.XParent_IDX + ": " + this.XSource_IDX + ": " + this.PunchSectionName;
        }
        public string GetIdxParent() {
            return "AcuPunchSection:" + this.IDX.ToString() + ": " + this.XParent_IDX + ": " + this.XSource_IDX;
        }
        /// <summary>
        /// PunchSection comes between the keys and the name, so IDX 4, XParent_IDX 1, XSource_IDX
        /// -1 gives "4: 1: -1: &lt;PunchSection&gt;: &lt;name&gt;".
        /// </summary>
        public string GetHeaderStr() {
            return this.IDX.ToString() +
                ": " + this.XParent_IDX +
                ": " + this.XSource_IDX +
                ": " + this.PunchSection +
                ": " + this.PunchSectionName;
        }
        /// <summary>
        /// Sets IDX to -1 and always passes the sub-section list to
        /// XACAcuPunchSubSection.ResetIdxAll. XParent_IDX keeps its old chapter key.
        /// </summary>
        public static void ResetIdx(XACAcuPunchSection a) {
            if (a == null) return;

            a.IDX = -1;

            XACAcuPunchSubSection.ResetIdxAll(a.aAcuPunchSubSection);
        }
        /// <summary>
        /// A null list is ignored. Each section and its sub-sections are reset in order.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuPunchSection> aList) {
            if (aList == null) return;

            foreach (XACAcuPunchSection a in aList) {
                ResetIdx(a);
            }
        }
    }
}
