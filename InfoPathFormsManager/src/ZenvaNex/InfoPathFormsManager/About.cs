/*
 * About box that takes its version label from the running assembly at run time.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ZenvaNex.InfoPathFormsManager
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
            lblVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
