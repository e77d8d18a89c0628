using FileServerFrontEnd;

namespace SharedCS.RegistrationEntry.Model
{
    /// <summary>
    /// The product's registration as the service reports it.
    /// </summary>
    public interface IRegisterProduct
    {
        bool GetAboutDetails(out AboutDetails aboutDetails, bool useCachedData);
        AboutDetails RegisterProduct(string name, string code);
    }
}
