using System;
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using UnityEngine;
using UserInterface.Windows;

namespace UserInterface.Basis
{
	/// <summary>
	/// UI管理器: opens and closes windows by their type, one live window a type.
	/// A window's view is the prefab "ui/" + the window type's name in lower case, loaded through
	/// Resources (data/Resources/ui/flytipswindow.prefab for FlyTipsWindow): a game object whose root
	/// carries the window component. The copy is named as the type and lives under
	/// "UIRoot/" + its UIWindowGroup, the groups in layer order (HUD lowest, Topmost highest).
	/// Rollback: showing a window of the Window group hides the Window-group window shown before and
	/// keeps it on the rollback stack with its OnRequestShowByRollback data; hiding the top window
	/// shows the last kept one again with that data, IsRollback telling it so.
	/// </summary>
	public static class UIManager
	{
		/// <summary>
		/// The Resources folder of the views.
		/// </summary>
		public const string viewFolder = "ui/";

		private static GameObject ms_Root = null;
		private static Dictionary<Type, UIWindow> ms_Windows = new Dictionary<Type, UIWindow>();
		private static List<KeyValuePair<UIWindow, object>> ms_Rollback = new List<KeyValuePair<UIWindow, object>>();
		private static UIWindow ms_RollbackShowing = null;

		/// <summary>
		/// Raised after a window is shown.
		/// </summary>
		public static event Param1Handler<UIWindow> WindowPostShowEvent;

		/// <summary>
		/// Raised after a window is hidden.
		/// </summary>
		public static event Param1Handler<UIWindow> WindowPostHideEvent;

		/// <summary>
		/// Shows the window, loading its view first when none is live. The arguments come to the
		/// window as requestDataArray (a window already shown keeps its own when none are given); a
		/// WindowAsynHandler among them is not one of them but is called with the window once it
		/// is shown.
		/// </summary>
		public static void Show<T>(WindowAsynHandler handler, params object[] args) where T : UIWindow
		{
			object[] all = new object[(args != null ? args.Length : 0) + 1];
			all[0] = handler;
			if (args != null)
				args.CopyTo(all, 1);
			Show<T>(all);
		}

		public static void Show<T>(params object[] args) where T : UIWindow
		{
			WindowAsynHandler handler = null;
			List<object> data = new List<object>();
			if (args != null)
			{
				for (int i = 0; i < args.Length; ++i)
				{
					if (args[i] is WindowAsynHandler)
						handler = (WindowAsynHandler)args[i];
					else
						data.Add(args[i]);
				}
			}
			T win = Load<T>();
			if (win == null)
				return;
			object[] request = data.ToArray();
			if (!ShowWindow(win, request))
				return;
			if (handler != null)
				handler(win, win.requestData);
		}

		/// <summary>
		/// The live window of the type, or null.
		/// </summary>
		public static T Window<T>() where T : UIWindow
		{
			UIWindow win;
			if (ms_Windows.TryGetValue(typeof(T), out win) && win != null)
				return (T)win;
			return null;
		}

		public static void Hide<T>() where T : UIWindow
		{
			T win = Window<T>();
			if (win != null)
				HideWindow(win);
		}

		/// <summary>
		/// OnRefresh of a shown window, with new arguments when some are given.
		/// </summary>
		public static void Refresh<T>(params object[] args) where T : UIWindow
		{
			T win = Window<T>();
			if (win != null && win.IsShow())
				RefreshWindow(win, args != null && args.Length > 0 ? args : win.requestDataArray);
		}

		/// <summary>
		/// OnCommand of a live window, the code and its arguments in requestDataArray.
		/// </summary>
		public static void Command<T>(params object[] args) where T : UIWindow
		{
			T win = Window<T>();
			if (win != null)
				win.CommandWindow(args);
		}

		/// <summary>
		/// Shuts down every window of the group.
		/// </summary>
		public static void ShutdownGroup(UIWindowGroup group)
		{
			foreach (UIWindow win in new List<UIWindow>(ms_Windows.Values))
			{
				if (win != null && win.windowGroup == group)
					ShutdownWindow(win);
			}
		}

		/// <summary>
		/// Forgets the kept windows: they are shut down, or stay hidden when their mode keeps them.
		/// </summary>
		public static void ClearRollback()
		{
			List<KeyValuePair<UIWindow, object>> kept = ms_Rollback;
			ms_Rollback = new List<KeyValuePair<UIWindow, object>>();
			for (int i = 0; i < kept.Count; ++i)
			{
				if (kept[i].Key != null && kept[i].Key.shutdownMode == UIShutdownMode.Auto)
					ShutdownWindow(kept[i].Key);
			}
		}

		/// <summary>
		/// Whether the window is being shown again by the rollback stack.
		/// </summary>
		public static bool IsRollback(UIWindow win)
		{
			return win != null && win == ms_RollbackShowing;
		}

		/// <summary>
		/// The kept windows, the first kept first.
		/// </summary>
		public static List<UIWindow> PeekRoolback()
		{
			List<UIWindow> list = new List<UIWindow>();
			for (int i = 0; i < ms_Rollback.Count; ++i)
				list.Add(ms_Rollback[i].Key);
			return list;
		}

