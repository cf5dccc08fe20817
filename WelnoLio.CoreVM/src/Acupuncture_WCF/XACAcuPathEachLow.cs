/*
 * Holds one 荗骨 record under an AcuPathEachSubSection parent. It has the same index, parent-link,
 * audit, privilege and status fields as the other record types here, plus its own Low text and
 * media-file fields. New instances get fixed defaults. Copy produces a separate instance, and its
 * list form copies each element in order. CheckData prints a console line for each checked Low
 * text field that is null, for one record or for each record in a list. ResetIdx and ResetIdxAll
 * overwrite IDX with -1 on the objects passed in. The Get methods build display strings from the
 * indexes and LowName, e.g. GetHeaderStr gives "5: 2: -1: N" for IDX 5, parent 2, source -1 and
 * name N.
 */
using System; using System.Windows;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Acupuncture_WCF
{
    /// <summary>
    /// 荗骨
    /// </summary>
    public class XACAcuPathEachLow : IBase
    {
        /// <summary>荗骨 索引值</summary>
        public int IDX { get; set; }
        /// <summary>荗骨 原始來源索引值</summary>
        public int XSource_IDX { get; set; }
        /// <summary>荗骨 上層索引值</summary>
        public int XParent_IDX { get; set; }
        /// <summary>荗骨 上層表格名稱</summary>
        public string XParent_TBL { get; set; }
        /// <summary>荗骨 上層表格物件</summary>
        public string XParent_OBJ { get; set; }
        /// <summary>荗骨 建立時間</summary>
        public Nullable<DateTime> XCreateTime { get; set; }
        /// <summary>荗骨 修改時間</summary>
        public Nullable<DateTime> XTime { get; set; }
        /// <summary>荗骨 修改者</summary>
        public string XOwner { get; set; }
        /// <summary>荗骨 可讀取等級 0:Guest 1:Staff 2:Admin 3:SysOp 4:Senior</summary>
        public int XReadPrvg { get; set; }
        /// <summary>荗骨 可修改等級 0:Guest 1:Staff 2:Admin 3:SysOp 4:Senior</summary>
        public int XWritePrvg { get; set; }
        /// <summary>荗骨 目前走哪一個選項 = XOption1/2/3</summary>
        public int XCurrent { get; set; }
        /// <summary>荗骨 目前的狀態 0=Admin/1=ReviewOK/2=Uploaded/3=Downloaded/-1=ReviewNO</summary>
        public int XStatus { get; set; }

        /// <summary>荗骨 經絡名稱 Z500</summary>
        public string LowName { get; set; }
        /// <summary>荗骨 經絡循行 Z500</summary>
        public string LowCirculate { get; set; }
        /// <summary>荗骨 基本穴 Z10</summary>
        public string LowBasePoint { get; set; }
        /// <summary>荗骨 交會穴 Z500</summary>
        public string LowJoinPoint { get; set; }
        /// <summary>荗骨 經穴解剖定位 Z500</summary>
        public string LowFootNote { get; set; }
        /// <summary>荗骨 註解正文 Max</summary>
        public string LowExplain { get; set; }
        /// <summary>荗骨 症狀 Max</summary>
        public string LowSymptom { get; set; }
        /// <summary>荗骨 經穴解剖定位二 Z500</summary>
        public string LowFootNote2 { get; set; }
        /// <summary>荗骨 註解正文二 Max</summary>
        public string LowExplain2 { get; set; }
        /// <summary>荗骨 附註 Max</summary>
        public string LowNote { get; set; }
        /// <summary>荗骨 圖片檔名 Z255</summary>
        public string LowPictureFile { get; set; }
        /// <summary>荗骨 影像檔名 Z255</summary>
        public string LowVideoFile { get; set; }

        /// <summary>荗骨 初使化</summary>
        public XACAcuPathEachLow()
        {
            // Until a caller assigns real links, both source and parent indexes read -1. IDX is
            // left at 0, the int default.
            XSource_IDX = -1;
            XParent_IDX = -1;
            // Parent table and object default to the subsection type. Attaching the record under a
            // different parent means overwriting both strings.
            XParent_TBL = "AcuPathEachSubSection";
            XParent_OBJ = "ACAcuPathEachSubSection";
            // Creation and modification times each read the local clock separately, so they may
            // differ slightly, and neither is UTC.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            // Stored levels, option and status are the int values of the Prvg, Current and Status
            // enum members named here.
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }
        /// <summary>荗骨 完整複製</summary>
        /// <param name="a">輸入</param>
        /// <param name="fIDX">是否複製索引值</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static XACAcuPathEachLow Copy(XACAcuPathEachLow a, bool fIDX, bool fChild)
        {
            // Starting from a new instance means a field not assigned below would keep its
            // constructor default. Here every field except IDX is assigned from a. a must be
            // non-null.
            XACAcuPathEachLow b = new XACAcuPathEachLow();
            // IDX is copied only when fIDX is true. Otherwise the copy's IDX is 0, which differs
            // from the -1 set by ResetIdx.
            if (fIDX) b.IDX = a.IDX;
            b.XSource_IDX = a.XSource_IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            // The copy keeps a's creation and modification times rather than the times set by its
            // own constructor.
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            // String properties are shared by reference. Because strings are immutable,
            // reassigning one on either object does not affect the other.
            b.LowName = a.LowName;
            b.LowCirculate = a.LowCirculate;
            b.LowBasePoint = a.LowBasePoint;
            b.LowJoinPoint = a.LowJoinPoint;
            b.LowFootNote = a.LowFootNote;
            b.LowExplain = a.LowExplain;
            b.LowSymptom = a.LowSymptom;
            b.LowFootNote2 = a.LowFootNote2;
            b.LowExplain2 = a.LowExplain2;
            b.LowNote = a.LowNote;
            b.LowPictureFile = a.LowPictureFile;
            b.LowVideoFile = a.LowVideoFile;
            return b;
        }
        /// <summary>荗骨 完整複製整個上層子節經穴大小類子 AcuPathEachSubSection 下的多筆荗骨</summary>
        /// <param name="aList">輸入</param>
        /// <param name="fIDX">是否複製索引值</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static ObservableCollection<XACAcuPathEachLow> Copy(ObservableCollection<XACAcuPathEachLow> aList, bool fIDX, bool fChild)
        {
            // Null in gives null out, which keeps an absent child list absent when the subsection
            // copies its children.
            if (aList == null) return null;
            // A new collection is built, so later changes to the copy's membership do not affect
            // aList, and handlers attached to aList are not carried over.
            ObservableCollection<XACAcuPathEachLow> a = new ObservableCollection<XACAcuPathEachLow>();
            foreach (var e in aList)
            {
                // Both flags pass to each element's copy, and order is preserved. A null element
                // fails in the single-record Copy.
                a.Add(XACAcuPathEachLow.Copy(e, fIDX, fChild));
            }
            return a;
        }
        /// <summary>荗骨 檢查特定的欄位是否有問題</summary>
        /// <param name="sFile">現在所在的檔案位置</param>
        /// <param name="a">輸入</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static void CheckData(String sFile, XACAcuPathEachLow a, bool fChild)
        {
            // Each null field gives its own console line with sFile, IDX, XParent_IDX and
            // XParent_OBJ. Nothing is thrown and nothing is returned. Ten text fields are checked,
            // and LowPictureFile and LowVideoFile are not. Empty strings pass. a must be non-null.
            if (a.LowName == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachLow.LowName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.LowCirculate == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachLow.LowCirculate is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.LowBasePoint == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachLow.LowBasePoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.LowJoinPoint == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachLow.LowJoinPoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.LowFootNote == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachLow.LowFootNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.LowExplain == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachLow.LowExplain is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.LowSymptom == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachLow.LowSymptom is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.LowFootNote2 == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachLow.LowFootNote2 is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.LowExplain2 == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachLow.LowExplain2 is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            // LowNote is the final check, and the record is left unchanged whatever was reported.
            if (a.LowNote == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachLow.LowNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
        }
        /// <summary>荗骨 檢查特定的欄位是否有問題</summary>
        /// <param name="sFile">現在所在的檔案位置</param>
        /// <param name="aList">輸入</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static void CheckData(String sFile, ObservableCollection<XACAcuPathEachLow> aList, bool fChild)
        {
            // A null list ends the check with no output, so a subsection without a Low list
            // passes. Null elements are not filtered out.
            if (aList == null) return;
            foreach (var c in aList)
            {
                // Records are checked in collection order, so console output follows it.
                XACAcuPathEachLow.CheckData(sFile, c, fChild);
            }
        }
        /// <summary>荗骨 取得可讀取的物件字串</summary>
        public string GetName() { return LowName; }
        /// <summary>荗骨 取得可讀取的物件字串</summary>
        public string GetIdxName() { return "AcuPathEachLow: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": "+LowName; }
        /// <summary>荗骨 取得可讀取的索引指向，含上層</summary>
        public string GetIdxParent() { return "AcuPathEachLow:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString(); }
        /// <summary>荗骨 取得可讀取的常用欄位字串</summary>
        public string GetHeaderStr() { return IDX.ToString() + ": " + XParent_IDX.ToString()+ ": " + XSource_IDX.ToString() + ": " + LowName; }
        /// <summary>荗骨 重整以便去新增到其他資料庫形成新資料</summary>
        /// <param name="a">輸出</param>
        public static void ResetIdx(XACAcuPathEachLow a)
        {
            // Null records are skipped, which lets the list reset call this for every element
            // without its own check.
            if (a == null) return;
            // Only IDX becomes -1. The parent and source indexes stay, so the record keeps its
            // links while its own index is cleared.
            a.IDX = -1;
        }
        /// <summary>荗骨 重整以便去新增到其他資料庫形成新資料</summary>
        /// <param name="aList">輸出</param>
        public static void ResetIdxAll(ObservableCollection<XACAcuPathEachLow> aList)
        {
            // A null list is ignored. Each element goes to ResetIdx, which handles a null element.
            if (aList == null) return;
            foreach(var c in aList)
            {
                ResetIdx(c);
            }
        }
    }
}
