/*
 * Converts six kinds of records between XMD objects (XMDRole, XMDUser, XMDSuggestion,
 * XMDDiscussionCategory, XMDDiscussion, XMDUserQuickKey) and their MD counterparts, and runs
 * database operations through the MD objects' own methods. Each static *_DB wrapper maps its input
 * with a *_VM2M method, calls AddDB, EditDB, DeleteDB or one of the Get methods on the MD object,
 * and maps the result back with *_M2VM or *_M2VMList. Every one of these wrappers catches any
 * exception, copies its message into the out parameter ServiceError, prints it, and returns null,
 * 0 or nothing. On the XMD side a group of records is an ObservableCollection; on the MD side it
 * is a chain linked through each node's next field. The instance methods at the end empty each
 * table directly through SqlClient, and they share the sRN separator field.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.SqlClient;
using Com.Torvilio.User;

namespace Com.Torvilio.User_WCF
{
    /// <summary>
    /// Serializable, but its only instance state is sRN. Every mapping and record method is static,
    /// so an instance is needed only for ClearAllDB and the per-table clear methods.
    /// </summary>
    [System.SerializableAttribute()]
    public class User_WCF
    {
        /// <summary>
        /// Line separator appended after each SQL statement in the clear methods and after each
        /// report line in ClearAllDB. Because it is an instance field, the methods that read it
        /// cannot be static.
        /// </summary>
        private string sRN = "\r\n";

        /// <summary>
        /// Needs no setup: sRN gets its value from its field initializer.
        /// </summary>
        public User_WCF()
        {
        }

        // XMDRole methods
        public static XMDRole XMDRole_AddDB(String connectStr, XMDRole s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            // Conversion, the database call and conversion back all sit inside one try. A null s,
            // a mapping error or a database error therefore all end in the same catch.
            try
            {
                // Assigned first because an out parameter must be set on every path. A non-null
                // ServiceError and the null result are the only failure signals the caller gets.
                ServiceError = null;
                // If s.XCreateTime is null, Role_VM2M writes default values into s itself. The
                // caller's object changes even when AddDB then throws.
                MDRole m = Role_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                // Maps back from m rather than returning s, so whatever AddDB left in m's fields
                // reaches the caller inside a new XMDRole object.
                return Role_M2VM(m);
            }
            catch (Exception E)
            {
                // Only the message is kept: the exception's type and stack trace are lost to the
                // caller.
                ServiceError = E.Message;
                // The same message also goes to standard output, with an ERROR: prefix.
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        /// <summary>
        /// Same flow as XMDRole_AddDB, but it calls EditDB instead. fChild and fCheckName pass
        /// through unchanged; what they do is decided entirely inside MDRole.
        /// </summary>
        public static XMDRole XMDRole_EditDB(String connectStr, XMDRole s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDRole m = Role_VM2M(s);
                m.EditDB(connectStr, fChild, fCheckName);
                return Role_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        /// <summary>
        /// Edits the roles one at a time in list order and puts a newly mapped object into each
        /// slot. Because it uses the ObservableCollection indexer, each slot raises its own Replace
        /// change notification.
        /// </summary>
        public static void XMDRole_EditListDB(String connectStr, ObservableCollection<XMDRole> aList, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                // Uses an index rather than foreach because assigning aList[i] while enumerating
                // the same collection would make the enumerator throw. A null aList throws here
                // and is reported through ServiceError.
                for (int i = 0; i < aList.Count; i++)
                {
                    XMDRole s = aList[i];
                    MDRole m = Role_VM2M(s);
                    // The first failure ends the loop. For 5 items where item 2 throws, items 0
                    // and 1 are already saved and replaced, item 2 may already carry stamped
                    // defaults, and items 3 and 4 stay exactly as they were passed in.
                    m.EditDB(connectStr, fChild, fCheckName);
                    aList[i] = Role_M2VM(m);
                }
            }
            catch (Exception E)
            {
                // The method returns nothing, so ServiceError is the only way a caller learns that
                // the loop stopped early.
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
            }
        }
        /// <summary>
        /// Returns the int from MDRole.DeleteDB unchanged, and 0 on any exception. Callers must
        /// check ServiceError to tell a failure apart from a genuine 0.
        /// </summary>
        public static int XMDRole_DeleteDB(String connectStr, XMDRole s, Boolean fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // A full mapping is built just to delete. It includes the nested aMDUser chain and
                // stamps defaults onto s when its XCreateTime is null.
                MDRole m = Role_VM2M(s);
                return m.DeleteDB(connectStr, fChild);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return 0;
            }
        }
        /// <summary>
        /// Loads into a fresh MDRole and maps it back. Nothing here checks whether iID was found,
        /// so the caller receives whatever state GetDB left in m.
        /// </summary>
        public static XMDRole XMDRole_GetDB(String connectStr, Int32 iID, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDRole m = new MDRole();
                // cLevel and maxLevel are passed through unchanged; how they are read is up to
                // MDRole.
                m.GetDB(connectStr, iID, cLevel, maxLevel);
                return Role_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        /// <summary>
        /// Unlike XMDRole_GetDB, the result is read as a chain through next, so this call can
        /// return several roles.
        /// </summary>
        public static ObservableCollection<XMDRole> XMDRole_GetDBx(String connectStr, Int32 IDX, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDRole m = new MDRole();
                m.GetDBx(connectStr, IDX, cLevel, maxLevel);
                // m is never null here, so the result is always a collection. It is empty when m's
                // IDX is 0 or less after loading.
                return Role_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        /// <summary>
        /// iPar is forwarded unchanged; the parent filter itself is built inside MDRole.GetDBbyPar.
        /// </summary>
        public static ObservableCollection<XMDRole> XMDRole_GetDBbyPar(String connectStr, Int32 iPar, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDRole m = new MDRole();
                m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return Role_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDRole> XMDRole_ListDB(String connectStr, Int32 iParent, Int32 iCurrent, Int32 iStatus,
            Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDRole m = new MDRole();
                // WHERE is followed by a space, and each optional filter ends with " AND ".
                // Because the XCurrent test always comes last, the finished string never ends in a
                // dangling AND.
                String myQuery = "SELECT * from MDRole WHERE ";
                // A negative iParent or iStatus leaves that filter out. For iParent 5, iStatus -1
                // and iCurrent 1 the query becomes "SELECT * from MDRole WHERE  XParent_IDX = 5
                // AND  XCurrent = 1".
                if (iParent >= 0)
                    myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                // iCurrent has no skip value: a negative number is compared as it is.
                myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
                // Hands the generated text to GetDBbySql, so from here on this method works
                // exactly like XMDRole_GetDBbySql.
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return Role_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        /// <summary>
        /// The query text goes to MDRole.GetDBbySql unchanged, and the rows it loads are walked as
        /// an MDRole chain.
        /// </summary>
        public static ObservableCollection<XMDRole> XMDRole_GetDBbySql(String connectStr, String myQuery, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDRole m = new MDRole();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return Role_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }

        /// <summary>
        /// Builds a new MDRole field by field. A null s throws NullReferenceException at the first
        /// read of s.IDX, which the *_DB wrappers turn into ServiceError.
        /// </summary>
        public static MDRole Role_VM2M(XMDRole s)
        {
            MDRole m = new MDRole();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            // A null XCreateTime causes the block to write defaults into s before copying, so they
            // end up in both s and m. Any XReadPrvg, XWritePrvg, XCurrent or XStatus the caller
            // set is replaced too. XCreateTime and XTime come from two separate DateTime.Now calls
            // and can differ by a few ticks.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            // Null strings become empty strings on the MD side. After a full round trip, Name,
            // GroupName and Description are never null.
            if (s.Name != null) m.Name = s.Name;
            else m.Name = "";
            if (s.GroupName != null) m.GroupName = s.GroupName;
            else m.GroupName = "";
            if (s.Description != null) m.Description = s.Description;
            else m.Description = "";
            // The four privilege fields are copied as they are, separately from XReadPrvg and
            // XWritePrvg.
            m.ReadPrivilege = s.ReadPrivilege;
            m.WritePrivilege = s.WritePrivilege;
            m.ExecPrivilege = s.ExecPrivilege;
            m.DeletePrivilege = s.DeletePrivilege;
            // Nested users go through User_VM2MList, so a null or empty aMDUser becomes null on
            // MDRole. Any nested XMDUser whose XCreateTime is null gets stamped just like the
            // role.
            m.aMDUser = User_VM2MList(s.aMDUser);
            return m;
        }
        /// <summary>
        /// The reverse mapping. Unlike Role_VM2M it stamps no defaults and never writes to s.
        /// </summary>
        public static XMDRole Role_M2VM(MDRole s)
        {
            XMDRole m = new XMDRole();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            if (s.Name != null) m.Name = s.Name;
            else m.Name = "";
            if (s.GroupName != null) m.GroupName = s.GroupName;
            else m.GroupName = "";
            if (s.Description != null) m.Description = s.Description;
            else m.Description = "";
            m.ReadPrivilege = s.ReadPrivilege;
            m.WritePrivilege = s.WritePrivilege;
            m.ExecPrivilege = s.ExecPrivilege;
            m.DeletePrivilege = s.DeletePrivilege;
            // User_M2VMList keeps a null chain as null but turns a chain whose head has IDX 0 or
            // less into an empty collection.
            m.aMDUser = User_M2VMList(s.aMDUser);
            return m;
        }
        /// <summary>
        /// Walks the chain from s through next, copying each node with the same field mapping as
        /// Role_M2VM written out inline. A new field must be added in both places.
        /// </summary>
        public static ObservableCollection<XMDRole> Role_M2VMList(MDRole s)
        {
            // A null head gives null, but a non-null head with IDX 0 or less gives an empty
            // collection, so callers can get either result.
            if (s == null) return (null);
            ObservableCollection<XMDRole> aList = new ObservableCollection<XMDRole>();
            // The walk stops at the first node whose IDX is not positive. For a chain with IDX
            // values 4, 7, 0, 9, only roles 4 and 7 are returned.
            while (s != null && s.IDX > 0)
            {
                XMDRole m = new XMDRole();
                m.IDX = s.IDX;
                m.XParent_IDX = s.XParent_IDX;
                m.XCreateTime = s.XCreateTime;
                m.XTime = s.XTime;
                m.XReadPrvg = s.XReadPrvg;
                m.XWritePrvg = s.XWritePrvg;
                m.XCurrent = s.XCurrent;
                m.XStatus = s.XStatus;
                if (s.Name != null) m.Name = s.Name;
                else m.Name = "";
                if (s.GroupName != null) m.GroupName = s.GroupName;
                else m.GroupName = "";
                if (s.Description != null) m.Description = s.Description;
                else m.Description = "";
                m.ReadPrivilege = s.ReadPrivilege;
                m.WritePrivilege = s.WritePrivilege;
                m.ExecPrivilege = s.ExecPrivilege;
                m.DeletePrivilege = s.DeletePrivilege;
                // Each role's nested users are converted at the same time, with the same
                // null-versus-empty rule as the roles.
                m.aMDUser = User_M2VMList(s.aMDUser);
                aList.Add(m);
                s = s.next;
            }
            return (aList);
        }
        /// <summary>
        /// The reverse of Role_M2VMList: it maps each item with Role_VM2M and links the new nodes
        /// through next in collection order.
        /// </summary>
        public static MDRole Role_VM2MList(ObservableCollection<XMDRole> aList)
        {
            // Null and empty input both give null, never a node with IDX 0.
            if (aList == null || aList.Count <= 0) return (null);
            MDRole Start = null;
            MDRole Last = null;
            foreach (XMDRole s in aList)
            {
                MDRole m = Role_VM2M(s);
                // Last is null only on the first pass, which sets Start; later passes attach each
                // new node to the previous one. For items A, B, C this gives A.next = B and B.next
                // = C, and the method returns A.
                if (Last == null) Start = m;
                else Last.next = m;
                Last = m;
            };
            return (Start);
        }

        // XMDUser methods
        public static XMDUser XMDUser_AddDB(String connectStr, XMDUser s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // User_VM2M stamps defaults onto s when its XCreateTime is null, then AddDB runs
                // on the copy. The value returned is a new XMDUser built from m, not s.
                MDUser m = User_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                return User_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static XMDUser XMDUser_EditDB(String connectStr, XMDUser s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUser m = User_VM2M(s);
                // fChild and fCheckName reach MDUser.EditDB unchanged, and the edited m is mapped
                // back into a new object.
                m.EditDB(connectStr, fChild, fCheckName);
                return User_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static void XMDUser_EditListDB(String connectStr, ObservableCollection<XMDUser> aList, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                // Each successfully edited element is replaced in place. A reference the caller
                // held to the old element no longer points at what aList contains.
                for (int i = 0; i < aList.Count; i++)
                {
                    XMDUser s = aList[i];
                    MDUser m = User_VM2M(s);
                    m.EditDB(connectStr, fChild, fCheckName);
                    aList[i] = User_M2VM(m);
                }
            }
            catch (Exception E)
            {
                // Users edited before the failure stay saved and replaced; the rest keep their
                // original objects.
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
            }
        }
        public static int XMDUser_DeleteDB(String connectStr, XMDUser s, Boolean fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUser m = User_VM2M(s);
                // The int returned by MDUser.DeleteDB is passed straight through on success.
                return m.DeleteDB(connectStr, fChild);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                // 0 doubles as the failure value, so ServiceError decides which case happened.
                return 0;
            }
        }
        public static XMDUser XMDUser_GetDB(String connectStr, Int32 iID, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUser m = new MDUser();
                // No not-found check is made; the mapped result reflects whatever GetDB loaded
                // into m.
                m.GetDB(connectStr, iID, cLevel, maxLevel);
                return User_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }

        public static ObservableCollection<XMDUser> XMDUser_GetDBx(String connectStr, Int32 IDX, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUser m = new MDUser();
                m.GetDBx(connectStr, IDX, cLevel, maxLevel);
                // Because m is a new, non-null object, this returns an empty collection rather
                // than null when nothing with a positive IDX was loaded.
                return User_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }

        public static ObservableCollection<XMDUser> XMDUser_GetDBbyPar(String connectStr, Int32 iPar, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUser m = new MDUser();
                m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                // The rows come back as a next-linked MDUser chain and are flattened into one
                // collection.
                return User_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }

        public static ObservableCollection<XMDUser> XMDUser_ListDB(String connectStr, Int32 iParent, Int32 iCurrent, Int32 iStatus,
            Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUser m = new MDUser();
                // For iParent -1, iStatus 2 and iCurrent 1 the query becomes "SELECT * from MDUser
                // WHERE  XStatus = 2 AND  XCurrent = 1", because the parent filter is skipped.
                String myQuery = "SELECT * from MDUser WHERE ";
                if (iParent >= 0)
                    myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return User_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }

        public static ObservableCollection<XMDUser> XMDUser_GetDBbySql(String connectStr, String myQuery, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUser m = new MDUser();
                // The query is used exactly as given; the rows are read as MDUser nodes.
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return User_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        /// <summary>
        /// Copies every XMDUser field onto a new MDUser. Unlike roles, users carry no nested
        /// collection, so no list mapping happens here.
        /// </summary>
        public static MDUser User_VM2M(XMDUser s)
        {
            MDUser m = new MDUser();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            // When XCreateTime is null, the same six fields and literal defaults as in the role
            // mapping are written into s before copying.
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            // Every string field, including Password, PasswordQuestion, PasswordAnswer and
            // BirthDate, turns null into an empty string.
            if (s.UserID != null) m.UserID = s.UserID;
            else m.UserID = "";
            if (s.Password != null) m.Password = s.Password;
            else m.Password = "";
            if (s.PasswordQuestion != null) m.PasswordQuestion = s.PasswordQuestion;
            else m.PasswordQuestion = "";
            if (s.PasswordAnswer != null) m.PasswordAnswer = s.PasswordAnswer;
            else m.PasswordAnswer = "";
            if (s.FirstName != null) m.FirstName = s.FirstName;
            else m.FirstName = "";
            if (s.MiddleName != null) m.MiddleName = s.MiddleName;
            else m.MiddleName = "";
            if (s.LastName != null) m.LastName = s.LastName;
            else m.LastName = "";
            if (s.Sex != null) m.Sex = s.Sex;
            else m.Sex = "";
            if (s.BirthDate != null) m.BirthDate = s.BirthDate;
            else m.BirthDate = "";
            // Age is copied with no null check, as is CreditPoints further down.
            m.Age = s.Age;
            if (s.Address != null) m.Address = s.Address;
            else m.Address = "";
            if (s.City != null) m.City = s.City;
            else m.City = "";
            if (s.State != null) m.State = s.State;
            else m.State = "";
            if (s.Zip != null) m.Zip = s.Zip;
            else m.Zip = "";
            if (s.Phone != null) m.Phone = s.Phone;
            else m.Phone = "";
            if (s.WorkPhone != null) m.WorkPhone = s.WorkPhone;
            else m.WorkPhone = "";
            if (s.EMail != null) m.EMail = s.EMail;
            else m.EMail = "";
            if (s.Note != null) m.Note = s.Note;
            else m.Note = "";
            // For EffectiveBegin and EffectiveEnd the null branch writes null. These two keep
            // null, whereas every string field gets an empty string.
            if (s.EffectiveBegin != null) m.EffectiveBegin = s.EffectiveBegin;
            else m.EffectiveBegin = null;
            if (s.EffectiveEnd != null) m.EffectiveEnd = s.EffectiveEnd;
            else m.EffectiveEnd = null;
            m.CreditPoints = s.CreditPoints;
            return m;
        }
        /// <summary>
        /// The mirror of User_VM2M, with the same null handling but no stamping. Password and its
        /// question and answer are copied back onto the XMDUser like any other string.
        /// </summary>
        public static XMDUser User_M2VM(MDUser s)
        {
            XMDUser m = new XMDUser();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            if (s.UserID != null) m.UserID = s.UserID;
            else m.UserID = "";
            if (s.Password != null) m.Password = s.Password;
            else m.Password = "";
            if (s.PasswordQuestion != null) m.PasswordQuestion = s.PasswordQuestion;
            else m.PasswordQuestion = "";
            if (s.PasswordAnswer != null) m.PasswordAnswer = s.PasswordAnswer;
            else m.PasswordAnswer = "";
            if (s.FirstName != null) m.FirstName = s.FirstName;
            else m.FirstName = "";
            if (s.MiddleName != null) m.MiddleName = s.MiddleName;
            else m.MiddleName = "";
            if (s.LastName != null) m.LastName = s.LastName;
            else m.LastName = "";
            if (s.Sex != null) m.Sex = s.Sex;
            else m.Sex = "";
            if (s.BirthDate != null) m.BirthDate = s.BirthDate;
            else m.BirthDate = "";
            m.Age = s.Age;
            if (s.Address != null) m.Address = s.Address;
            else m.Address = "";
            if (s.City != null) m.City = s.City;
            else m.City = "";
            if (s.State != null) m.State = s.State;
            else m.State = "";
            if (s.Zip != null) m.Zip = s.Zip;
            else m.Zip = "";
            if (s.Phone != null) m.Phone = s.Phone;
            else m.Phone = "";
            if (s.WorkPhone != null) m.WorkPhone = s.WorkPhone;
            else m.WorkPhone = "";
            if (s.EMail != null) m.EMail = s.EMail;
            else m.EMail = "";
            if (s.Note != null) m.Note = s.Note;
            else m.Note = "";
            if (s.EffectiveBegin != null) m.EffectiveBegin = s.EffectiveBegin;
            else m.EffectiveBegin = null;
            if (s.EffectiveEnd != null) m.EffectiveEnd = s.EffectiveEnd;
            else m.EffectiveEnd = null;
            m.CreditPoints = s.CreditPoints;
            return m;
        }
        /// <summary>
        /// Also used by Role_M2VM and Role_M2VMList for a role's aMDUser, so its null-versus-empty
        /// rule decides what a role's user list looks like. Its field mapping repeats User_M2VM,
        /// and both must be changed together.
        /// </summary>
        public static ObservableCollection<XMDUser> User_M2VMList(MDUser s)
        {
            if (s == null) return (null);
            ObservableCollection<XMDUser> aList = new ObservableCollection<XMDUser>();
            // Stops at the first user whose IDX is 0 or less, dropping any nodes that follow it.
            while (s != null && s.IDX > 0)
            {
                XMDUser m = new XMDUser();
                m.IDX = s.IDX;
                m.XParent_IDX = s.XParent_IDX;
                m.XCreateTime = s.XCreateTime;
                m.XTime = s.XTime;
                m.XReadPrvg = s.XReadPrvg;
                m.XWritePrvg = s.XWritePrvg;
                m.XCurrent = s.XCurrent;
                m.XStatus = s.XStatus;
                if (s.UserID != null) m.UserID = s.UserID;
                else m.UserID = "";
                if (s.Password != null) m.Password = s.Password;
                else m.Password = "";
                if (s.PasswordQuestion != null) m.PasswordQuestion = s.PasswordQuestion;
                else m.PasswordQuestion = "";
                if (s.PasswordAnswer != null) m.PasswordAnswer = s.PasswordAnswer;
                else m.PasswordAnswer = "";
                if (s.FirstName != null) m.FirstName = s.FirstName;
                else m.FirstName = "";
                if (s.MiddleName != null) m.MiddleName = s.MiddleName;
                else m.MiddleName = "";
                if (s.LastName != null) m.LastName = s.LastName;
                else m.LastName = "";
                if (s.Sex != null) m.Sex = s.Sex;
                else m.Sex = "";
                if (s.BirthDate != null) m.BirthDate = s.BirthDate;
                else m.BirthDate = "";
                m.Age = s.Age;
                if (s.Address != null) m.Address = s.Address;
                else m.Address = "";
                if (s.City != null) m.City = s.City;
                else m.City = "";
                if (s.State != null) m.State = s.State;
                else m.State = "";
                if (s.Zip != null) m.Zip = s.Zip;
                else m.Zip = "";
                if (s.Phone != null) m.Phone = s.Phone;
                else m.Phone = "";
                if (s.WorkPhone != null) m.WorkPhone = s.WorkPhone;
                else m.WorkPhone = "";
                if (s.EMail != null) m.EMail = s.EMail;
                else m.EMail = "";
                if (s.Note != null) m.Note = s.Note;
                else m.Note = "";
                if (s.EffectiveBegin != null) m.EffectiveBegin = s.EffectiveBegin;
                else m.EffectiveBegin = null;
                if (s.EffectiveEnd != null) m.EffectiveEnd = s.EffectiveEnd;
                else m.EffectiveEnd = null;
                m.CreditPoints = s.CreditPoints;
                aList.Add(m);
                s = s.next;
            }
            return (aList);
        }
        /// <summary>
        /// Called by Role_VM2M for nested users. Each source XMDUser with a null XCreateTime is
        /// stamped as its node is built.
        /// </summary>
        public static MDUser User_VM2MList(ObservableCollection<XMDUser> aList)
        {
            if (aList == null || aList.Count <= 0) return (null);
            MDUser Start = null;
            MDUser Last = null;
            foreach (XMDUser s in aList)
            {
                MDUser m = User_VM2M(s);
                // The first node becomes the returned head; each later node is attached to the
                // previous one's next.
                if (Last == null) Start = m;
                else Last.next = m;
                Last = m;
            };
            return (Start);
        }


        // XMDSuggestion methods
        public static XMDSuggestion XMDSuggestion_AddDB(String connectStr, XMDSuggestion s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // When XCreateTime is null, defaults are stamped onto s before AddDB sees the
                // copy.
                MDSuggestion m = Suggestion_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                return Suggestion_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static XMDSuggestion XMDSuggestion_EditDB(String connectStr, XMDSuggestion s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDSuggestion m = Suggestion_VM2M(s);
                // EditDB runs on a copy, and the result is rebuilt from that copy rather than
                // taken from s.
                m.EditDB(connectStr, fChild, fCheckName);
                return Suggestion_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static void XMDSuggestion_EditListDB(String connectStr, ObservableCollection<XMDSuggestion> aList, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                for (int i = 0; i < aList.Count; i++)
                {
                    XMDSuggestion s = aList[i];
                    MDSuggestion m = Suggestion_VM2M(s);
                    m.EditDB(connectStr, fChild, fCheckName);
                    // After a successful edit, slot i holds a new XMDSuggestion; a failure leaves
                    // the slots from that item onward untouched.
                    aList[i] = Suggestion_M2VM(m);
                }
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
            }
        }
        public static int XMDSuggestion_DeleteDB(String connectStr, XMDSuggestion s, Boolean fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDSuggestion m = Suggestion_VM2M(s);
                // Returns MDSuggestion.DeleteDB's count on success; on failure it returns 0 with
                // ServiceError set.
                return m.DeleteDB(connectStr, fChild);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return 0;
            }
        }
        public static XMDSuggestion XMDSuggestion_GetDB(String connectStr, Int32 iID, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDSuggestion m = new MDSuggestion();
                // The loaded MDSuggestion is mapped even if nothing matched iID.
                m.GetDB(connectStr, iID, cLevel, maxLevel);
                return Suggestion_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDSuggestion> XMDSuggestion_GetDBx(String connectStr, Int32 IDX, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDSuggestion m = new MDSuggestion();
                m.GetDBx(connectStr, IDX, cLevel, maxLevel);
                // The resulting collection is never null here; it is empty when the head's IDX is
                // not positive.
                return Suggestion_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDSuggestion> XMDSuggestion_GetDBbyPar(String connectStr, Int32 iPar, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDSuggestion m = new MDSuggestion();
                m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return Suggestion_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDSuggestion> XMDSuggestion_ListDB(String connectStr, Int32 iParent, Int32 iCurrent, Int32 iStatus,
            Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDSuggestion m = new MDSuggestion();
                // Same query shape as the other ListDB methods but on MDSuggestion. With iParent
                // 2, iStatus 0 and iCurrent 0 it reads "SELECT * from MDSuggestion WHERE
                // XParent_IDX = 2 AND  XStatus = 0 AND  XCurrent = 0".
                String myQuery = "SELECT * from MDSuggestion WHERE ";
                if (iParent >= 0)
                    myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return Suggestion_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDSuggestion> XMDSuggestion_GetDBbySql(String connectStr, String myQuery, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDSuggestion m = new MDSuggestion();
                // The caller's SQL text is passed through unchanged.
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return Suggestion_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }

        /// <summary>
        /// User_IDX is copied as a plain value next to the Author string; the mapping does no user
        /// lookup.
        /// </summary>
        public static MDSuggestion Suggestion_VM2M(XMDSuggestion s)
        {
            MDSuggestion m = new MDSuggestion();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.User_IDX = s.User_IDX;
            // Author, Subject and Description turn null into an empty string; User_IDX and the X
            // fields are copied directly.
            if (s.Author != null) m.Author = s.Author;
            else m.Author = "";
            if (s.Subject != null) m.Subject = s.Subject;
            else m.Subject = "";
            if (s.Description != null) m.Description = s.Description;
            else m.Description = "";
            return m;
        }
        /// <summary>
        /// No stamping on this side; the XMDSuggestion gets exactly the model's values, with empty
        /// strings in place of nulls.
        /// </summary>
        public static XMDSuggestion Suggestion_M2VM(MDSuggestion s)
        {
            XMDSuggestion m = new XMDSuggestion();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.User_IDX = s.User_IDX;
            if (s.Author != null) m.Author = s.Author;
            else m.Author = "";
            if (s.Subject != null) m.Subject = s.Subject;
            else m.Subject = "";
            if (s.Description != null) m.Description = s.Description;
            else m.Description = "";
            return m;
        }
        public static ObservableCollection<XMDSuggestion> Suggestion_M2VMList(MDSuggestion s)
        {
            if (s == null) return (null);
            ObservableCollection<XMDSuggestion> aList = new ObservableCollection<XMDSuggestion>();
            // Only a positive IDX keeps the walk going, so a chain of 3, 0, 5 yields just
            // suggestion 3.
            while (s != null && s.IDX > 0)
            {
                XMDSuggestion m = new XMDSuggestion();
                m.IDX = s.IDX;
                m.XParent_IDX = s.XParent_IDX;
                m.XCreateTime = s.XCreateTime;
                m.XTime = s.XTime;
                m.XReadPrvg = s.XReadPrvg;
                m.XWritePrvg = s.XWritePrvg;
                m.XCurrent = s.XCurrent;
                m.XStatus = s.XStatus;
                m.User_IDX = s.User_IDX;
                if (s.Author != null) m.Author = s.Author;
                else m.Author = "";
                if (s.Subject != null) m.Subject = s.Subject;
                else m.Subject = "";
                if (s.Description != null) m.Description = s.Description;
                else m.Description = "";
                aList.Add(m);
                s = s.next;
            }
            return (aList);
        }
        /// <summary>
        /// Builds an MDSuggestion chain in collection order through next. Null or empty input gives
        /// null.
        /// </summary>
        public static MDSuggestion Suggestion_VM2MList(ObservableCollection<XMDSuggestion> aList)
        {
            if (aList == null || aList.Count <= 0) return (null);
            MDSuggestion Start = null;
            MDSuggestion Last = null;
            foreach (XMDSuggestion s in aList)
            {
                MDSuggestion m = Suggestion_VM2M(s);
                if (Last == null) Start = m;
                else Last.next = m;
                Last = m;
            };
            return (Start);
        }


        // XMDDiscussionCategory methods
        public static XMDDiscussionCategory XMDDiscussionCategory_AddDB(String connectStr, XMDDiscussionCategory s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // The category is mapped before AddDB, so a null XCreateTime on s gets stamped
                // first.
                MDDiscussionCategory m = DiscussionCategory_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                return DiscussionCategory_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static XMDDiscussionCategory XMDDiscussionCategory_EditDB(String connectStr, XMDDiscussionCategory s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussionCategory m = DiscussionCategory_VM2M(s);
                m.EditDB(connectStr, fChild, fCheckName);
                // The returned category is rebuilt from m after EditDB, not echoed from s.
                return DiscussionCategory_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static void XMDDiscussionCategory_EditListDB(String connectStr, ObservableCollection<XMDDiscussionCategory> aList, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                for (int i = 0; i < aList.Count; i++)
                {
                    XMDDiscussionCategory s = aList[i];
                    MDDiscussionCategory m = DiscussionCategory_VM2M(s);
                    m.EditDB(connectStr, fChild, fCheckName);
                    // Each slot is replaced only after its EditDB call returns.
                    aList[i] = DiscussionCategory_M2VM(m);
                }
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
            }
        }
        public static int XMDDiscussionCategory_DeleteDB(String connectStr, XMDDiscussionCategory s, Boolean fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussionCategory m = DiscussionCategory_VM2M(s);
                // Deleting still runs the full mapping, including stamping when XCreateTime is
                // null.
                return m.DeleteDB(connectStr, fChild);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return 0;
            }
        }
        public static XMDDiscussionCategory XMDDiscussionCategory_GetDB(String connectStr, Int32 iID, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussionCategory m = new MDDiscussionCategory();
                m.GetDB(connectStr, iID, cLevel, maxLevel);
                // The result is whatever GetDB left in the new MDDiscussionCategory, mapped field
                // by field.
                return DiscussionCategory_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDDiscussionCategory> XMDDiscussionCategory_GetDBx(String connectStr, Int32 IDX, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussionCategory m = new MDDiscussionCategory();
                m.GetDBx(connectStr, IDX, cLevel, maxLevel);
                // Several categories can come back here as one chain linked through next.
                return DiscussionCategory_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDDiscussionCategory> XMDDiscussionCategory_GetDBbyPar(String connectStr, Int32 iPar, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussionCategory m = new MDDiscussionCategory();
                m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                // iPar goes to the model unchanged; the filter is built there.
                return DiscussionCategory_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDDiscussionCategory> XMDDiscussionCategory_ListDB(String connectStr, Int32 iParent, Int32 iCurrent, Int32 iStatus,
            Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussionCategory m = new MDDiscussionCategory();
                // For iParent -1, iStatus -1 and iCurrent 1, only the XCurrent test remains:
                // "SELECT * from MDDiscussionCategory WHERE  XCurrent = 1".
                String myQuery = "SELECT * from MDDiscussionCategory WHERE ";
                if (iParent >= 0)
                    myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DiscussionCategory_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDDiscussionCategory> XMDDiscussionCategory_GetDBbySql(String connectStr, String myQuery, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussionCategory m = new MDDiscussionCategory();
                // The query is not checked here; whatever rows it loads are walked as categories.
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return DiscussionCategory_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies User_IDX and Rating directly; only Name and Description get the null-to-empty
        /// rule.
        /// </summary>
        public static MDDiscussionCategory DiscussionCategory_VM2M(XMDDiscussionCategory s)
        {
            MDDiscussionCategory m = new MDDiscussionCategory();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.User_IDX = s.User_IDX;
            // Rating is copied without a check, in both directions.
            m.Rating = s.Rating;
            if (s.Name != null) m.Name = s.Name;
            else m.Name = "";
            if (s.Description != null) m.Description = s.Description;
            else m.Description = "";
            return m;
        }
        /// <summary>
        /// The reverse mapping, with no stamping and no writes back to s.
        /// </summary>
        public static XMDDiscussionCategory DiscussionCategory_M2VM(MDDiscussionCategory s)
        {
            XMDDiscussionCategory m = new XMDDiscussionCategory();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.User_IDX = s.User_IDX;
            m.Rating = s.Rating;
            if (s.Name != null) m.Name = s.Name;
            else m.Name = "";
            if (s.Description != null) m.Description = s.Description;
            else m.Description = "";
            return m;
        }
        public static ObservableCollection<XMDDiscussionCategory> DiscussionCategory_M2VMList(MDDiscussionCategory s)
        {
            if (s == null) return (null);
            ObservableCollection<XMDDiscussionCategory> aList = new ObservableCollection<XMDDiscussionCategory>();
            // The walk ends at a null next or at the first category whose IDX is 0 or less.
            while (s != null && s.IDX > 0)
            {
                XMDDiscussionCategory m = new XMDDiscussionCategory();
                m.IDX = s.IDX;
                m.XParent_IDX = s.XParent_IDX;
                m.XCreateTime = s.XCreateTime;
                m.XTime = s.XTime;
                m.XReadPrvg = s.XReadPrvg;
                m.XWritePrvg = s.XWritePrvg;
                m.XCurrent = s.XCurrent;
                m.XStatus = s.XStatus;
                m.User_IDX = s.User_IDX;
                m.Rating = s.Rating;
                if (s.Name != null) m.Name = s.Name;
                else m.Name = "";
                if (s.Description != null) m.Description = s.Description;
                else m.Description = "";
                aList.Add(m);
                s = s.next;
            }
            return (aList);
        }
        /// <summary>
        /// Links the mapped categories through next in collection order; the first becomes the
        /// returned head.
        /// </summary>
        public static MDDiscussionCategory DiscussionCategory_VM2MList(ObservableCollection<XMDDiscussionCategory> aList)
        {
            if (aList == null || aList.Count <= 0) return (null);
            MDDiscussionCategory Start = null;
            MDDiscussionCategory Last = null;
            foreach (XMDDiscussionCategory s in aList)
            {
                MDDiscussionCategory m = DiscussionCategory_VM2M(s);
                if (Last == null) Start = m;
                else Last.next = m;
                Last = m;
            };
            return (Start);
        }

        // XMDDiscussion methods
        public static XMDDiscussion XMDDiscussion_AddDB(String connectStr, XMDDiscussion s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // When XCreateTime is null, defaults are stamped onto s before AddDB runs on the
                // MDDiscussion copy.
                MDDiscussion m = Discussion_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                return Discussion_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static XMDDiscussion XMDDiscussion_EditDB(String connectStr, XMDDiscussion s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussion m = Discussion_VM2M(s);
                m.EditDB(connectStr, fChild, fCheckName);
                // The caller gets a new XMDDiscussion built from the edited m.
                return Discussion_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static void XMDDiscussion_EditListDB(String connectStr, ObservableCollection<XMDDiscussion> aList, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                for (int i = 0; i < aList.Count; i++)
                {
                    XMDDiscussion s = aList[i];
                    MDDiscussion m = Discussion_VM2M(s);
                    m.EditDB(connectStr, fChild, fCheckName);
                    // The list is edited in order, and an exception at any item stops the rest.
                    aList[i] = Discussion_M2VM(m);
                }
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
            }
        }
        public static int XMDDiscussion_DeleteDB(String connectStr, XMDDiscussion s, Boolean fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussion m = Discussion_VM2M(s);
                // Returns MDDiscussion.DeleteDB's value, or 0 when any step throws.
                return m.DeleteDB(connectStr, fChild);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return 0;
            }
        }
        public static XMDDiscussion XMDDiscussion_GetDB(String connectStr, Int32 iID, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussion m = new MDDiscussion();
                m.GetDB(connectStr, iID, cLevel, maxLevel);
                // No found-or-not check: the mapped object always comes back unless an exception
                // occurs.
                return Discussion_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDDiscussion> XMDDiscussion_GetDBx(String connectStr, Int32 IDX, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussion m = new MDDiscussion();
                m.GetDBx(connectStr, IDX, cLevel, maxLevel);
                // The collection is empty, not null, when the loaded head has IDX 0 or less.
                return Discussion_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDDiscussion> XMDDiscussion_GetDBbyPar(String connectStr, Int32 iPar, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussion m = new MDDiscussion();
                m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                return Discussion_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDDiscussion> XMDDiscussion_ListDB(String connectStr, Int32 iParent, Int32 iCurrent, Int32 iStatus,
            Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussion m = new MDDiscussion();
                // Same construction on MDDiscussion. iParent 8 with iStatus 1 and iCurrent 1 gives
                // "SELECT * from MDDiscussion WHERE  XParent_IDX = 8 AND  XStatus = 1 AND
                // XCurrent = 1".
                String myQuery = "SELECT * from MDDiscussion WHERE ";
                if (iParent >= 0)
                    myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return Discussion_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDDiscussion> XMDDiscussion_GetDBbySql(String connectStr, String myQuery, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDDiscussion m = new MDDiscussion();
                // Passes the SQL text through unchanged; the rows are read as MDDiscussion nodes.
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return Discussion_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }

        /// <summary>
        /// The widest of the small mappings: two foreign-style IDX values, Rating and five strings,
        /// each string turning null into an empty string.
        /// </summary>
        public static MDDiscussion Discussion_VM2M(XMDDiscussion s)
        {
            MDDiscussion m = new MDDiscussion();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            // MDDiscussionCategory_IDX and User_IDX are plain values, copied with no check that
            // they point at existing records.
            m.MDDiscussionCategory_IDX = s.MDDiscussionCategory_IDX;
            m.User_IDX = s.User_IDX;
            if (s.Author != null) m.Author = s.Author;
            else m.Author = "";
            m.Rating = s.Rating;
            if (s.Subject != null) m.Subject = s.Subject;
            else m.Subject = "";
            if (s.Description != null) m.Description = s.Description;
            else m.Description = "";
            // The file names are copied as strings only; nothing here touches any file.
            if (s.PictureFileName != null) m.PictureFileName = s.PictureFileName;
            else m.PictureFileName = "";
            if (s.VideoFileName != null) m.VideoFileName = s.VideoFileName;
            else m.VideoFileName = "";
            return m;
        }
        /// <summary>
        /// The reverse of Discussion_VM2M, with the same null-to-empty rule and no stamping.
        /// </summary>
        public static XMDDiscussion Discussion_M2VM(MDDiscussion s)
        {
            XMDDiscussion m = new XMDDiscussion();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.MDDiscussionCategory_IDX = s.MDDiscussionCategory_IDX;
            m.User_IDX = s.User_IDX;
            if (s.Author != null) m.Author = s.Author;
            else m.Author = "";
            m.Rating = s.Rating;
            if (s.Subject != null) m.Subject = s.Subject;
            else m.Subject = "";
            if (s.Description != null) m.Description = s.Description;
            else m.Description = "";
            if (s.PictureFileName != null) m.PictureFileName = s.PictureFileName;
            else m.PictureFileName = "";
            if (s.VideoFileName != null) m.VideoFileName = s.VideoFileName;
            else m.VideoFileName = "";
            return m;
        }
        public static ObservableCollection<XMDDiscussion> Discussion_M2VMList(MDDiscussion s)
        {
            if (s == null) return (null);
            ObservableCollection<XMDDiscussion> aList = new ObservableCollection<XMDDiscussion>();
            // Each discussion with a positive IDX is added in chain order; the first non-positive
            // IDX ends the walk.
            while (s != null && s.IDX > 0)
            {
                XMDDiscussion m = new XMDDiscussion();
                m.IDX = s.IDX;
                m.XParent_IDX = s.XParent_IDX;
                m.XCreateTime = s.XCreateTime;
                m.XTime = s.XTime;
                m.XReadPrvg = s.XReadPrvg;
                m.XWritePrvg = s.XWritePrvg;
                m.XCurrent = s.XCurrent;
                m.XStatus = s.XStatus;
                m.MDDiscussionCategory_IDX = s.MDDiscussionCategory_IDX;
                m.User_IDX = s.User_IDX;
                if (s.Author != null) m.Author = s.Author;
                else m.Author = "";
                m.Rating = s.Rating;
                if (s.Subject != null) m.Subject = s.Subject;
                else m.Subject = "";
                if (s.Description != null) m.Description = s.Description;
                else m.Description = "";
                if (s.PictureFileName != null) m.PictureFileName = s.PictureFileName;
                else m.PictureFileName = "";
                if (s.VideoFileName != null) m.VideoFileName = s.VideoFileName;
                else m.VideoFileName = "";
                aList.Add(m);
                s = s.next;
            }
            return (aList);
        }
        /// <summary>
        /// Null or empty input gives null; otherwise the head of a next-linked chain in collection
        /// order.
        /// </summary>
        public static MDDiscussion Discussion_VM2MList(ObservableCollection<XMDDiscussion> aList)
        {
            if (aList == null || aList.Count <= 0) return (null);
            MDDiscussion Start = null;
            MDDiscussion Last = null;
            foreach (XMDDiscussion s in aList)
            {
                MDDiscussion m = Discussion_VM2M(s);
                if (Last == null) Start = m;
                else Last.next = m;
                Last = m;
            };
            return (Start);
        }

        // XMDUserQuickKey methods
        public static XMDUserQuickKey XMDUserQuickKey_AddDB(String connectStr, XMDUserQuickKey s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                // A null XCreateTime on s is stamped before the copy reaches AddDB.
                MDUserQuickKey m = UserQuickKey_VM2M(s);
                m.AddDB(connectStr, fChild, fCheckName);
                return UserQuickKey_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static XMDUserQuickKey XMDUserQuickKey_EditDB(String connectStr, XMDUserQuickKey s, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUserQuickKey m = UserQuickKey_VM2M(s);
                m.EditDB(connectStr, fChild, fCheckName);
                // The result is rebuilt from m after the edit.
                return UserQuickKey_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static void XMDUserQuickKey_EditListDB(String connectStr, ObservableCollection<XMDUserQuickKey> aList, Boolean fChild, Boolean fCheckName, out string ServiceError)
        {
            try
            {
                ServiceError = null;

                for (int i = 0; i < aList.Count; i++)
                {
                    XMDUserQuickKey s = aList[i];
                    MDUserQuickKey m = UserQuickKey_VM2M(s);
                    m.EditDB(connectStr, fChild, fCheckName);
                    // Each quick key is written back only after its EditDB call has succeeded.
                    aList[i] = UserQuickKey_M2VM(m);
                }
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
            }
        }
        public static int XMDUserQuickKey_DeleteDB(String connectStr, XMDUserQuickKey s, Boolean fChild, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUserQuickKey m = UserQuickKey_VM2M(s);
                // Deleting maps the whole record first; the returned count comes from
                // MDUserQuickKey.DeleteDB.
                return m.DeleteDB(connectStr, fChild);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return 0;
            }
        }
        public static XMDUserQuickKey XMDUserQuickKey_GetDB(String connectStr, Int32 iID, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUserQuickKey m = new MDUserQuickKey();
                m.GetDB(connectStr, iID, cLevel, maxLevel);
                // The caller receives the mapped state of m after GetDB, whether or not a row
                // matched.
                return UserQuickKey_M2VM(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDUserQuickKey> XMDUserQuickKey_GetDBx(String connectStr, Int32 IDX, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUserQuickKey m = new MDUserQuickKey();
                m.GetDBx(connectStr, IDX, cLevel, maxLevel);
                // Returns an empty collection rather than null when nothing with a positive IDX
                // was loaded.
                return UserQuickKey_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDUserQuickKey> XMDUserQuickKey_GetDBbyPar(String connectStr, Int32 iPar, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUserQuickKey m = new MDUserQuickKey();
                m.GetDBbyPar(connectStr, iPar, cLevel, maxLevel);
                // The filter on iPar lives entirely in MDUserQuickKey.GetDBbyPar.
                return UserQuickKey_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDUserQuickKey> XMDUserQuickKey_ListDB(String connectStr, Int32 iParent, Int32 iCurrent, Int32 iStatus,
            Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUserQuickKey m = new MDUserQuickKey();
                // Last use of the shared query shape. Only XCurrent is mandatory, and each
                // non-negative iParent or iStatus adds one AND clause ahead of it.
                String myQuery = "SELECT * from MDUserQuickKey WHERE ";
                if (iParent >= 0)
                    myQuery = myQuery + " XParent_IDX = " + iParent.ToString() + " AND ";
                if (iStatus >= 0)
                    myQuery = myQuery + " XStatus = " + iStatus.ToString() + " AND ";
                myQuery = myQuery + " XCurrent = " + iCurrent.ToString();
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return UserQuickKey_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }
        public static ObservableCollection<XMDUserQuickKey> XMDUserQuickKey_GetDBbySql(String connectStr, String myQuery, Int32 cLevel, Int32 maxLevel, out string ServiceError)
        {
            try
            {
                ServiceError = null;
                MDUserQuickKey m = new MDUserQuickKey();
                // The query string reaches the model unchanged.
                m.GetDBbySql(connectStr, myQuery, cLevel, maxLevel);
                return UserQuickKey_M2VMList(m);
            }
            catch (Exception E)
            {
                ServiceError = E.Message;
                Console.WriteLine("ERROR: " + E.Message);
                return null;
            }
        }

        /// <summary>
        /// Copies User_IDX directly; Key and Value turn null into an empty string.
        /// </summary>
        public static MDUserQuickKey UserQuickKey_VM2M(XMDUserQuickKey s)
        {
            MDUserQuickKey m = new MDUserQuickKey();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            if (s.XCreateTime == null)
            {
                s.XCreateTime = DateTime.Now;
                s.XTime = DateTime.Now;
                s.XReadPrvg = 2;
                s.XWritePrvg = 6;
                s.XCurrent = 1;
                s.XStatus = 2;
            }
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.User_IDX = s.User_IDX;
            // An XMDUserQuickKey with a null Key or Value reaches the MD side as an empty string,
            // so the database never sees a null from this mapping.
            if (s.Key != null) m.Key = s.Key;
            else m.Key = "";
            if (s.Value != null) m.Value = s.Value;
            else m.Value = "";
            return m;
        }
        /// <summary>
        /// The reverse mapping, with no default stamping; s is only read.
        /// </summary>
        public static XMDUserQuickKey UserQuickKey_M2VM(MDUserQuickKey s)
        {
            XMDUserQuickKey m = new XMDUserQuickKey();
            m.IDX = s.IDX;
            m.XParent_IDX = s.XParent_IDX;
            m.XCreateTime = s.XCreateTime;
            m.XTime = s.XTime;
            m.XReadPrvg = s.XReadPrvg;
            m.XWritePrvg = s.XWritePrvg;
            m.XCurrent = s.XCurrent;
            m.XStatus = s.XStatus;
            m.User_IDX = s.User_IDX;
            if (s.Key != null) m.Key = s.Key;
            else m.Key = "";
            if (s.Value != null) m.Value = s.Value;
            else m.Value = "";
            return m;
        }
        public static ObservableCollection<XMDUserQuickKey> UserQuickKey_M2VMList(MDUserQuickKey s)
        {
            if (s == null) return (null);
            ObservableCollection<XMDUserQuickKey> aList = new ObservableCollection<XMDUserQuickKey>();
            // Stops at the first quick key whose IDX is not positive, so later nodes in the chain
            // are not returned.
            while (s != null && s.IDX > 0)
            {
                XMDUserQuickKey m = new XMDUserQuickKey();
                m.IDX = s.IDX;
                m.XParent_IDX = s.XParent_IDX;
                m.XCreateTime = s.XCreateTime;
                m.XTime = s.XTime;
                m.XReadPrvg = s.XReadPrvg;
                m.XWritePrvg = s.XWritePrvg;
                m.XCurrent = s.XCurrent;
                m.XStatus = s.XStatus;
                m.User_IDX = s.User_IDX;
                if (s.Key != null) m.Key = s.Key;
                else m.Key = "";
                if (s.Value != null) m.Value = s.Value;
                else m.Value = "";
                aList.Add(m);
                s = s.next;
            }
            return (aList);
        }
        /// <summary>
        /// Links the mapped quick keys through next in collection order and returns the head, or
        /// null when the collection is null or empty.
        /// </summary>
        public static MDUserQuickKey UserQuickKey_VM2MList(ObservableCollection<XMDUserQuickKey> aList)
        {
            if (aList == null || aList.Count <= 0) return (null);
            MDUserQuickKey Start = null;
            MDUserQuickKey Last = null;
            foreach (XMDUserQuickKey s in aList)
            {
                MDUserQuickKey m = UserQuickKey_VM2M(s);
                if (Last == null) Start = m;
                else Last.next = m;
                Last = m;
            };
            return (Start);
        }

        /// <summary>
        /// Empties all six tables in a fixed order and builds a report with one line per table. The
        /// number on each line is the row count taken before that table was truncated.
        /// </summary>
        public string ClearAllDB(String connStr)
        {
            string results = "";
            int iRows;
            // Each clear opens its own connection and nothing here catches. If one table throws,
            // the earlier tables are already empty, the later ones are untouched, and the
            // exception reaches the caller.
            iRows = XMDRole_ClearDB(connStr);
            // With 3 roles and no users, the report starts "Clear MDRole: 3" then "Clear MDUser:
            // 0", each followed by a carriage return and line feed from sRN.
            results = results + "Clear MDRole: " + iRows.ToString() + sRN;
            iRows = XMDUser_ClearDB(connStr);
            results = results + "Clear MDUser: " + iRows.ToString() + sRN;
            iRows = XMDSuggestion_ClearDB(connStr);
            results = results + "Clear MDSuggestion: " + iRows.ToString() + sRN;
            iRows = XMDDiscussionCategory_ClearDB(connStr);
            results = results + "Clear MDDiscussionCategory: " + iRows.ToString() + sRN;
            iRows = XMDDiscussion_ClearDB(connStr);
            results = results + "Clear MDDiscussion: " + iRows.ToString() + sRN;
            iRows = XMDUserQuickKey_ClearDB(connStr);
            results = results + "Clear MDUserQuickKey: " + iRows.ToString() + sRN;
            return results;
        }

        /// <summary>
        /// Counts the rows in MDRole, then truncates the table and resets its identity counter to
        /// 1. It returns the count taken before the rows were removed.
        /// </summary>
        public int XMDRole_ClearDB(String connStr)
        {
            // Counting goes in its own command so the number is read before the truncate runs.
            string cQuery = "Select Count(*) from MDRole " + sRN;
            string mQuery = "Truncate Table MDRole " + sRN;
            // TRUNCATE and DBCC CHECKIDENT form one batch sent through modifyCmd; sRN separates
            // the two statements.
            mQuery = mQuery + "DBCC CHECKIDENT ('MDRole', RESEED, 1) " + sRN;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand countCmd = new SqlCommand(cQuery, conn);
            SqlCommand modifyCmd = new SqlCommand(mQuery, conn);
            // Both commands share the single connection opened here.
            conn.Open();
            // COUNT(*) comes back from ExecuteScalar as a boxed int, so the direct cast succeeds.
            int nRows = (int)countCmd.ExecuteScalar();
            int iRows = modifyCmd.ExecuteNonQuery();
            conn.Close();
            // The returned value is the pre-truncate count, not the result of modifyCmd.
            return nRows;
        }

        /// <summary>
        /// Same count, truncate and reseed sequence, applied to MDUser.
        /// </summary>
        public int XMDUser_ClearDB(String connStr)
        {
            string cQuery = "Select Count(*) from MDUser " + sRN;
            string mQuery = "Truncate Table MDUser " + sRN;
            // The table name in quotes must match the truncated table so that the reseed applies
            // to it.
            mQuery = mQuery + "DBCC CHECKIDENT ('MDUser', RESEED, 1) " + sRN;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand countCmd = new SqlCommand(cQuery, conn);
            SqlCommand modifyCmd = new SqlCommand(mQuery, conn);
            conn.Open();
            int nRows = (int)countCmd.ExecuteScalar();
            int iRows = modifyCmd.ExecuteNonQuery();
            conn.Close();
            return nRows;
        }

        /// <summary>
        /// Clears MDSuggestion the same way and returns its earlier row count.
        /// </summary>
        public int XMDSuggestion_ClearDB(String connStr)
        {
            string cQuery = "Select Count(*) from MDSuggestion " + sRN;
            string mQuery = "Truncate Table MDSuggestion " + sRN;
            mQuery = mQuery + "DBCC CHECKIDENT ('MDSuggestion', RESEED, 1) " + sRN;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand countCmd = new SqlCommand(cQuery, conn);
            SqlCommand modifyCmd = new SqlCommand(mQuery, conn);
            conn.Open();
            // The count is taken while the rows still exist; ExecuteNonQuery then removes them.
            int nRows = (int)countCmd.ExecuteScalar();
            int iRows = modifyCmd.ExecuteNonQuery();
            conn.Close();
            return nRows;
        }

        /// <summary>
        /// Clears MDDiscussionCategory and resets its identity to 1.
        /// </summary>
        public int XMDDiscussionCategory_ClearDB(String connStr)
        {
            string cQuery = "Select Count(*) from MDDiscussionCategory " + sRN;
            string mQuery = "Truncate Table MDDiscussionCategory " + sRN;
            mQuery = mQuery + "DBCC CHECKIDENT ('MDDiscussionCategory', RESEED, 1) " + sRN;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand countCmd = new SqlCommand(cQuery, conn);
            SqlCommand modifyCmd = new SqlCommand(mQuery, conn);
            conn.Open();
            int nRows = (int)countCmd.ExecuteScalar();
            int iRows = modifyCmd.ExecuteNonQuery();
            conn.Close();
            return nRows;
        }

        /// <summary>
        /// Clears MDDiscussion with the same two-command sequence on one connection.
        /// </summary>
        public int XMDDiscussion_ClearDB(String connStr)
        {
            string cQuery = "Select Count(*) from MDDiscussion " + sRN;
            string mQuery = "Truncate Table MDDiscussion " + sRN;
            mQuery = mQuery + "DBCC CHECKIDENT ('MDDiscussion', RESEED, 1) " + sRN;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand countCmd = new SqlCommand(cQuery, conn);
            SqlCommand modifyCmd = new SqlCommand(mQuery, conn);
            conn.Open();
            int nRows = (int)countCmd.ExecuteScalar();
            int iRows = modifyCmd.ExecuteNonQuery();
            conn.Close();
            return nRows;
        }

        /// <summary>
        /// Last table in ClearAllDB's order: counts MDUserQuickKey, truncates it and reseeds its
        /// identity.
        /// </summary>
        public int XMDUserQuickKey_ClearDB(String connStr)
        {
            string cQuery = "Select Count(*) from MDUserQuickKey " + sRN;
            string mQuery = "Truncate Table MDUserQuickKey " + sRN;
            mQuery = mQuery + "DBCC CHECKIDENT ('MDUserQuickKey', RESEED, 1) " + sRN;
            SqlConnection conn = new SqlConnection(connStr);
            SqlCommand countCmd = new SqlCommand(cQuery, conn);
            SqlCommand modifyCmd = new SqlCommand(mQuery, conn);
            conn.Open();
            int nRows = (int)countCmd.ExecuteScalar();
            int iRows = modifyCmd.ExecuteNonQuery();
            conn.Close();
            return nRows;
        }
    }
}
