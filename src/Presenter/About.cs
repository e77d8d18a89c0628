/*
 * Collects what the About window displays and passes it to the view, either to open the window or
 * to refresh one already shown. Both entry points go through GetData, which builds a vendor URL
 * from the UI language, forms a version label and asks the registration model for fresh details.
 */
using System;
using FileServerFrontEnd.Model;
using SharedCS.RegistrationEntry.Model;
using FileServerFrontEnd.View;

namespace FileServerFrontEnd.Presenter
{
    class About
    {
        private readonly IAbout _iAboutView;
        private readonly IRegisterProduct _iRegModel;
        private readonly string URLBody = ".product-vendor.example";
        private readonly string URLPrefix = "http://";

        public About(IAbout iAbout, IRegisterProduct iRegModel)
        {
            _iAboutView = iAbout;
            _iRegModel = iRegModel;
        }

        public void OnAbout()
        {
            AboutDetails aboutData;
            string url;
            string Version;

            GetData(out aboutData, out url, out Version);

            _iAboutView.ShowAboutView(aboutData, url, Version);
        }

        public void OnUpdateView()
        {
            AboutDetails aboutData;
            string url;
            string Version;

            GetData(out aboutData, out url, out Version);

            _iAboutView.UpdateView(aboutData, url, Version);
        }

        private void GetData(out AboutDetails aboutData, out string url, out string version)
        {
            string lang = Utils.ISO6391LanguageName();
            string page = "www";
            if (lang.Length > 0)
                page = lang;
            // A two-letter name such as "fr" replaces "www" as the leading host label, so the host
            // becomes "fr" followed by URLBody; an empty name keeps "www".
            url = URLPrefix + page + URLBody;
            // The resource label and the assembly version are joined directly, with no separator
            // added here.
            version = Properties.Resources.VersionLabel + AssemblyUtils.AssemblyProperties.GetVersion();

            // The About window asks the service for current details rather than cached ones, unlike
            // the purchase page.
            bool useCachedData = false;
            _iRegModel.GetAboutDetails(out aboutData, useCachedData);
        }
    }
}
