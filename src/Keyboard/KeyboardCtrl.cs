/*
 * Presses and releases PC keys for the gamepad. A "kd:" head sends the key's KeyDown records and a
 * "ku:" head its KeyUp records, as Keyboards.Refresh built them, through SendInput. Keys that Map
 * does not hold, and other heads, send nothing.
 */
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Solrofen.Utils;

namespace Solrofen.Keyboard
{
    public class KeyboardCtrl
    {
        private const string ON_KEYDOWN = "kd:";
        private const string ON_KEYUP = "ku:";

        [DllImport("user32.dll")]
        static extern uint SendInput(uint nInputs, Keyboards.Input[] pInputs, int cbSize);

        public static void OnKBEvnet(string head, Keys key, ClientPoint cp)
        {
            Keyboards.PKey pk;
            if (!Keyboards.Map.TryGetValue(key, out pk) || pk == null)
            {
                return;
            }

            Keyboards.Input[] inputs = head == ON_KEYDOWN ? pk.KeyDown : head == ON_KEYUP ? pk.KeyUp : null;
            if (inputs != null)
            {
                SendInput((uint)inputs.Length, inputs, Marshal.SizeOf(typeof(Keyboards.Input)));
            }
        }
    }
}
