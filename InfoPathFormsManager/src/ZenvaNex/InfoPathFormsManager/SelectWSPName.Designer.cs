namespace ZenvaNex.InfoPathFormsManager
{
    partial class SelectWSPName
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtWSPName;
        private System.Windows.Forms.Button btnOK;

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
            this.txtWSPName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Provide the name of the WSP file:";
            // 
            // txtWSPName
            // 
            this.txtWSPName.Location = new System.Drawing.Point(12, 35);
            this.txtWSPName.Name = "txtWSPName";
            this.txtWSPName.Size = new System.Drawing.Size(257, 20);
            this.txtWSPName.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(215, 65);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(54, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // SelectWSPName
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(281, 100);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.txtWSPName);
            this.Controls.Add(this.label1);
            this.Name = "SelectWSPName";
            this.Text = "WSP Name";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
