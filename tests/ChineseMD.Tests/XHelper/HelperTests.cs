/*
 * Checks the Helper text routines in XHelper: SetLink, which wraps subject names in
 * <<name@type:id>> tags, and RemoveLink, which turns them back. It also checks the quote doubling
 * of MakeGoodSqlValue and the file round trip of SubjectXX.
 */
using System.Collections.Generic;
using System.IO;
using Com.Torvilio.XHelper;
using Xunit;

namespace ChineseMD.Tests.XHelper
{
    public class HelperTests
    {
        [Fact]
        public void SetLinkTagsEachSubjectOnceAndRemoveLinkTurnsTagsBackToText()
        {
            // "Ginseng" stands inside the longer "Red Ginseng": the placeholders keep an expanded
            // value from being tagged again.
            var subjects = new List<SubjectXX>
            {
                new SubjectXX("Dx", 7, "Red Ginseng"),
                new SubjectXX("Dx", 3, "Ginseng"),
                new SubjectXX("Dx", 9, "Licorice"),
            };
            string line = "Red Ginseng with Licorice";

            // SetLink returns the tagged text and also writes it back through ref, as the next
            // assertion checks.
            string tagged = Helper.SetLink(ref line, subjects);

            Assert.Equal("<<Red Ginseng@Dx:7>> with <<Licorice@Dx:9>>", tagged);
            Assert.Equal(tagged, line);
            // RemoveLink reverses SetLink here, giving back the original line.
            Assert.Equal("Red Ginseng with Licorice", Helper.RemoveLink(ref line));
        }

        [Fact]
        public void SetLinkGivesAShorterSubjectItsOwnTagBesideALongerOneHoldingIt()
        {
            // The longer name is listed first. The standalone "Ginseng" must still get its own tag
            // with id 3, while the one inside "Red Ginseng" stays part of the tag with id 7.
            var subjects = new List<SubjectXX> { new SubjectXX("Dx", 7, "Red Ginseng"), new SubjectXX("Dx", 3, "Ginseng") };
            string line = "Red Ginseng and Ginseng";

            Assert.Equal("<<Red Ginseng@Dx:7>> and <<Ginseng@Dx:3>>", Helper.SetLink(ref line, subjects));
        }

        [Fact]
        public void RemoveLinkKeepsUnclosedAndUntaggedBrackets()
        {
            string s = "a <<b>> c <<d@Dx:1>> e << f";
            // "<<b>>" has no @ and is kept. "<< f" is never closed and is kept. Only the full tag
            // "<<d@Dx:1>>" is reduced to its name, d.
            Assert.Equal("a <<b>> c d e << f", Helper.RemoveLink(ref s));
        }

        [Fact]
        public void MakeGoodSqlValueDoublesQuotes()
        {
            // Each single quote is doubled, so O'Brien's becomes O''Brien''s. A null gives an
            // empty string.
            Assert.Equal("O''Brien''s", Helper.MakeGoodSqlValue("O'Brien's"));
            Assert.Equal("", Helper.MakeGoodSqlValue(null));
        }

        [Fact]
        public void SubjectListSurvivesSaveAndReadAndMissingFileGivesNull()
        {
            string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var subjects = new List<SubjectXX> { new SubjectXX("Dx", 7, "Ginseng"), new SubjectXX("Px", 2, "Four Gentlemen") };
            try
            {
                SubjectXX.SaveFile(file, subjects);
                List<SubjectXX> read = SubjectXX.ReadFile(file);

                // Subjects are compared by their ToStr text, so type, id and name must all survive
                // SaveFile and ReadFile in order.
                Assert.Equal(subjects.ConvertAll(x => x.ToStr()), read.ConvertAll(x => x.ToStr()));
            }
            finally { File.Delete(file); }
            // Once the file is deleted, ReadFile gives null rather than throwing or returning an
            // empty list.
            Assert.Null(SubjectXX.ReadFile(file));
        }
    }
}
