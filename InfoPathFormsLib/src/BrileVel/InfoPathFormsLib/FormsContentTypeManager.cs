/*
 * Reads and changes site content types and their workflow associations in the SharePoint web at
 * SiteURL. Every public method opens its own SPSite and SPWeb from siteURL and disposes them
 * before returning, so SiteURL must be set before any call and no SharePoint object outlives a
 * call. GetFormContentTypesList and GetContentTypeByName copy content-type data into
 * FormContentType objects. GetWorkflowsAvailable lists the templates that the Add methods look up
 * by name. The Add and Remove methods match existing associations by exact, case-sensitive name.
 */
using System;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Workflow;
using System.Collections;
using System.Globalization;
using ZenvaNex.InfoPathFormsLib;

namespace BrileVel.InfoPathFormsLib
{
    public class FormsContentTypeManager
    {
        
        /// <summary>
        /// Groups content types by Group name. GetFormContentTypesList starts it anew on each call,
        /// so calling it twice lists every content type once.
        /// </summary>
        private Hashtable ctHashtable = new Hashtable();
        
        /// <summary>
        /// Passed to the SPSite constructor on every call and not checked here, so an empty or
        /// wrong URL fails only when a method runs.
        /// </summary>
        private string siteURL;

        public string SiteURL
        {
            get { return siteURL; }
            set { siteURL = value; }
        }

