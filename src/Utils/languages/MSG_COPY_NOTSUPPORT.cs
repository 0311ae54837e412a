using System;
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MSG_COPY_NOTSUPPORT]
    /// </summary>
    public class MSG_COPY_NOTSUPPORT
    {
        /// <summary>
        /// Definition of the [MSG_COPY_NOTSUPPORT] MSG text { KEY: MSG_COPY_NOTSUPPORT }
        /// </summary>
        public const string KEY = "MSG_COPY_NOTSUPPORT";

        /// <summary>
        /// { ENG: Not Support This Type.,
        ///   JPN: 転送でないタイプ。,
        ///   CHN: 不支持这个格式。}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Not Support This Type." },
            { MultiLang.JPN, "転送でないタイプ。" },
            { MultiLang.CHN, "不支持这个格式。" }
        };
    }
}
