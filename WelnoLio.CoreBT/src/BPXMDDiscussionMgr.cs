/*
 * Caches discussion records in a static list and persists each one in the BPTreeBase store under
 * the Discussion prefix joined to its IDX. Numbers come from the nMDDiscussion counter in
 * BPAppMgr.idxCount, which GetNextID advances and stores before Save writes the record. Update
 * decides whether a record replaces a listed one or is appended, and Save relies on it to do so
 * before the store write. The JSON pair dumps or reloads the whole list as a file.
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
    using Com.Torvilio.User_WCF;

    public class BPXMDDiscussionMgr
    {
        /// <summary>
        /// Combined with the IDX as a decimal string to form every store key used below.
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["Discussion"];

        public static ObservableCollection<XMDDiscussion> aXMDDiscussionList = new ObservableCollection<XMDDiscussion>();
        /// <summary>
        /// Clearing is optional; without it, stored records are added after existing entries and
        /// never merged by IDX.
        /// </summary>
        public static ObservableCollection<XMDDiscussion> LoadAll(bool fClear)
        {
            if (fClear)
                if (aXMDDiscussionList != null)
                    aXMDDiscussionList.Clear();

            if (aXMDDiscussionList == null)
                aXMDDiscussionList = new ObservableCollection<XMDDiscussion>();

            List<object> arrObjs = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDDiscussion));
            if (arrObjs != null)
            {
                foreach (var it in arrObjs)
                {
                    aXMDDiscussionList.Add(it as XMDDiscussion);
                }
            }
            return aXMDDiscussionList;
        }

        public static XMDDiscussion Find(int idx)
        {
            // Returns null for an empty list or for an IDX not held in memory; the store is not
            // consulted.
            if (aXMDDiscussionList == null || aXMDDiscussionList.Count <= 0)
                return null;

            foreach (XMDDiscussion aHead in aXMDDiscussionList)
            {
                if (aHead.IDX == idx)
                    return aHead;
            }
            return null;
        }

        public static bool Update(XMDDiscussion aXMDDiscussion)
        {
            if (aXMDDiscussion == null)
                return false;
            if (aXMDDiscussionList == null)
                aXMDDiscussionList = new ObservableCollection<XMDDiscussion>();

            // Newly issued numbers cannot match an existing entry, so the record is appended
            // unless it is already in the list.
            if (GetNextID(aXMDDiscussion))
            {
                if (!aXMDDiscussionList.Contains(aXMDDiscussion))
                    aXMDDiscussionList.Add(aXMDDiscussion);
                return true;
            }


            // Reached only for a record that already had a positive IDX; the first entry with that
            // IDX is replaced, otherwise the record is added.
            for (int i = 0; i < aXMDDiscussionList.Count; i++)
            {
                if (aXMDDiscussionList[i].IDX == aXMDDiscussion.IDX)
                {
                    aXMDDiscussionList[i] = aXMDDiscussion;
                    return true;
                }
            }
            aXMDDiscussionList.Add(aXMDDiscussion);
            return true;
        }

        public static int Save(XMDDiscussion aHead)
        {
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
        /// Worked case with the counter at 20: a record with IDX -1 gets 21 and the method returns
        /// true; one with IDX 30 moves the counter to 30 and returns false.
        /// </summary>
        public static bool GetNextID(XMDDiscussion a)
        {
            bool f = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nMDDiscussion++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDDiscussion;
                f = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDDiscussion)
            {
                BPAppMgr.idxCount.nMDDiscussion = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }

            return f;
        }

        public static void SaveAll()
        {
            XLogMgr.Write("XMDDiscussionMgr: SaveAll: " + aXMDDiscussionList.Count.ToString());

            for (int i = 0; i < aXMDDiscussionList.Count; i++)
            {
                // Every entry is written again through Save.
                Save(aXMDDiscussionList[i]);
            }
        }

        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XMDDiscussionMgr: All2JsonFile: " + aXMDDiscussionList.Count.ToString());

            StreamWriter JsonFileWriter = new StreamWriter(sFile);
            string result = JsonConvert.SerializeObject(aXMDDiscussionList, Formatting.Indented);
            JsonFileWriter.WriteLine(result);
            JsonFileWriter.Close();
        }

        public static void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XMDDiscussionMgr: JsonFile2All: " + aXMDDiscussionList.Count.ToString());
            string sJsonAll = File.ReadAllText(sFile);
            // Replaces the list object outright; earlier holders of the old collection keep the
            // old contents, and the store is untouched.
            aXMDDiscussionList = JsonConvert.DeserializeObject<ObservableCollection<XMDDiscussion>>(sJsonAll);

            XMDDiscussion.CheckData(sFile, aXMDDiscussionList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXMDDiscussionList.Count);
        }

        public static XMDDiscussion GetDB(int idx)
        {
            // A store lookup that ignores the list; anything stored under the key that is not an
            // XMDDiscussion comes back as null.
            object a = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDDiscussion));
            return (a as XMDDiscussion);
        }

        public static void Delete(int idx, bool fDB)
        {
            XMDDiscussion a = Find(idx);
            if (a != null)
            {
                // The store entry is removed only when fDB is set and the record was also in the
                // list.
                aXMDDiscussionList.Remove(a);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + a.IDX.ToString());
                }
            }
        }
    }
}
