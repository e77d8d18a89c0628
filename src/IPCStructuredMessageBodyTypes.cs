// Header file scopes all the types of message bodies being used.

namespace FileServerFrontEnd
{
  #region Bool Message

  internal class BoolStructuredMessageData
  {
    // Constructor used by the Newtonsoft.Json library
    // for serializing/deserializing.
    public
    BoolStructuredMessageData(bool val)
    {
      Value = val;
    }

    public bool Value { get; set; }
  }

  #endregion

  #region Integer Message

  internal class IntStructuredMessageData
  {
    /// <summary>
    /// Same constructor pattern as the bool message, for Json deserialization.
    /// </summary>
    public
    IntStructuredMessageData(int val)
    {
      Value = val;
    }

    public int Value { get; set; }
  }

  #endregion
}
