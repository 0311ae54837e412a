/*
 * Maps logical keys for controller pages and scripts to their request paths and to the bundled
 * file that serves each one, and flags which paths need extra security. The key strings index
 * three parallel static dictionaries: HOME_URL gives the path, HOME_HTML the file name and
 * SecurityUp the flag, so a new entry needs a line in all three. Lookups by path scan HOME_URL
 * comparing lowercased strings, so they ignore case but must match the whole path; lookups by key
 * use the dictionary directly and are case-sensitive. Misses return an empty string or false
 * instead of throwing.
 */
using System;
using System.Collections.Generic;

using Solrofen.Utils;

namespace Solrofen.WebServer
{
    /// <summary>
    /// Mixes static helpers with one instance method, IsSecurityUpTarget, which needs a Defines
    /// object to call.
    /// </summary>
    public class Defines
    {
        /// <summary>
        /// Each constant's value equals its own name; the strings only serve as keys into the
        /// dictionaries below.
        /// </summary>
        public const string HOME_HOME = "HOME_HOME";
        public const string HOME_FREE = "HOME_FREE";
        public const string HOME_PANEL = "HOME_PANEL";
        public const string HOME_CLIENT = "HOME_CLIENT";
        public const string HOME_HELP = "HOME_HELP";
        public const string HOME_KICKCLIENT = "HOME_KICKCLIENT";
        public const string HOME_WELCOME = "HOME_WELCOME";
        public const string HOME_CONNECTIONS = "HOME_CONNECTIONS";
        public const string HOME_CLOUDS = "HOME_CLOUDS";

        public const string BTN_ACR_JS = "BTN_ACR_JS";
        public const string BTN_BTN_JS = "BTN_BTN_JS";
        public const string BTN_CBX_JS = "BTN_CBX_JS";
        public const string BTN_MENU_JS = "BTN_MENU_JS";
        public const string BTN_OPT_JS = "BTN_OPT_JS";
        public const string BTN_RDO_JS = "BTN_RDO_JS";

        public const string COM_CFG_JS = "COM_CFG_JS";
        public const string COM_CSS_JS = "COM_CSS_JS";
        public const string COM_CTRL_JS = "COM_CTRL_JS";
        public const string COM_PIC_JS = "COM_PIC_JS";
        public const string COM_PIC2_JS = "COM_PIC2_JS";
        public const string COM_PNL_JS = "COM_PNL_JS";
        public const string COM_SND_JS = "COM_SND_JS";
        public const string COM_WS_JS = "COM_WS_JS";
        
        public const string MSG_BOX_JS = "MSG_BOX_JS";

        /// <summary>
        /// Keys for the two bundled minified library scripts, served the same way as the
        /// controller's own scripts.
        /// </summary>
        public const string KONVA_MIN_JS = "KONVA_MIN_JS";
        public const string QRCODE_MIN_JS = "QRCODE_MIN_JS";

        public const string JOY_BUTTON_JS = "JOY_BUTTON_JS";
        public const string JOY_STICK_JS = "JOY_STICK_JS";

        /// <summary>
        /// Built from Host.APPFOLDER and a backslash when the type is first initialised, which is
        /// why it is static readonly and not const; the backslash ties the path to Windows
        /// separators.
        /// </summary>
        public static readonly string CONFIG_FILE = Host.APPFOLDER + @"\" + "config.json";

        /// <summary>
        /// Key to request path. Pages use bare paths such as /home, while scripts sit under /js/.
        /// Paths are compared lowercased, so two keys must never share a path that differs only in
        /// case, or only the first one found would ever match.
        /// </summary>
        private static Dictionary<string, string> HOME_URL = new Dictionary<string, string>()
        {
            {HOME_HOME,"/home"},
            {HOME_FREE,"/free"},
            {HOME_PANEL,"/panel"},
            {HOME_CLIENT,"/client"},
            {HOME_HELP,"/help"},
            {HOME_KICKCLIENT, "/kick"},
            {HOME_WELCOME, "/welcome"},
            {HOME_CONNECTIONS,"/connections"},
            {HOME_CLOUDS,"/clouds"},

            {BTN_ACR_JS, "/js/btn.arc.js"},
            {BTN_BTN_JS, "/js/btn.btn.js"},
            {BTN_CBX_JS, "/js/btn.cbx.js"},
            {BTN_MENU_JS, "/js/btn.menu.js"},
            {BTN_OPT_JS, "/js/btn.opt.js"},
            {BTN_RDO_JS, "/js/btn.rdo.js"},

            {COM_CFG_JS, "/js/com.cfg.js"},
            {COM_CSS_JS, "/js/com.css.js"},
            {COM_CTRL_JS, "/js/com.ctrl.js"},
            {COM_PIC_JS, "/js/com.pic.js"},
            {COM_PIC2_JS, "/js/com.pic2.js"},
            {COM_PNL_JS, "/js/com.pnl.js"},
            {COM_SND_JS, "/js/com.snd.js"},
            {COM_WS_JS, "/js/com.ws.js"},

            {MSG_BOX_JS,"/js/msg.box.js"},

            {JOY_BUTTON_JS,"/js/joy.btn.js"},
            {JOY_STICK_JS,"/js/joy.stick.js"},

            { QRCODE_MIN_JS,"/js/qrcode.min.js" },
            { KONVA_MIN_JS,"/js/konva.min.js" },

        };

