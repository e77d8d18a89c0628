/*
 * Holds a name and size as text and writes them to XML as a Before element, with the name inside a
 * LocalisableString child of BeforeName and the size in BeforeSize.
 */
using System.Xml;

namespace QuickScanUtility.XMLReport
{
    public class Before
    {
        public string Name;
        public string Size;

        public Before(string Name, string Size)
        {
            this.Name = Name;
            this.Size = Size;
        }

        /// <summary>
        /// Writes at the writer's current position; the caller owns the writer and any enclosing
        /// elements.
        /// </summary>
        public void ToXML(XmlWriter writer)
        {
            writer.WriteStartElement("Before");
            writer.WriteStartElement("BeforeName");
            writer.WriteElementString("LocalisableString", Name);
            writer.WriteEndElement();
            writer.WriteElementString("BeforeSize", Size);
            writer.WriteEndElement();
        }
    }
}
