/*
 * Holds the three-language text for a connection refused because the current session is locked,
 * registered in MutipleLanguage under KEY.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// Each entry carries a $IP$ token. GetString does not fill it, so the caller substitutes the
    /// address before display.
    /// </summary>
    public class MSG_CONNECT_FAILED2
    {
        /// <summary>
        /// Definition of the <MSG_CONNECT_FAILED2> N/A text { KEY: MSG_CONNECT_FAILED2 }
        /// </summary>
        public const string KEY = "MSG_CONNECT_FAILED2";

        /// <summary>
        /// { ENG: Cannot Replace A Locked Session (IP: $IP$).
        ///   JPN: セッションがロックされたので、接続できません。(IP: $IP$),
        ///   CHN: 接续锁定中，无法连接。(IP: $IP$)}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Cannot Replace A Locked Session (IP: $IP$)." },
            { MultiLang.JPN, "セッションがロックされたので、接続できません。(IP: $IP$)" },
            { MultiLang.CHN, "接续锁定中，无法连接。(IP: $IP$)" }
        };
    }
}
