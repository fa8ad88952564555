/*
 * Settings window that switches display quality between levels 0 and 2 and turns sound on or off,
 * saving both in PlayerPrefs under "DisplayQuality" and "Sound". OnPrepared reads the saved
 * values, applies them to QualitySettings and AudioListener.volume, and sets the labels and the
 * isHighDisplay and isSoundOpen flags. The toggle handlers flip those flags and write them back.
 * Other buttons open the bulletin board or activation-code window, move the active servant back to
 * the local-mode spawn point, ask to return to login, toggle an FPS statistics overlay, or close
 * the window.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Events;
using GameObj.Configs;
using GameObj;
using CoreSystem.App;
using EngineCommon.Debugger;
using UserInterface.Controls;
using UserInterface.Data;
   

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/SettingConfigWindow")]
    public sealed class SettingConfigWindow : UIWindow
    {
        /// <summary>
        /// Mirror the current quality and sound state. OnPrepared sets them and the toggle handlers
        /// flip them.
        /// </summary>
        private bool isHighDisplay = true;
        private bool isSoundOpen = true;
        [SerializeField]
        [HideInInspector]
        public float isSound = 1.0f;
        [SerializeField]
        private UILabel display = null;
        [SerializeField]
        private UILabel sound = null;

     

        /// <summary>
        /// -1 is the default for a missing key and leads to level 2 and a high-quality label. A
        /// saved value other than 0 or 2 is still passed to SetQualityLevel but leaves the label
        /// and flag unchanged, and only logs.
        /// </summary>
        protected override bool OnPrepared()
        {
            //画质
            int display_in = PlayerPrefs.GetInt("DisplayQuality", -1);
            if (display_in != -1)
            {
                QualitySettings.SetQualityLevel(display_in);
                if (display_in == 0)
                {
                    display.text = "画质： 低";
                    isHighDisplay = false;
                }
                else if (display_in == 2)
                {
                    display.text = "画质： 高";
                    isHighDisplay = true;
                }
                else
                {
                    Debug.Log("画质配置错误");
                }
            }
            else
            {
                QualitySettings.SetQualityLevel(2);
                display.text = "画质： 高";
                isHighDisplay = true;
            }

            //音乐
            int sound_in = PlayerPrefs.GetInt("Sound", -1);
            // A saved value other than 0 or 1 leaves the volume, flag and label unchanged, and
            // only logs.
            if (sound_in != -1)
            {
                if (sound_in == 0)
                {
                    AudioListener.volume = 0.0f;
                    isSoundOpen = false;
                    sound.text = "声音： 关";
                }
                else if (sound_in == 1)
                {
                    AudioListener.volume = 1.0f;
                    isSoundOpen = true;
                    sound.text = "声音： 开";
                }
                else
                {
                    Debug.Log("音乐配置错误");
                }
            }
            else
            {
                AudioListener.volume = 1.0f;
                isSoundOpen = true;
                sound.text = "声音： 开";
            }

   

            return base.OnPrepared();
        }


        protected override void OnShutdown()
        {
            base.OnShutdown();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();
        }

        protected override void OnLoaded()
        {
            base.OnLoaded();
        }

        /// <summary>
        /// Sets the listener back to the volume stored in isSound.
        /// </summary>
        public void Reloaded()
        {
            AudioListener.volume = isSound;
        }

        void OnBulletinBoardWindow(UIEventDispatcher sender)
        {
            // Clears the guide flag before raising the open event.
            DataProvider.EnvDataMgr.IsExcuteGuideOnCloseBulletinBoard = false;
            UiEventsDispatcher.Instance.RaiseEvent((UiEventTypes.UI_OPEN_BB_WINDOW));
        }
        //活动配置
        void OnActivityinfo(UIEventDispatcher sender)
        {

        }

        void OnBugCallback(UIEventDispatcher sender)
        {

        }

        /// <summary>
        /// Sends the active servant to spawn point 1 of the local-mode scene. Without that point it
        /// falls back to configured coordinates, scaled by 100 into whole-number position units.
        /// </summary>
        void OnNewerHelper(UIEventDispatcher sender)
        {
            var playerdata = DataProvider.LocalFullPlayerData;
            var activedServent = DataProvider.SceneObjProvider.GetActivedServant();

            short localModeSceneNo = LocalPlayerCfgHelper.Instance.localModeSceneNo;
            SpawnPointCfg spawnCfg = null;
            SceneCfgDataHelper sceneCfg = SceneCfgHelper.Instance.Get(localModeSceneNo);
            if (sceneCfg != null)
            {
                spawnCfg = sceneCfg.GetSpawnPointCfg(1);
            }

            if (spawnCfg == null)
            {
                // The int cast truncates, so x = 12.345 stores 1234.
                playerdata.pos_.x_ = (int)(LocalPlayerCfgHelper.Instance.x * 100f);
                playerdata.pos_.y_ = (int)(LocalPlayerCfgHelper.Instance.y * 100f);

                // Degrees to radians, so 90 gives π/2 ≈ 1.5708.
                playerdata.direction_ = System.Math.PI * LocalPlayerCfgHelper.Instance.direction / 180f;
            }
            else
            {
                playerdata.pos_.Clone(spawnCfg.pt_);
                playerdata.direction_ = spawnCfg.direction_;
            }

            // Divides by 100 again, so 1234 becomes 12.34. Data y becomes world z, and the height
            // starts at 0 until the terrain pick.
            UnityEngine.Vector3 poss = new UnityEngine.Vector3(
                playerdata.pos_.x_ / 100f, 0f, playerdata.pos_.y_ / 100f);
            BaseObject.PickTerrainPos(poss, out poss);
            activedServent.Transmit(poss);

            // Clearing and then updating the move target stops the servant from walking back
            // toward its old destination after the transmit.
            activedServent.ClearMoveTarget();
            activedServent.UpdateMoveTarget();


            // Sends the position in the integer units held in player data.
            UiEventsDispatcher.Instance.RaiseEvent(
                        UiEventTypes.RESET_SERVANT_POS, playerdata.pos_.x_, playerdata.pos_.y_);


            Hide();
        }

        void OnAccessWWW(UIEventDispatcher sender)
        {
           UIManager.Show<ActivationCodeInputWindow>();
        }

        void OnBackMainPanel(UIEventDispatcher sender)
        {
            // The window is deactivated before the confirmation box opens. Only the OK path raises
            // RETURN_SELECT.
            this.gameObject.SetActive(false);
            MsgBoxInfo msgbox = new MsgBoxInfo();
            msgbox.message = "MsgBox_Message_RetuenLogin_Tip";
            msgbox.type = MsgBoxInfo.ButtonType.OkCancel;
            MsgBoxWindow.OnOkEvent += (MsgBoxObject itemObject, object itemData) =>
            {
                UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.RETURN_SELECT);
            };

            MsgBoxWindow.Show("HOkCanel", "Warning", msgbox);
        }

        /// <summary>
        /// The first press adds a Statistics overlay with spacing 5 and 30. Later presses toggle
        /// its enabled state.
        /// </summary>
        void OnFPSSwitcher(UIEventDispatcher sender)
        {
            GameObject gameObj = AppStarter.Instance.gameObject;
            Statistics statistic = gameObj.GetComponent<Statistics>();

            if (statistic == null)
            {
                statistic = gameObj.AddComponent<Statistics>();
                statistic.HorizontalSpace = 5;
                statistic.VerticalSpace = 30;
            }
            else
            {
                statistic.enabled = !statistic.enabled;
            }
        }

        void OnClose(UIEventDispatcher sender)
        {
            UIManager.Hide<SettingConfigWindow>();
        }

        void OnSelectSound(UIEventDispatcher sender)
        {
            // Any volume other than exactly 1.0 becomes 1.0, and 1.0 becomes 0.0.
            if (AudioListener.volume != 1.0f)
            {
                AudioListener.volume = 1.0f;
            }
            else
            {
                AudioListener.volume = 0.0f;            
            }
            isSound = AudioListener.volume;

            // The label and saved value follow isSoundOpen, not the volume just set.
            if (isSoundOpen)
            {
                sound.text = "声音： 关";
                isSoundOpen = false;
                PlayerPrefs.SetInt("Sound", 0);

            }
            else
            {
                sound.text = "声音： 开";
                isSoundOpen = true;
                PlayerPrefs.SetInt("Sound", 1);
            }

            // Writes the preference to disk now, not only when the app exits.
            PlayerPrefs.Save();
        }


        void OnChangeDisplay(UIEventDispatcher sender)
        {
            // Swaps between levels 0 and 2, matching the values OnPrepared reads back.
            if (isHighDisplay)
            {
                QualitySettings.SetQualityLevel(0);
                display.text = "画质： 低";
                isHighDisplay = false;
                PlayerPrefs.SetInt("DisplayQuality", 0);
            }
            else
            {
                QualitySettings.SetQualityLevel(2);
                display.text = "画质： 高";
                isHighDisplay = true;
                PlayerPrefs.SetInt("DisplayQuality", 2);
            }

            PlayerPrefs.Save();
        }

    }
}
