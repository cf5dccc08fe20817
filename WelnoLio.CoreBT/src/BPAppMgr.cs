/*
 * Coordinates a fixed set of manager classes around one B+ tree file pair: OpenBT opens the tree
 * into the static bpt field and reads its stored IDXCount, and CloseBT commits the tree and sets
 * bpt back to null. Between those calls, each bulk method calls every manager in turn. LoadAll
 * loads each one and logs its list size, and SaveAll saves each one. SaveAll2JsonFile and
 * LoadJsonFile2All move each manager's data to and from its own JSON file in one directory.
 * LoadJsonFile reloads a single manager, chosen by an upper-cased type name.
 */
using System;
using System.IO;
using BplusDotNet;
using Newtonsoft.Json;

namespace WelnoLio.CoreBT
{
    /// <summary>
    /// Only static state and static methods, so the whole program shares one tree reference and one
    /// IDXCount.
    /// </summary>
    public class BPAppMgr
    {
        /// <summary>
        /// Current tree; null until OpenBT assigns it, and null again after CloseBT, because
        /// BPTreeBase.CloseBPTree clears it through its ref parameter.
        /// </summary>
        public static BplusTree bpt = null;
        /// <summary>
        /// Starts as a new empty IDXCount. OpenBT replaces it with the copy read from the tree, or
        /// with another new empty one when ReadBP returns null.
        /// </summary>
        public static IDXCount idxCount = new IDXCount();

