using System;

namespace ZenvaNex.InfoPathFormsLib
{
    /// <summary>
    /// One form template to package. DllPath may be left empty so it is looked up inside the
    /// template.
    /// </summary>
    public class FormFeature
    { 
        private string _formPath;
        private string _dllPath;
        private bool _hasCodeBehind;
        private Guid _featureID;
        private string _title;

        public string FormPath
        {
            get { return _formPath; }
            set { _formPath = value; }
        }

        public string DllPath
        {
            get { return _dllPath; }
            set { _dllPath = value; }
        }

        public bool HasCodeBehind
        {
            get { return _hasCodeBehind; }
            set { _hasCodeBehind = value; }
        }

        /// <summary>
        /// Written into feature.xml as the feature Id. An unset, default Guid is written as is.
        /// </summary>
        public Guid FeatureID
        {
            get { return _featureID; }
            set { _featureID = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
    }
}
