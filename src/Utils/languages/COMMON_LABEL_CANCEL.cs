using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [CANCEL]
    /// </summary>
    public class COMMON_LABEL_CANCEL
    {
        /// <summary>
        /// Definition of the <CANCEL> N/A text { KEY: COMMON_LABEL_CANCEL }
        /// </summary>
        public const string KEY = "COMMON_LABEL_CANCEL";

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
