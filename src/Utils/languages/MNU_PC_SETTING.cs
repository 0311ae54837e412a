using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MNU_PC_SETTING]
    /// </summary>
    public class MNU_PC_SETTING
    {
        /// <summary>
        /// Definition of the [MNU_PC_SETTING] LABEL text { KEY: MNU_PC_SETTING }
        /// </summary>
        public const string KEY = "MNU_PC_SETTING";

        /// <summary>
        /// { ENG: Setting,
        ///   JPN: 設定,
        ///   CHN: 设定 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Setting" },
            { MultiLang.JPN, "設定" },
            { MultiLang.CHN, "设定" }
        };
    }
}
