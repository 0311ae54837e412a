using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_BTN_RESET]
    /// </summary>
    public class FRM_CFG_BTN_RESET
    {
        /// <summary>
        /// Definition of the [FRM_CFG_BTN_RESET] LABEL text { KEY: FRM_CFG_BTN_RESET }
        /// </summary>
        public const string KEY = "FRM_CFG_BTN_RESET";

        /// <summary>
        /// { ENG: RESET,
        ///   JPN: リセット,
        ///   CHN: 重置 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "RESET" },
            { MultiLang.JPN, "リセット" },
            { MultiLang.CHN, "重置" }
        };
    }
}
