// Stand-in for SharePoint's workflow object model (Microsoft.SharePoint.Workflow), over the farm file
// that SPSite reads: a site's WorkflowTemplate elements and its content types' WorkflowAssociation elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Workflow
{
    public class SPWorkflowManager
    {
        /// <summary>
        /// The farm file keeps no categories, so every template of the site is returned.
        /// </summary>
        public SPWorkflowTemplateCollection GetWorkflowTemplatesByCategory(SPWeb web, string strReqCategs)
        {
            return new SPWorkflowTemplateCollection(web.Site);
        }
    }

    public class SPWorkflowTemplate
    {
        private readonly string name;
        private readonly Guid id;

        internal SPWorkflowTemplate(string name, Guid id)
        {
            this.name = name;
            this.id = id;
        }

        public string Name
        {
            get { return name; }
        }

        public Guid Id
        {
            get { return id; }
        }
    }

    public class SPWorkflowTemplateCollection : IEnumerable
    {
        private readonly List<SPWorkflowTemplate> templates;

        internal SPWorkflowTemplateCollection(SPSite site)
        {
            templates = site.Element.Elements("WorkflowTemplate")
                .Select(e => new SPWorkflowTemplate((string)e.Attribute("Name"), (Guid)e.Attribute("Id"))).ToList();
        }

        /// <summary>
        /// Null when no template has that name in the given culture.
        /// </summary>
        public SPWorkflowTemplate GetTemplateByName(string name, CultureInfo culture)
        {
            CompareInfo compare = (culture ?? CultureInfo.CurrentCulture).CompareInfo;
            return templates.FirstOrDefault(t => compare.Compare(t.Name, name) == 0);
        }

        public IEnumerator GetEnumerator()
        {
            return templates.GetEnumerator();
        }
    }

    public class SPWorkflowAssociation
    {
        private readonly string name;
        private readonly SPWorkflowTemplate baseTemplate;
        private readonly string taskListTitle;
        private readonly string historyListTitle;

        internal SPWorkflowAssociation(XElement element, SPWorkflowTemplate baseTemplate)
            : this(baseTemplate, (string)element.Attribute("Name"), (string)element.Attribute("TaskList"), (string)element.Attribute("HistoryList"))
        {
            AutoStartCreate = (bool?)element.Attribute("AutoStartCreate") ?? false;
        }

        private SPWorkflowAssociation(SPWorkflowTemplate baseTemplate, string name, string taskListTitle, string historyListTitle)
        {
            this.baseTemplate = baseTemplate;
            this.name = name;
            this.taskListTitle = taskListTitle;
            this.historyListTitle = historyListTitle;
        }

        public static SPWorkflowAssociation CreateSiteContentTypeAssociation(SPWorkflowTemplate baseTemplate, string name, string strTaskList, string strHistoryList)
        {
            if (baseTemplate == null)
                throw new ArgumentNullException("baseTemplate");
            return new SPWorkflowAssociation(baseTemplate, name, strTaskList, strHistoryList);
        }

        public string Name
        {
            get { return name; }
        }

        public SPWorkflowTemplate BaseTemplate
        {
            get { return baseTemplate; }
        }

        public bool AutoStartCreate { get; set; }

        internal XElement ToElement()
        {
            return new XElement("WorkflowAssociation", new XAttribute("Name", name), new XAttribute("Template", baseTemplate.Name),
                new XAttribute("TaskList", taskListTitle ?? ""), new XAttribute("HistoryList", historyListTitle ?? ""),
                new XAttribute("AutoStartCreate", AutoStartCreate));
        }
    }

    public class SPWorkflowAssociationCollection : IEnumerable
    {
        private readonly List<SPWorkflowAssociation> associations;

        internal SPWorkflowAssociationCollection(IEnumerable<SPWorkflowAssociation> associations)
        {
            this.associations = associations.ToList();
        }

        public int Count
        {
            get { return associations.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return associations.GetEnumerator();
        }
    }
}
