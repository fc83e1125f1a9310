/*
 * Runs registered cleanup handlers when the application domain unloads or the process exits. A
 * single static instance, which is itself a Stack, collects handlers through AddHandler. On
 * construction it subscribes to both events, and on either event it invokes every pushed handler
 * under a shared lock.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace PELTARIA.Update_Manager
{
    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// Guards both pushing and running, so no handler is added while the stack is being
        /// enumerated.
        /// </summary>
        private static object @lock = new object();
        internal static readonly ModuleUninitializer _ModuleUninitializer;

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            var lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                // lockTaken stays false if Enter fails, so the finally block exits only a monitor
                // that was actually entered.
                Monitor.Enter(@lock, ref lockTaken);
                // Prepares the delegate ahead of time so it can run in the constrained region at
                // shutdown.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer() : base()
        {
            EventHandler value = SingletonDomainUnload;
            AppDomain.CurrentDomain.DomainUnload += value;
            AppDomain.CurrentDomain.ProcessExit += value;
        }

        [PrePrepareMethod()]
        [SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments)
        {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(@lock, ref lockTaken);
                // Stack enumeration goes newest first, so handlers run in reverse order of
                // registration.
                foreach (EventHandler handler in this)
                {
                    handler(source, arguments);
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(@lock);
                }
            }
        }
    }
}
