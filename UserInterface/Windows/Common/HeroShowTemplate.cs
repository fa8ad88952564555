using System.Collections.Generic;
using CoreSystem.Basis;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 英雄展示: shows a servant just gained (its name) and plays its tweens for a while, then tells
    /// its window through AnimationFinishEvent.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/HeroShowTemplate")]
    public class HeroShowTemplate : MonoBehaviour
    {
        public event DefaultHandler AnimationFinishEvent;

        [HideInInspector]
        public UIPlayTween[] playTarget = new UIPlayTween[0];

        /// <summary>The list of a ten draw's heroes (rows: HeroShowTemplateDataProvider).</summary>
        public UIListView targetListView = null;

        [SerializeField]
        private UILabel nameLabel = null;

        private bool m_IsSeek = false;

        private UIWindow m_Window = null;
        private float m_LeftTime = -1;

        public void SetWindow(UIWindow window)
        {
            m_Window = window;
        }

        public void PlayAnimation(short classID, bool isRecruit, bool isTen, float showTime, bool autoFinish)
        {
            PlayAnimation(classID, isRecruit, isTen, showTime, autoFinish, 0);
        }

        /// <summary>
        /// Shows the servant of classID for showTime seconds; with autoFinish the end is told when
        /// they are over.
        /// </summary>
        public void PlayAnimation(short classID, bool isRecruit, bool isTen, float showTime, bool autoFinish, int index)
        {
            ServantAttrCfg cfg = ServantCfgHelper.Instance.GetAttrCfg(classID);
            if (nameLabel != null)
            {
                nameLabel.text = cfg == null ? classID.ToString() : cfg.name_;
            }
            for (int i = 0; i < playTarget.Length; ++i)
            {
                playTarget[i].Play(true);
            }
            m_LeftTime = autoFinish ? showTime : -1;
        }

        /// <summary>Whether the heroes shown next come from a seek (求贤) rather than an employ.</summary>
        public void SetIsSeek(bool isSeek)
        {
            m_IsSeek = isSeek;
        }

        /// <summary>
        /// Shows a ten draw's heroes in targetListView (sized by the caller) and plays the tweens;
        /// the end is told after the usual showing time.
        /// </summary>
        public void PlayTenAnimation(List<ServantEmployOutData> heroes)
        {
            if (nameLabel != null)
            {
                nameLabel.text = (m_IsSeek ? "求贤" : "招募") + " x" + heroes.Count;
            }
            targetListView.Refresh();
            for (int i = 0; i < playTarget.Length; ++i)
            {
                playTarget[i].Play(true);
            }
            m_LeftTime = 5;
        }

        private void Update()
        {
            if (m_LeftTime < 0)
            {
                return;
            }
            m_LeftTime -= Time.deltaTime;
            if (m_LeftTime < 0 && AnimationFinishEvent != null)
            {
                AnimationFinishEvent();
            }
        }
    }
}
