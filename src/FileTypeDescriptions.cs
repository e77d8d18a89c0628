using System.Collections.Generic;

using FileServerFrontEnd.Model;

namespace FileServerFrontEnd
{
    /// <summary>
    /// ExtensionType class contains information about an extension.
    /// </summary>
    public class ExtensionType : System.IEquatable<ExtensionType>
    {
        /// <summary>
        /// Public readonly fields. The category is part of equality, so the same extension under
        /// two categories gives two distinct entries.
        /// </summary>
        public readonly FileTypeCategory _category;
        public readonly string _extension;

        public ExtensionType(FileTypeCategory category, string extension)
        {
            _category = category;
            _extension = extension;
        }

        public ExtensionType(FileTypeCategory category)
        {
            _category = category;
            _extension = "";
        }

        public ExtensionType(ExtensionType rhs)
        {
            _category = rhs._category;
            // The copy gets its own string instance. A null extension here throws, so the copy
            // constructor expects a non-null extension.
            _extension = new string(rhs._extension.ToCharArray());
        }

        /// <summary>
        /// Make a copy of this instance.
        /// </summary>
        /// <returns>a new ExtensionType that is a copy of this instance.</returns>
        public ExtensionType Clone()
        {
            return new ExtensionType(this);
        }

        /// <summary>
        /// Format the extension for display to the user.
        /// </summary>
        /// <returns>Extension description for user.</returns>
        public string UserVisibleString()
        {
            // Builds the display form, e.g. "pdf" gives "*.pdf". The category-only constructor
            // gives "*.".
            return "*." + _extension;
        }

        /// <summary>
        /// Test for equality of two instances.
        /// </summary>
        /// <param name="et">Instance to compare.</param>
        /// <returns>True if equal.</returns>
        public bool Equals(ExtensionType et)
        {
            // Matching is case-sensitive and needs both the extension and the category to agree. A
            // null argument throws. Object.Equals and GetHashCode are not overridden, so this is
            // used only through IEquatable, e.g. by List.Contains.
            return ((et._extension.Equals(_extension)) && (et._category == _category));
        }
    }

    /// <summary>
    /// File type checking implementation class (implements the IFileTypeDescriptions interface).
    /// </summary>
    internal class FileTypeDescriptions : IFileTypeDescriptions
    {
        /// <summary>
        /// Set all extensions.
        /// </summary>
        public FileTypeDescriptions()
        {
            // The fixed catalogue of supported types. Order within each category is the order
            // callers get back from the methods below.
            _extensions = new List<ExtensionType>();

            _extensions.Add(new ExtensionType(FileTypeCategory.WORD, "docx"));
            _extensions.Add(new ExtensionType(FileTypeCategory.WORD, "docm"));
            _extensions.Add(new ExtensionType(FileTypeCategory.WORD, "doc"));
            _extensions.Add(new ExtensionType(FileTypeCategory.WORD, "dotx"));
            _extensions.Add(new ExtensionType(FileTypeCategory.WORD, "dotm"));
            _extensions.Add(new ExtensionType(FileTypeCategory.WORD, "dot"));

            _extensions.Add(new ExtensionType(FileTypeCategory.EXCEL, "xlsx"));
            _extensions.Add(new ExtensionType(FileTypeCategory.EXCEL, "xlsm"));
            _extensions.Add(new ExtensionType(FileTypeCategory.EXCEL, "xls"));
            _extensions.Add(new ExtensionType(FileTypeCategory.EXCEL, "xltx"));
            _extensions.Add(new ExtensionType(FileTypeCategory.EXCEL, "xltm"));
            _extensions.Add(new ExtensionType(FileTypeCategory.EXCEL, "xlt"));

            _extensions.Add(new ExtensionType(FileTypeCategory.JPEG, "jpeg"));
            _extensions.Add(new ExtensionType(FileTypeCategory.JPEG, "jpg"));
            _extensions.Add(new ExtensionType(FileTypeCategory.JPEG, "jpe"));
            _extensions.Add(new ExtensionType(FileTypeCategory.JPEG, "jfif"));
            _extensions.Add(new ExtensionType(FileTypeCategory.JPEG, "jif"));
            _extensions.Add(new ExtensionType(FileTypeCategory.JPEG, "jfi"));

            _extensions.Add(new ExtensionType(FileTypeCategory.POWERPOINT, "pptx"));
            _extensions.Add(new ExtensionType(FileTypeCategory.POWERPOINT, "pptm"));
            _extensions.Add(new ExtensionType(FileTypeCategory.POWERPOINT, "ppt"));
            _extensions.Add(new ExtensionType(FileTypeCategory.POWERPOINT, "ppsx"));
            _extensions.Add(new ExtensionType(FileTypeCategory.POWERPOINT, "ppsm"));
            _extensions.Add(new ExtensionType(FileTypeCategory.POWERPOINT, "pps"));
            _extensions.Add(new ExtensionType(FileTypeCategory.POWERPOINT, "potx"));
            _extensions.Add(new ExtensionType(FileTypeCategory.POWERPOINT, "potm"));
            _extensions.Add(new ExtensionType(FileTypeCategory.POWERPOINT, "pot"));

            _extensions.Add(new ExtensionType(FileTypeCategory.PDF, "pdf"));

            _extensions.Add(new ExtensionType(FileTypeCategory.PNG, "png"));

            _extensions.Add(new ExtensionType(FileTypeCategory.TIFF, "tif"));
            _extensions.Add(new ExtensionType(FileTypeCategory.TIFF, "tiff"));
        }

