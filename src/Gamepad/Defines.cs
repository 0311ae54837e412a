/*
 * Keeps one table of named entries that ties each name to a request path, a served file name and a
 * yes/no flag, and answers lookups by name or by path. The three dictionaries share the same name
 * constants as keys, so an entry found by path in GAMEPAD_URL is read from the other two under
 * that same key. Path lookups lowercase both sides and scan every entry. Every lookup that finds
 * nothing returns false or an empty string rather than throwing.
 */
using System;
using System.Collections.Generic;
using Solrofen.Utils;
using Solrofen.Utils.languages;

namespace Solrofen.Gamepad
{
    class Defines
    {
        public const string APPLIACTION = "GAMEPAD";
        public const int MAX_CLIENT = 1;
        public const int MAX_MONITER = 1;

        /// <summary>
        /// These name constants serve as the shared keys of the dictionaries below.
        /// </summary>
        public const string GAMEPAD_HOME = "GAMEPAD_HOME";
        public const string GAMEPAD_GAMEPAD = "GAMEPAD_GAMEPAD";
        public const string GAMEPAD_HELP = "GAMEPAD_HELP";
        public const string GAMEPAD_SETTING = "GAMEPAD_SETTING";

        public const string GAMEPAD_WEBSOCKET_PC = "GAMEPAD_WEBSOCKET_PC";
        public const string GAMEPAD_WEBSOCKET_MOBILE = "GAMEPAD_WEBSOCKET_MOBILE";
        public const string GAMEPAD_WEBSOCKET_SETTING = "GAMEPAD_WEBSOCKET_SETTING";

        public const string GAMEPAD_PCWS_JS = "GAMEPAD_PCWS_JS";
        public const string GAMEPAD_MBWS_JS = "GAMEPAD_MBWS_JS";
        public const string GAMEPAD_PCFG_JS = "GAMEPAD_PCFG_JS";
        public const string GAMEPAD_MCFG_JS = "GAMEPAD_MCFG_JS";
        public const string GAMEPAD_GT_JS = "GAMEPAD_GT_JS";
        public const string GAMEPAD_GS_JS = "GAMEPAD_GS_JS";
        public const string GAMEPAD_GSWS_JS = "GAMEPAD_GSWS_JS";
        public const string GAMEPAD_GSFG_JS = "GAMEPAD_GSFG_JS";
        public const string FAVICON_ICO = "FAVICON_ICO";

        /// <summary>
        /// Request path for each name, stored in lowercase, so a GetURL result equals the
        /// lowercased form of a matching request path.
        /// </summary>
        private static Dictionary<string, string> GAMEPAD_URL = new Dictionary<string, string>()
        {
            { GAMEPAD_GAMEPAD, "/g/gamepad"},
            { GAMEPAD_HOME, "/g/home"},
            { GAMEPAD_HELP, "/g/help"},
            { GAMEPAD_SETTING, "/g/setting"},

            { GAMEPAD_WEBSOCKET_PC, "/g/pcws"},
            { GAMEPAD_WEBSOCKET_MOBILE, "/g/mbws"},
            { GAMEPAD_WEBSOCKET_SETTING,"/g/mbgs"},

            { FAVICON_ICO, "/favicon.ico"},

            { GAMEPAD_PCFG_JS, "/g/js/pc.cfg.js"},
            { GAMEPAD_MCFG_JS, "/g/js/mb.cfg.js"},

            { GAMEPAD_PCWS_JS, "/g/js/pc.ws.js"},
            { GAMEPAD_MBWS_JS, "/g/js/mb.ws.js"},

             { GAMEPAD_GT_JS, "/g/js/g.t.js"},

             { GAMEPAD_GS_JS, "/g/js/g.s.js"},

             { GAMEPAD_GSWS_JS, "/g/js/gs.ws.js"},

             { GAMEPAD_GSFG_JS, "/g/js/gs.cfg.js"},

        };

