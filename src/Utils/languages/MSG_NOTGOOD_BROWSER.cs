using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MSG_NOTGOOD_BROWSER]
    /// </summary>
    public class MSG_NOTGOOD_BROWSER
    {
        /// <summary>
        /// Definition of the [MSG_NOTGOOD_BROWSER] MSG text { KEY: MSG_NOTGOOD_BROWSER }
        /// </summary>
        public const string KEY = "MSG_NOTGOOD_BROWSER";

        /// <summary>
        /// { ENG: This Browser Is Not Full Supported !\r\nPlease Update To The Latest PC Browser(Chrome / Edge).,
        ///   JPN: いまのブラウザは完全にサポートしておらず！\r\nChrome / Edge の最新版をお勧めとさせていただきます。,
        ///   CHN: 不完全支持当前浏览器\r\n请使用最新版的（Chrome / Edge）。}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "This Browser Is Not Full Supported !\r\nPlease Update To The Latest PC Browser(Chrome / Edge)." },
            { MultiLang.JPN, "いまのブラウザは完全にサポートしておらず！\r\nChrome / Edge の最新版をお勧めとさせていただきます。" },
            { MultiLang.CHN, "不完全支持当前浏览器\r\n请使用最新版的（Chrome / Edge）。" }
        };
    }
}
