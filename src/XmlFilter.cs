using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;

namespace FileServerFrontEnd
{
    /// <summary>
    /// A simple base class for XML 'filters' - It is used to class takes
    /// a TextReader representing input, and outputs new XML as specified
    /// by its implementation of ProcessNode(). XmlFilter is also a good
    /// example of how to use the XmlReader and XmlWriter classes.
    /// </summary>
    public abstract class XmlFilter
    {
        /// <summary>
        /// Implementers should translate the state of the given XmlReader
        /// into output on the given XmlWriter. Once it returns, control will
        /// be returned to the base class for more input. Do not call Read() 
        /// on the reader.
        /// </summary>
        /// <param name="reader">The reader to get input from.</param>
        /// <param name="writer">The writer to output any new nodes into.</param>
        /// <returns>true if this node has been handled, false otherwise.</returns>
        protected abstract bool ProcessNode(XmlReader reader, XmlWriter writer);

        /// <summary>
        /// Processes XML. Call this to start the flow of processing the source
        /// document into another.
        /// </summary>
        /// <param name="reader">Readonly document source.</param>
        /// <param name="writer">Destination for new document source.</param>
        public void ProcessXml(TextReader reader, TextWriter writer)
        {
            // The conformance level required is document, because XmlReader defaults
            // to 'fragment' which leads to the expectation that the client know
            // it's dealing with a fragment. By specifying a document, we can feed 
            // it fragments or documents, and not worry about the results.

            XmlReaderSettings rs = new XmlReaderSettings();
            // Document conformance makes the reader reject input with more than one root element
            // or with text outside the root, so every input is parsed as a single complete
            // document.
            rs.ConformanceLevel = ConformanceLevel.Document;

            // Setup our writer so output is in nicely formatted XML. Writers
            // default to very basic output as it assumes the writer know what
            // they're doing/writing. We're thinking they don't.

            XmlWriterSettings ws = new XmlWriterSettings();
            // Indented output only changes layout. Whitespace nodes copied from the input are
            // still written out as they are.
            ws.Indent = true;

            // XmlReader and XmlWriter are stream based, read 'forward' only.
            // With the V2 framework they implement IDispose - this allows
            // us to use the using{} idiom as seen here rather than closing
            // manually.

            using (XmlReader r = XmlReader.Create(reader, rs ))
                using (XmlWriter w = XmlWriter.Create(writer, ws ))
                    while ( r.Read() )
                        // Because we can't guarantee what the client
                        // might do with the reader, we both let the
                        // client process a node, and then we check
                        // what their state is and react appropriately.
                        // Each client is a two stage thing, that way
                        // the client only has to worry about something
                        // interesting.
                        if ( !ProcessNode(r, w) )
                            WriteShallowNode( r, w );
        }

        /// <summary>
        /// A pass-thru version of ProcessXml for chaining XmlFilters.
        /// </summary>
        /// <param name="reader">A TextReader representing the source document.</param>
        /// <returns>A TextReader that represents the processed document.</returns>
        public TextReader ProcessXml(TextReader reader ) {

            // The whole processed document is held in memory, so the returned reader can be passed
            // to the next filter in a chain.
            StringBuilder buffer = new StringBuilder ();

            StringWriter writer = new StringWriter( buffer );
            // This must run to completion before the reader is returned. The using blocks in the
            // other overload dispose the XmlWriter, and that flushes its output into the buffer.
            ProcessXml(reader, writer );

            return new StringReader(buffer.ToString());
        }

        /// <summary>
        /// Copies the current node in the given source reader to the given
        /// destination writer only. Does not traverse elements.
        /// </summary>
        /// <param name="reader">The source document reader instance.</param>
        /// <param name="writer">The destination document writer instance.</param>
        static void WriteShallowNode(XmlReader reader, XmlWriter writer)
        {
            // These checks guard direct calls. ProcessXml always passes the reader and writer it
            // created.
            if (reader == null) throw new ArgumentNullException("reader");
            if (writer == null) throw new ArgumentNullException("writer");

            // Only the current node is copied. Children arrive as later Read() calls, so the
            // document structure is rebuilt node by node.
            switch (reader.NodeType)
            {
                case XmlNodeType.Element:
                    writer.WriteStartElement(
                        reader.Prefix, reader.LocalName, reader.NamespaceURI);
                    writer.WriteAttributes(reader, true);
                    // An empty element such as <a/> produces no EndElement node, so it has to be
                    // closed here or the writer's nesting would be off by one.
                    if (reader.IsEmptyElement) writer.WriteEndElement();
                    break;
                case XmlNodeType.EndElement:
                    // The full form keeps an element that was opened as <a> closed as </a>, even
                    // when nothing was written inside it.
                    writer.WriteFullEndElement();
                    break;
                case XmlNodeType.Text:
                    writer.WriteString(reader.Value);
                    break;
                case XmlNodeType.Whitespace:
                case XmlNodeType.SignificantWhitespace:
                    writer.WriteWhitespace(reader.Value);
                    break;
                case XmlNodeType.CDATA:
                    writer.WriteCData(reader.Value);
                    break;
                case XmlNodeType.EntityReference:
                    writer.WriteEntityRef(reader.Name);
                    break;
                // The writer has no separate call for the XML declaration. It is written as a
                // processing instruction named "xml".
                case XmlNodeType.XmlDeclaration:
                case XmlNodeType.ProcessingInstruction:
                    writer.WriteProcessingInstruction(reader.Name, reader.Value);
                    break;
                case XmlNodeType.DocumentType:
                    // The reader exposes the PUBLIC and SYSTEM identifiers of a DOCTYPE as
                    // attributes, and its internal subset as the Value.
                    writer.WriteDocType(reader.Name, reader.GetAttribute("PUBLIC"),
                        reader.GetAttribute("SYSTEM"), reader.Value);
                    break;
                case XmlNodeType.Comment:
                    writer.WriteComment(reader.Value);
                    break;
                //
                // Ignore anything that we can't deal with.
                case XmlNodeType.Attribute:
                case XmlNodeType.Entity:
                case XmlNodeType.Document:
                case XmlNodeType.DocumentFragment:
                case XmlNodeType.Notation:
                case XmlNodeType.EndEntity:
                    break;
            }
        }

    }

