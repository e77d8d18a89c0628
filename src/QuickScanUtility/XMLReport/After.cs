/*
 * Writes one After element to the caller's XmlWriter. It holds AfterName, which wraps Name in a
 * LocalisableString element, and AfterSize, with Size as text. The writer must already be
 * positioned where the element belongs.
 */
using System;
using System.Xml;

namespace QuickScanUtility.XMLReport
{
    public class After
    {
        public string Name;
        public string Size;

        public After(string Name, string Size)
        {
            this.Name = Name;
            this.Size = Size;
        }

        public void ToXML(XmlWriter writer)
        {
            writer.WriteStartElement("After");

            // localised String example for name
            writer.WriteStartElement("AfterName");
            writer.WriteElementString("LocalisableString", this.Name);
            writer.WriteEndElement();

            // string example for size
            writer.WriteElementString("AfterSize", this.Size);

            writer.WriteEndElement();
        }
    }
}
