using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [ALLOW]
    /// </summary>
    public class COMMON_LABEL_ALLOW
    {
        /// <summary>
        /// Definition of the [ALLOW] LABEL text { KEY: COMMON_LABEL_ALLOW }
        /// </summary>
        public const string KEY = "COMMON_LABEL_ALLOW";

        /// <summary>
        /// { ENG: Allow,
        ///   JPN: 許可,
        ///   CHN: 许可 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Allow" },
            { MultiLang.JPN, "許可" },
            { MultiLang.CHN, "许可" }
        };
    }
}
