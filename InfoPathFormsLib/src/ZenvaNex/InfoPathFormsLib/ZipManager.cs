/*
 * Extracts a cabinet file into UnzipPath with CabLib's Extract class. Both paths are static, so
 * every caller shares them: ExtractItems stores its argument in ZipFile and uses whichever
 * UnzipPath was set last, which is relative by default.
 */
using CabLib;

namespace ZenvaNex.InfoPathFormsLib
{
    public static class ZipManager
    {
        private static string _zipFile;
        private static string _unzipPath= @".\ATUnCabbed";
        
        public static string UnzipPath
        {
            get { return _unzipPath; }
            set { _unzipPath = value; }
        }

        public static string ZipFile
        {
            get { return _zipFile; }
            set { _zipFile = value; }
        }

        public static void ExtractItems(string zipFile)
        {
            ZipFile = zipFile;
            Extract extractObject = new Extract();
            extractObject.ExtractFile(ZipFile, UnzipPath); 
        } 
    }
}
