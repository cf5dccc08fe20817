/*
 * Searches detail collections of drug, prescription, expert, pair and reason records for filter
 * text, lists the drug chapter tree in a ListBox, and saves and lists named query filters. Each
 * matcher scans one collection and tests one or more text fields, mostly after XStr.RemoveDBTag,
 * with an ordinal-free String.IndexOf substring test. The bool matchers only say whether some row
 * contains the filter. The MatchRtn matchers return DoNothing, Continue or Next and set the
 * caller's ifind to 1 on a hit. The only shared state is read from BPXDGDrugChapterMgr and
 * XQueryFilterMgr; the class keeps none of its own.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using WelnoLio.CoreBT;

using Com.Torvilio.Drug_WCF;
using Com.Torvilio.Prescribe_WCF;
using Com.Torvilio.Reason_WCF;
using Com.Torvilio.Pair_WCF;
using Com.Torvilio.ExpertP_WCF;

namespace ChineseMDS
{
    /// <summary>
    /// Every member is static and the class has no fields, so the methods can be called in any
    /// order; the only pairing is that ShowQueryFilterList returns the list whose order matches the
    /// combo box, and FindQueryFilter searches such a list.
    /// </summary>
    public class QueryFilter_SF
    {
        #region Drug
        #region 查詢 - ChDefinition
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static bool MatchDgChDefinition(ObservableCollection<XDGDgChDefinition> aList, string sFilter)
        {
            // A null or empty list gives false.
            // IndexOf is culture-sensitive and case-sensitive. An empty filter matches at index 0,
            // so any non-empty list gives true.
            bool isY = false;
            if (aList == null) return false;
            foreach (XDGDgChDefinition aRow in aList)
            {
                // The row value is passed through XStr.RemoveDBTag before the test, so the filter
                // is compared against that result and not against the stored value itself.
                if (XStr.RemoveDBTag(aRow.ChDefinition_Value).IndexOf(sFilter) >= 0)
                {
                    isY = true;
                    // Breaking at the first hit means later rows are never read; one matching row
                    // is enough, and the result is the same whether one or many rows contain the
                    // filter.
                    break;
                }
            }
            // Example: rows "ab" and "cd" with filter "c" give -1 for the first row and 0 for the
            // second, so the loop breaks on the second row and returns true.
            return isY;
        }
        #endregion
        #region 查詢 - ChCharacter
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static bool MatchDgChCharacter(ObservableCollection<XDGDgChCharacter> aList, string sFilter)
        {
            // A null or empty list gives false, and an empty filter matches any row.
            bool isY = false;
            if (aList == null) return false;
            foreach (XDGDgChCharacter aRow in aList)
            {
                // Same scan as MatchDgChDefinition, applied to ChCharacter_Value.
                if (XStr.RemoveDBTag(aRow.ChCharacter_Value).IndexOf(sFilter) >= 0)
                {
                    isY = true;
                    // Stops at the first row whose cleaned value contains the filter.
                    break;
                }
            }
            return isY;
        }
        #endregion
        #region 查詢 - ChApply
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static bool MatchDgChApply(ObservableCollection<XDGDgChApply> aList, string sFilter)
        {
            // A null or empty list gives false, and an empty filter matches any row.
            bool isY = false;
            if (aList == null) return false;
            foreach (XDGDgChApply aRow in aList)
            {
                // Same scan, applied to ChApply_Value; only this one field of each row is tested.
                if (XStr.RemoveDBTag(aRow.ChApply_Value).IndexOf(sFilter) >= 0)
                {
                    isY = true;
                    break;
                }
            }
            return isY;
        }
        #endregion
        #region 查詢 - ChAvoidApply
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static bool MatchDgChAvoidApply(ObservableCollection<XDGDgChAvoidApply> aList, string sFilter)
        {
            // A null or empty list gives false, and an empty filter matches any row.
            bool isY = false;
            if (aList == null) return false;
            foreach (XDGDgChAvoidApply aRow in aList)
            {
                // Same scan, applied to ChAvoidApply_Value.
                if (XStr.RemoveDBTag(aRow.ChAvoidApply_Value).IndexOf(sFilter) >= 0)
                {
                    isY = true;
                    break;
                }
            }
            return isY;
        }
        #endregion
        #region 查詢 - ChCurrentStudy
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static bool MatchDgChCurrentStudy(ObservableCollection<XDGDgChCurrentStudy> aList, string sFilter)
        {
            // A null or empty list gives false, and an empty filter matches any row.
            bool isY = false;
            if (aList == null) return false;
            foreach (XDGDgChCurrentStudy aRow in aList)
            {
                // Same scan, applied to ChCurrentStudy_Value.
                if (XStr.RemoveDBTag(aRow.ChCurrentStudy_Value).IndexOf(sFilter) >= 0)
                {
                    isY = true;
                    break;
                }
            }
            return isY;
        }
        #endregion
        #region 查詢 - SeCharacter
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static bool MatchDgSeCharacter(ObservableCollection<XDGDgSeCharacter> aList, string sFilter)
        {
            // A null or empty list gives false, and an empty filter matches any row.
            bool isY = false;
            if (aList == null) return false;
            foreach (XDGDgSeCharacter aRow in aList)
            {
                // Same scan, applied to SeCharacter_Value.
                if (XStr.RemoveDBTag(aRow.SeCharacter_Value).IndexOf(sFilter) >= 0)
                {
                    isY = true;
                    break;
                }
            }
            return isY;
        }
        #endregion
        #region 查詢 - Apply
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchDgApply(ObservableCollection<XDGDgApply> aList
            , string sFilter, bool icheck, ref int ifind)
        {
            bool isY = false;
            // The single | evaluates both operands, and neither dereferences anything; a null or
            // empty filter or a null list returns DoNothing before any row is read and leaves
            // ifind unchanged.
            if (string.IsNullOrEmpty(sFilter) | (aList == null)) return MatchRtn.DoNothing;

            foreach (XDGDgApply aRow in aList)
            {
                // A result above -1 is the same test as the >= 0 used by the bool matchers; only
                // DgApply_Value is read.
                if (XStr.RemoveDBTag(aRow.DgApply_Value).IndexOf(sFilter) > -1)
                {
                    isY = true;
                    break;
                }
            }
            // Three outcomes: a hit sets ifind to 1 and returns Next; no hit with icheck set
            // returns Continue; no hit without icheck returns Next with ifind untouched.
            if (!isY)
            {
                if (icheck) return MatchRtn.Continue;
            }
            else
            {
                // ifind is only ever raised to 1 and never cleared, so a counter passed to several
                // matchers in turn stays at 1 once any of them has matched.
                ifind = 1;
            }
            // Reached both on a hit and on a miss with icheck false, so Next alone does not tell
            // the caller which happened; ifind does.
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - FrequentTag
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchDgSpecialChar(ObservableCollection<XDGDgSpecialChar> aList
            , string sFilter, bool icheck, ref int ifind)
        {
            bool isY = false;
            // An empty filter means this criterion is not in use, so DoNothing is returned instead
            // of matching every row.
            if (string.IsNullOrEmpty(sFilter) | (aList == null)) return MatchRtn.DoNothing;

            foreach (XDGDgSpecialChar aRow in aList)
            {
                // Only DgSpecialChar_Value is tested.
                if (XStr.RemoveDBTag(aRow.DgSpecialChar_Value).IndexOf(sFilter) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                // Example: filter "x", icheck true, no row containing "x" gives Continue; with
                // icheck false the same miss gives Next.
                if (icheck) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - UseNote
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchDgUseNote(ObservableCollection<XDGDgUseNote> aList
            , string sFilter, bool icheck, ref int ifind)
        {
            bool isY = false;
            // Same guard as MatchDgApply: null or empty filter, or null list, returns DoNothing.
            if (string.IsNullOrEmpty(sFilter) | (aList == null)) return MatchRtn.DoNothing;

            foreach (XDGDgUseNote aRow in aList)
            {
                // Only DgUseNote_Value is tested.
                if (XStr.RemoveDBTag(aRow.DgUseNote_Value).IndexOf(sFilter) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                if (icheck) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - Usage
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchDgUsage(ObservableCollection<XDGDgUsage> aList
            , string sFilter, bool icheck, ref int ifind)
        {
            bool isY = false;
            if (string.IsNullOrEmpty(sFilter) | (aList == null)) return MatchRtn.DoNothing;

            foreach (XDGDgUsage aRow in aList)
            {
                // Only DgUsage_Value is tested.
                if (XStr.RemoveDBTag(aRow.DgUsage_Value).IndexOf(sFilter) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                if (icheck) return MatchRtn.Continue;
            }
            else
            {
                // Set only on a hit; a miss leaves whatever value the caller passed in.
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - DgOldArticle
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchDgOldArticle(ObservableCollection<XDGDgOldArticle> aList
            , string sFilter, bool icheck, ref int ifind)
        {
            bool isY = false;
            if (string.IsNullOrEmpty(sFilter) | (aList == null)) return MatchRtn.DoNothing;

            foreach (XDGDgOldArticle aRow in aList)
            {
                // Only DgOldArticle_Value is tested.
                if (XStr.RemoveDBTag(aRow.DgOldArticle_Value).IndexOf(sFilter) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                if (icheck) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - DgIdUsage
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchDgIdUsage(ObservableCollection<XDGDgIdUsage> aList
            , string sFilter, bool icheck, ref int ifind)
        {
            bool isY = false;
            if (string.IsNullOrEmpty(sFilter) | (aList == null)) return MatchRtn.DoNothing;

            foreach (XDGDgIdUsage aRow in aList)
            {
                // Only DgIdUsage_Value is tested.
                if (XStr.RemoveDBTag(aRow.DgIdUsage_Value).IndexOf(sFilter) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                if (icheck) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion

        #region 查詢 - 藥品研發資料
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchDrugResearch(ObservableCollection<XDGDrugResearch> aList,
            string sChem, bool iChem, string sWork, bool iWork, string sReport, bool iReport, string sReaction, bool iReaction
            , ref int ifind)
        {
            bool isY = false;
            // DoNothing only when all four filters are null or empty, or the list is null; & and |
            // evaluate every operand, so all four IsNullOrEmpty calls always run.
            if ((string.IsNullOrEmpty(sChem) & string.IsNullOrEmpty(sWork) & string.IsNullOrEmpty(sReport)
                & string.IsNullOrEmpty(sReaction)) | (aList == null)) return MatchRtn.DoNothing;

            // For each row the fields are tried in the order Chem, Work, Report, Reaction, and a
            // field whose filter is empty is skipped.
            foreach (XDGDrugResearch aRow in aList)
            {
                if (!string.IsNullOrEmpty(sChem))
                {
                    if (XStr.RemoveDBTag(aRow.DrChem).IndexOf(sChem) > -1)
                    {
                        if (!iChem) isY = true;
                        // This break leaves the foreach, not just this field's test, so the first
                        // field that matches in the first matching row ends the whole scan; isY is
                        // set only when that field's flag is false.
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sWork))
                {
                    if (XStr.RemoveDBTag(aRow.DrWork).IndexOf(sWork) > -1)
                    {
                        if (!iWork) isY = true;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sReport))
                {
                    if (XStr.RemoveDBTag(aRow.DrReport).IndexOf(sReport) > -1)
                    {
                        if (!iReport) isY = true;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sReaction))
                {
                    if (XStr.RemoveDBTag(aRow.DrReaction).IndexOf(sReaction) > -1)
                    {
                        if (!iReaction) isY = true;
                        break;
                    }
                }
            }
            // Example: sChem "x", iChem false, the rest empty, and a row whose DrChem contains "x"
            // gives isY true, ifind 1 and Next.
            if (!isY)
            {
                // Any flag that is set counts here even when its own filter was empty, so iWork
                // true with sWork empty still gives Continue on a miss.
                if (iChem | iWork | iReport | iReaction) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion

        #region 比對字串
        /// <summary>
        /// 比對字串
        /// </summary>
        public static MatchRtn MatchStr(string sstr, string sFilter, bool iCheck, ref int ifind)
        {
            // A null or empty filter skips the test and returns DoNothing without reading sstr.
            if (!string.IsNullOrEmpty(sFilter))
            {
                // Only the filter is trimmed, not sstr; filter " ab " becomes "ab" and is found in
                // "xaby" at index 1.
                if (XStr.RemoveDBTag(sstr).IndexOf(sFilter.Trim()) == -1)
                {
                    // This method never returns Next: a hit sets ifind to 1 and then falls through
                    // to DoNothing, the same return as a miss with iCheck false.
                    if (iCheck) return MatchRtn.Continue;
                }
                else ifind = 1;
            }
            return MatchRtn.DoNothing;
        }
        #endregion
        #endregion

        #region Prescribe
        #region 查詢 - 快速查詢用指引
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPresribeAdapt(ObservableCollection<XPBPrescribeAdapt> aList, string sFilter)
        {
            // Returns true at the first row that matches and false when the loop ends, which
            // includes an empty list.
            foreach (XPBPrescribeAdapt aRow in aList)
            {
                // The | operators evaluate all three fields for the row even after the first
                // contains the filter; any one of AdAdapt, AdApplyType or AdAvoidApply containing
                // it returns true.
                if ((XStr.RemoveDBTag(aRow.AdAdapt).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.AdApplyType).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.AdAvoidApply).IndexOf(sFilter) != -1))
                    return true;
            }
            return false;
        }
        #endregion
        #region 查詢 - 快速查詢用指引
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPresribeSummary(ObservableCollection<XPBPrescribeSummary> aList, string sFilter)
        {
            foreach (XPBPrescribeSummary aRow in aList)
            {
                // The fields of each row are cleaned and tested together, and the first row with a
                // hit returns true.
                if ((XStr.RemoveDBTag(aRow.SuAdapt).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.SuAdapt).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.SuDefinition).IndexOf(sFilter) != -1))
                    return true;
            }
            // Reached when no row has a hit, including when the list is empty.
            return false;
        }
        #endregion

        #region 查詢 - 用藥配方
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPrescribeComponent(ObservableCollection<XPBPrescribeComponent> aList, string sFilter)
        {
            // Unlike the bool matchers in the Drug region, a null list gives true here, while an
            // empty list still reaches the false at the end.
            if (aList == null) return true;

            foreach (XPBPrescribeComponent aRow in aList)
            {
                // Six text fields go through XStr.RemoveDBTag, but CoOldAmount and CoNewAmount are
                // tested as stored; every field of the row is evaluated because | does not
                // short-circuit.
                if ((XStr.RemoveDBTag(aRow.CoOld).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.CoName).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.CoMake).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.CoUsage).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.CoServe).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.CoOthers).IndexOf(sFilter) != -1)
                    | (aRow.CoOldAmount.IndexOf(sFilter) != -1)
                    | (aRow.CoNewAmount.IndexOf(sFilter) != -1) )
                    return true;
            }
            return false;
        }
        #endregion
        #region 查詢 - 臨床心得
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPrescribeTeach(ObservableCollection<XPBPrescribeTeach> aList, string sFilter)
        {
            // Null list gives true, the same rule as MatchPrescribeComponent.
            if (aList == null) return true;

            foreach (XPBPrescribeTeach aRow in aList)
            {
                // Only TeTeachSummary is tested; the first row containing the filter returns true.
                if ((XStr.RemoveDBTag(aRow.TeTeachSummary).IndexOf(sFilter) != -1))
                    return true;
            }
            return false;
        }
        #endregion
        #region 查詢 - 最新期刊介紹
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPrescribeLatestArticle(ObservableCollection<XPBPrescribeLatestArticle> aList, string sFilter)
        {
            // Null list gives true; an empty list gives false.
            if (aList == null) return true;

            foreach (XPBPrescribeLatestArticle aRow in aList)
            {
                // Only LaLatestArticle is tested.
                if ((XStr.RemoveDBTag(aRow.LaLatestArticle).IndexOf(sFilter) != -1))
                    return true;
            }
            return false;
        }
        #endregion
        #region 查詢 - 解說
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPrescribeExplain(ObservableCollection<XPBPrescribeExplain> aList, string sFilter)
        {
            // Null list gives true; an empty list gives false.
            if (aList == null) return true;

            foreach (XPBPrescribeExplain aRow in aList)
            {
                // Only ExPresExplain is tested, the same field MatchPrescribeExplain2 uses.
                if ((XStr.RemoveDBTag(aRow.ExPresExplain).IndexOf(sFilter) != -1))
                    return true;
            }
            return false;
        }
        #endregion
        #region 查詢 - 配方運用
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPrescribeMakeNote(ObservableCollection<XPBPrescribeMakeNote> aList, string sFilter)
        {
            // Null list gives true; an empty list gives false.
            if (aList == null) return true;

            foreach (XPBPrescribeMakeNote aRow in aList)
            {
                // Only MaMakeNote is tested.
                if ((XStr.RemoveDBTag(aRow.MaMakeNote).IndexOf(sFilter) != -1))
                    return true;
            }
            return false;
        }
        #endregion
        #region 查詢 - 說明及比較
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPrescribeCompare(ObservableCollection<XPBPrescribeCompare> aList, string sFilter)
        {
            // Null list gives true; an empty list gives false.
            if (aList == null) return true;

            foreach (XPBPrescribeCompare aRow in aList)
            {
                // A row matches when either CpDrugs or CpCompare contains the filter; both are
                // evaluated.
                if ((XStr.RemoveDBTag(aRow.CpDrugs).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.CpCompare).IndexOf(sFilter) != -1) )
                    return true;
            }
            return false;
        }
        #endregion
        #region 查詢 - 藥品功效成分比較表
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPrescribeTableCompare(ObservableCollection<XPBPrescribeTableCompare> aList, string sFilter)
        {
            // Null list gives true; an empty list gives false.
            if (aList == null) return true;

            foreach (XPBPrescribeTableCompare aRow in aList)
            {
                // Six cleaned fields per row, all evaluated, any one of which containing the
                // filter returns true.
                if ((XStr.RemoveDBTag(aRow.CoDrugName).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.CoComponent).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.CoFunctionality).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.CoMainCure).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.CoCause).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.CoNote).IndexOf(sFilter) != -1))
                    return true;
            }
            return false;
        }
        #endregion
        #region 查詢 - 原典用法
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPrescribeOrigCure(ObservableCollection<XPBPrescribeOrigCure> aList, string sFilter)
        {
            // Null list gives true; an empty list gives false.
            if (aList == null) return true;

            foreach (XPBPrescribeOrigCure aRow in aList)
            {
                // Only OcOriginCure is tested.
                if ((XStr.RemoveDBTag(aRow.OcOriginCure).IndexOf(sFilter) != -1))
                    return true;
            }
            return false;
        }
        #endregion
        #region 查詢 - 舊期刊
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPrescribeOldArticle(ObservableCollection<XPBPrescribeOldArticle> aList, string sFilter)
        {
            // Null list gives true; an empty list gives false.
            if (aList == null) return true;

            foreach (XPBPrescribeOldArticle aRow in aList)
            {
                // A row matches when OaOriginated or OaOldArticle contains the filter.
                if ((XStr.RemoveDBTag(aRow.OaOriginated).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.OaOldArticle).IndexOf(sFilter) != -1) )
                    return true;
            }
            return false;
        }
        #endregion
        #region 查詢 - 學理依據
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPrescribeCureStudy(ObservableCollection<XPBPrescribeCureStudy> aList, string sFilter)
        {
            // Null list gives true; an empty list gives false.
            if (aList == null) return true;

            foreach (XPBPrescribeCureStudy aRow in aList)
            {
                // Only CsCureStudy is tested.
                if ((XStr.RemoveDBTag(aRow.CsCureStudy).IndexOf(sFilter) != -1))
                    return true;
            }
            return false;
        }
        #endregion
        #region 查詢 - 用法、注意
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static bool MatchPrescribeCureApply(ObservableCollection<XPBPrescribeCureApply> aList, string sFilter)
        {
            // Null list gives true; an empty list gives false.
            if (aList == null) return true;

            foreach (XPBPrescribeCureApply aRow in aList)
            {
                // A row matches when ApUseNote, ApCurrentApply or ApAttention contains the filter.
                if ((XStr.RemoveDBTag(aRow.ApUseNote).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.ApCurrentApply).IndexOf(sFilter) != -1)
                    | (XStr.RemoveDBTag(aRow.ApAttention).IndexOf(sFilter) != -1))
                    return true;
            }
            return false;
        }
        #endregion

        #region 查詢 - 配方
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static MatchRtn MatchPrescribePrescrip(ObservableCollection<XPBPrescribePrescrip> aList
            , string sName, bool iName, string sSong, bool iSong
            , string sUseMethod, bool iUseMethod, string sFunctionality, bool iFunctionality
            , string sMainApply, bool iMainApply , ref int ifind)
        {
            // A null list returns DoNothing, while the single-field prescription matchers below
            // return Continue for a null list.
            if (aList == null) return MatchRtn.DoNothing;

            // There is no check for all five filters being empty; in that case no field is tested,
            // isY stays false, and the result depends only on the flags.
            bool isY = false;
            foreach (XPBPrescribePrescrip aRow in aList)
            {
                // Fields are tried in the order Name, Song, UseMethod, Functionality, MainApply,
                // and each empty filter skips its field.
                if (!string.IsNullOrEmpty(sName))
                {
                    if (XStr.RemoveDBTag(aRow.PrName).IndexOf(sName) > -1)
                    {
                        if (!iName) isY = true;
                        // As in MatchDrugResearch, this break ends the scan of all rows, and isY
                        // is set only when the matching field's flag is false.
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sSong))
                {
                    if (XStr.RemoveDBTag(aRow.PrSong).IndexOf(sSong) > -1)
                    {
                        if (!iSong) isY = true;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sUseMethod))
                {
                    if (XStr.RemoveDBTag(aRow.PrUseMethod).IndexOf(sUseMethod) > -1)
                    {
                        if (!iUseMethod) isY = true;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sFunctionality))
                {
                    if (XStr.RemoveDBTag(aRow.PrFunctionality).IndexOf(sFunctionality) > -1)
                    {
                        if (!iFunctionality) isY = true;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sMainApply))
                {
                    // PrMainApply is tested as stored, without XStr.RemoveDBTag, unlike the other
                    // four fields.
                    if (aRow.PrMainApply.IndexOf(sMainApply) > -1)
                    {
                        if (!iMainApply) isY = true;
                        break;
                    }
                }
            }
            // Example: sName "a", iName false, a row whose PrName contains "a" gives ifind 1 and
            // Next; all filters empty with iSong true gives Continue.
            if (!isY)
            {
                if (iName | iSong | iUseMethod | iFunctionality | iMainApply) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - 用藥配方
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static MatchRtn MatchPrescribeComponent2(ObservableCollection<XPBPrescribeComponent> aList,
            string sName, bool iName, ref int ifind)
        {
            // A null list returns Continue before the filter is examined, so null with an empty
            // sName gives Continue, not DoNothing.
            if (aList == null) return MatchRtn.Continue;
            // With a non-null list, an empty sName returns DoNothing and leaves ifind unchanged.
            if (string.IsNullOrEmpty(sName) | (aList == null)) return MatchRtn.DoNothing;

            bool isY = false;
            foreach (XPBPrescribeComponent aRow in aList)
            {
                // Only CoName is tested, and unlike MatchPrescribePrescrip a hit always sets isY
                // whatever iName is.
                if (XStr.RemoveDBTag(aRow.CoName).IndexOf(sName) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                // A miss returns Continue only when iName is set; otherwise Next.
                if (iName) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - 解說
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static MatchRtn MatchPrescribeExplain2(ObservableCollection<XPBPrescribeExplain> aList,
            string sExplain, bool iExplain, ref int ifind)
        {
            // A null list returns Continue ahead of the empty-filter check.
            if (aList == null) return MatchRtn.Continue;
            if (string.IsNullOrEmpty(sExplain) | (aList == null)) return MatchRtn.DoNothing;

            bool isY = false;
            foreach (XPBPrescribeExplain aRow in aList)
            {
                // Only ExPresExplain is tested; the first row containing sExplain ends the scan.
                if (XStr.RemoveDBTag(aRow.ExPresExplain).IndexOf(sExplain) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                if (iExplain) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - 用法
        /// <summary>
        /// 依配方明細比對配方
        /// </summary>
        public static MatchRtn MatchPrescribeCureApply2(ObservableCollection<XPBPrescribeCureApply> aList,
            string sUseWarning, bool iUseWarning, ref int ifind)
        {
            // A null list returns Continue ahead of the empty-filter check.
            if (aList == null) return MatchRtn.Continue;
            if (string.IsNullOrEmpty(sUseWarning) | (aList == null)) return MatchRtn.DoNothing;

            bool isY = false;
            foreach (XPBPrescribeCureApply aRow in aList)
            {
                // Only ApAttention is tested for sUseWarning.
                if (XStr.RemoveDBTag(aRow.ApAttention).IndexOf(sUseWarning) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                // A miss returns Continue only when iUseWarning is set.
                if (iUseWarning) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #endregion

        #region Expert
        #region 查詢 - SubSection
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchExpertPSubSection(ObservableCollection<XDGExpertPSubSection> aList
            , string sName, bool iName, string sSymName, bool iSymName, string sMainCure, bool iMainCure
            , string sUsage, bool iUsage, string sCureMeasure, bool iCureMeasure
            , string sNote, bool iNote, string sPrescription, bool iPrescription
            , ref int ifind)
        {
            // A null list returns Continue; there is no DoNothing path, so seven empty filters
            // give Next, or Continue if any flag is set.
            if (aList == null) return MatchRtn.Continue;

            bool isY = false;
            // Fields are tried in the order Name, SymName, MainCure, Usage, CureMeasure, Note,
            // Prescription, each skipped when its filter is empty.
            foreach (XDGExpertPSubSection aRow in aList)
            {
                if (!string.IsNullOrEmpty(sName))
                {
                    if (XStr.RemoveDBTag(aRow.SSeName).IndexOf(sName) > -1)
                    {
                        if (!iName) isY = true;
                        // The first hit on any field ends the scan of all rows; isY is set only
                        // when that field's flag is false.
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sSymName))
                {
                    if (XStr.RemoveDBTag(aRow.SSeSymName).IndexOf(sSymName) > -1)
                    {
                        if (!iSymName) isY = true;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sMainCure) )
                {
                    if (XStr.RemoveDBTag(aRow.SSeMainCure).IndexOf(sMainCure) > -1)
                    {
                        if (!iMainCure) isY = true;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sUsage))
                {
                    if (XStr.RemoveDBTag(aRow.SSeUsage).IndexOf(sUsage) > -1)
                    {
                        if (!iUsage) isY = true;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sCureMeasure))
                {
                    if (XStr.RemoveDBTag(aRow.SSeCureMeasure).IndexOf(sCureMeasure) > -1)
                    {
                        if (!iCureMeasure) isY = true;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sNote))
                {
                    if (XStr.RemoveDBTag(aRow.SSeNote).IndexOf(sNote) > -1)
                    {
                        if (!iNote) isY = true;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sPrescription))
                {
                    // The last field tried; a row reaches it only when no earlier non-empty filter
                    // matched it.
                    if (XStr.RemoveDBTag(aRow.SSePrescription).IndexOf(sPrescription) > -1)
                    {
                        if (!iPrescription) isY = true;
                        break;
                    }
                }
            }
            if (!isY)
            {
                // Example: sNote "n", iNote false, no row containing "n", other flags false, gives
                // Next with ifind unchanged; with iNote true it gives Continue.
                if (iName | iSymName | iMainCure | iUsage | iCureMeasure | iNote | iPrescription) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - Author
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchExpertPAuthor(ObservableCollection<XDGExpertPAuthor> aList
            , string sName, bool iName, ref int ifind)
        {
            // A null list returns Continue, before sName is looked at.
            if (aList == null) return MatchRtn.Continue;

            bool isY = false;
            foreach (XDGExpertPAuthor aRow in aList)
            {
                // With an empty sName every row is read but nothing is tested, so the result is
                // Continue if iName is set and Next otherwise.
                if (!string.IsNullOrEmpty(sName))
                {
                    if (XStr.RemoveDBTag(aRow.AuName).IndexOf(sName) > -1)
                    {
                        // A hit sets isY only when iName is false; with iName true the scan still
                        // stops and Continue is returned.
                        if (!iName) isY = true;
                        break;
                    }
                }
            }
            if (!isY)
            {
                if (iName) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #endregion

        #region Pair
        #region 查詢 - 連結功能::相關藥
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchPairSection(ObservableCollection<XDGDrugPairSection> aList
            , string sName, bool iName,ref int ifind)
        {
            // A null list returns Continue before the empty-name check, so that check only applies
            // to a non-null list.
            if (aList == null) return MatchRtn.Continue;
            if (string.IsNullOrEmpty(sName) | (aList == null)) return MatchRtn.DoNothing;

            bool isY = false;
            foreach (XDGDrugPairSection aRow in aList)
            {
                // Only SeName is tested, and a hit sets isY regardless of iName.
                if (XStr.RemoveDBTag(aRow.SeName).IndexOf(sName) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                // A miss returns Continue only when iName is set.
                if (iName) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - 連結功能::兩方藥合併功效
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchPairDrugFunc(ObservableCollection<XDGPairDrugFunc> aList
            , string sName, bool iName, ref int ifind)
        {
            // A null list returns Continue; a non-null list with empty sName returns DoNothing.
            if (aList == null) return MatchRtn.Continue;
            if (string.IsNullOrEmpty(sName) | (aList == null)) return MatchRtn.DoNothing;

            bool isY = false;
            foreach (XDGPairDrugFunc aRow in aList)
            {
                // DfName is tested first, then DfValue on the same row; a hit in either ends the
                // scan.
                if (XStr.RemoveDBTag(aRow.DfName).IndexOf(sName) > -1)
                {
                    isY = true;
                    break;
                }
                // Reached only when DfName did not contain sName.
                if (XStr.RemoveDBTag(aRow.DfValue).IndexOf(sName) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                if (iName) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - 連結功能::功效配伍關係---摘要
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchPairPairFunc(ObservableCollection<XDGPairPairFunc> aList
            , string sName, bool iName, ref int ifind)
        {
            if (aList == null) return MatchRtn.Continue;
            if (string.IsNullOrEmpty(sName) | (aList == null)) return MatchRtn.DoNothing;

            bool isY = false;
            foreach (XDGPairPairFunc aRow in aList)
            {
                // Only PairFunc_Value is tested.
                if (XStr.RemoveDBTag(aRow.PairFunc_Value).IndexOf(sName) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                if (iName) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - 連結功能::用法建議
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchPairExperience(ObservableCollection<XDGPairExperience> aList
            , string sName, bool iName, ref int ifind)
        {
            if (aList == null) return MatchRtn.Continue;
            if (string.IsNullOrEmpty(sName) | (aList == null)) return MatchRtn.DoNothing;

            bool isY = false;
            foreach (XDGPairExperience aRow in aList)
            {
                // Only Experience_Value is tested.
                if (XStr.RemoveDBTag(aRow.Experience_Value).IndexOf(sName) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                if (iName) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - 連結功能::劑量配合
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchPairUsage(ObservableCollection<XDGPairUsage> aList
            , string sName, bool iName, ref int ifind)
        {
            if (aList == null) return MatchRtn.Continue;
            if (string.IsNullOrEmpty(sName) | (aList == null)) return MatchRtn.DoNothing;

            bool isY = false;
            foreach (XDGPairUsage aRow in aList)
            {
                // Only Usage_Value is tested.
                if (XStr.RemoveDBTag(aRow.Usage_Value).IndexOf(sName) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                if (iName) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - 連結功能::基本治療要素
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchPairMainApply(ObservableCollection<XDGPairMainApply> aList
            , string sName, bool iName, ref int ifind)
        {
            if (aList == null) return MatchRtn.Continue;
            if (string.IsNullOrEmpty(sName) | (aList == null)) return MatchRtn.DoNothing;

            bool isY = false;
            foreach (XDGPairMainApply aRow in aList)
            {
                // Only MainApply_Value is tested.
                if (XStr.RemoveDBTag(aRow.MainApply_Value).IndexOf(sName) > -1)
                {
                    isY = true;
                    break;
                }
            }
            if (!isY)
            {
                if (iName) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #endregion

        #region Reason
        #region 查詢 - 探討
        /// <summary>
        /// 依明細內容比對查詢字串
        /// </summary>
        public static MatchRtn MatchReasonStudy(ObservableCollection<XDGDrugReasonStudy> aList
            , string sFunction, bool iFunction, string sReport, bool iReport, string sReaction, bool iReaction
            , ref int ifind)
        {
            // A null list returns Continue; empty filters are not caught up front, so three empty
            // filters give Next or, with any flag set, Continue.
            if (aList == null) return MatchRtn.Continue;

            bool isY = false;
            foreach (XDGDrugReasonStudy aRow in aList)
            {
                // Fields are tried in the order Function, Report, Reaction, each skipped when its
                // filter is empty.
                if (!string.IsNullOrEmpty(sFunction))
                {
                    if (XStr.RemoveDBTag(aRow.StFunction).IndexOf(sFunction) > -1)
                    {
                        if (!iFunction) isY = true;
                        // The first hit ends the scan of all rows; isY is set only when that
                        // field's flag is false.
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sReport))
                {
                    if (XStr.RemoveDBTag(aRow.StReport).IndexOf(sReport) > -1)
                    {
                        if (!iReport) isY = true;
                        break;
                    }
                }
                if (!string.IsNullOrEmpty(sReaction))
                {
                    if (XStr.RemoveDBTag(aRow.StReaction).IndexOf(sReaction) > -1)
                    {
                        if (!iReaction) isY = true;
                        break;
                    }
                }
            }
            if (!isY)
            {
                // Example: sReport "r", iReport false, and a row whose StReport contains "r" gives
                // ifind 1 and Next; no such row with iReaction true gives Continue.
                if (iFunction | iReport | iReaction) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #region 查詢 - 配方
        /// <summary>
        /// 依快速查詢內容比對某項目
        /// </summary>
        public static MatchRtn MatchReasonPrescription(ObservableCollection<XDGDrugReasonPrescription> aList
            , string sComponent, bool iComponent, ref int ifind)
        {
            // A null list returns Continue; an empty sComponent is checked inside the loop, not
            // here.
            if (aList == null) return MatchRtn.Continue;

            bool isY = false;
            foreach (XDGDrugReasonPrescription aRow in aList)
            {
                // With an empty sComponent no row is tested, so the outcome depends only on
                // iComponent.
                if (!string.IsNullOrEmpty(sComponent))
                {
                    // Only PrComponent is tested; a hit sets isY only when iComponent is false.
                    if (XStr.RemoveDBTag(aRow.PrComponent).IndexOf(sComponent) > -1)
                    {
                        if (!iComponent) isY = true;
                        break;
                    }
                }
            }
            if (!isY)
            {
                if (iComponent) return MatchRtn.Continue;
            }
            else
            {
                ifind = 1;
            }
            return MatchRtn.Next;
        }
        #endregion
        #endregion

        #region ShowAllData
        /// <summary>
        /// Walks the chapter, section and drug tree in BPXDGDrugChapterMgr.aXDGDrugChapterList and
        /// adds one ListBox line per node, each built as "1: " + IDX + ": " + a resource label + ":
        /// " + the name; lbResultList is not cleared here, so lines add to what is already there.
        /// </summary>
        public static void AllDrug2LB(ListBox lbResultList, int iSource)
        {
            // With no chapter list loaded, nothing is added.
            if (BPXDGDrugChapterMgr.aXDGDrugChapterList == null) return;
            // 把章節顯示出來
            foreach (XDGDrugChapter aRow in BPXDGDrugChapterMgr.aXDGDrugChapterList)
            {
                // A negative iSource lists everything; with iSource 2 only chapters whose
                // XSource_IDX is 2 are shown, and a skipped chapter takes all its sections and
                // drugs with it.
                if (iSource >= 0) if (aRow.XSource_IDX != iSource) continue;
                WHelper.AddListBoxItem(ref lbResultList, "1: " + aRow.IDX.ToString() + ": " + ChineseMDS.RS_ChineseMDS.RS_Chapter + ": " + aRow.ChName, true);
                // 把類別顯示出來
                foreach (XDGDrugSection aSection in aRow.aDrugSection)
                {
                    WHelper.AddListBoxItem(ref lbResultList, "1: " + aSection.IDX.ToString() + ": " + ChineseMDS.RS_ChineseMDS.RS_Section + ": " + aSection.SeName, true);
                    if (iSource >= 0) if (aSection.XSource_IDX != iSource) continue;
                    // 把項目顯示出來
                    foreach (XDGDrug aDrug in aSection.aDrug)
                    {
                        // Drugs whose XSource_IDX differs from a non-negative iSource are left
                        // out.
                        if (iSource >= 0) if (aDrug.XSource_IDX != iSource) continue;
                        WHelper.AddListBoxItem(ref lbResultList, "1: " + aDrug.IDX.ToString() + ": " + ChineseMDS.RS_ChineseMDS.RS_Drug + ": " + aDrug.DgName, true);
                    }
                }
            }
        }
        #endregion

        #region 共用介面 - 查詢條件
        /// <summary>
        /// Opens the SaveQuery dialog and, only when it is confirmed, fills aQueryFilter and saves
        /// it either as a new row or under the IDX of an existing row with the same type and name;
        /// returns whether a save happened.
        /// </summary>
        public static bool SaveQueryFilter(string stype, string sname, string squery, string sAndOr, XQueryFilter aQueryFilter)
        {
            // sname and squery only fill the dialog; the values saved are the ones read back from
            // the dialog, which the user may have edited.
            SaveQuery aSaveQuery = new SaveQuery(sname, squery);
            // GetValueOrDefault turns a null dialog result into false, so closing the dialog
            // without confirming returns false and leaves aQueryFilter unchanged.
            if (aSaveQuery.ShowDialog().GetValueOrDefault())
            {
                aQueryFilter.QType = stype;
                aQueryFilter.QName = aSaveQuery.sName;
                aQueryFilter.QString = aSaveQuery.sQuery;
                aQueryFilter.AndOr = sAndOr;

                //查詢該名稱,是否有已經儲存過。
                XQueryFilter nDataRow = XQueryFilterMgr.FindByName(stype, aQueryFilter.QName);
                //判斷有無儲存
                if (nDataRow == null)
                {
                    //沒找到，新增
                    aQueryFilter.IDX = 0;
                    // XCurrent and XStatus are set only for a new row; when the name already
                    // exists, the values already on aQueryFilter are passed to Save as they are.
                    aQueryFilter.XCurrent = 1;
                    aQueryFilter.XStatus = 2;
                }
                else
                    aQueryFilter.IDX = nDataRow.IDX;

                // Save receives IDX 0 for a new name or the found row's IDX otherwise, so the name
                // lookup decides which case Save sees.
                XQueryFilterMgr.Save(aQueryFilter);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same as SaveQueryFilter without the dialog: the given sname and squery are used directly
        /// and the method always returns true.
        /// </summary>
        public static bool SaveQueryFilter2(string stype, string sname, string squery, string sAndOr, XQueryFilter aQueryFilter)
        {
            aQueryFilter.QType = stype;
            aQueryFilter.QName = sname;
            aQueryFilter.QString = squery;
            aQueryFilter.AndOr = sAndOr;

            //查詢該名稱,是否有已經儲存過。
            XQueryFilter nDataRow = XQueryFilterMgr.FindByName(stype, aQueryFilter.QName);
            //判斷有無儲存
            if (nDataRow == null)
            {
                //沒找到，新增
                aQueryFilter.IDX = 0;
                // As in SaveQueryFilter, only a new row gets XCurrent and XStatus set here.
                aQueryFilter.XCurrent = 1;
                aQueryFilter.XStatus = 2;
            }
            else
                aQueryFilter.IDX = nDataRow.IDX;

            XQueryFilterMgr.Save(aQueryFilter);
            return true;
        }
        #endregion
        #region 共用介面 - 查詢條件
        /// <summary>
        /// Loads the saved filters of one type, fills the combo box with one "IDX: QName" entry per
        /// filter in list order, and returns the list so a selection can be mapped back to its
        /// filter.
        /// </summary>
        public static ObservableCollection<XQueryFilter> ShowQueryFilterList(string sType, ComboBox cbQueryList)
        {
            ObservableCollection<XQueryFilter> aList = XQueryFilterMgr.ListByType(sType);

            // Clearing first means repeated calls replace the entries instead of appending
            // duplicates.
            cbQueryList.Items.Clear();
            //把所有清單展開
            foreach (XQueryFilter aRow in aList)
            {
                // The IDX at the start of each entry is what FindQueryFilter takes to get the row
                // back.
                WHelper.AddComboBoxItem(ref cbQueryList, aRow.IDX.ToString() + ": " + aRow.QName);
            }
            return aList;
        }
        /// <summary>
        /// Linear search by IDX over a list such as the one ShowQueryFilterList returns.
        /// </summary>
        public static XQueryFilter FindQueryFilter(ObservableCollection<XQueryFilter> aList, int IDX)
        {
            foreach (XQueryFilter aRow in aList)
            {
                // With duplicate IDX values the first row in list order wins.
                if (aRow.IDX == IDX) return aRow;
            }
            // No row with that IDX gives null, including for an empty list.
            return null;
        }
        #endregion
    }
}
