/*
 * Forwards a trackable status change to an ITrackableEventHandler found by its handle and returns
 * -1.
 */
using System.Runtime.CompilerServices;
using System.Security;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.Internal.Types;
using WinRTBridge;

namespace UnityEngine.Internal.Types
{
	public sealed class TrackableEventHandlerBridge : InstanceFactoryBase
	{
		/// <summary>
		/// The two statuses sit in consecutive 8-byte slots; each is read as the int in the first
		/// four bytes of its slot and cast to the enum.
		/// </summary>
		public static unsafe long InvokeOnTrackableStateChanged(long instance, long* args)
		{
			((Vuforia.ITrackableEventHandler)(object)GCHandledObjects.GCHandleToObject(instance)).OnTrackableStateChanged((Vuforia.TrackableBehaviour.Status)(*(int*)args), (Vuforia.TrackableBehaviour.Status)(*(int*)(args + 1)));
			return -1L;
		}
	}
}
