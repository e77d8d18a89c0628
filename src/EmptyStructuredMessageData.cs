namespace FileServerFrontEnd
{
  // This is used to get around the limitation of the message infrastructure,
  // which requires an IPC message to have data. This is a placeholder class
  // with no data.
  internal class EmptyStructuredMessageData
  {
    /// <summary>
    /// Kept so the message carries a body that serializes to an empty object.
    /// </summary>
    public EmptyStructuredMessageData()
    {
    }
  }
}
