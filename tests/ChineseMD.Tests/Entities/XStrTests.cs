/*
 * Tests the XStr helpers that strip or list "<<name@…>>" tags and that cut substrings. It also
 * tests how entity records render themselves as indented text and as XML. The XML checks parse the
 * output with XElement, so every value must be escaped well enough to round-trip. The last checks
 * confirm that numbers are quoted and that a user's password and answer stay out of the XML.
 */
using Com.Torvilio.Drug;
using Com.Torvilio.MDGlobal;
using Xunit;

namespace ChineseMD.Tests.Entities
{
    public class XStrTests
    {
        [Fact]
        public void RemoveDBTagKeepsEachTagsNameAndLeavesOthersAlone()
        {
            // Each tag is replaced by the text before its '@', and the text between the tags is
            // kept.
            Assert.Equal("Ginseng and Licorice", XStr.RemoveDBTag("<<Ginseng@Dx:3>> and <<Licorice@Dx:9>>"));
            // A tag without '@' or without ">>" stops the rewriting there.
            Assert.Equal("a <<b>> <<c@Dx:1>>", XStr.RemoveDBTag("a <<b>> <<c@Dx:1>>"));
            // A tag with no closing ">>" is left as it stands.
            Assert.Equal("x <<y@Dx:1", XStr.RemoveDBTag("x <<y@Dx:1"));
        }

        [Fact]
        public void GetDBTagStrListsTheTagNames()
        {
            // Names are joined with commas and trimmed, so "<< Licorice @" gives "Licorice". Text
            // with no tags gives null, not an empty string.
            Assert.Equal("Ginseng,Licorice", XStr.GetDBTagStr("<<Ginseng@Dx:3>> and << Licorice @Dx:9>>"));
            Assert.Null(XStr.GetDBTagStr("no tags"));
        }

        [Fact]
        public void GetSubstrCutsBetweenKeyAndEnd()
        {
            // The last argument decides whether the key is included. The end marker is never
            // included, and a missing end marker cuts to the end of the string.
            Assert.Equal("x", XStr.GetSubstr("a=[x]", "[", "]", true));
            Assert.Equal("[x", XStr.GetSubstr("a=[x]", "[", "]", false));
            Assert.Equal("xyz", XStr.GetSubstr("a=[xyz", "[", "]", true));
            // A missing key gives null, while a key directly followed by the end marker gives "".
            Assert.Null(XStr.GetSubstr("a=x", "[", "]", true));
            Assert.Equal("", XStr.GetSubstr("a=;b", "a=", ";", true));
        }

        [Fact]
        public void EntityRendersItsFieldsAsText()
        {
            var rec = new DGDgSeCharacter { IDX = 5, SeCharacter_From = "Book", SeCharacter_Value = "Sweet" };
            rec.next = new DGDgSeCharacter { IDX = 6, SeCharacter_From = "Note", SeCharacter_Value = "Warm" };

            // Two spaces of indent come before each "Field: value" line, and IDX is marked with
            // '*'. The record linked through next follows after a blank line. Lines end with CRLF.
            string text = rec.ToString(2, 0);

            Assert.Equal("  *IDX: 5\r\n  SeCharacter_From: Book\r\n  SeCharacter_Value: Sweet\r\n\r\n"
                       + "  *IDX: 6\r\n  SeCharacter_From: Note\r\n  SeCharacter_Value: Warm\r\n", text);
            // A second argument of 1 adds an XCurrent line, yet a default record renders as ""
            // with the same arguments.
            Assert.Contains("  XCurrent: 1\r\n", rec.ToString(2, 1));
            Assert.Equal("", new DGDgSeCharacter().ToString(2, 1));
        }

        [Fact]
        public void EntityXmlKeepsQuotesAndAmpersandsInValues()
        {
            var rec = new DGDgSeCharacter { IDX = 5, SeCharacter_From = "Li's Book", SeCharacter_Value = "Sweet & <warm>" };

            // With the name "List", the record sits in a DGDgSeCharacter element whose
            // DGDgSeCharactertop child holds the fields as attributes.
            var top = System.Xml.Linq.XElement.Parse(rec.ToXML(0, "List", 0)).Element("DGDgSeCharacter").Element("DGDgSeCharactertop");

            Assert.Equal("Li's Book", (string)top.Attribute("SeCharacter_From"));
            Assert.Equal("Sweet & <warm>", (string)top.Attribute("SeCharacter_Value"));

            // Number values are quoted too.
            var patient = new Com.Torvilio.Patient.MDPatient { ID = 7, Name = "Li", Age = 30 };
            // With an empty name, the top element sits directly under the root.
            var ptop = System.Xml.Linq.XElement.Parse(patient.ToXML(0, "", 0)).Element("MDPatienttop");
            Assert.Equal(("7", "30"), ((string)ptop.Attribute("ID"), (string)ptop.Attribute("Age")));

            // A user's XML keeps the question but not the password or its answer.
            var user = new Com.Torvilio.User.MDUser { UserID = "doc", Password = "pw1", PasswordQuestion = "Pet?", PasswordAnswer = "cat" };
            string xml = user.ToXML(0, "", 0);
            // The question is checked as a single-quoted attribute, so the XML uses single quotes
            // around attribute values.
            Assert.Contains("PasswordQuestion='Pet?'", xml);
            Assert.DoesNotContain("pw1", xml);
            Assert.DoesNotContain("cat", xml);
        }
    }
}
