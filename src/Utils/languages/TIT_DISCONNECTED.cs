/*
 * Holds the three-language title for disconnection notices, registered in MutipleLanguage under
 * KEY.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The Japanese entry matches COMMON_LABEL_KICK's Japanese text, but the two keys stay separate
    /// entries in the table.
    /// </summary>
    public class TIT_DISCONNECTED
    {
        /// <summary>
        /// Definition of the [TIT_DISCONNECTED] MSG text { KEY: TIT_DISCONNECTED }
        /// </summary>
        public const string KEY = "TIT_DISCONNECTED";

        /// <summary>
        /// { ENG: Disconnected,
        ///   JPN: 切断,
        ///   CHN: 断开 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Disconnected" },
            { MultiLang.JPN, "切断" },
            { MultiLang.CHN, "断开" }
        };
    }
}
