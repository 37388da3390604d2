/*
 * Drives three windows through reflection: the ZenvaNex Form1, the older BrileVel Form1 and the
 * workflow associator. Each test calls a window's private handlers directly and reads its private
 * controls. Cabinets, the farm file and the scripts come from Workspace, and results are read from
 * the windows' text boxes, the Output folder and farm.xml.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using BrileVel.InfoPathFormsWSPCreator;
using Xunit;
using ZenvaNex.InfoPathFormsLib;
using Form1 = ZenvaNex.InfoPathFormsManager.Form1;

namespace Tests
{
    /// <summary>
    /// Drives the program's windows as their buttons do, where no modal box opens; needs a display (Xvfb).
    /// </summary>
    public class ProgramTests : Workspace
    {
        private static object Call(Form form, string method, params object[] arguments)
        {
            // The handler is looked up by name among non-public instance methods and invoked. A
            // void handler returns null.
            return form.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, arguments);
        }

        private static T Control<T>(Form form, string name)
        {
            // Reads a control from the window's private field of that name and casts it to the
            // requested type.
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Drops the forms on the list, checks "Few or each has its own code behind" and clicks Generate Features.
        /// </summary>
        private Form1 Generate(params string[] forms)
        {
            Form1 form = new Form1();
            // Drops full paths as FileDrop data, as the shell does on a drag.
            Call(form, "listBoxForms_DragDrop", null, new DragEventArgs(new DataObject(DataFormats.FileDrop, forms), 0, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
            Control<RadioButton>(form, "rdbOption2").Checked = true;
            Call(form, "btnGenFeatures_Click", null, EventArgs.Empty);
            return form;
        }

        [Fact]
        public void DroppedFormsAreListedByNameAndGenerated()
        {
            Form1 form = Generate(Cabinet("Audit.xsn", "manifest.xsf", "Audit.dll"), Cabinet("Expense Claim.xsn", "manifest.xsf"));

            // The list shows only file names, although full paths were dropped.
            Assert.Equal(new[] { "Audit.xsn", "Expense Claim.xsn" }, Control<ListBox>(form, "listBoxForms").Items.Cast<string>());
            string information = Control<TextBox>(form, "txtInformation").Text;
            // The information box holds the same per-form log that ProcessForms returns.
            Assert.Contains("Audit.xsn - Found code behind - Successed" + Environment.NewLine + "Expense Claim.xsn - No code behind - Successed", information);
            Assert.True(File.Exists("Output/12/TEMPLATE/FEATURES/Expense Claim/feature.xml"));
        }

        [Fact]
        public void InstallShowsWhatTheScriptPrinted()
        {
            LayScripts();
            FormsFeatureManager manager = new FormsFeatureManager();
            // Builds Forms.wsp as CreateWspTests does, so there is a solution for the install
            // button to find.
            manager.ProcessForms(new List<FormFeature> { Feature(Cabinet("Audit.xsn", "manifest.xsf"), false, "") });
            manager.RunWSPBuilder("Forms");
            Form1 form = new Form1();

            Call(form, "btnInstallSol_Click", null, EventArgs.Empty);

            // The expected text is exactly what the laid-down install script printed, with its
            // "\n" line ends.
            Assert.Equal("Solution Forms.wsp added to the farm.\n    Feature: Audit\nSolution Forms.wsp deployed.\n", Control<TextBox>(form, "txtInformation").Text);
            Assert.True(File.Exists("solutions/Forms.wsp"));
        }

        [Fact]
        public void TheDllPathOpensAgainWhenTheSingleDllOptionIsChosenAgain()
        {
            Form1 form = new Form1();
            RadioButton singleDll = Control<RadioButton>(form, "rdbOption1");
            singleDll.Checked = true;
            // Choosing the third option disables the options group.
            Control<RadioButton>(form, "rdbOption3").Checked = true;
            Assert.False(Control<GroupBox>(form, "grpOptions").Enabled);

            // Choosing the single-dll option again must enable the dll path and its button again.
            singleDll.Checked = true;

            Assert.True(Control<TextBox>(form, "txtDLLPath").Enabled);
            Assert.True(Control<Button>(form, "btnSelectDLL").Enabled);
        }

        [Fact]
        public void ActivationAddsTheFeaturesOfTheLastGenerateToTheSite()
        {
            Form1 form = Generate(Cabinet("Audit.xsn", "manifest.xsf"), Cabinet("Expense.xsn", "manifest.xsf"));
            // A second click generates the same forms again, so the activation must use only the
            // features of this last run.
            Call(form, "btnGenFeatures_Click", null, EventArgs.Empty);
            // The site URL is set in the field directly instead of through a dialog, so no modal
            // box opens.
            form.GetType().GetField("activationSiteUrl", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, SiteUrl);

            Call(form, "StartActivationProcess");

            XElement site = XDocument.Load("farm.xml").Root.Element("Site");
            // The site's Feature elements must match the ids now in each feature.xml, in the order
            // Audit, Expense.
            Assert.Equal(new[] { "Audit", "Expense" }.Select(title => XDocument.Load("Output/12/TEMPLATE/FEATURES/" + title + "/feature.xml").Root.Attribute("Id").Value),
                site.Elements("Feature").Select(feature => feature.Attribute("Id").Value));
        }

        [Fact]
        public void TheOlderWindowKeepsOnlyTheFeaturesOfTheLastGenerate()
        {
            BrileVel.InfoPathFormsWSPCreator.Form1 older = new BrileVel.InfoPathFormsWSPCreator.Form1();
            // The string array is wrapped in an object array so it reaches the method as its
            // single argument, not as spread arguments.
            Call(older, "LoadMasterListOfForms", new object[] { new[] { Cabinet("Audit.xsn", "manifest.xsf") } });
            Control<RadioButton>(older, "rdbOption2").Checked = true;

            Call(older, "btnGenFeatures_Click", null, EventArgs.Empty);
            Call(older, "btnGenFeatures_Click", null, EventArgs.Empty);

            // After two clicks the list holds one feature, so each click replaces the list instead
            // of adding to it.
            Assert.Single(Control<List<FormFeature>>(older, "formFeatureList"));
        }

        [Fact]
        public void TheAssociatorAddsAndRemovesOnTheCheckedContentTypes()
        {
            InfoPathFormsWorkflowAssociator associator = new InfoPathFormsWorkflowAssociator();
            CheckedListBox contentTypes = Control<CheckedListBox>(associator, "clbContentTypes");
            Control<TextBox>(associator, "txtSiteURL").Text = SiteUrl;
            Call(associator, "btnLoad_Click", null, EventArgs.Empty);
            // Load lists each content type as "Group - Name", followed by
            // "[association(template)]" when it has one.
            Assert.Contains("Documents - Form [Review(Approval)]", contentTypes.Items.Cast<string>());

            contentTypes.SetItemChecked(contentTypes.Items.IndexOf("InfoPath - Audit"), true);
            Control<ComboBox>(associator, "cmbWorkflowTemplates").SelectedItem = "Feedback";
            Control<TextBox>(associator, "txtAssociationName").Text = "Audit Review";
            Call(associator, "btnAdd_Click", null, EventArgs.Empty);
            Assert.Contains("InfoPath - Audit [Audit Review(Feedback)]", contentTypes.Items.Cast<string>());

            // After Add, Audit's item carries its association in its text, so it is found by that
            // text and checked.
            contentTypes.SetItemChecked(contentTypes.Items.IndexOf("InfoPath - Audit [Audit Review(Feedback)]"), true);
            Call(associator, "btnRemove_Click", null, EventArgs.Empty);
            // Remove brings Audit's item back to its bare text.
            Assert.Contains("InfoPath - Audit", contentTypes.Items.Cast<string>());
        }

        [Fact]
        public void HelpOpensHelpTxtFromTheCurrentFolder()
        {
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help.txt"), "Help.txt");
            File.WriteAllText("xdg-open", "#!/bin/sh\ncp \"$1\" copy.txt && mv copy.txt opened.txt\n");
            Run("chmod", "+x xdg-open");
            string path = Environment.GetEnvironmentVariable("PATH");
            // The test folder goes first on PATH so this xdg-open is found before any other, and
            // PATH is restored in finally.
            Environment.SetEnvironmentVariable("PATH", Folder + ":" + path);
            try
            {
                Form1 form = new Form1();
                LinkLabel help = Control<LinkLabel>(form, "linkLabel2");
                Call(form, "linkLabel2_LinkClicked", help, new LinkLabelLinkClickedEventArgs(help.Links[0]));
                // The file is opened by a separate process, so the test waits for it, up to 50 ×
                // 100 ms = 5 s.
                for (int i = 0; i < 50 && !File.Exists("opened.txt"); i++)
                    Thread.Sleep(100);
            }
            finally
            {
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // The opened file must be the Help.txt copied into the current folder.
            Assert.StartsWith("Share InfoPath Forms", File.ReadAllText("opened.txt"));
        }
    }
}
