/*
 * Handles one websocket client of the gamepad server. Each incoming text is split into a protocol
 * token and its payload; a few tokens are handled here and the rest go to the base class. Accepted
 * runs at connection, turns away clients whose player does not fit the requested websocket path,
 * and gives players strictly between AllPlayers and AllMonitors a GamepadConfig in
 * _keyConfig. Key queries, saves and FetchKeyConfigs answer from that config, and connecting or
 * disconnecting first releases every key it lists.
 */
using System;
using System.Text;
using Solrofen.Utils;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Solrofen.Utils.languages;

namespace Solrofen.Gamepad
{
    public class GamepadClientPoint : ClientPoint
    {
        /// <summary>
        /// Null until Accepted creates it, and stays null for players outside the mobile range, so
        /// key queries and saves, ReleaseAllKeys and GetConfig test for null first.
        /// </summary>
        private GamepadConfig _keyConfig;

        public GamepadClientPoint(TcpClient client) : base(client) { }
        public GamepadClientPoint(ClientPoint client) : base(client) { }

        public override void OnMessage(string message)
        {
            // The first token picks the handler, and the second, when present, is its payload.
            // Empty pieces are dropped, so the token counts checked below count only non-empty
            // parts.
            string[] tks = message.Split(WebsocketKeys.KEY_SPLIT, StringSplitOptions.RemoveEmptyEntries);
            string protocol = tks[0];
            switch (protocol)
            {
                case "#SCO#": //close
                    {
                        // The notice is sent before OnClientDisconnected releases the keys, and
                        // the setting page is opened afterwards with this client's PlayerString as
                        // the p query value, and the handler's su under security.
                        Messages msg = new Messages(MutipleLanguage.GetString("GAMEPAD_CLOSE_FORSETTING_MSG"), "PRECONFIG", Messages.MessageLevel.Information);
                        Send("#SMG#:::" + msg.ToMessageString(), PlayerType.Self);
                        OnClientDisconnected();
                        Browsers.OpenWithNewWindow("/g/setting?p=" + PlayerString + (Config.Security ? "&su=" + Parent.SecurityKey : ""));
                        break;
                    }
                case "#SCG#": //getkey
                    {
                        if (tks.Length != 2 || _keyConfig == null)
                        {
                            return;
                        }
                        // The payload names a button. Its current key and gamepad button name fill
                        // the message, and a fresh UpdateKey Guid is stored in the config and sent
                        // as the message Code.
                        string keyboardKeyButton = tks[1];
                        GamepadKeyboardKey k = _keyConfig.GetKeyboardKey(keyboardKeyButton);
                        if (k != null)
                        {
                            string keyboardKeyDisplay = k.Display;
                            string gamepadKeyButton = _keyConfig.GetGamepadKey(keyboardKeyButton);
                            _keyConfig.UpdateKey = Guid.NewGuid();
                            Messages msg = new Messages(MutipleLanguage.GetString("GAMEPAD_KEYSETTING_MSG").Replace("$CURRENT_BUTTON$", gamepadKeyButton).Replace("$CURRENT_KEY$", keyboardKeyDisplay), "PRECONFIG", Messages.MessageLevel.Information);
                            msg.Code = _keyConfig.UpdateKey.ToString();
                            msg.TitleText = MutipleLanguage.GetString("GAMEPAD_KEYSETTING_TTL").Replace("?", gamepadKeyButton.ToUpper());
                            Send("#SMG#:::" + msg.ToMessageString(), PlayerType.Self);
                        }
                        break;
                    }
                case "#SCB#": //save
                    {
                        if (tks.Length != 2 || _keyConfig == null)
                        {
                            return;
                        }
                        // The payload must split into exactly three parts tagged G:, K: and C:, in
                        // any order, such as "G:<button>,K:<key name>,C:<code>". A missing or
                        // empty part drops the request without a reply.
                        string[] rkeys = tks[1].Split(SplitLetter.COMMA, StringSplitOptions.RemoveEmptyEntries);

                        string key_code = "";
                        string key_name = "";
                        string gemepad_btn = "";
                        if (rkeys.Length == 3)
                        {
                            for (int i = 0; i < rkeys.Length; i++)
                            {
                                if (rkeys[i].StartsWith("G:"))
                                {
                                    gemepad_btn = rkeys[i].Replace("G:","");
                                }
                                else if(rkeys[i].StartsWith("K:"))
                                {
                                    key_name = rkeys[i].Replace("K:", "");
                                }
                                else if (rkeys[i].StartsWith("C:"))
                                {
                                    key_code = rkeys[i].Replace("C:", "");
                                }
                            }

                            if (!string.IsNullOrEmpty(key_code) && !string.IsNullOrEmpty(gemepad_btn) && !string.IsNullOrEmpty(key_name))
                            {
                                GamepadKeyboardKey gfk = _keyConfig.GetKeyboardKey(gemepad_btn);
                                GamepadKeyboardKey gkk = GamepadConfig.GetGamepadKeybaordKey(key_name);
                                // Nothing is sent unless the button has a current key,
                                // GamepadConfig knows the key name and GamepadConfig.GN contains
                                // the button.
                                if (gfk != null && gkk != null && GamepadConfig.GN.ContainsKey(gemepad_btn))
                                {
                                    Messages msg;
                                    if (_keyConfig.Update(gemepad_btn,gkk, key_code))
                                    {
                                        // On success the button's new mapping is sent first and
                                        // the confirmation 200 ms later, naming both the new key
                                        // and the old one held in gfk.
                                        Send("#UPO#:::" + _keyConfig.ToKeyMapString(gemepad_btn), PlayerType.Self);
                                        Thread.Sleep(200);
                                        msg = new Messages(MutipleLanguage.GetString("GAMEPAD_KEYSETTING_UPDATED").Replace("$CURRENT_KEY$", gkk.Display).Replace("$OLD_KEY$", gfk.Display), "Changed", Messages.MessageLevel.Information);
                                        msg.TitleText = MutipleLanguage.GetString("GAMEPAD_KEYSETTING_TTL").Replace("?", GamepadConfig.GN[gemepad_btn].ToUpper());
                                    }
                                    else
                                    {
                                        // When Update returns false, an error message is sent
                                        // instead of the mapping.
                                        msg = new Messages(MutipleLanguage.GetString("GAMEPAD_KEYSETTING_FAILED"), "Failed", Messages.MessageLevel.Error);
                                    }
                                    Send("#SMG#:::" + msg.ToMessageString(), PlayerType.Self);
                                }
                               
                            }
                        }
                        break;
                    }
                case "#CSL#":
                    {
                        // Each #CSL# flips LockClient, so two in a row leave it as it was.
                        this.LockClient = !this.LockClient;
                        break;
                    }
                default:
                    {
                        base.OnMessage(message);
                        break;
                    }
            }
        }

