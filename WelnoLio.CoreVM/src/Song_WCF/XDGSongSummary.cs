using System;
using System.Collections.ObjectModel;
using System.Windows;

using WelnoLio.CoreVM;

namespace Com.Torvilio.Song_WCF {
    //===============================================================
    /// <summary>
    /// SongSummary
    /// </summary>
    public class XDGSongSummary : IBase {
        //-----------------------------------------------------------
        /// <summary>
        /// SongSummary Record ID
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
        /// Each summary is a pair of _From and _Value fields for the song and for the note, and
        /// CheckData requires all four.
        /// </summary>
        public string SummarySong_From { get; set; }
        public string SummarySong_Value { get; set; }
        public string SummaryNote_From { get; set; }
        public string SummaryNote_Value { get; set; }


        //-----------------------------------------------------------
        /// <summary>
        /// SongSummary
        /// </summary>
        public XDGSongSummary() {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // The parent defaults name the song chapter, the chapter that holds the aSongSummary
            // collection.
            XParent_TBL = "SongChapter";
            XParent_OBJ = "DGSongChapter";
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
        /// Copy DgSongSummary.
        /// 2021-09-21
        /// </summary>
        /// <param name="a">XDGSongSummary</param>
        /// <returns>XDGSongSummary</returns>
        public static XDGSongSummary Copy(XDGSongSummary a, bool fIDX, bool fChild) {
            XDGSongSummary b = new XDGSongSummary();
            // When fIDX is false, the copy's IDX is 0, the constructor default. It is not -1.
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
            // The strings are shared references. This is safe because .NET strings are immutable.
            b.SummarySong_From = a.SummarySong_From;
            b.SummarySong_Value = a.SummarySong_Value;
            b.SummaryNote_From = a.SummaryNote_From;
            b.SummaryNote_Value = a.SummaryNote_Value;
            // fChild is ignored because this record has no child collections.
            return b;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Copy DgSongSummary collections
        /// 2021-09-21
        /// </summary>
        /// <param name="aList">ObservableCollection<XDGSongSummary></param>
        /// <returns>ObservableCollection<XDGSongSummary></returns>
        public static ObservableCollection<XDGSongSummary> Copy(ObservableCollection<XDGSongSummary> aList,
                                                                        bool fIDX, bool fChild) {

            // A null list gives null, which lets the chapter's Copy pass on a null aSongSummary
            // unchanged.
            if(aList == null) return null;
            ObservableCollection<XDGSongSummary> a = new ObservableCollection<XDGSongSummary>();

            foreach(XDGSongSummary o in aList) {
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
        /// <param name="a">XDGSongSummary</param>
        public static void CheckData(string sFile, XDGSongSummary a, bool fChild) {

            // The check reports null only. An empty string passes, and the record is never
            // changed.
            if(a.SummarySong_From == null) {
                Console.WriteLine("ERROR: {0} DGSongSummary.SummarySong_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.SummarySong_Value == null) {
                Console.WriteLine("ERROR: {0} DGSongSummary.SummarySong_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.SummaryNote_From == null) {
                Console.WriteLine("ERROR: {0} DGSongSummary.SummaryNote_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.SummaryNote_Value == null) {
                Console.WriteLine("ERROR: {0} DGSongSummary.SummaryNote_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

        }
        //---------------------------------------------------------------
        /// <summary>
        /// Check required null fields. 2022-06-19
        /// </summary>
        /// <param name="a">XDGSongSummary</param>
        public static void CheckData(string sFile, ObservableCollection<XDGSongSummary> aList, bool fChild) {

            // A null list is skipped without any message.
            if(aList == null) return;
            foreach(XDGSongSummary o in aList) {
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
            // The display name is SummarySong_Value, which is the value and not the _From field.
            return this.SummarySong_Value;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Get Name String. ex) No.5 - SongSummary: SinFlu
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetIdxName() {
            // An example with IDX 5, parent 2, source -1 and value "SinFlu" gives "SongSummary: 5:
            // 2: -1: SinFlu".
            return "SongSummary: " + this.IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + this.SummarySong_Value;
        }
        public string GetIdxParent() {
            return "SongSummary:" + this.IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Get Display Header String. ex) 5: SinFlu
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetHeaderStr() {
            // This shows both the _From field and the _Value field. For example: "5: 2: -1: A:
            // SinFlu", where a null part shows as empty.
            return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + SummarySong_From + ": " + SummarySong_Value;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Clear Idx.
        /// 2021-09-24
        /// </summary>
        public static void ResetIdx(XDGSongSummary a) {
            if(a == null) return;
            // Only IDX is cleared. XParent_IDX is kept.
            a.IDX = -1;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Clear all Idx.
        /// 2021-09-24
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGSongSummary> aList) {
            // A null list is ignored. This is called by the chapter's ResetIdx for its
            // aSongSummary children.
            if(aList == null) return;
            foreach(XDGSongSummary o in aList) {
                ResetIdx(o);
            }
        }
    #endregion GetHeaderStr
    }
}
