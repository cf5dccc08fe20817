/*
 * Holds one discussion category record and the static helpers that copy it, null-check it and
 * reset its index, either one record at a time or over an ObservableCollection. The constructor
 * fills the bookkeeping fields with defaults. Copy then overwrites all of those defaults from the
 * source record. The collection overloads loop over the single-record overloads and stop early on
 * a null list.
 */
namespace Com.Torvilio.User_WCF
{
    using System;
    using System.Collections.ObjectModel;

    using WelnoLio.CoreVM;


    //
    // XMDDiscussionCategory
    //
    public class XMDDiscussionCategory : IBase
    {
        /// <summary>
        /// Copy keeps this value only when fIDX is true, so otherwise the copy holds 0. ResetIdx
        /// sets it to -1.
        /// </summary>
        public int IDX { get; set; }
        public int XParent_IDX { get; set; }
        public Nullable<DateTime> XCreateTime { get; set; }
        public Nullable<DateTime> XTime { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        public int User_IDX { get; set; }
        public int Rating { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public XMDDiscussionCategory()
        {
            //
            // Set default values.
            //
            XParent_IDX = -1;
            // Each property reads DateTime.Now on its own, so on a new record XCreateTime and
            // XTime can differ slightly.
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

        public static XMDDiscussionCategory Copy(XMDDiscussionCategory a, bool fIDX, bool fChild)
        {
            // The lines below replace every default the constructor set, so a copy keeps the
            // source's timestamps and status rather than the current time. a must not be null,
            // because its fields are read without a check.
            XMDDiscussionCategory b = new XMDDiscussionCategory();
            if (fIDX)
                b.IDX = a.IDX;
            // The parent index is copied whatever fIDX is, so a copy made without fIDX still
            // points at the source's parent.
            b.XParent_IDX = a.XParent_IDX;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.User_IDX = a.User_IDX;
            b.Rating = a.Rating;
            b.Name = a.Name;
            b.Description = a.Description;

            return b;
        }

        public static ObservableCollection<XMDDiscussionCategory> Copy(ObservableCollection<XMDDiscussionCategory> aList, bool fIDX, bool fChild)
        {
            // A null list gives null. An empty list gives a new empty collection. Otherwise the
            // copies keep the source's order and count.
            if (aList == null)
                return null;
            ObservableCollection<XMDDiscussionCategory> a = new ObservableCollection<XMDDiscussionCategory>();
            foreach (XMDDiscussionCategory x in aList)
            {
                a.Add(Copy(x, fIDX, fChild));
            }
            return a;
        }

        public static void CheckData(string sFile, XMDDiscussionCategory a, bool fChild)
        {
            // Only null is reported, so an empty Name passes. Nothing is thrown, and the next
            // field is still checked. For example, in file "a.xml", IDX 5, XParent_IDX -1 and a
            // null Name print "ERROR: a.xml MDDiscussionCategory.Name is null. => IDX:5
            // XParent_IDX:-1".
            if (a.Name == null)
            {
                Console.WriteLine("ERROR: {0} MDDiscussionCategory.Name is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.Description == null)
            {
                Console.WriteLine("ERROR: {0} MDDiscussionCategory.Description is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XMDDiscussionCategory> aList, bool fChild)
        {
            if (aList == null)
                return;
            foreach (XMDDiscussionCategory a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        //
        // For interface IBase
        //

        public string GetName()
        {
            // Returns the user index as text, not Name. For example, User_IDX 12 gives "12".
            return User_IDX.ToString();
        }

        public string GetIdxName()
        {
            // IDX 7, XParent_IDX -1 and User_IDX 12 give "MDDiscussionCategory: 7: -1: 12".
            return "MDDiscussionCategory: " + IDX.ToString() +
                ": " + XParent_IDX.ToString() + ": " + User_IDX.ToString();
        }

        public string GetIdxParent()
        {
            // There is no space after the prefix's colon here. IDX 7 and parent -1 give
            // "MDDiscussionCategory:7: -1".
            return "MDDiscussionCategory:" + IDX.ToString() + ": " +
                XParent_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + User_IDX.ToString();
        }

        //
        // Reset Index.
        //
        public static void ResetIdx(XMDDiscussionCategory a)
        {
            // A null record is ignored rather than throwing.
            if (a == null)
                return;
            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XMDDiscussionCategory> aList)
        {
            if (aList == null)
                return;
            foreach (XMDDiscussionCategory a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}
