/*
 * When the form loads, fills the field2 node of the main data source with a fixed text value; the
 * event hookup runs once from the designer-side initialization.
 */
using System;
using System.Xml.XPath;
using System.Xml.Xsl;
using Microsoft.Office.InfoPath;
 
namespace Audit_trial1
{
	public partial class FormCode
	{
		/// <summary>
		/// Called from FinishInitialization before any Startup subscribers run.
		/// </summary>
		public void InternalStartup()
		{
			EventManager.FormEvents.Loading += new LoadingEventHandler(FormEvents_Loading);
		}
 
		public void FormEvents_Loading(object sender, LoadingEventArgs e)
		{
			try
			{
				XPathNavigator xpath_n = this.MainDataSource.CreateNavigator();


				// The my prefix resolves through the form's NamespaceManager; if no node matches,
				// SelectSingleNode returns null and SetValue throws into the catch.
				XPathNavigator field2 = xpath_n.CreateNavigator().SelectSingleNode("/my:myFields/my:field2", this.NamespaceManager);

                field2.SetValue("TEST_TEST");
			}
			catch (Exception ef) {
            }
		}
	}
}
