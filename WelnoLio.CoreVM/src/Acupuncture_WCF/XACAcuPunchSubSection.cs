/*
 * Models the highest level shown of the tree: a sub-section record whose parent is a section and
 * whose children are parts. Its static helpers start the downward chains: Copy, CheckData and
 * ResetIdx on a sub-section pass the same flags into parts, then sub-parts, then points. With
 * fChild set, one call covers all four levels. The index strings satisfy IBase.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;
using Com.Torvilio.XSupport_WCF;

namespace Com.Torvilio.Acupuncture_WCF
{
    public class XACAcuPunchSubSection : IBase
    {
        public int IDX { get; set; }
        public int XSource_IDX { get; set; }
        public int XParent_IDX { get; set; }
        public string XParent_TBL { get; set; }
        public string XParent_OBJ { get; set; }
        public DateTime? XCreateTime { get; set; }
        public DateTime? XTime { get; set; }
        public string XOwner { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }

        /// <summary>
        /// Used as this level's sequence field: CheckData requires it and GetHeaderStr prints it
        /// before the name.
        /// </summary>
        public string PunchSubSection { get; set; }
        public string PunchSubSectionName { get; set; }
        public string PunchSubSectionContent { get; set; }
        public string PunchSubSectionPictureFile { get; set; }
        public string PunchSubSectionVideoFile { get; set; }

        /// <summary>
        /// Parts under this sub-section. The constructor leaves this null until assigned or until
        /// Copy fills it with fChild.
        /// </summary>
        public ObservableCollection<XACAcuPunchPart> aAcuPunchPart { get; set; }
        /// <summary>
        /// The defaults name a section as the parent table and object, with parent and source
        /// indexes of -1 and IDX at 0. XCreateTime and XTime are read from the clock separately.
        /// </summary>
        public XACAcuPunchSubSection()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            XParent_TBL = "AcuPunchSection";
            XParent_OBJ = "ACAcuPunchSection";

            XCreateTime = (DateTime?)DateTime.Now;
            XTime = (DateTime?)DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }
        /// <summary>
        /// Copies every field of a, which must not be null, into a new instance. fIDX controls
        /// whether IDX is kept or left at 0. fChild makes a deep copy of the parts, sub-parts and
        /// points, each freshly built with the same flags. Without fChild the copy has a null part
        /// list.
        /// </summary>
        static public XACAcuPunchSubSection Copy(XACAcuPunchSubSection a, bool fIDX, bool fChild)
        {
            XACAcuPunchSubSection b = new XACAcuPunchSubSection();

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

            b.PunchSubSection = a.PunchSubSection;
            b.PunchSubSectionName = a.PunchSubSectionName;
            b.PunchSubSectionContent = a.PunchSubSectionContent;
            b.PunchSubSectionPictureFile = a.PunchSubSectionPictureFile;
            b.PunchSubSectionVideoFile = a.PunchSubSectionVideoFile;
            if (fChild)
            {
                b.aAcuPunchPart = XACAcuPunchPart.Copy(a.aAcuPunchPart, fIDX, fChild);
            }
            return b;
        }
        /// <summary>
        /// Returns null for a null list. Otherwise it returns a new collection of copies in the
        /// original order.
        /// </summary>
        static public ObservableCollection<XACAcuPunchSubSection> Copy(ObservableCollection<XACAcuPunchSubSection> aList, bool fIDX, bool fChild)
        {
            if (aList == null) return null;
            ObservableCollection<XACAcuPunchSubSection> a = new ObservableCollection<XACAcuPunchSubSection>();

            foreach (XACAcuPunchSubSection d in aList)
            {
                a.Add(Copy(d, fIDX, fChild));
            }
            return a;
        }
        /// <summary>
        /// Writes an ERROR line for each null one of the three required text fields and carries on.
        /// With fChild it continues into the parts and from there all the way down to the points.
        /// Media file names are not checked, and a must not be null.
        /// </summary>
        static public void CheckData(string sFile, XACAcuPunchSubSection a, bool fChild)
        {
            if (a.PunchSubSection == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchSubSection.PunchSubSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PunchSubSectionName == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchSubSection.PunchSubSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.PunchSubSectionContent == null)
            {
                Console.WriteLine("ERROR: {0} ACAcuPunchSubSection.PunchSubSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }

            if (fChild)
            {
                XACAcuPunchPart.CheckData(sFile, a.aAcuPunchPart, fChild);
            }
        }
        /// <summary>
        /// A null list produces no output. Each entry must be non-null.
        /// </summary>
        static public void CheckData(string sFile, ObservableCollection<XACAcuPunchSubSection> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XACAcuPunchSubSection d in aList)
            {
                CheckData(sFile, d, fChild);
            }
        }
        public string GetName()
        {
            return this.PunchSubSectionName;
        }
        /// <summary>
        /// Example: IDX 1, parent 9, source -1 and name Back give "AcuPunchSubSection: 1: 9: -1:
        /// Back".
        /// </summary>
        public string GetIdxName()
        {
            return "AcuPunchSubSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PunchSubSectionName;
        }
        /// <summary>
        /// Gives the index triple only, with no space after the first colon.
        /// </summary>
        public string GetIdxParent()
        {
            return "AcuPunchSubSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }
        /// <summary>
        /// Gives the bare indexes, the sequence field and the name, e.g. "1: 9: -1: A: Back".
        /// </summary>
        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + PunchSubSection + ": " + PunchSubSectionName;
        }
        /// <summary>
        /// Sets IDX to -1 and then resets every part, sub-part and point below it. Parent and
        /// source indexes are left unchanged.
        /// </summary>
        static public void ResetIdx(XACAcuPunchSubSection a)
        {
            if (a == null) return;
            a.IDX = -1;
            XACAcuPunchPart.ResetIdxAll(a.aAcuPunchPart);
        }
        /// <summary>
        /// A null list is ignored, and each entry is passed to ResetIdx.
        /// </summary>
        static public void ResetIdxAll(ObservableCollection<XACAcuPunchSubSection> aList)
        {
            if (aList == null) return;
            foreach (XACAcuPunchSubSection d in aList)
            {
                ResetIdx(d);
            }
        }
    }
}
