/*
 * Holds one subsection record of the ExpertP tree, the level between a section and its authors,
 * carrying most of the descriptive text fields. Copy and CheckData go on to the author list only
 * when fChild is true, and the author level stops there because it has no children. ResetIdx
 * always continues to the authors. Each list overload returns null or does nothing for a null
 * list, and otherwise processes items in order.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.ExpertP_WCF
{
    public class XDGExpertPSubSection : IBase
    {

        #region CS
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public System.Int32 XReadPrvg { get; set; }
        public System.Int32 XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        /// <summary>
        /// SSeSeqID is text, not a number, and GetHeaderStr places it before the name.
        /// </summary>
        public string SSeSeqID { get; set; }
        public string SSeName { get; set; }
        public string SSeSymName { get; set; }
        public string SSeMainCure { get; set; }
        public string SSeUsage { get; set; }
        public string SSeCureMeasure { get; set; }
        public string SSeNote { get; set; }
        public string SSePrescription { get; set; }
        public string SSeCategory { get; set; }
        public string SSePictureFile { get; set; }
        public string SSeVideoFile { get; set; }

        /// <summary>
        /// Not created by the constructor, so it is null until assigned. Copy only sets it when
        /// fChild is true.
        /// </summary>
        public ObservableCollection<XDGExpertPAuthor> aExpertPAuthor { get; set; }

        #region
        public XDGExpertPSubSection()
        {
            // Points the parent link at the section table and object. The -1 ids mean no parent or
            // source record is linked yet.
            XSource_IDX = -1; XParent_IDX = -1; XParent_TBL = "ExpertPSection"; XParent_OBJ = "DGExpertPSection";
            XCreateTime = DateTime.Now; XTime = DateTime.Now; XOwner = "System";
            // Same defaults as the other levels: Guest read, Developer write, XCurrent 1, and
            // status waiting approval, stored as enum int values.
            XReadPrvg = (int)MRGPrvgType.Guest; XWritePrvg = (int)MRGPrvgType.Developer; XCurrent = 1; XStatus = (int)MRGStatusType.WaitingApproval;
        }
        #endregion

        /// <summary>
        /// Builds a new subsection and assigns every scalar field, so the constructor's timestamps
        /// and defaults are replaced by the source's values. When fIDX is false, IDX stays 0; for
        /// example, a source with IDX 40 gives a copy with IDX 0. a must not be null.
        /// </summary>
        public static XDGExpertPSubSection Copy(XDGExpertPSubSection a, bool fIDX, bool fChild)
        {
            XDGExpertPSubSection b = new XDGExpertPSubSection();

            if (fIDX) b.IDX = a.IDX;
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
            b.SSeSeqID = a.SSeSeqID;
            b.SSeName = a.SSeName;
            b.SSeSymName = a.SSeSymName;
            b.SSeMainCure = a.SSeMainCure;
            b.SSeUsage = a.SSeUsage;
            b.SSeCureMeasure = a.SSeCureMeasure;
            b.SSeNote = a.SSeNote;
            b.SSePrescription = a.SSePrescription;
            b.SSeCategory = a.SSeCategory;
            b.SSePictureFile = a.SSePictureFile;
            b.SSeVideoFile = a.SSeVideoFile;

            #region MB CopyChild
            // With fChild false, aExpertPAuthor on the copy stays null. With it true, each author
            // is copied through XDGExpertPAuthor.Copy using the same fIDX.
            if (fChild)
            {
                b.aExpertPAuthor = XDGExpertPAuthor.Copy(a.aExpertPAuthor, fIDX, fChild);
            }
            #endregion

            return b;
        }
        /// <summary>
        /// A null list returns null and an empty list returns a new empty collection. Each element
        /// must be non-null, since Copy reads its fields directly.
        /// </summary>
        public static ObservableCollection<XDGExpertPSubSection> Copy(ObservableCollection<XDGExpertPSubSection> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XDGExpertPSubSection> a = new ObservableCollection<XDGExpertPSubSection>();
            foreach (var b in aList)
            {
                a.Add(Copy(b, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Prints one ERROR line for each of the nine text fields that is null, from SSeSeqID
        /// through SSeCategory, so a record with all of them null produces nine lines.
        /// SSePictureFile, SSeVideoFile and empty strings are not reported. Nothing is thrown or
        /// changed, and a must not be null.
        /// </summary>
        public static void CheckData(string sFile, XDGExpertPSubSection a, bool fChild)
        {
            if (a.SSeSeqID == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSubSection.SSeSeqID is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SSeName == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSubSection.SSeName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SSeSymName == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSubSection.SSeSymName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SSeMainCure == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSubSection.SSeMainCure is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SSeUsage == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSubSection.SSeUsage is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SSeCureMeasure == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSubSection.SSeCureMeasure is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SSeNote == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSubSection.SSeNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SSePrescription == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSubSection.SSePrescription is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.SSeCategory == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPSubSection.SSeCategory is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            #region Child CheckData() is Logic
            // Passes a possibly null author list on. The author list overload returns at once for
            // null.
            if (fChild)
            {
                XDGExpertPAuthor.CheckData(sFile, a.aExpertPAuthor, fChild);
            }
            #endregion
        }
        public static void CheckData(string sFile, ObservableCollection<XDGExpertPSubSection> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (var a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName()
        {
            return SSeName;
        }
        /// <summary>
        /// With IDX 7, XParent_IDX 3, XSource_IDX -1 and SSeName "C", this returns
        /// "ExpertPSubSection: 7: 3: -1: C".
        /// </summary>
        public string GetIdxName()
        {
            return "ExpertPSubSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + SSeName;
        }
        /// <summary>
        /// The same numbers without the name, and with no space after the first colon.
        /// </summary>
        public string GetIdxParent()
        {
            return "ExpertPSubSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        /// <summary>
        /// For the same record with SSeSeqID "1", this returns "7: 3: -1: 1: C".
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + SSeSeqID + ": " + SSeName;
        }

        /// <summary>
        /// Sets IDX to -1 here and on every author in the child list, whatever the flags used
        /// elsewhere. A null record or a null author list is skipped.
        /// </summary>
        public static void ResetIdx(XDGExpertPSubSection a)
        {
            if (a == null) return;
            a.IDX = -1;
            #region Child ResetIdx() is Logic
            XDGExpertPAuthor.ResetIdxAll(a.aExpertPAuthor);
            #endregion
        }
        public static void ResetIdxAll(ObservableCollection<XDGExpertPSubSection> aList)
        {
            if (aList == null) return;
            foreach (var a in aList)
            {
                ResetIdx(a);
            }
        }
        #endregion

    }
}
