/*
 * Keeps one player's mapping from gamepad controls to PC keyboard keys and stores it in a
 * per-player .json file under the user's local app-data folder. The player constructor loads that
 * file when it exists. Otherwise it creates the folder, fills in the defaults and saves them.
 * ResetKeyMaps must run exactly once per instance, because it Adds the ten mapped controls to
 * _keys. GK is the shared table of every key a control can be mapped to, and GN gives each control
 * its on-screen name. Update changes one mapping and saves at once, while the ToKeyMapString and
 * define methods turn mappings into delimited text for the web pages.
 */
using Solrofen.Utils;
using Solrofen.Utils.languages;
using System;
using System.Collections.Generic;
using System.IO;
using FormKeys = System.Windows.Forms.Keys;

namespace Solrofen.Gamepad
{
    public class GamepadConfig
    {
        public const string NAME = "NAME";
        public const string DESCRIPTION = "DESCRIPTION";
        public const string ENABLE = "ENABLE";

        /// <summary>
        /// Short codes for the gamepad controls. They are the keys of _keys and GN and the field
        /// names that Save writes. ResetKeyMaps only ever adds the four direction buttons, start,
        /// select and X/Y/A/B.
        /// </summary>
        public const string LEFT_STICK_UP = "LSU";
        public const string LEFT_STICK_LEFT = "LSL";
        public const string LEFT_STICK_RIGHT = "LSR";
        public const string LEFT_STICK_DOWN = "LSD";

        public const string RIGHT_STICK_UP = "RSU";
        public const string RIGHT_STICK_LEFT = "RSL";
        public const string RIGHT_STICK_RIGHT = "RSR";
        public const string RIGHT_STICK_DOWN = "RSD";

        public const string FUN_START = "FST";
        public const string FUN_SELECT = "FSL";
        public const string FUN_MODE = "FMD";
        public const string FUN_EX1 = "FX1";
        public const string FUN_EX2 = "FX2";
        public const string FUN_EX3 = "FX3";
        public const string FUN_EX4 = "FX4";

        public const string BTN_X = "B_X";
        public const string BTN_Y = "B_Y";
        public const string BTN_A = "B_A";
        public const string BTN_B = "B_B";
        public const string BTN_L = "B_L";
        public const string BTN_R = "B_R";
        public const string BTN_L2 = "BL2";
        public const string BTN_R2 = "BR2";

        public const string BTN_LEFT = "B_W";
        public const string BTN_RIGHT = "B_E";
        public const string BTN_UP = "B_N";
        public const string BTN_DOWN = "B_S";

        /// <summary>
        /// Each description name is its control code with a trailing underscore, so B_X becomes
        /// B_X_.
        /// </summary>
        public const string DESC_LEFT_STICK_UP = "LSU_";
        public const string DESC_LEFT_STICK_LEFT = "LSL_";
        public const string DESC_LEFT_STICK_RIGHT = "LSR_";
        public const string DESC_LEFT_STICK_DOWN = "LSD_";

        public const string DESC_RIGHT_STICK_UP = "RSU_";
        public const string DESC_RIGHT_STICK_LEFT = "RSL_";
        public const string DESC_RIGHT_STICK_RIGHT = "RSR_";
        public const string DESC_RIGHT_STICK_DOWN = "RSD_";

        public const string DESC_FUN_START = "FST_";
        public const string DESC_FUN_SELECT = "FSL_";
        public const string DESC_FUN_MODE = "FMD_";
        public const string DESC_FUN_EX1 = "FX1_";
        public const string DESC_FUN_EX2 = "FX2_";
        public const string DESC_FUN_EX3 = "FX3_";
        public const string DESC_FUN_EX4 = "FX4_";

        public const string DESC_BTN_X = "B_X_";
        public const string DESC_BTN_Y = "B_Y_";
        public const string DESC_BTN_A = "B_A_";
        public const string DESC_BTN_B = "B_B_";
        public const string DESC_BTN_L = "B_L_";
        public const string DESC_BTN_R = "B_R_";
        public const string DESC_BTN_L2 = "BL2_";
        public const string DESC_BTN_R2 = "BR2_";

        public const string DESC_BTN_LEFT = "B_W_";
        public const string DESC_BTN_RIGHT = "B_E_";
        public const string DESC_BTN_UP = "B_N_";
        public const string DESC_BTN_DOWN = "B_S_";

