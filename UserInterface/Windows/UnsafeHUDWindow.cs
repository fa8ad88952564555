using System.Collections.Generic;
using CoreSystem.Basis;
using GameData;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;

namespace UserInterface.Windows
{
    /// <summary>
    /// 战斗界面: the mission HUD. It shows the mission's countdown, the combo, the anger, the stage
    /// target with its progress, the buff words, and the assist (summon) buttons of the fight
    /// servants not in the fight; its buttons raise their UI events.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/UnsafeHUDWindow")]
    public sealed class UnsafeHUDWindow : UIWindow
    {
        /// <summary>
        /// The debug button's kill-all, set by the mission scene.
        /// </summary>
        public static DefaultHandler killAllEnemyHandler = null;

        /// <summary>
        /// The time spent in the mission, in seconds (scaled time: a pause doesn't count).
        /// </summary>
        public static float costTime = 0f;

        [SerializeField]
        private UILabel countDownLabel = null;

        [SerializeField]
        private UILabel comboLabel = null;

        /// <summary>
        /// How long the combo stays shown after its last hit, in seconds.
        /// </summary>
        [SerializeField]
        private float comboKeepTime = 3f;

        [SerializeField]
        private UILabel angerLabel = null;

        [SerializeField]
        private UILabel targetLabel = null;

        /// <summary>
        /// The buff word (gain or debuff) last shown.
        /// </summary>
        [SerializeField]
        private UILabel wordLabel = null;

        [SerializeField]
        private GameObject pauseButton = null;

        [SerializeField]
        private GameObject pausePanel = null;

        /// <summary>
        /// The assist buttons, their dispatchers' paramStr their index.
        /// </summary>
        [SerializeField]
        private GameObject[] assistButtons = null;

        /// <summary>
        /// The masks over the assist buttons, by the same index.
        /// </summary>
        [SerializeField]
        private GameObject[] assistMasks = null;

        private float m_CountDown = 0f;
        private bool m_CountDownRunning = false;
        private int m_Combo = 0;
        private float m_ComboTime = 0f;
        private MissionTargetElementData m_Target = null;
        private long m_CurFightGuid = 0;
        private List<long> m_AssistGuids = new List<long>();

        /// <summary>
        /// Starts the countdown from the given seconds.
        /// </summary>
        public void StartCountDown(float seconds)
        {
            m_CountDown = seconds;
            m_CountDownRunning = true;
            ShowCountDown();
        }

