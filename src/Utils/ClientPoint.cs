using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Solrofen.Utils
{
    public class ClientPoint
    {
        public enum ActionType
        {
            Unknow,
            Mouse
        }
        public enum BrowserType
        {
            Unknow,
            Chrome,
            Safair,
            Edge,
            FireFox
        }
        public enum DeviceType
        {
            Unknow,
            Pad,
            Phone,
            Computer
        }
        public enum OSType
        {
            Unknow,
            Windows,
            IOS,
            Android,
            Linux,
            Mac
        }
        public enum PlayerType
        {
            Unknow = 0,
            AllPlayers = 10,
            Player1 = 11,
            AllMonitors = 50,
            Monitor0 = 51,
            Monitor1 = 52,
            MonitorCommon = 99,
            Self = 100,
            All = 101,
        }
        public enum RequestType
        {
            Unknow,
            HTTP,
            WebSocket,
        }

        public bool WSReady = false;//socket has ready
        public bool ClientReady = false;//web client has ready
        protected Menu _mainmenu = new Menu();
        protected Menu _setmenu = new Menu();
        protected Menu _appmenu = new Menu();
        protected Menu _winmenu = new Menu();
        protected Menu _fullmenu = new Menu();
        private DateTime? _shakedt = null;


        public ClientPoint(TcpClient client)
        {
            this.Device = DeviceType.Unknow;
            this.OS = OSType.Unknow;
            this.Request = RequestType.Unknow;
            this.Browser = BrowserType.Unknow;
            this.Action = ActionType.Unknow;
            this.Player = PlayerType.Unknow;

            this.IP = ((System.Net.IPEndPoint)client.Client.RemoteEndPoint).Address.ToString();
            this.Sid = Guid.NewGuid().ToString();
            this.Client = client;
            this.LockClient = false;
        }

        public ClientPoint(ClientPoint client)
        {
            if (client != null)
            {
                this.Device = client.Device;
                this.OS = client.OS;
                this.Request = client.Request;
                this.Browser = client.Browser;
                this.Action = client.Action;
                this.Player = PlayerType.Unknow;

                this.IP = client.IP;
                this.Sid = Guid.NewGuid().ToString();
                this.Client = client.Client;
                foreach (string k in client.Header.Keys)
                {
                    Header.Add(k, client.Header[k]);
                }
                foreach (string k in client.Paramter.Keys)
                {
                    Paramter.Add(k, client.Paramter[k]);
                }
                this.SocketKey = client.SocketKey;
                this.Life = client.Life;
                this.LockClient = client.LockClient;
                _shakedt = DateTime.Now;
            }
        }

        public Guid Life { set; get; }
        public bool LockClient { set; get; }
        public string IP { get; set; }
        public BrowserType Browser { set; get; }
        public OSType OS { set; get; }
        public DeviceType Device { set; get; }
        public RequestType Request { set; get; }
        public ActionType Action { set; get; }
        public string SocketKey { set; get; }
        public System.Net.Sockets.TcpClient Client { set; get; }
        public Handler Parent { set; get; }

        public Dictionary<string, string> Header = new Dictionary<string, string>();
        public Dictionary<string, string> Paramter = new Dictionary<string, string>();
        public Dictionary<string, string> TransferList = new Dictionary<string, string>();

        public string Sid { set; get; }
        public string ClipboardGUID { set; get; }
        public Image QRImage { set; get; }

        public string Name { set; get; }
        public string Color { set; get; }
        public Image HeadImage { set; get; }
        public PlayerType Player { set; get; }

        public DateTime ConnectStart { set; get; }
        private ConnectStatus _status = ConnectStatus.Closed;
        public ConnectStatus Status { get { return _status; } }

        private void AddHeader(string header)
        {
            if (string.IsNullOrEmpty(header))
            {
                return;
            }
            string k = string.Empty;
            string v = string.Empty;

            WSServer.Log.Debug("http header:" + header);
            if (header.ToUpper().StartsWith("GET"))
            {
                k = "AccessURL";
                v = header.Substring(3).Split(SplitLetter.SPACE, StringSplitOptions.RemoveEmptyEntries)[0];
                LoadParamter(v);
                if (v.Contains("?"))
                {
                    v = v.Split(SplitLetter.QUEST, StringSplitOptions.RemoveEmptyEntries)[0];
                }
            }
            else
            {
                string[] _head = header.Split(SplitLetter.COLON, 2, StringSplitOptions.RemoveEmptyEntries);
                if (_head.Length == 2)
                {
                    k = _head[0];
                    v = _head[1];
                }
            }
            if (!string.IsNullOrEmpty(k) && !string.IsNullOrEmpty(v))
            {
                if (Header.ContainsKey(k))
                {
                    Header[k] = v;
                }
                else
                {
                    Header.Add(k, v);
                }
            }
            else
            {
                WSServer.Log.Debug("http header: skip");
            }
        }

        private void LoadParamter(string url)
        {
            string[] _temp = url.Split(SplitLetter.QUEST, StringSplitOptions.RemoveEmptyEntries);
            if (_temp.Length == 2)
            {
                string[] _params = _temp[1].Split(SplitLetter.AND, StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in _params)
                {
                    string[] s = str.Split(SplitLetter.EQUAL, StringSplitOptions.RemoveEmptyEntries);
                    if (s.Length == 2)
                    {
                        if (Paramter.ContainsKey(s[0]))
                        {
                            Paramter[s[0]] = s[1];
                        }
                        else
                        {
                            Paramter.Add(s[0], s[1]);
                        }
                    }
                    else
                    {
                        if (Paramter.ContainsKey(s[0]))
                        {
                            Paramter[s[0]] = "";
                        }
                        else
                        {
                            Paramter.Add(s[0], "");
                        }
                    }
                }
            }
        }

        public void LoadHeader()
        {
            string header;
            var sr = new StreamReader(this.Client.GetStream());
            do
            {
                header = sr.ReadLine();
                AddHeader(header);
            } while (!string.IsNullOrWhiteSpace(header));

            if (Header.ContainsKey("User-Agent"))
            {
                string ua = Header["User-Agent"].ToLower();
                if (ua.Contains("iphone"))
                {
                    Device = DeviceType.Phone;
                    OS = OSType.IOS;
                }
                else if (ua.Contains("ipad"))
                {
                    Device = DeviceType.Pad;
                    OS = OSType.IOS;
                }
                else if (ua.Contains("windows nt"))
                {
                    Device = DeviceType.Computer;
                    OS = OSType.Windows;
                }
                else if (ua.Contains("android"))
                {
                    Device = DeviceType.Phone;
                    OS = OSType.Android;
                }
                else if (ua.Contains("linux"))
                {
                    Device = DeviceType.Computer;
                    OS = OSType.Linux;
                }
                else if (ua.Contains("windows phone"))
                {
                    Device = DeviceType.Phone;
                    OS = OSType.Windows;
                }
                else if (ua.Contains("mac"))
                {
                    Device = DeviceType.Computer;
                    OS = OSType.Mac;
                }

                if (ua.Contains("edge") || ua.Contains("edg/") || ua.Contains("edgios/"))
                {
                    Browser = BrowserType.Edge;
                }
                else if (ua.Contains("chrome") || ua.Contains("crios"))
                {
                    Browser = BrowserType.Chrome;
                }
                else if (ua.Contains("safari"))
                {
                    Browser = BrowserType.Safair;
                }
                else if (ua.Contains("firefox"))
                {
                    Browser = BrowserType.FireFox;
                }
            }
            if (Header.ContainsKey("Upgrade") && Header["Upgrade"].ToLower().Contains("websocket"))
            {
                Request = RequestType.WebSocket;
            }
            if (Header.ContainsKey("Sec-WebSocket-Key"))
            {
                this.SocketKey = Header["Sec-WebSocket-Key"];
            }
        }

        public virtual void Close()
        {
            _status = ConnectStatus.Closed;
            try
            {
                Client.Client.Close();
            }
            catch { }
            try
            {
                Client.Client.Dispose();
            }
            catch { }
            try
            {
                Client.Close();
            }
            catch { }
            try
            {
                Client.Dispose();
            }
            catch { }

            ClipboardGUID = string.Empty;
            WSReady = false;
            ClientReady = false;
        }

        public virtual void OnClientDisconnected()
        {
            Parent.OnClientDisconnected(this);
        }

        public virtual void OnClientConnected()
        {
            Parent.OnClientConnected(this);
        }

        public virtual void OnMessage(string message)
        {
            var _command = message.Split(WebsocketKeys.KEY_SPLIT, StringSplitOptions.RemoveEmptyEntries);
            string k = _command[0];
            switch (k)
            {
                case "#SCP#":
                    Parent.CleanUp();
                    if (_command.Length == 2)
                    {
                        SetPlayerType(_command[1]);
                        if (Player == PlayerType.Unknow)
                        {
                            var _message = new Messages(languages.MutipleLanguage.GetString("MSG_CONNECT_FAILED1"), "ERROR", Messages.MessageLevel.Error);
                            _message.CancelButton = true;
                            _message.CancelButtonName = languages.MutipleLanguage.GetString("COMMON_LABEL_CLOSE");
                            _message.CancelButtonCommand = "Close";
                            Send("#SMG#:::" + _message.ToMessageString(), PlayerType.Self);
                            System.Threading.Thread.Sleep(200);
                            OnClientDisconnected();
                            return;
                        }
                        else if (Player == PlayerType.MonitorCommon)
                        {
                            if (Parent.MoniterCount > Parent.MAX_MONITER)
                            {
                                var _message = new Messages(languages.MutipleLanguage.GetString("MSG_CONNECT_OVERMAX").Replace("$IP$", IP), "ERROR", Messages.MessageLevel.Error);
                                _message.CancelButton = true;
                                _message.CancelButtonName = languages.MutipleLanguage.GetString("COMMON_LABEL_CLOSE");
                                _message.CancelButtonCommand = "Close";
                                Send("#SMG#:::" + _message.ToMessageString(), PlayerType.Self);
                                System.Threading.Thread.Sleep(200);
                                OnClientDisconnected();
                                return;
                            }
                        }
                        else
                        {
                            var _client = this.Parent.GetPlayer(this.Player, this.Sid);
                            if (_client != null)
                            {
                                if (!_client.LockClient)
                                {
                                    var _message = new Messages(languages.MutipleLanguage.GetString("MSG_DISCONNECTED_BY_KICK").Replace("$IP$", IP), "warning", Messages.MessageLevel.Warning);
                                    _message.TitleText = "Disconnected";
                                    _message.CancelButton = true;
                                    _message.CancelButtonName = languages.MutipleLanguage.GetString("COMMON_LABEL_CLOSE");
                                    _message.CancelButtonCommand = "Close";
                                    _client.Send("#SMG#:::" + _message.ToMessageString(), PlayerType.Self);
                                    System.Threading.Thread.Sleep(200);
                                    _client.OnClientDisconnected();
                                }
                                else
                                {
                                    var _message = new Messages(languages.MutipleLanguage.GetString("MSG_CONNECT_FAILED2").Replace("$IP$", _client.IP), "warning", Messages.MessageLevel.Warning);
                                    _message.TitleText = "Connect Failed";
                                    _message.CancelButton = true;
                                    _message.CancelButtonName = languages.MutipleLanguage.GetString("COMMON_LABEL_CLOSE");
                                    _message.CancelButtonCommand = "Close";
                                    Send("#SMG#:::" + _message.ToMessageString(), PlayerType.Self);
                                    System.Threading.Thread.Sleep(200);
                                    OnClientDisconnected();
                                    return;
                                }
                            }
                        }
                        WSServer.Log.Info("connection (" + this.IP + ") work as a " + this.Player.ToString());
                        this.Accepted();
                        this.Send("#SCA#:::" + this.Sid, PlayerType.Self);
                        Parent.Boardcast("#SCC#:::" + this.IP + ":::" + this.Sid, PlayerType.All);
                    }
                    else
                    {
                        this.OnClientDisconnected();
                    }
                    break;
                default:
                    if (k == "#SCR#")
                    {
                        this.ClientReady = true;
                    }
                    try
                    {
                        Parent.OnMessage(this, message);
                    }
                    catch (Exception e)
                    {
                        var _message = new Messages("Got An Error : " + e.Message, "", Messages.MessageLevel.Information);
                        _message.TitleText = "Error";
                        _message.TitleIcon = "../img/error.png";
                        _message.CancelButton = true;
                        _message.CancelButtonName = languages.MutipleLanguage.GetString("COMMON_LABEL_CLOSE", Config.Language);
                        _message.CancelButtonCommand = "Close";
                        Send("#SMG#:::" + _message.ToMessageString(), PlayerType.Self);
                    }
                    break;
            }
        }

        public virtual void Send(Bitmap img, PlayerType type = PlayerType.Unknow)
        {
        }

        public virtual void Send(string message, PlayerType type = PlayerType.Unknow)
        {
            if (type == PlayerType.Unknow)
            {
                return;
            }
            if (type == PlayerType.Self || type == PlayerType.All)
            {
                SendString(message);
            }
            else if (type == PlayerType.AllPlayers)
            {
                if (this.Device != DeviceType.Pad && this.Device != DeviceType.Phone)
                {
                    return;
                }
                else if (this.Player >= PlayerType.Player1 && this.Player < PlayerType.AllMonitors)
                {
                    SendString(message);
                }
            }
            else if (type == PlayerType.AllMonitors)
            {
                if (this.Player >= PlayerType.Monitor0 && this.Player <= PlayerType.Monitor1)
                {
                    SendString(message);
                }
                else
                {
                    return;
                }
            }
        }

        public virtual void Send(byte[] data, PlayerType type = PlayerType.Unknow)
        {
            if (type == PlayerType.Unknow)
            {
                return;
            }
            if (type == PlayerType.Self || type == PlayerType.All)
            {
                SendData(data);
            }
        }

        #region WS Methods
        private void Read_Callback(IAsyncResult ar)
        {
            if (this._status != ConnectStatus.Open)
            {
                return;
            }
            try
            {
                var _state = (StateObject)ar.AsyncState;
                var _socket = _state.workSocket;
                int _read_size = _socket.EndReceive(ar);
                if (_read_size > 0)
                {
                    if (_read_size <= StateObject.BUFFER_SIZE)
                    {
                        string v = Codes.DecodeMessage(_state.buffer, _read_size);
                        var _msg = v.Split(WebsocketKeys.KEY_SPLIT, StringSplitOptions.RemoveEmptyEntries);
                        if (_msg == null || _msg.Length == 0 || v == WebsocketKeys.DISCONNECTION)
                        {
                            OnClientDisconnected();
                            return;
                        }

                        var _header = _msg[0];

                        switch (_header)
                        {
                            case "#SCD#":
                                OnClientDisconnected();
                                return;
                            case "#SCS#":
                                TimeSpan _delay = DateTime.Now - (this._shakedt ?? DateTime.Now);
                                if (_delay > new TimeSpan(0, 0, 1))
                                {
                                    OnClientDisconnected();
                                    WSReady = false;
                                    return;
                                }
                                if (this.Life.ToString() != _msg[1])
                                {
                                    OnClientDisconnected();
                                    WSReady = false;
                                    break;
                                }
                                OnClientConnected();
                                WSReady = true;
                                break;
                            default:
                                OnMessage(v);
                                break;
                        }
                    }
                }
                else
                {
                    WSServer.Log.Info("client closed");
                    OnClientDisconnected();
                    return;
                }

                _socket.BeginReceive(_state.buffer, 0, StateObject.BUFFER_SIZE, SocketFlags.None, new AsyncCallback(Read_Callback), _state);
            }
            catch (SolrofenException ex)
            {
                WSServer.Log.Error(ex.Message);
                if (this.WSReady)
                {
                    Messages _message = new Messages("Got An Error : " + ex.Message, "", Messages.MessageLevel.Information);
                    _message.TitleText = "Error";
                    _message.TitleIcon = "../img/error.png";
                    _message.CancelButton = true;
                    _message.CancelButtonName = languages.MutipleLanguage.GetString("COMMON_LABEL_CLOSE", Config.Language);
                    _message.CancelButtonCommand = "Close";
                    Send("#SMG#:::" + _message.ToMessageString(), PlayerType.Self);
                    System.Threading.Thread.Sleep(200);
                }
                OnClientDisconnected();
            }
            catch (Exception)
            {
                OnClientDisconnected();
            }
        }

        public void Wait()
        {
            try
            {
                _status = ConnectStatus.Open;
                var _state = new StateObject();
                _state.workSocket = Client.Client;
                _state.workSocket.BeginReceive(_state.buffer, 0, StateObject.BUFFER_SIZE, SocketFlags.None, new AsyncCallback(Read_Callback), _state);
            }
            catch
            {
                Close();
            }
        }

        public void Upgrade()
        {
            this.Client.SendBufferSize = StateObject.BUFFER_SIZE;
            this.Client.ReceiveBufferSize = StateObject.BUFFER_SIZE;
            try
            {
                var ns = Client.GetStream();
                byte[] b = System.Text.Encoding.UTF8.GetBytes("HTTP/1.1 101 Switching Protocols\r\nConnection: Upgrade\r\nUpgrade: websocket\r\nSec-WebSocket-Accept: " + Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(this.SocketKey.Trim() + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11"))) + "\r\n\r\n");
                ns.Write(b, 0, b.Length);
            }
            catch
            {
                Close();
            }
            this.ConnectStart = DateTime.Now;
        }

        protected void SendString(string str)
        {
            lock (this)
            {
                try
                {
                    var ns = this.Client.GetStream();
                    var sb = System.Text.Encoding.UTF8.GetBytes(str);
                    var frameSize = 64;
                    var chunkedBytes = sb.Select((b, i) => new { b, i }).GroupBy(x => x.i / (frameSize - 1)).Select(x => x.Select(y => y.b).ToArray()).ToList();
                    for (var j = 0; j < chunkedBytes.Count; j++)
                    {
                        byte ctl = 0;
                        if (j == 0)
                        {
                            ctl |= 0x1;
                        }
                        if (j == chunkedBytes.Count - 1)
                        {
                            ctl |= 0x80;
                        }
                        ns.WriteByte(ctl);
                        ns.WriteByte((byte)chunkedBytes[j].Length);
                        ns.Write(chunkedBytes[j], 0, chunkedBytes[j].Length);
                    }
                    ns.Flush();
                }
                catch (Exception ex)
                {
                    WSServer.Log.Error(ex.Message);
                }
            }
        }

        void SendData(byte[] data)
        {
            byte[] rawData = Codes.MakeBigObjectToByte(data);

            lock (this)
            {
                try
                {
                    var _ns = this.Client.GetStream();
                    _ns.Write(rawData, 0, rawData.Length);
                    _ns.Flush();
                }
                catch (Exception ex)
                {
                    WSServer.Log.Error(ex.Message);
                }
            }
        }
        #endregion

        public virtual void FetchKeyConfigs()
        {
        }

        public void SetPlayerType(string player)
        {
            Player = PlayerType.Unknow;
            foreach (PlayerType r in (Enum.GetValues(typeof(PlayerType))))
            {
                if (r.ToString().ToLower() == player.ToLower())
                {
                    Player = r;
                    return;
                }
            }
            if (player == "P1")
            {
                Player = PlayerType.Player1;
                return;
            }
            if (player == "M0")
            {
                Player = PlayerType.Monitor0;
                return;
            }
            if (player == "M1")
            {
                Player = PlayerType.Monitor1;
                return;
            }
        }

        public string PlayerString
        {
            get
            {
                switch (Player)
                {
                    case PlayerType.Player1: return "P1";
                    case PlayerType.Monitor0: return "M0";
                    case PlayerType.Monitor1: return "M1";
                    default: return "UNKNOW";
                }
            }
        }

        public void SetTransferData(string guid, string path)
        {
            if (TransferList.ContainsKey(guid))
            {
                TransferList[guid] = path;
                return;
            }
            TransferList.Add(guid, path);
        }

        public string GetTransferData(string guid)
        {
            if (TransferList.ContainsKey(guid))
            {
                return TransferList[guid];
            }
            return string.Empty;
        }

        public virtual string GetMainMenuString()
        {
            return string.Empty;
        }
        public virtual string GetSettingMenuString()
        {
            return string.Empty;
        }
        public virtual string GetAppMenuString()
        {
            return string.Empty;
        }
        public virtual string GetFullMenuString()
        {
            return string.Empty;
        }
        public virtual string GetWinMenuString()
        {
            return string.Empty;
        }
        public MenuItem GetMenuItem(string fun, string name = "")
        {
            MenuItem m = null;
            if (_mainmenu != null)
            {
                m = _mainmenu.GetMenuItem(fun, name);
            }
            if (m == null && _appmenu != null)
            {
                m = _appmenu.GetMenuItem(fun, name);
            }
            if (m == null && _winmenu != null)
            {
                m = _winmenu.GetMenuItem(fun, name);
            }
            if (m == null && _setmenu != null)
            {
                m = _setmenu.GetMenuItem(fun, name);
            }
            if (m == null && _fullmenu != null)
            {
                m = _fullmenu.GetMenuItem(fun, name);
            }
            return m;
        }

        protected virtual void Accepted()
        {

        }

        public virtual void Kick()
        {
            var _message = new Messages(languages.MutipleLanguage.GetString("MSG_DISCONNECTED_BY_KICK").Replace("$IP$", "admin"), "warning", Messages.MessageLevel.Warning);
            _message.TitleText = languages.MutipleLanguage.GetString("COMMON_LABEL_KICK");
            _message.CancelButton = true;
            _message.CancelButtonName = languages.MutipleLanguage.GetString("COMMON_LABEL_CLOSE");
            _message.CancelButtonCommand = "Close";
            Send("#SMG#:::" + _message.ToMessageString(), PlayerType.Self);
            System.Threading.Thread.Sleep(500);
            OnClientDisconnected();
        }
        public virtual string ClientPlusInfo
        {
            get
            {
                return "";
            }
        }
    }
}
