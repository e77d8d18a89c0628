namespace FileServerFrontEnd
{
    /// <summary>
    /// Passes help topic requests to whatever handler is subscribed to the static event; with no
    /// subscriber the request is ignored.
    /// </summary>
    public class HelpDocProvider
    {
        // Define a delegate, accessor type, and event:
        public delegate void HelpDocumentationPageAccessor(string topic);
        public static event HelpDocumentationPageAccessor ShowHelpTopic;

        public void ShowHelp(string topic)
        {
            // if the accessor is set, call it
            if (ShowHelpTopic != null)
            {
                ShowHelpTopic(topic);
            }
        }
    }
}
