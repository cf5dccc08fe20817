/*
 * Keeps drug chapters in a shared in-memory collection that mirrors records in the store reached
 * through BPTreeBase and BPAppMgr.bpt, each record keyed by sPrefix plus its IDX. New records take
 * numbers from the shared counter BPAppMgr.idxCount: GetNextID raises and persists that counter,
 * then Save writes the record. JSON import replaces the collection and then runs MergeIntoWhole.
 * MergeIntoWhole reads the chapter map and section map files, looks up chapters through
 * DrugChapterFindAndCopy and DrugSectionFindByName, and joins drugs with SectionDrugMerge and
 * SectionDrugMerge2. Every load, save and delete depends on BPAppMgr.bpt and BPAppMgr.idxCount
 * being set up first.
 */
using Com.Torvilio.Drug_WCF;
using WelnoLio.CoreBT;
using WelnoLio.CoreBT.XLog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Resources;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace WelnoLio.CoreBT
{
    public class BPXDGDrugChapterMgr
    {
        /// <summary>
        /// Key prefix for every stored chapter; a record's key is this prefix followed by the
        /// chapter's IDX in decimal, so IDX 12 is stored under the prefix plus "12".
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["Drug"];
        /// <summary>
        /// Shared chapter list; LoadAll, Update, MergeIntoWhole and Delete all change this one
        /// instance, while JsonFile2All assigns a new one.
        /// </summary>
        public static ObservableCollection<XDGDrugChapter> aXDGDrugChapterList = new ObservableCollection<XDGDrugChapter>();

        #region 数据装载/解析
        /// <summary>
        /// Reads every chapter object under sPrefix from the store into the shared list and returns
        /// that list itself; with fClear false the results are appended to what is already held, so
        /// two calls without clearing hold each chapter twice.
        /// </summary>
        public static ObservableCollection<XDGDrugChapter> LoadAll(bool fClear)
        {
            if (fClear && aXDGDrugChapterList != null) aXDGDrugChapterList.Clear();
            // Recreates the list if it was left null, for example by a JSON file whose content
            // deserialized to null.
            if (aXDGDrugChapterList == null) aXDGDrugChapterList = new ObservableCollection<XDGDrugChapter>();
            var aList = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XDGDrugChapter));
            if (aList != null)
            {
                foreach (var a in aList)
                {
                    aXDGDrugChapterList.Add(a as XDGDrugChapter);
                }
            }
            return aXDGDrugChapterList;
        }
        #endregion

        #region 数据查找
        /// <summary>
        /// Linear scan of the in-memory list only, returning the first chapter whose IDX matches,
        /// or null when none does or the list is empty; GetDB reads the store instead.
        /// </summary>
        public static XDGDrugChapter Find(int idx)
        {
            if (aXDGDrugChapterList != null && aXDGDrugChapterList.Count > 0)
            {
                foreach (var a in aXDGDrugChapterList)
                {
                    if (a.IDX == idx) return a;
                }
            }
            return null;
        }
        #endregion

        #region 数据更新
        /// <summary>
        /// Puts a chapter into the shared list without writing it to the store; any non-null
        /// chapter yields true and null yields false.
        /// </summary>
        public static bool Update(XDGDrugChapter aXDGDrugChapter)
        {
            if (aXDGDrugChapter == null) return false;
            
            if (aXDGDrugChapterList == null) aXDGDrugChapterList = new ObservableCollection<XDGDrugChapter>();

            // A chapter without an IDX receives a fresh number here, and is added unless this same
            // object is already in the list.
            if (GetNextID(aXDGDrugChapter))
            {
                if (!aXDGDrugChapterList.Contains(aXDGDrugChapter))
                    aXDGDrugChapterList.Add(aXDGDrugChapter);
            }
            else
            {
                // A chapter that already has an IDX replaces the first entry with that IDX at the
                // same position; when no entry matches, it is appended.
                for (int i = 0; i < aXDGDrugChapterList.Count; i++)
                {
                    if (aXDGDrugChapterList[i].IDX == aXDGDrugChapter.IDX)
                    {
                        aXDGDrugChapterList[i] = aXDGDrugChapter;
                        return true;
                    }
                }
                aXDGDrugChapterList.Add(aXDGDrugChapter);           // 没有找到，加一个
            }
            return true;
        }

        /// <summary>
        /// Runs Update, then writes the chapter under sPrefix + IDX; returns the IDX after a
        /// successful write and -1 when PutObject reports failure, in which case the chapter stays
        /// in the list with its assigned IDX.
        /// </summary>
        public static int Save(XDGDrugChapter aHead)
        {
            if (Update(aHead))
            {
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead))
                {
                    return aHead.IDX;
                }
                return -1;
            }
            else
            {
                return aHead.IDX;
            }
        }

        /// <summary>
        /// Keeps BPAppMgr.idxCount.nDGDrugChapter at least as high as every IDX it sees, so fresh
        /// numbers do not repeat one in use. Example: with the counter at 7, a chapter with IDX 0
        /// raises it to 8, the counter is stored, the chapter takes 8 and true is returned; a
        /// chapter with IDX 12 lifts the counter to 12 and returns false; a chapter with IDX 5
        /// changes nothing.
        /// </summary>
        static public bool GetNextID(XDGDrugChapter a)
        {
            bool fRet = false;

            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nDGDrugChapter++;
                // The raised counter is written to the store before the number is handed out, so
                // numbering continues after it once the counter is read back.
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nDGDrugChapter;
                fRet = true;
            }
            else
            {
                if (a.IDX > BPAppMgr.idxCount.nDGDrugChapter)
                {
                    BPAppMgr.idxCount.nDGDrugChapter = a.IDX;
                    IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                }
            }
            return fRet;
        }
        #endregion

        #region 从数据库装载
        /// <summary>
        /// Reads one chapter straight from the store by IDX and leaves the in-memory list alone;
        /// the result is null when the stored object is not an XDGDrugChapter.
        /// </summary>
        public static XDGDrugChapter GetDB(int idx)
        {
            var a = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XDGDrugChapter));
            return a as XDGDrugChapter;
        }
        #endregion

        #region 批量处理
        /// <summary>
        /// Writes every chapter in the list through Save, so each one also passes through Update
        /// and the counter check before its record is written.
        /// </summary>
        public static void SaveAll()
        {
            XLogMgr.Write("DGDrugChapterMgr: SaveAll: " + aXDGDrugChapterList.Count.ToString());
            for (int i = 0; i < aXDGDrugChapterList.Count; i++)
            {
                Save(aXDGDrugChapterList[i]);
            }
        }
        #endregion

        #region Json批量处理
        /// <summary>
        /// Serializes the whole in-memory list as indented JSON into sFile, replacing any earlier
        /// content of that file.
        /// </summary>
        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("DGDrugChapterMgr: All2JsonFile: " + aXDGDrugChapterList.Count.ToString());
            StreamWriter sw = new StreamWriter(sFile);
            var json = JsonConvert.SerializeObject(aXDGDrugChapterList, Formatting.Indented);
            sw.WriteLine(json);
            sw.Close();
        }

        /// <summary>
        /// Loads chapters from a JSON file, reshapes them with MergeIntoWhole and passes the result
        /// to XDGDrugChapter.CheckData; the first log line shows the count from before loading.
        /// </summary>
        public static void JsonFile2All(string sFile)
        {
            XLogMgr.Write("DGDrugChapterMgr: JsonFile2All: " + aXDGDrugChapterList.Count.ToString());

            var body = File.ReadAllText(sFile);
            // A new collection object is assigned, so code still holding the previous collection
            // does not see later changes.
            aXDGDrugChapterList = JsonConvert.DeserializeObject<ObservableCollection<XDGDrugChapter>>(body);

            MergeIntoWhole();
            XDGDrugChapter.CheckData(sFile, aXDGDrugChapterList, true);
            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXDGDrugChapterList.Count);
        }
        /// <summary>
        /// Reads DrugSectionMap.txt from the working directory, or returns null when the file is
        /// absent, in which case MergeIntoWhole takes section names from the chapters themselves.
        /// Blank lines and lines starting with // are skipped, and a trailing // comment is cut off
        /// and the rest trimmed, so "A: x y // note" yields "A: x y".
        /// </summary>
        public static List<string> ReadSectionMap()
        {
            string sSectionMapFile = "DrugSectionMap.txt";
            if (!File.Exists(sSectionMapFile)) return null;

            List<string> aList = new List<string>() { };
            var lines = File.ReadAllLines(sSectionMapFile);
            for(int i = 0; i < lines.Length; i++)
            {
                var a = lines[i].Trim();
                if (string.IsNullOrEmpty(a)) continue;  // 空行
                if (a.StartsWith("//")) continue;       // 注释

                int iPos = a.IndexOf("//");
                if (iPos >= 0)
                {
                    aList.Add(a.Substring(0, iPos).Trim());
                }
                else
                {
                    aList.Add(a);
                }
            }
            return aList;
        }
        /// <summary>
        /// Returns one entry per merged chapter to build. Each entry in DrugChapterMap.txt is a
        /// space-separated list of source chapter names, where a leading * marks a starred chapter.
        /// Without the file, each distinct ChName among the source chapters becomes its own entry,
        /// in list order.
        /// </summary>
        public static List<string> ReadChapterMap()
        {
            List<string> aList = new List<string>() { };
            string sChapterMapFile = "DrugChapterMap.txt";
            if (File.Exists(sChapterMapFile))
            {
                var lines = File.ReadAllLines(sChapterMapFile);
                for (int i = 0; i < lines.Length; i++)
                {
                    var a = lines[i].Trim();
                    if (string.IsNullOrEmpty(a)) continue;  // 空行
                    if (a.StartsWith("//")) continue;       // 注释

                    int iPos = a.IndexOf("//");
                    if (iPos >= 0)
                    {
                        aList.Add(a.Substring(0, iPos));
                    }
                    else
                    {
                        aList.Add(a);
                    }
                }
            }
            else
            {
                aList = new List<string>() { };
                foreach (var c in aXDGDrugChapterList)
                {
                    // Chapters with XSource_IDX 0 are not source chapters and are left out, the
                    // same filter MergeIntoWhole applies.
                    if (c.XSource_IDX == 0) continue;

                    if (!aList.Contains(c.ChName)) aList.Add(c.ChName);
                }
            }
            return aList;
        }
        /// <summary>
        /// Builds new merged chapters from the source chapters (those with nonzero XSource_IDX).
        /// Each chapter map entry yields one chapter, numbered on from the highest source chapter
        /// IDX, so that no merged chapter takes a source chapter's key. Starred chapters
        /// are collected once by name and appended after them with the following numbers. The
        /// merged chapters come first in the resulting list, followed by the original source
        /// chapters, which are kept unchanged.
        /// </summary>
        public static void MergeIntoWhole()
        {
            List<string> aMergeIntoMap = ReadChapterMap();
            List<string> aSectionMap = ReadSectionMap();

            // Only source chapters take part; chapters with XSource_IDX 0 are not in the rebuilt
            // list at the end.
            List<XDGDrugChapter> aLastCommonSenseList = new List<XDGDrugChapter>();
            foreach (var c in aXDGDrugChapterList)
            {
                if (c.XSource_IDX == 0) continue;

                aLastCommonSenseList.Add(c);
            }

            // First number for merged chapters: source chapters with IDX 3, 7 and 10 give 11, and
            // with no source chapters numbering starts at 1.
            int iIDX = aLastCommonSenseList.Count > 0 ? aLastCommonSenseList.Max(c => c.IDX) + 1 : 1;
            int IEmptyIdx = 0;
            List<XDGDrugChapter> aNewChapterList = new List<XDGDrugChapter>();
            List<XDGDrugChapter> aEmptyChapterList = new List<XDGDrugChapter>();

            // Position in aEmptyChapterList of the starred chapter tied to the current entry, or
            // -1 when the entry names none; it decides below where leftover starred drugs go.
            int iRuleExtraIDX = -1;
            foreach (var m in aMergeIntoMap)
            {
                List<XDGDrugChapter> aExtraDrugChapterList = null;
                // Returns the chapters made by XDGDrugChapter.Copy for the entry's unstarred
                // names, all given the IDX iIDX; the ones made for starred names come back in
                // aExtraDrugChapterList.
                List<XDGDrugChapter> aFromList = DrugChapterFindAndCopy(aLastCommonSenseList, m, IEmptyIdx, iIDX, out aExtraDrugChapterList);

                if (aExtraDrugChapterList != null && aExtraDrugChapterList.Count > 0)
                {
                    foreach(var c in aExtraDrugChapterList)
                    {
                        // A negative FindByName result is taken as no chapter of that name yet, so
                        // the chapter is appended and its new position kept; a starred name that
                        // appears in several entries is therefore kept once. After the loop,
                        // iRuleExtraIDX refers to the entry's last starred chapter.
                        iRuleExtraIDX = XDGDrugChapter.FindByName(aEmptyChapterList, c.ChName);
                        if (iRuleExtraIDX < 0)
                        {
                            iRuleExtraIDX = aEmptyChapterList.Count;
                            aEmptyChapterList.Add(c);
                        }
                    }
                }
                else
                {
                    iRuleExtraIDX = -1;
                }

                List<string> aSeNames;

                // Section map values for this entry; each returned string can hold several
                // space-separated section names, with * marking starred sections.
                aSeNames = FindSectionMapByChapter(aSectionMap, m);

                // An entry that matches no unstarred chapter produces no merged chapter and uses
                // no IDX, although its starred chapters were already collected above.
                if (aFromList != null && aFromList.Count > 0)
                {
                    // The first matched chapter becomes the merged chapter, and the remaining
                    // matches and then the starred chapters are merged into it.
                    XDGDrugChapter aToDrugChapter = aFromList[0];
                    aNewChapterList.Add(aToDrugChapter);
                    for (int i = 1; i < aFromList.Count; i++)
                    {
                        XDGDrugChapter.Merge(aToDrugChapter, aFromList[i]);
                    }
                    if (aExtraDrugChapterList != null)
                    {
                        for (int s = 0; s < aExtraDrugChapterList.Count; s++)
                        {
                            XDGDrugChapter.Merge(aToDrugChapter, aExtraDrugChapterList[s]);
                        }
                    }

                    // 书中没有规划则自己获取
                    if (aSeNames == null || aSeNames.Count <= 0)
                    {
                        // Section names in the order first met across the matched chapters, so
                        // chapters with sections A, B and B, C give A, B, C.
                        aSeNames = new List<string>() { };
                        for (int i = 0; i < aFromList.Count; i++)
                        {
                            foreach(var se in aFromList[i].aDrugSection)
                            {
                                if (!aSeNames.Contains(se.SeName)) aSeNames.Add(se.SeName);
                            }
                        }
                    }

                    // Names of starred-section drugs that were merged into some section; used
                    // later to tell leftover starred drugs from placed ones.
                    List<string> aUsedExtraDrugNames = new List<string>() { };
                    List<XDGDrugSection> aSeExtraList = null;
                    List<XDGDrugSection> aSeNewList = new List<XDGDrugSection>() { };
                    foreach (var n in aSeNames)
                    {
                        XDGDrugSection aToSection = null;
                        // Returns every unstarred section named in n across the matched chapters,
                        // and through the ref argument the first section for each starred name;
                        // aSeExtraList is replaced by each call.
                        List<XDGDrugSection> aSectionList = DrugSectionFindByName(aFromList, n, ref aSeExtraList);
                        if (aSectionList != null && aSectionList.Count > 0)
                        {
                            // The first matching section becomes the merged section, and the other
                            // same-named sections and the starred sections are merged into it.
                            aToSection = aSectionList[0];
                            aSeNewList.Add(aToSection);
                            for (int i = 1; i < aSectionList.Count; i++)
                            {
                                XDGDrugSection.Merge(aToSection, aSectionList[i]);
                            }
                            if (aSeExtraList != null && aSeExtraList.Count > 0)
                            {
                                for (int i = 0; i < aSeExtraList.Count; i++)
                                {
                                    XDGDrugSection.Merge(aToSection, aSeExtraList[i]);
                                }
                            }
                            // Groups drugs by name across the matched sections and merges in
                            // same-named drugs from the starred sections, recording their names;
                            // the result then replaces the section's drug list, one drug per name.
                            var aDrugList = SectionDrugMerge(aToSection, aSectionList, aSeExtraList, ref aUsedExtraDrugNames);

                            aToSection.aDrug.Clear();
                            foreach (var d in aDrugList) aToSection.aDrug.Add(d);
                        }

                        // When no unstarred section matched, aToSection is still null, and the
                        // starred chapters' sections are not merged; they stay in those chapters.
                        if (aToSection != null && aExtraDrugChapterList != null && aExtraDrugChapterList.Count > 0)
                        {
                            // Runs the same lookup in the starred chapters; this call replaces
                            // aSeExtraList with the starred sections found there.
                            List<XDGDrugSection> aExtraChapterSeList = DrugSectionFindByName(aExtraDrugChapterList, n, ref aSeExtraList);
                            if (aExtraChapterSeList != null && aExtraChapterSeList.Count > 0)
                            {
                                for (int i = 0; i < aExtraChapterSeList.Count; i++)
                                {
                                    XDGDrugSection.Merge(aToSection, aExtraChapterSeList[i]);
                                }
                            }
                            if (aSeExtraList != null && aSeExtraList.Count > 0)
                            {
                                for (int i = 0; i < aSeExtraList.Count; i++)
                                {
                                    XDGDrugSection.Merge(aToSection, aSeExtraList[i]);
                                }
                            }
                            // Starred-section drugs that share a name with a drug already in the
                            // merged section are returned and appended after its drugs, and their
                            // names are recorded as used.
                            var aDrugList = SectionDrugMerge2(aToSection, aSeExtraList, ref aUsedExtraDrugNames);
                            foreach (var d in aDrugList) aToSection.aDrug.Add(d);
                        }
                    }
                    // The merged chapter keeps only the merged sections, in the order of aSeNames.
                    aToDrugChapter.aDrugSection.Clear();
                    foreach (var n in aSeNewList) aToDrugChapter.aDrugSection.Add(n);

                    // 处理没有归类到节上的药材
                    if (aUsedExtraDrugNames != null && aUsedExtraDrugNames.Count > 0)
                    {
                        List<XDGDrug> aDrugList = new List<XDGDrug>() { };
                        // aSeExtraList holds the starred sections from the last lookup only. It is
                        // non-null here because a recorded name means a lookup has run, and it is
                        // non-empty whenever a leftover drug was found in it.
                        var aLastSeList = aSeExtraList;
                        foreach(var c in aLastSeList)
                        {
                            foreach(var d in c.aDrug)
                            {
                                if (!aUsedExtraDrugNames.Contains(d.DgName)) aDrugList.Add(d);
                            }
                        }
                        if (aDrugList.Count > 0)
                        {
                            var aLastFirstSe = aLastSeList[0];
                            // When the entry has no starred chapter, the first starred section is
                            // reused: it holds the leftovers under a prefixed name and is added to
                            // the merged chapter. Otherwise the used drugs are removed from the
                            // kept starred chapter, so the drugs left there are the unplaced ones.
                            if (iRuleExtraIDX < 0)
                            {
                                aLastFirstSe.aDrug.Clear();
                                foreach (var c in aDrugList) aLastFirstSe.aDrug.Add(c);
                                aLastFirstSe.SeName = "其他的" + aLastFirstSe.SeName;
                                aToDrugChapter.aDrugSection.Add(aLastFirstSe);
                            }
                            else
                            {
                                RemoveChapterDrug(aEmptyChapterList[iRuleExtraIDX], aUsedExtraDrugNames);
                            }
                        }
                    }
                    // Advanced only after a merged chapter is produced, so merged chapters carry
                    // consecutive numbers.
                    iIDX++;
                }
            }
            if (aEmptyChapterList.Count > 0)
            {
                foreach(var c in aEmptyChapterList)
                {
                    // Starred chapters continue the numbering after the merged ones, e.g. with
                    // source chapters up to IDX 10, three merged chapters mean the first starred
                    // chapter gets IDX 14.
                    c.IDX = iIDX;
                    aNewChapterList.Add(c);
                    iIDX++;
                }
            }

            // 把新的放在前面
            aXDGDrugChapterList.Clear();
            if (aNewChapterList != null) foreach(var c in aNewChapterList) aXDGDrugChapterList.Add(c);
            if (aLastCommonSenseList != null) foreach (var c in aLastCommonSenseList) aXDGDrugChapterList.Add(c);
        }
        /// <summary>
        /// For each given name, removes the first drug of that name from every section of the
        /// chapter; a null chapter, a null name list or an empty name list leaves everything
        /// unchanged.
        /// </summary>
        public static void RemoveChapterDrug(XDGDrugChapter aChapter, List<string> aDrugNames)
        {
            if (aChapter == null || aDrugNames == null) return;
            if (aDrugNames.Count <= 0) return;
            foreach (var s in aChapter.aDrugSection)
            {
                foreach (var n in aDrugNames)
                {
                    for (int i = 0; i < s.aDrug.Count; i++)
                    {
                        if (s.aDrug[i].DgName == n)
                        {
                            s.aDrug.RemoveAt(i);
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Collects the right-hand side of each map line whose key before ':' equals one of the
        /// space-separated names in chNames, in map order. Example: lines "A: s1 *s2" and "B: s3"
        /// with chNames "A B" give "s1 *s2" and "s3". Names keep any leading *, and each map line
        /// is expected to contain a colon. The result is null only when the map is null; with no
        /// match it is empty, which also triggers the fallback in MergeIntoWhole.
        /// </summary>
        public static List<string> FindSectionMapByChapter(List<string> aSectionNameMapList, string chNames)
        {
            if (aSectionNameMapList == null) return null;

            List<string> aList = new List<string>() { };
            string[] aChNames = chNames.Split(' ');
            foreach (var map in aSectionNameMapList)
            {
                var names = map.Split(':');
                string sMapKey = names[0].Trim();
                for (int i = 0; i < aChNames.Length; i++)
                {
                    // 在要查找的章节列表中，是否存在该章节的节定义
                    if (sMapKey == aChNames[i].Trim())
                    {
                        aList.Add(names[1].Trim());
                    }
                }
            }
            return aList;
        }
        /// <summary>
        /// Returns one drug per distinct name in sList, in first-seen order. The first drug of each
        /// name absorbs the others, then any same-named drugs from extraSeList, whose names are
        /// added to aUsedExtraDrugNames.
        /// </summary>
        public static List<XDGDrug> SectionDrugMerge(XDGDrugSection t, List<XDGDrugSection> sList, List<XDGDrugSection> extraSeList, ref List<string> aUsedExtraDrugNames)
        {
            List<string> aDrugNames = new List<string>() { };
            for (int i = 0; i < sList.Count; i++)
            {
                foreach (var d in sList[i].aDrug)
                {
                    if (!aDrugNames.Contains(d.DgName)) aDrugNames.Add(d.DgName);
                }
            }

            List<XDGDrug> aDrugList = new List<XDGDrug>() { };
            foreach (var n in aDrugNames)
            {
                var aSameDrugs = DrugDrugFindByName(sList, n);
                if (aSameDrugs != null && aSameDrugs.Count > 0)
                {
                    var toDrug = aSameDrugs[0];
                    aDrugList.Add(toDrug);
                    for (int i = 1; i < aSameDrugs.Count; i++)
                    {
                        XDGDrug.Merge(toDrug, aSameDrugs[i]);
                    }

                    List<XDGDrug> aExtraSameDrugs = DrugDrugFindByName(extraSeList, n);
                    if (aExtraSameDrugs != null && aExtraSameDrugs.Count > 0)
                    {
                        for (int i = 0; i < aExtraSameDrugs.Count; i++)
                        {
                            if (!aUsedExtraDrugNames.Contains(toDrug.DgName)) aUsedExtraDrugNames.Add(toDrug.DgName);

                            XDGDrug.Merge(toDrug, aExtraSameDrugs[i]);
                        }
                    }
                }
            }

            return aDrugList;
        }

        /// <summary>
        /// For each distinct drug name already in t, takes the first same-named drug from the
        /// starred sections, merges any further ones into it and returns it; names with no starred
        /// match are skipped.
        /// </summary>
        public static List<XDGDrug> SectionDrugMerge2(XDGDrugSection t, List<XDGDrugSection> extraList, ref List<string> aUsedExtraDrugNames)
        {
            List<string> aDrugNames = new List<string>() { };
            foreach (var d in t.aDrug)
            {
                if (!aDrugNames.Contains(d.DgName)) aDrugNames.Add(d.DgName);
            }

            List<XDGDrug> aDrugList = new List<XDGDrug>() { };
            foreach (var n in aDrugNames)
            {
                List<XDGDrug> aExtraSameDrugs = DrugDrugFindByName(extraList, n);
                if (aExtraSameDrugs != null && aExtraSameDrugs.Count > 0)
                {
                    var toDrug = aExtraSameDrugs[0];
                    aDrugList.Add(toDrug);
                    if (!aUsedExtraDrugNames.Contains(toDrug.DgName)) aUsedExtraDrugNames.Add(toDrug.DgName);

                    for (int i = 1; i < aExtraSameDrugs.Count; i++)
                    {
                        XDGDrug.Merge(toDrug, aExtraSameDrugs[i]);
                    }
                }
            }

            return aDrugList;
        }

        /// <summary>
        /// Splits the entry on spaces and, for each chapter whose ChName matches an unstarred name,
        /// adds the result of XDGDrugChapter.Copy with IDX set to idx; names starting with * send
        /// their results to extraChList instead. Example: "A *B" with two chapters named A and one
        /// named B gives two chapters in the result and one in extraChList.
        /// </summary>
        public static List<XDGDrugChapter> DrugChapterFindAndCopy(List<XDGDrugChapter> chList, string names, int iSource, int idx, out List<XDGDrugChapter> extraChList)
        {
            extraChList = new List<XDGDrugChapter>() { };
            string[] aNames = names.Split(' ');
            List<XDGDrugChapter> aRefList = new List<XDGDrugChapter>() { };
            for (int i = 0; i < aNames.Length; i++)
            {
                string ss = aNames[i].Trim();
                if (ss.StartsWith("*"))
                {
                    // 放到别处
                    var aRef = DrugChapterFindByName(chList, ss.Substring(1));
                    if (aRef != null)
                    {
                        foreach(var c in aRef)
                        {
                            var a = XDGDrugChapter.Copy(c, false, true, iSource);
                            a.IDX = idx;

                            extraChList.Add(a);
                        }
                    }
                }
                else
                {
                    var aRef = DrugChapterFindByName(chList, ss);
                    if (aRef != null)
                    {
                        foreach(var c in aRef)
                        {
                            var a = XDGDrugChapter.Copy(c, false, true, iSource);
                            a.IDX = idx;

                            aRefList.Add(a);
                        }

                    }
                }
            }
            return aRefList;
        }
        /// <summary>
        /// Returns every chapter with exactly this ChName, an empty list when none match, and null
        /// only when aList is null.
        /// </summary>
        public static List<XDGDrugChapter> DrugChapterFindByName(List<XDGDrugChapter> aList, string name)
        {
            if (aList == null) return null;

            List<XDGDrugChapter> aRet = new List<XDGDrugChapter>() { };
            foreach (var x in aList)
            {
                if (x.ChName == name)
                {
                    aRet.Add(x);
                }
            }
            return aRet;
        }
        /// <summary>
        /// An unstarred token collects every section with exactly that name, possibly several from
        /// one chapter. A starred token keeps only the first section found with the name after the
        /// *. seExtraList is replaced with a new list unless chList is null, in which case it keeps
        /// its previous value.
        /// </summary>
        public static List<XDGDrugSection> DrugSectionFindByName(List<XDGDrugChapter> chList, string namestr, ref List<XDGDrugSection> seExtraList)
        {
            if (chList == null) return null;

            string[] aNames = namestr.Split(' ');

            List<XDGDrugSection> aRet = new List<XDGDrugSection>() { };
            seExtraList = new List<XDGDrugSection>() { };
            for (int i = 0; i < aNames.Length; i++)
            {
                foreach (var c in chList)
                {
                    foreach (var x in c.aDrugSection)
                    {
                        string name = aNames[i].Trim();
                        if (name.StartsWith("*"))
                        {
                            name = name.Substring(1);
                            if (x.SeName == name)
                            {
                                bool fFound = false;
                                foreach (var se in seExtraList)
                                {
                                    if (se.SeName == name)
                                    {
                                        fFound = true;
                                        break;
                                    }
                                }
                                if (!fFound) seExtraList.Add(x);
                            }
                        }
                        else
                        {
                            if (x.SeName == name)
                            {
                                aRet.Add(x);
                            }
                        }
                    }
                }
            }
            return aRet;
        }
        /// <summary>
        /// Returns every drug named name across the sections, or null when the section list is null
        /// or empty, so callers check for both null and a zero count.
        /// </summary>
        public static List<XDGDrug> DrugDrugFindByName(List<XDGDrugSection> aList, string name)
        {
            if (aList == null || aList.Count <= 0) return null;

            List<XDGDrug> aRet = new List<XDGDrug>() { };
            foreach (var c in aList)
            {
                foreach (var x in c.aDrug)
                {
                    if (x.DgName == name)
                    {
                        aRet.Add(x);
                    }
                }
            }
            return aRet;
        }
        #endregion

        #region 删除
        // 删除并保存
        public static void Delete(int idx, bool fDB)
        {
            // Only a chapter present in the in-memory list can be deleted. With fDB the stored
            // record under sPrefix + IDX is removed as well; otherwise the store keeps it and the
            // next LoadAll brings it back.
            var b = Find(idx);
            if (b != null)
            {
                BPXDGDrugChapterMgr.aXDGDrugChapterList.Remove(b);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + b.IDX.ToString());
                }
            }
        }
        #endregion
    }
}