        /// <summary>
        /// Returns a Hashtable keyed by group name whose values are List&lt;FormContentType&gt;,
        /// with one entry per content type in the web's collection, kept in collection order within
        /// each group; each entry carries the name, id string and association count.
        /// </summary>
        public Hashtable GetFormContentTypesList()
        {
            ctHashtable = new Hashtable();
            List<FormContentType> fCTList = null;
            FormContentType fCT = new FormContentType();
            using (SPSite site = new SPSite(siteURL))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    SPContentTypeCollection sPContentTypeCollection = web.ContentTypes;

                    foreach (SPContentType ct in sPContentTypeCollection)
                    {
                        // A group's list is created the first time one of its content types is
                        // seen; Hashtable keys compare as strings, so group names differing only
                        // in case get separate lists.
                        if (!ctHashtable.Contains(ct.Group))
                        {
                            fCTList = new List<FormContentType>();
                            ctHashtable.Add(ct.Group, fCTList);
                        }
                        fCT = new FormContentType();
                        fCT.Name = ct.Name;
                        fCT.ContentTypeID = ct.Id.ToString();
                        fCT.GroupName = ct.Group;
                        fCT.WorkflowAssociationsCount = ct.WorkflowAssociations.Count;
                        // WorkflowNames is set only when there are associations; otherwise it is
                        // left unset here.
                        if (fCT.WorkflowAssociationsCount > 0)
                        {
                            fCT.WorkflowNames = new List<string>();
                            foreach (SPWorkflowAssociation w in ct.WorkflowAssociations)
                            {
                                // An association "Review" on template "Approval" is listed as
                                // "Review(Approval)".
                                fCT.WorkflowNames.Add(w.Name + "(" + w.BaseTemplate.Name + ")");
                            }
                        }
                        // fCTList may still point at a different group's list from an earlier
                        // pass, so the list is fetched by key again; e.g. for groups A, B, A in
                        // that order, the third content type must go into A's list, not B's.
                        fCTList = ctHashtable[ct.Group] as List<FormContentType>;
                        fCTList.Add(fCT);
                    }
                    web.Close();
                }
                site.Close();
            }
            return ctHashtable;
        }

        /// <summary>
        /// An unknown name gives null.
        /// </summary>
        public FormContentType GetContentTypeByName(string name)
        {
            FormContentType fCT = null;
            using (SPSite site = new SPSite(siteURL))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    // The indexer gives null for an unknown name, which the check below relies on;
                    // returning from inside the using blocks still disposes the web and site.
                    SPContentType ct = web.ContentTypes[name];
                    if (ct == null)
                        return null;
                    fCT = new FormContentType();
                    fCT.Name = ct.Name;
                    fCT.ContentTypeID = ct.Id.ToString();
                    fCT.GroupName = ct.Group;
                    // Unlike GetFormContentTypesList, only the count is copied here and
                    // WorkflowNames is not filled.
                    fCT.WorkflowAssociationsCount = ct.WorkflowAssociations.Count;
                }
            }
            return fCT;
        }

        public List<WorkflowItem> GetWorkflowsAvailable()
        {
            List<WorkflowItem> workflowItemList = new List<WorkflowItem>();
            WorkflowItem workflowItem = null;
            using (SPSite site = new SPSite(siteURL))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    // Templates come from the site's WorkflowManager for this web with a null
                    // category; each template in the returned collection becomes one WorkflowItem,
                    // whose Name is what the Add methods take as wfTemplateName.
                    SPWorkflowTemplateCollection workflowTemplateCollection = site.WorkflowManager.GetWorkflowTemplatesByCategory(web, null);
                    foreach (SPWorkflowTemplate workflowTemplate in workflowTemplateCollection)
                    {
                        workflowItem = new WorkflowItem();
                        workflowItem.Name = workflowTemplate.Name;
                        workflowItem.Id = workflowTemplate.Id;
                        workflowItemList.Add(workflowItem);
                    }
                }
            }
            return workflowItemList;
        }

        /// <summary>
        /// Replaces an association named wfName: a new one that auto-starts on item creation is
        /// made, any existing one is removed, then the new one is added. Any error, such as an
        /// unknown content type or template, is thrown on with the content type's name.
        /// </summary>
        public void AddWorkflowAssociation(FormContentType fCT, string wfTemplateName, string tasksListName, string historyListName, string wfName)
        {

            using (SPSite site = new SPSite(siteURL))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    try
                    {
                        // An unknown name gives null here, so the failure surfaces as a
                        // NullReferenceException once ct.WorkflowAssociations is read, and is
                        // wrapped below with the content type's name.
                        SPContentType ct = web.ContentTypes[fCT.Name];
                        SPWorkflowTemplateCollection workflowTemplateCollection = site.WorkflowManager.GetWorkflowTemplatesByCategory(web, null);

                        SPWorkflowTemplate workflowTemplate = workflowTemplateCollection.GetTemplateByName(wfTemplateName, System.Globalization.CultureInfo.CurrentCulture);
                        SPWorkflowAssociation association = SPWorkflowAssociation.CreateSiteContentTypeAssociation(workflowTemplate, wfName, tasksListName, historyListName);
                        // The association is built and set to auto-start before anything is
                        // removed, so an error in the template lookup or creation leaves the
                        // content type's existing association untouched.
                        association.AutoStartCreate = true;
                        
                        if (ct.WorkflowAssociations.Count > 0)
                        {
                            foreach (SPWorkflowAssociation w in ct.WorkflowAssociations)
                            {
                                // String.Equals is ordinal and case-sensitive: an existing
                                // "review" is kept when wfName is "Review"; break stops after the
                                // first match, so enumeration does not go on over the changed
                                // collection.
                                if (w.Name.Equals(wfName))
                                {
                                    ct.RemoveWorkflowAssociation(w);
                                    break;
                                }
                            }
                        }
                        ct.AddWorkflowAssociation(association);
                    }
                    catch (Exception e)
                    {
                        // The original exception is kept as InnerException; only its message is
                        // prefixed, e.g. "Invoice Form - " followed by the original text.
                        throw new Exception(fCT.Name + " - " + e.Message, e);
                    }
                }
            }
        }

        /// <summary>
        /// Same as the single form but per content type; one failure skips only that content type
        /// and the rest continue. The failures are thrown together after the loop.
        /// </summary>
        public void AddWorkflowAssociation(List<FormContentType> fCTList, string wfTemplateName, string tasksListName, string historyListName, string wfName)
        {
            
            using (SPSite site = new SPSite(siteURL))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    // Collects one "Name - message" line per failed content type; an empty fCTList
                    // leaves it empty and the method returns without error, while a null fCTList
                    // throws outside the try.
                    List<string> failedList = new List<string>();
                    foreach (FormContentType fCT in fCTList)
                    {

                        try
                        {
                            
                            SPContentType ct = web.ContentTypes[fCT.Name];
                            // The template lookup is repeated for each content type, so an unknown
                            // wfTemplateName makes every one fail with the same message instead of
                            // stopping the loop.
                            SPWorkflowTemplateCollection workflowTemplateCollection = site.WorkflowManager.GetWorkflowTemplatesByCategory(web, null);

                            SPWorkflowTemplate workflowTemplate = workflowTemplateCollection.GetTemplateByName(wfTemplateName, System.Globalization.CultureInfo.CurrentCulture);
                            SPWorkflowAssociation association = SPWorkflowAssociation.CreateSiteContentTypeAssociation(workflowTemplate, wfName, tasksListName, historyListName);
                            // As in the single form, the new association is made before any
                            // removal, so a content type that fails keeps its existing
                            // association.
                            association.AutoStartCreate = true;
                            
                            if (ct.WorkflowAssociations.Count > 0)
                            {
                                foreach (SPWorkflowAssociation w in ct.WorkflowAssociations)
                                {
                                    if (w.Name.Equals(wfName))
                                    {
                                        ct.RemoveWorkflowAssociation(w);
                                        break;
                                    }
                                }
                            }
                            ct.AddWorkflowAssociation(association);
                        }
                        catch (Exception e)
                        {
                            failedList.Add(fCT.Name + " - " + e.Message);
                        }
                    }
                    // Lines are joined with Environment.NewLine, e.g. failures on A and B give "A
                    // - x" and "B - y" on two lines; no InnerException is attached, so only the
                    // message text survives.
                    if (failedList.Count > 0)
                        throw new Exception(string.Join(Environment.NewLine, failedList.ToArray()));
                }
            }
        }

        /// <summary>
        /// Each content type is tried separately, so one failure skips only that content type; the
        /// failures are thrown together after the loop.
        /// </summary>
        public void RemoveWorkflowAssociation(List<FormContentType> fCTList, string wfName)
        {

            using (SPSite site = new SPSite(siteURL))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    List<string> failedList = new List<string>();
                    foreach (FormContentType fCT in fCTList)
                    {
                        try
                        {
                            // An unknown name yields null, and the dereference on the next line is
                            // caught and recorded as that content type's failure; a content type
                            // with no association named wfName is not a failure and is left
                            // unchanged.
                            SPContentType ct = web.ContentTypes[fCT.Name];
                            if (ct.WorkflowAssociations.Count > 0)
                            {
                                foreach (SPWorkflowAssociation w in ct.WorkflowAssociations)
                                {
                                    // Ordinal, case-sensitive match; break leaves after the first
                                    // removal, so any later association with the same name stays.
                                    if (w.Name.Equals(wfName))
                                    {
                                        ct.RemoveWorkflowAssociation(w);
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            failedList.Add(fCT.Name + " - " + e.Message);
                        }
                    }
                    // As in the Add list form, the combined exception carries only the joined
                    // messages.
                    if (failedList.Count > 0)
                        throw new Exception(string.Join(Environment.NewLine, failedList.ToArray()));
                }
            }
        }
        /// <summary>
        /// Removes only the first association whose name matches wfName exactly; any error is
        /// thrown on with the content type's name.
        /// </summary>
        public void RemoveWorkflowAssociation(FormContentType fCT, string wfName)
        {

            using (SPSite site = new SPSite(siteURL))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    try
                    {
                        // A content type without a matching association is left unchanged and no
                        // error is raised; an unknown name fails on the null result and is
                        // rethrown with the name and the inner exception.
                        SPContentType ct = web.ContentTypes[fCT.Name];
                        if (ct.WorkflowAssociations.Count > 0)
                        {
                            foreach (SPWorkflowAssociation w in ct.WorkflowAssociations)
                            {
                                if (w.Name.Equals(wfName))
                                {
                                    ct.RemoveWorkflowAssociation(w);
                                    break;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        throw new Exception(fCT.Name + " - " + e.Message, e);
                    }
                }
            }
        }
    }
}
