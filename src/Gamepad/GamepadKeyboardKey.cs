/*
 * Holds one keyboard key choice: a name, a display text and the Windows Forms Keys value, plus
 * Desc and Game text. Clone copies only the first three.
 */
using System.Windows.Forms;

namespace Solrofen.Gamepad
{
    public class GamepadKeyboardKey
    {
        public string Name;
        public string Display;
        public Keys Key;
        public string Desc { get; set; }
        public string Game { get; set; }

        public GamepadKeyboardKey(string name, string display, Keys key)
        {
            this.Name = name;
            this.Display = display;
            this.Key = key;
        }

        public static GamepadKeyboardKey Clone(GamepadKeyboardKey gk)
        {
            return new GamepadKeyboardKey(gk.Name, gk.Display, gk.Key);
        }
    }
}
