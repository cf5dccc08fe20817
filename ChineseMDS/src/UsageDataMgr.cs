/*
 * Holds the drug-usage tree taken from BPXDGDrugUsageChapterMgr and answers lookups by IDX at each
 * of its levels. Init must run first: it takes the chapter list and flattens every drug under
 * chapter, section and class into a separate list used for lookups by name. Each IDX lookup walks
 * the nested lists in order and skips null child lists. It returns the first item whose IDX
 * matches and stores that item and its ancestors in the public selection fields at the end of the
 * class, for callers to read afterwards. GetOType and GetOTypeX turn a type name or a resource
 * label into a level code from 0 to 8.
 */
using WelnoLio.CoreBT;
using System;
using System.Collections.ObjectModel;

namespace ChineseMDS
{
        public class UsageDataMgr
        {
            /// <summary>
            /// Null until Init runs; every IDX lookup iterates it and throws NullReferenceException
            /// if Init was skipped.
            /// </summary>
            public ObservableCollection<Com.Torvilio.Usage_WCF.XDGDrugUsageChapter> aXDGDrugUsageChapterList;
            /// <summary>
            /// A separate collection built by GetUsageDrugList; it holds the same drug objects but
            /// does not follow later changes to the chapter tree.
            /// </summary>
            public ObservableCollection<Com.Torvilio.Usage_WCF.XDGDrugUsageDrug> aXDGDrugUsageDrugList;

            /// <summary>
            /// Both lists stay null here; Init fills them.
            /// </summary>
            public UsageDataMgr()
            {
            }

       

            public void Init()
            {
                aXDGDrugUsageChapterList = BPXDGDrugUsageChapterMgr.aXDGDrugUsageChapterList;
                // Must come after the chapter list is set, because GetUsageDrugList reads
                // aXDGDrugUsageChapterList.
                aXDGDrugUsageDrugList = GetUsageDrugList();
            }

