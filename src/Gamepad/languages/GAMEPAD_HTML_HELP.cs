/*
 * Supplies the HELP label in English, Japanese and Chinese, keyed by MultiLang, under the lookup
 * name held in KEY.
 */
using Solrofen.Utils.languages;
using System.Collections.Generic;

namespace Solrofen.Gamepad.languages
{
    public class GAMEPAD_HTML_HELP
    {
        public const string KEY = "GAMEPAD_HTML_HELP";
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            {MultiLang.ENG, "HELP" },
            {MultiLang.JPN, "ヘルプ" },        
            {MultiLang.CHN, "帮助" },
        };
    }
}
