using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_PRIVATE_KEY]
    /// </summary>
    public class FRM_CFG_LBL_PRIVATE_KEY
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_PRIVATE_KEY] LABEL text { KEY: FRM_CFG_LBL_PRIVATE_KEY }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_PRIVATE_KEY";

        /// <summary>
        /// { ENG: Private Key,
        ///   JPN: プライベートキー,
        ///   CHN: 密钥 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Private Key" },
            { MultiLang.JPN, "プライベートキー" },
            { MultiLang.CHN, "密钥" }
        };
    }
}
