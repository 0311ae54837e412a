/*
 * Holds single-character and line-break string constants, plus a helper that builds random
 * lowercase alphanumeric strings.
 */
using System;
using System.Text;
using System.Linq;
using System.IO;
using System.Security.Cryptography;

namespace Solrofen.Utils
{
    public class Letter
    {
        public const string EQUAL = "=";
        public const string SHARP = "#";
        public const string SLASH = "/";
        public const string AND = "&";
        public const string COMMA = ",";
        public const string SEMICOLON = ";";
        public const string COLON = ":";
        public const string DOT = ".";
        public const string NEWLINE_CR = "\r";
        public const string NEWLINE_LF = "\n";
        public const string NEWLINE_CRLF = "\r\n";
        public const string BACKSLASH = "\\";
        public const string AT = "@";
        public const string DOLAR = "$";
        public const string LEFT = "<";
        public const string RIGHT = ">";
        public const string SPACE = " ";
        public const string QUEST = "?";
        public const string HTMLTAG_BR = "\r\n";
        public const string HTMLTAG_BR2 = "<br>";

        /// <summary>
        /// Each character comes from four bytes of the cryptographic generator, read as a uint and
        /// reduced modulo 36. For example, a value of 100 gives 100 % 36 = 28, which picks '2',
        /// because indexes 0 to 25 are letters and 26 to 35 are digits. A length of 0 or less
        /// yields an empty string.
        /// </summary>
        public static string RandomString(int length)
        {
            const string s = "abcdefghijklmnopqrstuvwxyz0123456789";
            StringBuilder sb = new StringBuilder();

            using (var r = RandomNumberGenerator.Create())
            {
                var buffer = new byte[4];
                for (int i = 0; i < length; ++i)
                {
                    r.GetBytes(buffer);
                    var index = (int)(BitConverter.ToUInt32(buffer, 0) % (uint)s.Length);
                    sb.Append(s[index]);
                }
            }
            return sb.ToString();
        }

    }
}
