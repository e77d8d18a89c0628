using System.Xml;
using System.Reflection;
using System.Globalization;

namespace FileServerFrontEnd
{
	/// <summary>
	/// Summary description for XmlStringLocaliser.
	/// </summary>
	public class XmlStringLocaliser : XmlFilter
	{
		/// <summary>
		/// Holds the type whose non-public static properties supply the localised text, looked up
		/// by tag name.
		/// </summary>
		private System.Type _strings;

		// Proscript to ensure nobody attempts to use the default constructor for this class
		private XmlStringLocaliser()
		{
		}

		public XmlStringLocaliser(System.Type strings)
		{
			_strings = strings;
		}

		protected override bool ProcessNode(XmlReader xmlReader, XmlWriter xmlWriter)
		{
			if (xmlReader.IsStartElement("element", "http://www.w3.org/2001/XMLSchema") &&
				xmlReader.GetAttribute("type") == "LocalisableStringType")
			{
				// Found a schema, step through its attributes
				xmlWriter.WriteStartElement("element", "http://www.w3.org/2001/XMLSchema");
				// Every element found here carries a "type" attribute, so there is always a first
				// attribute to move to.
				xmlReader.MoveToFirstAttribute();
				do 
				{
					if ("type" == xmlReader.LocalName)
					{
						// Overwrite this attribute
						xmlWriter.WriteAttributeString("type", "xs:string");
					}
					else
					{
						// Copy the original
						xmlWriter.WriteAttributeString(xmlReader.LocalName, xmlReader.NamespaceURI, xmlReader.Value);
					}
				}
				while (xmlReader.MoveToNextAttribute());
				// Returns the reader to the element so the caller's reading continues from the
				// node rather than an attribute.
				xmlReader.MoveToElement();	
				xmlWriter.WriteEndElement();
				return true;

			}

			if (xmlReader.IsStartElement("LocalisableString"))
			{
				// A tag with no matching non-public static property is written as it is.
				string localisationTag = xmlReader.ReadString();
				PropertyInfo stringProperty = _strings.GetProperty(localisationTag, BindingFlags.NonPublic |BindingFlags.Static);
				object locStr = stringProperty?.GetValue(null, BindingFlags.Static | BindingFlags.GetProperty, null, null, (CultureInfo)null) ?? localisationTag;
				xmlWriter.WriteString(locStr.ToString());
				return true;
			}

			// False leaves the node for the base filter to copy unchanged.
			return false;
		}
	}
}
