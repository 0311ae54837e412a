using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_REFRESHRATE]
    /// </summary>
    public class FRM_CFG_LBL_REFRESHRATE
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_REFRESHRATE] LABEL text { KEY: FRM_CFG_LBL_REFRESHRATE }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_REFRESHRATE";

        /// <summary>
        /// { ENG: Frame Rate,
        ///   JPN: 刷新率,
        ///   CHN: 刷新率 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Frame Rate" },
            { MultiLang.JPN, "刷新率" },
            { MultiLang.CHN, "刷新率" }
        };
    }
}
