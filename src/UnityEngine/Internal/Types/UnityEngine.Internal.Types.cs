/*
 * Defines sealed factory classes derived from InstanceFactoryBase, each answering two creation
 * calls with an object of one fixed type. CreateInstance receives a UIntPtr, and
 * CreateInstanceAndInvokeDefaultConstructor also receives a long pointer. The factories that build
 * class instances pass the UIntPtr, and in most cases also the pointer, to a constructor of their
 * target type. The others return their type's default value and use neither argument. Many classes
 * declare only a parameterless constructor and take all their behavior from InstanceFactoryBase,
 * and no class here declares fields.
 */
using System;
using Vuforia;

namespace UnityEngine.Internal.Types
{
	public sealed class PlainInstanceCreator : InstanceFactoryBase
	{
		public PlainInstanceCreator()
			: base()
		{
		}

		public override object CreateInstance(UIntPtr argument0)
		{
			return new h(argument0);
		}

		public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
		{
			// Unlike ARControllerCreator, only the UIntPtr is passed on, so both creation methods
			// build an h through the same one-argument constructor.
			return new h(argument0);
		}
	}

	public sealed class DefaultStructCreator : InstanceFactoryBase
	{
		public DefaultStructCreator()
			: base()
		{
		}

        public override object CreateInstance(UIntPtr argument0)
        {
            // default(h.j) converted to object is null if h.j is a reference type, or a newly
            // boxed zero-filled value otherwise; argument0 has no effect on the result.
            return default(h.j);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
        {
            // Gives exactly the same result as CreateInstance, whatever the pointer holds.
            return default(h.j);
        }
    }

    /// <summary>
    /// No constructor is declared, so the C# default public parameterless constructor is used and
    /// implicitly calls base().
    /// </summary>
    public sealed class ARControllerCreator : InstanceFactoryBase
    {
        public override object CreateInstance(UIntPtr argument0)
        {
            return new ARController.c(argument0);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
        {
            // Both arguments go to the two-argument constructor of ARController.c, whereas
            // CreateInstance uses its one-argument constructor.
            return new ARController.c(argument0, argument1);
        }
    }

    /// <summary>
    /// Overrides nothing, so both creation methods behave exactly as InstanceFactoryBase defines
    /// them.
    /// </summary>
    public sealed class SimpleTypeCreator : InstanceFactoryBase
	{
		public SimpleTypeCreator()
			: base()
		{
		}
	}

	public sealed class ProjectionMatrixDataCreator : InstanceFactoryBase
	{
		public ProjectionMatrixDataCreator()
			: base()
		{
		}

        public override object CreateInstance(UIntPtr argument0)
        {
            // Yields the default ProjectionMatrixData as an object, without reading argument0.
            return default(BackgroundPlaneBehaviour.ProjectionMatrixData);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
        {
            return default(BackgroundPlaneBehaviour.ProjectionMatrixData);
        }
    }

	/// <summary>
	/// Like SimpleTypeCreator, this adds only a constructor to InstanceFactoryBase.
	/// </summary>
	public sealed class UtilityTypeCreator : InstanceFactoryBase
	{
		public UtilityTypeCreator()
			: base()
		{
		}
	}

	public sealed class ViewTypeCreator : InstanceFactoryBase
	{
		public ViewTypeCreator()
			: base()
		{
		}
	}

	public sealed class GenericTypeCreator : InstanceFactoryBase
	{
		public GenericTypeCreator()
			: base()
		{
		}
	}

	public sealed class CameraFieldCreator : InstanceFactoryBase
	{
		public CameraFieldCreator()
			: base()
		{
		}

        public override object CreateInstance(UIntPtr argument0)
        {
            // The default CameraField is returned by both overrides, so callers cannot distinguish
            // the two creation paths.
            return default(CameraDevice.CameraField);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
        {
            return default(CameraDevice.CameraField);
        }
    }

	public sealed class EmptyInstanceCreator : InstanceFactoryBase
    {
        public EmptyInstanceCreator()
            : base()
        {
        }
    }

	public sealed class CameraFieldDataCreator : InstanceFactoryBase
	{
		public CameraFieldDataCreator()
			: base()
		{
		}

        public override object CreateInstance(UIntPtr argument0)
        {
            // The default CameraFieldData, boxed if it is a value type, is returned without
            // reading argument0.
            return default(CameraDevice.CameraFieldData);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
        {
            return default(CameraDevice.CameraFieldData);
        }
    }

	public sealed class PlainTypeCreator : InstanceFactoryBase
	{
		public PlainTypeCreator()
			: base()
		{
		}
	}

