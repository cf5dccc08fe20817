/*
 * Keeps a cache of chapter objects in one shared static ObservableCollection and moves them
 * between that cache, the BPTreeBase store reached through BPAppMgr.bpt, and JSON files. LoadAll
 * fills the cache from the store. The Find and FindByStr families then search only the cache,
 * walking chapters, sections and subsections down to the Jin, Low, Dif and Jix item lists. Save
 * runs Update first, and Update calls GetNextID so that an unnumbered chapter takes the next value
 * of BPAppMgr.idxCount.nACAcuPathEachChapter. The chapter is then written under a key made of
 * sPrefix followed by its IDX. Search results match the store only after LoadAll or JsonFile2All
 * has filled the cache.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Com.Torvilio.Acupuncture_WCF;
using WelnoLio.CoreBT;
using WelnoLio.CoreBT.XLog;
using WelnoLio.CoreVM;
using Newtonsoft.Json;

namespace WelnoLio.CoreBT
{
    public class BPXACAcuPathEachChapterMgr
    {
        /// <summary>
        /// Looked up once, when the class is first used, from IDXCount.aObjPrefixList. LoadAll uses
        /// it to select chapter objects in the store, and Save, GetDB and Delete put it in front of
        /// the decimal IDX to build each key.
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["AcuPathEach"]; //Index前置字串

        /// <summary>
        /// The shared cache that every method reads or writes. It is public and static, so all
        /// callers see the same instance until JsonFile2All assigns a new collection to it.
        /// </summary>
        public static ObservableCollection<XACAcuPathEachChapter> aXACAcuPathEachChapterList = new ObservableCollection<XACAcuPathEachChapter>();

        //將臚列在BPTreeBase下，有指定Predix的物件全列出來(內容是XACAcuPathEachChapter)，最上層的物件
        public static ObservableCollection<XACAcuPathEachChapter> LoadAll(bool fClear)
        {
            // Clearing keeps the same collection instance, so anything bound to it sees the
            // reload. With fClear false, the stored objects are appended after what the cache
            // already holds, and nothing checks for duplicates.
            if (fClear && aXACAcuPathEachChapterList != null) aXACAcuPathEachChapterList.Clear();
            // Needed only if some caller has set the shared field to null.
            if (aXACAcuPathEachChapterList == null) aXACAcuPathEachChapterList = new ObservableCollection<XACAcuPathEachChapter>();

            // GetObjects is given the prefix and the chapter type. A null result leaves the cache
            // as it was after the optional clear.
            List<Object> objs = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XACAcuPathEachChapter));
            if (objs != null)
            {
                foreach (Object obj in objs)
                {
                    aXACAcuPathEachChapterList.Add(obj as XACAcuPathEachChapter);
                }
            }

            // Returns the shared collection itself, so changes the caller makes to it are changes
            // to the cache.
            return aXACAcuPathEachChapterList;
        }

        //找章
        public static XACAcuPathEachChapter Find(int idx)
        {
            // A linear scan that returns the first cached chapter with the given IDX. It returns
            // null when the cache is empty or holds no such IDX, and the store is not consulted.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            foreach (XACAcuPathEachChapter aHead in aXACAcuPathEachChapterList)
            {
                if (aHead.IDX == idx) return aHead;
            }

            return null;
        }
        //找節
        public static XACAcuPathEachSection FindSection(int idx)
        {
            // Walks each chapter's section list in cache order and returns the first section whose
            // IDX matches. A chapter with a null section list is skipped rather than ending the
            // search. Only section IDX values are compared, so a chapter that carries the same
            // number is never returned here.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    if (aHSection.IDX == idx) return aHSection;
                }
            }

            return null;
        }
        //找段
        public static XACAcuPathEachSubSection FindSubSection(int idx)
        {
            // The same walk one level deeper, through chapters, then sections, then subsections.
            // Any null list on the way is skipped, and the walk stops at the first subsection with
            // a matching IDX.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    if (aHSection.aAcuPathEachSubSection == null) continue;
                    //找各段循環
                    foreach (XACAcuPathEachSubSection aHSubSection in aHSection.aAcuPathEachSubSection)
                    {
                        if (aHSubSection.IDX == idx) return aHSubSection;
                    }
                }
            }

            return null;
        }
        //找布之十二正經
        public static XACAcuPathEachJin FindJin(int idx)
        {
            // Descends through chapters, sections and subsections to each subsection's
            // aAcuPathEachJin list. Nothing is indexed, so the cost grows with the total number of
            // items in the tree.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    if (aHSection.aAcuPathEachSubSection == null) continue;
                    //找各段循環
                    foreach (XACAcuPathEachSubSection aHSubSection in aHSection.aAcuPathEachSubSection)
                    {
                        if (aHSubSection.aAcuPathEachJin == null) continue;
                        //找布之十二正經循環
                        foreach (XACAcuPathEachJin aHJin in aHSubSection.aAcuPathEachJin)
                        {
                            if (aHJin.IDX == idx) return aHJin;
                        }
                    }
                }
            }

            return null;
        }
        //找布之十二絡脈
        public static XACAcuPathEachLow FindLow(int idx)
        {
            // The same four-level walk as FindJin, but over aAcuPathEachLow. A null Low list skips
            // only that subsection's Low items, and the Jin, Dif and Jix lists beside it are never
            // looked at.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    if (aHSection.aAcuPathEachSubSection == null) continue;
                    //找各段循環
                    foreach (XACAcuPathEachSubSection aHSubSection in aHSection.aAcuPathEachSubSection)
                    {
                        if (aHSubSection.aAcuPathEachLow == null) continue;
                        //找布之十二絡脈循環
                        foreach (XACAcuPathEachLow aHLow in aHSubSection.aAcuPathEachLow)
                        {
                            if (aHLow.IDX == idx) return aHLow;
                        }
                    }
                }
            }

            return null;
        }
        //找布之奇經八脈
        public static XACAcuPathEachDif FindDif(int idx)
        {
            // The same four-level walk over each subsection's aAcuPathEachDif list, returning the
            // first Dif item with the given IDX, or null.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    if (aHSection.aAcuPathEachSubSection == null) continue;
                    //找各段循環
                    foreach (XACAcuPathEachSubSection aHSubSection in aHSection.aAcuPathEachSubSection)
                    {
                        if (aHSubSection.aAcuPathEachDif == null) continue;
                        //找布之奇經八脈循環
                        foreach (XACAcuPathEachDif aHDif in aHSubSection.aAcuPathEachDif)
                        {
                            if (aHDif.IDX == idx) return aHDif;
                        }
                    }
                }
            }

            return null;
        }
        //找布之十二奇支
        public static XACAcuPathEachJix FindJix(int idx)
        {
            // The same four-level walk over each subsection's aAcuPathEachJix list, returning the
            // first Jix item with the given IDX, or null.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    if (aHSection.aAcuPathEachSubSection == null) continue;
                    //找各段循環
                    foreach (XACAcuPathEachSubSection aHSubSection in aHSection.aAcuPathEachSubSection)
                    {
                        if (aHSubSection.aAcuPathEachJix == null) continue;
                        //找布之十二奇支循環
                        foreach (XACAcuPathEachJix aHJix in aHSubSection.aAcuPathEachJix)
                        {
                            if (aHJix.IDX == idx) return aHJix;
                        }
                    }
                }
            }

            return null;
        }

        //找章
        public static ObservableCollection<XACAcuPathEachChapter> FindByStr(string str)
        {
            // Returns null when the cache is empty, but an empty collection when chapters exist
            // and none match, so callers must handle both results.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            ObservableCollection<XACAcuPathEachChapter> aChapters = new ObservableCollection<XACAcuPathEachChapter>();

            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                // String.IndexOf(string) does a case-sensitive, culture-aware match, so an empty
                // str matches every chapter because IndexOf returns 0, and a null str throws. The
                // tests short-circuit, so a chapter is added once even when several fields match,
                // and a later field is read only if every earlier one failed.
                if (aHChapter.PathEachChapter.IndexOf(str) >= 0 ||
                    aHChapter.PathEachChapterName.IndexOf(str) >= 0 ||
                    aHChapter.PathEachChapterContent.IndexOf(str) >= 0 ||
                    aHChapter.PathEachChapterPictureFile.IndexOf(str) >= 0 ||
                    aHChapter.PathEachChapterVideoFile.IndexOf(str) >= 0)
                    aChapters.Add(aHChapter);
            }

            return aChapters;
        }
        //找節
        public static ObservableCollection<XACAcuPathEachSection> FindSectionByStr(string str)
        {
            // Same null-versus-empty rule as FindByStr. The result gathers matching sections from
            // all chapters in cache order, and chapters with a null section list are skipped.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            ObservableCollection<XACAcuPathEachSection> aSections = new ObservableCollection<XACAcuPathEachSection>();

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    // Tests the section's five text fields in order with the same case-sensitive
                    // IndexOf, so an empty str returns every section in every chapter.
                    if (aHSection.PathEachSection.IndexOf(str) >= 0 ||
                        aHSection.PathEachSectionName.IndexOf(str) >= 0 ||
                        aHSection.PathEachSectionContent.IndexOf(str) >= 0 ||
                        aHSection.PathEachSectionPictureFile.IndexOf(str) >= 0 ||
                        aHSection.PathEachSectionVideoFile.IndexOf(str) >= 0)
                        aSections.Add(aHSection);
                }
            }

            return aSections;
        }
        //找段
        public static ObservableCollection<XACAcuPathEachSubSection> FindSubSectionByStr(string str)
        {
            // Same null-versus-empty rule. Matches are collected from every section of every
            // chapter, and a null list at either level is skipped.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            ObservableCollection<XACAcuPathEachSubSection> aSections = new ObservableCollection<XACAcuPathEachSubSection>();

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    if (aHSection.aAcuPathEachSubSection == null) continue;
                    //找各段循環
                    foreach (XACAcuPathEachSubSection aHSubSection in aHSection.aAcuPathEachSubSection)
                    {
                        // The five subsection fields are tested in order, and the first hit adds
                        // the subsection once.
                        if (aHSubSection.PathEachSubSection.IndexOf(str) >= 0 ||
                            aHSubSection.PathEachSubSectionName.IndexOf(str) >= 0 ||
                            aHSubSection.PathEachSubSectionContent.IndexOf(str) >= 0 ||
                            aHSubSection.PathEachSubSectionPictureFile.IndexOf(str) >= 0 ||
                            aHSubSection.PathEachSubSectionVideoFile.IndexOf(str) >= 0)
                            aSections.Add(aHSubSection);
                    }
                }
            }

            return aSections;
        }
        //找布之十二正經
        public static ObservableCollection<XACAcuPathEachJin> FindJinByStr(string str)
        {
            // Returns null for an empty cache; otherwise it returns every Jin item in the tree
            // with any field containing str, in traversal order.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            ObservableCollection<XACAcuPathEachJin> aJins = new ObservableCollection<XACAcuPathEachJin>();

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    if (aHSection.aAcuPathEachSubSection == null) continue;
                    //找各段循環
                    foreach (XACAcuPathEachSubSection aHSubSection in aHSection.aAcuPathEachSubSection)
                    {
                        if (aHSubSection.aAcuPathEachJin == null) continue;
                        //找布之十二正經
                        foreach (XACAcuPathEachJin aHJin in aHSubSection.aAcuPathEachJin)
                        {
                            // Jin items are checked across thirteen fields, including JinFunction,
                            // which the Low, Dif and Jix searches do not check. As in the other
                            // searches, a field is read only when every earlier field has failed
                            // to match.
                            if (aHJin.JinName.IndexOf(str) >= 0 ||
                                aHJin.JinCirculate.IndexOf(str) >= 0 ||
                                aHJin.JinBasePoint.IndexOf(str) >= 0 ||
                                aHJin.JinJoinPoint.IndexOf(str) >= 0 ||
                                aHJin.JinFootNote.IndexOf(str) >= 0 ||
                                aHJin.JinExplain.IndexOf(str) >= 0 ||
                                aHJin.JinSymptom.IndexOf(str) >= 0 ||
                                aHJin.JinFootNote2.IndexOf(str) >= 0 ||
                                aHJin.JinExplain2.IndexOf(str) >= 0 ||
                                aHJin.JinNote.IndexOf(str) >= 0 ||
                                aHJin.JinFunction.IndexOf(str) >= 0 ||
                                aHJin.JinPictureFile.IndexOf(str) >= 0 ||
                                aHJin.JinVideoFile.IndexOf(str) >= 0)
                                aJins.Add(aHJin);
                        }
                    }
                }
            }

            return aJins;
        }
        //找布之十二絡脈
        public static ObservableCollection<XACAcuPathEachLow> FindLowByStr(string str)
        {
            // Returns null for an empty cache; otherwise it returns all Low items whose listed
            // fields contain str, in traversal order.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            ObservableCollection<XACAcuPathEachLow> aLows = new ObservableCollection<XACAcuPathEachLow>();

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    if (aHSection.aAcuPathEachSubSection == null) continue;
                    //找各段循環
                    foreach (XACAcuPathEachSubSection aHSubSection in aHSection.aAcuPathEachSubSection)
                    {
                        if (aHSubSection.aAcuPathEachLow == null) continue;
                        //找布之十二絡脈
                        foreach (XACAcuPathEachLow aHLow in aHSubSection.aAcuPathEachLow)
                        {
                            // Twelve Low fields are tested in order with case-sensitive IndexOf,
                            // and the first hit adds the item once.
                            if (aHLow.LowName.IndexOf(str) >= 0 ||
                                aHLow.LowCirculate.IndexOf(str) >= 0 ||
                                aHLow.LowBasePoint.IndexOf(str) >= 0 ||
                                aHLow.LowJoinPoint.IndexOf(str) >= 0 ||
                                aHLow.LowFootNote.IndexOf(str) >= 0 ||
                                aHLow.LowExplain.IndexOf(str) >= 0 ||
                                aHLow.LowSymptom.IndexOf(str) >= 0 ||
                                aHLow.LowFootNote2.IndexOf(str) >= 0 ||
                                aHLow.LowExplain2.IndexOf(str) >= 0 ||
                                aHLow.LowNote.IndexOf(str) >= 0 ||
                                aHLow.LowPictureFile.IndexOf(str) >= 0 ||
                                aHLow.LowVideoFile.IndexOf(str) >= 0)
                                aLows.Add(aHLow);
                        }
                    }
                }
            }

            return aLows;
        }
        //找布之奇經八脈
        public static ObservableCollection<XACAcuPathEachDif> FindDifByStr(string str)
        {
            // Returns null for an empty cache; otherwise it returns all Dif items whose listed
            // fields contain str, in traversal order.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            ObservableCollection<XACAcuPathEachDif> aDifs = new ObservableCollection<XACAcuPathEachDif>();

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    if (aHSection.aAcuPathEachSubSection == null) continue;
                    //找各段循環
                    foreach (XACAcuPathEachSubSection aHSubSection in aHSection.aAcuPathEachSubSection)
                    {
                        if (aHSubSection.aAcuPathEachDif == null) continue;
                        //找布之奇經八脈
                        foreach (XACAcuPathEachDif aHDif in aHSubSection.aAcuPathEachDif)
                        {
                            // Twelve Dif fields are tested in order, and the first hit adds the
                            // item once.
                            if (aHDif.DifName.IndexOf(str) >= 0 ||
                                aHDif.DifCirculate.IndexOf(str) >= 0 ||
                                aHDif.DifBasePoint.IndexOf(str) >= 0 ||
                                aHDif.DifJoinPoint.IndexOf(str) >= 0 ||
                                aHDif.DifFootNote.IndexOf(str) >= 0 ||
                                aHDif.DifExplain.IndexOf(str) >= 0 ||
                                aHDif.DifSymptom.IndexOf(str) >= 0 ||
                                aHDif.DifFootNote2.IndexOf(str) >= 0 ||
                                aHDif.DifExplain2.IndexOf(str) >= 0 ||
                                aHDif.DifNote.IndexOf(str) >= 0 ||
                                aHDif.DifPictureFile.IndexOf(str) >= 0 ||
                                aHDif.DifVideoFile.IndexOf(str) >= 0)
                                aDifs.Add(aHDif);
                        }
                    }
                }
            }

            return aDifs;
        }
        //找布之十二奇支
        public static ObservableCollection<XACAcuPathEachJix> FindJixByStr(string str)
        {
            // Returns null for an empty cache; otherwise it returns all Jix items whose listed
            // fields contain str, in traversal order.
            if (aXACAcuPathEachChapterList == null || !(aXACAcuPathEachChapterList.Count > 0)) return null;

            ObservableCollection<XACAcuPathEachJix> aJixs = new ObservableCollection<XACAcuPathEachJix>();

            //找各章循環
            foreach (XACAcuPathEachChapter aHChapter in aXACAcuPathEachChapterList)
            {
                if (aHChapter.aAcuPathEachSection == null) continue;
                //找各節循環
                foreach (XACAcuPathEachSection aHSection in aHChapter.aAcuPathEachSection)
                {
                    if (aHSection.aAcuPathEachSubSection == null) continue;
                    //找各段循環
                    foreach (XACAcuPathEachSubSection aHSubSection in aHSection.aAcuPathEachSubSection)
                    {
                        if (aHSubSection.aAcuPathEachJix == null) continue;
                        //找布之十二奇支
                        foreach (XACAcuPathEachJix aHJix in aHSubSection.aAcuPathEachJix)
                        {
                            // Twelve Jix fields are tested in order, and the first hit adds the
                            // item once. An empty str matches every Jix item.
                            if (aHJix.JixName.IndexOf(str) >= 0 ||
                                aHJix.JixCirculate.IndexOf(str) >= 0 ||
                                aHJix.JixBasePoint.IndexOf(str) >= 0 ||
                                aHJix.JixJoinPoint.IndexOf(str) >= 0 ||
                                aHJix.JixFootNote.IndexOf(str) >= 0 ||
                                aHJix.JixExplain.IndexOf(str) >= 0 ||
                                aHJix.JixSymptom.IndexOf(str) >= 0 ||
                                aHJix.JixFootNote2.IndexOf(str) >= 0 ||
                                aHJix.JixExplain2.IndexOf(str) >= 0 ||
                                aHJix.JixNote.IndexOf(str) >= 0 ||
                                aHJix.JixPictureFile.IndexOf(str) >= 0 ||
                                aHJix.JixVideoFile.IndexOf(str) >= 0)
                                aJixs.Add(aHJix);
                        }
                    }
                }
            }
            return aJixs;
        }

        //更新基本物件在快取中的reference
        public static bool Update(XACAcuPathEachChapter aXACAcuPathEachChapter)
        {
            // Returns false only for a null chapter. Every other input ends in true, whether the
            // chapter was numbered and added, replaced or appended.
            if (aXACAcuPathEachChapter == null) return false;

            if (aXACAcuPathEachChapterList == null) aXACAcuPathEachChapterList = new ObservableCollection<XACAcuPathEachChapter>();

            //沒有ID等於新增
            if (GetNextID(aXACAcuPathEachChapter))
            {
                //新增到快取中
                if (!aXACAcuPathEachChapterList.Contains(aXACAcuPathEachChapter))
                    aXACAcuPathEachChapterList.Add(aXACAcuPathEachChapter);
                // Reached when GetNextID has just assigned a fresh IDX and stored the advanced
                // counter. Contains stops a second copy when the object is already cached, as when
                // SaveAll saves a cached chapter whose IDX was 0.
                return true;
            }

            // A chapter that already has an IDX replaces the cached entry with the same IDX, so
            // its position in the list is kept. The incoming object takes the slot even when it is
            // a different instance from the cached one.
            int nIndex;
            for (nIndex = 0; aXACAcuPathEachChapterList.Count > nIndex; nIndex++)
            {
                //有找到做更新
                if (aXACAcuPathEachChapterList[nIndex].IDX == aXACAcuPathEachChapter.IDX)
                {
                    // Assigning by index makes the ObservableCollection raise a replace
                    // notification, and it also does so when the object is the same instance.
                    aXACAcuPathEachChapterList[nIndex] = aXACAcuPathEachChapter;
                    return true;
                }
            }

            //新的東西做新增
            aXACAcuPathEachChapterList.Add(aXACAcuPathEachChapter);

            // An IDX missing from the cache, for example 12 after JsonFile2All loaded a file
            // without it, has just been appended. GetNextID has already raised the counter to at
            // least 12.
            return true;
        }

        //存入
        public static int Save(XACAcuPathEachChapter aHead)
        {
            // Update returns true for every non-null chapter, so each cache update is followed by
            // a store write. For a chapter with IDX 8, the key is sPrefix followed by "8".
            if (Update(aHead)) //做修改至快取
            {
                // Returns the IDX when PutObject succeeds and -1 when it reports failure. The
                // cache already holds the chapter either way, so after a -1 the cache and the
                // store differ.
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead)) return aHead.IDX;else return -1; //存入資料庫
            }


            return aHead.IDX;
        }

        //沒有ID給物件
        public static bool GetNextID(XACAcuPathEachChapter a)
        {
            // Changes both the chapter and the shared counter in BPAppMgr.idxCount, and writes the
            // counter to the store through IDXCount.PutBP on every change.
            bool fNew = false;

            // An IDX of zero or less counts as unnumbered. The counter is incremented and stored
            // before the chapter takes it, so with the counter at 7 the chapter gets 8, and the
            // stored counter already reads 8.
            if (!(a.IDX > 0))
            {
                BPAppMgr.idxCount.nACAcuPathEachChapter++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nACAcuPathEachChapter;
                fNew = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nACAcuPathEachChapter)
            {
                // A chapter that carries an IDX above the counter, for example 12 with the counter
                // at 8, lifts the counter to 12 and stores it. The next unnumbered chapter then
                // gets 13 and does not reuse a number already taken.
                BPAppMgr.idxCount.nACAcuPathEachChapter = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }

            // True only when a new IDX was assigned. Update relies on this to tell a newly
            // numbered chapter from one that already had an IDX.
            return fNew;
        }

        //存入所有章
        public static void SaveAll()
        {
            // Writes a log entry with the number of cached chapters about to be saved.
            XLogMgr.Write("ACAcuPathEachChapterMgr: SaveAll: " + aXACAcuPathEachChapterList.Count.ToString());
            //遍訪所有章存入
            for (int nIndex = 0; nIndex < aXACAcuPathEachChapterList.Count; nIndex++)
            {
                // An index loop is needed because Save, through Update, assigns a chapter back
                // into its slot. ObservableCollection counts that as a change, and a foreach
                // enumerator over it would then throw. Each call's -1 failure result is not
                // checked here.
                Save(aXACAcuPathEachChapterList[nIndex]);
            }
        }

        //把所有章印出成Json
        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("ACAcuPathEachChapterMgr: All2JsonFile: " + aXACAcuPathEachChapterList.Count.ToString());
            // A StreamWriter built from just a path overwrites any existing file and writes UTF-8.
            var sw = new StreamWriter(sFile);
            // Json.NET turns the whole cache into one indented string before anything is written
            // to the file.
            string output = JsonConvert.SerializeObject(aXACAcuPathEachChapterList, Formatting.Indented);
            sw.WriteLine(output);
            sw.Close();
        }
        //Json檔案讀至所有章
        public static void JsonFile2All(string sFile)
        {
            // This log entry records the size of the cache that is about to be replaced, not the
            // number of chapters in the file.
            XLogMgr.Write("ACAcuPathEachChapterMgr: JsonFile2All: " + aXACAcuPathEachChapterList.Count.ToString());
            //取出文字
            string str = System.IO.File.ReadAllText(sFile);
            // Assigns a new collection to the shared field instead of filling the old one. Code
            // still holding the collection returned by LoadAll keeps the old contents and gets no
            // change notifications.
            aXACAcuPathEachChapterList = JsonConvert.DeserializeObject<ObservableCollection<XACAcuPathEachChapter>>(str);
            XACAcuPathEachChapter.CheckData(sFile, aXACAcuPathEachChapterList, true);
            // Logs the file name and the number of chapters the cache now holds.
            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXACAcuPathEachChapterList.Count);
        }

        //從資料庫中取出章class
        public static XACAcuPathEachChapter GetDB(int idx)
        {
            // Reads one chapter straight from the store by key and leaves the cache untouched. The
            // as cast gives null when the store returns nothing of the chapter type.
            return BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XACAcuPathEachChapter)) as XACAcuPathEachChapter;
        }

        //刪除章
        public static void Delete(int idx, bool fDB)
        {
            // Deletion starts from the cache. A chapter that is not cached is left alone, even in
            // the store when fDB is true.
            XACAcuPathEachChapter aHead = BPXACAcuPathEachChapterMgr.Find(idx);
            if (aHead == null) return;

            // The chapter leaves the cache whether or not fDB asks for removal from the store.
            aXACAcuPathEachChapterList.Remove(aHead);
            if (fDB)
            {
                // The store key is rebuilt from the cached chapter's IDX, in the same
                // prefix-plus-number form that Save writes.
                BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString());
            }
        }
    }
}
