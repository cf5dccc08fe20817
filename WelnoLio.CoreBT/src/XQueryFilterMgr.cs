/*
 * Keeps saved query filters in a shared in-memory collection backed by records in the store
 * reached through BPTreeBase, each record keyed by sPrefix plus its IDX. New filters are numbered
 * from BPAppMgr.idxCount.nXQuery: GetNextID raises and persists it, then Save writes the record.
 * Filters carry a type in QType and can be looked up by IDX, by name, or by type and name.
 * ListByType reads the store directly instead of the list, and JSON import and export handle the
 * whole list at once.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Resources;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;
using WelnoLio.CoreBT.XLog;

namespace WelnoLio.CoreBT
{
    using Com.Torvilio.Drug_WCF;
    public class XQueryFilterMgr
    {
        /// <summary>
        /// Key prefix for every stored filter; a filter is stored under this prefix followed by its
        /// IDX.
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["DrugQuery"];
        public static ObservableCollection<XQueryFilter> aXQueryFilterList = new ObservableCollection<XQueryFilter>();

        #region 数据装载/解析
        /// <summary>
        /// Loads all stored filters into the shared list, appending to what is held when fClear is
        /// false. Filters with an empty QType are given "Drug" and written back through Save; since
        /// they already have an IDX, Update replaces them at their own position in the list.
        /// </summary>
        public static ObservableCollection<XQueryFilter> LoadAll(bool fClear)
        {
            if (fClear && aXQueryFilterList != null) aXQueryFilterList.Clear();
            if (aXQueryFilterList == null) aXQueryFilterList = new ObservableCollection<XQueryFilter>();
            var aList = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XQueryFilter));
            if (aList != null)
            {
                foreach (var a in aList)
                {
                    aXQueryFilterList.Add(a as XQueryFilter);
                }
                for (int i = 0; i < aXQueryFilterList.Count; i++)
                {
                    if (string.IsNullOrEmpty(aXQueryFilterList[i].QType))
                    {
                        aXQueryFilterList[i].QType = "Drug";        // 历史数据，加类型
                        Save(aXQueryFilterList[i]);
                    }
                }
            }
            return aXQueryFilterList;
        }

        /// <summary>
        /// Reads straight from the store rather than the in-memory list and returns a new
        /// collection of the filters whose QType equals sType; a null or empty sType returns every
        /// filter, and objects that are not XQueryFilter are skipped.
        /// </summary>
        public static ObservableCollection<XQueryFilter> ListByType(string sType)
        {
            ObservableCollection<XQueryFilter> aRetList = new ObservableCollection<XQueryFilter>();

            var aList = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XQueryFilter));
            if (aList != null)
            {
                foreach (var a in aList)
                {
                    var x = a as XQueryFilter;
                    if (x != null)
                    {
                        if (string.IsNullOrEmpty(sType) || sType == x.QType) aRetList.Add(x);
                    }
                }
            }
            return aRetList;
        }
        #endregion

        #region 数据查找
        /// <summary>
        /// Returns the first filter in the in-memory list with this IDX, or null.
        /// </summary>
        public static XQueryFilter Find(int idx)
        {
            if (aXQueryFilterList != null && aXQueryFilterList.Count > 0)
            {
                foreach (var a in aXQueryFilterList)
                {
                    if (a.IDX == idx) return a;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first filter with this QName whatever its QType; the two-argument overload
        /// also requires the type to match, for names that repeat across types.
        /// </summary>
        public static XQueryFilter FindByName(string sName)
        {
            if (aXQueryFilterList != null && aXQueryFilterList.Count > 0)
            {
                foreach (var a in aXQueryFilterList)
                {
                    if (a.QName == sName) return a;
                }
            }
            return null;
        }
        public static XQueryFilter FindByName(string sType, string sName)
        {
            if (aXQueryFilterList != null && aXQueryFilterList.Count > 0)
            {
                foreach (var a in aXQueryFilterList)
                {
                    if (a.QType == sType && a.QName == sName) return a;
                }
            }
            return null;
        }
        #endregion

        #region 数据更新
        /// <summary>
        /// A filter without an IDX gets one and is added unless this object is already held; a
        /// filter with an IDX replaces the first entry with that IDX or is appended. Returns false
        /// only for null, and nothing is written to the store.
        /// </summary>
        public static bool Update(XQueryFilter a)
        {
            if (a == null) return false;
            
            if (aXQueryFilterList == null) aXQueryFilterList = new ObservableCollection<XQueryFilter>();

            if (GetNextID(a))
            {
                if (!aXQueryFilterList.Contains(a))
                    aXQueryFilterList.Add(a);
            }
            else
            {
                for (int i = 0; i < aXQueryFilterList.Count; i++)
                {
                    if (aXQueryFilterList[i].IDX == a.IDX)
                    {
                        aXQueryFilterList[i] = a;
                        return true;
                    }
                }
                aXQueryFilterList.Add(a);           // 没有找到，加一个
            }
            return true;
        }
        /// <summary>
        /// Returns the IDX after a successful write and -1 when PutObject reports failure.
        /// </summary>
        public static int Save(XQueryFilter aHead)
        {
            if (Update(aHead))
            {
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead))
                {
                    return aHead.IDX;
                }
                return -1;
            }
            else
            {
                return aHead.IDX;
            }
        }

        /// <summary>
        /// Example: with nXQuery at 4, a filter with IDX 0 raises it to 5, stores the counter,
        /// takes 5 and returns true; a filter with IDX 9 lifts the counter to 9 and returns false.
        /// </summary>
        static public bool GetNextID(XQueryFilter a)
        {
            bool fRet = false;

            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nXQuery++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nXQuery;
                fRet = true;
            }
            else
            {
                if (a.IDX > BPAppMgr.idxCount.nXQuery)
                {
                    BPAppMgr.idxCount.nXQuery = a.IDX;
                    IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                }
            }
            return fRet;
        }
        #endregion

        #region 批量处理
        public static void SaveAll()
        {
            XLogMgr.Write("XQueryFilterMgr: SaveAll: " + aXQueryFilterList.Count.ToString());
            for (int i = 0; i < aXQueryFilterList.Count; i++)
            {
                Save(aXQueryFilterList[i]);
            }
        }
        #endregion

        #region Json批量处理
        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XQueryFilterMgr: All2JsonFile: " + aXQueryFilterList.Count.ToString());
            // Overwrites sFile with the whole list as indented JSON.
            StreamWriter sw = new StreamWriter(sFile);
            var json = JsonConvert.SerializeObject(aXQueryFilterList, Formatting.Indented);
            sw.WriteLine(json);
            sw.Close();
        }

        /// <summary>
        /// Replaces the list object with the file's contents, without the QType backfill LoadAll
        /// does; the first log line shows the count from before loading, and code still holding the
        /// old collection keeps seeing it.
        /// </summary>
        public static void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XQueryFilterMgr: JsonFile2All: " + aXQueryFilterList.Count.ToString());

            var body = File.ReadAllText(sFile);
            aXQueryFilterList = JsonConvert.DeserializeObject<ObservableCollection<XQueryFilter>>(body);
            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXQueryFilterList.Count);
        }
        #endregion

        #region 删除
        // 删除并保存
        public static void Delete(int idx, bool fDB)
        {
            // Removes the filter from memory; with fDB the stored record is deleted too, so
            // LoadAll will not bring it back.
            var b = Find(idx);
            if (b != null)
            {
                XQueryFilterMgr.aXQueryFilterList.Remove(b);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + b.IDX.ToString());
                }
            }
        }
        #endregion
    }
}