        /// <summary>
        /// Loads the managers one after another in a fixed order, passing true to every LoadAll
        /// call. After each manager loads, one log line records the count of that manager's static
        /// list. If any load throws, the managers after it are neither loaded nor logged, so the
        /// last log line shows how far the sequence got.
        /// </summary>
        public static void LoadAll(bool fClear)
        {
            CoreBT.XLog.XLogMgr.Write("---LoadAll BP-----------");

            //LoadAll==================
            BPXACAcu12PathChapterMgr.LoadAll(true);
            // Each count is read right after that manager's own LoadAll, so it reflects only that
            // manager's load.
            CoreBT.XLog.XLogMgr.Write("Acu12Path: " + BPXACAcu12PathChapterMgr.aACAcu12PathChapterList.Count.ToString());
            BPXACAcuCaseStudyChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("AcuCaseStudy: " + BPXACAcuCaseStudyChapterMgr.aXACAcuCaseStudyChapterList.Count.ToString());
            BPXACAcuCureEachChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("AcuCureEach: " + BPXACAcuCureEachChapterMgr.aXACAcuCureEachChapterList.Count.ToString());
            BPXACAcuCureTypeChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("AcuCureType: " + BPXACAcuCureTypeChapterMgr.aXACAcuCureTypeChapterList.Count.ToString());
            BPXACAcuOverViewChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("AcuOverView: " + BPXACAcuOverViewChapterMgr.aXACAcuOverViewChapterList.Count.ToString());
            BPXACAcuPathEachChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("AcuPathEach: " + BPXACAcuPathEachChapterMgr.aXACAcuPathEachChapterList.Count.ToString());
            BPXACAcuPointEachChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("AcuPointEach: " + BPXACAcuPointEachChapterMgr.aXACAcuPointEachChapterList.Count.ToString());
            BPXACAcuPunchChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("AcuPunch: " + BPXACAcuPunchChapterMgr.aXACAcuPunchChapterList.Count.ToString());
            BPXDGDrugChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("Drug: " + BPXDGDrugChapterMgr.aXDGDrugChapterList.Count.ToString());
            BPXDGExpertPChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("ExpertP: " + BPXDGExpertPChapterMgr.aXDGExpertPChapterList.Count.ToString());
            BPXDGDrugPairChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("Pair: " + BPXDGDrugPairChapterMgr.aXDGDrugPairChapterList.Count.ToString());
            BPXPBPrescribeChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("Prescribe: " + BPXPBPrescribeChapterMgr.aXPBPrescribeChapterList.Count.ToString());
            BPXDGDrugReasonChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("Reason: " + BPXDGDrugReasonChapterMgr.aXDGDrugReasonChapterList.Count.ToString());
            BPXDGSongChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("Song: " + BPXDGSongChapterMgr.aXDGSongChapterList.Count.ToString());
            BPXDGSongSongMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("SongSong: " + BPXDGSongSongMgr.aXDGSongSongList.Count.ToString());
            BPXDGDrugUsageChapterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("Usage: " + BPXDGDrugUsageChapterMgr.aXDGDrugUsageChapterList.Count.ToString());
            XQueryFilterMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("QueryFilter: " + XQueryFilterMgr.aXQueryFilterList.Count.ToString());
            BPXMDDiscussionCategoryMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDDiscussionCategory: " + BPXMDDiscussionCategoryMgr.aXMDDiscussionCategoryList.Count.ToString());
            BPXMDDiscussionMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDDiscussion: " + BPXMDDiscussionMgr.aXMDDiscussionList.Count.ToString());
            BPXMDRoleMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDRole: " + BPXMDRoleMgr.aXMDRoleList.Count.ToString());
            BPXMDSuggestionMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDSuggestion: " + BPXMDSuggestionMgr.aXMDSuggestionList.Count.ToString());
            BPXMDUserMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDUser: " + BPXMDUserMgr.aXMDUserList.Count.ToString());
            BPXMDUserQuickKeyMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDUserQuickKey: " + BPXMDUserQuickKeyMgr.aXMDUserQuickKeyList.Count.ToString());
            BPXMDCureMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDCure: " + BPXMDCureMgr.aXMDCureList.Count.ToString());
            BPXMDDoctorMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDDoctor: " + BPXMDDoctorMgr.aXMDDoctorList.Count.ToString());
            BPXMDPatientMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDPatient: " + BPXMDPatientMgr.aXMDPatientList.Count.ToString());
            BPXMDXFrontPageMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDXFrontPage: " + BPXMDXFrontPageMgr.aXMDXFrontPageList.Count.ToString());
            BPXMDXFrontPageCategoryMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDXFrontPageCategory: " + BPXMDXFrontPageCategoryMgr.aXMDXFrontPageCategoryList.Count.ToString());
            BPXMDXBookMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDXBook: " + BPXMDXBookMgr.aXMDXBookList.Count.ToString());
            BPXMDXBookSubjectLinkMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDXBookSubjectLink: " + BPXMDXBookSubjectLinkMgr.aXMDXBookSubjectLinkList.Count.ToString());
            BPXMDSubjectMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("MDSubject: " + BPXMDSubjectMgr.aXMDSubjectList.Count.ToString());
            BPXSubjectXMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("SubjectX: " + BPXSubjectXMgr.aXSubjectXList.Count.ToString());
            BPXPictureMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("XPicture: " + BPXPictureMgr.aXPictureList.Count.ToString());
            BPXVideoMgr.LoadAll(true);
            CoreBT.XLog.XLogMgr.Write("XVideo: " + BPXVideoMgr.aXVideoList.Count.ToString());
        }

