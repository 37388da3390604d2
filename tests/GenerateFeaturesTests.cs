using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;
using ZenvaNex.InfoPathFormsLib;

namespace Tests
{
    public class GenerateFeaturesTests : Workspace
    {
        /// <summary>
        /// Paths are taken under the test's own folder, where the managers write Output.
        /// </summary>
        private string FeatureFile(string title, string fileName)
        {
            return File.ReadAllText(Path.Combine(Folder, "Output/12/TEMPLATE/FEATURES", title, fileName));
        }

        /// <summary>
        /// The same form for the older library, InfoPathFormsWSPLib.
        /// </summary>
        private static BrileVel.InfoPathFormsWSPLib.FormFeature OlderFeature(string formPath, bool hasCodeBehind)
        {
            // The title and feature id are copied, so the older library writes into the same
            // feature folder as the newer one.
            FormFeature feature = Feature(formPath, hasCodeBehind, "");
            return new BrileVel.InfoPathFormsWSPLib.FormFeature { FormPath = feature.FormPath, HasCodeBehind = hasCodeBehind, DllPath = "", Title = feature.Title, FeatureID = feature.FeatureID };
        }

        [Fact]
        public void FormWithGivenDllGetsAFeatureFolderNamingBoth()
        {
            File.WriteAllText("Common.dll", "code");
            // The title is the text before the first dot, so "Leave.Request.xsn" gives the folder
            // Leave, while the form keeps its full file name inside it.
            FormFeature feature = Feature(Cabinet("Leave.Request.xsn", "manifest.xsf"), true, Path.Combine(Folder, "Common.dll"));

            string log = new FormsFeatureManager().ProcessForms(new List<FormFeature> { feature });

            Assert.Equal("Leave.Request.xsn - Found code behind - Successed" + Environment.NewLine, log);
            Assert.Equal("code", FeatureFile("Leave", "Common.dll"));
            Assert.True(File.Exists(Path.Combine(Folder, "Output/12/TEMPLATE/FEATURES/Leave/Leave.Request.xsn")));
            Assert.Contains("<File Url='Leave.Request.xsn' Name='Leave.Request.xsn' Type='GhostableInLibrary'/>", FeatureFile("Leave", "elements.xml"));
            string featureXml = FeatureFile("Leave", "feature.xml");
            Assert.Contains("Id='" + feature.FeatureID + "' Title='Leave'", featureXml);
            Assert.Contains("<ElementFile Location='Leave.Request.xsn'/> <ElementFile Location='Common.dll' />", featureXml);
            // A dll that was given is copied into the folder, and DllPath is left as given.
            Assert.Equal(Path.Combine(Folder, "Common.dll"), feature.DllPath);
        }

        [Fact]
        public void CodeBehindIsTakenFromTheCabinetOrDropped()
        {
            // Cabinet writes each file's own name as its content, so a copied Audit.dll reads
            // "Audit.dll".
            FormFeature audit = Feature(Cabinet("Audit.xsn", "manifest.xsf", "Audit.dll"), true, "");
            FormFeature expense = Feature(Cabinet("Expense.xsn", "view1.xsl"), true, "");

            string log = new FormsFeatureManager().ProcessForms(new List<FormFeature> { audit, expense });

            Assert.Equal("Audit.xsn - Found code behind - Successed" + Environment.NewLine
                + "Expense.xsn - No code behind - Successed" + Environment.NewLine, log);
            Assert.Equal("Audit.dll", FeatureFile("Audit", "Audit.dll"));
            Assert.Contains("<ElementFile Location='Audit.dll' />", FeatureFile("Audit", "feature.xml"));
            // Asking for code behind on a cabinet that holds no dll sets HasCodeBehind back to
            // false, and no dll goes into feature.xml.
            Assert.False(expense.HasCodeBehind);
            Assert.DoesNotContain(".dll", FeatureFile("Expense", "feature.xml"));
            // Extraction leaves no UnCabbed folder and no .cab copy behind in the current folder.
            Assert.False(Directory.Exists("UnCabbed"));
            Assert.False(File.Exists("Audit.cab"));
        }

