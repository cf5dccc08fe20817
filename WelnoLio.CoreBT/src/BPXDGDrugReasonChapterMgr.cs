/*
 * Keeps a static, observable cache of reason-chapter records and mirrors it to the store behind
 * BPTreeBase, each record under sPrefix plus its IDX. LoadAll fills the cache. Save sends a record
 * through Update, which takes an IDX from GetNextID and places the record in the cache, then
 * writes it to the store. New IDs come from the shared counter in BPAppMgr.idxCount. JSON export
 * and import cover the whole cache.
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

using Com.Torvilio.Reason_WCF;

namespace WelnoLio.CoreBT
{
    public class BPXDGDrugReasonChapterMgr
    {

        //系統中常用的變數
        public static string sPrefix = IDXCount.aObjPrefixList["Reason"];

        public static ObservableCollection<XDGDrugReasonChapter> aXDGDrugReasonChapterList = new ObservableCollection<XDGDrugReasonChapter>();
        /// <summary>
        /// With fClear false, stored records are appended to what is already cached, so two calls
        /// list each record twice. Returns the cache itself.
        /// </summary>
        public static ObservableCollection<XDGDrugReasonChapter> LoadAll(bool fClear)
        {
            if (fClear && aXDGDrugReasonChapterList != null) aXDGDrugReasonChapterList.Clear();
            if (aXDGDrugReasonChapterList == null) aXDGDrugReasonChapterList = new ObservableCollection<XDGDrugReasonChapter>();

            List<object> aObj = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XDGDrugReasonChapter));
            if (aObj != null)
            {
                foreach (object o in aObj)
                {
                    aXDGDrugReasonChapterList.Add(o as XDGDrugReasonChapter);
                }
            }
            return aXDGDrugReasonChapterList;
        }

        /// <summary>
        /// Searches only the cache, while GetDB reads the store. Returns null on an empty list or
        /// when no IDX matches.
        /// </summary>
        public static XDGDrugReasonChapter Find(int idx)
        {
            if (aXDGDrugReasonChapterList == null || aXDGDrugReasonChapterList.Count <= 0) return null;
            foreach (XDGDrugReasonChapter m in aXDGDrugReasonChapterList)
            {
                if (m.IDX == idx) return m;
            }
            return null;
        }

        //Update 目的在加回list.
        public static bool Update(XDGDrugReasonChapter aXDGDrugReasonChapter)
        {
            if (aXDGDrugReasonChapter == null) return false;
            if (aXDGDrugReasonChapterList == null) aXDGDrugReasonChapterList = new ObservableCollection<XDGDrugReasonChapter>();
             
            if (GetNextID(aXDGDrugReasonChapter))
            {
                if (!aXDGDrugReasonChapterList.Contains(aXDGDrugReasonChapter))
                    aXDGDrugReasonChapterList.Add(aXDGDrugReasonChapter);
            }
            else
            {
                // An existing IDX replaces the cached entry with that IDX, or else the record is
                // appended. With IDX 3 and 5 cached, IDX 5 swaps the second entry and IDX 7 is
                // added at the end.
                for (int i = 0; i < aXDGDrugReasonChapterList.Count; i++)
                {
                    if (aXDGDrugReasonChapterList[i].IDX != aXDGDrugReasonChapter.IDX) continue;
                    aXDGDrugReasonChapterList[i] = aXDGDrugReasonChapter;
                    return true;
                }
                aXDGDrugReasonChapterList.Add(aXDGDrugReasonChapter);
            }

            return true;
        }
        /// <summary>
        /// Returns the stored IDX, or -1 when the store write fails. The cache has already been
        /// changed by then.
        /// </summary>
        public static int Save(XDGDrugReasonChapter aHead)
        {
            if (Update(aHead) == true)
            {
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead) == true) return aHead.IDX;
                return -1;
            }
            return aHead.IDX;
        }

        /// <summary>
        /// True only when a new IDX is assigned. With the counter at 10, IDX 0 becomes 11 and the
        /// counter becomes 11. IDX 15 is kept and lifts the counter to 15, so the next new record
        /// gets 16. IDX 8 changes nothing. Each counter change is persisted at once.
        /// </summary>
        public static bool GetNextID(XDGDrugReasonChapter a)
        {
            bool fNew = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nDGDrugReasonChapter++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nDGDrugReasonChapter;
                fNew = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nDGDrugReasonChapter)
            {
                BPAppMgr.idxCount.nDGDrugReasonChapter = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return fNew;
        }

        public static void SaveAll()
        {
            XLogMgr.Write("XDGDrugReasonChapterMgr: SaveAll: " + aXDGDrugReasonChapterList.Count.ToString());
            for (int i = 0; i < aXDGDrugReasonChapterList.Count; i++)
            {
                Save(aXDGDrugReasonChapterList[i]);
            }
        }
        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XDGDrugReasonChapterMgr: All2JsonFile: " + aXDGDrugReasonChapterList.Count.ToString());
            StreamWriter writer = new StreamWriter(sFile);
            string jsonString = JsonConvert.SerializeObject(aXDGDrugReasonChapterList, Newtonsoft.Json.Formatting.Indented);
            writer.WriteLine(jsonString);
            writer.Close();
        }
        /// <summary>
        /// Swaps in a new collection, so references taken from LoadAll no longer track it, and
        /// writes nothing to the store. The first log line shows the count before loading.
        /// </summary>
        public static void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XDGDrugReasonChapterMgr: JsonFile2All: " + aXDGDrugReasonChapterList.Count.ToString());
            string arrayJson = System.IO.File.ReadAllText(sFile);

            //使用Newtonsoft.json及正確格式
            aXDGDrugReasonChapterList = JsonConvert.DeserializeObject<ObservableCollection<XDGDrugReasonChapter>>(arrayJson);
            XDGDrugReasonChapter.CheckData(sFile, aXDGDrugReasonChapterList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXDGDrugReasonChapterList.Count);
        }

        public static XDGDrugReasonChapter GetDB(int idx)
        {
            object o = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XDGDrugReasonChapter));
            return o as XDGDrugReasonChapter;
        }

        /// <summary>
        /// Only a record found in the cache is removed. With fDB true, its store key is removed
        /// too.
        /// </summary>
        public static void Delete(int idx, bool fDB)
        {
            XDGDrugReasonChapter m = Find(idx);
            if (m != null)
            {
                aXDGDrugReasonChapterList.Remove(m);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + m.IDX.ToString());
                }
            }
        }
    }
}
