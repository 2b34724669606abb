/*
 * Tells an IVideoBackgroundEventHandler, found by its handle, that the video background
 * configuration changed; args is not read and the method returns -1.
 */
using System.Runtime.CompilerServices;
using System.Security;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.Internal.Types;
using WinRTBridge;

namespace UnityEngine.Internal.Types
{
	public sealed class VideoBackgroundEventHandlerBridge : InstanceFactoryBase
	{
		public static unsafe long InvokeOnVideoBackgroundConfigChanged(long instance, long* args)
		{
			((Vuforia.IVideoBackgroundEventHandler)(object)GCHandledObjects.GCHandleToObject(instance)).OnVideoBackgroundConfigChanged();
			return -1L;
		}
	}
}
