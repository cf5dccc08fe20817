/*
 * Keeps one static, shared collection of XACAcuCureTypeChapter objects in step with the
 * BPAppMgr.bpt store and with JSON files. LoadAll fills it by scanning the store for keys starting
 * with sPrefix, and Save and SaveAll write each chapter back under sPrefix plus its IDX.
 * All2JsonFile and JsonFile2All exchange the whole collection with a file. Lookups by IDX and
 * substring searches run only over the in-memory collection, reaching sections through each
 * chapter's aAcuCureTypeSection list. New chapter ids come from
 * BPAppMgr.idxCount.nACAcuCureTypeChapter, which GetNextID raises and persists before the chapter
 * itself is written.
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
    public class BPXACAcuCureTypeChapterMgr
    {
        //----------- property
        static public string sPrefix = IDXCount.aObjPrefixList["AcuCureType"];

        /// <summary>
        /// Every method reads and writes this one list. JsonFile2All assigns a new collection
        /// object, so a reference kept from an earlier LoadAll no longer follows later changes.
        /// </summary>
        static public ObservableCollection<XACAcuCureTypeChapter> aXACAcuCureTypeChapterList = new ObservableCollection<XACAcuCureTypeChapter>();

        //----------- all
        static public ObservableCollection<XACAcuCureTypeChapter> LoadAll(bool fClear)
        {
            // With fClear false, stored chapters are appended after whatever the list already
            // holds, with no IDX check, so loading twice without clearing lists each stored
            // chapter twice.
            if (fClear && aXACAcuCureTypeChapterList != null) aXACAcuCureTypeChapterList.Clear();
            if (aXACAcuCureTypeChapterList == null) aXACAcuCureTypeChapterList = new ObservableCollection<XACAcuCureTypeChapter>();

            List<Object> aTmp = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix,
                typeof(XACAcuCureTypeChapter));
            if (aTmp != null)
            {
                foreach (Object o in aTmp)
                {
                    aXACAcuCureTypeChapterList.Add(o as XACAcuCureTypeChapter);
                }
            }

            return aXACAcuCureTypeChapterList;
        }
        // -- Find
        static public XACAcuCureTypeChapter Find(int idx)
        {
            // Scans only the in-memory list and returns the first chapter whose IDX matches. It
            // returns null when the list is empty or nothing matches, even if the store holds that
            // id.
            if (aXACAcuCureTypeChapterList == null || aXACAcuCureTypeChapterList.Count <= 0) return null;

            foreach (XACAcuCureTypeChapter o in aXACAcuCureTypeChapterList)
            {
                if (o.IDX == idx) return o;
            }

            return null;
        }
        /// <summary>
        /// Searches the section lists of all chapters in order, skipping chapters whose list is
        /// null, and returns the first section with a matching IDX, or null.
        /// </summary>
        static public XACAcuCureTypeSection FindSection(int idx)
        {
            if (aXACAcuCureTypeChapterList == null || aXACAcuCureTypeChapterList.Count <= 0) return null;

            foreach(XACAcuCureTypeChapter o in aXACAcuCureTypeChapterList)
            {
                if (o.aAcuCureTypeSection == null) continue;
                foreach(XACAcuCureTypeSection s in o.aAcuCureTypeSection)
                {
                    if (s.IDX == idx) return s;
                }
            }

            return null;
        }
        /// <summary>
        /// Returns null for an empty list but an empty collection when nothing matches. IndexOf is
        /// a case-sensitive, culture-aware substring test, so str "ab" selects a chapter named
        /// "cabin". A chapter is added once even when several of its fields match.
        /// </summary>
        static public ObservableCollection<XACAcuCureTypeChapter> FindByStr(string str)
        {
            if (aXACAcuCureTypeChapterList == null || aXACAcuCureTypeChapterList.Count <= 0) return null;
            ObservableCollection<XACAcuCureTypeChapter> aRet = new ObservableCollection<XACAcuCureTypeChapter>();
            foreach (XACAcuCureTypeChapter o in aXACAcuCureTypeChapterList)
            {
                if (o.CureTypeChapter.IndexOf(str) >= 0 ||
                    o.CureTypeChapterName.IndexOf(str) >= 0 ||
                    o.CureTypeChapterContent.IndexOf(str) >= 0 ||
                    o.CureTypeChapterPictureFile.IndexOf(str) >= 0 ||
                    o.CureTypeChapterVideoFile.IndexOf(str) >= 0)
                    aRet.Add(o);
            }
            return aRet;
        }
        /// <summary>
        /// Applies the same five-field matching as FindByStr to sections, collected in chapter
        /// order and then section order.
        /// </summary>
        static public ObservableCollection<XACAcuCureTypeSection> FindSectionByStr(string str)
        {
            if (aXACAcuCureTypeChapterList == null || aXACAcuCureTypeChapterList.Count <= 0) return null;
            ObservableCollection<XACAcuCureTypeSection> aRet = new ObservableCollection<XACAcuCureTypeSection>();
            foreach (XACAcuCureTypeChapter o in aXACAcuCureTypeChapterList)
            {
                if (o.aAcuCureTypeSection == null) continue;
                foreach (XACAcuCureTypeSection s in o.aAcuCureTypeSection)
                {
                    if (s.CureTypeSection.IndexOf(str) >= 0 ||
                        s.CureTypeSectionName.IndexOf(str) >= 0 ||
                        s.CureTypeSectionContent.IndexOf(str) >= 0 ||
                        s.CureTypeSectionPictureFile.IndexOf(str) >= 0 ||
                        s.CureTypeSectionVideoFile.IndexOf(str) >= 0)
                        aRet.Add(s);
                }
            }
            return aRet;
        }
        // -- Update
        static public Boolean Update(XACAcuCureTypeChapter aXACAcuCureTypeChapter)
        {
            if (aXACAcuCureTypeChapter == null) return false;
            if (aXACAcuCureTypeChapterList == null) aXACAcuCureTypeChapterList = new ObservableCollection<XACAcuCureTypeChapter>();

            // A chapter with IDX at or below zero is taken as new: it gets the next id and is
            // appended, unless it is already in the list, without searching for a match.
            if (GetNextID(aXACAcuCureTypeChapter))
            {
                if (!aXACAcuCureTypeChapterList.Contains(aXACAcuCureTypeChapter))
                    aXACAcuCureTypeChapterList.Add(aXACAcuCureTypeChapter);
                return true;
            }

            for (int i = 0; i < aXACAcuCureTypeChapterList.Count; i++)
            {
                // A positive IDX replaces the first entry holding that IDX in place. An IDX not
                // yet in the list, such as a chapter read back by GetDB, is appended.
                if (aXACAcuCureTypeChapterList[i].IDX == aXACAcuCureTypeChapter.IDX)
                {
                    aXACAcuCureTypeChapterList[i] = aXACAcuCureTypeChapter;
                    return true;
                }
            }
            aXACAcuCureTypeChapterList.Add(aXACAcuCureTypeChapter);

            return true;

        }
        /// <summary>
        /// Update runs first so a new chapter has its IDX before the key is built. For example, a
        /// chapter at IDX 0 with the counter at 7 is stored under sPrefix followed by "8". Returns
        /// the IDX after a successful write and -1 when PutObject reports failure.
        /// </summary>
        static public int Save(XACAcuCureTypeChapter aHead)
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
        /// Returns true only when it assigned a new id. With the counter at 8, IDX 0 raises it to
        /// 9, persists it and sets IDX to 9. IDX 12 lifts the counter to 12, so the next new
        /// chapter gets 13, and returns false. IDX 5 changes nothing.
        /// </summary>
        static public Boolean GetNextID(XACAcuCureTypeChapter a)
        {
            Boolean bUpdate = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nACAcuCureTypeChapter++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nACAcuCureTypeChapter;
                bUpdate = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nACAcuCureTypeChapter)
            {
                BPAppMgr.idxCount.nACAcuCureTypeChapter = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return bUpdate;
        }
        /// <summary>
        /// Goes through Save, so chapters still at IDX 0 or below receive ids as they are written.
        /// </summary>
        static public void SaveAll()
        {
            XLogMgr.Write("ACAcuCureTypeChapterMgr: SaveAll: " + aXACAcuCureTypeChapterList.Count.ToString());
            for (int i = 0; i < aXACAcuCureTypeChapterList.Count; i++)
            {
                Save(aXACAcuCureTypeChapterList[i]);
            }
        }
        /// <summary>
        /// StreamWriter on a path overwrites any existing file with the indented JSON of the whole
        /// list.
        /// </summary>
        static public void All2JsonFile(string sFile)
        {
            XLogMgr.Write("ACAcuCureTypeChapterMgr: All2JsonFile: " + aXACAcuCureTypeChapterList.Count.ToString());

            StreamWriter sw = new StreamWriter(sFile);
            string sJson = JsonConvert.SerializeObject(aXACAcuCureTypeChapterList, Formatting.Indented);
            sw.WriteLine(sJson);
            sw.Close();
        }
        /// <summary>
        /// The first log line shows the count before loading. The list is then replaced rather than
        /// merged, and CheckData runs over the new list before the new count is logged.
        /// </summary>
        static public void JsonFile2All(string sFile)
        {
            XLogMgr.Write("ACAcuCureTypeChapterMgr: JsonFile2All: " + aXACAcuCureTypeChapterList.Count.ToString());

            string sJson = File.ReadAllText(sFile);
            aXACAcuCureTypeChapterList = JsonConvert.DeserializeObject<ObservableCollection<XACAcuCureTypeChapter>>(sJson);
            XACAcuCureTypeChapter.CheckData(sFile, aXACAcuCureTypeChapterList, true);
            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXACAcuCureTypeChapterList.Count);
        }
        /// <summary>
        /// Reads one chapter straight from the store without touching the list. The as cast yields
        /// null when the result is null or of another type.
        /// </summary>
        static public XACAcuCureTypeChapter GetDB(int idx)
        {
            Object o = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XACAcuCureTypeChapter));
            return o as XACAcuCureTypeChapter;
        }

        /// <summary>
        /// Only chapters present in the list are deleted, so an id held only in the store stays
        /// there. With fDB false the stored copy remains and returns on the next LoadAll.
        /// </summary>
        static public void Delete(int idx, Boolean fDB)
        {
            XACAcuCureTypeChapter o = Find(idx);
            if (o != null)
            {
                aXACAcuCureTypeChapterList.Remove(o);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + o.IDX.ToString());
                }
            }
        }

    }
}
