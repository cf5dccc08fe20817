/*
 * Manages SubjectX records as a static list backed by the BPTreeBase store, with one entry per
 * record under the SubjectX prefix and its IDX. GetNextID takes numbers from the nMDSubject
 * counter, the same one BPXMDSubjectMgr uses, so fresh numbers for the two kinds come from one
 * sequence. Update, Save and SaveAll carry records from the list to the store, and LoadAll goes
 * the other way. The JSON methods exchange the whole list with a file.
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
    using Com.Torvilio.XBook_WCF;

    public class BPXSubjectXMgr
    {
        /// <summary>
        /// Keys are this prefix followed by the decimal IDX, e.g. the prefix then "21".
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["SubjectX"];

        public static ObservableCollection<XSubjectX> aXSubjectXList = new ObservableCollection<XSubjectX>();
        public static ObservableCollection<XSubjectX> LoadAll(bool fClear)
        {
            if (fClear)
                if (aXSubjectXList != null)
                    aXSubjectXList.Clear();

            if (aXSubjectXList == null)
                aXSubjectXList = new ObservableCollection<XSubjectX>();

            List<object> arrObjs = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XSubjectX));
            if (arrObjs != null)
            {
                foreach (var it in arrObjs)
                {
                    // Objects of another type come through the as-cast as null and are added that
                    // way.
                    aXSubjectXList.Add(it as XSubjectX);
                }
            }
            return aXSubjectXList;
        }

        public static XSubjectX Find(int idx)
        {
            if (aXSubjectXList == null || aXSubjectXList.Count <= 0)
                return null;

            foreach (XSubjectX aHead in aXSubjectXList)
            {
                // The first match by IDX wins; records held only in the store are not found.
                if (aHead.IDX == idx)
                    return aHead;
            }
            return null;
        }

        public static bool Update(XSubjectX aXSubjectX)
        {
            if (aXSubjectX == null)
                return false;
            if (aXSubjectXList == null)
                aXSubjectXList = new ObservableCollection<XSubjectX>();

            // Fresh IDs skip the scan; such a record is appended unless already in the list.
            if (GetNextID(aXSubjectX))
            {
                if (!aXSubjectXList.Contains(aXSubjectX))
                    aXSubjectXList.Add(aXSubjectX);
                return true;
            }


            // For an existing numbered record, this replaces the first entry sharing its IDX, or
            // appends the record if none does.
            for (int i = 0; i < aXSubjectXList.Count; i++)
            {
                if (aXSubjectXList[i].IDX == aXSubjectX.IDX)
                {
                    aXSubjectXList[i] = aXSubjectX;
                    return true;
                }
            }
            aXSubjectXList.Add(aXSubjectX);
            return true;
        }

        public static int Save(XSubjectX aHead)
        {
            // Returns -1 only when the store write fails; the list and counter changes made by
            // Update remain.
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
        /// With the counter at 21: IDX 0 receives 22 and returns true; IDX 50 lifts the shared
        /// counter to 50, so the next fresh subject or SubjectX gets 51.
        /// </summary>
        public static bool GetNextID(XSubjectX a)
        {
            bool f = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nMDSubject++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDSubject;
                f = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDSubject)
            {
                BPAppMgr.idxCount.nMDSubject = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }

            return f;
        }

        public static void SaveAll()
        {
            XLogMgr.Write("XSubjectXMgr: SaveAll: " + aXSubjectXList.Count.ToString());
            if (aXSubjectXList == null || aXSubjectXList.Count <= 0)
                return;

            for (int i = 0; i < aXSubjectXList.Count; i++)
            {
                Save(aXSubjectXList[i]);
            }
        }

        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XSubjectXMgr: All2JsonFile: " + aXSubjectXList.Count.ToString());

            // The whole list is written as one indented JSON array, replacing any existing file
            // content.
            StreamWriter JsonFileWriter = new StreamWriter(sFile);
            string result = JsonConvert.SerializeObject(aXSubjectXList, Formatting.Indented);
            JsonFileWriter.WriteLine(result);
            JsonFileWriter.Close();
        }

        public static void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XSubjectXMgr: JsonFile2All: " + aXSubjectXList.Count.ToString());
            string sJsonAll = File.ReadAllText(sFile);
            // Swaps in a new collection; callers holding the one LoadAll returned keep the old
            // contents, and the store changes only when SaveAll runs.
            aXSubjectXList = JsonConvert.DeserializeObject<ObservableCollection<XSubjectX>>(sJsonAll);

            XSubjectX.CheckData(sFile, aXSubjectXList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXSubjectXList.Count);
        }

        public static XSubjectX GetDB(int idx)
        {
            object a = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XSubjectX));
            return (a as XSubjectX);
        }

        public static void Delete(int idx, bool fDB)
        {
            XSubjectX a = Find(idx);
            if (a != null)
            {
                // With fDB the store entry goes as well, but only for a record that Find located
                // in the list.
                aXSubjectXList.Remove(a);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + a.IDX.ToString());
                }
            }
        }
    }
}
