/*
 * Holds subject records in a static list and stores each one through BPTreeBase under the Subject
 * prefix and its IDX. Numbering uses the nMDSubject counter in BPAppMgr.idxCount. The SubjectX
 * manager also draws on that counter, so the two kinds share one sequence. Save passes a record
 * through Update, which numbers and lists it, and then writes it. LoadAll, SaveAll and the JSON
 * methods move the whole list at once.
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

    public class BPXMDSubjectMgr
    {
        public static string sPrefix = IDXCount.aObjPrefixList["Subject"];

        public static ObservableCollection<XMDSubject> aXMDSubjectList = new ObservableCollection<XMDSubject>();
        /// <summary>
        /// Without fClear the stored subjects are appended to what is already listed, so repeated
        /// calls duplicate them.
        /// </summary>
        public static ObservableCollection<XMDSubject> LoadAll(bool fClear)
        {
            if (fClear)
                if (aXMDSubjectList != null)
                    aXMDSubjectList.Clear();

            if (aXMDSubjectList == null)
                aXMDSubjectList = new ObservableCollection<XMDSubject>();

            List<object> arrObjs = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDSubject));
            if (arrObjs != null)
            {
                foreach (var it in arrObjs)
                {
                    aXMDSubjectList.Add(it as XMDSubject);
                }
            }
            return aXMDSubjectList;
        }

        public static XMDSubject Find(int idx)
        {
            if (aXMDSubjectList == null || aXMDSubjectList.Count <= 0)
                return null;

            foreach (XMDSubject aHead in aXMDSubjectList)
            {
                if (aHead.IDX == idx)
                    return aHead;
            }
            return null;
        }

        public static bool Update(XMDSubject aXMDSubject)
        {
            if (aXMDSubject == null)
                return false;
            if (aXMDSubjectList == null)
                aXMDSubjectList = new ObservableCollection<XMDSubject>();

            // Newly numbered records are appended unless already in the list, since no other
            // entry can carry that number yet.
            if (GetNextID(aXMDSubject))
            {
                if (!aXMDSubjectList.Contains(aXMDSubject))
                    aXMDSubjectList.Add(aXMDSubject);
                return true;
            }


            // Only records that kept their positive IDX reach this scan; the first entry with that
            // IDX is replaced, otherwise the record is added.
            for (int i = 0; i < aXMDSubjectList.Count; i++)
            {
                if (aXMDSubjectList[i].IDX == aXMDSubject.IDX)
                {
                    aXMDSubjectList[i] = aXMDSubject;
                    return true;
                }
            }
            aXMDSubjectList.Add(aXMDSubject);
            return true;
        }

        public static int Save(XMDSubject aHead)
        {
            // The list is updated before the store write, so a failed write (result -1) still
            // leaves the record listed under its new IDX.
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
        /// Reserves the next subject number without a record: the counter is raised and stored, and
        /// the caller gets the value, e.g. 15 after 14. The number is not attached to anything
        /// here.
        /// </summary>
        public static int GetNextID()
        {
            BPAppMgr.idxCount.nMDSubject++;
            IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            return BPAppMgr.idxCount.nMDSubject;
        }

        /// <summary>
        /// With the counter at 14: IDX 0 gets 15 and returns true; IDX 40 only lifts the counter to
        /// 40; IDX 3 leaves it at 14. Both branches share the counter with the SubjectX manager.
        /// </summary>
        public static bool GetNextID(XMDSubject a)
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
            XLogMgr.Write("XMDSubjectMgr: SaveAll: " + aXMDSubjectList.Count.ToString());
            // An empty list returns here without writing anything.
            if (aXMDSubjectList == null || aXMDSubjectList.Count <= 0)
                return;

            for (int i = 0; i < aXMDSubjectList.Count; i++)
            {
                Save(aXMDSubjectList[i]);
            }
        }

        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XMDSubjectMgr: All2JsonFile: " + aXMDSubjectList.Count.ToString());

            // Any existing file is overwritten with the full list as indented JSON.
            StreamWriter JsonFileWriter = new StreamWriter(sFile);
            string result = JsonConvert.SerializeObject(aXMDSubjectList, Formatting.Indented);
            JsonFileWriter.WriteLine(result);
            JsonFileWriter.Close();
        }

        public static void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XMDSubjectMgr: JsonFile2All: " + aXMDSubjectList.Count.ToString());
            string sJsonAll = File.ReadAllText(sFile);
            // A new collection replaces the old one, so earlier references from LoadAll stop
            // tracking it; call SaveAll to push the loaded subjects into the store.
            aXMDSubjectList = JsonConvert.DeserializeObject<ObservableCollection<XMDSubject>>(sJsonAll);

            XMDSubject.CheckData(sFile, aXMDSubjectList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXMDSubjectList.Count);
        }

        public static XMDSubject GetDB(int idx)
        {
            object a = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDSubject));
            return (a as XMDSubject);
        }

        public static void Delete(int idx, bool fDB)
        {
            // Deletion goes through Find, so with fDB the store entry is removed only for a
            // subject currently in the list.
            XMDSubject a = Find(idx);
            if (a != null)
            {
                aXMDSubjectList.Remove(a);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + a.IDX.ToString());
                }
            }
        }
    }
}
