/*
 * Serves images as PNG over a raw TCP connection. Transfer decodes the stored file and re-encodes
 * it, so any format Bitmap can read goes out as PNG.
 */
using System;
using System.Drawing;
using System.Net.Sockets;

namespace Solrofen.Utils.Types
{
    public class PNG : TransferFile
    {
        public const string EXTENSION = ".png";
        private const string CONTENT_TYPE = "Content-Type: image/png;";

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
            var trans = new PNG();
            trans.TransferImage(client, path, CONTENT_TYPE);
        }

        /// <summary>
        /// data must be a Bitmap; any other type throws InvalidCastException to the caller, and
        /// null sends nothing.
        /// </summary>
        public static void TransferObject(TcpClient client, object data)
        {
            var trans = new PNG();
            trans.TransferImage(client, (Bitmap)data, CONTENT_TYPE);
        }
    }
}
