/*
 * Runs TProgram of TagFile on a temporary folder. The tests cover the replace list, the tagging of
 * a text file with subject links (with and without the .bak backup), and the usage message when
 * arguments are missing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Com.Torvilio.XHelper;
using TagFile;
using Xunit;

namespace ChineseMD.Tests.TagFile
{
    // TProgram keeps its options in statics and writes to the console, so these tests run one at a time.
    [Collection("Console")]
    public class TagFileTests : IDisposable
    {
        private readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        /// <summary>
        /// The first line has the misspelling that Replace.lst corrects before tagging. The empty
        /// line must stay empty, and the third line is already tagged, so it must come out
        /// unchanged and not be tagged a second time.
        /// </summary>
        private readonly string[] original = { "Ginseng with Licorce", "", "<<Ginseng@DGDrug:1>> again" };
        private readonly string[] tagged = { "<<Ginseng@DGDrug:1>> with <<Licorice@DGDrug:2>>", "", "<<Ginseng@DGDrug:1>> again" };
        private readonly List<SubjectXX> subjects = new List<SubjectXX> { new SubjectXX("DGDrug", 1, "Ginseng"), new SubjectXX("DGDrug", 2, "Licorice") };

        public void Dispose()
        {
            // These statics outlive the test, so they are set back to the values that Prepare and
            // the backup tests expect.
            TProgram.aReplaceList = null;
            TProgram.fBackup = true;
            Directory.Delete(dir, true);
        }

        private string Prepare()
        {
            string replace = Path.Combine(dir, "Replace.lst");
            File.WriteAllLines(replace, new[] { "Licorce|Licorice" });
            // Fills TProgram.aReplaceList from the "old|new" lines, and TagProcess then applies
            // it.
            TProgram.ReadReplace(replace);
            string file = Path.Combine(dir, "cold.txt");
            File.WriteAllLines(file, original);
            return file;
        }

        [Fact]
        public void TagProcessRewritesTheFileAndKeepsTheOriginalAsBak()
        {
            string file = Prepare();

            TProgram.TagProcess("DGDrug", file, subjects);

            Assert.Equal(tagged, File.ReadAllLines(file));
            // With backup on, the tagged text replaces the file, and the untouched text is moved
            // to the .bak file.
            Assert.Equal(original, File.ReadAllLines(file + ".bak"));
        }

        [Fact]
        public void TagProcessWithoutBackupWritesNewFileAndLeavesTheOriginal()
        {
            string file = Prepare();
            TProgram.fBackup = false;

            TProgram.TagProcess("DGDrug", file, subjects);

            // With backup off, the output goes to a .new file beside the input, and no .bak is
            // made.
            Assert.Equal(tagged, File.ReadAllLines(file + ".new"));
            Assert.Equal(original, File.ReadAllLines(file));
            Assert.False(File.Exists(file + ".bak"));
        }

        [Fact]
        public void ReadReplaceSkipsLinesWithoutBarAndMissingFileLeavesNoList()
        {
            string replace = Path.Combine(dir, "Replace.lst");
            // A line without a bar is skipped. In " a | b |c", both parts are trimmed and the
            // third part is ignored, giving a>b.
            File.WriteAllLines(replace, new[] { "no pair here", " a | b |c", "x|y" });

            TProgram.ReadReplace(replace);
            Assert.Equal(new[] { "a>b", "x>y" }, TProgram.aReplaceList.ConvertAll(r => r.oldStr + ">" + r.newStr));

            TProgram.aReplaceList = null;
            // A missing file leaves the list null instead of empty, and ReplaceStr then returns
            // its input unchanged.
            TProgram.ReadReplace(Path.Combine(dir, "missing.lst"));
            Assert.Null(TProgram.aReplaceList);
            Assert.Equal("a b", TProgram.ReplaceStr("a b"));
        }

        [Fact]
        public void MainWithFewerThanThreeArgumentsPrintsUsage()
        {
            // Console output is captured to read the usage text, and it is restored in finally
            // even if Main throws, so later tests in the Console collection write to the real
            // console.
            TextWriter saved = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try
            {
                // Only two of the three required arguments are given.
                TProgram.Main(new[] { "DGDrug", dir });
            }
            finally { Console.SetOut(saved); }

            Assert.Contains("Usage: TagFile TagType InputDir fileSpec [/RF:ReplaceFile] [/NB]", output.ToString());
        }
    }
}
