using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Solrofen.Utils;
using Xunit;

namespace Solrofen.Gamepad.Tests
{
    /// <summary>The pages' jobs, through the real Server on loopback, as a browser and a phone run them.</summary>
    [Collection("server")]
    public class JobsTests
    {
        private readonly ServerFixture _fx;
        public JobsTests(ServerFixture fx) { _fx = fx; }

        private static string Field(string message, string key)
        {
            return Regex.Match(message, "(?:^|#;#|:::)" + key + "#:#(.*?)#;#", RegexOptions.Singleline).Groups[1].Value;
        }

        private static void WaitForInput(string line)
        {
            for (int i = 0; i < 40 && !File.ReadAllText(ServerFixture.InputLog).Contains(line); i++) Thread.Sleep(50);
            Assert.Contains(line, File.ReadAllText(ServerFixture.InputLog));
        }

        [Fact]
        public void PagesScriptsAndImagesAreServedFilledIn()
        {
            string page = _fx.Get("/g/gamepad?p=P1");
            Assert.StartsWith("HTTP/1.1 200", page);
            Assert.Contains("Connecting to " + Host.IP + ":" + _fx.Port, page);
            Assert.Matches(@"startGamepad\('[0-9a-f]{8}-[0-9a-f-]{27}'\)", page);
            Assert.DoesNotContain("$", page);
            foreach (Match src in Regex.Matches(page, "<script src=\"([^\"]+)\""))
            {
                string script = _fx.Get(src.Groups[1].Value);
                Assert.StartsWith("HTTP/1.1 200", script);
                Assert.DoesNotContain("$", script);
            }
            Assert.Contains("var GAMEPAD_KEYS=[[\"B_W\", \"\",\"\",\"\"],", _fx.Get("/g/js/mb.cfg.js"));
            Assert.Contains("name: 'buttonenabledstyle'", _fx.Get("/js/btn.btn.js"));
            Assert.Contains("var KEYBOARD_KEYS=[65,66,", _fx.Get("/g/js/gs.cfg.js"));

            Assert.Contains("<iframe src=\"/panel\">", _fx.Get("/home"));
            Assert.Contains("url=/g/home\"", _fx.Get("/panel"));
            Assert.Contains("\nIHDR", _fx.Get("/img/info.png").Replace("\r", ""));
            Assert.Contains("Content-Type: image/png;", _fx.Get("/favicon.ico"));
        }

