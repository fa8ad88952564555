namespace EngineCommon.Assistant
{
    public static class EngineUtility
    {
        /// <summary>
        /// 组件路径
        /// </summary>
        public const string ComponentPath = "SylaNo/Components/";
        /// <summary>
        /// 摄像机路径
        /// </summary>
        public const string CameraPath = "SylaNo/Camera/";
        /// <summary>
        /// 工具路径
        /// </summary>
        public const string HelperPath = "SylaNo/Helper/";
    }
}
