/*
 * Checks RunWSPBuilder, which packs the feature folders made by ProcessForms into
 * Output/<name>.wsp using the builder scripts laid into the current folder. A name holding an
 * ampersand is refused before anything is run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;
using ZenvaNex.InfoPathFormsLib;

namespace Tests
{
    public class CreateWspTests : Workspace
    {
        [Fact]
        public void TheBuilderPacksEveryFeatureIntoTheNamedWsp()
        {
            // The builder scripts have to be in the current folder before RunWSPBuilder is called.
            LayScripts();
            FormsFeatureManager manager = new FormsFeatureManager();
            manager.ProcessForms(new List<FormFeature> { Feature(Cabinet("Audit.xsn", "manifest.xsf"), false, ""), Feature(Cabinet("Expense Claim.xsn", "view1.xsl"), false, "") });

            manager.RunWSPBuilder("Forms");

            Assert.Equal(new[] { "Forms.wsp", "solutionid.txt" }, Directory.GetFiles("Output").Select(Path.GetFileName).OrderBy(name => name));
            // cabextract lists the .wsp as a cabinet: manifest.xml at its root and each
            // feature.xml under its feature's title.
            string listing = Run("cabextract", "-l Output/Forms.wsp");
            Assert.Contains("| manifest.xml", listing);
            Assert.Contains("| Audit/feature.xml", listing);
            Assert.Contains("| Expense Claim/feature.xml", listing);
        }

        [Fact]
        public void ANameWithAnAmpersandIsRefusedBeforeAnythingRuns()
        {
            Directory.CreateDirectory("Output");
            // An earlier Output.wsp is laid down so the test can show that the refused name
            // touched nothing in Output.
            File.WriteAllText("Output/Output.wsp", "earlier");

            Assert.Throws<ArgumentException>(() => new FormsFeatureManager().RunWSPBuilder("Forms&Co"));

            Assert.True(File.Exists("Output/Output.wsp"));
        }
    }
}
