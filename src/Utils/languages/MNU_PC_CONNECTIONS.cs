using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MNU_PC_CONNECTIONS]
    /// </summary>
    public class MNU_PC_CONNECTIONS
    {
        /// <summary>
        /// Definition of the [MNU_PC_CONNECTIONS] LABEL text { KEY: MNU_PC_CONNECTIONS }
        /// </summary>
        public const string KEY = "MNU_PC_CONNECTIONS";

        /// <summary>
        /// { ENG: Connections,
        ///   JPN: 接続情報,
        ///   CHN: 接续情报 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Connections" },
            { MultiLang.JPN, "接続情報" },
            { MultiLang.CHN, "接续情报" }
        };
    }
}
