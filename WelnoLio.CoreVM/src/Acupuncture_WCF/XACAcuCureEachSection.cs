/*
 * Holds one cure section record, which sits between a chapter and its subsections: bookkeeping
 * fields, section text fields and a collection of subsection records. Its static helpers act on
 * the section's own fields and then call the XACAcuCureEachSubSection helper of the same name for
 * aAcuCureEachSubSection. The chapter helpers reach these methods through their section lists.
 * fChild controls whether Copy and CheckData go down a level, while ResetIdx always does. The
 * constructor points the parent names at the chapter table and object, and leaves IDX at 0.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Acupuncture_WCF
{
    public class XACAcuCureEachSection : IBase
    {
        // IDX
        // XSource_IDX
        // XParent_IDX
        // XParent_TBL
        // XParent_OBJ
        // XCreateTime
        // XTime
        // XOwner
        // XReadPrvg
        // XWritePrvg
        // XCurrent
        // XStatus

        public int              IDX                             { get; set; } // int(11)                      NOT NULL    AUTO_INCREMENT
        public int              XSource_IDX                     { get; set; } // int(11) DEFAULT -1           NOT NULL
        public int              XParent_IDX                     { get; set; } // int(11) DEFAULT -1           NOT NULL
        public string           XParent_TBL                     { get; set; } // varchar(32) DEFAULT ''       NOT NULL
        public string           XParent_OBJ                     { get; set; } // varchar(32) DEFAULT ''       NOT NULL
        public DateTime?        XCreateTime                     { get; set; } // datetime
        public DateTime?        XTime                           { get; set; } // datetime
        public string           XOwner                          { get; set; } // varchar(32) DEFAULT 'System' NOT NULL
        public int              XReadPrvg                       { get; set; } // int(11) DEFAULT 2            NOT NULL
        public int              XWritePrvg                      { get; set; } // int(11) DEFAULT 7            NOT NULL
        public int              XCurrent                        { get; set; } // int(11) DEFAULT 1            NOT NULL
        public int              XStatus                         { get; set; } // int(11) DEFAULT 2            NOT NULL

        public string           CureEachSection                 { get; set; } // tinytext
        public string           CureEachSectionName             { get; set; } // tinytext
        public string           CureEachSectionContent          { get; set; } // longtext
        public string           CureEachSectionPictureFile      { get; set; } // longtext
        public string           CureEachSectionVideoFile        { get; set; } // longtext
        /// <summary>
        /// Child subsections. The constructor does not create this list, so it is null on a new
        /// section and in any copy made with fChild false.
        /// </summary>
        public ObservableCollection<XACAcuCureEachSubSection> aAcuCureEachSubSection { get; set; }

        public XACAcuCureEachSection()
        {
            XSource_IDX                     = -1;
            XParent_IDX                     = -1;
            // Names the chapter as parent by table and by object, the object name carrying the AC
            // prefix; XParent_IDX is still -1 until a caller links a real chapter.
            XParent_TBL                     = "AcuCureEachChapter";
            XParent_OBJ                     = "ACAcuCureEachChapter";
            XCreateTime                     = DateTime.Now;
            XTime                           = DateTime.Now;
            XOwner                          = "System";
            XReadPrvg                       = (int)Prvg.Guest;
            XWritePrvg                      = (int)Prvg.Master;
            XCurrent                        = (int)Current.Cur;
            XStatus                         = (int)Status.Ready;
        }

        /// <summary>
        /// Copies the section's own fields into a fresh record, then, with fChild, copies its
        /// subsection list through the subsection helper with the same flags. The chapter's Copy
        /// calls this for each section, so fIDX and fChild hold for the whole subtree. String
        /// fields are shared by reference. a must not be null.
        /// </summary>
        public static XACAcuCureEachSection Copy(XACAcuCureEachSection a, bool fIDX, bool fChild)
        {
            XACAcuCureEachSection b = new XACAcuCureEachSection();
            // The if has no braces, so only IDX follows fIDX. Without it the copy keeps IDX 0; for
            // example, a section with IDX 7 under chapter 2 copies to IDX 0 with XParent_IDX 2.
            if (fIDX)
            b.IDX                       = a.IDX;
            b.XSource_IDX               = a.XSource_IDX;
            b.XParent_IDX               = a.XParent_IDX;
            b.XParent_TBL               = a.XParent_TBL;
            b.XParent_OBJ               = a.XParent_OBJ;
            b.XCreateTime               = a.XCreateTime;
            b.XTime                     = a.XTime;
            b.XOwner                    = a.XOwner;
            b.XReadPrvg                 = a.XReadPrvg;
            b.XWritePrvg                = a.XWritePrvg;
            b.XCurrent                  = a.XCurrent;
            b.XStatus                   = a.XStatus;
            b.CureEachSection           = a.CureEachSection;
            b.CureEachSectionName       = a.CureEachSectionName;
            b.CureEachSectionContent    = a.CureEachSectionContent;
            b.CureEachSectionPictureFile= a.CureEachSectionPictureFile;
            b.CureEachSectionVideoFile  = a.CureEachSectionVideoFile;
            if (fChild)
            {
            b.aAcuCureEachSubSection    = XACAcuCureEachSubSection.Copy(a.aAcuCureEachSubSection, fIDX, fChild);
            }
            return b;
        }

        /// <summary>
        /// Null in gives null out, so when a chapter with a null section list is copied, the copy's
        /// list is null too. An empty list gives a new empty list, and null items throw in the
        /// single-record Copy.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachSection> Copy(ObservableCollection<XACAcuCureEachSection> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XACAcuCureEachSection> a = new ObservableCollection<XACAcuCureEachSection>();
            foreach (XACAcuCureEachSection o in aList)
            {
                a.Add(Copy(o, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Reports each of CureEachSection, the name and the content that is null on its own
        /// console line and carries on. With fChild it goes on to the subsection list, which may be
        /// null.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCureEachSection a, bool fChild)
        {
            if (a.CureEachSection == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCureEachSection.CureEachSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CureEachSectionName == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCureEachSection.CureEachSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CureEachSectionContent == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCureEachSection.CureEachSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // Called from the chapter's CheckData with the same fChild, so a true flag at chapter
            // level reaches every section and subsection.
            if (fChild)
            {
                XACAcuCureEachSubSection.CheckData(sFile, a.aAcuCureEachSubSection, fChild);
            }
        }

        /// <summary>
        /// A null list is ignored, and each item must be non-null.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XACAcuCureEachSection> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuCureEachSection o in aList)
            {
                CheckData(sFile, o, fChild);
            }
        }

        /// <summary>
        /// The section name is the display name and is null until it is set.
        /// </summary>
        public string GetName()
        {
            return this.CureEachSectionName;
        }

        public string GetIdxName()
        {
            // Example: IDX 9, XParent_IDX 4, XSource_IDX -1 and name "N" give "AcuCureEachSection:
            // 9: 4: -1: N". GetIdxParent drops the name and the space after the prefix colon:
            // "AcuCureEachSection:9: 4: -1".
            return "AcuCureEachSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureEachSectionName; 
        }

        public string GetIdxParent()
        {
            return "AcuCureEachSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            // Example: with CureEachSection "S" and name "N" the same numbers give "9: 4: -1: S:
            // N"; a null field joins as empty text.
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureEachSection + ": " + CureEachSectionName; 
        }

        /// <summary>
        /// Sets IDX to -1 and then resets every subsection below, even when no copy was made; a
        /// null section is skipped. XParent_IDX is left as it was.
        /// </summary>
        public static void ResetIdx(XACAcuCureEachSection a)
        {
            if (a == null) return;
            a.IDX = -1;
            XACAcuCureEachSubSection.ResetIdxAll(a.aAcuCureEachSubSection);
        }

        /// <summary>
        /// A null list is ignored. Null items pass through ResetIdx's own check, so the chapter's
        /// reset can hand over any section list.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuCureEachSection> aList)
        {
            if (aList == null) return;
            foreach (XACAcuCureEachSection o in aList)
            {
                ResetIdx(o);
            }
        }
    }
}
