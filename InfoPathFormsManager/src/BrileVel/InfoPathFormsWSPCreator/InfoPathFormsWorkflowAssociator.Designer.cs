namespace BrileVel.InfoPathFormsWSPCreator
{
    partial class InfoPathFormsWorkflowAssociator
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtSiteURL;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.CheckedListBox clbContentTypes;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbWorkflowTemplates;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtAssociationName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtTaskList;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtHistoryList;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;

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
            this.label1 = new System.Windows.Forms.Label();
            this.txtSiteURL = new System.Windows.Forms.TextBox();
            this.btnLoad = new System.Windows.Forms.Button();
            this.clbContentTypes = new System.Windows.Forms.CheckedListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbWorkflowTemplates = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtAssociationName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtTaskList = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtHistoryList = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Text = "Site URL:";
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 0;
            // 
            // txtSiteURL
            // 
            this.txtSiteURL.Location = new System.Drawing.Point(80, 12);
            this.txtSiteURL.Name = "txtSiteURL";
            this.txtSiteURL.Size = new System.Drawing.Size(302, 20);
            this.txtSiteURL.TabIndex = 1;
            // 
            // btnLoad
            // 
            this.btnLoad.Text = "Load";
            this.btnLoad.UseVisualStyleBackColor = true;
            this.btnLoad.Location = new System.Drawing.Point(388, 10);
            this.btnLoad.Name = "btnLoad";
            this.btnLoad.Size = new System.Drawing.Size(75, 23);
            this.btnLoad.TabIndex = 2;
            this.btnLoad.Click += new System.EventHandler(this.btnLoad_Click);
            // 
            // clbContentTypes
            // 
            this.clbContentTypes.CheckOnClick = true;
            this.clbContentTypes.FormattingEnabled = true;
            this.clbContentTypes.HorizontalScrollbar = true;
            this.clbContentTypes.Location = new System.Drawing.Point(12, 40);
            this.clbContentTypes.Name = "clbContentTypes";
            this.clbContentTypes.Size = new System.Drawing.Size(451, 199);
            this.clbContentTypes.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Text = "Workflow template:";
            this.label2.Location = new System.Drawing.Point(12, 252);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(98, 13);
            this.label2.TabIndex = 4;
            // 
            // cmbWorkflowTemplates
            // 
            this.cmbWorkflowTemplates.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWorkflowTemplates.FormattingEnabled = true;
            this.cmbWorkflowTemplates.Location = new System.Drawing.Point(130, 249);
            this.cmbWorkflowTemplates.Name = "cmbWorkflowTemplates";
            this.cmbWorkflowTemplates.Size = new System.Drawing.Size(252, 21);
            this.cmbWorkflowTemplates.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Text = "Association name:";
            this.label3.Location = new System.Drawing.Point(12, 279);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(96, 13);
            this.label3.TabIndex = 6;
            // 
            // txtAssociationName
            // 
            this.txtAssociationName.Location = new System.Drawing.Point(130, 276);
            this.txtAssociationName.Name = "txtAssociationName";
            this.txtAssociationName.Size = new System.Drawing.Size(252, 20);
            this.txtAssociationName.TabIndex = 7;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Text = "Task list:";
            this.label4.Location = new System.Drawing.Point(12, 306);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 13);
            this.label4.TabIndex = 8;
            // 
            // txtTaskList
            // 
            this.txtTaskList.Text = "Tasks";
            this.txtTaskList.Location = new System.Drawing.Point(130, 303);
            this.txtTaskList.Name = "txtTaskList";
            this.txtTaskList.Size = new System.Drawing.Size(252, 20);
            this.txtTaskList.TabIndex = 9;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Text = "History list:";
            this.label5.Location = new System.Drawing.Point(12, 333);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(62, 13);
            this.label5.TabIndex = 10;
            // 
            // txtHistoryList
            // 
            this.txtHistoryList.Text = "Workflow History";
            this.txtHistoryList.Location = new System.Drawing.Point(130, 330);
            this.txtHistoryList.Name = "txtHistoryList";
            this.txtHistoryList.Size = new System.Drawing.Size(252, 20);
            this.txtHistoryList.TabIndex = 11;
            // 
            // btnAdd
            // 
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Location = new System.Drawing.Point(307, 360);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 12;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Text = "Remove";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Location = new System.Drawing.Point(388, 360);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 13;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // InfoPathFormsWorkflowAssociator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(475, 395);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.txtHistoryList);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtTaskList);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtAssociationName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbWorkflowTemplates);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.clbContentTypes);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.txtSiteURL);
            this.Controls.Add(this.label1);
            this.Name = "InfoPathFormsWorkflowAssociator";
            this.Text = "Manage Workflow Associations";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
