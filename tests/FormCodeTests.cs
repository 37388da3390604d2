/*
 * Opens form XML through the InfoPath stub's host program with Audit_trial1's form code, and
 * checks the XML that comes back. Loading sets field2 to TEST_TEST, and a form without field2
 * comes back equal to what went in.
 */
using System.IO;
using System.Xml.Linq;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Opens forms with Audit_trial1's code through the InfoPath stand-in's host program.
    /// </summary>
    public class FormCodeTests : Workspace
    {
        private static string Open(string formXml)
        {
            File.WriteAllText("form.xml", formXml);
            // The host's Main gets the form code assembly's path and the form file, and what it
            // writes is read as the resulting form XML.
            return RunMain(typeof(Microsoft.Office.InfoPath.XmlFormHostItem).Assembly, "", typeof(Audit_trial1.FormCode).Assembly.Location, "form.xml");
        }

        [Fact]
        public void LoadingSetsField2()
        {
            string form = Open("<my:myFields xmlns:my='urn:audit'><my:field1>a</my:field1><my:field2 /></my:myFields>");

            Assert.Contains("<my:field2>TEST_TEST</my:field2>", form);
        }

        [Fact]
        public void AFormWithoutField2OpensUnchanged()
        {
            string opened = "<my:myFields xmlns:my='urn:audit'><my:field1>a</my:field1></my:myFields>";

            // DeepEquals compares parsed trees, so only a change in content or structure fails the
            // test.
            Assert.True(XNode.DeepEquals(XDocument.Parse(opened), XDocument.Parse(Open(opened))));
        }
    }
}
