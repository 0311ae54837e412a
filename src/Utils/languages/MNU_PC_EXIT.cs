using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MNU_PC_EXIT]
    /// </summary>
    public class MNU_PC_EXIT
    {
        /// <summary>
        /// Definition of the [MNU_PC_EXIT] LABEL text { KEY: MNU_PC_EXIT }
        /// </summary>
        public const string KEY = "MNU_PC_EXIT";

        /// <summary>
        /// { ENG: EXIT,
        ///   JPN: 終了,
        ///   CHN: 退出 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "EXIT" },
            { MultiLang.JPN, "終了" },
            { MultiLang.CHN, "退出" }
        };
    }
}
