/*
 * Writes a subsection list and its part trees as indented plain text, as HTML paragraphs with
 * links, and as tagged text. Each method writes this node, then its parts two places deeper, then
 * the next sibling at the same depth. Output stops at a node whose IDX is zero or less, and that
 * node's later siblings are skipped too.
 */
using System.Data.SqlClient;

namespace Com.Torvilio.Acupuncture {
	public partial class ACAcuCureTypeSubSection {
		/// <summary>
		/// nind is the number of leading spaces, and iopt above zero adds the bookkeeping lines.
		/// Siblings are separated by an empty line.
		/// </summary>
		public string ToString(int nind, int iopt) {
			string s = "";
			if (IDX <= 0) return s;
			string s1 = "";
			for (int i=0; i<nind; i++) s1 += " ";
			s = s + s1 + "*IDX: " + IDX.ToString() + "\r\n";
			if (iopt > 0) {
				s = s + s1 + "XSource_IDX: " + XSource_IDX.ToString() + "\r\n";
				s = s + s1 + "XParent_IDX: " + XParent_IDX.ToString() + "\r\n";
				s = s + s1 + "XParent_TBL: " + XParent_TBL + "\r\n";
				s = s + s1 + "XParent_OBJ: " + XParent_OBJ + "\r\n";
				if (XCreateTime != null) s = s + s1 + "XCreateTime: " + XCreateTime.ToString() + "\r\n";
				if (XTime != null) s = s + s1 + "XTime: " + XTime.ToString() + "\r\n";
				if (XOwner != null) s = s + s1 + "XOwner: " + XOwner + "\r\n";
				s = s + s1 + "XReadPrvg: " + XReadPrvg.ToString() + "\r\n";
				s = s + s1 + "XWritePrvg: " + XWritePrvg.ToString() + "\r\n";
				s = s + s1 + "XCurrent: " + XCurrent.ToString() + "\r\n";
				s = s + s1 + "XStatus: " + XStatus.ToString() + "\r\n";
			}
			s = s + s1 + "CureTypeSubSection: " + CureTypeSubSection + "\r\n";
			s = s + s1 + "CureTypeSubSectionName: " + CureTypeSubSectionName + "\r\n";
			s = s + s1 + "CureTypeSubSectionContent: " + CureTypeSubSectionContent + "\r\n";
			s = s + s1 + "CureTypeSubSectionPictureFile: " + CureTypeSubSectionPictureFile + "\r\n";
			s = s + s1 + "CureTypeSubSectionVideoFile: " + CureTypeSubSectionVideoFile + "\r\n";
			if (aAcuCureTypePart != null) {
				s = s + s1 + "AcuCureTypePart:\r\n";
				// The same iopt is passed down, so parts show the bookkeeping lines exactly when
				// this node does.
				s += aAcuCureTypePart.ToString(nind + 2, iopt);
			}
			if (next != null) s = s + "\r\n" + next.ToString(nind, iopt);
			return s;
		}
		/// <summary>
		/// Uses &amp;nbsp; for indenting because HTML collapses ordinary spaces. Each value goes
		/// through HtmlEncode before it is placed in a paragraph.
		/// </summary>
		public string ToHTML(int nind) {
			string s = "";
			if (IDX <= 0) return s;
			string s1 = "";
			for (int i=0; i<nind; i++) s1 += "&nbsp;";
			// The link target is "ACAcuCureTypeSubSection:" followed by IDX. For example, IDX 5
			// gives href "ACAcuCureTypeSubSection:5" with text "5".
			s = s + "<P class=\"MsoNormal\"><span>" + s1 + "<b>*AcuCureTypeSubSection: </b></span><a href=\"ACAcuCureTypeSubSection:" + IDX.ToString() + "\">" + IDX.ToString() + "</a></P>";
			s = s + "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>CureTypeSubSection: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeSubSection) + "</span></P>";
			s = s + "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>CureTypeSubSectionName: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeSubSectionName) + "</span></P>";
			s = s + "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>CureTypeSubSectionContent: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeSubSectionContent) + "</span></P>";
			s = s + "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>CureTypeSubSectionPictureFile: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeSubSectionPictureFile) + "</span></P>";
			s = s + "<P class=\"MsoNormal\"><span>" + s1 + "&nbsp;&nbsp;<b>CureTypeSubSectionVideoFile: </b>" + System.Net.WebUtility.HtmlEncode(CureTypeSubSectionVideoFile) + "</span></P>";
			if (aAcuCureTypePart != null) {
				s += aAcuCureTypePart.ToHTML(nind + 2);
			}
			if (next != null) s += next.ToHTML(nind);
			return s;
		}
		public string ToTagString(int nind) {
			string s = "";
			if (IDX <= 0) return s;
			string s1 = "";
			for (int i=0; i<nind; i++) s1 += " ";
			// The tag has the form <<IDX@ACAcuCureTypeSubSection:IDX>>. For example, IDX 5 gives
			// "*AcuCureTypeSubSection:<<5@ACAcuCureTypeSubSection:5>>".
			s = s + s1 + "*AcuCureTypeSubSection:<<" + IDX.ToString() + "@ACAcuCureTypeSubSection:" + IDX.ToString() + ">>\r\n";
			s = s + s1 + "  CureTypeSubSection: " + CureTypeSubSection + "\r\n";
			s = s + s1 + "  CureTypeSubSectionName: " + CureTypeSubSectionName + "\r\n";
			s = s + s1 + "  CureTypeSubSectionContent: " + CureTypeSubSectionContent + "\r\n";
			s = s + s1 + "  CureTypeSubSectionPictureFile: " + CureTypeSubSectionPictureFile + "\r\n";
			s = s + s1 + "  CureTypeSubSectionVideoFile: " + CureTypeSubSectionVideoFile + "\r\n";
			if (aAcuCureTypePart != null) {
				s += aAcuCureTypePart.ToTagString(nind + 2);
			}
			if (next != null) s += next.ToTagString(nind);
			return s;
		}
	}
}
