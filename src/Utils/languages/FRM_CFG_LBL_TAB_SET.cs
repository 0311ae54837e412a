using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_TAB_SET]
    /// </summary>
    public class FRM_CFG_LBL_TAB_SET
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_TAB_SET] LABEL text { KEY: FRM_CFG_LBL_TAB_SET }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_TAB_SET";

        /// <summary>
        /// { ENG: Settings,
        ///   JPN: 設定,
        ///   CHN: 设定 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Settings" },
            { MultiLang.JPN, "設定" },
            { MultiLang.CHN, "设定" }
        };
    }
}