        /// <summary>
        /// Saves every manager in almost the LoadAll order; here DrugUsage comes before SongSong,
        /// while LoadAll loads SongSong first. This method makes no Commit call itself, but CloseBT
        /// ends with one through CloseBPTree.
        /// </summary>
        public static void SaveAll()
        {
            BPXACAcu12PathChapterMgr.SaveAll();
            BPXACAcuCaseStudyChapterMgr.SaveAll();
            BPXACAcuCureEachChapterMgr.SaveAll();
            BPXACAcuCureTypeChapterMgr.SaveAll();
            BPXACAcuOverViewChapterMgr.SaveAll();
            BPXACAcuPathEachChapterMgr.SaveAll();
            BPXACAcuPointEachChapterMgr.SaveAll();
            BPXACAcuPunchChapterMgr.SaveAll();
            BPXDGDrugChapterMgr.SaveAll();
            BPXDGExpertPChapterMgr.SaveAll();
            BPXDGDrugPairChapterMgr.SaveAll();
            BPXPBPrescribeChapterMgr.SaveAll();
            BPXDGDrugReasonChapterMgr.SaveAll();
            BPXDGSongChapterMgr.SaveAll();
            BPXDGDrugUsageChapterMgr.SaveAll();
            BPXDGSongSongMgr.SaveAll();
            XQueryFilterMgr.SaveAll();
            BPXMDDiscussionCategoryMgr.SaveAll();
            BPXMDDiscussionMgr.SaveAll();
            BPXMDRoleMgr.SaveAll();
            BPXMDSuggestionMgr.SaveAll();
            BPXMDUserMgr.SaveAll();
            BPXMDUserQuickKeyMgr.SaveAll();
            BPXMDCureMgr.SaveAll();
            BPXMDDoctorMgr.SaveAll();
            BPXMDPatientMgr.SaveAll();
            BPXMDXFrontPageMgr.SaveAll();
            BPXMDXFrontPageCategoryMgr.SaveAll();
            BPXMDXBookMgr.SaveAll();
            BPXMDXBookSubjectLinkMgr.SaveAll();
            BPXMDSubjectMgr.SaveAll();
            BPXSubjectXMgr.SaveAll();
            BPXPictureMgr.SaveAll();
            BPXVideoMgr.SaveAll();
        }

