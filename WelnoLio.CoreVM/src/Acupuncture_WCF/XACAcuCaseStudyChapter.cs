/*
 * Models a three-level tree of case-study text records, chapter to section to sub-section, where
 * each sub-section also holds a collection of XACAcuCaseStudyCase items. Every level has the same
 * static helpers, Copy, CheckData and ResetIdx, and each handles one record, then hands its child
 * collection to the next level's collection overload, which loops back into the single-record
 * form. One call on a chapter list therefore walks the whole tree depth first. The fChild flag
 * decides whether Copy and CheckData descend, while ResetIdx always descends. Each lower level's
 * constructor presets parent names that point at the level above.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Acupuncture_WCF
{
    /// <summary>
    /// Top of the tree. Its constructor leaves aAcuCaseStudySection null, so the list exists only
    /// once Copy with fChild or outside code assigns it.
    /// </summary>
    public class XACAcuCaseStudyChapter : IBase
    {
        public int IDX { get; set; }
        public int XSource_IDX { get; set; } // Original IDX of databas  e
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
        public string CaseStudyChapter { get; set; }
        public string CaseStudyChapterName { get; set; }
        public string CaseStudyChapterContent { get; set; }
        public string CaseStudyChapterPictureFile { get; set; }
        public string CaseStudyChapterVideoFile { get; set; }
        public ObservableCollection<XACAcuCaseStudySection> aAcuCaseStudySection { get; set; }

        /// <summary>
        /// XSource_IDX and XParent_IDX start at -1 and IDX at the int default 0. The two timestamps
        /// come from separate DateTime.Now reads.
        /// </summary>
        public XACAcuCaseStudyChapter()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "";
            XParent_OBJ = "";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;

            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// Builds a new chapter from a, which must not be null, and always copies every scalar
        /// field. The section list is copied only when fChild is true.
        /// </summary>
        public static XACAcuCaseStudyChapter Copy(XACAcuCaseStudyChapter a, bool fIDX, bool fChild)
        {
            XACAcuCaseStudyChapter b = new XACAcuCaseStudyChapter();
            // Without fIDX the copy keeps IDX 0. The same fIDX goes down every level, so a whole
            // subtree either keeps or drops its IDX values together.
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
            b.CaseStudyChapter = a.CaseStudyChapter;
            b.CaseStudyChapterName = a.CaseStudyChapterName;
            b.CaseStudyChapterContent = a.CaseStudyChapterContent;
            b.CaseStudyChapterPictureFile = a.CaseStudyChapterPictureFile;
            b.CaseStudyChapterVideoFile = a.CaseStudyChapterVideoFile;

            // Without fChild the copy's aAcuCaseStudySection stays null rather than pointing at
            // the source list. With it, the section list Copy builds new section objects and
            // returns null for a null source list.
            if (fChild)
            {
                b.aAcuCaseStudySection = XACAcuCaseStudySection.Copy(a.aAcuCaseStudySection, fIDX, fChild);
            }

            return b;
        }

        public static ObservableCollection<XACAcuCaseStudyChapter> Copy(ObservableCollection<XACAcuCaseStudyChapter> aList, bool fIDX, bool fChild)
        {
            // A null list returns null, not an empty list, and item order is kept.
            if (aList == null) return null;
            ObservableCollection<XACAcuCaseStudyChapter> a = new ObservableCollection<XACAcuCaseStudyChapter>();
            foreach (XACAcuCaseStudyChapter aFld in aList)
            {
                a.Add(Copy(aFld, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Writes an ERROR line to the console for each required text that is null and never throws
        /// or returns a status, so problems show only in the output. Empty strings pass, and the
        /// picture and video file names are not checked. a must not be null.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCaseStudyChapter a, bool fChild)
        {
            //check
            if (a.CaseStudyChapter == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuCaseStudyChapter.CaseStudyChapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            //check
            if (a.CaseStudyChapterName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuCaseStudyChapter.CaseStudyChapterName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            //check
            if (a.CaseStudyChapterContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuCaseStudyChapter.CaseStudyChapterContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }


            // Only with fChild are sections checked, and through them sub-sections and cases, all
            // with the same sFile in their messages.
            if (fChild)
            {
                XACAcuCaseStudySection.CheckData(sFile, a.aAcuCaseStudySection, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcuCaseStudyChapter> aList, bool fChild)
        {
            // A null list is skipped without a message.
            if (aList == null) return;
            foreach (XACAcuCaseStudyChapter aFld in aList)
            {
                CheckData(sFile, aFld, fChild);
            }
        }

        public string GetName()
        {
            return CaseStudyChapterName;
        }

        public string GetIdxName()
        {
            // Example: IDX 3, XParent_IDX -1, XSource_IDX 7 and name "Pain" give
            // "AcuCaseStudyChapter: 3: -1: 7: Pain"; a null name leaves the text ending in ": ".
            return "AcuCaseStudyChapter: " + IDX.ToString() + ": " + XParent_IDX.ToString()
                 + ": " + XSource_IDX.ToString() + ": " + CaseStudyChapterName;
        }

        public string GetIdxParent()
        {
            // There is no space after the first colon and no name, so the same chapter gives
            // "AcuCaseStudyChapter:3: -1: 7".
            return "AcuCaseStudyChapter:" + IDX.ToString()+ ": " + XParent_IDX.ToString()
                 + ": " + XSource_IDX.ToString ();
        }

        public string GetHeaderStr()
        {
            // Ends with the CaseStudyChapter text rather than the name, e.g. "3: -1: 7: Ch1".
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                 + ": " + CaseStudyChapter;
        }

        /// <summary>
        /// Sets IDX to -1 on this chapter and every descendant whatever the flags. XSource_IDX and
        /// XParent_IDX are left unchanged at every level.
        /// </summary>
        public static void ResetIdx(XACAcuCaseStudyChapter a)
        {
            if (a == null) return;

            a.IDX = -1;
            // ResetIdxAll ignores a null section list, so a chapter copied without fChild resets
            // without error.
            XACAcuCaseStudySection.ResetIdxAll(a.aAcuCaseStudySection);
        }

        public static void ResetIdxAll(ObservableCollection<XACAcuCaseStudyChapter> aList)
        {
            if (aList == null) return;
            foreach (XACAcuCaseStudyChapter aFld in aList)
            {
                ResetIdx(aFld);
            }
        }

    }

    /// <summary>
    /// Middle level: its items sit in a chapter's aAcuCaseStudySection, and each owns its own
    /// aAcuCaseStudySubSection list.
    /// </summary>
    public class XACAcuCaseStudySection : IBase
    {
        public int IDX { get; set; }
        public int XSource_IDX { get; set; } // Original IDX of databas  e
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
        public string CaseStudySection { get; set; }
        public string CaseStudySectionName { get; set; }
        public string CaseStudySectionContent { get; set; }
        public string CaseStudySectionPictureFile { get; set; }
        public string CaseStudySectionVideoFile { get; set; }
        public ObservableCollection<XACAcuCaseStudySubSection> aAcuCaseStudySubSection { get; set; }

        /// <summary>
        /// Unlike the chapter, the parent table and object names start out naming the chapter
        /// level. Copy overwrites them with the source's values.
        /// </summary>
        public XACAcuCaseStudySection()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "AcuCaseStudyChapter";
            XParent_OBJ = "ACAcuCaseStudyChapter";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;

            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// Follows the chapter Copy: scalars always, IDX only with fIDX, and sub-sections only with
        /// fChild, where a null sub-section list stays null.
        /// </summary>
        public static XACAcuCaseStudySection Copy(XACAcuCaseStudySection a, bool fIDX, bool fChild)
        {
            XACAcuCaseStudySection b = new XACAcuCaseStudySection();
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
            b.CaseStudySection = a.CaseStudySection;
            b.CaseStudySectionName = a.CaseStudySectionName;
            b.CaseStudySectionContent = a.CaseStudySectionContent;
            b.CaseStudySectionPictureFile = a.CaseStudySectionPictureFile;
            b.CaseStudySectionVideoFile = a.CaseStudySectionVideoFile;

            if (fChild)
            {
                b.aAcuCaseStudySubSection = XACAcuCaseStudySubSection.Copy(a.aAcuCaseStudySubSection, fIDX, fChild);
            }

            return b;
        }

        public static ObservableCollection<XACAcuCaseStudySection> Copy(ObservableCollection<XACAcuCaseStudySection> aList, bool fIDX, bool fChild)
        {
            // A null list returns null, and items are copied in order.
            if (aList == null) return null;
            ObservableCollection<XACAcuCaseStudySection> a = new ObservableCollection<XACAcuCaseStudySection>();
            foreach (XACAcuCaseStudySection aFld in aList)
            {
                a.Add(Copy(aFld, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Logs one console line for each null among the section code, name and content texts. a
        /// must not be null.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCaseStudySection a, bool fChild)
        {
            //check
            if (a.CaseStudySection == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuCaseStudySection.CaseStudySection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            //check
            if (a.CaseStudySectionName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuCaseStudySection.CaseStudySectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            //check
            if (a.CaseStudySectionContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuCaseStudySection.CaseStudySectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }


            // Descends into sub-sections, and through them into cases, only when fChild is true.
            if (fChild)
            {
                XACAcuCaseStudySubSection.CheckData(sFile, a.aAcuCaseStudySubSection, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcuCaseStudySection> aList, bool fChild)
        {
            // A null list is skipped without a message.
            if (aList == null) return;
            foreach (XACAcuCaseStudySection aFld in aList)
            {
                CheckData(sFile, aFld, fChild);
            }
        }

        public string GetName()
        {
            return CaseStudySectionName;
        }

        public string GetIdxName()
        {
            return "AcuCaseStudySection: " + IDX.ToString() + ": " + XParent_IDX.ToString()
                 + ": " + XSource_IDX.ToString() + ": " + CaseStudySectionName;
        }

        public string GetIdxParent()
        {
            // No space after the first colon and no name, as in the other GetIdxParent methods.
            return "AcuCaseStudySection:" + IDX.ToString()+ ": " + XParent_IDX.ToString()
                 + ": " + XSource_IDX.ToString ();
        }

        public string GetHeaderStr()
        {
            // Like the chapter header, ends with the CaseStudySection text and leaves out the
            // name.
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                 + ": " + CaseStudySection;
        }

        /// <summary>
        /// Resets IDX to -1 here, then continues into the sub-sections and, below them, the cases.
        /// </summary>
        public static void ResetIdx(XACAcuCaseStudySection a)
        {
            if (a == null) return;

            a.IDX = -1;
            XACAcuCaseStudySubSection.ResetIdxAll(a.aAcuCaseStudySubSection);
        }

        public static void ResetIdxAll(ObservableCollection<XACAcuCaseStudySection> aList)
        {
            // A null list is ignored, and null items are skipped inside ResetIdx.
            if (aList == null) return;
            foreach (XACAcuCaseStudySection aFld in aList)
            {
                ResetIdx(aFld);
            }
        }

    }

    /// <summary>
    /// Lowest level built here. Compared with the levels above, it adds a note text and holds a
    /// collection of XACAcuCaseStudyCase items.
    /// </summary>
    public class XACAcuCaseStudySubSection : IBase
    {
        public int IDX { get; set; }
        public int XSource_IDX { get; set; } // Original IDX of databas  e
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
        public string CaseStudySubSection { get; set; }
        public string CaseStudySubSectionName { get; set; }
        public string CaseStudySubSectionContent { get; set; }
        public string CaseStudySubSectionNote { get; set; }
        public string CaseStudySubSectionPictureFile { get; set; }
        public string CaseStudySubSectionVideoFile { get; set; }
        public ObservableCollection<XACAcuCaseStudyCase> aAcuCaseStudyCase { get; set; }

        /// <summary>
        /// The parent table and object names start out naming the section level, and IDX starts at
        /// 0.
        /// </summary>
        public XACAcuCaseStudySubSection()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "AcuCaseStudySection";
            XParent_OBJ = "ACAcuCaseStudySection";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;

            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }

        /// <summary>
        /// Copies the note along with the other texts, and a must not be null. With fChild, the
        /// case list goes to XACAcuCaseStudyCase.Copy with the same fIDX and fChild.
        /// </summary>
        public static XACAcuCaseStudySubSection Copy(XACAcuCaseStudySubSection a, bool fIDX, bool fChild)
        {
            XACAcuCaseStudySubSection b = new XACAcuCaseStudySubSection();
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
            b.CaseStudySubSection = a.CaseStudySubSection;
            b.CaseStudySubSectionName = a.CaseStudySubSectionName;
            b.CaseStudySubSectionContent = a.CaseStudySubSectionContent;
            b.CaseStudySubSectionNote = a.CaseStudySubSectionNote;
            b.CaseStudySubSectionPictureFile = a.CaseStudySubSectionPictureFile;
            b.CaseStudySubSectionVideoFile = a.CaseStudySubSectionVideoFile;

            if (fChild)
            {
                b.aAcuCaseStudyCase = XACAcuCaseStudyCase.Copy(a.aAcuCaseStudyCase, fIDX, fChild);
            }

            return b;
        }

        public static ObservableCollection<XACAcuCaseStudySubSection> Copy(ObservableCollection<XACAcuCaseStudySubSection> aList, bool fIDX, bool fChild)
        {
            // A null list returns null, not an empty list.
            if (aList == null) return null;
            ObservableCollection<XACAcuCaseStudySubSection> a = new ObservableCollection<XACAcuCaseStudySubSection>();
            foreach (XACAcuCaseStudySubSection aFld in aList)
            {
                a.Add(Copy(aFld, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Checks four texts, the note included, so one sub-section can log up to four ERROR lines
        /// before its cases are checked.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCaseStudySubSection a, bool fChild)
        {
            //check
            if (a.CaseStudySubSection == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuCaseStudySubSection.CaseStudySubSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            //check
            if (a.CaseStudySubSectionName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuCaseStudySubSection.CaseStudySubSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            //check
            if (a.CaseStudySubSectionContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuCaseStudySubSection.CaseStudySubSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            //check
            if (a.CaseStudySubSectionNote == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuCaseStudySubSection.CaseStudySubSectionNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                                sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }


            // Case checking goes to XACAcuCaseStudyCase.CheckData with the same file name and
            // flag.
            if (fChild)
            {
                XACAcuCaseStudyCase.CheckData(sFile, a.aAcuCaseStudyCase, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcuCaseStudySubSection> aList, bool fChild)
        {
            // A null list is skipped without a message.
            if (aList == null) return;
            foreach (XACAcuCaseStudySubSection aFld in aList)
            {
                CheckData(sFile, aFld, fChild);
            }
        }

        public string GetName()
        {
            return CaseStudySubSectionName;
        }

        public string GetIdxName()
        {
            // Example: IDX 8, XParent_IDX 3, XSource_IDX -1 and name "Cough" give
            // "AcuCaseStudySubSection: 8: 3: -1: Cough".
            return "AcuCaseStudySubSection: " + IDX.ToString() + ": " + XParent_IDX.ToString()
                 + ": " + XSource_IDX.ToString() + ": " + CaseStudySubSectionName;
        }

        public string GetIdxParent()
        {
            return "AcuCaseStudySubSection:" + IDX.ToString()+ ": " + XParent_IDX.ToString()
                 + ": " + XSource_IDX.ToString ();
        }

        public string GetHeaderStr()
        {
            // The only header in this tree that carries both the code text and the name, e.g. "8:
            // 3: -1: 1.1: Cough".
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                 + ": " + CaseStudySubSection + ": " + CaseStudySubSectionName;
        }

        /// <summary>
        /// Sets IDX to -1 here, then passes the case list to XACAcuCaseStudyCase.ResetIdxAll.
        /// </summary>
        public static void ResetIdx(XACAcuCaseStudySubSection a)
        {
            if (a == null) return;

            a.IDX = -1;
            XACAcuCaseStudyCase.ResetIdxAll(a.aAcuCaseStudyCase);
        }

        public static void ResetIdxAll(ObservableCollection<XACAcuCaseStudySubSection> aList)
        {
            // A null list is ignored, so a chapter or section without sub-sections resets without
            // error.
            if (aList == null) return;
            foreach (XACAcuCaseStudySubSection aFld in aList)
            {
                ResetIdx(aFld);
            }
        }

    }
}
