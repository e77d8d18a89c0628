/*
 * Checks that UpdateChecker, given a current version older than the one on a local HTTP endpoint,
 * reports an update and builds the download address from the reply. A background task answers
 * exactly two requests with the same JSON, one for each checker call, and the test awaits that
 * task, so a missing request hangs the test rather than letting it pass.
 */
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace FileServerFrontEnd.Tests
{
    public class UpdateCheckTests
    {
        [Fact]
        public async Task NewerVersionOnTheUpdateServerGivesItsDownloadAddress()
        {
            // The test's App.config points the update check at this local server.
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:18765/update-check/");
                listener.Start();
                Task serve = Task.Run(async () =>
                {
                    // Two requests, one for CheckForUpdateAsync and one for GetDownloadUrlAsync;
                    // the reply carries no content type or status, only the body.
                    for (int i = 0; i < 2; i++)
                    {
                        var context = await listener.GetContextAsync();
                        // ${VERSION} in downloadUrl is expected to be replaced with latestVersion,
                        // which the second assertion checks.
                        byte[] body = Encoding.UTF8.GetBytes("{\"latestVersion\":\"10.2.0.0\",\"downloadUrl\":\"http://127.0.0.1/get/${VERSION}\"}");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });

                var checker = new UpdateChecker("10.1.9.9");

                Assert.True(await checker.CheckForUpdateAsync());
                Assert.Equal("http://127.0.0.1/get/10.2.0.0", await checker.GetDownloadUrlAsync());
                await serve;
            }
        }
    }
}
