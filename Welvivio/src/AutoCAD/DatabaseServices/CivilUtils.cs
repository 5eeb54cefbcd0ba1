/*
 * Sealed class with only a private constructor, so outside code cannot instantiate it.
 */
using Welvivio.AutoCAD;

namespace Welvivio.AutoCAD.DatabaseServices
{
    public sealed class CivilUtils
    {
        private CivilUtils()
        {
        }
    }
}
