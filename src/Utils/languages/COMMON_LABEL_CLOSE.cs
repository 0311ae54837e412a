using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [CLOSE]
    /// </summary>
    public class COMMON_LABEL_CLOSE
    {
        /// <summary>
        /// Definition of the [CLOSE] LABEL text { KEY: COMMON_LABEL_CLOSE }
        /// </summary>
        public const string KEY = "COMMON_LABEL_CLOSE";

        /// <summary>
        /// { ENG: Close,
        ///   JPN: 閉じる,
        ///   CHN: 关闭}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Close" },
            { MultiLang.JPN, "閉じる" },
            { MultiLang.CHN, "关闭" }
        };
    }
}
