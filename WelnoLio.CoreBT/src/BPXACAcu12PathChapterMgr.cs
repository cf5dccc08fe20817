/*
 * Keeps the Acu12Path chapters in one static observable list and mirrors them into the store at
 * BPAppMgr.bpt, each chapter under sPrefix followed by its IDX. LoadAll fills the list from the
 * store. Save merges an edited chapter through Update and writes it back. GetNextID draws new ids
 * from the shared counter in BPAppMgr.idxCount and persists that counter on each change. Find and
 * the search methods read only the in-memory list, so they find nothing until LoadAll or
 * JsonFile2All has filled it.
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

    public class BPXACAcu12PathChapterMgr
{
        /// <summary>
        /// Key prefix for every chapter this class stores. A chapter with IDX 7 is kept under
        /// sPrefix + "7", and LoadAll fetches by this same prefix.
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["Acu12Path"];

        /// <summary>
        /// Static, so every caller sees and edits the same collection; JsonFile2All swaps in a new
        /// instance rather than refilling this one.
        /// </summary>
        public static ObservableCollection<XACAcu12PathChapter> aACAcu12PathChapterList = new ObservableCollection<XACAcu12PathChapter>();

        // =================================
        public static ObservableCollection<XACAcu12PathChapter> LoadAll(bool fClear)
        {
            // With fClear false the loaded objects are appended after what is already there, so
            // calling LoadAll twice lists each stored chapter twice.
            if (fClear && aACAcu12PathChapterList != null) aACAcu12PathChapterList.Clear();
            if (aACAcu12PathChapterList == null) aACAcu12PathChapterList = new ObservableCollection<XACAcu12PathChapter>();
            List<object> aObjects = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(Com.Torvilio.Acupuncture_WCF.XACAcu12PathChapter));

            if (aObjects != null)
            {
                foreach (object a in aObjects)
                {
                    aACAcu12PathChapterList.Add(a as XACAcu12PathChapter);
                }
            }
            return aACAcu12PathChapterList;
        }

        /// <summary>
        /// Sets every chapter IDX to -1 and has each chapter's sections reset too, so the next Save
        /// draws a fresh id for each chapter.
        /// </summary>
        public static void ResetIdxXAll()
        {
            if (aACAcu12PathChapterList == null) return;
            foreach(XACAcu12PathChapter a in aACAcu12PathChapterList)
            {
                a.IDX = -1;
                XACAcu12PathSection.ResetIdxAll(a.aAcu12PathSection);
            }
        }

        public static XACAcu12PathChapter Find(int idx)
        {
            if (aACAcu12PathChapterList == null) return null;
            foreach (XACAcu12PathChapter a in aACAcu12PathChapterList)
            {
                if (a.IDX == idx) return a;
            }
            return null;
        }
        /// <summary>
        /// Returns a new collection of matching chapters, which is empty when nothing matches; it
        /// returns null only when the list itself is null.
        /// </summary>
        public static ObservableCollection<XACAcu12PathChapter> FindByStr(string str)
        {
            if (aACAcu12PathChapterList == null) return null;
            ObservableCollection<XACAcu12PathChapter> a ;
            a = new ObservableCollection<XACAcu12PathChapter>();
            foreach (XACAcu12PathChapter b in aACAcu12PathChapterList)
            {
                // string.IndexOf(string) compares case-sensitively with the current culture, and
                // an empty str is found at position 0 in every field, so searching for "" returns
                // every chapter.
                if (b.A12PathChapter.IndexOf(str) >= 0 ||
                    b.A12PathChapterName.IndexOf(str) >= 0 ||
                    b.A12PathChapterContent.IndexOf(str) >= 0 ||
                    b.A12PathChapterPictureFile.IndexOf(str) >= 0 ||
                    b.A12PathChapterVideoFile.IndexOf(str) >= 0) a.Add(b);
            }
            return a;
        }

        /// <summary>
        /// Treats the sections of all chapters as one id space and walks chapters in list order. It
        /// skips chapters with a null section list and returns the first section whose IDX matches.
        /// </summary>
        public static XACAcu12PathSection FindSection(int idx)
        {
            if (aACAcu12PathChapterList == null || aACAcu12PathChapterList.Count <= 0) return null;
            foreach (XACAcu12PathChapter a in aACAcu12PathChapterList)
            {
                if ( a.aAcu12PathSection == null )
                {
                    continue;
                }
                foreach (XACAcu12PathSection b in a.aAcu12PathSection)
                {
                    if (b.IDX == idx) return b;
                }
            }
            return null;
        }
        public static ObservableCollection<XACAcu12PathSection> FindSectionByStr(string str)
        {
            if (aACAcu12PathChapterList == null) return null;
            ObservableCollection<XACAcu12PathSection> a;
            a = new ObservableCollection<XACAcu12PathSection>();
            foreach ( XACAcu12PathChapter b in aACAcu12PathChapterList)
            {
                if (b.aAcu12PathSection == null )
                {
                    continue;
                }
                foreach (XACAcu12PathSection c in b.aAcu12PathSection)
                {
                    if (c.A12PathSection.IndexOf(str) >= 0 ||
                        c.A12PathSectionName.IndexOf(str) >= 0 ||
                        c.A12PathSectionContent.IndexOf(str) >= 0 ||
                        c.A12PathSectionPictureFile.IndexOf(str) >= 0 ||
                        c.A12PathSectionVideoFile.IndexOf(str) >= 0) a.Add(c);
                }
            }
            return a;
        }

        /// <summary>
        /// When IDX is 0 or less, a new id is assigned and the chapter is appended unless it is
        /// already in the list; otherwise it replaces the list entry with the same IDX, or is
        /// appended if none exists. It returns false only for null.
        /// </summary>
        public static bool Update(XACAcu12PathChapter aACAcu12PathChapter)    // from Editor only.
        {
            if (aACAcu12PathChapter == null) return false;
            if (aACAcu12PathChapterList == null) aACAcu12PathChapterList = new ObservableCollection<XACAcu12PathChapter>();

            // GetNextID runs before the search because it also raises the counter when an existing
            // IDX is above it, so later new ids cannot collide.
            if (GetNextID(aACAcu12PathChapter))
            {
                if (!aACAcu12PathChapterList.Contains(aACAcu12PathChapter))
                    aACAcu12PathChapterList.Add(aACAcu12PathChapter);
                return true;
            }
            for (int i = 0; i < aACAcu12PathChapterList.Count; i++)
            {
                if (aACAcu12PathChapterList[i].IDX == aACAcu12PathChapter.IDX)
                {
                    aACAcu12PathChapterList[i] = aACAcu12PathChapter;
                    return true;
                }
            }
            aACAcu12PathChapterList.Add(aACAcu12PathChapter);
            return true;
        }
        /// <summary>
        /// Merges the chapter into the list, then writes it under sPrefix + IDX. Returns the IDX on
        /// success and -1 when the store write reports failure.
        /// </summary>
        public static Int32 Save(XACAcu12PathChapter aHead)   // Expert's Edit => Save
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
        /// Returns true only when it assigned a new id. With the counter at 5, IDX 0 makes the
        /// counter 6, saves it and sets IDX to 6. IDX 9 returns false but lifts the counter to 9,
        /// so the next new id is 10.
        /// </summary>
        public static bool GetNextID(XACAcu12PathChapter a)
        {
            bool f = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nACAcu12PathChapter++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nACAcu12PathChapter;
                f = true;
            }
            else
            {
                if (a.IDX > BPAppMgr.idxCount.nACAcu12PathChapter)
                {
                    BPAppMgr.idxCount.nACAcu12PathChapter = a.IDX;
                    IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                }
            }
            return f;
        }

        /// <summary>
        /// Runs each entry through Save, so entries with IDX 0 or below receive ids before being
        /// written.
        /// </summary>
        public static void SaveAll()
        {
            XLogMgr.Write("ACAcu12PathChapterMgr: SaveAll: " + aACAcu12PathChapterList.Count.ToString());

            for (int i = 0; i < aACAcu12PathChapterList.Count; i++)
            {
                Save(aACAcu12PathChapterList[i]);
            }
        }


        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("ACAcu12PathChapterMgr: All2JsonFile: " + aACAcu12PathChapterList.Count.ToString());

            StreamWriter file = new StreamWriter(sFile);

            string strjson = JsonConvert.SerializeObject(aACAcu12PathChapterList, Formatting.Indented);
            file.WriteLine(strjson);
            file.Close();
        }
        /// <summary>
        /// Replaces the list reference, so collections handed out earlier by LoadAll no longer
        /// reflect it. The store is not written; that takes a SaveAll.
        /// </summary>
        public static void JsonFile2All(string sFile)
        {
            string strjson = System.IO.File.ReadAllText(sFile);
            aACAcu12PathChapterList = JsonConvert.DeserializeObject<ObservableCollection<XACAcu12PathChapter>>(strjson);
            XACAcu12PathChapter.CheckData(sFile, aACAcu12PathChapterList, true);
            XLogMgr.Write("ACAcu12PathChapterMgr: JsonFile2All: {0} => {1}", sFile, aACAcu12PathChapterList.Count);
        }

        /// <summary>
        /// Reads the chapter straight from the store, bypassing the list. The as cast yields null
        /// when the stored object is not a chapter.
        /// </summary>
        public static XACAcu12PathChapter GetDB(int idx)
        {
            object a = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XACAcu12PathChapter));
            return a as XACAcu12PathChapter;
        }
        /// <summary>
        /// Removes the first list entry with this IDX and, when fDB is set, its store key. If the
        /// list has no such entry, the store is left untouched even with fDB.
        /// </summary>
        public static void Delete(int idx, bool fDB)
        {
            XACAcu12PathChapter ha = Find(idx);
            if (ha != null)
            {
                aACAcu12PathChapterList.Remove(ha);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + ha.IDX.ToString());
                }
            }
        }
    }

}
