/*
 * Holds one author record, the lowest level of the ExpertP tree, along with static helpers that
 * work on a single record or on a whole ObservableCollection. Copy builds a new record field by
 * field, and CheckData prints a console line for each null text field. ResetIdx sets IDX to -1,
 * and the Get methods format identity strings. Each list overload loops over its single-item
 * counterpart and does nothing when given a null list.
 */
using WelnoLio.CoreVM;
using System;
using System.Collections.ObjectModel;

namespace Com.Torvilio.ExpertP_WCF
{
    public class XDGExpertPAuthor : IBase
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
        public string AuName { get; set; }
        public string AuTitle { get; set; }
        public string AuCompany { get; set; }
        public string AuID { get; set; }
        public string AuPictureFile { get; set; }

        #region
        public XDGExpertPAuthor()
        {
            // The parent link names the subsection table and object. A value of -1 means no source
            // or parent record has been linked yet.
            XSource_IDX = -1; XParent_IDX = -1; XParent_TBL = "ExpertPSubSection"; XParent_OBJ = "DGExpertPSubSection";
            XCreateTime = DateTime.Now; XTime = DateTime.Now; XOwner = "System";
            // Privileges and status are stored as the int values of the enums. A new author starts
            // readable at Guest, writable at Developer, current, and waiting approval.
            XReadPrvg = (int)MRGPrvgType.Guest; XWritePrvg = (int)MRGPrvgType.Developer; XCurrent = 1; XStatus = (int)MRGStatusType.WaitingApproval;
        }
        #endregion

        /// <summary>
        /// Starts from a constructed record, so every assignment below overwrites a constructor
        /// default, including both timestamps. IDX is not set by the constructor, so when fIDX is
        /// false it stays at 0: a source with IDX 12 copies to 12 with fIDX true and to 0 with it
        /// false. a must not be null.
        /// </summary>
        public static XDGExpertPAuthor Copy(XDGExpertPAuthor a, bool fIDX, bool fChild)
        {
            XDGExpertPAuthor b = new XDGExpertPAuthor();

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
            b.AuName = a.AuName;
            b.AuTitle = a.AuTitle;
            b.AuCompany = a.AuCompany;
            b.AuID = a.AuID;
            b.AuPictureFile = a.AuPictureFile;

            return b;
        }
        /// <summary>
        /// A null list returns null, and an empty list returns a new empty collection. Items keep
        /// their order and each must be non-null. The records are new objects, but their string
        /// fields refer to the same string instances as the source.
        /// </summary>
        public static ObservableCollection<XDGExpertPAuthor> Copy(ObservableCollection<XDGExpertPAuthor> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XDGExpertPAuthor> a = new ObservableCollection<XDGExpertPAuthor>();
            foreach (var b in aList)
            {
                a.Add(Copy(b, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Only reports: it prints one ERROR line per null field and neither throws nor changes the
        /// record. Empty strings pass, and AuPictureFile is not checked.
        /// </summary>
        public static void CheckData(string sFile, XDGExpertPAuthor a, bool fChild)
        {
            if (a.AuName == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPAuthor.AuName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.AuTitle == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPAuthor.AuTitle is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.AuCompany == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPAuthor.AuCompany is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.AuID == null)
            {
                Console.WriteLine("ERROR: {0} DGExpertPAuthor.AuID is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}",
                    sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }
        public static void CheckData(string sFile, ObservableCollection<XDGExpertPAuthor> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (var a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }
        public string GetName()
        {
            return AuName;
        }
        /// <summary>
        /// With IDX 5, XParent_IDX 2, XSource_IDX -1 and AuName "A", this returns "ExpertPAuthor:
        /// 5: 2: -1: A".
        /// </summary>
        public string GetIdxName()
        {
            return "ExpertPAuthor: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + AuName;
        }
        /// <summary>
        /// The same numbers as GetIdxName, but without the name and with no space after the first
        /// colon.
        /// </summary>
        public string GetIdxParent()
        {
            return "ExpertPAuthor:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString()
                + ": " + AuName;
        }

        /// <summary>
        /// A null record is ignored. Note that -1 differs from the 0 a freshly constructed record
        /// has.
        /// </summary>
        public static void ResetIdx(XDGExpertPAuthor a)
        {
            if (a == null) return;
            a.IDX = -1;
        }
        public static void ResetIdxAll(ObservableCollection<XDGExpertPAuthor> aList)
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
