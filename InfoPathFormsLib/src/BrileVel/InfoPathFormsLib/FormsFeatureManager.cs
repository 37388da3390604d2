/*
 * Builds SharePoint feature folders for InfoPath forms and packages them into a solution file with
 * an external batch script. ProcessForm copies a form into its own folder under FeaturesFolder.
 * When no DLL path is given, it pulls a code-behind DLL out of the .xsn cabinet through
 * ZipManager, then writes elements.xml and feature.xml from GetElementsXML and GetFeatureXML.
 * RunWSPBuilder then runs ExecWSPBuilder.bat over the Output folder. All paths are built from
 * Environment.CurrentDirectory, so the working directory must hold Output, WSPBuilderLib and the
 * batch file; a shared StringBuilder keeps a running status log across calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.SharePoint;
using ZenvaNex.InfoPathFormsLib;
using System.IO;
using System.Diagnostics;
using System.Security;

namespace BrileVel.InfoPathFormsLib
{
    public class FormsFeatureManager
    {

        /// <summary>
        /// Relative path that ProcessForm appends to the current directory, so by default the
        /// feature folders land under Output, the folder RunWSPBuilder works in.
        /// </summary>
        private string _featuresFolder = @"Output\12\TEMPLATE\FEATURES";

        public string FeaturesFolder
        {
            get { return _featuresFolder; }
            set { _featuresFolder = value; }
        }

        private List<FormFeature> formsList = new List<FormFeature>();

        public List<FormFeature> FormsList
        {
            get { return this.formsList; }
            set { formsList = value; }
        }

        /// <summary>
        /// Status log shared by every ProcessForm call and never cleared, so each return value
        /// holds everything this instance has written so far, e.g. after two successful forms two
        /// lines like "Expense.xsn - No code behind - Successed".
        /// </summary>
        private StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Creates only the default folder, relative to the current directory at construction; a
        /// FeaturesFolder set later is created by ProcessForm, whose CreateDirectory also makes
        /// missing parents.
        /// </summary>
        public FormsFeatureManager()
        {
            if (!Directory.Exists(FeaturesFolder))
                Directory.CreateDirectory(FeaturesFolder);
        }

        public string ProcessForms()
        {
            return ProcessForms(formsList);
        }

        /// <summary>
        /// A form that throws stops the loop, so later forms in the list are not processed and the
        /// exception reaches the caller.
        /// </summary>
        public string ProcessForms(List<FormFeature> formsFeatureList)
        {

            foreach (FormFeature f in formsFeatureList)
            {
                ProcessForm(f);
            }
          
            return sb.ToString();
        }

        public string ProcessForm(FormFeature formFeature)
        {
            FileInfo f = null;

            FileInfo dllFile = null;

            string zipFile = null;

            string formFeaturePath = null;

            try
            {
                f = new FileInfo(formFeature.FormPath);

                // Each form gets a folder named by its Title, e.g. Title "Expense" gives <current
                // dir>\Output\12\TEMPLATE\FEATURES\Expense; forms with equal titles share one
                // folder and overwrite each other's files.
                formFeaturePath = Environment.CurrentDirectory + @"\" + FeaturesFolder + @"\" + formFeature.Title;

                sb.Append(f.Name).Append(" - ");

                if (!Directory.Exists(formFeaturePath))
                {
                    Directory.CreateDirectory(formFeaturePath);
                }

                // Overwrite is on, so running again for the same form replaces the earlier copy.
                File.Copy(formFeature.FormPath, formFeaturePath + @"\" + f.Name, true);
                if (formFeature.HasCodeBehind)
                {
                    //get .dll file from unzip .xsn
                    if (String.IsNullOrEmpty(formFeature.DllPath))
                    {
                        // Only the extension changes, in any case, so the copy never takes the
                        // form's own name: "Form.XSN" becomes "Form.cab".
                        zipFile = Environment.CurrentDirectory + @"\" + Path.ChangeExtension(f.Name, @"cab");
                        // The copy happens only for ".xsn" paths, in any case; for any other
                        // extension the extraction below reads a .cab that may not exist.
                        if (formFeature.FormPath.EndsWith(@".xsn", StringComparison.OrdinalIgnoreCase))
                        {
                            File.Copy(formFeature.FormPath, zipFile, true);
                        }
                        // ZipManager keeps UnzipPath as static state; it is set on every
                        // extraction so the DLL search below and the cleanup in finally use the
                        // same UnCabbed folder.
                        ZipManager.UnzipPath = Environment.CurrentDirectory + @"\UnCabbed";
                        ZipManager.ExtractItems(zipFile);
                       
                        File.Delete(zipFile);

                        // Only the top level of the extracted folder is searched; with several
                        // DLLs, the loop leaves DllPath on the last one GetFiles returns.
                        string[] fList = Directory.GetFiles(ZipManager.UnzipPath, @"*.dll");
                        if (fList.Length > 0)
                        {
                            foreach (string file in fList)
                                formFeature.DllPath = file;
                        }
                        
                    }
                    // With no DLL found, HasCodeBehind is cleared so the status text and
                    // GetFeatureXML both treat the form as having none; otherwise the DLL is
                    // copied next to the form under its own file name.
                    if(String.IsNullOrEmpty(formFeature.DllPath))
                        formFeature.HasCodeBehind = false;
                    else
                    {
                        dllFile = new FileInfo(formFeature.DllPath);
                        File.Copy(formFeature.DllPath, formFeaturePath + @"\" + dllFile.Name, true);
                    }
                   
                }

                sb.Append(formFeature.HasCodeBehind ? "Found code behind" : "No code behind").Append(" - ");


                // Both manifests are rewritten in full each time; GetFeatureXML runs only after
                // DllPath has been filled or HasCodeBehind cleared above.
                StreamWriter writer = new StreamWriter(formFeaturePath + @"\elements.xml");
                writer.Write(GetElementsXML(formFeature));
                writer.Flush();
                writer.Close();

                writer = new StreamWriter(formFeaturePath + @"\feature.xml");
                writer.Write(GetFeatureXML(formFeature));
                writer.Flush();
                writer.Close();

                sb.Append("Successed");
               
            }
            catch (Exception e)
            {
                // The log gets "Failed" without a line break, and the new exception carries only
                // the message, not the original type or stack.
                sb.Append("Failed");
                throw new Exception(e.Message);
                
            }
            finally
            {
                // Runs on success and failure: the copied .cab and the whole UnzipPath folder are
                // removed and errors are ignored; since UnzipPath is static, when no extraction
                // ran in this call it still names the folder last set, or ZipManager's default.
                try
                {
                    if (!String.IsNullOrEmpty(zipFile))
                        File.Delete(zipFile);
                    if (!String.IsNullOrEmpty(ZipManager.UnzipPath))
                        Directory.Delete(ZipManager.UnzipPath,true);
                }
                catch (Exception) { }
            }
            
            // Reached only on success, because the catch rethrows.
            sb.Append(Environment.NewLine);

            return sb.ToString();

        }

        /// <summary>
        /// Deletes the previous Output.wsp and solutionid.txt, copies every top-level file of
        /// WSPBuilderLib into Output with overwrite, then runs ExecWSPBuilder.bat from the current
        /// directory without a window and waits for it; its exit code is not read.
        /// </summary>
        public void RunWSPBuilder()
        {

            if (File.Exists(Environment.CurrentDirectory + @"\Output\Output.wsp")) File.Delete(Environment.CurrentDirectory + @"\Output\Output.wsp");
            if (File.Exists(Environment.CurrentDirectory + @"\Output\solutionid.txt")) File.Delete(Environment.CurrentDirectory + @"\Output\solutionid.txt");

            DirectoryInfo di = new DirectoryInfo(Environment.CurrentDirectory + @"\WSPBuilderLib");
            FileInfo[] rgFiles = di.GetFiles();

            foreach (FileInfo fi in rgFiles)
                fi.CopyTo(Path.Combine(Environment.CurrentDirectory + @"\Output", Path.GetFileName(fi.FullName)),true);

            Process myProcess = new Process();
            myProcess.EnableRaisingEvents = false;
            myProcess.StartInfo.FileName = "ExecWSPBuilder.bat";
            myProcess.StartInfo.UseShellExecute = false;
            myProcess.StartInfo.CreateNoWindow = true;

            myProcess.Start();

            myProcess.WaitForExit();
            myProcess.Close();

            // Afterwards every top-level file in Output is deleted unless its extension is exactly
            // ".wsp" or ".txt"; the comparison is case-sensitive, so "Output.WSP" would be
            // deleted, and subfolders such as the feature tree stay.
            di = new DirectoryInfo(Environment.CurrentDirectory + @"\Output");
            rgFiles = di.GetFiles();

            foreach (FileInfo fi in rgFiles)
                if (!fi.Extension.Equals(@".wsp") && !fi.Extension.Equals(@".txt")) File.Delete(fi.FullName);


        }
        
        /// <summary>
        /// The file name is taken after the last backslash in FormPath; a path with only forward
        /// slashes keeps its full text. It is escaped, so a quote or an ampersand stays well-formed.
        /// </summary>
        private string GetElementsXML(FormFeature formInfo)
        {
  
            StringBuilder sb = new StringBuilder();

            // Url and Name take the same escaped file name, which matches the name ProcessForm
            // gave the copied form; e.g. "C:\Forms\Expense.xsn" gives Expense.xsn.
            sb.Append("<?xml version='1.0' encoding='utf-8' ?> ")
                .Append("<Elements xmlns='http://schemas.microsoft.com/sharepoint/'> ")
                .Append("<Module Name='XSN' Url='FormServerTemplates' RootWebOnly='TRUE'> ")
                .Append("<File Url='" + SecurityElement.Escape(formInfo.FormPath.Substring((formInfo.FormPath.LastIndexOf(@"\") + 1))) + "' Name='" + SecurityElement.Escape(formInfo.FormPath.Substring((formInfo.FormPath.LastIndexOf(@"\") + 1))) + "' Type='GhostableInLibrary'/> ")
                .Append("</Module> ")
                .Append("</Elements> ");


            return sb.ToString();
        }

        /// <summary>
        /// The GUID's braces are stripped for the Id attribute. Title and file names are escaped,
        /// so a quote or an ampersand in them stays well-formed XML.
        /// </summary>
        private string GetFeatureXML(FormFeature formInfo)
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<?xml version='1.0' encoding='utf-8' ?>")
                .Append("<Feature xmlns='http://schemas.microsoft.com/sharepoint/' ")
                .Append("Id='" + formInfo.FeatureID.ToString().Replace("{", "").Replace("}", "") + "' ")
                .Append("Title='" + SecurityElement.Escape(formInfo.Title) + "' ")
                .Append("Description='This feature deploys the browser enabled InfoPath Form.' ")
                .Append("Version='12.0.0.0' ")
                .Append("Scope='Site' ")
                .Append("DefaultResourceFile='ipfscore' ")
                .Append("ReceiverClass='Microsoft.Office.InfoPath.Server.Administration.XsnFeatureReceiver' ")
                .Append("ReceiverAssembly='Microsoft.Office.InfoPath.Server, Version=12.0.0.0, Culture=neutral, PublicKeyToken=71e9bce111e9429c' > ")
                .Append("<ActivationDependencies> ")
                .Append("<ActivationDependency FeatureId='C88C4FF1-DBF5-4649-AD9F-C6C426EBCBF5'/> ")
                .Append("</ActivationDependencies> ")
                .Append("<ElementManifests> ")
                .Append("<ElementManifest Location='elements.xml'/> ")
                .Append("<ElementFile Location='" + SecurityElement.Escape(formInfo.FormPath.Substring((formInfo.FormPath.LastIndexOf(@"\") + 1))) + "'/> ");


            // The DLL entry is added only when ProcessForm kept HasCodeBehind; its name is cut
            // after the last backslash, like the form's.
            if (formInfo.HasCodeBehind)
                sb.Append("<ElementFile Location='" + SecurityElement.Escape(formInfo.DllPath.Substring((formInfo.DllPath.LastIndexOf(@"\") + 1))) + "' /> ");


            sb.Append("</ElementManifests> ")
                .Append("<Properties> ")

                .Append("<Property Key='FeatureName' Value='InfoPath Form Template Feature'/> ")

                .Append("</Properties> ")
                .Append("</Feature>");


            return sb.ToString();
        }

    }
}
