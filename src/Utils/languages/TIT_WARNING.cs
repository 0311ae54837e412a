/*
 * Holds the three-language title for warning messages, registered in MutipleLanguage under KEY.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The Japanese and Chinese entries use the same characters, yet each is still a separate entry
    /// for its own language.
    /// </summary>
    public class TIT_WARNING
    {
        /// <summary>
        /// Definition of the [TIT_WARNING] MSG text { KEY: TIT_WARNING }
        /// </summary>
        public const string KEY = "TIT_WARNING";

        /// <summary>
        /// { ENG: WARNING,
        ///   JPN: 警告,
        ///   CHN: 警告 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "WARNING" },
            { MultiLang.JPN, "警告" },
            { MultiLang.CHN, "警告" }
        };
    }
}
