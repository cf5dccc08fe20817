/*
 * Builds an observable copy of the chapter list held statically by BPXDGDrugPairChapterMgr, sorted
 * by iSeq, then finds chapters, sections or drug pairs by IDX across the chapter → section → pair
 * hierarchy. Each successful lookup stores the items it passed through in the public aXDGDrugPair*
 * fields, so callers can read the containing chapter and section after finding a section or pair.
 * Init must run before any Find method, because they iterate aXDGDrugPairChapterList, which stays
 * null until then. A failed lookup returns null and leaves those fields unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;


using System.Collections.ObjectModel;


using WelnoLio.CoreBT;



namespace ChineseMDS
{
    public class PairDataMgr
    {
        public static string ServiceError;

        /// <summary>
        /// Chapters in ascending iSeq order, rebuilt by Init.
        /// </summary>
        public ObservableCollection<Com.Torvilio.Pair_WCF.XDGDrugPairChapter> aXDGDrugPairChapterList;

        /// <summary>
        /// Current selection written by the Find methods; each method writes only the levels it
        /// walks, so a chapter lookup leaves the section and pair as they were.
        /// </summary>
        public Com.Torvilio.Pair_WCF.XDGDrugPairChapter aXDGDrugPairChapter = null;
        public Com.Torvilio.Pair_WCF.XDGDrugPairSection aXDGDrugPairSection = null;
        public Com.Torvilio.Pair_WCF.XDGDrugPair aXDGDrugPair = null;

        public PairDataMgr()
        {
        }

        public void Init()
        {
            List<Com.Torvilio.Pair_WCF.XDGDrugPairChapter> wList = new List<Com.Torvilio.Pair_WCF.XDGDrugPairChapter>();
            wList = BPXDGDrugPairChapterMgr.aXDGDrugPairChapterList.ToList();

            // OrderBy is a stable sort, so chapters with equal iSeq keep their source order.
            List<Com.Torvilio.Pair_WCF.XDGDrugPairChapter> sList = wList.OrderBy(o => o.iSeq).ToList<Com.Torvilio.Pair_WCF.XDGDrugPairChapter>();

            // Init replaces the collection rather than clearing it, so anything still holding the
            // previous instance keeps the old chapters.
            this.aXDGDrugPairChapterList = new ObservableCollection<Com.Torvilio.Pair_WCF.XDGDrugPairChapter>();
            foreach (Com.Torvilio.Pair_WCF.XDGDrugPairChapter myChapter in sList)
            {
                this.aXDGDrugPairChapterList.Add(myChapter);
            }
        }

        //依IDX 找 DrugPair Chapter
        public Com.Torvilio.Pair_WCF.XDGDrugPairChapter FindDrugPairChapter(int IDX)
        {
            // The first chapter with a matching IDX wins; later duplicates are never returned.
            foreach (Com.Torvilio.Pair_WCF.XDGDrugPairChapter tChapter in this.aXDGDrugPairChapterList)
            {
                if (tChapter.IDX == IDX)
                {
                    aXDGDrugPairChapter = tChapter;
                    return tChapter;
                }
            }

            return null;
        }

        // 依IDX找到DrugPair Section
        public Com.Torvilio.Pair_WCF.XDGDrugPairSection FindDrugPairSection(int IDX)
        {
            foreach (Com.Torvilio.Pair_WCF.XDGDrugPairChapter tChapter in this.aXDGDrugPairChapterList)
            {
                // Chapters without sections are skipped, so a null section list does not throw.
                if (tChapter.aDrugPairSection == null) continue;

                foreach (Com.Torvilio.Pair_WCF.XDGDrugPairSection tSection in tChapter.aDrugPairSection)
                {
                    if (tSection.IDX == IDX)
                    {
                        // Both parents are recorded; aXDGDrugPair is not touched.
                        aXDGDrugPairChapter = tChapter;
                        aXDGDrugPairSection = tSection;
                        return tSection;
                    }
                }
            }
            return null;
        }

        // 依IDX找到DrugPair
        public Com.Torvilio.Pair_WCF.XDGDrugPair FindDrugPair(int IDX)
        {
            foreach (Com.Torvilio.Pair_WCF.XDGDrugPairChapter tChapter in this.aXDGDrugPairChapterList)
            {
                if (tChapter.aDrugPairSection == null) continue;

                foreach (Com.Torvilio.Pair_WCF.XDGDrugPairSection tSection in tChapter.aDrugPairSection)
                {
                    if (tSection.aDrugPair == null) continue;

                    // The search runs chapter by chapter, then section by section, and the first
                    // pair with a matching IDX wins.
                    foreach (Com.Torvilio.Pair_WCF.XDGDrugPair tDrugPair in tSection.aDrugPair)
                    {
                        if (tDrugPair.IDX == IDX)
                        {
                            aXDGDrugPairChapter = tChapter;
                            aXDGDrugPairSection = tSection;
                            aXDGDrugPair = tDrugPair;
                            return tDrugPair;
                        }
                    }
                }
            }
            return null;
        }
    }
}
