/*
 * Keeps an in-memory, observable cache of front-page category records that mirrors records in the
 * shared store BPAppMgr.bpt, where each record is stored under the key sPrefix plus its IDX.
 * LoadAll fills the cache from the store, and Find, Update and Delete work on the cache. Save and
 * SaveAll write cached records back to the store. New records get their IDX from the persisted
 * counter in BPAppMgr.idxCount through GetNextID, which Update calls before placing a record in
 * the list. The list can also be dumped to or replaced from a JSON file.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net.NetworkInformation;

using Com.Torvilio.XFrontPage_WCF;

using Newtonsoft.Json;

namespace WelnoLio.CoreBT
{
  public class BPXMDXFrontPageCategoryMgr
  {
    /// <summary>
    /// Prefix that turns an IDX into a store key, so record 5 is stored under sPrefix + "5".
    /// </summary>
    public static string sPrefix = IDXCount.aObjPrefixList["XFrontPageCategory"];
    public static ObservableCollection<XMDXFrontPageCategory> aXMDXFrontPageCategoryList = new ObservableCollection<XMDXFrontPageCategory>();

    /// <summary>
    /// When fClear is false, the loaded records are appended to whatever the list already holds.
    /// </summary>
    public static ObservableCollection<XMDXFrontPageCategory> LoadAll(bool fClear)
    {
      if (fClear && aXMDXFrontPageCategoryList != null)
        aXMDXFrontPageCategoryList.Clear();

      if (aXMDXFrontPageCategoryList == null)
        aXMDXFrontPageCategoryList = new ObservableCollection<XMDXFrontPageCategory>();

      List<object> list_ = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDXFrontPageCategory));
      if (list_ != null)
      {
        foreach (object o in list_)
        {
          aXMDXFrontPageCategoryList.Add(o as XMDXFrontPageCategory);
        }
      }

      return aXMDXFrontPageCategoryList;
    }

    /// <summary>
    /// Scans the cache linearly and returns the first entry with this IDX; it never reads the
    /// store.
    /// </summary>
    public static XMDXFrontPageCategory Find(int idx)
    {
      if (aXMDXFrontPageCategoryList == null || aXMDXFrontPageCategoryList.Count <= 0)
        return null;

      foreach (XMDXFrontPageCategory _one in aXMDXFrontPageCategoryList)
      {
        if (_one.IDX == idx) return _one;
      }

      return null;
    }


    /// <summary>
    /// Returns false only for a null record.
    /// </summary>
    public static bool Update(XMDXFrontPageCategory aXMDXFrontPageCategory)
    {
      if (aXMDXFrontPageCategory == null)
        return false;

      if (aXMDXFrontPageCategoryList == null)
        aXMDXFrontPageCategoryList = new ObservableCollection<XMDXFrontPageCategory>();

            // A fresh id cannot match another entry's id, but the object itself may already be in
            // the list (for example during SaveAll), so it is appended only when absent.
            if (GetNextID(aXMDXFrontPageCategory))
            {
                if (!aXMDXFrontPageCategoryList.Contains(aXMDXFrontPageCategory))
                    aXMDXFrontPageCategoryList.Add(aXMDXFrontPageCategory);
                return true;
            }
            else 
            { 
            //  查找是否已經存在
            for (int i = 0; i < aXMDXFrontPageCategoryList.Count; i++)
            {
                if (aXMDXFrontPageCategoryList[i].IDX == aXMDXFrontPageCategory.IDX)
                {
                    aXMDXFrontPageCategoryList[i] = aXMDXFrontPageCategory;
                    return true;
                }
            }

            aXMDXFrontPageCategoryList.Add(aXMDXFrontPageCategory);
            return true;
            }
    }


    /// <summary>
    /// Returns the record's IDX after a successful store write, or -1 if the write fails.
    /// </summary>
    public static int Save(XMDXFrontPageCategory aHead)
    {
      if (Update(aHead))
        if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead))
          return aHead.IDX;
        else
          return -1;
      else
        return aHead.IDX;
    }

    /// <summary>
    /// Keeps the persisted counter at least as high as any IDX it has seen, so later new ids do not
    /// collide. For example, with the counter at 7, a record with IDX 0 gets 8 and true is
    /// returned. A record with IDX 12 raises the counter to 12 and false is returned.
    /// </summary>
    public static bool GetNextID(XMDXFrontPageCategory a)
    {
      bool fRet = false;
      if (a.IDX <= 0)
      {
        // The counter is saved before the id is assigned, so a used id is not handed out again
        // after a restart.
        BPAppMgr.idxCount.nMDXFrontPageCategory= BPAppMgr.idxCount.nMDXFrontPageCategory+ 1;
        IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
        a.IDX = BPAppMgr.idxCount.nMDXFrontPageCategory;
        fRet = true;
      }
      else
      {
        if (a.IDX > BPAppMgr.idxCount.nMDXFrontPageCategory)
        {
          BPAppMgr.idxCount.nMDXFrontPageCategory = a.IDX;
          IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
        }
      }
      return fRet;
    }

    public static void SaveAll()
    {
      XLog.XLogMgr.Write("XMDXFrontPageCategoryMgr: SaveAll: " + aXMDXFrontPageCategoryList.Count.ToString());
      // Save does not grow the list here, because each record is already present and is either
      // replaced in place or not added again.
      for (int i = 0; i < aXMDXFrontPageCategoryList.Count; i++)
      {
        Save(aXMDXFrontPageCategoryList[i]);
      }
    }

    public static void All2JsonFile(string sFile)
    {
      XLog.XLogMgr.Write("XMDXFrontPageCategoryMgr: All2JsonFile: " + aXMDXFrontPageCategoryList.Count.ToString());
      // The file is overwritten, not appended to.
      System.IO.StreamWriter sw = new System.IO.StreamWriter(sFile);
      string output = Newtonsoft.Json.JsonConvert.SerializeObject(aXMDXFrontPageCategoryList, Newtonsoft.Json.Formatting.Indented);
      sw.WriteLine(output);
      sw.Close();
    }

    public static void JsonFile2All(string sFile)
    {
      // This logged count is the list size before loading.
      XLog.XLogMgr.Write("XMDXFrontPageCategoryMgr: JsonFile2All: " + aXMDXFrontPageCategoryList.Count.ToString());
      string json = System.IO.File.ReadAllText(sFile);
      // Replaces the list object itself, so anyone holding the old collection no longer sees
      // changes. The store is not touched.
      aXMDXFrontPageCategoryList = JsonConvert.DeserializeObject<ObservableCollection<XMDXFrontPageCategory>>(json);
      XMDXFrontPageCategory.CheckData(sFile, aXMDXFrontPageCategoryList, true);
      XLog.XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXMDXFrontPageCategoryList.Count);
    }

    /// <summary>
    /// Reads directly from the store, bypassing the cache.
    /// </summary>
    public static XMDXFrontPageCategory GetDB(int idx)
    {
      object o = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDXFrontPageCategory));
      return o as XMDXFrontPageCategory;
    }

    public static void Delete(int idx, bool fDB)
    {
      XMDXFrontPageCategory aCategory = Find(idx);
      if(aCategory != null)
      { 
        aXMDXFrontPageCategoryList.Remove(aCategory);
        // When fDB is false, the record is removed from memory only and comes back on the next
        // LoadAll.
        if(fDB)
        {
          BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + aCategory.IDX.ToString());
        }
      }
    }
  }
}
