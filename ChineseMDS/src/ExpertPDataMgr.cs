/*
 * Holds a sorted copy of the shared XDGExpertPChapter list and looks up chapters, sections
 * (aExpertPSection) and subsections (aExpertPSubSection) by IDX. Init must run first: until it
 * does, aXDGExpertPChapterList is null and every Find method returns null rather than throwing. A
 * hit stores each level on the path in the matching selection field.
 */
using System.Collections.Generic;
using System.Linq;

using System.Collections.ObjectModel;

namespace ChineseMDS
{
    public class ExpertPDataMgr
    {
        public ObservableCollection<Com.Torvilio.ExpertP_WCF.XDGExpertPChapter> aXDGExpertPChapterList;
        public string ServiceError = "";
        public Com.Torvilio.ExpertP_WCF.XDGExpertPChapter aXDGExpertPChapter = null;
        public Com.Torvilio.ExpertP_WCF.XDGExpertPSection aXDGExpertPSection = null;
        public Com.Torvilio.ExpertP_WCF.XDGExpertPSubSection aXDGExpertPSubSection = null;
        public int iShowMode = 0;

        public ExpertPDataMgr()
        {
        }

        public void Init() {
            List<Com.Torvilio.ExpertP_WCF.XDGExpertPChapter> t= new List<Com.Torvilio.ExpertP_WCF.XDGExpertPChapter>();
            // The new List made above is replaced here by a copy of the shared list, so sorting
            // does not reorder the shared collection.
            t = WelnoLio.CoreBT.BPXDGExpertPChapterMgr.aXDGExpertPChapterList.ToList();

            // ChChapter is compared as a number, so "10" sorts after "9" instead of before "2".
            // int.Parse throws FormatException if any ChChapter is not an integer string, and Init
            // then leaves aXDGExpertPChapterList as it was.
            List<Com.Torvilio.ExpertP_WCF.XDGExpertPChapter> s = t.OrderBy(o => int.Parse(o.ChChapter)).ToList();

            aXDGExpertPChapterList = new ObservableCollection<Com.Torvilio.ExpertP_WCF.XDGExpertPChapter>();
            foreach (var o in s)
            {
                aXDGExpertPChapterList.Add(o);
            }
        }

        public Com.Torvilio.ExpertP_WCF.XDGExpertPChapter FindExpertPChapter(int IDX)
        {
            if (aXDGExpertPChapterList == null) return null;
            foreach (Com.Torvilio.ExpertP_WCF.XDGExpertPChapter o in aXDGExpertPChapterList)
            {
                if (o.IDX == IDX)
                {
                    aXDGExpertPChapter = o;
                    return o;
                }
            }
            return null;
        }

        public Com.Torvilio.ExpertP_WCF.XDGExpertPSection FindExpertPSection(int IDX)
        {
            if (aXDGExpertPChapterList == null) return null;

            foreach (Com.Torvilio.ExpertP_WCF.XDGExpertPChapter o in aXDGExpertPChapterList)
            {
                if (o.aExpertPSection == null) continue;
                foreach (Com.Torvilio.ExpertP_WCF.XDGExpertPSection o1 in o.aExpertPSection)
                {
                    if (o1.IDX == IDX)
                    {
                        aXDGExpertPChapter = o;
                        aXDGExpertPSection = o1;
                        return o1;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same walk as FindExpertPSection, one level deeper. A section with no subsection list is
        /// skipped.
        /// </summary>
        public Com.Torvilio.ExpertP_WCF.XDGExpertPSubSection FindExpertPSubSection(int IDX)
        {
            if (aXDGExpertPChapterList == null) return null;

            foreach (Com.Torvilio.ExpertP_WCF.XDGExpertPChapter o in aXDGExpertPChapterList)
            {
                if (o.aExpertPSection == null) continue;
                foreach (Com.Torvilio.ExpertP_WCF.XDGExpertPSection o1 in o.aExpertPSection)
                {
                    if (o1.aExpertPSubSection == null)
                        continue;
                    foreach (Com.Torvilio.ExpertP_WCF.XDGExpertPSubSection o2 in o1.aExpertPSubSection)
                    {
                        if (o2.IDX == IDX)
                        {
                            aXDGExpertPChapter = o;
                            aXDGExpertPSection = o1;
                            aXDGExpertPSubSection = o2;
                            return o2;
                        }
                    }
                }
            }
            return null;
        }
    }
}
