/*
 * Static string helpers with no shared state, most of them for text that carries markers of the
 * form <<structure tag@backup tag>>. GetOneDBTag, RemoveOneDBTag and ToOneHTML each rewrite only
 * the first complete marker, meaning one whose '@' lies between its << and >>. GetDBTagStr and
 * RemoveDBTag call them in a loop, passing each output back in until nothing changes or no tag is
 * found. SplitDBTags instead cuts the text at commas and reads each piece on its own. The other
 * members handle indenting, substrings and matching.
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
    /// 字符串处理控件
    /// </summary>
    public static class XStr{
        /// <summary>
        /// 取得sstr的子字符串，开始skey, 结束于send,removeKey=true时去掉开头的skey
        /// </summary>
        public static string GetSubstr(string sstr, string skey, string send, bool removeKey) {
            // Returns null when skey does not occur. When removeKey is false, the returned text
            // starts with skey itself.
            if(sstr == null) return null;
            int idx = sstr.IndexOf(skey);
            if(idx < 0) return null;
            if(removeKey) idx+=skey.Length;

            // The search for send starts one character past idx, or at idx when removeKey is
            // true. For example, with sstr "a=1;b", skey "a=", send ";" and removeKey true, idx
            // becomes 2, idx2 is 3, and the result is "1". If send is not found, everything from
            // idx to the end is returned.
            int idx2 = sstr.IndexOf(send, removeKey ? idx : idx+1);
            if(idx2 >= idx) return sstr.Substring(idx, idx2-idx);
            return sstr.Substring(idx);
        }

        /// <summary>
        /// Builds the string one character at a time, so IndentStr(3) gives three spaces. Zero or a
        /// negative count gives "".
        /// </summary>
        public static string IndentStr(int nind) {
            string outs = "";
            for(int i = 0; i < nind ; ++i){
                outs += " ";
            }
            return outs;
        }

        /// <summary>
        /// Same as the single-argument overload but with a chosen fill character, for example
        /// IndentStr(2, '-') gives "--".
        /// </summary>
        public static string IndentStr(int nind, char fillChar) {
            string outs = "";
            for (int i = 0; i < nind; ++i) {
                outs += fillChar;
            }
            return outs;
        }

        /// <summary>
        /// 多个TAGS按逗号分割。
        /// 函数取出 <<结构标记@备份资料标记>> 中的 结构标记
        /// </summary>
        public static string GetDBTagStr(string sstr)     {
            if(sstr == null)    {
                return null;
            } else if(sstr.Length<2)      {
                return sstr;
            }   else     {
                string tagStr = "";
                string retStr = null;
                string s1 = sstr;
                string s2 = null;
                // Each pass removes the first complete marker and appends its structure tag, so
                // "<<a@x>><<b@y>>" yields "a,b". The loop stops when GetOneDBTag reports no tag
                // through a null sTag.
                while (s1 != null && s1 != "") {
                    s2 = GetOneDBTag(s1, ref tagStr);
                    if (tagStr == null) {
                        break;
                    }
                    if (retStr != null) retStr += "," + tagStr;
                    else retStr = tagStr;
                    s1 = s2;
                }
                return retStr;
            }
        }

        public static string GetOneDBTag(string sstr, ref string sTag)     {
            // sTag is cleared first, so every early return leaves it null. GetDBTagStr relies on
            // that null to end its loop.
            sTag = null;
            if(sstr == null)    {
                return null;
            } else if(sstr.Length<2)    {
                return sstr;
            } else {
                int tagsIdx = sstr.IndexOf("<<");
                if(tagsIdx < 0)    {
                    return sstr;
                }
                tagsIdx += 2;

                int tageIdx = sstr.IndexOf(">>", tagsIdx);
                if(tageIdx < 0)   {
                    return sstr;
                }
                // The '@' is only looked for between << and >>, so an '@' outside the brackets
                // does not count, and the text comes back unchanged.
                int tDBTagIdx = sstr.IndexOf('@', tagsIdx, tageIdx-tagsIdx);
                if (tDBTagIdx < 0)  {
                    return sstr;
                }
                // For "x<<ab@cd>>y", tagsIdx is 3, tageIdx is 8 and '@' is at 5, giving "xaby"
                // with sTag "ab". The brackets and the backup part are dropped, and the structure
                // tag stays in place.
                string retStr = sstr.Substring(0, tagsIdx-2) + sstr.Substring(tagsIdx, tDBTagIdx-tagsIdx) + sstr.Substring(tageIdx+2);
                sTag = sstr.Substring(tagsIdx, tDBTagIdx - tagsIdx).Trim();
                return retStr;
            }
        }

        public static string RemoveDBTag(string sstr) {
            if (sstr == null) {
                return null;
            }
            else if (sstr.Length < 2) {
                return sstr;
            }
            else {
                string s1 = sstr;
                string s2 = null;
                // Stops as soon as a pass leaves the string unchanged, which means no complete
                // marker is left. "a<<b@c>>d<<e@f>>" becomes "abd", then "abde".
                while (!string.IsNullOrEmpty(s1)) {
                    s2 = RemoveOneDBTag(s1);
                    if(s2 == s1) return s2;
                    s1 = s2;
                }
                return sstr;
            }
        }
        /// <summary>
        /// 函数取出 <<结构标记@备份资料标记>> 中的 结构标记 部分
        /// </summary>
        public static string RemoveOneDBTag(string sstr)     {
            if (sstr == null) {
                return null;
            } else if (sstr.Length < 2) {
                return sstr;
            } else {
                int tagsIdx = sstr.IndexOf("<<");
                if (tagsIdx < 0) {
                    return sstr;
                }
                tagsIdx += 2;

                int tageIdx = sstr.IndexOf(">>", tagsIdx);
                if (tageIdx < 0) {
                    return sstr;
                }
                int tDBTagIdx = sstr.IndexOf('@', tagsIdx, tageIdx - tagsIdx);
                if (tDBTagIdx < 0) {
                    return sstr;
                }
                // Same cut as GetOneDBTag: the text before <<, the part between << and '@', and
                // the text after >> are joined, with no tag reported.
                return sstr.Substring(0, tagsIdx - 2) + sstr.Substring(tagsIdx, tDBTagIdx - tagsIdx) + sstr.Substring(tageIdx + 2);
            }
        }

        /// <summary>
        /// 将sstr中的 xxxx,<<结构标记@备份资料标记>> 转成字典
        /// </summary>
        public static Dictionary<string, string> SplitDBTags(string sstr) {
            if (string.IsNullOrEmpty(sstr)) return null;

            Dictionary<string, string> ldic = new Dictionary<string, string>();

            // Each comma-separated piece is read alone, so a marker must not contain a comma. Only
            // the first <<, >> and '@' of each piece are used.
            string[] srr = sstr.Split(',');
            string dbTag = "";
            string tagStr = "";

            for (int i = 0; i < srr.Length; ++i){
                int f1 = srr[i].IndexOf("<<");
                int f2 = srr[i].IndexOf(">>");
                if (f1 >= 0 && f2 >= 0){
                    int f3 = srr[i].IndexOf("@");
                    if(f3 >= 0){
                        // dbTag keeps the leading '@'. For "a<<b@c>>d", dbTag is "@c" and tagStr
                        // is "b" joined with "d", giving "bd". Text before << is not part of the
                        // key.
                        dbTag = srr[i].Substring(f3, f2 - f3).Trim();
                        tagStr = srr[i].Substring(f1 + 2, f3 - f1 - 2).Trim() + srr[i].Substring(f2 + 2).Trim();
                    }else{
                        // Without an '@', the whole bracket content becomes the key and the value
                        // is "".
                        tagStr = srr[i].Substring(f1 + 2, f2 - f1 - 2).Trim();
                        dbTag = "";
                    }
                }else{
                    // A piece without both brackets is stored as it is, spaces included, with an
                    // empty value.
                    tagStr = srr[i];
                    dbTag = "";
                }
                // Dictionary.Add throws ArgumentException when two pieces produce the same key.
                ldic.Add(tagStr, dbTag);
            }
            return ldic;
        }
        /// <summary>
        /// 将sstr中的 xxxx,<<结构标记@备份资料标记>> 转成HTML格式的字符串
        /// </summary>
        public static string ToHTML(string sstr) {
            if (sstr == null || sstr == "" || sstr.Length < 2) {
                return sstr;
            }

            string s0 = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\"> <html><body>";

            string s1 = sstr;
            string s2 = null;
            while (s1 != null && s1 != "") {
                s2 = ToOneHTML(s1);
                if (s2 == s1) return s2;
                s1 = s2;
            }

            s0 += "</body></html>";

            return sstr;
        }

        /// <summary>
        /// Turns the first complete marker into a link whose address is the backup part and whose
        /// text is the structure part.
        /// </summary>
        public static string ToOneHTML(string sstr) {
            if (sstr == null) {
                return null;
            } else if (sstr.Length < 2) {
                return sstr;
            } else {
                int tagsIdx = sstr.IndexOf("<<");
                if (tagsIdx < 0) {
                    return sstr;
                }
                tagsIdx += 2;

                int tageIdx = sstr.IndexOf(">>", tagsIdx);
                if (tageIdx < 0) {
                    return sstr;
                }
                int tDBTagIdx = sstr.IndexOf('@', tagsIdx, tageIdx - tagsIdx);
                if (tDBTagIdx < 0) {
                    return sstr;
                }
                // For "x<<ab@cd>>y", tDBStr is "cd" and the result is x<A HREF="cd">ab</A>y.
                // Neither part is escaped.
                string tDBStr = sstr.Substring(tDBTagIdx + 1, tageIdx - tDBTagIdx - 1);
                return sstr.Substring(0, tagsIdx - 2) + "<A HREF=\"" + tDBStr + "\">" + sstr.Substring(tagsIdx, tDBTagIdx - tagsIdx) + "</A>" + sstr.Substring(tageIdx + 2);
            }
        }

        /// <summary>
        /// 将sRef和sText转成HTML格式的字符串 sRef 是超链接网址地址，sText是在该超链接上显示的文字.
        /// string s = "<A HREF=\"myUrl\">myText</A>";
        /// </summary>
        public static string MakeHREF(string sRef, string sText)     {
            // The arguments are joined as given, with no escaping of quotes or angle brackets.
            return "<A HREF=\"" + sRef +"\">" + sText + "</A>";
        }

        public static string CharArray2String(char[] aarray)     {
            StringBuilder fwriteSb = new StringBuilder();
            // StringBuilder.Append with a null char array appends nothing, so null input gives "".
            fwriteSb.Append(aarray);
            return fwriteSb.ToString();
        }

        /// <summary>
        /// 是否匹配aWants中所有的字符串 and match
        /// </summary>
        public static bool StrAndMatch(string str, string[] aWants) {
            // Null or empty text never matches, even when every wanted string is empty.
            if (string.IsNullOrEmpty(str)) {
                return false;
            }
            // An empty want list gives false here, not true.
            if (aWants == null || aWants.Length < 1) {
                return false;
            }

            for (int i = 0; i < aWants.Length; ++i)
            {
                // Returns false at the first wanted string that is not found. For "abc" with
                // {"a","c"} the result is true, and with {"a","d"} it is false.
                if (str.IndexOf(aWants[i]) < 0) {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 是否匹配aWants中 其中任意一个和str匹配 or match
        /// </summary>
        public static bool StrOrMatch(string str, string[] aWants) {
            if (string.IsNullOrEmpty(str)) {
                return false;
            }
            if (aWants == null || aWants.Length < 1) {
                return false;
            }
            // Returns true at the first wanted string that is contained. An empty wanted string
            // matches any non-empty str.
            for (int i = 0; i < aWants.Length; ++i){
                if (str.IndexOf(aWants[i]) >= 0) {
                    return true;
                }
            }
            return false;
        }
    }
}
