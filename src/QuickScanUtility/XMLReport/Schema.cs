/*
 * Writes an XML Schema describing the DetailedScan report to an XmlWriter supplied by the caller.
 * It first declares a LocalisableString element and a mixed-content LocalisableStringType. It then
 * declares a DetailedScan element whose sequence fixes the order Misc, Time, DataOverview, Before,
 * After, Reclaimed, OptimizableBreakDown, SkippedFilesUnsupported, IncludedFolders,
 * InaccessibleFolders. Each nested declaration is opened as element, complexType and sequence, and
 * closed by three WriteEndElement calls in reverse order, so starts and ends must stay paired when
 * entries are added. The IncludedFolders part uses the same element names that
 * IncludeFolders.ToXML writes.
 */
using System.Xml;

namespace QuickScanUtility.XMLReport
{
    public class Schema
    {
        public void ToXML(XmlWriter writer)
        {
            // Opens xs:schema bound to the W3C XML Schema namespace. Later WriteStartElement calls
            // pass the xs prefix with a null namespace, so the writer resolves the prefix from
            // this in-scope binding.
            writer.WriteStartElement("xs", "schema", "http://www.w3.org/2001/XMLSchema");
            // Declares an empty default namespace. The unprefixed ref and type values below, such
            // as LocalisableString and LocalisableStringType, therefore name components in no
            // namespace, and no targetNamespace is declared.
            writer.WriteAttributeString("xmlns", "");

            //define the localisable string type
            writer.WriteStartElement("xs", "element", null);
            // A global element, so that the sequence below can refer to it by ref.
            writer.WriteAttributeString("type", "xs:string");
            writer.WriteAttributeString("name", "LocalisableString");
            writer.WriteEndElement();
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteAttributeString("name", "LocalisableStringType");
            // mixed=true lets text appear directly inside any element of this type, interleaved
            // with LocalisableString children.
            writer.WriteAttributeString("mixed", "true");
            writer.WriteStartElement("xs", "sequence", null);
            // With minOccurs 0 on the sequence, such an element may hold plain text and no
            // children at all. Example: a Status element with only text is valid.
            writer.WriteAttributeString("minOccurs", "0");
            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("ref", "LocalisableString");
            writer.WriteAttributeString("maxOccurs", "unbounded");
            // These three ends close the ref element, the sequence and the complexType, in that
            // order.
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //detailed scan
            writer.WriteStartElement("xs", "element", null);
            // The root of the report. Because its children sit in an xs:sequence, a report must
            // emit them in exactly the order declared below.
            writer.WriteAttributeString("name", "DetailedScan");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            //misc
            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "Misc");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "Status");
            // Uses LocalisableStringType, so Status may mix text with LocalisableString children.
            writer.WriteAttributeString("type", "LocalisableStringType");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "NumberOptimizableFiles");
            // xs:integer has no fixed size limit, unlike xs:int.
            writer.WriteAttributeString("type", "xs:integer");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "OBSARIAVersion");
            writer.WriteAttributeString("type", "xs:string");
            writer.WriteEndElement();

            //end misc
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //time
            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "Time");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "StartDateTime");
            // Values must use the xs:dateTime lexical form (a date, then T, then the time), not a
            // locale-formatted string.
            writer.WriteAttributeString("type", "xs:dateTime");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "FinishDateTime");
            writer.WriteAttributeString("type", "xs:dateTime");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            // The running time is carried as four separate integer elements rather than as one
            // xs:duration value.
            writer.WriteAttributeString("name", "RunningTimeDays");
            writer.WriteAttributeString("type", "xs:integer");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "RunningTimeHours");
            writer.WriteAttributeString("type", "xs:integer");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "RunningTimeMinutes");
            writer.WriteAttributeString("type", "xs:integer");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "RunningTimeSeconds");
            writer.WriteAttributeString("type", "xs:integer");
            writer.WriteEndElement();

            //end time
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //dataoverview
            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "DataOverview");
            // With maxOccurs unbounded and the default minOccurs of 1, DataOverview may repeat,
            // but at least one must be present.
            writer.WriteAttributeString("maxOccurs", "unbounded");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "DataOverviewDataTypeName");
            writer.WriteAttributeString("type", "LocalisableStringType");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "DataOverviewSize");
            // xs:decimal accepts fractional values. The schema fixes no unit for sizes.
            writer.WriteAttributeString("type", "xs:decimal");
            writer.WriteEndElement();

            //end data overview
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //before
            writer.WriteStartElement("xs", "element", null);
            // Before, After and Reclaimed each occur exactly once, by the default occurrence
            // limits, and share one shape: a localisable name followed by a decimal size.
            writer.WriteAttributeString("name", "Before");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "BeforeName");
            writer.WriteAttributeString("type", "LocalisableStringType");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "BeforeSize");
            writer.WriteAttributeString("type", "xs:decimal");
            writer.WriteEndElement();

            //end before
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //after
            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "After");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "AfterName");
            writer.WriteAttributeString("type", "LocalisableStringType");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "AfterSize");
            writer.WriteAttributeString("type", "xs:decimal");
            writer.WriteEndElement();

            //end after
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //reclaimed
            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "Reclaimed");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "ReclaimedName");
            writer.WriteAttributeString("type", "LocalisableStringType");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "ReclaimedSize");
            writer.WriteAttributeString("type", "xs:decimal");
            writer.WriteEndElement();

            //end reclaimed
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //optimizableBreakDown
            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "OptimizableBreakDown");
            // Like DataOverview, this element repeats and needs at least one occurrence.
            writer.WriteAttributeString("maxOccurs", "unbounded");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "OptimizableBreakDownFileType");
            // The file type is a plain xs:string, not LocalisableStringType like the name elements
            // of the other groups.
            writer.WriteAttributeString("type", "xs:string");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            // This BeforeSize, and the ReclaimedSize below, are local declarations. They are
            // independent of the elements with the same names inside Before and Reclaimed.
            writer.WriteAttributeString("name", "BeforeSize");
            writer.WriteAttributeString("type", "xs:decimal");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "AfterEstimated");
            writer.WriteAttributeString("type", "xs:decimal");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "ReclaimedSize");
            writer.WriteAttributeString("type", "xs:decimal");
            writer.WriteEndElement();

            //end optimizablebreakdown
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //skipped files
            writer.WriteStartElement("xs", "element", null);
            // The element itself is required, but because UnsupportedFileType has minOccurs 0, it
            // may be empty.
            writer.WriteAttributeString("name", "SkippedFilesUnsupported");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "UnsupportedFileType");
            writer.WriteAttributeString("minOccurs", "0");
            writer.WriteAttributeString("maxOccurs", "unbounded");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "UnsupportedFileTypeName");
            writer.WriteAttributeString("type", "LocalisableStringType");
            // The name may be left out, while the size and quantity that follow remain required.
            writer.WriteAttributeString("minOccurs", "0");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "UnsupportedSize");
            writer.WriteAttributeString("type", "xs:decimal");
            writer.WriteEndElement();

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "UnsupportedQuantity");
            writer.WriteAttributeString("type", "xs:decimal");
            writer.WriteEndElement();

            //end skipped files
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //end skipped files set
            writer.WriteEndElement();
            // These close SkippedFilesUnsupported. The three calls before the comment closed
            // UnsupportedFileType.
            writer.WriteEndElement();
            writer.WriteEndElement();

            //included folders
            writer.WriteStartElement("xs", "element", null);
            // Required in every report. With minOccurs 0 on FolderPath, an empty IncludedFolders
            // element, as IncludeFolders.ToXML writes for an empty list, still validates.
            writer.WriteAttributeString("name", "IncludedFolders");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "FolderPath");
            writer.WriteAttributeString("minOccurs", "0");
            writer.WriteAttributeString("maxOccurs", "unbounded");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "FolderPathName");
            writer.WriteAttributeString("type", "xs:string");
            writer.WriteEndElement();

            //end folder path
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //end included folders
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();


            //inaccessibleFolders
            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "InaccessibleFolders");
            // Unlike IncludedFolders, this whole element may be left out of a report.
            writer.WriteAttributeString("minOccurs", "0");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "InaccessibleFolderPath");
            writer.WriteAttributeString("minOccurs", "0");
            // When present, the element may hold any number of paths, including none.
            writer.WriteAttributeString("maxOccurs", "unbounded");
            writer.WriteStartElement("xs", "complexType", null);
            writer.WriteStartElement("xs", "sequence", null);

            writer.WriteStartElement("xs", "element", null);
            writer.WriteAttributeString("name", "InaccessibleFolderPathName");
            writer.WriteAttributeString("type", "xs:string");
            writer.WriteEndElement();

            //end inaccessible folder path
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //end inaccessible folders
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            //end detailed scan
            writer.WriteEndElement();
            // These ends close DetailedScan's sequence, complexType and element. The xs:schema
            // element opened at the top is still open when the method returns, so the caller's
            // later writer calls close it.
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

    }
}
