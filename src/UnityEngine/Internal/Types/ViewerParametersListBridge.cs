/*
 * Exposes lookup, counting and filtering on an IViewerParametersList found by its handle. The
 * lookup and count methods box their results and return new handles, and SetSDKFilter returns -1.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.Internal.Types;
using WinRTBridge;

namespace UnityEngine.Internal.Types
{
	public sealed class ViewerParametersListBridge : InstanceFactoryBase
	{
		/// <summary>
		/// The index is the int in the first four bytes of args[0] and is passed to Get without any
		/// bounds check here.
		/// </summary>
		public static unsafe long InvokeGetViewerByIndex(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParametersList)(object)GCHandledObjects.GCHandleToObject(instance)).Get(*(int*)args));
		}

		/// <summary>
		/// args[0] and args[1] each point to a null-terminated UTF-16 string, passed as the first
		/// and second arguments of the two-string Get overload.
		/// </summary>
		public static unsafe long InvokeGetViewerByName(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParametersList)(object)GCHandledObjects.GCHandleToObject(instance)).Get(Marshal.PtrToStringUni((IntPtr)args[0]), Marshal.PtrToStringUni((IntPtr)args[1])));
		}

		public static unsafe long InvokeGetAllViewers(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParametersList)(object)GCHandledObjects.GCHandleToObject(instance)).GetAllViewers());
		}

		public static unsafe long InvokeSetSDKFilter(long instance, long* args)
		{
			((Vuforia.IViewerParametersList)(object)GCHandledObjects.GCHandleToObject(instance)).SetSDKFilter(Marshal.PtrToStringUni((IntPtr)args[0]));
			return -1L;
		}

		public static unsafe long InvokeSize(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParametersList)(object)GCHandledObjects.GCHandleToObject(instance)).Size());
		}
	}
}
