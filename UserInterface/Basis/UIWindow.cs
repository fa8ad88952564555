using System.Collections.Generic;
using CoreSystem.Asset;
using CoreSystem.Basis;
using UnityEngine;
using UserInterface.Controls;

namespace UserInterface.Basis
{
	/// <summary>
	/// UI窗口: the base of every window. UIManager opens and closes it by its type and calls the
	/// lifecycle in this order:
	/// OnLoaded and OnInitialized once, when the view is loaded;
	/// per show OnPrepared (false cancels the show), OnPreShow, the view turns on, OnRefresh,
	/// OnPostShow; then OnUpdate and OnLateUpdate each frame while shown;
	/// Refresh and Command call OnRefresh and OnCommand with their arguments in requestDataArray;
	/// per hide OnPreHide, the view turns off, OnPostHide;
	/// OnShutdown once, before the view is destroyed.
	/// </summary>
	public class UIWindow : UIDataSource
	{
		/// <summary>
		/// The layer the window is shown in; windows of the Window group make the rollback stack.
		/// </summary>
		[SerializeField]
		public UIWindowGroup windowGroup = UIWindowGroup.Window;

		/// <summary>
		/// Auto: hiding destroys the window; Hide and Custom: hiding only hides it.
		/// </summary>
		[SerializeField]
		public UIShutdownMode shutdownMode = UIShutdownMode.Auto;

		/// <summary>
		/// The arguments of the last Show, Refresh or Command.
		/// </summary>
		public object[] requestDataArray = null;

		private bool m_IsShow = false;
		private bool m_IsShutdown = false;
		private List<KeyValuePair<string, AssetEventHandler>> m_LoadQueue = new List<KeyValuePair<string, AssetEventHandler>>();

		/// <summary>
		/// The first argument, or null.
		/// </summary>
		public object requestData
		{
			get { return requestDataArray != null && requestDataArray.Length > 0 ? requestDataArray[0] : null; }
		}

		/// <summary>
		/// Whether the window is shown: a window whose object was turned off counts as hidden.
		/// </summary>
		public bool IsShow()
		{
			return m_IsShow && !m_IsShutdown && gameObject.activeSelf;
		}

		public void Hide()
		{
			UIManager.HideWindow(this);
		}

		public void Refresh()
		{
			UIManager.RefreshWindow(this, requestDataArray);
		}

		public void Shutdown()
		{
			UIManager.ShutdownWindow(this);
		}

		/// <summary>
		/// The close button's handler: hides the window.
		/// </summary>
		public void DefaultClose(UIEventDispatcher sender, object param)
		{
			Hide();
		}

		/// <summary>
		/// Queues a texture of the assets for the widget; BeginLoad starts the queue.
		/// </summary>
		public void RequestLoad(string path, UITexture target)
		{
			RequestLoad(path, 0, delegate(AssetEventArgs args) {
				if (target != null)
					target.mainTexture = args.source as Texture;
			});
		}

		/// <summary>
		/// Queues an asset load whose handler runs once it has loaded or failed.
		/// </summary>
		public void RequestLoad(string path, int count, AssetEventHandler handler)
		{
			m_LoadQueue.Add(new KeyValuePair<string, AssetEventHandler>(path, handler));
		}

		public void BeginLoad()
		{
			List<KeyValuePair<string, AssetEventHandler>> queue = m_LoadQueue;
			m_LoadQueue = new List<KeyValuePair<string, AssetEventHandler>>();
			for (int i = 0; i < queue.Count; ++i)
				AssetManager.LoadSourceWrapper(queue[i].Key, null, queue[i].Value);
		}

		/// <summary>
		/// A wait of this window's own group (see UIManager.Wait).
		/// </summary>
		public void Wait(float threshold, float timeout, string note, string message, int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler)
		{
			UIManager.Wait(WaitGroup, threshold, timeout, note, message, buttonMask, retryHandler, okHandler);
		}

		public void Dialog(string message, int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler)
		{
			UIManager.Dialog(WaitGroup, message, buttonMask, retryHandler, okHandler);
		}

		public void StopWait()
		{
			UIManager.StopWait(WaitGroup);
		}

		private string WaitGroup
		{
			get { return GetType().Name; }
		}

		protected virtual void OnLoaded()
		{
		}

		protected virtual bool OnInitialized()
		{
			return true;
		}

		protected virtual bool OnPrepared()
		{
			return true;
		}

		protected virtual void OnPreShow()
		{
		}

		protected virtual void OnRefresh()
		{
		}

		protected virtual void OnPostShow()
		{
		}

		protected virtual void OnUpdate()
		{
		}

		protected virtual void OnLateUpdate()
		{
		}

		protected virtual void OnCommand()
		{
		}

		protected virtual void OnPreHide()
		{
		}

		protected virtual void OnPostHide()
		{
		}

		protected virtual void OnShutdown()
		{
		}

		/// <summary>
		/// The arguments the window is shown again with when the rollback stack comes back to it.
		/// </summary>
		protected virtual object OnRequestShowByRollback()
		{
			return requestDataArray;
		}

		/// <summary>
		/// The guide's lookup of a widget of the window; none by default.
		/// </summary>
		protected virtual Transform DoSearch(string conditionType, object conditionValue)
		{
			return null;
		}

		internal bool Initialize()
		{
			OnLoaded();
			if (!OnInitialized())
				return false;
			RefreshDataBinders(UIDataRefreshRate.WindowInitialize);
			return true;
		}

		internal bool ShowWindow(object[] args)
		{
			requestDataArray = args;
			if (!OnPrepared())
				return false;
			OnPreShow();
			m_IsShow = true;
			gameObject.SetActive(true);
			RefreshDataBinders(UIDataRefreshRate.WindowShow);
			RefreshWindow(args);
			OnPostShow();
			return true;
		}

		internal void RefreshWindow(object[] args)
		{
			requestDataArray = args;
			OnRefresh();
			RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
		}

		internal void CommandWindow(object[] args)
		{
			requestDataArray = args;
			OnCommand();
		}

		internal void HideWindow()
		{
			OnPreHide();
			m_IsShow = false;
			gameObject.SetActive(false);
			RefreshDataBinders(UIDataRefreshRate.WindowHide);
			OnPostHide();
		}

		internal void ShutdownWindow()
		{
			m_IsShutdown = true;
			OnShutdown();
			Destroy(gameObject);
		}

		internal object RollbackData()
		{
			return OnRequestShowByRollback();
		}

		private void Update()
		{
			if (!IsShow())
				return;
			OnUpdate();
			RefreshDataBinders(UIDataRefreshRate.EachFrame);
		}

		private void LateUpdate()
		{
			if (IsShow())
				OnLateUpdate();
		}
	}
}
