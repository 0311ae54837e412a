/*
 * Holds the three-language text for a connection refused because the connection count is over its
 * maximum, looked up through MutipleLanguage by KEY.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The limit itself is not part of the text, which has no tokens.
    /// </summary>
    public class MSG_CONNECT_OVERMAX
    {
        /// <summary>
        /// Definition of the <MSG_CONNECT_OVERMAX> N/A text { KEY: MSG_CONNECT_OVERMAX }
        /// </summary>
        public const string KEY = "MSG_CONNECT_OVERMAX";

        /// <summary>
        /// { ENG: Over Max Connections.
        ///   JPN: 最大接続数を超えた。,
        ///   CHN: 超过最大接续数。}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Over Max Connections." },
            { MultiLang.JPN, "最大接続数を超えた。" },
            { MultiLang.CHN, "超过最大接续数。" }
        };
    }
}
