/*
 * Loads a whole text file as a list of lines without terminators; StreamReader honours a byte
 * order mark, so UTF-16 output from UnicodeTextFileWriter is decoded.
 */
using System.IO;
using System.Collections.Generic;

namespace FileServerFrontEnd
{
  public class UnicodeTextFileReader
  {
    private readonly string _filepath;

    public UnicodeTextFileReader(string path)
    {
      _filepath = path;
    }

    public List<string> ReadText()
    {
      List<string> text = new List<string>();
      string line;
      using (StreamReader sr = new StreamReader(_filepath))
      {
        while ((line = sr.ReadLine()) != null)
        {
          text.Add(line);
        }
      }
      return text;
    }
  }
}
