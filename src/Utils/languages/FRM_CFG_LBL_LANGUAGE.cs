using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_LANGUAGE]
    /// </summary>
    public class FRM_CFG_LBL_LANGUAGE
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_LANGUAGE] LABEL text { KEY: FRM_CFG_LBL_LANGUAGE }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_LANGUAGE";

        /// <summary>
        /// { ENG: Language,
        ///   JPN: 言語,
        ///   CHN: 语言 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Language" },
            { MultiLang.JPN, "言語" },
            { MultiLang.CHN, "语言" }
        };
    }
}
