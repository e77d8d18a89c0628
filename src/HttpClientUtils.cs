/*
 * Restricts the process-wide ServicePointManager security protocol to TLS 1.2 alone.
 */
namespace FileServerFrontEnd
{
    class HttpClientUtils
    {
        public static void Init()
        {
            System.Net.ServicePointManager.SecurityProtocol =
            System.Net.SecurityProtocolType.Tls12;
        }
    }
}
