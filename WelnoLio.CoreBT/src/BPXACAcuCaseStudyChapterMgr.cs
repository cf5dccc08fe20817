/*
 * Holds the case-study chapters in a static observable list and keeps them in the store at
 * BPAppMgr.bpt under sPrefix plus each chapter's IDX. LoadAll reads the list from the store. Save
 * runs Update to merge a chapter into the list and then writes it. GetNextID draws new ids from
 * BPAppMgr.idxCount and persists that counter whenever it changes. Lookups and searches scan the
 * list only, while GetDB and Delete with fDB touch the store directly.
 */
namespace WelnoLio.CoreBT
{
using WelnoLio.CoreBT.XLog;
using Com.Torvilio.Acupuncture_WCF;
using Newtonsoft.Json; // https://www.newtonsoft.com/json  Json.Net .NET
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;

    public class BPXACAcuCaseStudyChapterMgr
    {
        /// <summary>
        /// Every key this class writes or loads starts with this prefix; IDX 12 maps to sPrefix +
        /// "12".
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["AcuCaseStudy"];

        /// <summary>
        /// Static and shared; JsonFile2All assigns a new collection here instead of refilling this
        /// one.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudyChapter> aXACAcuCaseStudyChapterList = new ObservableCollection<XACAcuCaseStudyChapter>();
        // =================================
        public static ObservableCollection<XACAcuCaseStudyChapter> LoadAll(bool fClear)
        {
            // Without fClear the stored chapters are appended to any already loaded, duplicating
            // them on a second call.
            if (fClear && aXACAcuCaseStudyChapterList != null) aXACAcuCaseStudyChapterList.Clear();
            if (aXACAcuCaseStudyChapterList == null) aXACAcuCaseStudyChapterList = new ObservableCollection<XACAcuCaseStudyChapter>();
            List<object> aObjects = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(Com.Torvilio.Acupuncture_WCF.XACAcuCaseStudyChapter));

            if (aObjects != null)
            {
                foreach (object a in aObjects)
                {
                    aXACAcuCaseStudyChapterList.Add(a as XACAcuCaseStudyChapter);
                }
            }
            return aXACAcuCaseStudyChapterList;
        }
        public static XACAcuCaseStudyChapter Find(int idx)
        {
            // Returns null for a null or empty list, otherwise the first chapter with a matching
            // IDX.
            if (aXACAcuCaseStudyChapterList == null || aXACAcuCaseStudyChapterList.Count <= 0) return null;
            foreach (XACAcuCaseStudyChapter a in aXACAcuCaseStudyChapterList)
            {
                if (a.IDX == idx) return a;
            }
            return null;
        }
        /// <summary>
        /// Searches section ids across all chapters in list order, skipping chapters whose section
        /// list is null, and returns the first match.
        /// </summary>
        public static XACAcuCaseStudySection FindSection(int idx)
        {
            if (aXACAcuCaseStudyChapterList == null || aXACAcuCaseStudyChapterList.Count <= 0) return null;
            foreach (XACAcuCaseStudyChapter a in aXACAcuCaseStudyChapterList)
            {
                if (a.aAcuCaseStudySection == null)
                {
                    continue;
                }
                foreach (XACAcuCaseStudySection b in a.aAcuCaseStudySection)
                {
                    if (b.IDX == idx) return b;
                }
            }
            return null;
        }

