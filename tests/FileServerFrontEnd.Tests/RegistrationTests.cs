/*
 * Runs against a live back end shared through the "Service" collection's ServiceFixture, which
 * xUnit passes to the constructor; tests in one collection do not run in parallel. Two tests drive
 * the registration and About presenters with views that only record calls, and the third starts
 * the program as a separate process.
 */
using System;
using System.Diagnostics;
using FileServerFrontEnd.Model;
using FileServerFrontEnd.Properties;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    [Collection("Service")]
    public class RegistrationTests
    {
        readonly ServiceFixture _service;

        public RegistrationTests(ServiceFixture service)
        {
            _service = service;
        }

        // A code is refused with the invalid-code warning and the product stays unregistered.
        [Fact]
        public void RegistrationCodeIsRefused()
        {
            BackEnd backEnd = _service.Connect();
            var view = new RegistrationView();
            var presenter = new Presenter.EnterRegistration(view, backEnd, ResourceAccessor.Accessor);
            // The same back end fills both dependencies; raising EnterRegistrationCode from here
            // opens the code dialog.
            var warning = new EnterRegistrationWarning(backEnd, backEnd);
            warning.EnterRegistrationCode += presenter.OnEnterRegistrationCode;
            warning.OnEnterRegistration();
            Assert.True(view.Shown);

            presenter.OnDoRegistration("Tester", "ABCDE-12345-FGHIJ");
            // A refused code must keep the dialog open and leave registration unchanged in both
            // the About details and the service status.
            Assert.Equal(Resources.RegistrationInvalid, view.Warning);
            Assert.False(view.Closed);
            Assert.True(backEnd.GetAboutDetails(out AboutDetails about, false));
            Assert.False(about.IsRegistered);
            Assert.False(ServiceFixture.Status(backEnd).Registered);
        }

        // About shows the service's (unregistered) details and the console's version.
        [Fact]
        public void AboutShowsTheServicesDetails()
        {
            var view = new AboutView();
            new Presenter.About(view, _service.Connect()).OnAbout();
            Assert.False(view.Details.IsRegistered);
            Assert.Equal(RegStatus.REGSTATUS_INVALID, view.Details.RegistrationStatus);
            Assert.Equal(Resources.VersionLabel + AssemblyUtils.AssemblyProperties.GetVersion(), view.Version);
        }

        // `/unregister` on an unregistered product exits with 1.
        [Fact]
        public void UnregisterOfAnUnregisteredProductExitsWithOne()
        {
            string exe = typeof(BackEnd).Assembly.Location;
            // Only the Mono runtime defines Mono.Runtime, and under it the assembly is started
            // through the mono host instead of being run directly.
            bool underMono = Type.GetType("Mono.Runtime") != null;
            var start = underMono ? new ProcessStartInfo("mono", "\"" + exe + "\" /unregister") : new ProcessStartInfo(exe, "/unregister");
            // Redirecting output needs UseShellExecute set to false.
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process console = Process.Start(start))
            {
                // Draining the output before waiting keeps a full pipe from blocking the child,
                // which would make WaitForExit time out.
                console.StandardOutput.ReadToEnd();
                // Waits no longer than the fixture's patience; false here means the process did
                // not exit in time.
                Assert.True(console.WaitForExit((int)ServiceFixture.Patience.TotalMilliseconds));
                Assert.Equal(1, console.ExitCode);
            }
        }

        class RegistrationView : View.IEnterRegistration
        {
            public bool Shown, Closed;
            /// <summary>
            /// Only the message is kept; the link is ignored.
            /// </summary>
            public string Warning;
            public void ShowEnterRegistrationView() { Shown = true; }
            public void CloseDialog() { Closed = true; }
            public void UpdateWarning(string msg, string url) { Warning = msg; }
        }

        class AboutView : View.IAbout
        {
            public AboutDetails Details;
            public string Version;
            public void ShowAboutView(AboutDetails regData, string valmeriaHomeUrl, string version) { Details = regData; Version = version; }
            public void UpdateView(AboutDetails regData, string valmeriaHomeUrl, string version) { }
        }
    }
}
