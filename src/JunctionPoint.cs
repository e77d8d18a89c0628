/*
 * Detects and resolves junction points as directory symbolic links: Exists checks an existing
 * directory's reparse-point flag, and GetTarget reads the link through libc readlink, resolving
 * relative targets.
 */
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace DotNetJunctionPoints
{
    /// <summary>
    /// Junction points (directory reparse points). On this platform they are symbolic links to
    /// directories.
    /// </summary>
    public static class JunctionPoint
    {
        [DllImport("libc", SetLastError = true)]
        private static extern int readlink(string path, byte[] buffer, int size);

        public static bool Exists(string path)
        {
            // Trailing separators are trimmed so the link itself is examined; a bare separator
            // becomes empty and returns false.
            string dir = path.TrimEnd('\\', '/');
            if (dir.Length == 0 || !Directory.Exists(dir))
                return false;
            return (new DirectoryInfo(dir).Attributes & FileAttributes.ReparsePoint) != 0;
        }

        public static string GetTarget(string path)
        {
            string link = path.TrimEnd('\\', '/');
            byte[] buffer = new byte[4096];
            // readlink writes no terminator; its result is the byte count, negative on failure.
            int length = readlink(link, buffer, buffer.Length);
            if (length < 0)
                throw new IOException("Unable to read the target of " + path);
            string target = Encoding.UTF8.GetString(buffer, 0, length);
            // A relative target is resolved against the link's folder, so link /a/b pointing to
            // ../c gives /c.
            return Path.IsPathRooted(target) ? target : Path.GetFullPath(Path.Combine(Path.GetDirectoryName(link), target));
        }
    }
}
