/*
 * Keeps a flat tally of integer counters, one public field per record category, plus a static
 * table that maps category names to short string prefixes. A counter object starts at zero through
 * its field initializers and again through Init, which the constructor calls; callers then raise
 * or read the fields directly, and Print writes them to the console as label and value lines.
 * ReadBP and PutBP move a whole counter object into and out of a B+ tree under the fixed key
 * "_IDXCOUNT_", and a round trip works only while both methods use that same string. The prefix
 * table is static, so every instance, and code that never builds a counter, share the one
 * dictionary.
 */
using System;
using System.Collections.Generic;

namespace WelnoLio.CoreBT
{
    /// <summary>
    /// Holds the counters as plain public int fields and the shared aObjPrefixList table, where for
    /// example aObjPrefixList["Drug"] gives "MD009_", ["DrugQuery"] gives "MQ109_" and
    /// ["DrugQuerySort"] gives "MS209_". Lookups use the default string comparer, so keys are
    /// case-sensitive; the indexer throws KeyNotFoundException for a missing name, while
    /// TryGetValue returns false. A duplicate key in the initializer would throw ArgumentException
    /// during type initialization and make every use of this class fail. The field is static and
    /// not readonly, so any code can replace it or add and remove entries, and all users see the
    /// change.
    /// </summary>
    public class IDXCount
    {
        /// <summary>
        /// 根對象群功能前綴列表，不含 BT 結尾
        /// </summary>
        public static Dictionary<String, String> aObjPrefixList =
            new Dictionary<string, string>()
            {
                {"Acu12Path", "MD001_"},
                {"AcuCaseStudy", "MD002_"},
                {"AcuCureEach", "MD003_"},
                {"AcuCureType","MD004_"},
                {"AcuOverView", "MD005_"},
                {"AcuPathEach", "MD006_"},
                {"AcuPointEach", "MD007_"},
                {"AcuPunch","MD008_"},
                {"Drug", "MD009_"},
                {"ExpertP", "MD010_"},
                {"MDGlobal", "MD011_"},
                {"Pair", "MD012_"},
                {"Patient","MD013_"},
                {"Prescribe", "MD014_"},
                {"Reason", "MD015_"},
                {"Song","MD016_"},
                {"SongSong","MD017_"},
                {"Subject","MD018_"},
                {"Usage","MD019_"},
                {"User","MD020_"},
                {"XArticle","MD021_"},
                {"XBook","MD022_"},
                {"Suggestion","MD023_"},
                {"DiscussionCategory","MD024_"},
                {"Discussion","MD025_"},
                {"Role","MD026_"},
                {"UserQuickKey","MD027_"},
                {"XBookSubjectLink","MD028_"},
                {"XFrontPage","MD029_"},
                {"XFrontPageCategory","MD030_"},
                {"XArticleCategory","MD031_"},
                {"MDPatient","MD032_"},
                {"MDCure","MD033_"},
                {"MDDoctor","MD034_"},
                {"XPicture", "XP001_"},
                {"XVideo", "XV001_"},
                {"SubjectX","MD035_"},
                {"Acu12PathQuery","MQ101_"},
                {"AcuCaseStudyQuery","MQ102_"},
                {"AcuCureEachQuery","MQ103_"},
                {"AcuCureTypeQuery","MQ104_"},
                {"AcuOverViewQuery","MQ105_"},
                {"AcuPathEachQuery","MQ106_"},
                {"AcuPointEachQuery","MQ107_"},
                {"AcuPunchQuery","MQ108_"},
                {"DrugQuery","MQ109_"},
                {"ExpertPQuery","MQ110_"},
                {"MQGlobalQuery","MQ111_"},
                {"PairQuery","MQ112_"},
                {"PatientQuery","MQ113_"},
                {"PrescribeQuery","MQ114_"},
                {"ReasonQuery","MQ115_"},
                {"SongQuery","MQ116_"},
                {"SongSongQuery","MQ117_"},
                {"SubjectQuery","MQ118_"},
                {"UsageQuery","MQ119_"},
                {"UserQuery","MQ120_"},
                {"XArticleQuery","MQ121_"},
                {"XBookQuery","MQ122_"},
                {"XFrontPageQuery","MQ123_"},
                {"Acu12PathQuerySort","MS201_"},
                {"AcuCaseStudyQuerySort","MS202_"},
                {"AcuCureEachQuerySort","MS203_"},
                {"AcuCureTypeQuerySort","MS204_"},
                {"AcuOverViewQuerySort","MS205_"},
                {"AcuPathEachQuerySort","MS206_"},
                {"AcuPointEachQuerySort","MS207_"},
                {"AcuPunchQuerySort","MS208_"},
                {"DrugQuerySort","MS209_"},
                {"ExpertPQuerySort","MS210_"},
                {"MSGlobalQuerySort","MS211_"},
                {"PairQuerySort","MS212_"},
                {"PatientQuerySort","MS213_"},
                {"PrescribeQuerySort","MS214_"},
                {"ReasonQuerySort","MS215_"},
                {"SongQuerySort","MS216_"},
                {"SongSongQuerySort","MS217_"},
                {"SubjectQuerySort","MS218_"},
                {"UsageQuerySort","MS219_"},
                {"UserQuerySort","MS220_"},
                {"XArticleQuerySort","MS221_"},
                {"XBookQuerySort","MS222_"},
                {"XFrontPageQuerySort","MS223_"}
            };

