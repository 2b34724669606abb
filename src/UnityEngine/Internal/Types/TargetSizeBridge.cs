/*
 * Forwards two size queries to an ITargetSize object found by its handle. Neither method reads
 * args; each boxes its result and returns the handle created for that box.
 */
using System.Runtime.CompilerServices;
using System.Security;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.Internal.Types;
using WinRTBridge;

namespace UnityEngine.Internal.Types
{
	public sealed class TargetSizeBridge : InstanceFactoryBase
	{
		public static unsafe long InvokeGetLargestSizeComponent(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.ITargetSize)(object)GCHandledObjects.GCHandleToObject(instance)).GetLargestSizeComponent());
		}

		public static unsafe long InvokeGetSize(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.ITargetSize)(object)GCHandledObjects.GCHandleToObject(instance)).GetSize());
		}
	}
}
