/*
 * Plugin image queue manager that passes its duration to ImageQueueManager and adds no behaviour
 * of its own.
 */
using DalmeTia.KennelKeeper.Binding;
using DalmeTia.KennelKeeper.Binding.Collections;
using DalmeTia.KennelKeeper.DataModel;
using System;
using System.Security.Cryptography;
using DalmeTia.KennelKeeper.BusinessLogic;

namespace DalmeTia.KennelKeeper.Templates.SimpleTemplate
{
    public class PluginImageQueueManager : ImageQueueManager
    {
        public PluginImageQueueManager(TimeSpan duration)
            : base(duration)
        {
        }
    }
}
