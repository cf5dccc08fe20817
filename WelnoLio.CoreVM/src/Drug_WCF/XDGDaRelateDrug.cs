/*
 * Holds one From/Value string pair that belongs to a DrugAssDrug record, together with the
 * bookkeeping fields every record type here carries: index, source and parent index, parent table
 * and object names, timestamps, owner, privileges, current flag and status. The constructor fills
 * the bookkeeping fields with defaults. Copy builds a new instance field by field, and its list
 * overload applies that to each element. Merge appends one collection onto another, CheckData
 * prints a console line for each null string field, and ResetIdx sets IDX back to -1.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    /// <summary>
    /// 区分相关药品
    /// </summary>
    public class XDGDaRelateDrug : IBase
    {
        /// <summary>
        /// 区分相关药品
        /// </summary>
        public XDGDaRelateDrug()
        {
            // Both indexes start at -1, the same value ResetIdx later writes into IDX; Copy treats
            // any iSource below 0 as "keep the original's source index".
            XSource_IDX = -1;
            XParent_IDX = -1;
            // The parent names point at the DrugAssDrug level, whose aDaRelateDrug list holds
            // records of this type.
            XParent_TBL = "DrugAssDrug";
            XParent_OBJ = "DGDrugAssDrug";
            // Both timestamps take the local clock at construction, but Copy overwrites them with
            // the source's values, so a copy keeps the original times.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            // Privileges and status are stored as the integer values of their enums: guest-level
            // read and developer-level write by default.
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;       //0:待定 1:否决 2:通过
        }

        /// <summary>
        /// 复制对象
        /// </summary>
        public static XDGDaRelateDrug Copy(XDGDaRelateDrug a, bool fIDX, bool fChild, int iSource = -1)
        {
            // The new object comes from the constructor, which doesn't set IDX, so when fIDX is
            // false the copy's IDX is the int default 0 and not -1.
            XDGDaRelateDrug b = new XDGDaRelateDrug();
            if (fIDX) b.IDX = a.IDX; //复制IDX
            b.XSource_IDX = a.XSource_IDX;  //数据源的IDX
            // An iSource of 0 or more replaces the copied value. For example, Copy(a, false,
            // false, 7) gives XSource_IDX 7, while the default -1 keeps a.XSource_IDX.
            if (iSource >= 0) b.XSource_IDX = iSource;  //数据源的IDX
            b.XParent_IDX = a.XParent_IDX;  //父级的IDX
            b.XParent_TBL = a.XParent_TBL;
            b.XParent_OBJ = a.XParent_OBJ;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XOwner = a.XOwner;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            //部分复制.

            b.DaRelateDrug_From = a.DaRelateDrug_From;
            b.DaRelateDrug_Value = a.DaRelateDrug_Value;
            return b;
        }

        /// <summary>
        /// 复制数组对象
        /// </summary>
        public static ObservableCollection<XDGDaRelateDrug> Copy(ObservableCollection<XDGDaRelateDrug> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            // A null list gives null rather than an empty list, so a missing child list on a
            // source stays missing on the copy.
            if (aList == null) return null;
            ObservableCollection<XDGDaRelateDrug> a = new ObservableCollection<XDGDaRelateDrug>();
            foreach (XDGDaRelateDrug t in aList)
            {
                // Each element is copied with the same flags and source index, and list order is
                // kept.
                a.Add(Copy(t, fIDX, fChild, iSource));
            }
            return a;
        }

        /// <summary>
        /// 合并对象
        /// </summary>
        public static void Merge(XDGDaRelateDrug x, XDGDaRelateDrug a)
        {

        }

        /// <summary>
        /// 合并数组对象
        /// </summary>
        public static void Merge(ObservableCollection<XDGDaRelateDrug> xList, ObservableCollection<XDGDaRelateDrug> aList)
        {
            // A null incoming list leaves xList as it was.
            if (aList == null) return;
            if (xList == null)
            {
                xList = aList;
                return;
            }
            else
                foreach (XDGDaRelateDrug t in aList)
                {
                    // When xList is not empty, each incoming item is first passed with xList's
                    // first element to the single-item Merge. The items themselves are then added
                    // by reference, not copied, so both lists share them.
                    if (xList.Count > 0) Merge(xList[0], t);  //对子级检查合并
                    xList.Add(t);
                }
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        public static void CheckData(string sFile, XDGDaRelateDrug a, bool fChild)
        {
            // Each null field prints one ERROR line naming sFile, the field, IDX, XParent_IDX and
            // XParent_OBJ. Nothing is thrown, and a itself must not be null.
            if (a.DaRelateDrug_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDaRelateDrug.DaRelateDrug_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DaRelateDrug_Value == null)
            {
                Console.WriteLine("ERROR: {0} DGDaRelateDrug.DaRelateDrug_Value is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        /// <summary>
        /// 检查数组数据
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XDGDaRelateDrug> aList, bool fChild)
        {
            if (aList == null) return;
            foreach (XDGDaRelateDrug a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        ///获取键值
        /// </summary>
        public string GetName()
        {
            // The From field serves as this record's key.
            return DaRelateDrug_From;
        }


        /// <summary>
        /// IDX值显示用
        /// </summary>
        public string GetIdxName()
        {
            // For IDX 5, parent 2, source -1 and From "X" this gives "DaRelateDrug: 5: 2: -1: X";
            // a null From adds nothing after the last separator.
            return "DaRelateDrug: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + DaRelateDrug_From;
        }

        /// <summary>
        /// Parent的IDX值显示用
        /// </summary>
        public string GetIdxParent()
        {
            return "DaRelateDrug:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        /// <summary>
        /// 表头输出用
        /// </summary>
        public string GetHeaderStr()
        {
            // An unlabelled line with the three indexes, then From and Value.
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + DaRelateDrug_From + ": " + DaRelateDrug_Value;
        }

        /// <summary>
        /// Idx清零
        /// </summary>
        public static void ResetIdx(XDGDaRelateDrug a)
        {
            if (a == null) return;
            // Only IDX is reset; the source and parent indexes are kept.
            a.IDX = -1;
        }

        /// <summary>
        /// Idx数组清零
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDaRelateDrug> aList)
        {
            if (aList == null) return;

            foreach (XDGDaRelateDrug a in aList)
            {
                // Null elements are passed on, and ResetIdx skips them.
                ResetIdx(a);
            }
            return;
        }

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
        /// These are the two fields CheckData requires to be non-null; From also serves as the key
        /// returned by GetName.
        /// </summary>
        public string DaRelateDrug_From { get; set; }
        public string DaRelateDrug_Value { get; set; }
    }


}
