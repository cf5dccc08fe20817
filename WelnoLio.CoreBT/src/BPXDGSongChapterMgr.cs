/*
 * Holds a static, observable cache of song chapters, each carrying drug and summary lists, and
 * mirrors it to the store behind BPTreeBase under sPrefix plus the chapter IDX. LoadAll fills the
 * cache. Save routes a chapter through Update and GetNextID, which assigns IDs from
 * BPAppMgr.idxCount, before writing it. The Find methods look up chapters, drugs or summaries by
 * IDX, and the ByStr methods gather every item whose text fields contain a search string. This
 * class stores and numbers only whole chapters; drugs and summaries are reached through them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using System.Xml.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;

using System.IO;
using System.Windows;

using Newtonsoft.Json;

using System.Collections.Specialized;  // add for class NameValueCollection


using WelnoLio.CoreBT.XLog;

using Com.Torvilio.Song_WCF;

namespace WelnoLio.CoreBT
{
    public class BPXDGSongChapterMgr
    {

        //系統中常用的變數
        public static string sPrefix = IDXCount.aObjPrefixList["Song"];

        public static ObservableCollection<XDGSongChapter> aXDGSongChapterList = new ObservableCollection<XDGSongChapter>();
        /// <summary>
        /// With fClear false, stored chapters are appended to the existing cache, so a repeat call
        /// lists each one twice. The cache itself is returned.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> LoadAll(bool fClear)
        {
            if (fClear && aXDGSongChapterList != null) aXDGSongChapterList.Clear();
            if (aXDGSongChapterList == null) aXDGSongChapterList = new ObservableCollection<XDGSongChapter>();

            List<object> aObj = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XDGSongChapter));
            if (aObj != null)
            {
                foreach (object o in aObj)
                {
                    aXDGSongChapterList.Add(o as XDGSongChapter);
                }
            }
            return aXDGSongChapterList;
        }

        /// <summary>
        /// Looks only in the cache. Returns null on an empty cache or when nothing matches.
        /// </summary>
        public static XDGSongChapter Find(int idx)
        {
            if (aXDGSongChapterList == null || aXDGSongChapterList.Count <= 0) return null;
            foreach (XDGSongChapter m in aXDGSongChapterList)
            {
                if (m.IDX == idx) return m;
            }
            return null;
        }

        /// <summary>
        /// Returns the first drug with that IDX across all chapters, in cache order. A chapter
        /// whose drug list is null is skipped.
        /// </summary>
        public static XDGSongDrug FindDrug(int idx)
        {
            if (aXDGSongChapterList == null || aXDGSongChapterList.Count <= 0) return null;
            foreach (XDGSongChapter c in aXDGSongChapterList)
            {
                if (c.aSongDrug == null) continue;
                foreach (XDGSongDrug m in c.aSongDrug)
                {
                    if (m.IDX == idx) return m;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first summary with that IDX across all chapters. A chapter is skipped when
        /// its summary list is null.
        /// </summary>
        public static XDGSongSummary FindSummary(int idx)
        {
            if (aXDGSongChapterList == null || aXDGSongChapterList.Count <= 0) return null;
            foreach (XDGSongChapter c in aXDGSongChapterList)
            {
                if (c.aSongSummary == null) continue;
                foreach (XDGSongSummary m in c.aSongSummary)
                {
                    if (m.IDX == idx) return m;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns every chapter whose text in any of the six listed fields contains the search
        /// text, by case-sensitive substring match. An empty search string matches all chapters.
        /// Returns null when the cache is empty, and otherwise a new collection, which may be
        /// empty.
        /// </summary>
        public static ObservableCollection<XDGSongChapter> FindByStr(string str)
        {
            if (aXDGSongChapterList == null || aXDGSongChapterList.Count <= 0) return null;
            ObservableCollection<XDGSongChapter> aXDGSongChapterFind = new ObservableCollection<XDGSongChapter>();
            foreach (XDGSongChapter m in aXDGSongChapterList)
            {
                if (m.Chapter.IndexOf(str) >= 0 ||
                    m.ChName.IndexOf(str) >= 0 ||
                    m.ChSong.IndexOf(str) >= 0 ||
                    m.ChExplain_Value.IndexOf(str) >= 0 ||
                    m.ChPictureFile.IndexOf(str) >= 0 ||
                    m.ChVideoFile.IndexOf(str) >= 0 ) aXDGSongChapterFind.Add(m);
            }
            return aXDGSongChapterFind;
        }
        /// <summary>
        /// A drug is listed when its chapter's Chapter text or any of its own listed fields
        /// contains the search text, so a match on the chapter name returns all of that chapter's
        /// drugs. Returns null when the cache is empty, and otherwise a new collection in chapter
        /// order.
        /// </summary>
        public static ObservableCollection<XDGSongDrug> FindDrugByStr(string str)
        {
            if (aXDGSongChapterList == null || aXDGSongChapterList.Count <= 0) return null;
            ObservableCollection<XDGSongDrug> aXDGSongDrugFind = new ObservableCollection<XDGSongDrug>();
            foreach (XDGSongChapter c in aXDGSongChapterList)
            {
                if (c.aSongDrug == null) continue;
                foreach (XDGSongDrug m in c.aSongDrug)
                {
                    // The conditions short-circuit on the first hit, so a drug matching several
                    // fields is still added only once.
                    if (c.Chapter.IndexOf(str) >= 0 ||
                        m.DgName.IndexOf(str) >= 0 ||
                        m.Song.IndexOf(str) >= 0 ||
                        m.Explain.IndexOf(str) >= 0 ||
                        m.UseAmount.IndexOf(str) >= 0 ||
                        m.UseMethod.IndexOf(str) >= 0 ||
                        m.Warning_Value.IndexOf(str) >= 0 ||
                        m.Pairing_Value.IndexOf(str) >= 0 ||
                        m.AssDrug_Value.IndexOf(str) >= 0 ||
                        m.DgNote_Value.IndexOf(str) >= 0 ||
                        m.SoPictureFile.IndexOf(str) >= 0 ||
                        m.SoVideoFile.IndexOf(str) >= 0) aXDGSongDrugFind.Add(m);
                }
            }
            return aXDGSongDrugFind;
        }
        /// <summary>
        /// As with drugs, a chapter-name match returns all of that chapter's summaries. A chapter
        /// whose summary list is null is skipped.
        /// </summary>
        public static ObservableCollection<XDGSongSummary> FindSummaryByStr(string str)
        {
            if (aXDGSongChapterList == null || aXDGSongChapterList.Count <= 0) return null;
            ObservableCollection<XDGSongSummary> aXDGSongSummaryFind = new ObservableCollection<XDGSongSummary>();
            foreach (XDGSongChapter c in aXDGSongChapterList)
            {
                if (c.aSongSummary == null) continue;
                foreach (XDGSongSummary m in c.aSongSummary)
                {
                    if (c.Chapter.IndexOf(str) >= 0 ||
                        m.SummarySong_From.IndexOf(str) >= 0 ||
                        m.SummarySong_Value.IndexOf(str) >= 0 ||
                        m.SummaryNote_From.IndexOf(str) >= 0 ||
                        m.SummaryNote_Value.IndexOf(str) >= 0) aXDGSongSummaryFind.Add(m);
                }
            }
            return aXDGSongSummaryFind;
        }

        //Update 目的在加回list.
        public static bool Update(XDGSongChapter aXDGSongChapter)
        {
            if (aXDGSongChapter == null) return false;
            if (aXDGSongChapterList == null) aXDGSongChapterList = new ObservableCollection<XDGSongChapter>();
             
            // A fresh IDX cannot match a cached chapter, so only the same instance is guarded
            // against. An existing IDX replaces the first cached chapter with that IDX, or is
            // appended if none has it.
            if (GetNextID(aXDGSongChapter))
            {
                if (!aXDGSongChapterList.Contains(aXDGSongChapter))
                    aXDGSongChapterList.Add(aXDGSongChapter);
            }
            else
            {
                for (int i = 0; i < aXDGSongChapterList.Count; i++)
                {
                    if (aXDGSongChapterList[i].IDX != aXDGSongChapter.IDX) continue;
                    aXDGSongChapterList[i] = aXDGSongChapter;
                    return true;
                }
                aXDGSongChapterList.Add(aXDGSongChapter);
            }

            return true;
        }
        /// <summary>
        /// Returns the chapter's IDX after storing it, or -1 when the store write fails. By that
        /// time the cache already holds the chapter.
        /// </summary>
        public static int Save(XDGSongChapter aHead)
        {
            if (Update(aHead) == true)
            {
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead) == true) return aHead.IDX;
                return -1;
            }
            return aHead.IDX;
        }

        /// <summary>
        /// True only when a new IDX is assigned. With the counter at 4, IDX 0 becomes 5. IDX 9 is
        /// kept and raises the counter to 9, so the next new chapter gets 10. IDX 2 leaves the
        /// counter alone. Each counter change is persisted before the chapter is saved.
        /// </summary>
        public static bool GetNextID(XDGSongChapter a)
        {
            bool fNew = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nDGSongChapter++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nDGSongChapter;
                fNew = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nDGSongChapter)
            {
                BPAppMgr.idxCount.nDGSongChapter = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return fNew;
        }

        /// <summary>
        /// Saves each cached chapter in list order. A chapter with IDX 0 or less receives a new IDX
        /// on the way.
        /// </summary>
        public static void SaveAll()
        {
            XLogMgr.Write("XDGSongChapterMgr: SaveAll: " + aXDGSongChapterList.Count.ToString());
            for (int i = 0; i < aXDGSongChapterList.Count; i++)
            {
                Save(aXDGSongChapterList[i]);
            }
        }
        /// <summary>
        /// Writes the whole cache as indented JSON, overwriting the file.
        /// </summary>
        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XDGSongChapterMgr: All2JsonFile: " + aXDGSongChapterList.Count.ToString());
            StreamWriter writer = new StreamWriter(sFile);
            string jsonString = JsonConvert.SerializeObject(aXDGSongChapterList, Newtonsoft.Json.Formatting.Indented);
            writer.WriteLine(jsonString);
            writer.Close();
        }
        /// <summary>
        /// Replaces the cache reference with the deserialized collection, so earlier references
        /// keep the old one, and does not write to the store. The first log line reports the count
        /// before loading.
        /// </summary>
        public static void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XDGSongChapterMgr: JsonFile2All: " + aXDGSongChapterList.Count.ToString());
            string arrayJson = System.IO.File.ReadAllText(sFile);

            //使用Newtonsoft.json及正確格式
            aXDGSongChapterList = JsonConvert.DeserializeObject<ObservableCollection<XDGSongChapter>>(arrayJson);
            XDGSongChapter.CheckData(sFile, aXDGSongChapterList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXDGSongChapterList.Count);
        }

        /// <summary>
        /// Reads one chapter straight from the store, leaving the cache untouched.
        /// </summary>
        public static XDGSongChapter GetDB(int idx)
        {
            object o = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XDGSongChapter));
            return o as XDGSongChapter;
        }

        /// <summary>
        /// Removes a chapter only if it is cached. With fDB true, its store key is removed as well.
        /// </summary>
        public static void Delete(int idx, bool fDB)
        {
            XDGSongChapter m = Find(idx);
            if (m != null)
            {
                aXDGSongChapterList.Remove(m);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + m.IDX.ToString());
                }
            }
        }
    }
}
