/*
 * Holds one 子節經穴大小類 record, the parent of four child lists of Jin, Low, Dif and Jix records, and
 * applies each operation either to itself alone or down through those lists. Copy and CheckData
 * take an fChild flag: when it is true they call the matching list method of each child type, and
 * when it is false the children are left out. ResetIdx has no flag and always resets IDX in all
 * four child lists. The list overloads apply the single-record method to each element. The Get
 * methods build display strings from the indexes and names, GetHeaderStr adding both
 * PathEachSubSection and PathEachSubSectionName.
 */
using System; using System.Windows;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Acupuncture_WCF
{
    /// <summary>
    /// 子節經穴大小類
    /// </summary>
    public class XACAcuPathEachSubSection : IBase
    {
        /// <summary>子節經穴大小類 索引值</summary>
        public int IDX { get; set; }
        /// <summary>子節經穴大小類 原始來源索引值</summary>
        public int XSource_IDX { get; set; }
        /// <summary>子節經穴大小類 上層索引值</summary>
        public int XParent_IDX { get; set; }
        /// <summary>子節經穴大小類 上層表格名稱</summary>
        public string XParent_TBL { get; set; }
        /// <summary>子節經穴大小類 上層表格物件</summary>
        public string XParent_OBJ { get; set; }
        /// <summary>子節經穴大小類 建立時間</summary>
        public Nullable<DateTime> XCreateTime { get; set; }
        /// <summary>子節經穴大小類 修改時間</summary>
        public Nullable<DateTime> XTime { get; set; }
        /// <summary>子節經穴大小類 修改者</summary>
        public string XOwner { get; set; }
        /// <summary>子節經穴大小類 可讀取等級 0:Guest 1:Staff 2:Admin 3:SysOp 4:Senior</summary>
        public int XReadPrvg { get; set; }
        /// <summary>子節經穴大小類 可修改等級 0:Guest 1:Staff 2:Admin 3:SysOp 4:Senior</summary>
        public int XWritePrvg { get; set; }
        /// <summary>子節經穴大小類 目前走哪一個選項 = XOption1/2/3</summary>
        public int XCurrent { get; set; }
        /// <summary>子節經穴大小類 目前的狀態 0=Admin/1=ReviewOK/2=Uploaded/3=Downloaded/-1=ReviewNO</summary>
        public int XStatus { get; set; }

        /// <summary>子節經穴大小類 經穴總子節名稱</summary>
        public string PathEachSubSection { get; set; }
        /// <summary>子節經穴大小類 經穴大小類名稱</summary>
        public string PathEachSubSectionName { get; set; }
        /// <summary>子節經穴大小類 經穴大小類內容概要</summary>
        public string PathEachSubSectionContent { get; set; }
        /// <summary>子節經穴大小類 經穴大小類圖片檔名</summary>
        public string PathEachSubSectionPictureFile { get; set; }
        /// <summary>子節經穴大小類 經穴大小類影像檔名</summary>
        public string PathEachSubSectionVideoFile { get; set; }

        /// <summary>子節經穴大小類 荊骨 內容</summary>
        public ObservableCollection<XACAcuPathEachJin> aAcuPathEachJin { get; set; }
        /// <summary>子節經穴大小類 荗骨 內容</summary>
        public ObservableCollection<XACAcuPathEachLow> aAcuPathEachLow { get; set; }
        /// <summary>子節經穴大小類 荔骨 內容</summary>
        public ObservableCollection<XACAcuPathEachDif> aAcuPathEachDif { get; set; }
        /// <summary>子節經穴大小類 荏骨 內容</summary>
        public ObservableCollection<XACAcuPathEachJix> aAcuPathEachJix { get; set; }

        /// <summary>子節經穴大小類 初使化</summary>
        public XACAcuPathEachSubSection()
        {
            // Source and parent indexes start at -1, and IDX stays 0. The four child lists are not
            // created here, so a new record has all four null.
            XSource_IDX = -1;
            XParent_IDX = -1;
            // Parent names default to the section type, one level above this record.
            XParent_TBL = "AcuPathEachSection";
            XParent_OBJ = "ACAcuPathEachSection";
            // Each timestamp reads the local clock separately at construction.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            // The level, option and status values are the int forms of enum members.
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }
        /// <summary>子節經穴大小類 完整複製</summary>
        /// <param name="a">輸入</param>
        /// <param name="fIDX">是否複製索引值</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static XACAcuPathEachSubSection Copy(XACAcuPathEachSubSection a, bool fIDX, bool fChild)
        {
            // a must be non-null. b starts with null child lists, and they stay null unless the
            // fChild branch assigns them.
            XACAcuPathEachSubSection b = new XACAcuPathEachSubSection();
            // With fIDX false, b.IDX stays 0. The same fIDX passes down to the children below, so
            // the whole copied tree keeps or drops indexes together.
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
            // Text fields are shared string references, which is harmless because strings cannot
            // change in place.
            b.PathEachSubSection = a.PathEachSubSection;
            b.PathEachSubSectionName = a.PathEachSubSectionName;
            b.PathEachSubSectionContent = a.PathEachSubSectionContent;
            b.PathEachSubSectionPictureFile = a.PathEachSubSectionPictureFile;
            b.PathEachSubSectionVideoFile = a.PathEachSubSectionVideoFile;
            // With fChild false, b's four child lists stay null; they are neither empty nor shared
            // with a. With true, a with three Jin records and a null Low list gives b three new
            // Jin records and a null Low list, because the list Copy turns null into null.
            if (fChild)
            {
                // Each child list gets its own new collection. Editing b's children does not touch
                // a's, though the children's parent indexes are copied unchanged.
                b.aAcuPathEachJin = XACAcuPathEachJin.Copy(a.aAcuPathEachJin, fIDX, fChild);
                b.aAcuPathEachLow = XACAcuPathEachLow.Copy(a.aAcuPathEachLow, fIDX, fChild);
                b.aAcuPathEachDif = XACAcuPathEachDif.Copy(a.aAcuPathEachDif, fIDX, fChild);
                b.aAcuPathEachJix = XACAcuPathEachJix.Copy(a.aAcuPathEachJix, fIDX, fChild);
            }
            return b;
        }
        /// <summary>子節經穴大小類 完整複製整個上層十二經脈節下的多筆子節 AcuPathEachSubSection</summary>
        /// <param name="aList">輸入</param>
        /// <param name="fIDX">是否複製索引值</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static ObservableCollection<XACAcuPathEachSubSection> Copy(ObservableCollection<XACAcuPathEachSubSection> aList, bool fIDX, bool fChild)
        {
            // A null list gives null, not an empty collection.
            if (aList == null) return null;
            // The new collection holds new records in the same order. With fChild true, each
            // record brings its own copied child lists.
            ObservableCollection<XACAcuPathEachSubSection> a = new ObservableCollection<XACAcuPathEachSubSection>();
            foreach (var e in aList)
            {
                // Both flags go to every element. A null element fails in the single-record Copy
                // when its fields are read.
                a.Add(XACAcuPathEachSubSection.Copy(e, fIDX, fChild));
            }
            return a;
        }
        /// <summary>子節經穴大小類 檢查特定的欄位是否有問題</summary>
        /// <param name="sFile">現在所在的檔案位置</param>
        /// <param name="a">輸入</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static void CheckData(String sFile, XACAcuPathEachSubSection a, bool fChild)
        {
            // Three text fields are checked, and a null one prints a console line with sFile, IDX,
            // XParent_IDX and XParent_OBJ. Picture and video file names are not checked, and an
            // empty string passes.
            if (a.PathEachSubSection == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachSubSection.PathEachSubSection is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.PathEachSubSectionName == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachSubSection.PathEachSubSectionName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.PathEachSubSectionContent == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachSubSection.PathEachSubSectionContent is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            // fChild gates the child checks. The same sFile and flag pass down, and the Jin and
            // Low list checks return quietly on a null list.
            if (fChild)
            {
                XACAcuPathEachJin.CheckData(sFile, a.aAcuPathEachJin, fChild);
                XACAcuPathEachLow.CheckData(sFile, a.aAcuPathEachLow, fChild);
                XACAcuPathEachDif.CheckData(sFile, a.aAcuPathEachDif, fChild);
                XACAcuPathEachJix.CheckData(sFile, a.aAcuPathEachJix, fChild);
            }
        }
        /// <summary>子節經穴大小類 檢查特定的欄位是否有問題</summary>
        /// <param name="sFile">現在所在的檔案位置</param>
        /// <param name="aList">輸入</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static void CheckData(String sFile, ObservableCollection<XACAcuPathEachSubSection> aList, bool fChild)
        {
            // A null list returns with no output.
            if (aList == null) return;
            foreach (var c in aList)
            {
                // Each subsection is checked in order, together with its own children when fChild
                // is true, so one subsection's messages come before the next one's.
                XACAcuPathEachSubSection.CheckData(sFile, c, fChild);
            }
        }
        /// <summary>子節經穴大小類 取得可讀取的物件字串</summary>
        public string GetName() { return PathEachSubSectionName; }
        /// <summary>子節經穴大小類 取得可讀取的物件字串</summary>
        public string GetIdxName() { return "AcuPathEachSubSection: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": "+PathEachSubSectionName; }
        /// <summary>子節經穴大小類 取得可讀取的索引指向，含上層</summary>
        public string GetIdxParent() { return "AcuPathEachSubSection:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString(); }
        /// <summary>子節經穴大小類 取得可讀取的常用欄位字串</summary>
        public string GetHeaderStr() { return IDX.ToString() + ": " + XParent_IDX.ToString()+ ": " + XSource_IDX.ToString() + ": " + PathEachSubSection + ": " + PathEachSubSectionName; }
        /// <summary>子節經穴大小類 重整以便去新增到其他資料庫形成新資料</summary>
        /// <param name="a">輸出</param>
        public static void ResetIdx(XACAcuPathEachSubSection a)
        {
            // Null is ignored, so the list form can pass every element.
            if (a == null) return;
            a.IDX = -1;
            // Unlike Copy and CheckData, reset is always recursive. Afterwards every Jin and Low
            // child reads IDX -1, but its XParent_IDX still holds this subsection's old IDX, not
            // -1.
            XACAcuPathEachJin.ResetIdxAll(a.aAcuPathEachJin);
            XACAcuPathEachLow.ResetIdxAll(a.aAcuPathEachLow);
            XACAcuPathEachDif.ResetIdxAll(a.aAcuPathEachDif);
            XACAcuPathEachJix.ResetIdxAll(a.aAcuPathEachJix);
        }
        /// <summary>子節經穴大小類 重整以便去新增到其他資料庫形成新資料</summary>
        /// <param name="aList">輸出</param>
        public static void ResetIdxAll(ObservableCollection<XACAcuPathEachSubSection> aList)
        {
            // A null list does nothing. Each element goes to ResetIdx, which skips nulls and
            // resets that element's children.
            if (aList == null) return;
            foreach(var c in aList)
            {
                ResetIdx(c);
            }
        }
    }
}
