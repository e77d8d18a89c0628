/*
 * Maps a file path or extension to one of a fixed set of document, image and archive kinds, with
 * Unknown for anything not in the table. FromPath takes the extension with Path.GetExtension,
 * lower-cases it and looks it up in a static dictionary, so path matching ignores case.
 * FromExtension on its own expects the lower-case form with its leading dot.
 */
using System.Collections.Generic;
using System.IO;

namespace QuickScanUtility
{
    public class SupportedFileType
    {
        public enum Type
        {
            /// <summary>
            /// Unknown is -1, which keeps it outside the 0 to 6 range used by the known kinds.
            /// </summary>
            Unknown = -1,
            PowerPoint = 0,
            Word = 1,
            Excel = 2,
            PDF = 3,
            JPEG = 4,
            ZIP = 5,
            TIFF = 6
        }

        /// <summary>
        /// Keys are lower case and include the dot; several extensions map to the same kind.
        /// </summary>
        private static Dictionary<string, Type> TypeExtensions =
            new Dictionary<string, Type>()
            {
                {".ppt", Type.PowerPoint},
                {".pot", Type.PowerPoint},
                {".pps", Type.PowerPoint},
                {".ppa", Type.PowerPoint},
                {".ppam", Type.PowerPoint},
                {".pptx", Type.PowerPoint},
                {".potx", Type.PowerPoint},
                {".ppsx", Type.PowerPoint},
                {".sldx", Type.PowerPoint},
                {".pptm", Type.PowerPoint},
                {".potm", Type.PowerPoint},
                {".ppsm", Type.PowerPoint},
                {".sldm", Type.PowerPoint},
                {".docx", Type.Word},
                {".docm", Type.Word},
                {".doc",  Type.Word},
                {".dotx", Type.Word},
                {".dotm", Type.Word},
                {".dot",  Type.Word},
                {".xlsx", Type.Excel},
                {".xlsm", Type.Excel},
                {".xls",  Type.Excel},
                {".xltx", Type.Excel},
                {".xltm", Type.Excel},
                {".xlt",  Type.Excel},
                {".pdf",  Type.PDF},
                {".jpeg", Type.JPEG},
                {".jpg",  Type.JPEG},
                {".jpe",  Type.JPEG},
                {".jfif", Type.JPEG},
                {".jif",  Type.JPEG},
                {".jfi",  Type.JPEG},
                {".zip",  Type.ZIP},
                {".tiff", Type.TIFF},
                {".tif",  Type.TIFF}
            };

        public static Type FromExtension(string ext)
        {
            Type t;
            // The lookup is case-sensitive: FromExtension(".PDF") gives Unknown, while
            // FromPath("A.PDF") gives PDF.
            if (!TypeExtensions.TryGetValue(ext, out t))
            {
                t = Type.Unknown;
            }
            return t;
        }

        public static Type FromPath(string path)
        {
            return FromExtension(GetCanonicalExtension(path));
        }

        public static string GetCanonicalExtension(string path)
        {
            // For "report.Final.DOCX" this returns ".docx"; a path with no extension gives an
            // empty string, which maps to Unknown.
            return Path.GetExtension(path).ToLowerInvariant();
        }
    }
}
