/*
 * Forwards virtual button presses and releases to an IVirtualButtonEventHandler found by its
 * handle; both methods return -1.
 */
using System.Runtime.CompilerServices;
using System.Security;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.Internal.Types;
using WinRTBridge;

namespace UnityEngine.Internal.Types
{
	public sealed class VirtualButtonEventHandlerBridge : InstanceFactoryBase
	{
		/// <summary>
		/// args[0] is a handle that is resolved and cast to VirtualButtonBehaviour; a handle to an
		/// object of another type makes the cast throw before the handler runs.
		/// </summary>
		public static unsafe long InvokeOnButtonPressed(long instance, long* args)
		{
			((Vuforia.IVirtualButtonEventHandler)(object)GCHandledObjects.GCHandleToObject(instance)).OnButtonPressed((Vuforia.VirtualButtonBehaviour)(object)GCHandledObjects.GCHandleToObject(args[0]));
			return -1L;
		}

		public static unsafe long InvokeOnButtonReleased(long instance, long* args)
		{
			((Vuforia.IVirtualButtonEventHandler)(object)GCHandledObjects.GCHandleToObject(instance)).OnButtonReleased((Vuforia.VirtualButtonBehaviour)(object)GCHandledObjects.GCHandleToObject(args[0]));
			return -1L;
		}
	}
}
