/*
 * Maintains a static, observable cache of prescription chapters and mirrors it to the store behind
 * BPTreeBase, each under sPrefix plus its IDX. LoadAll fills the cache. Save passes a chapter
 * through Update, where GetNextID assigns its IDX or checks it against nPBPrescribeChapter in
 * BPAppMgr.idxCount, and then writes it. Other methods export or import the whole cache as JSON,
 * read single records from the store, and delete records.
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

using Com.Torvilio.Prescribe_WCF;

namespace WelnoLio.CoreBT
{
    public class BPXPBPrescribeChapterMgr
    {

        //系統中常用的變數
        public static string sPrefix = IDXCount.aObjPrefixList["Prescribe"];

        public static ObservableCollection<XPBPrescribeChapter> aXPBPrescribeChapterList = new ObservableCollection<XPBPrescribeChapter>();
        /// <summary>
        /// Appends to the current cache unless fClear is true, so repeated calls without clearing
        /// duplicate entries.
        /// </summary>
        public static ObservableCollection<XPBPrescribeChapter> LoadAll(bool fClear)
        {
            if (fClear && aXPBPrescribeChapterList != null) aXPBPrescribeChapterList.Clear();
            if (aXPBPrescribeChapterList == null) aXPBPrescribeChapterList = new ObservableCollection<XPBPrescribeChapter>();

            List<object> aObj = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XPBPrescribeChapter));
            if (aObj != null)
            {
                foreach (object o in aObj)
                {
                    aXPBPrescribeChapterList.Add(o as XPBPrescribeChapter);
                }
            }
            return aXPBPrescribeChapterList;
        }

        /// <summary>
        /// Searches the cache only. Returns null when it is empty or nothing matches.
        /// </summary>
        public static XPBPrescribeChapter Find(int idx)
        {
            if (aXPBPrescribeChapterList == null || aXPBPrescribeChapterList.Count <= 0) return null;
            foreach (XPBPrescribeChapter m in aXPBPrescribeChapterList)
            {
                if (m.IDX == idx) return m;
            }
            return null;
        }

        //Update 目的在加回list.
        public static bool Update(XPBPrescribeChapter aXPBPrescribeChapter)
        {
            if (aXPBPrescribeChapter == null) return false;
            if (aXPBPrescribeChapterList == null) aXPBPrescribeChapterList = new ObservableCollection<XPBPrescribeChapter>();
             
            // A new IDX is appended unless the chapter is already cached. An existing IDX replaces
            // the first cached chapter with that IDX, or is appended if there is none.
            if (GetNextID(aXPBPrescribeChapter))
            {
                if (!aXPBPrescribeChapterList.Contains(aXPBPrescribeChapter))
                    aXPBPrescribeChapterList.Add(aXPBPrescribeChapter);
            }
            else
            {
                for (int i = 0; i < aXPBPrescribeChapterList.Count; i++)
                {
                    if (aXPBPrescribeChapterList[i].IDX != aXPBPrescribeChapter.IDX) continue;
                    aXPBPrescribeChapterList[i] = aXPBPrescribeChapter;
                    return true;
                }
                aXPBPrescribeChapterList.Add(aXPBPrescribeChapter);
            }

            return true;
        }
        /// <summary>
        /// Returns the stored IDX, or -1 when the write fails, after the cache has already been
        /// updated.
        /// </summary>
        public static int Save(XPBPrescribeChapter aHead)
        {
            if (Update(aHead) == true)
            {
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead) == true) return aHead.IDX;
                return -1;
            }
            return aHead.IDX;
        }

        /// <summary>
        /// Returns true only for a newly assigned IDX. With the counter at 7, IDX 0 becomes 8. IDX
        /// 12 is kept and lifts the counter to 12, so the next new chapter gets 13. IDX 3 changes
        /// nothing.
        /// </summary>
        public static bool GetNextID(XPBPrescribeChapter a)
        {
            bool fNew = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nPBPrescribeChapter++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nPBPrescribeChapter;
                fNew = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nPBPrescribeChapter)
            {
                BPAppMgr.idxCount.nPBPrescribeChapter = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return fNew;
        }

        public static void SaveAll()
        {
            XLogMgr.Write("XPBPrescribeChapterMgr: SaveAll: " + aXPBPrescribeChapterList.Count.ToString());
            for (int i = 0; i < aXPBPrescribeChapterList.Count; i++)
            {
                Save(aXPBPrescribeChapterList[i]);
            }
        }
        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XPBPrescribeChapterMgr: All2JsonFile: " + aXPBPrescribeChapterList.Count.ToString());
            StreamWriter writer = new StreamWriter(sFile);
            string jsonString = JsonConvert.SerializeObject(aXPBPrescribeChapterList, Newtonsoft.Json.Formatting.Indented);
            writer.WriteLine(jsonString);
            writer.Close();
        }
        /// <summary>
        /// Replaces the cache reference, so earlier references keep the old collection, and does
        /// not write to the store.
        /// </summary>
        public static void JsonFile2All(string sFile)
        {
            // CheckData runs here on the cache still in place, before the file is read, and again
            // below on the loaded collection.
            XPBPrescribeChapter.CheckData(sFile, aXPBPrescribeChapterList, true);

            XLogMgr.Write("XPBPrescribeChapterMgr: JsonFile2All: " + aXPBPrescribeChapterList.Count.ToString());
            string arrayJson = System.IO.File.ReadAllText(sFile);

            //使用Newtonsoft.json及正確格式
            aXPBPrescribeChapterList = JsonConvert.DeserializeObject<ObservableCollection<XPBPrescribeChapter>>(arrayJson);
            XPBPrescribeChapter.CheckData(sFile, aXPBPrescribeChapterList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXPBPrescribeChapterList.Count);
        }

        public static XPBPrescribeChapter GetDB(int idx)
        {
            object o = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XPBPrescribeChapter));
            return o as XPBPrescribeChapter;
        }

        /// <summary>
        /// Removes only cached chapters. With fDB true, the store key is removed as well.
        /// </summary>
        public static void Delete(int idx, bool fDB)
        {
            XPBPrescribeChapter m = Find(idx);
            if (m != null)
            {
                aXPBPrescribeChapterList.Remove(m);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + m.IDX.ToString());
                }
            }
        }
    }
}
