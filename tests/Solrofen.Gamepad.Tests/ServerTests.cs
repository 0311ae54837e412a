using System.IO;
using System.Threading;
using Solrofen.License;
using Solrofen.Utils;
using Xunit;

namespace Solrofen.Gamepad.Tests
{
    [Collection("server")]
    public class ServerTests
    {
        private readonly ServerFixture _fx;
        public ServerTests(ServerFixture fx) { _fx = fx; }

        [Fact]
        public void PortFromSettingsFileMovesTheServer()
        {
            Assert.NotEqual(Config.DEFAULT_PORT, _fx.Port);
            Assert.Equal(_fx.Port, Config.Port);
            Assert.StartsWith("HTTP/1.1 ", _fx.Get("/favicon.ico"));
        }

        [Fact]
        public void UnknownUrlAndMissingGetLineAre403()
        {
            Assert.StartsWith("HTTP/1.1 403", _fx.Get("/nothing/here"));
            Assert.Contains("bad url", _fx.Request("POST /home HTTP/1.1\r\nHost: test\r\n\r\n"));
        }

        [Fact]
        public void StopEndsStartAndTheSameServerStartsAgain()
        {
            var server = _fx.Server;
            try
            {
                server.Stop();
                var running = new Thread(() => server.Start(Host.IP, _fx.Port)) { IsBackground = true };
                running.Start();
                for (int i = 0; i < 100 && server.Status != ConnectStatus.Open; i++) Thread.Sleep(50);
                Assert.StartsWith("HTTP/1.1 200", _fx.Get("/home"));
                server.Stop();
                Assert.True(running.Join(5000));
            }
            finally
            {
                _fx.Restart();
            }
        }

        [Fact]
        public void StartWritesTheTraceLog()
        {
            string log = File.ReadAllText(Config.Local + "\\" + Restrict.GetVersion() + "_trace.log");
            Assert.Contains("[I] Start Server On Version : " + Restrict.GetVersion(), log);
        }
    }
}
