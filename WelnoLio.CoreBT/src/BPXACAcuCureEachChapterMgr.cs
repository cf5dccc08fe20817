/*
 * Manages the cure-each chapters as a static observable list in memory, mirrored to the store at
 * BPAppMgr.bpt, where each chapter is kept under sPrefix followed by its IDX. A caller normally
 * runs LoadAll first, since Find, FindSection and the two search methods look only at the list.
 * Save merges a chapter through Update, which numbers it via GetNextID from the shared counter in
 * BPAppMgr.idxCount, and then writes it to the store. All2JsonFile and JsonFile2All export and
 * import the list as a whole.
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

    public class BPXACAcuCureEachChapterMgr
{
        /// <summary>
        /// Shared by LoadAll, Save, GetDB and Delete; a chapter with IDX 4 lives under sPrefix +
        /// "4".
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["AcuCureEach"];

        /// <summary>
        /// One collection for the whole program. JsonFile2All replaces this reference, so earlier
        /// holders of it keep the old contents.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachChapter> aXACAcuCureEachChapterList = new ObservableCollection<XACAcuCureEachChapter>();
        // =================================
        public static ObservableCollection<XACAcuCureEachChapter> LoadAll(bool fClear)
        {
            // Clearing is optional; without it a repeated LoadAll adds every stored chapter again.
            if (fClear && aXACAcuCureEachChapterList != null) aXACAcuCureEachChapterList.Clear();
            if (aXACAcuCureEachChapterList == null) aXACAcuCureEachChapterList = new ObservableCollection<XACAcuCureEachChapter>();
            List<object> aObjects = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(Com.Torvilio.Acupuncture_WCF.XACAcuCureEachChapter));

            if (aObjects != null)
            {
                foreach (object a in aObjects)
                {
                    // The as cast adds null for any returned object that is not a cure-each
                    // chapter.
                    aXACAcuCureEachChapterList.Add(a as XACAcuCureEachChapter);
                }
            }
            return aXACAcuCureEachChapterList;
        }
        public static XACAcuCureEachChapter Find(int idx)
        {
            // Returns null for a null or empty list; otherwise the first chapter whose IDX
            // matches, or null.
            if (aXACAcuCureEachChapterList == null || aXACAcuCureEachChapterList.Count <= 0) return null;
            foreach (XACAcuCureEachChapter a in aXACAcuCureEachChapterList)
            {
                if (a.IDX == idx) return a;
            }
            return null;
        }
        /// <summary>
        /// Searches the sections of every chapter as one pool, skipping null section lists, and
        /// returns the first IDX match.
        /// </summary>
        public static XACAcuCureEachSection FindSection(int idx)
        {
            if (aXACAcuCureEachChapterList == null || aXACAcuCureEachChapterList.Count <= 0) return null;
            foreach (XACAcuCureEachChapter a in aXACAcuCureEachChapterList)
            {
                if (a.aAcuCureEachSection == null)
                {
                    continue;
                }
                foreach (XACAcuCureEachSection b in a.aAcuCureEachSection)
                {
                    if (b.IDX == idx) return b;
                }
            }
            return null;
        }

        public static ObservableCollection<XACAcuCureEachChapter> FindByStr(string str)
        {
            // Returns null when the list is null or empty, whereas no match otherwise yields an
            // empty collection.
            if (aXACAcuCureEachChapterList == null || aXACAcuCureEachChapterList.Count <= 0) return null;
            ObservableCollection<XACAcuCureEachChapter> a;
            a = new ObservableCollection<XACAcuCureEachChapter>();
            foreach (XACAcuCureEachChapter b in aXACAcuCureEachChapterList)
            {
                // IndexOf(string) is case-sensitive and culture-aware, and it returns 0 for "", so
                // an empty str selects every chapter.
                if (b.CureEachChapter.IndexOf(str) >= 0 ||
                    b.CureEachChapterName.IndexOf(str) >= 0 ||
                    b.CureEachChapterContent.IndexOf(str) >= 0 ||
                    b.CureEachChapterPictureFile.IndexOf(str) >= 0 ||
                    b.CureEachChapterVideoFile.IndexOf(str) >= 0) a.Add(b);
            }
            return a;
        }
        /// <summary>
        /// Runs the same test over all sections, keeping chapter order and then section order.
        /// </summary>
        public static ObservableCollection<XACAcuCureEachSection> FindSectionByStr(string str)
        {
            if (aXACAcuCureEachChapterList == null || aXACAcuCureEachChapterList.Count <= 0) return null;
            ObservableCollection<XACAcuCureEachSection> a;
            a = new ObservableCollection<XACAcuCureEachSection>();
            foreach (XACAcuCureEachChapter b in aXACAcuCureEachChapterList)
            {
                if (b.aAcuCureEachSection == null)
                {
                    continue;
                }
                foreach (XACAcuCureEachSection c in b.aAcuCureEachSection)
                {
                    if (c.CureEachSection.IndexOf(str) >= 0 ||
                        c.CureEachSectionName.IndexOf(str) >= 0 ||
                        c.CureEachSectionContent.IndexOf(str) >= 0 ||
                        c.CureEachSectionPictureFile.IndexOf(str) >= 0 ||
                        c.CureEachSectionVideoFile.IndexOf(str) >= 0) a.Add(c);
                }
            }
            return a;
        }
        public static bool Update(XACAcuCureEachChapter aXACAcuCureEachChapter)    // from Editor only.
        {
            if (aXACAcuCureEachChapter == null) return false;
            if (aXACAcuCureEachChapterList == null) aXACAcuCureEachChapterList = new ObservableCollection<XACAcuCureEachChapter>();

            // Assigning the id first lets the new chapter skip the search; it is appended unless
            // it is already in the list.
            if (GetNextID(aXACAcuCureEachChapter))
            {
                if (!aXACAcuCureEachChapterList.Contains(aXACAcuCureEachChapter))
                    aXACAcuCureEachChapterList.Add(aXACAcuCureEachChapter);
                return true;
            }
            // For a positive IDX the first entry with the same IDX is replaced in place, keeping
            // its position; otherwise the chapter is appended.
            for (int i = 0; i < aXACAcuCureEachChapterList.Count; i++)
            {
                if (aXACAcuCureEachChapterList[i].IDX == aXACAcuCureEachChapter.IDX)
                {
                    aXACAcuCureEachChapterList[i] = aXACAcuCureEachChapter;
                    return true;
                }
            }
            aXACAcuCureEachChapterList.Add(aXACAcuCureEachChapter);
            return true;
        }
        /// <summary>
        /// Writes under sPrefix + IDX after merging. The IDX comes back on success, and -1 if the
        /// store write fails.
        /// </summary>
        public static Int32 Save(XACAcuCureEachChapter aHead)   // Expert's Edit => Save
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
        /// Returns true just when it numbered the chapter. With the counter at 2 and IDX 0, the
        /// counter becomes 3, is saved, and IDX is set to 3. An IDX of 8, above the counter,
        /// returns false and sets the counter to 8, so later ids start at 9.
        /// </summary>
        public static bool GetNextID(XACAcuCureEachChapter a)
        {
            bool f = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nACAcuCureEachChapter++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nACAcuCureEachChapter;
                f = true;
            }
            else
            {
                if (a.IDX > BPAppMgr.idxCount.nACAcuCureEachChapter)
                {
                    BPAppMgr.idxCount.nACAcuCureEachChapter = a.IDX;
                    IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                }
            }
            return f;
        }

        /// <summary>
        /// Saves every entry, numbering those with IDX 0 or below on the way.
        /// </summary>
        public static void SaveAll()
        {
            XLogMgr.Write("ACAcuCureEachChapterMgr: SaveAll: " + aXACAcuCureEachChapterList.Count.ToString());

            for (int i = 0; i < aXACAcuCureEachChapterList.Count; i++)
            {
                Save(aXACAcuCureEachChapterList[i]);
            }
        }


        /// <summary>
        /// Writes the list as indented JSON, replacing whatever sFile held.
        /// </summary>
        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("ACAcuCureEachChapterMgr: All2JsonFile: " + aXACAcuCureEachChapterList.Count.ToString());

            StreamWriter file = new StreamWriter(sFile);

            string strjson = JsonConvert.SerializeObject(aXACAcuCureEachChapterList, Formatting.Indented);
            file.WriteLine(strjson);
            file.Close();
        }
        public static void JsonFile2All(string sFile)
        {
            // Logs the size of the list before the file replaces it.
            XLogMgr.Write("ACAcuCureEachChapterMgr: JsonFile2All: " + aXACAcuCureEachChapterList.Count.ToString());

            string strjson = System.IO.File.ReadAllText(sFile);
            // Only the list changes here; the store keeps its data until SaveAll writes the new
            // entries.
            aXACAcuCureEachChapterList = JsonConvert.DeserializeObject<ObservableCollection<XACAcuCureEachChapter>>(strjson);
            XACAcuCureEachChapter.CheckData(sFile, aXACAcuCureEachChapterList, true);
            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXACAcuCureEachChapterList.Count);
        }



        /// <summary>
        /// Bypasses the list and reads the store; the as cast gives null for an object of another
        /// type.
        /// </summary>
        public static XACAcuCureEachChapter GetDB(int idx)
        {
            object a = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix+idx.ToString(), typeof(XACAcuCureEachChapter));
            return a as XACAcuCureEachChapter;
        }
        /// <summary>
        /// Deletes a chapter from the list, and with fDB from the store, only when Find locates it
        /// in the list.
        /// </summary>
        public static void Delete(int idx, bool fDB)
        {
            XACAcuCureEachChapter ha = Find(idx);
            if (ha != null)
            {
                aXACAcuCureEachChapterList.Remove(ha);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix+ha.IDX.ToString());
                }
            }
        }
    }

}
