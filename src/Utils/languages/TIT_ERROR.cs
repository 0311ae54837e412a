/*
 * Holds the three-language title used for error messages, registered in MutipleLanguage under KEY.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// GetString returns these strings as stored, with no change of case.
    /// </summary>
    public class TIT_ERROR
    {
        /// <summary>
        /// Definition of the <TIT_ERROR> N/A text { KEY: TIT_ERROR }
        /// </summary>
        public const string KEY = "TIT_ERROR";

        /// <summary>
        /// { ENG: ERROR,
        ///   JPN: エラー,
        ///   CHN: 错误}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "ERROR" },
            { MultiLang.JPN, "エラー" },
            { MultiLang.CHN, "错误" }
        };
    }
}
