/*
 * Lets a user pick published InfoPath form templates (.xsn), turn them into features, package them
 * into a WSP, run an install script and activate the features on a site collection.
 * masterListForms holds the full paths, and the list box shows their file names in the same order,
 * so a list box index is also an index into masterListForms. Generate Features builds
 * formFeatureList from that list and the common-settings options, and both the features worker and
 * activation read it. Each long step starts a background thread, waits for it with Join, and
 * passes data through fields such as infoMessage, wspName and activationSiteUrl.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Environment = System.Environment;
using System.Diagnostics;
using ZenvaNex.InfoPathFormsLib;
using System.IO;
using BrileVel.InfoPathFormsWSPCreator;

namespace ZenvaNex.InfoPathFormsManager
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Full paths of the chosen .xsn files. Each selection or drop replaces the whole list.
        /// </summary>
        List<string> masterListForms = new List<string>();
        /// <summary>
        /// One FormFeature per form from the last Generate Features run. It is empty until that
        /// run, so Activate adds no features before then.
        /// </summary>
        List<FormFeature> formFeatureList = new List<FormFeature>();
        /// <summary>
        /// Result text that the features worker writes and the UI thread reads after Join returns.
        /// </summary>
        string infoMessage = string.Empty;
        string wspName = "";
        string activationSiteUrl = "";

        public Form1()
        {
            InitializeComponent();
            // The DLL path and its button stay locked until the single-DLL option is checked.
            grpOptions.Enabled = false;
            btnFormSpecificSettings.Enabled = false;
            // The link covers the whole "Help" text and carries Help.txt as its LinkData, which
            // OpenLink passes to the shell.
            linkLabel2.Links.Add(0, linkLabel2.Text.Length, "Help.txt");
        }

        private void btnSelectForms_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FilterIndex = 2;
            ofd.Filter = "InfoPath Forms (*.xsn)|*.xsn";
            ofd.RestoreDirectory = true;
            ofd.Multiselect = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The new selection replaces any earlier list instead of adding to it.
                    LoadMasterListOfForms(ofd.FileNames);
                    UpdateListItems();

                    FileInfo file = new FileInfo(ofd.FileName);
                    if (file == null || !(file.FullName.EndsWith(".xsn")))
                    {
                        MessageBox.Show("Please pick a proper form template file.");
                        return;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Rebuilds the list box from masterListForms, showing file names only; for example,
        /// C:\Forms\Leave.xsn shows as Leave.xsn. Because the order stays the same, RemoveForm can
        /// use the selected index directly.
        /// </summary>
        private void UpdateListItems()
        {
            listBoxForms.Items.Clear();
            foreach (string item in masterListForms)
            {
                listBoxForms.Items.Add(Path.GetFileName(item));
            }
        }

        private void LoadMasterListOfForms(string[] formsList)
        {
            masterListForms.Clear();
            for (int i = 0; i < formsList.Length; i++)
            {
                masterListForms.Add(formsList[i]);
            }
        }

        private void RemoveForm()
        {
            // With nothing selected, SelectedIndex is -1, so nothing is removed but the list is
            // still redrawn.
            if (listBoxForms.SelectedIndex >= 0)
                masterListForms.RemoveAt(listBoxForms.SelectedIndex);
            UpdateListItems();
        }

        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            RemoveForm();
        }

        private void rdbOption1_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on unchecking too: the Options group is open only while this
            // option is checked, and the DLL path that "None has code behind" closed opens again.
            grpOptions.Enabled = rdbOption1.Checked;
            txtDLLPath.Enabled = true;
            btnSelectDLL.Enabled = true;
        }

        private void rdbOption2_CheckedChanged(object sender, EventArgs e)
        {
            // Each form is checked for its own code behind, so no common DLL is needed. Any path
            // left in the text box is ignored, because only option 1 copies it into the features.
            grpOptions.Enabled = false;
        }

        private void rdbOption11_CheckedChanged(object sender, EventArgs e)
        {
            txtDLLPath.Enabled = true;
            btnSelectDLL.Enabled = true;
        }

        private void rdbOption12_CheckedChanged(object sender, EventArgs e)
        {
            txtDLLPath.Clear();
            txtDLLPath.Enabled = false;
            btnSelectDLL.Enabled = false;
        }

        private void rdbOption3_CheckedChanged(object sender, EventArgs e)
        {
            // No form has code behind, so any DLL path is cleared and the DLL controls are locked.
            txtDLLPath.Clear();
            txtDLLPath.Enabled = false;
            btnSelectDLL.Enabled = false;
        }

        private void btnSelectDLL_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.FilterIndex = 2;
            ofd.Filter = "DLL (*.dll)|*.dll";
            ofd.RestoreDirectory = true;
            ofd.Multiselect = false;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // Only the full path is kept here; the DLL itself is not opened or checked.
                    FileInfo file = new FileInfo(ofd.FileName);
                    txtDLLPath.Text = file.FullName;
                }
                catch (Exception)
                {
                }
            }
        }

        private void btnGenFeatures_Click(object sender, EventArgs e)
        {
            // The checks run in order: forms first, then an option, then the DLL path, which is
            // only needed for option 1. The first failing check shows its message and stops.
            if (masterListForms.Count == 0)
            {
                MessageBox.Show("Please select the published infopath foms");
                return;
            }
            if (!rdbOption1.Checked && !rdbOption2.Checked && !rdbOption3.Checked)
            {
                MessageBox.Show("Please select one of the options in the common settigns group");
                return;
            }
            if (rdbOption1.Checked && string.IsNullOrEmpty(txtDLLPath.Text))
            {
                MessageBox.Show("Please select the DLL file common to all the forms");
                return;
            }

            //Create list of feature object; the features of an earlier run are dropped
            formFeatureList.Clear();
            FormFeature feature = null;
            // Option 1 means code behind in one shared DLL, option 2 means code behind with no
            // DllPath, and option 3 means no code behind at all.
            bool hasSingleDLL = rdbOption1.Checked;
            bool hasCodeBehind = rdbOption2.Checked || rdbOption1.Checked;
            foreach (string form in masterListForms) //rdbOption1.Checked always has code behind
            {
                feature = new FormFeature();
                feature.FormPath = form;
                feature.HasCodeBehind = hasCodeBehind;
                feature.DllPath = hasSingleDLL ? txtDLLPath.Text.Trim() : "";
                // The title is the file name up to its first dot; for example, Expense.v2.xsn
                // gives Expense.
                feature.Title = new FileInfo(feature.FormPath).Name;
                feature.Title = feature.Title.Substring(0, feature.Title.IndexOf("."));
                // A new ID is made on every run, and activation later looks features up by these
                // IDs. So only the features of the last run can be activated from here.
                feature.FeatureID = Guid.NewGuid();

                formFeatureList.Add(feature);
            }

            ThreadStart tStart = new ThreadStart(StartProcessing); //Use separate thread to keep UI response
            txtInformation.Text = "Processing.....";
            txtInformation.Update();
            Application.DoEvents();
            Thread thdTas = new Thread(tStart);
            thdTas.IsBackground = true;

            thdTas.Start();
            // Join blocks this handler until the worker finishes, so infoMessage is complete when
            // it is read below.
            thdTas.Join();
            txtInformation.Text = infoMessage + Environment.NewLine + Environment.NewLine;
            // The reported folder is built from the current working directory, not from the
            // executable's folder.
            txtInformation.Text = txtInformation.Text + "Processing completed." + Environment.NewLine + "Feature folders are created at: " + Environment.CurrentDirectory + @"\Output\12\TEMPLATE\FEATURES\";
        }

        private void StartProcessing()
        {
            FormsFeatureManager manager = new FormsFeatureManager();
            infoMessage = manager.ProcessForms(formFeatureList);
        }

        private void btnGenWSP_Click(object sender, EventArgs e)
        {
            SelectWSPName wspForm = new SelectWSPName();
            // ShowDialog returns only when the name dialog closes. An empty WspName means nothing
            // is built.
            wspForm.ShowDialog();

            if (wspForm.WspName.Length > 0)
            {
                wspName = wspForm.WspName;
                txtInformation.Text = "Started building the WSP...";
                txtInformation.Update();
                Application.DoEvents();
                ThreadStart wspStart = new ThreadStart(StartWSPProcessing); //Use separate thread to keep UI response
                Thread wspThread = new Thread(wspStart);
                wspThread.IsBackground = true;

                wspThread.Start();
                // The handler waits here until the WSP build ends, so the completion text is
                // written only afterwards.
                wspThread.Join();
                txtInformation.Text = "WSP creation completed." + Environment.NewLine + "WSP located at: " + Environment.CurrentDirectory + @"\Output";
            }
        }

        /// <summary>
        /// Runs on the worker thread and reads wspName, which the click handler set before starting
        /// it.
        /// </summary>
        private void StartWSPProcessing()
        {
            FormsFeatureManager manager = new FormsFeatureManager();
            manager.RunWSPBuilder(wspName);
        }

        private void btnInstallSol_Click(object sender, EventArgs e)
        {
            txtInformation.Text = "Installing the WSP...";
            txtInformation.Update();
            Application.DoEvents();
            Process installProcess = new Process();
            installProcess.EnableRaisingEvents = false;
            installProcess.StartInfo.FileName = @"InstallWSP.bat";
            installProcess.StartInfo.UseShellExecute = false;
            installProcess.StartInfo.CreateNoWindow = true;
            installProcess.StartInfo.RedirectStandardOutput = true;
            installProcess.Start();
            // Standard output is read to the end before WaitForExit, so a long output cannot fill
            // the pipe and leave both processes waiting on each other.
            txtInformation.Text = installProcess.StandardOutput.ReadToEnd();
            installProcess.WaitForExit();
            installProcess.Close();
        }

        private void btnActivateFeature_Click(object sender, EventArgs e)
        {
            SelectSiteCollectionForm popup = new SelectSiteCollectionForm();
            popup.ShowDialog();

            // A cancelled dialog or an empty site URL stops here, before any thread starts.
            if (string.IsNullOrEmpty(popup.SiteCollectionURL))
                return;

            activationSiteUrl = popup.SiteCollectionURL;
            txtInformation.Text = "Started activation process...";
            txtInformation.Update();
            Application.DoEvents();
            //Invoke the activation process in a seperate thread to avoid UI freezing
            ThreadStart actingStart = new ThreadStart(StartActivationProcess);
            Thread thdActing = new Thread(actingStart);
            thdActing.IsBackground = true;

            thdActing.Start();
            thdActing.Join();
            txtInformation.Text = "Activation of the forms deployed is completed.";
        }

        private void StartActivationProcess()
        {
            //Process only selected site url
            try
            {
                // The SPSite is disposed after the loop. If opening the site fails, the error is
                // shown once and no feature is tried.
                using (Microsoft.SharePoint.SPSite spsite = new Microsoft.SharePoint.SPSite(activationSiteUrl))
                {
                    foreach (FormFeature ff in formFeatureList)
                    {
                        try
                        {
                            // Each feature is added by the ID made in Generate Features, with
                            // force set to true. A failure shows that form's title, and the loop
                            // goes on with the next feature.
                            spsite.Features.Add(ff.FeatureID, true);
                        }
                        catch(Exception)
                        {
                            MessageBox.Show("Failed activation: " + ff.Title);
                        }
                    }
                }
            }
            catch (Exception ex)
            { MessageBox.Show(ex.Message); }
        }

        private void btnFormWorkflowPopup_Click(object sender, EventArgs e)
        {
            InfoPathFormsWorkflowAssociator popup = new InfoPathFormsWorkflowAssociator();
            popup.ShowDialog();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            About aboutForm = new About();
            aboutForm.ShowDialog();
        }

        private void listBoxForms_DragEnter(object sender, DragEventArgs e)
        {
            // File drops are accepted only as a link. For any other data, Effect stays unset and
            // the list box refuses the drop.
            if ((e.AllowedEffect & DragDropEffects.Link) != 0 && e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Link;
            }
        }

        /// <summary>
        /// Returns true only if every path ends in .xsn. The test is case-sensitive, so FORM.XSN
        /// fails, and an empty array passes.
        /// </summary>
        private bool CheckAllInfoPathForms(string[] formsList)
        {
            for (int i = 0; i < formsList.Length; i++)
            {
                if (!formsList[i].EndsWith(".xsn"))
                    return false;
            }
            return true;
        }

        private void listBoxForms_DragDrop(object sender, DragEventArgs e)
        {
            object data = e.Data.GetData(DataFormats.FileDrop);
            string[] files = data as string[];

            // One file without the .xsn ending rejects the whole drop and leaves the current list
            // unchanged.
            if (CheckAllInfoPathForms(files))
            {
                LoadMasterListOfForms(files);
                UpdateListItems();
            }
            else
            {
                MessageBox.Show("Check all the files selected are InfoPath Forms(.xsn) files.");
            }
        }

        private void linkLabel2_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Mark the clicked link as visited.
            linkLabel2.Links[linkLabel2.Links.IndexOf(e.Link)].Visited = true;

            // The target is held in the LinkData property of the Link object.
            string target = e.Link.LinkData as string;

            OpenLink(target);
        }

        /// <summary>
        /// Starts the target through the shell, so Help.txt opens in whatever program the system
        /// links to .txt files.
        /// </summary>
        private void OpenLink(string target)
        {
            if (target == null)
            {
                MessageBox.Show("Item clicked: " + target);
                return;
            }
            try
            {
                System.Diagnostics.Process.Start(target);
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // Mono cannot open a document through the shell; the desktop's opener does.
                System.Diagnostics.Process.Start("xdg-open", target);
            }
        }

    }
}
