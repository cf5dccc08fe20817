/*
 * Rewrites every file matching a wildcard in one directory, line by line, and prints each line
 * before and after the change. Main reads app.config, then the command-line options, then the
 * optional replace file, and then loads the subject list for the chosen tag type from the
 * database. Each file then goes through TagProcess: each line first gets the literal replacements
 * from ReplaceStr, then TagLine runs it through Helper.RemoveLink and Helper.SetLink with the
 * subject list. Static fields carry the settings between these steps, so GetConfig must run before
 * option parsing and before GetSubjectXX.
 */
using System;
using System.IO;
using Com.Torvilio.XHelper;
using Com.Torvilio.XBook_WCF;
using System.Configuration;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace TagFile
{
    public class TProgram
    {
        /// <summary>
        /// Set from the ReplaceFile app setting in GetConfig, then overridden by a /RF: option,
        /// because the options are parsed after GetConfig.
        /// </summary>
        public static string sReplaceFile = "";
        /// <summary>
        /// Stays null when no replace file is found, so ReplaceStr then returns lines unchanged.
        /// </summary>
        public static List<ReplaceX> aReplaceList = null;
        /// <summary>
        /// True makes TagProcess keep a .bak copy and overwrite the input; /NB clears it so output
        /// goes to a separate .new file.
        /// </summary>
        public static bool fBackup = true;

        /// <summary>
        /// Each connection string stays null unless app.config has the matching entry.
        /// </summary>
        public static string dbConnectStr;
        public static string dbConnectStrMD;
        public static string dbTConnectStr;
        public static string dbTConnectStrMD;

        public static void PrintUsage()
        {
            Console.WriteLine("TagFile: modify the input files with the tags (Drug, Prescription...)");
            Console.WriteLine("Usage: TagFile TagType InputDir fileSpec [/RF:ReplaceFile] [/NB]");
            Console.WriteLine("         like ABC into <<ABC@DGDrug:1>>");
            Console.WriteLine("  TagType: ALL, DGDrug, ACAcupointEachPoint (see SubjectXX.lst)");
            Console.WriteLine("          When use 'ALL' to see all the types in SubjectXX.lst");
            Console.WriteLine("  /RF:ReplaceFile: contains the oldStr|newStr to replace the original string");
            Console.WriteLine("          Config in app.config, and check Replace.lst file");
            Console.WriteLine("  /NB : no backup.  default is the make a original backup file (.bak), ");
            Console.WriteLine("      if /NB is on, a new file is created (.new), original is not changed.");
            Console.WriteLine(@"example: TagFile DGDrug D:\ChineseMDS-User\WPF\TC\OExpert\Data\Sample\COLD_TC COLD_*.txt");
            Console.WriteLine(@"         TagFile DGDrug D:\ChineseMDS-User\WPF\TC\OExpert\Data\Sample\COLD_TC COLD_*.txt /NB");
        }

        public static void Main(string[] args)
        {
            // All three positional arguments are required; with fewer the program only prints
            // usage.
            if (args.Length < 3)
                PrintUsage();
            else
            {
                GetConfig();

                // Options start after the three positional arguments and are matched as
                // case-insensitive prefixes, so "/nb" also turns backup off; unrecognised
                // arguments are ignored.
                for (int i = 3; i < args.Length; i++)
                {
                    if (args[i].ToUpper().StartsWith("/RF:")) {
                        // Keeps the path's own casing, e.g. "/rf:C:\Rep.lst" gives "C:\Rep.lst".
                        sReplaceFile = args[i].Substring(4);
                    }
                    else if (args[i].ToUpper().StartsWith("/NB"))
                    {
                        fBackup = false;
                    }
                }

                ReadReplace(sReplaceFile);
               
                string tagType = args[0];
                string inputDir = args[1];
                string fileSpec = args[2];

                List<SubjectXX> aSubjectList = GetSubjectXX(tagType);

                Console.WriteLine("TagType: " + tagType);
                Console.WriteLine("InputDir: " + inputDir);
                Console.WriteLine("FileSpec: " + fileSpec);
                Console.WriteLine("Replace File: " + sReplaceFile);
                
                // Only the top level of inputDir is searched, with a pattern such as COLD_*.txt.
                string[] files = Directory.GetFiles(inputDir, fileSpec);
                if ((files != null) && (files.Length > 0))
                    for (int i = 0; i < files.Length; i++)
                    {
                        TagProcess(tagType, files[i], aSubjectList);
                    }
                Console.WriteLine("All Done!");
            }
        }
   

        public static void ReadReplace(string fileName)
        {
            // A missing or empty name leaves aReplaceList null, which disables replacement.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
                return;
            aReplaceList = new List<ReplaceX>();

            string[] lines = File.ReadAllLines(fileName);
            for (int i = 0; i < lines.Length; i++)
            {
                // Only the first two fields count: " aa | bb |cc" yields the pair ("aa", "bb").
                // Lines without '|' are skipped, and duplicates are kept.
                string[] ss = lines[i].Split('|');
                if (ss.Length < 2)
                    continue;
                aReplaceList.Add(new ReplaceX(ss[0].Trim(), ss[1].Trim()));
            }
 
        }

        public static void GetConfig()
        {
            if (ConfigurationManager.ConnectionStrings["dbConnectionString"] != null)
            {
                dbConnectStr = ConfigurationManager.ConnectionStrings["dbConnectionString"].ToString();
            }
            if (ConfigurationManager.ConnectionStrings["dbConnectionStringMD"] != null)
            {
                dbConnectStrMD = ConfigurationManager.ConnectionStrings["dbConnectionStringMD"].ToString();
            }

            if (ConfigurationManager.ConnectionStrings["dbTConnectionString"] != null)
            {
                dbTConnectStr = ConfigurationManager.ConnectionStrings["dbTConnectionString"].ToString();
            }
            if (ConfigurationManager.ConnectionStrings["dbTConnectionStringMD"] != null)
            {
                dbTConnectStrMD = ConfigurationManager.ConnectionStrings["dbTConnectionStringMD"].ToString();
            }

            if (ConfigurationManager.AppSettings["ReplaceFile"] != null)
            {
                sReplaceFile = ConfigurationManager.AppSettings["ReplaceFile"];
            }
        }

        public static List<SubjectXX> GetSubjectXX(string sType)
        {
            List<SubjectXX> aSubList = new List<SubjectXX>();

            string errMsg = "";

            // Matching is case-insensitive, and "all" selects every subject returned.
            string sTypeUpper = sType.ToUpper();

            ObservableCollection<XSubjectX> oList = XBook_WCF.XSubjectX_ListDB(dbTConnectStr, 0, 10, out errMsg);
            foreach (XSubjectX oSub in oList)
            {
                if ((sTypeUpper == "ALL") || (sTypeUpper == oSub.ObjName.ToUpper()))
                {
                    SubjectXX aSub = new SubjectXX(oSub.ObjName, oSub.DBIDX, oSub.DBValue);
                    aSubList.Add(aSub);
                }
            }
            Console.WriteLine("SubjectX List: " + aSubList.Count);
            // The filtered list is saved under SubjectXX.lst in the current directory on every
            // run.
            SubjectXX.SaveFile("SubjectXX.lst", aSubList);


            return aSubList;
        }

        public static void TagProcess(string tagType, string inputFile, List<SubjectXX> aSubList)
        {
            System.Console.WriteLine("TagProcess: " + inputFile);

            // The whole file is read into memory before the writer opens, which lets the output
            // overwrite the same path.
            string [] lines = File.ReadAllLines(inputFile);

            string outFile = inputFile + ".new";
            if (fBackup)
            {
                // The old backup is deleted first because File.Copy without overwrite throws when
                // the target exists.
                File.Delete(inputFile + ".bak");
                File.Copy(inputFile, inputFile + ".bak");

                outFile = inputFile;
            }

            // The writer creates or truncates outFile, and lines are rejoined with
            // Environment.NewLine.
            StreamWriter sw = new StreamWriter(outFile);
            for (int i = 0; i < lines.Length; i++)
            {
                // Replacements run before tagging, so tagging sees the replaced text.
                string line = ReplaceStr(lines[i]);
                string newLine = TagLine(line, aSubList);
                sw.WriteLine(newLine);
            }
            sw.Close();
        }

        public static string ReplaceStr(string sstr)
        {
            if (aReplaceList == null)
                return sstr;

            string newStr = sstr;
            // Pairs apply in file order and each sees the previous result: a|b followed by b|c
            // turns "a" into "c".
            foreach (ReplaceX rx in aReplaceList){
                newStr = newStr.Replace(rx.oldStr, rx.newStr);
            }
            return newStr;
        }
        
        public static string TagLine(string str, List<SubjectXX> aSubjectList)
        {
            // Null or empty lines are written back as empty lines and are not logged.
            if (string.IsNullOrEmpty(str))
                return "";

            Console.WriteLine("Tag: {0}", str);

            // Both helpers take the string by ref, so SetLink works on the output of RemoveLink
            // and the result of both is returned.
            Helper.RemoveLink(ref str);

            Helper.SetLink(ref str, aSubjectList);

            Console.WriteLine(" => " + str);

            return str;
        }
    }

    /// <summary>
    /// Holds one oldStr|newStr pair read from the replace file.
    /// </summary>
    public class ReplaceX
    {
        public string oldStr;
        public string newStr;

        public ReplaceX() { }
        public ReplaceX (string _old, string _new) {
            oldStr = _old; newStr = _new;
        }
        
    }
}
