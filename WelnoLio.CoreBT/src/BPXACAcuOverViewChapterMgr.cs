/*
 * Holds one static collection of XACAcuOverViewChapter objects, filled from the BPAppMgr.bpt store
 * by the sPrefix key prefix or from a JSON file. Each chapter is written back under the key
 * sPrefix plus its IDX. Chapters hold sections, sections hold subsections and subsections hold
 * parts, and the Find and search methods walk that tree in memory, skipping any null child list.
 * Only chapter objects are given ids, passed to the store or deleted here; lower levels are
 * reached through their chapter. New chapter ids come from
 * BPAppMgr.idxCount.nACAcuOverViewChapter, which GetNextID raises and persists before the chapter
 * is written.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Com.Torvilio.Acupuncture_WCF;
using BplusDotNet;
using Newtonsoft.Json;
using WelnoLio.CoreBT.XLog;

namespace WelnoLio.CoreBT
{
    public class BPXACAcuOverViewChapterMgr
    {
        //----------- property
        static public string sPrefix = IDXCount.aObjPrefixList["AcuOverView"];

        /// <summary>
        /// Every method shares this list, and lookups see only what it holds. JsonFile2All assigns
        /// a new collection object, so references taken earlier stop tracking it.
        /// </summary>
        static public ObservableCollection<XACAcuOverViewChapter> aXACAcuOverViewChapterList = new ObservableCollection<XACAcuOverViewChapter>();

        //----------- all
        static public ObservableCollection<XACAcuOverViewChapter> LoadAll(bool fClear)
        {
            // Without fClear, loaded chapters are added after existing entries with no IDX check.
            // The as cast adds a null entry for any returned object that is not an
            // XACAcuOverViewChapter.
            if (fClear && aXACAcuOverViewChapterList != null) aXACAcuOverViewChapterList.Clear();
            if (aXACAcuOverViewChapterList == null) aXACAcuOverViewChapterList = new ObservableCollection<XACAcuOverViewChapter>();

            List<Object> aTmp = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix,
                typeof(XACAcuOverViewChapter));
            if (aTmp != null)
            {
                foreach (Object o in aTmp)
                {
                    aXACAcuOverViewChapterList.Add(o as XACAcuOverViewChapter);
                }
            }

            return aXACAcuOverViewChapterList;
        }
        // -- Find
        static public XACAcuOverViewChapter Find(int idx)
        {
            // Does a linear scan of the in-memory list for the first chapter with that IDX.
            // Returns null for an empty list or no match, even when the store has the chapter.
            if (aXACAcuOverViewChapterList == null || aXACAcuOverViewChapterList.Count <= 0) return null;

            foreach (XACAcuOverViewChapter o in aXACAcuOverViewChapterList)
            {
                if (o.IDX == idx) return o;
            }

            return null;
        }
        /// <summary>
        /// Returns null when the list is empty but an empty collection when nothing matches. The
        /// test is a case-sensitive, culture-aware substring check over five fields, so str "head"
        /// matches a name of "forehead". Each chapter is added at most once.
        /// </summary>
        static public ObservableCollection<XACAcuOverViewChapter> FindByStr(string str)
        {
            if (aXACAcuOverViewChapterList == null || aXACAcuOverViewChapterList.Count <= 0) return null;
            ObservableCollection<XACAcuOverViewChapter> aRet = new ObservableCollection<XACAcuOverViewChapter>();
            foreach (XACAcuOverViewChapter o in aXACAcuOverViewChapterList)
            {
                if (o.OverViewChapter.IndexOf(str) >= 0 ||
                    o.OverViewChapterName.IndexOf(str) >= 0 ||
                    o.OverViewChapterContent.IndexOf(str) >= 0 ||
                    o.OverViewChapterPictureFile.IndexOf(str) >= 0 ||
                    o.OverViewChapterVideoFile.IndexOf(str) >= 0)
                    aRet.Add(o);
            }
            return aRet;
        }
        /// <summary>
        /// Searches chapters in list order and returns the first section carrying the IDX. If
        /// sections in two chapters shared an IDX, only the one in the earlier chapter is found.
        /// </summary>
        static public XACAcuOverViewSection FindSection(int idx)
        {
            if (aXACAcuOverViewChapterList == null || aXACAcuOverViewChapterList.Count <= 0) return null;

            foreach (XACAcuOverViewChapter o in aXACAcuOverViewChapterList)
            {
                if (o.aAcuOverViewSection == null) continue;
                foreach (XACAcuOverViewSection s in o.aAcuOverViewSection)
                {
                    if (s.IDX == idx) return s;
                }
            }

            return null;
        }
        /// <summary>
        /// Goes two levels down, through each chapter's sections and then their subsections, and
        /// returns the first subsection whose IDX matches, or null.
        /// </summary>
        static public XACAcuOverViewSubSection FindSubSection(int idx)
        {
            if (aXACAcuOverViewChapterList == null || aXACAcuOverViewChapterList.Count <= 0) return null;

            foreach (XACAcuOverViewChapter o in aXACAcuOverViewChapterList)
            {
                if (o.aAcuOverViewSection == null) continue;
                foreach (XACAcuOverViewSection s in o.aAcuOverViewSection)
                {
                    if (s.aAcuOverViewSubSection == null) continue;
                    foreach (XACAcuOverViewSubSection ss in s.aAcuOverViewSubSection)
                    {
                        if (ss.IDX == idx) return ss;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Goes three levels down to parts. A null list at any level is skipped rather than ending
        /// the search, and null is returned when no part matches.
        /// </summary>
        static public XACAcuOverViewPart FindPart(int idx)
        {
            if (aXACAcuOverViewChapterList == null || aXACAcuOverViewChapterList.Count <= 0) return null;

            foreach (XACAcuOverViewChapter o in aXACAcuOverViewChapterList)
            {
                if (o.aAcuOverViewSection == null) continue;
                foreach (XACAcuOverViewSection s in o.aAcuOverViewSection)
                {
                    if (s.aAcuOverViewSubSection == null) continue;
                    foreach (XACAcuOverViewSubSection ss in s.aAcuOverViewSubSection)
                    {
                        if (ss.aAcuOverViewPart == null) continue;
                        foreach(XACAcuOverViewPart p in ss.aAcuOverViewPart)
                        {
                            if (p.IDX == idx) return p;
                        }
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Applies the same substring matching as FindByStr to the sections of every chapter, in
        /// chapter and then section order.
        /// </summary>
        static public ObservableCollection<XACAcuOverViewSection> FindSectionByStr(string str)
        {
            if (aXACAcuOverViewChapterList == null || aXACAcuOverViewChapterList.Count <= 0) return null;
            ObservableCollection<XACAcuOverViewSection> aRet = new ObservableCollection<XACAcuOverViewSection>();
            foreach (XACAcuOverViewChapter o in aXACAcuOverViewChapterList)
            {
                if (o.aAcuOverViewSection == null) continue;
                foreach (XACAcuOverViewSection s in o.aAcuOverViewSection)
                {
                    if (s.OverViewSection.IndexOf(str) >= 0 ||
                        s.OverViewSectionName.IndexOf(str) >= 0 ||
                        s.OverViewSectionContent.IndexOf(str) >= 0 ||
                        s.OverViewSectionPictureFile.IndexOf(str) >= 0 ||
                        s.OverViewSectionVideoFile.IndexOf(str) >= 0)
                        aRet.Add(s);
                }
            }
            return aRet;
        }
        /// <summary>
        /// Collects matching subsections from every section of every chapter, keeping tree order. A
        /// subsection is added once even if several of its fields match.
        /// </summary>
        static public ObservableCollection<XACAcuOverViewSubSection> FindSubSectionByStr(string str)
        {
            if (aXACAcuOverViewChapterList == null || aXACAcuOverViewChapterList.Count <= 0) return null;
            ObservableCollection<XACAcuOverViewSubSection> aRet = new ObservableCollection<XACAcuOverViewSubSection>();
            foreach (XACAcuOverViewChapter o in aXACAcuOverViewChapterList)
            {
                if (o.aAcuOverViewSection == null) continue;
                foreach (XACAcuOverViewSection s in o.aAcuOverViewSection)
                {
                    if (s.aAcuOverViewSubSection == null) continue;
                    foreach (XACAcuOverViewSubSection ss in s.aAcuOverViewSubSection)
                    {
                        if (ss.OverViewSubSection.IndexOf(str) >= 0 ||
                        ss.OverViewSubSectionName.IndexOf(str) >= 0 ||
                        ss.OverViewSubSectionContent.IndexOf(str) >= 0 ||
                        ss.OverViewSubSectionPictureFile.IndexOf(str) >= 0 ||
                        ss.OverViewSubSectionVideoFile.IndexOf(str) >= 0)
                            aRet.Add(ss);
                    }
                }
            }
            return aRet;
        }
        /// <summary>
        /// Parts match on OverViewPartTag rather than a field named after the level, along with
        /// name, content, picture file and video file.
        /// </summary>
        static public ObservableCollection<XACAcuOverViewPart> FindPartByStr(string str)
        {
            if (aXACAcuOverViewChapterList == null || aXACAcuOverViewChapterList.Count <= 0) return null;
            ObservableCollection<XACAcuOverViewPart> aRet = new ObservableCollection<XACAcuOverViewPart>();
            foreach (XACAcuOverViewChapter o in aXACAcuOverViewChapterList)
            {
                if (o.aAcuOverViewSection == null) continue;
                foreach (XACAcuOverViewSection s in o.aAcuOverViewSection)
                {
                    if (s.aAcuOverViewSubSection == null) continue;
                    foreach(XACAcuOverViewSubSection ss in s.aAcuOverViewSubSection)
                    {
                        if (ss.aAcuOverViewPart == null) continue;
                        foreach(XACAcuOverViewPart p in ss.aAcuOverViewPart)
                        {
                            if (p.OverViewPartTag.IndexOf(str) >= 0 ||
                        p.OverViewPartName.IndexOf(str) >= 0 ||
                        p.OverViewPartContent.IndexOf(str) >= 0 ||
                        p.OverViewPartPictureFile.IndexOf(str) >= 0 ||
                        p.OverViewPartVideoFile.IndexOf(str) >= 0)
                                aRet.Add(p);
                        }
                    }
                }
            }
            return aRet;
        }
        // -- Update
        static public Boolean Update(XACAcuOverViewChapter aXACAcuOverViewChapter)
        {
            if (aXACAcuOverViewChapter == null) return false;
            if (aXACAcuOverViewChapterList == null) aXACAcuOverViewChapterList = new ObservableCollection<XACAcuOverViewChapter>();

            // IDX at or below zero marks a new chapter: it gets a fresh id and is appended unless
            // the list already holds that same object.
            if (GetNextID(aXACAcuOverViewChapter))
            {
                if (!aXACAcuOverViewChapterList.Contains(aXACAcuOverViewChapter))
                    aXACAcuOverViewChapterList.Add(aXACAcuOverViewChapter);
                return true;
            }

            // A positive IDX replaces the first list entry with that IDX in place, keeping its
            // position. An IDX not in the list is appended, for example a chapter fetched with
            // GetDB.
            for (int i = 0; i < aXACAcuOverViewChapterList.Count; i++)
            {
                if (aXACAcuOverViewChapterList[i].IDX == aXACAcuOverViewChapter.IDX)
                {
                    aXACAcuOverViewChapterList[i] = aXACAcuOverViewChapter;
                    return true;
                }
            }
            aXACAcuOverViewChapterList.Add(aXACAcuOverViewChapter);

            return true;

        }
        /// <summary>
        /// Update runs first so a new chapter already has its IDX when the key is built. A chapter
        /// at IDX 0 with the counter at 3 becomes IDX 4 and is stored under sPrefix followed by
        /// "4". Returns the IDX after a successful write and -1 when PutObject reports failure.
        /// </summary>
        static public int Save(XACAcuOverViewChapter aHead)
        {
            if (Update(aHead))
            {
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead))
                    return aHead.IDX;
                else
                    return -1;
            }
            else
                return aHead.IDX;
        }
        /// <summary>
        /// Returns true only for a newly assigned id. With the counter at 10, IDX -1 becomes 11 and
        /// the counter is persisted as 11. IDX 20 moves the counter to 20 so the next new chapter
        /// gets 21, returning false. IDX 4 leaves everything as it is.
        /// </summary>
        static public Boolean GetNextID(XACAcuOverViewChapter a)
        {
            Boolean bUpdate = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nACAcuOverViewChapter++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nACAcuOverViewChapter;
                bUpdate = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nACAcuOverViewChapter)
            {
                BPAppMgr.idxCount.nACAcuOverViewChapter = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return bUpdate;
        }
        /// <summary>
        /// Writes every listed chapter through Save, so any chapter still at IDX 0 or below
        /// receives an id on the way.
        /// </summary>
        static public void SaveAll()
        {
            XLogMgr.Write("ACAcuOverViewChapterMgr: SaveAll: " + aXACAcuOverViewChapterList.Count.ToString());
            for (int i = 0; i < aXACAcuOverViewChapterList.Count; i++)
            {
                Save(aXACAcuOverViewChapterList[i]);
            }
        }
        /// <summary>
        /// Overwrites any existing file at sFile with the whole list as indented JSON.
        /// </summary>
        static public void All2JsonFile(string sFile)
        {
            XLogMgr.Write("ACAcuOverViewChapterMgr: All2JsonFile: " + aXACAcuOverViewChapterList.Count.ToString());

            StreamWriter sw = new StreamWriter(sFile);
            string sJson = JsonConvert.SerializeObject(aXACAcuOverViewChapterList, Formatting.Indented);
            sw.WriteLine(sJson);
            sw.Close();
        }
        /// <summary>
        /// The first log shows the count before loading. The list is then replaced wholesale rather
        /// than merged, and CheckData runs over the new list before the final count is logged.
        /// </summary>
        static public void JsonFile2All(string sFile)
        {
            XLogMgr.Write("ACAcuOverViewChapterMgr: JsonFile2All: " + aXACAcuOverViewChapterList.Count.ToString());

            string sJson = File.ReadAllText(sFile);
            aXACAcuOverViewChapterList = JsonConvert.DeserializeObject<ObservableCollection<XACAcuOverViewChapter>>(sJson);
            XACAcuOverViewChapter.CheckData(sFile, aXACAcuOverViewChapterList, true);
            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXACAcuOverViewChapterList.Count);
        }
        /// <summary>
        /// Reads one chapter directly from the store, leaving the list unchanged. The as cast gives
        /// null when nothing or an object of another type comes back.
        /// </summary>
        static public XACAcuOverViewChapter GetDB(int idx)
        {
            Object o = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XACAcuOverViewChapter));
            return o as XACAcuOverViewChapter;
        }

        /// <summary>
        /// Works only from the in-memory list, so an id absent there is not removed from the store.
        /// With fDB false the stored chapter stays and reappears on the next LoadAll.
        /// </summary>
        static public void Delete(int idx, Boolean fDB)
        {
            XACAcuOverViewChapter o = Find(idx);
            if (o != null)
            {
                aXACAcuOverViewChapterList.Remove(o);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + o.IDX.ToString());
                }
            }
        }

    }
}
