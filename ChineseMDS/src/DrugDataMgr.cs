/*
 * Lookups over a three-level drug hierarchy: chapters hold sections in aDrugSection, and sections
 * hold drugs in aDrug. The constructor aliases the shared chapter list from BPXDGDrugChapterMgr,
 * while XGetDrugChapterList swaps in a new collection that is filtered and sorted by iSeq. The
 * Find methods always walk the shared list, not that filtered copy, and they skip null child
 * lists. On a hit they store the chapter, section and drug on the path in the matching fields, so
 * callers can read the current selection after one call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;

namespace ChineseMDS
{
    public class LVDRUGLISTDATA
    {
        public string dgName { get; set; }
        public string dgChar { get; set; }
        public string dgOrgan { get; set; }
        public string dgWork { get; set; }
        public int IDX { get; set; }
    };

    public class DrugDataMgr
    {
        public ObservableCollection<Com.Torvilio.Drug_WCF.XDGDrugChapter> aXDGDrugChapterList;
        public Com.Torvilio.Drug_WCF.XDGDrugChapter aXDGDrugChapter = null;
        public Com.Torvilio.Drug_WCF.XDGDrugSection aXDGDrugSection = null;
        public Com.Torvilio.Drug_WCF.XDGDrug aXDGDrug = null;

        public DrugDataMgr() {
            this.aXDGDrugChapterList = WelnoLio.CoreBT.BPXDGDrugChapterMgr.aXDGDrugChapterList;
        }

        /// <summary>
        /// Builds the chapter list for a caller. With an empty XOwner and a negative iSource, every
        /// shared chapter is taken. Otherwise a chapter is kept when its XOwner equals a non-empty
        /// XOwner, or else when its XSource_IDX equals iSource. Example: XOwner "" and iSource 2
        /// keep only chapters whose XSource_IDX is 2.
        /// </summary>
        public ObservableCollection<Com.Torvilio.Drug_WCF.XDGDrugChapter> XGetDrugChapterList(string XOwner,int iSource) {
            List<Com.Torvilio.Drug_WCF.XDGDrugChapter> t = new List<Com.Torvilio.Drug_WCF.XDGDrugChapter>();
            if (String.IsNullOrEmpty(XOwner) && iSource < 0)
                t = WelnoLio.CoreBT.BPXDGDrugChapterMgr.aXDGDrugChapterList.ToList();
            else
                foreach (var o in WelnoLio.CoreBT.BPXDGDrugChapterMgr.aXDGDrugChapterList)
                {
                    if (!String.IsNullOrEmpty(XOwner) && o.XOwner == XOwner)
                        t.Add(o);
                    else if (o.XSource_IDX == iSource)
                        t.Add(o);
                }

            // OrderBy is stable, so chapters with equal iSeq keep their order from the shared
            // list.
            List<Com.Torvilio.Drug_WCF.XDGDrugChapter> x = t.OrderBy(o => o.iSeq).ToList();
            // A new collection replaces the field on each call, so anything bound to the previous
            // instance does not see the new result.
            aXDGDrugChapterList = new ObservableCollection<Com.Torvilio.Drug_WCF.XDGDrugChapter>();
            foreach (var o in x)
            {
                aXDGDrugChapterList.Add(o);
            }
            return aXDGDrugChapterList;
        }

        public Com.Torvilio.Drug_WCF.XDGDrugChapter FindDrugChapter(int IDX)
        {
            foreach (Com.Torvilio.Drug_WCF.XDGDrugChapter o in WelnoLio.CoreBT.BPXDGDrugChapterMgr.aXDGDrugChapterList)
            {
                if (o.IDX == IDX)
                {
                    aXDGDrugChapter = o;
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Sets aXDGDrugChapter and aXDGDrugSection but leaves aXDGDrug as it was.
        /// </summary>
        public Com.Torvilio.Drug_WCF.XDGDrugSection FindDrugSection(int IDX)
        {
            foreach (Com.Torvilio.Drug_WCF.XDGDrugChapter o in WelnoLio.CoreBT.BPXDGDrugChapterMgr.aXDGDrugChapterList)
            {
                if (o.aDrugSection == null) continue;
                foreach (Com.Torvilio.Drug_WCF.XDGDrugSection o1 in o.aDrugSection)
                {
                    if (o1.IDX == IDX)
                    {
                        aXDGDrugChapter = o;
                        aXDGDrugSection = o1;
                        return o1;
                    }
                }
            }
            return null;
        }

        public Com.Torvilio.Drug_WCF.XDGDrug FindDrug(int IDX)
        {
            foreach (Com.Torvilio.Drug_WCF.XDGDrugChapter o in WelnoLio.CoreBT.BPXDGDrugChapterMgr.aXDGDrugChapterList)
            {
                if (o.aDrugSection == null) continue;
                foreach (Com.Torvilio.Drug_WCF.XDGDrugSection o1 in o.aDrugSection)
                {
                    if (o1.aDrug == null) continue;
                    foreach (Com.Torvilio.Drug_WCF.XDGDrug o2 in o1.aDrug)
                    {
                        if (o2.IDX == IDX)
                        {
                            aXDGDrugChapter = o;
                            aXDGDrugSection = o1;
                            aXDGDrug = o2;
                            return o2;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Matches DgName ignoring case under the current culture and returns the first such drug
        /// in chapter, section and drug order. A later drug with the same name is never reached.
        /// </summary>
        public Com.Torvilio.Drug_WCF.XDGDrug FindDrugByName(string sName)
        {
            foreach (Com.Torvilio.Drug_WCF.XDGDrugChapter o in WelnoLio.CoreBT.BPXDGDrugChapterMgr.aXDGDrugChapterList)
            {
                if (o.aDrugSection == null) continue;
                foreach (Com.Torvilio.Drug_WCF.XDGDrugSection o1 in o.aDrugSection)
                {
                    if (o1.aDrug == null) continue;
                    foreach (Com.Torvilio.Drug_WCF.XDGDrug o2 in o1.aDrug)
                    {
                        if (o2.DgName.Equals(sName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            aXDGDrugChapter = o;
                            aXDGDrugSection = o1;
                            aXDGDrug = o2;
                            return o2;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Searches only the given drug's aDrugAssDrug list and, unlike the other lookups, records
        /// no selection. A null drug or a null list returns null.
        /// </summary>
        public Com.Torvilio.Drug_WCF.XDGDrugAssDrug oFindXDGDrugAssDrugByIDX(Com.Torvilio.Drug_WCF.XDGDrug aDrug, int idx)
        {
            if (aDrug == null || aDrug.aDrugAssDrug == null)
                return null;

            foreach (var o in aDrug.aDrugAssDrug)
            {
                if (o.IDX == idx) return o;
            }
            return null;
        }
    }
}
