/*
 * Wraps UTF-8 file writes and reads and turns any exception into a false return instead of a
 * throw. The writers first call TouchParentDirectory with the target's own path.
 */
using System.IO;
using System.Text;

namespace Solrofen.Utils
{
    public sealed class SimpleFile
    {
        public static bool Write(string path, string data)
        {
            try
            {
                // A root path names a folder, so nothing is created and the exception from the
                // write ends in the false branch.
                TouchParentDirectory(path);
                File.WriteAllText(path, data, Encoding.UTF8);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static bool Append(string path, string data)
        {
            try
            {
                TouchParentDirectory(path);
                File.AppendAllText(path, data, Encoding.UTF8);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// On failure the ref argument keeps the value it had before the call, so callers can
        /// pre-set a fallback such as an empty string; ReadAllText works the same way.
        /// </summary>
        public static bool ReadAllLines(string path, ref string[] lines)
        {
            try
            {
                lines = File.ReadAllLines(path, Encoding.UTF8);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static bool ReadAllText(string path, ref string line)
        {
            try
            {
                line = File.ReadAllText(path, Encoding.UTF8);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns at once when path already names a file or folder. Otherwise it creates the
        /// folder given by Path.GetDirectoryName(path), along with any missing ancestors.
        /// </summary>
        public static void TouchParentDirectory(string path)
        {
            if (File.Exists(path) || Directory.Exists(path)) { return; }
            var folder = Path.GetDirectoryName(path);
            if (!Directory.Exists(folder)) { Directory.CreateDirectory(folder); }
        }
    }
}