        /// <summary>
        /// File name for each name. The three websocket entries map to an empty string, so GetHTML
        /// and GetHTMLByURL give the same empty result for them as for an unknown name or path.
        /// </summary>
        private static Dictionary<string, string> GAMEPAD_HTML = new Dictionary<string, string>()
        {
            { GAMEPAD_GAMEPAD, "g_gamepad.html"},
            { GAMEPAD_HOME, "g_home.html"},
            { GAMEPAD_HELP, "g_help.html"},
            { GAMEPAD_SETTING, "g_setting.html"},

            { GAMEPAD_WEBSOCKET_PC, ""},
            { GAMEPAD_WEBSOCKET_MOBILE, ""},
            { GAMEPAD_WEBSOCKET_SETTING, ""},

            { FAVICON_ICO, "favicon.ico"},

            { GAMEPAD_PCFG_JS, "g_pc_cfg.js"},
            { GAMEPAD_MCFG_JS, "g_mb_cfg.js"},

            { GAMEPAD_PCWS_JS, "g_pc_ws.js"},
            { GAMEPAD_MBWS_JS, "g_mb_ws.js"},

             { GAMEPAD_GT_JS, "g_g_t.js"},

             { GAMEPAD_GS_JS, "g_g_s.js"},

             { GAMEPAD_GSWS_JS, "g_gs_ws.js"},

             { GAMEPAD_GSFG_JS, "g_gs_cfg.js"},
        };

        /// <summary>
        /// Flag for each name, true only for the gamepad and setting pages, and read through
        /// IsSecurityUpTarget.
        /// </summary>
        private static Dictionary<string, bool> SecurityUp = new Dictionary<string, bool>()
        {
            { GAMEPAD_GAMEPAD, true},
            { GAMEPAD_HOME, false},
            { GAMEPAD_HELP, false},
            { GAMEPAD_SETTING, true},

            { GAMEPAD_WEBSOCKET_PC, false},
            { GAMEPAD_WEBSOCKET_MOBILE, false},
            { GAMEPAD_WEBSOCKET_SETTING, false},

            { FAVICON_ICO, false},

            { GAMEPAD_PCFG_JS, false},
            { GAMEPAD_MCFG_JS, false},

            { GAMEPAD_PCWS_JS, false},
            { GAMEPAD_MBWS_JS, false},

             { GAMEPAD_GT_JS, false},

             { GAMEPAD_GS_JS, false},

             { GAMEPAD_GSWS_JS, false},

             { GAMEPAD_GSFG_JS, false},
        };

        /// <summary>
        /// Finds the entry whose path equals url when case is ignored and returns its flag:
        /// "/G/Setting" gives true, "/g/home" gives false, and a path not in the table gives false.
        /// url must not be null because it is lowercased.
        /// </summary>
        public static bool IsSecurityUpTarget(string url)
        {
            foreach (var defineURL in GAMEPAD_URL.Keys)
            {
                if ((GAMEPAD_URL[defineURL].ToLower() == url.ToLower()) && SecurityUp.ContainsKey(defineURL))
                {
                    return SecurityUp[defineURL];
                }
            }
            return false;
        }

        /// <summary>
        /// Matches the whole path only, so "/g/setting" gives true while "/g/setting?p=1" gives
        /// false.
        /// </summary>
        public static bool IsGoodURL(string url)
        {
            foreach (var defineURL in GAMEPAD_URL.Keys)
            {
                if (GAMEPAD_URL[defineURL].ToLower() == url.ToLower())
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Looks up by name with the dictionary's default case-sensitive comparison, so
        /// "gamepad_home" gives an empty string.
        /// </summary>
        public static string GetURL(string key)
        {
            if (GAMEPAD_URL.ContainsKey(key))
            {
                return GAMEPAD_URL[key];
            }
            return string.Empty;
        }

        public static string GetHTML(string key)
        {
            if (GAMEPAD_HTML.ContainsKey(key))
            {
                return GAMEPAD_HTML[key];
            }
            return string.Empty;
        }

        /// <summary>
        /// Maps a path to its file name: "/G/JS/PC.WS.JS" gives "g_pc_ws.js", while "/g/pcws" and
        /// any unlisted path give an empty string.
        /// </summary>
        public static string GetHTMLByURL(string url)
        {
            foreach (var defineURL in GAMEPAD_URL.Keys)
            {
                if (GAMEPAD_URL[defineURL].ToLower() == url.ToLower())
                {
                    return GAMEPAD_HTML[defineURL];
                }
            }
            return string.Empty;
        }
    }
}
