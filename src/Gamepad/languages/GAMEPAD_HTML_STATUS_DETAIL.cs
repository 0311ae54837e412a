/*
 * Supplies the longer text describing the app and connection status display in English, Japanese
 * and Chinese, keyed by MultiLang under KEY.
 */
using Solrofen.Utils.languages;
using System.Collections.Generic;

namespace Solrofen.Gamepad.languages
{
    public class GAMEPAD_HTML_STATUS_DETAIL
    {
        public const string KEY = "GAMEPAD_HTML_STATUS_DETAIL";
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>
        {
            {MultiLang.ENG, "Display Status Of App and Connections" },
            {MultiLang.JPN, "アプリと接続情報を表示する" },        
            {MultiLang.CHN, "显示应用和接续情况" },
        };
    }
}
