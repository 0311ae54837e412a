using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [FRM_CFG_LBL_QRCODE]
    /// </summary>
    public class FRM_CFG_LBL_QRCODE
    {
        /// <summary>
        /// Definition of the [FRM_CFG_LBL_QRCODE] LABEL text { KEY: FRM_CFG_LBL_QRCODE }
        /// </summary>
        public const string KEY = "FRM_CFG_LBL_QRCODE";

        /// <summary>
        /// { ENG: Show QR Code,
        ///   JPN: QRコード表示,
        ///   CHN: 显示二维码 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Show QR Code" },
            { MultiLang.JPN, "QRコード表示" },
            { MultiLang.CHN, "显示二维码" }
        };
    }
}
