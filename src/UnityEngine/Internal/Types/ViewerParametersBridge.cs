/*
 * Gives read access to an IViewerParameters object found by its handle. Each method resolves the
 * handle, casts it to IViewerParameters, calls one getter and returns a new handle made from the
 * result after it is cast to object, so value-type results reach the caller boxed rather than as
 * raw bits. Only GetDistortionCoefficient reads an argument; the other getters ignore args.
 */
using System.Runtime.CompilerServices;
using System.Security;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.Internal.Types;
using WinRTBridge;

namespace UnityEngine.Internal.Types
{
	public sealed class ViewerParametersBridge : InstanceFactoryBase
	{
		public static unsafe long InvokeContainsMagnet(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).ContainsMagnet());
		}

		/// <summary>
		/// Whatever type GetButtonType returns, it is cast to object first, so an enum or other
		/// value type is boxed before a handle is made for it.
		/// </summary>
		public static unsafe long InvokeGetButtonType(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).GetButtonType());
		}

		/// <summary>
		/// The coefficient index is the int in the first four bytes of args[0]. The bridge does not
		/// compare it with GetNumDistortionCoefficients, so handling an out-of-range index is left
		/// to the implementation. Example: a slot holding 1 asks for coefficient 1.
		/// </summary>
		public static unsafe long InvokeGetDistortionCoefficient(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).GetDistortionCoefficient(*(int*)args));
		}

		public static unsafe long InvokeGetFieldOfView(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).GetFieldOfView());
		}

		public static unsafe long InvokeGetInterLensDistance(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).GetInterLensDistance());
		}

		public static unsafe long InvokeGetLensCentreToTrayDistance(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).GetLensCentreToTrayDistance());
		}

		public static unsafe long InvokeGetManufacturer(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).GetManufacturer());
		}

		public static unsafe long InvokeGetName(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).GetName());
		}

		public static unsafe long InvokeGetNumDistortionCoefficients(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).GetNumDistortionCoefficients());
		}

		public static unsafe long InvokeGetScreenToLensDistance(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).GetScreenToLensDistance());
		}

		public static unsafe long InvokeGetTrayAlignment(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).GetTrayAlignment());
		}

		/// <summary>
		/// Like the other getters, this ignores args; a null result is still passed to
		/// ObjectToGCHandle, and the handle that call yields depends on that method.
		/// </summary>
		public static unsafe long InvokeGetVersion(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IViewerParameters)(object)GCHandledObjects.GCHandleToObject(instance)).GetVersion());
		}
	}
}
