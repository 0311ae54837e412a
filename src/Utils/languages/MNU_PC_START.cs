using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MNU_PC_START]
    /// </summary>
    public class MNU_PC_START
    {
        /// <summary>
        /// Definition of the [MNU_PC_START] LABEL text { KEY: MNU_PC_START }
        /// </summary>
        public const string KEY = "MNU_PC_START";

        /// <summary>
        /// { ENG: Start,
        ///   JPN: 開始,
        ///   CHN: 开始 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Start" },
            { MultiLang.JPN, "開始" },
            { MultiLang.CHN, "开始" }
        };
    }
}
