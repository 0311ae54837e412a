/*
 * Holds the three-language text shown when a connection is dropped because another device
 * connected. MutipleLanguage registers Text under KEY so that GetString can return it.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// Every entry embeds the literal token $IP$. GetString returns it unchanged, so the caller
    /// must replace it with an address before display.
    /// </summary>
    public class MSG_DISCONNECTED_BY_KICK
    {
        /// <summary>
        /// Definition of the <MSG_DISCONNECTED_BY_KICK> N/A text { KEY: MSG_DISCONNECTED_BY_KICK }
        /// </summary>
        public const string KEY = "MSG_DISCONNECTED_BY_KICK";

        /// <summary>
        /// { ENG: Disconnected By Other Connection From $IP$.
        ///   JPN: $IP$からの接続より今の接続を切断された。,
        ///   CHN: 由于其他设备$IP$的连接导致当前连接被切断。}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Disconnected By Other Connection From $IP$." },
            { MultiLang.JPN, "$IP$からの接続より今の接続を切断された。" },
            { MultiLang.CHN, "由于其他设备$IP$的连接导致当前连接被切断。" }
        };
    }
}
