/*
 * Static lookup layer over discussions and discussion categories. Init points both static lists at
 * the collections held by BPXMDDiscussionMgr and BPXMDDiscussionCategoryMgr, so later lookups and
 * additions work on those same objects rather than on copies. Each Find method scans in list
 * order, returns the first match by IDX, Name or Description, and stores it in aXMDDiscussion or
 * aXMDDiscussionCategory as the current selection. Discussions form a tree through aMDDiscussion,
 * so FindDiscussion descends into children, while category lookups stay flat.
 */
using System.Collections.ObjectModel;

namespace ChineseMDS
{
    public class DiscussionDataMgr
    {
        public static string ServiceError = "";
        /// <summary>
        /// Null until Init runs, so calling FindDiscussion earlier throws NullReferenceException in
        /// its foreach.
        /// </summary>
        public static ObservableCollection<Com.Torvilio.User_WCF.XMDDiscussion> aXMDDiscussionList = null;
        public static Com.Torvilio.User_WCF.XMDDiscussion aXMDDiscussion = null;
        /// <summary>
        /// Starts as an empty collection so category lookups and AddXMDDiscussionCategory work
        /// before Init. Init then replaces it with the shared list, and anything added here
        /// beforehand is dropped.
        /// </summary>
        public static ObservableCollection<Com.Torvilio.User_WCF.XMDDiscussionCategory> aXMDDiscussionCategoryList = new ObservableCollection<Com.Torvilio.User_WCF.XMDDiscussionCategory>();
        public static Com.Torvilio.User_WCF.XMDDiscussionCategory aXMDDiscussionCategory = null;

        public DiscussionDataMgr()
        {
        }

        public static void Init() {
            aXMDDiscussionList = WelnoLio.CoreBT.BPXMDDiscussionMgr.aXMDDiscussionList;
            aXMDDiscussionCategoryList = WelnoLio.CoreBT.BPXMDDiscussionCategoryMgr.aXMDDiscussionCategoryList;
        }

        /// <summary>
        /// Adds a category only when no existing one has the same Description. Returns 1 when it
        /// adds one and 0 when a match exists; in that case the lookup leaves the match in
        /// aXMDDiscussionCategory. The name comes from the count before adding: with 3 categories,
        /// the new one is named "DC_3".
        /// </summary>
        public static int AddXMDDiscussionCategory(string sDesp)
        {
            Com.Torvilio.User_WCF.XMDDiscussionCategory aDiscussionCategory = FindDiscussionCategoryByDesp(sDesp);
            if (aDiscussionCategory == null)
            {
                aDiscussionCategory = new Com.Torvilio.User_WCF.XMDDiscussionCategory();
                aDiscussionCategory.Name = "DC_" + aXMDDiscussionCategoryList.Count.ToString();
                aDiscussionCategory.Description = sDesp;
                aXMDDiscussionCategoryList.Add(aDiscussionCategory);
                return 1;
            }
            return 0;
        }

        public static Com.Torvilio.User_WCF.XMDDiscussionCategory FindDiscussionCategory(int IDX)
        {
            foreach (Com.Torvilio.User_WCF.XMDDiscussionCategory o in aXMDDiscussionCategoryList)
            {
                if (o.IDX == IDX)
                {
                    aXMDDiscussionCategory = o;
                    return o;
                }
            }
            return null;
        }


        /// <summary>
        /// Depth-first search: each top-level discussion is compared, then its whole subtree
        /// through FindDiscussionInChildren, before the next top-level item. The first hit at any
        /// depth is returned and stored in aXMDDiscussion.
        /// </summary>
        public static Com.Torvilio.User_WCF.XMDDiscussion FindDiscussion(int IDX)
        {
            foreach (Com.Torvilio.User_WCF.XMDDiscussion o in aXMDDiscussionList)
            {
                if (o.IDX == IDX)
                {
                    aXMDDiscussion = o;
                    return o;
                }

                Com.Torvilio.User_WCF.XMDDiscussion a = FindDiscussionInChildren(o, IDX);
                if (a != null) return a;
            }
            return null;
        }

        /// <summary>
        /// Recurses over a.aMDDiscussion, and a null or empty child list ends that branch with
        /// null. Only descendants of a are compared, not a itself.
        /// </summary>
        public static Com.Torvilio.User_WCF.XMDDiscussion FindDiscussionInChildren(Com.Torvilio.User_WCF.XMDDiscussion a, int IDX) {
            if (a.aMDDiscussion != null && a.aMDDiscussion.Count > 0) {
                foreach (var o in a.aMDDiscussion) {
                    if (o.IDX == IDX) {
                        aXMDDiscussion = o;
                        return o;
                    }
                    Com.Torvilio.User_WCF.XMDDiscussion b = FindDiscussionInChildren(o, IDX);
                    if (b != null) return b;
                }
            }
            return null;
        }

        public static Com.Torvilio.User_WCF.XMDDiscussionCategory FindDiscussionCategoryByName(string sName)
        {
            foreach (Com.Torvilio.User_WCF.XMDDiscussionCategory o in aXMDDiscussionCategoryList)
            {
                if (o.Name == sName)
                {
                    aXMDDiscussionCategory = o;
                    return o;
                }
            }
            return null;
        }

        public static Com.Torvilio.User_WCF.XMDDiscussionCategory FindDiscussionCategoryByDesp(string sDesp)
        {
            foreach (Com.Torvilio.User_WCF.XMDDiscussionCategory o in aXMDDiscussionCategoryList)
            {
                if (o.Description == sDesp)
                {
                    aXMDDiscussionCategory = o;
                    return o;
                }
            }
            return null;
        }
    }
}
