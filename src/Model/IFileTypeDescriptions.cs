using System.Collections.Generic;

namespace FileServerFrontEnd.Model
{
    /// <summary>
    /// The catalogue of known file extensions (implemented by FileTypeDescriptions).
    /// </summary>
    public interface IFileTypeDescriptions
    {
        FileTypeInclusion GetGeneralFileTypeInclusion(List<ExtensionType> extensions);

        void SetAllExtensions(out List<ExtensionType> extensions);

        List<ExtensionType> GetAllFileTypesForCategory(FileTypeCategory category);

        void CreateExtensionsTypesFromList(List<string> extStrings, out List<ExtensionType> extTypes);
    }
}
