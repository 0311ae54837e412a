using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_CLIPBOARD_W]
    /// </summary>
    public class FRM_CFG_LBL_CLIPBOARD_W
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_CLIPBOARD_W] LABEL text { KEY: FRM_CFG_LBL_CLIPBOARD_W }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_CLIPBOARD_W";

        /// <summary>
        /// { ENG: Write,
        ///   JPN: 書込,
        ///   CHN: 写入 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Write" },
            { MultiLang.JPN, "書込" },
            { MultiLang.CHN, "写入" }
        };
    }
}
