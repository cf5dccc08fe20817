/*
 * Holds one summary row under a usage chapter, with the shared audit and privilege columns plus a
 * tag, a name, content text and two media file names. The constructor presets the parent names to
 * the usage chapter types. Copy builds a copy field by field, CheckData prints a console line for
 * a null tag, name or content, and ResetIdx sets IDX to -1. Each of these has a collection
 * overload that returns null or does nothing on a null list, and otherwise applies the single-row
 * version to every item in order.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;

using WelnoLio.CoreVM;

namespace Com.Torvilio.Usage_WCF {
    //===============================================================
    /// <summary>
    /// DrugUsageSummary
    /// </summary>
    public class XDGDrugUsageSummary : IBase {

        /// <summary>
        /// Record ID. Copy keeps it only when fIDX is true and leaves 0 otherwise. ResetIdx sets it
        /// to -1.
        /// </summary>
        public int IDX { get; set; }

        /// <summary>
        /// Source and parent IDs start at -1 and are carried over by Copy unchanged.
        /// </summary>
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        /// <summary>
        /// The constructor defaults the parent table and object names to the usage chapter pair.
        /// </summary>
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        /// <summary>
        /// Nullable creation and modification times. Both are set from DateTime.Now on construction
        /// and replaced by Copy with the source's values.
        /// </summary>
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        /// <summary>
        /// The privileges hold MRGPrvgType values cast to int. New rows get Guest for read and
        /// Developer for write.
        /// </summary>
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        /// <summary>
        /// XCurrent starts at 1, and XStatus starts at MRGStatusType.WaitingApproval cast to int.
        /// </summary>
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        /// <summary>
        /// SuTag, SuName and SummaryContent are the fields that CheckData requires.
        /// </summary>
        public string SuTag { get; set; }
        public string SuName { get; set; }
        public string SummaryContent { get; set; }
        /// <summary>
        /// The media file names are copied but not checked, so null is accepted for them.
        /// </summary>
        public string SuPictureFile { get; set; }
        public string SuVideoFile { get; set; }

        //---------------------------------------------------------------
        /// <summary>
        /// DrugUsageSummary
        /// </summary>
        public XDGDrugUsageSummary() {
            // IDX is not set here and keeps 0. Only the links start at -1.
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "DrugUsageChapter";
            XParent_OBJ = "DGDrugUsageChapter";
            // DateTime.Now is read twice, so the two times can differ by a tick.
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
        /// Copy DgUsageSummary.
        /// 2021-09-21
        /// </summary>
        /// <param name="a">XDGDrugUsageSummary</param>
        /// <returns>XDGDrugUsageSummary</returns>
        public static XDGDrugUsageSummary Copy(XDGDrugUsageSummary a, bool fIDX, bool fChild) {
            // The new row starts with constructor defaults, and the assignments below overwrite
            // them.
            XDGDrugUsageSummary b = new XDGDrugUsageSummary();
            // With fIDX false the copy keeps IDX 0 instead of the source's ID.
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
                        // Content fields are assigned as they are, so nulls in the source carry
                        // over.
                        b.SuTag = a.SuTag;
            b.SuName = a.SuName;
            b.SummaryContent = a.SummaryContent;
            b.SuPictureFile = a.SuPictureFile;
            b.SuVideoFile = a.SuVideoFile;
            return b;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Copy DgUsageSummary collections
        /// 2021-09-21
        /// </summary>
        /// <param name="aList">ObservableCollection<XDGDrugUsageSummary></param>
        /// <returns>ObservableCollection<XDGDrugUsageSummary></returns>
        public static ObservableCollection<XDGDrugUsageSummary> Copy(ObservableCollection<XDGDrugUsageSummary> aList,
                                                                        bool fIDX, bool fChild) {

            // A null list yields null. An empty list yields a new empty collection.
            if(aList == null) return null;
            ObservableCollection<XDGDrugUsageSummary> a = new ObservableCollection<XDGDrugUsageSummary>();

            // Rows are copied in source order. A null element would throw in the single-row Copy.
            foreach(XDGDrugUsageSummary o in aList) {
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
        /// <param name="a">XDGDrugUsageSummary</param>
        public static void CheckData(string sFile, XDGDrugUsageSummary a, bool fChild) {

            // The row a must not be null. Each null field prints its own line, and checking
            // continues.
            if(a.SuTag == null) {
                Console.WriteLine("ERROR: {0} DGDrugUsageSummary.SuTag is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.SuName == null) {
                Console.WriteLine("ERROR: {0} DGDrugUsageSummary.SuName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if(a.SummaryContent == null) {
                Console.WriteLine("ERROR: {0} DGDrugUsageSummary.SummaryContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

        }
        //---------------------------------------------------------------
        /// <summary>
        /// Check required null fields. 2022-06-19
        /// </summary>
        /// <param name="a">XDGDrugUsageSummary</param>
        public static void CheckData(string sFile, ObservableCollection<XDGDrugUsageSummary> aList, bool fChild) {

            // A null list returns without output.
            if(aList == null) return;
            foreach(XDGDrugUsageSummary o in aList) {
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
            // Returns SuName, or null if it is unset.
            return this.SuName;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Get Name String. ex) No.5 - DrugUsageSummary: SinFlu
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetIdxName() {
            // Example: IDX 5, XParent_IDX 2, XSource_IDX -1 and SuName "SinFlu" give
            // "DrugUsageSummary: 5: 2: -1: SinFlu".
            return "DrugUsageSummary: " + this.IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + this.SuName;
        }
        public string GetIdxParent() {
            // Has no space after the label and no name. The same row gives "DrugUsageSummary:5: 2:
            // -1".
            return "DrugUsageSummary:" + this.IDX + ": " + XParent_IDX + ": " + XSource_IDX;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Get Display Header String. ex) 5: SinFlu
        /// 2021-09-24
        /// </summary>
        /// <returns>String</returns>
        public string GetHeaderStr() {
            // The same example gives "5: 2: -1: SinFlu". A null SuName leaves the text ending in
            // ": ".
            return IDX + ": " + XParent_IDX + ": " + XSource_IDX + ": " + SuName;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Clear Idx.
        /// 2021-09-24
        /// </summary>
        public static void ResetIdx(XDGDrugUsageSummary a) {
            // A null row is ignored.
            if(a == null) return;
            a.IDX = -1;
        }

        //---------------------------------------------------------------
        /// <summary>
        /// Clear all Idx.
        /// 2021-09-24
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDrugUsageSummary> aList) {
            // A null list returns at once. Each row is reset in place.
            if(aList == null) return;
            foreach(XDGDrugUsageSummary o in aList) {
                ResetIdx(o);
            }
        }
    #endregion GetHeaderStr
    }
}
