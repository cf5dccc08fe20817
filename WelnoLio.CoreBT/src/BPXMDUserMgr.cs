/*
 * Holds users in a static ObservableCollection linked to the BPTreeBase store at BPAppMgr.bpt by
 * keys made of sPrefix and the IDX. Update places a user in the list, numbering it through
 * GetNextID and the shared counter BPAppMgr.idxCount.nMDUser. Save then writes the user, and the
 * remaining methods load, search, delete or exchange the list as JSON.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Com.Torvilio.User_WCF;

namespace WelnoLio.CoreBT
{
    public class BPXMDUserMgr
    {
        public static string sPrefix = IDXCount.aObjPrefixList["User"];
        /// <summary>
        /// Shared by every caller. JsonFile2All swaps in a new instance, and LoadAll, Find and
        /// Update each cope with a null field.
        /// </summary>
        public static ObservableCollection<XMDUser> aXMDUserList = new ObservableCollection<XMDUser>();
        public static ObservableCollection<XMDUser> LoadAll(bool fClear)
        {
            if (fClear && aXMDUserList != null)
                aXMDUserList.Clear();
            if (aXMDUserList == null)
                aXMDUserList = new ObservableCollection<XMDUser>();
            List<object> aObjects;
            aObjects = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDUser));
            if (aObjects != null)
            {
                foreach (object oo in aObjects)
                {
                    aXMDUserList.Add(oo as XMDUser);
                }
            }
            // The count includes entries held before the load when fClear was false.
            XLog.XLogMgr.Write("MDXUserMgr: LoadAll: " + aXMDUserList.Count.ToString());
            return aXMDUserList;
        }
        /// <summary>
        /// Scans the list in order and returns the first user with this IDX, or null.
        /// </summary>
        public static XMDUser Find(int idx)
        {
            if (aXMDUserList == null || aXMDUserList.Count <= 0)
                return (null);
            foreach (XMDUser s in aXMDUserList)
            {
                if (s.IDX == idx)
                    return s;
            }
            return (null);
        }
        public static bool Update(XMDUser aXMDUser)
        {
            if (aXMDUser == null)
                return (false);

            if (aXMDUserList == null)
                aXMDUserList = new ObservableCollection<XMDUser>();
            if (GetNextID(aXMDUser))
            {
                if (!aXMDUserList.Contains(aXMDUser))
                    aXMDUserList.Add(aXMDUser);
                return (true);
            }
            for (int i = 0; i < aXMDUserList.Count; i++)
            {
                if (aXMDUserList[i].IDX == aXMDUser.IDX)
                {
                    aXMDUserList[i] = aXMDUser;
                    return (true);
                }
            }
            aXMDUserList.Add(aXMDUser);
            return (true);
        }
        /// <summary>
        /// Example: a user with IDX 0 while nMDUser is 41 is numbered 42, written under sPrefix
        /// plus "42", and 42 is returned; a failed write gives -1 with the list already updated.
        /// </summary>
        public static int Save(XMDUser aHead)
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
        /// Returns true only for a newly issued IDX. With nMDUser at 41, IDX 0 becomes 42; IDX 50
        /// raises the counter to 50 without renumbering; IDX 10 touches nothing. The counter is
        /// persisted whenever it changes.
        /// </summary>
        public static bool GetNextID(XMDUser a)
        {
            bool fUpdated = false;

            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nMDUser++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDUser;
                fUpdated = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDUser)
            {
                BPAppMgr.idxCount.nMDUser = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return (fUpdated);
        }
        public static void SaveAll()
        {
            XLog.XLogMgr.Write("XMDUserMgr: SaveAll: " + aXMDUserList.Count.ToString());
            // Writes each listed user in turn; the list size stays the same because every user is
            // already present.
            for (int i = 0; i < aXMDUserList.Count; i++)
            {
                Save(aXMDUserList[i]);
            }
        }
        public static void All2JsonFile(string sFile)
        {
            XLog.XLogMgr.Write("XMDUserMgr: All2JsonFile: " + aXMDUserList.Count.ToString());

            System.IO.StreamWriter sw = new System.IO.StreamWriter(sFile);

            // add All
            string sJson = Newtonsoft.Json.JsonConvert.SerializeObject(aXMDUserList, Newtonsoft.Json.Formatting.Indented);
            sw.WriteLine(sJson);

            sw.Close();
        }
        public static void JsonFile2All(string sFile)
        {
            XLog.XLogMgr.Write("XMDUserMgr: JsonFile2All: " + aXMDUserList.Count.ToString());

            string sJson = System.IO.File.ReadAllText(sFile);
            aXMDUserList = Newtonsoft.Json.JsonConvert.DeserializeObject<ObservableCollection<XMDUser>>(sJson);

            XMDUser.CheckData(sFile, aXMDUserList, true);
            XLog.XLogMgr.Write("JsonFIle2All: : " + sFile + " => " + aXMDUserList.Count.ToString());
        }
        /// <summary>
        /// Reads the store directly; the result is null when the stored object is not an XMDUser.
        /// </summary>
        public static XMDUser GetDB(int idx)
        {
            object oo;
            oo = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDUser));
            return (oo as XMDUser);
        }
        public static void Delete(int idx, bool fDB)
        {
            XMDUser aXMDUser = Find(idx);
            if (aXMDUser != null)
            {
                aXMDUserList.Remove(aXMDUser);
                // The store entry is removed only when fDB is true and the user was found in the
                // list.
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + aXMDUser.IDX.ToString());
                }
            }
        }


    }
}
