/*
 * Adapts the shared Handler base to the gamepad pages. It wraps each connecting client in a
 * GamepadClientPoint, routes incoming messages and decides which page and socket URLs a request
 * may open. When Config.Security is on, protected URLs need an su query value equal to
 * SecurityKey. The settings page is refused to any client whose IP differs from Host.IP.
 * AddReplacesEx fills page-specific template placeholders, such as the define lists from
 * GamepadConfig, and then hands the dictionary to the base.
 */
using System;
using System.Collections.Generic;
using Solrofen.Utils;
using Solrofen.Gamepad.languages;

namespace Solrofen.Gamepad
{
    public class GamepadHandler : Handler
    {
        private static string key = "";

        /// <summary>
        /// Every read creates a new random Guid and stores it in the static field. Two reads
        /// therefore give different values, and all instances share only the latest one.
        /// </summary>
        public string ACCESSKEY
        {
            get
            {
                key = Guid.NewGuid().ToString();
                return key;
            }
        }

        public GamepadHandler()
        {
            new GamepadLanguage();
            Utils.Keyboards.Refresh();
        }

        public override void Validate(ClientPoint client)
        {
            
        }

        /// <summary>
        /// Registers a GamepadClientPoint wrapper in place of the raw client;
        /// GamepadCtrl.OnGamepadEvent casts its client to that type.
        /// </summary>
        public override void Add(ClientPoint client)
        {
            GamepadClientPoint gpoint = new GamepadClientPoint(client);
            base.Add(gpoint);
        }

        /// <summary>
        /// The order matters. Request events are tried first and end handling when OnRequestEvent
        /// returns true. Messages with a gamepad head then go to GamepadCtrl, and everything else
        /// falls through to the base.
        /// </summary>
        public override void OnMessage(ClientPoint client, string message)
        {
            if (this.OnRequestEvent(client, message))
            {

            }
            else if (GamepadCtrl.IsGamepadEvent(message))
            {
                GamepadCtrl.OnGamepadEvent(message, client);
            }

            else
            {
                base.OnMessage(client, message);
            }
        }

        /// <summary>
        /// The handled flag comes only from the base. Splitting on WebsocketKeys.KEY_SPLIT and
        /// indexing [0] throws when the message is empty or holds only separators.
        /// </summary>
        public override bool OnRequestEvent(ClientPoint client, string message)
        {
            var keys = message.Split(WebsocketKeys.KEY_SPLIT, StringSplitOptions.RemoveEmptyEntries)[0];
            return base.OnRequestEvent(client, message);
        }

        /// <summary>
        /// Caps this handler at one player, matching the P1 link built in GetMobileHomeURL.
        /// </summary>
        public override int GetMaxPlayer()
        {
            return Defines.MAX_CLIENT;
        }

        /// <summary>
        /// Drops the first character of the defined home path and appends ?su=SecurityKey when
        /// security is on.
        /// </summary>
        public override string GetPCHomeURL()
        {
            return Defines.GetURL("GAMEPAD_HOME").Substring(1) + (Config.Security ? "?su=" + SecurityKey : "");
        }

        /// <summary>
        /// Builds the phone link for player P1 and adds &amp;su= with the key under security. It
        /// then appends #0#;# and the translated GAMEPAD_HTML_QR1 label, so with security off the
        /// result is the trimmed path + "?p=P1#0#;#" + label.
        /// </summary>
        public override string GetMobileHomeURL()
        {
            return Defines.GetURL("GAMEPAD_GAMEPAD").Substring(1) + "?p=P1"
                + (Config.Security ? "&su=" + SecurityKey : "") +
                "#0#;#" + Solrofen.Utils.languages.MutipleLanguage.GetString("GAMEPAD_HTML_QR1");
        }

        /// <summary>
        /// some url check
        /// </summary>
        public override bool IsGoodURL(string url, Dictionary<string, string> param, ClientPoint cp = null)
        {
            bool res = Defines.IsGoodURL(url);
            //if access from other client and go to setting page. DENY
            if (Defines.GetURL("GAMEPAD_SETTING") == url)
            {
                // The IP check runs before the known-URL check and only when a client is given, so
                // a null cp skips it. A mismatch throws SolrofenException instead of returning
                // false.
                if (cp != null)
                {
                    if (cp.IP != Host.IP)
                    {
                        throw new SolrofenException("You May Not Do Setting On IP(" + cp.IP + ")");
                    }
                }
            }
            if (!res)
            {
                return false;
            }
            // Under security, URLs that Defines marks as targets pass only with an su parameter
            // equal to SecurityKey; other known URLs pass freely.
            if (Config.Security)
            {
                if (Defines.IsSecurityUpTarget(url))
                {
                    if (param.ContainsKey("su") && SecurityKey == param["su"])
                    {
                        return true;
                    }
                    return false;
                }
            }
            return true;
        }

        public override string GetURL(string key)
        {
            return Defines.GetURL(key);
        }

        public override string GetHTML(string key)
        {
            return Defines.GetHTML(key);
        }

        public override string GetHTMLByURL(string url)
        {
            // Removes the query string by splitting on SplitLetter.QUEST and looking up the first
            // piece.
            return Defines.GetHTMLByURL(url.Split(SplitLetter.QUEST, StringSplitOptions.RemoveEmptyEntries)[0]);
        }

