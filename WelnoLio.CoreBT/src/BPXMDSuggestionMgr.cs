/*
 * Manages suggestions in a static ObservableCollection that mirrors the BPTreeBase store at
 * BPAppMgr.bpt, where Save writes each one under sPrefix followed by its IDX. Update decides the
 * list position. Through GetNextID it gives unnumbered items the next value of
 * BPAppMgr.idxCount.nMDSuggestion and saves that counter at once. LoadAll and JsonFile2All fill
 * the list from the store or from a JSON file, and All2JsonFile writes it back out.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Com.Torvilio.User_WCF;

namespace WelnoLio.CoreBT
{
    public class BPXMDSuggestionMgr
    {
        /// <summary>
        /// Suggestions have a prefix of their own, apart from the users of BPXMDUserMgr.
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["Suggestion"];
        public static ObservableCollection<XMDSuggestion> aXMDSuggestionList = new ObservableCollection<XMDSuggestion>();
        /// <summary>
        /// Keeps the collection instance unless it is null, so bound views see the loaded items;
        /// without fClear they are added after existing ones.
        /// </summary>
        public static ObservableCollection<XMDSuggestion> LoadAll(bool fClear)
        {
            if (fClear && aXMDSuggestionList != null)
                aXMDSuggestionList.Clear();
            if (aXMDSuggestionList == null)
                aXMDSuggestionList = new ObservableCollection<XMDSuggestion>();
            List<object> aObjects;
            aObjects = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDSuggestion));
            if (aObjects != null)
            {
                foreach (object oo in aObjects)
                {
                    // The as cast turns a stored object of another type into a null entry.
                    aXMDSuggestionList.Add(oo as XMDSuggestion);
                }
            }
            return aXMDSuggestionList;
        }
        public static XMDSuggestion Find(int idx)
        {
            if (aXMDSuggestionList == null || aXMDSuggestionList.Count <= 0)
                return (null);
            foreach (XMDSuggestion s in aXMDSuggestionList)
            {
                if (s.IDX == idx)
                    return s;
            }
            return (null);
        }
        /// <summary>
        /// Returns false for null only; on every other path the list ends up holding the item.
        /// </summary>
        public static bool Update(XMDSuggestion aXMDSuggestion)
        {
            if (aXMDSuggestion == null)
                return (false);

            if (aXMDSuggestionList == null)
                aXMDSuggestionList = new ObservableCollection<XMDSuggestion>();
            if (GetNextID(aXMDSuggestion))
            {
                if (!aXMDSuggestionList.Contains(aXMDSuggestion))
                    aXMDSuggestionList.Add(aXMDSuggestion);
                return (true);
            }
            for (int i = 0; i < aXMDSuggestionList.Count; i++)
            {
                if (aXMDSuggestionList[i].IDX == aXMDSuggestion.IDX)
                {
                    aXMDSuggestionList[i] = aXMDSuggestion;
                    return (true);
                }
            }
            // Reached for an item with a positive IDX that no entry carries yet, for example IDX 8
            // in a list holding 1 to 5.
            aXMDSuggestionList.Add(aXMDSuggestion);
            return (true);
        }
        /// <summary>
        /// Returns the IDX once PutObject reports success and -1 otherwise; the list is changed
        /// before the write either way.
        /// </summary>
        public static int Save(XMDSuggestion aHead)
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
        /// Example with nMDSuggestion at 30: IDX 0 raises it to 31, stores the counter, sets IDX 31
        /// and returns true. IDX 40 sets the counter to 40 and returns false. IDX 12 does nothing.
        /// </summary>
        public static bool GetNextID(XMDSuggestion a)
        {
            bool fUpdated = false;

            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nMDSuggestion++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDSuggestion;
                fUpdated = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDSuggestion)
            {
                BPAppMgr.idxCount.nMDSuggestion = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return (fUpdated);
        }
        public static void SaveAll()
        {
            XLog.XLogMgr.Write("XMDSuggestionMgr: SaveAll: " + aXMDSuggestionList.Count.ToString());
            for (int i = 0; i < aXMDSuggestionList.Count; i++)
            {
                Save(aXMDSuggestionList[i]);
            }
        }
        public static void All2JsonFile(string sFile)
        {
            XLog.XLogMgr.Write("XMDSuggestionMgr: All2JsonFile: " + aXMDSuggestionList.Count.ToString());

            System.IO.StreamWriter sw = new System.IO.StreamWriter(sFile);

            // add All
            string sJson = Newtonsoft.Json.JsonConvert.SerializeObject(aXMDSuggestionList, Newtonsoft.Json.Formatting.Indented);
            sw.WriteLine(sJson);

            sw.Close();
        }
        public static void JsonFile2All(string sFile)
        {
            // Logs the size the list had before the file is read.
            XLog.XLogMgr.Write("XMDSuggestionMgr: JsonFile2All: " + aXMDSuggestionList.Count.ToString());

            string sJson = System.IO.File.ReadAllText(sFile);
            // Replaces the field with a new collection, so collections from earlier LoadAll calls
            // stop tracking it; CheckData then receives the file name and the new list.
            aXMDSuggestionList = Newtonsoft.Json.JsonConvert.DeserializeObject<ObservableCollection<XMDSuggestion>>(sJson);

            XMDSuggestion.CheckData(sFile, aXMDSuggestionList, true);
            XLog.XLogMgr.Write("JsonFile2All: {0} => {1}", sFile, aXMDSuggestionList.Count);
        }
        public static XMDSuggestion GetDB(int idx)
        {
            object oo;
            oo = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDSuggestion));
            return (oo as XMDSuggestion);
        }
        public static void Delete(int idx, bool fDB)
        {
            // Looks only in the list, so an item absent there is not removed from the store even
            // with fDB true.
            XMDSuggestion aXMDSuggestion = Find(idx);
            if (aXMDSuggestion != null)
            {
                aXMDSuggestionList.Remove(aXMDSuggestion);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + aXMDSuggestion.IDX.ToString());
                }
            }
        }


    }
}
