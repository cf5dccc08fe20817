/*
 * Mirrors song records between a static in-memory list and the store behind BPTreeBase, keyed by
 * the SongSong prefix followed by each record's IDX. Records enter the list through LoadAll,
 * Update or JsonFile2All. They reach the store through Save, which first lets GetNextID assign a
 * number from BPAppMgr.idxCount.nDGSongSong. FindByStr adds a substring search over two text
 * fields. GetDB reads the store past the list, while Delete removes from the list and, on request,
 * from the store.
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
    using Com.Torvilio.SongSong_WCF;

    public class BPXDGSongSongMgr
    {
        public static string sPrefix = IDXCount.aObjPrefixList["SongSong"];

        /// <summary>
        /// Shared by all methods; LoadAll returns this same object, which JsonFile2All later swaps
        /// for a new one.
        /// </summary>
        public static ObservableCollection<XDGSongSong> aXDGSongSongList = new ObservableCollection<XDGSongSong>();
        public static ObservableCollection<XDGSongSong> LoadAll(bool fClear)
        {
            if (fClear)
                if (aXDGSongSongList != null)
                    aXDGSongSongList.Clear();

            if (aXDGSongSongList == null)
                aXDGSongSongList = new ObservableCollection<XDGSongSong>();

            List<object> arrObjs = BPTreeBase.GetObjects(BPAppMgr.bpt, sPrefix, typeof(XDGSongSong));
            if (arrObjs != null)
            {
                foreach (var it in arrObjs)
                {
                    // An object that is not an XDGSongSong is added as null by the as-cast.
                    aXDGSongSongList.Add(it as XDGSongSong);
                }
            }
            return aXDGSongSongList;
        }

        public static XDGSongSong Find(int idx)
        {
            if (aXDGSongSongList == null || aXDGSongSongList.Count <= 0)
                return null;

            foreach (XDGSongSong aHead in aXDGSongSongList)
            {
                if (aHead.IDX == idx)
                    return aHead;
            }
            return null;
        }

        /// <summary>
        /// Returns null when the list is empty, but an empty collection when entries exist and none
        /// match.
        /// </summary>
        public static ObservableCollection<XDGSongSong> FindByStr(string str)
        {
            if (aXDGSongSongList == null || aXDGSongSongList.Count <= 0)
                return null;

            ObservableCollection<XDGSongSong> aDataList = new ObservableCollection<XDGSongSong>();
            foreach (XDGSongSong aHead in aXDGSongSongList)
            {
                // A plain IndexOf substring test on Name or Song_Value, so it is case-sensitive:
                // "lo" matches "Hello" but not "LOW".
                if ((aHead.Name.IndexOf(str) >= 0) || (aHead.Song_Value.IndexOf(str) >= 0))
                    aDataList.Add(aHead);
            }
            return aDataList;
        }

        public static bool Update(XDGSongSong aXDGSongSong)
        {
            if (aXDGSongSong == null)
                return false;
            if (aXDGSongSongList == null)
                aXDGSongSongList = new ObservableCollection<XDGSongSong>();

            // A freshly numbered record is appended unless this same instance is already held.
            if (GetNextID(aXDGSongSong))
            {
                if (!aXDGSongSongList.Contains(aXDGSongSong))
                    aXDGSongSongList.Add(aXDGSongSong);
                return true;
            }


            for (int i = 0; i < aXDGSongSongList.Count; i++)
            {
                if (aXDGSongSongList[i].IDX == aXDGSongSong.IDX)
                {
                    aXDGSongSongList[i] = aXDGSongSong;
                    return true;
                }
            }
            aXDGSongSongList.Add(aXDGSongSong);
            return true;
        }

        /// <summary>
        /// Returns the record's IDX, or -1 if the store write fails; by then the list already holds
        /// the record and the counter may have moved.
        /// </summary>
        public static int Save(XDGSongSong aHead)
        {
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
        /// Issues a new number only for an IDX of 0 or below, and then returns true. A larger
        /// existing IDX just raises the counter so later numbers stay above it: with the counter at
        /// 4 and IDX 9, the counter becomes 9 and the next fresh record gets 10.
        /// </summary>
        public static bool GetNextID(XDGSongSong a)
        {
            bool f = false;
            if (a.IDX <= 0)
            {
                BPAppMgr.idxCount.nDGSongSong++;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
                a.IDX = BPAppMgr.idxCount.nDGSongSong;
                f = true;
            }
            else if (a.IDX > BPAppMgr.idxCount.nDGSongSong)
            {
                BPAppMgr.idxCount.nDGSongSong = a.IDX;
                IDXCount.PutBP(BPAppMgr.bpt, BPAppMgr.idxCount);
            }

            return f;
        }

        public static void SaveAll()
        {
            XLogMgr.Write("XDGSongSongMgr: SaveAll: " + aXDGSongSongList.Count.ToString());

            // Records numbered 0 or below are given an IDX by Save on the way through.
            for (int i = 0; i < aXDGSongSongList.Count; i++)
            {
                Save(aXDGSongSongList[i]);
            }
        }

        public static void All2JsonFile(string sFile)
        {
            XLogMgr.Write("XDGSongSongMgr: All2JsonFile: " + aXDGSongSongList.Count.ToString());

            // Overwrites the file with the whole list as indented JSON.
            StreamWriter JsonFileWriter = new StreamWriter(sFile);
            string result = JsonConvert.SerializeObject(aXDGSongSongList, Formatting.Indented);
            JsonFileWriter.WriteLine(result);
            JsonFileWriter.Close();
        }

        public static void JsonFile2All(string sFile)
        {
            XLogMgr.Write("XDGSongSongMgr: JsonFile2All: " + aXDGSongSongList.Count.ToString());
            string sJsonAll = File.ReadAllText(sFile);
            // Nothing here writes to the store; SaveAll afterwards stores each loaded record and
            // lifts the counter to the highest IDX read.
            aXDGSongSongList = JsonConvert.DeserializeObject<ObservableCollection<XDGSongSong>>(sJsonAll);

            XDGSongSong.CheckData(sFile, aXDGSongSongList, true);

            XLogMgr.Write("JsonFIle2All: {0} => {1}", sFile, aXDGSongSongList.Count);
        }

        public static XDGSongSong GetDB(int idx)
        {
            object a = BPTreeBase.GetObject(BPAppMgr.bpt, sPrefix + idx.ToString(), typeof(XDGSongSong));
            return (a as XDGSongSong);
        }

        public static void Delete(int idx, bool fDB)
        {
            XDGSongSong a = Find(idx);
            if (a != null)
            {
                aXDGSongSongList.Remove(a);
                if (fDB)
                {
                    BPTreeBase.Remove(BPAppMgr.bpt, sPrefix + a.IDX.ToString());
                }
            }
        }
    }
}
