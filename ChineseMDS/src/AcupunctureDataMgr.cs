/*
 * Holds the acupuncture content trees for eight subjects and remembers the current selection
 * within each of them. Init copies into instance fields the chapter collections exposed by static
 * manager classes. Each Find method then walks one subject's tree depth first, comparing IDX only
 * at the level it targets, and returns the first match or null. On a hit it also stores the
 * match's ancestors in the public selection fields, and in all but the 12-path key lookup it
 * stores the match itself, so callers can read the surrounding chapter, section and so on from
 * this object after a lookup.
 */
using System.Collections.ObjectModel;
using Com.Torvilio.Acupuncture_WCF;
using System.Windows.Controls;
using WelnoLio.CoreBT;

namespace ChineseMDS
{
    /// <summary>
    /// location data manage
    /// </summary>
    public class AcupunctureDataMgr
    {
        #region Data members
        /// <summary>
        /// The eight chapter collections are the roots that the Find methods search. They stay null
        /// until Init runs, and every Find method enumerates one of them, so calling a Find method
        /// before Init throws NullReferenceException.
        /// </summary>
        public ObservableCollection<XACAcuOverViewChapter> aOverViewChapterList;
        public ObservableCollection<XACAcuPathEachChapter> aPathEachChapterList;
        public ObservableCollection<XACAcuPointEachChapter> aPointEachChapterList;
        public ObservableCollection<XACAcuPunchChapter> aPunchChapterList;
        public ObservableCollection<XACAcuCureTypeChapter> aCureTypeChapterList;
        public ObservableCollection<XACAcuCureEachChapter> aCureEachChapterList;
        public ObservableCollection<XACAcu12PathChapter> aA12PathChapterList;
        public ObservableCollection<XACAcuCaseStudyChapter> aCaseStudyChapterList;
        public string ServiceError = "";
        /// <summary>
        /// Selection fields, one per tree level, which the Find methods write on a successful
        /// match. A lookup overwrites the levels from the chapter down to the level it searched and
        /// leaves deeper levels alone. After FindOverViewSection, for example, the subsection and
        /// part fields may still hold nodes from an earlier, unrelated lookup. A miss writes
        /// nothing, so the previous selection survives.
        /// </summary>
        public XACAcuOverViewChapter aOverViewChapter = null;
        public XACAcuOverViewSection aOverViewSection = null;
        public XACAcuOverViewSubSection aOverViewSubSection = null;
        public XACAcuOverViewPart aOverViewPart = null;
        /// <summary>
        /// Path subsections carry four sibling leaf collections (Jin, Low, Dif, Jix). Each leaf
        /// lookup sets only its own leaf field, so the other three keep whatever they held before.
        /// </summary>
        public XACAcuPathEachChapter aPathEachChapter = null;
        public XACAcuPathEachSection aPathEachSection = null;
        public XACAcuPathEachSubSection aPathEachSubSection = null;
        public XACAcuPathEachJin aPathEachJin = null;
        public XACAcuPathEachLow aPathEachLow = null;
        public XACAcuPathEachDif aPathEachDif = null;
        public XACAcuPathEachJix aPathEachJix = null;
        /// <summary>
        /// The point tree is four levels deep. FindPointEachPoint is the one point lookup that
        /// fills all four fields.
        /// </summary>
        public XACAcuPointEachChapter aPointEachChapter = null;
        public XACAcuPointEachSection aPointEachSection = null;
        public XACAcuPointEachSubSection aPointEachSubSection = null;
        public XACAcuPointEachPoint aPointEachPoint = null;
        /// <summary>
        /// The punch tree is six levels deep, from chapter down to point. Only FindPunchPoint fills
        /// all six of these fields in one call.
        /// </summary>
        public XACAcuPunchChapter aPunchChapter = null;
        public XACAcuPunchSection aPunchSection = null;
        public XACAcuPunchSubSection aPunchSubSection = null;
        public XACAcuPunchPart aPunchPart = null;
        public XACAcuPunchSubPart aPunchSubPart = null;
        public XACAcuPunchPoint aPunchPoint = null;
        /// <summary>
        /// The cure-type tree is also six levels deep. FindCureTypeKey is the lookup that writes
        /// all six fields.
        /// </summary>
        public XACAcuCureTypeChapter aCureTypeChapter = null;
        public XACAcuCureTypeSection aCureTypeSection = null;
        public XACAcuCureTypeSubSection aCureTypeSubSection = null;
        public XACAcuCureTypePart aCureTypePart = null;
        public XACAcuCureTypeSubPart aCureTypeSubPart = null;
        public XACAcuCureTypeKey aCureTypeKey = null;
        /// <summary>
        /// The cure-each tree stops at four levels, chapter through part.
        /// </summary>
        public XACAcuCureEachChapter aCureEachChapter = null;
        public XACAcuCureEachSection aCureEachSection = null;
        public XACAcuCureEachSubSection aCureEachSubSection = null;
        public XACAcuCureEachPart aCureEachPart = null;
        /// <summary>
        /// The 12-path tree is searched down to six levels, but its lookups write at most the five
        /// fields from chapter to subpart.
        /// </summary>
        public XACAcu12PathChapter aA12PathChapter = null;
        public XACAcu12PathSection aA12PathSection = null;
        public XACAcu12PathSubSection aA12PathSubSection = null;
        public XACAcu12PathPart aA12PathPart = null;
        public XACAcu12PathSubPart aA12PathSubPart = null;
        public XACAcu12PathSubPart aA12PathKey = null;
        /// <summary>
        /// The case-study tree has four levels, chapter through case.
        /// </summary>
        public XACAcuCaseStudyChapter aCaseStudyChapter = null;
        public XACAcuCaseStudySection aCaseStudySection = null;
        public XACAcuCaseStudySubSection aCaseStudySubSection = null;
        public XACAcuCaseStudyCase aCaseStudyCase = null;
        public int iGMode = 0; // 0:main function/list, 1:子列表
        public int iShowMode = 1; // 0:Left MenuButton way, 1:Dropdown list way
        public int iPoint = 0;
        public int iSubject = 0;
        public int iCureTypeSection = 0;
        public delegate void CBHandler(object o);
        /// <summary>
        /// Callback slots for an owner. They start null and nothing in this class assigns them, so
        /// any code that invokes them has to test for null first.
        /// </summary>
        public ParentDisplayHandler pParentDisplay = null;
        public delegate void ParentDisplayHandler(object o);
        public ParentClearMasterSelectionHandler pParentClearMasterSelect = null;
        public delegate void ParentClearMasterSelectionHandler();
        public ParentAdd2MasterCtrlHandler pParentAdd2MasterCtrl = null;
        public delegate void ParentAdd2MasterCtrlHandler(object o);
        public ParentAddChapters2CBHandler pParentAddChapters2CB = null;
        /// <summary>
        /// The combo box is passed by ref, so a handler can replace the ComboBox instance that the
        /// caller's variable refers to, not just change the existing one.
        /// </summary>
        public delegate void ParentAddChapters2CBHandler(ref ComboBox cb, string sSelect);

