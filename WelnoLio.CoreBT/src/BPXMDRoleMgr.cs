/*
 * Keeps roles in a static ObservableCollection backed by the BPTreeBase store at BPAppMgr.bpt,
 * each saved role under sPrefix plus its IDX. Save runs Update, which numbers new roles through
 * GetNextID and the shared counter BPAppMgr.idxCount, and then writes the role. LoadAll, Find,
 * Delete and the JSON pair read or change the same list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Com.Torvilio.User_WCF;

namespace WelnoLio.CoreBT
{
    public class BPXMDRoleMgr
    {
        /// <summary>
        /// Key prefix for roles, read from the shared prefix table when the class first loads.
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["Role"];
        public static ObservableCollection<XMDRole> aXMDRoleList = new ObservableCollection<XMDRole>();
        public static ObservableCollection<XMDRole> LoadAll(bool fClear)
        {
            if (fClear && aXMDRoleList != null)
                aXMDRoleList.Clear();
            if (aXMDRoleList == null)
                aXMDRoleList = new ObservableCollection<XMDRole>();
            List<object> aObjects;
            aObjects = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDRole));
            if (aObjects != null)
            {
                foreach (object oo in aObjects)
                {
                    aXMDRoleList.Add(oo as XMDRole);
                }
            }
            return aXMDRoleList;
        }
        /// <summary>
        /// Searches the in-memory list only and returns null when nothing carries this IDX.
        /// </summary>
        public static XMDRole Find(int idx)
        {
            if (aXMDRoleList == null || aXMDRoleList.Count <= 0)
                return (null);
            foreach (XMDRole s in aXMDRoleList)
            {
                if (s.IDX == idx)
                    return s;
            }
            return (null);
        }
        /// <summary>
        /// Null gives false. Any other role is numbered, swapped in for the entry with the same
        /// IDX, or added at the end, and true is returned.
        /// </summary>
        public static bool Update(XMDRole aXMDRole)
        {
            if (aXMDRole == null)
                return (false);

            if (aXMDRoleList == null)
                aXMDRoleList = new ObservableCollection<XMDRole>();
            if (GetNextID(aXMDRole))
            {
                if (!aXMDRoleList.Contains(aXMDRole))
                    aXMDRoleList.Add(aXMDRole);
                return (true);
            }
            for (int i = 0; i < aXMDRoleList.Count; i++)
            {
                if (aXMDRoleList[i].IDX == aXMDRole.IDX)
                {
                    // Indexer assignment keeps the position and raises a Replace notification for
                    // bound views.
                    aXMDRoleList[i] = aXMDRole;
                    return (true);
                }
            }
            aXMDRoleList.Add(aXMDRole);
            return (true);
        }
        /// <summary>
        /// The key uses the IDX set by Update, so a role saved with IDX 0 while the counter is 4 is
        /// stored as number 5; -1 means the write failed.
        /// </summary>
        public static int Save(XMDRole aHead)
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
        /// Issues IDX values from idxCount.nMDRole. With the counter at 4, IDX -1 gets 5 and true;
        /// IDX 9 moves the counter to 9 and returns false; IDX 3 leaves everything as is.
        /// </summary>
        public static bool GetNextID(XMDRole a)
        {
            bool fUpdated = false;

            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nMDRole++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDRole;
                fUpdated = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDRole)
            {
                BPAppMgr.idxCount.nMDRole = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return (fUpdated);
        }
        /// <summary>
        /// Count does not change in this loop, since each role already sits in the list and Update
        /// either numbers it or finds an entry with its IDX.
        /// </summary>
        public static void SaveAll()
        {
            XLog.XLogMgr.Write("XMDRoleMgr: SaveAll: " + aXMDRoleList.Count.ToString());
            for (int i = 0; i < aXMDRoleList.Count; i++)
            {
                Save(aXMDRoleList[i]);
            }
        }
        public static void All2JsonFile(string sFile)
        {
            XLog.XLogMgr.Write("XMDRoleMgr: All2JsonFile: " + aXMDRoleList.Count.ToString());

            // Creates the file or overwrites it.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(sFile);

            // add All
            string sJson = Newtonsoft.Json.JsonConvert.SerializeObject(aXMDRoleList, Newtonsoft.Json.Formatting.Indented);
            sw.WriteLine(sJson);

            sw.Close();
        }
        public static void JsonFile2All(string sFile)
        {
            XLog.XLogMgr.Write("XMDRoleMgr: JsonFile2All: " + aXMDRoleList.Count.ToString());

            string sJson = System.IO.File.ReadAllText(sFile);
            aXMDRoleList = Newtonsoft.Json.JsonConvert.DeserializeObject<ObservableCollection<XMDRole>>(sJson);

            XMDRole.CheckData(sFile, aXMDRoleList, true);
            XLog.XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXMDRoleList.Count);
        }
        /// <summary>
        /// Fetches straight from the store, bypassing the list; returns null if the stored object
        /// is not an XMDRole.
        /// </summary>
        public static XMDRole GetDB(int idx)
        {
            object oo;
            oo = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDRole));
            return (oo as XMDRole);
        }
        public static void Delete(int idx, bool fDB)
        {
            XMDRole aXMDRole = Find(idx);
            if (aXMDRole != null)
            {
                aXMDRoleList.Remove(aXMDRole);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + aXMDRole.IDX.ToString());
                }
            }
        }


    }
}
