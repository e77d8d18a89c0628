/*
 * Runs the licence dialog's presenter against the real licence provider and resources, with a view
 * that only keeps the text it is given.
 */
using FileServerFrontEnd.View;
using SharedCS.LicenceDialog;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class LicenceTests
    {
        class LicenceView : ILicence
        {
            public string Shown;
            public void ShowLicenceView(string licenceText) { Shown = licenceText; }
        }

        // About › Show licence shows the licence file that ships beside the program.
        [Fact]
        public void ShowLicenceShowsTheShippedAgreement()
        {
            var view = new LicenceView();

            new LicenceDialogMVP(new FileServerLicenceProvider(), ResourceAccessor.Accessor, view).OnShowLicence();

            // The text must arrive as raw RTF, starting with the RTF header, not as converted
            // plain text.
            Assert.StartsWith(@"{\rtf1\ansi\deff0{\fonttbl", view.Shown);
            Assert.Contains("License and Evaluation Agreement", view.Shown);
        }
    }
}