        /// <summary>
        /// Every key a control can be mapped to, indexed by an integer code. Save writes
        /// (int)gk.Key, and Load and GetGamepadKeybaordKey look that number up here. Each entry's
        /// code must therefore equal the int value of its FormKeys member, or a saved mapping
        /// cannot be read back. The entries are shared static instances.
        /// </summary>
        public static readonly Dictionary<int, GamepadKeyboardKey> GK = new Dictionary<int, GamepadKeyboardKey>
        {
            {65, new GamepadKeyboardKey("KeyA","A",FormKeys.A)},
            {66, new GamepadKeyboardKey("KeyB","B",FormKeys.B)},
            {67, new GamepadKeyboardKey("KeyC","C",FormKeys.C)},
            {68, new GamepadKeyboardKey("KeyD","D",FormKeys.D)},
            {69, new GamepadKeyboardKey("KeyE","E",FormKeys.E)},
            {70, new GamepadKeyboardKey("KeyF","F",FormKeys.F)},
            {71, new GamepadKeyboardKey("KeyG","G",FormKeys.G)},
            {72, new GamepadKeyboardKey("KeyH","H",FormKeys.H)},
            {73, new GamepadKeyboardKey("KeyI","I",FormKeys.I)},
            {74, new GamepadKeyboardKey("KeyJ","J",FormKeys.J)},
            {75, new GamepadKeyboardKey("KeyK","K",FormKeys.K)},
            {76, new GamepadKeyboardKey("KeyL","L",FormKeys.L)},
            {77, new GamepadKeyboardKey("KeyM","M",FormKeys.M)},
            {78, new GamepadKeyboardKey("KeyN","N",FormKeys.N)},
            {79, new GamepadKeyboardKey("KeyO","O",FormKeys.O)},
            {80, new GamepadKeyboardKey("KeyP","P",FormKeys.P)},
            {81, new GamepadKeyboardKey("KeyQ","Q",FormKeys.Q)},
            {82, new GamepadKeyboardKey("KeyR","R",FormKeys.R)},
            {83, new GamepadKeyboardKey("KeyS","S",FormKeys.S)},
            {84, new GamepadKeyboardKey("KeyT","T",FormKeys.T)},
            {85, new GamepadKeyboardKey("KeyU","U",FormKeys.U)},
            {86, new GamepadKeyboardKey("KeyV","V",FormKeys.V)},
            {87, new GamepadKeyboardKey("KeyW","W",FormKeys.W)},
            {88, new GamepadKeyboardKey("KeyX","X",FormKeys.X)},
            {89, new GamepadKeyboardKey("KeyY","Y",FormKeys.Y)},
            {90, new GamepadKeyboardKey("KeyZ","Z",FormKeys.Z)},

            {13, new GamepadKeyboardKey("Enter","↵",FormKeys.Enter)},
            {32, new GamepadKeyboardKey("Space","␣",FormKeys.Space)},
            {27, new GamepadKeyboardKey("Escape","esc",FormKeys.Escape)},
            {16, new GamepadKeyboardKey("ShiftKey","shift",FormKeys.ShiftKey)},
            {17, new GamepadKeyboardKey("ControlKey","ctrl",FormKeys.ControlKey)},

            {8, new GamepadKeyboardKey("Back","back",FormKeys.Back)},
            {9, new GamepadKeyboardKey("Tab","tab",FormKeys.Tab)},
            {36, new GamepadKeyboardKey("Home","home",FormKeys.Home)},
            {35, new GamepadKeyboardKey("End","end",FormKeys.End)},
            {33, new GamepadKeyboardKey("PageUp","page up",FormKeys.Prior)},
            {34, new GamepadKeyboardKey("PageDown","page down",FormKeys.Next)},

            {38, new GamepadKeyboardKey("Up","↑",FormKeys.Up)},
            {40, new GamepadKeyboardKey("Down","↓",FormKeys.Down)},
            {37, new GamepadKeyboardKey("Left","←",FormKeys.Left)},
            {39, new GamepadKeyboardKey("Right","→",FormKeys.Right)},

            {49, new GamepadKeyboardKey("D1","1",FormKeys.D1)},
            {50, new GamepadKeyboardKey("D2","2",FormKeys.D2)},
            {51, new GamepadKeyboardKey("D3","3",FormKeys.D3)},
            {52, new GamepadKeyboardKey("D4","4",FormKeys.D4)},
            {53, new GamepadKeyboardKey("D5","5",FormKeys.D5)},
            {54, new GamepadKeyboardKey("D6","6",FormKeys.D6)},
            {55, new GamepadKeyboardKey("D7","7",FormKeys.D7)},
            {56, new GamepadKeyboardKey("D8","8",FormKeys.D8)},
            {57, new GamepadKeyboardKey("D9","9",FormKeys.D9)},
            {48, new GamepadKeyboardKey("D0","0",FormKeys.D0)},

            {97, new GamepadKeyboardKey("NumPad1","1",FormKeys.NumPad1)},
            {98, new GamepadKeyboardKey("NumPad2","2",FormKeys.NumPad2)},
            {99, new GamepadKeyboardKey("NumPad3","3",FormKeys.NumPad3)},
            {100, new GamepadKeyboardKey("NumPad4","4",FormKeys.NumPad4)},
            {101, new GamepadKeyboardKey("NumPad5","5",FormKeys.NumPad5)},
            {102, new GamepadKeyboardKey("NumPad6","6",FormKeys.NumPad6)},
            {103, new GamepadKeyboardKey("NumPad7","7",FormKeys.NumPad7)},
            {104, new GamepadKeyboardKey("NumPad8","8",FormKeys.NumPad8)},
            {105, new GamepadKeyboardKey("NumPad9","9",FormKeys.NumPad9)},
            {96, new GamepadKeyboardKey("NumPad0","0",FormKeys.NumPad0)},

            {144, new GamepadKeyboardKey("NumLock","numlock",FormKeys.NumLock)},
            {106, new GamepadKeyboardKey("Multiply","*",FormKeys.Multiply)},
            {107, new GamepadKeyboardKey("Add","+",FormKeys.Add)},
            {109, new GamepadKeyboardKey("Subtract","-",FormKeys.Subtract)},
            {110, new GamepadKeyboardKey("Decimal",".",FormKeys.Decimal)},
            {111, new GamepadKeyboardKey("Divide","/",FormKeys.Divide)},

            {186, new GamepadKeyboardKey("OemSemicolon",";",FormKeys.OemSemicolon)},
            {187, new GamepadKeyboardKey("Oemplus","=",FormKeys.Oemplus)},
            {188, new GamepadKeyboardKey("Oemcomma",",",FormKeys.Oemcomma)},
            {190, new GamepadKeyboardKey("OemPeriod",".",FormKeys.OemPeriod)},

            {189, new GamepadKeyboardKey("OemMinus","-",FormKeys.OemMinus)},
            {191, new GamepadKeyboardKey("OemQuestion","/",FormKeys.OemQuestion)},
            {192, new GamepadKeyboardKey("Oemtilde","`",FormKeys.Oemtilde)},
            {219, new GamepadKeyboardKey("OemOpenBrackets","[",FormKeys.OemOpenBrackets)},
            {221, new GamepadKeyboardKey("OemCloseBrackets","]",FormKeys.OemCloseBrackets)},
            {226, new GamepadKeyboardKey("OemBackslash","\\",FormKeys.OemBackslash)},
            {222, new GamepadKeyboardKey("OemQuotes","'",FormKeys.OemQuotes)},
        };
        /// <summary>
        /// On-screen name for each mapped control. ToKeyMapString indexes this without a check, so
        /// every control placed in _keys needs an entry here or a KeyNotFoundException is thrown.
        /// GetGamepadKey returns an empty string for an unknown code instead.
        /// </summary>
        public static readonly Dictionary<string, string> GN = new Dictionary<string, string>
        {
            {BTN_X,"X"},
            {BTN_Y,"Y"},
            {BTN_A,"A"},
            {BTN_B,"B"},
            {FUN_START,"start"},
            {FUN_SELECT,"select"},
            {BTN_UP,"↑"},
            {BTN_LEFT,"←"},
            {BTN_DOWN,"↓"},
            {BTN_RIGHT,"→"},
        };
        /// <summary>
        /// Ends in a backslash, so Path.GetDirectoryName(Local) gives the solrofen folder itself,
        /// which the constructor and InitConfig test for and create.
        /// </summary>
        public static readonly string Local = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile) + "\\AppData\\Local\\solrofen\\";

