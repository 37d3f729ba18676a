/*
 * Declares an empty class MUnit in the UMods namespace.
 */
namespace UMods
{
    class MUnit
    {
    }
}
