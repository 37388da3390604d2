/*
 * Reads and changes site content types and their workflow associations on the SharePoint site at
 * SiteURL, and returns them as plain FormContentType and WorkflowItem objects. Every method opens
 * its own SPSite and SPWeb from SiteURL and disposes them before returning, so SiteURL must be set
 * before any call and no SharePoint object outlives a call. The add and remove methods find
 * content types by FormContentType.Name, not by ContentTypeID, and pick associations by an exact,
 * case-sensitive name match. The single-item overloads wrap a failure with the content type's
 * name, while the list overloads collect failures and throw one exception at the end.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using System.Collections;

namespace ZenvaNex.InfoPathFormsLib
{
    public class FormsContentTypeManager
    {
        #region Config Props

        /// <summary>
        /// URL handed to new SPSite on every call; nothing checks it here, so an unset or wrong
        /// value fails at the first SharePoint call.
        /// </summary>
        private string siteURL;
        public string SiteURL
        {
            get { return siteURL; }
            set { siteURL = value; }
        }

        #endregion

        /// <summary>
        /// This will return a hashtable of List<FormContentType> with the group(string) name as the key.
        /// </summary>
        /// <returns></returns>
        public Hashtable GetFormContentTypesList()
        {
            // Groups content types by their Group name. Each call starts a new table, so reading
            // the list again after a change shows it once.
            ctHashtable = new Hashtable();
            List<FormContentType> ctList = null;
            FormContentType newFormContentType = new FormContentType();
            using (SPSite site = new SPSite(siteURL))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    SPContentTypeCollection ctCollection = web.ContentTypes;
                    foreach (SPContentType ct in ctCollection)
                    { 
                        if (!ctHashtable.Contains(ct.Group))
                        {
                            ctList = new List<FormContentType>();
                            ctHashtable.Add(ct.Group, ctList);
                        }

                        newFormContentType = new FormContentType();
                        newFormContentType.Name = ct.Name;
                        newFormContentType.ContentTypeID = ct.Id.ToString();
                        newFormContentType.GroupName = ct.Group;
                        // WorkflowNames stays null when a content type has no associations, so
                        // callers must check WorkflowAssociationsCount or null before reading it.
                        newFormContentType.WorkflowAssociationsCount = ct.WorkflowAssociations.Count;

                        if (newFormContentType.WorkflowAssociationsCount > 0)
                        {
                            newFormContentType.WorkflowNames = new List<string>();

                            foreach (SPWorkflowAssociation wfa in ct.WorkflowAssociations)
                            {
                                // Each entry is the association name followed by its template name
                                // in parentheses with no space, e.g. an association "Review" on
                                // template "Approval" gives "Review(Approval)".
                                newFormContentType.WorkflowNames.Add(wfa.Name + @"(" + wfa.BaseTemplate.Name + @")");
                            }
                        }

                        // The list is looked up again by group because ctList only points at the
                        // list made for the most recently new group: for groups met in the order
                        // A, B, A, the third content type must go into A's list, not B's.
                        ctList = ctHashtable[ct.Group] as List<FormContentType>;

                        ctList.Add(newFormContentType);
                    }//end of for each ct
                    web.Close();
                }
                site.Close();
            }
            return ctHashtable;
        }

        /// <summary>
        /// The returned table is this field's object; the next call assigns a new table instead of
        /// clearing this one, so a table a caller already holds is not changed by it.
        /// </summary>
        private Hashtable ctHashtable = new Hashtable();


        /// <summary>
        /// Fills the same fields as GetFormContentTypesList, for one content type only.
        /// </summary>
        public FormContentType GetContentTypeByName(string name)
        {
            FormContentType curFormContentType = null;

            using (SPSite site = new SPSite(siteURL))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    // Lookup by name. WorkflowNames is not filled here, and an unknown name gives null.
                    SPContentType ct = web.ContentTypes[name];
                    if (ct == null)
                        return null;
                    curFormContentType = new FormContentType();
                    curFormContentType.Name = ct.Name;
                    curFormContentType.ContentTypeID = ct.Id.ToString();
                    curFormContentType.GroupName = ct.Group;
                    curFormContentType.WorkflowAssociationsCount = ct.WorkflowAssociations.Count;
                }
            }

            return curFormContentType;
        }

        /// <summary>
        /// Lists the workflow templates that the site collection's workflow manager gives for the
        /// opened web when asked with a null category. Only Name and Id are filled; TasksList and
        /// HistoryList stay null.
        /// </summary>
        public List<WorkflowItem> GetWorkflowsAvailable()
        {
            List<WorkflowItem> wfList = new List<WorkflowItem>();

            WorkflowItem wfItem = null;

            using (SPSite siteColl = new SPSite(siteURL))
            {
                using (SPWeb web = siteColl.OpenWeb())
                {
                    SPWorkflowManager mngr = siteColl.WorkflowManager; 
                    SPWorkflowTemplateCollection workflowTemplateCollection = mngr.GetWorkflowTemplatesByCategory(web, null);

                    foreach (SPWorkflowTemplate wfTemplate in workflowTemplateCollection)
                    {
                        wfItem = new WorkflowItem();
                        wfItem.Name = wfTemplate.Name;
                        wfItem.Id = wfTemplate.Id;
                        wfList.Add(wfItem);
                    }
                }
            }

            return wfList;
        }

        /// <summary>
        /// Replaces any existing association called wfName with a new one that starts automatically
        /// when an item is created. Every exception, including a missing content type or template,
        /// is thrown on with the content type's name.
        /// </summary>
        public void AddWorkflowAssociation(FormContentType fCT, string wfTemplateName, string tasksListName, string historyListName, string wfName)
        {
            using (SPSite siteColl = new SPSite(siteURL))
            {
                using (SPWeb web = siteColl.OpenWeb())
                {
                    try
                    {
                        // A name that is not found leaves contentType null, which first fails at
                        // the Count check below and lands in the catch.
                        SPContentType contentType = web.ContentTypes[fCT.Name];

                        SPWorkflowManager mngr = siteColl.WorkflowManager; 
                        SPWorkflowTemplateCollection workflowTemplateCollection = mngr.GetWorkflowTemplatesByCategory(web, null);

                        // The template name is matched in the current culture. The new association
                        // is made before the old one is removed, so an unknown template keeps it.
                        SPWorkflowTemplate WfTpl = workflowTemplateCollection.GetTemplateByName(wfTemplateName, System.Globalization.CultureInfo.CurrentCulture);

                        // The tasks and history lists are passed by name; the association is built
                        // here but attached to the content type only at the end.
                        SPWorkflowAssociation wfAssociation = SPWorkflowAssociation.CreateSiteContentTypeAssociation(WfTpl, wfName, tasksListName, historyListName);
                        wfAssociation.AutoStartCreate = true;

                        // Only the first association named wfName is removed, compared with
                        // string.Equals, which is ordinal and case-sensitive, so "review" does not
                        // replace "Review". The loop stops right after the removal, so the
                        // collection is not enumerated further once it has changed.
                        if (contentType.WorkflowAssociations.Count > 0)
                        {
                            foreach (SPWorkflowAssociation wfa in contentType.WorkflowAssociations)
                            {
                                if (wfa.Name.Equals(wfName))
                                {
                                    contentType.RemoveWorkflowAssociation(wfa);
                                    break;
                                }
                            }
                        }

                        // Adding after the removal means a rerun with the same wfName replaces
                        // that association instead of adding a second one of the same name.
                        contentType.AddWorkflowAssociation(wfAssociation);
                    }
                    catch (Exception ex)
                    { throw new Exception(fCT.Name + " - " + ex.Message, ex); }
                }
            }
        }

        /// <summary>
        /// List form of the method above. Each content type is tried separately, so one failure
        /// skips only that item; the failures are thrown together after the loop.
        /// </summary>
        public void AddWorkflowAssociation(List<FormContentType> fCTList, string wfTemplateName, string tasksListName, string historyListName, string wfName)
        { 
            using (SPSite siteColl = new SPSite(siteURL))
            {
                using (SPWeb web = siteColl.OpenWeb())
                { 
                    SPContentType contentType; 
                    List<string> failedList = new List<string>();
                    foreach (FormContentType fCT in fCTList)
                    {
                        try
                        { 
                            contentType = web.ContentTypes[fCT.Name]; 
                            // The manager and template are fetched again for every content type,
                            // inside the try, so an unknown template name is recorded once per
                            // item rather than ending the loop.
                            SPWorkflowManager mngr = siteColl.WorkflowManager; 
                            SPWorkflowTemplateCollection workflowTemplateCollection = mngr.GetWorkflowTemplatesByCategory(web, null);

                            SPWorkflowTemplate WfTpl = workflowTemplateCollection.GetTemplateByName(wfTemplateName, System.Globalization.CultureInfo.CurrentCulture);

                            SPWorkflowAssociation wfAssociation = SPWorkflowAssociation.CreateSiteContentTypeAssociation(WfTpl, wfName, tasksListName, historyListName);
                            wfAssociation.AutoStartCreate = true;
                            if (contentType.WorkflowAssociations.Count > 0)
                            {
                                foreach (SPWorkflowAssociation wfa in contentType.WorkflowAssociations)
                                {
                                    if (wfa.Name.Equals(wfName))
                                    {
                                        contentType.RemoveWorkflowAssociation(wfa);
                                        break;
                                    }
                                }
                            }

                            contentType.AddWorkflowAssociation(wfAssociation);
                        }
                        catch (Exception ex)
                        { failedList.Add(fCT.Name + " - " + ex.Message); }
                    }//end of for each
                    // Only messages are kept, one per line, e.g. "Invoice - <message>" then "Order
                    // - <message>"; the original exceptions are not attached. Changes already made
                    // for the other content types stay in place.
                    if (failedList.Count > 0)
                        throw new Exception(string.Join(Environment.NewLine, failedList.ToArray()));
                }
            }
        }

        /// <summary>
        /// As in the add overload, each content type is tried separately, so one failure skips
        /// only that item; the failures are thrown together after the loop.
        /// </summary>
        public void RemoveWorkflowAssociation(List<FormContentType> fCTList, string wfName)
        {
            using (SPSite siteColl = new SPSite(siteURL))
            {
                using (SPWeb web = siteColl.OpenWeb())
                {
                    SPContentType contentType;
                    List<string> failedList = new List<string>();
                    foreach (FormContentType fCT in fCTList)
                    {
                        try
                        {
                            contentType = web.ContentTypes[fCT.Name]; 
                            // Same first-match, case-sensitive removal as in
                            // AddWorkflowAssociation; a content type without that association is
                            // left unchanged and counts as a success.
                            if (contentType.WorkflowAssociations.Count > 0)
                            {
                                foreach (SPWorkflowAssociation wfa in contentType.WorkflowAssociations)
                                {
                                    if (wfa.Name.Equals(wfName))
                                    {
                                        contentType.RemoveWorkflowAssociation(wfa);
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        { failedList.Add(fCT.Name + " - " + ex.Message); }
                    }
                    if (failedList.Count > 0)
                        throw new Exception(string.Join(Environment.NewLine, failedList.ToArray()));
                }
            }
        }

        /// <summary>
        /// Removes the first association named wfName from one content type; when there is none,
        /// nothing changes and no error is raised. A missing content type gives a null reference
        /// error, rethrown with its name.
        /// </summary>
        public void RemoveWorkflowAssociation(FormContentType fCT, string wfName)
        {
            using (SPSite siteColl = new SPSite(siteURL))
            {
                using (SPWeb web = siteColl.OpenWeb())
                {
                    try
                    {
                        SPContentType contentType = web.ContentTypes[fCT.Name]; 
                        if (contentType.WorkflowAssociations.Count > 0)
                        {
                            foreach (SPWorkflowAssociation wfa in contentType.WorkflowAssociations)
                            {
                                if (wfa.Name.Equals(wfName))
                                {
                                    contentType.RemoveWorkflowAssociation(wfa);
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    { throw new Exception(fCT.Name + " - " + ex.Message, ex); }
                }
            }
        }
    }

    /// <summary>
    /// Snapshot of a content type that holds no SharePoint objects: ContentTypeID is the string
    /// form of its SPContentTypeId, and WorkflowNames is filled only by GetFormContentTypesList and
    /// only when WorkflowAssociationsCount is above zero.
    /// </summary>
    public class FormContentType
    {
        #region Props

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string contentTypeID;
        public string ContentTypeID
        {
            get { return contentTypeID; }
            set { contentTypeID = value; }
        }

        private string groupName;
        public string GroupName
        {
            get { return groupName; }
            set { groupName = value; }
        }

        private int workflowAssociationsCount;
        public int WorkflowAssociationsCount
        {
            get { return workflowAssociationsCount; }
            set { workflowAssociationsCount = value; }
        }

        private List<string> workflowNames;
        public List<string> WorkflowNames
        {
            get { return workflowNames; }
            set { workflowNames = value; }
        }

        #endregion

    }
}
