/*
 * Dialog that asks for a site collection URL; clicking Go closes it, and the caller then reads
 * SiteCollectionURL.
 */
using System;
using System.Windows.Forms;

namespace BrileVel.InfoPathFormsWSPCreator
{
    public partial class SelectSiteCollectionForm : Form
    {

        public SelectSiteCollectionForm()
        {
            InitializeComponent();
        }

        private void GetSiteCollectionList()
        {

        }

        public string SiteCollectionURL
        {
            get
            {
                // Returns the text box contents as typed, untrimmed and possibly empty.
                return txtSiteURL.Text;
            }
        }

        private void btnSelectSiteURL_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
