namespace SharedCS
{
    /// <summary>
    /// A message body that is sent to and read from the service as JSON
    /// (implemented by FileServerFrontEnd.StructuredMessage).
    /// </summary>
    public interface IStructuredMessage
    {
        string GenerateMessage(string messageID);
        void FromString(string json);
    }
}
