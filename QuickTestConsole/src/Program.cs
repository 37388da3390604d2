/*
 * Prints a site's form content types to the console, grouped under their group keys, after taking
 * the site URL from the command line or a prompt.
 */
using System.Collections;
using System.Collections.Generic;
using ZenvaNex.InfoPathFormsLib;

namespace QuickTestConsole
{
    class Program
    {
        static void Main(string[] args)
        {
            FormsContentTypeManager formContentTypeManager = new FormsContentTypeManager();
            // The site comes from the first argument, else it is asked for.
            if (args.Length > 0)
                formContentTypeManager.SiteURL = args[0];
            else
            {
                System.Console.Write("Site URL: ");
                formContentTypeManager.SiteURL = System.Console.ReadLine();
            }
            // Each entry's value must be a List of FormContentType for the cast below; Hashtable
            // enumeration order is unspecified, so groups may print in any order.
            Hashtable ctHashtable = formContentTypeManager.GetFormContentTypesList();
            foreach (DictionaryEntry group in ctHashtable)
            {
                System.Console.WriteLine(group.Key);
                foreach (FormContentType fCT in (List<FormContentType>)group.Value)
                {
                    // A null WorkflowNames prints the bare name, but an empty array still prints
                    // "Name: ".
                    System.Console.WriteLine("    " + fCT.Name + (fCT.WorkflowNames == null ? "" : ": " + string.Join(", ", fCT.WorkflowNames)));
                }
            }
            
            // Waits for Enter before exiting.
            System.Console.ReadLine();
        }
    }
}
