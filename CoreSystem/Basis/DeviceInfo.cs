/*
 * Gathers device, processor, memory and graphics properties, plus hardware feature flags, into one
 * value type that can be copied and passed around as a single record.
 */
using UnityEngine;

namespace CoreSystem.Basis
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public struct DeviceInfo
    {
        /// <summary>
        /// The struct has no constructor, so every string field starts as null and every number as
        /// zero until it is assigned.
        /// </summary>
        public string deviceModel;
        public string deviceName;
        public int deviceType;
        public string deviceUniqueIdentifier;
        public int graphicsDeviceID;
        public string graphicsDeviceName;
        public string graphicsDeviceVendor;
        public int graphicsDeviceVendorID;
        public string graphicsDeviceVersion;
        public int graphicsMemorySize;
        public int graphicsPixelFillrate;
        public int graphicsShaderLevel;
        public int maxTextureSize;
        public string operatingSystem;
        public int processorCount;
        public string processorType;
        public int supportedRenderTargetCount;
        public bool supports3DTextures;

        /// <summary>
        /// Feature flags are bool, apart from supportsStencil, which is held as an int.
        /// </summary>
        public bool supportsAccelerometer;
        public bool supportsComputeShaders;
        public bool supportsGyroscope;
        public bool supportsImageEffects;
        public bool supportsInstancing;
        public bool supportsLocationService;
        public bool supportsRenderTextures;
        public bool supportsRenderToCubemap;
        public bool supportsShadows;
        public int supportsStencil;
        public bool supportsVertexPrograms;
        public bool supportsVibration;
        public int systemMemorySize;
    }
}
