using System;

namespace DalmeTia.KennelKeeper.Binding
{
    /// <summary>
    /// BindingUtilities wraps common framework idioms of comparing two values together.
    /// </summary>
    public static class BindingUtilities
    {
        /// <summary>
        /// Compares two objects bound to instances of IBindableField, some of which may be null.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static int Compare<T>(IBindableField<T> x, IBindableField<T> y) where T : IComparable
        {
            // Both fields must be non-null; only their values may be null. Two null values compare
            // equal, and a null x sorts before a non-null y.
            if (x.Value == null)
            {
                if (y.Value == null)
                {
                   return 0;
                }
                else
                {
                    return -1;
                }
            }
            // With x non-null, x's CompareTo decides, including when only y's value is null.
            return x.Value.CompareTo(y.Value);
        }
    }
}
