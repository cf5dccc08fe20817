/*
 * Manages book subject links as a static ObservableCollection mirrored into the BPAppMgr.bpt store
 * under sPrefix plus IDX, numbered from BPAppMgr.idxCount.nMDXBookSubjectLink. Update and
 * GetNextID give each link an ID and place it in the collection before Save writes it. FindByStr
 * filters by substring. The JSON methods export the collection, or replace it and pass it to
 * XMDXBookSubjectLink.CheckData.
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
    public class BPXMDXBookSubjectLinkMgr
    {
        /// <summary>
        /// Read once at type initialization; store keys are this prefix followed by the link's IDX.
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["XBookSubjectLink"];


        public static ObservableCollection<XMDXBookSubjectLink> aXMDXBookSubjectLinkList = new ObservableCollection<XMDXBookSubjectLink>();

        /// <summary>
        /// The fClear flag decides whether store records replace the current links or are appended
        /// to them; the static collection itself is returned.
        /// </summary>
        static public ObservableCollection<XMDXBookSubjectLink> LoadAll(bool fClear)
        {
            if (fClear && aXMDXBookSubjectLinkList != null)
                aXMDXBookSubjectLinkList.Clear();

            if (aXMDXBookSubjectLinkList == null)
                aXMDXBookSubjectLinkList = new ObservableCollection<XMDXBookSubjectLink>();

            List<object> rec = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XMDXBookSubjectLink));
            if (rec != null)
            {
                foreach (object a in rec)
                {
                    aXMDXBookSubjectLinkList.Add(a as XMDXBookSubjectLink);
                }
            }
            return aXMDXBookSubjectLinkList;
        }

        /// <summary>
        /// Returns the first link with a matching IDX, or null when none matches or the collection
        /// is empty.
        /// </summary>
        static public XMDXBookSubjectLink Find(int idx)
        {
            if (aXMDXBookSubjectLinkList == null || !(aXMDXBookSubjectLinkList.Count > 0)) return null;

            foreach (XMDXBookSubjectLink aEle in aXMDXBookSubjectLinkList)
            {
                if (aEle.IDX == idx)
                    return aEle;
            }

            return null;
        }

        /// <summary>
        /// Gives null for a null or empty collection and otherwise a new collection of matches. A
        /// link matches when str occurs in any listed field: the tag, the book, type and name of
        /// both ends, or the description. IndexOf is case-sensitive, and an empty str matches every
        /// link.
        /// </summary>
        static public ObservableCollection<XMDXBookSubjectLink> FindByStr(string str)
        {
            if (aXMDXBookSubjectLinkList == null || !(aXMDXBookSubjectLinkList.Count > 0)) return null;

            ObservableCollection<XMDXBookSubjectLink> aObservableCollection = new ObservableCollection<XMDXBookSubjectLink>();

            foreach (XMDXBookSubjectLink aEle in aXMDXBookSubjectLinkList)
            {
                    if (
                        aEle.Tag.IndexOf(str) >=0
                        || aEle.FromBook.IndexOf(str) >= 0
                        || aEle.FromType.IndexOf(str) >= 0
                        || aEle.FromName.IndexOf(str) >= 0
                        || aEle.ToBook.IndexOf(str) >= 0
                        || aEle.ToType.IndexOf(str) >= 0
                        || aEle.ToName.IndexOf(str) >= 0
                        || aEle.Description.IndexOf(str) >= 0
                        )
                        aObservableCollection.Add(aEle);
            }

            return aObservableCollection;
        }


        /// <summary>
        /// Only null yields false. A link numbered just now is added once. A link that already had
        /// an IDX replaces the first link with that IDX, so saving an edited copy swaps it in; it
        /// is appended if no link carries that IDX.
        /// </summary>
        static public bool Update(XMDXBookSubjectLink aXMDXBookSubjectLink)
        {
            if ((aXMDXBookSubjectLink == null)) return false;

            if (aXMDXBookSubjectLinkList == null)
                aXMDXBookSubjectLinkList = new ObservableCollection<XMDXBookSubjectLink>();

            if (GetNextID(aXMDXBookSubjectLink))
            {
                if (!aXMDXBookSubjectLinkList.Contains(aXMDXBookSubjectLink))
                    aXMDXBookSubjectLinkList.Add(aXMDXBookSubjectLink);
                return true;
            }
            else
            {
                for (int i = 0; i < aXMDXBookSubjectLinkList.Count; i++)
                {
                    if (aXMDXBookSubjectLinkList[i].IDX == aXMDXBookSubjectLink.IDX)
                    {
                        aXMDXBookSubjectLinkList[i] = aXMDXBookSubjectLink;
                        return true;
                    }
                }

                aXMDXBookSubjectLinkList.Add(aXMDXBookSubjectLink);
                return true;
            };
        }


        /// <summary>
        /// Writes under sPrefix plus IDX and returns that IDX, or -1 when PutObject reports
        /// failure.
        /// </summary>
        static public int Save(XMDXBookSubjectLink aHead)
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
 
        public static bool GetNextID(XMDXBookSubjectLink a)
        {
            bool fNew = false;

            // An IDX of 0 or below counts as unassigned. With the counter at 3, such a link gets
            // 4, and the counter is saved through IDXCount.PutBP before the value is copied.
            if (!(a.IDX > 0))
            {
                BPAppMgr.idxCount.nMDXBookSubjectLink++;
                //保存计数器
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nMDXBookSubjectLink;
                fNew = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nMDXBookSubjectLink)
            {
                // A link arriving with IDX 9 while the counter is 4 pushes the counter to 9,
                // keeping new IDs above existing ones.
                BPAppMgr.idxCount.nMDXBookSubjectLink = a.IDX;

                //保存计数器
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }

            return fNew;
        }




        /// <summary>
        /// Saves every link in order; unnumbered links are numbered on the way, and the collection
        /// length does not change.
        /// </summary>
        static public void SaveAll()
        {

            XLogMgr.Write("XMDXBookSubjectLinkMgr: SaveAll: " + aXMDXBookSubjectLinkList.Count.ToString());

            for (int i = 0; i < aXMDXBookSubjectLinkList.Count; i++)
            {
                Save(aXMDXBookSubjectLinkList[i]);
            }

        }


        /// <summary>
        /// Overwrites sFile with indented JSON of all links.
        /// </summary>
        static public void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XMDXBookSubjectLinkMgr: All2JsonFile: " + aXMDXBookSubjectLinkList.Count.ToString());

            System.IO.StreamWriter sw;
            sw = new System.IO.StreamWriter(sFile);

            //序列化的代码
            String sStr = JsonConvert.SerializeObject(aXMDXBookSubjectLinkList, Formatting.Indented);

            sw.WriteLine(sStr);
            sw.Close();
        }

        /// <summary>
        /// Replaces the collection instance rather than its contents, so earlier references and
        /// subscribers keep the old one.
        /// </summary>
        static public void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XMDXBookSubjectLinkMgr: JsonFile2All: " + aXMDXBookSubjectLinkList.Count.ToString());

            string sStr = File.ReadAllText(sFile);

            aXMDXBookSubjectLinkList = JsonConvert.DeserializeObject<ObservableCollection<XMDXBookSubjectLink>>(sStr);

            XMDXBookSubjectLink.CheckData(sFile, aXMDXBookSubjectLinkList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXMDXBookSubjectLinkList.Count);

        }


        /// <summary>
        /// Reads one link from the store, skipping the collection; null if the result is not an
        /// XMDXBookSubjectLink.
        /// </summary>
        static public XMDXBookSubjectLink GetDB(int idx)
        {
            object l_Object = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XMDXBookSubjectLink));
            return l_Object as XMDXBookSubjectLink;
        }

        static public void Delete(int idx, bool fDB)
        {
            XMDXBookSubjectLink a = Find(idx);
            if (a != null)
            {
                aXMDXBookSubjectLinkList.Remove(a);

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
