/*
 * Keeps a shared, static in-memory list of acupoint chapters that is backed by a key-value store
 * reached through BPTreeBase, where each chapter is stored under sPrefix followed by its IDX.
 * LoadAll fills the list from the store, and the Find methods walk the chapter, section,
 * subsection and point hierarchy inside that list. Update and Save give chapters ids through
 * GetNextID and write them back. The id counter lives in BPAppMgr.idxCount and is written to the
 * store whenever it changes. JSON export and import work on the whole list at once, and every
 * lookup or search only sees what LoadAll, Update or JsonFile2All has put into the list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WelnoLio.CoreBT.XLog;
using Microsoft.Win32;
using System.IO;
using System.Xml;
using Newtonsoft.Json;

namespace WelnoLio.CoreBT
{
    public class BPXACAcuPointEachChapterMgr
    {
        /// <summary>
        /// Key prefix shared by every chapter record in the store, read once from the prefix table
        /// under the "AcuPointEach" entry when the class is first used; Save, GetDB and Delete
        /// build keys by appending the IDX to it.
        /// </summary>
        public static string sPrefix = IDXCount.aObjPrefixList["AcuPointEach"];

        /// <summary>
        /// The single list that all methods here read and change; LoadAll returns this same
        /// reference, so callers that bind to it see later Adds and Removes.
        /// </summary>
        public static ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter> aXACAcuPointEachChapterList = new ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter>();

        /// <summary>
        /// Reads every object stored under sPrefix and adds each one to the shared list; with
        /// fClear false the loaded objects are appended after whatever the list already holds, so
        /// repeated calls add the same chapters again.
        /// </summary>
        public static ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter> LoadAll(bool fClear)
        {
            if (fClear && aXACAcuPointEachChapterList != null)
                aXACAcuPointEachChapterList.Clear();
            // Recreates the list when it is null, so the method still works after JsonFile2All has
            // replaced the list with a null result.
            if (aXACAcuPointEachChapterList == null)
                aXACAcuPointEachChapterList = new ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter>();
            List<Object> objs = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter));
            if (objs != null)
            {
                foreach (Object obj in objs)
                {
                    // The as cast gives null for an object that is not a chapter, and that null is
                    // added as it is.
                    aXACAcuPointEachChapterList.Add(obj as Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter);
                }
            }
            return aXACAcuPointEachChapterList;
        }

        /// <summary>
        /// Linear scan of the top-level list that returns the first chapter whose IDX equals idx,
        /// or null when the list is missing, empty or has no match.
        /// </summary>
        public static Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter Find(int idx)
        {
            if (aXACAcuPointEachChapterList == null)
                return null;
            if (aXACAcuPointEachChapterList.Count <= 0)
                return null;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter aAcuPointEachChapter in aXACAcuPointEachChapterList)
            {
                if (aAcuPointEachChapter.IDX == idx)
                    return aAcuPointEachChapter;
            }
            return null;
        }

        /// <summary>
        /// Searches only the sections that hang off loaded chapters, in list order, and returns the
        /// first one with a matching IDX; chapters without a section collection are skipped.
        /// </summary>
        public static Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSection FindSection(int idx)
        {
            if (aXACAcuPointEachChapterList == null)
                return null;
            if (aXACAcuPointEachChapterList.Count <= 0)
                return null;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter aAcuPointEachChapter in aXACAcuPointEachChapterList)
            {
                if (aAcuPointEachChapter.aAcuPointEachSection == null)
                    continue;
                foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSection aAcuPointEachSection in aAcuPointEachChapter.aAcuPointEachSection)
                {
                    if (aAcuPointEachSection.IDX == idx)
                        return aAcuPointEachSection;
                }
            }
            return null;
        }
        /// <summary>
        /// Same walk as FindSection, one level deeper: chapters, then sections, then subsections,
        /// skipping any null child collection, and returning the first subsection with a matching
        /// IDX.
        /// </summary>
        public static Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSubSection FindSubSection(int idx)
        {
            if (aXACAcuPointEachChapterList == null)
                return null;
            if (aXACAcuPointEachChapterList.Count <= 0)
                return null;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter aAcuPointEachChapter in aXACAcuPointEachChapterList)
            {
                if (aAcuPointEachChapter.aAcuPointEachSection == null)
                    continue;
                foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSection aAcuPointEachSection in aAcuPointEachChapter.aAcuPointEachSection)
                {
                    if (aAcuPointEachSection.aAcuPointEachSubSection == null)
                        continue;
                    foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSubSection aAcuPointEachSubSection in aAcuPointEachSection.aAcuPointEachSubSection)
                    {
                        if (aAcuPointEachSubSection.IDX == idx)
                            return aAcuPointEachSubSection;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Walks all four levels down to points and returns the first point whose IDX matches.
        /// Because each level is searched separately, point ids are compared only with other points
        /// and never with chapter or section ids.
        /// </summary>
        public static Com.Torvilio.Acupuncture_WCF.XACAcuPointEachPoint FindPoint(int idx)
        {
            if (aXACAcuPointEachChapterList == null)
                return null;
            if (aXACAcuPointEachChapterList.Count <= 0)
                return null;
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter aAcuPointEachChapter in aXACAcuPointEachChapterList)
            {
                if (aAcuPointEachChapter.aAcuPointEachSection == null)
                    continue;
                foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSection aAcuPointEachSection in aAcuPointEachChapter.aAcuPointEachSection)
                {
                    if (aAcuPointEachSection.aAcuPointEachSubSection == null)
                        continue;
                    foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSubSection aAcuPointEachSubSection in aAcuPointEachSection.aAcuPointEachSubSection)
                    {
                        if (aAcuPointEachSubSection.aAcuPointEachPoint == null)
                            continue;
                        foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachPoint aAcuPointEachPoint in aAcuPointEachSubSection.aAcuPointEachPoint)
                        {
                            if (aAcuPointEachPoint.IDX == idx)
                                return aAcuPointEachPoint;
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Returns a new collection of chapters where str occurs in the code, name, content,
        /// picture file or video file field. An empty list gives null rather than an empty
        /// collection, so callers must handle both.
        /// </summary>
        public static ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter> FindByStr(string str)
        {
            if (aXACAcuPointEachChapterList == null)
                return null;
            if (aXACAcuPointEachChapterList.Count <= 0)
                return null;
            ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter> aObservableCollection = new ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter>();
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter aAcuPointEachChapter in aXACAcuPointEachChapterList)
            {
                // string.IndexOf(string) is culture-sensitive and case-sensitive, and an empty str
                // returns 0, so an empty search text matches every chapter.
                if (aAcuPointEachChapter.PointEachChapter.IndexOf(str) >= 0 
                    || aAcuPointEachChapter.PointEachChapterName.IndexOf(str) >= 0 
                    || aAcuPointEachChapter.PointEachChapterContent.IndexOf(str) >= 0
                    || aAcuPointEachChapter.PointEachChapterPictureFile.IndexOf(str) >= 0 
                    || aAcuPointEachChapter.PointEachChapterVideoFile.IndexOf(str) >= 0)
                    aObservableCollection.Add(aAcuPointEachChapter);
            }
            return aObservableCollection;
        }
        /// <summary>
        /// Collects every section, across all chapters, whose code, name, content, picture or video
        /// field contains str; the result is a new flat collection and the sections themselves are
        /// not copied.
        /// </summary>
        public static ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSection> FindSectionByStr(string str)
        {
            if (aXACAcuPointEachChapterList == null)
                return null;
            if (aXACAcuPointEachChapterList.Count <= 0)
                return null;
            ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSection> aObservableCollection = new ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSection>();
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter aAcuPointEachChapter in aXACAcuPointEachChapterList)
            {
                if (aAcuPointEachChapter.aAcuPointEachSection == null)
                    continue;
                foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSection aAcuPointEachSection in aAcuPointEachChapter.aAcuPointEachSection)
                {
                    if (aAcuPointEachSection.PointEachSection.IndexOf(str) >= 0 
                        || aAcuPointEachSection.PointEachSectionName.IndexOf(str) >= 0 
                        || aAcuPointEachSection.PointEachSectionContent.IndexOf(str) >= 0
                        || aAcuPointEachSection.PointEachSectionPictureFile.IndexOf(str) >= 0 
                        || aAcuPointEachSection.PointEachSectionVideoFile.IndexOf(str) >= 0)
                        aObservableCollection.Add(aAcuPointEachSection);
                }
            }
            return aObservableCollection;
        }

        /// <summary>
        /// Flat search over every subsection under every section of every chapter, matching str
        /// against the same five kinds of field as the chapter and section searches.
        /// </summary>
        public static ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSubSection> FindSubSectionByStr(string str)
        {
            if (aXACAcuPointEachChapterList == null)
                return null;
            if (aXACAcuPointEachChapterList.Count <= 0)
                return null;
            ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSubSection> aObservableCollection = new ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSubSection>();
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter aAcuPointEachChapter in aXACAcuPointEachChapterList)
            {
                if (aAcuPointEachChapter.aAcuPointEachSection == null)
                    continue;
                foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSection aAcuPointEachSection in aAcuPointEachChapter.aAcuPointEachSection)
                {
                    if (aAcuPointEachSection.aAcuPointEachSubSection == null)
                        continue;
                    foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSubSection aAcuPointEachSubSection in aAcuPointEachSection.aAcuPointEachSubSection)
                    {
                        if (aAcuPointEachSubSection.PointEachSubSection.IndexOf(str) >= 0 
                            || aAcuPointEachSubSection.PointEachSubSectionName.IndexOf(str) >= 0 
                            || aAcuPointEachSubSection.PointEachSubSectionContent.IndexOf(str) >= 0
                            || aAcuPointEachSubSection.PointEachSubSectionPictureFile.IndexOf(str) >= 0 
                            || aAcuPointEachSubSection.PointEachSubSectionVideoFile.IndexOf(str) >= 0)
                            aObservableCollection.Add(aAcuPointEachSubSection);
                    }
                }
            }
            return aObservableCollection;
        }
        /// <summary>
        /// Flat search over every point in the hierarchy. A point is added once when str occurs in
        /// any of the listed fields, such as the sequence, code, name, other names, location,
        /// function, main cure, method, pairing, notes or media file names.
        /// </summary>
        public static ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachPoint> FindPointByStr(string str)
        {
            if (aXACAcuPointEachChapterList == null)
                return null;
            if (aXACAcuPointEachChapterList.Count <= 0)
                return null;
            ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachPoint> aObservableCollection = new ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachPoint>();
            foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter aAcuPointEachChapter in aXACAcuPointEachChapterList)
            {
                if (aAcuPointEachChapter.aAcuPointEachSection == null)
                    continue;
                foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSection aAcuPointEachSection in aAcuPointEachChapter.aAcuPointEachSection)
                {
                    if (aAcuPointEachSection.aAcuPointEachSubSection == null)
                        continue;
                    foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachSubSection aAcuPointEachSubSection in aAcuPointEachSection.aAcuPointEachSubSection)
                    {
                        if (aAcuPointEachSubSection.aAcuPointEachPoint == null)
                            continue;
                        foreach (Com.Torvilio.Acupuncture_WCF.XACAcuPointEachPoint aAcuPointEachPoint in aAcuPointEachSubSection.aAcuPointEachPoint)
                        {
                            if (aAcuPointEachPoint.PointEachPointSeq.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPCode.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPName.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPProunce.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPNameFrom.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPOtherName.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPNameNote.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPFixPoint.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPPartialAu.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPFunction.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPMainCure.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPMethod.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPPair.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPExperience.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPDocNote.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPNote.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPPictureFile.IndexOf(str) >= 0 
                                || aAcuPointEachPoint.PEPVideoFile.IndexOf(str) >= 0 
                                )
                                aObservableCollection.Add(aAcuPointEachPoint);
                        }
                    }
                }
            }
            return aObservableCollection;
        }
        /// <summary>
        /// Puts a chapter into the shared list: an existing entry with the same IDX is replaced in
        /// place, and otherwise the chapter is appended. It returns false only for a null chapter.
        /// </summary>
        public static bool Update(Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter aXACAcuPointEachChapter)
        {
            if (aXACAcuPointEachChapter == null)
                return false;
            if (aXACAcuPointEachChapterList == null)
                aXACAcuPointEachChapterList = new ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter>();
            // A chapter with IDX <= 0 gets a fresh id here and is appended unless this same object
            // is already in the list, since no other entry can share the new id.
            if (GetNextID(aXACAcuPointEachChapter))
            {
                if (!aXACAcuPointEachChapterList.Contains(aXACAcuPointEachChapter))
                    aXACAcuPointEachChapterList.Add(aXACAcuPointEachChapter);
                return true;
            }
            // Reached only for a chapter that already had a positive IDX. Replacing by index keeps
            // the chapter's position in the ObservableCollection, and only the first entry with
            // that IDX is replaced.
            for (int i = 0; i < aXACAcuPointEachChapterList.Count; i++)
            {
                if (aXACAcuPointEachChapterList[i].IDX == aXACAcuPointEachChapter.IDX)
                {
                    aXACAcuPointEachChapterList[i] = aXACAcuPointEachChapter;
                    return true;
                }
            }
            aXACAcuPointEachChapterList.Add(aXACAcuPointEachChapter);
            return true;
        }
        /// <summary>
        /// Updates the list and then writes the chapter to the store, for example under sPrefix
        /// followed by "7" when IDX is 7. It returns the chapter's IDX on success and -1 when
        /// PutObject reports failure.
        /// </summary>
        public static int Save(Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter aHead)
        {
            if (Update(aHead))
            {
                if (BPTreeBase.PutObject(BPAppMgr.bpt, sPrefix + aHead.IDX.ToString(), aHead))
                    return aHead.IDX;
                else
                    return -1;
            }
            return aHead.IDX;
        }
        /// <summary>
        /// Gives a chapter with IDX &lt;= 0 the next id and returns true; any other chapter keeps
        /// its id and makes the method return false. For example, with the counter at 12 and IDX 0,
        /// the counter becomes 13, is persisted, and IDX is set to 13.
        /// </summary>
        public static bool GetNextID(Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter a)
        {
            bool fNew = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nACAcuPointEachChapter += 1;
                // The raised counter is written to the store before the id is used, so a later run
                // that reads the counter does not hand out the same id again.
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nACAcuPointEachChapter;
                fNew = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nACAcuPointEachChapter)
            {
                BPAppMgr.idxCount.nACAcuPointEachChapter = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }
            return fNew;
        }
        /// <summary>
        /// Calls Save for each chapter in list order. This can assign ids to new chapters, and the
        /// return values are ignored, so a failed write is not reported here.
        /// </summary>
        public static void SaveAll()
        {
            XLogMgr.Write("ACAcuPointEachChapterMgr: SaveAll: " + aXACAcuPointEachChapterList.Count.ToString());
            for (int i = 0; i < aXACAcuPointEachChapterList.Count; i++)
            {
                Save(aXACAcuPointEachChapterList[i]);
            }
            return;
        }
        /// <summary>
        /// Serializes the whole list as indented JSON and writes it to sFile; StreamWriter with a
        /// path creates the file or overwrites an existing one.
        /// </summary>
        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("ACAcuPointEachChapterMgr: All2JsonFile: " + aXACAcuPointEachChapterList.Count.ToString());
            StreamWriter aSW = new StreamWriter(sFile);
            string str = JsonConvert.SerializeObject(aXACAcuPointEachChapterList, Newtonsoft.Json.Formatting.Indented);
            aSW.WriteLine(str);
            aSW.Close();
            return;
        }
        /// <summary>
        /// Replaces the shared list with the chapters read from a JSON file, so collections that
        /// callers obtained earlier from LoadAll no longer track the current data.
        /// </summary>
        public static void JsonFile2All(string sFile)
        {
            // The count logged here is that of the list before the file is read; the count after
            // loading is logged at the end of the method.
            XLogMgr.Write("ACAcuPointEachChapterMgr: JsonFile2All: " + aXACAcuPointEachChapterList.Count.ToString());
            string str = File.ReadAllText(sFile);
            aXACAcuPointEachChapterList = JsonConvert.DeserializeObject<ObservableCollection<Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter>>(str);
            // Hands the file name and the newly loaded list to CheckData right after
            // deserialization, before anything else uses the list.
            Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter.CheckData(sFile, aXACAcuPointEachChapterList, true);
            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXACAcuPointEachChapterList.Count);
            return;
        }
        /// <summary>
        /// Reads one chapter straight from the store by key, without looking at or changing the
        /// in-memory list; a missing record or an object of another type gives null through the as
        /// cast.
        /// </summary>
        public static Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter GetDB(int idx)
        {
            Object obj = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter));
            return obj as Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter;
        }
        /// <summary>
        /// Removes a chapter found by IDX from the list and, when fDB is true, also deletes its
        /// store key. A chapter that is not in the list is left alone in both places, even if the
        /// store still holds it.
        /// </summary>
        public static void Delete(int idx, bool fDB)
        {
            Com.Torvilio.Acupuncture_WCF.XACAcuPointEachChapter aChapter = Find(idx);
            if (aChapter != null)
            {
                aXACAcuPointEachChapterList.Remove(aChapter);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + aChapter.IDX.ToString());
                }
            }
            return;
        }
    }
}
