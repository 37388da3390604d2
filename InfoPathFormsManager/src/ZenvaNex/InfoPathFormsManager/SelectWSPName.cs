using System;
using System.Windows.Forms;

namespace ZenvaNex.InfoPathFormsManager
{
    public partial class SelectWSPName : Form
    {
        public SelectWSPName()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The name typed, never null; empty when the dialog is closed without one.
        /// </summary>
        public string WspName
        {
            get
            {
                return txtWSPName.Text.Trim();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
