using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// The EVENT[UNITS] definition of the [MSG_CONFIG_UPDATED]
    /// </summary>
    public class MSG_CONFIG_UPDATED
    {
        /// <summary>
        /// Definition of the [MSG_CONFIG_UPDATED] MSG text { KEY: MSG_CONFIG_UPDATED }
        /// </summary>
        public const string KEY = "MSG_CONFIG_UPDATED";

        /// <summary>
        /// { ENG: Config Has Updated.,
        ///   JPN: 設定を更新しました。,
        ///   CHN: 设定更新了。}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Config Has Updated." },
            { MultiLang.JPN, "設定を更新しました。" },
            { MultiLang.CHN, "设定更新了。" }
        };
    }
}
