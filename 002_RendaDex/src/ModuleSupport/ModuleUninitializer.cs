/*
 * Keeps one process-wide stack of EventHandler callbacks and runs them when the current AppDomain
 * unloads or the process exits. The static constructor creates the shared lock object and the
 * single instance, and that instance's constructor subscribes SingletonDomainUnload to both
 * events. AddHandler pushes callbacks under the lock, and SingletonDomainUnload takes the same
 * lock and invokes them in stack order, so the most recently added handler runs first.
 */
using System;

namespace ModuleSupport
{
	internal class ModuleUninitializer : System.Collections.Stack
	{
		[System.Security.SecuritySafeCritical]
		[System.Diagnostics.DebuggerNonUserCode]
		internal void AddHandler(EventHandler handler)
		{
			bool lockTaken = false;
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
				// lockTaken turns true only once the monitor is actually held, so the finally
				// block exits the lock only when this call acquired it.
				System.Threading.Monitor.Enter(@lock, ref lockTaken);
				System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
				Push(handler);
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(@lock);
				}
			}
		}

		[System.Security.SecurityCritical]
		static ModuleUninitializer()
		{
			@lock = new object();
			_ModuleUninitializer = new ModuleUninitializer();
		}

		static object @lock;

		internal static ModuleUninitializer _ModuleUninitializer;

		[System.Security.SecuritySafeCritical]
		private ModuleUninitializer()
		{
			EventHandler eventHandler = SingletonDomainUnload;
			AppDomain.CurrentDomain.DomainUnload += eventHandler;
			AppDomain.CurrentDomain.ProcessExit += eventHandler;
		}

		[System.Security.SecurityCritical]
		[System.Runtime.ConstrainedExecution.PrePrepareMethod]
		private void SingletonDomainUnload(object source, EventArgs arguments)
		{
			bool lockTaken = false;
			System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
				System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
				System.Threading.Monitor.Enter(@lock, ref lockTaken);
				System.Collections.IEnumerator iter = GetEnumerator();
				try
				{
					// If a handler throws, the loop stops, the handlers below it on the stack are
					// not called, and the exception propagates after the lock is released.
					while (iter.MoveNext())
					{
						((EventHandler)iter.Current).Invoke(source, arguments);
					}
				}
				finally
				{
					IDisposable disposeIter = iter as IDisposable;
					if (disposeIter != null)
					{
						disposeIter.Dispose();
					}
				}
			}
			finally
			{
				if (lockTaken)
				{
					System.Threading.Monitor.Exit(@lock);
				}
			}
		}
	}
}
