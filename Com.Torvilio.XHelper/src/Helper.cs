using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Com.Torvilio.XHelper
{
    /// <summary>Values of a record's XCurrent field (1 marks the record in use).</summary>
    public enum XCURRENT { VALID = 1 }
    /// <summary>Values of a record's XStatus field (2 is what a new record starts with).</summary>
    public enum XSTATUS { DRAFT = 2 }
    public class Helper
    {
        public static bool fDebug = false;
        public static int iCount = 0;
        /// <summary>
        /// Double the single quote to satisfy Sql (single quote is problematic dure to delimiter usage)
        /// </summary>
        /// <param name="s">String to make Sql-acceptable</param>
        /// <returns>Sql-acceptable string</returns>
        public static string MakeGoodSqlValue(string s)
        {
            // Null and empty both return "", so the result is never null.
            if (string.IsNullOrEmpty(s)) return "";
            else
                return s.Replace("'", "''");
        }
        //---送 Angular 之前做的事 ---
        //  1. 把編碼的 "<<i@Dx.name>>" 轉成明碼 "<<XXX>>"
        //  2. 去掉編碼，只留下雙杭端的 XXX
        public static string RemoveLink(ref string s)
        {
            if (string.IsNullOrEmpty(s) || s.IndexOf("<<") < 0) return s;
            if (fDebug) Console.WriteLine("----RemoveLink: {0}", s);
            else
                Console.Write(".");
            string sReturn = "";
            int idx = 0;
            int p = -1;
            int q = -1;
            while (idx < s.Length)
            {
                p = s.IndexOf("<<", idx);  //'<<'的位置
                if (p < 0)  // << >> 已經不見了 (也可能供引送來時就少了兩端符號)
                {
                    sReturn += s.Substring(idx);
                    break;
                }
                q = s.IndexOf(">>", p);    // 第二的'>>'的未知
                // An unclosed "<<" ends the scan and the rest of the string is copied as is.
                if (q < 0)  //找不到'>>'了，把'《'到字尾串起來 (語句 << 便成無效字串了)
                {
                    sReturn += s.Substring(idx);
                    break;
                }
                // << >> 都到了 
                string linkText = s.Substring(p + 2, q - p - 2);
                // "name@obj:idx" splits into at least two parts and keeps only the text before the
                // first '@'; with no '@' the segment is copied back unchanged, brackets included.
                string[] linkParts = linkText.Split(new char[] { '@' });
                if (linkParts.Length < 2)  // 全部長度不足
                    sReturn += s.Substring(idx, p - idx) + "<<" + linkText + ">>";
                else
                    sReturn += s.Substring(idx, p - idx) + linkParts[0];
                // Scanning resumes after ">>", so a "<<" inside a decoded segment is never
                // revisited.
                idx = q + 2;
            }
            // The ref argument is overwritten with the decoded text as well as returned.
            s = sReturn;    
            if (fDebug) Console.WriteLine(" ===> {0}", s);
            return sReturn;
        }
        // 送 database 之前做些事。把明碼轉加密碼
        public static string SetLink(ref string s, List<SubjectXX> aList)
        {
            if (string.IsNullOrEmpty(s)) return s;
            iCount++;
            Console.OutputEncoding = Encoding.UTF8;
            if (fDebug)
                Console.WriteLine("****SetLink: {0}", s);
            else
            {
                // Progress output starts a new line every 15 calls.
                if (iCount % 15  == 0)
                    Console.WriteLine("."+iCount.ToString());
                else
                    Console.Write("." + iCount.ToString());
            }
            // Tags are first swapped for "__TAG{n}__" placeholders and only expanded afterwards,
            // because an expanded Value like "<<XXX@obj:idx>>" contains tag text that a later tag
            // in aList could match and re-encode.
            string verbatim = s; //不 RemoveLink, 容易與真正的tag造成誤導，如 '@'
            // 因為取代 tag 時，其取代串 <<XXX@Dx.name.idx>> 的 XXX 並非 tag，找回 tag 會誤判
            // 所以用這個 list 做為記錄
            int idx = -1;
            List<SubjectXX> foundSubjects = new List<SubjectXX>();
            int tagIdx = 0;
            string tagIdstr = "";
            // 找出所有的 tag 字串
            foreach (SubjectXX SObj in aList)
            {
                if ((idx = verbatim.IndexOf(SObj.Tag)) < 0) continue;  // tag 不在這批字串中
                // A tag already placed keeps its first index, so the same placeholder is reused
                // and foundSubjects holds each tag once, in order of first match.
                if ((tagIdx = FindInTagList(foundSubjects, SObj.Tag)) < 0)
                {
                    foundSubjects.Add(SObj);
                    tagIdx = foundSubjects.Count - 1;
                }
                tagIdstr = string.Format("__TAG{0}__", tagIdx);
                verbatim = verbatim.Replace(SObj.Tag, tagIdstr);
            }
            // 還原 tag，而且換成編碼字串
            if (foundSubjects.Count > 0)
            {
                // Placeholders are rebuilt with the same numbering as the first pass; index n in
                // foundSubjects must map to "__TAG{n}__".
                tagIdx = 0;
                foreach (SubjectXX SObj in foundSubjects)
                {
                    tagIdstr = string.Format("__TAG{0}__", tagIdx);
                    verbatim = verbatim.Replace(tagIdstr, SObj.Value);
                    tagIdx++;
                }
            }
            s = verbatim;
            if (fDebug) Console.WriteLine(" ===> {0}", s);
            return verbatim;
        }
        public static int FindInTagList(List<SubjectXX> aList, string sTag)
        {
            if (aList == null) return -1;
            int idx = 0;
            foreach (SubjectXX SObj in aList)
            {
                if (SObj.Tag == sTag) return idx;
                idx++;
            }
            return -1;
        }
    }

    /// <summary>
    /// 含暱稱的物件名。暱稱 "Tag" 是物件名在資料庫所替代的編碼。方便大型更動用
    /// 方便比對，所以 Value 保留有 Database ID 的原狀。再有完整資料庫位置
    /// </summary>
    public class SubjectXX
    {
        public string Tag;
        public string Value;
        public SubjectXX() { }
        public SubjectXX(string _ObjName, int _DBIDX, string _DBValue)
        {
            Tag = _DBValue;
            // Example: ("Dx", 7, "Apple") gives Value "<<Apple@Dx:7>>", which RemoveLink turns
            // back into "Apple".
            Value = "<<" + _DBValue + "@" + _ObjName + ":" + _DBIDX + ">>";
        }
        public SubjectXX(string _tag, string _value)
        {
            Tag = _tag; Value = _value;
        }
        public string ToStr()
        {
            return Tag + "\t" + Value;
        }
        public static List<SubjectXX> ReadFile(string fileName)
        {
            // A missing file yields null rather than an empty list.
            if (!File.Exists(fileName)) return null;
            List<SubjectXX> xxList = new List<SubjectXX>();
            string[] lines = File.ReadAllLines(fileName);
            for (int n=0; n<lines.Length; n++)
            {
                string[] fields = lines[n].Split(new char[] { '\t' });
                // Lines without a tab are skipped; fields beyond the second are ignored and both
                // kept fields are trimmed.
                if (fields.Length < 2) continue;
                xxList.Add(new SubjectXX(fields[0].Trim(), fields[1].Trim()));
            }
            return xxList;
        }
        public static void SaveFile(string fileName, List<SubjectXX> aList)
        {
            if (aList == null) return;
            StreamWriter sw = new StreamWriter(fileName);
            foreach (SubjectXX S in aList)
            {
                sw.WriteLine(S.ToStr());
            }
            sw.Close();
        }
    }
}
