/*
 * Process-wide singleton stack of EventHandler callbacks that run when the application domain
 * unloads or the process exits. The static constructor creates the lock and then the single
 * instance, whose constructor attaches SingletonDomainUnload to both events. AddHandler pushes
 * callbacks under the lock. SingletonDomainUnload invokes them under the same lock, newest first,
 * because a Stack enumerates from the top.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace ModuleSupport {
    internal class ModuleUninitializer : Stack {
        private static object @lock;
        internal static ModuleUninitializer _ModuleUninitializer;
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler) {
            // lockTaken records whether Monitor.Enter succeeded, so the finally block releases the
            // lock only when it was acquired.
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                // Prepares the delegate ahead of time so it can run inside a constrained execution
                // region at unload.
                RuntimeHelpers.PrepareDelegate(handler);
                this.Push(handler);
            } finally {
                if (lockTaken) {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }
        [SecurityCritical]
        static ModuleUninitializer() {
            // The lock is created before the instance, so it exists before any AddHandler call.
            ModuleUninitializer.@lock = new object();
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }
        [SecuritySafeCritical]
        private ModuleUninitializer() {
            EventHandler handler = new EventHandler(SingletonDomainUnload);
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }
        /// <summary>
        /// Handlers must not call AddHandler. Monitor is re-entrant on the same thread, so the push
        /// would succeed, and the Stack enumerator would then throw on its next MoveNext.
        /// </summary>
        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(
                    object source,
                    EventArgs arguments) {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                IEnumerator enumerator = this.GetEnumerator();
                try {
                    while (enumerator.MoveNext()) {
                        EventHandler current = (EventHandler)enumerator.Current;
                        // Each handler receives the sender and arguments of the event that started
                        // the unload.
                        current(source, arguments);
                    }
                } finally {
                    IDisposable disposable = enumerator as IDisposable;
                    if (disposable != null) {
                        disposable.Dispose();
                    }
                }
            } finally {
                if (lockTaken) {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }
    }
}
