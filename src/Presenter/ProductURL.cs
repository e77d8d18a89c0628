/*
 * Handles a buy request by reading registration details from the model, using cached ones if there
 * are any, and handing their purchase link to the view.
 */
using FileServerFrontEnd.View;
using FileServerFrontEnd.Model;
using SharedCS.RegistrationEntry.Model;

namespace FileServerFrontEnd.Presenter
{
    class ProductURL
    {
        private readonly IBrowseURL _view;
        private readonly IRegisterProduct _model;

        public ProductURL(IBrowseURL view, IRegisterProduct model)
        {
            _view = view;
            _model = model;
        }

        public void OnBuy()
        {
            // The purchase link is built from the cached details when there are any.
            bool useCachedData = true;
            AboutDetails aboutData;

            _model.GetAboutDetails(out aboutData, useCachedData);
            // BuyURL is passed on as the model supplied it, with no language prefix added.
            _view.ShowURL(aboutData.BuyURL);
        }
    }
}
