/*
 * Treats null, empty and whitespace-only strings as blank.
 */
namespace DalmeTia.KennelKeeper.Binding
{
    public static class StringUtility
    {
        public static bool StringIsBlank(string value)
        {
            return string.IsNullOrEmpty(value) || value.Trim() == string.Empty;
        }
    }
}