        /// <summary>
        /// Update compares its caller-supplied code with the Guid string form of this value; the
        /// class never assigns it.
        /// </summary>
        public Guid UpdateKey { get; set; }

        /// <summary>
        /// Settings file for this player, set only by the player constructor and used by Save and
        /// Load.
        /// </summary>
        private string _path;
        /// <summary>
        /// Chooses which default layout ResetKeyMaps applies.
        /// </summary>
        protected GAMEPAD_PLAYER _player;

        public Dictionary<string, GamepadKeyboardKey>.KeyCollection Keys => _keys.Keys;
        private Dictionary<string, GamepadKeyboardKey> _keys = new Dictionary<string, GamepadKeyboardKey>();

        private GAMEPAD_TYPE _gamepadtype;

        /// <summary>
        /// Builds the settings path from the player enum's name, so _GAMEPAD1 gives Local +
        /// "_GAMEPAD1.json". If the file exists, its values are loaded over fresh defaults.
        /// Otherwise the defaults are written straight away, so later runs take the Load branch.
        /// </summary>
        public GamepadConfig(GAMEPAD_PLAYER player= GAMEPAD_PLAYER._GAMEPAD1, GAMEPAD_TYPE gamepadtype=  GAMEPAD_TYPE._0STICK_4KEY_LR)
        {
            _player = player;
            _gamepadtype = gamepadtype;

            _path = Local + _player.ToString() + ".json";

            if (Directory.Exists(Path.GetDirectoryName(Local)) && File.Exists(_path))
            {
                Load();
            }
            else
            {
                InitConfig();
                Save();
            }
        }

