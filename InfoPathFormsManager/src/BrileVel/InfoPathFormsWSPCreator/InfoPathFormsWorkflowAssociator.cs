/*
 * Adds or removes one named workflow association on several content types of a site at once. Load
 * points the shared manager at the typed site URL, then fills the checked list with the site's
 * content types and the combo box with its workflow template names. Add and Remove pass the
 * checked content types and the text fields to the manager, then reload the list so it shows the
 * current associations. Until Load runs the list is empty, so Add and Remove get an empty list.
 * Any exception is shown in a message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using ZenvaNex.InfoPathFormsLib;

namespace BrileVel.InfoPathFormsWSPCreator
{
    public partial class InfoPathFormsWorkflowAssociator : Form
    {
        /// <summary>
        /// One manager serves every button, so the SiteURL set by Load stays in use for later Add
        /// and Remove calls.
        /// </summary>
        private FormsContentTypeManager manager = new FormsContentTypeManager();

        /// <summary>
        /// Kept in the same order as the checked list items, so an item index addresses the same
        /// content type here.
        /// </summary>
        private List<FormContentType> contentTypes = new List<FormContentType>();

        public InfoPathFormsWorkflowAssociator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Clears and refills both the list box and contentTypes in the same pass over the groups,
        /// which keeps their indexes aligned. Items read as "group key - name [wf1, wf2]", and the
        /// bracket is left off when WorkflowNames is null. Hashtable order is not fixed, so the
        /// item order may change between loads.
        /// </summary>
        private void LoadContentTypes()
        {
            Hashtable ctHashtable = manager.GetFormContentTypesList();
            contentTypes.Clear();
            clbContentTypes.Items.Clear();
            foreach (DictionaryEntry group in ctHashtable)
            {
                foreach (FormContentType fCT in (List<FormContentType>)group.Value)
                {
                    contentTypes.Add(fCT);
                    clbContentTypes.Items.Add(group.Key + " - " + fCT.Name + (fCT.WorkflowNames == null ? "" : " [" + string.Join(", ", fCT.WorkflowNames) + "]"));
                }
            }
        }

        private List<FormContentType> CheckedContentTypes()
        {
            List<FormContentType> checkedList = new List<FormContentType>();
            // CheckedIndices are positions in the list box; they address the right entries here
            // only because LoadContentTypes fills both lists together.
            foreach (int i in clbContentTypes.CheckedIndices)
            {
                checkedList.Add(contentTypes[i]);
            }
            return checkedList;
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            try
            {
                manager.SiteURL = txtSiteURL.Text.Trim();
                LoadContentTypes();
                cmbWorkflowTemplates.Items.Clear();
                foreach (WorkflowItem wfItem in manager.GetWorkflowsAvailable())
                {
                    cmbWorkflowTemplates.Items.Add(wfItem.Name);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Text is the chosen template name, or empty if none is chosen. The reload
                // afterwards clears every check mark.
                manager.AddWorkflowAssociation(CheckedContentTypes(), cmbWorkflowTemplates.Text, txtTaskList.Text, txtHistoryList.Text, txtAssociationName.Text);
                LoadContentTypes();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            try
            {
                // The association to remove is given by its name alone; the template and list
                // fields are not passed.
                manager.RemoveWorkflowAssociation(CheckedContentTypes(), txtAssociationName.Text);
                LoadContentTypes();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
