/*
 * Holds the three-language notice that only one file can be copied at a time, registered in
 * MutipleLanguage under KEY.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// KEY must stay unique across all registered classes, because a repeated key makes the lookup
    /// table's initializer throw.
    /// </summary>
    public class MSG_COPY_1FILE {
        /// <summary>
        /// Definition of the [MSG_COPY_1FILE] MSG text { KEY: MSG_COPY_1FILE }
        /// </summary>
        public const string KEY = "MSG_COPY_1FILE";

        /// <summary>
        /// { ENG: Please Copy 1 File At One Time.,
        ///   JPN: 一つファイルを転送してください。,
        ///   CHN: 一次只能传送一个文件。}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Please Copy 1 File At One Time." },
            { MultiLang.JPN, "一つファイルを転送してください。" },
            { MultiLang.CHN, "一次只能传送一个文件。" }
        };
    }
}
