using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_SECURITY_GRP]
    /// </summary>
    public class FRM_CFG_LBL_SECURITY_GRP
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_SECURITY_GRP] LABEL text { KEY: FRM_CFG_LBL_SECURITY_GRP }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_SECURITY_GRP";

        /// <summary>
        /// { ENG: Security,
        ///   JPN: セキュリティ,
        ///   CHN: 安全 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Security" },
            { MultiLang.JPN, "セキュリティ" },
            { MultiLang.CHN, "安全" }
        };
    }
}
