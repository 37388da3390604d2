/*
 * Extracts a cabinet file into a folder through CabLib, keeping the target folder and the last
 * file in static fields shared by all callers.
 */
namespace BrileVel.InfoPathFormsLib
{
    public static class ZipManager
    {
        /// <summary>
        /// Relative to the current directory; FormsFeatureManager overwrites it before each
        /// extraction.
        /// </summary>
        private static string _unzipPath = ".\\ATUnCabbed";

        public static string UnzipPath
        {
            get { return _unzipPath; }
            set { _unzipPath = value; }
        }
        private static string _zipFile;

        public static string ZipFile
        {
            get { return _zipFile; }
            set { _zipFile = value; }
        }

        public static void ExtractItems(string zipFile)
        {
            ZipManager.ZipFile = zipFile;

            CabLib.Extract ext = new CabLib.Extract();
            ext.ExtractFile(ZipFile, UnzipPath);
        }
    }
}
