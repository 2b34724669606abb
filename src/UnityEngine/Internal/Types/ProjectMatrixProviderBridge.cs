/*
 * Reads the MainProjectionMatrix property of an IProjectMatrixProvider found by its handle,
 * ignores args, and returns a handle made from the boxed value.
 */
using System.Runtime.CompilerServices;
using System.Security;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.Internal.Types;
using WinRTBridge;

namespace UnityEngine.Internal.Types
{
	public sealed class ProjectMatrixProviderBridge : InstanceFactoryBase
	{
		public static unsafe long InvokeMainProjectionMatrix(long instance, long* args)
		{
			return GCHandledObjects.ObjectToGCHandle((object)((Vuforia.IProjectMatrixProvider)(object)GCHandledObjects.GCHandleToObject(instance)).MainProjectionMatrix);
		}
	}
}
