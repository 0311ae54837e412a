/*
 * Declares an empty internal class with no members, text or lookup entry.
 */
namespace Solrofen.Utils.languages
{
    class MNU_ITEM_DEFINE
    {
    }
}
