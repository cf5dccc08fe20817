/*
 * Checks the lookups by IDX that BPXACAcuPointEachChapterMgr and BPXDGSongChapterMgr make over
 * their static chapter lists: chapters directly, and sections, points and summaries nested below
 * them. Each test replaces the static list, so the results depend only on the chapters built in
 * that test.
 */
using System.Collections.ObjectModel;
using Com.Torvilio.Acupuncture_WCF;
using Com.Torvilio.Song_WCF;
using WelnoLio.CoreBT;
using Xunit;

namespace ChineseMD.Tests.CoreBT
{
    /// <summary>
    /// The managers' chapter lists are static, so this class shares the CoreBT collection and never
    /// runs alongside the store tests.
    /// </summary>
    [Collection("CoreBT")]
    public class FindTests
    {
        [Fact]
        public void PointEachFindsChapterSectionAndPointAcrossChapters()
        {
            var point = new XACAcuPointEachPoint { IDX = 30, PEPName = "Hegu" };
            var sub = new XACAcuPointEachSubSection { IDX = 25, aAcuPointEachPoint = new ObservableCollection<XACAcuPointEachPoint> { point } };
            var section = new XACAcuPointEachSection { IDX = 20, aAcuPointEachSubSection = new ObservableCollection<XACAcuPointEachSubSection> { sub } };
            // This chapter has no sections and comes first, so every lookup must step past it to
            // reach the chapter with IDX 2.
            var empty = new XACAcuPointEachChapter { IDX = 1 };
            var chapter = new XACAcuPointEachChapter { IDX = 2, aAcuPointEachSection = new ObservableCollection<XACAcuPointEachSection> { section } };
            BPXACAcuPointEachChapterMgr.aXACAcuPointEachChapterList = new ObservableCollection<XACAcuPointEachChapter> { empty, chapter };

            Assert.Same(chapter, BPXACAcuPointEachChapterMgr.Find(2));
            Assert.Same(section, BPXACAcuPointEachChapterMgr.FindSection(20));
            Assert.Same(point, BPXACAcuPointEachChapterMgr.FindPoint(30));
            // IDX 30 belongs only to a point and IDX 20 only to a section, so a lookup at one
            // level does not match an IDX from another.
            Assert.Null(BPXACAcuPointEachChapterMgr.FindSection(30));
            Assert.Null(BPXACAcuPointEachChapterMgr.FindPoint(20));

            // With an empty list, Find gives null rather than failing.
            BPXACAcuPointEachChapterMgr.aXACAcuPointEachChapterList = new ObservableCollection<XACAcuPointEachChapter>();
            Assert.Null(BPXACAcuPointEachChapterMgr.Find(2));
        }

        [Fact]
        public void SongSummaryIsFoundInAChapterWithoutDrugs()
        {
            var summary = new XDGSongSummary { IDX = 5, SummarySong_Value = "cold" };
            // This chapter has a drug collection but no summary list set, and the summary sits in
            // the second chapter, so FindSummary must go on past a chapter that has nothing to
            // offer it.
            var withDrugsOnly = new XDGSongChapter { IDX = 1, aSongDrug = new ObservableCollection<XDGSongDrug>() };
            var withSummary = new XDGSongChapter { IDX = 2, aSongSummary = new ObservableCollection<XDGSongSummary> { summary } };
            BPXDGSongChapterMgr.aXDGSongChapterList = new ObservableCollection<XDGSongChapter> { withDrugsOnly, withSummary };

            Assert.Same(summary, BPXDGSongChapterMgr.FindSummary(5));
        }
    }
}
