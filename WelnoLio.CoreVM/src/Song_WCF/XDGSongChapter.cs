/*
 * Holds one chapter record with its audit and privilege columns, its text and media fields, and
 * two child lists of drug and summary rows. Copy builds a new chapter field by field and, when
 * fChild is set, passes each child list to XDGSongDrug.Copy and XDGSongSummary.Copy with the same
 * flags, so one call can duplicate a whole chapter tree. CheckData prints a console line for each
 * null required text field and, with fChild, walks into the same child lists. ResetIdx takes no
 * flag and always cascades: it sets the chapter IDX to -1 and then resets every child IDX through
 * the child classes' ResetIdxAll.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

using WelnoLio.CoreVM;

namespace Com.Torvilio.Song_WCF {
    //===============================================================
    /// <summary>
    /// SongChapter
    /// </summary>
    public class XDGSongChapter : IBase {
        //-----------------------------------------------------------
        /// <summary>
        /// SongChapter Record ID
        /// </summary>
        public int IDX { get; set; }

        /// <summary>
        /// Source Table ID. 
        /// </summary>
        public int XSource_IDX { get; set; }
        /// <summary>
        /// Parent Table ID.
        /// </summary>
        public int XParent_IDX { get; set; }
        /// <summary>
        /// Parent Table Name. ex) "Prescription".
        /// </summary>
        public string XParent_TBL { get; set; }
        /// <summary>
        /// Parent Object Name. ex) "DGPrescription".
        /// </summary>
        public string XParent_OBJ { get; set; }

        /// <summary>
        /// Record Created time
        /// </summary>
        public DateTime? XCreateTime { get; set; }
        /// <summary>
        /// Record Modified time
        /// </summary>
        public DateTime? XTime { get; set; }
        /// <summary>
        /// Record Create and Modify User No.
        /// </summary>
        public string XOwner { get; set; }

        /// <summary>
        /// Read Privilege. Use XConstant.PRVG_ consts.
        /// ex) 2 = Owner(System), 5 = All(System + Other Users) 
        /// </summary>
        public int XReadPrvg { get; set; }
        /// <summary>
        /// Write Privilege. Use XConstant.PRVG_ consts.
        /// ex) 7 = All(Create + Modify + Delete), 5 = Cannot Modify
        /// </summary>
        public int XWritePrvg { get; set; }

        /// <summary>
        /// Record is current? Always 1 = Y 
        /// </summary>
        public int XCurrent { get; set; }
        /// <summary>
        /// Record Status. Use XConstant.STAT_ consts.
        /// Can be Restore if Delete. ex) 1 = Creating..., 2 = Created ready, 3 = Is Deleted
        /// </summary>
        public int XStatus { get; set; }

        /// <summary>
        /// Chapter and ChName are the two text values shown by GetHeaderStr, while GetName and
        /// GetIdxName use ChName alone.
        /// </summary>
        public string Chapter { get; set; }
        public string ChName { get; set; }
        public string ChSong { get; set; }
        /// <summary>
        /// ChExplain_Value is checked for null by CheckData, along with Chapter, ChName and ChSong.
        /// </summary>
        public string ChExplain_Value { get; set; }
        /// <summary>
        /// The picture and video file names are copied by Copy but are not checked by CheckData, so
        /// null is accepted for them.
        /// </summary>
        public string ChPictureFile { get; set; }
        public string ChVideoFile { get; set; }


        //-----------------------------------------------------------
        // Child rows
        public ObservableCollection<XDGSongDrug> aSongDrug { get; set; }
        /// <summary>
        /// Both child lists stay null after the constructor. Copy fills them only when fChild is
        /// true, and every method that walks them returns at once on null.
        /// </summary>
        public ObservableCollection<XDGSongSummary> aSongSummary { get; set; }
        //-----------------------------------------------------------
        /// <summary>
        /// SongChapter
        /// </summary>
        public XDGSongChapter() {
            // -1 marks the source and parent links as unset. IDX is not set here and keeps the int
            // default of 0.
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "";
            XParent_OBJ = "";
            // DateTime.Now is read twice, so XCreateTime and XTime can differ by a tick on a new
            // record.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

    #region NEW
        //---------------------------------------------------------------
        /// <summary>
        /// Copy DgSongChapter.
        /// 2021-09-21
        /// </summary>
        /// <param name="a">XDGSongChapter</param>
        /// <returns>XDGSongChapter</returns>
        public static XDGSongChapter Copy(XDGSongChapter a, bool fIDX, bool fChild) {
            // The new instance starts with constructor defaults, and each assignment below
            // overwrites them, except IDX when fIDX is false and the child lists when fChild is
            // false.
            XDGSongChapter b = new XDGSongChapter();
            // With fIDX false the copy keeps IDX 0 instead of the source's ID.
            if(fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            // The source timestamps replace the constructor's DateTime.Now values, so a copy keeps
            // the original creation and modification times.
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
                        b.Chapter = a.Chapter;
            b.ChName = a.ChName;
            b.ChSong = a.ChSong;
            b.ChExplain_Value = a.ChExplain_Value;
            b.ChPictureFile = a.ChPictureFile;
            b.ChVideoFile = a.ChVideoFile;
            // When fChild is false, the copy's aSongDrug and aSongSummary stay null; they are not
            // set to the source's lists.
            if(fChild) {
                            // The same fIDX and fChild flags go down to each child, so copied drug
                            // and summary rows keep or drop their IDX exactly as the chapter does.
                            b.aSongDrug = XDGSongDrug.Copy(a.aSongDrug, fIDX, fChild);
                b.aSongSummary = XDGSongSummary.Copy(a.aSongSummary, fIDX, fChild);
            }
            return b;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Copy DgSongChapter collections
        /// 2021-09-21
        /// </summary>
        /// <param name="aList">ObservableCollection<XDGSongChapter></param>
        /// <returns>ObservableCollection<XDGSongChapter></returns>
        public static ObservableCollection<XDGSongChapter> Copy(ObservableCollection<XDGSongChapter> aList,
                                                                        bool fIDX, bool fChild) {

            // A null list yields null, not an empty collection. An empty list yields a new empty
            // collection.
            if(aList == null) return null;
            ObservableCollection<XDGSongChapter> a = new ObservableCollection<XDGSongChapter>();

            // Items are copied in source order, so the result has the same count and order. A null
            // item would throw in the single-item Copy when its fields are read.
            foreach(XDGSongChapter o in aList) {
                a.Add(Copy(o, fIDX, fChild));
            }

            return a;
        }
    #endregion NEW
    #region CHECK DATA
        //---------------------------------------------------------------
        /// <summary>
        /// Check required null fields. 2022-06-19
        /// </summary>
        /// <param name="a">XDGSongChapter</param>
        public static void CheckData(string sFile, XDGSongChapter a, bool fChild) {

            // The record a must not be null. Each missing field prints its own line tagged with
            // sFile, IDX, XParent_IDX and XParent_OBJ, and checking goes on to the next field.
            if(a.Chapter == null) {
                Console.WriteLine("ERROR: {0} DGSongChapter.Chapter is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.ChName == null) {
                Console.WriteLine("ERROR: {0} DGSongChapter.ChName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.ChSong == null) {
                Console.WriteLine("ERROR: {0} DGSongChapter.ChSong is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.ChExplain_Value == null) {
                Console.WriteLine("ERROR: {0} DGSongChapter.ChExplain_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // Child rows are checked only when fChild is set. A null child list is skipped by the
            // child CheckData.
            if(fChild) {
                XDGSongDrug.CheckData(sFile, a.aSongDrug, fChild);
                XDGSongSummary.CheckData(sFile, a.aSongSummary, fChild);
            }

        }
        //---------------------------------------------------------------
        /// <summary>
        /// Check required null fields. 2022-06-19
        /// </summary>
        /// <param name="a">XDGSongChapter</param>
        public static void CheckData(string sFile, ObservableCollection<XDGSongChapter> aList, bool fChild) {

            // A null list returns without any output.
            if(aList == null) return;
            foreach(XDGSongChapter o in aList) {
                CheckData(sFile, o, fChild);
            }
        }
    #endregion CHECK DATA
    #region GetHeaderStr, ResetIdx
        //---------------------------------------------------------------
        /// <summary>
        /// Get Display Header String. ex) 5: BASIC
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetName() {
            return this.ChName;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Get Name String. ex) No.5 - SongChapter: BASIC
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetIdxName() {
            // Example: IDX 5, XParent_IDX 2, XSource_IDX -1 and ChName "BASIC" give "SongChapter:
            // 5: 2: -1: BASIC". A null ChName adds nothing after the last colon.
            return "SongChapter: " + this.IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + this.ChName;
        }
        public string GetIdxParent() {
            // Has no space after the leading label and no name. The same record gives
            // "SongChapter:5: 2: -1".
            return "SongChapter:" + this.IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Get Display Header String. ex) 5: BASIC
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetHeaderStr() {
            // Example: IDX 5, XParent_IDX 2, XSource_IDX -1, Chapter "1" and ChName "BASIC" give
            // "5: 2: -1: 1: BASIC".
            return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + Chapter + ": " + ChName;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Clear Idx.
        /// 2021-09-24
        /// </summary>
        public static void ResetIdx(XDGSongChapter a) {
            // A null chapter is ignored, so callers need not check before resetting.
            if(a == null) return;
            a.IDX = -1;
            // Child IDX values are set to -1 here as well, so one call clears the IDs of the
            // chapter and every row under it.
            XDGSongDrug.ResetIdxAll(a.aSongDrug);
            XDGSongSummary.ResetIdxAll(a.aSongSummary);
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Clear all Idx.
        /// 2021-09-24
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGSongChapter> aList) {
            // A null list returns at once. Otherwise each chapter and its children are reset in
            // place on the same objects.
            if(aList == null) return;
            foreach(XDGSongChapter o in aList) {
                ResetIdx(o);
            }
        }
    #endregion GetHeaderStr
    }
}
