/*
 * Holds one drug row that sits under a chapter, with the shared audit and privilege columns plus
 * eleven text fields. The constructor presets the parent table and object names to the chapter
 * types. Copy, CheckData and ResetIdx each work on a single row, and their collection overloads
 * loop over a list and call them once per item. Copy carries every field across and keeps IDX only
 * when fIDX is set, CheckData prints one console line for each null required field, and ResetIdx
 * sets IDX to -1. XDGSongChapter calls the collection overloads of all three to handle its
 * aSongDrug list.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

using WelnoLio.CoreVM;

namespace Com.Torvilio.Song_WCF {
    //===============================================================
    /// <summary>
    /// SongDrug
    /// </summary>
    public class XDGSongDrug : IBase {
        //-----------------------------------------------------------
        /// <summary>
        /// SongDrug Record ID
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
        /// DgName and Song both appear in GetHeaderStr, while GetName and GetIdxName use Song
        /// alone.
        /// </summary>
        public string DgName { get; set; }
        public string Song { get; set; }
        public string Explain { get; set; }
        public string UseAmount { get; set; }
        public string UseMethod { get; set; }
        /// <summary>
        /// CheckData checks the four _Value fields in the same way as DgName through UseMethod, so
        /// nine of the text fields are required.
        /// </summary>
        public string Warning_Value { get; set; }
        public string Pairing_Value { get; set; }
        public string AssDrug_Value { get; set; }
        public string DgNote_Value { get; set; }
        /// <summary>
        /// The picture and video file names are copied but never checked, so null is accepted for
        /// them.
        /// </summary>
        public string SoPictureFile { get; set; }
        public string SoVideoFile { get; set; }


        //-----------------------------------------------------------
        /// <summary>
        /// SongDrug
        /// </summary>
        public XDGSongDrug() {
            // Only the source and parent links get -1 here. IDX keeps the int default of 0.
            XSource_IDX = -1;
            XParent_IDX = -1;
            // Parent names default to the chapter table and object, so a new drug row is tagged as
            // a chapter child before any parent IDX is set. Copy replaces both with the source's
            // values.
            XParent_TBL = "SongChapter";
            XParent_OBJ = "DGSongChapter";
            // DateTime.Now is read twice, so the two timestamps of a new row can differ by a tick.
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
        /// Copy DgSongDrug.
        /// 2021-09-21
        /// </summary>
        /// <param name="a">XDGSongDrug</param>
        /// <returns>XDGSongDrug</returns>
        public static XDGSongDrug Copy(XDGSongDrug a, bool fIDX, bool fChild) {
            // The new object begins with the constructor defaults, including the chapter parent
            // names. Every field is overwritten below, except IDX, which is overwritten only when
            // fIDX is true.
            XDGSongDrug b = new XDGSongDrug();
            // With fIDX false the copy keeps IDX 0, not the source's ID.
            if(fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            // The source's creation and modification times replace the fresh DateTime.Now values
            // from the constructor.
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
                        // String values are assigned as they are, with no check or trim, so null
                        // fields in the source stay null in the copy.
                        b.DgName = a.DgName;
            b.Song = a.Song;
            b.Explain = a.Explain;
            b.UseAmount = a.UseAmount;
            b.UseMethod = a.UseMethod;
            b.Warning_Value = a.Warning_Value;
            b.Pairing_Value = a.Pairing_Value;
            b.AssDrug_Value = a.AssDrug_Value;
            b.DgNote_Value = a.DgNote_Value;
            b.SoPictureFile = a.SoPictureFile;
            b.SoVideoFile = a.SoVideoFile;
            return b;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Copy DgSongDrug collections
        /// 2021-09-21
        /// </summary>
        /// <param name="aList">ObservableCollection<XDGSongDrug></param>
        /// <returns>ObservableCollection<XDGSongDrug></returns>
        public static ObservableCollection<XDGSongDrug> Copy(ObservableCollection<XDGSongDrug> aList,
                                                                        bool fIDX, bool fChild) {

            // A null list returns null. An empty list returns a new empty collection.
            if(aList == null) return null;
            ObservableCollection<XDGSongDrug> a = new ObservableCollection<XDGSongDrug>();

            // Order and count are kept. A null element would throw inside the single-item Copy
            // when its fields are read.
            foreach(XDGSongDrug o in aList) {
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
        /// <param name="a">XDGSongDrug</param>
        public static void CheckData(string sFile, XDGSongDrug a, bool fChild) {

            // The row a must not be null. Each check is independent, so a row with all nine
            // required fields null prints nine lines, each tagged with sFile, IDX, XParent_IDX and
            // XParent_OBJ.
            if(a.DgName == null) {
                Console.WriteLine("ERROR: {0} DGSongDrug.DgName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.Song == null) {
                Console.WriteLine("ERROR: {0} DGSongDrug.Song is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.Explain == null) {
                Console.WriteLine("ERROR: {0} DGSongDrug.Explain is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.UseAmount == null) {
                Console.WriteLine("ERROR: {0} DGSongDrug.UseAmount is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.UseMethod == null) {
                Console.WriteLine("ERROR: {0} DGSongDrug.UseMethod is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.Warning_Value == null) {
                Console.WriteLine("ERROR: {0} DGSongDrug.Warning_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.Pairing_Value == null) {
                Console.WriteLine("ERROR: {0} DGSongDrug.Pairing_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.AssDrug_Value == null) {
                Console.WriteLine("ERROR: {0} DGSongDrug.AssDrug_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // After this last check the method ends without throwing or returning a result, so
            // callers learn of missing values only from the console output.
            if(a.DgNote_Value == null) {
                Console.WriteLine("ERROR: {0} DGSongDrug.DgNote_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

        }
        //---------------------------------------------------------------
        /// <summary>
        /// Check required null fields. 2022-06-19
        /// </summary>
        /// <param name="a">XDGSongDrug</param>
        public static void CheckData(string sFile, ObservableCollection<XDGSongDrug> aList, bool fChild) {

            // A null list returns without output. Otherwise every row is checked in order.
            if(aList == null) return;
            foreach(XDGSongDrug o in aList) {
                CheckData(sFile, o, fChild);
            }
        }
    #endregion CHECK DATA
    #region GetHeaderStr, ResetIdx
        //---------------------------------------------------------------
        /// <summary>
        /// Get Display Header String. ex) 5: SinFlu
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetName() {
            // Returns Song, not DgName, and returns null if Song is unset.
            return this.Song;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Get Name String. ex) No.5 - SongDrug: SinFlu
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetIdxName() {
            // Example: IDX 5, XParent_IDX 2, XSource_IDX -1 and Song "SinFlu" give "SongDrug: 5:
            // 2: -1: SinFlu".
            return "SongDrug: " + this.IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + this.Song;
        }
        public string GetIdxParent() {
            // Has no space after the label and no name. The same row gives "SongDrug:5: 2: -1".
            return "SongDrug:" + this.IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Get Display Header String. ex) 5: SinFlu
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetHeaderStr() {
            // Example: IDX 5, XParent_IDX 2, XSource_IDX -1, DgName "Tab" and Song "SinFlu" give
            // "5: 2: -1: Tab: SinFlu". A null DgName becomes empty, giving "5: 2: -1: : SinFlu".
            return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + DgName + ": " + Song;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Clear Idx.
        /// 2021-09-24
        /// </summary>
        public static void ResetIdx(XDGSongDrug a) {
            // A null row is ignored.
            if(a == null) return;
            // -1 is a different value from the 0 that Copy leaves when fIDX is false.
            a.IDX = -1;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Clear all Idx.
        /// 2021-09-24
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGSongDrug> aList) {
            // A null list returns at once. Each element is reset in place, so the caller's objects
            // change.
            if(aList == null) return;
            foreach(XDGSongDrug o in aList) {
                ResetIdx(o);
            }
        }
    #endregion GetHeaderStr
    }
}