        /// <summary>
        /// Key to bundled file name, written with an s_ prefix and underscores in place of dots.
        /// HOME_KICKCLIENT maps to an empty string, so GetHTML and GetHTMLByURL give the same empty
        /// result for /kick as for an unknown key or path.
        /// </summary>
        private static Dictionary<string, string> HOME_HTML = new Dictionary<string, string>()
        {
            {HOME_HOME,"s_home.html"},
            {HOME_FREE,"s_free.html"},
            {HOME_PANEL,"s_panel.html"},
            {HOME_CLIENT,"s_client.html"},
            {HOME_HELP,"s_help.html"},
            {HOME_KICKCLIENT,""},
            {HOME_WELCOME,"s_welcome.html"},
            {HOME_CONNECTIONS,"s_connections.html"},
            {HOME_CLOUDS,"s_clouds.html"},

            {BTN_ACR_JS, "s_btn_arc.js"},
            {BTN_BTN_JS, "s_btn_btn.js"},
            {BTN_CBX_JS, "s_btn_cbx.js"},
            {BTN_MENU_JS, "s_btn_menu.js"},
            {BTN_OPT_JS, "s_btn_opt.js"},
            {BTN_RDO_JS, "s_btn_rdo.js"},

            {COM_CFG_JS, "s_com_cfg.js"},
            {COM_CSS_JS, "s_com_css.js"},
            {COM_CTRL_JS, "s_com_ctrl.js"},
            {COM_PIC_JS, "s_com_pic.js"},
            {COM_PIC2_JS, "s_com_pic2.js"},
            {COM_PNL_JS, "s_com_pnl.js"},
            {COM_SND_JS, "s_com_snd.js"},
            {COM_WS_JS, "s_com_ws.js"},

            {MSG_BOX_JS,"s_msg_box.js"},

            {JOY_BUTTON_JS,"s_joy_btn.js"},
            {JOY_STICK_JS,"s_joy_stick.js"},

            { QRCODE_MIN_JS,"s_qrcode_min.js" },
            { KONVA_MIN_JS,"s_konva_min.js" },

        };

        /// <summary>
        /// Only HOME_CLOUDS is true; every other page and script is false.
        /// </summary>
        private static Dictionary<string, bool> SecurityUp = new Dictionary<string, bool>()
        {
            {HOME_HOME,false},
            {HOME_FREE,false},
            {HOME_PANEL,false },
            {HOME_CLIENT,false},
            {HOME_HELP,false},
            {HOME_KICKCLIENT,false},
            {HOME_WELCOME, false },
            {HOME_CONNECTIONS, false },
            {HOME_CLOUDS, true },

            {BTN_ACR_JS,false},
            {BTN_BTN_JS,false},
            {BTN_CBX_JS,false},
            {BTN_MENU_JS,false},
            {BTN_OPT_JS,false},
            {BTN_RDO_JS,false},
            

            {COM_CFG_JS,false},
            {COM_CSS_JS,false},
            {COM_CTRL_JS,false},
            {COM_PIC_JS,false},
            {COM_PIC2_JS,false},
            {COM_PNL_JS,false},
            {COM_SND_JS,false},
            {COM_WS_JS,false},

            {MSG_BOX_JS,false},

            {JOY_BUTTON_JS,false},
            {JOY_STICK_JS,false},
            {QRCODE_MIN_JS,false },
            {KONVA_MIN_JS,false},
        };

        /// <summary>
        /// Scans every path, lowercases both sides and returns the flag of the first match:
        /// "/CLOUDS" becomes "/clouds", matches HOME_CLOUDS and returns true, while "/home" returns
        /// false. An unknown path also returns false, and a null url throws on ToLower.
        /// </summary>
        public bool IsSecurityUpTarget(string url)
        {
            foreach (string key in HOME_URL.Keys)
            {
                if (HOME_URL[key].ToLower().Equals(url.ToLower()) && SecurityUp.ContainsKey(key))
                {
                    return SecurityUp[key];
                }
            }

            return false;
        }

        /// <summary>
        /// Whole-string match only: "/Home" passes, but "/home/" or "/home?x=1" does not, so
        /// callers have to strip any trailing slash or query first.
        /// </summary>
        public static bool IsGoodURL(string url)
        {
            foreach (string key in HOME_URL.Keys)
            {
                if (HOME_URL[key].ToLower() == url.ToLower())
                {
                    return true;
                }
            }

            return false;

        }


        /// <summary>
        /// Direct dictionary lookup, so the key is case-sensitive; an unknown key yields an empty
        /// string, not null.
        /// </summary>
        public static string GetURL(string key)
        {
            if (HOME_URL.ContainsKey(key))
            {
                return HOME_URL[key];
            }

            return string.Empty;

        }

        /// <summary>
        /// Empty for unknown keys and also for HOME_KICKCLIENT, whose file name is empty.
        /// </summary>
        public static string GetHTML(string key)
        {

            if (HOME_HTML.ContainsKey(key))
            {
                return HOME_HTML[key];
            }

            return string.Empty;
        }

        /// <summary>
        /// Finds the key by case-insensitive path match, then reads HOME_HTML with the indexer.
        /// This works because every HOME_URL key also exists in HOME_HTML; a key added to one and
        /// not the other would throw KeyNotFoundException here. Example: "/JS/Konva.min.js"
        /// resolves to s_konva_min.js.
        /// </summary>
        public static string GetHTMLByURL(string url)
        {
            foreach (string key in HOME_URL.Keys)
            {
                if (HOME_URL[key].ToLower() == url.ToLower())
                {
                    return HOME_HTML[key];
                }
            }

            return string.Empty;
        }
        
    }
}
