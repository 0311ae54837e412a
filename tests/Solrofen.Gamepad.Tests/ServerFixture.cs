/*
 * Runs the real Server on loopback for the whole test run, started as the program starts it: the
 * settings file names a free port, Config.InitConfig loads it and Start listens on Host.IP at
 * Config.Port. All tests share it (and Config, WSServer's statics), so they run one at a time.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Solrofen.Utils;
using Solrofen.WebServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Solrofen.Gamepad.Tests
{
    public class ServerFixture : IDisposable
    {
        public static readonly string SettingsFile = Config.Local + "_gconfig.json";
        public int Port { get; private set; }
        public Server Server { get; private set; }

        public static readonly string InputLog = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "_input.log");

        public ServerFixture()
        {
            Environment.SetEnvironmentVariable("USER32_INPUT_LOG", InputLog);
            Start("");
        }

        /// <summary>Stops the server and starts a new one, on a new port, with these settings.</summary>
        public void Restart(string settings = "")
        {
            Server.Stop();
            Start(settings);
        }

        private void Start(string settings)
        {
            var listener = new TcpListener(IPAddress.Parse(Host.IP), 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            WriteSettings("\"PORT\":\"" + Port + "\"" + (settings == "" ? "" : "," + settings));

            Server = new Server();
            var server = Server;
            new Thread(() => server.Start(Host.IP, Config.Port)) { IsBackground = true }.Start();
            for (int i = 0; i < 100 && server.Status != ConnectStatus.Open; i++) Thread.Sleep(50);
        }

        public static void WriteSettings(string configs)
        {
            Directory.CreateDirectory(Config.Local);
            File.WriteAllText(SettingsFile, "{\"Configs\":{" + configs + "}}");
            Config.InitConfig();
        }

        public void Dispose()
        {
            Server.Stop();
        }

        /// <summary>Sends raw request text and reads the answer until the server closes.</summary>
        public string Request(string request, string from = null)
        {
            using (var client = from == null ? new TcpClient() : new TcpClient(new IPEndPoint(IPAddress.Parse(from), 0)))
            {
                client.Connect(Host.IP, Port);
                var stream = client.GetStream();
                var bytes = Encoding.UTF8.GetBytes(request);
                stream.Write(bytes, 0, bytes.Length);
                stream.ReadTimeout = 5000;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        public string Get(string url, string from = null)
        {
            return Request("GET " + url + " HTTP/1.1\r\nHost: test\r\n\r\n", from);
        }

        /// <summary>The run's life code, as the PC page hands it to its socket.</summary>
        public string Life()
        {
            return Regex.Match(Get("/g/home"), @"new PcSocket\('([0-9a-f-]{36})'\)").Groups[1].Value;
        }

        /// <summary>Opens a socket and waits for the server's hand (#SCH#).</summary>
        public WsClient Open(string path)
        {
            var client = new WsClient(Port, path, Life());
            Assert.NotNull(client.ReceiveUntil("#SCH#"));
            return client;
        }

        /// <summary>Opens a socket as player and waits until the server accepts it (#SCA#).</summary>
        public WsClient Join(string path, string player)
        {
            var client = Open(path);
            client.Send("#SCP#:::" + player);
            Assert.NotNull(client.ReceiveUntil("#SCA#"));
            return client;
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
