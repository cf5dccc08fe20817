/*
 * Keeps a named list of panel switches, each naming one or two Grids that are stored once in
 * panelObjectList and referred to by index. Add registers a name or points an existing name at new
 * grids. Find or FindByIdx copies an entry into the cur fields, and SetVisible() then shows those
 * grids and hides every other registered one. SetVisible() reads only the cur fields, so a lookup
 * must come first.
 */
using EvriVo;

namespace EvriVo
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using System.Text;
    using System.Windows;
    using System.Windows.Threading;
    using ChineseMDS;

    /// <summary>
    /// 存储任务窗口切换列表信息
    /// </summary>
    public class XPanelList{
        /// <summary>
        /// Entries refer to grids by position in panelObjectList; nothing but Reset removes grids,
        /// so those positions stay valid.
        /// </summary>
        public List<XPANELITEM> XPanelNameList = new List<XPANELITEM>();
        public List<Grid> panelObjectList = new List<Grid>();

        public string curPanelName;
        public int curPanelIdx; // -1作未设置
        public int curPanelIdx2;  // -1作未设置
        public int curSetByFunc;        // 0: 用户点击  1: 程序切换 -1:表示原先没这个切换窗口
        public Grid curPanel;
        public Grid curPanel2;
        /// <summary>
        /// Empties both lists and clears the current name, curPanelIdx, curSetByFunc, curPanel and
        /// curPanel2.
        /// </summary>
        public void Reset(){
            XPanelNameList.Clear();
            panelObjectList.Clear();
            curPanelName = null;
            curPanelIdx = -1;
            curSetByFunc = 0;
            curPanel = null;
            curPanel2 = null;
        }

        /// <summary>
        /// Every registered grid other than curPanel and curPanel2 is hidden. The current grids are
        /// made Visible only when curSetByFunc is 0; otherwise their visibility is left as it was.
        /// </summary>
        public void  SetVisible(){
            foreach (Grid ps in panelObjectList) {
                if(ps == curPanel){
                    if(curSetByFunc == 0){
                        curPanel.Visibility= Visibility.Visible;
                    }
                }else if(ps == curPanel2 && curPanel2 != null){
                    if(curSetByFunc == 0){
                        curPanel2.Visibility= Visibility.Visible;
                    }
                }else {
                    ps.Visibility = Visibility.Hidden;
                }
            }
        }
        /// <summary>
        /// Only aPanelShow is shown; aPanelHide is hidden just like every other grid, so it needs
        /// no special handling.
        /// </summary>
        public void SetVisible(Grid aPanelShow, Grid aPanelHide) {
            foreach (Grid ps in panelObjectList){
                if (ps == aPanelShow){
                    ps.Visibility = Visibility.Visible;
                }else if (ps == aPanelHide){
                    ps.Visibility = Visibility.Hidden;
                }else {
                    ps.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Returns the entry's position in XPanelNameList, not its grid index. A name also matches
        /// once its first five characters are dropped, so entry "abcdeList" is found by "List".
        /// </summary>
        public int FindX(string panelName) {// find from XPanelNameList
            int i = 0;
            foreach (XPANELITEM pItem in XPanelNameList){
                if (pItem.panelName == panelName || (pItem.panelName.Length >= 5 && pItem.panelName.Substring(5) == panelName)){
                    return i;
                }
                i++;
            }
            return -1;
        }
        /// <summary>
        /// Same matching as FindX, but it also loads the matching entry into the cur fields. When
        /// nothing matches, it resets them to unset (-1 and null) before returning -1.
        /// </summary>
        public int Find(string panelName) {// find from XPanelNameList and set curPanelXXXX
            int i = 0;
            foreach (XPANELITEM pItem in XPanelNameList){
                if (pItem.panelName == panelName || (pItem.panelName.Length >= 5 && pItem.panelName.Substring(5) == panelName)){
                    curPanelName = pItem.panelName;
                    curPanelIdx = pItem.panelIdx;
                    curPanelIdx2 = pItem.panelIdx2;
                    curSetByFunc = pItem.setByFunc;
                        // 0: 用户点击  1: 程序切换
                    curPanel = this.panelObjectList[pItem.panelIdx];
                    if (pItem.panelIdx2 >=0) {
                        curPanel2 = this.panelObjectList[pItem.panelIdx2];
                    }else {
                        curPanel2 = null;
                    }
                    return i;
                }
                i++;
            }
            curPanelName = null;
            curPanelIdx = -1;
            curPanelIdx2 = -1;
            curSetByFunc = 0;
                        // 0: 用户点击  1: 程序切换
            curPanel = null;
            curPanel2 = null;
            return -1;
        }

        /// <summary>
        /// Any out-of-range idx, negative or too large, falls back to the last entry; with 3
        /// entries, idx 7 loads entry 2. It returns false only when the list is empty.
        /// </summary>
        public bool  FindByIdx(int idx) {   // find from XPanelNameList and set curPanelXXXX
            if (idx < 0 || idx > XPanelNameList.Count -1) idx = XPanelNameList.Count -1;
            if(idx < 0) return false;
            XPANELITEM  pItem = XPanelNameList[idx];
                curPanelName = pItem.panelName;
                curPanelIdx  = pItem.panelIdx;
                curPanelIdx2  = pItem.panelIdx2;
                curSetByFunc = pItem.setByFunc;
                        // 0: 用户点击  1: 程序切换
                curPanel     = this.panelObjectList[pItem.panelIdx];
                // A negative panelIdx2 marks an entry with no second grid.
                if (pItem.panelIdx2 >=0) {
                    curPanel2 = this.panelObjectList[pItem.panelIdx2];
                }else {
                    curPanel2 = null;
                }
            return true;
        }

        /// <summary>
        /// Grids are compared by reference, and a grid already in panelObjectList keeps its old
        /// position.
        /// </summary>
        public void Add(string panelName, Grid aPanel, Grid aPanel2 = null, int setByFunc = 0) {
            int fLastIdx = -1;
            int fLastIdx2 = -1;
            int i = 0;
            foreach (Panel chP in panelObjectList){
                if (chP == aPanel){
                    fLastIdx = i;
                    break;
                }
                ++i;
            }
            if (fLastIdx < 0){
                panelObjectList.Add(aPanel);
                fLastIdx = panelObjectList.Count - 1;
            }

            // Without aPanel2, fLastIdx2 stays -1, which later sets curPanel2 to null.
            if (aPanel2 != null) {
                i = 0;
                foreach (Panel chP in panelObjectList) {
                    if (chP == aPanel2) {
                        fLastIdx2 = i;
                        break;
                    }
                    ++i;
                }
                if (fLastIdx2 < 0) {
                    panelObjectList.Add(aPanel2);
                    fLastIdx2 = panelObjectList.Count - 1;
                }
            }

            int fDup = 0;
            for (i = 0; i < XPanelNameList.Count; ++i){
                XPANELITEM pItem = XPanelNameList[i];
                // An existing name is overwritten in place rather than added again, so names stay
                // unique. The copy is written back to the list slot.
                if (pItem.panelName == panelName){
                    pItem.panelIdx = fLastIdx;
                    pItem.panelIdx2 = fLastIdx2;
                    pItem.setByFunc = setByFunc;
                    XPanelNameList[i] = pItem;
                    fDup = 1;
                    break;
                }
            }
            if (fDup == 0){
                XPANELITEM pItem = new XPANELITEM();
                pItem.panelName = panelName;
                pItem.panelIdx = fLastIdx;
                pItem.panelIdx2 = fLastIdx2;
                pItem.setByFunc = setByFunc;
                XPanelNameList.Add(pItem);
            }
        }
    }
}
