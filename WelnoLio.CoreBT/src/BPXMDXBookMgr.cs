/*
 * Holds books in a static ObservableCollection backed by the BPAppMgr.bpt store under sPrefix plus
 * IDX, with IDs from BPAppMgr.idxCount.nMDXBook. LoadAll reads the store into the collection, and
 * Save runs Update and GetNextID to number and place a book before writing it. FindByStr filters
 * the collection by substring. The JSON methods export or replace the whole collection, passing
 * imported data to XMDXBook.CheckData.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;


using Newtonsoft.Json;

using WelnoLio.CoreBT.XLog;


using Com.Torvilio.XBook_WCF;


namespace WelnoLio.CoreBT
{
    public class BPXMDXBookMgr
    {
        public static string sPrefix = IDXCount.aObjPrefixList["XBook"];


        /// <summary>
        /// Being observable, its additions, removals and the in-place replacements done by Update
        /// raise change notifications to any subscribers.
        /// </summary>
        public static ObservableCollection<XMDXBook> aXMDXBookList = new ObservableCollection<XMDXBook>();

        /// <summary>
        /// Without fClear, results are appended to the current books; the returned object is the
        /// static collection.
        /// </summary>
        static public ObservableCollection<XMDXBook> LoadAll(bool fClear)
        {
            if (fClear && aXMDXBookList != null)
                aXMDXBookList.Clear();

            if (aXMDXBookList == null)
                aXMDXBookList = new ObservableCollection<XMDXBook>();

            List<object> rec = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDXBook));
            if (rec != null)
            {
                foreach (object a in rec)
                {
                    aXMDXBookList.Add(a as XMDXBook);
                }
            }
            return aXMDXBookList;
        }

        static public XMDXBook Find(int idx)
        {
            if (aXMDXBookList == null || !(aXMDXBookList.Count > 0)) return null;

            foreach (XMDXBook aEle in aXMDXBookList)
            {
                if (aEle.IDX == idx)
                    return aEle;
            }

            return null;
        }

        /// <summary>
        /// Returns null when the collection is null or empty, otherwise a new collection that may
        /// be empty. Each listed field is tested with string.IndexOf, which is case-sensitive, so
        /// "abc" matches a Name of "xabcx" but not "ABC". An empty str matches every book, since
        /// IndexOf returns 0 for it.
        /// </summary>
        static public ObservableCollection<XMDXBook> FindByStr(string str)
        {
            if (aXMDXBookList == null || !(aXMDXBookList.Count > 0)) return null;

            ObservableCollection<XMDXBook> aObservableCollection = new ObservableCollection<XMDXBook>();

            foreach (XMDXBook aEle in aXMDXBookList)
            {
                    if (
                        aEle.XID.IndexOf(str) >=0
                        || aEle.XOBJ.IndexOf(str) >= 0
                        || aEle.Name.IndexOf(str) >= 0
                        || aEle.Author.IndexOf(str) >= 0
                        || aEle.Publisher.IndexOf(str) >= 0
                        || aEle.PublishDate.IndexOf(str) >= 0
                        || aEle.FileName.IndexOf(str) >= 0
                        || aEle.QuickHelp.IndexOf(str) >= 0
                        || aEle.Description.IndexOf(str) >= 0
                        || aEle.PictureFileName.IndexOf(str) >= 0
                        || aEle.VideoFileName.IndexOf(str) >= 0
                        )
                        aObservableCollection.Add(aEle);
            }

            return aObservableCollection;
        }


        static public bool Update(XMDXBook aXMDXBook)
        {
            if ((aXMDXBook == null)) return false;

            if (aXMDXBookList == null)
                aXMDXBookList = new ObservableCollection<XMDXBook>();

            // GetNextID runs first so that a new book has its IDX before it is listed; Contains
            // keeps an already listed reference from appearing twice.
            if (GetNextID(aXMDXBook))
            {
                if (!aXMDXBookList.Contains(aXMDXBook))
                    aXMDXBookList.Add(aXMDXBook);
                return true;
            }
            else
            {
                for (int i = 0; i < aXMDXBookList.Count; i++)
                {
                    if (aXMDXBookList[i].IDX == aXMDXBook.IDX)
                    {
                        aXMDXBookList[i] = aXMDXBook;
                        return true;
                    }
                }

                aXMDXBookList.Add(aXMDXBook);
                return true;
            };
        }


        /// <summary>
        /// Returns the IDX after writing, or -1 if PutObject reports failure; the collection is
        /// updated before the write.
        /// </summary>
        static public int Save(XMDXBook aHead)
        {
            if (Update(aHead))
            {
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead))
                    return aHead.IDX;
                else
                    return -1;
            }
            else
                return aHead.IDX;
            
        }
 
        public static bool GetNextID(XMDXBook a)
        {
            bool fNew = false;

            // With nMDXBook at 20, a book with IDX 0 gets 21 and the counter becomes 21. A book
            // with 30 raises the counter to 30, and one with 15 leaves it unchanged.
            if (!(a.IDX > 0))
            {
                BPAppMgr.idxCount.nMDXBook++;
                //保存计数器
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDXBook;
                fNew = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDXBook)
            {
                BPAppMgr.idxCount.nMDXBook = a.IDX;

                //保存计数器
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }

            return fNew;
        }




        static public void SaveAll()
        {

            XLogMgr.Write("XMDXBookMgr: SaveAll: " + aXMDXBookList.Count.ToString());

            for (int i = 0; i < aXMDXBookList.Count; i++)
            {
                Save(aXMDXBookList[i]);
            }

        }


        static public void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XMDXBookMgr: All2JsonFile: " + aXMDXBookList.Count.ToString());

            System.IO.StreamWriter sw;
            sw = new System.IO.StreamWriter(sFile);

            //序列化的代码
            String sStr = JsonConvert.SerializeObject(aXMDXBookList, Formatting.Indented);

            sw.WriteLine(sStr);
            sw.Close();
        }

        /// <summary>
        /// The old count is logged first, then the collection is replaced by a new instance, so
        /// subscribers of the old instance see none of the loaded data. CheckData runs on the fresh
        /// data before the final count is logged.
        /// </summary>
        static public void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XMDXBookMgr: JsonFile2All: " + aXMDXBookList.Count.ToString());

            string sStr = File.ReadAllText(sFile);

            aXMDXBookList = JsonConvert.DeserializeObject<ObservableCollection<XMDXBook>>(sStr);

            XMDXBook.CheckData(sFile, aXMDXBookList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXMDXBookList.Count);

        }


        static public XMDXBook GetDB(int idx)
        {
            object l_Object = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDXBook));
            return l_Object as XMDXBook;
        }

        /// <summary>
        /// Removing from the collection raises a change notification even when fDB is false.
        /// </summary>
        static public void Delete(int idx, bool fDB)
        {
            XMDXBook a = Find(idx);
            if (a != null)
            {
                aXMDXBookList.Remove(a);

                {
                    if (fDB)
                    {
                        BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + a.IDX.ToString());

                    }
                }
            }
        }
    }
}
