using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_CLIPBOARD_R]
    /// </summary>
    public class FRM_CFG_LBL_CLIPBOARD_R
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_CLIPBOARD_R] LABEL text { KEY: FRM_CFG_LBL_CLIPBOARD_R }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_CLIPBOARD_R";

        /// <summary>
        /// { ENG: Read,
        ///   JPN: 読込,
        ///   CHN: 读取 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Read" },
            { MultiLang.JPN, "読込" },
            { MultiLang.CHN, "读取" }
        };
    }
}
