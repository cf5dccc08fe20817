/*
 * Keeps an iSeq-ordered copy of the prescription chapters held by BPXPBPrescribeChapterMgr and
 * looks items up by IDX in the chapter, section and prescription hierarchy. Each successful lookup
 * also records the path it found in the current-selection fields, so after FindPrescribePrescrip
 * the matching chapter and section are set too. Init must run before any lookup, because the list
 * is null until then and the loops would throw.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using WelnoLio.CoreBT;
using Com.Torvilio.Prescribe_WCF;
/**********************************************************************
*    Prescribe ->  Chapter   -> Section     -> Prescrip
* *****************************************/

namespace ChineseMDS
{
    public class PrescriptionDataMgr
    {
        public ObservableCollection<XPBPrescribeChapter> aXPBPrescribeChapterList;
        public String ServiceError = "";

        /// <summary>
        /// These fields hold the current selection. Each Find method writes the levels from chapter
        /// down to its own and leaves deeper levels alone. On a miss, every field is left
        /// unchanged.
        /// </summary>
        public XPBPrescribeChapter aXPBPrescribeChapter = null;
        public XPBPrescribeSection aXPBPrescribeSection = null;
        public XPBPrescribePrescrip aXPBPrescribePrescrip = null;

        public PrescriptionDataMgr()
        {

        }
        //*******************************************************
        // Init
        //*******************************************************
        public void Init()
        {
            // The list is rebuilt below as a new collection, so the shared chapter list keeps its
            // own order. OrderBy is stable, so chapters with equal iSeq stay in their source
            // order.
            aXPBPrescribeChapterList = BPXPBPrescribeChapterMgr.aXPBPrescribeChapterList;
            List<XPBPrescribeChapter> q = new List<XPBPrescribeChapter>();

            q = BPXPBPrescribeChapterMgr.aXPBPrescribeChapterList.ToList();
            List<XPBPrescribeChapter> qO = q.OrderBy(o => o.iSeq).ToList();
            aXPBPrescribeChapterList = new ObservableCollection<XPBPrescribeChapter>();
            foreach (XPBPrescribeChapter aItem in qO)
            {
                aXPBPrescribeChapterList.Add(aItem);
            }
        }
        //*******************************************************
        // XPrescrip Get - Find in the loaded chapter list
        //*******************************************************
        public void XPrescripGetDB(string connectStr, int iID, int cLevel, int maxLevel)
        {
            // Only the already loaded list is searched. When nothing matches, the prescription
            // field becomes null while the chapter and section fields keep their earlier values.
            aXPBPrescribePrescrip = FindPrescribePrescrip(iID);
        }
        //*************************************************
        // Find
        //*************************************************
        public XPBPrescribeChapter FindPrescribeChapter(int IDX)
        {
            foreach (XPBPrescribeChapter aPrescribeChapter in aXPBPrescribeChapterList)
            {
                // If IDX values repeat, the first match in list order wins.
                if (aPrescribeChapter.IDX == IDX)
                {
                    aXPBPrescribeChapter = aPrescribeChapter;
                    return aPrescribeChapter;
                }
            }
            return null;
        }
        public XPBPrescribeSection FindPrescribeSection(int IDX)
        {
            foreach (XPBPrescribeChapter aPrescribeChapter in aXPBPrescribeChapterList)
            {
                // Chapters or sections with no child list are skipped instead of throwing.
                if (aPrescribeChapter.aPrescribeSection == null) continue;
                foreach (XPBPrescribeSection aPrescribeSection in aPrescribeChapter.aPrescribeSection)
                {
                    if (aPrescribeSection.IDX == IDX)
                    {
                        aXPBPrescribeChapter = aPrescribeChapter;
                        aXPBPrescribeSection = aPrescribeSection;
                        return aPrescribeSection;
                    }
                }
            }
            return null;
        }
        public XPBPrescribePrescrip FindPrescribePrescrip(int IDX)
        {
            foreach (XPBPrescribeChapter aPrescribeChapter in aXPBPrescribeChapterList)
            {
                if (aPrescribeChapter.aPrescribeSection == null) continue;
                foreach (XPBPrescribeSection aPrescribeSection in aPrescribeChapter.aPrescribeSection)
                {
                    if (aPrescribeSection.aPrescribePrescrip == null) continue;
                    foreach (XPBPrescribePrescrip aPrescribePrescrip in aPrescribeSection.aPrescribePrescrip)
                    {
                        if (aPrescribePrescrip.IDX == IDX)
                        {
                            aXPBPrescribeChapter = aPrescribeChapter;
                            aXPBPrescribeSection = aPrescribeSection;
                            aXPBPrescribePrescrip = aPrescribePrescrip;
                            return aPrescribePrescrip;
                        }
                    }
                }
            }
            return null;
        }
    } // Class
}
