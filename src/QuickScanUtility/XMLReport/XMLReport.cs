/*
 * Writes report sections as XML to an XmlWriter supplied by the caller. SkippedFilesUnsupported
 * gathers unsupported-file rows in the order they are added and writes them inside one wrapper
 * element; DataOverview writes a single element. Every ToXML call closes each element it opens, so
 * a section can be written at the writer's current position.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace QuickScanUtility.XMLReport
{
    public class SkippedFilesUnsupported
    {
        private class UnsupportedFile
        {
            public string FileTypeName, FileSize, Quantity;

            public UnsupportedFile(string FileTypeName, string FileSize, string Quantity)
            {
                this.FileTypeName = FileTypeName;
                this.FileSize = FileSize;
                this.Quantity = Quantity;
            }

            public void ToXML(System.Xml.XmlWriter writer)
            {
                // Only these two names are treated as text keys and wrapped in a LocalisableString
                // child. For example "FileTypeOther" gives UnsupportedFileTypeName containing
                // LocalisableString, while "abc" is written directly as the element's text.
                bool bIsLocalisedString = 
                    (FileTypeName == "FileTypeNoExtension") ||
                    (FileTypeName == "FileTypeOther");

                writer.WriteStartElement("UnsupportedFileType");
                if (bIsLocalisedString)
                {
                    writer.WriteStartElement("UnsupportedFileTypeName");
                    writer.WriteElementString("LocalisableString", FileTypeName);
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteElementString("UnsupportedFileTypeName", FileTypeName);
                }
                writer.WriteElementString("UnsupportedSize", FileSize);
                writer.WriteElementString("UnsupportedQuantity", Quantity);
            writer.WriteEndElement();
            }
        }

        private List<UnsupportedFile> unsupportedFiles = new List<UnsupportedFile>();

        public void AddUnsupportedFile(string FileTypeName, string FileSize, string Quantity)
        {
            unsupportedFiles.Add(new UnsupportedFile(FileTypeName, FileSize, Quantity));
        }

        public void ToXML(System.Xml.XmlWriter writer)
        {
            // With no rows added, an empty SkippedFilesUnsupported element is still written.
            writer.WriteStartElement("SkippedFilesUnsupported");
            foreach (UnsupportedFile uf in unsupportedFiles)
            {
                uf.ToXML(writer);
            }
            writer.WriteEndElement();
        }
    }

    public class DataOverview
    {
        public string Type, Size;

        public DataOverview(string Type, string Size)
        {
            this.Type = Type;
            this.Size = Size;
        }

        public void ToXML(System.Xml.XmlWriter writer)
        {
            writer.WriteStartElement("DataOverview");
            writer.WriteStartElement("DataOverviewDataTypeName");
            // Type is always wrapped as a LocalisableString, unlike unsupported type names, while
            // Size is written as given.
            writer.WriteElementString("LocalisableString", Type);
            writer.WriteEndElement();
            writer.WriteElementString("DataOverviewSize", Size);
            writer.WriteEndElement();
        }
    }
}
