using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_PORT]
    /// </summary>
    public class FRM_CFG_LBL_PORT
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_PORT] LABEL text { KEY: FRM_CFG_LBL_PORT }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_PORT";

        /// <summary>
        /// { ENG: Port,
        ///   JPN: ポート,
        ///   CHN: 端口 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Port" },
            { MultiLang.JPN, "ポート" },
            { MultiLang.CHN, "端口" }
        };
    }
}
