/*
 * Reads the command-line arguments in the startup handler, stores an application name and absolute
 * directory paths in GlobalVarX, then opens the main window with the parsed user and password.
 * Arguments are matched by the prefixes /U:, /P: and /A:, and a bare first argument also names the
 * store.
 */
using ChineseMDS;
using System;
using System.Windows;

namespace ChineseMDS
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public void App_Startup(object sender, StartupEventArgs e)
        {
            String strUser = "";
            String strPassword = "";
            String strAppName = "";

            if (e.Args.Length >= 1)
            {
                // A first argument without a prefix names the store.
                if (!e.Args[0].StartsWith("/")) strAppName = e.Args[0];
                // Every argument is scanned, including the first, so a later /A: replaces a bare
                // first name; for example "Herbs /A:Songs" yields Songs.
                for (int i = 0; i < e.Args.Length; i++)
                {
                    if (e.Args[i].StartsWith("/U:"))
                    {
                        // Substring(3) drops the three-character prefix, so "/U:" alone gives an
                        // empty user.
                        strUser = e.Args[i].Substring(3);
                    }
                    else if (e.Args[i].StartsWith("/P:"))
                    {
                        strPassword = e.Args[i].Substring(3);
                    }
                    else if (e.Args[i].StartsWith("/A:"))
                    {
                        strAppName = e.Args[i].Substring(3);
                    }
                }
            }
            // An empty name leaves sAppName at its existing value.
            if (strAppName != "") GlobalVarX.sAppName = strAppName;
            // Pictures, videos and downloads are read under the working directory, which holds DB\.
            GlobalVarX.AppDirectory = Environment.CurrentDirectory.TrimEnd('\\') + "\\";
            // This must follow the AppDirectory assignment, since the stored folder is prefixed
            // with it.
            GlobalVarX.PictureDir = GlobalVarX.AppDirectory + GlobalVarX.PictureDir;
            GlobalVarX.VideoDir = GlobalVarX.AppDirectory + GlobalVarX.VideoDir;
            CHMain window = new CHMain(strUser, strPassword);
            window.Left = 2;
            window.Top = 2;
            window.Show();

        }
    }
}
