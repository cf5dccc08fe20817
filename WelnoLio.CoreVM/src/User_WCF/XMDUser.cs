/*
 * Holds one user account record, with login, personal, contact and validity fields, and the static
 * helpers that copy it, null-check it and reset its index, singly or over an ObservableCollection.
 * XMDRole uses these helpers for its aMDUser collection: it passes fIDX and fChild through and
 * relies on the null-list handling of Copy, CheckData and ResetIdxAll. A user has no child
 * collection, so a copy is a field-by-field copy of this one record. CheckData prints a console
 * line for each null text field and never throws.
 */
namespace Com.Torvilio.User_WCF
{
    using System;
    using System.Collections.ObjectModel;

    using WelnoLio.CoreVM;


    //
    // XMDUser
    //
    public class XMDUser : IBase
    {
        /// <summary>
        /// Copy without fIDX leaves this at 0. ResetIdx and XMDRole.ResetIdx set it to -1.
        /// </summary>
        public int IDX { get; set; }
        public int XParent_IDX { get; set; }
        public Nullable<DateTime> XCreateTime { get; set; }
        public Nullable<DateTime> XTime { get; set; }
        public int XReadPrvg { get; set; }
        public int XWritePrvg { get; set; }
        public int XCurrent { get; set; }
        public int XStatus { get; set; }
        /// <summary>
        /// UserID is the text that GetName, GetIdxName and GetHeaderStr show for a user.
        /// </summary>
        public string UserID { get; set; }
        public string Password { get; set; }
        public string PasswordQuestion { get; set; }
        public string PasswordAnswer { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string Sex { get; set; }
        /// <summary>
        /// BirthDate is held as text, and Age is a separate number. Neither is computed from the
        /// other in this class, and Copy copies both as they are.
        /// </summary>
        public string BirthDate { get; set; }
        public int Age { get; set; }
        public string Address { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string Phone { get; set; }
        public string WorkPhone { get; set; }
        public string EMail { get; set; }
        public string Note { get; set; }
        /// <summary>
        /// The constructor does not set either validity bound, so both are null on a new user until
        /// assigned.
        /// </summary>
        public Nullable<DateTime> EffectiveBegin { get; set; }
        public Nullable<DateTime> EffectiveEnd { get; set; }
        public int CreditPoints { get; set; }

        public XMDUser()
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

        public static XMDUser Copy(XMDUser a, bool fIDX, bool fChild)
        {
            // Only the metadata defaults are set by this constructor call. The remaining fields
            // are taken from a below, so a user copied from a fresh XMDUser has null text fields
            // and null validity dates.
            XMDUser b = new XMDUser();
            // This is the only field that depends on fIDX. The parent index and all other fields
            // are copied unconditionally.
            if (fIDX)
                b.IDX = a.IDX;
            b.XParent_IDX = a.XParent_IDX;
            b.XCreateTime = a.XCreateTime;
            b.XTime = a.XTime;
            b.XReadPrvg = a.XReadPrvg;
            b.XWritePrvg = a.XWritePrvg;
            b.XCurrent = a.XCurrent;
            b.XStatus = a.XStatus;
            b.UserID = a.UserID;
            b.Password = a.Password;
            b.PasswordQuestion = a.PasswordQuestion;
            b.PasswordAnswer = a.PasswordAnswer;
            b.FirstName = a.FirstName;
            b.MiddleName = a.MiddleName;
            b.LastName = a.LastName;
            b.Sex = a.Sex;
            b.BirthDate = a.BirthDate;
            b.Age = a.Age;
            b.Address = a.Address;
            b.City = a.City;
            b.State = a.State;
            b.Zip = a.Zip;
            b.Phone = a.Phone;
            b.WorkPhone = a.WorkPhone;
            b.EMail = a.EMail;
            b.Note = a.Note;
            b.EffectiveBegin = a.EffectiveBegin;
            b.EffectiveEnd = a.EffectiveEnd;
            b.CreditPoints = a.CreditPoints;

            return b;
        }

        public static ObservableCollection<XMDUser> Copy(ObservableCollection<XMDUser> aList, bool fIDX, bool fChild)
        {
            // XMDRole.Copy relies on this null return when a role's aMDUser was never assigned.
            if (aList == null)
                return null;
            ObservableCollection<XMDUser> a = new ObservableCollection<XMDUser>();
            foreach (XMDUser x in aList)
            {
                a.Add(Copy(x, fIDX, fChild));
            }
            return a;
        }

        public static void CheckData(string sFile, XMDUser a, bool fChild)
        {
            // All 17 string fields from UserID through Note are checked here, in declaration
            // order. Age, CreditPoints and the two validity dates are not checked. On a fresh
            // XMDUser with IDX 0, this prints 17 lines, each ending "=> IDX:0 XParent_IDX:-1".
            if (a.UserID == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.UserID is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.Password == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.Password is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.PasswordQuestion == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.PasswordQuestion is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.PasswordAnswer == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.PasswordAnswer is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.FirstName == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.FirstName is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            // An empty MiddleName is accepted, and only null is reported.
            if (a.MiddleName == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.MiddleName is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.LastName == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.LastName is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.Sex == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.Sex is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.BirthDate == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.BirthDate is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.Address == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.Address is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.City == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.City is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.State == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.State is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.Zip == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.Zip is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.Phone == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.Phone is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.WorkPhone == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.WorkPhone is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.EMail == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.EMail is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }

            if (a.Note == null)
            {
                Console.WriteLine("ERROR: {0} MDUser.Note is null. => IDX:{1} XParent_IDX:{2}",
                sFile, a.IDX, a.XParent_IDX);
            }
        }

        public static void CheckData(string sFile, ObservableCollection<XMDUser> aList, bool fChild)
        {
            // A null list is skipped, which lets XMDRole.CheckData pass a role's aMDUser without
            // checking it first.
            if (aList == null)
                return;
            foreach (XMDUser a in aList)
            {
                CheckData(sFile, a, fChild);
            }
        }

        //
        // For interface IBase
        //

        public string GetName()
        {
            // A user with a null UserID yields null here, and empty text inside the composite
            // strings below.
            return UserID;
        }

        public string GetIdxName()
        {
            // IDX 2, XParent_IDX 3 and UserID "jdoe" give "MDUser: 2: 3: jdoe".
            return "MDUser: " + IDX.ToString() +
                ": " + XParent_IDX.ToString() + ": " + UserID;
        }

        public string GetIdxParent()
        {
            // IDX 2 and XParent_IDX 3 give "MDUser:2: 3".
            return "MDUser:" + IDX.ToString() + ": " +
                XParent_IDX.ToString();
        }

        public string GetHeaderStr()
        {
            // The same numbers as above give "2: 3: jdoe".
            return IDX.ToString() + ": " + XParent_IDX.ToString() + ": " + UserID;
        }

        //
        // Reset Index.
        //
        public static void ResetIdx(XMDUser a)
        {
            // Null entries in a list are tolerated here, so ResetIdxAll needs no check of its own
            // per element.
            if (a == null)
                return;
            a.IDX = -1;
        }

        public static void ResetIdxAll(ObservableCollection<XMDUser> aList)
        {
            // XMDRole.ResetIdx calls this with a possibly null aMDUser. That case simply returns.
            if (aList == null)
                return;
            foreach (XMDUser a in aList)
            {
                ResetIdx(a);
            }
        }
    }
}
