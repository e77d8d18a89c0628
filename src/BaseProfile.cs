/*
 * Holds the name/ID pair that profile types share and a load-error flag. Nothing here sets the
 * flag, so it stays false unless a subclass writes `_errorLoadingProfile`.
 */
namespace FileServerFrontEnd
{
    public class BaseProfile : IBaseProfile
    {
        #region Public API
        public BaseProfile(string profileName)
        {
            _nameIdPair = new ProfileNameIdPair(profileName);
        }

        public BaseProfile(ProfileNameIdPair nameAndId)
        {
            // Builds a fresh pair from the given Name and ID instead of keeping the caller's pair
            // object.
            _nameIdPair = new ProfileNameIdPair(nameAndId.Name, nameAndId.ID);
        }

        public ProfileNameIdPair NameAndId
        {
            get { return _nameIdPair; }
            // Unlike the constructors, the setter stores the given reference as it is.
            set { _nameIdPair = value; }
        }

        public bool ErrorLoadingProfile
        {
            get { return _errorLoadingProfile; }
        }
        #endregion

        #region Private API

        protected ProfileNameIdPair _nameIdPair;
        protected bool _errorLoadingProfile;
        #endregion
    }
}
