/*
 * Holds one suggestion record, with its author, subject and text, and the static helpers that copy
 * it, null-check it and reset its index, one record at a time or over an ObservableCollection. New
 * records get the same bookkeeping defaults as the other records in this namespace. Copy replaces
 * those defaults field by field from the source. CheckData reports nulls on the console instead of
 * throwing.
 */
namespace Com.Torvilio.User_WCF
{
    using System;
    using System.Collections.ObjectModel;

    using WelnoLio.CoreVM;


    //
    // XMDSuggestion
    //
    public class XMDSuggestion : IBase
    {
        public int IDX { get; set; }
        public int XParent_IDX { get; set; }
        public Nullable<DateTime> XCreateTime { get; set; }
        public Nullable<DateTime> XTime { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        /// <summary>
        /// Index of the user the suggestion belongs to. GetName, GetIdxName and GetHeaderStr show
        /// this number rather than Author or Subject.
        /// </summary>
        public int User_IDX { get; set; }
        public string Author { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }

        public XMDSuggestion()
        {
            //
            // Set default values.
            //
            XParent_IDX = -1;
            // The timestamps come from the local clock at construction. Copy overwrites them with
            // the source's values.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

        public static XMDSuggestion Copy(XMDSuggestion a, bool fIDX, bool fChild)
        {
            XMDSuggestion b = new XMDSuggestion();
            // With fIDX false, the copy keeps the int default of 0 in IDX, which differs from the
            // -1 that ResetIdx writes.
            if (fIDX)
                b.IDX = a.IDX;
            // The parent index is carried over whatever fIDX is.
            b.XParent_IDX = a.XParent_IDX;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.User_IDX = a.User_IDX;
            b.Author = a.Author;
            b.Subject = a.Subject;
            b.Description = a.Description;

            return b;
        }

        public static ObservableCollection<XMDSuggestion> Copy(ObservableCollection<XMDSuggestion> aList, bool fIDX, bool fChild)
        {
            // A null list yields null rather than an empty collection. An empty list yields a new
            // empty one.
            if (aList == null)
                return null;
            ObservableCollection<XMDSuggestion> a = new ObservableCollection<XMDSuggestion>();
            foreach (XMDSuggestion x in aList)
            {
                a.Add(Copy(x, fIDX, fChild));
            }
            return a;
        }

        public static void CheckData(string sFile, XMDSuggestion a, bool fChild)
        {
            // Author, Subject and Description are each tested only for null, so empty strings
            // pass. With all three null, IDX 4 and parent -1, three ERROR lines are printed in
            // that order, each ending "=> IDX:4 XParent_IDX:-1".
            if (a.Author == null)
            {
                Console.WriteLine("ERROR: {0} MDSuggestion.Author is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.Subject == null)
            {
                Console.WriteLine("ERROR: {0} MDSuggestion.Subject is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.Description == null)
            {
                Console.WriteLine("ERROR: {0} MDSuggestion.Description is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XMDSuggestion> aList, bool fChild)
        {
            if (aList == null)
                return;
            foreach (XMDSuggestion a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        //
        // For interface IBase
        //

        public string GetName()
        {
            // User_IDX 9 gives "9", whatever Author holds.
            return User_IDX.ToString();
        }

        public string GetIdxName()
        {
            // IDX 4, XParent_IDX -1 and User_IDX 9 give "MDSuggestion: 4: -1: 9".
            return "MDSuggestion: " + IDX.ToString() +
                ": " + XParent_IDX.ToString() + ": " + User_IDX.ToString();
        }

        public string GetIdxParent()
        {
            // Only the two indexes are shown, with no space after the prefix: "MDSuggestion:4:
            // -1".
            return "MDSuggestion:" + IDX.ToString() + ": " +
                XParent_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + User_IDX.ToString();
        }

        //
        // Reset Index.
        //
        public static void ResetIdx(XMDSuggestion a)
        {
            // A null record returns quietly.
            if (a == null)
                return;
            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XMDSuggestion> aList)
        {
            // Null lists are skipped. Otherwise each element's IDX becomes -1.
            if (aList == null)
                return;
            foreach (XMDSuggestion a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}
