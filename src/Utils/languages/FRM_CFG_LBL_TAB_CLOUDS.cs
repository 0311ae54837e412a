using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_TAB_CLOUDS]
    /// </summary>
    public class FRM_CFG_LBL_TAB_CLOUDS
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_TAB_CLOUDS] LABEL text { KEY: FRM_CFG_LBL_TAB_CLOUDS }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_TAB_CLOUDS";

        /// <summary>
        /// { ENG: Clouds,
        ///   JPN: クラウド,
        ///   CHN: 云 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Clouds" },
            { MultiLang.JPN, "クラウド" },
            { MultiLang.CHN, "云" }
        };
    }
}
