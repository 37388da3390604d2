using BrileVel.InfoPathFormsLib;

namespace QuickTestConsole
{
    class Program
    {
        static void Main(string[] args)
        {
            FormsContentTypeManager formContentTypeManager = new FormsContentTypeManager();
            formContentTypeManager.GetFormContentTypesList();
            
            // Blocks until Enter so the console output stays readable before the window closes.
            System.Console.ReadLine();
        }
    }
}
