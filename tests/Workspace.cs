using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;
using ZenvaNex.InfoPathFormsLib;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Each test runs in a new, empty current folder that holds a small farm file.
    /// </summary>
    public abstract class Workspace : IDisposable
    {
        protected const string SiteUrl = "http://localhost/sites/forms";
        protected static readonly string Stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs"));
        protected readonly string Folder = Path.Combine(Path.GetTempPath(), "ipf-" + Guid.NewGuid().ToString("N"));
        private readonly string previous = Environment.CurrentDirectory;

        protected Workspace()
        {
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            File.WriteAllText("farm.xml",
                "<Farm><Site Url='" + SiteUrl + "/'>" +
                "<WorkflowTemplate Name='Approval' Id='c6964bff-bf8d-41ac-ad5e-b61ec111731c'/>" +
                "<WorkflowTemplate Name='Feedback' Id='46c389a4-6e18-476c-aa17-289b0c79fb8f'/>" +
                "<ContentType Name='Form' Id='0x010101' Group='Documents'>" +
                "<WorkflowAssociation Name='Review' Template='Approval' TaskList='Tasks' HistoryList='History' AutoStartCreate='true'/></ContentType>" +
                "<ContentType Name='Audit' Id='0x01010101' Group='InfoPath'/>" +
                "<ContentType Name='Expense' Id='0x01010102' Group='InfoPath'/>" +
                "</Site></Farm>");
        }

        /// <summary>
        /// Writes the files into a new cabinet with gcab, as InfoPath publishes a form template.
        /// </summary>
        protected string Cabinet(string cabinetName, params string[] fileNames)
        {
            foreach (string fileName in fileNames)
                File.WriteAllText(fileName, fileName);
            Run("gcab", "-c -n \"" + cabinetName + "\" " + string.Join(" ", fileNames));
            return Path.Combine(Folder, cabinetName);
        }

        /// <summary>
        /// Filled as btnGenFeatures_Click fills it.
        /// </summary>
        protected static FormFeature Feature(string formPath, bool hasCodeBehind, string dllPath)
        {
            FormFeature feature = new FormFeature();
            feature.FormPath = formPath;
            feature.HasCodeBehind = hasCodeBehind;
            feature.DllPath = dllPath;
            feature.Title = new FileInfo(feature.FormPath).Name;
            feature.Title = feature.Title.Substring(0, feature.Title.IndexOf("."));
            feature.FeatureID = Guid.NewGuid();
            return feature;
        }

        /// <summary>
        /// Lays the WSP scripts of stubs/ in the current folder, as the program's start command does.
        /// </summary>
        protected static void LayScripts()
        {
            Run("cp", "-r " + Stubs + "/ExecWSPBuilder.bat " + Stubs + "/InstallWSP.bat " + Stubs + "/WSPBuilderLib .");
        }

        /// <summary>
        /// Runs a program's Main with the input and the arguments, and returns what it wrote.
        /// </summary>
        protected static string RunMain(Assembly program, string input, params string[] arguments)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            Console.SetIn(new StringReader(input));
            try
            {
                program.EntryPoint.Invoke(null, new object[] { arguments });
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        protected static string Run(string fileName, string arguments)
        {
            Process process = Process.Start(new ProcessStartInfo(fileName, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = previous;
            // Not Directory.Delete: under MONO_IOMAP it mistakes the folder that FormsFeatureManager
            // creates under the relative name "Output\12\TEMPLATE\FEATURES" for Output/12/...
            Run("rm", "-rf " + Folder);
        }
    }
}
