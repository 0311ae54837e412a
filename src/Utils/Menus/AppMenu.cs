/*
 * AppMenu adds only two constructors with empty bodies to its base class Menu, one taking an int.
 */
using Solrofen.Utils.languages;

using System.Runtime.Serialization.Json;

namespace Solrofen.Utils.Menus
{
    public class AppMenu : Menu
    {
        public AppMenu(int empty)
        {
        }

        public AppMenu(ClientPoint client = null)
        {
        }
    }
}
