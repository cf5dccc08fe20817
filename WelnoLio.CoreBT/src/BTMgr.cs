/*
 * Opens the tree into BPAppMgr's static bpt and idxCount, then loads every manager through
 * BPAppMgr.LoadAll.
 */
namespace WelnoLio.CoreBT
{
    public class BTMgr
    {
        public static bool Start(string dbDirectory,string sAppName)
        {
            bool isCreated = OpenBT(dbDirectory, sAppName);
            BPAppMgr.LoadAll(isCreated);
            return true;
        }

        /// <summary>
        /// Does the same as BPAppMgr.OpenBT without its log lines, and returns whether a new tree
        /// was created.
        /// </summary>
        public static bool OpenBT(string dbDirectory, string appName)
        {
            bool isCreated = false;
            BPAppMgr.bpt = BPTreeBase.openBPTree(dbDirectory, appName, ref isCreated);
            BPAppMgr.idxCount = IDXCount.ReadBP(BPAppMgr.bpt);
            if (BPAppMgr.idxCount == null)
                BPAppMgr.idxCount = new IDXCount();
            BPAppMgr.idxCount.Print();
            return isCreated;
        }

        public static void CloseBT()
        {
            BPTreeBase.CloseBPTree(ref BPAppMgr.bpt);
        }
    }
}
