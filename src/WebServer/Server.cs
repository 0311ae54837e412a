/*
 * Runs the local TCP server that phones and browsers connect to, and routes each connection either
 * to the gamepad handler as a live socket or to an HTTP reply built from embedded resources. Start
 * binds the listener and loops, posting one asynchronous accept at a time and blocking on a shared
 * event until the callback signals that a client arrived. The callback reads the request header,
 * then either hands the client to the handler, answers a posted request, or serves a page or
 * resource with its placeholders filled in. Listener, port, status and the per-run GUID are
 * static, so every instance shares them. Stop closes the handlers first and the listener last.
 */
using System;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Threading;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using Solrofen.Utils;
using Solrofen.Utils.Types;
using Solrofen.Utils.languages;
using Solrofen.Gamepad;
using Solrofen.License;
using Solrofen.Properties;

namespace Solrofen.WebServer
{
    public sealed class Server : WSServer
    {
        /// <summary>
        /// 是否已经获取到服务器数据
        /// </summary>
        private static bool _good = false;
        /// <summary>
        /// 是否已经获取到服务器数据
        /// </summary>
        public static bool IsGood
        {
            get{ return _good; }
        }
        /// <summary>
        /// 已经获取到服务器数据
        /// </summary>
        public static void OnlineGood() { _good = true; }

        /// <summary>
        /// The $MESSAGE$ token is replaced with the HTML-encoded message by Err403 and Err404, so
        /// text from an exception shows up as plain text in the page.
        /// </summary>
        public const string ERR403 = "<html><title>403</title><body><font color='red'>403:</font>$MESSAGE$</body></html>";
        public const string ERR404 = "<html><title>404</title><body><font color='red'>404:</font>$MESSAGE$</body></html>";
        private ConnectStatus _status = ConnectStatus.Closed;
        public ConnectStatus Status { get { return _status; } }

        private static TcpListener                  _listener = null;
        /// <summary>
        /// Guards the status change and the listener shutdown in Stop.
        /// </summary>
        private static object                       _lock = new object();
        private static int _port = 0;
        /// <summary>
        /// A new GUID is made on each Start, and Stop sets it back to empty. It is stamped on every
        /// accepted ClientPoint as Life and put into pages as $LIFE$, so pages served in one run
        /// carry that run's value.
        /// </summary>
        private static Guid _lifecode = Guid.Empty;
        /// <summary>
        /// Manual-reset gate between the accept loop and the callback. Start resets it before each
        /// BeginAcceptTcpClient and waits on it, and the callback sets it once a client is
        /// accepted, so only one accept is pending at a time.
        /// </summary>
        public static ManualResetEvent tcpClientConnected = new ManualResetEvent(false);

        public Server()
        {
            // The trace log goes in Config.Local and is named by version, e.g. version "1.2" gives
            // Config.Local\1.2_trace.log.
            Log = new Logger(Config.Local + "\\" + Restrict.GetVersion() + "_trace.log");
            _gamepad = new GamepadHandler() { MainApp = false };
            // _main and _gamepad refer to the same handler object, so routing through _main
            // reaches the gamepad handler.
            _main = _gamepad;
            _gamepad.MainApp = true;
            // BUFFER_SIZE is static, so this sets the buffer size for every StateObject in the
            // process, not just this server's.
            StateObject.BUFFER_SIZE = 512;
        }

