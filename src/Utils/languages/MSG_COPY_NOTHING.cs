using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MSG_COPY_NOTHING]
    /// </summary>
    public class MSG_COPY_NOTHING
    {
        /// <summary>
        /// Definition of the [MSG_COPY_NOTHING] MSG text { KEY: MSG_COPY_NOTHING }
        /// </summary>
        public const string KEY = "MSG_COPY_NOTHING";

        /// <summary>
        /// { ENG: Nothing In The Clipboard.,
        ///   JPN: クリプトボードに何もない。,
        ///   CHN: 剪贴板内没有东西。}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Nothing In The Clipboard." },
            { MultiLang.JPN, "クリプトボードに何もない。" },
            { MultiLang.CHN, "剪贴板内没有东西。" }
        };
    }
}