        /// <summary>
        /// The AC-prefixed counters below are grouped by stem (Acu12Path, AcuCaseStudy,
        /// AcuCureEach, AcuCureType, AcuOverView, AcuPathEach, AcuPointEach, AcuPunch) and split by
        /// sub-name such as Chapter, Section or SubSection. Nothing in this class increments any
        /// counter, so their values come only from callers or from an object read back by ReadBP.
        /// Each is a 32-bit int; in the default unchecked context an increment past int.MaxValue
        /// wraps to a negative number instead of throwing.
        /// </summary>
        public int nACAcu12PathChapter = 0;
        public int nACAcu12PathKey = 0;
        public int nACAcu12PathPart = 0;
        public int nACAcu12PathSection = 0;
        public int nACAcu12PathSubPart = 0;
        public int nACAcu12PathSubSection = 0;
        public int nACAcuCaseStudyCase = 0;
        public int nACAcuCaseStudyChapter = 0;
        public int nACAcuCaseStudySection = 0;
        public int nACAcuCaseStudySubSection = 0;
        public int nACAcuCureEachChapter = 0;
        public int nACAcuCureEachPart = 0;
        public int nACAcuCureEachSection = 0;
        public int nACAcuCureEachSubSection = 0;
        public int nACAcuCureTypeChapter = 0;
        public int nACAcuCureTypeKey = 0;
        public int nACAcuCureTypePart = 0;
        public int nACAcuCureTypeSection = 0;
        public int nACAcuCureTypeSubPart = 0;
        public int nACAcuCureTypeSubSection = 0;
        public int nACAcuOverViewChapter = 0;
        public int nACAcuOverViewPart = 0;
        public int nACAcuOverViewSection = 0;
        public int nACAcuOverViewSubSection = 0;
        public int nACAcuPathEachChapter = 0;
        public int nACAcuPathEachDif = 0;
        public int nACAcuPathEachJin = 0;
        public int nACAcuPathEachJix = 0;
        public int nACAcuPathEachLow = 0;
        public int nACAcuPathEachSection = 0;
        public int nACAcuPathEachSubSection = 0;
        public int nACAcuPointEachChapter = 0;
        public int nACAcuPointEachPoint = 0;
        public int nACAcuPointEachSection = 0;
        public int nACAcuPointEachSubSection = 0;
        public int nACAcuPunchChapter = 0;
        public int nACAcuPunchPart = 0;
        public int nACAcuPunchPoint = 0;
        public int nACAcuPunchSection = 0;
        public int nACAcuPunchSubPart = 0;
        public int nACAcuPunchSubSection = 0;
        /// <summary>
        /// The DG-prefixed counters below include near-twins such as nDGChApply and nDGDgChApply,
        /// or nDGDaAlias and nDGDgAlias. They are separate fields with separate Print labels, so a
        /// caller that raises the wrong one is not caught by anything here.
        /// </summary>
        public int nDGChApply = 0;
        public int nDGChAvoidApply = 0;
        public int nDGChCharacter = 0;
        public int nDGChCurrentStudy = 0;
        public int nDGDaAlias = 0;
        public int nDGDaNote = 0;
        public int nDGDaRelateDrug = 0;
        public int nDGDaUseNote = 0;
        public int nDGDgAlias = 0;
        public int nDGDgApply = 0;
        public int nDGDgChApply = 0;
        public int nDGDgChAvoidApply = 0;
        public int nDGDgChCharacter = 0;
        public int nDGDgChCurrentStudy = 0;
        public int nDGDgChDefinition = 0;
        public int nDGDgIdUsage = 0;
        public int nDGDgNote = 0;
        public int nDGDgOldArticle = 0;
        public int nDGDgRelateDrug = 0;
        public int nDGDgSeCharacter = 0;
        public int nDGDgSpecialChar = 0;
        public int nDGDgUsage = 0;
        public int nDGDgUseNote = 0;
        /// <summary>
        /// Declared here, between the Dg and Drug groups, but Print writes DGDrug after
        /// DGDrugChapterSummary, so the console order differs from the declaration order.
        /// </summary>
        public int nDGDrug = 0;
        public int nDGDrugAssDrug = 0;
        public int nDGDrugChapter = 0;
        public int nDGDrugChapterSummary = 0;
        public int nDGDrugQuestion = 0;
        public int nDGDrugResearch = 0;
        public int nDGDrugSection = 0;
        public int nDGSeCharacter = 0;
        /// <summary>
        /// The ExpertP counters are printed with Author and Chapter first and the bare DGExpertP
        /// third, unlike their order here.
        /// </summary>
        public int nDGExpertP = 0;
        public int nDGExpertPAuthor = 0;
        public int nDGExpertPChapter = 0;
        public int nDGExpertPSection = 0;
        public int nDGExpertPSubSection = 0;
        public int nDGDrugFunc = 0;
        /// <summary>
        /// Print writes DGDrugPairChapter before DGDrugPair; the Pair counters that follow
        /// (nDGPairFunc onward) are separate from the Drug-prefixed ones above even where the
        /// sub-name matches, e.g. nDGDrugFunc and nDGPairDrugFunc.
        /// </summary>
        public int nDGDrugPair = 0;
        public int nDGDrugPairChapter = 0;
        public int nDGDrugPairSection = 0;
        public int nDGExperience = 0;
        public int nDGMainApply = 0;
        public int nDGPairFunc = 0;
        public int nDGPairDrugFunc = 0;
        public int nDGPairExperience = 0;
        public int nDGPairMainApply = 0;
        public int nDGPairPairFunc = 0;
        public int nDGPairUsage = 0;
        public int nDGUsage = 0;
        /// <summary>
        /// The three MD counters here are plain totals with no sub-name, unlike the grouped AC, DG
        /// and PB counters around them.
        /// </summary>
        public int nMDCure = 0;
        public int nMDDoctor = 0;
        public int nMDPatient = 0;
        /// <summary>
        /// nPBExplain, nPBPrescribeExplain and nPBPrescribeExplanation are three distinct counters
        /// with three Print labels; changing one does not affect the others.
        /// </summary>
        public int nPBExplain = 0;
        public int nPBPrescribeAdapt = 0;
        public int nPBPrescribeChapter = 0;
        public int nPBPrescribeCompare = 0;
        public int nPBPrescribeComponent = 0;
        public int nPBPrescribeCureApply = 0;
        public int nPBPrescribeCureStudy = 0;
        public int nPBPrescribeCustomerize = 0;
        public int nPBPrescribeExplain = 0;
        public int nPBPrescribeExplanation = 0;
        public int nPBPrescribeLatestArticle = 0;
        public int nPBPrescribeMakeNote = 0;
        public int nPBPrescribeOldArticle = 0;
        public int nPBPrescribeOrigCure = 0;
        public int nPBPrescribePrescrip = 0;
        public int nPBPrescribeQuestion = 0;
        public int nPBPrescribeSection = 0;
        public int nPBPrescribeSummary = 0;
        public int nPBPrescribeTableCompare = 0;
        public int nPBPrescribeTeach = 0;
        /// <summary>
        /// Reason and Song counters; nDGSongSong is its own field, separate from nDGSongDrug and
        /// nDGSongChapter, and prints as "DGSongSong".
        /// </summary>
        public int nDGDrugReasonChapter = 0;
        public int nDGDrugReasonDrug = 0;
        public int nDGDrugReasonPrescription = 0;
        public int nDGDrugReasonStudy = 0;
        public int nDGSongChapter = 0;
        public int nDGSongDrug = 0;
        public int nDGSongSummary = 0;
        public int nDGSongSong = 0;
        public int nMDSubject = 0;
        /// <summary>
        /// In Print the DrugUsage group writes PrescripGrp before Prescrip, the reverse of the
        /// declaration order.
        /// </summary>
        public int nDGDrugUsageCase = 0;
        public int nDGDrugUsageCaseType = 0;
        public int nDGDrugUsageChapter = 0;
        public int nDGDrugUsageClass = 0;
        public int nDGDrugUsageDrug = 0;
        public int nDGDrugUsagePrescrip = 0;
        public int nDGDrugUsagePrescripGrp = 0;
        public int nDGDrugUsageSection = 0;
        public int nDGDrugUsageSummary = 0;
        /// <summary>
        /// The MD counters from here on are printed with each Category counter before its base
        /// counter, e.g. MDDiscussionCategory before MDDiscussion and MDXArticleCategory before
        /// MDXArticle.
        /// </summary>
        public int nMDDiscussion = 0;
        public int nMDDiscussionCategory = 0;
        public int nMDRole = 0;
        public int nMDSuggestion = 0;
        public int nMDUser = 0;
        public int nMDUserQuickKey = 0;
        public int nMDXArticle = 0;
        public int nMDXArticleCategory = 0;
        public int nMDXBook = 0;
        public int nMDXBookSubjectLink = 0;
        public int nMDXFrontPage = 0;
        public int nMDXFrontPageCategory = 0;
        /// <summary>
        /// The three X counters are declared last and printed last, but Init resets them first; the
        /// order of the zeroing assignments does not matter because none reads another field.
        /// </summary>
        public int nXPicture = 0;
        public int nXVideo = 0;
        public int nXQuery = 0;

