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
            // Refresh is requested so the purchase link reflects current details instead of
            // earlier ones.
            bool Refresh = true;
            AboutDetails aboutData;

            _model.GetAboutDetails(out aboutData, Refresh);
            _view.ShowURL(aboutData.BuyURL);
        }
    }
}
