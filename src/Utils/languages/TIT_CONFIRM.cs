/*
 * Holds the three-language title for confirmation prompts, registered in MutipleLanguage under
 * KEY.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// Changing KEY changes the lookup string callers must pass to GetString. The class name itself
    /// is not used for lookup.
    /// </summary>
    public class TIT_CONFIRM
    {
        /// <summary>
        /// Definition of the [TIT_CONFIRM] TIT text { KEY: TIT_CONFIRM }
        /// </summary>
        public const string KEY = "TIT_CONFIRM";

        /// <summary>
        /// { ENG: Confirm,
        ///   JPN: 確認,
        ///   CHN: 确认 }
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "Confirm" },
            { MultiLang.JPN, "確認" },
            { MultiLang.CHN, "确认" }
        };
    }
}
