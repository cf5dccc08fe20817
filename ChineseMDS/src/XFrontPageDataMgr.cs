/*
 * Static holder for XFrontPage categories and pages: Init aliases both lists from
 * BPXMDXFrontPageCategoryMgr and BPXMDXFrontPageMgr, and both stay null until it runs.
 */
using System;
using System.Collections.ObjectModel;

namespace ChineseMDS
{
    [Serializable]
    public class XFrontPageDataMgr
    {
        public static ObservableCollection<Com.Torvilio.XFrontPage_WCF.XMDXFrontPageCategory> aXFrontPageCategoryList;
        public static ObservableCollection<Com.Torvilio.XFrontPage_WCF.XMDXFrontPage> aXFrontPageList;
        public static void Init() {
            aXFrontPageCategoryList = WelnoLio.CoreBT.BPXMDXFrontPageCategoryMgr.aXMDXFrontPageCategoryList;
            aXFrontPageList = WelnoLio.CoreBT.BPXMDXFrontPageMgr.aXMDXFrontPageList;
        }


    }
}
