/*
 * Holds one cure subsection record, the level under a section: bookkeeping fields, subsection text
 * fields and a collection of XACAcuCureEachPart records. The static helpers act on the
 * subsection's own fields, then pass aAcuCureEachPart to the XACAcuCureEachPart helper of the same
 * name with the same flags. The section helpers call these methods for each item of their
 * subsection lists. fChild controls whether Copy and CheckData go down to the parts, and ResetIdx
 * always does. The constructor names the section as parent and leaves IDX at 0.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.Acupuncture_WCF
{
    public class XACAcuCureEachSubSection : IBase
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

        public string           CureEachSubSection              { get; set; } // tinytext
        public string           CureEachSubSectionName          { get; set; } // tinytext
        public string           CureEachSubSectionContent       { get; set; } // longtext
        public string           CureEachSubSectionPictureFile   { get; set; } // longtext
        public string           CureEachSubSectionVideoFile     { get; set; } // longtext
        /// <summary>
        /// The constructor does not create this list, so it is null on a new subsection and in any
        /// copy made with fChild false.
        /// </summary>
        public ObservableCollection<XACAcuCureEachPart> aAcuCureEachPart { get; set; }

        public XACAcuCureEachSubSection()
        {
            XSource_IDX                     = -1;
            XParent_IDX                     = -1;
            // Names the section as parent by table and by object, the object name carrying the AC
            // prefix; XParent_IDX stays -1 until a caller sets a section's key.
            XParent_TBL                     = "AcuCureEachSection";
            XParent_OBJ                     = "ACAcuCureEachSection";
            XCreateTime                     = DateTime.Now;
            XTime                           = DateTime.Now;
            XOwner                          = "System";
            XReadPrvg                       = (int)Prvg.Guest;
            XWritePrvg                      = (int)Prvg.Master;
            XCurrent                        = (int)Current.Cur;
            XStatus                         = (int)Status.Ready;
        }

        /// <summary>
        /// Copies the subsection's own fields into a fresh record, then, with fChild, hands the
        /// part list to XACAcuCureEachPart.Copy with the same fIDX and fChild. Strings are shared
        /// by reference and nullable times are copied by value. a must not be null, or the first
        /// field read throws.
        /// </summary>
        public static XACAcuCureEachSubSection Copy(XACAcuCureEachSubSection a, bool fIDX, bool fChild)
        {
            XACAcuCureEachSubSection b = new XACAcuCureEachSubSection();
            // The if has no braces, so only the IDX line depends on fIDX. Without it the copy
            // keeps IDX 0 while XParent_IDX still names the source's section; for example, IDX 15
            // under section 9 copies to IDX 0 with XParent_IDX 9.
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
            b.CureEachSubSection        = a.CureEachSubSection;
            b.CureEachSubSectionName    = a.CureEachSubSectionName;
            b.CureEachSubSectionContent = a.CureEachSubSectionContent;
            b.CureEachSubSectionPictureFile = a.CureEachSubSectionPictureFile;
            b.CureEachSubSectionVideoFile= a.CureEachSubSectionVideoFile;
            if (fChild)
            {
            b.aAcuCureEachPart          = XACAcuCureEachPart.Copy(a.aAcuCureEachPart, fIDX, fChild);
            }
            return b;
        }

        /// <summary>
        /// Returns null for a null list, so a section with no subsection list copies to one with no
        /// list. Otherwise it returns a new collection of copies in the same order, and a null item
        /// throws in the single-record Copy.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachSubSection> Copy(ObservableCollection<XACAcuCureEachSubSection> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XACAcuCureEachSubSection> a = new ObservableCollection<XACAcuCureEachSubSection>();
            foreach (XACAcuCureEachSubSection o in aList)
            {
                a.Add(Copy(o, fIDX, fChild));
            }
            return a;
        }

        /// <summary>
        /// Writes one console line for each of CureEachSubSection, the name and the content that is
        /// null, then carries on with the next check. Each line names sFile, IDX, XParent_IDX and
        /// XParent_OBJ so the row can be traced back.
        /// </summary>
        public static void CheckData(string sFile, XACAcuCureEachSubSection a, bool fChild)
        {
            if (a.CureEachSubSection == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCureEachSubSection.CureEachSubSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CureEachSubSectionName == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCureEachSubSection.CureEachSubSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.CureEachSubSectionContent == null)
            {
                System.Console.WriteLine("ERROR: {0} ACAcuCureEachSubSection.CureEachSubSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // The part list goes to the part helper as it is, null included; fChild is passed on
            // with it.
            if (fChild)
            {
                XACAcuCureEachPart.CheckData(sFile, a.aAcuCureEachPart, fChild);
            }
        }

        /// <summary>
        /// A null list is ignored, and each item must be non-null.
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XACAcuCureEachSubSection> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuCureEachSubSection o in aList)
            {
                CheckData(sFile, o, fChild);
            }
        }

        /// <summary>
        /// The subsection name serves as the display name and is null until it is set.
        /// </summary>
        public string GetName()
        {
            return this.CureEachSubSectionName;
        }

        public string GetIdxName()
        {
            // Example: IDX 15, XParent_IDX 9, XSource_IDX -1 and name "N" give
            // "AcuCureEachSubSection: 15: 9: -1: N". GetIdxParent drops the name and the space
            // after the prefix colon: "AcuCureEachSubSection:15: 9: -1".
            return "AcuCureEachSubSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureEachSubSectionName; 
        }

        public string GetIdxParent()
        {
            return "AcuCureEachSubSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            // Example: with CureEachSubSection "U" and name "N" the same numbers give "15: 9: -1:
            // U: N".
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + CureEachSubSection + ": " + CureEachSubSectionName; 
        }

        /// <summary>
        /// Sets IDX to -1 and then passes the part list to XACAcuCureEachPart.ResetIdxAll; a null
        /// subsection is skipped. XParent_IDX and XSource_IDX keep their values.
        /// </summary>
        public static void ResetIdx(XACAcuCureEachSubSection a)
        {
            if (a == null) return;
            a.IDX = -1;
            XACAcuCureEachPart.ResetIdxAll(a.aAcuCureEachPart);
        }

        /// <summary>
        /// A null list is ignored, and null items are skipped by ResetIdx. The section's ResetIdx
        /// relies on this when it passes a subsection list that may be null.
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XACAcuCureEachSubSection> aList)
        {
            if (aList == null) return;
            foreach (XACAcuCureEachSubSection o in aList)
            {
                ResetIdx(o);
            }
        }
    }
}