        /// <summary>
        /// Stops the countdown and hides it.
        /// </summary>
        public void StopCountDown()
        {
            m_CountDownRunning = false;
            if (countDownLabel != null)
            {
                countDownLabel.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// The activity's clock (PvP): a countdown of the given seconds.
        /// </summary>
        public void StartActivityClock(int seconds)
        {
            StartCountDown(seconds);
        }

        /// <summary>
        /// The mission starts: its time spent counts from zero.
        /// </summary>
        public void ResetClock()
        {
            costTime = 0f;
        }

        /// <summary>
        /// Fills the assist buttons with the fight servants other than the one fighting.
        /// </summary>
        public void InitAssistSkill()
        {
            m_AssistGuids.Clear();
            if (DataProvider.SceneObjProvider == null || DataProvider.SceneObjProvider.GetRealLocalPlayer() == null)
            {
                RefreshAssist();
                return;
            }
            Map<sbyte, ServantRune> fightList = DataProvider.LocalFullPlayerData.servant_bag_data_.fight_servant_guid_;
            Map<sbyte, ServantRune>.Enumerator iter = fightList.GetEnumerator();
            while (iter.MoveNext())
            {
                long guid = iter.Current.Value.guid_;
                if (guid != 0 && guid != m_CurFightGuid)
                {
                    m_AssistGuids.Add(guid);
                }
            }
            RefreshAssist();
        }

        /// <summary>
        /// Takes the servant fighting from the scene and fills the assist buttons again.
        /// </summary>
        public void InitFightHeadData()
        {
            if (DataProvider.SceneObjProvider != null && DataProvider.SceneObjProvider.GetActivedServant() != null)
            {
                m_CurFightGuid = DataProvider.SceneObjProvider.GetActivedServant().CreatureData.id_;
            }
            InitAssistSkill();
        }

        /// <summary>
        /// The servant of the guid fights now.
        /// </summary>
        public void ResetCurFightLocalServant(long guid)
        {
            m_CurFightGuid = guid;
            InitAssistSkill();
        }

        /// <summary>
        /// The switch of servants ended: the assist buttons show the servants now off the fight.
        /// </summary>
        public void OnSwitchComplete()
        {
            RefreshAssist();
        }

        /// <summary>
        /// The servant of the guid was summoned: its assist button is masked.
        /// </summary>
        public void StartAssisSkillCD(long guid)
        {
            SetAssisSkillMask(guid, true);
        }

        /// <summary>
        /// Masks or unmasks the assist button of the servant.
        /// </summary>
        public void SetAssisSkillMask(long guid, bool flag)
        {
            int index = m_AssistGuids.IndexOf(guid);
            if (assistMasks != null && index >= 0 && index < assistMasks.Length && assistMasks[index] != null)
            {
                assistMasks[index].SetActive(flag);
            }
        }

        /// <summary>
        /// The servants came back to life: every assist button is unmasked.
        /// </summary>
        public void OnReviveServant()
        {
            for (int i = 0; assistMasks != null && i < assistMasks.Length; ++i)
            {
                if (assistMasks[i] != null)
                {
                    assistMasks[i].SetActive(false);
                }
            }
        }

        public void OnAngerChange(int value)
        {
            if (angerLabel != null)
            {
                angerLabel.text = value.ToString();
            }
        }

        /// <summary>
        /// Adds hits to the combo and shows it for comboKeepTime more.
        /// </summary>
        public void AddComboCount(int value)
        {
            m_Combo += value;
            m_ComboTime = comboKeepTime;
            if (comboLabel != null)
            {
                comboLabel.text = m_Combo.ToString();
                comboLabel.gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Shows the stage's target.
        /// </summary>
        public void RegionTargerInfo(MissionTargetElementData target)
        {
            m_Target = target;
            ShowTarget();
        }

        /// <summary>
        /// A creature of the class died: the target's progress counts it.
        /// </summary>
        public void RegionDie(short classID)
        {
            if (m_Target != null && m_Target.OnDie(classID))
            {
                ShowTarget();
            }
        }

        public void GenerateGainWord(Vector3 pos, int classID, Color color)
        {
            ShowWord(pos, classID, color);
        }

        public void GenerateDebuffWord(Vector3 pos, int classID, Color color)
        {
            ShowWord(pos, classID, color);
        }

        public void ShowPauseButton(bool flag)
        {
            if (pauseButton != null)
            {
                pauseButton.SetActive(flag);
            }
        }

        protected override void OnPreShow()
        {
            m_Combo = 0;
            m_ComboTime = 0f;
            m_Target = null;
            if (comboLabel != null)
            {
                comboLabel.gameObject.SetActive(false);
            }
            if (pausePanel != null)
            {
                pausePanel.SetActive(false);
            }
            ShowTarget();
            base.OnPreShow();
        }

        /// <summary>
        /// Counts the time spent, the countdown (stopping at zero) and the combo's display time.
        /// </summary>
        protected override void OnUpdate()
        {
            base.OnUpdate();
            costTime += Time.deltaTime;
            if (m_CountDownRunning)
            {
                m_CountDown -= Time.deltaTime;
                if (m_CountDown <= 0f)
                {
                    m_CountDown = 0f;
                    m_CountDownRunning = false;
                }
                ShowCountDown();
            }
            if (m_ComboTime > 0f)
            {
                m_ComboTime -= Time.deltaTime;
                if (m_ComboTime <= 0f)
                {
                    m_Combo = 0;
                    if (comboLabel != null)
                    {
                        comboLabel.gameObject.SetActive(false);
                    }
                }
            }
        }

        protected override void OnPostHide()
        {
            Time.timeScale = 1f;
            base.OnPostHide();
        }

        /// <summary>
        /// 助战: summons the servant of the button (CAST_SERVANT_SPELL with its guid).
        /// </summary>
        private void OnAssistClick(UIEventDispatcher sender, string param)
        {
            int index;
            if (!int.TryParse(param, out index) || index < 0 || index >= m_AssistGuids.Count)
            {
                return;
            }
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.CAST_SERVANT_SPELL, m_AssistGuids[index]);
        }

        /// <summary>
        /// 双指技能 (UI_PLAY_TWO_FINGER_SKILL).
        /// </summary>
        private void OnTwoFingerSkillClick(UIEventDispatcher sender)
        {
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UI_PLAY_TWO_FINGER_SKILL);
        }

        /// <summary>
        /// The debug button: runs the scene's kill-all.
        /// </summary>
        private void OnKillAllClick(UIEventDispatcher sender)
        {
            if (killAllEnemyHandler != null)
            {
                killAllEnemyHandler();
            }
        }

        /// <summary>
        /// 暂停: stops the game's time and shows the pause panel.
        /// </summary>
        private void OnPauseClick(UIEventDispatcher sender)
        {
            Time.timeScale = 0f;
            if (pausePanel != null)
            {
                pausePanel.SetActive(true);
            }
        }

        private void OnResumeClick(UIEventDispatcher sender)
        {
            Time.timeScale = 1f;
            if (pausePanel != null)
            {
                pausePanel.SetActive(false);
            }
        }

        /// <summary>
        /// Leaves the mission from the pause panel (LEAVE_ROOM).
        /// </summary>
        private void OnLeaveClick(UIEventDispatcher sender)
        {
            OnResumeClick(sender);
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.LEAVE_ROOM);
        }

        private void ShowCountDown()
        {
            if (countDownLabel == null)
            {
                return;
            }
            countDownLabel.gameObject.SetActive(true);
            int seconds = (int)Mathf.Ceil(m_CountDown);
            countDownLabel.text = (seconds / 60).ToString("00") + ":" + (seconds % 60).ToString("00");
        }

        private void ShowTarget()
        {
            if (targetLabel == null)
            {
                return;
            }
            targetLabel.text = m_Target == null ? string.Empty
                : DataProvider.Localize("MissionTarget_" + m_Target.targetType) + " " + m_Target.Text;
        }

        private void ShowWord(Vector3 pos, int classID, Color color)
        {
            if (wordLabel == null)
            {
                return;
            }
            wordLabel.text = DataProvider.Localize("Buff_" + classID);
            wordLabel.color = color;
            wordLabel.transform.position = pos;
            wordLabel.gameObject.SetActive(true);
        }

        /// <summary>
        /// One assist button a servant off the fight, unmasked; the others off.
        /// </summary>
        private void RefreshAssist()
        {
            for (int i = 0; assistButtons != null && i < assistButtons.Length; ++i)
            {
                if (assistButtons[i] != null)
                {
                    assistButtons[i].SetActive(i < m_AssistGuids.Count);
                }
                if (assistMasks != null && i < assistMasks.Length && assistMasks[i] != null)
                {
                    assistMasks[i].SetActive(false);
                }
            }
        }
    }
}
