/*
 * Holds a status, a count of optimizable files and a version as text, and writes them to XML as a
 * single Misc element.
 */
using System.Xml;

namespace QuickScanUtility.XMLReport
{
    public class Misc
    {
        private string Status;
        private string NumberOfOptimizableFiles;
        private string Version;

        public Misc(string Status, string NumberOfOptimizableFiles, string Version)
        {
            this.Status = Status;
            this.NumberOfOptimizableFiles = NumberOfOptimizableFiles;
            this.Version = Version;
        }

        /// <summary>
        /// Only the status goes inside a LocalisableString child; the count and version are plain
        /// elements named NumberOptimizableFiles and NXPVersion, so the element names differ from
        /// the field names.
        /// </summary>
        public void ToXML(XmlWriter writer)
        {
            writer.WriteStartElement("Misc");
            writer.WriteStartElement("Status");
            writer.WriteElementString("LocalisableString", Status);
            writer.WriteEndElement();
            writer.WriteElementString("NumberOptimizableFiles", NumberOfOptimizableFiles);
            writer.WriteElementString("NXPVersion", Version);
            writer.WriteEndElement();
        }
    }
}
