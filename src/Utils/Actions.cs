/*
 * Turns action codes into work on the PC or on a phone, and starts pages in a browser.
 * Actions.Call picks a handler for each code: PC actions send a Handler page path or the store URL
 * to Browsers.OpenWithNewWindow, and the store action sends a message back to the requesting
 * client. Browsers keeps the chosen brand and exe paths in static fields. Refesh has to run first
 * so those fields are set, and only one started process is kept so CloseHomepage can kill it.
 * StateObject holds the per-socket receive buffer and the text built from it.
 */
using System;
using System.Collections.Generic;
using Solrofen.Utils.languages;

namespace Solrofen.Utils
{
    public class Actions
    {
        /// <summary>
        /// Call does nothing for UNKNOW or for any value not listed here.
        /// </summary>
        public enum Action
        {
            UNKNOW = 0,
            ACT_PCHELP = 1,
            ACT_PCCONNECTIONS = 2,
            ACT_APPSTORE = 3,
            ACT_OPENSTORE = 4
        }

        /// <summary>
        /// The $LANGUAGE_URL$ placeholder is replaced by a language query string in GetAppStoreURL,
        /// so it must stay in this text exactly as written.
        /// </summary>
        public const string STORE = "https://apps.microsoft.com/store/search?publisher=SamplePublisher&$LANGUAGE_URL$";

        /// <summary>
        /// hander and client default to null. The PC actions then do nothing, because they only run
        /// when hander is not null.
        /// </summary>
        public static void Call(Action act, Handler hander = null, ClientPoint client = null, string param = "")
        {
            switch (act)
            {
                case Action.ACT_PCHELP:
                    Actions.ShowHelpOnPC(hander, client);
                    break;

                case Action.ACT_PCCONNECTIONS:
                    Actions.ShowConnectionsOnPC(hander, client);
                    break;

                case Action.ACT_APPSTORE:
                    Actions.GoAppStore(hander, client);
                    break;

                case Action.ACT_OPENSTORE:
                    Actions.OpenAppStoreOnPC(hander, client);
                    break;
            }
        }

        private static void ShowHelpOnPC(Handler hander, ClientPoint client)
        {
            if (hander != null)
            {
                Browsers.OpenWithNewWindow(hander.GetHelp(), false, false);
            }
        }

        private static void ShowConnectionsOnPC(Handler hander, ClientPoint client)
        {
            if (hander != null)
            {
                Browsers.OpenWithNewWindow(hander.GetConnections(), false, false);
            }
        }

        /// <summary>
        /// Unlike the other actions, this one asks the Handler for a message and sends it to the
        /// phone instead of opening a browser on the PC.
        /// </summary>
        private static void GoAppStore(Handler hander, ClientPoint client)
        {
            var msg = hander.GoAppStore();
            // When the Handler returns null, nothing is sent to the client.
            if (msg != null)
            {
                // The message goes out as the "#SMG#:::" prefix followed by the message's
                // ToMessageString text, addressed to the Self player type.
                client.Send("#SMG#:::" + msg.ToMessageString(), ClientPoint.PlayerType.Self);
            }
        }

        private static void OpenAppStoreOnPC(Handler hander, ClientPoint client)
        {
            if (hander != null)
            {
                // exurl is true because the store URL is already a full address, so the local
                // protocol, IP and port are not put in front of it.
                Browsers.OpenWithNewWindow(GetAppStoreURL(), false, true);
            }
        }

        public static string GetAppStoreURL()
        {
            string appStore;
            // Only Japanese and Chinese choose their own query strings. Any other
            // Config.Language value uses the hl=en-us&gl=EN query.
            switch (Config.Language)
            {
                case (int)MultiLang.JPN:
                {
                    appStore = Actions.STORE.Replace("$LANGUAGE_URL$", "hl=ja-jp&gl=JP");
                    break;
                }

                case (int)MultiLang.CHN:
                {
                    appStore = Actions.STORE.Replace("$LANGUAGE_URL$", "hl=zh-cn&gl=CN");
                    break;
                }

                default:
                {
                    appStore = Actions.STORE.Replace("$LANGUAGE_URL$", "hl=en-us&gl=EN");
                    break;
                }
            }
            return appStore;
        }
    }

