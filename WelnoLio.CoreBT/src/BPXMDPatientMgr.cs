/*
 * Keeps a static, observable cache of patient records and mirrors it to the store behind
 * BPTreeBase, each under sPrefix plus its IDX. LoadAll fills the cache, and Save routes a record
 * through Update and GetNextID before writing it. The Find methods search the cache by IDX, by ID
 * or by a set of filters. IDX values come from the nMDPatient counter in BPAppMgr.idxCount.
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

using Com.Torvilio.Patient_WCF;

namespace WelnoLio.CoreBT
{
    public class BPXMDPatientMgr
    {

        //系統中常用的變數
        public static string sPrefix = IDXCount.aObjPrefixList["MDPatient"];

        public static ObservableCollection<XMDPatient> aXMDPatientList = new ObservableCollection<XMDPatient>();
        /// <summary>
        /// With fClear false, stored patients are appended to the cached ones, so repeated calls
        /// duplicate them.
        /// </summary>
        public static ObservableCollection<XMDPatient> LoadAll(bool fClear)
        {
            if (fClear && aXMDPatientList != null) aXMDPatientList.Clear();
            if (aXMDPatientList == null) aXMDPatientList = new ObservableCollection<XMDPatient>();

            List<object> aObj = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDPatient));
            if (aObj != null)
            {
                foreach (object o in aObj)
                {
                    aXMDPatientList.Add(o as XMDPatient);
                }
            }
            return aXMDPatientList;
        }

        public static XMDPatient Find(int idx)
        {
            if (aXMDPatientList == null || aXMDPatientList.Count <= 0) return null;
            foreach (XMDPatient m in aXMDPatientList)
            {
                if (m.IDX == idx) return m;
            }
            return null;
        }
        /// <summary>
        /// Matches the ID field rather than IDX, which GetNextID assigns. Returns the first match
        /// or null.
        /// </summary>
        public static XMDPatient FindByID(int id)
        {
            if (aXMDPatientList == null || aXMDPatientList.Count <= 0) return null;
            foreach (XMDPatient m in aXMDPatientList)
            {
                if (m.ID == id) return m;
            }
            return null;
        }

        /// <summary>
        /// Each argument is a filter switched off by a sentinel: ID and iBegIdx at 0 or less, null
        /// or empty sName and sSex, and ages and iCurrent below 0. Age bounds are inclusive, and
        /// Name and Sex are substring matches. Example: ID 0, empty strings, ages 20 and 30,
        /// iBegIdx 0 and iCurrent -1 return every patient aged 20 to 30. An empty cache gives an
        /// empty collection, not null.
        /// </summary>
        public static ObservableCollection<XMDPatient> FindByFilter(int ID, string sName, string sSex, int iBegAge, int iEndAge, int iBegIdx, int iCurrent)
        {
            if (aXMDPatientList == null) return null;
            ObservableCollection<XMDPatient> aXMDPatientFilter = new ObservableCollection<XMDPatient>();
            foreach (XMDPatient m in aXMDPatientList)
            {
                if (ID > 0 && m.ID != ID) continue;
                if (!String.IsNullOrEmpty(sName) && m.Name.IndexOf(sName) < 0) continue;
                if (!String.IsNullOrEmpty(sSex) && m.Sex.IndexOf(sSex) < 0) continue;
                if (iBegAge >= 0 && m.Age < iBegAge) continue;
                if (iEndAge >= 0 && m.Age > iEndAge) continue;
                if (iBegIdx > 0 && m.IDX < iBegIdx) continue;
                if (iCurrent >= 0 && m.XCurrent != iCurrent) continue;

                aXMDPatientFilter.Add(m);
            }
            return aXMDPatientFilter;
        }

        //Update 目的在加回list.
        public static bool Update(XMDPatient aXMDPatient)
        {
            if (aXMDPatient == null) return false;
            if (aXMDPatientList == null) aXMDPatientList = new ObservableCollection<XMDPatient>();
             
            // A new IDX is added unless the instance is already cached. An existing IDX replaces
            // the first cached patient with that IDX, or is appended when none has it.
            if (GetNextID(aXMDPatient))
            {
                if (!aXMDPatientList.Contains(aXMDPatient))
                    aXMDPatientList.Add(aXMDPatient);
            }
            else
            {
                for (int i = 0; i < aXMDPatientList.Count; i++)
                {
                    if (aXMDPatientList[i].IDX != aXMDPatient.IDX) continue;
                    aXMDPatientList[i] = aXMDPatient;
                    return true;
                }
                aXMDPatientList.Add(aXMDPatient);
            }

            return true;
        }
        /// <summary>
        /// Returns the stored IDX, or -1 when the store write fails. The cache is updated first
        /// either way.
        /// </summary>
        public static int Save(XMDPatient aHead)
        {
            if (Update(aHead) == true)
            {
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead) == true) return aHead.IDX;
                return -1;
            }
            return aHead.IDX;
        }

        /// <summary>
        /// True only when a new IDX is given. With nMDPatient at 100, IDX 0 becomes 101. IDX 120 is
        /// kept and raises the counter to 120. IDX 50 changes nothing. Every counter change is
        /// persisted at once.
        /// </summary>
        public static bool GetNextID(XMDPatient a)
        {
            bool fNew = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nMDPatient++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDPatient;
                fNew = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDPatient)
            {
                BPAppMgr.idxCount.nMDPatient = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return fNew;
        }

        public static void SaveAll()
        {
            XLogMgr.Write("XMDPatientMgr: SaveAll: " + aXMDPatientList.Count.ToString());
            for (int i = 0; i < aXMDPatientList.Count; i++)
            {
                Save(aXMDPatientList[i]);
            }
        }
        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XMDPatientMgr: All2JsonFile: " + aXMDPatientList.Count.ToString());
            StreamWriter writer = new StreamWriter(sFile);
            string jsonString = JsonConvert.SerializeObject(aXMDPatientList, Newtonsoft.Json.Formatting.Indented);
            writer.WriteLine(jsonString);
            writer.Close();
        }
        /// <summary>
        /// Swaps in the deserialized collection, leaving older references on the previous one, and
        /// writes nothing to the store; SaveAll does that.
        /// </summary>
        public static void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XMDPatientMgr: JsonFile2All: " + aXMDPatientList.Count.ToString());
            string arrayJson = System.IO.File.ReadAllText(sFile);

            //使用Newtonsoft.json及正確格式
            aXMDPatientList = JsonConvert.DeserializeObject<ObservableCollection<XMDPatient>>(arrayJson);
            XMDPatient.CheckData(sFile, aXMDPatientList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXMDPatientList.Count);
        }

        public static XMDPatient GetDB(int idx)
        {
            object o = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDPatient));
            return o as XMDPatient;
        }

        /// <summary>
        /// Works from the cache: an uncached IDX is ignored, even if it is stored. With fDB true,
        /// the store key is also removed.
        /// </summary>
        public static void Delete(int idx, bool fDB)
        {
            XMDPatient m = Find(idx);
            if (m != null)
            {
                aXMDPatientList.Remove(m);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + m.IDX.ToString());
                }
            }
        }
    }
}
