/*
 * Gathers the per-key text classes into one table and answers lookups by key and language. Each
 * class contributes its KEY and Text pair. GetString with an int turns zero into Config.Language
 * and forwards to the enum overload. That overload returns the stored text, or an empty string
 * when there is none. Support lists the language choices offered.
 */
using System.Collections.Generic;

namespace Solrofen.Utils.languages
{
    public class MutipleLanguage
    {
        /// <summary>
        /// Built once, when the class is first used. Dictionary.Add rejects a repeated key, so a
        /// duplicate KEY here makes the type fail to initialize. Only keys listed here resolve, and
        /// each value is the same dictionary object as that class's Text.
        /// </summary>
        protected static Dictionary<string, Dictionary<MultiLang, string>> _list = new Dictionary<string, Dictionary<MultiLang, string>>
        {
            { TIT_ERROR.KEY, TIT_ERROR.Text },
            { TIT_INFORMATION.KEY, TIT_INFORMATION.Text },
            { TIT_WARNING.KEY, TIT_WARNING.Text },
            { TIT_DISCONNECTED.KEY, TIT_DISCONNECTED.Text },
            { TIT_CONFIRM.KEY, TIT_CONFIRM.Text },

            { MSG_NOTGOOD_BROWSER.KEY, MSG_NOTGOOD_BROWSER.Text },
            { MSG_APPIS_RUNNING.KEY, MSG_APPIS_RUNNING.Text },
            { MSG_DISCONNECTED_BY_KICK.KEY, MSG_DISCONNECTED_BY_KICK.Text },
            { MSG_DISCONNECTED_BY_SERVICEDOWN.KEY, MSG_DISCONNECTED_BY_SERVICEDOWN.Text },
            { MSG_ALLOW_CLIPBOARD1.KEY, MSG_ALLOW_CLIPBOARD1.Text },
            { MSG_CONFIG_UPDATED.KEY, MSG_CONFIG_UPDATED.Text },
            { MSG_CONNECT_FAILED1.KEY, MSG_CONNECT_FAILED1.Text },
            { MSG_CONNECT_FAILED2.KEY, MSG_CONNECT_FAILED2.Text },
            { MSG_CONNECT_OVERMAX.KEY, MSG_CONNECT_OVERMAX.Text },
            
            { MSG_COPY_NOTSUPPORT.KEY, MSG_COPY_NOTSUPPORT.Text },
            { MSG_COPY_NOTHING.KEY, MSG_COPY_NOTHING.Text },
            { MSG_COPY_1FILE.KEY, MSG_COPY_1FILE.Text },

            { FRM_CFG_LBL_TITLE.KEY, FRM_CFG_LBL_TITLE.Text },
            { FRM_CFG_BTN_APPLY.KEY, FRM_CFG_BTN_APPLY.Text },
            { FRM_CFG_BTN_RESET.KEY, FRM_CFG_BTN_RESET.Text },
            { FRM_CFG_BTN_CANCEL.KEY, FRM_CFG_BTN_CANCEL.Text },
            { FRM_CFG_LBL_TAB_SET.KEY, FRM_CFG_LBL_TAB_SET.Text },
            { FRM_CFG_LBL_TAB_CLOUDS.KEY, FRM_CFG_LBL_TAB_CLOUDS.Text },
            { FRM_CFG_LBL_PORT.KEY, FRM_CFG_LBL_PORT.Text },
            { FRM_CFG_LBL_AUTORUN.KEY, FRM_CFG_LBL_AUTORUN.Text },
            { FRM_CFG_LBL_LANGUAGE.KEY, FRM_CFG_LBL_LANGUAGE.Text },
            { FRM_CFG_LBL_SECURITY_GRP.KEY, FRM_CFG_LBL_SECURITY_GRP.Text },
            { FRM_CFG_LBL_LEVELUP.KEY, FRM_CFG_LBL_LEVELUP.Text },
            { FRM_CFG_LBL_PRIVATE_KEY.KEY, FRM_CFG_LBL_PRIVATE_KEY.Text },
            { FRM_CFG_LBL_QRCODE.KEY, FRM_CFG_LBL_QRCODE.Text },
            { FRM_CFG_LBL_CLIPBOARD_GRP.KEY, FRM_CFG_LBL_CLIPBOARD_GRP.Text },
            { FRM_CFG_LBL_CLIPBOARD_R.KEY, FRM_CFG_LBL_CLIPBOARD_R.Text },
            { FRM_CFG_LBL_CLIPBOARD_W.KEY, FRM_CFG_LBL_CLIPBOARD_W.Text },
            { FRM_CFG_LBL_FULL_LOGS.KEY, FRM_CFG_LBL_FULL_LOGS.Text },
            { FRM_CFG_LBL_REFRESHRATE.KEY, FRM_CFG_LBL_REFRESHRATE.Text },

            { MNU_PC_HOMEPAGE.KEY, MNU_PC_HOMEPAGE.Text },
            { MNU_PC_CONNECTIONS.KEY, MNU_PC_CONNECTIONS.Text },
            { MNU_PC_START.KEY, MNU_PC_START.Text },
            { MNU_PC_STOP.KEY, MNU_PC_STOP.Text },
            { MNU_PC_SETTING.KEY, MNU_PC_SETTING.Text },
            { MNU_PC_ABOUT.KEY, MNU_PC_ABOUT.Text },
            { MNU_PC_EXIT.KEY, MNU_PC_EXIT.Text },
            
            { COMMON_LABEL_COMPUTER.KEY, COMMON_LABEL_COMPUTER.Text },
            { COMMON_LABEL_MOBILE.KEY, COMMON_LABEL_MOBILE.Text },
            { COMMON_LABEL_CLOSE.KEY, COMMON_LABEL_CLOSE.Text },
            { COMMON_LABEL_RUN.KEY, COMMON_LABEL_RUN.Text },
            { COMMON_LABEL_KICK.KEY, COMMON_LABEL_KICK.Text },
        };

        /// <summary>
        /// Zero selects the configured language. Any other value is cast straight to MultiLang
        /// without a range check, so an undefined value finds no entry and yields an empty string.
        /// </summary>
        public static string GetString(string Key, int Lang = 0)
        {
            return GetString(Key, (MultiLang)(Lang == 0 ? Config.Language : Lang));
        }


        public static string GetString(string Key, MultiLang Lang)
        {
            // Both checks must pass: a known key with no text for the language falls through to
            // the empty result. A null key makes ContainsKey throw ArgumentNullException.
            if (_list.ContainsKey(Key) && _list[Key].ContainsKey(Lang))
            {
                return _list[Key][Lang];
            }
            else
            {
                // The result is an empty string, so callers cannot tell a missing key from a
                // missing language.
                return "";
            }
        }

        public static Dictionary<string, int> Support()
        { 
            // Builds a new dictionary on every call. It holds a single entry keyed by the English
            // language label, so only one choice is listed.
            return new Dictionary<string, int>()
            {
                { TIT_LANGUAGE.Text[MultiLang.ENG], (int)MultiLang.ENG }
            };
        }
    }
}
