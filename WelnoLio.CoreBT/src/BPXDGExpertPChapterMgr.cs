/*
 * Keeps an in-memory ObservableCollection of chapters in step with a B+ tree store, where each
 * chapter is stored under a shared prefix followed by its IDX. LoadAll fills the list from the
 * tree, and the Find methods search the list and its nested sections and subsections. Save runs
 * Update on the list before writing the chapter to the tree. GetNextID hands out ids from a
 * counter kept in BPAppMgr.idxCount and stores that counter whenever it changes. The JSON methods
 * move the whole list to and from a file.
 */
using WelnoLio.CoreBT;
using Com.Torvilio.ExpertP_WCF;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;

namespace WelnoLio.CoreBT
{

    /**
     * B+ tree for XDGExpertPChapter
     */

    public class BPXDGExpertPChapterMgr
    {
        /// <summary>
        /// Key prefix for every chapter record; a key is this prefix plus the decimal IDX, so IDX 7
        /// is stored under prefix + "7".
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["ExpertP"];
        public static ObservableCollection<XDGExpertPChapter> aXDGExpertPChapterList = new ObservableCollection<XDGExpertPChapter>();


        public static ObservableCollection<XDGExpertPChapter> LoadAll(bool fClear)
        {
            // Without fClear, entries already in the list stay and the stored chapters are
            // appended after them, so loading twice without clearing lists each chapter twice.
            if (fClear && aXDGExpertPChapterList != null) aXDGExpertPChapterList.Clear();
            if (aXDGExpertPChapterList == null)
                aXDGExpertPChapterList = new ObservableCollection<XDGExpertPChapter>();

            List<object> aList = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XDGExpertPChapter));
            if (aList != null)
            {
                foreach (object o in aList)
                {
                    // The "as" cast turns an object of another type into null, and that null is
                    // still added.
                    aXDGExpertPChapterList.Add(o as XDGExpertPChapter);
                }
            }
            return aXDGExpertPChapterList;
        }

        public static XDGExpertPChapter Find(int idx)
        {
            if (aXDGExpertPChapterList == null || aXDGExpertPChapterList.Count <= 0)
                return null;

            // Linear scan that returns the first chapter whose IDX matches, or null when none
            // does.
            foreach (XDGExpertPChapter o in aXDGExpertPChapterList)
            {
                if (o.IDX == idx)
                    return o;
            }
            return null;
        }

        // idx  section.IDX
        public static XDGExpertPSection FindSection(int idx)
        {
            if (aXDGExpertPChapterList == null || aXDGExpertPChapterList.Count <= 0)
                return null;

            foreach (XDGExpertPChapter o in aXDGExpertPChapterList)
            {
                // Sections are searched across all chapters in list order, so the first section
                // with that IDX wins.
                foreach (XDGExpertPSection sec in o.aExpertPSection)
                {
                    if (sec.IDX == idx)
                        return sec;
                }
            }
            return null;
        }

        // idx  subsection.IDX
        public static XDGExpertPSubSection FindSubSection(int idx)
        {
            if (aXDGExpertPChapterList == null || aXDGExpertPChapterList.Count <= 0)
                return null;

            foreach (XDGExpertPChapter o in aXDGExpertPChapterList)
            {
                foreach (XDGExpertPSection sec in o.aExpertPSection)
                {
                    foreach (XDGExpertPSubSection sub in sec.aExpertPSubSection)
                    {
                        if (sub.IDX == idx)
                            return sub;
                    }
                }
            }
            return null;
        }

        public static bool Update(XDGExpertPChapter aXDGExpertPChapter)
        {
            if (aXDGExpertPChapter == null) return false;
            if (aXDGExpertPChapterList == null)
                aXDGExpertPChapterList = new ObservableCollection<XDGExpertPChapter>();

            // A chapter with IDX <= 0 is given a fresh id and appended unless this same object is
            // already in the list, since no other entry can share the new id.
            if (GetNextID(aXDGExpertPChapter))
            {
                if (!aXDGExpertPChapterList.Contains(aXDGExpertPChapter))
                    aXDGExpertPChapterList.Add(aXDGExpertPChapter);
                return true;   // true if added
            }

            // For an existing IDX, the matching entry is replaced by the given object in place,
            // keeping its position; an IDX not found in the list is appended below.
            for (int i = 0; i < aXDGExpertPChapterList.Count; i++)
            {
                if (aXDGExpertPChapterList[i].IDX == aXDGExpertPChapter.IDX)
                {
                    aXDGExpertPChapterList[i] = aXDGExpertPChapter;
                    return true; // true if updated
                }
            }

            aXDGExpertPChapterList.Add(aXDGExpertPChapter);
            return true;
        }

        public static int Save(XDGExpertPChapter aHead)
        {
            if (Update(aHead))
            {
                // Update has already assigned the final IDX, so the key is built from it; -1
                // signals a failed write.
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead))
                    return aHead.IDX;
                else
                    return -1;
            }
            return aHead.IDX;
        }

        public static bool GetNextID(XDGExpertPChapter v)
        {
            bool fNew = false;
            // Example: counter 12 and IDX 0 gives counter 13 and IDX 13, returning true; IDX 20
            // instead raises the counter to 20 and returns false, so later new ids start after 20.
            if (v.IDX <= 0)
            {
                BPAppMgr.idxCount.nDGExpertPChapter += 1;
                // The raised counter is stored in the tree before the id is assigned to the
                // chapter.
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                v.IDX = BPAppMgr.idxCount.nDGExpertPChapter;
                fNew = true;
            }
            else if (v.IDX > BPAppMgr.idxCount.nDGExpertPChapter)
            {
                BPAppMgr.idxCount.nDGExpertPChapter = v.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }

            return fNew;
        }

        public static void SaveAll()
        {
            XLog.XLogMgr.Write("DGExpertPChapterMgr: SaveAll: " + aXDGExpertPChapterList.Count);
            // Each Save passes the entry back through Update, which replaces it with itself, or
            // gives it a new id if its IDX is <= 0, before writing it.
            for (int i = 0; i < aXDGExpertPChapterList.Count; i++)
            {
                Save(aXDGExpertPChapterList[i]);
            }
        }

        // Migration
        public static void All2JsonFile(string sFile)
        {
            XLog.XLogMgr.Write("DGExpertPChapterMgr: All2JsonFile: " + aXDGExpertPChapterList.Count);
            StreamWriter sw = new StreamWriter(sFile);
            // The whole list is written as one indented JSON array.
            string json = JsonConvert.SerializeObject(aXDGExpertPChapterList, Formatting.Indented);
            sw.WriteLine(json);
            sw.Close();
        }

        // Migration
        public static void JsonFile2All(string sFile)
        {
            // This logs the count of the list about to be replaced, not the count in the file.
            XLog.XLogMgr.Write("DGExpertPChapterMgr: JsonFile2All: " + aXDGExpertPChapterList.Count);
            string json = System.IO.File.ReadAllText(sFile);
            // The deserialized collection replaces the list object itself, so code still holding
            // the old collection no longer sees later changes.
            aXDGExpertPChapterList = JsonConvert.DeserializeObject<ObservableCollection<XDGExpertPChapter>>(json);

            // Data quality and consistency checks
            XDGExpertPChapter.CheckData(sFile, aXDGExpertPChapterList, true);

            XLog.XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXDGExpertPChapterList.Count);
        }

        public static XDGExpertPChapter GetDB(int idx)
        {
            // Reads straight from the tree and ignores the in-memory list; the result is null when
            // the stored object is not a chapter.
            object o = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XDGExpertPChapter));
            return o as XDGExpertPChapter;
        }

        public static void Delete(int idx, bool fDB)
        {
            // Only chapters found in the list are deleted; when the IDX is not in the list, the
            // tree is left untouched even with fDB set.
            XDGExpertPChapter o = Find(idx);
            if (o != null)
            {
                aXDGExpertPChapterList.Remove(o);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + o.IDX.ToString());
                }
            }
        }

    }
}
