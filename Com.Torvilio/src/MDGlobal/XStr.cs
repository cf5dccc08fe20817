/*
 * Static helpers for pulling substrings, building padding strings and rewriting markers of the
 * form <<Name@Value>>. Three single-marker methods share one scan: find the first "<<", the next
 * ">>" after it, and an '@' strictly between them. GetOneDBTag and RemoveOneDBTag replace that
 * marker with Name, and ToOneHTML replaces it with an anchor whose href is Value. GetDBTagStr,
 * RemoveDBTag and ToHTML call their single-marker partner in a loop, feeding each result back in
 * until no further change or no name is found.
 */
using System;

namespace Com.Torvilio.MDGlobal
{
	public static class XStr
	{

	#region  =====================公用函数============

		public static string GetSubstr( string sstr, string skey, string send, bool removeKey )
		{
			if( sstr == null ) return null;

			int i = sstr.IndexOf( skey );
			if( i < 0 ) return null;
			
			// With removeKey false the key itself starts the result, so "a=[x]" with "[" and "]"
			// gives i=2, n=4 and result "[x".
			if( removeKey ) i += skey.Length;
			// The end marker is searched from i+1, or from i when removeKey is true, so an empty
			// value ends at once. If no end marker is found, the rest of the string is returned.
			// For example, "a=[x]" with "[" and "]" and removeKey true gives i=3, n=4, result "x".
			int n = ( i+1 <= sstr.Length ) ? sstr.IndexOf( send, removeKey ? i : i+1 ) : -1;
			if( n >= i )
				return sstr.Substring( i, n-i );
			else
				return sstr.Substring( i );
		}

		/// <summary>
		/// Builds nind spaces by repeated concatenation; zero or negative nind yields an empty
		/// string.
		/// </summary>
		public static string IndentStr( int nind )
		{
			string s = "";
			int i;
			for( i=0; i<nind; i++ )
			{
				s += " ";
			}
			return s;
		}

		public static string IndentStr( int nind, char fillChar )
		{
			string s = "";
			int i;
			for( i=0; i<nind; i++ )
			{
				s += fillChar;
			}
			return s;
		}

	#endregion

	#region  =====================数据库标签<<[varname@displaytxt]>>字符串处理函数============
		/**
		 * 获取所有<<Varname@DisplayText>>样式的数据库标签中的Varname标签列表
		 **/ 
		public static string GetDBTagStr( string sstr )
		{
			// Inputs shorter than two characters come back unchanged rather than as a tag list,
			// and null is returned when no tag is found.
			if( sstr == null ) return null;
			if( sstr.Length < 2 ) return sstr;

			string sTag = "";
			string sRetTag = null;

			string ss = sstr;
			string sout = null;

			// Each pass strips the first marker and scans the remainder, so "<<A@x>> <<B@y>>"
			// yields "A,B".
			while( ss != null  &&  ss != "" )
			{
				sout = GetOneDBTag( ss, ref sTag );
				// Scanning stops at the first "<<...>>" pair that has no '@', so markers after it
				// are not collected.
				if( sTag == null ) break;

				if( sRetTag != null ) sRetTag += ","+sTag;
				else sRetTag = sTag;

				ss = sout;
			}

			return sRetTag;
		}
		/**
		 * 分解一个<<Varname@DisplayText>>样式的数据库标签
		 * 返回把其中的<<Varname@DisplayText>>替换为Varname后的字符串
		 * 同时在sTag中返回其中的Varname
		 * 如果没有找到，则原样返回
		 **/ 
		public static string GetOneDBTag( string sstr, ref string sTag )
		{
			// Example: "Hi <<Name@Your name>> end" gives i=5, n=9, j=19, returns "Hi Name end" and
			// sets sTag to "Name".
			sTag = null;
			if( sstr == null ) return null;
			if( sstr.Length < 2 ) return sstr;

			int i = sstr.IndexOf( "<<" );
			if( i < 0 ) return sstr;
			i += 2;
			
			int j = sstr.IndexOf( ">>", i );
			if( j < 0 ) return sstr;

			// The count j-i limits the '@' search to inside the marker, so an '@' after ">>" does
			// not match.
			int n = sstr.IndexOf( '@', i, (j-i) );
			if( n < 0 ) return sstr;

			// ---起始小toto字符串-------------
			string sxx = sstr.Substring( 0, (i-2) );
			sxx += sstr.Substring( i, (n-i) );
			sxx += sstr.Substring( j+2 );

			// The returned string keeps Name untrimmed; only the sTag copy is trimmed.
			sTag = sstr.Substring( i, (n-i) ).Trim();

			return sxx;
		}


