/*
 * Holds the three-language message for a connection closed because the service stopped, looked up
 * through MutipleLanguage by KEY.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// Unlike the kick message, these texts carry no placeholder, so they can be shown exactly as
    /// returned.
    /// </summary>
    public class MSG_DISCONNECTED_BY_SERVICEDOWN
    {
        /// <summary>
        /// Definition of the <MSG_DISCONNECTED_BY_SERVICEDOWN> N/A text { KEY: MSG_DISCONNECTED_BY_SERVICEDOWN }
        /// </summary>
        public const string KEY = "MSG_DISCONNECTED_BY_SERVICEDOWN";

        /// <summary>
        /// { ENG: Service Is Down.
        ///   JPN: サービスが停止された。,
        ///   CHN: 服务停止。}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Service Is Down." },
            { MultiLang.JPN, "サービスが停止された。" },
            { MultiLang.CHN, "服务停止。" }
        };
    }
}
