/*
 * Maps each MultiLang language to its label for the key COMMON_LABEL_COMPUTER; Text is a static,
 * mutable dictionary with English, Japanese and Chinese entries.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    public class COMMON_LABEL_COMPUTER
    {
        public const string KEY = "COMMON_LABEL_COMPUTER";
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>(){
                        {MultiLang.ENG, "PC"},
                        {MultiLang.JPN, "パソコン"},
                        {MultiLang.CHN, "电脑"},
            };
    }
}
