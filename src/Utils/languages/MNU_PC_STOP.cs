using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MNU_PC_STOP]
    /// </summary>
    public class MNU_PC_STOP
    {
        /// <summary>
        /// Definition of the [MNU_PC_STOP] LABEL text { KEY: MNU_PC_STOP }
        /// </summary>
        public const string KEY = "MNU_PC_STOP";

        /// <summary>
        /// { ENG: Stop,
        ///   JPN: 停止,
        ///   CHN: 停止 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Stop" },
            { MultiLang.JPN, "停止" },
            { MultiLang.CHN, "停止" }
        };
    }
}
