/*
 * Callback that turns an enum member's name into another string.
 */
namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public delegate string FormatEnumName(string name);
}
