/*
 * Callback that computes a bindable field's value of type T on demand.
 */
namespace DalmeTia.KennelKeeper.Binding
{
    public delegate T GetCalculatedBindableFieldValue<T>();
}
