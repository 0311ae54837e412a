/*
 * Holds the three-language question asking whether clipboard data may always be loaded, registered
 * in MutipleLanguage under KEY.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// Text is a public, mutable static dictionary shared by reference with MutipleLanguage, so an
    /// edit here changes what GetString returns.
    /// </summary>
    public class MSG_ALLOW_CLIPBOARD1
    {
        /// <summary>
        /// Definition of the [MSG_ALLOW_CLIPBOARD1] MSG text { KEY: MSG_ALLOW_CLIPBOARD1 }
        /// </summary>
        public const string KEY = "MSG_ALLOW_CLIPBOARD1";

        /// <summary>
        /// { ENG: Always Allow To Load Clipboard Data ?,
        ///   JPN: これからクリプトボードの参照を許可する ？,
        ///   CHN: 一直允许读取剪贴板 ？}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Always Allow To Load Clipboard Data ?" },
            { MultiLang.JPN, "これからクリプトボードの参照を許可する ？" },
            { MultiLang.CHN, "一直允许读取剪贴板 ？" }
        };
    }
}
