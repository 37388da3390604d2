/*
 * Opens a SharePoint site, then the web at the site's URL, and writes the group name of each of
 * that web's content types to the console.
 */
using System;
using Microsoft.SharePoint;

namespace InfoPathFormsWSPLib
{
    public class FormsContentTypeManager
    {
        public void GetContentTypesList()
        {
            using (SPSite oSite = new SPSite("http://<SharePoint_Site_URL>"))
            {
                using (SPWeb oWebsite = oSite.OpenWeb())
                {
                    SPContentTypeCollection contentypes = oWebsite.ContentTypes;
                    foreach (SPContentType ct in contentypes)
                    {
                        // A group prints once for every content type in it, since nothing removes
                        // repeats.
                        Console.WriteLine(ct.Group);
                    }
                    oWebsite.Close();
                }
                oSite.Close();
            }
        }
    }
}
