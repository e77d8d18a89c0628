namespace SharedCS.Properties {
    using System;
    
    
    /// <summary>
    ///   The strings and images of the shared library that the console reads (texts and images in Resources.resx).
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("SharedCS.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap alert {
            get {
                object obj = ResourceManager.GetObject("alert", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Excel.
        /// </summary>
        public static string FileTypesExcel {
            get {
                return ResourceManager.GetString("FileTypesExcel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to JPEG.
        /// </summary>
        public static string FileTypesJPEG {
            get {
                return ResourceManager.GetString("FileTypesJPEG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PDF.
        /// </summary>
        public static string FileTypesPDF {
            get {
                return ResourceManager.GetString("FileTypesPDF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PNG.
        /// </summary>
        public static string FileTypesPNG {
            get {
                return ResourceManager.GetString("FileTypesPNG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PowerPoint.
        /// </summary>
        public static string FileTypesPowerpoint {
            get {
                return ResourceManager.GetString("FileTypesPowerpoint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TIFF.
        /// </summary>
        public static string FileTypesTIFF {
            get {
                return ResourceManager.GetString("FileTypesTIFF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Word.
        /// </summary>
        public static string FileTypesWord {
            get {
                return ResourceManager.GetString("FileTypesWord", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This folder has already been added..
        /// </summary>
        public static string LocationAlreadyAddedWarningString {
            get {
                return ResourceManager.GetString("LocationAlreadyAddedWarningString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The selected item is not a file system folder. Please select a folder on a drive or network share..
        /// </summary>
        public static string NotFileSystemDirWarningString {
            get {
                return ResourceManager.GetString("NotFileSystemDirWarningString", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap Warning {
            get {
                object obj = ResourceManager.GetObject("Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
