/*
 * WinMenu adds only two constructors with empty bodies to its base class Menu, one taking an int.
 */
using Solrofen.Utils.languages;

using System.Runtime.Serialization.Json;

namespace Solrofen.Utils.Menus
{
    public class WinMenu : Menu
    {
        public WinMenu(int empty)
        {
        }

        public WinMenu(ClientPoint client = null)
        {
        }
    }
}
