/*
 * Uses reflection to build record graphs, then checks three things: the Drug_WCF
 * model-to-view-model conversion and its reverse, the defaults that Acupuncture_WCF's VM2M gives a
 * new record, and the error path of a list call against a SQL server that does not answer. Fill
 * gives every field a distinct value, so a field that is dropped or swapped in a round trip shows
 * up in AssertSameTree.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using Com.Torvilio.Acupuncture;
using Com.Torvilio.Acupuncture_WCF;
using Com.Torvilio.Drug;
using Com.Torvilio.Drug_WCF;
using Xunit;

namespace ChineseMD.Tests.CoreSQL
{
    public class ServiceTests
    {
        // Gives every int, string and time field of one record its own value.
        static T Fill<T>(T o, int seed) where T : new()
        {
            // Only public fields are visited, and fields of any other type keep their defaults.
            // With seed 100, the first field gets 101 and the next gets 102.
            foreach (FieldInfo f in typeof(T).GetFields())
            {
                // The seed goes up before each field, even one that is skipped, so no two filled
                // fields share a value.
                seed++;
                if (f.FieldType == typeof(int)) f.SetValue(o, seed);
                else if (f.FieldType == typeof(string)) f.SetValue(o, f.Name + seed);
                else if (f.FieldType == typeof(DateTime?)) f.SetValue(o, new DateTime(2001, 2, 3).AddMinutes(seed));
            }
            return o;
        }

        // Compares two entity chains field by field, following next and the child links.
        static void AssertSameTree(object a, object b, string path)
        {
            // A null on one side only fails here; nulls on both sides end that branch, which is
            // how the next and child chains stop.
            Assert.True((a == null) == (b == null), path);
            if (a == null) return;
            foreach (FieldInfo f in a.GetType().GetFields())
            {
                object x = f.GetValue(a), y = f.GetValue(b);
                // Simple values are compared with Equals; every other field is treated as a linked
                // entity and followed recursively.
                if (f.FieldType.IsValueType || f.FieldType == typeof(string) || f.FieldType == typeof(DateTime?)) Assert.True(Equals(x, y), path + "." + f.Name + ": " + x + " != " + y);
                else AssertSameTree(x, y, path + "." + f.Name);
            }
        }

        [Fact]
        public void ChapterTreeGoesToViewModelsAndBackWhole()
        {
            // The chain built here has two sections: the first has two drugs (400, 500) and the
            // second has one drug (600). The conversion must turn the next links into collections
            // of these sizes.
            DGDrugChapter chapter = Fill(new DGDrugChapter(), 100);
            chapter.aDrugSection = Fill(new DGDrugSection(), 200);
            chapter.aDrugSection.next = Fill(new DGDrugSection(), 300);
            chapter.aDrugSection.aDrug = Fill(new DGDrug(), 400);
            chapter.aDrugSection.aDrug.next = Fill(new DGDrug(), 500);
            chapter.aDrugSection.next.aDrug = Fill(new DGDrug(), 600);

            var vms = Drug_WCF.DGDrugChapter_M2VMList(chapter);

            Assert.Equal(2, vms[0].aDrugSection.Count);
            Assert.Equal(2, vms[0].aDrugSection[0].aDrug.Count);
            // The drug of the second section must land as the first drug of the second view-model
            // section, so the order survives the conversion.
            Assert.Equal(chapter.aDrugSection.next.aDrug.DgName, vms[0].aDrugSection[1].aDrug[0].DgName);
            AssertSameTree(chapter, Drug_WCF.DGDrugChapter_VM2MList(vms), "chapter");
        }

        [Fact]
        public void VM2MFillsRecordDefaultsOnlyWhenCreateTimeIsNull()
        {
            // A null XCreateTime marks the record as new. The zeros in its other fields must be
            // replaced by defaults.
            var fresh = new XACAcuPunchChapter { XCreateTime = null, XTime = null, XReadPrvg = 0, XWritePrvg = 0, XCurrent = 0, XStatus = 0 };
            var stored = new XACAcuPunchChapter { XCreateTime = new DateTime(2001, 2, 3), XReadPrvg = 3, XWritePrvg = 7, XCurrent = 0, XStatus = 5 };

            ACAcuPunchChapter m = Acupuncture_WCF.ACAcuPunchChapter_VM2M(fresh);
            ACAcuPunchChapter k = Acupuncture_WCF.ACAcuPunchChapter_VM2M(stored);

            Assert.NotNull(m.XCreateTime);
            Assert.NotNull(m.XTime);
            // The expected values match PrvgType.Group (2), PrvgType.ALL (6), CurrentType.Current
            // (1) and StatusType.CheckIn (2).
            Assert.Equal((2, 6, 1, 2), (m.XReadPrvg, m.XWritePrvg, m.XCurrent, m.XStatus));
            // The creation time that VM2M picks is also written back into the view model that was
            // passed in.
            Assert.Equal(m.XCreateTime, fresh.XCreateTime);
            // A record that already has a creation time keeps all its values, even XCurrent 0.
            Assert.Equal((new DateTime(2001, 2, 3), 3, 7, 0, 5), (k.XCreateTime.Value, k.XReadPrvg, k.XWritePrvg, k.XCurrent, k.XStatus));
        }

        [Fact]
        public void ListCallOnAClosedPortReturnsNullAndSetsServiceError()
        {
            // Binding to port 0 gets a free port from the system. Stopping the listener leaves
            // nothing there, so the connection is refused, and Connect Timeout=2 keeps the wait
            // short.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string connectStr = "Server=127.0.0.1," + port + ";Database=ChineseMD;User Id=sa;Password=x;Connect Timeout=2";

            var list = Drug_WCF.XDGDrugChapter_ListDB(connectStr, "", -1, -1, 1, -1, 0, 1, out string serviceError);

            // The call returns null instead of throwing, and it reports the failure through
            // serviceError.
            Assert.Null(list);
            Assert.False(string.IsNullOrEmpty(serviceError));
        }
    }
}