        #region /// Public interface implementation

        /// <summary>
        /// Find out what the general inclusion setting would be for the given list of extensions.
        /// </summary>
        /// <param name="extensions">List of extensions to be considered.</param>
        /// <returns>General inclusion setting based on argument.</returns>
        public FileTypeInclusion GetGeneralFileTypeInclusion(List<ExtensionType> extensions)
        {
            // ALL only when every catalogue entry is in the argument. Extra entries in the
            // argument do not matter, and one missing entry makes it CUSTOM.
            FileTypeInclusion res = FileTypeInclusion.ALL;
            foreach (ExtensionType defExt in _extensions)
            {
                if (!extensions.Contains(defExt))
                {
                    res = FileTypeInclusion.CUSTOM;
                    break;
                }
            }
            return res;
        }

        /// <summary>
        /// Get the list of extensions that constitute select all.
        /// </summary>
        /// <param name="extensions">[Out] List of extensions.</param>
        public void SetAllExtensions(out List<ExtensionType> extensions)
        {
            // Gives a new list holding the same catalogue instances, so the caller can change the
            // list without touching the catalogue.
            extensions = new List<ExtensionType>();
            foreach (ExtensionType defExt in _extensions)
            {
                extensions.Add(defExt);
            }
        }

        /// <summary>
        /// Get the list of extensions in a category from the Model.
        /// </summary>
        /// <param name="category">Category to look at.</param>
        /// <returns>Extensions belonging to the category.</returns>
        public List<ExtensionType> GetAllFileTypesForCategory(FileTypeCategory category)
        {
            List<ExtensionType> ret = new List<ExtensionType>();
            foreach (ExtensionType et in _extensions)
            {
                if (et._category == category)
                {
                    ret.Add(et);
                }
            }
            return ret;
        }

        /// <summary>
        /// Convert from string representations of custom extension lists to model representations.
        /// </summary>
        /// <param name="extStrings">List of string to be converted.</param>
        /// <param name="extTypes">[Out] extension types.</param>
        public void CreateExtensionsTypesFromList(List<string> extStrings, out List<ExtensionType> extTypes)
        {
            extTypes = new List<ExtensionType>();
            foreach (string extString in extStrings)
            {
                // Case-sensitive lookup that takes the first catalogue entry with that extension.
                // Unknown strings are dropped without notice, and duplicates in the input give
                // duplicate entries.
                ExtensionType defType = _extensions.Find(extType => extString == extType._extension);

                if (defType != null)
                {
                    extTypes.Add(defType);
                }
            }
        }

        #endregion

        #region /// Private methods

        /// <summary>
        /// Find the extension description for the given extension.
        /// The search is not case sensitive.
        /// </summary>
        /// <param name="extension">Extension to lookup for.</param>
        /// <returns>Extension type found or null.</returns>
        private ExtensionType FindExtensionType(string extension)
        {
            foreach (ExtensionType et in _extensions)
            {
                // Case-insensitive, unlike the lookup in CreateExtensionsTypesFromList, e.g. "PDF"
                // matches "pdf" here but not there.
                if (et._extension.ToUpper().Equals(extension.ToUpper()))
                {
                    return et;
                }
            }
            return null;
        }

        #endregion

        #region /// Data

        private readonly List<ExtensionType> _extensions;

        #endregion
    }
}
