/*
 * Serves .js files as UTF-8 JavaScript over a raw TCP connection through TransferFile's protected
 * writers. Files go out unchanged, or with placeholder keys replaced in the file text or in a
 * given string.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Solrofen.Utils.Types
{
    public class JAVASCRIPT : TransferFile
    {
        public const string EXTENSION = ".js";
        private const string CONTENT_TYPE = "Content-Type: text/javascript; charset=UTF-8;";

        /// <summary>
        /// Case-insensitive: "app.JS" passes, while "app.json" fails because it does not end in
        /// ".js".
        /// </summary>
        public static bool IsGoodType(string path)
        {
            if (path.ToLower().EndsWith(EXTENSION))
            {
                return true;
            }
            return false;
        }

        public static void Transfer(TcpClient client, string path)
        {
            var trans = new JAVASCRIPT();
            trans.TransferBinary(client, path, CONTENT_TYPE);
        }
        /// <summary>
        /// Replacement happens in the text read from the resolved file; TransferWithReplace2 skips
        /// the file and works on data directly.
        /// </summary>
        public static void TransferWithReplace(TcpClient client, string path, Dictionary<string, string> replace)
        {
            var trans = new JAVASCRIPT();
            trans.TransferBinary(client, path, replace, CONTENT_TYPE);
        }
        public static void TransferWithReplace2(TcpClient client, Dictionary<string, string> replace, string data)
        {
            var trans = new JAVASCRIPT();
            trans.TransferBinary(client, replace, data, CONTENT_TYPE);
        }
    }
}
