/*
 * Static access to the cure records held by BPXMDCureMgr. GetAllCure aliases the shared list into
 * aXMDCureList, and FindMDCure searches that alias, so GetAllCure must run before FindMDCure.
 * GetCureByFilter reads the shared list directly and returns a new collection of the records whose
 * text fields match the filter. It therefore works without GetAllCure and never changes
 * aXMDCureList.
 */
using System;

using System.Collections.ObjectModel;

namespace ChineseMDS
{
    public class MDCureDataMgr
    {
        public static ObservableCollection<Com.Torvilio.Patient_WCF.XMDCure> aXMDCureList;
        public static string ServiceError = "";
        public static Com.Torvilio.Patient_WCF.XMDCure aXMDCure = null;

        public MDCureDataMgr()
        {
        }

        public static ObservableCollection<Com.Torvilio.Patient_WCF.XMDCure> GetAllCure()
        {
            aXMDCureList = WelnoLio.CoreBT.BPXMDCureMgr.aXMDCureList;
            return aXMDCureList;
        }

        /// <summary>
        /// Returns null when the shared list is null, which differs from the empty result returned
        /// when nothing matches. sFilter must not be null, because IndexOf is called on it. An
        /// iBegID above 0 drops records with a smaller IDX (iBegID 100 skips IDX 99). A current of
        /// 0 or more keeps only records whose XCurrent equals it, and negative values turn these
        /// filters off.
        /// </summary>
        public static ObservableCollection<Com.Torvilio.Patient_WCF.XMDCure> GetCureByFilter(int iBegID, string sFilter, int current) {
            if (WelnoLio.CoreBT.BPXMDCureMgr.aXMDCureList == null) return null;
            ObservableCollection<Com.Torvilio.Patient_WCF.XMDCure> aXMDCureListT = new ObservableCollection<Com.Torvilio.Patient_WCF.XMDCure>();

            // A filter containing '|' is split only on '|', and each field is passed to
            // XStr.StrOrMatch. Otherwise the filter is split on '%' and ',', and each field is
            // passed to XStr.StrAndMatch. Example: "a|b,c" gives the pieces "a" and "b,c", while
            // "a,b%c" gives "a", "b" and "c".
            if (sFilter.IndexOf("|") >= 0) {
                var j = sFilter.Split('|');
                foreach (var o in WelnoLio.CoreBT.BPXMDCureMgr.aXMDCureList) {
                    if (iBegID > 0 && o.IDX < iBegID) continue;                    
                    if (current >= 0 && o.XCurrent != current) continue;
                    // Fields are tried in a fixed order, and bFind stops the chain after the first
                    // match, so a record is added at most once even when several fields match.
                    bool bFind = false;
                    if (XStr.StrOrMatch(o.MainApply, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.History, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.PhysicalExam, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.Tongue, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.Pulse, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.Allergy, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.ChemCheck, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.Symptom, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.CurePlan, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.CurrentHandle, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.ChineseMDDiag, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.WesternMDDiag, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.CureMethod, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.Drug, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.Future, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrOrMatch(o.Note, j)) { aXMDCureListT.Add(o); bFind = true; }
                }

            } else {
                char[] aC = { '%', ',' };
                var j = sFilter.Split(aC);
                foreach (var o in WelnoLio.CoreBT.BPXMDCureMgr.aXMDCureList)
                {
                    if (iBegID > 0 && o.IDX < iBegID) continue;
                    if (current >= 0 && o.XCurrent != current) continue;
                    // Same field order and single-add rule as the '|' branch.
                    bool bFind = false;
                    if (XStr.StrAndMatch(o.MainApply, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.History, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.PhysicalExam, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.Tongue, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.Pulse, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.Allergy, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.ChemCheck, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.Symptom, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.CurePlan, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.CurrentHandle, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.ChineseMDDiag, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.WesternMDDiag, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.CureMethod, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.Drug, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.Future, j)) { aXMDCureListT.Add(o); bFind = true; }
                    if (!bFind && XStr.StrAndMatch(o.Note, j)) { aXMDCureListT.Add(o); bFind = true; }
                }

            }

            return aXMDCureListT;
        }

        /// <summary>
        /// Throws NullReferenceException if GetAllCure has not yet set aXMDCureList.
        /// </summary>
        public static Com.Torvilio.Patient_WCF.XMDCure FindMDCure(int IDX)
        {
            foreach (Com.Torvilio.Patient_WCF.XMDCure o in aXMDCureList)
            {
                if (o.IDX == IDX)
                {
                    aXMDCure = o;
                    return o;
                }
            }
            return null;
        }

    }
}
