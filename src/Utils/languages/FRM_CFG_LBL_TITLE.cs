using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_TITLE]
    /// </summary>
    public class FRM_CFG_LBL_TITLE
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_TITLE] LABEL text { KEY: FRM_CFG_LBL_TITLE }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_TITLE";

        /// <summary>
        /// { ENG: Configrations,
        ///   JPN: 配置,
        ///   CHN: 配置 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Configrations" },
            { MultiLang.JPN, "配置" },
            { MultiLang.CHN, "配置" }
        };
    }
}
