/*
 * Turns InfoPath form templates into SharePoint feature folders and then into a WSP package.
 * ProcessForm copies each template into a folder named after its Title under FeaturesFolder, adds
 * the code-behind DLL, extracting the template through ZipManager when no DLL path is given, and
 * writes elements.xml and feature.xml there. Each form appends one status line to a StringBuilder
 * kept for the instance's lifetime. RunWSPBuilder, called separately, copies tool files into
 * Output, runs a batch file and deletes the helper files again. All paths are built from
 * Environment.CurrentDirectory, so the working directory decides where everything lands.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Security;

namespace ZenvaNex.InfoPathFormsLib
{
    public class FormsFeatureManager
    {
        /// <summary>
        /// Relative path, joined to the current directory in ProcessForm; by default it sits inside
        /// Output, where RunWSPBuilder's cleanup deletes only top-level files, so the feature
        /// folders survive it.
        /// </summary>
        private string _featuresFolder = "Output\\12\\TEMPLATE\\FEATURES"; 

        public string FeaturesFolder
        {
            get { return _featuresFolder; }
            set { _featuresFolder = value; }
        }

        private List<FormFeature> formsList = new List<FormFeature>();
        /// <summary>
        /// Never cleared, so each return from ProcessForm or ProcessForms holds the lines of every
        /// form this instance has processed so far; the second form's call returns both lines.
        /// </summary>
        private StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Only the default folder is created at construction; a FeaturesFolder set later is not
        /// created here, though ProcessForm creates the whole destination path with
        /// Directory.CreateDirectory.
        /// </summary>
        public FormsFeatureManager()
        { 
            if (!Directory.Exists(FeaturesFolder))
            {
                Directory.CreateDirectory(FeaturesFolder);
            }
        }

        public List<FormFeature> FormsList
        {
            get { return formsList; }
            set { formsList = value; }
        }

        public string ProcessForms()
        {
            return ProcessForms(formsList);
        }

        /// <summary>
        /// ProcessForm rethrows, so the first failing form ends the loop; folders already written
        /// for earlier forms stay on disk.
        /// </summary>
        public string ProcessForms(List<FormFeature> formsFeatureList)
        { 
            foreach (FormFeature ff in formsFeatureList)
            {
                ProcessForm(ff);
            }

            return sb.ToString();
        }

        public string ProcessForm(FormFeature formFeature)
        {
            FileInfo fi = null;
            FileInfo dllFile = null;
            string cabFile = null;
            try
            {
                fi = new FileInfo(formFeature.FormPath);

                #region Create Directories and Copy Files

                // With the default folder and Title "Expense", this is <current
                // directory>\Output\12\TEMPLATE\FEATURES\Expense. A Title that matches an existing
                // folder reuses it, and the copies below overwrite same-named files.
                string destinationDirectoryName = Environment.CurrentDirectory + @"\" + FeaturesFolder + @"\" + formFeature.Title;
                sb.Append(fi.Name).Append(" - ");

                if (!Directory.Exists(destinationDirectoryName))
                    Directory.CreateDirectory(destinationDirectoryName);

                File.Copy(formFeature.FormPath, destinationDirectoryName + @"\" + fi.Name, true);

                if (formFeature.HasCodeBehind)
                {
                    if (string.IsNullOrEmpty(formFeature.DllPath))
                    {
                        #region Find .dll File Name
                        // Only the extension changes, in any case, so the copy never takes the
                        // template's own name: "Form.XSN" becomes "Form.cab".
                        cabFile = Environment.CurrentDirectory + @"\" + Path.ChangeExtension(fi.Name, "cab");
                        // The copy happens only for a ".xsn" path, in any case. Any other path leaves
                        // cabFile pointing at a file that may not exist, so the extraction fails and
                        // the catch rethrows.
                        if (formFeature.FormPath.EndsWith(".xsn", StringComparison.OrdinalIgnoreCase))
                            File.Copy(formFeature.FormPath, cabFile, true);

                        // This overwrites the static UnzipPath, which is shared by every caller.
                        // The finally block then deletes this directory with all its contents and
                        // clears the DllPath taken from it, so the next run looks it up again.
                        ZipManager.UnzipPath = Environment.CurrentDirectory + @"\UnCabbed";
                        ZipManager.ExtractItems(cabFile);
                        File.Delete(cabFile);

                        // Only DLLs directly in the extraction folder count. With several, the
                        // loop keeps the last path returned, so the choice follows GetFiles order.
                        string[] dllFileList = Directory.GetFiles(ZipManager.UnzipPath, @"*.dll");
                        if (dllFileList.Length > 0)
                        {
                            foreach (string s in dllFileList)
                            {
                                formFeature.DllPath = s;
                            }
                        }
                        #endregion
                    }

                    // Clearing HasCodeBehind on the caller's object keeps feature.xml from listing
                    // a DLL when none was found.
                    if (string.IsNullOrEmpty(formFeature.DllPath))
                    {
                        formFeature.HasCodeBehind = false;
                    }
                    else
                    {
                        dllFile = new FileInfo(formFeature.DllPath);
                        File.Copy(formFeature.DllPath, destinationDirectoryName + @"\" + dllFile.Name, true);
                    }

                }
                // A full line reads, for example, "Form.xsn - Found code behind - Successed".
                sb.Append(formFeature.HasCodeBehind ? "Found code behind" : "No code behind").Append(" - ");
                #endregion

                #region Create XML Files

                // Both XML files are written while DllPath still holds any extracted DLL, before
                // the finally block clears it, so feature.xml names the copied DLL. StreamWriter
                // writes UTF-8, matching the declared encoding.
                StreamWriter sw;
                sw = new StreamWriter(destinationDirectoryName + @"\elements.xml");
                sw.Write(GetElementsXML(formFeature));
                sw.Flush();
                sw.Close();

                sw = new StreamWriter(destinationDirectoryName + @"\feature.xml");
                sw.Write(GetFeatureXML(formFeature));
                sw.Flush();
                sw.Close();

                sb.Append("Successed");
                #endregion

            }
            catch (Exception ex)
            {
                sb.Append("Failed");
                // The status text ends in "Failed", and the new exception carries only the
                // message, not the original exception or its stack.
                throw new Exception(ex.Message);
            }
            finally
            {
                // Cleanup errors are swallowed so they cannot mask the result. UnzipPath is always
                // non-empty, so the extraction folder is deleted on every call, even for forms
                // without code behind. A DllPath found in that folder goes with it; one the caller
                // gave stays.
                try
                {
                    if (!string.IsNullOrEmpty(cabFile))
                    {
                        formFeature.DllPath = string.Empty;
                        File.Delete(cabFile);
                    }
                    if (!string.IsNullOrEmpty(ZipManager.UnzipPath))
                    {
                        Directory.Delete(ZipManager.UnzipPath, true);
                    }
                }
                catch (Exception)
                { }
            }
            sb.Append(Environment.NewLine);

            return sb.ToString();
        }

        /// <summary>
        /// Site-scoped module that provisions the template into the FormServerTemplates library.
        /// The file name is escaped, so a quote or an ampersand in it stays well-formed XML.
        /// </summary>
        private string GetElementsXML(FormFeature formInfo)
        { 
            StringBuilder strXml = new StringBuilder();
            strXml.Append("<?xml version='1.0' encoding='utf-8' ?> ")
                .Append("<Elements xmlns='http://schemas.microsoft.com/sharepoint/'> ")
                .Append("<Module Name='XSN' Url='FormServerTemplates' RootWebOnly='TRUE'> ")
                .Append("<File Url='" + SecurityElement.Escape(Path.GetFileName(formInfo.FormPath)) + @"' Name='" + SecurityElement.Escape(Path.GetFileName(formInfo.FormPath)) + @"' Type='GhostableInLibrary'/> ")
                .Append("</Module> ")
                .Append("</Elements> ");

            return strXml.ToString();
        }
         
        /// <summary>
        /// Builds the site-scoped feature manifest with the XsnFeatureReceiver and one activation
        /// dependency. Guid.ToString() already gives the hyphenated form without braces, so the
        /// Replace calls leave it unchanged; Title is escaped, so "A &amp; B" is written as "A
        /// &amp;amp; B".
        /// </summary>
        private string GetFeatureXML(FormFeature formInfo)
        {
            StringBuilder strXml = new StringBuilder();
            strXml.Append(@"<?xml version='1.0' encoding='utf-8' ?>")
                .Append(@"<Feature xmlns='http://schemas.microsoft.com/sharepoint/' ")
                .Append(@"Id='" + formInfo.FeatureID.ToString().Replace("{", "").Replace("}", "") + "' ")
                .Append(@"Title='" + SecurityElement.Escape(formInfo.Title) + "' ")
                .Append(@"Description='This feature deploys the browser enabled InfoPath Form.' ")
                .Append("Version='12.0.0.0' ")
                .Append(@"Scope='Site' ")
                .Append(@"DefaultResourceFile='ipfscore' ")
                .Append(@"ReceiverClass='Microsoft.Office.InfoPath.Server.Administration.XsnFeatureReceiver' ")
                .Append(@"ReceiverAssembly='Microsoft.Office.InfoPath.Server, Version=12.0.0.0, Culture=neutral, PublicKeyToken=71e9bce111e9429c' > ")
                .Append(@"<ActivationDependencies> ")
                .Append(@"<ActivationDependency FeatureId='C88C4FF1-DBF5-4649-AD9F-C6C426EBCBF5'/> ")
                .Append(@"</ActivationDependencies> ")
                .Append(@"<ElementManifests> ")
                .Append(@"<ElementManifest Location='elements.xml'/> ")
                .Append(@"<ElementFile Location='" + SecurityElement.Escape(Path.GetFileName(formInfo.FormPath)) + @"'/> ");
            // HasCodeBehind here reflects ProcessForm's check, so a template without a found DLL
            // gets only its own ElementFile. Only the DLL's file name is written, since
            // ProcessForm copied it into the feature folder.
            if (formInfo.HasCodeBehind)
            {
                strXml.Append(@"<ElementFile Location='" + SecurityElement.Escape(Path.GetFileName(formInfo.DllPath)) + "' /> ");
            }
            strXml.Append(@"</ElementManifests> ")
                .Append(@"<Properties> ")
                .Append(@"<Property Key='FeatureName' Value='InfoPath Form Template Feature'/> ")
                .Append(@"</Properties> ")
                .Append(@"</Feature>");

            return strXml.ToString();
        }

        /// <summary>
        /// Execute WSPBuilder to create WSP
        /// </summary>
        /// <param name="wspName">The name of the WSP file</param>
        public void RunWSPBuilder(string wspName)
        {
            // The name is passed to a batch file, so characters with special meaning to the
            // command shell are refused; a null or empty name is let through.
            if (!string.IsNullOrEmpty(wspName) && wspName.IndexOfAny(new char[] { '&', '|', '<', '>', '^', '"', '%', '\r', '\n' }) >= 0)
                throw new ArgumentException("The WSP name contains characters that are not allowed.", "wspName");

            if (File.Exists(Environment.CurrentDirectory + @"\Output\Output.wsp"))
                File.Delete(Environment.CurrentDirectory + @"\Output\Output.wsp");

            if (File.Exists(Environment.CurrentDirectory + @"\Output\solutionid.txt"))
                File.Delete(Environment.CurrentDirectory + @"\Output\solutionid.txt"); 

            #region Copy WSPBuilder Files to Output Directory
            
            // Every top-level file of WSPBuilderLib is copied into Output, overwriting earlier
            // copies; the cleanup after the build removes them again unless they end in ".wsp" or
            // ".txt".
            DirectoryInfo di = new DirectoryInfo(Environment.CurrentDirectory + @"\WSPBuilderLib");
            FileInfo[] fi = di.GetFiles();

            foreach(FileInfo file in fi)
            { 
                file.CopyTo(Path.Combine(Environment.CurrentDirectory + @"\Output", Path.GetFileName(file.FullName)), true);
            }
            #endregion

            #region Execute WSP Builder
            Process p = new Process();
            p.EnableRaisingEvents = false;
            p.StartInfo.FileName = "ExecWSPBuilder.bat";
            p.StartInfo.Arguments = wspName; 
            p.StartInfo.UseShellExecute = false;
            p.StartInfo.CreateNoWindow = true;
            p.Start();
            // Blocks until the batch file ends, with no timeout, and its exit code is not read.
            p.WaitForExit();
            p.Close();

            di = new DirectoryInfo(Environment.CurrentDirectory + @"\Output");
            fi = di.GetFiles();

            foreach (FileInfo file in fi)
            {
                // The extension match is case-sensitive, so only files ending exactly in ".wsp" or
                // ".txt" survive, e.g. "Forms.WSP" would be deleted; subfolders such as the
                // feature tree are kept.
                if (!file.Extension.Equals(".wsp") && !file.Extension.Equals(".txt"))
                {
                    File.Delete(file.FullName);
                }
            }
            #endregion
        }
         
    }
}
