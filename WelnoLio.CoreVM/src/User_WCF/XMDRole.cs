/*
 * Holds one role record, with its four privilege values and a collection of XMDUser records, plus
 * static helpers that copy it, null-check it and reset its index, singly or over an
 * ObservableCollection. The fChild flag decides whether Copy and CheckData also go down into
 * aMDUser through the matching XMDUser helpers. ResetIdx takes no such flag and resets the users'
 * indexes along with the role's. The collection overloads loop over the single-record ones and
 * return early on a null list.
 */
namespace Com.Torvilio.User_WCF
{
    using System;
    using System.Collections.ObjectModel;

    using WelnoLio.CoreVM;


    //
    // XMDRole
    //
    public class XMDRole : IBase
    {
        public int IDX { get; set; }
        public int XParent_IDX { get; set; }
        public Nullable<DateTime> XCreateTime { get; set; }
        public Nullable<DateTime> XTime { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        public string Name { get; set; }
        public string GroupName { get; set; }
        public string Description { get; set; }
        public int ReadPrivilege { get; set; }
        public int WritePrivilege { get; set; }
        public int ExecPrivilege { get; set; }
        public int DeletePrivilege { get; set; }
        /// <summary>
        /// The constructor does not set this collection, so it is null until assigned. Copy fills
        /// it only when fChild is true.
        /// </summary>
        public ObservableCollection<XMDUser> aMDUser { get; set; }

        public XMDRole()
        {
            //
            // Set default values.
            //
            XParent_IDX = -1;
            XCreateTime = DateTime.Now;
            XTime = DateTime.Now;
            XReadPrvg = (int)MRGPrvgType.Guest;
            XWritePrvg = (int)MRGPrvgType.Developer;
            XCurrent = 1;
            XStatus = (int)MRGStatusType.WaitingApproval;
        }

        public static XMDRole Copy(XMDRole a, bool fIDX, bool fChild)
        {
            XMDRole b = new XMDRole();
            // Without fIDX the copy's IDX stays at 0, not -1. The fIDX flag is also passed down to
            // the copied users.
            if (fIDX)
                b.IDX = a.IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.Name = a.Name;
            b.GroupName = a.GroupName;
            b.Description = a.Description;
            b.ReadPrivilege = a.ReadPrivilege;
            b.WritePrivilege = a.WritePrivilege;
            b.ExecPrivilege = a.ExecPrivilege;
            b.DeletePrivilege = a.DeletePrivilege;

            // With fChild, the users are copied into new XMDUser objects, and a null aMDUser comes
            // back as null. Without fChild, the copy's aMDUser stays null rather than sharing the
            // source's collection.
            if (fChild)
            {
                b.aMDUser = XMDUser.Copy(a.aMDUser, fIDX, fChild);
            }

            return b;
        }

        public static ObservableCollection<XMDRole> Copy(ObservableCollection<XMDRole> aList, bool fIDX, bool fChild)
        {
            if (aList == null)
                return null;
            ObservableCollection<XMDRole> a = new ObservableCollection<XMDRole>();
            foreach (XMDRole x in aList)
            {
                a.Add(Copy(x, fIDX, fChild));
            }
            return a;
        }

        public static void CheckData(string sFile, XMDRole a, bool fChild)
        {
            if (a.Name == null)
            {
                Console.WriteLine("ERROR: {0} MDRole.Name is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            // GroupName and Description are checked the same way as Name. Each null field prints
            // its own line, and none of them stops the check.
            if (a.GroupName == null)
            {
                Console.WriteLine("ERROR: {0} MDRole.GroupName is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.Description == null)
            {
                Console.WriteLine("ERROR: {0} MDRole.Description is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            // The child users are checked under the same file label. XMDUser.CheckData returns at
            // once when aMDUser is null.
            if (fChild)
            {
                XMDUser.CheckData(sFile, a.aMDUser, fChild);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XMDRole> aList, bool fChild)
        {
            if (aList == null)
                return;
            foreach (XMDRole a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        //
        // For interface IBase
        //

        public string GetName()
        {
            // Returns Name itself, so a role with a null Name yields null here.
            return Name;
        }

        public string GetIdxName()
        {
            // IDX 3, XParent_IDX -1 and Name "Admin" give "MDRole: 3: -1: Admin". A null Name is
            // joined as empty text.
            return "MDRole: " + IDX.ToString() +
                ": " + XParent_IDX.ToString() + ": " + Name;
        }

        public string GetIdxParent()
        {
            return "MDRole:" + IDX.ToString() + ": " +
                XParent_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + Name;
        }

        //
        // Reset Index.
        //
        public static void ResetIdx(XMDRole a)
        {
            if (a == null)
                return;

            // The role's own index is cleared first. Its users are then reset to -1 as well, and a
            // null aMDUser is skipped inside XMDUser.ResetIdxAll.
            a.IDX = -1;
            XMDUser.ResetIdxAll(a.aMDUser);
        }

        public static void ResetIdxAll(ObservableCollection<XMDRole> aList)
        {
            if (aList == null)
                return;
            foreach (XMDRole a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}
