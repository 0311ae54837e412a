/*
 * Answers the program's version, as the assembly carries it, for the trace log name, the start
 * log line and the $VERSION$ text of the pages.
 */
using System.Reflection;

namespace Solrofen.License
{
    public class Restrict
    {
        public static string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }
    }
}
