/*
 * Holds the gamepad page's translated strings, one small class per message, each pairing a KEY
 * constant with a static dictionary from MultiLang to text. GamepadLanguage gathers the classes
 * into the inherited _list under their KEY when it is constructed, so a message is found first by
 * key and then by language. Every dictionary here supplies exactly ENG, JPN and CHN. Adding a
 * message takes both a new class and a matching Add line in the GamepadLanguage constructor.
 */
using System.Collections.Generic;
using Solrofen.Utils.languages;

namespace Solrofen.Gamepad.languages 
{
    public class GAMEPAD_HTML_HELP_DETAIL
    {
        /// <summary>
        /// KEY repeats the class name and is the key under which GamepadLanguage registers Text, so
        /// two classes sharing a KEY would collide in the same _list.
        /// </summary>
        public const string KEY = "GAMEPAD_HTML_HELP_DETAIL";

        public GAMEPAD_HTML_HELP_DETAIL() { }
        /// <summary>
        /// Text is a static field initialized once per class, so every reader, including
        /// GamepadLanguage, gets the same dictionary object without creating an instance.
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>() { 
                { MultiLang.ENG, "Open Help Documents On PC" },
                { MultiLang.JPN, "パソコンでヘルプを開く" },
                { MultiLang.CHN, "电脑上打开帮助" }
            };
    }

    public class GAMEPAD_HTML_STORE
    {
        public const string KEY = "GAMEPAD_HTML_STORE";

        public GAMEPAD_HTML_STORE() { }
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>() { 
                { MultiLang.ENG, "STORE" },
                { MultiLang.JPN, "お店" },
                { MultiLang.CHN, "商店" }
            };
    }

    public class GAMEPAD_HTML_STORE_DETAIL
    {
        public const string KEY = "GAMEPAD_HTML_STORE_DETAIL";

        public GAMEPAD_HTML_STORE_DETAIL() { }
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>() { 
                { MultiLang.ENG, "Open Mr.5 @Microsoft" },
                { MultiLang.JPN, "マイクロソフトお店のURLを開く" },
                { MultiLang.CHN, "打开微软商店" }
            };
    }

    public class GAMEPAD_HTML_OPENSTORE
    {
        public const string KEY = "GAMEPAD_HTML_OPENSTORE";

        public GAMEPAD_HTML_OPENSTORE() { }
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>() { 
                { MultiLang.ENG, "Open Store" },
                { MultiLang.JPN, "お店を開く" },
                { MultiLang.CHN, "打开商店" }
            };
    }

    public class GAMEPAD_HTML_QR1
    {
        public const string KEY = "GAMEPAD_HTML_QR1";

        public GAMEPAD_HTML_QR1() { }
        /// <summary>
        /// The value is HTML markup, not plain text: an anchor to the relative setting page with
        /// p=P1 that opens in a new browser tab. Only the label after the tag differs by language,
        /// so the link target stays the same whatever language is chosen.
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>() { 
                { MultiLang.ENG, "<a href=\"../g/setting?p=P1\" target=\"_blank\">Gamepad 1 Key Setting</a>" },
                { MultiLang.JPN, "<a href=\"../g/setting?p=P1\" target=\"_blank\">Gamepad 1 キー設定</a>" },
                { MultiLang.CHN, "<a href=\"../g/setting?p=P1\" target=\"_blank\">Gamepad 1 按键设定</a>" }
            };
    }

    public class GAMEPAD_HTML_QR2
    {
        public const string KEY = "GAMEPAD_HTML_QR2";

        public GAMEPAD_HTML_QR2() { }
        /// <summary>
        /// Same anchor as GAMEPAD_HTML_QR1 except for p=P2 and the number in the label, so edits to
        /// one link's markup usually belong in the other too.
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>() { 
                { MultiLang.ENG, "<a href=\"../g/setting?p=P2\" target=\"_blank\">Gamepad 2 Key Setting</a>" },
                { MultiLang.JPN, "<a href=\"../g/setting?p=P2\" target=\"_blank\">Gamepad 2 キー設定</a>" },
                { MultiLang.CHN, "<a href=\"../g/setting?p=P2\" target=\"_blank\">Gamepad 2 按键设定</a>" }
            };
    }

    public class GAMEPAD_KEYSETTING_TTL
    {
        public const string KEY = "GAMEPAD_KEYSETTING_TTL";

        public GAMEPAD_KEYSETTING_TTL() { }
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>() { 
                { MultiLang.ENG, "Change Gamepad Key (?)" },
                { MultiLang.JPN, "ゲームパッドキー変更 (?)" },
                { MultiLang.CHN, "变更手柄键 (?)" }
            };
    }

    public class GAMEPAD_KEYSETTING_MSG
    {
        public const string KEY = "GAMEPAD_KEYSETTING_MSG";

        public GAMEPAD_KEYSETTING_MSG() { }
        /// <summary>
        /// The literal token $CURRENT_KEY$ is spelled the same in every language, so a single text
        /// replacement serves all three; the \r\n pairs put a blank line before the indented
        /// current-to-new line.
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>() { 
                { MultiLang.ENG, "Press Keyboard To Change The Key. \r\n\r\n    Current \"$CURRENT_KEY$\"   >>   \"?\"" },
                { MultiLang.JPN, "キーボードを押してキーを変更する。 \r\n\r\n    いま \"$CURRENT_KEY$\"  → \"?\"" },
                { MultiLang.CHN, "点击键盘变更手柄键。\r\n\r\n    现在 \"$CURRENT_KEY$\"  → \"?\"" }
            };
    }

