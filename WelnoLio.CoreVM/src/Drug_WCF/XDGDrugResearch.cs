/*
 * Holds one drug research entry under a Drug parent: a From key, four text fields, and picture and
 * video file names, along with the shared bookkeeping fields. It has no child lists. The type
 * provides the usual field-by-field Copy and its list form, an appending Merge, a CheckData that
 * prints a console line per null field, display strings, and IDX reset. Every helper touches only
 * this record's own fields.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    /// <summary>
    /// 相关药物研究
    /// </summary>
    public class XDGDrugResearch : IBase
    {
        /// <summary>
        /// 相关药物研究
        /// </summary>
        public XDGDrugResearch()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // A research entry sits directly under a Drug record, so the parent table is Drug.
            XParent_TBL = "Drug";
            XParent_OBJ = "DGDrug";
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XOwner = "System";
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;       //0:待定 1:否决 2:通过
        }

        /// <summary>
        /// 复制对象
        /// </summary>
        public static XDGDrugResearch Copy(XDGDrugResearch a, bool fIDX, bool fChild, int iSource = -1)
        {
            // The constructor doesn't set IDX, so with fIDX false the copy's IDX is the int
            // default 0.
            XDGDrugResearch b = new XDGDrugResearch();
            if (fIDX) b.IDX = a.IDX; //复制IDX
            b.XSource_IDX = a.XSource_IDX;  //数据源的IDX
            // A non-negative iSource wins over a's source index; for example, iSource 2 gives 2,
            // and the default -1 keeps a.XSource_IDX.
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

            b.DrugResearch_From = a.DrugResearch_From;
            b.DrChem = a.DrChem;
            b.DrWork = a.DrWork;
            b.DrReport = a.DrReport;
            b.DrReaction = a.DrReaction;
            b.DrPictureFile = a.DrPictureFile;
            b.DrVideoFile = a.DrVideoFile;
            return b;
        }

        /// <summary>
        /// 复制数组对象
        /// </summary>
        public static ObservableCollection<XDGDrugResearch> Copy(ObservableCollection<XDGDrugResearch> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            // A null list gives null, and an empty list gives a new empty list.
            if (aList == null) return null;
            ObservableCollection<XDGDrugResearch> a = new ObservableCollection<XDGDrugResearch>();
            foreach (XDGDrugResearch t in aList)
            {
                // Copies keep the order of aList and use the same flags for every element.
                a.Add(Copy(t, fIDX, fChild, iSource));
            }
            return a;
        }

        /// <summary>
        /// 合并对象
        /// </summary>
        public static void Merge(XDGDrugResearch x, XDGDrugResearch a)
        {

        }

        /// <summary>
        /// 合并数组对象
        /// </summary>
        public static void Merge(ObservableCollection<XDGDrugResearch> xList, ObservableCollection<XDGDrugResearch> aList)
        {
            // A null incoming list changes nothing.
            if (aList == null) return;
            if (xList == null)
            {
                xList = aList;
                return;
            }
            else
                foreach (XDGDrugResearch t in aList)
                {
                    // When xList is not empty, each incoming entry is first passed with xList's
                    // first element to the single-item Merge. The entry is then appended as the
                    // same object.
                    if (xList.Count > 0) Merge(xList[0], t);  //对子级检查合并
                    xList.Add(t);
                }
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        public static void CheckData(string sFile, XDGDrugResearch a, bool fChild)
        {
            // Five fields are checked, each printing its own ERROR line with sFile, IDX,
            // XParent_IDX and XParent_OBJ when null. An empty string passes, and a itself must not
            // be null.
            if (a.DrugResearch_From == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugResearch.DrugResearch_From is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DrChem == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugResearch.DrChem is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DrWork == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugResearch.DrWork is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DrReport == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugResearch.DrReport is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DrReaction == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugResearch.DrReaction is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
        }

        /// <summary>
        /// 检查数组数据
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XDGDrugResearch> aList, bool fChild)
        {
            // A null list is skipped without output.
            if (aList == null) return;
            foreach (XDGDrugResearch a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        ///获取键值
        /// </summary>
        public string GetName()
        {
            // DrugResearch_From is the key, so GetName returns null when it is unset.
            return DrugResearch_From;
        }


        /// <summary>
        /// IDX值显示用
        /// </summary>
        public string GetIdxName()
        {
            // For IDX 8, parent 1, source 0 and From "R" this returns "DrugResearch: 8: 1: 0: R".
            return "DrugResearch: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + DrugResearch_From;
        }

        /// <summary>
        /// Parent的IDX值显示用
        /// </summary>
        public string GetIdxParent()
        {
            // Same indexes without the key, and with no space after the label colon.
            return "DrugResearch:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        /// <summary>
        /// 表头输出用
        /// </summary>
        public string GetHeaderStr()
        {
            // Unlike the pair types, the header ends with the From key alone, as there is no Value
            // field.
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + DrugResearch_From;
        }

        /// <summary>
        /// Idx清零
        /// </summary>
        public static void ResetIdx(XDGDrugResearch a)
        {
            if (a == null) return;
            // Only IDX is set to -1; the parent and source links are kept.
            a.IDX = -1;
        }

        /// <summary>
        /// Idx数组清零
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDrugResearch> aList)
        {
            if (aList == null) return;

            // ResetIdx ignores null elements, so a list holding nulls is walked without error.
            foreach (XDGDrugResearch a in aList)
            {
                ResetIdx(a);
            }
            return;
        }

        /// <summary>
        /// IDX has no constructor default and starts at 0 until it is assigned or reset.
        /// </summary>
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
        /// CheckData requires the key and the next four fields to be non-null; the last two are
        /// only copied.
        /// </summary>
        public string DrugResearch_From { get; set; }
        public string DrChem { get; set; }
        public string DrWork { get; set; }
        public string DrReport { get; set; }
        public string DrReaction { get; set; }
        public string DrPictureFile { get; set; }
        public string DrVideoFile { get; set; }
    }


}
