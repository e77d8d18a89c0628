/*
 * Holds a name and size as text and writes them to XML as a Reclaimed element, with the name
 * inside a LocalisableString child of ReclaimedName and the size in ReclaimedSize.
 */
using System.Xml;

namespace QuickScanUtility.XMLReport
{
    public class Reclaimed
    {
        public string Name;
        public string Size;

        public Reclaimed(string Name, string Size)
        {
            this.Name = Name;
            this.Size = Size;
        }

        /// <summary>
        /// Writes at the writer's current position, so the caller decides which enclosing element
        /// this appears in.
        /// </summary>
        public void ToXML(XmlWriter writer)
        {
            writer.WriteStartElement("Reclaimed");
            writer.WriteStartElement("ReclaimedName");
            writer.WriteElementString("LocalisableString", Name);
            writer.WriteEndElement();
            writer.WriteElementString("ReclaimedSize", Size);
            writer.WriteEndElement();
        }
    }
}