        /// <summary>
        /// Blocks the calling thread for as long as the accept loop runs. Any exception, such as an
        /// IP string that can't be parsed or a port already in use, goes to the trace log and Start
        /// returns.
        /// </summary>
        public void Start(string ip, int port )
        {
            // Closes any listener from an earlier run before a new one binds, and makes again the
            // log and handler that Stop released. Stop does nothing if the status is already
            // Closed.
            Stop();
            if (_main == null)
            {
                Log = new Logger(Config.Local + "\\" + Restrict.GetVersion() + "_trace.log");
                _gamepad = _main = new GamepadHandler() { MainApp = true };
            }
            Log.Info("Start Server On Version : " + Restrict.GetVersion());
            ResetCount();
            //设置安全性
            if (_mouse != null) _mouse.MakeSecurity8();
            if (_keyboard != null) _keyboard.MakeSecurity8();
            if (_gamepad != null) _gamepad.MakeSecurity8();
            if (_screen != null) _screen.MakeSecurity8();
            //start
            _port = port;
            try
            {
                _listener = new TcpListener(System.Net.IPAddress.Parse(ip), port);
                // The pending-connection backlog is 20.
                _listener.Start(20);
                _status = ConnectStatus.Open;
                _lifecode = Guid.NewGuid();
                OpenHomePage();
                while (true)
                {
                    // The status and listener are checked only here, between accepts, while
                    // WaitOne below blocks until the callback sets the event.
                    if (_status != ConnectStatus.Open || _listener == null) break;
                    tcpClientConnected.Reset();
                    Log.Debug("waiting for a new connection");
                    _listener.BeginAcceptTcpClient(DoAcceptTcpClientCallback, _listener);
                    tcpClientConnected.WaitOne();
                }
            }
            catch (Exception ex)
            {
                // A port in use or an address that doesn't parse ends here, and the trace log
                // tells why the server didn't start.
                Log?.Error("Start Server Failed : " + ex.Message);
            }
        }

        /// <summary>
        /// Tears down in a fixed order: each handler gets OnServerClosed and then Dispose, followed
        /// by the home page, the run GUID, and finally the listener under the lock. A handler that
        /// throws is still set to null, so one failure doesn't stop the rest of the shutdown.
        /// </summary>
        public void Stop()
        {
            if (_status == ConnectStatus.Closed) return;
            if (_mouse != null)
            {
                try
                {
                    _mouse.OnServerClosed();
                    _mouse.Dispose();
                }
                catch { }
                _mouse = null;
            }
            if (_keyboard != null)
            {
                try
                {
                    _keyboard.OnServerClosed();
                    _keyboard.Dispose();
                }
                catch { }
                _keyboard = null;
            }
            if (_gamepad != null)
            {
                try
                {
                    _gamepad.OnServerClosed();
                    _gamepad.Dispose();
                }
                catch { }
                _gamepad = null;
            }
            if (_screen != null)
            {
                try
                {
                    _screen.OnServerClosed();
                    _screen.Dispose();
                }
                catch { }
                _screen = null;
            }
            Browsers.CloseHomepage();
            _lifecode = Guid.Empty;
            
            // Status is set to Closed under the same lock that stops the listener, so the
            // callback's status check sees Closed once the listener is gone.
            lock (_lock)
            {
                _status = ConnectStatus.Closed;
                if (_listener != null)
                {
                    try { _listener.Stop(); }
                    catch { }
                    _listener = null;
                }
            }
            _main = null;
            Log.Info("Stop Server");
            Log = null;
        }