        [Fact]
        public void PhoneButtonsPressTheMappedKeys()
        {
            using (var phone = _fx.Join("/g/mbws", "P1"))
            {
                phone.Send("#SCF#");
                string map = phone.ReceiveUntil("#SCF#");
                foreach (var key in new[] { "B_X#:#Z#", "B_Y#:#X#", "B_A#:#C#", "B_B#:#V#", "FST#:#↵#", "FSL#:#␣#", "B_W#:#A#", "B_E#:#D#", "B_S#:#S#", "B_N#:#W#" })
                {
                    Assert.Contains(key, map);
                }
                // A message that fills the server's 512-byte read whole is still read.
                phone.Send("#SCF#:::" + new string('x', 496));
                Assert.Contains("B_X#:#Z#", phone.ReceiveUntil("#SCF#"));
                File.WriteAllText(ServerFixture.InputLog, "");
                phone.Send("gd:B_X");
                WaitForInput("down scan 0x2C\n");
                phone.Send("gu:B_X");
                WaitForInput("down scan 0x2C\nup scan 0x2C\n");
            }
            // Up shares its scan code with the keypad's 8, so it goes out as an extended key.
            string file = GamepadConfig.Local + "_GAMEPAD1.json";
            try
            {
                File.WriteAllText(file, "{\"Configs\":{\"B_X\":\"38\"}}");
                using (var phone = _fx.Join("/g/mbws", "P1"))
                {
                    phone.Send("gd:B_X");
                    WaitForInput("down scan 0xE048\n");
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void PcMonitorGetsThePhoneAddressAndSettingLink()
        {
            using (var pc = _fx.Join("/g/pcws", "M0"))
            {
                // The PC page has no key map, so key queries and saves are ignored, not fatal. The
                // server reads one message per socket read, so each waits its turn.
                pc.Send("#SCG#:::B_X");
                Thread.Sleep(200);
                pc.Send("#SCB#:::G:B_X,K:81,C:" + Guid.NewGuid());
                Thread.Sleep(200);
                pc.Send("#SQR#");
                Assert.Equal("#SQR#:::g/gamepad?p=P1#0#;#<a href=\"../g/setting?p=P1\" target=\"_blank\">Gamepad 1 Key Setting</a>", pc.ReceiveUntil("#SQR#"));
            }
        }

        [Fact]
        public void KeySettingChangesAndSavesTheKeyOnlyWithItsCode()
        {
            string file = GamepadConfig.Local + "_GAMEPAD1.json";
            try
            {
                Assert.StartsWith("HTTP/1.1 200", _fx.Get("/g/setting?p=P1"));
                Assert.StartsWith("HTTP/1.1 403", _fx.Get("/g/setting?p=P1", "127.0.0.2"));
                using (var setting = _fx.Join("/g/mbgs", "P1"))
                {
                    setting.Send("#SCG#:::B_X");
                    string asked = setting.ReceiveUntil("#SMG#");
                    Assert.Equal("Change Gamepad Key (X)", Field(asked, "ttt"));
                    string code = Field(asked, "cod");
                    Guid.Parse(code);

                    setting.Send("#SCB#:::G:B_X,K:81,C:" + Guid.NewGuid());
                    Assert.Equal("Key Setting Was Failed.", Field(setting.ReceiveUntil("#SMG#"), "mgt"));
                    Assert.Contains("\"B_X\":\"90\"", File.ReadAllText(file));

                    setting.Send("#SCB#:::G:B_X,K:81,C:" + code);
                    Assert.Equal("#UPO#:::B_X#:#Q#,#X#,#.#,#81", setting.ReceiveUntil("#UPO#"));
                    Assert.StartsWith("Key Was Changed.", Field(setting.ReceiveUntil("#SMG#"), "mgt"));
                    Assert.Contains("\"B_X\":\"81\"", File.ReadAllText(file));
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void KeySettingButtonClosesThePhone()
        {
            using (var phone = _fx.Join("/g/mbws", "P1"))
            {
                phone.Send("#SCO#");
                Assert.StartsWith("The Session Was Closed.", Field(phone.ReceiveUntil("#SMG#"), "mgt"));
                Assert.True(phone.IsClosed());
            }
        }

        [Fact]
        public void SecondPhoneTakesOverUnlessLockedAndStrangersAreRefused()
        {
            using (var first = _fx.Join("/g/mbws", "P1"))
            using (var second = _fx.Join("/g/mbws", "P1"))
            {
                Assert.StartsWith("Disconnected By Other Connection From", Field(first.ReceiveUntil("#SMG#"), "mgt"));
                Assert.True(first.IsClosed());

                second.Send("#CSL#");
                Thread.Sleep(300);
                using (var third = _fx.Open("/g/mbws"))
                {
                    third.Send("#SCP#:::P1");
                    Assert.StartsWith("Cannot Replace A Locked Session", Field(third.ReceiveUntil("#SMG#"), "mgt"));
                    Assert.True(third.IsClosed());
                }
                using (var unknown = _fx.Open("/g/mbws"))
                {
                    unknown.Send("#SCP#:::Q");
                    Assert.Equal("Connect Failed.", Field(unknown.ReceiveUntil("#SMG#"), "mgt"));
                    Assert.True(unknown.IsClosed());
                }
                using (var stale = new WsClient(_fx.Port, "/g/mbws", Guid.NewGuid().ToString()))
                {
                    Assert.Null(stale.ReceiveUntil("#SCH#"));
                }
            }
        }

        [Fact]
        public void ConnectionsPageListsThePhone()
        {
            using (var phone = _fx.Join("/g/mbws", "P1"))
            {
                Assert.Contains("Player:" + Host.IP + ", start at", _fx.Get("/connections"));
            }
        }

        [Fact]
        public void SecurityKeyGuardsThePagesAndJoinsTheAddress()
        {
            try
            {
                _fx.Restart("\"SECURITY\":\"True\",\"SECURITYKEY\":\"k1\"");
                Assert.StartsWith("HTTP/1.1 403", _fx.Get("/g/gamepad?p=P1"));
                Assert.StartsWith("HTTP/1.1 200", _fx.Get("/g/gamepad?p=P1&su=k1"));
                Assert.Contains("+ '&su=k1'", _fx.Get("/g/js/pc.ws.js"));
                using (var pc = _fx.Join("/g/pcws?su=k1", "M0"))
                {
                    pc.Send("#SQR#");
                    Assert.StartsWith("#SQR#:::g/gamepad?p=P1&su=k1#0#;#", pc.ReceiveUntil("#SQR#"));
                }
            }
            finally
            {
                _fx.Restart();
            }
        }

        [Fact]
        public void StopTellsThePhonesAndClosesThem()
        {
            try
            {
                using (var phone = _fx.Join("/g/mbws", "P1"))
                {
                    _fx.Server.Stop();
                    Assert.Equal("Service Is Down.", Field(phone.ReceiveUntil("#SMG#"), "mgt"));
                    Assert.NotNull(phone.ReceiveUntil("#SSD#"));
                    Assert.True(phone.IsClosed());
                }
            }
            finally
            {
                _fx.Restart();
            }
        }
    }
}
