/*
 * Queues short floating text messages and shows them one at a time. Static PushFlyTips and
 * ActiveConnectTips find the window through ms_FlyTipsWindow or UIManager. If the window is not
 * created yet, tips wait in ms_PendingList and are handed over once UIManager.Show completes. Each
 * frame, OnUpdate takes the oldest queued string and flies it on the first pooled FlyTipsObject,
 * at most one every _spaceTime real seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using UserInterface;
using UserInterface.Basis;

using UserInterface.Data;
using GameObj.Configs;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/FlyTipsObject")]
    public sealed class FlyTipsObject : MonoBehaviour
    {
        [SerializeField]
        private UILabel _tipLabel = null;

        public void Fly(string str)
        {
            _tipLabel.text = str;
            gameObject.SetActive(true);
            // Broadcasts OnActivate to this object's components so its effects restart;
            // SendMessage requires a receiver by default, so Unity logs an error if none exists.
            gameObject.SendMessage("OnActivate", true);
        }
    }


    [AddComponentMenu("SylaNo/UIPanels/FlyTipsWindow")]
    public class FlyTipsWindow : UIWindow
    {
        /// <summary>
        /// 去服务器连接tips
        /// </summary>
        [SerializeField]
        public GameObject ServeConnecting = null;

        //===========================

        private List<FlyTipsObject> _flyTipsPool = new List<FlyTipsObject>();

        private List<string> _dataPool = new List<string>();

        private float _lastTime = 0f;

        [SerializeField]
        private float _spaceTime = 0f;

        public static List<string> ms_PendingList = new List<string>();
        public static FlyTipsWindow ms_FlyTipsWindow = null;

        protected override bool OnInitialized()
        {
            ms_FlyTipsWindow = UIManager.Window<FlyTipsWindow>();
            return base.OnInitialized();
        }

        protected override void OnUpdate()
        {
            // Time.realtimeSinceStartup ignores time scale, so tips keep their spacing even while
            // the game is paused.
            if (_dataPool.Count > 0
                && Time.realtimeSinceStartup - _lastTime > _spaceTime
                && GetFree() != null)
            {
                string s = _dataPool[0];
                GetFree().Fly(s);
                _dataPool.RemoveAt(0);
                _lastTime = Time.realtimeSinceStartup;
            }
            base.OnUpdate();
        }
        protected override void OnShutdown()
        {
            base.OnShutdown();
        }

        public static void PushFlyTips(string str)
        {
            // Any new tip also hides the server-connecting mask.
            ActiveConnectTips(false);
            if (ms_FlyTipsWindow != null)
            {
                ms_FlyTipsWindow.AddFlyTips(str);
            }
            else
            {
                ms_FlyTipsWindow = UIManager.Window<FlyTipsWindow>();
                if (ms_FlyTipsWindow != null)
                {
                    // Recurses once: ms_FlyTipsWindow is now set, so the call takes the first
                    // branch.
                    PushFlyTips(str);
                    return;
                }

                // Tips pushed while the window is being shown collect here, and the callback
                // queues them all in order.
                ms_PendingList.Add(str);
                UIManager.Show<FlyTipsWindow>((win, data) =>
                {
                    FlyTipsWindow flyTipsWindow = win as FlyTipsWindow;
                    ms_FlyTipsWindow = flyTipsWindow;
                    for (int i = 0; i < ms_PendingList.Count; ++i)
                    {
                        flyTipsWindow.AddFlyTips(ms_PendingList[i]);
                    }

                    ms_PendingList.Clear();
                });
            }
        }

        //连接远程主机可用非锁屏状态下操作的蒙版
        public static void ActiveConnectTips(bool flag)
        {
            if (ms_FlyTipsWindow != null)
            {
                ms_FlyTipsWindow.ServeConnecting.SetActive(flag);
                return;
            }

            ms_FlyTipsWindow = UIManager.Window<FlyTipsWindow>();

            if (ms_FlyTipsWindow != null)
            {
                // Recurses with ms_FlyTipsWindow now set; if the window still does not exist, the
                // call does nothing.
                ActiveConnectTips(flag);
            }
        }
        //////////////////

        public static void ShowErrorMessage(int error_id)
        {
            string _message = GameObj.Configs.MessageCfgHelper.Instance.Get(error_id);
            // A message text equal to the literal string "null" means nothing is shown for this
            // id.
            if (_message == "null") return;

            PushFlyTips(_message);
        }
        /// <summary>
        /// 增加一个飘字
        /// </summary>
        public void AddFlyTips(string str)
        {
            _dataPool.Add(str);
        }

        /// <summary>
        /// 初始化飘字列表
        /// </summary>
        private void InitFlyTipsPool(GameObject[] gos)
        {
            for (int i = 0; i < gos.Length; ++i)
            {
                FlyTipsObject item = gos[i].GetComponent<FlyTipsObject>();
                _flyTipsPool.Add(item);
            }
        }

        /// <summary>
        /// 获取空闲的飘字
        /// </summary>
        private FlyTipsObject GetFree()
        {
            // Always hands out the first pooled object, or null while the pool is empty, which
            // also keeps OnUpdate's queue waiting.
            if (_flyTipsPool.Count == 0) return null;
            return _flyTipsPool[0];
        }
    }
}
