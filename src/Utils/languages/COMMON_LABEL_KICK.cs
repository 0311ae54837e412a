using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [KICK]
    /// </summary>
    public class COMMON_LABEL_KICK
    {
        /// <summary>
        /// Definition of the [KICK] LABEL text { KEY: COMMON_LABEL_KICK }
        /// </summary>
        public const string KEY = "COMMON_LABEL_KICK";

        /// <summary>
        /// { ENG: KICK,
        ///   JPN: 切断,
        ///   CHN: 切断 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "KICK" },
            { MultiLang.JPN, "切断" },
            { MultiLang.CHN, "切断" }
        };
    }
}
