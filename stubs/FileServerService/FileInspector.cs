// Part of the stand-in for the file-server service: what a run learns of one file of a selected
// type without changing it. The service optimizes nothing; it opens the file for reading (which
// tells access denied, in use or gone) and checks its content: the signature its type must have,
// encryption (an encrypted Office package, a PDF with an /Encrypt entry), and for a JPEG whether
// its pixels already fit within the resize dimensions of the location's settings.
using System;
using System.IO;
using System.Text;

namespace FileServerService
{
    /// <summary>Audit status codes (the AuditDataStatus resources of the console).</summary>
    internal static class AuditStatus
    {
        internal const int Analysed = 2002;
        internal const int Deleted = 2003;
        internal const int Excluded = 2004;
        internal const int UnderMinimumAge = 2005;
        internal const int Failed = 2006;
        internal const int InUse = 2007;
        internal const int NoAccess = 2009;
        internal const int NoActionRequired = 2024;
    }

    internal enum FileKind
    {
        Unsupported,
        PowerPoint,
        Word,
        Excel,
        PDF,
        JPEG,
        ZIP,
        TIFF
    }

    internal static class FileInspector
    {
        internal const string UnsupportedContent = "Unsupported content";
        internal const string UnsupportedFeatures = "Unsupported features";
        internal const string JpegsBelowMinimum = "JPEGs below minimum";

        /// <summary>The extensions a file-types profile can select (without the dot), by kind.</summary>
        internal static FileKind KindOf(string extension)
        {
            switch (extension)
            {
                case "ppt": case "pot": case "pps": case "ppa": case "ppam": case "pptx": case "potx":
                case "ppsx": case "sldx": case "pptm": case "potm": case "ppsm": case "sldm":
                    return FileKind.PowerPoint;
                case "docx": case "docm": case "doc": case "dotx": case "dotm": case "dot":
                    return FileKind.Word;
                case "xlsx": case "xlsm": case "xls": case "xltx": case "xltm": case "xlt":
                    return FileKind.Excel;
                case "pdf":
                    return FileKind.PDF;
                case "jpeg": case "jpg": case "jpe": case "jfif": case "jif": case "jfi":
                    return FileKind.JPEG;
                case "zip":
                    return FileKind.ZIP;
                case "tif": case "tiff":
                    return FileKind.TIFF;
                default:
                    return FileKind.Unsupported;
            }
        }

        /// <summary>
        /// Opens and checks the file. Returns its audit status; trackingGroup is the tracking group
        /// the file belongs to after the check, or null.
        /// </summary>
        internal static int Inspect(string path, string extension, FileKind kind, int maxImageWidth, int maxImageHeight, out string trackingGroup)
        {
            trackingGroup = null;
            try
            {
                using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                {
                    byte[] head = ReadUpTo(stream, 8);
                    trackingGroup = CheckContent(stream, head, extension, kind, maxImageWidth, maxImageHeight);
                }
                return AuditStatus.Analysed;
            }
            catch (FileNotFoundException)
            {
                return AuditStatus.Deleted;
            }
            catch (DirectoryNotFoundException)
            {
                return AuditStatus.Deleted;
            }
            catch (UnauthorizedAccessException)
            {
                return AuditStatus.NoAccess;
            }
            catch (IOException)
            {
                return AuditStatus.InUse;
            }
        }

        static string CheckContent(Stream stream, byte[] head, string extension, FileKind kind, int maxImageWidth, int maxImageHeight)
        {
            bool zipSignature = StartsWith(head, 0x50, 0x4B);
            bool compoundFile = StartsWith(head, 0xD0, 0xCF, 0x11, 0xE0, 0xA1, 0xB1, 0x1A, 0xE1);
            switch (kind)
            {
                case FileKind.PowerPoint:
                case FileKind.Word:
                case FileKind.Excel:
                    // Packages (…x, …m) are zip files; an encrypted package is a compound file.
                    bool package = extension.EndsWith("x") || extension.EndsWith("m");
                    if (package)
                    {
                        return zipSignature ? null : compoundFile ? UnsupportedFeatures : UnsupportedContent;
                    }
                    return compoundFile ? null : UnsupportedContent;
                case FileKind.PDF:
                    if (!StartsWith(head, (byte)'%', (byte)'P', (byte)'D', (byte)'F'))
                    {
                        return UnsupportedContent;
                    }
                    return PdfEncrypted(stream) ? UnsupportedFeatures : null;
                case FileKind.ZIP:
                    return zipSignature ? null : UnsupportedContent;
                case FileKind.TIFF:
                    return StartsWith(head, 0x49, 0x49, 0x2A, 0x00) || StartsWith(head, 0x4D, 0x4D, 0x00, 0x2A) ? null : UnsupportedContent;
                case FileKind.JPEG:
                    if (!StartsWith(head, 0xFF, 0xD8, 0xFF))
                    {
                        return UnsupportedContent;
                    }
                    int width, height;
                    if (!JpegSize(stream, out width, out height))
                    {
                        return UnsupportedContent;
                    }
                    return maxImageWidth > 0 && width <= maxImageWidth && height <= maxImageHeight ? JpegsBelowMinimum : null;
                default:
                    return null;
            }
        }

        /// <summary>The trailer (or cross-reference stream) of an encrypted PDF names /Encrypt.</summary>
        static bool PdfEncrypted(Stream stream)
        {
            const int tail = 4096;
            long start = Math.Max(0, stream.Length - tail);
            stream.Seek(start, SeekOrigin.Begin);
            byte[] bytes = ReadUpTo(stream, tail);
            return Encoding.ASCII.GetString(bytes).Contains("/Encrypt");
        }

        /// <summary>Reads the frame size from the first start-of-frame marker.</summary>
        static bool JpegSize(Stream stream, out int width, out int height)
        {
            width = height = 0;
            const long scanLimit = 4 * 1024 * 1024;
            stream.Seek(2, SeekOrigin.Begin);
            while (stream.Position < scanLimit)
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    return false;
                }
                if (b != 0xFF)
                {
                    continue;
                }
                int marker = stream.ReadByte();
                while (marker == 0xFF)
                {
                    marker = stream.ReadByte();
                }
                if (marker < 0)
                {
                    return false;
                }
                if (marker == 0x01 || (marker >= 0xD0 && marker <= 0xD8))
                {
                    continue;
                }
                byte[] lengthBytes = ReadUpTo(stream, 2);
                if (lengthBytes.Length < 2)
                {
                    return false;
                }
                int length = (lengthBytes[0] << 8) | lengthBytes[1];
                bool startOfFrame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
                if (startOfFrame)
                {
                    byte[] frame = ReadUpTo(stream, 5);
                    if (frame.Length < 5)
                    {
                        return false;
                    }
                    height = (frame[1] << 8) | frame[2];
                    width = (frame[3] << 8) | frame[4];
                    return true;
                }
                if (length < 2)
                {
                    return false;
                }
                stream.Seek(length - 2, SeekOrigin.Current);
            }
            return false;
        }

        static bool StartsWith(byte[] data, params byte[] prefix)
        {
            if (data.Length < prefix.Length)
            {
                return false;
            }
            for (int i = 0; i < prefix.Length; i++)
            {
                if (data[i] != prefix[i])
                {
                    return false;
                }
            }
            return true;
        }

        static byte[] ReadUpTo(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int read = stream.Read(buffer, done, count - done);
                if (read <= 0)
                {
                    break;
                }
                done += read;
            }
            if (done < count)
            {
                Array.Resize(ref buffer, done);
            }
            return buffer;
        }
    }
}
