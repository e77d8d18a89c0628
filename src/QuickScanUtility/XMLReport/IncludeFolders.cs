/*
 * Collects folder paths in the order they are added and writes them as an IncludedFolders element.
 * Each path becomes one FolderPath child that holds a FolderPathName element.
 */
using System.Collections.Generic;
using System.Xml;

namespace QuickScanUtility.XMLReport
{
    public class IncludeFolders
    {
        private class FolderPath
        {
            public FolderPath(string Path)
            {
                this.Path = Path;
            }

            public string Path;

            public void ToXML(XmlWriter writer)
            {
                writer.WriteStartElement("FolderPath");
                writer.WriteElementString("FolderPathName", this.Path);
                writer.WriteEndElement();
            }
        }

        List<FolderPath> FolderPaths = new List<FolderPath>();

        public void AddFolderPath(string Path)
        {
            FolderPaths.Add(new FolderPath(Path));
        }


        /// <summary>
        /// With no paths added, an empty IncludedFolders element is still written. Duplicate paths
        /// are written as separate entries.
        /// </summary>
        public void ToXML(XmlWriter writer)
        {
            writer.WriteStartElement("IncludedFolders");
            foreach (var folder in FolderPaths)
            {
                folder.ToXML(writer);
            }
            writer.WriteEndElement();
        }
    }
}
