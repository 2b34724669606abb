/*
 * Creates managed objects of Vuforia types on request, and lets outside code read and, in one
 * case, set members of such objects through GC handles. Most classes are factories that override
 * the two creation methods of InstanceFactoryBase. CreateInstance passes the UIntPtr argument to a
 * constructor. CreateInstanceAndInvokeDefaultConstructor either does the same or also forwards the
 * long pointer, and the three value factories ignore both arguments. The HandleAccessors classes
 * instead hold static methods that turn a long handle into an object through
 * WinRTBridge.GCHandledObjects, cast it, use one member, and return the result as a long from
 * ObjectToGCHandle. None of the classes declares a field, so they share no state and need no call
 * order among themselves.
 */
using System;

#pragma warning disable 467

namespace UnityEngine
{
    namespace Internal
    {
        namespace Types
        {
            /// <summary>
            /// Factory for SimpleTargetData that takes nothing from either argument. Both creation
            /// paths run the parameterless constructor, so each call yields a new instance no
            /// matter which pointer or argument block is passed in.
            /// </summary>
            public sealed class SimpleTargetDataValueFactory : InstanceFactoryBase
            {

                /// <summary>
                /// The body is empty. Because no other constructor is declared, this behaves like
                /// the one the language would supply, and the factory can be created with no
                /// arguments.
                /// </summary>
                public SimpleTargetDataValueFactory() {}
            
                /// <summary>
                /// argument0 is not read. The cast to object boxes the new value if
                /// SimpleTargetData is a value type, so the caller receives an object reference in
                /// either case.
                /// </summary>
                public override object CreateInstance(UIntPtr argument0)
                {
                    return (object) new Vuforia.SimpleTargetData();
                }

                /// <summary>
                /// This method takes the unsafe argument pointer but never dereferences argument1,
                /// so a null argument1 causes no error here.
                /// </summary>
                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return (object) new Vuforia.SimpleTargetData();
                }
            }


            /// <summary>
            /// Factory for SmartTerrainBuilder whose two paths differ. The plain path passes only
            /// argument0, while the default-constructor path also forwards argument1, so the
            /// constructor that runs depends on which entry point the caller uses.
            /// </summary>
            public sealed class SmartTerrainBuilderFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    // argument0 goes to the constructor unchanged; this method does not test it
                    // against UIntPtr.Zero.
                    return new Vuforia.SmartTerrainBuilder(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    // argument1 is forwarded without being read or checked here. How a null or
                    // short block is handled is up to the two-argument constructor.
                    return new Vuforia.SmartTerrainBuilder(argument0, argument1);
                }
            }


            /// <summary>
            /// Follows the same pattern as the SimpleTargetData factory.
            /// SmartTerrainInitializationInfo is built with its parameterless constructor on both
            /// paths, and neither argument affects the result.
            /// </summary>
            public sealed class SmartTerrainInitializationInfoValueFactory : InstanceFactoryBase
            {

                /// <summary>
                /// An empty parameterless constructor, matching the one in the other two value
                /// factories of this file.
                /// </summary>
                public SmartTerrainInitializationInfoValueFactory() {}
            
                /// <summary>
                /// argument0 is unused. The parameter is there because an override has to match the
                /// base method's signature.
                /// </summary>
                public override object CreateInstance(UIntPtr argument0)
                {
                    return (object) new Vuforia.SmartTerrainInitializationInfo();
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return (object) new Vuforia.SmartTerrainInitializationInfo();
                }
            }


            /// <summary>
            /// Static getters over a SmartTerrainTrackable reached by handle. Each method follows
            /// one pattern. GCHandleToObject resolves instance, the cast selects the type, one
            /// member is read or called, and ObjectToGCHandle turns the result into the returned
            /// long. The class adds no overrides, only these static members.
            /// </summary>
            public sealed class SmartTerrainTrackableHandleAccessors : InstanceFactoryBase
            {

                /// <summary>
                /// None of the getters in this class reads args, so the pointer a caller passes
                /// here has no effect on the result.
                /// </summary>
                public static unsafe long GetChildrenHandle(long instance, long* args)
                {
                    // If the handle resolves to an object that is not a SmartTerrainTrackable, the
                    // explicit cast throws InvalidCastException before Children is read, and
                    // ObjectToGCHandle is never reached.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.SmartTerrainTrackable) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Children);
                }