        /// <summary>
        /// 接受客户端请求
        /// </summary>
        /// <param name="ar"></param>
        public void DoAcceptTcpClientCallback(IAsyncResult ar)
        {
            // Runs on a thread-pool thread for each accepted connection. It returns early if the
            // server has been stopped or the handler has been cleared, or the accept fails because
            // the listener was stopped; the connection is then closed and Start let go on.
            TcpListener listener = (TcpListener)ar.AsyncState;
            TcpClient client;
            try { client = listener.EndAcceptTcpClient(ar); }
            catch (Exception) { tcpClientConnected.Set(); return; }
            if (_status != ConnectStatus.Open || _listener == null || _main == null)
            {
                client.Close();
                tcpClientConnected.Set();
                return;
            }
            Log.Debug("client connected completed");
            // Signal the calling thread to continue.
            tcpClientConnected.Set();
            string pathName = "";
            ClientPoint cp = new ClientPoint(client);
            try
            {
                cp.Life = _lifecode;
                // A header that fails to load is ignored here. The missing AccessURL key then
                // turns the request into a 403 "bad url" reply.
                try { cp.LoadHeader(); }
                catch { }
                if (!cp.Header.ContainsKey("AccessURL")) { Err403(client, "bad url"); return; }
                string url = cp.Header["AccessURL"];
                Log.Debug("url:" + url);
                if (_main == null) return;
                // Routing order matters: socket upgrades go first, then URLs known to Defines or
                // the handler, and only after that the static resource list. Anything that matches
                // none of these throws and ends up as a 403.
                if (_main.IsWebSocketURL(url, cp.Paramter))
                    _main.Add(cp);
                else
                {
                    if (Defines.IsGoodURL(url) || _main.IsGoodURL(url, cp.Paramter, cp))   //提交数据
                    {
                        //post,form 之类
                        if (_main.isHttpRequest(url))
                        {
                            // Posted form data is passed to the handler, and the client always
                            // gets a success reply once HttpRequest returns without throwing.
                            _main.HttpRequest(url, cp);
                            TransferFile.HttpRequestSuccess(cp.Client); //返回请求成功
                            return;
                        }
                        //加载请求文件
                        pathName = Defines.GetHTMLByURL(url);
                        // The handler's page map is used only when Defines has no page for the
                        // URL.
                        if (string.IsNullOrEmpty(pathName)) pathName = _main.GetHTMLByURL(url);
                        if (pathName.EndsWith(".ico"))
                        {
                            // Icons are looked up by the lowercased file name of the URL, e.g.
                            // "/Img/Fav.ICO" becomes "fav.ico". A name with no known type or no
                            // resource gets a 404.
                            string rName = Path.GetFileName(url.ToLower());
                            Type resType = HttpResource.GetObjectType(rName);
                            if (resType != null)
                            {
                                object res = Resources.ResourceManager.GetObject(rName);
                                if (res != null) HttpResource.TransferFile(client, res, resType);
                                else Err404(client, rName);
                            }
                            else Err404(client, rName);
                        }
                        else
                        {
                            Dictionary<string, string> replace = new Dictionary<string, string>();
                            AddReplacesEx(replace, url, cp);
                            // Server values and handler values both go into the same dictionary.
                            // If a key is added twice, Dictionary.Add throws, and the catch below
                            // answers with a 403.
                            _main.AddReplacesEx(replace, url, null);
                            string s = Resources.ResourceManager.GetString(pathName);
                            // Scripts are shrunk before sending, except the two listed .js files,
                            // which are left untouched.
                            if (Solrofen.Utils.Types.JAVASCRIPT.IsGoodType(pathName) && pathName != "s_qrcode_min.js" && pathName != "s_konva_min.js")
                            {
                                // Double spaces are removed in pairs, so four spaces disappear but
                                // three leave one behind. For example "a  =  b, c" becomes "a=b,c"
                                // after the later steps.
                                s = s.Replace("  ", "").Replace("\t", "");
                                s = s.Replace("\r\n", "");
                                s = s.Replace(" =", "=").Replace("= ", "=");
                                s = s.Replace(", ", ",");
                                s = s.Replace(": ", ":");
                                s = s.Replace(" (", "(").Replace(") ", ")");
                            }
                            HttpResource.TransferWithReplace(client, pathName, replace, s);
                        }
                        return;
                    }
                    if (!HttpResource.InHttpList(url)) throw new Exception("not support this type" + url);
                    pathName = url.Replace("/", "\\");
                    string resourceName = Path.GetFileName(url.ToLower());
                    Type type = HttpResource.GetObjectType(resourceName);
                    if (type != null)
                    {
                        object res = Resources.ResourceManager.GetObject(resourceName);
                        if (res != null) HttpResource.TransferFile(client, res, type);
                        else Err404(client, resourceName);
                    }
                    else Err404(client, resourceName);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    Log.Error(ex.Message);
                    // Errors are logged and reported to the client as a 403 carrying the exception
                    // message. If sending that reply fails too, the failure is swallowed.
                    Err403(client, ex.Message);
                    return;
                }
                catch { }
            }
        }