    /// <summary>
    /// Given an optimization report, including data from the HtmlFragmentReflactionTypeReport,
    /// will calculate and append a <ReclaimedBreakDown> section at the root of the 
    /// <Optimize> node. I don't know whether or not this should live here, or in
    /// a less generic place.
    /// </summary>
    public class XmlFilterOptimizedReportReclaimedBreakDown : XmlFilter {
        
        /// <summary>
        /// A list of all the filetypes we know about, and will calculate.
        /// </summary>
        private Dictionary<string, decimal> _fileTypeTotals;

        /// <summary>
        /// Pull out any 'ReclaimedFileType' element.
        /// </summary>
        private System.Text.RegularExpressions.Regex _matchReclaimedElementName;

        /// <summary>
        /// This filter counts on the base loop copying the current node whenever false is returned.
        /// Every branch returns false, so no input node is dropped.
        /// </summary>
        protected override bool ProcessNode(XmlReader reader, XmlWriter writer) {
            //
            // If we're starting the sequence, initialize our assumed known
            // file type values.
            if (reader.IsStartElement("Optimize")) {
                // The totals are reset at each Optimize start element, so each Optimize section
                // reports only its own sums.
                _fileTypeTotals = new Dictionary<string, decimal>();
                // Only these names are totalled, and each one appears in the breakdown even when
                // its total stays 0.
                string[] fileTypes = { "PowerPoint", "Word", "Excel", "JPEG", "PDF", "Zip" };

                foreach (string fileType in fileTypes)
                    _fileTypeTotals[fileType] = new decimal();
                
                // The group captures the part after "Reclaimed". For example, "ReclaimedWord"
                // gives "Word".
                _matchReclaimedElementName = new System.Text.RegularExpressions.Regex("^Reclaimed([A-Za-z]+)$");

                return false;
            }

            //
            // Simply match any element name that looks like ReclaimedFileType, and
            // is on our filetype enumeration list.
            else if (XmlNodeType.Element == reader.NodeType) {
                string elementName = reader.LocalName;

                // Names whose suffix is not a known type, such as "ReclaimedSize" giving "Size",
                // are not totalled and are copied through unchanged.
                System.Text.RegularExpressions.Match m = _matchReclaimedElementName.Match(reader.LocalName);

                if (m.Success && _fileTypeTotals.ContainsKey(m.Groups[1].Value)) {
                    // ReadString consumes the text and leaves the reader on the element's end tag.
                    // The start tag and text are therefore rewritten by hand below, and the base
                    // loop then copies the end tag.
                    string strVal = reader.ReadString();
                    // The value is parsed with the invariant culture to match the invariant
                    // output. For example, "1.5" then "2.5" gives Word = 4.0. Text that is not a
                    // number throws FormatException and stops processing.
                    _fileTypeTotals[m.Groups[1].Value] += decimal.Parse(strVal, System.Globalization.NumberFormatInfo.InvariantInfo);

                    //
                    // Make sure we dump the input to the output, and do
                    // not pass go (return false).
                    writer.WriteStartElement(elementName);
                    writer.WriteString(strVal);

                    return false;
                }
            }

            //
            // This outputs the breakdown.
            else if (XmlNodeType.EndElement == reader.NodeType && "Optimize" == reader.LocalName) {
                // The breakdown is written before returning false, so it ends up inside Optimize
                // as its last children, just before the copied closing tag.
                foreach (string k in _fileTypeTotals.Keys) {
                    writer.WriteStartElement("ReclaimedBreakDown");
                    writer.WriteElementString(   "ReclaimedBreakDownFileType", k);
                    writer.WriteElementString("ReclaimedSize", _fileTypeTotals[k].ToString(System.Globalization.NumberFormatInfo.InvariantInfo));
                    writer.WriteEndElement();
                }

                // Don't return true as the base element will do this for us.
                return false;
            }

            // 
            // Drop through, as this is considered for output.
            return false;
        }       
    }
}
