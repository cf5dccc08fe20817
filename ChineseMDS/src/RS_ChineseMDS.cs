/*
 * Holds the program's Chinese interface text as a flat set of public static string fields on a
 * class with no methods, so other code reads a label as RS_ChineseMDS.RS_Name without creating an
 * object, as VideoHelper does for its player window title. Each value is a plain literal set
 * during the type's static initialization, before the first field read; none refers to another, so
 * declaration order has no effect. The fields are neither const nor readonly, so any code may
 * overwrite a value at run time, and every later read sees the new text.
 */
using System.Windows;
using System.Windows.Controls;

namespace ChineseMDS
{
    /// <summary>
    /// Nothing here raises a change event, so overwriting a field does not by itself refresh text
    /// already copied into a control; only reads made afterwards get the new value. The class is
    /// not static, so it can be instantiated, but an instance carries no data of its own.
    /// </summary>
    public class RS_ChineseMDS
    {
        /// <summary>
        /// RS_AboutAbstract ends with the full-width stop 。 while RS_AboutContent ends with an
        /// ASCII period; each is one string with no line breaks, so any wrapping is left to
        /// whatever displays them.
        /// </summary>
        public static string RS_AboutAbstract = "我们是一群激情的人，致力于推动中国医药保健。";
        public static string RS_AboutContent = "我们的目标是提供最好的方法，以促进中医药和更好的卫生保健。电子医疗记录的主要工具，以支持更好和更有效的医疗保健.";
        /// <summary>
        /// Many labels come in pairs where one value is another plus a space and 查詢. For example,
        /// RS_mnuExpertPTree is 靈驗奇方 and RS_mnuExpertPQuery is 靈驗奇方 查詢. The same holds for the 藥理,
        /// 藥性賦, 醫師, 對藥, 針灸, 病人 and 方劑 pairs. Each pair is two independent fields, so changing the
        /// base term means editing both.
        /// </summary>
        public static string RS_mnuExpertPQuery = "靈驗奇方 查詢";
        public static string RS_mnuExpertPTree = "靈驗奇方";
        /// <summary>
        /// RS_ExpertP holds the same text as RS_mnuExpertPTree. As with every repeated value in
        /// this class, the two are separate fields, so reassigning one leaves the other unchanged
        /// and code comparing them stops matching.
        /// </summary>
        public static string RS_ExpertP = "靈驗奇方";
        public static string RS_PhysicalExam = "體格檢查";
        public static string RS_IdPrescribe = "驗方";
        public static string RS_Diagnosis = "鑒別診斷";
        public static string RS_DgIdUsage = "鑒別用藥";
        public static string RS_Welcome = "歡迎光臨";
        public static string RS_ChExplain = "譯注";
        public static string RS_TypeSeq = "類型序號";
        /// <summary>
        /// RS_SymAnyz is written with 證, while RS_SymptonAnalysis further down uses 証 for the same
        /// term. The two strings differ in that one character and are unequal under ordinal
        /// comparison, so text searched or matched with one form will not find the other.
        /// </summary>
        public static string RS_SymAnyz = "證候分析";
        public static string RS_Symptom = "證候";
        public static string RS_AdaptApplyType = "證型";
        public static string RS_ChSong = "藥賦詞";
        public static string RS_DrWork = "藥理作用";
        public static string RS_mnuReasonQuery = "藥理 查詢";
        public static string RS_mnuReasonTree = "藥理";
        public static string RS_SongMix = "藥性賦_中藥_配伍";
        public static string RS_SongAssDrug = "藥性賦_中藥_附方";
        public static string RS_mnuSongQuery = "藥性賦 查詢";
        public static string RS_mnuSongTree = "藥性賦";
        public static string RS_DrugQName = "藥名";
        /// <summary>
        /// RS_CaseName and RS_CaseName2 differ only by the final 稱, so the second is the first with
        /// its last character dropped.
        /// </summary>
        public static string RS_CaseName = "醫案名稱";
        public static string RS_CaseName2 = "醫案名";
        public static string RS_CaseContent = "醫案內容";
        public static string RS_Case = "醫案";
        public static string RS_mnuDoctorQuery = "醫師 查詢";
        public static string RS_mnuDoctorList = "醫師";
        public static string RS_Doctor = "醫師";
        public static string RS_DaOrgan = "歸經";
        public static string RS_UsageCase = "臨證醫案";
        public static string RS_UsageExperience = "臨證經驗";
        public static string RS_mnuUsageQuery = "臨證用藥經驗 查詢";
        public static string RS_mnuUsageTree = "臨證用藥經驗";
        public static string RS_UsagePrescripGrp = "臨證用方";
        public static string RS_ApplyCustomersize = "臨證加減";
        public static string RS_AcuCaseStudy = "臨床醫案";
        public static string RS_UsageApply = "臨床應用";
        public static string RS_UsageCure = "臨床証治";
        public static string RS_DrReport = "臨床報導";
        public static string RS_DrResearch = "臨床研究";
        public static string RS_DrEffective = "臨床表現";
        public static string RS_DrContent = "臨床內容";
        public static string RS_OverView = "總論";
        public static string RS_CureMeasure = "療效";
        public static string RS_FetchAll = "獲取全部";
        public static string RS_Fetch = "獲取";
        public static string RS_DaApply = "應用";
        public static string RS_PickPoint = "選穴";
        public static string RS_Diagnose = "辨証";
        public static string RS_Operate = "操作";
        public static string RS_DaUsageAmount = "劑量";
        /// <summary>
        /// RS_Adapt ends in 證 and RS_Adapt2 ends in 症; the fields are otherwise identical, so they
        /// are two distinct strings.
        /// </summary>
        public static string RS_Adapt = "適應證";
        public static string RS_Adapt2 = "適應症";
        public static string RS_DiscussName = "論點名稱";
        public static string RS_DiscussSeq = "論談序號";
        public static string RS_Discussion = "論談";
        public static string RS_ReviewQuestion = "複習思考題";
        /// <summary>
        /// RS_ID here and RS_IDX further down both hold 編號; RS_GID uses 組號, which is a different
        /// string from RS_GroupName's 組名.
        /// </summary>
        public static string RS_ID = "編號";
        public static string RS_GID = "組號";
        public static string RS_GeneralQuery = "模糊查詢";
        public static string RS_VideoFile = "影像檔";
        public static string RS_Video = "影像";
        public static string RS_mnuLibraryVideo = "影像";
        /// <summary>
        /// The trailing 2 in RS_Translate2 is an ASCII digit inside the value itself, so it shows
        /// up wherever the label is displayed. The same applies to RS_Explain2 and RS_Content2.
        /// </summary>
        public static string RS_Translate2 = "語譯2";
        public static string RS_Translate = "語譯";
        public static string RS_DrugPairName = "對藥名稱";
        public static string RS_mnuPairQuery = "對藥 查詢";
        public static string RS_DrugPair = "對藥";
        public static string RS_mnuPairTree = "對藥";
        public static string RS_PictureFile = "圖片檔";
        public static string RS_PicVideo = "圖片影像";
        public static string RS_Picture = "圖片";
        public static string RS_mnuLibraryPicture = "圖片";
        public static string RS_PointEach = "腧穴各論";
        public static string RS_Future = "預後轉歸";
        public static string RS_Phone = "電話";
        public static string RS_Allergy = "過敏史";
        public static string RS_ExperMainCure = "經驗主治";
        public static string RS_Experience = "經驗";
        public static string RS_AcuPathEach = "經絡各論";
        public static string RS_AcuPath = "經絡";
        public static string RS_Jix = "經筋";
        public static string RS_Dif = "經別";
        public static string RS_AcuJin = "經";
        public static string RS_Section = "節";
        public static string RS_AvoidApply = "禁忌證";
        public static string RS_GeneralDesp = "概述";
        public static string RS_CurePlan = "診療計畫";
        public static string RS_Seq = "診次";
        public static string RS_SymptonAnalysis = "証候分析";
        public static string RS_Explain2 = "註釋2";
        public static string RS_Explain = "註釋";
        /// <summary>
        /// RS_TFId and RS_Analyze differ only in the last character, 證 against 証.
        /// </summary>
        public static string RS_TFId = "虛實辨證";
        public static string RS_Analyze = "虛實辨証";
        public static string RS_Low = "絡脈";
        /// <summary>
        /// RS_mnuILogin is RS_Login's text followed by two ASCII periods.
        /// </summary>
        public static string RS_mnuILogin = "登錄..";
        public static string RS_Login = "登錄";
        public static string RS_Logout = "登出";
        public static string RS_CirculateExplain = "循行語譯";
        public static string RS_Circulate = "循行";
        public static string RS_OneMix = "單味配伍";
        public static string RS_DrugFunc = "單味功用";
        public static string RS_OneApplyType = "單元證型";
        /// <summary>
        /// RS_NoteX and RS_NoteE further down hold the same text 備註.
        /// </summary>
        public static string RS_NoteX = "備註";
        public static string RS_SectionNo = "章節序號";
        public static string RS_Chapter = "章";
        public static string RS_PresTheory = "處方理論";
        public static string RS_CompDetail = "組成";
        public static string RS_TblComponent = "組成";
        /// <summary>
        /// The numbered editions are declared in the order six, five, seven, which does not matter
        /// because nothing enumerates them. RS_Version8 holds 世紀版, and RS_GeneralVersion holds 人衛版;
        /// neither contains a numeral, so any number for these lives only in the field name.
        /// </summary>
        public static string RS_Version6 = "第六版";
        public static string RS_Version5 = "第五版";
        public static string RS_Version7 = "第七版";
        public static string RS_ApplyCurrentApply = "現代運用";
        public static string RS_CurrentStudy = "現代研究";
        public static string RS_ChemCheck = "理化檢查";
        public static string RS_TeachSummary = "教學提要";
        public static string RS_Usage = "常用量";
        public static string RS_GeneralMix = "常用配伍";
        public static string RS_CureMethod = "常用治法";
        public static string RS_DrugUsed = "常用中藥";
        public static string RS_Password = "密碼";
        public static string RS_BaseContent = "基礎內容";
        public static string RS_BaseData = "基本資料";
        public static string RS_AcuCaseStudyCase = "針灸臨床醫案病例";
        public static string RS_AcuPointEachPoint = "針灸腧穴各論穴";
        public static string RS_AcuPathEachJix = "針灸經絡各論經筋";
        public static string RS_AcuPathEachJin = "針灸經絡各論經脈";
        public static string RS_AcuPathEachDif = "針灸經絡各論經別";
        public static string RS_AcuPathEachLow = "針灸經絡各論絡脈";
        public static string RS_ACUEachPrescription = "針灸處方";
        public static string RS_CureTypeSection = "針灸治療總論節";
        public static string RS_ACUCure = "針灸治療";
        public static string RS_mnuAcupunctureQuery = "針灸 查詢";
        public static string RS_mnuAcupunctureTree = "針灸";
        public static string RS_PEPPair = "配伍組合";
        public static string RS_Mix = "配伍";
        public static string RS_Pulse = "脈象";
        public static string RS_SymptomDetail = "病證內容";
        public static string RS_SickSummary = "病證小結";
        public static string RS_SymptonContent = "病証內容";
        public static string RS_SymptonSummary = "病証小結";
        public static string RS_SymName = "病症";
        public static string RS_SymptomExplain = "病候語譯";
        public static string RS_SymptonNote = "病候註釋";
        public static string RS_Why = "病因病機";
        public static string RS_PatHistory = "病史";
        public static string RS_mnuPatientQuery = "病人 查詢";
        public static string RS_Patient = "病人";
        public static string RS_mnuPatientList = "病人";
        public static string RS_PrescribeOrigCure = "原方主治";
        public static string RS_KeyPoint = "要點";
        public static string RS_EnglishName = "英文名稱";
        public static string RS_PartContent = "段落內容";
        public static string RS_Part2 = "段落";
        public static string RS_Part = "段";
        public static string RS_ExamIdent = "查體辨證";
        public static string RS_BodyDiagnose = "查體辨証";
        public static string RS_Query = "查詢";
        public static string RS_MoveSickness = "是動病";
        public static string RS_Note = "按語";
        public static string RS_Stick = "按";
        public static string RS_Save = "保存";
        public static string RS_DgAdditional = "附藥附註";
        public static string RS_DgAddDrugName = "附藥名稱";
        public static string RS_DgAddDrug = "附藥";
        public static string RS_AttachNote = "附註";
        public static string RS_PrescribeTableCompare = "附方比較列表";
        public static string RS_PrescribeCompare = "附方比較";
        public static string RS_AssDrug = "附方";
        public static string RS_StartDate = "初診日期";
        public static string RS_CureHistory = "治療經過";
        public static string RS_CureEach = "治療各論";
        public static string RS_mnuCureQuery = "治病證 查詢";
        public static string RS_mnuCureList = "治病證";
        public static string RS_CureRule = "治則";
        public static string RS_AssDrugWarn = "注意配伍附方";
        /// <summary>
        /// RS_Warning and RS_ApplyAttention are identical, as are RS_Character and RS_DgSpecialChar
        /// just below; each still has to be edited separately.
        /// </summary>
        public static string RS_Warning = "注意事項";
        public static string RS_ApplyAttention = "注意事項";
        public static string RS_Sickness = "所生病";
        public static string RS_Character = "性能特點";
        public static string RS_DgSpecialChar = "性能特點";
        public static string RS_OrganCharQ = "性味歸經";
        public static string RS_DaChar = "性味";
        public static string RS_Sex = "性別";
        public static string RS_Definition = "定義";
        public static string RS_PPFixPoint = "定位取穴";
        public static string RS_NameP = "姓名";
        public static string RS_Cancel = "取消";
        public static string RS_PEPFixPoint = "取穴";
        public static string RS_MakeNote = "制方特點";
        public static string RS_OrigExplain = "制方原解";
        public static string RS_PEPMethod = "刺法灸法";
        public static string RS_Origin = "來源";
        public static string RS_UseWarning = "使用注意";
        public static string RS_SeePrevDrug = "見前藥物";
        public static string RS_Male = "男";
        public static string RS_ForgotPwd = "忘記密碼";
        public static string RS_SerialNo = "序號";
        public static string RS_PPPartialAu = "局部解剖";
        public static string RS_DgAlias = "別名";
        public static string RS_MRN = "住院號";
        public static string RS_Address = "住址";
        public static string RS_WesternMDDiag = "西醫診斷";
        public static string RS_Tongue = "舌象";
        public static string RS_SubPart = "次段落";
        public static string RS_Age = "年齡";
        public static string RS_SongSong = "各藥賦詞";
        public static string RS_Impression = "印象";
        public static string RS_PairFunc = "伍用功能";
        public static string RS_JoinPoint = "交會穴";
        public static string RS_PEPOtherName = "穴位別名";
        public static string RS_PEPMainCure = "穴位主治";
        public static string RS_PEPoint = "穴位";
        public static string RS_PEPNameNote = "穴名釋義";
        public static string RS_PEPNameFrom = "穴名出處";
        public static string RS_PEPName = "穴名";
        public static string RS_ACUPoint = "穴";
        public static string RS_CurrentHandle = "目前處理";
        public static string RS_UseAmount = "用量";
        public static string RS_DaUsage = "用法用量";
        /// <summary>
        /// RS_MainApply and RS_UseMethod both hold 用法.
        /// </summary>
        public static string RS_MainApply = "用法";
        public static string RS_UseMethod = "用法";
        public static string RS_ApplyUseNote = "用方要點";
        public static string RS_CasePresName = "用方名稱";
        public static string RS_CasePrescription = "用方";
        public static string RS_UserID = "用戶名";
        public static string RS_mnuUserAdminUser = "用戶管理";
        public static string RS_mnuIUsers = "用戶";
        public static string RS_AcuBasePoint = "本經穴";
        public static string RS_DgOldArticle = "古籍摘要";
        public static string RS_PrescribeOldArticle = "古文摘要";
        public static string RS_MainFunction = "功效主治";
        public static string RS_DaWork = "功效";
        public static string RS_PEPFunction = "功用功效";
        public static string RS_Functionality = "功用";
        public static string RS_Originate = "出處";
        public static string RS_BirthDate = "出生日期";
        public static string RS_PEPCode = "代碼";
        public static string RS_RepresentiveDrug = "代表方劑";
        public static string RS_MainDesp = "主訴";
        public static string RS_TblMainCure = "主治證候";
        public static string RS_MainCure = "主治";
        public static string RS_MainSource = "主方來源";
        public static string RS_Version8 = "世紀版";
        public static string RS_Wang = "王綿之";
        public static string RS_ComparePres = "比較方劑";
        public static string RS_Compare = "比較";
        public static string RS_Date = "日期";
        public static string RS_PDrug = "方藥";
        public static string RS_PresComponent = "方劑組成";
        public static string RS_PrescribeCompare2 = "方劑比較";
        public static string RS_mnuPrescriptionQuery = "方劑 查詢";
        public static string RS_mnuPrescriptionTree = "方劑";
        public static string RS_Prescription = "方劑";
        public static string RS_Song = "方歌";
        public static string RS_ExplainQ = "方解";
        public static string RS_PresName = "方名";
        public static string RS_PEPDocNote = "文獻摘要";
        public static string RS_DrChem = "化學成分";
        public static string RS_Style = "分型";
        /// <summary>
        /// RS_N6, RS_N5 and RS_N7 each hold a single Chinese numeral, 六, 五 and 七, matching the
        /// three numbered editions above rather than digits.
        /// </summary>
        public static string RS_N6 = "六";
        public static string RS_ContentIdent = "內容診斷";
        public static string RS_Content2 = "內容2";
        public static string RS_Content = "內容";
        public static string RS_N5 = "五";
        /// <summary>
        /// For editions six, five and seven, the three fields of each edition hold the same text.
        /// For example, RS_DrugV6, RS_mnuDrugTree6 and RS_mnuDrugQuery6 are all 中藥第六版. Changing how
        /// an edition is shown therefore means editing all three.
        /// </summary>
        public static string RS_DrugV6 = "中藥第六版";
        public static string RS_mnuDrugTree6 = "中藥第六版";
        public static string RS_mnuDrugQuery6 = "中藥第六版";
        public static string RS_DrugV5 = "中藥第五版";
        public static string RS_mnuDrugTree5 = "中藥第五版";
        public static string RS_mnuDrugQuery5 = "中藥第五版";
        public static string RS_mnuDrugQuery7 = "中藥第七版";
        public static string RS_DrugV7 = "中藥第七版";
        public static string RS_mnuDrugTree7 = "中藥第七版";
        public static string RS_DrugQ = "中藥名稱";
        public static string RS_mnuDrugQuery8 = "中藥世紀版";
        public static string RS_mnuDrugTree8 = "中藥世藥版";
        public static string RS_DrugV8 = "中藥世紀版";
        public static string RS_DrugIdx = "中藥: 2 :";
        public static string RS_mnuDrugQuery = "中藥 查詢";
        /// <summary>
        /// RS_mnuDrugTree and RS_mnuDrugQueryAll share 中藥(全), with ASCII parentheses, while RS_Drug
        /// and RS_mnuDrugTreeT hold the bare 中藥.
        /// </summary>
        public static string RS_mnuDrugTree = "中藥(全)";
        public static string RS_mnuDrugQueryAll = "中藥(全)";
        public static string RS_Drug = "中藥";
        public static string RS_mnuDrugTreeT = "中藥";
        public static string RS_ChineseMDDiag = "中醫診斷";
        public static string RS_ChineseMD = "中醫";
        public static string RS_ChinesePronouce = "中文拼音";
        public static string RS_Reaction = "不良反應";
        public static string RS_SubSection = "小節";
        public static string RS_BriefSummary = "小結";
        public static string RS_Female = "女";
        public static string RS_InDate = "入院日期";
        public static string RS_GeneralVersion = "人衛版";
        public static string RS_N7 = "七";
        public static string RS_GeneralContent = "一般內容";
        public static string RS_Zip = "郵遞區號";
        public static string RS_XUserID = "用戶ID";
        /// <summary>
        /// RS_Write, RS_Put and RS_Edit further down all hold 修改, so the three are
        /// indistinguishable on screen.
        /// </summary>
        public static string RS_Write = "修改";
        public static string RS_WorkPhone = "工作電話";
        public static string RS_Users = "用戶";
        public static string RS_Track = "足跡";
        public static string RS_State = "省";
        public static string RS_mnuIFrontPageShow = "顯示首頁";
        public static string RS_mnuIFrontPage = "首頁修正";
        public static string RS_Roles = "角色";
        public static string RS_RoleName = "角色名";
        public static string RS_Role = "角色";
        public static string RS_RoleAdmin = "角色管理";
        public static string RS_Read = "讀取";
        public static string RS_Put = "修改";
        public static string RS_Prev = "前一";
        public static string RS_PatientData = "病人資料";
        public static string RS_PasswordQuestion = "密碼問題";
        public static string RS_PasswordAnswer = "密碼問題的答案";
        /// <summary>
        /// RS_Page7 down to RS_Page1 hold Latin text, each the word Page followed by its ASCII
        /// digit. Unlike most entries, they are the same in any script and are declared in
        /// descending order.
        /// </summary>
        public static string RS_Page7 = "Page7";
        public static string RS_Page6 = "Page6";
        public static string RS_Page5 = "Page5";
        public static string RS_Page4 = "Page4";
        public static string RS_Page3 = "Page3";
        public static string RS_Page2 = "Page2";
        public static string RS_Page1 = "Page1";
        public static string RS_Others = "其他";
        public static string RS_NoteE = "備註";
        public static string RS_Next = "後一";
        public static string RS_New = "新增";
        public static string RS_LastName = "姓";
        public static string RS_IDX = "編號";
        public static string RS_HomePhone = "住家電話";
        public static string RS_GroupName = "組名";
        /// <summary>
        /// RS_Go and RS_Execute share 執行.
        /// </summary>
        public static string RS_Go = "執行";
        public static string RS_mnuISettings = "首頁";
        public static string RS_FirstName = "名";
        public static string RS_Filter = "篩選";
        public static string RS_Execute = "執行";
        public static string RS_Edit = "修改";
        /// <summary>
        /// RS_DoctorIDX contains an ASCII space between 醫師 and 編號, matching the spacing of the 查詢
        /// labels.
        /// </summary>
        public static string RS_DoctorIDX = "醫師 編號";
        public static string RS_Description = "敘述";
        public static string RS_Delete = "刪除";
        public static string RS_QueryDetail = "查詢細節";
        public static string RS_City = "城市";
        public static string RS_mnuChangePassword = "更改密碼";
        public static string RS_Access = "使用權利";
        public static string RS_UpdateUser = "用戶修正";
        public static string RS_Update = "修正";
        public static string RS_Company = "範例公司";
        public static string RS_LoginPlease = "請登錄";
        public static string RS_Product = "中國醫療保健";
        public static string RS_Name = "名稱";
        public static string RS_File = "檔案";
        public static string RS_Type = "類別";
        public static string RS_Clear = "清除";
        /// <summary>
        /// RS_EMail holds Latin text, with a lower-case e and capital M.
        /// </summary>
        public static string RS_EMail = "eMail";
        public static string RS_Mode = "模式";
        public static string RS_Position = "位置";
        public static string RS_Area = "分區";
        /// <summary>
        /// RS_Symptom2 holds 病候, a different term from RS_Symptom's 證候 despite the shared field
        /// stem.
        /// </summary>
        public static string RS_Symptom2 = "病候";
        public static string RS_MinusDrug = "减藥";
        public static string RS_AddDrug = "加藥";
    }
}
