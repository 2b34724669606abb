/*
 * Turns AR Foundation camera images into a single contiguous YUV buffer for Vuforia. SelectProfile
 * asks the facade to switch camera mode, records the size and pixel format, and allocates a
 * persistent buffer sized for 4:2:0 YUV. Each image event from the facade then updates the
 * timestamp and intrinsics, copies the planes into that buffer in NV12 or NV21 layout, and stores
 * the buffer's pointer in the image. GetImage returns that image struct as it was after the latest
 * event.
 */
using System;
using System.Collections.Generic;
using Unity.Collections;
using Unity.Collections.LowLevel.Unsafe;
using UnityEngine;

namespace Vuforia
{
    internal class ARFoundationImageProvider : ICameraImageProvider
    {
        readonly IUnityARFoundationFacade mUnityARFoundationFacade;

        List<CameraDevice.VideoModeData> mDeviceProfiles;
        CameraImage mCameraImage;
        /// <summary>
        /// This buffer is reallocated on every successful SelectProfile and disposed in the
        /// finalizer. mCameraImage.Buffer points into it.
        /// </summary>
        NativeArray<byte> mImageBuffer;

        public ARFoundationImageProvider(IUnityARFoundationFacade unityARFoundationFacade)
        {
            mUnityARFoundationFacade = unityARFoundationFacade;

            mUnityARFoundationFacade.ARFoundationImageEvent += CameraImageEvent;
        }

        ~ARFoundationImageProvider()
        {
            mUnityARFoundationFacade.ARFoundationImageEvent -= CameraImageEvent;
            if (mImageBuffer.IsCreated)
            {
                mImageBuffer.Dispose();
            }
        }

        public List<CameraMode> GetProfiles()
        {
            return mUnityARFoundationFacade.GetProfiles();
        }

        /// <summary>
        /// On failure nothing is changed: the image struct and buffer stay as they were.
        /// </summary>
        public bool SelectProfile(CameraMode profile)
        {
            if(!mUnityARFoundationFacade.SelectProfile(profile))
            {
                Debug.LogError("Failed to set camera mode for AR Foundation!");
                return false;
            }

            mCameraImage.Height = profile.Height;
            mCameraImage.Width = profile.Width;
            mCameraImage.Format = profile.Format;
            // The eight distortion coefficients are left at zero.
            mCameraImage.Intrinsics.DistortionCoefficients = new float[8];

            if (mImageBuffer.IsCreated)
            {
                mImageBuffer.Dispose();
            }

            // A full-resolution Y plane plus chroma at a quarter of its size needs 1.5 bytes per
            // pixel. For example, 640x480 gives 307200 × 3 / 2 = 460800 bytes.
            mCameraImage.BufferSize = (mCameraImage.Width * mCameraImage.Height) * 3 / 2;
            mImageBuffer = new NativeArray<byte>(
                mCameraImage.BufferSize,
                Allocator.Persistent,
                NativeArrayOptions.ClearMemory);

            return true;
        }

        public CameraImage GetImage()
        {
            return mCameraImage;
        }

        /// <summary>
        /// The format checked here is the one recorded by the last successful SelectProfile. An
        /// unknown format leaves the buffer contents as they were, but the timestamp, intrinsics
        /// and buffer pointer are still refreshed.
        /// </summary>
        unsafe void CameraImageEvent(ARFoundationImage image)
        {
            mCameraImage.Timestamp = image.Timestamp;
            mCameraImage.Intrinsics.FocalLengthX = image.FocalLength.x;
            mCameraImage.Intrinsics.FocalLengthY = image.FocalLength.y;
            mCameraImage.Intrinsics.PrincipalPointX = image.PrincipalPoint.x;
            mCameraImage.Intrinsics.PrincipalPointY = image.PrincipalPoint.y;

            switch (mCameraImage.Format)
            {
                case PixelFormat.NV12:
                    ConvertToNV12(
                        image.YBuffer, image.UBuffer,
                        image.YRowStride, image.UVRowStride);
                    break;
                case PixelFormat.NV21:
                    ConvertToNV21(
                        image.YBuffer, image.UBuffer, image.VBuffer,
                        image.YRowStride, image.UVRowStride, image.UVPixelStride);
                    break;
                default:
                    Debug.LogError("Unknown image received! Dropping!");
                    break;
            }

            mCameraImage.Buffer = NativeArrayUnsafeUtility
                .GetUnsafePtr(mImageBuffer);
        }

        unsafe void ConvertToNV21(
            NativeArray<byte> yBuffer, NativeArray<byte> uBuffer, NativeArray<byte> vBuffer,
            int yRowStride, int uvRowStride, int uvPixelsStride)
        {
            var yLength = yBuffer.Length;
            var vLength = vBuffer.Length;

            // Stride is recorded before the row strides are compared, so it is updated even when
            // the frame is rejected.
            mCameraImage.Stride = uvRowStride;

            if (yRowStride != uvRowStride)
            {
                Debug.LogError("CameraImage, y-plane and uv-planes have different row stride.");
                return;
            }

            // V U V U
            // NV21
            var vBufferPtr = new IntPtr(NativeArrayUnsafeUtility.GetUnsafePtr(vBuffer));
            var uBufferPtr = new IntPtr(NativeArrayUnsafeUtility.GetUnsafePtr(uBuffer));
            // With a pixel stride of 2 and the V plane starting at a lower address than U, the V
            // buffer is treated as already holding interleaved V and U bytes, and it is copied
            // directly after Y.
            if (uvPixelsStride == 2 && vBufferPtr.ToInt64() - uBufferPtr.ToInt64() < 0)
            {
                NativeArray<byte>.Copy(yBuffer, 0, mImageBuffer, 0, yLength);
                NativeArray<byte>.Copy(vBuffer, 0, mImageBuffer, yLength, vLength);
                return;
            }

            // Otherwise chroma is interleaved by hand, writing V and then U for each sample. For
            // example, a row stride of 640 and a pixel stride of 2 give 320 V/U pairs, or 640
            // bytes, for each of the Height/2 rows.
            var actualLines = mCameraImage.Height/2;
            NativeArray<byte>.Copy(yBuffer, 0, mImageBuffer, 0, yLength);
            var ind = yLength;
            for (var i = 0; i < actualLines; ++i)
            {
                for (var j = 0; j < uvRowStride; j += uvPixelsStride)
                {
                    var offset = (i * uvRowStride) + j;
                    mImageBuffer[ind++] = vBuffer[offset];
                    mImageBuffer[ind++] = uBuffer[offset];
                }
            }
        }

        /// <summary>
        /// The U buffer is copied straight after Y, unchanged, with no interleaving step.
        /// </summary>
        void ConvertToNV12(
           NativeArray<byte> yBuffer, NativeArray<byte> uBuffer,
           int yRowStride, int uvRowStride)
        {
            var yLength = yBuffer.Length;
            var uLength = uBuffer.Length;

            mCameraImage.Stride = uvRowStride;

            if (yRowStride != uvRowStride)
            {
                Debug.LogError("CameraImage, y-plane and uv-planes have different row stride.");
                return;
            }

            NativeArray<byte>.Copy(yBuffer, 0, mImageBuffer, 0, yLength);
            NativeArray<byte>.Copy(uBuffer, 0, mImageBuffer, yLength, uLength);
        }
    }
}