    public class Browsers
    {
        /// <summary>
        /// This dictionary is never read or written anywhere in this class.
        /// </summary>
        private static Dictionary<string, string> _browsers = new Dictionary<string, string>();

        /// <summary>
        /// This holds the process started for the home page, so CloseHomepage can kill it later;
        /// the process object of any other page is disposed once started.
        /// </summary>
        private static System.Diagnostics.Process _homepage = null;

        public enum Brand { Unknow, Chrome, Edge }
        /// <summary>
        /// The brand stays Unknow until Refesh runs. While it is Unknow, OpenWithNewWindow and
        /// OpenHomePage hand pages to the default browser.
        /// </summary>
        public static Brand Name = Brand.Unknow;

        private static String CHROME = "";
        private static String EDGE = "";

        private const string REG_CHROME_PATH = @"HKEY_CURRENT_USER\Software\Google\Chrome\BLBeacon";
        private const string REG_CHROME_VER = "version";
        private const string REG_CHROME_COMMAND = @"HKEY_CLASSES_ROOT\ChromeHTML\shell\open\command";
        private const string REG_CHROME = "chrome.exe";

        /// <summary>
        /// Chrome is checked before Edge. Each check also fills the matching path field that the
        /// Open methods pass as FileName, so this has to be called before any page is opened.
        /// </summary>
        public static void Refesh()
        {
            if (IsChromeAvailable() && GetChromePath() != String.Empty)
            {
                Name = Brand.Chrome;
            }else if (IsEdgeAvailable())
            {
                Name = Brand.Edge;
                GetEdgePath();
            }
            else
            {
                Name = Brand.Unknow;
            }
        }
        public static bool IsChromeAvailable()
        {
            // Chrome counts as installed when the version value read under the beacon key is
            // anything other than String.Empty.
            if (String.Empty == Host.ReadRegistry(REG_CHROME_PATH, REG_CHROME_VER))
            {
                return false;
            }
            return true;
        }
        public static String GetChromePath()
        {
            string text = Host.ReadRegistry(REG_CHROME_COMMAND, "");
            // This keeps the command text up to and including "chrome.exe" and drops the quotes.
            // For example, "X\chrome.exe" --single-argument %1 becomes X\chrome.exe. A command
            // without "chrome.exe", or none, gives String.Empty.
            int end = text.IndexOf(REG_CHROME);
            CHROME = end < 0 ? String.Empty : text.Substring(0, end + REG_CHROME.Length).Replace("\"", "");
            return CHROME;
        }
        private static void OpenNewChrome(String url, bool ishomeqr = false, bool exurl = false)
        {
            try
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = CHROME;
                // A local path gets Protocol + IP + ":" + Port put in front of it. A slash is
                // added when the path lacks one, so "help" and "/help" both end in ":" + Port +
                // "/help".
                if (exurl)
                {
                    // The Chrome window switches go after the URL in the argument string.
                    process.StartInfo.Arguments = url + " --new-window --start-maximized --app";
                }
                else if (url.StartsWith("/"))
                {
                    process.StartInfo.Arguments = Config.Protocol + Solrofen.Utils.Host.IP + ":" + Config.Port.ToString() + url + " --new-window --start-maximized --app";
                }
                else
                {
                    process.StartInfo.Arguments = Config.Protocol + Solrofen.Utils.Host.IP + ":" + Config.Port.ToString() + "/" + url + " --new-window --start-maximized --app";
                }
                process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                process.Start();
                if (ishomeqr)
                {
                    Browsers._homepage = process;
                }
                else
                {
                    process.Dispose();
                }
            }
            catch 
            {
                ;
            }
        }
        public static bool IsEdgeAvailable()
        {
            // Edge is only looked for at this fixed path under Host.PROGRAM_FILES.
            if (System.IO.File.Exists(Solrofen.Utils.Host.PROGRAM_FILES + @"\Microsoft\Edge\Application\msedge.exe"))
            {
                return true;
            }
            return false;
        }
        public static String GetEdgePath()
        {
            EDGE = Solrofen.Utils.Host.PROGRAM_FILES + @"\Microsoft\Edge\Application\msedge.exe";
            return EDGE;
        }
        private static void OpenNewEdge(String url, bool ishomeqr = false, bool exurl = false)
        {
            try
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                process.StartInfo.FileName = EDGE;
                if(exurl)
                {
                    // Edge gets only the URL as its argument, with no window switches.
                    process.StartInfo.Arguments = url;
                }
                else if (url.StartsWith("/"))
                {
                    process.StartInfo.Arguments = Config.Protocol + Solrofen.Utils.Host.IP + ":" + Config.Port.ToString() + url;
                }
                else
                {
                    process.StartInfo.Arguments = Config.Protocol + Solrofen.Utils.Host.IP + ":" + Config.Port.ToString() + "/" + url;
                }
                process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                process.Start();
                if (ishomeqr)
                {
                    Browsers._homepage = process;
                }
                else
                {
                    process.Dispose();
                }
            }
            catch(System.Exception )
            {
                ;
            }
        }
        /// <summary>
        /// This goes to Chrome or Edge according to Name. Refesh sets Name, so before Refesh runs
        /// every page opens through the shell default.
        /// </summary>
        public static void OpenWithNewWindow(String url, bool ishomeqr = false, bool exurl = false)
        {
            if (Browsers.Name == Brand.Chrome)
            {
                OpenNewChrome(url, ishomeqr, exurl);
            }
            else if (Browsers.Name == Brand.Edge)
            {
                OpenNewEdge(url, ishomeqr, exurl);
            }
            else
            {
                OpenByDefault(url, ishomeqr, exurl);
            }
        }
        public static void OpenByDefault(String url, bool ishomeqr = false, bool exurl= false)
        {
            try
            {
                System.Diagnostics.Process process = new System.Diagnostics.Process();
                // With UseShellExecute set to true, the URL is passed as FileName and Windows
                // opens it with the default handler for that address.
                process.StartInfo.UseShellExecute = true;
                if (exurl)
                {
                    process.StartInfo.FileName = url;
                }
                else if (url.StartsWith("/"))
                {
                    process.StartInfo.FileName = Config.Protocol + Solrofen.Utils.Host.IP + ":" + Config.Port.ToString() + url;
                }
                else
                {
                    process.StartInfo.FileName = Config.Protocol + Solrofen.Utils.Host.IP + ":" + Config.Port.ToString() + "/" + url;
                }
                process.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                process.Start();
                if (ishomeqr)
                {
                    Browsers._homepage = process;
                }
                else
                {
                    process.Dispose();
                }
            }
            catch (System.Exception )
            {
                ;
            }
        }
        /// <summary>
        /// ishomeqr is true here, so whichever browser process is started is kept in _homepage.
        /// </summary>
        public static void OpenHomePage(String url)
        {
            if (Browsers.Name == Brand.Chrome)
            {
                OpenNewChrome(url,true);
            }
            else if(Browsers.Name == Brand.Edge)
            {
                OpenNewEdge(url,true);
            }
            else
            {
                OpenByDefault(url,true);
            }
        }

        /// <summary>
        /// Chrome's path wins if both are set. This returns String.Empty when Refesh found neither
        /// browser.
        /// </summary>
        public static string GetBrowserPath()
        {
            if (!string.IsNullOrEmpty(CHROME))
            {
                return CHROME;
            }
            else if (!String.IsNullOrEmpty(EDGE))
            {
                return EDGE;
            }
            return string.Empty;
        }

        public static void CloseHomepage()
        {
            if (_homepage != null)
            {
                try
                {
                    // Errors from Kill are ignored, and the reference is cleared anyway so the
                    // next call does nothing.
                    _homepage.Kill();
                }
                catch
                {
                    ;
                }
                _homepage = null;
            }
        }
    }

    public class StateObject
    {
        // Client  socket.  
        public System.Net.Sockets.Socket workSocket = null;
        // Size of receive buffer.  
        public static int BUFFER_SIZE = 512;
        // Receive buffer.  
        public byte[] buffer;
        // Received data string.  
        public System.Text.StringBuilder sb = new System.Text.StringBuilder();
        /// <summary>
        /// Each instance gets its own new buffer of BUFFER_SIZE bytes, which is 512 unless
        /// BUFFER_SIZE has been changed.
        /// </summary>
        public StateObject()
        {
            this.buffer = new byte[StateObject.BUFFER_SIZE];
        }
    } 
}
