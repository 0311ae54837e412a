using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [RUN]
    /// </summary>
    public class COMMON_LABEL_RUN
    {
        /// <summary>
        /// Definition of the [RUN] LABEL text { KEY: COMMON_LABEL_RUN }
        /// </summary>
        public const string KEY = "COMMON_LABEL_RUN";

        /// <summary>
        /// { ENG: Run,
        ///   JPN: 実施,
        ///   CHN: 执行 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Run" },
            { MultiLang.JPN, "実施" },
            { MultiLang.CHN, "执行" }
        };
    }
}
