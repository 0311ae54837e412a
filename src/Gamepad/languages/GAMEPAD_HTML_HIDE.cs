/*
 * Supplies the HIDE label in English, Japanese and Chinese, keyed by MultiLang, under the lookup
 * name held in KEY.
 */
using Solrofen.Utils.languages;
using System.Collections.Generic;

namespace Solrofen.Gamepad.languages
{
    public class GAMEPAD_HTML_HIDE
    {
        public const string KEY = "GAMEPAD_HTML_HIDE";
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            {MultiLang.ENG, "HIDE" },
            {MultiLang.JPN, "非表示" },        
            {MultiLang.CHN, "隐藏" },
        };
    }
}
