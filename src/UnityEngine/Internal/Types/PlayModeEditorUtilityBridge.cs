/*
 * Exposes IPlayModeEditorUtility calls as static entry points that take an instance handle and a
 * pointer to a block of 64-bit argument slots. Each method turns the handle back into its object
 * with GCHandledObjects.GCHandleToObject, casts it to the interface, reads any arguments from the
 * slots and calls one member. A result is boxed and handed back as a new handle from
 * ObjectToGCHandle; methods with no result return -1.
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
	public sealed class PlayModeEditorUtilityBridge : InstanceFactoryBase
	{
		/// <summary>
		/// args[0], args[1] and args[2] each hold a pointer to a null-terminated UTF-16 string, and
		/// the strings are passed to DisplayDialog in that order.
		/// </summary>
		public static unsafe long InvokeDisplayDialog(long instance, long* args)
		{
			((Vuforia.IPlayModeEditorUtility)(object)GCHandledObjects.GCHandleToObject(instance)).DisplayDialog(Marshal.PtrToStringUni((IntPtr)args[0]), Marshal.PtrToStringUni((IntPtr)args[1]), Marshal.PtrToStringUni((IntPtr)args[2]));
			return -1L;
		}

		public static unsafe long InvokeIsVuforiaEnabledInPlayerSettings(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IPlayModeEditorUtility)(object)GCHandledObjects.GCHandleToObject(instance)).IsVuforiaEnabledInPlayerSettings());
		}

		public static unsafe long InvokeLoadAndParseWebcamProfiles(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IPlayModeEditorUtility)(object)GCHandledObjects.GCHandleToObject(instance)).LoadAndParseWebcamProfiles());
		}

		public static unsafe long InvokeRestartPlayMode(long instance, long* args)
		{
			((Vuforia.IPlayModeEditorUtility)(object)GCHandledObjects.GCHandleToObject(instance)).RestartPlayMode();
			return -1L;
		}

		public static unsafe long InvokeShowErrorInMouseOverWindow(long instance, long* args)
		{
			((Vuforia.IPlayModeEditorUtility)(object)GCHandledObjects.GCHandleToObject(instance)).ShowErrorInMouseOverWindow(Marshal.PtrToStringUni((IntPtr)args[0]));
			return -1L;
		}
	}
}
