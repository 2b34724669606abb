/*
 * Delivers text recognition events to an ITextRecoEventHandler found by its handle; each method
 * returns -1 because the handler produces no result.
 */
using System.Runtime.CompilerServices;
using System.Security;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.Internal.Types;
using WinRTBridge;

namespace UnityEngine.Internal.Types
{
	public sealed class TextRecoEventHandlerBridge : InstanceFactoryBase
	{
		public static unsafe long InvokeOnInitialized(long instance, long* args)
		{
			((Vuforia.ITextRecoEventHandler)(object)GCHandledObjects.GCHandleToObject(instance)).OnInitialized();
			return -1L;
		}

		/// <summary>
		/// args[0] is itself a handle, resolved to a WordResult; a handle to an object of another
		/// type makes the cast throw InvalidCastException before the handler runs.
		/// </summary>
		public static unsafe long InvokeOnWordDetected(long instance, long* args)
		{
			((Vuforia.ITextRecoEventHandler)(object)GCHandledObjects.GCHandleToObject(instance)).OnWordDetected((Vuforia.WordResult)(object)GCHandledObjects.GCHandleToObject(args[0]));
			return -1L;
		}

		/// <summary>
		/// As with OnWordDetected, args[0] is a handle, here resolved and cast to Word.
		/// </summary>
		public static unsafe long InvokeOnWordLost(long instance, long* args)
		{
			((Vuforia.ITextRecoEventHandler)(object)GCHandledObjects.GCHandleToObject(instance)).OnWordLost((Vuforia.Word)(object)GCHandledObjects.GCHandleToObject(args[0]));
			return -1L;
		}
	}
}
