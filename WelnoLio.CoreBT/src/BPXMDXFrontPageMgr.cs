/*
 * Manages front pages as a static ObservableCollection backed by the BPAppMgr.bpt store, keyed by
 * sPrefix plus IDX and numbered from BPAppMgr.idxCount.nMDXFrontPage. Save goes through Update,
 * which uses GetNextID, before writing. LoadAll and GetDB read from the store. The JSON methods
 * export the collection, or replace it and run XMDXFrontPage.CheckData on it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;


using Newtonsoft.Json;

using WelnoLio.CoreBT.XLog;


using Com.Torvilio.XFrontPage_WCF;


namespace WelnoLio.CoreBT
{
    public class BPXMDXFrontPageMgr
    {
        public static string sPrefix = IDXCount.aObjPrefixList["XFrontPage"];


        /// <summary>
        /// Shared state for every method: JsonFile2All replaces it wholesale, and the other methods
        /// re-create it when null.
        /// </summary>
        public static ObservableCollection<XMDXFrontPage> aXMDXFrontPageList = new ObservableCollection<XMDXFrontPage>();

        static public ObservableCollection<XMDXFrontPage> LoadAll(bool fClear)
        {
            if (fClear && aXMDXFrontPageList != null)
                aXMDXFrontPageList.Clear();

            if (aXMDXFrontPageList == null)
                aXMDXFrontPageList = new ObservableCollection<XMDXFrontPage>();

            // Each returned object is cast with as, so any object of another type enters the
            // collection as null.
            List<object> rec = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDXFrontPage));
            if (rec != null)
            {
                foreach (object a in rec)
                {
                    aXMDXFrontPageList.Add(a as XMDXFrontPage);
                }
            }
            return aXMDXFrontPageList;
        }

        static public XMDXFrontPage Find(int idx)
        {
            if (aXMDXFrontPageList == null || !(aXMDXFrontPageList.Count > 0)) return null;

            foreach (XMDXFrontPage aEle in aXMDXFrontPageList)
            {
                if (aEle.IDX == idx)
                    return aEle;
            }

            return null;
        }

        /// <summary>
        /// Never returns false for a non-null page. Already numbered pages are matched by IDX
        /// rather than by reference, so a different object with the same IDX replaces the listed
        /// one.
        /// </summary>
        static public bool Update(XMDXFrontPage aXMDXFrontPage)
        {
            if ((aXMDXFrontPage == null)) return false;

            if (aXMDXFrontPageList == null)
                aXMDXFrontPageList = new ObservableCollection<XMDXFrontPage>();

            if (GetNextID(aXMDXFrontPage))
            {
                if (!aXMDXFrontPageList.Contains(aXMDXFrontPage))
                    aXMDXFrontPageList.Add(aXMDXFrontPage);
                return true;
            }
            else
            {
                for (int i = 0; i < aXMDXFrontPageList.Count; i++)
                {
                    if (aXMDXFrontPageList[i].IDX == aXMDXFrontPage.IDX)
                    {
                        aXMDXFrontPageList[i] = aXMDXFrontPage;
                        return true;
                    }
                }

                aXMDXFrontPageList.Add(aXMDXFrontPage);
                return true;
            };
        }


        /// <summary>
        /// A -1 result means PutObject reported failure after the collection was already updated.
        /// </summary>
        static public int Save(XMDXFrontPage aHead)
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
 
        /// <summary>
        /// With the counter at 0, a page with IDX 0 makes the counter 1, which is saved, and the
        /// page gets 1; the method returns true. A page with IDX 5 instead lifts the counter to 5
        /// and returns false.
        /// </summary>
        public static bool GetNextID(XMDXFrontPage a)
        {
            bool fNew = false;

            if (!(a.IDX > 0))
            {
                BPAppMgr.idxCount.nMDXFrontPage++;
                //保存计数器
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDXFrontPage;
                fNew = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDXFrontPage)
            {
                BPAppMgr.idxCount.nMDXFrontPage = a.IDX;

                //保存计数器
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }

            return fNew;
        }




        /// <summary>
        /// Logs the count, then saves each page by position; Save leaves the collection length
        /// unchanged for pages already listed.
        /// </summary>
        static public void SaveAll()
        {

            XLogMgr.Write("XMDXFrontPageMgr: SaveAll: " + aXMDXFrontPageList.Count.ToString());

            for (int i = 0; i < aXMDXFrontPageList.Count; i++)
            {
                Save(aXMDXFrontPageList[i]);
            }

        }


        /// <summary>
        /// The first log line shows the count before the load; CheckData runs on the new instance
        /// before its count is logged.
        /// </summary>
        static public void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XMDXFrontPageMgr: JsonFile2All: " + aXMDXFrontPageList.Count.ToString());

            string sStr = File.ReadAllText(sFile);

            aXMDXFrontPageList = JsonConvert.DeserializeObject<ObservableCollection<XMDXFrontPage>>(sStr);

            XMDXFrontPage.CheckData(sFile, aXMDXFrontPageList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXMDXFrontPageList.Count);

        }


        /// <summary>
        /// Creates or overwrites sFile with the indented JSON.
        /// </summary>
        static public void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XMDXFrontPageMgr: All2JsonFile: " + aXMDXFrontPageList.Count.ToString());

            System.IO.StreamWriter sw;
            sw = new System.IO.StreamWriter(sFile);

            //序列化的代码
            String sStr = JsonConvert.SerializeObject(aXMDXFrontPageList, Formatting.Indented);

            sw.WriteLine(sStr);
            sw.Close();
        }

        static public XMDXFrontPage GetDB(int idx)
        {
            object l_Object = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDXFrontPage));
            return l_Object as XMDXFrontPage;
               
        }

        /// <summary>
        /// Only pages found in the collection are deleted. With fDB true, the store key sPrefix
        /// plus IDX is removed as well.
        /// </summary>
        static public void Delete(int idx, bool fDB)
        {
            XMDXFrontPage a =  Find(idx);
            if (a != null)
            {
                aXMDXFrontPageList.Remove(a);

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
