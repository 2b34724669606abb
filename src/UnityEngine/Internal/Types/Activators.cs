/*
 * Wraps native pointers into managed Vuforia objects through per-type factories, and exports a
 * handle to a tracked object. Callers use CreateInstance for plain wrapping, or
 * CreateInstanceAndInvokeDefaultConstructor when an argument block is supplied. The reserved
 * activators only declare a constructor and add no behavior of their own.
 */
namespace UnityEngine.Internal.Types
{
    public sealed class WordManagerActivator : global::UnityEngine.Internal.InstanceFactoryBase
    {
        public override object CreateInstance( global::System.UIntPtr pointer )
        {
            return new global::Vuforia.WordManager( pointer );
        }
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor( global::System.UIntPtr pointer, long* args )
        {
            // Forwards the argument pointer, cast to Int64*, to the two-parameter WordManager
            // constructor.
            return new global::Vuforia.WordManager( pointer, (System.Int64*) args );
        }
    }
    public sealed class ReservedTypeActivator : global::UnityEngine.Internal.InstanceFactoryBase
    {
        public ReservedTypeActivator() : base()
        {
        }
    }
    public sealed class ReservedTypeActivatorTwo : global::UnityEngine.Internal.InstanceFactoryBase
    {
        public ReservedTypeActivatorTwo() : base()
        {
        }
    }
    public sealed class WordResultActivator : global::UnityEngine.Internal.InstanceFactoryBase
    {
        public override object CreateInstance( global::System.UIntPtr pointer )
        {
            return new global::Vuforia.WordResultImpl( pointer );
        }
        public override unsafe object CreateInstanceAndInvokeDefaultConstructor( global::System.UIntPtr pointer, long* args )
        {
            // Builds the result from the pointer alone, so args is not read here.
            return new global::Vuforia.WordResultImpl( pointer );
        }
    }
    public sealed class ReservedTypeActivatorThree : global::UnityEngine.Internal.InstanceFactoryBase
    {
        public ReservedTypeActivatorThree() : base()
        {
        }
    }
    public sealed class ReservedTypeActivatorFour : global::UnityEngine.Internal.InstanceFactoryBase
    {
        public ReservedTypeActivatorFour() : base()
        {
        }
    }
    public sealed class TrackableHandleExporter : global::UnityEngine.Internal.InstanceFactoryBase
    {
        /// <summary>
        /// Turns the handle into its WorldCenterTrackableBehaviour and returns the handle for that
        /// behaviour's Trackable; the cast throws InvalidCastException if the handle holds another
        /// type.
        /// </summary>
        public static unsafe long GetTrackableGCHandle( long instance, long* args )
        {
            return global::WinRTBridge.GCHandledObjects.ObjectToGCHandle( ((global::Vuforia.WorldCenterTrackableBehaviour)global::WinRTBridge.GCHandledObjects.GCHandleToObject( instance )).Trackable );
        }
    }
}
