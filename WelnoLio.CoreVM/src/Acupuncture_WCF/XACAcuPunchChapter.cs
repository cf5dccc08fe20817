/*
 * Holds one chapter record, the top of the punch tree: bookkeeping fields, text and media fields,
 * and aAcuPunchSection, its list of section records. The constructor sets the parent table and
 * parent type to empty strings, unlike the lower levels. Copy and CheckData handle the chapter's
 * own fields and, when fChild is true, pass the section list and both flags to XACAcuPunchSection;
 * ResetIdx always does so. A call on a chapter list therefore works through each chapter, then its
 * sections, and then whatever XACAcuPunchSection passes on.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Acupuncture_WCF {
    public class XACAcuPunchChapter : IBase {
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

        public string PunchChapter { get; set; }
        public string PunchChapterName { get; set; }
        public string PunchChapterContent { get; set; }
        public string PunchChapterPictureFile { get; set; }
        public string PunchChapterVideoFile { get; set; }
        /// <summary>
        /// The constructor leaves this null, and Copy with fChild false also leaves the copy's list
        /// null.
        /// </summary>
        public ObservableCollection<XACAcuPunchSection> aAcuPunchSection { get; set; }

        public XACAcuPunchChapter() {
            this.XSource_IDX = -1;
            this.XParent_IDX = -1;
            // Empty strings instead of a parent kind, so CheckData prints an empty XParent_OBJ for
            // chapters. XParent_IDX still starts at -1.
            this.XParent_TBL = "";
            this.XParent_OBJ = "";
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
        /// a must not be null. Without fIDX the copy's IDX is 0; with it the source key is kept,
        /// and the flag is passed down to the sections.
        /// </summary>
        public static XACAcuPunchChapter Copy(XACAcuPunchChapter a, bool fIDX, bool fChild) {
            XACAcuPunchChapter b = new XACAcuPunchChapter();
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

            b.PunchChapter = a.PunchChapter;
            b.PunchChapterName = a.PunchChapterName;
            b.PunchChapterContent = a.PunchChapterContent;
            b.PunchChapterPictureFile = a.PunchChapterPictureFile;
            b.PunchChapterVideoFile = a.PunchChapterVideoFile;

            // The section list goes to XACAcuPunchSection.Copy with the same two flags. With
            // fChild false the copy has no section list at all.
            if (fChild) {
                b.aAcuPunchSection = XACAcuPunchSection.Copy(a.aAcuPunchSection, fIDX, fChild);
            }

            return b;
        }
        /// <summary>
        /// A null list gives null. Chapters are copied in order, one new object per element.
        /// </summary>
        public static ObservableCollection<XACAcuPunchChapter> Copy(ObservableCollection<XACAcuPunchChapter> aList, bool fIDX, bool fChild) {
            if (aList == null) return null;

            ObservableCollection<XACAcuPunchChapter> a = new ObservableCollection<XACAcuPunchChapter>();
            foreach (XACAcuPunchChapter c in aList) {
                a.Add(XACAcuPunchChapter.Copy(c, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Tests only PunchChapter, PunchChapterName and PunchChapterContent for null, printing one
        /// ERROR line for each. With fChild true the sections are then checked under the same
        /// sFile.
        /// </summary>
        public static void CheckData(string sFile, XACAcuPunchChapter a, bool fChild) {
            if (a.PunchChapter == null) {
                Console.WriteLine("ERROR: {0} ACAcuPunchChapter.PunchChapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PunchChapterName == null) {
                Console.WriteLine("ERROR: {0} ACAcuPunchChapter.PunchChapterName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PunchChapterContent == null) {
                Console.WriteLine("ERROR: {0} ACAcuPunchChapter.PunchChapterContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}"
                    , sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            if (fChild) {
                XACAcuPunchSection.CheckData(sFile, a.aAcuPunchSection, fChild);
            }
        }
        /// <summary>
        /// A null list is skipped without any output. Each chapter is checked in list order.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XACAcuPunchChapter> aList, bool fChild) {
            if (aList == null) return;

            foreach (XACAcuPunchChapter a in aList) {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName() {
            return this.PunchChapterName;
        }
        /// <summary>
        /// A new chapter with IDX 1 and name "N" gives "AcuPunchChapter: 1: -1: -1: N", since both
        /// link keys start at -1.
        /// </summary>
        public string GetIdxName() {
            return "AcuPunchChapter: " + this.IDX.ToString() +
                ": " + this.XParent_IDX + ": " + this.XSource_IDX + ": " + this.PunchChapterName;
        }
        public string GetIdxParent() {
            return "AcuPunchChapter:" + this.IDX.ToString() + ": " + this.XParent_IDX + ": " + this.XSource_IDX;
        }
        public string GetHeaderStr() {
            return this.IDX.ToString() +
                ": " + this.XParent_IDX +
                ": " + this.XSource_IDX +
                ": " + this.PunchChapter +
                ": " + this.PunchChapterName;
        }
        /// <summary>
        /// Always passes the section list to XACAcuPunchSection.ResetIdxAll, whatever the copy or
        /// check flags are elsewhere. Only IDX changes on the chapter itself.
        /// </summary>
        public static void ResetIdx(XACAcuPunchChapter a) {
            if (a == null) return;

            a.IDX = -1;

            XACAcuPunchSection.ResetIdxAll(a.aAcuPunchSection);
        }
        /// <summary>
        /// A null list is ignored. Each chapter and its subtree are reset in order.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuPunchChapter> aList) {
            if (aList == null) return;

            foreach (XACAcuPunchChapter a in aList) {
                ResetIdx(a);
            }
        }
    }
}
