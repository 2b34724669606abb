/*
 * Routes user-defined target events to an IUserDefinedTargetEventHandler found by its handle; each
 * method returns -1.
 */
using System.Runtime.CompilerServices;
using System.Security;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.Internal.Types;
using WinRTBridge;

namespace UnityEngine.Internal.Types
{
	public sealed class UserDefinedTargetEventHandlerBridge : InstanceFactoryBase
	{
		/// <summary>
		/// The frame quality arrives as the int in the first four bytes of args[0]; the cast to the
		/// enum does no range check, so a value outside its defined members reaches the handler as
		/// is.
		/// </summary>
		public static unsafe long InvokeOnFrameQualityChanged(long instance, long* args)
		{
			((Vuforia.IUserDefinedTargetEventHandler)(object)GCHandledObjects.GCHandleToObject(instance)).OnFrameQualityChanged((Vuforia.ImageTargetBuilder.FrameQuality)(*(int*)args));
			return -1L;
		}

		public static unsafe long InvokeOnInitialized(long instance, long* args)
		{
			((Vuforia.IUserDefinedTargetEventHandler)(object)GCHandledObjects.GCHandleToObject(instance)).OnInitialized();
			return -1L;
		}

		/// <summary>
		/// args[0] is a handle that is resolved and cast to TrackableSource.
		/// </summary>
		public static unsafe long InvokeOnNewTrackableSource(long instance, long* args)
		{
			((Vuforia.IUserDefinedTargetEventHandler)(object)GCHandledObjects.GCHandleToObject(instance)).OnNewTrackableSource((Vuforia.TrackableSource)(object)GCHandledObjects.GCHandleToObject(args[0]));
			return -1L;
		}
	}
}
