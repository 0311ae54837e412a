/*
 * Pool declares no fields or methods, so it carries no state or behaviour.
 */
using Solrofen.Utils.Types;

namespace Solrofen.Utils
{
    public class Pool
    {

    }
}
