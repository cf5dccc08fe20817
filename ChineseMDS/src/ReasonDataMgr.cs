/*
 * Keeps a copy of the shared XDGDrugReasonChapter list ordered by IDX and looks up chapters, or
 * the drugs under them in aDrugReasonDrug, by IDX. Init must run first; before it runs,
 * aXDGDrugReasonChapterList is null and both Find methods throw in their foreach. A hit stores the
 * chapter as the current selection, and FindDrugReasonDrug also stores the drug.
 */
using System.Collections.Generic;
using System.Linq;

using System.Collections.ObjectModel;

namespace ChineseMDS
{
    public class ReasonDataMgr
    {
        public ObservableCollection<Com.Torvilio.Reason_WCF.XDGDrugReasonChapter> aXDGDrugReasonChapterList;
        public Com.Torvilio.Reason_WCF.XDGDrugReasonChapter aXDGDrugReasonChapter = null;
        public Com.Torvilio.Reason_WCF.XDGDrugReasonDrug aXDGDrugReasonDrug = null;
                
        public ReasonDataMgr()
        {
        }

        public void Init() {
            List<Com.Torvilio.Reason_WCF.XDGDrugReasonChapter> t = new List<Com.Torvilio.Reason_WCF.XDGDrugReasonChapter>();
            // Copying to a List before sorting leaves the order of the shared collection
            // untouched. The new collection then replaces the field, so bindings to an earlier
            // instance do not see it.
            t = WelnoLio.CoreBT.BPXDGDrugReasonChapterMgr.aXDGDrugReasonChapterList.ToList();

            List<Com.Torvilio.Reason_WCF.XDGDrugReasonChapter> s = t.OrderBy(o => o.IDX).ToList();

            aXDGDrugReasonChapterList = new ObservableCollection<Com.Torvilio.Reason_WCF.XDGDrugReasonChapter>();
            foreach (var o in s)
            {
                aXDGDrugReasonChapterList.Add(o);
            }
        }

        public Com.Torvilio.Reason_WCF.XDGDrugReasonChapter FindDrugReasonChapter(int IDX)
        {
            foreach (Com.Torvilio.Reason_WCF.XDGDrugReasonChapter o in aXDGDrugReasonChapterList)
            {
                if (o.IDX == IDX)
                {
                    aXDGDrugReasonChapter = o;
                    return o;
                }
            }
            return null;
        }

        public Com.Torvilio.Reason_WCF.XDGDrugReasonDrug FindDrugReasonDrug(int IDX)
        {
            foreach (Com.Torvilio.Reason_WCF.XDGDrugReasonChapter o in aXDGDrugReasonChapterList)
            {
                if (o.aDrugReasonDrug == null) continue;
                foreach (Com.Torvilio.Reason_WCF.XDGDrugReasonDrug o1 in o.aDrugReasonDrug)
                {
                    if (o1.IDX == IDX)
                    {
                        aXDGDrugReasonChapter = o;
                        aXDGDrugReasonDrug = o1;
                        return o1;
                    }
                }
            }
            return null;
        }
    }
}
