/*
 * Checks that the file-backed entity managers keep records across a reopen of the store, that IDX
 * numbering resumes after a reopen, and that JSON export and import round-trip between stores.
 * Each test calls Start with a store name, inherited from StoreTest, before it uses the static
 * BP…Mgr lists. Calling Start again with the same name is how a test reopens that store, so each
 * later assertion reads back what was persisted. A few tests also cover drug import with map files
 * in the working directory, saved query filters and the log manager.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using Com.Torvilio.Drug_WCF;
using Com.Torvilio.Patient_WCF;
using Com.Torvilio.User_WCF;
using WelnoLio.CoreBT;
using WelnoLio.CoreBT.XLog;
using Xunit;

namespace ChineseMD.Tests.CoreBT
{
    public class StoreTests : StoreTest
    {
        [Fact]
        public void SavedRecordIsReloadedAfterReopenAndRemoveTakesItOut()
        {
            string dir = Start("store");
            Assert.True(File.Exists(Path.Combine(dir, "D_Test-T.dat")));
            Assert.True(File.Exists(Path.Combine(dir, "D_Test-B.dat")));
            // A fresh store is expected to create both data files and to begin with no patients.
            Assert.Empty(BPXMDPatientMgr.aXMDPatientList);

            int idx = BPXMDPatientMgr.Save(new XMDPatient { Name = "Li", Phone = "123" });
            // Reopening the same store must bring the record back with the IDX that Save returned,
            // so the number is stored and not reassigned on load.
            Start("store");
            XMDPatient p = Assert.Single(BPXMDPatientMgr.aXMDPatientList);
            Assert.Equal((idx, "Li", "123"), (p.IDX, p.Name, p.Phone));

            // The record only counts as removed if it stays gone after the next reopen.
            BPXMDPatientMgr.Delete(idx, true);
            Start("store");
            Assert.Empty(BPXMDPatientMgr.aXMDPatientList);
        }

        [Fact]
        public void IdxNumbersGoOnAfterReopen()
        {
            Start("store");
            // In an empty store the first IDX is 1.
            Assert.Equal(1, BPXMDPatientMgr.Save(new XMDPatient { Name = "A" }));
            Assert.Equal(2, BPXMDPatientMgr.Save(new XMDPatient { Name = "B" }));
            Start("store");
            // The third save returns 3 after a reopen, so numbering resumes from the stored
            // records instead of starting again at 1.
            Assert.Equal(3, BPXMDPatientMgr.Save(new XMDPatient { Name = "C" }));
        }

        [Fact]
        public void UsersAndSuggestionsAreKeptApart()
        {
            Start("store");
            // Users and suggestions go into the same store, and after the reopen each list must
            // hold only its own record.
            BPXMDUserMgr.Save(new XMDUser { UserID = "doc" });
            BPXMDSuggestionMgr.Save(new XMDSuggestion { Subject = "more herbs" });
            Start("store");
            Assert.Equal("doc", Assert.Single(BPXMDUserMgr.aXMDUserList).UserID);
            Assert.Equal("more herbs", Assert.Single(BPXMDSuggestionMgr.aXMDSuggestionList).Subject);
        }

        [Fact]
        public void JsonExportLoadsIntoANewStore()
        {
            Start("a");
            BPXMDPatientMgr.Save(new XMDPatient { Name = "Li" });
            BPXMDDoctorMgr.Save(new XMDDoctor { Name = "Wang" });
            BPXDGDrugChapterMgr.Save(new XDGDrugChapter { ChName = "Herbs", aDrugSection = new ObservableCollection<XDGDrugSection> {
                new XDGDrugSection { SeName = "Warm", aDrug = new ObservableCollection<XDGDrug> { new XDGDrug { DgName = "Ginger" }, new XDGDrug { DgName = "Cinnamon" } } } } });
            // The drug import test below writes this map into the working directory. Asserting it
            // is absent here keeps the chapter import in this test free of any section mapping.
            Assert.False(File.Exists("DrugSectionMap.txt"));
            string json = Path.Combine(Root, "json");
            BPAppMgr.SaveAll2JsonFile(json);

            Start("b");
            BPAppMgr.LoadJsonFile2All(json);
            BPAppMgr.SaveAll();
            Start("b");
            Assert.Equal("Li", Assert.Single(BPXMDPatientMgr.aXMDPatientList).Name);
            Assert.Equal("Wang", Assert.Single(BPXMDDoctorMgr.aXMDDoctorList).Name);
            // The round trip is expected to leave two chapters named Herbs. The next assertion
            // checks only the first of them, which must carry the single Warm section with its
            // drugs in their original order.
            Assert.Equal(2, BPXDGDrugChapterMgr.aXDGDrugChapterList.Count(c => c.ChName == "Herbs"));
            XDGDrugSection se = Assert.Single(BPXDGDrugChapterMgr.aXDGDrugChapterList.First(c => c.ChName == "Herbs").aDrugSection);
            Assert.Equal("Warm", se.SeName);
            Assert.Equal(new[] { "Ginger", "Cinnamon" }, se.aDrug.Select(d => d.DgName));

            Start("c");
            // The type name is matched only in its upper-case form. Both the mixed-case name and
            // the unknown name load nothing and throw nothing.
            BPAppMgr.LoadJsonFile(json, "MDPatient", "MDPatient.json");
            BPAppMgr.LoadJsonFile(json, "NOSUCHTYPE", "MDPatient.json");
            Assert.Empty(BPXMDPatientMgr.aXMDPatientList);
            BPAppMgr.LoadJsonFile(json, "MDPATIENT", "MDPatient.json");
            Assert.Equal("Li", Assert.Single(BPXMDPatientMgr.aXMDPatientList).Name);
            // Loading a single file fills only its own list, so doctors stay empty.
            Assert.Empty(BPXMDDoctorMgr.aXMDDoctorList);
        }

        [Fact]
        public void DrugImportKeepsStarredChapterWhoseMappedSectionOnlyItHas()
        {
            string json = Path.Combine(Root, "DGDrugChapter.json");
            File.WriteAllText(json, "[{\"IDX\":10,\"XSource_IDX\":1,\"ChName\":\"Herbs\",\"aDrugSection\":[{\"SeName\":\"Warm\",\"aDrug\":[{\"DgName\":\"Ginger\"}]}]},"
                + "{\"IDX\":11,\"XSource_IDX\":1,\"ChName\":\"Extra\",\"aDrugSection\":[{\"SeName\":\"Cold\",\"aDrug\":[{\"DgName\":\"Mint\"}]}]}]");
            // The finally block deletes both map files even if the import throws, because other
            // tests read the same working directory.
            try
            {
                // "*Extra" marks the Extra chapter, and the section map sends Cold to Herbs. Cold
                // exists only under Extra, and the test expects Extra to be kept with its Mint
                // drug.
                File.WriteAllText("DrugChapterMap.txt", "Herbs *Extra");
                File.WriteAllText("DrugSectionMap.txt", "Herbs:Cold");
                BPXDGDrugChapterMgr.JsonFile2All(json);
            }
            finally
            {
                File.Delete("DrugChapterMap.txt");
                File.Delete("DrugSectionMap.txt");
            }
            XDGDrugChapter extra = BPXDGDrugChapterMgr.aXDGDrugChapterList[1];
            // The file gave Extra IDX 11, but 13 is expected, so the import assigns its own
            // numbers instead of keeping those in the file.
            Assert.Equal((13, "Extra"), (extra.IDX, extra.ChName));
            Assert.Equal("Mint", Assert.Single(Assert.Single(extra.aDrugSection).aDrug).DgName);
        }

        [Fact]
        public void SaveAllAfterImportingRecordsWithoutIdxKeepsOneEntryEach()
        {
            Start("store");
            string json = Path.Combine(Root, "MDPatient.json");
            File.WriteAllText(json, "[{\"IDX\":0,\"Name\":\"Li\"},{\"IDX\":0,\"Name\":\"Wang\"}]");
            // Both records arrive with IDX 0. SaveAll numbers them 1 and 2 in list order.
            BPXMDPatientMgr.JsonFile2All(json);
            BPXMDPatientMgr.SaveAll();
            Assert.Equal(new[] { (1, "Li"), (2, "Wang") }, BPXMDPatientMgr.aXMDPatientList.Select(p => (p.IDX, p.Name)));

            // After the delete and a second SaveAll, a reopen must show only Wang, so neither
            // SaveAll left an extra copy of a record behind.
            BPXMDPatientMgr.Delete(1, true);
            BPXMDPatientMgr.SaveAll();
            Start("store");
            Assert.Equal("Wang", Assert.Single(BPXMDPatientMgr.aXMDPatientList).Name);
        }

        [Fact]
        public void SavedQueryIsKeptAcrossReopenAndGetsItsType()
        {
            Start("store");
            // The filter is saved without a type, yet the lookups under "Drug" find it, so saving
            // gives it that type.
            XQueryFilterMgr.Save(new XQueryFilter { QName = "warm", QString = "warm herbs" });
            Start("store");
            Assert.Equal("warm herbs", XQueryFilterMgr.FindByName("Drug", "warm").QString);
            Assert.Single(XQueryFilterMgr.ListByType("Drug"));
        }

        [Fact]
        public void LogManagerWritesItsLine()
        {
            string log = Path.Combine(Root, "own.log");
            XLogMgr.Open(log);
            XLogMgr.Write("line {0}", 7);
            // Close comes before the read so the written line is in the file. The last line must
            // be exactly the formatted text, with nothing added to it.
            XLogMgr.Close();
            Assert.Equal("line 7", File.ReadAllLines(log).Last());
        }
    }
}
