using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MNU_PC_ABOUT]
    /// </summary>
    public class MNU_PC_ABOUT
    {
        /// <summary>
        /// Definition of the [MNU_PC_ABOUT] LABEL text { KEY: MNU_PC_ABOUT }
        /// </summary>
        public const string KEY = "MNU_PC_ABOUT";

        /// <summary>
        /// { ENG: About,
        ///   JPN: ヘルプ,
        ///   CHN: 帮助 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "About" },
            { MultiLang.JPN, "ヘルプ" },
            { MultiLang.CHN, "帮助" }
        };
    }
}