        /// <summary>
        /// The field initializers already set every counter to 0, so calling Init here yields the
        /// same state; it keeps construction and a later reset going through one method.
        /// </summary>
        public IDXCount()
        { Init(); }

        /// <summary>
        /// Sets all 146 counters back to 0 so an instance can be reused instead of reallocated; it
        /// does not touch the static prefix table. When a counter field is added, it has to be
        /// added here as well as to Print, or a reused object keeps its old count and the dump
        /// omits it.
        /// </summary>
        public void Init()
        {
            // The X counters come first here although they are declared last; the assignments are
            // independent, so any order gives the same result.
            nXPicture = 0;
            nXVideo = 0;
            nXQuery = 0;
            nACAcu12PathChapter = 0;
            nACAcu12PathKey = 0;
            nACAcu12PathPart = 0;
            nACAcu12PathSection = 0;
            nACAcu12PathSubPart = 0;
            nACAcu12PathSubSection = 0;
            nACAcuCaseStudyCase = 0;
            nACAcuCaseStudyChapter = 0;
            nACAcuCaseStudySection = 0;
            nACAcuCaseStudySubSection = 0;
            nACAcuCureEachChapter = 0;
            nACAcuCureEachPart = 0;
            nACAcuCureEachSection = 0;
            nACAcuCureEachSubSection = 0;
            nACAcuCureTypeChapter = 0;
            nACAcuCureTypeKey = 0;
            nACAcuCureTypePart = 0;
            nACAcuCureTypeSection = 0;
            nACAcuCureTypeSubPart = 0;
            nACAcuCureTypeSubSection = 0;
            nACAcuOverViewChapter = 0;
            nACAcuOverViewPart = 0;
            nACAcuOverViewSection = 0;
            nACAcuOverViewSubSection = 0;
            nACAcuPathEachChapter = 0;
            nACAcuPathEachDif = 0;
            nACAcuPathEachJin = 0;
            nACAcuPathEachJix = 0;
            nACAcuPathEachLow = 0;
            nACAcuPathEachSection = 0;
            nACAcuPathEachSubSection = 0;
            nACAcuPointEachChapter = 0;
            nACAcuPointEachPoint = 0;
            nACAcuPointEachSection = 0;
            nACAcuPointEachSubSection = 0;
            nACAcuPunchChapter = 0;
            nACAcuPunchPart = 0;
            nACAcuPunchPoint = 0;
            nACAcuPunchSection = 0;
            nACAcuPunchSubPart = 0;
            nACAcuPunchSubSection = 0;
            nDGChApply = 0;
            nDGChAvoidApply = 0;
            nDGChCharacter = 0;
            nDGChCurrentStudy = 0;
            nDGDaAlias = 0;
            nDGDaNote = 0;
            nDGDaRelateDrug = 0;
            nDGDaUseNote = 0;
            nDGDgAlias = 0;
            nDGDgApply = 0;
            nDGDgChApply = 0;
            nDGDgChAvoidApply = 0;
            nDGDgChCharacter = 0;
            nDGDgChCurrentStudy = 0;
            nDGDgChDefinition = 0;
            nDGDgIdUsage = 0;
            nDGDgNote = 0;
            nDGDgOldArticle = 0;
            nDGDgRelateDrug = 0;
            nDGDgSeCharacter = 0;
            nDGDgSpecialChar = 0;
            nDGDgUsage = 0;
            nDGDgUseNote = 0;
            nDGDrug = 0;
            nDGDrugAssDrug = 0;
            nDGDrugChapter = 0;
            nDGDrugChapterSummary = 0;
            nDGDrugQuestion = 0;
            nDGDrugResearch = 0;
            nDGDrugSection = 0;
            nDGSeCharacter = 0;
            nDGExpertP = 0;
            nDGExpertPAuthor = 0;
            nDGExpertPChapter = 0;
            nDGExpertPSection = 0;
            nDGExpertPSubSection = 0;
            nDGDrugFunc = 0;
            nDGDrugPair = 0;
            nDGDrugPairChapter = 0;
            nDGDrugPairSection = 0;
            nDGExperience = 0;
            nDGMainApply = 0;
            nDGPairFunc = 0;
            nDGPairDrugFunc = 0;
            nDGPairExperience = 0;
            nDGPairMainApply = 0;
            nDGPairPairFunc = 0;
            nDGPairUsage = 0;
            nDGUsage = 0;
            nMDCure = 0;
            nMDDoctor = 0;
            nMDPatient = 0;
            nPBExplain = 0;
            nPBPrescribeAdapt = 0;
            nPBPrescribeChapter = 0;
            nPBPrescribeCompare = 0;
            nPBPrescribeComponent = 0;
            nPBPrescribeCureApply = 0;
            nPBPrescribeCureStudy = 0;
            nPBPrescribeCustomerize = 0;
            nPBPrescribeExplain = 0;
            nPBPrescribeExplanation = 0;
            nPBPrescribeLatestArticle = 0;
            nPBPrescribeMakeNote = 0;
            nPBPrescribeOldArticle = 0;
            nPBPrescribeOrigCure = 0;
            nPBPrescribePrescrip = 0;
            nPBPrescribeQuestion = 0;
            nPBPrescribeSection = 0;
            nPBPrescribeSummary = 0;
            nPBPrescribeTableCompare = 0;
            nPBPrescribeTeach = 0;
            nDGDrugReasonChapter = 0;
            nDGDrugReasonDrug = 0;
            nDGDrugReasonPrescription = 0;
            nDGDrugReasonStudy = 0;
            nDGSongChapter = 0;
            nDGSongDrug = 0;
            nDGSongSummary = 0;
            nDGSongSong = 0;
            nMDSubject = 0;
            nDGDrugUsageCase = 0;
            nDGDrugUsageCaseType = 0;
            nDGDrugUsageChapter = 0;
            nDGDrugUsageClass = 0;
            nDGDrugUsageDrug = 0;
            nDGDrugUsagePrescrip = 0;
            nDGDrugUsagePrescripGrp = 0;
            nDGDrugUsageSection = 0;
            nDGDrugUsageSummary = 0;
            nMDDiscussion = 0;
            nMDDiscussionCategory = 0;
            nMDRole = 0;
            nMDSuggestion = 0;
            nMDUser = 0;
            nMDUserQuickKey = 0;
            nMDXArticle = 0;
            nMDXArticleCategory = 0;
            nMDXBook = 0;
            nMDXBookSubjectLink = 0;
            nMDXFrontPage = 0;
            nMDXFrontPageCategory = 0;
        }

