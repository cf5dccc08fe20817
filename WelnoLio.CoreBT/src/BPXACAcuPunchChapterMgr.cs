/*
 * Keeps acupuncture chapters in one static, shared ObservableCollection and moves them between
 * that list and a key-value store through BPTreeBase, with each chapter stored under sPrefix
 * followed by its IDX. Lookups walk the nested chain chapter, section, subsection, part, subpart,
 * point, either by IDX (first match) or by substring over text fields (every match). Writes go
 * through Save, which calls Update, which calls GetNextID to assign or track IDX values against
 * the counter in BPAppMgr.idxCount; the counter is stored again each time it changes. The Find
 * methods only search the in-memory list, so they see nothing until LoadAll, Update or
 * JsonFile2All has filled it.
 */
using WelnoLio.CoreBT.XLog;
using Com.Torvilio.Acupuncture_WCF;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace WelnoLio.CoreBT
{
    /// <summary>
    /// Every member is static, so all callers share one list, one prefix and one IDX counter, and
    /// nothing is held per instance.
    /// </summary>
    public class BPXACAcuPunchChapterMgr
    {

        /// <summary>
        /// Read once when the type initializes. Store keys are this prefix followed by the decimal
        /// IDX, so chapter 7 is stored under sPrefix + "7", and GetDB, Save and Delete all build
        /// keys this way.
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["AcuPunch"];
        /// <summary>
        /// JsonFile2All assigns a new collection to this field, so a reference taken earlier from
        /// LoadAll keeps pointing at the old list after an import.
        /// </summary>
        public static ObservableCollection<XACAcuPunchChapter> aXACAcuPunchChapterList = new ObservableCollection<XACAcuPunchChapter>();

        /// <summary>
        /// Returns the shared collection itself, not a copy. With fClear false, stored chapters are
        /// appended after the existing entries, so calling this twice without clearing lists each
        /// stored chapter twice.
        /// </summary>
        public static ObservableCollection<XACAcuPunchChapter> LoadAll(bool fClear)
        {
            if (fClear && aXACAcuPunchChapterList != null)
                aXACAcuPunchChapterList.Clear();
            if (aXACAcuPunchChapterList == null)
                aXACAcuPunchChapterList = new ObservableCollection<XACAcuPunchChapter>();

            // Fetches every object stored under the chapter prefix. A null result leaves the list
            // as it was, which is empty after a clearing call.
            List<object> res = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XACAcuPunchChapter));
            if (res != null)
            {
                foreach (Object obj in res)
                {
                    aXACAcuPunchChapterList.Add(obj as XACAcuPunchChapter);
                }
            }

            return aXACAcuPunchChapterList;
        }

        //===================================================================================================
        public static XACAcuPunchChapter Find(int idx)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                if (aHead.IDX == idx)
                    return aHead;
            }

            return null;
        }
        /// <summary>
        /// Searches depth-first in list order, and chapters with a null section collection are
        /// skipped. If two chapters hold sections with the same IDX, the one under the earlier
        /// chapter is returned.
        /// </summary>
        public static XACAcuPunchSection FindSection(int idx)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                if (aHead.aAcuPunchSection == null)
                    continue;
                foreach (XACAcuPunchSection aSection in aHead.aAcuPunchSection)
                {
                    if (aSection.IDX == idx)
                        return aSection;
                }
            }

            return null;
        }
        /// <summary>
        /// Same walk one level deeper. A null collection at either level skips that branch rather
        /// than stopping the search.
        /// </summary>
        public static XACAcuPunchSubSection FindSubSection(int idx)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                if (aHead.aAcuPunchSection == null)
                    continue;
                foreach (XACAcuPunchSection aSection in aHead.aAcuPunchSection)
                {
                    if (aSection.aAcuPunchSubSection == null)
                        continue;
                    foreach (XACAcuPunchSubSection aSubSection in aSection.aAcuPunchSubSection)
                    {
                        if (aSubSection.IDX == idx)
                            return aSubSection;
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Goes four levels down. The first part with a matching IDX in chapter, section,
        /// subsection order wins.
        /// </summary>
        public static XACAcuPunchPart FindPart(int idx)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                if (aHead.aAcuPunchSection == null)
                    continue;
                foreach (XACAcuPunchSection aSection in aHead.aAcuPunchSection)
                {
                    if (aSection.aAcuPunchSubSection == null)
                        continue;
                    foreach (XACAcuPunchSubSection aSubSection in aSection.aAcuPunchSubSection)
                    {
                        if (aSubSection.aAcuPunchPart == null)
                            continue;
                        foreach (XACAcuPunchPart aPart in aSubSection.aAcuPunchPart)
                        {
                            if (aPart.IDX == idx)
                                return aPart;
                        }
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Like FindPart with one more level. Each level checks for a null child collection before
        /// iterating it.
        /// </summary>
        public static XACAcuPunchSubPart FindSubPart(int idx)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                if (aHead.aAcuPunchSection == null)
                    continue;
                foreach (XACAcuPunchSection aSection in aHead.aAcuPunchSection)
                {
                    if (aSection.aAcuPunchSubSection == null)
                        continue;
                    foreach (XACAcuPunchSubSection aSubSection in aSection.aAcuPunchSubSection)
                    {
                        if (aSubSection.aAcuPunchPart == null)
                            continue;
                        foreach (XACAcuPunchPart aPart in aSubSection.aAcuPunchPart)
                        {
                            if (aPart.aAcuPunchSubPart == null)
                                continue;
                            foreach (XACAcuPunchSubPart aSubPart in aPart.aAcuPunchSubPart)
                            {
                                if (aSubPart.IDX == idx)
                                    return aSubPart;
                            }
                        }
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Walks all six levels, so the cost grows with the total number of nodes in the tree. A
        /// point nested under a null collection at any level cannot be found.
        /// </summary>
        public static XACAcuPunchPoint FindPoint(int idx)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                if (aHead.aAcuPunchSection == null)
                    continue;
                foreach (XACAcuPunchSection aSection in aHead.aAcuPunchSection)
                {
                    if (aSection.aAcuPunchSubSection == null)
                        continue;
                    foreach (XACAcuPunchSubSection aSubSection in aSection.aAcuPunchSubSection)
                    {
                        if (aSubSection.aAcuPunchPart == null)
                            continue;
                        foreach (XACAcuPunchPart aPart in aSubSection.aAcuPunchPart)
                        {
                            if (aPart.aAcuPunchSubPart == null)
                                continue;
                            foreach (XACAcuPunchSubPart aSubPart in aPart.aAcuPunchSubPart)
                            {
                                if (aSubPart.aAcuPunchPoint == null)
                                    continue;
                                foreach (XACAcuPunchPoint aPoint in aSubPart.aAcuPunchPoint)
                                {
                                    if (aPoint.IDX == idx)
                                        return aPoint;
                                }
                            }
                        }
                    }
                }
            }

            return null;
        }
        /// <summary>
        /// Matching uses string.IndexOf(string), which is case-sensitive and culture-aware. An
        /// empty str matches every chapter, because IndexOf of an empty string returns 0. Every
        /// field tested is dereferenced directly, so each needs to be non-null. Returns null when
        /// the list is empty but an empty collection when nothing matches, so callers have to
        /// handle both.
        /// </summary>
        public static ObservableCollection<XACAcuPunchChapter> FindByStr(string str)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            ObservableCollection<XACAcuPunchChapter> objs = new ObservableCollection<XACAcuPunchChapter>();
            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                // The five tests are joined with ||, so a chapter is added at most once even when
                // several fields contain str.
                if (aHead.PunchChapter.IndexOf(str) >= 0 || aHead.PunchChapterName.IndexOf(str) >= 0 ||
                    aHead.PunchChapterContent.IndexOf(str) >= 0 || aHead.PunchChapterPictureFile.IndexOf(str) >= 0 || aHead.PunchChapterVideoFile.IndexOf(str) >= 0)
                    objs.Add(aHead);
            }

            return objs;
        }
        /// <summary>
        /// Collects matching sections from every chapter in list order. The same null and
        /// empty-string rules as FindByStr apply.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSection> FindSectionByStr(string str)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            ObservableCollection<XACAcuPunchSection> objs = new ObservableCollection<XACAcuPunchSection>();
            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                if (aHead.aAcuPunchSection == null)
                    continue;
                foreach (XACAcuPunchSection aSection in aHead.aAcuPunchSection)
                {
                    // Matching stops at the section level, so text in the section's subsections is
                    // not searched here.
                    if (aSection.PunchSection.IndexOf(str) >= 0 || aSection.PunchSectionName.IndexOf(str) >= 0 ||
                        aSection.PunchSectionContent.IndexOf(str) >= 0 || aSection.PunchSectionPictureFile.IndexOf(str) >= 0 || aSection.PunchSectionVideoFile.IndexOf(str) >= 0)
                        objs.Add(aSection);
                }
            }

            return objs;
        }
        /// <summary>
        /// Returns every subsection whose own five text fields contain str, skipping branches with
        /// null child collections.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSubSection> FindSubSectionByStr(string str)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            ObservableCollection<XACAcuPunchSubSection> objs = new ObservableCollection<XACAcuPunchSubSection>();
            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                if (aHead.aAcuPunchSection == null)
                    continue;
                foreach (XACAcuPunchSection aSection in aHead.aAcuPunchSection)
                {
                    if (aSection.aAcuPunchSubSection == null)
                        continue;
                    foreach (XACAcuPunchSubSection aSubSection in aSection.aAcuPunchSubSection)
                    {
                        if (aSubSection.PunchSubSection.IndexOf(str) >= 0 || aSubSection.PunchSubSectionName.IndexOf(str) >= 0 ||
                            aSubSection.PunchSubSectionContent.IndexOf(str) >= 0 || aSubSection.PunchSubSectionPictureFile.IndexOf(str) >= 0 || aSubSection.PunchSubSectionVideoFile.IndexOf(str) >= 0)
                            objs.Add(aSubSection);
                    }
                }
            }

            return objs;
        }
        /// <summary>
        /// Part-level text search. The sequence field PunchPartSeq is matched as a substring, not
        /// as an exact value, so "1" also matches "10" and "21".
        /// </summary>
        public static ObservableCollection<XACAcuPunchPart> FindPartByStr(string str)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            ObservableCollection<XACAcuPunchPart> objs = new ObservableCollection<XACAcuPunchPart>();
            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                if (aHead.aAcuPunchSection == null)
                    continue;
                foreach (XACAcuPunchSection aSection in aHead.aAcuPunchSection)
                {
                    if (aSection.aAcuPunchSubSection == null)
                        continue;
                    foreach (XACAcuPunchSubSection aSubSection in aSection.aAcuPunchSubSection)
                    {
                        if (aSubSection.aAcuPunchPart == null)
                            continue;
                        foreach (XACAcuPunchPart aPart in aSubSection.aAcuPunchPart)
                        {
                            if (aPart.PunchPartSeq.IndexOf(str) >= 0 || aPart.PunchPartName.IndexOf(str) >= 0 ||
                                aPart.PunchPartContent.IndexOf(str) >= 0 || aPart.PunchPartPictureFile.IndexOf(str) >= 0 || aPart.PunchPartVideoFile.IndexOf(str) >= 0)
                                objs.Add(aPart);
                        }
                    }
                }
            }

            return objs;
        }
        /// <summary>
        /// Subpart-level text search, following the same traversal and the same null-handling as
        /// FindPartByStr.
        /// </summary>
        public static ObservableCollection<XACAcuPunchSubPart> FindSubPartByStr(string str)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            ObservableCollection<XACAcuPunchSubPart> objs = new ObservableCollection<XACAcuPunchSubPart>();
            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                if (aHead.aAcuPunchSection == null)
                    continue;
                foreach (XACAcuPunchSection aSection in aHead.aAcuPunchSection)
                {
                    if (aSection.aAcuPunchSubSection == null)
                        continue;
                    foreach (XACAcuPunchSubSection aSubSection in aSection.aAcuPunchSubSection)
                    {
                        if (aSubSection.aAcuPunchPart == null)
                            continue;
                        foreach (XACAcuPunchPart aPart in aSubSection.aAcuPunchPart)
                        {
                            if (aPart.aAcuPunchSubPart == null)
                                continue;
                            foreach (XACAcuPunchSubPart aSubPart in aPart.aAcuPunchSubPart)
                            {
                                if (aSubPart.PunchSubPartSeq.IndexOf(str) >= 0 || aSubPart.PunchSubPartName.IndexOf(str) >= 0 ||
                                    aSubPart.PunchSubPartContent.IndexOf(str) >= 0 || aSubPart.PunchSubPartPictureFile.IndexOf(str) >= 0 || aSubPart.PunchSubPartVideoFile.IndexOf(str) >= 0)
                                    objs.Add(aSubPart);
                            }
                        }
                    }
                }
            }

            return objs;
        }
        /// <summary>
        /// Searches 17 string fields of each point. As at the other levels, each point is added at
        /// most once however many fields match.
        /// </summary>
        public static ObservableCollection<XACAcuPunchPoint> FindPointByStr(string str)
        {
            if (aXACAcuPunchChapterList == null || aXACAcuPunchChapterList.Count <= 0)
                return null;

            ObservableCollection<XACAcuPunchPoint> objs = new ObservableCollection<XACAcuPunchPoint>();
            foreach (XACAcuPunchChapter aHead in aXACAcuPunchChapterList)
            {
                if (aHead.aAcuPunchSection == null)
                    continue;
                foreach (XACAcuPunchSection aSection in aHead.aAcuPunchSection)
                {
                    if (aSection.aAcuPunchSubSection == null)
                        continue;
                    foreach (XACAcuPunchSubSection aSubSection in aSection.aAcuPunchSubSection)
                    {
                        if (aSubSection.aAcuPunchPart == null)
                            continue;
                        foreach (XACAcuPunchPart aPart in aSubSection.aAcuPunchPart)
                        {
                            if (aPart.aAcuPunchSubPart == null)
                                continue;
                            foreach (XACAcuPunchSubPart aSubPart in aPart.aAcuPunchSubPart)
                            {
                                if (aSubPart.aAcuPunchPoint == null)
                                    continue;
                                foreach (XACAcuPunchPoint aPoint in aSubPart.aAcuPunchPoint)
                                {
                                    if (aPoint.PunchPointSeq.IndexOf(str) >= 0 || aPoint.PPCode.IndexOf(str) >= 0 || aPoint.PPName.IndexOf(str) >= 0 ||
                                        aPoint.PPProunce.IndexOf(str) >= 0 || aPoint.PPNameFrom.IndexOf(str) >= 0 || aPoint.PPOtherName.IndexOf(str) >= 0 || aPoint.PPNameNote.IndexOf(str) >= 0 || aPoint.PPFixPoint.IndexOf(str) >= 0 ||
                                        aPoint.PPPartialAu.IndexOf(str) >= 0 || aPoint.PPFunction.IndexOf(str) >= 0 || aPoint.PPMainCure.IndexOf(str) >= 0 || aPoint.PPMethod.IndexOf(str) >= 0 ||
                                        aPoint.PPPair.IndexOf(str) >= 0 || aPoint.PPDocNote.IndexOf(str) >= 0 || aPoint.PPNote.IndexOf(str) >= 0 ||
                                        aPoint.PPPictureFile.IndexOf(str) >= 0 || aPoint.PPVideoFile.IndexOf(str) >= 0)
                                        objs.Add(aPoint);
                                }
                            }
                        }
                    }
                }
            }

            return objs;
        }

        //===================================================================================================
        public static bool Update(XACAcuPunchChapter aXACAcuPunchChapter)
        {
            if (aXACAcuPunchChapter == null)
                return false;

            // The list can be null after JsonFile2All deserializes empty JSON, so it is rebuilt
            // here before use.
            if (aXACAcuPunchChapterList == null)
                aXACAcuPunchChapterList = new ObservableCollection<XACAcuPunchChapter>();

            // A true result means a fresh IDX was just assigned, so no other list entry can share
            // it and the chapter is appended unless this same object is already in the list.
            if (GetNextID(aXACAcuPunchChapter))
            {
                if (!aXACAcuPunchChapterList.Contains(aXACAcuPunchChapter))
                    aXACAcuPunchChapterList.Add(aXACAcuPunchChapter);
                return true;
            }
            else
            {
                // Matching is by IDX, not by reference, so a different object carrying an existing
                // IDX takes over that entry's slot and keeps its position in the list.
                for (int i = 0; i < aXACAcuPunchChapterList.Count; i++)
                {
                    if (aXACAcuPunchChapterList[i].IDX == aXACAcuPunchChapter.IDX)
                    {
                        aXACAcuPunchChapterList[i] = aXACAcuPunchChapter;
                        return true;
                    }
                }
                // An IDX already assigned but absent from the list, for example a chapter read
                // through GetDB, is appended rather than dropped.
                aXACAcuPunchChapterList.Add(aXACAcuPunchChapter);
                return true;
            }
        }
        /// <summary>
        /// Returns the IDX after a successful write, or -1 when PutObject reports failure. The
        /// in-memory list has already been changed by then, so after -1 the list and the store can
        /// differ.
        /// </summary>
        public static int Save(XACAcuPunchChapter aHead)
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
        /// IDX 0 or below counts as unassigned. The counter is incremented and stored before the
        /// object receives its new value, so two consecutive new chapters get consecutive IDX
        /// values. A larger explicit IDX only raises the counter, and the method then returns
        /// false.
        /// </summary>
        public static bool GetNextID(XACAcuPunchChapter aObj)
        {
            bool fRet = false;
            if (aObj.IDX <= 0)
            {
                BPAppMgr.idxCount.nACAcuPunchChapter++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                aObj.IDX = BPAppMgr.idxCount.nACAcuPunchChapter;
                fRet = true;
            }
            else if (aObj.IDX > BPAppMgr.idxCount.nACAcuPunchChapter)
            {
                // Raising the counter to an imported IDX keeps a later new chapter from being
                // given a number that is already in use.
                BPAppMgr.idxCount.nACAcuPunchChapter = aObj.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return fRet;
        }
        /// <summary>
        /// Saves each chapter separately and ignores the result of each Save, so a failed write is
        /// not reported. Entries with IDX 0 or below receive fresh IDX values along the way.
        /// </summary>
        public static void SaveAll()
        {
            XLogMgr.Write("ACAcuPunchChapterMgr: SaveAll: " + aXACAcuPunchChapterList.Count.ToString());
            // Update replaces the same object in place, so Count does not change during this loop.
            for (int i = 0; i < aXACAcuPunchChapterList.Count; i++)
            {
                Save(aXACAcuPunchChapterList[i]);
            }
        }

        /// <summary>
        /// StreamWriter(path) creates the file or overwrites an existing one, and writes UTF-8 by
        /// default. The whole list, including nested collections, is serialized as one indented
        /// JSON array followed by a newline.
        /// </summary>
        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("ACAcuPunchChapterMgr: All2JsonFile: " + aXACAcuPunchChapterList.Count.ToString());
            StreamWriter writer = new StreamWriter(sFile);
            string output = JsonConvert.SerializeObject(aXACAcuPunchChapterList, Formatting.Indented);
            writer.WriteLine(output);
            writer.Close();
        }
        /// <summary>
        /// Replaces the shared list with a new collection rather than merging into it, and writes
        /// nothing to the store. The imported IDX values do not touch the counter until Save or
        /// SaveAll passes them through GetNextID.
        /// </summary>
        public static void JsonFile2All(string sFile)
        {
            // Logs the count of the list that is about to be replaced, not the count that will be
            // loaded.
            XLogMgr.Write("ACAcuPunchChapterMgr: JsonFile2All: " + aXACAcuPunchChapterList.Count.ToString());
            string sJson = File.ReadAllText(sFile);
            aXACAcuPunchChapterList = JsonConvert.DeserializeObject<ObservableCollection<XACAcuPunchChapter>>(sJson);
            // Runs after the list is replaced, so CheckData sees the imported data together with
            // the file name it came from.
            XACAcuPunchChapter.CheckData(sFile, aXACAcuPunchChapterList, true);
            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXACAcuPunchChapterList.Count);
        }
        /// <summary>
        /// Reads straight from the store, neither reading nor updating the in-memory list. Returns
        /// null when no object is stored under the key or when it is not an XACAcuPunchChapter.
        /// </summary>
        public static XACAcuPunchChapter GetDB(int idx)
        {
            Object obj;
            obj = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XACAcuPunchChapter));

            return obj as XACAcuPunchChapter;
        }

        /// <summary>
        /// Looks the chapter up in memory only. If it is not in the list, nothing is removed from
        /// the store even when fDB is true. With fDB false the stored copy remains, so a later
        /// LoadAll brings it back. The IDX counter is not lowered, so deleted IDX values are not
        /// handed out again.
        /// </summary>
        public static void Delete(int idx, bool fDB)
        {
            XACAcuPunchChapter aHead = Find(idx);
            if (aHead != null)
            {
                aXACAcuPunchChapterList.Remove(aHead);
                if (fDB)
                {
                    // Builds the key from the found chapter's IDX, which equals idx because Find
                    // matched on it.
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString());
                }
            }
        }
    }
}
