/*
 * Writes UTF-16 text to one path, opening and disposing a new StreamWriter on every call;
 * WriteLine replaces the file while AppendLine adds to it.
 */
using System.IO;
using System.Text;

namespace FileServerFrontEnd
{
  public class UnicodeTextFileWriter
  {
    private readonly string _filepath;

    public UnicodeTextFileWriter(string path)
    {
      _filepath = path;
    }

    public void WriteText(string text, bool append)
    {
      using (StreamWriter writer = new StreamWriter(_filepath, append, Encoding.Unicode))
      {
        // Each piece split on '\n' gets its own terminator, so "a\nb" writes two lines and a
        // trailing '\n' adds an empty line.
        foreach (string line in text.Split('\n'))
        {
          writer.WriteLine(line);
        }
      }
    }

    public void AppendLine(string line)
    {
      using (StreamWriter writer = new StreamWriter(_filepath, true, Encoding.Unicode))
      {
        writer.WriteLine(line);
      }
    }

    public void WriteLine(string line)
    {
      using (StreamWriter writer = new StreamWriter(_filepath, false, Encoding.Unicode))
      {
        writer.WriteLine(line);
      }
    }
  }
}
