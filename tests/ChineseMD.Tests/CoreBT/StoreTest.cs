using System;
using System.IO;
using WelnoLio.CoreBT;
using WelnoLio.CoreBT.XLog;
using Xunit;

namespace ChineseMD.Tests.CoreBT
{
    /// <summary>
    /// A temporary folder holding the log and any stores of one test; the open store is closed
    /// and the folder removed afterwards. The store is static, so these tests never run together.
    /// </summary>
    [Collection("CoreBT")]
    public abstract class StoreTest : IDisposable
    {
        protected const string App = "Test";
        protected readonly string Root = Directory.CreateTempSubdirectory("corebt").FullName;

        protected StoreTest()
        {
            XLogMgr.Open(Path.Combine(Root, "test.log"));
        }

        /// <summary>Closes the open store, if any, and starts the one in the named subfolder.</summary>
        protected string Start(string name)
        {
            string dir = Directory.CreateDirectory(Path.Combine(Root, name)).FullName;
            BTMgr.CloseBT();
            BTMgr.Start(dir, App);
            return dir;
        }

        public void Dispose()
        {
            BTMgr.CloseBT();
            XLogMgr.Close();
            Directory.Delete(Root, true);
        }
    }
}
