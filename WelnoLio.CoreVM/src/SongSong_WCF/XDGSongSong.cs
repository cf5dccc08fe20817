using System;
using System.Collections.ObjectModel;
using System.Windows;

using WelnoLio.CoreVM;

namespace Com.Torvilio.SongSong_WCF {
    //===============================================================
    /// <summary>
    /// SongSong
    /// </summary>
    public class XDGSongSong : IBase {
        //-----------------------------------------------------------
        /// <summary>
        /// SongSong Record ID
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
        /// Name and Song_Value are the only content fields, and CheckData requires both of them.
        /// </summary>
        public string Name { get; set; }
        public string Song_Value { get; set; }


        //-----------------------------------------------------------
        /// <summary>
        /// SongSong
        /// </summary>
        public XDGSongSong() {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // The parent table and object default to empty strings, so this record names no
            // parent.
            XParent_TBL = "";
            XParent_OBJ = "";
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
        /// Copy DgSongSong.
        /// 2021-09-21
        /// </summary>
        /// <param name="a">XDGSongSong</param>
        /// <returns>XDGSongSong</returns>
        public static XDGSongSong Copy(XDGSongSong a, bool fIDX, bool fChild) {
            XDGSongSong b = new XDGSongSong();
            // When fIDX is false, IDX keeps the constructor default 0, so a reset to -1 needs
            // ResetIdx.
            if(fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
                        // The strings are shared references. This is safe because .NET strings are
                        // immutable.
                        b.Name = a.Name;
            b.Song_Value = a.Song_Value;
            // fChild is unused because this record has no children. It keeps the same Copy
            // signature as the other records.
            return b;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Copy DgSongSong collections
        /// 2021-09-21
        /// </summary>
        /// <param name="aList">ObservableCollection<XDGSongSong></param>
        /// <returns>ObservableCollection<XDGSongSong></returns>
        public static ObservableCollection<XDGSongSong> Copy(ObservableCollection<XDGSongSong> aList,
                                                                        bool fIDX, bool fChild) {

            // A null list gives null. An empty list gives a new empty list with the order kept.
            if(aList == null) return null;
            ObservableCollection<XDGSongSong> a = new ObservableCollection<XDGSongSong>();

            foreach(XDGSongSong o in aList) {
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
        /// <param name="a">XDGSongSong</param>
        public static void CheckData(string sFile, XDGSongSong a, bool fChild) {

            // A null record a would throw here. Only null fields are reported, and empty strings
            // pass.
            if(a.Name == null) {
                Console.WriteLine("ERROR: {0} DGSongSong.Name is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.Song_Value == null) {
                Console.WriteLine("ERROR: {0} DGSongSong.Song_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

        }
        //---------------------------------------------------------------
        /// <summary>
        /// Check required null fields. 2022-06-19
        /// </summary>
        /// <param name="a">XDGSongSong</param>
        public static void CheckData(string sFile, ObservableCollection<XDGSongSong> aList, bool fChild) {

            // A null list is skipped without any message.
            if(aList == null) return;
            foreach(XDGSongSong o in aList) {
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
            return this.Name;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Get Name String. ex) No.5 - SongSong: SinFlu
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetIdxName() {
            // An example with IDX 5, parent -1, source -1 and Name "SinFlu" gives "SongSong: 5:
            // -1: -1: SinFlu".
            return "SongSong: " + this.IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + this.Name;
        }
        public string GetIdxParent() {
            // There is no space after the first colon, unlike GetIdxName.
            return "SongSong:" + this.IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Get Display Header String. ex) 5: SinFlu
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetHeaderStr() {
            // A null Name shows as empty. For example: "5: -1: -1: ".
            return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + Name;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Clear Idx.
        /// 2021-09-24
        /// </summary>
        public static void ResetIdx(XDGSongSong a) {
            if(a == null) return;
            // -1 marks a record with no ID. No other field changes.
            a.IDX = -1;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Clear all Idx.
        /// 2021-09-24
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGSongSong> aList) {
            // A null list is ignored. Items are reset in place.
            if(aList == null) return;
            foreach(XDGSongSong o in aList) {
                ResetIdx(o);
            }
        }
    #endregion GetHeaderStr
    }
}
