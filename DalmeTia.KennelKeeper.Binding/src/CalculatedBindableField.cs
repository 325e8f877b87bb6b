/*
 * Keeps a value derived by a delegate from other change-notifying objects. The delegate runs once
 * during construction to seed the value, then again each time any dependency raises Changed. Each
 * result goes through the inherited Value setter, so events fire only when the computed value
 * differs. Dispose detaches from every dependency, after which the value stops updating.
 */
using System;
using System.Collections.Generic;

namespace DalmeTia.KennelKeeper.Binding
{
    public sealed class CalculatedBindableField<T> :
        BindableField <T>,
        IDisposable
    {
        private GetCalculatedBindableFieldValue<T> _getCalculatedBindableFieldValue;
        private List<IChangeNotification> _dependencies;
        private bool _disposed;

        /// <summary>
        /// Starts with the computed value and recomputes whenever a dependency raises Changed.
        /// </summary>
        public CalculatedBindableField(GetCalculatedBindableFieldValue<T> getCalculatedBindableFieldValue, params IChangeNotification[] dependencies)
            : base(getCalculatedBindableFieldValue())
        {
            _getCalculatedBindableFieldValue = getCalculatedBindableFieldValue;
            // The params array is copied, so Dispose detaches exactly the dependencies subscribed
            // here.
            _dependencies = new List<IChangeNotification>(dependencies);
            foreach (IChangeNotification changeNotification in _dependencies)
            {
                changeNotification.Changed += Dependency_Changed;
            }
        }

        private void Dependency_Changed(object sender, EventArgs e)
        {
            Value = _getCalculatedBindableFieldValue();
        }

        #region IDisposable Members

        public void Dispose()
        {
            if (!_disposed)
            {
                foreach (IChangeNotification changeNotification in _dependencies)
                {
                    changeNotification.Changed -= Dependency_Changed;
                }

                _disposed = true;
            }
        }

        #endregion
    }
}