		public static string RemoveDBTag(string sstr)
		{
			if( sstr == null ) return null;
			if( sstr.Length < 2 ) return sstr;

			string ss = sstr;
			string ss1 = null;

			while( ss != null  &&  ss != "" )
			{
				ss1 = RemoveOneDBTag( ss );
				// An unchanged result means no complete marker is left, which ends the loop.
				if( ss1 == ss )	return ss1;
				ss = ss1;
			}

			return sstr;
		}

		public static string RemoveOneDBTag(string sstr)
		{
			if( sstr == null ) return null;
			if( sstr.Length < 2 ) return sstr;

			int i = sstr.IndexOf( "<<" );
			if( i < 0 ) return sstr;
			i += 2;
			
			int j = sstr.IndexOf( ">>", i );
			if( j < 0 ) return sstr;

			int n = sstr.IndexOf( '@', i, (j-i) );
			if( n < 0 ) return sstr;
			
			// ---起始小toto字符串-------------
			string sxx = sstr.Substring( 0, (i-2) );
			sxx += sstr.Substring( i, (n-i) );
			sxx += sstr.Substring( j+2 );

			return sxx;
		}
	#endregion

	#region  =====================HTML Hyperlink处理函数============

	/// <summary>
	/// 把字符串sstr中的所有<<AAAyyy@HHHH>>格式替换成为:
	///  <A HREF="HHHH">AAAyyy</A>的形式，
	///  处理后返回HTML格式字符串
	/// </summary>
	/// <param name="sstr"></param>
	/// <returns></returns>
		public static string ToHTML( string sstr )
		{
			if( sstr == null || sstr == ""  ||  sstr.Length<2 ) return sstr;

			string sHTML = "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.01 Transitional//EN\"> <html><body>";
			string ss = sstr;
			string sout = null;

			while( ss != null  &&  ss != "" )
			{
				sout = ToOneHTML( ss );
				// ToOneHTML always adds anchor text, so each pass that finds a marker changes the
				// string and the loop stops once none remain.
				if( sout == ss ) return sout;	// 如果非进展式，则退出
				ss = sout;
			}

			sHTML += "</body></html>";
			return sstr;
		}

	/// <summary>
	/// 把字符串sstr中的第一个<<AAAyyy@HHHH>>格式替换成为:
	///  <A HREF="HHHH">AAAyyy</A>的形式，
	///  处理后返回HTML格式字符串
	/// </summary>
	/// <param name="sstr"></param>
	/// <returns></returns>
		public static string ToOneHTML( string sstr )
		{
			if( sstr == null ) return null;
			if( sstr.Length < 2 ) return sstr;

			int i = sstr.IndexOf( "<<" );
			if( i < 0 ) return sstr;
			i += 2;
			
			int j = sstr.IndexOf( ">>", i );
			if( j < 0 ) return sstr;

			int n = sstr.IndexOf( '@', i, (j-i) );
			if( n < 0 ) return sstr;

			string sxx = sstr.Substring( n+1, j-n-1 );
			
			// ---起始小toto字符串-------------
			sxx = sstr.Substring( 0, (i-2) ) +
				  "<A HREF=\"" + sxx + "\">" + sstr.Substring( i, (n-i) ) + "</A>" + 
				  sstr.Substring( j+2 );

			return sxx;
		}

	/// <summary>
	///  生成 <A HREF="{0}">{1}</A>的形式，
	///  处理后返回HTML格式字符串
	/// </summary>
	/// <param name="sRef"></param>
	/// <param name="sText"></param>
	/// <returns></returns>
		public static string MakeHREF( string sRef, string sText )
		{
			// Both values are inserted exactly as passed, with no changes to quotes or angle
			// brackets.
			string sxx = "<A HREF=\"" + sRef + "\">" + sText + "</A>";

			return sxx;
		}


	#endregion
	}
}
