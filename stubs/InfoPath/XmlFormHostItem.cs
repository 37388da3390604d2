// Stand-in for the InfoPath form host's object model (Microsoft.Office.InfoPath, with the VSTA add-in
// contract types that a form's code names), not InfoPath itself: only the members FormCode uses.
using System;
using System.Xml;
using System.Xml.XPath;

namespace System.AddIn.Contract.Collections
{
    public interface IRemoteArgumentArrayContract
    {
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Contract
{
    /// <summary>
    /// Marks the class that the host creates for a form.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class EntryPointAttribute : Attribute
    {
        public EntryPointAttribute(int id)
        {
        }
    }
}

namespace Microsoft.Office.InfoPath
{
    public class Application
    {
    }

    public delegate void LoadingEventHandler(object sender, LoadingEventArgs e);

    public class LoadingEventArgs : EventArgs
    {
    }

    public class FormEvents
    {
        public event LoadingEventHandler Loading;

        internal void RaiseLoading(object sender)
        {
            if (Loading != null)
                Loading(sender, new LoadingEventArgs());
        }
    }

    public class EventManager
    {
        private readonly FormEvents formEvents = new FormEvents();

        public FormEvents FormEvents
        {
            get { return formEvents; }
        }
    }

    public class DataSource
    {
        private readonly XmlDocument document;

        internal DataSource(XmlDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// An editable navigator over the form's XML.
        /// </summary>
        public XPathNavigator CreateNavigator()
        {
            return document.CreateNavigator();
        }
    }

    /// <summary>
    /// What the host hands to a form's code when it creates it: the opened form and the host's objects.
    /// </summary>
    internal class FormArguments : System.AddIn.Contract.Collections.IRemoteArgumentArrayContract
    {
        internal XmlDocument Form;
        internal Application Application = new Application();
        internal EventManager EventManager = new EventManager();
    }

    public abstract class XmlFormHostItem
    {
        private readonly FormArguments host;
        private readonly XmlNamespaceManager namespaceManager;

        protected XmlFormHostItem(System.AddIn.Contract.Collections.IRemoteArgumentArrayContract initArgs)
        {
            host = (FormArguments)initArgs;
            namespaceManager = new XmlNamespaceManager(host.Form.NameTable);
            foreach (XmlAttribute attribute in host.Form.DocumentElement.Attributes)
            {
                if (attribute.Prefix == "xmlns")
                    namespaceManager.AddNamespace(attribute.LocalName, attribute.Value);
            }
        }

        protected abstract string PrimaryCookie { get; }

        public DataSource MainDataSource
        {
            get { return new DataSource(host.Form); }
        }

        /// <summary>
        /// Holds the prefixes declared on the form's root element.
        /// </summary>
        public XmlNamespaceManager NamespaceManager
        {
            get { return namespaceManager; }
        }

        protected object GetHostObject(string primaryType, string primaryCookie)
        {
            if (primaryType == typeof(Application).FullName)
                return host.Application;
            if (primaryType == typeof(EventManager).FullName)
                return host.EventManager;
            throw new ArgumentException("The host has no object of type " + primaryType + ".", "primaryType");
        }

        protected virtual void OnStartup()
        {
        }

        protected virtual void FinishInitialization()
        {
        }

        protected virtual void OnShutdown()
        {
        }

        internal void Start()
        {
            OnStartup();
            FinishInitialization();
        }

        internal void Load()
        {
            host.EventManager.FormEvents.RaiseLoading(this);
        }

        internal void Shut()
        {
            OnShutdown();
        }
    }
}
