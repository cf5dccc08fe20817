/*
 * Static access to users and roles. Both lists start as empty collections, so lookups before Init
 * return null instead of throwing. Init replaces them with the lists held by BPXMDUserMgr and
 * BPXMDRoleMgr. Each Find method returns the first match by UserID, IDX or Name and stores it in
 * aXMDUser or aXMDRole. The Save and Delete methods call those managers directly and leave the
 * stored selection alone.
 */
using System.Collections.ObjectModel;

namespace ChineseMDS
{
    public class MDUserRoleMgr
    {
        public static ObservableCollection<Com.Torvilio.User_WCF.XMDUser> aXMDUserList = new ObservableCollection<Com.Torvilio.User_WCF.XMDUser>();
        public static string ServiceError = "";
        public static Com.Torvilio.User_WCF.XMDUser aXMDUser = null;
        public static ObservableCollection<Com.Torvilio.User_WCF.XMDRole> aXMDRoleList = new ObservableCollection<Com.Torvilio.User_WCF.XMDRole>();
        public static Com.Torvilio.User_WCF.XMDRole aXMDRole = null;

        public MDUserRoleMgr()
        {
        }

        public static void Init() {
            aXMDUserList = WelnoLio.CoreBT.BPXMDUserMgr.aXMDUserList;
            aXMDRoleList = WelnoLio.CoreBT.BPXMDRoleMgr.aXMDRoleList;
        }

        /// <summary>
        /// The == comparison makes UserID matching ordinal and case-sensitive.
        /// </summary>
        public static Com.Torvilio.User_WCF.XMDUser FindMDUserByUserID(string sUserID)
        {
            foreach (Com.Torvilio.User_WCF.XMDUser o in aXMDUserList)
            {
                if (o.UserID == sUserID)
                {
                    aXMDUser = o;
                    return o;
                }
            }
            return null;
        }

        public static Com.Torvilio.User_WCF.XMDUser FindMDUser(int iIDX)
        {
            foreach (Com.Torvilio.User_WCF.XMDUser o in aXMDUserList)
            {
                if (o.IDX == iIDX)
                {
                    aXMDUser = o;
                    return o;
                }
            }
            return null;
        }

        public static Com.Torvilio.User_WCF.XMDRole FindMDRole(int iIDX)
        {
            foreach (Com.Torvilio.User_WCF.XMDRole o in aXMDRoleList)
            {
                if (o.IDX == iIDX)
                {
                    aXMDRole = o;
                    return o;
                }
            }
            return null;
        }

        /// <summary>
        /// Name matching is ordinal and case-sensitive, because it uses ==.
        /// </summary>
        public static Com.Torvilio.User_WCF.XMDRole FindMDRoleByName(string sName) {
            foreach (Com.Torvilio.User_WCF.XMDRole o in aXMDRoleList)
            {
                if (o.Name == sName)
                {
                    aXMDRole = o;
                    return o;
                }
            }
            return null;
        }

        public static void SaveMDRole(Com.Torvilio.User_WCF.XMDRole aRole)
        {
            WelnoLio.CoreBT.BPXMDRoleMgr.Save(aRole);
        }

        public static void SaveMDUser(Com.Torvilio.User_WCF.XMDUser aUser)
        {
            WelnoLio.CoreBT.BPXMDUserMgr.Save(aUser);
        }

        /// <summary>
        /// Reads aRole.IDX, so aRole must not be null. Only that IDX reaches the manager, and
        /// aXMDRole is not cleared even when it refers to the deleted role.
        /// </summary>
        public static void DeleteMDRole(Com.Torvilio.User_WCF.XMDRole aRole)
        {
            WelnoLio.CoreBT.BPXMDRoleMgr.Delete(aRole.IDX, true);
        }

        /// <summary>
        /// Same pattern as DeleteMDRole: aUser must not be null, and aXMDUser is left as it was.
        /// </summary>
        public static void DeleteMDUser(Com.Torvilio.User_WCF.XMDUser aUser)
        {
            WelnoLio.CoreBT.BPXMDUserMgr.Delete(aUser.IDX, true);
        }

    }
}
