using System.Windows.Forms;
using FileServerFrontEnd;
using FileServerFrontEnd.View;

namespace SharedCS.LicenceDialog
{
    /// <summary>
    /// Shows the licence that the provider supplies, with the provider's title, in the licence
    /// view. Without a view of its own it creates the console's LicenceDlg on first use.
    /// </summary>
    public class LicenceDialogMVP
    {
        private readonly LicenceProviderBase _provider;
        private readonly IResourceAccessor _resourceAccessor;
        private ILicence _view;

        public LicenceDialogMVP(LicenceProviderBase provider, IResourceAccessor resourceAccessor, ILicence view)
        {
            _provider = provider;
            _resourceAccessor = resourceAccessor;
            _view = view;
        }

        public void OnShowLicence()
        {
            if (_view == null)
            {
                _view = new LicenceDlg();
            }

            Form form = _view as Form;
            if (form != null)
            {
                form.Text = _provider.DialogTitle;
            }
            _view.ShowLicenceView(_provider.LicenceRTFText);
        }
    }
}
