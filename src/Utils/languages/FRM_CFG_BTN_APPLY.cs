using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_BTN_APPLY]
    /// </summary>
    public class FRM_CFG_BTN_APPLY
    {
        /// <summary>
        /// Definition of the [FRM_CFG_BTN_APPLY] LABEL text { KEY: FRM_CFG_BTN_APPLY }
        /// </summary>
        public const string KEY = "FRM_CFG_BTN_APPLY";

        /// <summary>
        /// { ENG: Apply,
        ///   JPN: 適用,
        ///   CHN: 应用 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Apply" },
            { MultiLang.JPN, "適用" },
            { MultiLang.CHN, "应用" }
        };
    }
}