                public static unsafe long GetLocalPositionHandle(long instance, long* args)
                {
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.SmartTerrainTrackable) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).LocalPosition);
                }

                /// <summary>
                /// MeshRevision is read at the moment of the call, so the returned handle reflects
                /// its value then; a later change to the trackable is not seen through this handle
                /// unless the method is called again.
                /// </summary>
                public static unsafe long GetMeshRevisionHandle(long instance, long* args)
                {
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.SmartTerrainTrackable) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).MeshRevision);
                }

                public static unsafe long GetParentHandle(long instance, long* args)
                {
                    // Parent is passed to ObjectToGCHandle as read. If the property yields null,
                    // that null goes to the helper, and the handle returned in that case depends
                    // on ObjectToGCHandle.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.SmartTerrainTrackable) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Parent);
                }

                /// <summary>
                /// This getter calls the method GetMesh instead of reading a property, so whatever
                /// work GetMesh does runs on every call to GetMeshHandle.
                /// </summary>
                public static unsafe long GetMeshHandle(long instance, long* args)
                {
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.SmartTerrainTrackable) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetMesh());
                }
            }


            /// <summary>
            /// Factory for SmartTerrainTracker. CreateInstance uses the one-argument constructor
            /// with argument0. The default-constructor entry point chooses the two-argument
            /// constructor and passes argument1 along untouched.
            /// </summary>
            public sealed class SmartTerrainTrackerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.SmartTerrainTracker(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.SmartTerrainTracker(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for SmartTerrainTrackerARController, built like the SmartTerrainTracker
            /// factory. The pointer argument alone feeds the plain path, and argument1 is added
            /// only on the default-constructor path.
            /// </summary>
            public sealed class SmartTerrainTrackerARControllerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.SmartTerrainTrackerARController(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.SmartTerrainTrackerARController(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for StateManager that splits the two entry points the same way. Only
            /// CreateInstanceAndInvokeDefaultConstructor passes argument1 on to a constructor.
            /// </summary>
            public sealed class StateManagerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.StateManager(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.StateManager(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for StaticWebCamTexAdaptor in which both overrides call the same
            /// one-argument constructor. argument1 is ignored, so the two entry points build
            /// objects the same way for the same argument0.
            /// </summary>
            public sealed class StaticWebCamTexAdaptorFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.StaticWebCamTexAdaptor(argument0);
                }

                /// <summary>
                /// argument1 is dropped here, unlike in the factories that forward it, so a pointer
                /// passed by the caller is never dereferenced by this path.
                /// </summary>
                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.StaticWebCamTexAdaptor(argument0);
                }
            }


            /// <summary>
            /// StereoProjMatrixStore is built with argument0 alone on both paths, so callers get
            /// the same construction whichever method they choose.
            /// </summary>
            public sealed class StereoProjMatrixStoreFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.StereoProjMatrixStore(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.StereoProjMatrixStore(argument0);
                }
            }


            /// <summary>
            /// Handle-based getters for Surface. One reads the BoundingBox property, and the other
            /// three call methods on the resolved Surface. Each call resolves instance again, so
            /// the results reflect the Surface's state at the time of that call.
            /// </summary>
            public sealed class SurfaceHandleAccessors : InstanceFactoryBase
            {

                /// <summary>
                /// The cast to Surface throws InvalidCastException when the handle refers to an
                /// object of another type, so only Surface objects and objects of types derived
                /// from it get through.
                /// </summary>
                public static unsafe long GetBoundingBoxHandle(long instance, long* args)
                {
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.Surface) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).BoundingBox);
                }

                public static unsafe long GetAreaHandle(long instance, long* args)
                {
                    // GetArea is called on every request, so any cost of computing the area is
                    // paid each time GetAreaHandle runs.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.Surface) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetArea());
                }

                public static unsafe long GetMeshBoundariesHandle(long instance, long* args)
                {
                    // The result of GetMeshBoundaries is wrapped as a single object, so the caller
                    // receives one handle for the whole result.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.Surface) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetMeshBoundaries());
                }

                public static unsafe long GetNavMeshHandle(long instance, long* args)
                {
                    // GetNavMesh follows the same method-call pattern as GetAreaHandle. A null
                    // result is passed to ObjectToGCHandle as is.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.Surface) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetNavMesh());
                }
            }


            /// <summary>
            /// Factory for SurfaceBehaviour. argument0 alone drives the plain path, and the
            /// default-constructor path adds argument1.
            /// </summary>
            public sealed class SurfaceBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.SurfaceBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.SurfaceBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// SurfaceImpl uses the one-argument constructor on both paths. argument1 is never
            /// used, which matches the other factories whose second override ignores it.
            /// </summary>
            public sealed class SurfaceImplFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.SurfaceImpl(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.SurfaceImpl(argument0);
                }
            }


            /// <summary>
            /// Factory for TargetFinder whose second override forwards both arguments. That makes
            /// it the only entry point here that hands the long pointer to the TargetFinder
            /// constructor.
            /// </summary>
            public sealed class TargetFinderFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.TargetFinder(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.TargetFinder(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for TextRecoBehaviour with the usual split. The one-argument constructor is
            /// used for CreateInstance and the two-argument constructor for the default-constructor
            /// path.
            /// </summary>
            public sealed class TextRecoBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.TextRecoBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.TextRecoBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for TextTracker. As with the other tracker factories, argument1 is forwarded
            /// unchanged on the second path.
            /// </summary>
            public sealed class TextTrackerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.TextTracker(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.TextTracker(argument0, argument1);
                }
            }


            /// <summary>
            /// TextureRenderer is built from argument0 alone whichever override runs, so a null
            /// argument1 has no effect.
            /// </summary>
            public sealed class TextureRendererFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.TextureRenderer(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.TextureRenderer(argument0);
                }
            }


            /// <summary>
            /// Getters for the ID and Name of a Trackable reached by handle. They return handles
            /// wrapping the values and not the values themselves, so a caller has to resolve the
            /// returned long to use the result.
            /// </summary>
            public sealed class TrackableHandleAccessors : InstanceFactoryBase
            {

                public static unsafe long GetIdHandle(long instance, long* args)
                {
                    // ID is read as a property, wrapped by ObjectToGCHandle and cast to long. A
                    // handle for an object that is not a Trackable fails at the cast.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.Trackable) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).ID);
                }

                public static unsafe long GetNameHandle(long instance, long* args)
                {
                    // Name is passed on as read; if it is null, the helper receives null, as in
                    // the other getters of this file.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.Trackable) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Name);
                }
            }


            /// <summary>
            /// TrackableSource is built with argument0 only, so both overrides give the same
            /// construction.
            /// </summary>
            public sealed class TrackableSourceFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.TrackableSource(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.TrackableSource(argument0);
                }
            }


            /// <summary>
            /// Factory for TrackerManager. The default-constructor path passes argument1 through,
            /// and CreateInstance does not.
            /// </summary>
            public sealed class TrackerManagerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.TrackerManager(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.TrackerManager(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for TurnOffBehaviour using the one-argument constructor for CreateInstance
            /// and the two-argument constructor for the other path.
            /// </summary>
            public sealed class TurnOffBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.TurnOffBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.TurnOffBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for TurnOffWordBehaviour, with the same two-constructor split as the
            /// TurnOffBehaviour factory just above.
            /// </summary>
            public sealed class TurnOffWordBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.TurnOffWordBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.TurnOffWordBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for UserDefinedTargetBuildingBehaviour. Only
            /// CreateInstanceAndInvokeDefaultConstructor hands argument1 to the constructor.
            /// </summary>
            public sealed class UserDefinedTargetBuildingBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.UserDefinedTargetBuildingBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.UserDefinedTargetBuildingBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VRDeviceController. argument0 feeds both paths, and argument1 reaches
            /// the constructor only on the second one.
            /// </summary>
            public sealed class VRDeviceControllerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VRDeviceController(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VRDeviceController(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VideoBackgroundBehaviour with the usual split. The two overrides call
            /// different constructors, and only the second uses the pointer block.
            /// </summary>
            public sealed class VideoBackgroundBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VideoBackgroundBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VideoBackgroundBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// VideoBackgroundConfigValidator is always created from argument0 alone, and its
            /// second override ignores argument1.
            /// </summary>
            public sealed class VideoBackgroundConfigValidatorFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VideoBackgroundConfigValidator(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VideoBackgroundConfigValidator(argument0);
                }
            }


            /// <summary>
            /// Factory for VideoBackgroundDefaultProvider that forwards argument1 on the
            /// default-constructor path, unlike the validator factory above.
            /// </summary>
            public sealed class VideoBackgroundDefaultProviderFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VideoBackgroundDefaultProvider(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VideoBackgroundDefaultProvider(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VideoBackgroundManager. argument0 is passed on both paths, and argument1
            /// is added only on the second.
            /// </summary>
            public sealed class VideoBackgroundManagerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VideoBackgroundManager(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VideoBackgroundManager(argument0, argument1);
                }
            }


            /// <summary>
            /// VideoBackgroundShaderProperty uses its one-argument constructor on both paths, so
            /// the pointer block never reaches it.
            /// </summary>
            public sealed class VideoBackgroundShaderPropertyFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VideoBackgroundShaderProperty(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VideoBackgroundShaderProperty(argument0);
                }
            }


            /// <summary>
            /// ViewerParameters is built from argument0 only, and the two overrides are
            /// interchangeable for a given argument0.
            /// </summary>
            public sealed class ViewerParametersFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.ViewerParameters(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.ViewerParameters(argument0);
                }
            }


            /// <summary>
            /// ViewerParametersList uses the same one-argument construction on both paths as
            /// ViewerParameters above.
            /// </summary>
            public sealed class ViewerParametersListFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.ViewerParametersList(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.ViewerParametersList(argument0);
                }
            }


            /// <summary>
            /// VirtualButton is created from argument0 alone, and argument1 is ignored by the
            /// second override.
            /// </summary>
            public sealed class VirtualButtonFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VirtualButton(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VirtualButton(argument0);
                }
            }


            /// <summary>
            /// Factory for VirtualButtonBehaviour that does pass argument1 on its second path,
            /// unlike the VirtualButton factory directly above.
            /// </summary>
            public sealed class VirtualButtonBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VirtualButtonBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VirtualButtonBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VuMarkBehaviour using one constructor per entry point, with argument1
            /// used only by the default-constructor path.
            /// </summary>
            public sealed class VuMarkBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuMarkBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuMarkBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VuMarkManager with the same split: the plain path uses argument0, and
            /// the other path uses argument0 and argument1.
            /// </summary>
            public sealed class VuMarkManagerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuMarkManager(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuMarkManager(argument0, argument1);
                }
            }


            /// <summary>
            /// Handle-based getters for three properties of a VuMarkTarget: InstanceId,
            /// InstanceImage and Template. Each resolves the handle, casts, reads one property and
            /// wraps the result, and args is unused throughout.
            /// </summary>
            public sealed class VuMarkTargetHandleAccessors : InstanceFactoryBase
            {

                public static unsafe long GetInstanceIdHandle(long instance, long* args)
                {
                    // A handle for an object of another type throws InvalidCastException at the
                    // cast. Otherwise InstanceId is wrapped as read, including when it is null.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.VuMarkTarget) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).InstanceId);
                }

                public static unsafe long GetInstanceImageHandle(long instance, long* args)
                {
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.VuMarkTarget) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).InstanceImage);
                }

                public static unsafe long GetTemplateHandle(long instance, long* args)
                {
                    // The Template result comes back as a handle, and a caller can pass that long
                    // back in as the instance of the VuMarkTemplate getters below, since they
                    // resolve it the same way.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.VuMarkTarget) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Template);
                }
            }


            /// <summary>
            /// VuMarkTargetImpl is created from argument0 on both paths, and argument1 is not used.
            /// </summary>
            public sealed class VuMarkTargetImplFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuMarkTargetImpl(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuMarkTargetImpl(argument0);
                }
            }


            /// <summary>
            /// Getters and one setter for a VuMarkTemplate reached by handle. The getters wrap
            /// results with ObjectToGCHandle, while the setter reads a raw byte from args and
            /// returns a fixed value instead of a handle.
            /// </summary>
            public sealed class VuMarkTemplateHandleAccessors : InstanceFactoryBase
            {

                public static unsafe long GetOriginHandle(long instance, long* args)
                {
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.VuMarkTemplate) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Origin);
                }

                /// <summary>
                /// This returns TrackingFromRuntimeAppearance wrapped in a handle, while
                /// SetTrackingFromRuntimeAppearance takes a raw byte and not a handle. The read and
                /// write forms of this property are therefore not symmetric.
                /// </summary>
                public static unsafe long GetTrackingFromRuntimeAppearanceHandle(long instance, long* args)
                {
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.VuMarkTemplate) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).TrackingFromRuntimeAppearance);
                }

                public static unsafe long GetVuMarkUserDataHandle(long instance, long* args)
                {
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.VuMarkTemplate) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).VuMarkUserData);
                }

                /// <summary>
                /// Reads exactly one signed byte at args and stores true for any nonzero value: 1
                /// and -1 both give true, and only 0 gives false. args must point to at least one
                /// readable byte, because it is dereferenced without a check.
                /// </summary>
                public static unsafe long SetTrackingFromRuntimeAppearance(long instance, long* args)
                {
                    ((Vuforia.VuMarkTemplate) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).TrackingFromRuntimeAppearance = (sbyte) *(sbyte*) args != 0;
                
                    // Returns the constant -1 instead of a handle, so no object is wrapped for the
                    // caller after the assignment.
                    return -1;
                }
            }


            /// <summary>
            /// VuMarkTemplateImpl is built from argument0 on both paths, matching VuMarkTargetImpl.
            /// </summary>
            public sealed class VuMarkTemplateImplFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuMarkTemplateImpl(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuMarkTemplateImpl(argument0);
                }
            }


            /// <summary>
            /// Factory for VuforiaARController. The plain path uses argument0, and the
            /// default-constructor path also forwards argument1.
            /// </summary>
            public sealed class VuforiaARControllerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaARController(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaARController(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VuforiaBehaviour with the two-constructor split; argument1 reaches the
            /// constructor only through the second override.
            /// </summary>
            public sealed class VuforiaBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VuforiaConfiguration that forwards the argument pointer on its
            /// default-constructor path.
            /// </summary>
            public sealed class VuforiaConfigurationFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaConfiguration(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaConfiguration(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VuforiaDeinitBehaviour, split between the one-argument and two-argument
            /// constructors.
            /// </summary>
            public sealed class VuforiaDeinitBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaDeinitBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaDeinitBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VuforiaExtendedTrackingManager. argument1 is used only by
            /// CreateInstanceAndInvokeDefaultConstructor.
            /// </summary>
            public sealed class VuforiaExtendedTrackingManagerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaExtendedTrackingManager(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaExtendedTrackingManager(argument0, argument1);
                }
            }


            /// <summary>
            /// A value factory like the two at the top of this file. VuforiaMacros is built with
            /// its parameterless constructor, and both arguments are ignored on both paths.
            /// </summary>
            public sealed class VuforiaMacrosValueFactory : InstanceFactoryBase
            {

                public VuforiaMacrosValueFactory() {}
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return (object) new Vuforia.VuforiaMacros();
                }

                /// <summary>
                /// argument1 is never dereferenced, and the object cast boxes the value if
                /// VuforiaMacros is a value type.
                /// </summary>
                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return (object) new Vuforia.VuforiaMacros();
                }
            }


            /// <summary>
            /// Factory for VuforiaManager, with argument0 on both paths and argument1 added on the
            /// second.
            /// </summary>
            public sealed class VuforiaManagerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaManager(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaManager(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VuforiaNativeWrapper using the one-argument constructor for the plain
            /// path and the two-argument constructor for the other.
            /// </summary>
            public sealed class VuforiaNativeWrapperFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaNativeWrapper(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaNativeWrapper(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VuforiaNullWrapper, built exactly like the VuforiaNativeWrapper factory
            /// above, including forwarding argument1.
            /// </summary>
            public sealed class VuforiaNullWrapperFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaNullWrapper(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaNullWrapper(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VuforiaRenderer; the second override passes argument1 through unchanged.
            /// </summary>
            public sealed class VuforiaRendererFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaRenderer(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaRenderer(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VuforiaRuntime with the same two-constructor split.
            /// </summary>
            public sealed class VuforiaRuntimeFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaRuntime(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaRuntime(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for VuforiaRuntimeUtilities; only the default-constructor path uses
            /// argument1.
            /// </summary>
            public sealed class VuforiaRuntimeUtilitiesFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaRuntimeUtilities(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaRuntimeUtilities(argument0, argument1);
                }
            }


            /// <summary>
            /// VuforiaVRDeviceCameraConfiguration is built from argument0 on both paths, and
            /// argument1 is ignored.
            /// </summary>
            public sealed class VuforiaVRDeviceCameraConfigurationFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.VuforiaVRDeviceCameraConfiguration(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.VuforiaVRDeviceCameraConfiguration(argument0);
                }
            }


            /// <summary>
            /// Factory for WSAUnityPlayer. The plain path uses argument0, and the other path also
            /// forwards argument1.
            /// </summary>
            public sealed class WSAUnityPlayerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.WSAUnityPlayer(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.WSAUnityPlayer(argument0, argument1);
                }
            }


            /// <summary>
            /// WebCam is built from argument0 alone on both paths, so a null argument1 has no
            /// effect here.
            /// </summary>
            public sealed class WebCamFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.WebCam(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.WebCam(argument0);
                }
            }


            /// <summary>
            /// Factory for WebCamARController that forwards argument1 on the default-constructor
            /// path, unlike the WebCam factory just above.
            /// </summary>
            public sealed class WebCamARControllerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.WebCamARController(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.WebCamARController(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for WebCamProfile with the usual split between the one-argument and
            /// two-argument constructors.
            /// </summary>
            public sealed class WebCamProfileFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.WebCamProfile(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.WebCamProfile(argument0, argument1);
                }
            }


            /// <summary>
            /// WebCamTexAdaptor uses its one-argument constructor on both paths, as
            /// StaticWebCamTexAdaptor does earlier in this file.
            /// </summary>
            public sealed class WebCamTexAdaptorFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.WebCamTexAdaptor(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.WebCamTexAdaptor(argument0);
                }
            }


            /// <summary>
            /// Factory for WireframeBehaviour; argument1 goes to the constructor only through the
            /// second override.
            /// </summary>
            public sealed class WireframeBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.WireframeBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.WireframeBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// Factory for WireframeTrackableEventHandler, split like the WireframeBehaviour
            /// factory above.
            /// </summary>
            public sealed class WireframeTrackableEventHandlerFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.WireframeTrackableEventHandler(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.WireframeTrackableEventHandler(argument0, argument1);
                }
            }


            /// <summary>
            /// Handle-based getters for a Word. Two read properties and two call methods, and each
            /// result is returned as a handle from ObjectToGCHandle.
            /// </summary>
            public sealed class WordHandleAccessors : InstanceFactoryBase
            {

                public static unsafe long GetSizeHandle(long instance, long* args)
                {
                    // Size is read as a property, and a handle to an object other than a Word
                    // fails at the cast before the read.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.Word) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).Size);
                }

                public static unsafe long GetStringValueHandle(long instance, long* args)
                {
                    // StringValue is wrapped as read, so a null string goes to ObjectToGCHandle as
                    // null.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.Word) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).StringValue);
                }

                public static unsafe long GetLetterBoundingBoxesHandle(long instance, long* args)
                {
                    // GetLetterBoundingBoxes runs on every call, and its whole result is returned
                    // as one handle.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.Word) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetLetterBoundingBoxes());
                }

                public static unsafe long GetLetterMaskHandle(long instance, long* args)
                {
                    // GetLetterMask follows the same method-call pattern as the bounding-box
                    // getter above.
                    return (long) WinRTBridge.GCHandledObjects.ObjectToGCHandle(((Vuforia.Word) WinRTBridge.GCHandledObjects.GCHandleToObject(instance)).GetLetterMask());
                }
            }


            /// <summary>
            /// Factory for WordBehaviour. The plain path takes argument0, and the
            /// default-constructor path also takes argument1.
            /// </summary>
            public sealed class WordBehaviourFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.WordBehaviour(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.WordBehaviour(argument0, argument1);
                }
            }


            /// <summary>
            /// WordImpl uses its one-argument constructor on both paths, so argument1 is ignored.
            /// </summary>
            public sealed class WordImplFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.WordImpl(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.WordImpl(argument0);
                }
            }


            /// <summary>
            /// Factory for WordList, the last factory in this file. The second override forwards
            /// argument1 to the two-argument constructor.
            /// </summary>
            public sealed class WordListFactory : InstanceFactoryBase
            {
            
                public override object CreateInstance(UIntPtr argument0)
                {
                    return new Vuforia.WordList(argument0);
                }

                public override unsafe object CreateInstanceAndInvokeDefaultConstructor(UIntPtr argument0, long* argument1)
                {
                    return new Vuforia.WordList(argument0, argument1);
                }
            }
        }
    }
}
