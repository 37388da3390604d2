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
            formContentTypeManager.SiteURL = args.Length > 0 ? args[0] : null;
            Hashtable ctHashtable = formContentTypeManager.GetFormContentTypesList();
            foreach (DictionaryEntry group in ctHashtable)
            {
                System.Console.WriteLine(group.Key);
                foreach (FormContentType fCT in (List<FormContentType>)group.Value)
                {
                    System.Console.WriteLine("    " + fCT.Name + (fCT.WorkflowNames == null ? "" : ": " + string.Join(", ", fCT.WorkflowNames)));
                }
            }
            
            // Blocks until Enter so the console output stays readable before the window closes.
            System.Console.ReadLine();
        }
    }
}
