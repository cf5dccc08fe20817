/*
 * Keeps article categories in a static list mirrored into the store BPAppMgr.bpt, each under
 * sPrefix plus its IDX. Save runs Update, which numbers the item through GetNextID and places it
 * in the list, and then writes it to the store. New IDs come from the shared counter
 * BPAppMgr.idxCount.nMDXArticleCategory. The JSON methods move the whole list to and from a file.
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
    public class BPMDXArticleCategoryMgr
    {
        /// <summary>
        /// Looked up once at type initialization; keys are this prefix plus IDX, so IDX 8 gives
        /// prefix + "8".
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["XArticleCategory"];


        public static List<MDXArticleCategory> aMDXArticleCategoryList = new List<MDXArticleCategory>();

        /// <summary>
        /// With fClear false, loaded records are appended after the current contents, so two loads
        /// without clearing list each record twice. Returns the static list itself.
        /// </summary>
        static public List<MDXArticleCategory> LoadAll(bool fClear)
        {
            if (fClear && aMDXArticleCategoryList != null)
                aMDXArticleCategoryList.Clear();

            if (aMDXArticleCategoryList == null)
                aMDXArticleCategoryList = new List<MDXArticleCategory>();

            List<object> rec = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(MDXArticleCategory));
            if (rec != null)
            {
                foreach (object a in rec)
                {
                    // The as cast adds null for any object that is not an MDXArticleCategory.
                    aMDXArticleCategoryList.Add(a as MDXArticleCategory);
                }
            }
            return aMDXArticleCategoryList;
        }

        static public MDXArticleCategory Find(int idx)
        {
            if (aMDXArticleCategoryList == null || !(aMDXArticleCategoryList.Count > 0)) return null;

            foreach (MDXArticleCategory aEle in aMDXArticleCategoryList)
            {
                if (aEle.IDX == idx)
                    return aEle;
            }

            return null;
        }

        /// <summary>
        /// Returns false only for null. A newly numbered item is added unless the same reference is
        /// already listed. Otherwise the first element with the same IDX is replaced, or the item
        /// is appended if none matches.
        /// </summary>
        static public bool Update(MDXArticleCategory aMDXArticleCategory)
        {
            if ((aMDXArticleCategory == null)) return false;

            if (aMDXArticleCategoryList == null)
                aMDXArticleCategoryList = new List<MDXArticleCategory>();

            if (GetNextID(aMDXArticleCategory))
            {
                if (!aMDXArticleCategoryList.Contains(aMDXArticleCategory))
                    aMDXArticleCategoryList.Add(aMDXArticleCategory);
                return true;
            }
            else
            {
                for (int i = 0; i < aMDXArticleCategoryList.Count; i++)
                {
                    if (aMDXArticleCategoryList[i].IDX == aMDXArticleCategory.IDX)
                    {
                        aMDXArticleCategoryList[i] = aMDXArticleCategory;
                        return true;
                    }
                }

                aMDXArticleCategoryList.Add(aMDXArticleCategory);
                return true;
            };
        }


        /// <summary>
        /// Returns -1 when PutObject reports failure, though Update has already changed the list by
        /// then.
        /// </summary>
        static public int Save(MDXArticleCategory aHead)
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
        /// Returns true only when an ID was assigned. With the counter at 7: IDX 0 becomes 8; IDX
        /// 12 stays and lifts the counter to 12, so the next new ID is 13; IDX 5 changes nothing.
        /// </summary>
        public static bool GetNextID(MDXArticleCategory a)
        {
            bool fNew = false;

            if (!(a.IDX > 0))
            {
                BPAppMgr.idxCount.nMDXArticleCategory++;
                //保存计数器
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDXArticleCategory;
                fNew = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDXArticleCategory)
            {
                BPAppMgr.idxCount.nMDXArticleCategory = a.IDX;

                //保存计数器
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }

            return fNew;
        }


        static public void SaveAll()
        {

            XLogMgr.Write("MDXArticleCategoryMgr: SaveAll: " + aMDXArticleCategoryList.Count.ToString());

            for (int i = 0; i < aMDXArticleCategoryList.Count; i++)
            {
                Save(aMDXArticleCategoryList[i]);
            }

        }


        static public void All2JsonFile(string sFile)
        {
            XLogMgr.Write("MDXArticleCategoryMgr: All2JsonFile: " + aMDXArticleCategoryList.Count.ToString());

            System.IO.StreamWriter sw;
            sw = new System.IO.StreamWriter(sFile);

            //序列化的代码
            String sStr = JsonConvert.SerializeObject(aMDXArticleCategoryList, Formatting.Indented);

            sw.WriteLine(sStr);
            sw.Close();
        }

        /// <summary>
        /// Assigns a new list instance, so earlier references keep the old one. The first log line
        /// shows the count before loading.
        /// </summary>
        static public void JsonFile2All(string sFile)
        {
            XLogMgr.Write("MDXArticleCategoryMgr: JsonFile2All: " + aMDXArticleCategoryList.Count.ToString());

            string sStr = File.ReadAllText(sFile);

            aMDXArticleCategoryList = JsonConvert.DeserializeObject<List<MDXArticleCategory>>(sStr);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aMDXArticleCategoryList.Count);

        }


        static public MDXArticleCategory GetDB(int idx)
        {
            object l_Object = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(MDXArticleCategory));
            return l_Object as MDXArticleCategory;
        }

        /// <summary>
        /// The store record is removed only when the item is also in the list; fDB false touches
        /// only memory.
        /// </summary>
        static public void Delete(int idx, bool fDB)
        {
            MDXArticleCategory a = Find(idx);
            if (a != null)
            {
                aMDXArticleCategoryList.Remove(a);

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
