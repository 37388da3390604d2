namespace ZenvaNex.InfoPathFormsManager
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnSelectForms;
        private System.Windows.Forms.ListBox listBoxForms;
        private System.Windows.Forms.GroupBox grpAllFormsSettings;
        private System.Windows.Forms.RadioButton rdbOption1;
        private System.Windows.Forms.RadioButton rdbOption2;
        private System.Windows.Forms.GroupBox grpOptions;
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
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkLabel2;


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.label1 = new System.Windows.Forms.Label();
            this.linkLabel2 = new System.Windows.Forms.LinkLabel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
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
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.linkLabel2);
            this.splitContainer1.Panel2.Controls.Add(this.linkLabel1);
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
            this.listBoxForms.AllowDrop = true;
            this.listBoxForms.FormattingEnabled = true;
            this.listBoxForms.HorizontalScrollbar = true;
            this.listBoxForms.Location = new System.Drawing.Point(12, 41);
            this.listBoxForms.Name = "listBoxForms";
            this.listBoxForms.Size = new System.Drawing.Size(252, 355);
            this.listBoxForms.TabIndex = 1;
            this.listBoxForms.DragEnter += new System.Windows.Forms.DragEventHandler(this.listBoxForms_DragEnter);
            this.listBoxForms.DragDrop += new System.Windows.Forms.DragEventHandler(this.listBoxForms_DragDrop);
            // 
            // btnSelectForms
            // 
            this.btnSelectForms.Location = new System.Drawing.Point(12, 12);
            this.btnSelectForms.Name = "btnSelectForms";
            this.btnSelectForms.Size = new System.Drawing.Size(252, 23);
            this.btnSelectForms.TabIndex = 0;
            this.btnSelectForms.Text = "Select Published Form(s) OR Drag && drop below";
            this.btnSelectForms.UseVisualStyleBackColor = true;
            this.btnSelectForms.Click += new System.EventHandler(this.btnSelectForms_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(436, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(9, 13);
            this.label1.TabIndex = 9;
            this.label1.Text = "|";
            // 
            // linkLabel2
            // 
            this.linkLabel2.AutoSize = true;
            this.linkLabel2.Location = new System.Drawing.Point(445, 9);
            this.linkLabel2.Name = "linkLabel2";
            this.linkLabel2.Size = new System.Drawing.Size(29, 13);
            this.linkLabel2.TabIndex = 8;
            this.linkLabel2.TabStop = true;
            this.linkLabel2.Text = "Help";
            this.linkLabel2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel2_LinkClicked);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(401, 9);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(35, 13);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "About";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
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
            this.txtInformation.Location = new System.Drawing.Point(7, 180);
            this.txtInformation.Multiline = true;
            this.txtInformation.Name = "txtInformation";
            this.txtInformation.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtInformation.Size = new System.Drawing.Size(466, 216);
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
            this.grpAllFormsSettings.Size = new System.Drawing.Size(466, 133);
            this.grpAllFormsSettings.TabIndex = 0;
            this.grpAllFormsSettings.TabStop = false;
            this.grpAllFormsSettings.Text = "Common settings";
            // 
            // rdbOption3
            // 
            this.rdbOption3.AutoSize = true;
            this.rdbOption3.Location = new System.Drawing.Point(7, 108);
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
            this.grpOptions.Location = new System.Drawing.Point(19, 38);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(429, 49);
            this.grpOptions.TabIndex = 2;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // btnSelectDLL
            // 
            this.btnSelectDLL.Location = new System.Drawing.Point(218, 19);
            this.btnSelectDLL.Name = "btnSelectDLL";
            this.btnSelectDLL.Size = new System.Drawing.Size(75, 23);
            this.btnSelectDLL.TabIndex = 3;
            this.btnSelectDLL.Text = "Select DLL";
            this.btnSelectDLL.UseVisualStyleBackColor = true;
            this.btnSelectDLL.Click += new System.EventHandler(this.btnSelectDLL_Click);
            // 
            // txtDLLPath
            // 
            this.txtDLLPath.Location = new System.Drawing.Point(6, 19);
            this.txtDLLPath.Name = "txtDLLPath";
            this.txtDLLPath.Size = new System.Drawing.Size(206, 20);
            this.txtDLLPath.TabIndex = 2;
            // 
            // rdbOption2
            // 
            this.rdbOption2.AutoSize = true;
            this.rdbOption2.Location = new System.Drawing.Point(7, 91);
            this.rdbOption2.Name = "rdbOption2";
            this.rdbOption2.Size = new System.Drawing.Size(367, 17);
            this.rdbOption2.TabIndex = 1;
            this.rdbOption2.TabStop = true;
            this.rdbOption2.Text = "Few or each has its own code behind i.e check all forms for code behind";
            this.rdbOption2.UseVisualStyleBackColor = true;
            this.rdbOption2.CheckedChanged += new System.EventHandler(this.rdbOption2_CheckedChanged);
            // 
            // rdbOption1
            // 
            this.rdbOption1.AutoSize = true;
            this.rdbOption1.Location = new System.Drawing.Point(7, 20);
            this.rdbOption1.Name = "rdbOption1";
            this.rdbOption1.Size = new System.Drawing.Size(286, 17);
            this.rdbOption1.TabIndex = 0;
            this.rdbOption1.TabStop = true;
            this.rdbOption1.Text = "All forms has a single DLL which is common for all forms";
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
            this.Text = "Share InfoPath Forms (InfoPath Forms Manager)";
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
    }
}
