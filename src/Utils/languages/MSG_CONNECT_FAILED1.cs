/*
 * Holds the three-language text for a failed connection attempt, registered in MutipleLanguage
 * under KEY.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// A language missing from Text makes GetString return an empty string rather than throw, so
    /// all three entries are needed.
    /// </summary>
    public class MSG_CONNECT_FAILED1
    {
        /// <summary>
        /// Definition of the <MSG_CONNECT_FAILED1> N/A text { KEY: MSG_CONNECT_FAILED1 }
        /// </summary>
        public const string KEY = "MSG_CONNECT_FAILED1";

        /// <summary>
        /// { ENG: Connect Failed.
        ///   JPN: 接続できません。,
        ///   CHN: 无法连接服务。}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Connect Failed." },
            { MultiLang.JPN, "接続できません。" },
            { MultiLang.CHN, "无法连接服务。" }
        };
    }
}
