/*
 * Checks that the ProductURL presenter's buy action opens the purchase address from the about
 * service in the console's UI language. Fakes stand in for the service and the browser. The
 * browser fake records each URL it is asked to open, so the test compares the whole sequence of
 * calls.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using FileServerFrontEnd.Presenter;
using FileServerFrontEnd.View;
using SharedCS.RegistrationEntry.Model;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class BuyNowTests
    {
        // The purchase page the service names opens in the language of the console.
        [Fact]
        public void BuyPageOpensInTheConsolesLanguage()
        {
            var service = new FakeAboutService();
            var browser = new FakeBrowser();
            var presenter = new ProductURL(browser, service);
            // CurrentUICulture belongs to the thread, so it is saved here and put back in finally;
            // otherwise later tests on this thread would run in Japanese.
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("ja-JP");
                presenter.OnBuy();
                service.Details.BuyURL = "http://localhost/buy";
                presenter.OnBuy();
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
            }

            Assert.Equal(new[] { "http://ja.localhost/buy", "http://localhost/buy" }, browser.Opened);
        }

        private class FakeAboutService : IRegisterProduct
        {
            public AboutDetails Details = new AboutDetails { BuyURL = "http://xx.localhost/buy" };
            public bool GetAboutDetails(out AboutDetails aboutDetails, bool useCachedData) { aboutDetails = Details; return true; }
            public AboutDetails RegisterProduct(string name, string code) { return Details; }
        }

        private class FakeBrowser : IBrowseURL
        {
            public List<string> Opened = new List<string>();
            public void ShowURL(string url) { Opened.Add(url); }
        }
    }
}
