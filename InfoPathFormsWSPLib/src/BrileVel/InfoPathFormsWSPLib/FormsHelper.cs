#region "New Changes"
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Security;
using Microsoft.SharePoint;
using CabLib;

namespace BrileVel.InfoPathFormsWSPLib
{
    /// <summary>
    /// This class will handle work with the file xsn.
    /// Extracting the .dll file from a cab file
    /// </summary>
    public static class ZipManager
    {
        #region member variables
        private static String _zipFile;

        public static String ZipFile
        {
            get { return _zipFile; }
            set { _zipFile = value; }
        }

        private static String _unzipPath = @".\ATUnCabbed";

        public static String UnzipPath
        {
            get { return _unzipPath; }
            set { _unzipPath = value; }
        }
        #endregion

        /// <summary>
        /// Stores the archive path in the shared static ZipFile before extracting, so the last
        /// archive handled stays visible to every caller; the extract goes into whatever UnzipPath
        /// holds at call time.
        /// </summary>
        public static void ExtractItems(String zipFile)
        {
            ZipFile = zipFile;
            Extract extractor = new Extract();
            extractor.ExtractFile(ZipFile, UnzipPath);
        }
    }

    /// <summary>
    /// Form info with Id and title
    /// </summary>
    public class FormFeature
    {
        private string _formPath;

        public string FormPath
        {
            get { return _formPath; }
            set { _formPath = value; }
        }
        private string _dllPath;

        public string DllPath
        {
            get { return _dllPath; }
            set { _dllPath = value; }
        }
        private bool _hasCodeBehind;

        public bool HasCodeBehind
        {
          get { return _hasCodeBehind; }
          set { _hasCodeBehind = value; }
        }
        private Guid _featureID;

        public Guid FeatureID
        {
          get { return _featureID; }
          set { _featureID = value; }
        }
        private string _title;

        public string Title
        {
          get { return _title; }
          set { _title = value; }
        }
    }

    /// <summary>
    /// Use this managers to create the file strucuture and the output wsp file for MOSS solution 
    /// </summary>
    public class FormsFeatureManager
    {
        #region member variables
      private string _featuresFolder = @"Output\12\TEMPLATE\FEATURES";
      public string FeaturesFolder
      {
        get { return _featuresFolder; }
        set { _featuresFolder = value; }
      }


      /// <summary>
      /// Stores the list of formfeatures
      /// </summary>
      private List<FormFeature> formsList = new List<FormFeature>();
      public List<FormFeature> FormsList
      {
        get { return formsList; }
        set { formsList = value; }
      }

      /// <summary>
      /// One log is shared by every call on this instance, so each ProcessForm and ProcessForms
      /// call returns everything logged so far, not only its own forms.
      /// </summary>
      StringBuilder sb = new StringBuilder();
      #endregion

      /// <summary>
      /// Creates the features folder if it does not exist
      /// </summary>
      public FormsFeatureManager()
      {
        // FeaturesFolder is relative, so it is created under the process working directory at
        // construction.
        if (!Directory.Exists(FeaturesFolder))
        {
          Directory.CreateDirectory(FeaturesFolder);
        }
      }

      /// <summary>
      /// Processes the stored forms and returns the summary as string for UI to show on a text box of the form.
      /// </summary>
      /// <returns></returns>
      public string ProcessForms()
      {
        // Each form is processed in order; an exception from one form stops the loop, and later
        // forms are not processed.
        foreach (FormFeature form in formsList)
        {
          ProcessForm(form);
        }

        return sb.ToString();
      }

      /// <summary>
      /// When a batch of forms will be converted to solution in a batch
      /// </summary>
      /// <param name="formsFeatureList">list of forms which will go to the same solution</param>
      /// <returns></returns>
      public string ProcessForms(List<FormFeature> formsFeatureList)
      {
        foreach (FormFeature form in formsFeatureList)
        {
          ProcessForm(form);
        }

        return sb.ToString();
      }

