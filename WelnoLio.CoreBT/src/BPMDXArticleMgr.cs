/*
 * Manages articles as a static list backed by the BPAppMgr.bpt store, keyed by sPrefix plus IDX.
 * LoadAll fills the list from the store. Save numbers and lists an item through Update and
 * GetNextID before writing it, and Delete removes it from the list and optionally from the store.
 * IDs draw on BPAppMgr.idxCount.nMDXArticle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;


using Newtonsoft.Json;

using WelnoLio.CoreBT.XLog;


using Com.Torvilio.XArticle;


namespace WelnoLio.CoreBT
{
    public class BPMDXArticleMgr
    {
        public static string sPrefix = IDXCount.aObjPrefixList["XArticle"];


        /// <summary>
        /// Methods that may meet a null list re-create it; JsonFile2All replaces it outright.
        /// </summary>
        public static List<MDXArticle> aMDXArticleList = new List<MDXArticle>();

        static public List<MDXArticle> LoadAll(bool fClear)
        {
            if (fClear && aMDXArticleList != null)
                aMDXArticleList.Clear();

            if (aMDXArticleList == null)
                aMDXArticleList = new List<MDXArticle>();

            List<object> rec = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(MDXArticle));
            if (rec != null)
            {
                foreach (object a in rec)
                {
                    aMDXArticleList.Add(a as MDXArticle);
                }
            }
            return aMDXArticleList;
        }

        /// <summary>
        /// Linear scan that returns the first element with this IDX, or null when the list is null,
        /// empty or lacks it.
        /// </summary>
        static public MDXArticle Find(int idx)
        {
            if (aMDXArticleList == null || !(aMDXArticleList.Count > 0)) return null;

            foreach (MDXArticle aEle in aMDXArticleList)
            {
                if (aEle.IDX == idx)
                    return aEle;
            }

            return null;
        }

        static public bool Update(MDXArticle aMDXArticle)
        {
            if ((aMDXArticle == null)) return false;

            if (aMDXArticleList == null)
                aMDXArticleList = new List<MDXArticle>();

            // GetNextID must run first, since it assigns the IDX that the else branch matches on.
            if (GetNextID(aMDXArticle))
            {
                if (!aMDXArticleList.Contains(aMDXArticle))
                    aMDXArticleList.Add(aMDXArticle);
                return true;
            }
            else
            {
                for (int i = 0; i < aMDXArticleList.Count; i++)
                {
                    if (aMDXArticleList[i].IDX == aMDXArticle.IDX)
                    {
                        aMDXArticleList[i] = aMDXArticle;
                        return true;
                    }
                }

                aMDXArticleList.Add(aMDXArticle);
                return true;
            };
        }


        /// <summary>
        /// Stores the item under sPrefix plus the IDX that Update just settled, so a fresh item
        /// given 8 lands at prefix + "8".
        /// </summary>
        static public int Save(MDXArticle aHead)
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
 
        public static bool GetNextID(MDXArticle a)
        {
            bool fNew = false;

            // A zero or negative IDX means unnumbered: the counter is bumped and saved with
            // IDXCount.PutBP before the value is copied into the item.
            if (!(a.IDX > 0))
            {
                BPAppMgr.idxCount.nMDXArticle++;
                //保存计数器
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDXArticle;
                fNew = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDXArticle)
            {
                // An incoming higher IDX raises the counter so that later new IDs cannot reuse it.
                BPAppMgr.idxCount.nMDXArticle = a.IDX;

                //保存计数器
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }

            return fNew;
        }




        /// <summary>
        /// Each element passes through Save, so unnumbered ones get IDs here. Update replaces in
        /// place, so the list length stays fixed during the loop.
        /// </summary>
        static public void SaveAll()
        {

            XLogMgr.Write("MDXArticleMgr: SaveAll: " + aMDXArticleList.Count.ToString());

            for (int i = 0; i < aMDXArticleList.Count; i++)
            {
                Save(aMDXArticleList[i]);
            }

        }


        /// <summary>
        /// Creates or overwrites sFile with indented JSON of the whole list.
        /// </summary>
        static public void All2JsonFile(string sFile)
        {
            XLogMgr.Write("MDXArticleMgr: All2JsonFile: " + aMDXArticleList.Count.ToString());

            System.IO.StreamWriter sw;
            sw = new System.IO.StreamWriter(sFile);

            //序列化的代码
            String sStr = JsonConvert.SerializeObject(aMDXArticleList, Formatting.Indented);

            sw.WriteLine(sStr);
            sw.Close();
        }

        static public void JsonFile2All(string sFile)
        {
            XLogMgr.Write("MDXArticleMgr: JsonFile2All: " + aMDXArticleList.Count.ToString());

            string sStr = File.ReadAllText(sFile);

            aMDXArticleList = JsonConvert.DeserializeObject<List<MDXArticle>>(sStr);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aMDXArticleList.Count);

        }


        /// <summary>
        /// Reads straight from the store, not the list; null if the result is not an MDXArticle.
        /// </summary>
        static public MDXArticle GetDB(int idx)
        {
            object l_Object = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(MDXArticle));
            return l_Object as MDXArticle;
        }

        static public void Delete(int idx, bool fDB)
        {
            MDXArticle a = Find(idx);
            if (a != null)
            {
                aMDXArticleList.Remove(a);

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
