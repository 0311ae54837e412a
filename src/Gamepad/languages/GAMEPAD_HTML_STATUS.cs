/*
 * Supplies the STATUS label in English, Japanese and Chinese, keyed by MultiLang, under the lookup
 * name held in KEY.
 */
using Solrofen.Utils.languages;
using System.Collections.Generic;

namespace Solrofen.Gamepad.languages
{
    public class GAMEPAD_HTML_STATUS
    {
        public const string KEY = "GAMEPAD_HTML_STATUS";
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            {MultiLang.ENG, "STATUS" },
            {MultiLang.JPN, "状態" },        
            {MultiLang.CHN, "状态" },
        };
    }
}
