using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_AUTORUN]
    /// </summary>
    public class FRM_CFG_LBL_AUTORUN
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_AUTORUN] LABEL text { KEY: FRM_CFG_LBL_AUTORUN }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_AUTORUN";

        /// <summary>
        /// { ENG: Auto Run After Logon,
        ///   JPN: ログイン後に自動起動,
        ///   CHN: 登录后自动启动 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Auto Run After Logon" },
            { MultiLang.JPN, "ログイン後に自動起動" },
            { MultiLang.CHN, "登录后自动启动" }
        };
    }
}
