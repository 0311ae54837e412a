/*
 * Serves icons under an image/png header. Transfer streams the stored file bytes, and
 * TransferObject converts an in-memory Icon to a Bitmap, which TransferImage re-encodes as PNG.
 */
using System;
using System.Drawing;
using System.Net.Sockets;

namespace Solrofen.Utils.Types
{
    public class ICO : TransferFile
    {
        public const string EXTENSION = ".ico";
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
            var trans = new ICO();
            trans.TransferBinary(client, path, CONTENT_TYPE);
        }

        /// <summary>
        /// data must be an Icon; anything else throws InvalidCastException to the caller before any
        /// response is written.
        /// </summary>
        public static void TransferObject(TcpClient client, object data)
        {
            var trans = new ICO();
            trans.TransferImage(client, ((Icon)data).ToBitmap(), CONTENT_TYPE);
        }
    }
}