            /// <summary>
            /// Collects drugs only along chapter, section, class, drug, in list order and keeping
            /// duplicates; drugs are not gathered from prescription groups or case types.
            /// </summary>
            public ObservableCollection<Com.Torvilio.Usage_WCF.XDGDrugUsageDrug> GetUsageDrugList()
            {
                ObservableCollection<Com.Torvilio.Usage_WCF.XDGDrugUsageDrug> ac = new ObservableCollection<Com.Torvilio.Usage_WCF.XDGDrugUsageDrug>();
                foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageChapter io in aXDGDrugUsageChapterList)
                {
                    // A null child list at any level adds nothing and moves on to the next
                    // sibling.
                    if (io.aDrugUsageSection == null) continue;
                    foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageSection vi in io.aDrugUsageSection)
                    {
                        if (vi.aDrugUsageClass == null) continue;
                        foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageClass vi2 in vi.aDrugUsageClass)
                        {
                            if (vi2.aDrugUsageDrug == null) continue;
                            foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageDrug vi4 in vi2.aDrugUsageDrug)
                            {
                                ac.Add(vi4);
                            }
                        }
                    }
                }
                return ac;
            }

            public int GetOType(String stype)
            {

                // Substring matching lets a full type name such as one ending in
                // XDGDrugUsageSection match; XDGDrugUsagePrescripGrp is tested before
                // XDGDrugUsagePrescrip, which it contains, so a group name gives 2 and not 3, and
                // CaseType likewise comes before Case.
                if (stype.IndexOf("XDGDrugUsageChapter") >= 0) return 0;
                if (stype.IndexOf("XDGDrugUsageSection") >= 0) return 1;
                if (stype.IndexOf("XDGDrugUsagePrescripGrp") >= 0) return 2;
                if (stype.IndexOf("XDGDrugUsagePrescrip") >= 0) return 3;
                if (stype.IndexOf("XDGDrugUsageClass") >= 0) return 4;
                if (stype.IndexOf("XDGDrugUsageDrug") >= 0) return 5;
                if (stype.IndexOf("XDGDrugUsageCaseType") >= 0) return 6;
                if (stype.IndexOf("XDGDrugUsageCase") >= 0) return 7;
                if (stype.IndexOf("XDGDrugUsageSummary") >= 0) return 8;
                // An unmatched name returns 0, the same code as a chapter; a null stype throws at
                // the first IndexOf.
                return 0;
            }

            public int GetOTypeX(String stype)
            {

                // Same 0 to 8 codes keyed on resource labels; the first label found in the text
                // wins, so if one label's text contains another's, the earlier check decides.
                if (stype.IndexOf(RS_ChineseMDS.RS_Chapter) >= 0) return 0;
                if (stype.IndexOf(RS_ChineseMDS.RS_Section) >= 0) return 1;
                if (stype.IndexOf(RS_ChineseMDS.RS_UsagePrescripGrp) >= 0) return 2;
                if (stype.IndexOf(RS_ChineseMDS.RS_CasePrescription) >= 0) return 3;
                if (stype.IndexOf(RS_ChineseMDS.RS_Style) >= 0) return 4;
                if (stype.IndexOf(RS_ChineseMDS.RS_Drug) >= 0) return 5;
                if (stype.IndexOf(RS_ChineseMDS.RS_UsageCase) >= 0) return 6;
                if (stype.IndexOf(RS_ChineseMDS.RS_Case) >= 0) return 7;
                if (stype.IndexOf(RS_ChineseMDS.RS_Discussion) >= 0) return 8;
                return 0;
            }

            /// <summary>
            /// Sets only the chapter field; the lower selection fields keep whatever earlier
            /// lookups left in them, and a miss changes nothing.
            /// </summary>
            public Com.Torvilio.Usage_WCF.XDGDrugUsageChapter FindUsageChapter(int IDX)
            {
                foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageChapter ap in aXDGDrugUsageChapterList)
                {
                    if (ap.IDX == IDX)
                    {
                        aXDGDrugUsageChapter = ap;
                        return ap;
                    }
                }
                return null;
            }
            /// <summary>
            /// The search stops at the first section with this IDX, in chapter order, so a repeated
            /// IDX in a later chapter is never returned.
            /// </summary>
            public Com.Torvilio.Usage_WCF.XDGDrugUsageSection FindUsageSection(int IDX)
            {
                foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageChapter io in aXDGDrugUsageChapterList)
                {
                    if (io.aDrugUsageSection == null) continue;
                    foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageSection vi in io.aDrugUsageSection)
                    {
                        if (vi.IDX == IDX)
                        {
                            aXDGDrugUsageChapter = io;
                            aXDGDrugUsageSection = vi;
                            return vi;
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// Prescription groups are reached through sections, so a hit sets the chapter, section
            /// and group fields.
            /// </summary>
            public Com.Torvilio.Usage_WCF.XDGDrugUsagePrescripGrp FindUsagePrescripGrp(int IDX)
            {
                foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageChapter io in aXDGDrugUsageChapterList)
                {
                    if (io.aDrugUsageSection == null) continue;
                    foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageSection vi in io.aDrugUsageSection)
                    {
                        if (vi.aDrugUsagePrescripGrp == null) continue;
                        foreach (Com.Torvilio.Usage_WCF.XDGDrugUsagePrescripGrp vi2 in vi.aDrugUsagePrescripGrp)
                        {
                            if (vi2.IDX == IDX)
                            {
                                aXDGDrugUsageChapter = io;
                                aXDGDrugUsageSection = vi;
                                aXDGDrugUsagePrescripGrp = vi2;
                                return vi2;
                            }
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// Searches four levels deep and records the whole path from chapter to prescription.
            /// </summary>
            public Com.Torvilio.Usage_WCF.XDGDrugUsagePrescrip FindUsagePrescrip(int IDX)
            {
                foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageChapter io in aXDGDrugUsageChapterList)
                {
                    if (io.aDrugUsageSection == null) continue;
                    foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageSection vi in io.aDrugUsageSection)
                    {
                        if (vi.aDrugUsagePrescripGrp == null) continue;
                        foreach (Com.Torvilio.Usage_WCF.XDGDrugUsagePrescripGrp vi2 in vi.aDrugUsagePrescripGrp)
                        {
                            if (vi2.aDrugUsagePrescrip == null) continue;
                            foreach (Com.Torvilio.Usage_WCF.XDGDrugUsagePrescrip vi3 in vi2.aDrugUsagePrescrip)
                            {
                                if (vi3.IDX == IDX)
                                {
                                    aXDGDrugUsageChapter = io;
                                    aXDGDrugUsageSection = vi;
                                    aXDGDrugUsagePrescripGrp = vi2;
                                    aXDGDrugUsagePrescrip = vi3;
                                    return vi3;
                                }
                            }
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// Classes hang under sections on a branch separate from prescription groups; a hit
            /// sets chapter, section and class.
            /// </summary>
            public Com.Torvilio.Usage_WCF.XDGDrugUsageClass FindUsageClass(int IDX)
            {
                foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageChapter io in aXDGDrugUsageChapterList)
                {
                    if (io.aDrugUsageSection == null) continue;
                    foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageSection vi in io.aDrugUsageSection)
                    {
                        if (vi.aDrugUsageClass == null) continue;
                        foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageClass vi2 in vi.aDrugUsageClass)
                        {
                            if (vi2.IDX == IDX)
                            {
                                aXDGDrugUsageChapter = io;
                                aXDGDrugUsageSection = vi;
                                aXDGDrugUsageClass = vi2;
                                return vi2;
                            }
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// With fSetParent false, only aXDGDrugUsageDrug is updated and the chapter, section
            /// and class fields keep their earlier values; with the default true, all four are set.
            /// </summary>
            public Com.Torvilio.Usage_WCF.XDGDrugUsageDrug FindUsageDrug(int IDX, Boolean fSetParent = true)
            {
                foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageChapter io in aXDGDrugUsageChapterList)
                {
                    if (io.aDrugUsageSection == null) continue;
                    foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageSection vi in io.aDrugUsageSection)
                    {
                        if (vi.aDrugUsageClass == null) continue;
                        foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageClass vi2 in vi.aDrugUsageClass)
                        {
                            if (vi2.aDrugUsageDrug == null) continue;
                            foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageDrug vi3 in vi2.aDrugUsageDrug)
                            {
                                if (vi3.IDX == IDX)
                                {
                                    if (fSetParent)
                                    {
                                        aXDGDrugUsageChapter = io;
                                        aXDGDrugUsageSection = vi;
                                        aXDGDrugUsageClass = vi2;
                                    }
                                    aXDGDrugUsageDrug = vi3;
                                    return vi3;
                                }
                            }
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Scans the flattened list with an exact, case-sensitive string comparison, returns
            /// the first match and leaves every selection field untouched; returns null before
            /// Init.
            /// </summary>
            public Com.Torvilio.Usage_WCF.XDGDrugUsageDrug FindUsageDrugByName(string sName)
            {
                if (aXDGDrugUsageDrugList == null) return null;
                foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageDrug v in aXDGDrugUsageDrugList)
                {
                    if (v.DgName == sName)
                    {
                        return v;
                    }
                }
                return null;
            }
            /// <summary>
            /// Case types sit under sections; a hit sets chapter, section and case type.
            /// </summary>
            public Com.Torvilio.Usage_WCF.XDGDrugUsageCaseType FindUsageCaseType(int IDX)
            {
                foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageChapter io in aXDGDrugUsageChapterList)
                {
                    if (io.aDrugUsageSection == null) continue;
                    foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageSection vi in io.aDrugUsageSection)
                    {
                        if (vi.aDrugUsageCaseType == null) continue;
                        foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageCaseType vi2 in vi.aDrugUsageCaseType)
                        {
                            if (vi2.IDX == IDX)
                            {
                                aXDGDrugUsageChapter = io;
                                aXDGDrugUsageSection = vi;
                                aXDGDrugUsageCaseType = vi2;
                                return vi2;
                            }
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Descends through case types to cases and records all four levels of the path.
            /// </summary>
            public Com.Torvilio.Usage_WCF.XDGDrugUsageCase FindUsageCase(int IDX)
            {
                foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageChapter io in aXDGDrugUsageChapterList)
                {
                    if (io.aDrugUsageSection == null) continue;
                    foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageSection vi in io.aDrugUsageSection)
                    {
                        if (vi.aDrugUsageCaseType == null) continue;
                        foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageCaseType vi2 in vi.aDrugUsageCaseType)
                        {
                            if (vi2.aDrugUsageCase == null) continue;
                            foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageCase vi3 in vi2.aDrugUsageCase)
                            {
                                if (vi3.IDX == IDX)
                                {
                                    aXDGDrugUsageChapter = io;
                                    aXDGDrugUsageSection = vi;
                                    aXDGDrugUsageCaseType = vi2;
                                    aXDGDrugUsageCase = vi3;
                                    return vi3;
                                }
                            }
                        }
                    }
                }
                return null;
            }
            /// <summary>
            /// Summaries hang directly under chapters, so only the chapter and summary fields are
            /// set.
            /// </summary>
            public Com.Torvilio.Usage_WCF.XDGDrugUsageSummary FindUsageSummary(int IDX)
            {
                foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageChapter io in aXDGDrugUsageChapterList)
                {
                    if (io.aDrugUsageSummary == null) continue;
                    foreach (Com.Torvilio.Usage_WCF.XDGDrugUsageSummary vi in io.aDrugUsageSummary)
                    {
                        if (vi.IDX == IDX)
                        {
                            aXDGDrugUsageChapter = io;
                            aXDGDrugUsageSummary = vi;
                            return vi;
                        }
                    }
                }
                return null;
            }

            /// <summary>
            /// Written only by the Find methods; fields for levels off the found path keep stale
            /// values, e.g. FindUsageClass leaves the prescription-group field as a previous
            /// FindUsagePrescripGrp set it.
            /// </summary>
            public Com.Torvilio.Usage_WCF.XDGDrugUsageChapter aXDGDrugUsageChapter = null;
            public Com.Torvilio.Usage_WCF.XDGDrugUsageSection aXDGDrugUsageSection = null;
            public Com.Torvilio.Usage_WCF.XDGDrugUsagePrescripGrp aXDGDrugUsagePrescripGrp = null;
            public Com.Torvilio.Usage_WCF.XDGDrugUsagePrescrip aXDGDrugUsagePrescrip = null;
            public Com.Torvilio.Usage_WCF.XDGDrugUsageClass aXDGDrugUsageClass = null;
            public Com.Torvilio.Usage_WCF.XDGDrugUsageDrug aXDGDrugUsageDrug = null;
            public Com.Torvilio.Usage_WCF.XDGDrugUsageCaseType aXDGDrugUsageCaseType = null;
            public Com.Torvilio.Usage_WCF.XDGDrugUsageCase aXDGDrugUsageCase = null;
            public Com.Torvilio.Usage_WCF.XDGDrugUsageSummary aXDGDrugUsageSummary = null;
        }
}
