using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_CLIPBOARD_GRP]
    /// </summary>
    public class FRM_CFG_LBL_CLIPBOARD_GRP
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_CLIPBOARD_GRP] LABEL text { KEY: FRM_CFG_LBL_CLIPBOARD_GRP }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_CLIPBOARD_GRP";

        /// <summary>
        /// { ENG: Clipboard,
        ///   JPN: クリップボード,
        ///   CHN: 剪贴板 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Clipboard" },
            { MultiLang.JPN, "クリップボード" },
            { MultiLang.CHN, "剪贴板" }
        };
    }
}
