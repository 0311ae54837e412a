/*
 * Defines the text protocol spoken over the websocket. A message is a five-character code such as
 * #SMG#, then KEY_MERGER, then a payload. Structured payloads nest key#:#value pairs, each ended
 * by #;#, which is the form Messages.ToMessageString produces. Each code must stay unique so a
 * receiver can tell them apart.
 */
namespace Solrofen.Utils
{
    public class WebsocketKeys
    {
        public const string KEY_MERGER = ":::";
        /// <summary>
        /// A ready-made separator array for string.Split, which accepts string separators only as
        /// an array. "#SMG#:::payload" splits into "#SMG#" and "payload", and a payload that itself
        /// holds ":::" yields extra parts.
        /// </summary>
        public static readonly string[] KEY_SPLIT = new string[] { WebsocketKeys.KEY_MERGER };

        public const string KEY_MERGER2 = "#;#";
        public const string KEY_MERGER3 = "#,#";
        public const string KEY_MERGER4 = "#:#";

        private static readonly byte[] DISCONNECT = { 0x03, 0xe9 };
        /// <summary>
        /// Built once, when the type initializes, by decoding the DISCONNECT bytes as UTF-8.
        /// </summary>
        public static readonly string DISCONNECTION = System.Text.Encoding.UTF8.GetString(DISCONNECT, 0, DISCONNECT.Length);

        /* SystemRequest */
        public const string SYS_CLIENT_PLAYER = "#SCP#";
        public const string SYS_CLIENT_DISCONN = "#SCD#";
        public const string SYS_CLIENT_SHAKE = "#SCS#";
        public const string SYS_CLIENT_HAND = "#SCH#";
        public const string SYS_CLIENT_CONN = "#SCC#";
        public const string SYS_SERVICE_DOWN = "#SSD#";
        public const string SYS_CONN_ACCEPT = "#SCA#";
        /// <summary>
        /// This is the prefix SolrofenException.SendMessage puts in front of an alert payload.
        /// </summary>
        public const string SYS_MESSAGE = "#SMG#";

        /* Config Response */
        public const string SYS_QRURL = "#SQR#";
        public const string SYS_QRVIEWERURL = "#SQW#";
        public const string SYS_CONFIG = "#SCF#";
        public const string SYS_CONFIG_OPEN = "#SCO#";
        public const string SYS_CONFIG_PRECHANGED = "#SCG#";
        public const string SYS_CONFIG_CHANGED = "#SCB#";
        public const string SYS_CLIENT_READY = "#SCR#";

        /* Client Request */
        public const string WSREQ_SET_LOCKCLIENT = "#CSL#";
        public const string WSREQ_SET_SOUND = "#CSS#";
        public const string WSREQ_CONNECTIONINFO = "#CCI#";
        public const string WSREQ_PCHELP = "#CCH#";
        public const string WSREQ_COPYTOMOBILE = "#C2M#";
        public const string WSREQ_COPYTOPC = "#C2P#";
        public const string WSREQ_CONFIG_UPDATEONE = "#UPO#";
        public const string WSREQ_LOGOFF = "#CLF#";

        /* PC Request */
        public const string WSREQ_STARTMENU = "#WWM#";
        public const string WSREQ_F5 = "#WF5#";
        public const string WSREQ_SOFTKEYBOARD = "#WSK#";
        public const string WSREQ_ESC = "#WEC#";
        public const string WSREQ_ENTER = "#WET#";
        public const string WSREQ_LOCKPC = "#WLP#";
        public const string WSREQ_SHUTDOWN = "#WSD#";
        public const string WSREQ_PCSETTING = "#WPS#";
        public const string WSREQ_PCCONTORL = "#WPC#";
        public const string WSREQ_PRTSC = "#WPT#"; // PrintScreen

        public const string WSREQ_MODE_VERSION = "#FMV#";

        /* App store */
        public const string WSREQ_APPSTORE = "#ASM#";
        public const string WSREQ_APPSTORE_PC = "#ASP#";
    }
}
