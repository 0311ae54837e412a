/*
 * Serves .html files over a raw TCP connection as UTF-8 HTML, either streamed as stored or with
 * placeholder text replaced. Each static helper creates a throwaway instance because the
 * TransferFile writers it calls are protected instance methods.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;

namespace Solrofen.Utils.Types
{
    public class HTML : TransferFile
    {
        public const string EXTENSION = ".html";
        private const string CONTENT_TYPE = "Content-Type: text/html; charset=UTF-8;";

        /// <summary>
        /// A case-insensitive suffix test: "Index.HTML" passes, "page.htm" does not.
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
            var trans = new HTML();
            trans.TransferBinary(client, path, CONTENT_TYPE);
        }
        public static void TransferWithReplace(TcpClient client, string path, Dictionary<string, string> replace)
        {
            var trans = new HTML();
            trans.TransferBinary(client, path, replace, CONTENT_TYPE);
        }
        public static void TransferWithReplace2(TcpClient client, Dictionary<string, string> replace, string data)
        {
            var trans = new HTML();
            trans.TransferBinary(client, replace, data, CONTENT_TYPE);
        }
    }
}
