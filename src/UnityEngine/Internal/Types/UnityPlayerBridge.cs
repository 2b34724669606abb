/*
 * Drives an IUnityPlayer object from outside managed code: each entry point resolves the instance
 * handle, casts it to IUnityPlayer and calls one setup or lifecycle member. Only InitializeVuforia
 * reads an argument and returns a value; the other methods ignore args and return -1. Nothing here
 * enforces an order between the calls, so any sequence the player needs is up to the caller.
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
	public sealed class UnityPlayerBridge : InstanceFactoryBase
	{
		public static unsafe long InvokeInitializePlatform(long instance, long* args)
		{
			((Vuforia.IUnityPlayer)(object)GCHandledObjects.GCHandleToObject(instance)).InitializePlatform();
			return -1L;
		}

		/// <summary>
		/// args[0] points to a null-terminated UTF-16 string; PtrToStringUni turns a zero pointer
		/// into null, which is passed on unchanged. The result is boxed and returned as a new
		/// handle.
		/// </summary>
		public static unsafe long InvokeInitializeVuforia(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IUnityPlayer)(object)GCHandledObjects.GCHandleToObject(instance)).InitializeVuforia(Marshal.PtrToStringUni((IntPtr)args[0])));
		}

		public static unsafe long InvokeLoadNativeLibraries(long instance, long* args)
		{
			((Vuforia.IUnityPlayer)(object)GCHandledObjects.GCHandleToObject(instance)).LoadNativeLibraries();
			return -1L;
		}

		public static unsafe long InvokeOnDestroy(long instance, long* args)
		{
			((Vuforia.IUnityPlayer)(object)GCHandledObjects.GCHandleToObject(instance)).OnDestroy();
			return -1L;
		}

		public static unsafe long InvokeOnPause(long instance, long* args)
		{
			((Vuforia.IUnityPlayer)(object)GCHandledObjects.GCHandleToObject(instance)).OnPause();
			return -1L;
		}

		public static unsafe long InvokeOnResume(long instance, long* args)
		{
			((Vuforia.IUnityPlayer)(object)GCHandledObjects.GCHandleToObject(instance)).OnResume();
			return -1L;
		}

		public static unsafe long InvokeStartScene(long instance, long* args)
		{
			((Vuforia.IUnityPlayer)(object)GCHandledObjects.GCHandleToObject(instance)).StartScene();
			return -1L;
		}

		public static unsafe long InvokeUpdate(long instance, long* args)
		{
			((Vuforia.IUnityPlayer)(object)GCHandledObjects.GCHandleToObject(instance)).Update();
			return -1L;
		}
	}
}
