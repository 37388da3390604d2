/*
 * Opens the SharePoint site at a fixed URL, goes through the content types of its top-level web,
 * and writes each one's group name to the console.
 */
using System;
using Microsoft.SharePoint;

namespace BrileVel.InfoPathFormsWSPLib
{
    public class FormsContentTypeManager
    {
        public void GetContentTypesList()
        {
            using (SPSite site = new SPSite("http://<SharePoint_Site_URL>"))
            {
                using (SPWeb web = site.OpenWeb())
                {
                    SPContentTypeCollection contentTypes = web.ContentTypes;
                    foreach (SPContentType contentType in contentTypes)
                    {
                        // Prints one line per content type, so a group name shared by several
                        // types is printed more than once.
                        Console.WriteLine(contentType.Group);
                    }
                    web.Close();
                }
                site.Close();
            }
        }
    }
}
