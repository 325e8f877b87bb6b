/*
 * Marks controls that expose the BindableControlSettings they are bound to.
 */
namespace DalmeTia.KennelKeeper.Binding.Controls
{
    public interface IBindableControl
    {
        BindableControlSettings BindableControlSettings { get; }
    }
}