        /// <summary>
        /// Writes each manager's data to its own JSON file under sDir, creating the directory first
        /// if it is absent. These file names must match the ones in LoadJsonFile2All and the type
        /// keys in LoadJsonFile, or a saved set cannot be read back. Several names differ from
        /// their manager's name: BPXPBPrescribeChapterMgr writes PBPrescription.json and
        /// BPXMDSubjectMgr writes XSubject.json.
        /// </summary>
        public static void SaveAll2JsonFile(string sDir)
        {
            if (!Directory.Exists(sDir))
                Directory.CreateDirectory(sDir);

            // Adds a trailing backslash so the file names can be appended directly, e.g. "out"
            // becomes "out\" and then "out\Acu12Path.json". Only a backslash is checked, so a
            // directory ending in a forward slash still gets a backslash appended after it.
            if (!sDir.EndsWith(@"\"))
                sDir += @"\";
            BPXACAcu12PathChapterMgr.All2JsonFile(sDir + "Acu12Path.json");
            BPXACAcuCaseStudyChapterMgr.All2JsonFile(sDir + "AcuCaseStudy.json");
            BPXACAcuCureEachChapterMgr.All2JsonFile(sDir + "AcuCureEach.json");
            BPXACAcuCureTypeChapterMgr.All2JsonFile(sDir + "AcuCureType.json");
            BPXACAcuOverViewChapterMgr.All2JsonFile(sDir + "AcuOverView.json");
            BPXACAcuPathEachChapterMgr.All2JsonFile(sDir + "AcuPathEach.json");
            BPXACAcuPointEachChapterMgr.All2JsonFile(sDir + "AcuPointEach.json");
            BPXACAcuPunchChapterMgr.All2JsonFile(sDir + "AcuPunch.json");
            BPXDGDrugChapterMgr.All2JsonFile(sDir + "DGDrug.json");
            BPXDGExpertPChapterMgr.All2JsonFile(sDir + "DGExpertP.json");
            BPXDGDrugPairChapterMgr.All2JsonFile(sDir + "DGPair.json");
            BPXPBPrescribeChapterMgr.All2JsonFile(sDir + "PBPrescription.json");
            BPXDGDrugReasonChapterMgr.All2JsonFile(sDir + "DGReason.json");
            BPXDGSongChapterMgr.All2JsonFile(sDir + "DGSong.json");
            BPXDGDrugUsageChapterMgr.All2JsonFile(sDir + "DGUsage.json");
            BPXDGSongSongMgr.All2JsonFile(sDir + "DGSongSong.json");
            XQueryFilterMgr.All2JsonFile(sDir + "XQueryFilter.json");
            BPXMDDiscussionCategoryMgr.All2JsonFile(sDir + "MDDiscussionCategory.json");
            BPXMDDiscussionMgr.All2JsonFile(sDir + "MDDiscussion.json");
            BPXMDRoleMgr.All2JsonFile(sDir + "MDRole.json");
            BPXMDSuggestionMgr.All2JsonFile(sDir + "MDSuggestion.json");
            BPXMDUserMgr.All2JsonFile(sDir + "MDUser.json");
            BPXMDUserQuickKeyMgr.All2JsonFile(sDir + "UserQuickKey.json");
            BPXMDCureMgr.All2JsonFile(sDir + "MDCure.json");
            BPXMDDoctorMgr.All2JsonFile(sDir + "MDDoctor.json");
            BPXMDPatientMgr.All2JsonFile(sDir + "MDPatient.json");
            BPXMDXFrontPageMgr.All2JsonFile(sDir + "XFrontPage.json");
            BPXMDXFrontPageCategoryMgr.All2JsonFile(sDir + "XFrontPageCategory.json");
            BPXMDXBookMgr.All2JsonFile(sDir + "XBook.json");
            BPXMDXBookSubjectLinkMgr.All2JsonFile(sDir + "XBookSubjectLink.json");
            BPXMDSubjectMgr.All2JsonFile(sDir + "XSubject.json");
            BPXSubjectXMgr.All2JsonFile(sDir + "XSubjectX.json");
            BPXPictureMgr.All2JsonFile(sDir + "XPicture.json");
            BPXVideoMgr.All2JsonFile(sDir + "XVideo.json");
        }

        /// <summary>
        /// Reverse of SaveAll2JsonFile: reads the same file names back into each manager, in the
        /// same order. If the directory is missing, it returns without touching any manager. What
        /// happens when a single file is missing is left to that manager's JsonFile2All.
        /// </summary>
        public static void LoadJsonFile2All(string sDir)
        {
            if (!Directory.Exists(sDir))
                return;
            if (!sDir.EndsWith(@"\"))
                sDir += @"\";

            BPXACAcu12PathChapterMgr.JsonFile2All(sDir + "Acu12Path.json");
            BPXACAcuCaseStudyChapterMgr.JsonFile2All(sDir + "AcuCaseStudy.json");
            BPXACAcuCureEachChapterMgr.JsonFile2All(sDir + "AcuCureEach.json");
            BPXACAcuCureTypeChapterMgr.JsonFile2All(sDir + "AcuCureType.json");
            BPXACAcuOverViewChapterMgr.JsonFile2All(sDir + "AcuOverView.json");
            BPXACAcuPathEachChapterMgr.JsonFile2All(sDir + "AcuPathEach.json");
            BPXACAcuPointEachChapterMgr.JsonFile2All(sDir + "AcuPointEach.json");
            BPXACAcuPunchChapterMgr.JsonFile2All(sDir + "AcuPunch.json");
            BPXDGDrugChapterMgr.JsonFile2All(sDir + "DGDrug.json");
            BPXDGExpertPChapterMgr.JsonFile2All(sDir + "DGExpertP.json");
            BPXDGDrugPairChapterMgr.JsonFile2All(sDir + "DGPair.json");
            BPXPBPrescribeChapterMgr.JsonFile2All(sDir + "PBPrescription.json");
            BPXDGDrugReasonChapterMgr.JsonFile2All(sDir + "DGReason.json");
            BPXDGSongChapterMgr.JsonFile2All(sDir + "DGSong.json");
            BPXDGDrugUsageChapterMgr.JsonFile2All(sDir + "DGUsage.json");
            BPXDGSongSongMgr.JsonFile2All(sDir + "DGSongSong.json");
            XQueryFilterMgr.JsonFile2All(sDir + "XQueryFilter.json");
            BPXMDDiscussionCategoryMgr.JsonFile2All(sDir + "MDDiscussionCategory.json");
            BPXMDDiscussionMgr.JsonFile2All(sDir + "MDDiscussion.json");
            BPXMDRoleMgr.JsonFile2All(sDir + "MDRole.json");
            BPXMDSuggestionMgr.JsonFile2All(sDir + "MDSuggestion.json");
            BPXMDUserMgr.JsonFile2All(sDir + "MDUser.json");
            BPXMDUserQuickKeyMgr.JsonFile2All(sDir + "UserQuickKey.json");
            BPXMDCureMgr.JsonFile2All(sDir + "MDCure.json");
            BPXMDDoctorMgr.JsonFile2All(sDir + "MDDoctor.json");
            BPXMDPatientMgr.JsonFile2All(sDir + "MDPatient.json");
            BPXMDXFrontPageMgr.JsonFile2All(sDir + "XFrontPage.json");
            BPXMDXFrontPageCategoryMgr.JsonFile2All(sDir + "XFrontPageCategory.json");
            BPXMDXBookMgr.JsonFile2All(sDir + "XBook.json");
            BPXMDXBookSubjectLinkMgr.JsonFile2All(sDir + "XBookSubjectLink.json");
            BPXMDSubjectMgr.JsonFile2All(sDir + "XSubject.json");
            BPXSubjectXMgr.JsonFile2All(sDir + "XSubjectX.json");
            BPXPictureMgr.JsonFile2All(sDir + "XPicture.json");
            BPXVideoMgr.JsonFile2All(sDir + "XVideo.json");
        }

        /// <summary>
        /// Reloads one manager from sDir plus sFileName, chosen by sType. Each literal is
        /// upper-cased before comparing, and == is an ordinal, case-sensitive match, so sType must
        /// already be upper-case: "MDUSER" selects BPXMDUserMgr, while "MDUser" matches nothing. An
        /// unknown type is ignored without error, as is a missing directory.
        /// </summary>
        public static void LoadJsonFile(string sDir, string sType, string sFileName)
        {
            if (!Directory.Exists(sDir))
                return;
            if (!sDir.EndsWith(@"\"))
                sDir += @"\";

            // The type keys are the base names of the files written by SaveAll2JsonFile.
            // Upper-casing a file name without ".json" therefore picks the manager that wrote it:
            // "UserQuickKey.json" gives "USERQUICKKEY", which routes to BPXMDUserQuickKeyMgr.
            // Matches are exact, so "XSUBJECT" and "XSUBJECTX", or "MDDISCUSSION" and
            // "MDDISCUSSIONCATEGORY", pick different managers even though one name is a prefix of
            // the other.
            if (sType == "Acu12Path".ToUpper())
                BPXACAcu12PathChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "AcuCaseStudy".ToUpper())
                BPXACAcuCaseStudyChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "AcuCureEach".ToUpper())
                BPXACAcuCureEachChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "AcuCureType".ToUpper())
                BPXACAcuCureTypeChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "AcuOverView".ToUpper())
                BPXACAcuOverViewChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "AcuPathEach".ToUpper())
                BPXACAcuPathEachChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "AcuPointEach".ToUpper())
                BPXACAcuPointEachChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "AcuPunch".ToUpper())
                BPXACAcuPunchChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "DGDrug".ToUpper())
                BPXDGDrugChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "DGExpertP".ToUpper())
                BPXDGExpertPChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "DGPair".ToUpper())
                BPXDGDrugPairChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "PBPrescription".ToUpper())
                BPXPBPrescribeChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "DGReason".ToUpper())
                BPXDGDrugReasonChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "DGSong".ToUpper())
                BPXDGSongChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "DGUsage".ToUpper())
                BPXDGDrugUsageChapterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "DGSongSong".ToUpper())
                BPXDGSongSongMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "XQueryFilter".ToUpper())
                XQueryFilterMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "MDDiscussionCategory".ToUpper())
                BPXMDDiscussionCategoryMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "MDDiscussion".ToUpper())
                BPXMDDiscussionMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "MDRole".ToUpper())
                BPXMDRoleMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "MDSuggestion".ToUpper())
                BPXMDSuggestionMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "MDUser".ToUpper())
                BPXMDUserMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "UserQuickKey".ToUpper())
                BPXMDUserQuickKeyMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "MDCure".ToUpper())
                BPXMDCureMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "MDDoctor".ToUpper())
                BPXMDDoctorMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "MDPatient".ToUpper())
                BPXMDPatientMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "XFrontPage".ToUpper())
                BPXMDXFrontPageMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "XFrontPageCategory".ToUpper())
                BPXMDXFrontPageCategoryMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "XBook".ToUpper())
                BPXMDXBookMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "XBookSubjectLink".ToUpper())
                BPXMDXBookSubjectLinkMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "XSubject".ToUpper())
                BPXMDSubjectMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "XSubjectX".ToUpper())
                BPXSubjectXMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "XPicture".ToUpper())
                BPXPictureMgr.JsonFile2All(sDir + sFileName);
            else if (sType == "XVideo".ToUpper())
                BPXVideoMgr.JsonFile2All(sDir + sFileName);
        }

        #region BP control

        /// <summary>
        /// Opens the tree for appName in btDirectory, or creates a new empty one when either of its
        /// two files is missing, and stores it in bpt. The IDXCount saved in the tree replaces
        /// idxCount; when ReadBP returns null, a new empty IDXCount is used and the log records it
        /// as not existing. Returns true only when a new tree was created.
        /// </summary>
        public static bool OpenBT(string btDirectory, string appName)
        {
            bool isCreated = false;
            CoreBT.XLog.XLogMgr.Write("OpenBT: " + btDirectory + " " + appName);
            // If only one of the two files exists, openBPTree deletes it and starts an empty tree,
            // so the data in that single file is lost.
            bpt = BPTreeBase.openBPTree(btDirectory, appName, ref isCreated);
            idxCount = IDXCount.ReadBP(bpt);
            if (idxCount == null)
            {
                CoreBT.XLog.XLogMgr.Write("OpenBT: _IDXCount_ NOT EXIST!");
                idxCount = new IDXCount();
            }
            else
            {
                CoreBT.XLog.XLogMgr.Write("OpenBT: _IDXCount_ EXIST");
                idxCount.Print();
            }
            return isCreated;
        }

        /// <summary>
        /// Deletes the tree and block files named by BPTreeBase.GetBPFileNames, the same names that
        /// OpenBT opens for this directory and appName. Each file is removed only if its name is
        /// non-empty and the file exists, so calling this when neither file exists has no effect.
        /// The bpt field is left as it is.
        /// </summary>
        public static void DeleteBT(string btDirectory, string appName)
        {
            CoreBT.XLog.XLogMgr.Write("DeleteBT: " + btDirectory + " " + appName);
            string treeFileName = "";
            string blockFileName = "";
            BPTreeBase.GetBPFileNames(btDirectory, appName, ref treeFileName, ref blockFileName);
            if (!string.IsNullOrEmpty(treeFileName) && File.Exists(treeFileName)) File.Delete(treeFileName);
            if (!string.IsNullOrEmpty(blockFileName) && File.Exists(blockFileName)) File.Delete(blockFileName);
        }

        /// <summary>
        /// Commits and shuts down the current tree, then sets bpt to null; when bpt is already
        /// null, only the log line is written.
        /// </summary>
        public static void CloseBT()
        {
            CoreBT.XLog.XLogMgr.Write("CloseBT");
            BPTreeBase.CloseBPTree(ref bpt);
        }
        #endregion
    }
}
