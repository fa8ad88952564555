/*
 * Base for update checkers: subclasses implement Start, Update and BeginDownload and report
 * progress through the protected Touch methods. Each Touch method raises its event (StepEvent,
 * ErrorEvent, DownloadEvent or CompletedEvent) only when it has subscribers, and TouchCompleted
 * also sets the flag read by IsCompleted.
 */
using UnityEngine;
using CoreSystem;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace CoreSystem.Asset
{
	/// <summary>
	/// 检测更新过程：
	/// －检测版本－》对比本地版本和服务器版本－》没有新版本－》检测资源－》更新数据
	/// －》没有新版本－》检测资源－》更新数据
	/// 资源更新过程：
	/// －检测资源－》更新数据
	/// </summary>
    public abstract class AssetUpdater
    {
        public enum ErrorType
        {
            Setting, //!<服务设置有问题。
            Connect, //!<服务器连接不上。
            Download,//!<下载出错。
            Data,    //!<数据校验出错。
            Access,  //!<访问收到外界限制。
            Missing, //!<下载文件不存在。
        }
        public enum ProcessStep
        {
            CheckVersion,
            PreperData,
            Validate,
            NewVersion,
        }
		/// <summary>
		/// Plain holder of version details; this class only creates it with empty strings, 0 and
		/// false, and subclasses fill it.
		/// </summary>
		public class NewVersionInfo
		{
			public string message = string.Empty;
	        public string lastVersion = string.Empty;
	        public string newVersion = string.Empty;
			public int totalSize = 0;
			public bool needRedownload = false;
		}

        protected bool m_IsCompleted = false;
        /// <summary>
        /// readonly fixes the instance, but its fields stay writable, so handlers read the same
        /// object a subclass updates.
        /// </summary>
        public readonly NewVersionInfo newVersionInfo = new NewVersionInfo();
		
		/// <summary>
		/// Not read in this class; its effect depends on the subclass.
		/// </summary>
		public bool isAutoDownload = true;
        public event Param1Handler<ProcessStep> StepEvent;
        public event Param2Handler<ErrorType, string> ErrorEvent;
        public event Param2Handler<string, float> DownloadEvent;
        public event DefaultHandler CompletedEvent;
        
        /// <summary>
        /// 是否完成所有更新工作
        /// </summary>
        public virtual bool IsCompleted()
        {
            return m_IsCompleted;
        }
        /// <summary>
        /// 开始检测更新过程
        /// </summary>
        /// <returns>开始成功返回true，否则返回false。</returns>
        public abstract bool Start();
        /// <summary>
        /// 对过程的驱动，每帧调用一次
        /// </summary>
        public abstract void Update();
		/// <summary>
		/// 开始下载前的回调函数
		/// </summary>
		public abstract void BeginDownload();
        protected virtual void TouchStep(ProcessStep step)
        {
            if (StepEvent != null) StepEvent(step);
        }
        protected virtual void TouchError(ErrorType type)
        {
            // Forwards an empty message so handlers get a non-null string.
            TouchError(type, string.Empty);
        }
        protected virtual void TouchError(ErrorType type, string message)
        {
            if (ErrorEvent != null) ErrorEvent(type, message);
        }
        protected virtual void TouchDownload(string filename, float percentage)
        {
            if (DownloadEvent != null) DownloadEvent(filename, percentage);
        }
        protected virtual void TouchCompleted()
        {
            // Set before the event so a handler calling IsCompleted already gets true; nothing
            // here sets it back to false.
            m_IsCompleted = true;
            if (CompletedEvent != null) CompletedEvent();
        }
    }
}
