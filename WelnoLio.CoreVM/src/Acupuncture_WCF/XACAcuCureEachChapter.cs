/*
 * Holds one cure chapter record: bookkeeping fields, chapter text fields and a collection of
 * section records, with static helpers that walk that tree. Copy, CheckData and ResetIdx handle
 * the chapter's own fields first. They then hand aAcuCureEachSection to the matching
 * XACAcuCureEachSection helper, which passes on to subsections, so one call on a chapter list can
 * cover every level below. The fChild flag decides whether Copy and CheckData go down to the
 * sections; ResetIdx always does. Unlike the section and subsection constructors, this one leaves
 * the parent table and object names empty.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Acupuncture_WCF
{
    public class XACAcuCureEachChapter : IBase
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

        public string           CureEachChapter                 { get; set; } // tinytext
        public string           CureEachChapterName             { get; set; } // tinytext
        public string           CureEachChapterContent          { get; set; } // longtext
        public string           CureEachChapterPictureFile      { get; set; } // longtext
        public string           CureEachChapterVideoFile        { get; set; } // longtext
        /// <summary>
        /// The constructor does not create this collection, so it is null on a new chapter. It also
        /// stays null in a copy made with fChild false, and both CheckData and ResetIdx accept it
        /// being null.
        /// </summary>
        public ObservableCollection<XACAcuCureEachSection> aAcuCureEachSection { get; set; }

        public XACAcuCureEachChapter()
        {
            XSource_IDX                     = -1;
            XParent_IDX                     = -1;
            // These empty names match the column default; the section and subsection constructors
            // instead fill in the names of their parent type.
            XParent_TBL                     = "";
            XParent_OBJ                     = "";
            XCreateTime                     = DateTime.Now;
            XTime                           = DateTime.Now;
            XOwner                          = "System";
            XReadPrvg                       = (int)Prvg.Guest;
            XWritePrvg                      = (int)Prvg.Master;
            XCurrent                        = (int)Current.Cur;
            XStatus                         = (int)Status.Ready;
        }

        /// <summary>
        /// Copies the chapter's own fields, then, with fChild, copies its sections through the
        /// section helper with the same flags. A deep copy with fIDX false therefore has IDX 0 on
        /// the chapter, its sections and their subsections, while each XParent_IDX still holds the
        /// source's key. Without fChild the copy has no section list at all, not an empty one. a
        /// must not be null.
        /// </summary>
        public static XACAcuCureEachChapter Copy(XACAcuCureEachChapter a, bool fIDX, bool fChild)
        {
            XACAcuCureEachChapter b = new XACAcuCureEachChapter();
            // The if has no braces, so only the IDX assignment depends on fIDX.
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
            b.CureEachChapter           = a.CureEachChapter;
            b.CureEachChapterName       = a.CureEachChapterName;
            b.CureEachChapterContent    = a.CureEachChapterContent;
            b.CureEachChapterPictureFile= a.CureEachChapterPictureFile;
            b.CureEachChapterVideoFile  = a.CureEachChapterVideoFile;
            if (fChild)
            {
            b.aAcuCureEachSection       = XACAcuCureEachSection.Copy(a.aAcuCureEachSection, fIDX, fChild);
            }
            return b;
        }

        /// <summary>
        /// Returns a new collection with one copy per chapter in the original order, or null for a
        /// null list. Every item must be non-null.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachChapter> Copy(ObservableCollection<XACAcuCureEachChapter> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XACAcuCureEachChapter> a = new ObservableCollection<XACAcuCureEachChapter>();
            foreach (XACAcuCureEachChapter o in aList)
            {
                a.Add(Copy(o, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Writes one console line for each of CureEachChapter, the name and the content that is
        /// null, without stopping. With fChild it then checks the sections, so a chapter's own
        /// errors come out before those of its sections.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCureEachChapter a, bool fChild)
        {
            if (a.CureEachChapter == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCureEachChapter.CureEachChapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CureEachChapterName == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCureEachChapter.CureEachChapterName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CureEachChapterContent == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCureEachChapter.CureEachChapterContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // A null section list reaches the list overload, which ignores it, so a chapter
            // without sections reports nothing for them.
            if (fChild)
            {
                XACAcuCureEachSection.CheckData(sFile, a.aAcuCureEachSection, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XACAcuCureEachChapter> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuCureEachChapter o in aList)
            {
                CheckData(sFile, o, fChild);
            }
        }

        public string GetName()
        {
            return this.CureEachChapterName;
        }

        public string GetIdxName()
        {
            return "AcuCureEachChapter: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureEachChapterName; 
        }

        public string GetIdxParent()
        {
            return "AcuCureEachChapter:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        /// <summary>
        /// Example: IDX 4, XParent_IDX -1, XSource_IDX -1, CureEachChapter "C" and name "N" give
        /// "4: -1: -1: C: N".
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureEachChapter + ": " + CureEachChapterName; 
        }

        /// <summary>
        /// Sets IDX to -1 on the chapter, then on every section and, through the section helper, on
        /// the levels below; a null chapter is skipped. XParent_IDX values are not touched, so the
        /// children still hold the chapter's old key after a reset.
        /// </summary>
        public static void ResetIdx(XACAcuCureEachChapter a)
        {
            if (a == null) return;
            a.IDX = -1;
            XACAcuCureEachSection.ResetIdxAll(a.aAcuCureEachSection);
        }

        /// <summary>
        /// A null list is ignored, and null items are skipped by ResetIdx.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuCureEachChapter> aList)
        {
            if (aList == null) return;
            foreach (XACAcuCureEachChapter o in aList)
            {
                ResetIdx(o);
            }
        }
    }
}