        /// <summary>
        /// Writes the counters to standard output, one line each: two spaces, the field name
        /// without its leading "n", then "= " and the value. With nMDUser equal to 7, the line is "
        /// MDUser= 7". The order mostly follows the declarations, with a few pairs swapped and the
        /// X counters at the end; the prefix table is not printed. Nothing is returned, so the
        /// output is only for reading on the console.
        /// </summary>
        public void Print()
        {
            // int.ToString() with no format uses the general format, which adds no group
            // separators, so a count of 1234 prints as "1234".
            Console.WriteLine("  ACAcu12PathChapter= " + nACAcu12PathChapter.ToString());
            Console.WriteLine("  ACAcu12PathKey= " + nACAcu12PathKey.ToString());
            Console.WriteLine("  ACAcu12PathPart= " + nACAcu12PathPart.ToString());
            Console.WriteLine("  ACAcu12PathSection= " + nACAcu12PathSection.ToString());
            Console.WriteLine("  ACAcu12PathSubPart= " + nACAcu12PathSubPart.ToString());
            Console.WriteLine("  ACAcu12PathSubSection= " + nACAcu12PathSubSection.ToString());
            Console.WriteLine("  ACAcuCaseStudyCase= " + nACAcuCaseStudyCase.ToString());
            Console.WriteLine("  ACAcuCaseStudyChapter= " + nACAcuCaseStudyChapter.ToString());
            Console.WriteLine("  ACAcuCaseStudySection= " + nACAcuCaseStudySection.ToString());
            Console.WriteLine("  ACAcuCaseStudySubSection= " + nACAcuCaseStudySubSection.ToString());
            Console.WriteLine("  ACAcuCureEachChapter= " + nACAcuCureEachChapter.ToString());
            Console.WriteLine("  ACAcuCureEachPart= " + nACAcuCureEachPart.ToString());
            Console.WriteLine("  ACAcuCureEachSection= " + nACAcuCureEachSection.ToString());
            Console.WriteLine("  ACAcuCureEachSubSection= " + nACAcuCureEachSubSection.ToString());
            Console.WriteLine("  ACAcuCureTypeChapter= " + nACAcuCureTypeChapter.ToString());
            Console.WriteLine("  ACAcuCureTypeKey= " + nACAcuCureTypeKey.ToString());
            Console.WriteLine("  ACAcuCureTypePart= " + nACAcuCureTypePart.ToString());
            Console.WriteLine("  ACAcuCureTypeSection= " + nACAcuCureTypeSection.ToString());
            Console.WriteLine("  ACAcuCureTypeSubPart= " + nACAcuCureTypeSubPart.ToString());
            Console.WriteLine("  ACAcuCureTypeSubSection= " + nACAcuCureTypeSubSection.ToString());
            Console.WriteLine("  ACAcuOverViewChapter= " + nACAcuOverViewChapter.ToString());
            Console.WriteLine("  ACAcuOverViewPart= " + nACAcuOverViewPart.ToString());
            Console.WriteLine("  ACAcuOverViewSection= " + nACAcuOverViewSection.ToString());
            Console.WriteLine("  ACAcuOverViewSubSection= " + nACAcuOverViewSubSection.ToString());
            Console.WriteLine("  ACAcuPathEachChapter= " + nACAcuPathEachChapter.ToString());
            Console.WriteLine("  ACAcuPathEachDif= " + nACAcuPathEachDif.ToString());
            Console.WriteLine("  ACAcuPathEachJin= " + nACAcuPathEachJin.ToString());
            Console.WriteLine("  ACAcuPathEachJix= " + nACAcuPathEachJix.ToString());
            Console.WriteLine("  ACAcuPathEachLow= " + nACAcuPathEachLow.ToString());
            Console.WriteLine("  ACAcuPathEachSection= " + nACAcuPathEachSection.ToString());
            Console.WriteLine("  ACAcuPathEachSubSection= " + nACAcuPathEachSubSection.ToString());
            Console.WriteLine("  ACAcuPointEachChapter= " + nACAcuPointEachChapter.ToString());
            Console.WriteLine("  ACAcuPointEachPoint= " + nACAcuPointEachPoint.ToString());
            Console.WriteLine("  ACAcuPointEachSection= " + nACAcuPointEachSection.ToString());
            Console.WriteLine("  ACAcuPointEachSubSection= " + nACAcuPointEachSubSection.ToString());
            Console.WriteLine("  ACAcuPunchChapter= " + nACAcuPunchChapter.ToString());
            Console.WriteLine("  ACAcuPunchPart= " + nACAcuPunchPart.ToString());
            Console.WriteLine("  ACAcuPunchPoint= " + nACAcuPunchPoint.ToString());
            Console.WriteLine("  ACAcuPunchSection= " + nACAcuPunchSection.ToString());
            Console.WriteLine("  ACAcuPunchSubPart= " + nACAcuPunchSubPart.ToString());
            Console.WriteLine("  ACAcuPunchSubSection= " + nACAcuPunchSubSection.ToString());
            Console.WriteLine("  DGChApply= " + nDGChApply.ToString());
            Console.WriteLine("  DGChAvoidApply= " + nDGChAvoidApply.ToString());
            Console.WriteLine("  DGChCharacter= " + nDGChCharacter.ToString());
            Console.WriteLine("  DGChCurrentStudy= " + nDGChCurrentStudy.ToString());
            Console.WriteLine("  DGDaAlias= " + nDGDaAlias.ToString());
            Console.WriteLine("  DGDaNote= " + nDGDaNote.ToString());
            Console.WriteLine("  DGDaRelateDrug= " + nDGDaRelateDrug.ToString());
            Console.WriteLine("  DGDaUseNote= " + nDGDaUseNote.ToString());
            Console.WriteLine("  DGDgAlias= " + nDGDgAlias.ToString());
            Console.WriteLine("  DGDgApply= " + nDGDgApply.ToString());
            Console.WriteLine("  DGDgChApply= " + nDGDgChApply.ToString());
            Console.WriteLine("  DGDgChAvoidApply= " + nDGDgChAvoidApply.ToString());
            Console.WriteLine("  DGDgChCharacter= " + nDGDgChCharacter.ToString());
            Console.WriteLine("  DGDgChCurrentStudy= " + nDGDgChCurrentStudy.ToString());
            Console.WriteLine("  DGDgChDefinition= " + nDGDgChDefinition.ToString());
            Console.WriteLine("  DGDgIdUsage= " + nDGDgIdUsage.ToString());
            Console.WriteLine("  DGDgNote= " + nDGDgNote.ToString());
            Console.WriteLine("  DGDgOldArticle= " + nDGDgOldArticle.ToString());
            Console.WriteLine("  DGDgRelateDrug= " + nDGDgRelateDrug.ToString());
            Console.WriteLine("  DGDgSeCharacter= " + nDGDgSeCharacter.ToString());
            Console.WriteLine("  DGDgSpecialChar= " + nDGDgSpecialChar.ToString());
            Console.WriteLine("  DGDgUsage= " + nDGDgUsage.ToString());
            Console.WriteLine("  DGDgUseNote= " + nDGDgUseNote.ToString());
            Console.WriteLine("  DGDrugAssDrug= " + nDGDrugAssDrug.ToString());
            Console.WriteLine("  DGDrugChapter= " + nDGDrugChapter.ToString());
            Console.WriteLine("  DGDrugChapterSummary= " + nDGDrugChapterSummary.ToString());
            Console.WriteLine("  DGDrug= " + nDGDrug.ToString());
            Console.WriteLine("  DGDrugQuestion= " + nDGDrugQuestion.ToString());
            Console.WriteLine("  DGDrugResearch= " + nDGDrugResearch.ToString());
            Console.WriteLine("  DGDrugSection= " + nDGDrugSection.ToString());
            Console.WriteLine("  DGSeCharacter= " + nDGSeCharacter.ToString());
            Console.WriteLine("  DGExpertPAuthor= " + nDGExpertPAuthor.ToString());
            Console.WriteLine("  DGExpertPChapter= " + nDGExpertPChapter.ToString());
            Console.WriteLine("  DGExpertP= " + nDGExpertP.ToString());
            Console.WriteLine("  DGExpertPSection= " + nDGExpertPSection.ToString());
            Console.WriteLine("  DGExpertPSubSection= " + nDGExpertPSubSection.ToString());
            Console.WriteLine("  DGDrugFunc= " + nDGDrugFunc.ToString());
            Console.WriteLine("  DGDrugPairChapter= " + nDGDrugPairChapter.ToString());
            Console.WriteLine("  DGDrugPair= " + nDGDrugPair.ToString());
            Console.WriteLine("  DGDrugPairSection= " + nDGDrugPairSection.ToString());
            Console.WriteLine("  DGExperience= " + nDGExperience.ToString());
            Console.WriteLine("  DGMainApply= " + nDGMainApply.ToString());
            Console.WriteLine("  DGPairFunc= " + nDGPairFunc.ToString());
            Console.WriteLine("  DGPairDrugFunc= " + nDGPairDrugFunc.ToString());
            Console.WriteLine("  DGPairExperience= " + nDGPairExperience.ToString());
            Console.WriteLine("  DGPairMainApply= " + nDGPairMainApply.ToString());
            Console.WriteLine("  DGPairPairFunc= " + nDGPairPairFunc.ToString());
            Console.WriteLine("  DGPairUsage= " + nDGPairUsage.ToString());
            Console.WriteLine("  DGUsage= " + nDGUsage.ToString());
            Console.WriteLine("  MDCure= " + nMDCure.ToString());
            Console.WriteLine("  MDDoctor= " + nMDDoctor.ToString());
            Console.WriteLine("  MDPatient= " + nMDPatient.ToString());
            Console.WriteLine("  PBExplain= " + nPBExplain.ToString());
            Console.WriteLine("  PBPrescribeAdapt= " + nPBPrescribeAdapt.ToString());
            Console.WriteLine("  PBPrescribeChapter= " + nPBPrescribeChapter.ToString());
            Console.WriteLine("  PBPrescribeCompare= " + nPBPrescribeCompare.ToString());
            Console.WriteLine("  PBPrescribeComponent= " + nPBPrescribeComponent.ToString());
            Console.WriteLine("  PBPrescribeCureApply= " + nPBPrescribeCureApply.ToString());
            Console.WriteLine("  PBPrescribeCureStudy= " + nPBPrescribeCureStudy.ToString());
            Console.WriteLine("  PBPrescribeCustomerize= " + nPBPrescribeCustomerize.ToString());
            Console.WriteLine("  PBPrescribeExplain= " + nPBPrescribeExplain.ToString());
            Console.WriteLine("  PBPrescribeExplanation= " + nPBPrescribeExplanation.ToString());
            Console.WriteLine("  PBPrescribeLatestArticle= " + nPBPrescribeLatestArticle.ToString());
            Console.WriteLine("  PBPrescribeMakeNote= " + nPBPrescribeMakeNote.ToString());
            Console.WriteLine("  PBPrescribeOldArticle= " + nPBPrescribeOldArticle.ToString());
            Console.WriteLine("  PBPrescribeOrigCure= " + nPBPrescribeOrigCure.ToString());
            Console.WriteLine("  PBPrescribePrescrip= " + nPBPrescribePrescrip.ToString());
            Console.WriteLine("  PBPrescribeQuestion= " + nPBPrescribeQuestion.ToString());
            Console.WriteLine("  PBPrescribeSection= " + nPBPrescribeSection.ToString());
            Console.WriteLine("  PBPrescribeSummary= " + nPBPrescribeSummary.ToString());
            Console.WriteLine("  PBPrescribeTableCompare= " + nPBPrescribeTableCompare.ToString());
            Console.WriteLine("  PBPrescribeTeach= " + nPBPrescribeTeach.ToString());
            Console.WriteLine("  DGDrugReasonChapter= " + nDGDrugReasonChapter.ToString());
            Console.WriteLine("  DGDrugReasonDrug= " + nDGDrugReasonDrug.ToString());
            Console.WriteLine("  DGDrugReasonPrescription= " + nDGDrugReasonPrescription.ToString());
            Console.WriteLine("  DGDrugReasonStudy= " + nDGDrugReasonStudy.ToString());
            Console.WriteLine("  DGSongChapter= " + nDGSongChapter.ToString());
            Console.WriteLine("  DGSongDrug= " + nDGSongDrug.ToString());
            Console.WriteLine("  DGSongSummary= " + nDGSongSummary.ToString());
            Console.WriteLine("  DGSongSong= " + nDGSongSong.ToString());
            Console.WriteLine("  MDSubject= " + nMDSubject.ToString());
            Console.WriteLine("  DGDrugUsageCase= " + nDGDrugUsageCase.ToString());
            Console.WriteLine("  DGDrugUsageCaseType= " + nDGDrugUsageCaseType.ToString());
            Console.WriteLine("  DGDrugUsageChapter= " + nDGDrugUsageChapter.ToString());
            Console.WriteLine("  DGDrugUsageClass= " + nDGDrugUsageClass.ToString());
            Console.WriteLine("  DGDrugUsageDrug= " + nDGDrugUsageDrug.ToString());
            Console.WriteLine("  DGDrugUsagePrescripGrp= " + nDGDrugUsagePrescripGrp.ToString());
            Console.WriteLine("  DGDrugUsagePrescrip= " + nDGDrugUsagePrescrip.ToString());
            Console.WriteLine("  DGDrugUsageSection= " + nDGDrugUsageSection.ToString());
            Console.WriteLine("  DGDrugUsageSummary= " + nDGDrugUsageSummary.ToString());
            Console.WriteLine("  MDDiscussionCategory= " + nMDDiscussionCategory.ToString());
            Console.WriteLine("  MDDiscussion= " + nMDDiscussion.ToString());
            Console.WriteLine("  MDRole= " + nMDRole.ToString());
            Console.WriteLine("  MDSuggestion= " + nMDSuggestion.ToString());
            Console.WriteLine("  MDUser= " + nMDUser.ToString());
            Console.WriteLine("  MDUserQuickKey= " + nMDUserQuickKey.ToString());
            Console.WriteLine("  MDXArticleCategory= " + nMDXArticleCategory.ToString());
            Console.WriteLine("  MDXArticle= " + nMDXArticle.ToString());
            Console.WriteLine("  MDXBook= " + nMDXBook.ToString());
            Console.WriteLine("  MDXBookSubjectLink= " + nMDXBookSubjectLink.ToString());
            Console.WriteLine("  MDXFrontPageCategory= " + nMDXFrontPageCategory.ToString());
            Console.WriteLine("  MDXFrontPage= " + nMDXFrontPage.ToString());
            // The three X counters end the dump, matching their place at the end of the
            // declarations rather than their place at the start of Init.
            Console.WriteLine("  XPicture= " + nXPicture.ToString());
            Console.WriteLine("  XVideo= " + nXVideo.ToString());
            Console.WriteLine("  XQuery= " + nXQuery.ToString());
        }