        #endregion

        /// <summary>
        /// Takes the chapter collections from the static manager classes into the instance fields.
        /// ObservableCollection is a reference type, so this object shares whatever collection
        /// objects those members yield at the time of the call, and later changes to those
        /// collections are visible here. If a manager member is null when Init runs, the matching
        /// field stays null and lookups against it throw. Calling Init again picks up any
        /// collection a manager has since replaced.
        /// </summary>
        public void Init()
        {
            aOverViewChapterList = BPXACAcuOverViewChapterMgr.aXACAcuOverViewChapterList;
            aPathEachChapterList = BPXACAcuPathEachChapterMgr.aXACAcuPathEachChapterList;
            aPointEachChapterList = BPXACAcuPointEachChapterMgr.aXACAcuPointEachChapterList;
            aPunchChapterList = BPXACAcuPunchChapterMgr.aXACAcuPunchChapterList;
            aCureTypeChapterList = BPXACAcuCureTypeChapterMgr.aXACAcuCureTypeChapterList;
            aCureEachChapterList = BPXACAcuCureEachChapterMgr.aXACAcuCureEachChapterList;
            aA12PathChapterList = BPXACAcu12PathChapterMgr.aACAcu12PathChapterList;
            aCaseStudyChapterList = BPXACAcuCaseStudyChapterMgr.aXACAcuCaseStudyChapterList;
        }
        /// <summary>
        /// Scans the top-level chapters in collection order and returns the first whose IDX equals
        /// idx, also recording it in aOverViewChapter. Only the chapter field changes. Example: for
        /// chapters with IDX 4, 9, 9 and idx 9, the second entry is returned and the third is never
        /// reached.
        /// </summary>
        public XACAcuOverViewChapter FindOverViewChapter(int idx)
        {
            foreach (XACAcuOverViewChapter c in aOverViewChapterList)
            {
                if (c.IDX == idx)
                {
                    aOverViewChapter = c;
                    return c;
                }
            }
            // A miss leaves aOverViewChapter untouched. Callers must test the return value for
            // null rather than read the field, which may still hold an older chapter.
            return null;  // Not foud
        }
        /// <summary>
        /// Walks every chapter and, within each, every section, comparing IDX only at section
        /// level, so a chapter whose own IDX equals idx does not count. Example: chapter A holds
        /// sections 3 and 5 and chapter B holds 7 and 9. For idx 7 the walk visits 3, then 5, then
        /// 7, sets aOverViewChapter to B and aOverViewSection to section 7, and returns it.
        /// </summary>
        public XACAcuOverViewSection FindOverViewSection(int idx)
        {
            foreach (XACAcuOverViewChapter c in aOverViewChapterList)
            {
                foreach (XACAcuOverViewSection c1 in c.aAcuOverViewSection)
                {
                    if (c1.IDX == idx)
                    {
                        // The owning chapter is stored together with the section, so the two
                        // fields agree. The subsection and part fields are not reset here.
                        aOverViewChapter = c;
                        aOverViewSection = c1;
                        return c1;
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Same depth-first walk one level lower: chapters, then their sections, then their
        /// subsections, all in collection order. The first subsection with a matching IDX wins even
        /// if a later branch holds the same IDX, and the chapter, section and subsection fields are
        /// overwritten together.
        /// </summary>
        public XACAcuOverViewSubSection FindOverViewSubSection(int idx)
        {
            foreach (XACAcuOverViewChapter c in aOverViewChapterList)
            {
                foreach (XACAcuOverViewSection c1 in c.aAcuOverViewSection)
                {
                    foreach (XACAcuOverViewSubSection c2 in c1.aAcuOverViewSubSection)
                    {
                        if (c2.IDX == idx)
                        {
                            aOverViewChapter = c;
                            aOverViewSection = c1;
                            aOverViewSubSection = c2;
                            return c2;
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Four nested loops reach the parts under every subsection, so a miss enumerates every
        /// part in the tree before returning null. On a hit the whole overview path, chapter
        /// through part, is rewritten, and no overview field is left over from an earlier lookup.
        /// </summary>
        public XACAcuOverViewPart FindOverViewPart(int idx)
        {
            foreach (XACAcuOverViewChapter c in aOverViewChapterList)
            {
                foreach (XACAcuOverViewSection c1 in c.aAcuOverViewSection)
                {
                    foreach (XACAcuOverViewSubSection c2 in c1.aAcuOverViewSubSection)
                    {
                        foreach (XACAcuOverViewPart c3 in c2.aAcuOverViewPart)
                        {
                            if (c3.IDX == idx)
                            {
                                aOverViewChapter = c;
                                aOverViewSection = c1;
                                aOverViewSubSection = c2;
                                aOverViewPart = c3;
                                return c3;
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Path-tree counterpart of FindOverViewChapter. The first chapter with a matching IDX is
        /// returned and stored in aPathEachChapter, and nothing below the chapter is touched.
        /// </summary>
        public XACAcuPathEachChapter FindPathEachChapter(int idx)
        {
            foreach (XACAcuPathEachChapter c in aPathEachChapterList)
            {
                if (c.IDX == idx)
                {
                    aPathEachChapter = c;
                    return c;
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Searches sections across all path chapters. On a hit the chapter and section fields are
        /// set together, while the subsection and the four leaf fields keep their earlier values.
        /// </summary>
        public XACAcuPathEachSection FindPathEachSection(int idx)
        {
            foreach (XACAcuPathEachChapter c in aPathEachChapterList)
            {
                foreach (XACAcuPathEachSection c1 in c.aAcuPathEachSection)
                {
                    if (c1.IDX == idx)
                    {
                        aPathEachChapter = c;
                        aPathEachSection = c1;
                        return c1;
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Three-level walk. The first matching subsection in chapter-then-section order is
        /// returned along with its section and chapter, and the Jin, Low, Dif and Jix fields may
        /// now refer to leaves of a different subsection.
        /// </summary>
        public XACAcuPathEachSubSection FindPathEachSubSection(int idx)
        {
            foreach (XACAcuPathEachChapter c in aPathEachChapterList)
            {
                foreach (XACAcuPathEachSection c1 in c.aAcuPathEachSection)
                {
                    foreach (XACAcuPathEachSubSection c2 in c1.aAcuPathEachSubSection)
                    {
                        if (c2.IDX == idx)
                        {
                            aPathEachChapter = c;
                            aPathEachSection = c1;
                            aPathEachSubSection = c2;
                            return c2;
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Jin, Low, Dif and Jix are sibling collections on each path subsection, and this method
        /// and its three neighbours differ only in which collection they enumerate. A hit here
        /// rewrites chapter, section, subsection and aPathEachJin and leaves the Low, Dif and Jix
        /// fields as they were.
        /// </summary>
        public XACAcuPathEachJin FindPathEachJin(int idx)
        {
            foreach (XACAcuPathEachChapter c in aPathEachChapterList)
            {
                foreach (XACAcuPathEachSection c1 in c.aAcuPathEachSection)
                {
                    foreach (XACAcuPathEachSubSection c2 in c1.aAcuPathEachSubSection)
                    {
                        foreach (XACAcuPathEachJin c3 in c2.aAcuPathEachJin)
                        {
                            if (c3.IDX == idx)
                            {
                                aPathEachChapter = c;
                                aPathEachSection = c1;
                                aPathEachSubSection = c2;
                                aPathEachJin = c3;
                                return c3;
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Searches only the Low collections. An IDX that appears among Jin entries but not among
        /// Low entries returns null here, because each sibling list is checked only by its own
        /// method.
        /// </summary>
        public XACAcuPathEachLow FindPathEachLow(int idx)
        {
            foreach (XACAcuPathEachChapter c in aPathEachChapterList)
            {
                foreach (XACAcuPathEachSection c1 in c.aAcuPathEachSection)
                {
                    foreach (XACAcuPathEachSubSection c2 in c1.aAcuPathEachSubSection)
                    {
                        foreach (XACAcuPathEachLow c3 in c2.aAcuPathEachLow)
                        {
                            if (c3.IDX == idx)
                            {
                                aPathEachChapter = c;
                                aPathEachSection = c1;
                                aPathEachSubSection = c2;
                                aPathEachLow = c3;
                                return c3;
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Same four-level walk over the Dif collections. The first match in chapter, section,
        /// subsection order wins, and aPathEachDif is the only leaf field that changes.
        /// </summary>
        public XACAcuPathEachDif FindPathEachDif(int idx)
        {
            foreach (XACAcuPathEachChapter c in aPathEachChapterList)
            {
                foreach (XACAcuPathEachSection c1 in c.aAcuPathEachSection)
                {
                    foreach (XACAcuPathEachSubSection c2 in c1.aAcuPathEachSubSection)
                    {
                        foreach (XACAcuPathEachDif c3 in c2.aAcuPathEachDif)
                        {
                            if (c3.IDX == idx)
                            {
                                aPathEachChapter = c;
                                aPathEachSection = c1;
                                aPathEachSubSection = c2;
                                aPathEachDif = c3;
                                return c3;
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Last of the four leaf lookups, covering Jix. A miss walks every Jix entry in every
        /// subsection and writes no field.
        /// </summary>
        public XACAcuPathEachJix FindPathEachJix(int idx)
        {
            foreach (XACAcuPathEachChapter c in aPathEachChapterList)
            {
                foreach (XACAcuPathEachSection c1 in c.aAcuPathEachSection)
                {
                    foreach (XACAcuPathEachSubSection c2 in c1.aAcuPathEachSubSection)
                    {
                        foreach (XACAcuPathEachJix c3 in c2.aAcuPathEachJix)
                        {
                            if (c3.IDX == idx)
                            {
                                aPathEachChapter = c;
                                aPathEachSection = c1;
                                aPathEachSubSection = c2;
                                aPathEachJix = c3;
                                return c3;
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Returns the first point chapter whose IDX matches and records it. Section, subsection
        /// and point fields keep their previous values.
        /// </summary>
        public XACAcuPointEachChapter FindPointEachChapter(int idx)
        {
            foreach (XACAcuPointEachChapter c in aPointEachChapterList)
            {
                if (c.IDX == idx)
                {
                    aPointEachChapter = c;
                    return c;
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Matches sections across all point chapters. If two chapters contain a section with the
        /// same IDX, the one in the earlier chapter is returned and recorded.
        /// </summary>
        public XACAcuPointEachSection FindPointEachSection(int idx)
        {
            foreach (XACAcuPointEachChapter c in aPointEachChapterList)
            {
                foreach (XACAcuPointEachSection c1 in c.aAcuPointEachSection)
                {
                    if (c1.IDX == idx)
                    {
                        aPointEachChapter = c;
                        aPointEachSection = c1;
                        return c1;
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Three nested loops down to the point subsections. A hit sets chapter, section and
        /// subsection and leaves aPointEachPoint unchanged.
        /// </summary>
        public XACAcuPointEachSubSection FindPointEachSubSection(int idx)
        {
            foreach (XACAcuPointEachChapter c in aPointEachChapterList)
            {
                foreach (XACAcuPointEachSection c1 in c.aAcuPointEachSection)
                {
                    foreach (XACAcuPointEachSubSection c2 in c1.aAcuPointEachSubSection)
                    {
                        if (c2.IDX == idx)
                        {
                            aPointEachChapter = c;
                            aPointEachSection = c1;
                            aPointEachSubSection = c2;
                            return c2;
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Deepest point lookup. On success all four point fields describe one consistent path from
        /// chapter to the found point.
        /// </summary>
        public XACAcuPointEachPoint FindPointEachPoint(int idx)
        {
            foreach (XACAcuPointEachChapter c in aPointEachChapterList)
            {
                foreach (XACAcuPointEachSection c1 in c.aAcuPointEachSection)
                {
                    foreach (XACAcuPointEachSubSection c2 in c1.aAcuPointEachSubSection)
                    {
                        foreach (XACAcuPointEachPoint c3 in c2.aAcuPointEachPoint)
                        {
                            if (c3.IDX == idx)
                            {
                                aPointEachChapter = c;
                                aPointEachSection = c1;
                                aPointEachSubSection = c2;
                                aPointEachPoint = c3;
                                return c3;
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Top-level punch lookup. Only aPunchChapter changes on a hit, so the five deeper punch
        /// fields can still refer to nodes from another chapter.
        /// </summary>
        public XACAcuPunchChapter FindPunchChapter(int idx)
        {
            foreach (XACAcuPunchChapter c in aPunchChapterList)
            {
                if (c.IDX == idx)
                {
                    aPunchChapter = c;
                    return c;
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Searches every section of every punch chapter and records the section and its chapter
        /// when the IDX matches.
        /// </summary>
        public XACAcuPunchSection FindPunchSection(int idx)
        {
            foreach (XACAcuPunchChapter c in aPunchChapterList)
            {
                foreach (XACAcuPunchSection c1 in c.aAcuPunchSection)
                {
                    if (c1.IDX == idx)
                    {
                        aPunchChapter = c;
                        aPunchSection = c1;
                        return c1;
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Three-level walk over punch subsections. The part, subpart and point fields are not
        /// touched.
        /// </summary>
        public XACAcuPunchSubSection FindPunchSubSection(int idx)
        {
            foreach (XACAcuPunchChapter c in aPunchChapterList)
            {
                foreach (XACAcuPunchSection c1 in c.aAcuPunchSection)
                {
                    foreach (XACAcuPunchSubSection c2 in c1.aAcuPunchSubSection)
                    {
                        if (c2.IDX == idx)
                        {
                            aPunchChapter = c;
                            aPunchSection = c1;
                            aPunchSubSection = c2;
                            return c2;
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Stops at the punch parts, one level above the subparts. The subpart and point fields
        /// keep their earlier values.
        /// </summary>
        public XACAcuPunchPart FindPunchPart(int idx)
        {
            foreach (XACAcuPunchChapter c in aPunchChapterList)
            {
                foreach (XACAcuPunchSection c1 in c.aAcuPunchSection)
                {
                    foreach (XACAcuPunchSubSection c2 in c1.aAcuPunchSubSection)
                    {
                        foreach (XACAcuPunchPart c3 in c2.aAcuPunchPart)
                        {
                            if (c3.IDX == idx)
                            {
                                aPunchChapter = c;
                                aPunchSection = c1;
                                aPunchSubSection = c2;
                                aPunchPart = c3;
                                return c3;
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }

        /// <summary>
        /// Five nested loops reach every punch subpart. Example: if the only subsection has parts 1
        /// and 2 with subparts 10 and 11, then idx 11 visits 10, then 11, sets chapter, section,
        /// subsection, part 2 and subpart 11, and returns that subpart. The point field is
        /// unchanged.
        /// </summary>
        public XACAcuPunchSubPart FindPunchSubPart(int idx)
        {
            foreach (XACAcuPunchChapter c in aPunchChapterList)
            {
                foreach (XACAcuPunchSection c1 in c.aAcuPunchSection)
                {
                    foreach (XACAcuPunchSubSection c2 in c1.aAcuPunchSubSection)
                    {
                        foreach (XACAcuPunchPart c3 in c2.aAcuPunchPart)
                        {
                            foreach (XACAcuPunchSubPart c4 in c3.aAcuPunchSubPart)
                            {
                                if (c4.IDX == idx)
                                {
                                    aPunchChapter = c;
                                    aPunchSection = c1;
                                    aPunchSubSection = c2;
                                    aPunchPart = c3;
                                    aPunchSubPart = c4;
                                    return c4;
                                }
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }

        /// <summary>
        /// Six levels deep. A miss touches every point under every subpart in the tree. On a hit
        /// all six punch fields are written in chapter-to-point order before the return, so
        /// together they describe one path.
        /// </summary>
        public XACAcuPunchPoint FindPunchPoint(int idx)
        {
            foreach (XACAcuPunchChapter c in aPunchChapterList)
            {
                foreach (XACAcuPunchSection c1 in c.aAcuPunchSection)
                {
                    foreach (XACAcuPunchSubSection c2 in c1.aAcuPunchSubSection)
                    {
                        foreach (XACAcuPunchPart c3 in c2.aAcuPunchPart)
                        {
                            foreach (XACAcuPunchSubPart c4 in c3.aAcuPunchSubPart)
                            {
                                foreach (XACAcuPunchPoint c5 in c4.aAcuPunchPoint)
                                {
                                    if (c5.IDX == idx)
                                    {
                                        aPunchChapter = c;
                                        aPunchSection = c1;
                                        aPunchSubSection = c2;
                                        aPunchPart = c3;
                                        aPunchSubPart = c4;
                                        aPunchPoint = c5;
                                        return c5;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }

        /// <summary>
        /// Returns the first cure-type chapter with a matching IDX and records it. The deeper
        /// cure-type fields are left alone.
        /// </summary>
        public XACAcuCureTypeChapter FindCureTypeChapter(int idx)
        {
            foreach (XACAcuCureTypeChapter c in aCureTypeChapterList)
            {
                if (c.IDX == idx)
                {
                    aCureTypeChapter = c;
                    return c;
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Searches sections across all cure-type chapters and records both the section and the
        /// chapter that owns it.
        /// </summary>
        public XACAcuCureTypeSection FindCureTypeSection(int idx)
        {
            foreach (XACAcuCureTypeChapter c in aCureTypeChapterList)
            {
                foreach (XACAcuCureTypeSection c1 in c.aAcuCureTypeSection)
                {
                    if (c1.IDX == idx)
                    {
                        aCureTypeChapter = c;
                        aCureTypeSection = c1;
                        return c1;
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Three-level walk. A hit updates chapter, section and subsection, while the part, subpart
        /// and key fields keep earlier values.
        /// </summary>
        public XACAcuCureTypeSubSection FindCureTypeSubSection(int idx)
        {
            foreach (XACAcuCureTypeChapter c in aCureTypeChapterList)
            {
                foreach (XACAcuCureTypeSection c1 in c.aAcuCureTypeSection)
                {
                    foreach (XACAcuCureTypeSubSection c2 in c1.aAcuCureTypeSubSection)
                    {
                        if (c2.IDX == idx)
                        {
                            aCureTypeChapter = c;
                            aCureTypeSection = c1;
                            aCureTypeSubSection = c2;
                            return c2;
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Four-level walk down to the cure-type parts. It writes four fields on a match and none
        /// on a miss.
        /// </summary>
        public XACAcuCureTypePart FindCureTypePart(int idx)
        {
            foreach (XACAcuCureTypeChapter c in aCureTypeChapterList)
            {
                foreach (XACAcuCureTypeSection c1 in c.aAcuCureTypeSection)
                {
                    foreach (XACAcuCureTypeSubSection c2 in c1.aAcuCureTypeSubSection)
                    {
                        foreach (XACAcuCureTypePart c3 in c2.aAcuCureTypePart)
                        {
                            if (c3.IDX == idx)
                            {
                                aCureTypeChapter = c;
                                aCureTypeSection = c1;
                                aCureTypeSubSection = c2;
                                aCureTypePart = c3;
                                return c3;
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }

        /// <summary>
        /// Five nested loops down to the subparts. As in every lookup here, IDX is compared only at
        /// the target level, so a part whose IDX equals idx is walked past rather than returned.
        /// </summary>
        public XACAcuCureTypeSubPart FindCureTypeSubPart(int idx)
        {
            foreach (XACAcuCureTypeChapter c in aCureTypeChapterList)
            {
                foreach (XACAcuCureTypeSection c1 in c.aAcuCureTypeSection)
                {
                    foreach (XACAcuCureTypeSubSection c2 in c1.aAcuCureTypeSubSection)
                    {
                        foreach (XACAcuCureTypePart c3 in c2.aAcuCureTypePart)
                        {
                            foreach (XACAcuCureTypeSubPart c4 in c3.aAcuCureTypeSubPart)
                            {
                                if (c4.IDX == idx)
                                {
                                    aCureTypeChapter = c;
                                    aCureTypeSection = c1;
                                    aCureTypeSubSection = c2;
                                    aCureTypePart = c3;
                                    aCureTypeSubPart = c4;
                                    return c4;
                                }
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }

        /// <summary>
        /// Deepest cure-type lookup, reaching the keys under each subpart. A hit rewrites all six
        /// cure-type fields, chapter through key. A miss enumerates every key in the tree and
        /// leaves all six fields as they were.
        /// </summary>
        public XACAcuCureTypeKey FindCureTypeKey(int idx)
        {
            foreach (XACAcuCureTypeChapter c in aCureTypeChapterList)
            {
                foreach (XACAcuCureTypeSection c1 in c.aAcuCureTypeSection)
                {
                    foreach (XACAcuCureTypeSubSection c2 in c1.aAcuCureTypeSubSection)
                    {
                        foreach (XACAcuCureTypePart c3 in c2.aAcuCureTypePart)
                        {
                            foreach (XACAcuCureTypeSubPart c4 in c3.aAcuCureTypeSubPart)
                            {
                                foreach (XACAcuCureTypeKey c5 in c4.aAcuCureTypeKey)
                                {
                                    if (c5.IDX == idx)
                                    {
                                        aCureTypeChapter = c;
                                        aCureTypeSection = c1;
                                        aCureTypeSubSection = c2;
                                        aCureTypePart = c3;
                                        aCureTypeSubPart = c4;
                                        aCureTypeKey = c5;
                                        return c5;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }

        /// <summary>
        /// Returns the first cure-each chapter with a matching IDX and records only that chapter.
        /// </summary>
        public XACAcuCureEachChapter FindCureEachChapter(int idx)
        {
            foreach (XACAcuCureEachChapter c in aCureEachChapterList)
            {
                if (c.IDX == idx)
                {
                    aCureEachChapter = c;
                    return c;
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Matches sections across all cure-each chapters and records the section together with its
        /// chapter.
        /// </summary>
        public XACAcuCureEachSection FindCureEachSection(int idx)
        {
            foreach (XACAcuCureEachChapter c in aCureEachChapterList)
            {
                foreach (XACAcuCureEachSection c1 in c.aAcuCureEachSection)
                {
                    if (c1.IDX == idx)
                    {
                        aCureEachChapter = c;
                        aCureEachSection = c1;
                        return c1;
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Three-level walk. On a hit the chapter, section and subsection fields are written and
        /// aCureEachPart is unchanged.
        /// </summary>
        public XACAcuCureEachSubSection FindCureEachSubSection(int idx)
        {
            foreach (XACAcuCureEachChapter c in aCureEachChapterList)
            {
                foreach (XACAcuCureEachSection c1 in c.aAcuCureEachSection)
                {
                    foreach (XACAcuCureEachSubSection c2 in c1.aAcuCureEachSubSection)
                    {
                        if (c2.IDX == idx)
                        {
                            aCureEachChapter = c;
                            aCureEachSection = c1;
                            aCureEachSubSection = c2;
                            return c2;
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Deepest cure-each lookup. A hit writes all four cure-each fields so they describe one
        /// path down to the found part.
        /// </summary>
        public XACAcuCureEachPart FindCureEachPart(int idx)
        {
            foreach (XACAcuCureEachChapter c in aCureEachChapterList)
            {
                foreach (XACAcuCureEachSection c1 in c.aAcuCureEachSection)
                {
                    foreach (XACAcuCureEachSubSection c2 in c1.aAcuCureEachSubSection)
                    {
                        foreach (XACAcuCureEachPart c3 in c2.aAcuCureEachPart)
                        {
                            if (c3.IDX == idx)
                            {
                                aCureEachChapter = c;
                                aCureEachSection = c1;
                                aCureEachSubSection = c2;
                                aCureEachPart = c3;
                                return c3;
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Returns the first 12-path chapter with a matching IDX and records only that chapter.
        /// </summary>
        public XACAcu12PathChapter Find12PathChapter(int idx)
        {
            foreach (XACAcu12PathChapter c in aA12PathChapterList)
            {
                if (c.IDX == idx)
                {
                    aA12PathChapter = c;
                    return c;
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Searches sections across all 12-path chapters. On a hit the chapter and section fields
        /// are set together.
        /// </summary>
        public XACAcu12PathSection Find12PathSection(int idx)
        {
            foreach (XACAcu12PathChapter c in aA12PathChapterList)
            {
                foreach (XACAcu12PathSection c1 in c.aAcu12PathSection)
                {
                    if (c1.IDX == idx)
                    {
                        aA12PathChapter = c;
                        aA12PathSection = c1;
                        return c1;
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Three-level walk over 12-path subsections. The part and subpart fields keep earlier
        /// values.
        /// </summary>
        public XACAcu12PathSubSection Find12PathSubSection(int idx)
        {
            foreach (XACAcu12PathChapter c in aA12PathChapterList)
            {
                foreach (XACAcu12PathSection c1 in c.aAcu12PathSection)
                {
                    foreach (XACAcu12PathSubSection c2 in c1.aAcu12PathSubSection)
                    {
                        if (c2.IDX == idx)
                        {
                            aA12PathChapter = c;
                            aA12PathSection = c1;
                            aA12PathSubSection = c2;
                            return c2;
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Four-level walk down to the 12-path parts. On a hit the chapter, section, subsection and
        /// part fields are written.
        /// </summary>
        public XACAcu12PathPart Find12PathPart(int idx)
        {
            foreach (XACAcu12PathChapter c in aA12PathChapterList)
            {
                foreach (XACAcu12PathSection c1 in c.aAcu12PathSection)
                {
                    foreach (XACAcu12PathSubSection c2 in c1.aAcu12PathSubSection)
                    {
                        foreach (XACAcu12PathPart c3 in c2.aAcu12PathPart)
                        {
                            if (c3.IDX == idx)
                            {
                                aA12PathChapter = c;
                                aA12PathSection = c1;
                                aA12PathSubSection = c2;
                                aA12PathPart = c3;
                                return c3;
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Five nested loops down to the 12-path subparts. A hit writes all five 12-path fields
        /// from chapter to subpart.
        /// </summary>
        public XACAcu12PathSubPart Find12PathSubPart(int idx)
        {
            foreach (XACAcu12PathChapter c in aA12PathChapterList)
            {
                foreach (XACAcu12PathSection c1 in c.aAcu12PathSection)
                {
                    foreach (XACAcu12PathSubSection c2 in c1.aAcu12PathSubSection)
                    {
                        foreach (XACAcu12PathPart c3 in c2.aAcu12PathPart)
                        {
                            foreach (XACAcu12PathSubPart c4 in c3.aAcu12PathSubPart)
                            {
                                if (c4.IDX == idx)
                                {
                                    aA12PathChapter = c;
                                    aA12PathSection = c1;
                                    aA12PathSubSection = c2;
                                    aA12PathPart = c3;
                                    aA12PathSubPart = c4;
                                    return c4;
                                }
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Walks six levels down to the keys under each subpart. On a hit it writes the chapter,
        /// section, subsection, part and subpart fields, and hands the key back only through the
        /// return value, so a caller that needs the key later must keep the returned reference.
        /// </summary>
        public XACAcu12PathKey Find12PathKey(int idx)
        {
            foreach (XACAcu12PathChapter c in aA12PathChapterList)
            {
                foreach (XACAcu12PathSection c1 in c.aAcu12PathSection)
                {
                    foreach (XACAcu12PathSubSection c2 in c1.aAcu12PathSubSection)
                    {
                        foreach (XACAcu12PathPart c3 in c2.aAcu12PathPart)
                        {
                            foreach (XACAcu12PathSubPart c4 in c3.aAcu12PathSubPart)
                            {
                                foreach (XACAcu12PathKey c5 in c4.aAcu12PathKey)
                                {
                                    if (c5.IDX == idx)
                                    {
                                        aA12PathChapter = c;
                                        aA12PathSection = c1;
                                        aA12PathSubSection = c2;
                                        aA12PathPart = c3;
                                        aA12PathSubPart = c4;
                                        return c5;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Returns the first case-study chapter with a matching IDX and records it. The section,
        /// subsection and case fields keep their earlier values.
        /// </summary>
        public XACAcuCaseStudyChapter FindCaseStudyChapter(int idx)
        {
            foreach (XACAcuCaseStudyChapter c in aCaseStudyChapterList)
            {
                if (c.IDX == idx)
                {
                    aCaseStudyChapter = c;
                    return c;
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// On a hit here, the chapter and section fields are assigned before the section is returned.
        /// </summary>
        public XACAcuCaseStudySection FindCaseStudySection(int idx)
        {
            // Section IDX values are matched across all chapters, so the first chapter in list
            // order that contains the IDX supplies both fields. The subsection and case fields are
            // left as they were.
            foreach (XACAcuCaseStudyChapter c in aCaseStudyChapterList)
            {
                foreach (XACAcuCaseStudySection c1 in c.aAcuCaseStudySection)
                {
                    if (c1.IDX == idx)
                    {
                        aCaseStudyChapter = c;
                        aCaseStudySection = c1;
                        return c1;
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// On a hit here, the chapter, section and subsection fields are assigned before the
        /// subsection is returned.
        /// </summary>
        public XACAcuCaseStudySubSection FindCaseStudySubSection(int idx)
        {
            // A hit leaves aCaseStudyCase unchanged, so that field can still refer to a case under
            // a different subsection.
            foreach (XACAcuCaseStudyChapter c in aCaseStudyChapterList)
            {
                foreach (XACAcuCaseStudySection c1 in c.aAcuCaseStudySection)
                {
                    foreach (XACAcuCaseStudySubSection c2 in c1.aAcuCaseStudySubSection)
                    {
                        if (c2.IDX == idx)
                        {
                            aCaseStudyChapter = c;
                            aCaseStudySection = c1;
                            aCaseStudySubSection = c2;
                            return c2;
                        }
                    }
                }
            }
            return null;  // Not foud
        }
        /// <summary>
        /// Deepest case-study lookup, four nested loops. On a hit all four case-study fields are
        /// rewritten so they describe one path down to the found case. A miss writes nothing.
        /// </summary>
        public XACAcuCaseStudyCase FindCaseStudyCase(int idx)
        {
            foreach (XACAcuCaseStudyChapter c in aCaseStudyChapterList)
            {
                foreach (XACAcuCaseStudySection c1 in c.aAcuCaseStudySection)
                {
                    foreach (XACAcuCaseStudySubSection c2 in c1.aAcuCaseStudySubSection)
                    {
                        foreach (XACAcuCaseStudyCase c3 in c2.aAcuCaseStudyCase)
                        {
                            if (c3.IDX == idx)
                            {
                                aCaseStudyChapter = c;
                                aCaseStudySection = c1;
                                aCaseStudySubSection = c2;
                                aCaseStudyCase = c3;
                                return c3;
                            }
                        }
                    }
                }
            }
            return null;  // Not foud
        }



    }
}