        [Fact]
        public void ASecondGenerateLooksTheDllUpInTheCabinetAgain()
        {
            List<FormFeature> formFeatureList = new List<FormFeature> { Feature(Cabinet("Leave.Request.xsn", "manifest.xsf", "LeaveCode.dll"), true, "") };
            // After packing, the dll exists only inside the cabinet, so each run must take it from
            // there.
            File.Delete("LeaveCode.dll");

            // Both runs must find the dll, so the second run cannot rely on anything the first one
            // left behind.
            foreach (int run in new int[] { 1, 2 })
                Assert.Equal("Leave.Request.xsn - Found code behind - Successed" + Environment.NewLine, new FormsFeatureManager().ProcessForms(formFeatureList));

            Assert.Contains("<ElementFile Location='LeaveCode.dll' />", FeatureFile("Leave", "feature.xml"));
            Assert.Equal("LeaveCode.dll", FeatureFile("Leave", "LeaveCode.dll"));
        }

        [Fact]
        public void AnUpperCaseTemplateInTheCurrentFolderIsExtractedFromACopy()
        {
            string form = Cabinet("AUDIT.XSN", "manifest.xsf", "Audit.dll");

            // The three managers run in turn on the same upper-case file in the current folder,
            // and each one must leave the form in place for the next.
            Assert.Equal("AUDIT.XSN - Found code behind - Successed" + Environment.NewLine, new FormsFeatureManager().ProcessForm(Feature(form, true, "")));
            Assert.True(File.Exists(form));
            Assert.Contains("Found code behind", new BrileVel.InfoPathFormsLib.FormsFeatureManager().ProcessForm(Feature(form, true, "")));
            Assert.True(File.Exists(form));
            Assert.Contains("Found code behind", new BrileVel.InfoPathFormsWSPLib.FormsFeatureManager().ProcessForm(OlderFeature(form, true)));
            Assert.True(File.Exists(form));
        }

        [Fact]
        public void AnApostropheAndAnAmpersandInTheNameGiveWellFormedXml()
        {
            string form = Cabinet("Manager's R&D.xsn", "manifest.xsf");

            new FormsFeatureManager().ProcessForm(Feature(form, false, ""));
            // An apostrophe and an ampersand in the name must be escaped in the generated XML
            // attributes. For the newer library, the Url and Title values read back unchanged.
            Assert.Equal("Manager's R&D.xsn", XDocument.Parse(FeatureFile("Manager's R&D", "elements.xml")).Descendants().Last().Attribute("Url").Value);
            Assert.Equal("Manager's R&D", XDocument.Parse(FeatureFile("Manager's R&D", "feature.xml")).Root.Attribute("Title").Value);
            new BrileVel.InfoPathFormsLib.FormsFeatureManager().ProcessForm(Feature(form, false, ""));
            // For the older libraries the test checks that elements.xml parses and that the title
            // reads back unchanged.
            XDocument.Parse(FeatureFile("Manager's R&D", "elements.xml"));
            Assert.Equal("Manager's R&D", XDocument.Parse(FeatureFile("Manager's R&D", "feature.xml")).Root.Attribute("Title").Value);
            new BrileVel.InfoPathFormsWSPLib.FormsFeatureManager().ProcessForm(OlderFeature(form, false));
            XDocument.Parse(FeatureFile("Manager's R&D", "elements.xml"));
            Assert.Equal("Manager's R&D", XDocument.Parse(FeatureFile("Manager's R&D", "feature.xml")).Root.Attribute("Title").Value);
        }

        [Fact]
        public void AFormThatCannotBeReadIsLoggedAsFailedAndRethrown()
        {
            File.WriteAllText("Broken.xsn", "not a cabinet");
            FormsFeatureManager manager = new FormsFeatureManager();

            // Gone.xsn does not exist and Broken.xsn is not a cabinet, so both calls throw.
            Exception missing = Assert.Throws<Exception>(() => manager.ProcessForm(Feature(Path.Combine(Folder, "Gone.xsn"), false, "")));
            Assert.Throws<Exception>(() => manager.ProcessForm(Feature(Path.Combine(Folder, "Broken.xsn"), true, "")));

            Assert.Contains("Gone.xsn", missing.Message);
            // The manager keeps its log across calls. A ProcessForms call with an empty list
            // returns the two failures recorded before it, "Gone.xsn - Failed" and then
            // "Broken.xsn - Failed", with no line break after either.
            Assert.Equal("Gone.xsn - FailedBroken.xsn - Failed", manager.ProcessForms(new List<FormFeature>()));
        }
    }
}
