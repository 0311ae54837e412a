/*
 * Holds each language's display name. Unlike the other text classes it is not registered in
 * MutipleLanguage, so GetString with this KEY returns an empty string.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    /// <summary>
    /// Support reads the English entry directly and uses it as a dictionary key.
    /// </summary>
    public class TIT_LANGUAGE
    {
        /// <summary>
        /// Definition of the <TIT_LANGUAGE> N/A text { KEY: TIT_LANGUAGE }
        /// </summary>
        public const string KEY = "TIT_LANGUAGE";

        /// <summary>
        /// { ENG: ENGLISH (EN),
        ///   JPN: 日本語 (JP),
        ///   CHN: 中国语 (CN)}
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            { MultiLang.ENG, "ENGLISH (EN)" },
            { MultiLang.JPN, "日本語 (JP)" },
            { MultiLang.CHN, "中国语 (CN)" }
        };
    }
}
