/*
 * Supplies the SHOW label in English, Japanese and Chinese, keyed by MultiLang, under the lookup
 * name held in KEY.
 */
using Solrofen.Utils.languages;
using System.Collections.Generic;

namespace Solrofen.Gamepad.languages
{
    public class GAMEPAD_HTML_SHOW
    {
        public const string KEY = "GAMEPAD_HTML_SHOW";
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            {MultiLang.ENG, "SHOW" },
            {MultiLang.JPN, "表示" },        
            {MultiLang.CHN, "显示" },
        };
    }
}
