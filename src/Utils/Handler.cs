/*
 * Tracks one server's connected ClientPoints by their Sid, admits them through a Validate check,
 * answers a few control events sent over the socket, and fans messages, bytes or images out to
 * every open client. Add validates and registers a client, sets its Parent and then starts it.
 * OnClientDisconnected notifies the remaining clients, removes the entry and decrements the
 * WSServer player or monitor count. The Clients dictionary is the shared state: a broadcast marks
 * it dirty when it meets a client that is not open, and CleanUp then prunes it. Most virtual
 * members return empty defaults, for derived handlers to supply URLs, HTML, limits and version
 * text.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using Solrofen.Utils.languages;

namespace Solrofen.Utils
{
    public class Handler
    {
        Guid _onlineconfig;

        private static Guid _shutdownkey = Guid.Empty;
        private static Guid _logoffkey = Guid.Empty;
        private static Guid _lockkey = Guid.Empty;

        public static readonly string Name;
        public int ClientsCount
        {
            get { return Clients.Count; }
        }
        public bool MainApp { get; set; }

        protected static Pool POOL { get; set; }
        /// <summary>
        /// Keyed by ClientPoint.Sid; Add throws if the same Sid is registered twice.
        /// </summary>
        protected Dictionary<string, ClientPoint> Clients = new Dictionary<string, ClientPoint>();
        protected Dictionary<string, string> KeyPool = new Dictionary<string, string>();


        private string _securitykey = "";

        public Handler()
        {

        }



        /// <summary>
        /// Uses the configured SecurityKey when one is set; otherwise it generates an
        /// eight-character key with Letter.RandomString and holds it only in this instance.
        /// </summary>
        public void MakeSecurity8()
        {
            _securitykey = string.IsNullOrEmpty(Config.SecurityKey) ? Letter.RandomString(8) : Config.SecurityKey ;
        }

        public string SecurityKey
        {
            get
            {
                return _securitykey;
            }
        }

        /// <summary>
        /// The base implementation always throws, so Add registers a client only when a derived
        /// class overrides this to return normally for accepted clients.
        /// </summary>
        public virtual void Validate(ClientPoint cp)
        {
            throw new Exception("");
        }

        /// <summary>
        /// Validate runs before the client enters Clients, so its exception propagates to the
        /// caller and leaves Clients unchanged.
        /// </summary>
        public virtual void Add(ClientPoint client)
        {
            Validate(client);

            Clients.Add(client.Sid, client);
            client.Parent = this;
            client.Upgrade();
            client.Wait();
        }

        protected virtual int GetMaxSendSize()
        {
            return 0;
        }

        public int MAX_SEND_SIZE
        {
            get
            {
                return GetMaxSendSize();
            }
        }
        protected virtual int GetMaxReceiveSize()
        {
            return 0;
        }

        public int MAX_RECEIVE_SIZE
        {
            get
            {
                return GetMaxReceiveSize();
            }
        }

        public virtual void Dispose()
        {
            KeyPool.Clear();
            Clear();
        }


        /// <summary>
        /// Closes each client before emptying the dictionary; because Close runs inside the
        /// enumeration, it must not remove entries from Clients.
        /// </summary>
        public virtual void Clear()
        {
            foreach (var key in Clients.Keys)
            {
                this.Clients[key].Close();
            }

            Clients.Clear();
        }

        public virtual void OnMessage(ClientPoint client, string message)
        {
        }

        /// <summary>
        /// Splits the message on WebsocketKeys.KEY_SPLIT, dropping empty parts, and treats the
        /// first part as the event code. It returns true when the event is consumed (#SQR#, #SCF#),
        /// and false for #SCB# and unknown codes. #SCB# without a second part does nothing.
        /// </summary>
        public virtual bool OnRequestEvent(ClientPoint client, string message)
        {
            var spl = message.Split(WebsocketKeys.KEY_SPLIT, StringSplitOptions.RemoveEmptyEntries);
            var ev = spl[0];

            switch (ev)
            {
                case "#SCB#":
                    // The payload must begin with this handler's _onlineconfig text; that prefix
                    // is stripped before the rest goes to OnlineSetting, and on success a message
                    // with only a Close button goes back to the sender.
                    if (spl.Length > 1 && spl[1].StartsWith(this._onlineconfig.ToString()))
                    {
                        if (OnlineSetting(spl[1].Replace(this._onlineconfig.ToString(), "")))
                        {
                            Messages m = new Messages("", "");
                            m.NoButton = false;
                            m.OkButton = false;
                            m.CancelButton = true;
                            m.CancelButtonName = MutipleLanguage.GetString("COMMON_LABEL_CLOSE");
                            m.CancelButtonCommand = "Close";
                            m.MessageText = MutipleLanguage.GetString("MSG_CONFIG_UPDATED");
                            client.Send("#SMG#:::" + m.ToMessageString(), ClientPoint.PlayerType.Self);
                        }
                    }
                    break;
                case "#SQR#":
                    // Only a Monitor0 client gets a reply, and only after a pause that blocks this
                    // thread: 6 s when Online is ready and carries plushtml_pc or plusinfo,
                    // otherwise 3 s. Other senders still get true, with no reply.
                    if (client.Player == ClientPoint.PlayerType.Monitor0)
                    {
                        if (Online.Ready)
                        {
                            if (!string.IsNullOrEmpty(Online.plus.Get("plushtml_pc")) ||
                                !string.IsNullOrEmpty(Online.plus.Get("plusinfo")))
                            {
                                Thread.Sleep(6000);
                            }
                            else
                            {
                                Thread.Sleep(3000);
                            }
                        }
                        else
                        {
                            Thread.Sleep(3000);
                        }
                        client.Send("#SQR#:::" + GetMobileHomeURL(), ClientPoint.PlayerType.Self);
                    }
                    return true;
                case "#SCF#":
                    client.FetchKeyConfigs();
                    return true;
            }

            return false;
        }


        public virtual bool IsGoodURL(string url, Dictionary<string, string> param, ClientPoint cp = null)
        {
            return false;
        }
        public virtual string GetHTMLByURL(string url)
        {
            return string.Empty;
        }

        public virtual string GetPCHomeURL()
        {
            return string.Empty;
        }

        public virtual string GetMobileHomeURL()
        {
            return string.Empty;
        }

        public virtual string GetViewerURL()
        {
            return string.Empty;
        }

        public virtual string GetHTML(string key)
        {
            return string.Empty;
        }

        public virtual string GetURL(string key)
        {
            return string.Empty;
        }

        public virtual bool IsWebSocketURL(string url, Dictionary<string, string> param)
        {
            return false;
        }

        public virtual int GetMaxPlayer()
        {
            return 0;
        }

        public virtual int GetMaxMoniter()
        {
            return 0;
        }

        public virtual string GetVersion()
        {
            return "";
        }


        public virtual string GetHandlerInfo()
        {
            return "";
        }

        /// <summary>
        /// The leaving client's IP and Sid are broadcast to every client before the entry is
        /// removed. Types below Monitor0 decrement the player count; Monitor0 and above decrement
        /// the monitor count.
        /// </summary>
        public virtual void OnClientDisconnected(ClientPoint client)
        {
            //Minus count 
            if (WSServer.Log != null)
            {
                WSServer.Log.Info("web socket connection closed (" + client.IP + ")");
            }
            Boardcast("#SCD#:::" + client.IP + ":::" + client.Sid, ClientPoint.PlayerType.All);
            client.Close();

            if (Clients.ContainsKey(client.Sid))
                Clients.Remove(client.Sid);

            if (client.Player < ClientPoint.PlayerType.Monitor0)
            {
                WSServer.MinusPlayer();
            }
            else
            {
                WSServer.MinusMoniter();
            }
        }

        /// <summary>
        /// Sends "#SCH#:::" only to the registered entry whose Sid matches, so nothing is sent if
        /// the client was not added first; WSServer.Log must be non-null here.
        /// </summary>
        public virtual void OnClientConnected(ClientPoint client)
        {
            WSServer.Log.Info("web socket connection start (" + client.IP + ")");
            foreach (var key in Clients.Keys)
            {
                var cp = Clients[key];
                if (key == client.Sid)
                {
                    cp.Send("#SCH#:::", ClientPoint.PlayerType.Self);
                    break;
                }
            }
        }

        /// <summary>
        /// Makes three passes over Clients with half-second pauses between them: a localized
        /// disconnect message, then #SSD#, then closing each socket. Every send and close is
        /// wrapped, so one failing client does not stop a pass, and entries stay in Clients
        /// afterward.
        /// </summary>
        public virtual void OnServerClosed()
        {
            Messages m = new Messages(MutipleLanguage.GetString("MSG_DISCONNECTED_BY_SERVICEDOWN"), "");
            m.TitleText = MutipleLanguage.GetString("TIT_DISCONNECTED");

            foreach (var key in Clients.Keys)
            {
                var cp = Clients[key];

                try { cp.Send("#SMG#:::" + m.ToMessageString(), ClientPoint.PlayerType.Self); } catch { }
            }


            Thread.Sleep(500);

            foreach (var key in Clients.Keys)
            {
                var cp = Clients[key];

                try { cp.Send("#SSD#:::", ClientPoint.PlayerType.All); } catch { }
            }


            Thread.Sleep(500);

            foreach (var key in Clients.Keys)
            {
                var cp = Clients[key];

                try { cp.Client.Close(); } catch { }
            }


        }



        /// <summary>
        /// Only URLs ending in /panel add a replacement, setting $APPHOME$ to GetPCHomeURL;
        /// Dictionary.Add throws if the caller already supplied that key. All other URLs return
        /// without changes.
        /// </summary>
        public virtual void AddReplacesEx(Dictionary<string, string> replace, string url, ClientPoint client = null)
        {
            if (url.EndsWith("/home"))
            {

                return;
            }

            if (url.EndsWith("/panel"))
            {
                replace.Add("$APPHOME$", GetPCHomeURL());

                return;
            }

            if (url.EndsWith("/client") || url.EndsWith("/welcome") || url.EndsWith("/connections") || url.EndsWith("/free") || url.EndsWith("/help") || url.EndsWith("/mb.ws.js") || url.EndsWith("/pc.ws.js"))
            {
                return;
            }
        }

        public virtual string GetAppPath(string url, Dictionary<string, string> param = null)
        {
            return string.Empty;
        }


        public virtual string GetHelp()
        {
            return "/help";
        }

        public virtual string GetConnections()
        {
            return "/connections";
        }

        /// <summary>
        /// Accepts a clipboard load only when a registered client matches the request's sid, cpk
        /// and IP all at once; a missing sid or cpk parameter compares as "". Passing clr resets
        /// that client's ClipboardGUID to Guid.Empty's text, so the earlier cpk no longer matches.
        /// </summary>
        public bool IsGoodClipboardLoad(string url, ClientPoint client)
        {
            string push = "";
            string sid = "";

            if (client.Paramter.ContainsKey("cpk"))
                push = client.Paramter["cpk"];
            if (client.Paramter.ContainsKey("sid"))
                sid = client.Paramter["sid"];



            foreach (var key in Clients.Keys)
            {

                if (Clients[key].Sid == sid && Clients[key].ClipboardGUID == push && Clients[key].IP == client.IP)
                {

                    if (client.Paramter.ContainsKey("clr"))
                    {
                        Clients[key].ClipboardGUID = Guid.Empty.ToString();
                    }

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Labels each client by the first letter of PlayerString: "P" gives Player and anything
        /// else gives Viewer. The mobile form ends each line with CRLF; the other form adds the
        /// start time (12-hour "hh:mm:ss") and ClientPlusInfo, and ends each entry with &lt;br&gt;
        /// for HTML.
        /// </summary>
        public string ClientsToString(bool isMobile, bool hasKick = false)
        {
            string re = "";
            foreach (var key in Clients.Keys)
            {
                if (isMobile)
                {
                    re += " ・" + (Clients[key].PlayerString.Substring(0, 1) == "P" ? "Player" : "Viewer") + ":" + Clients[key].IP + " on " + Clients[key].Device.ToString() + "|" + Clients[key].OS.ToString() + " by " + Clients[key].Browser.ToString() + "\r\n";
                }
                else
                {
                    re += " ・" + (Clients[key].PlayerString.Substring(0, 1) == "P" ? "Player" : "Viewer") + ":" + Clients[key].IP + ", start at " + Clients[key].ConnectStart.ToString("hh:mm:ss") + " on " + Clients[key].Device.ToString() + "|" + Clients[key].OS.ToString() + " by " + Clients[key].Browser.ToString() + Clients[key].ClientPlusInfo + "<br>";
                }
            }

            return re;
        }

        /// <summary>
        /// Returns the first client, in dictionary order, whose role is p and whose Sid differs
        /// from sid, that is, a client other than the caller; returns null if there is none.
        /// </summary>
        public ClientPoint GetPlayer(ClientPoint.PlayerType p, string sid)
        {
            foreach (var key in Clients.Keys)
            {
                if (Clients[key].Player == p && Clients[key].Sid != sid)
                {
                    return Clients[key];
                }
            }

            return null;
        }

        /// <summary>
        /// Sends only to clients that are non-null, WSReady and Open, leaving any filtering by
        /// types to each client's Send. Meeting any other client sets dirty, which runs CleanUp
        /// afterward. An exception from one Send is swallowed and the loop goes on to the next
        /// client.
        /// </summary>
        public void Boardcast(string data, ClientPoint.PlayerType types)
        {
            bool dirty = false;

            try
            {
                foreach (var key in Clients.Keys)
                {
                    if (Clients[key] != null && Clients[key].WSReady && Clients[key].Status == ConnectStatus.Open)
                    {
                        try { Clients[key].Send(data, types); } catch { }
                    }
                    else
                    {
                        dirty = true;
                    }
                }
            }
            catch
            {

            }

            if (dirty)
            {
                CleanUp();
            }
        }
        /// <summary>
        /// Same delivery and cleanup rules as the string overload, for binary data.
        /// </summary>
        public void Boardcast(byte[] data, ClientPoint.PlayerType types)
        {
            bool dirty = false;

            try
            {
                foreach (var key in Clients.Keys)
                {
                    if (Clients[key] != null && Clients[key].WSReady && Clients[key].Status == ConnectStatus.Open)
                    {
                        try { Clients[key].Send(data, types); } catch { }
                    }
                    else
                    {
                        dirty = true;
                    }
                }
            }
            catch { }

            if (dirty)
            {
                CleanUp();
            }
        }
        /// <summary>
        /// Same rules again for images; the one Bitmap instance is handed to each client in turn.
        /// </summary>
        public void Boardcast(Bitmap img, ClientPoint.PlayerType types)
        {
            bool dirty = false;

            try
            {
                foreach (var key in Clients.Keys)
                {
                    if (Clients[key] != null && Clients[key].WSReady && Clients[key].Status == ConnectStatus.Open)
                    {
                        try { Clients[key].Send(img, types); } catch { }
                    }
                    else
                    {
                        dirty = true;
                    }
                }
            }
            catch { }

            if (dirty)
            {
                CleanUp();
            }
        }


        public virtual Messages GoAppStore()
        {
            return null;
        }

        protected bool OnlineSetting(string config)
        {
            return false;
        }


        public virtual bool isHttpRequest(string url)
        {
            return false;
        }

        public virtual void HttpRequest(string url, ClientPoint client)
        {
        }

        /// <summary>
        /// Iterates a ToList snapshot so entries can be removed mid-loop. It removes only clients
        /// that are WSReady, not Open and have a non-empty Sid, so a client that is not yet WSReady
        /// stays listed even though Boardcast flagged it.
        /// </summary>
        public void CleanUp()
        {
            foreach (var key in Clients.ToList())
            {
                var client = key.Value;
                if (client != null && client.WSReady && client.Status != ConnectStatus.Open && client.Sid != "")
                {
                    Clients.Remove(client.Sid);
                }
            }
        }

        /// <summary>
        /// Calls Kick on every client with this Sid and ignores its errors; it does not remove the
        /// entry from Clients itself.
        /// </summary>
        public void KickClient(string sid)
        {
            foreach (var key in Clients.ToList())
            {
                var client = key.Value;
                if (client.Sid == sid)
                {
                    try
                    {
                        client.Kick();
                    }
                    catch { }
                }
            }
        }


        public virtual int MAX_PLAYER
        {
            get { return 1; }
        }

        public virtual int MAX_MONITER
        {
            get { return 1; }
        }

        /// <summary>
        /// Counts types strictly between AllPlayers and Monitor0, the same upper bound
        /// OnClientDisconnected uses for players.
        /// </summary>
        public virtual int PlayerCount
        {
            get
            {
                int count = 0;
                foreach (var key in Clients.Keys)
                {
                    if (Clients[key].Player > ClientPoint.PlayerType.AllPlayers && Clients[key].Player < ClientPoint.PlayerType.Monitor0)
                    {
                        count += 1;
                    }
                }

                return count;
            }
        }

        /// <summary>
        /// Counts types above Monitor0, up to and including MonitorCommon.
        /// </summary>
        public virtual int MoniterCount
        {
            get
            {
                int count = 0;
                foreach (var key in Clients.Keys)
                {
                    if (Clients[key].Player > ClientPoint.PlayerType.Monitor0 && Clients[key].Player <= ClientPoint.PlayerType.MonitorCommon)
                    {
                        count += 1;
                    }
                }

                return count;
            }
        }

    }
}