        /// <summary>
        /// Builds only the control set and the default layout, with no path and no file access;
        /// GetFullDefines uses it just to list the control codes.
        /// </summary>
        public GamepadConfig(GAMEPAD_TYPE gamepadtype)
        {
            _gamepadtype = gamepadtype;
            ResetKeyMaps(_gamepadtype);
        }

        /// <summary>
        /// Adds the ten controls with no key, then applies the player's default layout.
        /// Dictionary.Add throws on a duplicate, so a second call on the same instance fails.
        /// </summary>
        protected virtual void ResetKeyMaps(GAMEPAD_TYPE _type = GAMEPAD_TYPE._FULL)
        {
            _keys.Add(BTN_LEFT, null);
            _keys.Add(BTN_RIGHT, null);
            _keys.Add(BTN_UP, null);
            _keys.Add(BTN_DOWN, null);

            _keys.Add(FUN_START, null);
            _keys.Add(FUN_SELECT, null);

            _keys.Add(BTN_X, null);
            _keys.Add(BTN_Y, null);
            _keys.Add(BTN_A, null);
            _keys.Add(BTN_B, null);

            // ResetDefaultGamepad2 fills nothing here, so player 2 and any other player start with
            // null entries until Load or Update sets them.
            switch (_player)
            {
                case GAMEPAD_PLAYER._GAMEPAD1:
                    ResetDefaultGamepad1();
                    break;
                case GAMEPAD_PLAYER._GAMEPAD2:
                    ResetDefaultGamepad2();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A failure to create the settings folder is swallowed, and the defaults are still built.
        /// </summary>
        public void InitConfig()
        {
            //build config directory
            if (!Directory.Exists(Path.GetDirectoryName(Local)))
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Local));
                }
                catch { }
            }

            ResetKeyMaps(_gamepadtype);
        }

        /// <summary>
        /// Read from the GK table, the defaults are X→Z, Y→X, A→C, B→V, start→Enter and
        /// select→Space, with ←, →, ↓ and ↑ on A, D, S and W.
        /// </summary>
        protected virtual void ResetDefaultGamepad1()
        {
            _keys[BTN_X] = GK[(int)FormKeys.Z];
            _keys[BTN_Y] = GK[(int)FormKeys.X];
            _keys[BTN_A] = GK[(int)FormKeys.C];
            _keys[BTN_B] = GK[(int)FormKeys.V];
            _keys[FUN_START] = GK[(int)FormKeys.Enter];
            _keys[FUN_SELECT] = GK[(int)FormKeys.Space];
            _keys[BTN_LEFT] = GK[(int)FormKeys.A];
            _keys[BTN_RIGHT] = GK[(int)FormKeys.D];
            _keys[BTN_DOWN] = GK[(int)FormKeys.S];
            _keys[BTN_UP] = GK[(int)FormKeys.W];
        }

        protected virtual void ResetDefaultGamepad2()
        {
        }

        /// <summary>
        /// Renders every non-null mapping as CODE#:#label#,#name#,#description#,#keycode#;#,
        /// writing "." when the description is empty. X mapped to FormKeys.Z ends in
        /// "#,#X#,#&lt;description or .&gt;#,#90#;#".
        /// </summary>
        public string ToKeyMapString()
        {
            string str = "";
            foreach (var key in _keys.Keys)
            {
                var gk = _keys[key];
                if (gk != null)
                {
                    str += key.ToUpper() + "#:#" + gk.Display + "#,#" + GN[key] + "#,#"
                        + (string.IsNullOrEmpty(gk.Desc) ? "." : gk.Desc) + "#,#" + ((int)gk.Key).ToString() + "#;#";
                }
            }

            return str;
        }

        /// <summary>
        /// Gives the same record for one control, without the trailing #;#. It returns an empty
        /// string when the code is not mapped or its key is null.
        /// </summary>
        public string ToKeyMapString(string key)
        {
            string str = "";

            if (_keys.ContainsKey(key))
            {
                var gk = _keys[key];
                if (gk != null)
                {
                    str += key.ToUpper() + "#:#" + gk.Display + "#,#" + GN[key] + "#,#"
                        + (string.IsNullOrEmpty(gk.Desc) ? "." : gk.Desc) + "#,#" + ((int)gk.Key).ToString();
                }
            }

            return str;
        }

        /// <summary>
        /// Emits an array literal with one ["code", "","",""] entry per control, each followed by a
        /// comma. Null mappings are included, because only the codes are read.
        /// </summary>
        public string ToDefineString()
        {
            string str = "[";
            foreach (var key in _keys.Keys)
            {
                str += "[\"" + key + "\", \"\",\"\",\"\"],";
            }
            return str + "]";
        }


        /// <summary>
        /// Writes each non-null mapping to _path as a field named by the control code and holding
        /// the key's integer value. A control with a non-empty description also gets a code+"1"
        /// field, such as B_X1. Null mappings are left out, so Load brings back the default for
        /// them.
        /// </summary>
        private void Save()
        {
            Utils.Entity en = new Utils.Entity();
            foreach (var k in _keys.Keys)
            {
                var gk = _keys[k];
                if (gk != null)
                {
                    en.Set(k, ((int)gk.Key).ToString());
                    if(!string.IsNullOrEmpty(gk.Desc))
                    {
                        en.Set(k+"1", gk.Desc);
                    }
                }
            }
            en.Save(_path);
        }

        /// <summary>
        /// Rebuilds the defaults first, then overlays each stored field that names a mapped
        /// control. Description fields such as B_X1 and private fields are skipped. A value that
        /// does not parse, or is not in GK, is dropped by the empty catch, and that control keeps
        /// its default, description included.
        /// </summary>
        private void Load()
        {
            var en = Utils.Entity.Read(_path, typeof(Utils.Entity));
            ResetKeyMaps(_gamepadtype);
            foreach (var key in en._entity.Keys)
            {
                if (en.IsPrivateField(key))
                {
                    continue;
                }
                if (_keys.ContainsKey(key))
                {
                    try
                    {
                        _keys[key] = GamepadKeyboardKey.Clone(GK[int.Parse(en.Get(key))]);
                        _keys[key].Desc = en.Get(key + "1");
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Lists all control codes through an instance with no file, so reading the defines never
        /// creates or rewrites a settings file.
        /// </summary>
        public static string GetFullDefines()
        {
            GamepadConfig gpcfg = new GamepadConfig(GAMEPAD_TYPE._FULL);
            return gpcfg.ToDefineString();
        }

        /// <summary>
        /// Lists every selectable key code, each followed by a comma, so a table holding only 65
        /// and 66 would give "[65,66,]".
        /// </summary>
        public static string GetKeyboardDefines()
        {
            string str = "[";
            foreach (var key in GK.Keys)
            {
                str += key.ToString() + ",";
            }
            return str + "]";
        }

        public GamepadKeyboardKey GetKeyboardKey(string key)
        {
            if(_keys.ContainsKey(key))
            {
                return _keys[key];
            }
            return null;
        }

        public string GetGamepadKey(string key)
        {
            if(GN.ContainsKey(key))
            {
                return GN[key];
            }
            return "";
        }

        /// <summary>
        /// Accepts a change only when code matches the string form of UpdateKey, the new key is
        /// non-null and the control is already mapped, so no new control code is ever added. A
        /// successful change saves the whole map at once. Any failed check returns false and
        /// changes nothing.
        /// </summary>
        public bool Update(string gamepad,GamepadKeyboardKey keyboard,string code)
        {
            if(UpdateKey.ToString() == code && keyboard != null)
            {
                if(_keys.ContainsKey(gamepad))
                {
                    _keys[gamepad] = keyboard;
                    Save();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Parses a decimal key code sent by a page and returns a Clone of its GK entry, or null
        /// when the code is not in the table. int.Parse throws on text that is not an in-range
        /// whole number.
        /// </summary>
        public static GamepadKeyboardKey GetGamepadKeybaordKey(string keyboard)
        {
            var k = int.Parse(keyboard);
            if(GK.ContainsKey(k))
            {
                return GamepadKeyboardKey.Clone(GK[k]);
            }
            return null;
        }
    }
}
