/*
 * Manages user quick keys in a static ObservableCollection backed by the BPTreeBase store at
 * BPAppMgr.bpt, with each saved item under sPrefix plus its IDX. Save calls Update, which uses
 * GetNextID to draw new numbers from BPAppMgr.idxCount.nMDUserQuickKey and store the counter, and
 * then writes the item. LoadAll, Find and Delete work on the same list, and two methods copy it to
 * and from a JSON file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Com.Torvilio.User_WCF;

namespace WelnoLio.CoreBT
{
    public class BPXMDUserQuickKeyMgr
    {
        /// <summary>
        /// Prefix taken from the shared table at first use of the class; every store key built here
        /// begins with it.
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["UserQuickKey"];
        public static ObservableCollection<XMDUserQuickKey> aXMDUserQuickKeyList = new ObservableCollection<XMDUserQuickKey>();
        /// <summary>
        /// Adds the objects BPTreeBase.GetObjects returns for the prefix; with fClear false they
        /// are appended to what the list already holds.
        /// </summary>
        public static ObservableCollection<XMDUserQuickKey> LoadAll(bool fClear)
        {
            if (fClear && aXMDUserQuickKeyList != null)
                aXMDUserQuickKeyList.Clear();
            if (aXMDUserQuickKeyList == null)
                aXMDUserQuickKeyList = new ObservableCollection<XMDUserQuickKey>();
            List<object> aObjects;
            aObjects = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDUserQuickKey));
            if (aObjects != null)
            {
                foreach (object oo in aObjects)
                {
                    aXMDUserQuickKeyList.Add(oo as XMDUserQuickKey);
                }
            }
            return aXMDUserQuickKeyList;
        }
        /// <summary>
        /// Returns null for a missing or empty list, or when no entry has this IDX.
        /// </summary>
        public static XMDUserQuickKey Find(int idx)
        {
            if (aXMDUserQuickKeyList == null || aXMDUserQuickKeyList.Count <= 0)
                return (null);
            foreach (XMDUserQuickKey s in aXMDUserQuickKeyList)
            {
                if (s.IDX == idx)
                    return s;
            }
            return (null);
        }
        /// <summary>
        /// Null returns false. An item with a positive IDX replaces the matching entry or is
        /// appended, and one with IDX zero or below is numbered first.
        /// </summary>
        public static bool Update(XMDUserQuickKey aXMDUserQuickKey)
        {
            if (aXMDUserQuickKey == null)
                return (false);

            if (aXMDUserQuickKeyList == null)
                aXMDUserQuickKeyList = new ObservableCollection<XMDUserQuickKey>();
            if (GetNextID(aXMDUserQuickKey))
            {
                if (!aXMDUserQuickKeyList.Contains(aXMDUserQuickKey))
                    aXMDUserQuickKeyList.Add(aXMDUserQuickKey);
                return (true);
            }
            for (int i = 0; i < aXMDUserQuickKeyList.Count; i++)
            {
                if (aXMDUserQuickKeyList[i].IDX == aXMDUserQuickKey.IDX)
                {
                    // In-place replacement keeps the index and notifies bound views of a Replace.
                    aXMDUserQuickKeyList[i] = aXMDUserQuickKey;
                    return (true);
                }
            }
            aXMDUserQuickKeyList.Add(aXMDUserQuickKey);
            return (true);
        }
        /// <summary>
        /// Example: IDX 0 with the counter at 2 becomes 3 and is written under sPrefix plus "3"; -1
        /// signals a failed write after the list was updated.
        /// </summary>
        public static int Save(XMDUserQuickKey aHead)
        {
            if (Update(aHead))
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead))
                    return (aHead.IDX);
                else
                    return (-1);
            else
                return (aHead.IDX);

        }
        /// <summary>
        /// With the counter at 2, IDX 0 makes it 3, sets IDX 3 and returns true. IDX 7 lifts it to
        /// 7 and returns false, so the next new key gets 8. IDX 1 changes nothing.
        /// </summary>
        public static bool GetNextID(XMDUserQuickKey a)
        {
            bool fUpdated = false;

            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nMDUserQuickKey++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDUserQuickKey;
                fUpdated = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDUserQuickKey)
            {
                BPAppMgr.idxCount.nMDUserQuickKey = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return (fUpdated);
        }
        public static void SaveAll()
        {
            // Logs through Console rather than XLog, so these messages go to standard output.
            Console.WriteLine("XMDUserQuickKeyMgr: SaveAll: " + aXMDUserQuickKeyList.Count.ToString());
            for (int i = 0; i < aXMDUserQuickKeyList.Count; i++)
            {
                Save(aXMDUserQuickKeyList[i]);
            }
        }
        public static void All2JsonFile(string sFile)
        {
            Console.WriteLine("XMDUserQuickKeyMgr: All2JsonFile: " + aXMDUserQuickKeyList.Count.ToString());

            System.IO.StreamWriter sw = new System.IO.StreamWriter(sFile);

            // add All
            string sJson = Newtonsoft.Json.JsonConvert.SerializeObject(aXMDUserQuickKeyList, Newtonsoft.Json.Formatting.Indented);
            sw.WriteLine(sJson);

            sw.Close();
        }
        public static void JsonFile2All(string sFile)
        {
            Console.WriteLine("XMDUserQuickKeyMgr: JsonFile2All: " + aXMDUserQuickKeyList.Count.ToString());

            string sJson = System.IO.File.ReadAllText(sFile);
            // A new collection replaces the field, so instances returned earlier by LoadAll are no
            // longer the live list.
            aXMDUserQuickKeyList = Newtonsoft.Json.JsonConvert.DeserializeObject<ObservableCollection<XMDUserQuickKey>>(sJson);

            XMDUserQuickKey.CheckData(sFile, aXMDUserQuickKeyList, true);
            Console.WriteLine("JsonFIle2All: {0} => {1}", sFile, aXMDUserQuickKeyList.Count);
        }
        public static XMDUserQuickKey GetDB(int idx)
        {
            object oo;
            oo = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDUserQuickKey));
            return (oo as XMDUserQuickKey);
        }
        /// <summary>
        /// Deletes only items found in the list; the store entry goes too when fDB is true.
        /// </summary>
        public static void Delete(int idx, bool fDB)
        {
            XMDUserQuickKey aXMDUserQuickKey = Find(idx);
            if (aXMDUserQuickKey != null)
            {
                aXMDUserQuickKeyList.Remove(aXMDUserQuickKey);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + aXMDUserQuickKey.IDX.ToString());
                }
            }
        }


    }
}
