/*
 * Keeps a process-wide list of drug usage chapters in step with a store reached through
 * BPTreeBase, where each chapter sits under the usage prefix plus its IDX. LoadAll fills the list
 * from the store. Save and SaveAll write entries back, after Update has placed each one in the
 * list and GetNextID has numbered it from BPAppMgr.idxCount. The counter is stored each time it
 * changes, ahead of the record itself. All2JsonFile and JsonFile2All move the whole list to and
 * from a JSON file without touching the store.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using System.IO;
using Newtonsoft.Json;


using WelnoLio.CoreBT.XLog;


namespace WelnoLio.CoreBT
{
    using Com.Torvilio.Usage_WCF;

    public class BPXDGDrugUsageChapterMgr
    {
        /// <summary>
        /// Store keys are this prefix plus the decimal IDX, so chapter 8 sits under the prefix
        /// followed by "8".
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["Usage"];

        public static ObservableCollection<XDGDrugUsageChapter> aXDGDrugUsageChapterList = new ObservableCollection<XDGDrugUsageChapter>();
        /// <summary>
        /// Without fClear the stored chapters are appended after what the list already holds, so
        /// two such calls list each one twice.
        /// </summary>
        public static ObservableCollection<XDGDrugUsageChapter> LoadAll(bool fClear)
        {
            if (fClear)
                if (aXDGDrugUsageChapterList != null)
                    aXDGDrugUsageChapterList.Clear();

            if (aXDGDrugUsageChapterList == null)
                aXDGDrugUsageChapterList = new ObservableCollection<XDGDrugUsageChapter>();

            List<object> arrObjs = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XDGDrugUsageChapter));
            if (arrObjs != null)
            {
                foreach (var it in arrObjs)
                {
                    aXDGDrugUsageChapterList.Add(it as XDGDrugUsageChapter);
                }
            }
            return aXDGDrugUsageChapterList;
        }

        public static XDGDrugUsageChapter Find(int idx)
        {
            if (aXDGDrugUsageChapterList == null || aXDGDrugUsageChapterList.Count <= 0)
                return null;

            foreach (XDGDrugUsageChapter aHead in aXDGDrugUsageChapterList)
            {
                if (aHead.IDX == idx)
                    return aHead;
            }
            return null;
        }

        public static bool Update(XDGDrugUsageChapter aXDGDrugUsageChapter)
        {
            if (aXDGDrugUsageChapter == null)
                return false;
            if (aXDGDrugUsageChapterList == null)
                aXDGDrugUsageChapterList = new ObservableCollection<XDGDrugUsageChapter>();

            // A chapter that just received a number is appended, unless already listed, with no
            // search.
            if (GetNextID(aXDGDrugUsageChapter))
            {
                if (!aXDGDrugUsageChapterList.Contains(aXDGDrugUsageChapter))
                    aXDGDrugUsageChapterList.Add(aXDGDrugUsageChapter);
                return true;
            }


            // For a record that already had a positive IDX, the first entry with the same IDX is
            // replaced in place; if none has it, the record is appended.
            for (int i = 0; i < aXDGDrugUsageChapterList.Count; i++)
            {
                if (aXDGDrugUsageChapterList[i].IDX == aXDGDrugUsageChapter.IDX)
                {
                    aXDGDrugUsageChapterList[i] = aXDGDrugUsageChapter;
                    return true;
                }
            }
            aXDGDrugUsageChapterList.Add(aXDGDrugUsageChapter);
            return true;
        }

        public static int Save(XDGDrugUsageChapter aHead)
        {
            // Update runs first so the key below uses the final IDX; the list keeps the record
            // even when the store write fails and -1 comes back.
            if (Update(aHead))
            {
                if (BPTreeBase.PutObject(BPAppMgr.bpt, (sPrefix + aHead.IDX.ToString()), aHead))
                    return aHead.IDX;
                else
                    return -1;
            }
            return aHead.IDX;
        }

        /// <summary>
        /// Returns true only when a new number is issued. With the counter at 7: IDX 0 becomes 8
        /// and returns true; IDX 12 lifts the counter to 12 and returns false; IDX 5 changes
        /// nothing and returns false.
        /// </summary>
        public static bool GetNextID(XDGDrugUsageChapter a)
        {
            bool f = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nDGDrugUsageChapter++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nDGDrugUsageChapter;
                f = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nDGDrugUsageChapter)
            {
                BPAppMgr.idxCount.nDGDrugUsageChapter = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }

            return f;
        }

        public static void SaveAll()
        {
            XLogMgr.Write("XDGDrugUsageChapterMgr: SaveAll: " + aXDGDrugUsageChapterList.Count.ToString());

            for (int i = 0; i < aXDGDrugUsageChapterList.Count; i++)
            {
                Save(aXDGDrugUsageChapterList[i]);
            }
        }

        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XDGDrugUsageChapterMgr: All2JsonFile: " + aXDGDrugUsageChapterList.Count.ToString());

            StreamWriter JsonFileWriter = new StreamWriter(sFile);
            string result = JsonConvert.SerializeObject(aXDGDrugUsageChapterList, Formatting.Indented);
            JsonFileWriter.WriteLine(result);
            JsonFileWriter.Close();
        }

        public static void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XDGDrugUsageChapterMgr: JsonFile2All: " + aXDGDrugUsageChapterList.Count.ToString());
            string sJsonAll = File.ReadAllText(sFile);
            // The list becomes a new instance, so a collection LoadAll returned earlier no longer
            // follows it; the store is untouched until SaveAll runs.
            aXDGDrugUsageChapterList = JsonConvert.DeserializeObject<ObservableCollection<XDGDrugUsageChapter>>(sJsonAll);

            XDGDrugUsageChapter.CheckData(sFile, aXDGDrugUsageChapterList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXDGDrugUsageChapterList.Count);
        }

        public static XDGDrugUsageChapter GetDB(int idx)
        {
            object a = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XDGDrugUsageChapter));
            return (a as XDGDrugUsageChapter);
        }

        public static void Delete(int idx, bool fDB)
        {
            // Only a chapter found in the list is deleted; with fDB its store entry goes too, but
            // an IDX missing from the list leaves the store alone.
            XDGDrugUsageChapter a = Find(idx);
            if (a != null)
            {
                aXDGDrugUsageChapterList.Remove(a);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + a.IDX.ToString());
                }
            }
        }
    }
}