	public sealed class Int64RangeCreator : InstanceFactoryBase
	{
		public Int64RangeCreator()
			: base()
		{
		}

        public override object CreateInstance(UIntPtr argument0)
        {
            // Returns the default Int64Range; neither argument influences the value.
            return default(CameraDevice.Int64Range);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
        {
            return default(CameraDevice.Int64Range);
        }
    }

	public sealed class VideoModeDataCreator : InstanceFactoryBase
	{
		public VideoModeDataCreator()
			: base()
		{
		}

		public override object CreateInstance(UIntPtr argument0)
		{
			// Returns the default VideoModeData, identical to what the other override produces.
			return default(CameraDevice.VideoModeData);
		}

		public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
		{
			return default(CameraDevice.VideoModeData);
		}
	}

	public sealed class HandleTypeCreator : InstanceFactoryBase
	{
		public HandleTypeCreator()
			: base()
		{
		}
	}

	public sealed class ProxyTypeCreator : InstanceFactoryBase
	{
		public ProxyTypeCreator()
			: base()
		{
		}
	}

	public sealed class StubTypeCreator : InstanceFactoryBase
	{
		public StubTypeCreator()
			: base()
		{
		}
	}

	public sealed class MarkerTypeCreator : InstanceFactoryBase
	{
		public MarkerTypeCreator()
			: base()
		{
		}
	}

	/// <summary>
	/// Like the other constructor-only creators, this relies entirely on InstanceFactoryBase.
	/// </summary>
	public sealed class SentinelTypeCreator : InstanceFactoryBase
	{
		public SentinelTypeCreator()
			: base()
		{
		}

	}

	public sealed class EyeDataCreator : InstanceFactoryBase
    {
        public EyeDataCreator()
            : base()
        {
        }

        public override object CreateInstance(UIntPtr argument0)
        {
            // Returns the default EyeData as an object; the UIntPtr is ignored.
            return default(DedicatedEyewearCameraConfiguration.EyeData);
        }

        public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
        {
            return default(DedicatedEyewearCameraConfiguration.EyeData);
        }
    }

	/// <summary>
	/// Relies on the C# default constructor and picks the one- or two-argument constructor of its
	/// target, depending on which creation method is called.
	/// </summary>
	public sealed class InitializationErrorHandlerCreator : InstanceFactoryBase
	{
		public override object CreateInstance(UIntPtr argument0)
		{
			return new DefaultInitializationErrorHandlerInternal(argument0);
		}

		public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
		{
			// The pointer reaches the target constructor here, unlike PlainInstanceCreator, which
			// drops it.
			return new DefaultInitializationErrorHandlerInternal(argument0, argument1);
		}
	}

	public sealed class InitializationErrorPlaceholderCreator : InstanceFactoryBase
	{
		public override object CreateInstance(UIntPtr argument0)
		{
			// The placeholder type is built from the UIntPtr alone on this path.
			return new DefaultInitializationErrorHandlerPlaceHolder(argument0);
		}

		public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
		{
			return new DefaultInitializationErrorHandlerPlaceHolder(argument0, argument1);
		}
	}

	public sealed class SmartTerrainEventPlaceholderCreator : InstanceFactoryBase
	{
		public override object CreateInstance(UIntPtr argument0)
		{
			// Mirrors the other placeholder creators: the UIntPtr is used here, and both arguments
			// in the second override.
			return new DefaultSmartTerrainEventHandlerPlaceHolder(argument0);
		}

		public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
		{
			return new DefaultSmartTerrainEventHandlerPlaceHolder(argument0, argument1);
		}
	}

	public sealed class TrackableBehaviourPlaceholderCreator : InstanceFactoryBase
	{
		public override object CreateInstance(UIntPtr argument0)
		{
			// The UIntPtr alone goes to the one-argument placeholder constructor.
			return new DefaultTrackableBehaviourPlaceholder(argument0);
		}

		public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
		{
			return new DefaultTrackableBehaviourPlaceholder(argument0, argument1);
		}
	}

	public sealed class RegistryTypeCreator : InstanceFactoryBase
	{
		public RegistryTypeCreator()
			: base()
		{
		}
	}

	public sealed class CacheTypeCreator : InstanceFactoryBase
	{
		public CacheTypeCreator()
			: base()
		{
		}
	}

	public sealed class BufferTypeCreator : InstanceFactoryBase
	{
		public BufferTypeCreator()
			: base()
		{
		}
	}

	/// <summary>
	/// Adds no overrides, so creation falls through to InstanceFactoryBase.
	/// </summary>
	public sealed class QueueTypeCreator : InstanceFactoryBase
	{
		public QueueTypeCreator()
			: base()
		{
		}
	}
}
