/*
 * The browser's side of the pages' websocket: the upgrade request, masked text frames out, and
 * text messages in (continuation frames joined).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using Solrofen.Utils;

namespace Solrofen.Gamepad.Tests
{
    public sealed class WsClient : IDisposable
    {
        private readonly TcpClient _tcp;
        private readonly NetworkStream _stream;

        /// <summary>Opens path and sends the handshake with the given life code.</summary>
        public WsClient(int port, string path, string life)
        {
            _tcp = new TcpClient(Host.IP, port);
            _stream = _tcp.GetStream();
            _stream.ReadTimeout = 10000;
            var upgrade = Encoding.ASCII.GetBytes("GET " + path + " HTTP/1.1\r\nHost: test\r\nUpgrade: websocket\r\nConnection: Upgrade\r\n"
                + "Sec-WebSocket-Key: dGhlIHNhbXBsZSBub25jZQ==\r\nSec-WebSocket-Version: 13\r\n\r\n");
            _stream.Write(upgrade, 0, upgrade.Length);
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                int b = _stream.ReadByte();
                if (b < 0) throw new IOException("no upgrade: " + head);
                head.Append((char)b);
            }
            if (!head.ToString().StartsWith("HTTP/1.1 101")) throw new IOException("no upgrade: " + head);
            Send("#SCS#:::" + life);
        }

        public void Send(string text)
        {
            byte[] payload = Encoding.UTF8.GetBytes(text);
            byte[] mask = { 0x5a, 0x13, 0xc7, 0x21 };
            var frame = new List<byte> { 0x81 };
            if (payload.Length < 126) frame.Add((byte)(0x80 | payload.Length));
            else frame.AddRange(new byte[] { 0x80 | 126, (byte)(payload.Length >> 8), (byte)payload.Length });
            frame.AddRange(mask);
            for (int i = 0; i < payload.Length; i++) frame.Add((byte)(payload[i] ^ mask[i % 4]));
            _stream.Write(frame.ToArray(), 0, frame.Count);
        }

        /// <summary>The next message, or null once the server has closed the socket.</summary>
        public string Receive()
        {
            var message = new List<byte>();
            while (true)
            {
                int head = ReadByte();
                if (head < 0) return null;
                int length = ReadByte() & 0x7F;
                for (int i = 0; i < length; i++) message.Add((byte)ReadByte());
                if ((head & 0x80) != 0) return Encoding.UTF8.GetString(message.ToArray());
            }
        }

        private int ReadByte()
        {
            try
            {
                return _stream.ReadByte();
            }
            catch (IOException e) when (e.InnerException is SocketException s && s.SocketErrorCode == SocketError.ConnectionReset)
            {
                return -1;
            }
        }

        /// <summary>The next message that starts with code, skipping others; null once closed.</summary>
        public string ReceiveUntil(string code)
        {
            string message;
            while ((message = Receive()) != null && !message.StartsWith(code)) { }
            return message;
        }

        /// <summary>Reads until the server closes the socket.</summary>
        public bool IsClosed()
        {
            return ReceiveUntil("(never)") == null;
        }

        /// <summary>Closes its sending side and waits for the server to drop the client.</summary>
        public void Dispose()
        {
            try
            {
                _tcp.Client.Shutdown(SocketShutdown.Send);
                IsClosed();
            }
            catch (Exception) { }
            _tcp.Close();
        }
    }
}
