using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_LEVELUP]
    /// </summary>
    public class FRM_CFG_LBL_LEVELUP
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_LEVELUP] LABEL text { KEY: FRM_CFG_LBL_LEVELUP }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_LEVELUP";

        /// <summary>
        /// { ENG: Level Up,
        ///   JPN: レベルアップ,
        ///   CHN: 高安全 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Level Up" },
            { MultiLang.JPN, "レベルアップ" },
            { MultiLang.CHN, "高安全" }
        };
    }
}
