/*
 * Holds one 荊骨 record under an AcuPathEachSubSection parent: index and parent-link fields, audit
 * times and owner, read/write levels, status, and the Jin text and media-file fields. The
 * constructor fills defaults. Copy builds a new instance field by field, and its list overload
 * does the same for each element. CheckData writes one console line per checked text field that is
 * null, and its list overload repeats this per element. ResetIdx and ResetIdxAll set IDX to -1 in
 * place. The Get methods join IDX, XParent_IDX, XSource_IDX and JinName with ": ", so IDX 5,
 * parent 2, source -1 and name N give "AcuPathEachJin: 5: 2: -1: N" from GetIdxName; a null
 * JinName adds nothing.
 */
using System; using System.Windows;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Acupuncture_WCF
{
    /// <summary>
    /// 荊骨
    /// </summary>
    public class XACAcuPathEachJin : IBase
    {
        /// <summary>荊骨 索引值</summary>
        public int IDX { get; set; }
        /// <summary>荊骨 原始來源索引值</summary>
        public int XSource_IDX { get; set; }
        /// <summary>荊骨 上層索引值</summary>
        public int XParent_IDX { get; set; }
        /// <summary>荊骨 上層表格名稱</summary>
        public string XParent_TBL { get; set; }
        /// <summary>荊骨 上層表格物件</summary>
        public string XParent_OBJ { get; set; }
        /// <summary>荊骨 建立時間</summary>
        public Nullable<DateTime> XCreateTime { get; set; }
        /// <summary>荊骨 修改時間</summary>
        public Nullable<DateTime> XTime { get; set; }
        /// <summary>荊骨 修改者</summary>
        public string XOwner { get; set; }
        /// <summary>荊骨 可讀取等級 0:Guest 1:Staff 2:Admin 3:SysOp 4:Senior</summary>
        public int XReadPrvg { get; set; }
        /// <summary>荊骨 可修改等級 0:Guest 1:Staff 2:Admin 3:SysOp 4:Senior</summary>
        public int XWritePrvg { get; set; }
        /// <summary>荊骨 目前走哪一個選項 = XOption1/2/3</summary>
        public int XCurrent { get; set; }
        /// <summary>荊骨 目前的狀態 0=Admin/1=ReviewOK/2=Uploaded/3=Downloaded/-1=ReviewNO</summary>
        public int XStatus { get; set; }

        /// <summary>荊骨 經絡名稱 A500</summary>
        public string JinName { get; set; }
        /// <summary>荊骨 經絡循行 A500</summary>
        public string JinCirculate { get; set; }
        /// <summary>荊骨 基本穴 A10</summary>
        public string JinBasePoint { get; set; }
        /// <summary>荊骨 交會穴 A500</summary>
        public string JinJoinPoint { get; set; }
        /// <summary>荊骨 經穴主治 A500</summary>
        public string JinFootNote { get; set; }
        /// <summary>荊骨 註解正文 Max</summary>
        public string JinExplain { get; set; }
        /// <summary>荊骨 症狀 Max</summary>
        public string JinSymptom { get; set; }
        /// <summary>荊骨 經穴主治二 A500</summary>
        public string JinFootNote2 { get; set; }
        /// <summary>荊骨 註解正文二 Max</summary>
        public string JinExplain2 { get; set; }
        /// <summary>荊骨 附註 Max</summary>
        public string JinNote { get; set; }
        /// <summary>荊骨 功用 A250</summary>
        public string JinFunction { get; set; }
        /// <summary>荊骨 圖片檔名 A255</summary>
        public string JinPictureFile { get; set; }
        /// <summary>荊骨 影像檔名 A255</summary>
        public string JinVideoFile { get; set; }

        /// <summary>荊骨 初使化</summary>
        public XACAcuPathEachJin()
        {
            // Source and parent indexes start at -1 until a caller links the record. IDX is not
            // set here, so it stays at the int default 0.
            XSource_IDX = -1;
            XParent_IDX = -1;
            // Both parent names default to the subsection type, so a record placed under any other
            // parent needs both overwritten.
            XParent_TBL = "AcuPathEachSubSection";
            XParent_OBJ = "ACAcuPathEachSubSection";
            // Both timestamps take the local clock at construction. DateTime.Now is read twice, so
            // the two values can differ by a few ticks.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            // These levels are enum members cast to int, so the stored numbers follow the Prvg,
            // Current and Status enum definitions.
            XReadPrvg = (int)Prvg.Guest;
            XWritePrvg = (int)Prvg.Master;
            XCurrent = (int)Current.Cur;
            XStatus = (int)Status.Ready;
        }
        /// <summary>荊骨 完整複製</summary>
        /// <param name="a">輸入</param>
        /// <param name="fIDX">是否複製索引值</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static XACAcuPathEachJin Copy(XACAcuPathEachJin a, bool fIDX, bool fChild)
        {
            // The fresh instance supplies constructor defaults, and the assignments below
            // overwrite them, so b ends with a's timestamps and not the clock. a must not be null,
            // because its members are read without a check.
            XACAcuPathEachJin b = new XACAcuPathEachJin();
            // With fIDX false, b.IDX is never assigned and stays 0, not the -1 that ResetIdx
            // writes. With true, b carries the same IDX as a.
            if (fIDX) b.IDX = a.IDX;
            // Source and parent links are copied whatever fIDX is, so a copy without its own index
            // still points at the same parent and source.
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
            // Text fields are copied by reference. Strings are immutable, so a later assignment to
            // a property of a does not reach b.
            b.JinName = a.JinName;
            b.JinCirculate = a.JinCirculate;
            b.JinBasePoint = a.JinBasePoint;
            b.JinJoinPoint = a.JinJoinPoint;
            b.JinFootNote = a.JinFootNote;
            b.JinExplain = a.JinExplain;
            b.JinSymptom = a.JinSymptom;
            b.JinFootNote2 = a.JinFootNote2;
            b.JinExplain2 = a.JinExplain2;
            b.JinNote = a.JinNote;
            b.JinFunction = a.JinFunction;
            b.JinPictureFile = a.JinPictureFile;
            b.JinVideoFile = a.JinVideoFile;
            return b;
        }
        /// <summary>荊骨 完整複製整個上層子節經穴大小類子 AcuPathEachSubSection 下的多筆荊骨</summary>
        /// <param name="aList">輸入</param>
        /// <param name="fIDX">是否複製索引值</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static ObservableCollection<XACAcuPathEachJin> Copy(ObservableCollection<XACAcuPathEachJin> aList, bool fIDX, bool fChild)
        {
            // A null list gives null, not an empty collection, so a missing child list stays
            // missing when the subsection copy calls this.
            if (aList == null) return null;
            // The result is a new collection holding new elements in the same order. Adding to it
            // or removing from it leaves aList unchanged, and no CollectionChanged handlers from
            // aList come with it.
            ObservableCollection<XACAcuPathEachJin> a = new ObservableCollection<XACAcuPathEachJin>();
            foreach (var e in aList)
            {
                // Both flags pass unchanged to each element. A null element reaches the
                // single-record Copy and fails there when its members are read.
                a.Add(XACAcuPathEachJin.Copy(e, fIDX, fChild));
            }
            return a;
        }
        /// <summary>荊骨 檢查特定的欄位是否有問題</summary>
        /// <param name="sFile">現在所在的檔案位置</param>
        /// <param name="a">輸入</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static void CheckData(String sFile, XACAcuPathEachJin a, bool fChild)
        {
            // A null field is reported, not thrown, so a record with three null fields prints
            // three lines, each naming sFile, IDX, XParent_IDX and XParent_OBJ to locate the row.
            // Eleven text fields are checked. JinPictureFile and JinVideoFile may be null without
            // a message, and an empty string passes every check. a must not be null.
            if (a.JinName == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachJin.JinName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.JinCirculate == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachJin.JinCirculate is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.JinBasePoint == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachJin.JinBasePoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.JinJoinPoint == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachJin.JinJoinPoint is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.JinFootNote == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachJin.JinFootNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.JinExplain == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachJin.JinExplain is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.JinSymptom == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachJin.JinSymptom is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.JinFootNote2 == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachJin.JinFootNote2 is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.JinExplain2 == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachJin.JinExplain2 is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            if (a.JinNote == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachJin.JinNote is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
            // JinFunction is the last check. The method returns nothing, so callers learn of
            // problems only from console output.
            if (a.JinFunction == null)
            { Console.WriteLine("ERROR: {0} ACAcuPathEachJin.JinFunction is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ); }
        }
        /// <summary>荊骨 檢查特定的欄位是否有問題</summary>
        /// <param name="sFile">現在所在的檔案位置</param>
        /// <param name="aList">輸入</param>
        /// <param name="fChild">是否要處理下層資料</param>
        public static void CheckData(String sFile, ObservableCollection<XACAcuPathEachJin> aList, bool fChild)
        {
            // A null list returns silently, so a subsection with no Jin list passes this step. A
            // null element inside a list still reaches the single-record check.
            if (aList == null) return;
            foreach (var c in aList)
            {
                // Records are checked in collection order, so the console messages follow that
                // order.
                XACAcuPathEachJin.CheckData(sFile, c, fChild);
            }
        }
        /// <summary>荊骨 取得可讀取的物件字串</summary>
        public string GetName() { return JinName; }
        /// <summary>荊骨 取得可讀取的物件字串</summary>
        public string GetIdxName() { return "AcuPathEachJin: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": "+JinName; }
        /// <summary>荊骨 取得可讀取的索引指向，含上層</summary>
        public string GetIdxParent() { return "AcuPathEachJin:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString(); }
        /// <summary>荊骨 取得可讀取的常用欄位字串</summary>
        public string GetHeaderStr() { return IDX.ToString() + ": " + XParent_IDX.ToString()+ ": " + XSource_IDX.ToString() + ": " + JinName; }
        /// <summary>荊骨 重整以便去新增到其他資料庫形成新資料</summary>
        /// <param name="a">輸出</param>
        public static void ResetIdx(XACAcuPathEachJin a)
        {
            // Null input is ignored, so ResetIdxAll can pass every element through without its own
            // check.
            if (a == null) return;
            // Only IDX changes. XSource_IDX, XParent_IDX and the parent names keep their values,
            // so the record still points at its old parent while its own index reads -1.
            a.IDX = -1;
        }
        /// <summary>荊骨 重整以便去新增到其他資料庫形成新資料</summary>
        /// <param name="aList">輸出</param>
        public static void ResetIdxAll(ObservableCollection<XACAcuPathEachJin> aList)
        {
            // A null list does nothing. Each element, null or not, goes to ResetIdx, which skips
            // nulls.
            if (aList == null) return;
            foreach(var c in aList)
            {
                ResetIdx(c);
            }
        }
    }
}
