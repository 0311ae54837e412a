/*
 * Maps each MultiLang language to its label for the key COMMON_LABEL_MOBILE; Text is a static,
 * mutable dictionary with English, Japanese and Chinese entries.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    public class COMMON_LABEL_MOBILE
    {
        public const string KEY = "COMMON_LABEL_MOBILE";
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>(){
                        {MultiLang.ENG, "Mobile"},
                        {MultiLang.JPN, "モバイル"},
                        {MultiLang.CHN, "移动设备"},
            };
    }
}