        #region BP 字典默认键、默认方法

        /// <summary>
        /// Returns the counter object stored in the tree, or null when the tree has no "_IDXCOUNT_"
        /// entry. Callers have to handle the null case, for example by creating a fresh IDXCount,
        /// whose counters all start at 0. The key string must stay identical to the one in PutBP,
        /// or a saved object can no longer be found.
        /// </summary>
        public static IDXCount ReadBP(BplusDotNet.BplusTree bpt)
        {
            // The existence check comes first so an absent entry returns null directly instead of
            // going to GetObject; this costs two lookups when the entry is present.
            if (BPTreeBase.Exists(bpt, "_IDXCOUNT_"))
            {
                // The requested type is IDXCount, so the stored object is expected to come back as
                // this class with its counter fields filled in.
                object oAns = BPTreeBase.GetObject(bpt, "_IDXCOUNT_", typeof(IDXCount));
                // The as cast gives null instead of throwing when the returned object is not an
                // IDXCount, so a caller sees the same null for a missing entry and for an entry of
                // another type.
                return oAns as IDXCount;
            }
            else return null;
        }

        /// <summary>
        /// Stores the given counter object under "_IDXCOUNT_" and passes BPTreeBase.PutObject's
        /// Boolean result back unchanged; this method adds no check of its own on o or on the tree.
        /// </summary>
        public static Boolean PutBP(BplusDotNet.BplusTree bpt, IDXCount o)
        {
            // This key literal must match the one in ReadBP; a tree written with a different
            // string is read back as if no counters were saved.
            return BPTreeBase.PutObject(bpt, "_IDXCOUNT_", o);
        }

        #endregion
    }
}