      /// <summary>
      /// A single XSN processing logic
      /// </summary>
      /// <param name="formFeature">formfeature object which contains form info path and other required infos</param>
      /// <returns>returns the processing log of the attempted form conviersion activity</returns>
      public string ProcessForm(FormFeature formFeature)
      {
        FileInfo formFileinfo = null;
        FileInfo dllFileinfo;
        string tempCabbedFile = null;

        try
        {


          formFileinfo = new FileInfo(formFeature.FormPath);
          // The feature folder is named after Title, so two forms with the same title write into
          // the same folder and overwrite each other's elements.xml and feature.xml.
          string dest = Environment.CurrentDirectory + @"\" + FeaturesFolder + @"\" + formFeature.Title;
          sb.Append(formFileinfo.Name).Append(" - ");

          if (!System.IO.Directory.Exists(dest))
          {
            System.IO.Directory.CreateDirectory(dest);
          }

          System.IO.File.Copy(formFeature.FormPath, dest + @"\" + formFileinfo.Name, true);


          if (formFeature.HasCodeBehind)
          {
            //just copying the given dll , if there is not , then extract the .dll from xsn and append the path


            if (String.IsNullOrEmpty(formFeature.DllPath))
            {

              // Only the extension changes, in any case, so the copy never takes the form's own
              // name: "Form.XSN" becomes "Form.cab".
              tempCabbedFile = Environment.CurrentDirectory + @"\" + Path.ChangeExtension(formFileinfo.Name, "cab");


              // The copy is made only for ".xsn" paths, in any case; any other path leaves no
              // archive at tempCabbedFile for the extractor to open.
              if (formFeature.FormPath.EndsWith(".xsn", StringComparison.OrdinalIgnoreCase))
              {
                System.IO.File.Copy(formFeature.FormPath, tempCabbedFile, true);
              }

              // UnzipPath is static and shared: setting it here also decides which folder the
              // finally block deletes, so it must be set before extraction and left unchanged
              // until cleanup.
              ZipManager.UnzipPath = Environment.CurrentDirectory + "\\UnCabbed";
              ZipManager.ExtractItems(tempCabbedFile);
              // The temporary copy is deleted here once extraction is done; the finally block
              // deletes it again in case an exception skipped this line.
              System.IO.File.Delete(tempCabbedFile);

              //end of zip section

              string[] dllFiles = System.IO.Directory.GetFiles(ZipManager.UnzipPath, "*.dll");
              if (dllFiles.Length > 0)
              {
                // With several libraries in the archive, each one overwrites DllPath, so only the
                // last file returned is kept.
                foreach (string f in dllFiles)
                {
                  formFeature.DllPath = f;
                }
              }
            }

            // A form flagged as code-behind with no library given and none found is downgraded, so
            // feature.xml lists no ElementFile for a library.
            if (String.IsNullOrEmpty(formFeature.DllPath))
            {
              formFeature.HasCodeBehind = false;
            }
            else
            {
              //do the copying of the form relevant file to project folder

              dllFileinfo = new FileInfo(formFeature.DllPath);
              System.IO.File.Copy(formFeature.DllPath, dest + @"\" + dllFileinfo.Name, true);
            }
          }

          sb.Append(formFeature.HasCodeBehind ? "Found code behind" : "No code behind").Append(" - ");
          //Step - 1 Create the elements XML
          StreamWriter sw = new StreamWriter(dest + @"\elements.xml");
          sw.Write(GetElementsXML(formFeature));
          sw.Flush();
          sw.Close();

          //Step -2 Create the feature.xml file
          sw = new StreamWriter(dest + @"\feature.xml");
          sw.Write(GetFeatureXML(formFeature));
          sw.Flush();
          sw.Close();
          sb.Append("Successed");
        }
        catch (Exception ex)
        {
          sb.Append("Failed");          
          // Only the message is rethrown, so the original exception type and stack trace are lost;
          // the log has "Failed" with no line break after it.
          throw new Exception(ex.Message);

        }
        finally
        {
          //do some cleanup
          try
          {
            // Cleanup failures are swallowed so they never hide the result or exception of the
            // work above.
            if (!String.IsNullOrEmpty(tempCabbedFile))
              System.IO.File.Delete(tempCabbedFile);

            if (!String.IsNullOrEmpty(ZipManager.UnzipPath))
              System.IO.Directory.Delete(ZipManager.UnzipPath, true);
          }
          catch (Exception)
          {
          }
        }
        // Reached only on success; each form's log entry ends with a newline.
        sb.Append(Environment.NewLine);
        return sb.ToString();
      }

      /// <summary>
      /// Executes a batch file which actually calls WSPBuilder.exe file with right arguments
      /// </summary>
      public void RunWSPBuilder()
      {
        //Remove all previous data
        if (File.Exists(Environment.CurrentDirectory + @"\Output\Output.wsp"))
        {
                File.Delete(Environment.CurrentDirectory + @"\Output\Output.wsp");
        }
        //Remove all previous data
        if (File.Exists(Environment.CurrentDirectory + @"\Output\solutionid.txt"))
        {
                File.Delete(Environment.CurrentDirectory + @"\Output\solutionid.txt");
        }

  //Copy WSPBuilder files from installation path to project folder

        DirectoryInfo source = new DirectoryInfo(Environment.CurrentDirectory + @"\WSPBuilderLib");
        // The builder library files are copied into Output so the batch file can run them next to
        // the generated features.
        foreach (FileInfo file in source.GetFiles())
        {
        file.CopyTo(Path.Combine(Environment.CurrentDirectory + @"\Output", Path.GetFileName(file.FullName)), true);
        }

        {
        System.Diagnostics.Process p = new System.Diagnostics.Process();
        p.EnableRaisingEvents = false;
        p.StartInfo.FileName = "ExecWSPBuilder.bat";
        p.StartInfo.UseShellExecute = false;
        p.StartInfo.CreateNoWindow = true;
        p.Start();
        // Blocks until the batch file exits; its exit code is not checked.
        p.WaitForExit();
        p.Close();


        //Remove all contents from Output folder except the wsp file


              DirectoryInfo di = new DirectoryInfo(Environment.CurrentDirectory + @"\Output");

              // Everything except .wsp and .txt files is removed, which keeps the package and
              // solutionid.txt but also deletes the builder files copied in above.
              foreach (FileInfo file in di.GetFiles())
              {
                  if (!file.Extension.Equals(".wsp") && !file.Extension.Equals(".txt"))
                  {
                      File.Delete(file.FullName);
                  }
              }

        }



      }

      /// <summary>
      /// Creates the elements.xml contents based on the form file name and folder structure
      /// </summary>
      /// <param name="formInfo"></param>
      /// <returns></returns>
      private string GetElementsXML(FormFeature formInfo)
      {
        StringBuilder sb = new StringBuilder();
        sb.Append("<?xml version='1.0' encoding='utf-8' ?> ")
        .Append("<Elements xmlns='http://schemas.microsoft.com/sharepoint/'> ")
        .Append("<Module Name='XSN' Url='FormServerTemplates' RootWebOnly='TRUE'> ")
        .Append("<File Url='" + SecurityElement.Escape(formInfo.FormPath.Substring(formInfo.FormPath.LastIndexOf(@"\") + 1)) + "' Name='" + SecurityElement.Escape(formInfo.FormPath.Substring(formInfo.FormPath.LastIndexOf(@"\") + 1))+ "' Type='GhostableInLibrary'/> ")
        .Append("</Module> ")
        .Append("</Elements> ");
        return sb.ToString();
      }

      /// <summary>
      /// Creates the Feature.xml content 
      /// </summary>
      /// <param name="formInfo"></param>
      /// <returns></returns>
      private string GetFeatureXML(FormFeature formInfo)
      {
          StringBuilder sb = new StringBuilder();
           sb.Append("<?xml version='1.0' encoding='utf-8' ?>")
        .Append("<Feature xmlns='http://schemas.microsoft.com/sharepoint/' ")
        .Append("Id='" + formInfo.FeatureID.ToString().Replace("{","").Replace("}","") + "' ")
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
        .Append("<ElementFile Location='" + SecurityElement.Escape(formInfo.FormPath.Substring(formInfo.FormPath.LastIndexOf(@"\") + 1)) + "'/> ");
           
           // The library is listed only when HasCodeBehind is still true after ProcessForm, which
           // leaves DllPath non-empty in that case.
           if (formInfo.HasCodeBehind)
           {
               sb.Append("<ElementFile Location='" + SecurityElement.Escape(formInfo.DllPath.Substring(formInfo.DllPath.LastIndexOf(@"\") + 1)) + "' /> ");
           }
               
           
           sb.Append("</ElementManifests> ")
        .Append("<Properties> ")
        .Append("<Property Key='FeatureName' Value='InfoPath Form Template Feature'/> ")
        .Append("</Properties> ")
        .Append("</Feature>");

           return sb.ToString();
      }
    }
    #endregion
}
