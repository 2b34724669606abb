/*
 * Adds no members of its own; every behaviour it has comes from InstanceFactoryBase.
 */
using System.Runtime.CompilerServices;
using System.Security;
using UnityEngine;
using UnityEngine.Internal;
using UnityEngine.Internal.Types;

namespace UnityEngine.Internal.Types
{
	public sealed class PlaceholderBridge : InstanceFactoryBase
	{
	}
}
