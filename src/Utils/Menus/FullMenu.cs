/*
 * FullMenu adds only two empty-bodied constructors to Menu, one taking an int.
 */
using Solrofen.Utils.languages;

namespace Solrofen.Utils.Menus
{
    public class FullMenu : Menu
    {
        public FullMenu(int empty)
        {
        }

        public FullMenu(ClientPoint client = null)
        {
        }
    }
}
