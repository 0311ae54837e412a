using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MNU_PC_HOMEPAGE]
    /// </summary>
    public class MNU_PC_HOMEPAGE
    {
        /// <summary>
        /// Definition of the [MNU_PC_HOMEPAGE] LABEL text { KEY: MNU_PC_HOMEPAGE }
        /// </summary>
        public const string KEY = "MNU_PC_HOMEPAGE";

        /// <summary>
        /// { ENG: Local Home Page,
        ///   JPN: ロカールホーム,
        ///   CHN: 本地主页 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Local Home Page" },
            { MultiLang.JPN, "ロカールホーム" },
            { MultiLang.CHN, "本地主页" }
        };
    }
}
