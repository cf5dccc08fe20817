/*
 * Tests the Copy, ResetIdxAll and Merge helpers on a three-level drug tree of chapter, sections
 * and drugs. Chapter builds a new tree on each call, so no test sees changes made by another. The
 * tests check which IDX, source and parent fields survive a copy, whether children are new
 * objects, and how merges combine child lists without mixing the lists of their items.
 */
using System.Collections.ObjectModel;
using Com.Torvilio.Drug_WCF;
using Xunit;

namespace ChineseMD.Tests.CoreVM
{
    public class CopyTests
    {
        /// <summary>
        /// The tree is linked through parent IDs: chapter 10, then section 20 with parent 10, then
        /// drug 30 with parent 20.
        /// </summary>
        static XDGDrugChapter Chapter()
        {
            var section = new XDGDrugSection { IDX = 20, XParent_IDX = 10, SeSection = "1", SeName = "Tonics", aDrug = new ObservableCollection<XDGDrug>() };
            section.aDrug.Add(new XDGDrug { IDX = 30, XParent_IDX = 20, DgName = "Ginseng" });
            var chapter = new XDGDrugChapter { IDX = 10, XSource_IDX = 4, ChChapter = "I", ChName = "Herbs", iSeq = 3, aDrugSection = new ObservableCollection<XDGDrugSection>() };
            chapter.aDrugSection.Add(section);
            return chapter;
        }

        [Fact]
        public void CopyWithIdxAndChildrenCopiesTheWholeTree()
        {
            XDGDrugChapter a = Chapter();

            // With both flags true, Copy keeps every IDX, the source IDX and the creation time,
            // and rebuilds the children.
            XDGDrugChapter x = XDGDrugChapter.Copy(a, true, true);

            Assert.NotSame(a, x);
            Assert.Equal((10, 4, "I", "Herbs", 3, a.XCreateTime), (x.IDX, x.XSource_IDX, x.ChChapter, x.ChName, x.iSeq, x.XCreateTime));
            XDGDrugSection s = Assert.Single(x.aDrugSection);
            // The section is a new object with the same values, so the copy does not share
            // children with the original.
            Assert.NotSame(a.aDrugSection[0], s);
            Assert.Equal((20, "Tonics"), (s.IDX, s.SeName));
            XDGDrug d = Assert.Single(s.aDrug);
            Assert.Equal((30, 20, "Ginseng"), (d.IDX, d.XParent_IDX, d.DgName));
        }

        [Fact]
        public void CopyWithoutIdxOrChildrenLeavesThemOutAndStampsTheSource()
        {
            // With both flags false, IDX is cleared to 0, children are left null, and the extra
            // argument 99 becomes XSource_IDX.
            XDGDrugChapter x = XDGDrugChapter.Copy(Chapter(), false, false, 99);

            Assert.Equal((0, 99, "Herbs"), (x.IDX, x.XSource_IDX, x.ChName));
            Assert.Null(x.aDrugSection);

            // With children but no IDX, the drug's IDX becomes 0 while its XParent_IDX stays 20,
            // so parent links are not cleared with the IDs.
            XDGDrugChapter y = XDGDrugChapter.Copy(Chapter(), false, true);
            Assert.Equal(0, y.aDrugSection[0].aDrug[0].IDX);
            Assert.Equal(20, y.aDrugSection[0].aDrug[0].XParent_IDX);
        }

        [Fact]
        public void ResetIdxAllClearsEveryIdxInTheTree()
        {
            var list = new ObservableCollection<XDGDrugChapter> { Chapter(), Chapter() };

            // Every IDX at all three levels becomes -1 in each chapter of the list. Other fields,
            // such as the drug name, are left as they were.
            XDGDrugChapter.ResetIdxAll(list);

            foreach (XDGDrugChapter c in list)
            {
                Assert.Equal(-1, c.IDX);
                Assert.Equal(-1, c.aDrugSection[0].IDX);
                Assert.Equal(-1, c.aDrugSection[0].aDrug[0].IDX);
                Assert.Equal("Ginseng", c.aDrugSection[0].aDrug[0].DgName);
            }
        }

        [Fact]
        public void MergeKeepsTheSourcesEntriesWhereTheTargetHasNoList()
        {
            var usage = new XDGDgUsage { IDX = 40 };
            var x = new XDGDrug { DgName = "Ginseng" };

            // When the target has no usage list, Merge takes the source's entries as they are. The
            // test requires the very same usage object, not a copy.
            XDGDrug.Merge(x, new XDGDrug { DgName = "Ginseng", aDgUsage = new ObservableCollection<XDGDgUsage> { usage } });

            Assert.Same(usage, Assert.Single(x.aDgUsage));
        }

        [Fact]
        public void MergeOfSameNamedDrugsKeepsEachAssociatedDrugsNotesApart()
        {
            var n0 = new XDGDaNote();
            var ad0 = new XDGDrugAssDrug { aDaNote = new ObservableCollection<XDGDaNote> { n0 } };
            var ad1 = new XDGDrugAssDrug { aDaNote = new ObservableCollection<XDGDaNote> { new XDGDaNote() } };
            var x = new XDGDrug { DgName = "Ginseng", aDrugAssDrug = new ObservableCollection<XDGDrugAssDrug> { ad0 } };

            // The associated-drug lists are appended in order: target first, then source. The
            // source entry's note must not be merged into ad0's notes.
            XDGDrug.Merge(x, new XDGDrug { DgName = "Ginseng", aDrugAssDrug = new ObservableCollection<XDGDrugAssDrug> { ad1 } });

            Assert.Equal(new[] { ad0, ad1 }, x.aDrugAssDrug);
            Assert.Same(n0, Assert.Single(ad0.aDaNote));
        }

        [Fact]
        public void SectionListMergeKeepsEachSectionsCharacteristicsApart()
        {
            var c0 = new XDGDgSeCharacter();
            var s0 = new XDGDrugSection { aDgSeCharacter = new ObservableCollection<XDGDgSeCharacter> { c0 } };
            var s1 = new XDGDrugSection { aDgSeCharacter = new ObservableCollection<XDGDgSeCharacter> { new XDGDgSeCharacter() } };
            var xList = new ObservableCollection<XDGDrugSection> { s0 };

            // Section lists merge the same way. s1 is appended after s0, and s0 keeps only its own
            // characteristic.
            XDGDrugSection.Merge(xList, new ObservableCollection<XDGDrugSection> { s1 });

            Assert.Equal(new[] { s0, s1 }, xList);
            Assert.Same(c0, Assert.Single(s0.aDgSeCharacter));
        }
    }
}
