/*
 * Asks a remote endpoint for the newest release and compares it with the version the caller passes
 * in. Both public methods fetch the JSON afresh through `GetUpdateInfoAsync`, so calling both
 * makes two requests. `isLater` decides whether a download is offered, and it accepts only
 * four-part numeric versions.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

// UPDATE CHECKER
namespace FileServerFrontEnd
{
    class UpdateChecker
    {
        /// <summary>
        /// Runs once, before the first instance is created or any static member is used.
        /// </summary>
        static UpdateChecker()
        {
            HttpClientUtils.Init();
        }

        public UpdateChecker(string currentVersion)
        {
            this.CurrentVersion = currentVersion;
        }

        public string CurrentVersion { get; }

        /// <summary>
        /// Returns true only when the server's version parses and is later than `CurrentVersion`.
        /// </summary>
        public async Task<bool> CheckForUpdateAsync()
        {
            var updateInfo = await GetUpdateInfoAsync().ConfigureAwait(continueOnCapturedContext: false);
            return isLater(updateInfo.LatestVersion, this.CurrentVersion);
        }

        public async Task<string> GetDownloadUrlAsync()
        {
            var updateInfo = await GetUpdateInfoAsync().ConfigureAwait(continueOnCapturedContext: false);
            return updateInfo.DownloadUrl;
        }

        private async Task<UpdateInfo> GetUpdateInfoAsync()
        {
            using (var client = new HttpClient())
            {
                // The address comes from the `UpdateCheckUrl` app setting and falls back to the
                // built-in address when that key is absent.
                using (var request = new HttpRequestMessage(HttpMethod.Get, new Uri(System.Configuration.ConfigurationManager.AppSettings["UpdateCheckUrl"] ?? "https://updates.example/server-update-check")))
                {
                    request.Headers.UserAgent.Add(new System.Net.Http.Headers.ProductInfoHeaderValue("ProductUpdateCheck", "1.0"));
                    request.Headers.UserAgent.Add(new System.Net.Http.Headers.ProductInfoHeaderValue("(+https://vendor.example/)"));

                    var response = await client.SendAsync(request, HttpCompletionOption.ResponseContentRead).ConfigureAwait(continueOnCapturedContext: false);
                    var jsonString = await response.Content.ReadAsStringAsync().ConfigureAwait(continueOnCapturedContext: false);

                    // `JObject.Parse` throws if the body is not valid JSON, and the exception
                    // reaches the awaiting caller.
                    var parsedResponse = JObject.Parse(jsonString);

                    var latestVersion = parsedResponse["latestVersion"].Value<string>();
                    var downloadUrl = parsedResponse["downloadUrl"].Value<string>();
                    // The link is built from the latest version, with
                    // ${VERSION} and ${PLATFORM} filled in; ${PLATFORM} becomes "64" or "32" from
                    // the operating system, not the process.
                    downloadUrl = downloadUrl.Replace("${VERSION}", latestVersion);
                    downloadUrl = downloadUrl.Replace("${PLATFORM}", Environment.Is64BitOperatingSystem ? "64" : "32");

                    return new UpdateInfo(latestVersion, downloadUrl);
                }
            }
        }

        static int[] versionComponents(string version)
        {
            var regex = new System.Text.RegularExpressions.Regex(@"^([0-9]+)\.([0-9]+)\.([0-9]+)\.([0-9]+)$");
            var match = regex.Match(version);
            if (match.Success)
            {
                return match.Groups.Cast<System.Text.RegularExpressions.Group>().Skip(1).Select(g => int.Parse(g.Value, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
            }
            else
            {
                // invalid version; assume very old
                return null;
            }
        }

        static bool isLater(string versionA, string thanVersionB)
        {
            var vA = versionComponents(versionA);
            var vB = versionComponents(thanVersionB);

            if (vA == null) return false;
            if (vB == null) return true;
            if (vA[0] > vB[0]) return true;
            if (vA[0] == vB[0] && vA[1] > vB[1]) return true;
            if (vA[0] == vB[0] && vA[1] == vB[1] && vA[2] > vB[2]) return true;
            if (vA[0] == vB[0] && vA[1] == vB[1] && vA[2] == vB[2] && vA[3] > vB[3]) return true;
            return false;
        }

        /// <summary>
        /// Holds one parsed server reply, and its values are fixed at construction.
        /// </summary>
        class UpdateInfo
        {
            public UpdateInfo(string latestVersion, string downloadUrl)
            {
                this.LatestVersion = latestVersion;
                this.DownloadUrl = downloadUrl;
            }

            public string LatestVersion { get; }
            public string DownloadUrl { get; }
        }
    }
}