		/// <summary>
		/// Shows WaitingWindow's wait of the group: after threshold seconds its note shows; after
		/// timeout its dialog with the message comes.
		/// </summary>
		public static void Wait(string group, float threshold, float timeout, string note, string message, int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler)
		{
			UIWaitingBase waiting = Waiting();
			if (waiting != null)
				waiting.Wait(group, threshold, timeout, note, message, buttonMask, retryHandler, okHandler);
		}

		public static void Dialog(string group, string message, int buttonMask, DefaultHandler retryHandler, DefaultHandler okHandler)
		{
			UIWaitingBase waiting = Waiting();
			if (waiting != null)
				waiting.Dialog(group, message, buttonMask, retryHandler, okHandler);
		}

		public static void StopWait(string group)
		{
			WaitingWindow win = Window<WaitingWindow>();
			if (win != null)
				win.Stop(group);
		}

		private static UIWaitingBase Waiting()
		{
			WaitingWindow win = Window<WaitingWindow>();
			if (win == null || !win.IsShow())
			{
				Show<WaitingWindow>();
				win = Window<WaitingWindow>();
			}
			return win;
		}

		private static T Load<T>() where T : UIWindow
		{
			T win = Window<T>();
			if (win != null)
				return win;
			string path = viewFolder + typeof(T).Name.ToLowerInvariant();
			GameObject view = Resources.Load(path) as GameObject;
			if (view == null)
			{
				DebugHelper.LogError("No view " + path + " for the window " + typeof(T).Name);
				return null;
			}
			GameObject go = (GameObject)UnityEngine.Object.Instantiate(view);
			go.name = typeof(T).Name;
			win = go.GetComponent<T>();
			if (win == null)
			{
				DebugHelper.LogError("The view " + path + " holds no " + typeof(T).Name);
				UnityEngine.Object.Destroy(go);
				return null;
			}
			go.SetActive(false);
			go.transform.parent = GroupRoot(win.windowGroup);
			ms_Windows[typeof(T)] = win;
			if (!win.Initialize())
			{
				ShutdownWindow(win);
				return null;
			}
			return win;
		}

		private static Transform GroupRoot(UIWindowGroup group)
		{
			if (ms_Root == null)
			{
				ms_Root = new GameObject("UIRoot");
				UnityEngine.Object.DontDestroyOnLoad(ms_Root);
				foreach (UIWindowGroup item in Enum.GetValues(typeof(UIWindowGroup)))
					new GameObject(item.ToString()).transform.parent = ms_Root.transform;
			}
			return ms_Root.transform.Find(group.ToString());
		}

		private static bool ShowWindow(UIWindow win, object[] args)
		{
			if (win.IsShow())
			{
				RefreshWindow(win, args.Length > 0 ? args : win.requestDataArray);
				return true;
			}
			ms_Rollback.RemoveAll(item => item.Key == win);
			if (win.windowGroup == UIWindowGroup.Window && ms_RollbackShowing != win)
			{
				foreach (UIWindow other in new List<UIWindow>(ms_Windows.Values))
				{
					if (other != null && other != win && other.windowGroup == UIWindowGroup.Window && other.IsShow())
					{
						ms_Rollback.Add(new KeyValuePair<UIWindow, object>(other, other.RollbackData()));
						other.HideWindow();
						RaisePostHide(other);
					}
				}
			}
			if (!win.ShowWindow(args))
				return false;
			if (WindowPostShowEvent != null)
				WindowPostShowEvent(win);
			return true;
		}

		internal static void RefreshWindow(UIWindow win, object[] args)
		{
			win.RefreshWindow(args);
		}

		internal static void HideWindow(UIWindow win)
		{
			if (!win.IsShow())
				return;
			win.HideWindow();
			RaisePostHide(win);
			if (win.shutdownMode == UIShutdownMode.Auto)
				ShutdownWindow(win);
			if (win.windowGroup == UIWindowGroup.Window && ms_Rollback.Count > 0)
			{
				KeyValuePair<UIWindow, object> top = ms_Rollback[ms_Rollback.Count - 1];
				ms_Rollback.RemoveAt(ms_Rollback.Count - 1);
				if (top.Key == null)
					return;
				ms_RollbackShowing = top.Key;
				try
				{
					ShowWindow(top.Key, top.Value == null ? new object[0] : top.Value as object[] ?? new object[] { top.Value });
				}
				finally
				{
					ms_RollbackShowing = null;
				}
			}
		}

		internal static void ShutdownWindow(UIWindow win)
		{
			if (win == null)
				return;
			if (win.IsShow())
			{
				win.HideWindow();
				RaisePostHide(win);
			}
			ms_Rollback.RemoveAll(item => item.Key == win);
			UIWindow live;
			if (ms_Windows.TryGetValue(win.GetType(), out live) && (object)live == win)
				ms_Windows.Remove(win.GetType());
			win.ShutdownWindow();
		}

		private static void RaisePostHide(UIWindow win)
		{
			if (WindowPostHideEvent != null)
				WindowPostHideEvent(win);
		}
	}
}