        /// <summary>
        /// Both Send overloads only forward to the base class.
        /// </summary>
        public override void Send(string message, PlayerType type = PlayerType.Unknow)
        {
            base.Send(message, type);
        }
        public override void Send(byte[] data, PlayerType type = PlayerType.Unknow)
        {
            base.Send(data, type);

        }
        public override void OnClientConnected()
        {
            // Connect and disconnect both release every configured key before the base handling
            // runs.
            ReleaseAllKeys();
            base.OnClientConnected();
        }
        public override void OnClientDisconnected()
        {
            ReleaseAllKeys();
            base.OnClientDisconnected();
        }
        public override void FetchKeyConfigs()
        {
            // Only Player1 receives its key map; every other player, Monitor0 included, gets the
            // #SCF# token with an empty payload.
            if (Player == PlayerType.Player1)
            {
                Send("#SCF#:::" + GetConfig(), PlayerType.Self);
            }
            else if (Player == PlayerType.Monitor0)
            {
                Send("#SCF#:::", PlayerType.Self);
            }
            else
            {
                Send("#SCF#:::", PlayerType.Self);
            }
        }

        private string GetConfig()
        {
            // Wraps the key map string in braces, giving "{}" when there is no config.
            return "{" + (_keyConfig == null ? "" : _keyConfig.ToKeyMapString()) + "}";
        }

        public override string ClientPlusInfo
        {
            get
            {
                return "";
            }
        }

        protected override void Accepted()
        {
            // The access path decides the rule. The mobile and setting sockets admit only players
            // strictly between AllPlayers and AllMonitors, the PC socket admits only
            // Monitor0, and a refused client gets a SolrofenException.
            string url = Header["AccessURL"];

            if (url == Defines.GetURL(Defines.GAMEPAD_WEBSOCKET_MOBILE))
            {
                if (Player <= PlayerType.AllPlayers || Player >= PlayerType.AllMonitors)
                {
                    throw new SolrofenException("You May Not Connect");
                }
            }
            if (url == Defines.GetURL(Defines.GAMEPAD_WEBSOCKET_PC) && (Player != PlayerType.Monitor0))
            {
                throw new SolrofenException("You May Not Connect");
            }
            if (url == Defines.GetURL(Defines.GAMEPAD_WEBSOCKET_SETTING))
            {
                if (Player <= PlayerType.AllPlayers || Player >= PlayerType.AllMonitors)
                {
                    throw new SolrofenException("You May Not Connect");
                }
            }

            if (Player > PlayerType.AllPlayers && Player < PlayerType.AllMonitors)
            {
                // Player1 gets the P1 layout and every other player in range gets P2, both with
                // the _0STICK_4KEY_LR type.
                _keyConfig = new GamepadConfig(
                    Player == PlayerType.Player1 ? GAMEPAD_PLAYER._GAMEPAD1 : GAMEPAD_PLAYER._GAMEPAD2,
                    GAMEPAD_TYPE._0STICK_4KEY_LR
                    );
            }
        }

        public GamepadKeyboardKey GetKeyboardKey(string key)
        {
            // Reads _keyConfig directly, so it needs a client that Accepted gave a config.
            return _keyConfig.GetKeyboardKey(key);
        }

        private void ReleaseAllKeys()
        {
            if (_keyConfig != null)
            {
                // Passes "gu:" plus each configured key to GamepadCtrl.OnGamepadEvent, along with
                // this client.
                foreach (var k in _keyConfig.Keys)
                {
                    GamepadCtrl.OnGamepadEvent("gu:" + k, this);
                }
            }
        }
    }
}
