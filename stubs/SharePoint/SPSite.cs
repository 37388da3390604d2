// Stand-in for the SharePoint server object model (Microsoft.SharePoint), not SharePoint itself.
// The farm is one XML file: the environment variable SHAREPOINT_FARM names it, else farm.xml in the
// current folder. Each Site element, by Url, holds its WorkflowTemplate, ContentType (with their
// WorkflowAssociation) and Feature elements. Every change is written to the file at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Microsoft.SharePoint.Workflow;

namespace Microsoft.SharePoint
{
    public class SPSite : IDisposable
    {
        private readonly string farmFile;
        private readonly XDocument farm;
        internal readonly XElement Element;

        public SPSite(string requestUrl)
        {
            farmFile = Environment.GetEnvironmentVariable("SHAREPOINT_FARM");
            if (string.IsNullOrEmpty(farmFile))
                farmFile = Path.Combine(Environment.CurrentDirectory, "farm.xml");
            farm = XDocument.Load(farmFile);
            Element = farm.Root.Elements("Site").FirstOrDefault(s => string.Equals(
                ((string)s.Attribute("Url")).TrimEnd('/'), (requestUrl ?? "").TrimEnd('/'), StringComparison.OrdinalIgnoreCase));
            if (Element == null)
                throw new FileNotFoundException("The site " + requestUrl + " could not be found in the farm " + farmFile + ".");
        }

        public SPFeatureCollection Features
        {
            get { return new SPFeatureCollection(this); }
        }

        public SPWorkflowManager WorkflowManager
        {
            get { return new SPWorkflowManager(); }
        }

        public SPWeb OpenWeb()
        {
            return new SPWeb(this);
        }

        internal void Save()
        {
            farm.Save(farmFile);
        }

        /// <summary>
        /// Close and Dispose do nothing in this stub, unlike SharePoint's SPSite, which releases
        /// the resources it holds. Each change is already saved to the farm file as it is made.
        /// </summary>
        public void Close() { }

        public void Dispose() { }
    }

    public class SPWeb : IDisposable
    {
        internal readonly SPSite Site;

        internal SPWeb(SPSite site)
        {
            Site = site;
        }

        public SPContentTypeCollection ContentTypes
        {
            get { return new SPContentTypeCollection(Site); }
        }

        /// <summary>
        /// These do nothing here, unlike SharePoint's SPWeb, which frees its resources when closed
        /// or disposed.
        /// </summary>
        public void Close() { }

        public void Dispose() { }
    }

    public class SPFeatureCollection
    {
        private readonly SPSite site;

        internal SPFeatureCollection(SPSite site)
        {
            this.site = site;
        }

        /// <summary>
        /// Activates the feature on the site. Without force, a feature already active is refused.
        /// </summary>
        public void Add(Guid featureId, bool force)
        {
            bool active = site.Element.Elements("Feature").Any(f => (Guid)f.Attribute("Id") == featureId);
            if (active && !force)
                throw new InvalidOperationException("The feature " + featureId + " is already activated on this site.");
            if (!active)
                site.Element.Add(new XElement("Feature", new XAttribute("Id", featureId)));
            site.Save();
        }
    }

    public class SPContentTypeCollection : IEnumerable
    {
        private readonly List<SPContentType> contentTypes;

        internal SPContentTypeCollection(SPSite site)
        {
            contentTypes = site.Element.Elements("ContentType").Select(e => new SPContentType(site, e)).ToList();
        }

        /// <summary>
        /// Null when no content type has that name.
        /// </summary>
        public SPContentType this[string name]
        {
            get { return contentTypes.FirstOrDefault(ct => ct.Name == name); }
        }

        public IEnumerator GetEnumerator()
        {
            return contentTypes.GetEnumerator();
        }
    }

    public class SPContentType
    {
        private readonly SPSite site;
        private readonly XElement element;

        internal SPContentType(SPSite site, XElement element)
        {
            this.site = site;
            this.element = element;
        }

        public string Name
        {
            get { return (string)element.Attribute("Name"); }
        }

        public string Id
        {
            get { return (string)element.Attribute("Id"); }
        }

        public string Group
        {
            get { return (string)element.Attribute("Group"); }
        }

        public SPWorkflowAssociationCollection WorkflowAssociations
        {
            get
            {
                SPWorkflowTemplateCollection templates = new SPWorkflowTemplateCollection(site);
                return new SPWorkflowAssociationCollection(element.Elements("WorkflowAssociation")
                    .Select(e => new SPWorkflowAssociation(e, templates.GetTemplateByName((string)e.Attribute("Template"), null)
                        ?? new SPWorkflowTemplate((string)e.Attribute("Template"), Guid.Empty))));
            }
        }

        public void AddWorkflowAssociation(SPWorkflowAssociation association)
        {
            element.Add(association.ToElement());
            site.Save();
        }

        public void RemoveWorkflowAssociation(SPWorkflowAssociation association)
        {
            element.Elements("WorkflowAssociation").Where(e => (string)e.Attribute("Name") == association.Name).Take(1).Remove();
            site.Save();
        }
    }
}
