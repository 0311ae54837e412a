/*
 * Holds the three-language title for information messages, registered in MutipleLanguage under
 * KEY.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// Each language must keep an entry here, or GetString returns an empty title for it.
    /// </summary>
    public class TIT_INFORMATION
    {
        /// <summary>
        /// Definition of the <TIT_INFORMATION> N/A text { KEY: TIT_INFORMATION }
        /// </summary>
        public const string KEY = "TIT_INFORMATION";

        /// <summary>
        /// { ENG: INFORMATION,
        ///   JPN: メッセージ,
        ///   CHN: 消息}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "INFORMATION" },
            { MultiLang.JPN, "メッセージ" },
            { MultiLang.CHN, "消息" }
        };
    }
}