        public static ObservableCollection<XACAcuCaseStudyChapter> FindByStr(string str)
        {
            // An empty list gives null here, not an empty result. Otherwise a new collection,
            // possibly empty, is returned.
            if (aXACAcuCaseStudyChapterList == null || aXACAcuCaseStudyChapterList.Count <= 0) return null;
            ObservableCollection<XACAcuCaseStudyChapter> a;
            a = new ObservableCollection<XACAcuCaseStudyChapter>();
            foreach (XACAcuCaseStudyChapter b in aXACAcuCaseStudyChapterList)
            {
                // Case-sensitive, culture-sensitive substring test over five fields. An empty str
                // matches every chapter because IndexOf("") is 0.
                if (b.CaseStudyChapter.IndexOf(str) >= 0 ||
                    b.CaseStudyChapterName.IndexOf(str) >= 0 ||
                    b.CaseStudyChapterContent.IndexOf(str) >= 0 ||
                    b.CaseStudyChapterPictureFile.IndexOf(str) >= 0 ||
                    b.CaseStudyChapterVideoFile.IndexOf(str) >= 0) a.Add(b);
            }
            return a;
        }
        /// <summary>
        /// Applies the same five-field test to every section and returns the matches in chapter
        /// order, then section order.
        /// </summary>
        public static ObservableCollection<XACAcuCaseStudySection> FindSectionByStr(string str)
        {
            if (aXACAcuCaseStudyChapterList == null || aXACAcuCaseStudyChapterList.Count <= 0) return null;
            ObservableCollection<XACAcuCaseStudySection> a;
            a = new ObservableCollection<XACAcuCaseStudySection>();
            foreach (XACAcuCaseStudyChapter b in aXACAcuCaseStudyChapterList)
            {
                if (b.aAcuCaseStudySection == null)
                {
                    continue;
                }
                foreach (XACAcuCaseStudySection c in b.aAcuCaseStudySection)
                {
                    if (c.CaseStudySection.IndexOf(str) >= 0 ||
                        c.CaseStudySectionName.IndexOf(str) >= 0 ||
                        c.CaseStudySectionContent.IndexOf(str) >= 0 ||
                        c.CaseStudySectionPictureFile.IndexOf(str) >= 0 ||
                        c.CaseStudySectionVideoFile.IndexOf(str) >= 0) a.Add(c);
                }
            }
            return a;
        }
        public static bool Update(XACAcuCaseStudyChapter aXACAcuCaseStudyChapter)    // from Editor only.
        {
            if (aXACAcuCaseStudyChapter == null) return false;
            if (aXACAcuCaseStudyChapterList == null) aXACAcuCaseStudyChapterList = new ObservableCollection<XACAcuCaseStudyChapter>();

            // A chapter that just got a new id cannot match an existing IDX, so it skips the
            // search and is added unless the same object is already listed.
            if (GetNextID(aXACAcuCaseStudyChapter))
            {
                if (!aXACAcuCaseStudyChapterList.Contains(aXACAcuCaseStudyChapter))
                    aXACAcuCaseStudyChapterList.Add(aXACAcuCaseStudyChapter);
                return true;
            }
            // A positive IDX replaces the first entry carrying it, or is appended when no entry
            // does; either way the result is true.
            for (int i = 0; i < aXACAcuCaseStudyChapterList.Count; i++)
            {
                if (aXACAcuCaseStudyChapterList[i].IDX == aXACAcuCaseStudyChapter.IDX)
                {
                    aXACAcuCaseStudyChapterList[i] = aXACAcuCaseStudyChapter;
                    return true;
                }
            }
            aXACAcuCaseStudyChapterList.Add(aXACAcuCaseStudyChapter);
            return true;
        }
        /// <summary>
        /// Returns the IDX after a successful write under sPrefix + IDX, or -1 when PutObject
        /// reports failure.
        /// </summary>
        public static Int32 Save(XACAcuCaseStudyChapter aHead)   // Expert's Edit => Save
        {
            if (Update(aHead))
            {
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead))
                    return aHead.IDX;
                else return -1;
            }
            else return aHead.IDX;
        }

        /// <summary>
        /// True only for a freshly assigned id. With the counter at 20, IDX -1 becomes 21 and the
        /// counter is saved as 21. IDX 30 returns false but lifts the counter to 30, so the next
        /// new id is 31.
        /// </summary>
        public static bool GetNextID(XACAcuCaseStudyChapter a)
        {
            bool f = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nACAcuCaseStudyChapter++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nACAcuCaseStudyChapter;
                f = true;
            }
            else
            {
                if (a.IDX > BPAppMgr.idxCount.nACAcuCaseStudyChapter)
                {
                    BPAppMgr.idxCount.nACAcuCaseStudyChapter = a.IDX;
                    IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                }
            }
            return f;
        }

        /// <summary>
        /// Each entry passes through Save, so unnumbered ones get ids before being written.
        /// </summary>
        public static void SaveAll()
        {
            XLogMgr.Write("ACAcuCaseStudyChapterMgr: SaveAll: " + aXACAcuCaseStudyChapterList.Count.ToString());

            for (int i = 0; i < aXACAcuCaseStudyChapterList.Count; i++)
            {
                Save(aXACAcuCaseStudyChapterList[i]);
            }
        }


        /// <summary>
        /// Overwrites sFile with the whole list as indented JSON.
        /// </summary>
        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("ACAcuCaseStudyChapterMgr: All2JsonFile: " + aXACAcuCaseStudyChapterList.Count.ToString());

            StreamWriter file = new StreamWriter(sFile);

            string strjson = JsonConvert.SerializeObject(aXACAcuCaseStudyChapterList, Formatting.Indented);
            file.WriteLine(strjson);
            file.Close();
        }
        public static void JsonFile2All(string sFile)
        {
            // Logs the count of the list before it is replaced, not the count read from the file.
            XLogMgr.Write("ACAcuCaseStudyChapterMgr: JsonFile2All: " + aXACAcuCaseStudyChapterList.Count.ToString());

            string strjson = System.IO.File.ReadAllText(sFile);
            // The store is not touched; a SaveAll is needed to persist what was read.
            aXACAcuCaseStudyChapterList = JsonConvert.DeserializeObject<ObservableCollection<XACAcuCaseStudyChapter>>(strjson);
            XACAcuCaseStudyChapter.CheckData(sFile, aXACAcuCaseStudyChapterList, true);
            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXACAcuCaseStudyChapterList.Count);
        }



        /// <summary>
        /// Reads from the store, not the list, and returns null when the stored object is not a
        /// case-study chapter.
        /// </summary>
        public static XACAcuCaseStudyChapter GetDB(int idx)
        {
            object a = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix+idx.ToString(), typeof(XACAcuCaseStudyChapter));
            return a as XACAcuCaseStudyChapter;
        }
        /// <summary>
        /// With fDB the store key is removed too, but only when the chapter was found in the list.
        /// </summary>
        public static void Delete(int idx, bool fDB)
        {
            XACAcuCaseStudyChapter ha = Find(idx);
            if (ha != null)
            {
                aXACAcuCaseStudyChapterList.Remove(ha);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix+ha.IDX.ToString());
                }
            }
        }
    }
}