        public void Err403(TcpClient client, string msg)
        {
            // HtmlEncode turns characters such as < and & into entities before the message goes
            // into the page.
            TransferFile.Error403(client, ERR403.Replace("$MESSAGE$", System.Net.WebUtility.HtmlEncode(msg)));
        }

        public void Err404(TcpClient client, string msg)
        {
            TransferFile.Error404(client, ERR404.Replace("$MESSAGE$", System.Net.WebUtility.HtmlEncode(msg)));
        }

        public void OpenHomePage()
        {
            Browsers.OpenHomePage("/home");
        }
        
        /// <summary>
        /// Always returns true. The base keys are added for every page, and the style and
        /// connection keys only for the script or page whose URL ends with the matching Defines
        /// entry. Values are inserted as raw text, so style blocks must stay valid script
        /// fragments.
        /// </summary>
        public bool AddReplacesEx(Dictionary<string, string> replace, string url, ClientPoint client = null)
        {
            replace.Add("$HOST$", Host.IP);
            replace.Add("$PORT$", _port.ToString());
            replace.Add("$LIFE$", _lifecode.ToString());
            replace.Add("$VERSION$", _main.GetVersion());
            replace.Add("$HANDLER_INFO$", _main.GetHandlerInfo());
            //Security info 
            if (Config.Security)
            {
                // With Config.Security on, pages get "su=" followed by the handler's SecurityKey.
                // With it off they get an empty string, so the template still has a value to
                // substitute.
                replace.Add("$SECURITYUP$", "su=" + _main.SecurityKey);
            }
            else
            {
                replace.Add("$SECURITYUP$", "");
            }

            // $LANGUAGE_URL$ is added only in this branch, so when Online is not ready it stays
            // unreplaced in the page.
            if (Online.Ready)
            {
                //Plus html string
                replace.Add("$PLUSHTML_MOBILE$", Online.plus.Get("plushtml_mobile"));
                replace.Add("$PLUSHTML_PC$", Online.plus.Get("plushtml_pc"));
                replace.Add("$PLUSINFO$", Online.plus.Get("plusinfo"));
                // Japanese gives "hl=ja-jp&gl=JP", Chinese gives "hl=zh-cn&gl=CN", and any other
                // Config.Language value gives the en-us string.
                switch(Config.Language)
                {
                    case (int)MultiLang.JPN://日本語
                        replace.Add("$LANGUAGE_URL$", "hl=ja-jp&gl=JP");
                        break;
                    case (int)MultiLang.CHN://简体
                        replace.Add("$LANGUAGE_URL$", "hl=zh-cn&gl=CN");
                        break;
                    default:
                        replace.Add("$LANGUAGE_URL$", "hl=en-us&gl=EN");
                        break;
                }
            }
            else
            {
                replace.Add("$PLUSHTML_MOBILE$", "");
                replace.Add("$PLUSHTML_PC$", "");
                replace.Add("$PLUSINFO$", "");
            }
            if (url.EndsWith(Defines.GetURL("BTN_MENU_JS")))
            {
                replace.Add("$APPSETTING$", "false");
            }
            else if (url.EndsWith(Defines.GetURL("BTN_BTN_JS")))
            {
                // Each style block is a set of object-literal members ending in a trailing comma,
                // so it can be spliced into a literal in the script. Names such as
                // ENABLED_BORDER_COLOR are left for the script to resolve.
                replace.Add("$MenuButtonEnabledStyle$",
@"  name: 'menubuttonenabledstyle',
                enabled: true,
                border: 0,
                bordercolor: ENABLED_BORDER_COLOR,
                btncolor: ENABLED_BUTTON_COLOR,
                btnpressedcolor: ENABLED_BUTTON_COLOR_MOVEON,
                opacity: 0.5,
                width: 250,
                height: 60,
                cornerradius: 1,
                fntcolor: ENABLED_FONT_COLOR,
                fntpressedcolor: ENABLED_FONT_COLOR_MOVEON,
                fntsize: 18,
                xbtn: false,
                longpress:0,
                icon: false,
                iconw: 0,
                iconh: 0,");
                // Same shape as the enabled menu style, but with enabled set to false and the
                // DISABLED_ color names.
                replace.Add("$MenuButtonDisabledStyle$",
@"  name: 'menubuttondisabledstyle',
                enabled: false,
                border: 0,
                bordercolor: DISABLED_BORDER_COLOR,
                btncolor: DISABLED_BUTTON_COLOR,
                btnpressedcolor: DISABLED_BUTTON_COLOR_MOVEON,
                opacity: 0.5,
                width: 250,
                height: 60,
                cornerradius: 1,
                fntcolor: DISABLED_FONT_COLOR,
                fntpressedcolor: DISABLED_FONT_COLOR_MOVEON,
                fntsize: 18,
                xbtn: false,
                longpress:0,
                icon: false,
                iconw: 0,
                iconh: 0,");
                replace.Add("$IconMenuButtonEnabledStyle$",
@"  name: 'iconmenubuttonenabledstyle',
                enabled: true,
                border: 0,
                bordercolor: ENABLED_BORDER_COLOR,
                btncolor: ENABLED_BUTTON_COLOR,
                btnpressedcolor: ENABLED_BUTTON_COLOR_MOVEON,
                opacity: 0.5,
                width: 250,
                height: 60,
                cornerradius: 1,
                fntcolor: ENABLED_FONT_COLOR,
                fntpressedcolor: ENABLED_FONT_COLOR_MOVEON,
                fntsize: 18,
                xbtn: false,
                longpress:0,
                icon: true,
                iconw: 32,
                iconh: 32,");
                replace.Add("$IconMenuButtonDisabledStyle$",
@"  name: 'iconmenubuttondisabledstyle',
                enabled: false,
                border: 0,
                bordercolor: DISABLED_BORDER_COLOR,
                btncolor: DISABLED_BUTTON_COLOR,
                btnpressedcolor: DISABLED_BUTTON_COLOR_MOVEON,
                opacity: 0.5,
                width: 250,
                height: 60,
                cornerradius: 1,
                fntcolor: DISABLED_FONT_COLOR,
                fntpressedcolor: DISABLED_FONT_COLOR_MOVEON,
                fntsize: 18,
                xbtn: false,
                longpress:0,
                icon: true,
                iconw: 32,
                iconh: 32,");
                replace.Add("$ButtonEnabledStyle$",
@"  name: 'buttonenabledstyle',
                enabled:true,
                border:0,//2,
                bordercolor:ENABLED_BORDER_COLOR,
                btncolor:ENABLED_BUTTON_COLOR,
                btnpressedcolor:ENABLED_BUTTON_COLOR_MOVEON ,
                opacity:0.5,
                width:100,
                height:30,
                cornerradius:5,
                fntcolor:ENABLED_FONT_COLOR,
                fntpressedcolor:ENABLED_FONT_COLOR_MOVEON ,
                fntsize: 17,
                xbtn: false,
                longpress:0,
                icon:false,
                iconw: 0,
                iconh: 0,");
                // Unlike the enabled button style, whose border is 0, the disabled button style
                // has border 2.
                replace.Add("$ButtonDisabledStyle$",
@"  name: 'buttondisabledstyle',
                enabled:false,
                border:2,
                bordercolor:DISABLED_BORDER_COLOR,
                btncolor:DISABLED_BUTTON_COLOR,
                btnpressedcolor:DISABLED_BUTTON_COLOR_MOVEON,
                opacity:0.5,
                width:100,
                height:30,
                cornerradius:5,
                fntcolor:DISABLED_FONT_COLOR,
                fntpressedcolor:DISABLED_FONT_COLOR_MOVEON,
                fntsize: 17,
                xbtn: false,
                longpress:0,
                icon:false,
                iconw: 0,
                iconh: 0,");
                replace.Add("$IconButtonEnabledStyle$",
@"  name: 'iconbuttonenabledstyle',
                enabled:true,
                border:1,
                bordercolor: ENABLED_BORDER_COLOR,
                btncolor: ENABLED_BUTTON_COLOR,
                btnpressedcolor: ENABLED_BUTTON_COLOR_MOVEON,
                opacity:0.5,
                width:100,
                height:45,
                cornerradius:5,
                fntcolor: ENABLED_FONT_COLOR,
                fntpressedcolor: ENABLED_FONT_COLOR_MOVEON,
                fntsize: 15,
                xbtn: false,
                longpress:0,
                icon:true,
                iconw:32,
                iconh:32,");
                replace.Add("$IconButtonDisabledStyle$",
@"  name: 'iconbuttondisabledstyle',
                enabled:false,
                border:1,
                bordercolor: DISABLED_BORDER_COLOR,
                btncolor: DISABLED_BUTTON_COLOR,
                btnpressedcolor: DISABLED_BUTTON_COLOR_MOVEON,
                opacity:0.5,
                width:100,
                height:45,
                cornerradius:5,
                fntcolor: DISABLED_FONT_COLOR,
                fntpressedcolor: DISABLED_FONT_COLOR_MOVEON,
                fntsize: 15,
                xbtn: false,
                longpress:0,
                icon:true,
                iconw:32,
                iconh:32,");
                replace.Add("$OptionSetButtonStyle$",
@"  name: 'optionsetbuttontype',
                panelcolor: PANEL_COLOR,
                width: 250,
                height: 60,
                opacity:0.5,
                btncolor: ENABLED_BUTTON_COLOR,
                btnpressedcolor: ENABLED_BUTTON_COLOR_MOVEON,
                fntcolor: ENABLED_FONT_COLOR,
                fntpressedcolor: ENABLED_FONT_COLOR_MOVEON,
                fntsize: 18,
                optionsfntsize:15,");
            }
            else if (url.EndsWith(Defines.GetURL("MSG_BOX_JS")))
            {
                replace.Add("$ImageMessageStyle$",
@"  name: 'imagemessagestyle',
                panelcolor: PANEL_COLOR,
                panelshadow:5,
                panelshadowcolor: SHADOW_COLOR,
                titlecolor: TITLE_COLOR,
                titletxtcolor: ENABLED_FONT_COLOR,
                titlefnt: 17,
                titleheight: 40,
                iconw: 0,
                iconh: 0,
                messagetxtcolor: ENABLED_FONT_COLOR,
                messagefnt: 20,
                fntcolor: ENABLED_FONT_COLOR,
                fntsize: 18,
                txtlen: 100,");
                replace.Add("$TextMessageStyle$",
@"  name: 'textmessagestyle',
                panelcolor: PANEL_COLOR,
                panelshadow: 5,
                panelshadowcolor: SHADOW_COLOR,
                titlecolor: TITLE_COLOR,
                titletxtcolor: ENABLED_FONT_COLOR,
                titlefnt: 17,
                titleheight: 40,
                messagetxtcolor: ENABLED_FONT_COLOR,
                messagefnt: 20,
                iconw: 32,
                iconh: 32,
                fntcolor: ENABLED_FONT_COLOR,
                fntsize: 18,
                txtlen: 200,");
            }
            else if (url.EndsWith(Defines.GetURL("COM_WS_JS")))
            {
            }
            else if (url.EndsWith(Defines.GetURL("HOME_CONNECTIONS")))
            {
                // The second argument is true only when the requesting client's IP equals Host.IP.
                // The handler's own AddReplacesEx call gets no client.
                replace.Add("$CONNECTION_CLIENT1$", _main.ClientsToString(false, client != null && client.IP == Host.IP));
            }
            return true;
        }

        public void OpenHelp()
        {
            // Both actions are dispatched with the shared handler as their argument.
            Actions.Call(Actions.Action.ACT_PCHELP, _main);
        }


        public void OpenConnections()
        {
            Actions.Call(Actions.Action.ACT_PCCONNECTIONS, _main);
        }
    }
}
