/*
 * Keeps discussion categories in a static ObservableCollection mirrored to the BPTreeBase store at
 * BPAppMgr.bpt, each saved under sPrefix followed by its IDX. LoadAll fills the list from the
 * store, and Update places an item in the list. Save runs Update and then writes the item.
 * GetNextID issues IDX values from the shared counter BPAppMgr.idxCount and persists the counter
 * when it moves. Find, Delete and SaveAll work on whatever the list holds, and All2JsonFile and
 * JsonFile2All copy the whole list to and from an indented JSON file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Com.Torvilio.User_WCF;

namespace WelnoLio.CoreBT
{
    public class BPXMDDiscussionCategoryMgr
    {
        /// <summary>
        /// Resolved once, when the class is first touched; Save, GetDB and Delete build keys from
        /// it, and LoadAll fetches by it.
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["DiscussionCategory"];
        public static ObservableCollection<XMDDiscussionCategory> aXMDDiscussionCategoryList = new ObservableCollection<XMDDiscussionCategory>();
        /// <summary>
        /// With fClear false the loaded objects are appended after the current entries without any
        /// IDX check, so repeated loads can hold an item twice; the same collection instance is
        /// returned.
        /// </summary>
        public static ObservableCollection<XMDDiscussionCategory> LoadAll(bool fClear)
        {
            if (fClear && aXMDDiscussionCategoryList != null)
                aXMDDiscussionCategoryList.Clear();
            if (aXMDDiscussionCategoryList == null)
                aXMDDiscussionCategoryList = new ObservableCollection<XMDDiscussionCategory>();
            List<object> aObjects;
            aObjects = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDDiscussionCategory));
            if (aObjects != null)
            {
                foreach (object oo in aObjects)
                {
                    aXMDDiscussionCategoryList.Add(oo as XMDDiscussionCategory);
                }
            }
            return aXMDDiscussionCategoryList;
        }
        /// <summary>
        /// Returns the first entry with a matching IDX, or null for a missing or empty list or no
        /// match; the store is not read.
        /// </summary>
        public static XMDDiscussionCategory Find(int idx)
        {
            if (aXMDDiscussionCategoryList == null || aXMDDiscussionCategoryList.Count <= 0)
                return (null);
            foreach (XMDDiscussionCategory s in aXMDDiscussionCategoryList)
            {
                if (s.IDX == idx)
                    return s;
            }
            return (null);
        }
        /// <summary>
        /// Returns false only for null. Otherwise the item is numbered if its IDX is zero or less,
        /// put in place of an entry with equal IDX, or appended.
        /// </summary>
        public static bool Update(XMDDiscussionCategory aXMDDiscussionCategory)
        {
            if (aXMDDiscussionCategory == null)
                return (false);

            if (aXMDDiscussionCategoryList == null)
                aXMDDiscussionCategoryList = new ObservableCollection<XMDDiscussionCategory>();
            // A freshly numbered item cannot match another entry's IDX, so the search for a
            // matching IDX is skipped; it is appended unless already in the list.
            if (GetNextID(aXMDDiscussionCategory))
            {
                if (!aXMDDiscussionCategoryList.Contains(aXMDDiscussionCategory))
                    aXMDDiscussionCategoryList.Add(aXMDDiscussionCategory);
                return (true);
            }
            for (int i = 0; i < aXMDDiscussionCategoryList.Count; i++)
            {
                if (aXMDDiscussionCategoryList[i].IDX == aXMDDiscussionCategory.IDX)
                {
                    aXMDDiscussionCategoryList[i] = aXMDDiscussionCategory;
                    return (true);
                }
            }
            aXMDDiscussionCategoryList.Add(aXMDDiscussionCategory);
            return (true);
        }
        /// <summary>
        /// Returns the IDX after PutObject succeeds and -1 if it fails, in which case the list
        /// already holds the item. Example: IDX 0 with the counter at 12 is numbered 13 and stored
        /// under sPrefix plus "13".
        /// </summary>
        public static int Save(XMDDiscussionCategory aHead)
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
        /// True only when a new IDX is issued. With the counter at 12, IDX 0 becomes 13 and the
        /// counter 13, returning true; IDX 20 lifts the counter to 20, so the next new item gets
        /// 21; IDX 5 changes nothing.
        /// </summary>
        public static bool GetNextID(XMDDiscussionCategory a)
        {
            bool fUpdated = false;

            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nMDDiscussionCategory++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDDiscussionCategory;
                fUpdated = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDDiscussionCategory)
            {
                BPAppMgr.idxCount.nMDDiscussionCategory = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return (fUpdated);
        }
        public static void SaveAll()
        {
            XLog.XLogMgr.Write("XMDDiscussionCategoryMgr: SaveAll: " + aXMDDiscussionCategoryList.Count.ToString());
            for (int i = 0; i < aXMDDiscussionCategoryList.Count; i++)
            {
                Save(aXMDDiscussionCategoryList[i]);
            }
        }
        public static void All2JsonFile(string sFile)
        {
            XLog.XLogMgr.Write("XMDDiscussionCategoryMgr: All2JsonFile: " + aXMDDiscussionCategoryList.Count.ToString());

            System.IO.StreamWriter sw = new System.IO.StreamWriter(sFile);

            // add All
            string sJson = Newtonsoft.Json.JsonConvert.SerializeObject(aXMDDiscussionCategoryList, Newtonsoft.Json.Formatting.Indented);
            sw.WriteLine(sJson);

            sw.Close();
        }
        public static void JsonFile2All(string sFile)
        {
            XLog.XLogMgr.Write("XMDDiscussionCategoryMgr: JsonFile2All: " + aXMDDiscussionCategoryList.Count.ToString());

            string sJson = System.IO.File.ReadAllText(sFile);
            // The field gets a new collection instead of being refilled, so collections handed out
            // earlier by LoadAll no longer follow it.
            aXMDDiscussionCategoryList = Newtonsoft.Json.JsonConvert.DeserializeObject<ObservableCollection<XMDDiscussionCategory>>(sJson);

            XMDDiscussionCategory.CheckData(sFile, aXMDDiscussionCategoryList, true);
            XLog.XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXMDDiscussionCategoryList.Count);
        }
        public static XMDDiscussionCategory GetDB(int idx)
        {
            object oo;
            oo = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDDiscussionCategory));
            return (oo as XMDDiscussionCategory);
        }
        /// <summary>
        /// Only an item found in the list is removed; fDB true also drops its store entry, and an
        /// item held only in the store is left alone.
        /// </summary>
        public static void Delete(int idx, bool fDB)
        {
            XMDDiscussionCategory aXMDDiscussionCategory = Find(idx);
            if (aXMDDiscussionCategory != null)
            {
                aXMDDiscussionCategoryList.Remove(aXMDDiscussionCategory);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + aXMDDiscussionCategory.IDX.ToString());
                }
            }
        }


    }
}
