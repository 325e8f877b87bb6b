using System;

namespace DalmeTia.KennelKeeper.Binding
{
    /// <summary>
    /// Decides which values a filtered collection shows. Subclasses raise Changed through
    /// OnChanged whenever a filter setting changes, so the collection re-runs the filter.
    /// </summary>
    public abstract class FilterSettings<T> : IChangeNotification
    {
        public event EventHandler<EventArgs> Changed;

        protected FilterSettings()
        {
        }

        public abstract bool ValueMatchesFilter(T value);

        protected void OnChanged()
        {
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }
    }
}
