
namespace FileServerFrontEnd.Model
{
    // Invariant: LicenceRTFText should always return "valid" text
    public interface ILicence
    {
        /// <summary>
        /// Callers show this text directly, so an implementation must never return null or empty.
        /// </summary>
        string LicenceRTFText { get; }
    }
}
