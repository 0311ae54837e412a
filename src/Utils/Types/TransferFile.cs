/*
 * Writes minimal HTTP responses straight onto a client's TCP stream: a status line, one
 * Content-Type line, a blank line, then the body. No Content-Length is sent, so the body ends when
 * disposing the stream closes the connection. File-based writers map a request path into the app's
 * www folder through GetRealPath and IsInFolder, and answer 404 when no file qualifies; text
 * writers can replace placeholders first, and image writers re-encode to PNG. The status helpers
 * send fixed 403, 404, 500 or empty 200 replies. Every writer swallows network errors, so a
 * dropped client never surfaces as an exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.Sockets;

namespace Solrofen.Utils.Types
{
    public class TransferFile
    {
        protected void TransferBinary(TcpClient client, string file, string contentType)
        {
            var real = GetRealPath(file);
            // An unresolved path arrives here as an empty string and gets a 404 reply.
            if (string.IsNullOrEmpty(real))
            {
                Error404(client, "Not Found");
                return;
            }
            try
            {
                // StreamWriter.WriteLine ends lines with CRLF on Windows, which HTTP headers need,
                // and the default encoding is UTF-8 without a byte order mark.
                using (NetworkStream networkStream = client.GetStream())
                using (StreamReader streamReader = new StreamReader(networkStream))
                using (StreamWriter streamWriter = new StreamWriter(networkStream) { AutoFlush = true })
                {
                    // AutoFlush pushes each header line to the network at once, so the headers are
                    // on the wire before the raw file bytes written directly to networkStream;
                    // without it the body could arrive first.
                    streamWriter.WriteLine("HTTP/1.1 200 OK");
                    streamWriter.WriteLine(contentType);
                    streamWriter.WriteLine();
                    using (var fs = File.Open(real, FileMode.Open, FileAccess.Read, FileShare.Read))
                    {
                        fs.CopyTo(networkStream);
                        networkStream.Flush();
                    }
                }
            }
            catch { }
        }

        protected void TransferBinary(TcpClient client, string file, Dictionary<string, string> replace, string contentType)
        {
            // The read happens outside the try: a missing file gets a 404 reply, and an unreadable
            // one leaves data as "", so an empty 200 page is sent.
            var real = GetRealPath(file);
            if (string.IsNullOrEmpty(real))
            {
                Error404(client, "Not Found");
                return;
            }
            var data = "";
            SimpleFile.ReadAllText(real, ref data);
            // Keys are applied one after another in dictionary order, each on the output of the
            // previous one; {"{{NAME}}": "PC"} turns "<b>{{NAME}}</b>" into "<b>PC</b>". A null
            // dictionary sends the text unchanged.
            if (replace != null)
            {
                foreach (var key in replace.Keys)
                {
                    data = data.Replace(key, replace[key]);
                }
            }
            try
            {
                using (NetworkStream networkStream = client.GetStream())
                using (StreamReader streamReader = new StreamReader(networkStream))
                using (StreamWriter streamWriter = new StreamWriter(networkStream) { AutoFlush = true })
                {
                    streamWriter.WriteLine("HTTP/1.1 200 OK");
                    streamWriter.WriteLine(contentType);
                    streamWriter.WriteLine();
                    // WriteLine adds a trailing CRLF after the body.
                    streamWriter.WriteLine(data);
                    streamWriter.Flush();
                    networkStream.Flush();
                }
            }
            catch { }
        }
        protected void TransferBinary(TcpClient client, Dictionary<string, string> replace, string data, string contentType)
        {
            // Works like the file overload, except that the template text is passed in, so no path
            // lookup or file read happens.
            var text = data;
            if (replace != null)
            {
                foreach (var key in replace.Keys)
                {
                    text = text.Replace(key, replace[key]);
                }
            }

            try
            {
                using (NetworkStream networkStream = client.GetStream())
                using (StreamReader streamReader = new StreamReader(networkStream))
                using (StreamWriter streamWriter = new StreamWriter(networkStream) { AutoFlush = true })
                {
                    streamWriter.WriteLine("HTTP/1.1 200 OK");
                    streamWriter.WriteLine(contentType);
                    streamWriter.WriteLine();
                    streamWriter.WriteLine(text);
                    streamWriter.Flush();
                    networkStream.Flush();
                }
            }
            catch { }
        }

        /// <summary>
        /// Image Output
        /// </summary>
        /// <param name="client"></param>
        /// <param name="img"></param>
        /// <param name="contentType"></param>
        protected void TransferImage(TcpClient client, Bitmap img, string contentType = "Content-Type: image/png;")
        {
            // A null image returns before anything is written, so this method leaves the
            // connection without a response.
            if (img == null)
            {
                return;
            }
            try
            {
                using (NetworkStream networkStream = client.GetStream())
                using (StreamReader streamReader = new StreamReader(networkStream))
                using (StreamWriter streamWriter = new StreamWriter(networkStream) { AutoFlush = true })
                {
                    // ImageToByte encodes to PNG whatever contentType says, and does so before the
                    // header is written, so an encoding failure is caught with nothing sent.
                    var bytes = ImageToByte(img);
                    streamWriter.WriteLine("HTTP/1.1 200 OK");
                    streamWriter.WriteLine(contentType);
                    streamWriter.WriteLine();
                    networkStream.Write(bytes, 0, bytes.Length);
                    networkStream.Flush();
                }
            }
            catch { }
        }

        /// <summary>
        /// Image Output
        /// </summary>
        /// <param name="client"></param>
        /// <param name="file"></param>
        /// <param name="contentType"></param>
        protected void TransferImage(TcpClient client, string file, string contentType)
        {
            var real = GetRealPath(file);
            // A missing file gets a 404 reply.
            if (!File.Exists(real))
            {
                Error404(client, "Not Found");
                return;
            }
            try
            {
                using (NetworkStream networkStream = client.GetStream())
                using (StreamReader streamReader = new StreamReader(networkStream))
                using (StreamWriter streamWriter = new StreamWriter(networkStream) { AutoFlush = true })
                {
                    // Decoding happens after the stream is opened but before any header, so an
                    // unreadable file ends in the catch with nothing written.
                    using (Bitmap img = new Bitmap(real))
                    {
                        var bytes = ImageToByte(img);
                        streamWriter.WriteLine("HTTP/1.1 200 OK");
                        streamWriter.WriteLine(contentType);
                        streamWriter.WriteLine();
                        networkStream.Write(bytes, 0, bytes.Length);
                        networkStream.Flush();
                    }
                }
            }
            catch { }
        }


        /// <summary>
        /// ToArray copies only the bytes written, so the array length equals the encoded PNG size.
        /// </summary>
        private static byte[] ImageToByte(Image iImage)
        {
            MemoryStream mStream = new MemoryStream();
            iImage.Save(mStream, System.Drawing.Imaging.ImageFormat.Png);
            return mStream.ToArray();
        }

        /// <summary>
        /// TEXT OUTPUT
        /// </summary>
        /// <param name="client"></param>
        /// <param name="text"></param>
        public void TransferText(TcpClient client, string text)
        {
            // TransferText and TransferHTML differ only in the Content-Type line; both send text
            // as the whole body followed by a CRLF.
            try
            {
                using (NetworkStream networkStream = client.GetStream())
                using (StreamReader streamReader = new StreamReader(networkStream))
                using (StreamWriter streamWriter = new StreamWriter(networkStream) { AutoFlush = true })
                {
                    streamWriter.WriteLine("HTTP/1.1 200 OK");
                    streamWriter.WriteLine("Content-Type: text/plain; charset=UTF-8;");
                    streamWriter.WriteLine();
                    streamWriter.WriteLine(text);
                    streamWriter.Flush();
                }
            }
            catch { }
        }
        /// <summary>
        /// HTML OUTPUT
        /// </summary>
        /// <param name="client"></param>
        /// <param name="text"></param>
        public void TransferHTML(TcpClient client, string text)
        {
            try
            {
                using (NetworkStream networkStream = client.GetStream())
                using (StreamReader streamReader = new StreamReader(networkStream))
                using (StreamWriter streamWriter = new StreamWriter(networkStream) { AutoFlush = true })
                {
                    streamWriter.WriteLine("HTTP/1.1 200 OK");
                    streamWriter.WriteLine("Content-Type: text/html; charset=UTF-8;");
                    streamWriter.WriteLine();
                    streamWriter.WriteLine(text);
                    streamWriter.Flush();
                }
            }
            catch { }
        }
        /// <summary>
        /// Error403, Error404 and Error500 share one layout and change only the status line; text
        /// is sent as an HTML body.
        /// </summary>
        public static void Error403(TcpClient client, string text)
        {
            try
            {
                using (NetworkStream networkStream = client.GetStream())
                using (StreamReader streamReader = new StreamReader(networkStream))
                using (StreamWriter streamWriter = new StreamWriter(networkStream) { AutoFlush = true })
                {
                    streamWriter.WriteLine("HTTP/1.1 403 Forbidden");
                    streamWriter.WriteLine("Content-Type: text/html; charset=UTF-8;");
                    streamWriter.WriteLine();
                    streamWriter.WriteLine(text);
                    streamWriter.Flush();
                }
            }
            catch { }
        }
        public static void Error404(TcpClient client, string text)
        {
            try
            {
                using (NetworkStream networkStream = client.GetStream())
                using (StreamReader streamReader = new StreamReader(networkStream))
                using (StreamWriter streamWriter = new StreamWriter(networkStream) { AutoFlush = true })
                {
                    streamWriter.WriteLine("HTTP/1.1 404 Not Found");
                    streamWriter.WriteLine("Content-Type: text/html; charset=UTF-8;");
                    streamWriter.WriteLine();
                    streamWriter.WriteLine(text);
                    streamWriter.Flush();
                }
            }
            catch { }
        }
        public static void Error500(TcpClient client, string text)
        {
            try
            {
                using (NetworkStream networkStream = client.GetStream())
                using (StreamReader streamReader = new StreamReader(networkStream))
                using (StreamWriter streamWriter = new StreamWriter(networkStream) { AutoFlush = true })
                {
                    streamWriter.WriteLine("HTTP/1.1 500 Internal Server Error");
                    streamWriter.WriteLine("Content-Type: text/html; charset=UTF-8;");
                    streamWriter.WriteLine();
                    streamWriter.WriteLine(text);
                    streamWriter.Flush();
                }
            }
            catch { }
        }

        /// <summary>
        /// Resolves a request path to a file under APPFOLDER\www\, or returns "" when no file
        /// qualifies.
        /// </summary>
        private static string GetRealPath(string file)
        {
            var www = Host.APPFOLDER + "\\www\\";
            if (File.Exists(file) && IsInFolder(file, www))
            {
                return file;
            }
            // Otherwise the path is treated as relative to www and its slashes are normalised:
            // "/img/info.png" gives ...\www\/img/info.png, then ...\www\\img\info.png, then
            // ...\www\img\info.png once double backslashes collapse.
            var rev = www + file;
            rev = rev.Replace("/", "\\").Replace("\\\\", "\\");
            if (File.Exists(rev) && IsInFolder(rev, www))
            {
                return rev;
            }
            return string.Empty;
        }

        private static bool IsInFolder(string path, string folder)
        {
            try
            {
                // GetFullPath resolves ".." segments before the prefix test, so a path that climbs
                // out of www no longer starts with the root and is rejected.
                var full = Path.GetFullPath(path);
                var root = Path.GetFullPath(folder);
                // The trailing backslash keeps a sibling folder such as ...\www2\a.html from
                // matching the ...\www root by plain prefix.
                if (!root.EndsWith("\\"))
                {
                    root += "\\";
                }
                return full.StartsWith(root, StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                // Malformed paths make GetFullPath throw, and they are treated as outside the
                // folder.
                return false;
            }
        }
        /// <summary>
        /// Sends a bare 200 status with no headers and an empty body, acknowledging the request.
        /// </summary>
        public static void HttpRequestSuccess(TcpClient client)
        {
            try
            {
                using (NetworkStream networkStream = client.GetStream())
                using (StreamReader streamReader = new StreamReader(networkStream))
                using (StreamWriter streamWriter = new StreamWriter(networkStream) { AutoFlush = true })
                {
                    streamWriter.WriteLine("HTTP/1.1 200 OK");
                    streamWriter.WriteLine();
                    streamWriter.Flush();
                }
            }
            catch { }
        }
    }
}
