/*
 * Exposes the methods of a Vuforia.IVuforiaWrapper object as flat static entry points that share
 * one signature: a long handle for the wrapper, a pointer to an array of 64-bit argument slots,
 * and a long return value. Each entry point resolves the handle through
 * WinRTBridge.GCHandledObjects, casts the object to the interface, decodes its arguments slot by
 * slot, and makes exactly one call. A result is turned into a handle with ObjectToGCHandle, and a
 * call with no result returns -1L. No fields exist here, so any state between calls lives only in
 * the wrapper behind the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using UnityEngine;

namespace UnityEngine.Internal.Types 
{
    /// <summary>
    /// Every member is a public static method with the signature (long instance, long* args)
    /// returning long. args[i] carries the i-th parameter of the wrapped method in declaration
    /// order, so a wrapped method with n parameters reads slots 0 through n-1 and never a slot past
    /// them, and the caller must supply at least n slots. No method catches exceptions, so a failed
    /// cast or a throwing wrapper call goes straight back to whoever invoked the entry point.
    /// </summary>
    public sealed class VuforiaNativeBridge : InstanceFactoryBase
    {
        /// <summary>
        /// Follows the same three steps as the rest of the class: resolve the handle, call the
        /// wrapper, wrap the result. If the resolved object does not implement IVuforiaWrapper the
        /// cast throws InvalidCastException, and if it resolves to null the member call throws
        /// NullReferenceException before anything reaches the wrapper.
        /// </summary>
        public static unsafe long CameraDeviceDeinitCamera2(long instance, long* args)
        {
            // Despite its name, result holds the wrapper object that the call targets; the
            // wrapper's own return value goes into result0 on the next line.
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceDeinitCamera();
            // The value returned is whatever ObjectToGCHandle produces for result0, not result0
            // itself, so a caller reads the real value back through WinRTBridge.GCHandledObjects
            // rather than from the long directly.
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Takes no arguments; the whole outcome of the call travels back as the handle made from
        /// the wrapper's return value.
        /// </summary>
        public static unsafe long CameraDeviceGetCameraDirection2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceGetCameraDirection();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Reads two slots: slot 0 as a pointer and slot 1 as an int. The wrapper method returns
        /// nothing here, so no handle is created and the method ends with -1L.
        /// </summary>
        public static unsafe long CameraDeviceGetCameraField2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CameraDeviceGetCameraField((IntPtr) args[0], (System.Int32) args[1]);
            // Void calls end with the constant -1L; nothing is passed to ObjectToGCHandle on this
            // path, so no handle is created for them.
            return -1L;
        }
        /// <summary>
        /// Passes slot 0 on as an IntPtr unchanged; this method neither reads nor frees the memory
        /// it points to, so its lifetime stays with the caller.
        /// </summary>
        public static unsafe long CameraDeviceGetCameraFieldOfViewRads2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceGetCameraFieldOfViewRads((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Slot 0 holds the address of a null-terminated UTF-16 string, and slot 1 a pointer passed
        /// through as is. Marshal.PtrToStringUni copies the characters up to the first null into a
        /// managed string, and a zero address gives null rather than an exception.
        /// </summary>
        public static unsafe long CameraDeviceGetFieldBool2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            // The string is copied before the wrapper runs, so the caller's character buffer only
            // has to stay valid while PtrToStringUni reads it, not during the wrapper call.
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceGetFieldBool(Marshal.PtrToStringUni((IntPtr) args[0]), (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Same slot layout as CameraDeviceGetFieldBool2: a UTF-16 string address in slot 0 and a
        /// pointer passed through in slot 1.
        /// </summary>
        public static unsafe long CameraDeviceGetFieldFloat2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceGetFieldFloat(Marshal.PtrToStringUni((IntPtr) args[0]), (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Same slot layout as the other field getters: string address in slot 0, raw pointer in
        /// slot 1, result wrapped into a handle.
        /// </summary>
        public static unsafe long CameraDeviceGetFieldInt642(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceGetFieldInt64(Marshal.PtrToStringUni((IntPtr) args[0]), (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Shares the string-plus-pointer layout; one pointer in slot 1 is the only extra argument,
        /// whatever the wrapper writes through it.
        /// </summary>
        public static unsafe long CameraDeviceGetFieldInt64Range2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceGetFieldInt64Range(Marshal.PtrToStringUni((IntPtr) args[0]), (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Reads three slots: a UTF-16 string address in slot 0, a handle in slot 1 that is
        /// resolved to an object and cast to StringBuilder, and an int in slot 2.
        /// </summary>
        public static unsafe long CameraDeviceGetFieldString2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            // Slot 1 is a handle, not a memory address, so it goes through GCHandleToObject rather
            // than a cast to IntPtr. The cast to StringBuilder is a reference conversion, so the
            // wrapper gets the very instance the caller registered, and any text put into it is
            // visible through the caller's handle. A handle to another type throws
            // InvalidCastException; one that resolves to null passes null on.
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceGetFieldString(Marshal.PtrToStringUni((IntPtr) args[0]), (StringBuilder) (WinRTBridge.GCHandledObjects.GCHandleToObject(args[1])), (System.Int32) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; the count comes back wrapped as a handle like every other result.
        /// </summary>
        public static unsafe long CameraDeviceGetNumCameraFields2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceGetNumCameraFields();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments are read; only the handle for the wrapper's return value goes back.
        /// </summary>
        public static unsafe long CameraDeviceGetNumVideoModes2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceGetNumVideoModes();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Slot order here is int first, then pointer, the reverse of CameraDeviceGetCameraField2.
        /// For example, slots {2, p} become CameraDeviceGetVideoMode(2, p). Void, so it returns
        /// -1L.
        /// </summary>
        public static unsafe long CameraDeviceGetVideoMode2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CameraDeviceGetVideoMode((System.Int32) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// One int slot; the wrapper's return value comes back as a handle.
        /// </summary>
        public static unsafe long CameraDeviceInitCamera2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            // Under the default unchecked conversion, the cast to Int32 keeps only the low 32 bits
            // of the slot: a slot of 0x1_0000_0005 arrives as 5, and 0xFFFF_FFFF arrives as -1.
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceInitCamera((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int argument from slot 0, truncated to 32 bits like every Int32 slot in this
        /// class.
        /// </summary>
        public static unsafe long CameraDeviceSelectVideoMode2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceSelectVideoMode((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Two int slots, each truncated to 32 bits on its own; void, so the method returns -1L.
        /// </summary>
        public static unsafe long CameraDeviceSetCameraConfiguration2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CameraDeviceSetCameraConfiguration((System.Int32) args[0], (System.Int32) args[1]);
            return -1L;
        }
        /// <summary>
        /// Slot 0 is a UTF-16 string address and slot 1 carries a bool.
        /// </summary>
        public static unsafe long CameraDeviceSetFieldBool2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            // The bool test casts the slot to sbyte and compares with zero, so only the low 8 bits
            // count: 1 gives true, 0 gives false, 255 gives true (sbyte -1), and 256 gives false
            // because its low byte is zero.
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceSetFieldBool(Marshal.PtrToStringUni((IntPtr) args[0]), (sbyte) args[1] != 0);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Slot 0 is a string address; slot 1 holds a float bit pattern rather than an integer
        /// value.
        /// </summary>
        public static unsafe long CameraDeviceSetFieldFloat2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            // args + 1 is the address of slot 1, and the float* cast reads its first four bytes as
            // an IEEE single. The caller must store the float's bits there: on a little-endian
            // platform a slot holding the integer 1 reads as about 1.4e-45, not 1.0.
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceSetFieldFloat(Marshal.PtrToStringUni((IntPtr) args[0]), *(System.Single*) (args + 1));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Slot 1 goes through an Int64 cast, which keeps all 64 bits, so no truncation happens
        /// here unlike the Int32 slots.
        /// </summary>
        public static unsafe long CameraDeviceSetFieldInt642(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceSetFieldInt64(Marshal.PtrToStringUni((IntPtr) args[0]), (System.Int64) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Reads a string address from slot 0 and two full 64-bit values from slots 1 and 2, passed
        /// in that order.
        /// </summary>
        public static unsafe long CameraDeviceSetFieldInt64Range2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceSetFieldInt64Range(Marshal.PtrToStringUni((IntPtr) args[0]), (System.Int64) args[1], (System.Int64) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Both slots are UTF-16 string addresses; each is copied to a managed string on its own,
        /// and either may be zero and arrive as null.
        /// </summary>
        public static unsafe long CameraDeviceSetFieldString2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceSetFieldString(Marshal.PtrToStringUni((IntPtr) args[0]), Marshal.PtrToStringUni((IntPtr) args[1]));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int slot; the wrapper's result returns as a handle.
        /// </summary>
        public static unsafe long CameraDeviceSetFlashTorchMode2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceSetFlashTorchMode((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int slot truncated to 32 bits, then the usual handle for the result.
        /// </summary>
        public static unsafe long CameraDeviceSetFocusMode2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceSetFocusMode((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No argument slots; the wrapper's return value is wrapped as a handle.
        /// </summary>
        public static unsafe long CameraDeviceStartCamera2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceStartCamera();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No argument slots; mirrors CameraDeviceStartCamera2 and returns the handle for the
        /// wrapper's result.
        /// </summary>
        public static unsafe long CameraDeviceStopCamera2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CameraDeviceStopCamera();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Slot 0 is a pointer passed through; slot 1 holds a float bit pattern read from its first
        /// four bytes. Void, so -1L comes back.
        /// </summary>
        public static unsafe long CustomViewerParametersAddDistortionCoefficient(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CustomViewerParameters_AddDistortionCoefficient((IntPtr) args[0], *(System.Single*) (args + 1));
            return -1L;
        }
        /// <summary>
        /// Single pointer in slot 0; void wrapped call, so the method returns -1L.
        /// </summary>
        public static unsafe long CustomViewerParametersClearDistortionCoefficients(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CustomViewerParameters_ClearDistortionCoefficients((IntPtr) args[0]);
            return -1L;
        }
        /// <summary>
        /// Passes the pointer in slot 0 to CustomViewerParameters_delete; only the address crosses,
        /// and this method does nothing to the caller's handle or slots afterwards.
        /// </summary>
        public static unsafe long CustomViewerParametersDelete(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CustomViewerParameters_delete((IntPtr) args[0]);
            return -1L;
        }
        /// <summary>
        /// Pointer in slot 0 and an int in slot 1, then -1L since the wrapped call has no result.
        /// </summary>
        public static unsafe long CustomViewerParametersSetButtonType(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CustomViewerParameters_SetButtonType((IntPtr) args[0], (System.Int32) args[1]);
            return -1L;
        }
        /// <summary>
        /// Pointer in slot 0; slot 1 becomes a bool by testing its low byte against zero.
        /// </summary>
        public static unsafe long CustomViewerParametersSetContainsMagnet(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CustomViewerParameters_SetContainsMagnet((IntPtr) args[0], (sbyte) args[1] != 0);
            return -1L;
        }
        /// <summary>
        /// Both slots are passed through as pointers; no float is decoded here even though the
        /// neighbouring setters take floats.
        /// </summary>
        public static unsafe long CustomViewerParametersSetFieldOfView(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CustomViewerParameters_SetFieldOfView((IntPtr) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Pointer in slot 0 and a float read from the first four bytes of slot 1.
        /// </summary>
        public static unsafe long CustomViewerParametersSetInterLensDistance(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CustomViewerParameters_SetInterLensDistance((IntPtr) args[0], *(System.Single*) (args + 1));
            return -1L;
        }
        /// <summary>
        /// Same pointer-plus-float layout as CustomViewerParametersSetInterLensDistance.
        /// </summary>
        public static unsafe long CustomViewerParametersSetLensCentreToTrayDistance(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CustomViewerParameters_SetLensCentreToTrayDistance((IntPtr) args[0], *(System.Single*) (args + 1));
            return -1L;
        }
        /// <summary>
        /// Same pointer-plus-float layout; void, so -1L.
        /// </summary>
        public static unsafe long CustomViewerParametersSetScreenToLensDistance(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CustomViewerParameters_SetScreenToLensDistance((IntPtr) args[0], *(System.Single*) (args + 1));
            return -1L;
        }
        /// <summary>
        /// Pointer in slot 0 and an int in slot 1; returns -1L.
        /// </summary>
        public static unsafe long CustomViewerParametersSetTrayAlignment(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).CustomViewerParameters_SetTrayAlignment((IntPtr) args[0], (System.Int32) args[1]);
            return -1L;
        }
        /// <summary>
        /// Three slots: pointer, UTF-16 string address, pointer. Only the middle one is copied into
        /// managed memory; the two pointers pass through untouched.
        /// </summary>
        public static unsafe long CylinderTargetGetDimensions2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CylinderTargetGetDimensions((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), (IntPtr) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer in slot 0, string address in slot 1, and a float read from slot 2 at args + 2.
        /// </summary>
        public static unsafe long CylinderTargetSetBottomDiameter2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CylinderTargetSetBottomDiameter((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), *(System.Single*) (args + 2));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Same pointer, string, float layout as CylinderTargetSetBottomDiameter2.
        /// </summary>
        public static unsafe long CylinderTargetSetSideLength2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CylinderTargetSetSideLength((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), *(System.Single*) (args + 2));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Same three-slot layout; the float comes from the first four bytes of slot 2.
        /// </summary>
        public static unsafe long CylinderTargetSetTopDiameter2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).CylinderTargetSetTopDiameter((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), *(System.Single*) (args + 2));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Reads five slots: pointers in 0 and 1, a StringBuilder handle in 2, an int in 3 and a
        /// pointer in 4.
        /// </summary>
        public static unsafe long DataSetCreateTrackable2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            // Slot 2 is resolved as a handle while its neighbours are cast as addresses, so
            // putting a raw pointer there fails the StringBuilder cast or picks up an unrelated
            // object.
            var result0 = ((Vuforia.IVuforiaWrapper)result).DataSetCreateTrackable((IntPtr) args[0], (IntPtr) args[1], (StringBuilder) (WinRTBridge.GCHandledObjects.GCHandleToObject(args[2])), (System.Int32) args[3], (IntPtr) args[4]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer in slot 0 and an int in slot 1; the result comes back as a handle.
        /// </summary>
        public static unsafe long DataSetDestroyTrackable2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).DataSetDestroyTrackable((IntPtr) args[0], (System.Int32) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// String address in slot 0 then an int in slot 1; a zero address gives a null string.
        /// </summary>
        public static unsafe long DataSetExists2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).DataSetExists(Marshal.PtrToStringUni((IntPtr) args[0]), (System.Int32) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Int first, then pointer: DataSetGetNumTrackableType(args[0], args[1]).
        /// </summary>
        public static unsafe long DataSetGetNumTrackableType2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).DataSetGetNumTrackableType((System.Int32) args[0], (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Four slots: pointer, int, StringBuilder handle, int. Slot 2 must hold a handle to a
        /// StringBuilder rather than a buffer address.
        /// </summary>
        public static unsafe long DataSetGetTrackableName2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).DataSetGetTrackableName((IntPtr) args[0], (System.Int32) args[1], (StringBuilder) (WinRTBridge.GCHandledObjects.GCHandleToObject(args[2])), (System.Int32) args[3]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Four slots in the order int, pointer, int, pointer; each int is truncated separately.
        /// </summary>
        public static unsafe long DataSetGetTrackablesOfType2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).DataSetGetTrackablesOfType((System.Int32) args[0], (IntPtr) args[1], (System.Int32) args[2], (IntPtr) args[3]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0; result wrapped as a handle.
        /// </summary>
        public static unsafe long DataSetHasReachedTrackableLimit2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).DataSetHasReachedTrackableLimit((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// String address in slot 0, int in slot 1 and pointer in slot 2.
        /// </summary>
        public static unsafe long DataSetLoad2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).DataSetLoad(Marshal.PtrToStringUni((IntPtr) args[0]), (System.Int32) args[1], (IntPtr) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0; void, so -1L. Pairs by name with InitFrameState2, which takes
        /// the same one-pointer layout.
        /// </summary>
        public static unsafe long DeinitFrameState2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).DeinitFrameState((IntPtr) args[0]);
            return -1L;
        }
        /// <summary>
        /// No arguments; the mode value comes back wrapped as a handle.
        /// </summary>
        public static unsafe long DeviceGetMode(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).Device_GetMode();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; the wrapper's answer comes back as a handle, not as a raw 0 or 1.
        /// </summary>
        public static unsafe long DeviceIsViewerPresent(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).Device_IsViewerPresent();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer passed through from slot 0.
        /// </summary>
        public static unsafe long DeviceSelectViewer(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).Device_SelectViewer((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int from slot 0, truncated to 32 bits.
        /// </summary>
        public static unsafe long DeviceSetMode(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).Device_SetMode((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Bool from the low byte of slot 0; void, so -1L.
        /// </summary>
        public static unsafe long DeviceSetViewerPresent(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).Device_SetViewerPresent((sbyte) args[0] != 0);
            return -1L;
        }
        /// <summary>
        /// No arguments; returns the handle for the wrapper's result.
        /// </summary>
        public static unsafe long DeviceIsEyewearDevice2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).DeviceIsEyewearDevice();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int in slot 0.
        /// </summary>
        public static unsafe long EyewearCPMClearProfile2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearCPMClearProfile((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; handle for the result.
        /// </summary>
        public static unsafe long EyewearCPMGetActiveProfile2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearCPMGetActiveProfile();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Two ints then a pointer: slots {a, b, p} become EyewearCPMGetCameraToEyePose(a, b, p).
        /// </summary>
        public static unsafe long EyewearCPMGetCameraToEyePose2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearCPMGetCameraToEyePose((System.Int32) args[0], (System.Int32) args[1], (IntPtr) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Same int, int, pointer layout as EyewearCPMGetCameraToEyePose2.
        /// </summary>
        public static unsafe long EyewearCPMGetEyeProjection2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearCPMGetEyeProjection((System.Int32) args[0], (System.Int32) args[1], (IntPtr) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long EyewearCPMGetMaxCount2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearCPMGetMaxCount();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read; the count is returned as a handle.
        /// </summary>
        public static unsafe long EyewearCPMGetUsedCount2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearCPMGetUsedCount();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int slot.
        /// </summary>
        public static unsafe long EyewearCPMIsProfileUsed2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearCPMIsProfileUsed((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int slot; result as a handle.
        /// </summary>
        public static unsafe long EyewearCPMSetActiveProfile2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearCPMSetActiveProfile((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Same int, int, pointer layout as the matching getter EyewearCPMGetCameraToEyePose2.
        /// </summary>
        public static unsafe long EyewearCPMSetCameraToEyePose2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearCPMSetCameraToEyePose((System.Int32) args[0], (System.Int32) args[1], (IntPtr) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Same int, int, pointer layout as EyewearCPMGetEyeProjection2.
        /// </summary>
        public static unsafe long EyewearCPMSetEyeProjection2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearCPMSetEyeProjection((System.Int32) args[0], (System.Int32) args[1], (IntPtr) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Slot 1 is passed through as an IntPtr, not converted with PtrToStringUni, so unlike the
        /// name-taking methods elsewhere in this class no text is copied on this side.
        /// </summary>
        public static unsafe long EyewearCPMSetProfileName2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearCPMSetProfileName((System.Int32) args[0], (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; result as a handle.
        /// </summary>
        public static unsafe long EyewearDeviceGetScreenOrientation2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearDeviceGetScreenOrientation();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; result as a handle.
        /// </summary>
        public static unsafe long EyewearDeviceIsDisplayExtended2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearDeviceIsDisplayExtended();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; result as a handle.
        /// </summary>
        public static unsafe long EyewearDeviceIsDisplayExtendedGLOnly2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearDeviceIsDisplayExtendedGLOnly();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long EyewearDeviceIsDualDisplay2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearDeviceIsDualDisplay();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long EyewearDeviceIsPredictiveTrackingEnabled2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearDeviceIsPredictiveTrackingEnabled();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long EyewearDeviceIsSeeThru2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearDeviceIsSeeThru();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Bool from the low byte of slot 0; unlike most bool setters in this class, this one
        /// returns a handle for the wrapper's result.
        /// </summary>
        public static unsafe long EyewearDeviceSetDisplayExtended2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearDeviceSetDisplayExtended((sbyte) args[0] != 0);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Bool from the low byte of slot 0; result wrapped as a handle.
        /// </summary>
        public static unsafe long EyewearDeviceSetPredictiveTracking2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearDeviceSetPredictiveTracking((sbyte) args[0] != 0);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long EyewearUserCalibratorGetMaxScaleHint2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearUserCalibratorGetMaxScaleHint();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long EyewearUserCalibratorGetMinScaleHint2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearUserCalibratorGetMinScaleHint();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Four slots: pointer, int, pointer, pointer.
        /// </summary>
        public static unsafe long EyewearUserCalibratorGetProjectionMatrix2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearUserCalibratorGetProjectionMatrix((IntPtr) args[0], (System.Int32) args[1], (IntPtr) args[2], (IntPtr) args[3]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Four int slots, each truncated to 32 bits independently.
        /// </summary>
        public static unsafe long EyewearUserCalibratorInit2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearUserCalibratorInit((System.Int32) args[0], (System.Int32) args[1], (System.Int32) args[2], (System.Int32) args[3]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long EyewearUserCalibratorIsStereoStretched2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).EyewearUserCalibratorIsStereoStretched();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0; void, so -1L.
        /// </summary>
        public static unsafe long FrameCounterGetBenchmarkingData2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).FrameCounterGetBenchmarkingData((IntPtr) args[0]);
            return -1L;
        }
        /// <summary>
        /// No arguments read; result as a handle.
        /// </summary>
        public static unsafe long GetCameraThreadID2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).GetCameraThreadID();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Reads four slots: floats from slots 0 and 1, a pointer from slot 2 and an int from slot
        /// 3.
        /// </summary>
        public static unsafe long GetProjectionGL2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            // *(Single*) args reads slot 0 with no offset, and args + 1 points at slot 1; both
            // take only the first four bytes of their slot. For example, slot 0 holding the bits
            // of 0.5f and slot 1 the bits of 100f give GetProjectionGL(0.5f, 100f, ...).
            var result0 = ((Vuforia.IVuforiaWrapper)result).GetProjectionGL(*(System.Single*) args, *(System.Single*) (args + 1), (IntPtr) args[2], (System.Int32) args[3]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Slot 0 is a StringBuilder handle and slot 1 an int; void, so -1L. The wrapper gets the
        /// caller's own StringBuilder instance.
        /// </summary>
        public static unsafe long GetVuforiaLibraryVersion2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).GetVuforiaLibraryVersion((StringBuilder) (WinRTBridge.GCHandledObjects.GCHandleToObject(args[0])), (System.Int32) args[1]);
            return -1L;
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long HasSurfaceBeenRecreated2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).HasSurfaceBeenRecreated();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// String address in slot 0 and a float from slot 1.
        /// </summary>
        public static unsafe long ImageTargetBuilderBuild2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ImageTargetBuilderBuild(Marshal.PtrToStringUni((IntPtr) args[0]), *(System.Single*) (args + 1));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long ImageTargetBuilderGetFrameQuality2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ImageTargetBuilderGetFrameQuality();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; void, so -1L.
        /// </summary>
        public static unsafe long ImageTargetBuilderStartScan2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).ImageTargetBuilderStartScan();
            return -1L;
        }
        /// <summary>
        /// No arguments; void, so -1L.
        /// </summary>
        public static unsafe long ImageTargetBuilderStopScan2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).ImageTargetBuilderStopScan();
            return -1L;
        }
        /// <summary>
        /// Four slots: pointer, two UTF-16 string addresses, pointer. The two strings are copied
        /// separately, in slot order.
        /// </summary>
        public static unsafe long ImageTargetCreateVirtualButton2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ImageTargetCreateVirtualButton((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), Marshal.PtrToStringUni((IntPtr) args[2]), (IntPtr) args[3]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer and two string addresses.
        /// </summary>
        public static unsafe long ImageTargetDestroyVirtualButton2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ImageTargetDestroyVirtualButton((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), Marshal.PtrToStringUni((IntPtr) args[2]));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer in slot 0 and a string address in slot 1.
        /// </summary>
        public static unsafe long ImageTargetGetNumVirtualButtons2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ImageTargetGetNumVirtualButtons((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Five slots: pointer, string address, int, StringBuilder handle, int. Slot 3 is the
        /// handle, so it must not hold a raw buffer address.
        /// </summary>
        public static unsafe long ImageTargetGetVirtualButtonName2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ImageTargetGetVirtualButtonName((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), (System.Int32) args[2], (StringBuilder) (WinRTBridge.GCHandledObjects.GCHandleToObject(args[3])), (System.Int32) args[4]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Five slots with the string address last, in slot 4, after pointer, pointer, int,
        /// pointer.
        /// </summary>
        public static unsafe long ImageTargetGetVirtualButtons2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ImageTargetGetVirtualButtons((IntPtr) args[0], (IntPtr) args[1], (System.Int32) args[2], (IntPtr) args[3], Marshal.PtrToStringUni((IntPtr) args[4]));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0; void, so -1L.
        /// </summary>
        public static unsafe long InitFrameState2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).InitFrameState((IntPtr) args[0]);
            return -1L;
        }
        /// <summary>
        /// No arguments; void, so -1L.
        /// </summary>
        public static unsafe long InitPlatformNative2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).InitPlatformNative();
            return -1L;
        }
        /// <summary>
        /// Pointer and string address; result as a handle.
        /// </summary>
        public static unsafe long MultiTargetGetLargestSizeComponent2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).MultiTargetGetLargestSizeComponent((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Bool from the low byte of slot 0; void.
        /// </summary>
        public static unsafe long NativeUnityDisableDistortion(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).NativeUnity_disableDistortion((sbyte) args[0] != 0);
            return -1L;
        }
        /// <summary>
        /// No arguments; void.
        /// </summary>
        public static unsafe long NativeUnityDisableEyeTextureOverride(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).NativeUnity_DisableEyeTextureOverride();
            return -1L;
        }
        /// <summary>
        /// Two ints then a float read from slot 2 at args + 2; void.
        /// </summary>
        public static unsafe long NativeUnityEnableEyeTextureOverride(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).NativeUnity_EnableEyeTextureOverride((System.Int32) args[0], (System.Int32) args[1], *(System.Single*) (args + 2));
            return -1L;
        }
        /// <summary>
        /// No arguments; the answer is returned as a handle.
        /// </summary>
        public static unsafe long NativeUnityIsVuforiaVRDeviceReady(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).NativeUnity_IsVuforiaVRDeviceReady();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; void.
        /// </summary>
        public static unsafe long NativeUnityResetStereoProjectionMatrices(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).NativeUnity_ResetStereoProjectionMatrices();
            return -1L;
        }
        /// <summary>
        /// Bool from the low byte of slot 0; void.
        /// </summary>
        public static unsafe long NativeUnitySetDeviceConnected(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).NativeUnity_SetDeviceConnected((sbyte) args[0] != 0);
            return -1L;
        }
        /// <summary>
        /// Bool from the low byte of slot 0; void.
        /// </summary>
        public static unsafe long NativeUnitySetDistortionMeshNeedsRefresh(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).NativeUnity_SetDistortionMeshNeedsRefresh((sbyte) args[0] != 0);
            return -1L;
        }
        /// <summary>
        /// Four pointers passed through unchanged; void.
        /// </summary>
        public static unsafe long NativeUnitySetEyeOffsets(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).NativeUnity_SetEyeOffsets((IntPtr) args[0], (IntPtr) args[1], (IntPtr) args[2], (IntPtr) args[3]);
            return -1L;
        }
        /// <summary>
        /// Two pointers passed through; void.
        /// </summary>
        public static unsafe long NativeUnitySetSingleCullingMatrix(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).NativeUnity_SetSingleCullingMatrix((IntPtr) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Int in slot 0 and a pointer in slot 1; void.
        /// </summary>
        public static unsafe long NativeUnitySetStereoProjectionMatrix(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).NativeUnity_SetStereoProjectionMatrix((System.Int32) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Bool from slot 0; void. Name-paired with NativeUnityIsVuforiaVRDeviceReady, which reads
        /// no slots.
        /// </summary>
        public static unsafe long NativeUnitySetVuforiaVRDeviceReady(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).NativeUnity_SetVuforiaVRDeviceReady((sbyte) args[0] != 0);
            return -1L;
        }
        /// <summary>
        /// Pointer, string address, pointer; result as a handle.
        /// </summary>
        public static unsafe long ObjectTargetGetSize2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ObjectTargetGetSize((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), (IntPtr) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Same pointer, string, pointer layout as ObjectTargetGetSize2.
        /// </summary>
        public static unsafe long ObjectTargetSetSize2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ObjectTargetSetSize((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), (IntPtr) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0; result as a handle.
        /// </summary>
        public static unsafe long ObjectTrackerActivateDataSet2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ObjectTrackerActivateDataSet((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0.
        /// </summary>
        public static unsafe long ObjectTrackerDeactivateDataSet2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ObjectTrackerDeactivateDataSet((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0; only the address crosses.
        /// </summary>
        public static unsafe long ObjectTrackerDestroyDataSet2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ObjectTrackerDestroyDataSet((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int in slot 0.
        /// </summary>
        public static unsafe long ObjectTrackerPersistExtendedTracking2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ObjectTrackerPersistExtendedTracking((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long ObjectTrackerResetExtendedTracking2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ObjectTrackerResetExtendedTracking();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; void, so -1L.
        /// </summary>
        public static unsafe long OnPause2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).OnPause();
            return -1L;
        }
        /// <summary>
        /// No arguments; void, so -1L.
        /// </summary>
        public static unsafe long OnResume2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).OnResume();
            return -1L;
        }
        /// <summary>
        /// Two int slots; void.
        /// </summary>
        public static unsafe long OnSurfaceChanged2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).OnSurfaceChanged((System.Int32) args[0], (System.Int32) args[1]);
            return -1L;
        }
        /// <summary>
        /// Seven slots: a pointer in slot 0 followed by six ints in slots 1 to 6, each truncated to
        /// 32 bits on its own. Void, so -1L.
        /// </summary>
        public static unsafe long QcarAddCameraFrame2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).QcarAddCameraFrame((IntPtr) args[0], (System.Int32) args[1], (System.Int32) args[2], (System.Int32) args[3], (System.Int32) args[4], (System.Int32) args[5], (System.Int32) args[6]);
            return -1L;
        }
        /// <summary>
        /// No arguments; void.
        /// </summary>
        public static unsafe long QcarDeinit2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).QcarDeinit();
            return -1L;
        }
        /// <summary>
        /// Three int slots; the result comes back as a handle.
        /// </summary>
        public static unsafe long QcarGetBufferSize2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).QcarGetBufferSize((System.Int32) args[0], (System.Int32) args[1], (System.Int32) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// One string address in slot 0; a zero address reaches QcarInit as null.
        /// </summary>
        public static unsafe long QcarInit2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).QcarInit(Marshal.PtrToStringUni((IntPtr) args[0]));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Two int slots; result as a handle.
        /// </summary>
        public static unsafe long QcarSetFrameFormat2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).QcarSetFrameFormat((System.Int32) args[0], (System.Int32) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Slot 0 goes to an unsigned parameter and slot 1 to an int.
        /// </summary>
        public static unsafe long QcarSetHint2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            // The double cast first keeps the low 32 bits, then reinterprets them as unsigned: a
            // slot of -1 arrives as 4294967295 and a slot of 0x8000_0000 as 2147483648.
            var result0 = ((Vuforia.IVuforiaWrapper)result).QcarSetHint((System.UInt32) (System.Int32) args[0], (System.Int32) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0; result as a handle.
        /// </summary>
        public static unsafe long ReconstructionFromEnvironmentGetReconstructionState(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            // The wrapper member called here is spelled
            // ReconstructioFromEnvironmentGetReconstructionState, which differs from this entry
            // point's name; search for that spelling when tracing the call.
            var result0 = ((Vuforia.IVuforiaWrapper)result).ReconstructioFromEnvironmentGetReconstructionState((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Eight slots: pointers in 0 and 1, an int in 2, pointers in 3 to 6, and a float read from
        /// slot 7 at args + 7.
        /// </summary>
        public static unsafe long ReconstructionFromTargetSetInitializationTarget2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ReconstructionFromTargetSetInitializationTarget((IntPtr) args[0], (IntPtr) args[1], (System.Int32) args[2], (IntPtr) args[3], (IntPtr) args[4], (IntPtr) args[5], (IntPtr) args[6], *(System.Single*) (args + 7));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0.
        /// </summary>
        public static unsafe long ReconstructionIsReconstructing2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ReconstructionIsReconstructing((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0.
        /// </summary>
        public static unsafe long ReconstructionReset2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ReconstructionReset((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Two pointers passed through.
        /// </summary>
        public static unsafe long ReconstructionSetMaximumArea2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ReconstructionSetMaximumArea((IntPtr) args[0], (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer in slot 0 and a float from slot 1; void.
        /// </summary>
        public static unsafe long ReconstructionSetNavMeshPadding2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).ReconstructionSetNavMeshPadding((IntPtr) args[0], *(System.Single*) (args + 1));
            return -1L;
        }
        /// <summary>
        /// Single pointer in slot 0; result as a handle.
        /// </summary>
        public static unsafe long ReconstructionStart2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ReconstructionStart((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0; result as a handle.
        /// </summary>
        public static unsafe long ReconstructionStop2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ReconstructionStop((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; void.
        /// </summary>
        public static unsafe long RendererEnd2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RendererEnd();
            return -1L;
        }
        /// <summary>
        /// No arguments; result as a handle.
        /// </summary>
        public static unsafe long RendererGetGraphicsAPI2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RendererGetGraphicsAPI();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int in slot 0.
        /// </summary>
        public static unsafe long RendererGetRecommendedFps2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RendererGetRecommendedFps((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer; void.
        /// </summary>
        public static unsafe long RendererGetVideoBackgroundCfg2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RendererGetVideoBackgroundCfg((IntPtr) args[0]);
            return -1L;
        }
        /// <summary>
        /// Single pointer; result as a handle.
        /// </summary>
        public static unsafe long RendererGetVideoBackgroundTextureInfo2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RendererGetVideoBackgroundTextureInfo((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long RendererIsVideoBackgroundTextureInfoAvailable2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RendererIsVideoBackgroundTextureInfoAvailable();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer; void, so -1L.
        /// </summary>
        public static unsafe long RendererSetVideoBackgroundCfg2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RendererSetVideoBackgroundCfg((IntPtr) args[0]);
            return -1L;
        }
        /// <summary>
        /// Single int in slot 0.
        /// </summary>
        public static unsafe long RendererSetVideoBackgroundTextureID2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RendererSetVideoBackgroundTextureID((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0.
        /// </summary>
        public static unsafe long RendererSetVideoBackgroundTexturePtr2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RendererSetVideoBackgroundTexturePtr((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; void.
        /// </summary>
        public static unsafe long RenderingPrimitivesDeleteCopy(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_DeleteCopy();
            return -1L;
        }
        /// <summary>
        /// Int in slot 0 and a pointer in slot 1; void. The RenderingPrimitives getters from here
        /// to RenderingPrimitivesGetViewportCentreToEyeAxis all share this int-plus-pointer layout
        /// except the two projection-matrix methods.
        /// </summary>
        public static unsafe long RenderingPrimitivesGetDistortionMesh(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_GetDistortionMesh((System.Int32) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Int and pointer; void.
        /// </summary>
        public static unsafe long RenderingPrimitivesGetDistortionMeshSize(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_GetDistortionMeshSize((System.Int32) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Int and pointer; void.
        /// </summary>
        public static unsafe long RenderingPrimitivesGetDistortionTextureViewport(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_GetDistortionTextureViewport((System.Int32) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Int and pointer; void.
        /// </summary>
        public static unsafe long RenderingPrimitivesGetEffectiveFov(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_GetEffectiveFov((System.Int32) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Int and pointer; void.
        /// </summary>
        public static unsafe long RenderingPrimitivesGetEyeDisplayAdjustmentMatrix(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_GetEyeDisplayAdjustmentMatrix((System.Int32) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Int and pointer; void.
        /// </summary>
        public static unsafe long RenderingPrimitivesGetNormalizedViewport(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_GetNormalizedViewport((System.Int32) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Five slots: int, float, float, pointer, int. The floats come from slots 1 and 2 at args
        /// + 1 and args + 2.
        /// </summary>
        public static unsafe long RenderingPrimitivesGetProjectionMatrix(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_GetProjectionMatrix((System.Int32) args[0], *(System.Single*) (args + 1), *(System.Single*) (args + 2), (IntPtr) args[3], (System.Int32) args[4]);
            return -1L;
        }
        /// <summary>
        /// Same five-slot int, float, float, pointer, int layout as
        /// RenderingPrimitivesGetProjectionMatrix.
        /// </summary>
        public static unsafe long RenderingPrimitivesGetVideoBackgroundProjectionMatrix(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_GetVideoBackgroundProjectionMatrix((System.Int32) args[0], *(System.Single*) (args + 1), *(System.Single*) (args + 2), (IntPtr) args[3], (System.Int32) args[4]);
            return -1L;
        }
        /// <summary>
        /// Int and pointer; void.
        /// </summary>
        public static unsafe long RenderingPrimitivesGetViewport(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_GetViewport((System.Int32) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Int and pointer; void.
        /// </summary>
        public static unsafe long RenderingPrimitivesGetViewportCentreToEyeAxis(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_GetViewportCentreToEyeAxis((System.Int32) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// No arguments; void.
        /// </summary>
        public static unsafe long RenderingPrimitivesUpdateCopy(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RenderingPrimitives_UpdateCopy();
            return -1L;
        }
        /// <summary>
        /// No arguments; result as a handle.
        /// </summary>
        public static unsafe long RotationalDeviceTrackerGetModelCorrectionMode(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RotationalDeviceTracker_GetModelCorrectionMode();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer; void.
        /// </summary>
        public static unsafe long RotationalDeviceTrackerGetModelCorrectionTransform(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).RotationalDeviceTracker_GetModelCorrectionTransform((IntPtr) args[0]);
            return -1L;
        }
        /// <summary>
        /// No arguments; result as a handle.
        /// </summary>
        public static unsafe long RotationalDeviceTrackerGetPosePrediction(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RotationalDeviceTracker_GetPosePrediction();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; result as a handle.
        /// </summary>
        public static unsafe long RotationalDeviceTrackerRecenter(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RotationalDeviceTracker_Recenter();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int in slot 0.
        /// </summary>
        public static unsafe long RotationalDeviceTrackerSetModelCorrectionMode(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RotationalDeviceTracker_SetModelCorrectionMode((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Int in slot 0 and a pointer in slot 1.
        /// </summary>
        public static unsafe long RotationalDeviceTrackerSetModelCorrectionModeWithTransform(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RotationalDeviceTracker_SetModelCorrectionModeWithTransform((System.Int32) args[0], (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Bool from the low byte of slot 0; returns a handle for the result.
        /// </summary>
        public static unsafe long RotationalDeviceTrackerSetPosePrediction(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).RotationalDeviceTracker_SetPosePrediction((sbyte) args[0] != 0);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Four int slots; void.
        /// </summary>
        public static unsafe long SetApplicationEnvironment2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).SetApplicationEnvironment((System.Int32) args[0], (System.Int32) args[1], (System.Int32) args[2], (System.Int32) args[3]);
            return -1L;
        }
        /// <summary>
        /// Single pointer in slot 0.
        /// </summary>
        public static unsafe long SetHolographicAppCS2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).SetHolographicAppCS((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer; void.
        /// </summary>
        public static unsafe long SetRenderBuffers2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).SetRenderBuffers((IntPtr) args[0]);
            return -1L;
        }
        /// <summary>
        /// Single int; void.
        /// </summary>
        public static unsafe long SetStateBufferSize2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).SetStateBufferSize((System.Int32) args[0]);
            return -1L;
        }
        /// <summary>
        /// Single pointer in slot 0.
        /// </summary>
        public static unsafe long SmartTerrainBuilderAddReconstruction2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).SmartTerrainBuilderAddReconstruction((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0.
        /// </summary>
        public static unsafe long SmartTerrainBuilderDestroyReconstruction2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).SmartTerrainBuilderDestroyReconstruction((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer in slot 0.
        /// </summary>
        public static unsafe long SmartTerrainBuilderRemoveReconstruction2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).SmartTerrainBuilderRemoveReconstruction((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long SmartTerrainTrackerDeinitBuilder2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).SmartTerrainTrackerDeinitBuilder();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long SmartTerrainTrackerInitBuilder2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).SmartTerrainTrackerInitBuilder();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// One float argument, taken from slot 0.
        /// </summary>
        public static unsafe long SmartTerrainTrackerSetScaleToMillimeter2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            // The float is read from slot 0 with no offset, using its first four bytes only.
            var result0 = ((Vuforia.IVuforiaWrapper)result).SmartTerrainTrackerSetScaleToMillimeter(*(System.Single*) args);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer in slot 0 and an int in slot 1.
        /// </summary>
        public static unsafe long StartExtendedTracking4(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).StartExtendedTracking((IntPtr) args[0], (System.Int32) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Same pointer-plus-int layout as StartExtendedTracking4.
        /// </summary>
        public static unsafe long StopExtendedTracking4(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).StopExtendedTracking((IntPtr) args[0], (System.Int32) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; void.
        /// </summary>
        public static unsafe long TargetFinderClearTrackables2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).TargetFinderClearTrackables();
            return -1L;
        }
        /// <summary>
        /// No arguments; result as a handle.
        /// </summary>
        public static unsafe long TargetFinderDeinit2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).TargetFinderDeinit();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Two pointers passed through.
        /// </summary>
        public static unsafe long TargetFinderEnableTracking2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).TargetFinderEnableTracking((IntPtr) args[0], (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer and int; void.
        /// </summary>
        public static unsafe long TargetFinderGetImageTargets2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).TargetFinderGetImageTargets((IntPtr) args[0], (System.Int32) args[1]);
            return -1L;
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long TargetFinderGetInitState2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).TargetFinderGetInitState();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer and int; result as a handle.
        /// </summary>
        public static unsafe long TargetFinderGetResults2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).TargetFinderGetResults((IntPtr) args[0], (System.Int32) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Two string addresses, copied separately; either may be zero and arrive as null.
        /// </summary>
        public static unsafe long TargetFinderStartInit2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).TargetFinderStartInit(Marshal.PtrToStringUni((IntPtr) args[0]), Marshal.PtrToStringUni((IntPtr) args[1]));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long TargetFinderStartRecognition2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).TargetFinderStartRecognition();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long TargetFinderStop2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).TargetFinderStop();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer and int; void.
        /// </summary>
        public static unsafe long TargetFinderUpdate2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).TargetFinderUpdate((IntPtr) args[0], (System.Int32) args[1]);
            return -1L;
        }
        /// <summary>
        /// Two pointers; void.
        /// </summary>
        public static unsafe long TextTrackerGetRegionOfInterest2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).TextTrackerGetRegionOfInterest((IntPtr) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Nine int slots, 0 through 8, each truncated to 32 bits on its own; the caller must
        /// provide all nine.
        /// </summary>
        public static unsafe long TextTrackerSetRegionOfInterest2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).TextTrackerSetRegionOfInterest((System.Int32) args[0], (System.Int32) args[1], (System.Int32) args[2], (System.Int32) args[3], (System.Int32) args[4], (System.Int32) args[5], (System.Int32) args[6], (System.Int32) args[7], (System.Int32) args[8]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int in slot 0.
        /// </summary>
        public static unsafe long TrackerManagerDeinitTracker2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).TrackerManagerDeinitTracker((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int in slot 0.
        /// </summary>
        public static unsafe long TrackerManagerInitTracker2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).TrackerManagerInitTracker((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int; returns a handle for the result, while TrackerStop2 is void.
        /// </summary>
        public static unsafe long TrackerStart2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).TrackerStart((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int; void, so -1L.
        /// </summary>
        public static unsafe long TrackerStop2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).TrackerStop((System.Int32) args[0]);
            return -1L;
        }
        /// <summary>
        /// Four slots: pointer, int, pointer, int.
        /// </summary>
        public static unsafe long UpdateQCAR2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).UpdateQCAR((IntPtr) args[0], (System.Int32) args[1], (IntPtr) args[2], (System.Int32) args[3]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer; result as a handle.
        /// </summary>
        public static unsafe long ViewerParametersContainsMagnet(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ViewerParameters_ContainsMagnet((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer; void.
        /// </summary>
        public static unsafe long ViewerParametersDelete(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).ViewerParameters_delete((IntPtr) args[0]);
            return -1L;
        }
        /// <summary>
        /// Single pointer.
        /// </summary>
        public static unsafe long ViewerParametersGetButtonType(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ViewerParameters_GetButtonType((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer and int.
        /// </summary>
        public static unsafe long ViewerParametersGetDistortionCoefficient(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ViewerParameters_GetDistortionCoefficient((IntPtr) args[0], (System.Int32) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Two pointers; void.
        /// </summary>
        public static unsafe long ViewerParametersGetFieldOfView(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).ViewerParameters_GetFieldOfView((IntPtr) args[0], (IntPtr) args[1]);
            return -1L;
        }
        /// <summary>
        /// Single pointer.
        /// </summary>
        public static unsafe long ViewerParametersGetInterLensDistance(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ViewerParameters_GetInterLensDistance((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer.
        /// </summary>
        public static unsafe long ViewerParametersGetLensCentreToTrayDistance(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ViewerParameters_GetLensCentreToTrayDistance((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer.
        /// </summary>
        public static unsafe long ViewerParametersGetNumDistortionCoefficients(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ViewerParameters_GetNumDistortionCoefficients((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer.
        /// </summary>
        public static unsafe long ViewerParametersGetScreenToLensDistance(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ViewerParameters_GetScreenToLensDistance((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer.
        /// </summary>
        public static unsafe long ViewerParametersGetTrayAlignment(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ViewerParameters_GetTrayAlignment((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single pointer.
        /// </summary>
        public static unsafe long ViewerParametersGetVersion(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ViewerParameters_GetVersion((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer in slot 0 and a string address in slot 1; void.
        /// </summary>
        public static unsafe long ViewerParametersListSetSDKFilter(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            ((Vuforia.IVuforiaWrapper)result).ViewerParametersList_SetSDKFilter((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]));
            return -1L;
        }
        /// <summary>
        /// Single pointer; result as a handle.
        /// </summary>
        public static unsafe long ViewerParametersListSize(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).ViewerParametersList_Size((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer then two string addresses, in that order.
        /// </summary>
        public static unsafe long VirtualButtonGetId2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).VirtualButtonGetId((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), Marshal.PtrToStringUni((IntPtr) args[2]));
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer, two string addresses, pointer.
        /// </summary>
        public static unsafe long VirtualButtonSetAreaRectangle2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).VirtualButtonSetAreaRectangle((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), Marshal.PtrToStringUni((IntPtr) args[2]), (IntPtr) args[3]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer, two string addresses, and an int in slot 3.
        /// </summary>
        public static unsafe long VirtualButtonSetEnabled2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).VirtualButtonSetEnabled((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), Marshal.PtrToStringUni((IntPtr) args[2]), (System.Int32) args[3]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Same layout as VirtualButtonSetEnabled2: pointer, two strings, int.
        /// </summary>
        public static unsafe long VirtualButtonSetSensitivity2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).VirtualButtonSetSensitivity((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), Marshal.PtrToStringUni((IntPtr) args[2]), (System.Int32) args[3]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Int in slot 0 and a pointer in slot 1.
        /// </summary>
        public static unsafe long VuMarkTargetGetInstanceImage2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).VuMarkTargetGetInstanceImage((System.Int32) args[0], (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer, string address, pointer.
        /// </summary>
        public static unsafe long VuMarkTemplateGetOrigin2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).VuMarkTemplateGetOrigin((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), (IntPtr) args[2]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Four slots: pointer, string address, StringBuilder handle, and an unsigned length from
        /// slot 3.
        /// </summary>
        public static unsafe long VuMarkTemplateGetVuMarkUserData2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            // Slot 3 goes through the same truncate-then-reinterpret double cast as QcarSetHint2,
            // so a slot of -1 arrives as 4294967295.
            var result0 = ((Vuforia.IVuforiaWrapper)result).VuMarkTemplateGetVuMarkUserData((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), (StringBuilder) (WinRTBridge.GCHandledObjects.GCHandleToObject(args[2])), (System.UInt32) (System.Int32) args[3]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Pointer, string address, and a bool from the low byte of slot 2.
        /// </summary>
        public static unsafe long VuMarkTemplateSetTrackingFromRuntimeAppearance2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).VuMarkTemplateSetTrackingFromRuntimeAppearance((IntPtr) args[0], Marshal.PtrToStringUni((IntPtr) args[1]), (sbyte) args[2] != 0);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Int and pointer.
        /// </summary>
        public static unsafe long WordGetLetterBoundingBoxes2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordGetLetterBoundingBoxes((System.Int32) args[0], (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Int and pointer.
        /// </summary>
        public static unsafe long WordGetLetterMask2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordGetLetterMask((System.Int32) args[0], (IntPtr) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// String address in slot 0 and an int in slot 1.
        /// </summary>
        public static unsafe long WordListAddWordsFromFile2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListAddWordsFromFile(Marshal.PtrToStringUni((IntPtr) args[0]), (System.Int32) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Passes slot 0 as a raw pointer; no string conversion happens here, unlike
        /// WordListAddWordsFromFile2.
        /// </summary>
        public static unsafe long WordListAddWordToFilterListU2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListAddWordToFilterListU((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Raw pointer in slot 0, passed through unconverted.
        /// </summary>
        public static unsafe long WordListAddWordU2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListAddWordU((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long WordListClearFilterList2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListClearFilterList();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Raw pointer in slot 0.
        /// </summary>
        public static unsafe long WordListContainsWordU2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListContainsWordU((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long WordListGetFilterListWordCount2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListGetFilterListWordCount();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments read.
        /// </summary>
        public static unsafe long WordListGetFilterMode2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListGetFilterMode();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// String address in slot 0 and an int in slot 1.
        /// </summary>
        public static unsafe long WordListLoadFilterList2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListLoadFilterList(Marshal.PtrToStringUni((IntPtr) args[0]), (System.Int32) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Same string-plus-int layout as WordListLoadFilterList2.
        /// </summary>
        public static unsafe long WordListLoadWordList2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListLoadWordList(Marshal.PtrToStringUni((IntPtr) args[0]), (System.Int32) args[1]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Raw pointer in slot 0.
        /// </summary>
        public static unsafe long WordListRemoveWordFromFilterListU2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListRemoveWordFromFilterListU((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Raw pointer in slot 0.
        /// </summary>
        public static unsafe long WordListRemoveWordU2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListRemoveWordU((IntPtr) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// Single int in slot 0.
        /// </summary>
        public static unsafe long WordListSetFilterMode2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListSetFilterMode((System.Int32) args[0]);
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
        /// <summary>
        /// No arguments; the wrapper's result comes back as a handle.
        /// </summary>
        public static unsafe long WordListUnloadAllLists2(long instance, long* args)
        {
            var result = WinRTBridge.GCHandledObjects.GCHandleToObject(instance);
            var result0 = ((Vuforia.IVuforiaWrapper)result).WordListUnloadAllLists();
            return WinRTBridge.GCHandledObjects.ObjectToGCHandle(result0);
        }
    }
}
