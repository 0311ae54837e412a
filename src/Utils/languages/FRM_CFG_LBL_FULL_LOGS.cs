using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_FULL_LOGS]
    /// </summary>
    public class FRM_CFG_LBL_FULL_LOGS
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_FULL_LOGS] LABEL text { KEY: FRM_CFG_LBL_FULL_LOGS }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_FULL_LOGS";

        /// <summary>
        /// { ENG: Trace Full Level Logs,
        ///   JPN: 全レベルログ出力,
        ///   CHN: 全级别情报出力 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Trace Full Level Logs" },
            { MultiLang.JPN, "全レベルログ出力" },
            { MultiLang.CHN, "全级别情报出力" }
        };
    }
}
