/*
 * Supplies the OPTIONS menu label in English, Japanese and Chinese, keyed by MultiLang, under the
 * lookup name held in KEY.
 */
using Solrofen.Utils.languages;
using System.Collections.Generic;

namespace Solrofen.Gamepad.languages
{
    public class GAMEPAD_HTML_OPTIONS
    {
        public const string KEY = "GAMEPAD_HTML_OPTIONS";
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            {MultiLang.ENG, "OPTIONS" },
            {MultiLang.JPN, "オプション" },        
            {MultiLang.CHN, "其他功能" },
        };
    }
}
