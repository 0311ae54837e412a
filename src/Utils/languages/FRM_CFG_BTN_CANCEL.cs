using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_BTN_CANCEL]
    /// </summary>
    public class FRM_CFG_BTN_CANCEL
    {
        /// <summary>
        /// Definition of the <FRM_CFG_BTN_CANCEL> N/A text { KEY: FRM_CFG_BTN_CANCEL }
        /// </summary>
        public const string KEY = "FRM_CFG_BTN_CANCEL";

        /// <summary>
        /// { ENG: Cancel,
        ///   JPN: キャンセル,
        ///   CHN: 取消}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Cancel" },
            { MultiLang.JPN, "キャンセル" },
            { MultiLang.CHN, "取消" }
        };
    }
}
