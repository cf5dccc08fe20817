/*
 * Shared static state for the whole application, read and written directly without
 * synchronization: login and user details, cover-flow options, database connection strings, where
 * media comes from, the single picture and video windows, and the font for generated list items.
 * PictureHelper reads the media source, folder and font fields, and uses aAllPictureWindow to keep
 * only one picture window open.
 */
using System.Windows.Media;
using Com.Torvilio.XSupport_WCF;
using Com.Torvilio.User_WCF;

namespace ChineseMDS
{
    public class GlobalVarX
    {
        static public string AppDirectory = "";
        
        static public bool isLogin = false;
        static public int cUserPrvg = 10;
        static public string cUserID = "";
        static public string cUserName = "";
        static public string cPassWord = "";
        static public string cUserDesc = "";
        static public string cUserProj = "";
        static public string cExpireDate = "";

        static public bool CoverFlowShow = true;
        static public double CoverFlowTime = 3;
        static public bool CoverFlowClean = true;

        static public string dbConnectionString = null;
        static public string dbConnectionStringMD = null;
  
        /// <summary>
        /// SetPlayerSource uses Local to resolve picture names under PictureDir; any other value
        /// makes it fetch the file through WHelper.CopyFileFromWeb.
        /// </summary>
        static public MediaSourceType iMediaSourceType = MediaSourceType.Remote;
        /// <summary>
        /// Ends with a backslash because SetPlayerSource joins it directly to a file name, e.g.
        /// "MultiMedia\\" + "a.jpg".
        /// </summary>
        static public string PictureDir = "MultiMedia\\";
        static public string VideoDir = "MultiMedia\\";
        static public string MediaSite = "https://media.example/ChineseMDS.WebAPI";

        static public string btDirectory = "DB";
        static public string LogDir = "Log";

        static public string sAppName = "ChineseMD";
        static public string sAppNameMD = "PatientMD";

        static public XMDUser cMDUser = null;
        static public XMDRole cMDRole = null;

        static public CHMain tp = null;

        static public System.Windows.Window aAllVideoWindow;
        /// <summary>
        /// When not null, ShowPictureDlgX activates this window instead of opening a new one.
        /// </summary>
        static public System.Windows.Window aAllPictureWindow;

        /// <summary>
        /// The family, size and weight below are copied onto every ComboBoxItem that PictureHelper
        /// builds.
        /// </summary>
        static public FontFamily gFontFamily = new FontFamily("Arial");

        static public float gFontSize = 14;
        static public System.Windows.FontWeight gFontWeight = System.Windows.FontWeights.Normal;
    }
}
