namespace FileServerFrontEnd
{
    
    
    /// <summary>
    ///   Provides access to localized strings used in the text of Detailed Scan Reports
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DetailedScanReportStrings
    {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DetailedScanReportStrings()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
					global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("FileServerFrontEnd.DetailedScanReportStrings", typeof(DetailedScanReportStrings).Assembly);
					resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to After.
        /// </summary>
        internal static string AfterName {
            get {
                return ResourceManager.GetString("AfterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Before.
        /// </summary>
        internal static string BeforeName {
            get {
                return ResourceManager.GetString("BeforeName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Optimizable Files.
        /// </summary>
        internal static string DataOverviewSupportedFiles {
            get {
                return ResourceManager.GetString("DataOverviewSupportedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Non-Optimizable files.
        /// </summary>
        internal static string DataOverviewUnsupportedFiles {
            get {
                return ResourceManager.GetString("DataOverviewUnsupportedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Extension.
        /// </summary>
        internal static string FileTypeNoExtension {
            get {
                return ResourceManager.GetString("FileTypeNoExtension", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other.
        /// </summary>
        internal static string FileTypeOther {
            get {
                return ResourceManager.GetString("FileTypeOther", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other.
        /// </summary>
        internal static string FolderFileTypesDefault {
            get {
                return ResourceManager.GetString("FolderFileTypesDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Other.
        /// </summary>
        internal static string FolderOptSettingsDefault {
            get {
                return ResourceManager.GetString("FolderOptSettingsDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Optimized data.
        /// </summary>
        internal static string OptimizedResultsOptimizedData {
            get {
                return ResourceManager.GetString("OptimizedResultsOptimizedData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Original data.
        /// </summary>
        internal static string OptimizedResultsOriginalData {
            get {
                return ResourceManager.GetString("OptimizedResultsOriginalData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file already has the desired attributes.
        /// </summary>
        internal static string ReasonAlreadyOptimized {
            get {
                return ResourceManager.GetString("ReasonAlreadyOptimized", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized (Cannot reduce).
        /// </summary>
        internal static string ReasonCannotReduce {
            get {
                return ResourceManager.GetString("ReasonCannotReduce", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is not included in optimization because of the selected configuration options.
        /// </summary>
        internal static string ReasonConfigurationSettings {
            get {
                return ResourceManager.GetString("ReasonConfigurationSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized because it was deleted, moved or renamed after the initial scan occurred.
        /// </summary>
        internal static string ReasonDeletedMovedRenamed {
            get {
                return ResourceManager.GetString("ReasonDeletedMovedRenamed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file may be encrypted and can not be optimized.
        /// </summary>
        internal static string ReasonEncrypted {
            get {
                return ResourceManager.GetString("ReasonEncrypted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized because it was created using the fast save format.
        /// </summary>
        internal static string ReasonFastSaved {
            get {
                return ResourceManager.GetString("ReasonFastSaved", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is in use and could not be optimized.
        /// </summary>
        internal static string ReasonFileInUse {
            get {
                return ResourceManager.GetString("ReasonFileInUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is too new to be optimized by this version of Storage Management.
        /// </summary>
        internal static string ReasonFutureVersion {
            get {
                return ResourceManager.GetString("ReasonFutureVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file does not meet the selected JPEG optimization criteria.
        /// </summary>
        internal static string ReasonJPEGFailsCriteria {
            get {
                return ResourceManager.GetString("ReasonJPEGFailsCriteria", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized because it was modified after the initial scan occurred.
        /// </summary>
        internal static string ReasonModifiedSinceScan {
            get {
                return ResourceManager.GetString("ReasonModifiedSinceScan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is not old enough to be optimized under your configuration settings.
        /// </summary>
        internal static string ReasonNotOldEnough {
            get {
                return ResourceManager.GetString("ReasonNotOldEnough", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file does not appear to have been saved using Microsoft Office.
        /// </summary>
        internal static string ReasonNotSavedByMSOffice {
            get {
                return ResourceManager.GetString("ReasonNotSavedByMSOffice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be processed because it is off-line.
        /// </summary>
        internal static string ReasonOffline {
            get {
                return ResourceManager.GetString("ReasonOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized because it was created by an older version of Microsoft Office.
        /// </summary>
        internal static string ReasonOldOfficeVersion {
            get {
                return ResourceManager.GetString("ReasonOldOfficeVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized because of insufficient disk space.
        /// </summary>
        internal static string ReasonOutOfSpace {
            get {
                return ResourceManager.GetString("ReasonOutOfSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized because of a problem with a PDF.
        /// </summary>
        internal static string ReasonPDFError {
            get {
                return ResourceManager.GetString("ReasonPDFError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized because it is a PDF with subset fonts.
        /// </summary>
        internal static string ReasonPDFSubset {
            get {
                return ResourceManager.GetString("ReasonPDFSubset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized as there was an error creating the pipe required to pass data to the optimizer.
        /// </summary>
        internal static string ReasonPipeError {
            get {
                return ResourceManager.GetString("ReasonPipeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file is marked read-only and can not be optimized.
        /// </summary>
        internal static string ReasonReadOnly {
            get {
                return ResourceManager.GetString("ReasonReadOnly", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized as the tagging was unable to complete successfully. Please contact product support including this file, the configuration file and the log file.
        /// </summary>
        internal static string ReasonTaggingFailed {
            get {
                return ResourceManager.GetString("ReasonTaggingFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized because of an unexpected error. Please contact product support including this file, the configuration file and the log file.
        /// </summary>
        internal static string ReasonUnknownError {
            get {
                return ResourceManager.GetString("ReasonUnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file could not be optimized as the documents contents could not be parsed for content correctly and perhaps is corrupt.
        /// </summary>
        internal static string ReasonUnparsable {
            get {
                return ResourceManager.GetString("ReasonUnparsable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The file type of the file can not be optimized.
        /// </summary>
        internal static string ReasonUnsupportedType {
            get {
                return ResourceManager.GetString("ReasonUnsupportedType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reclaimed.
        /// </summary>
        internal static string ReclaimedName {
            get {
                return ResourceManager.GetString("ReclaimedName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aborted.
        /// </summary>
        internal static string StatusAborted {
            get {
                return ResourceManager.GetString("StatusAborted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Completed.
        /// </summary>
        internal static string StatusCompleted {
            get {
                return ResourceManager.GetString("StatusCompleted", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error.
        /// </summary>
        internal static string StatusError {
            get {
                return ResourceManager.GetString("StatusError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Non-optimizable Files.
        /// </summary>
        internal static string TotalNonOptimizableFiles {
            get {
                return ResourceManager.GetString("TotalNonOptimizableFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Optimized Files.
        /// </summary>
        internal static string TotalOptimizedFiles {
            get {
                return ResourceManager.GetString("TotalOptimizedFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total Reclaimed Space.
        /// </summary>
        internal static string TotalReclaimedSpace {
            get {
                return ResourceManager.GetString("TotalReclaimedSpace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Total skipped Files.
        /// </summary>
        internal static string TotalSkippedFiles {
            get {
                return ResourceManager.GetString("TotalSkippedFiles", resourceCulture);
            }
        }
    }
}