        public override bool IsWebSocketURL(string url, Dictionary<string, string> param)
        {
            // Accepts only the PC, mobile and setting socket URLs, then applies the same su check
            // as IsGoodURL but with no host-IP check.
            bool reslt = url == Defines.GetURL("GAMEPAD_WEBSOCKET_PC")
                || url == Defines.GetURL("GAMEPAD_WEBSOCKET_MOBILE")
                || url == Defines.GetURL("GAMEPAD_WEBSOCKET_SETTING");

            if (!reslt)
            {
                return false;
            }

            if (Config.Security)
            {
                if (Defines.IsSecurityUpTarget(url))
                {
                    if (param.ContainsKey("su") && SecurityKey == param["su"])
                    {
                        return true;
                    }
                    return false;
                }
            }
            return true;
        }

        public override string GetVersion()
        {
            return "GAMEPAD(" + Solrofen.License.Restrict.GetVersion() + ")";
        }

        public override void OnClientDisconnected(ClientPoint client)
        {
            base.OnClientDisconnected(client);
        }

        public override void OnServerClosed()
        {
            base.OnServerClosed();
        }

        public override void OnClientConnected(ClientPoint client)
        {
            base.OnClientConnected(client);
        }

        /// <summary>
        /// The first EndsWith branch that matches wins, and many branches add nothing.
        /// Dictionary.Add throws if a placeholder is already present, so each key is added in one
        /// branch only. base.AddReplacesEx always runs last.
        /// </summary>
        public override void AddReplacesEx(Dictionary<string, string> replace, string url, ClientPoint client = null)
        {
            if (url.EndsWith(Defines.GetURL("GAMEPAD_GAMEPAD")))      //gamepad.html
            {
            }
            else if (url.EndsWith(Defines.GetURL("GAMEPAD_GT_JS")))     //gamepad.js
            {
                replace.Add("$MENU$", "false");
                // Next(0, 7) yields 0 to 6. Values 1 to 6 pick the listed images and 0 falls to
                // the default monster.png, so each image has a one-in-seven chance.
                int imgcnt = new Random().Next(0, 7);
                string bk = "";
                switch (imgcnt)
                {
                    case 1:
                        bk = "kick.png";
                        break;

                    case 2:
                        bk = "blank2.png";
                        break;

                    case 3:
                        bk = "kick2.png";
                        break;

                    case 4:
                        bk = "qa.png";
                        break;

                    case 5:
                        bk = "star.png";
                        break;

                    case 6:
                        bk = "add.png";
                        break;

                    default:
                        bk = "monster.png";
                        break;
                }
                replace.Add("$PLAYER_BKIMG$", bk);
            }
            else if (url.EndsWith(Defines.GetURL("GAMEPAD_HELP")))
            {
            }
            else if (url.EndsWith(Defines.GetURL("GAMEPAD_HOME")))      //home.html or home expire html
            {
            }
            else if (url.EndsWith(Defines.GetURL("GAMEPAD_MBWS_JS"))) {
            }
            else if (url.EndsWith(Defines.GetURL("GAMEPAD_MCFG_JS"))) {
                // The mobile config script receives the list of control codes.
                replace.Add("$GAMEPAD_KEYS_DEFINE$", GamepadConfig.GetFullDefines());
            }
            else if (url.EndsWith(Defines.GetURL("GAMEPAD_PCFG_JS"))) {
            }
            else if (url.EndsWith(Defines.GetURL("GAMEPAD_PCWS_JS"))) {
                replace.Add("$SOCKET_CLOSE1$", "this.socket.close();");
                replace.Add("$SOCKET_CLOSE2$", "");
            }
            else if (url.EndsWith(Defines.GetURL("GAMEPAD_SETTING"))) {
            }
            else if (url.EndsWith(Defines.GetURL("GAMEPAD_GS_JS"))) {
            }
            else if (url.EndsWith(Defines.GetURL("GAMEPAD_GSWS_JS"))) {
            }
            else if (url.EndsWith(Defines.GetURL("GAMEPAD_GSFG_JS"))) {
                // The settings script needs both lists: the control codes and every selectable
                // keyboard code.
                replace.Add("$GAMEPAD_KEYS_DEFINE$", GamepadConfig.GetFullDefines());
                replace.Add("$KEYBOARD_KEYS_DEFINE$", GamepadConfig.GetKeyboardDefines());
            }
            else if (url.EndsWith("/home") || url.EndsWith("/panel"))
            {
                
            }
            else if (url.EndsWith("/client"))
            {
                // The client page gets a 400 by 400 QR size and empty viewer slots.
                string qrsize = "400";
                replace.Add("$QRWIDTH$", qrsize);
                replace.Add("$QRHEIGHT$", qrsize);
                replace.Add("$QR_VIEWER$", "");
                replace.Add("$QR_VIEWER_JS$", "");

                // The online image is used only when Online is ready and plusimg_pc is non-empty;
                // otherwise the placeholder is still added, as an empty string.
                if (Online.Ready && Online.plus.Get("plusimg_pc") != "")
                {
                    replace.Add("$HOME_ONLINE_IMG$", Online.plus.Get("plusimg_pc"));
                }
                else
                {
                    replace.Add("$HOME_ONLINE_IMG$", "");
                }
            }
            else if (url.EndsWith("/welcome") || url.EndsWith("/free") || url.EndsWith("/connections") || url.EndsWith("/help"))
            {
            }
            base.AddReplacesEx(replace, url);
        }

        public override string GetHelp()
        {
            return Defines.GetURL("GAMEPAD_HELP");
        }
    }
}
