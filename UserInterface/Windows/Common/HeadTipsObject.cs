using UnityEngine;
using UserInterface.Common;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 头顶上飘的状态: the name and HP bar over one creature. HeadTipsManager binds it to the
    /// creature, shows the parts its content mask (HeadTipsContent) names, and hides it when its
    /// life runs out unless it is always displayed.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/HeadTipsObject")]
    public sealed class HeadTipsObject : MonoBehaviour
    {
        [SerializeField]
        private UILabel nameLabel = null;

        [SerializeField]
        private UISlider hpBar = null;

        [SerializeField]
        private UILabel hpLabel = null;

        private GameObject m_Target = null;
        private bool m_AlwaysDisplay = false;
        private float m_Life = 0f;

        /// <summary>
        /// The creature the tip stands over.
        /// </summary>
        public GameObject Target
        {
            get { return m_Target; }
        }

        /// <summary>
        /// Binds the tip to the creature and shows the parts of the mask.
        /// </summary>
        public void Bind(GameObject target, int contentMask, bool alwaysDisplay)
        {
            m_Target = target;
            m_AlwaysDisplay = alwaysDisplay;
            bool showName = (contentMask & ((int)HeadTipsContent.Name | (int)HeadTipsContent.ServantName)) != 0;
            bool showHP = (contentMask & ((int)HeadTipsContent.NormalHP | (int)HeadTipsContent.BossHP)) != 0;
            if (nameLabel != null)
            {
                nameLabel.gameObject.SetActive(showName);
            }
            if (hpBar != null)
            {
                hpBar.gameObject.SetActive(showHP);
            }
            if (hpLabel != null)
            {
                hpLabel.gameObject.SetActive(showHP);
            }
            Follow();
        }

        /// <summary>
        /// Frees the tip: it forgets its creature and turns off.
        /// </summary>
        public void Unbind()
        {
            m_Target = null;
            m_Life = 0f;
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Shows the tip for lifeTime seconds more.
        /// </summary>
        public void Touch(float lifeTime)
        {
            m_Life = lifeTime;
            if (!gameObject.activeSelf)
            {
                gameObject.SetActive(true);
            }
        }

        public void SetName(string showName, Color color)
        {
            if (nameLabel != null)
            {
                nameLabel.text = showName;
                nameLabel.color = color;
            }
        }

        /// <summary>
        /// Sets the HP bar to hp (a fraction), rounded to three decimals.
        /// </summary>
        public void SetHP(float hp, Color color)
        {
            float value = (float)System.Math.Round(hp, 3);
            if (hpBar != null)
            {
                hpBar.value = value;
            }
            if (hpLabel != null)
            {
                hpLabel.text = value.ToString("0.###");
                hpLabel.color = color;
            }
        }

        /// <summary>
        /// Follows the creature and counts the life down; a tip not always displayed turns off
        /// when its life runs out.
        /// </summary>
        public void UpdateTip(float deltaTime)
        {
            Follow();
            if (m_AlwaysDisplay || !gameObject.activeSelf)
            {
                return;
            }
            m_Life -= deltaTime;
            if (m_Life <= 0f)
            {
                gameObject.SetActive(false);
            }
        }

        private void Follow()
        {
            if (m_Target != null)
            {
                transform.position = m_Target.transform.position;
            }
        }
    }
}
