/*
 * Holds one drug entry under a Drug parent, described by ten strings and by four child lists of
 * related drugs, notes, use notes and aliases. Copy and CheckData walk the child lists through
 * each child type's list overloads, but only when fChild is true. ResetIdx always walks all four
 * child lists. The single-item Merge folds another entry's child lists into this one's, while the
 * list Merge only appends whole entries. DaName is the key for display, and DaName and DaOrigin
 * make up the header line.
 */
using System;
using System.Collections.ObjectModel;
using WelnoLio.CoreVM;

namespace Com.Torvilio.Drug_WCF
{
    /// <summary>
    /// 药物相关药品
    /// </summary>
    public class XDGDrugAssDrug : IBase
    {
        /// <summary>
        /// 药物相关药品
        /// </summary>
        public XDGDrugAssDrug()
        {
            XSource_IDX = -1;
            XParent_IDX = -1;
            // The parent is a Drug record, and this entry is in turn the parent named by the
            // related-drug records it holds.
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
        public static XDGDrugAssDrug Copy(XDGDrugAssDrug a, bool fIDX, bool fChild, int iSource = -1)
        {
            XDGDrugAssDrug b = new XDGDrugAssDrug();
            // IDX comes from a only with fIDX; otherwise it stays at the int default 0.
            if (fIDX) b.IDX = a.IDX; //复制IDX
            if (iSource >= 0) b.XSource_IDX = iSource;  //数据源的IDX
            b.XSource_IDX = a.XSource_IDX;  //数据源的IDX
            // After these steps XSource_IDX is iSource when that is 0 or more, and a's value
            // otherwise. For example, iSource 3 gives 3 whatever a held.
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
            //fChild为Optional

            b.DaName = a.DaName;
            b.DaOrigin = a.DaOrigin;
            b.DaChar = a.DaChar;
            b.DaOrgan = a.DaOrgan;
            b.DaWork = a.DaWork;
            b.DaApply = a.DaApply;
            b.DaUsage = a.DaUsage;
            b.DaPronounce = a.DaPronounce;
            b.DaPictureFile = a.DaPictureFile;
            b.DaVideoFile = a.DaVideoFile;
            // With fChild false, the four child lists stay null on the copy because the
            // constructor never creates them. With fChild true, each list is rebuilt through its
            // type's list Copy with the same fIDX, fChild and iSource.
            if (fChild)
            {
                // XDGDaRelateDrug.Copy returns null for a null list, so a missing related-drug
                // list stays missing.
                b.aDaRelateDrug = XDGDaRelateDrug.Copy(a.aDaRelateDrug, fIDX, fChild, iSource);
                b.aDaNote = XDGDaNote.Copy(a.aDaNote, fIDX, fChild, iSource);
                b.aDaUseNote = XDGDaUseNote.Copy(a.aDaUseNote, fIDX, fChild, iSource);
                b.aDaAlias = XDGDaAlias.Copy(a.aDaAlias, fIDX, fChild, iSource);
            }
            return b;
        }

        /// <summary>
        /// 复制数组对象
        /// </summary>
        public static ObservableCollection<XDGDrugAssDrug> Copy(ObservableCollection<XDGDrugAssDrug> aList, bool fIDX, bool fChild, int iSource = -1)
        {
            if (aList == null) return null;
            ObservableCollection<XDGDrugAssDrug> a = new ObservableCollection<XDGDrugAssDrug>();
            foreach (XDGDrugAssDrug t in aList)
            {
                a.Add(Copy(t, fIDX, fChild, iSource));
            }
            return a;
        }

        /// <summary>
        /// 合并对象
        /// </summary>
        public static void Merge(XDGDrugAssDrug x, XDGDrugAssDrug a)
        {
            // Each child list of a is merged into the matching list of x; a null list on x is
            // created first when a has that list.
            if (x.aDaRelateDrug == null && a.aDaRelateDrug != null) x.aDaRelateDrug = new ObservableCollection<XDGDaRelateDrug>();
            // XDGDaRelateDrug.Merge appends a's related-drug items to x's list as the same
            // objects, so x and a then share those child records.
            XDGDaRelateDrug.Merge(x.aDaRelateDrug, a.aDaRelateDrug);
            if (x.aDaNote == null && a.aDaNote != null) x.aDaNote = new ObservableCollection<XDGDaNote>();
            XDGDaNote.Merge(x.aDaNote, a.aDaNote);
            if (x.aDaUseNote == null && a.aDaUseNote != null) x.aDaUseNote = new ObservableCollection<XDGDaUseNote>();
            XDGDaUseNote.Merge(x.aDaUseNote, a.aDaUseNote);
            if (x.aDaAlias == null && a.aDaAlias != null) x.aDaAlias = new ObservableCollection<XDGDaAlias>();
            XDGDaAlias.Merge(x.aDaAlias, a.aDaAlias);
        }

        /// <summary>
        /// 合并数组对象
        /// </summary>
        public static void Merge(ObservableCollection<XDGDrugAssDrug> xList, ObservableCollection<XDGDrugAssDrug> aList)
        {
            // A null incoming list changes nothing.
            if (aList == null) return;
            if (xList == null)
            {
                xList = aList;
                return;
            }
            else
                foreach (XDGDrugAssDrug t in aList)
                {
                    // Whole entries are appended as the same objects. No single-item Merge runs
                    // here, so child lists are not folded into entries already in xList.
                    xList.Add(t);
                }
        }

        /// <summary>
        /// 检查数据
        /// </summary>
        public static void CheckData(string sFile, XDGDrugAssDrug a, bool fChild)
        {
            // Eight strings are checked in order, each giving its own ERROR line when null;
            // DaPictureFile and DaVideoFile are not checked.
            if (a.DaName == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugAssDrug.DaName is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DaOrigin == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugAssDrug.DaOrigin is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DaChar == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugAssDrug.DaChar is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DaOrgan == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugAssDrug.DaOrgan is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DaWork == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugAssDrug.DaWork is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DaApply == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugAssDrug.DaApply is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DaUsage == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugAssDrug.DaUsage is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            if (a.DaPronounce == null)
            {
                Console.WriteLine("ERROR: {0} DGDrugAssDrug.DaPronounce is null. => IDX:{1} XParent_IDX:{2} XParent_OBJ:{3}", sFile, a.IDX, a.XParent_IDX, a.XParent_OBJ);
            }
            // Child records are checked only with fChild, and the same fChild goes down to each
            // child list's CheckData.
            if (fChild)
            {
                XDGDaRelateDrug.CheckData(sFile, a.aDaRelateDrug, fChild);
                XDGDaNote.CheckData(sFile, a.aDaNote, fChild);
                XDGDaUseNote.CheckData(sFile, a.aDaUseNote, fChild);
                XDGDaAlias.CheckData(sFile, a.aDaAlias, fChild);
            }
        }

        /// <summary>
        /// 检查数组数据
        /// </summary>
        public static void CheckData(string sFile, ObservableCollection<XDGDrugAssDrug> aList, bool fChild)
        {
            // A null list gives no output; every entry is checked with the same sFile and fChild.
            if (aList == null) return;
            foreach (XDGDrugAssDrug a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        /// <summary>
        ///获取键值
        /// </summary>
        public string GetName()
        {
            // DaName is the key, so an entry without a name returns null here.
            return DaName;
        }


        /// <summary>
        /// IDX值显示用
        /// </summary>
        public string GetIdxName()
        {
            // For IDX 12, parent 3, source -1 and name "N" this gives "DrugAssDrug: 12: 3: -1: N".
            return "DrugAssDrug: " + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + DaName;
        }

        /// <summary>
        /// Parent的IDX值显示用
        /// </summary>
        public string GetIdxParent()
        {
            return "DrugAssDrug:" + IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString();
        }

        /// <summary>
        /// 表头输出用
        /// </summary>
        public string GetHeaderStr()
        {
            // The header pairs DaName with DaOrigin after the three indexes, not with a Value
            // field as in the pair types.
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + XSource_IDX.ToString() + ": " + DaName + ": " + DaOrigin;
        }

        /// <summary>
        /// Idx清零
        /// </summary>
        public static void ResetIdx(XDGDrugAssDrug a)
        {
            if (a == null) return;
            // The entry's own IDX is reset first, then each child list is passed to its type's
            // ResetIdxAll whatever flags were used to build it; a null child list is ignored by
            // those list overloads.
            a.IDX = -1;
            XDGDaRelateDrug.ResetIdxAll(a.aDaRelateDrug);
            XDGDaNote.ResetIdxAll(a.aDaNote);
            XDGDaUseNote.ResetIdxAll(a.aDaUseNote);
            XDGDaAlias.ResetIdxAll(a.aDaAlias);
        }

        /// <summary>
        /// Idx数组清零
        /// </summary>
        public static void ResetIdxAll(ObservableCollection<XDGDrugAssDrug> aList)
        {
            // A null list is ignored; each element, including its child lists, is reset through
            // ResetIdx.
            if (aList == null) return;

            foreach (XDGDrugAssDrug a in aList)
            {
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
        public string DaName { get; set; }
        public string DaOrigin { get; set; }
        public string DaChar { get; set; }
        public string DaOrgan { get; set; }
        public string DaWork { get; set; }
        public string DaApply { get; set; }
        public string DaUsage { get; set; }
        public string DaPronounce { get; set; }
        public string DaPictureFile { get; set; }
        public string DaVideoFile { get; set; }
        /// <summary>
        /// The child lists start null. Merge creates one on x only when a has that list, and Copy
        /// fills them only when fChild is true.
        /// </summary>
        public ObservableCollection<XDGDaRelateDrug> aDaRelateDrug { get; set; }
        public ObservableCollection<XDGDaNote> aDaNote { get; set; }
        public ObservableCollection<XDGDaUseNote> aDaUseNote { get; set; }
        public ObservableCollection<XDGDaAlias> aDaAlias { get; set; }
    }


}
