/*
 * Windows Forms front end that takes published InfoPath templates through to an activated site
 * feature. The user picks templates into masterListForms and chooses how code-behind assemblies
 * are supplied. Generate Features turns each path into a FormFeature with a new GUID and hands the
 * list to FormsFeatureManager, which writes the feature folders. Create WSP and Install WSP run
 * batch files over the Output folder. Activate adds the FormFeature IDs kept from the last
 * Generate run to a chosen site collection, so Generate must run in the same session before
 * Activate. Generation and packaging run on a worker thread that the UI thread joins at once,
 * while installing runs directly on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenvaNex.InfoPathFormsLib;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.SharePoint;

namespace BrileVel.InfoPathFormsWSPCreator
{
    static class Program
    {
        /// <summary>
        /// Windows Forms and the common file dialogs need a single-threaded apartment on the UI
        /// thread.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            // SetCompatibleTextRenderingDefault must be called before any window is created in the
            // application, so both settings come before Application.Run.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new ZenvaNex.InfoPathFormsManager.Form1());
        }
    }

    public class Form1 : Form
    {
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnSelectForms;
        private System.Windows.Forms.ListBox listBoxForms;
        private System.Windows.Forms.GroupBox grpAllFormsSettings;
        /// <summary>
        /// Radio buttons group by parent container. rdbOption1, rdbOption2 and rdbOption3 sit in
        /// grpAllFormsSettings and exclude one another, while rdbOption11 and rdbOption12 sit in
        /// grpOptions and form a second, independent choice.
        /// </summary>
        private System.Windows.Forms.RadioButton rdbOption1;
        private System.Windows.Forms.RadioButton rdbOption2;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.RadioButton rdbOption12;
        private System.Windows.Forms.RadioButton rdbOption11;
        private System.Windows.Forms.Button btnSelectDLL;
        private System.Windows.Forms.TextBox txtDLLPath;
        private System.Windows.Forms.Button btnRemoveItem;
        private System.Windows.Forms.Button btnFormSpecificSettings;
        private System.Windows.Forms.TextBox txtInformation;
        private System.Windows.Forms.Button btnGenWSP;
        private System.Windows.Forms.Button btnGenFeatures;
        private System.Windows.Forms.RadioButton rdbOption3;
        private System.Windows.Forms.Button btnInstallSol;
        private System.Windows.Forms.Button btnActivateFeature;
        private System.Windows.Forms.Button btnFormWorkflowPopup;

        /// <summary>
        /// Full paths, kept in the same order as the list box items, so a list box index addresses
        /// the same entry here.
        /// </summary>
        private List<string> masterListForms = new List<string>();
        /// <summary>
        /// Filled by Generate Features and read by Activate; the feature IDs used for activation
        /// come only from this list.
        /// </summary>
        private List<FormFeature> formFeatureList = new List<FormFeature>();
        /// <summary>
        /// Written by the worker thread and read on the UI thread only after Join returns.
        /// </summary>
        private string infoMessage = string.Empty;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and this branch is
            // skipped. The child controls are disposed through base.Dispose because they are in
            // the form's Controls tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnFormSpecificSettings = new System.Windows.Forms.Button();
            this.btnRemoveItem = new System.Windows.Forms.Button();
            this.listBoxForms = new System.Windows.Forms.ListBox();
            this.btnSelectForms = new System.Windows.Forms.Button();
            this.btnFormWorkflowPopup = new System.Windows.Forms.Button();
            this.btnActivateFeature = new System.Windows.Forms.Button();
            this.btnInstallSol = new System.Windows.Forms.Button();
            this.txtInformation = new System.Windows.Forms.TextBox();
            this.btnGenWSP = new System.Windows.Forms.Button();
            this.btnGenFeatures = new System.Windows.Forms.Button();
            this.grpAllFormsSettings = new System.Windows.Forms.GroupBox();
            this.rdbOption3 = new System.Windows.Forms.RadioButton();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.btnSelectDLL = new System.Windows.Forms.Button();
            this.txtDLLPath = new System.Windows.Forms.TextBox();
            this.rdbOption12 = new System.Windows.Forms.RadioButton();
            this.rdbOption11 = new System.Windows.Forms.RadioButton();
            this.rdbOption2 = new System.Windows.Forms.RadioButton();
            this.rdbOption1 = new System.Windows.Forms.RadioButton();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpAllFormsSettings.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnFormSpecificSettings);
            this.splitContainer1.Panel1.Controls.Add(this.btnRemoveItem);
            this.splitContainer1.Panel1.Controls.Add(this.listBoxForms);
            this.splitContainer1.Panel1.Controls.Add(this.btnSelectForms);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnFormWorkflowPopup);
            this.splitContainer1.Panel2.Controls.Add(this.btnActivateFeature);
            this.splitContainer1.Panel2.Controls.Add(this.btnInstallSol);
            this.splitContainer1.Panel2.Controls.Add(this.txtInformation);
            this.splitContainer1.Panel2.Controls.Add(this.btnGenWSP);
            this.splitContainer1.Panel2.Controls.Add(this.btnGenFeatures);
            this.splitContainer1.Panel2.Controls.Add(this.grpAllFormsSettings);
            this.splitContainer1.Size = new System.Drawing.Size(751, 432);
            this.splitContainer1.SplitterDistance = 267;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnFormSpecificSettings
            // 
            this.btnFormSpecificSettings.Location = new System.Drawing.Point(150, 402);
            this.btnFormSpecificSettings.Name = "btnFormSpecificSettings";
            this.btnFormSpecificSettings.Size = new System.Drawing.Size(114, 23);
            this.btnFormSpecificSettings.TabIndex = 3;
            this.btnFormSpecificSettings.Text = "Select settings";
            this.btnFormSpecificSettings.UseVisualStyleBackColor = true;
            // 
            // btnRemoveItem
            // 
            this.btnRemoveItem.Location = new System.Drawing.Point(12, 402);
            this.btnRemoveItem.Name = "btnRemoveItem";
            this.btnRemoveItem.Size = new System.Drawing.Size(111, 23);
            this.btnRemoveItem.TabIndex = 2;
            this.btnRemoveItem.Text = "Remove Form";
            this.btnRemoveItem.UseVisualStyleBackColor = true;
            this.btnRemoveItem.Click += new System.EventHandler(this.btnRemoveItem_Click);
            // 
            // listBoxForms
            // 
            this.listBoxForms.FormattingEnabled = true;
            this.listBoxForms.HorizontalScrollbar = true;
            this.listBoxForms.Location = new System.Drawing.Point(12, 41);
            this.listBoxForms.Name = "listBoxForms";
            this.listBoxForms.Size = new System.Drawing.Size(252, 355);
            this.listBoxForms.TabIndex = 1;
            // 
            // btnSelectForms
            // 
            this.btnSelectForms.Location = new System.Drawing.Point(12, 12);
            this.btnSelectForms.Name = "btnSelectForms";
            this.btnSelectForms.Size = new System.Drawing.Size(252, 23);
            this.btnSelectForms.TabIndex = 0;
            this.btnSelectForms.Text = "Select Published Form(s)";
            this.btnSelectForms.UseVisualStyleBackColor = true;
            this.btnSelectForms.Click += new System.EventHandler(this.btnSelectForms_Click);
            // 
            // btnFormWorkflowPopup
            // 
            this.btnFormWorkflowPopup.Location = new System.Drawing.Point(342, 402);
            this.btnFormWorkflowPopup.Name = "btnFormWorkflowPopup";
            this.btnFormWorkflowPopup.Size = new System.Drawing.Size(135, 23);
            this.btnFormWorkflowPopup.TabIndex = 6;
            this.btnFormWorkflowPopup.Tag = "Manage Workflow Associations for the Form Content Types";
            this.btnFormWorkflowPopup.Text = "Manage Workflow Assoc";
            this.btnFormWorkflowPopup.UseVisualStyleBackColor = true;
            this.btnFormWorkflowPopup.Click += new System.EventHandler(this.btnFormWorkflowPopup_Click);
            // 
            // btnActivateFeature
            // 
            this.btnActivateFeature.Location = new System.Drawing.Point(281, 402);
            this.btnActivateFeature.Name = "btnActivateFeature";
            this.btnActivateFeature.Size = new System.Drawing.Size(55, 23);
            this.btnActivateFeature.TabIndex = 5;
            this.btnActivateFeature.Text = "Activate";
            this.btnActivateFeature.UseVisualStyleBackColor = true;
            this.btnActivateFeature.Click += new System.EventHandler(this.btnActivateFeature_Click);
            // 
            // btnInstallSol
            // 
            this.btnInstallSol.Location = new System.Drawing.Point(199, 402);
            this.btnInstallSol.Name = "btnInstallSol";
            this.btnInstallSol.Size = new System.Drawing.Size(76, 23);
            this.btnInstallSol.TabIndex = 4;
            this.btnInstallSol.Text = "Install WSP";
            this.btnInstallSol.UseVisualStyleBackColor = true;
            this.btnInstallSol.Click += new System.EventHandler(this.btnInstallSol_Click);
            // 
            // txtInformation
            // 
            this.txtInformation.Location = new System.Drawing.Point(7, 204);
            this.txtInformation.Multiline = true;
            this.txtInformation.Name = "txtInformation";
            this.txtInformation.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInformation.Size = new System.Drawing.Size(466, 192);
            this.txtInformation.TabIndex = 3;
            this.txtInformation.WordWrap = false;
            // 
            // btnGenWSP
            // 
            this.btnGenWSP.Location = new System.Drawing.Point(118, 402);
            this.btnGenWSP.Name = "btnGenWSP";
            this.btnGenWSP.Size = new System.Drawing.Size(75, 23);
            this.btnGenWSP.TabIndex = 2;
            this.btnGenWSP.Text = "Create WSP";
            this.btnGenWSP.UseVisualStyleBackColor = true;
            this.btnGenWSP.Click += new System.EventHandler(this.btnGenWSP_Click);
            // 
            // btnGenFeatures
            // 
            this.btnGenFeatures.Location = new System.Drawing.Point(6, 402);
            this.btnGenFeatures.Name = "btnGenFeatures";
            this.btnGenFeatures.Size = new System.Drawing.Size(106, 23);
            this.btnGenFeatures.TabIndex = 1;
            this.btnGenFeatures.Text = "Generate Features";
            this.btnGenFeatures.UseVisualStyleBackColor = true;
            this.btnGenFeatures.Click += new System.EventHandler(this.btnGenFeatures_Click);
            // 
            // grpAllFormsSettings
            // 
            this.grpAllFormsSettings.Controls.Add(this.rdbOption3);
            this.grpAllFormsSettings.Controls.Add(this.grpOptions);
            this.grpAllFormsSettings.Controls.Add(this.rdbOption2);
            this.grpAllFormsSettings.Controls.Add(this.rdbOption1);
            this.grpAllFormsSettings.Location = new System.Drawing.Point(8, 41);
            this.grpAllFormsSettings.Name = "grpAllFormsSettings";
            this.grpAllFormsSettings.Size = new System.Drawing.Size(466, 157);
            this.grpAllFormsSettings.TabIndex = 0;
            this.grpAllFormsSettings.TabStop = false;
            this.grpAllFormsSettings.Text = "Common settings";
            // 
            // rdbOption3
            // 
            this.rdbOption3.AutoSize = true;
            this.rdbOption3.Location = new System.Drawing.Point(7, 136);
            this.rdbOption3.Name = "rdbOption3";
            this.rdbOption3.Size = new System.Drawing.Size(133, 17);
            this.rdbOption3.TabIndex = 3;
            this.rdbOption3.TabStop = true;
            this.rdbOption3.Text = "None has code behind";
            this.rdbOption3.UseVisualStyleBackColor = true;
            this.rdbOption3.CheckedChanged += new System.EventHandler(this.rdbOption3_CheckedChanged);
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.btnSelectDLL);
            this.grpOptions.Controls.Add(this.txtDLLPath);
            this.grpOptions.Controls.Add(this.rdbOption12);
            this.grpOptions.Controls.Add(this.rdbOption11);
            this.grpOptions.Location = new System.Drawing.Point(19, 39);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(429, 74);
            this.grpOptions.TabIndex = 2;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // btnSelectDLL
            // 
            this.btnSelectDLL.Location = new System.Drawing.Point(219, 44);
            this.btnSelectDLL.Name = "btnSelectDLL";
            this.btnSelectDLL.Size = new System.Drawing.Size(75, 23);
            this.btnSelectDLL.TabIndex = 3;
            this.btnSelectDLL.Text = "Select DLL";
            this.btnSelectDLL.UseVisualStyleBackColor = true;
            this.btnSelectDLL.Click += new System.EventHandler(this.btnSelectDLL_Click);
            // 
            // txtDLLPath
            // 
            this.txtDLLPath.Location = new System.Drawing.Point(7, 44);
            this.txtDLLPath.Name = "txtDLLPath";
            this.txtDLLPath.Size = new System.Drawing.Size(206, 20);
            this.txtDLLPath.TabIndex = 2;
            // 
            // rdbOption12
            // 
            this.rdbOption12.AutoSize = true;
            this.rdbOption12.Location = new System.Drawing.Point(301, 19);
            this.rdbOption12.Name = "rdbOption12";
            this.rdbOption12.Size = new System.Drawing.Size(107, 17);
            this.rdbOption12.TabIndex = 1;
            this.rdbOption12.TabStop = true;
            this.rdbOption12.Text = "Let this tool find it";
            this.rdbOption12.UseVisualStyleBackColor = true;
            this.rdbOption12.CheckedChanged += new System.EventHandler(this.rdbOption12_CheckedChanged);
            // 
            // rdbOption11
            // 
            this.rdbOption11.AutoSize = true;
            this.rdbOption11.Location = new System.Drawing.Point(7, 20);
            this.rdbOption11.Name = "rdbOption11";
            this.rdbOption11.Size = new System.Drawing.Size(174, 17);
            this.rdbOption11.TabIndex = 0;
            this.rdbOption11.TabStop = true;
            this.rdbOption11.Text = "Select DLL common to all forms";
            this.rdbOption11.UseVisualStyleBackColor = true;
            this.rdbOption11.CheckedChanged += new System.EventHandler(this.rdbOption11_CheckedChanged);
            // 
            // rdbOption2
            // 
            this.rdbOption2.AutoSize = true;
            this.rdbOption2.Location = new System.Drawing.Point(7, 117);
            this.rdbOption2.Name = "rdbOption2";
            this.rdbOption2.Size = new System.Drawing.Size(202, 17);
            this.rdbOption2.TabIndex = 1;
            this.rdbOption2.TabStop = true;
            this.rdbOption2.Text = "Few or each has its own code behind";
            this.rdbOption2.UseVisualStyleBackColor = true;
            this.rdbOption2.CheckedChanged += new System.EventHandler(this.rdbOption2_CheckedChanged);
            // 
            // rdbOption1
            // 
            this.rdbOption1.AutoSize = true;
            this.rdbOption1.Location = new System.Drawing.Point(7, 20);
            this.rdbOption1.Name = "rdbOption1";
            this.rdbOption1.Size = new System.Drawing.Size(218, 17);
            this.rdbOption1.TabIndex = 0;
            this.rdbOption1.TabStop = true;
            this.rdbOption1.Text = "All forms has common code behind (DLL)";
            this.rdbOption1.UseVisualStyleBackColor = true;
            this.rdbOption1.CheckedChanged += new System.EventHandler(this.rdbOption1_CheckedChanged);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(751, 432);
            this.Controls.Add(this.splitContainer1);
            this.Name = "Form1";
            this.Text = "Share InfoPath Forms";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.grpAllFormsSettings.ResumeLayout(false);
            this.grpAllFormsSettings.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);

        }


        #endregion

        
        public Form1()
        {
            // This has to run first because it creates every control the next lines touch; until
            // then those fields are null.
            InitializeComponent();
            // The Options group stays disabled until a code-behind choice enables it.
            grpOptions.Enabled = false;
            btnFormSpecificSettings.Enabled = false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            List<FormFeature> formFeatureList = new List<FormFeature>();

            FormFeature feature = new FormFeature();
            feature.FormPath = @"C:\Advisor Portal\SampleIPWSP\Forms\Published\AuditTrailForm.xsn";
            feature.HasCodeBehind = true;
            feature.Title = new System.IO.FileInfo(feature.FormPath).Name;
            feature.Title = feature.Title.Substring(0, feature.Title.IndexOf("."));
            formFeatureList.Add(feature);

            feature = new FormFeature();
            feature.FormPath = @"C:\Advisor Portal\SampleIPWSP\Forms\Published\Dollar Exchange.xsn";
            feature.HasCodeBehind = false;
            feature.Title = new System.IO.FileInfo(feature.FormPath).Name;
            feature.Title = feature.Title.Substring(0, feature.Title.IndexOf("."));
            formFeatureList.Add(feature);

            feature = new FormFeature();
            feature.FormPath = @"C:\Advisor Portal\SampleIPWSP\Forms\Published\Dollar Cost Averaging.xsn";
            feature.HasCodeBehind = false;
            feature.Title = new System.IO.FileInfo(feature.FormPath).Name;
            feature.Title = feature.Title.Substring(0, feature.Title.IndexOf("."));
            formFeatureList.Add(feature);

            FormsFeatureManager fm = new FormsFeatureManager();

            foreach (FormFeature ff in formFeatureList)
            {
                fm.ProcessForm(ff);
            }

            fm.RunWSPBuilder("");
        }

        private void btnSelectForms_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.FilterIndex = 2;
            fileDialog.Filter = "InfoPath Forms (*.xsn)|*.xsn";
            // RestoreDirectory puts the working directory back after the dialog, so the output
            // paths reported from Environment.CurrentDirectory stay the same.
            fileDialog.RestoreDirectory = true;
            fileDialog.Multiselect = true;
            
            // Multiselect lets several templates be picked at once, and FileNames then holds the
            // full path of each one.
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // A new selection replaces the previous list rather than adding to it.
                    LoadMasterListOfForms(fileDialog.FileNames);

                    // The list box is rebuilt only after masterListForms has been reloaded, so
                    // both hold the same items in the same order.
                    UpdateListItems();

                    // FileName is only the first of the selected files.
                    System.IO.FileInfo fInfo = new System.IO.FileInfo(fileDialog.FileName);

                    if (null == fInfo || !fInfo.FullName.EndsWith(".xsn"))
                    {
                        MessageBox.Show("Please pick a proper form template file.");
                        return;
                    }
                }
                catch (Exception) { }

            }
            
        }

        private void UpdateListItems()
        {
            // Clearing first keeps the list box from collecting duplicates, since it is refilled
            // from masterListForms after every change.
            listBoxForms.Items.Clear();

            foreach (string form in masterListForms)
            {
                // Shows the text after the last backslash; a path without one is shown whole,
                // since -1 + 1 = 0.
                listBoxForms.Items.Add(form.Substring(form.LastIndexOf(@"\") + 1));
            }
            
        }

        private void LoadMasterListOfForms(string[] formsList)
        {
            // Two templates with the same file name from different folders both stay in the list,
            // and later they map to the same feature folder Title.
            masterListForms.Clear();

            for (int i = 0; i < formsList.Length; i++)
            {
                masterListForms.Add(formsList[i]);
            }
        }

        private void RemoveForm()
        {
            // SelectedIndex is -1 when nothing is selected, and then the list is only redrawn.
            if (listBoxForms.SelectedIndex >= 0)
            {
                // The list box index is valid for masterListForms because both lists are kept in
                // the same order. UpdateListItems then rebuilds the items, which also clears the
                // selection.
                masterListForms.RemoveAt(listBoxForms.SelectedIndex);
            }

            UpdateListItems();
        }

        private void btnRemoveItem_Click(object sender, EventArgs e)
        {
            RemoveForm();
        }

        /// <summary>
        /// CheckedChanged fires on unchecking as well as checking, so this also runs when another
        /// option takes the check, and then closes the Options group.
        /// </summary>
        private void rdbOption1_CheckedChanged(object sender, EventArgs e)
        {
            grpOptions.Enabled = rdbOption1.Checked;
        }

        private void rdbOption2_CheckedChanged(object sender, EventArgs e)
        {
            // With per-form code behind, no common DLL path is offered, so DllPath stays empty and
            // ProcessForm looks for an assembly inside each template.
            grpOptions.Enabled = false;
        }

        private void rdbOption11_CheckedChanged(object sender, EventArgs e)
        {
            // Checked is not read, so this runs whenever rdbOption11's check changes, in either
            // direction.
            txtDLLPath.Enabled = true;
            btnSelectDLL.Enabled = true;
        }

        private void rdbOption12_CheckedChanged(object sender, EventArgs e)
        {
            // The path is cleared so that a DLL picked earlier is not shown once the tool is told
            // to find the assembly. btnGenFeatures reads txtDLLPath only when rdbOption11 is
            // checked.
            txtDLLPath.Clear();
            txtDLLPath.Enabled = false;
            btnSelectDLL.Enabled = false;
        }

        private void rdbOption3_CheckedChanged(object sender, EventArgs e)
        {
            // With no code behind, the common DLL path is cleared and its controls are disabled.
            // rdbOption1 losing its check closes the Options group through its own handler.
            txtDLLPath.Clear();
            txtDLLPath.Enabled = false;
            btnSelectDLL.Enabled = false;
        }

        private void btnSelectDLL_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileDialog = new OpenFileDialog();

            fileDialog.FilterIndex = 2;
            fileDialog.Filter = "DLL (*.dll)|*.dll";
            fileDialog.RestoreDirectory = true;
            fileDialog.Multiselect = false;

            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    System.IO.FileInfo fInfo = new System.IO.FileInfo(fileDialog.FileName);
                    // FullName gives the absolute path. The text box stays editable, so the value
                    // used later may also have been typed by hand, and it is trimmed at
                    // generation.
                    txtDLLPath.Text = fInfo.FullName;
                }
                catch (Exception) { }
            }
        }

        private void btnGenFeatures_Click(object sender, EventArgs e)
        {
            // An empty selection stops here, before any folder or thread is created.
            if(masterListForms.Count == 0)
            {
                MessageBox.Show("Please select the published infopath foms");
                return;
            }
            
            // One of the three top-level options must be checked before anything is generated.
            if( (rdbOption1.Checked || rdbOption2.Checked) == false && rdbOption3.Checked == false )
            {
                MessageBox.Show("Please select one of the options in the common settigns group");
                return;
            }
            
            // With the common-DLL option, one of its two sub-options must also be chosen.
            if (rdbOption1.Checked == true
                && (rdbOption11.Checked || rdbOption12.Checked) == false)
            {
                MessageBox.Show("Please select either of the options");
                return;
            }
            
            if (rdbOption1.Checked == true && rdbOption11.Checked == true)
            {
                // Only emptiness is checked. A path to a missing file reaches ProcessForm, where
                // File.Copy throws for that form.
                if (string.IsNullOrEmpty(txtDLLPath.Text))
                {
                    MessageBox.Show("Please select the DLL file common to all the forms");
                    return;
                }
            }
            
            FormFeature feature = null;
            // The features of an earlier run are dropped.
            formFeatureList.Clear();
            
            // With "Let this tool find it", DllPath stays empty while HasCodeBehind is true; "None
            // has code behind" makes both false.
            bool hasDLL = (rdbOption1.Checked && rdbOption11.Checked);
            bool hasCodeBehind = (rdbOption2.Checked || rdbOption1.Checked);
            
            // Example: two selected templates with rdbOption2 give two FormFeature records, each
            // with HasCodeBehind true, an empty DllPath and its own GUID.
            foreach (string form in masterListForms)
            {
                feature = new FormFeature();
                feature.FormPath = form;
                feature.HasCodeBehind = hasCodeBehind;
                feature.DllPath = hasDLL ? txtDLLPath.Text.Trim() : string.Empty;
                feature.Title = new System.IO.FileInfo(feature.FormPath).Name;
                // Title runs up to the first dot, e.g. "Dollar Cost Averaging.xsn" gives "Dollar
                // Cost Averaging" and "a.b.xsn" gives "a". A name with no dot makes IndexOf return
                // -1, and Substring then throws.
                feature.Title = feature.Title.Substring(0, feature.Title.IndexOf("."));
                // Every run gives each form a new GUID; Activate later passes exactly these IDs, of
                // the last run, to site.Features.Add.
                feature.FeatureID = Guid.NewGuid();
                formFeatureList.Add(feature);
            }
            
            // The worker reads formFeatureList, which is fully built above before Start is called.
            Thread formGenThread = new Thread(StartProcessing);
            
            txtInformation.Text = "Processing.....";
            // Update and DoEvents let the status text paint before Join blocks the UI thread.
            txtInformation.Update();
            Application.DoEvents();
            
            // A background thread does not keep the process alive once the form closes.
            formGenThread.IsBackground = true;
            formGenThread.Start();
            
            // Join blocks until the worker finishes, so infoMessage is complete when it is read
            // below.
            formGenThread.Join();
            
            // infoMessage holds only this run's lines because StartProcessing creates a new
            // FormsFeatureManager each time, so its log starts empty. Each form adds a line such
            // as "Form.xsn - No code behind - Successed".
            txtInformation.Text = infoMessage + Environment.NewLine + Environment.NewLine;
            // The folder shown here is built from the default FeaturesFolder path and is not read
            // back from the manager.
            txtInformation.Text += "Processing completed." + Environment.NewLine
                            + "Feature folders are created at: "
                            + Environment.CurrentDirectory + @"\Output\12\TEMPLATE\FEATURES\";

        }

        /// <summary>
        /// Runs on the worker thread and touches no controls; its result reaches the UI only
        /// through infoMessage.
        /// </summary>
        private void StartProcessing()
        {
            // The constructor creates Output\12\TEMPLATE\FEATURES under the current directory if
            // it is missing. ProcessForms may change HasCodeBehind and DllPath on these shared
            // FormFeature objects, but never FeatureID, so Activate still sees this run's IDs.
            FormsFeatureManager fm = new FormsFeatureManager();
            infoMessage = fm.ProcessForms(formFeatureList);
        }

        private void btnGenWSP_Click(object sender, EventArgs e)
        {
            //now build the WSP
            txtInformation.Text = "Started building the WSP...";
            // Paint the status before Join below blocks the UI thread.
            txtInformation.Update();
            Application.DoEvents();
            // The build packages whatever is under Output at that moment, including feature
            // folders left from earlier runs, because formFeatureList is not consulted.
            Thread wspGenThread = new Thread(StartWSPProcessing);
            wspGenThread.IsBackground = true;
            wspGenThread.Start();

            wspGenThread.Join();

            // RunWSPBuilder leaves only .wsp and .txt files directly in Output, so that folder
            // holds the package and any text files written beside it.
            txtInformation.Text = "WSP creation completed." + Environment.NewLine
                                + "WSP located at: " + Environment.CurrentDirectory + @"\Output";
            
        }

        private void StartWSPProcessing()
        {
            FormsFeatureManager fm = new FormsFeatureManager();
            // An empty name passes RunWSPBuilder's character check, and the batch file then gets
            // no argument.
            fm.RunWSPBuilder("");
        }

       
        private void btnInstallSol_Click(object sender, EventArgs e)
        {
            // This handler runs entirely on the UI thread, so the window stays blocked until the
            // batch file exits.
            txtInformation.Text = "Installing the WSP...";

            txtInformation.Update();
            Application.DoEvents();

            System.Diagnostics.Process procInstallWSP = new System.Diagnostics.Process();
            procInstallWSP.EnableRaisingEvents = false;
            // The batch file is started by relative name, so InstallWSP.bat must be found from the
            // current directory or the search path.
            procInstallWSP.StartInfo.FileName = "InstallWSP.bat";
            // UseShellExecute must be false for standard output to be redirected.
            procInstallWSP.StartInfo.UseShellExecute = false;
            procInstallWSP.StartInfo.CreateNoWindow = true;
            procInstallWSP.StartInfo.RedirectStandardOutput = true;

            procInstallWSP.Start();

            //Read the output redirected
            txtInformation.Text = procInstallWSP.StandardOutput.ReadToEnd();

            // Waiting only after ReadToEnd has drained the pipe avoids a hang when the batch
            // writes more than the pipe buffer holds. The status text has already been replaced by
            // whatever the batch printed.
            procInstallWSP.WaitForExit();
            procInstallWSP.Close();
        }

        private void btnActivateFeature_Click(object sender, EventArgs e)
        {
            // The dialog gathers the site collection URL that the activation below opens.
            SelectSiteCollectionForm siteCollectionForm = new SelectSiteCollectionForm();
            siteCollectionForm.TopMost = true;
            // ShowDialog blocks until the dialog closes. Closing it without typing a URL leaves it
            // empty, and that case is reported below.
            siteCollectionForm.ShowDialog();

            try
            {
                if (string.IsNullOrEmpty(siteCollectionForm.SiteCollectionURL))
                {
                    throw new Exception("Site URL provided is empty");
                }

                // The server object model opens the site directly, so the URL must belong to the
                // farm this machine is part of; using disposes the SPSite.
                using (SPSite site = new SPSite(siteCollectionForm.SiteCollectionURL))
                {
                    // Only features from the last Generate Features run in this window are
                    // activated. If Generate has not run, the list is empty and nothing happens,
                    // with no message shown.
                    foreach (FormFeature feature in formFeatureList)
                    {
                        try
                        {
                            // force is true, so a feature that is already active is activated
                            // again instead of failing. The first failure stops the loop, and
                            // features activated before it remain active.
                            site.Features.Add(feature.FeatureID, true);
                        }
                        catch (Exception activationError)
                        {
                            // Only the message travels to the outer catch, which shows it, and the
                            // original exception type is dropped.
                            throw new Exception(activationError.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from opening the site, such as a URL outside this farm, and the first
                // activation failure all end here as a message box.
                MessageBox.Show(ex.Message);
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here,
            // after its URL has been read.
            siteCollectionForm.Dispose();
        }

        private void btnFormWorkflowPopup_Click(object sender, EventArgs e)
        {
            InfoPathFormsWorkflowAssociator workflowAssociator = new InfoPathFormsWorkflowAssociator();
            workflowAssociator.TopMost = true;
            // ShowDialog blocks this window until the workflow dialog is closed.
            workflowAssociator.ShowDialog();
        }
    }
}