    public class GAMEPAD_CLOSE_FORSETTING_MSG
    {
        public const string KEY = "GAMEPAD_CLOSE_FORSETTING_MSG";

        public GAMEPAD_CLOSE_FORSETTING_MSG() { }
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>() {
                { MultiLang.ENG, "The Session Was Closed. \r\nPlease Make Keys Setting On PC." },
                { MultiLang.JPN, "セッションを閉じました。 \r\nパソコンでキーを設定してください。" },
                { MultiLang.CHN, "会话已关闭。\r\n请在电脑上设定按键。" }
            };
    }

    public class GAMEPAD_KEYSETTING_UPDATED
    {
        public const string KEY = "GAMEPAD_KEYSETTING_UPDATED";

        public GAMEPAD_KEYSETTING_UPDATED() { }
        /// <summary>
        /// Carries two tokens, $OLD_KEY$ and $CURRENT_KEY$; any token left unreplaced stays in the
        /// string as its raw text.
        /// </summary>
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>() { 
                { MultiLang.ENG, "Key Was Changed.\r\n\r\n    Old \"$OLD_KEY$\"   >>   New \"$CURRENT_KEY$\"" },
                { MultiLang.JPN, "キーを更新された。\r\n\r\n    古 \"$OLD_KEY$\"  →  新 \"$CURRENT_KEY$\"" },
                { MultiLang.CHN, "手柄键已更新。\r\n\r\n    旧 \"$OLD_KEY$\"  → 新\"$CURRENT_KEY$\"" }
            };
    }

    public class GAMEPAD_KEYSETTING_FAILED
    {
        public const string KEY = "GAMEPAD_KEYSETTING_FAILED";

        public GAMEPAD_KEYSETTING_FAILED() { }
        public static Dictionary<MultiLang, string> Text = new Dictionary<MultiLang, string>() { 
                { MultiLang.ENG, "Key Setting Was Failed." },
                { MultiLang.JPN, "キー設定に失敗しました。" },
                { MultiLang.CHN, "手柄键设定失败。" }
            };
    }

    /// <summary>
    /// Builds the whole gamepad message table by adding each message class's KEY and Text to the
    /// _list inherited from MutipleLanguage.
    /// </summary>
    public class GamepadLanguage : MutipleLanguage
    {
        public GamepadLanguage() : base()
        {
            // If any Add throws, the Add lines after it never run and the exception is discarded,
            // so the object is still constructed but holds only the entries added before the
            // failure.
            try
            {
                _list.Add(GAMEPAD_HTML_HIDE.KEY, GAMEPAD_HTML_HIDE.Text);
                _list.Add(GAMEPAD_HTML_SHOW.KEY, GAMEPAD_HTML_SHOW.Text);
                _list.Add(GAMEPAD_HTML_OPTIONS.KEY, GAMEPAD_HTML_OPTIONS.Text);
                _list.Add(GAMEPAD_HTML_STATUS.KEY, GAMEPAD_HTML_STATUS.Text);
                _list.Add(GAMEPAD_HTML_STORE.KEY, GAMEPAD_HTML_STORE.Text);
                _list.Add(GAMEPAD_HTML_HELP.KEY, GAMEPAD_HTML_HELP.Text);
                _list.Add(GAMEPAD_HTML_STATUS_DETAIL.KEY, GAMEPAD_HTML_STATUS_DETAIL.Text);
                _list.Add(GAMEPAD_HTML_STORE_DETAIL.KEY, GAMEPAD_HTML_STORE_DETAIL.Text);
                _list.Add(GAMEPAD_HTML_HELP_DETAIL.KEY, GAMEPAD_HTML_HELP_DETAIL.Text);
                _list.Add(GAMEPAD_HTML_OPENSTORE.KEY, GAMEPAD_HTML_OPENSTORE.Text);

                _list.Add(GAMEPAD_HTML_QR1.KEY, GAMEPAD_HTML_QR1.Text);
                _list.Add(GAMEPAD_HTML_QR2.KEY, GAMEPAD_HTML_QR2.Text);

                _list.Add(GAMEPAD_KEYSETTING_TTL.KEY, GAMEPAD_KEYSETTING_TTL.Text);
                _list.Add(GAMEPAD_KEYSETTING_MSG.KEY, GAMEPAD_KEYSETTING_MSG.Text);
                _list.Add(GAMEPAD_KEYSETTING_UPDATED.KEY, GAMEPAD_KEYSETTING_UPDATED.Text);
                _list.Add(GAMEPAD_KEYSETTING_FAILED.KEY, GAMEPAD_KEYSETTING_FAILED.Text);
                _list.Add(GAMEPAD_CLOSE_FORSETTING_MSG.KEY, GAMEPAD_CLOSE_FORSETTING_MSG.Text);

        }
            catch { }
        }
    }
}
