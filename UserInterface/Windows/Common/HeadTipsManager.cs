using System.Collections.Generic;
using UnityEngine;
using UserInterface.Common;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 头顶上飘的状态管理: hands out head tips (HeadTipsObject copies of a template, kept in a pool
    /// under a parent) to creatures, changes their names and HP, and takes them back when the
    /// creature goes or is destroyed.
    /// </summary>
    public sealed class HeadTipsManager
    {
        /// <summary>
        /// How long a touched tip stays shown, in seconds.
        /// </summary>
        public float headTipsLifeTime = 3f;

        private Transform m_Parent = null;
        private HeadTipsObject m_Template = null;
        private List<HeadTipsObject> m_FreeList = new List<HeadTipsObject>();
        private Dictionary<GameObject, HeadTipsObject> m_ActiveTips = new Dictionary<GameObject, HeadTipsObject>();

        /// <summary>
        /// Makes poolSize free tips from the template under the parent.
        /// </summary>
        public void Initialize(Transform parent, HeadTipsObject template, int poolSize)
        {
            m_Parent = parent;
            m_Template = template;
            if (m_Template == null)
            {
                return;
            }
            m_Template.gameObject.SetActive(false);
            for (int i = 0; i < poolSize; ++i)
            {
                m_FreeList.Add(CreateTips());
            }
        }

        /// <summary>
        /// A tip with the name and the HP bar.
        /// </summary>
        public void GenerateHeadTips(GameObject go)
        {
            GenerateHeadTips(go, (int)HeadTipsContent.Name | (int)HeadTipsContent.NormalHP);
        }

        public void GenerateHeadTips(GameObject go, int contentMask)
        {
            GenerateHeadTips(go, contentMask, false);
        }

        /// <summary>
        /// Gives the creature a tip showing the parts of the mask (its own tip again when it has
        /// one); an always displayed tip doesn't turn off with time.
        /// </summary>
        public void GenerateHeadTips(GameObject go, int contentMask, bool alwaysDisplay)
        {
            if (go == null || m_Template == null)
            {
                return;
            }
            HeadTipsObject tips;
            if (!m_ActiveTips.TryGetValue(go, out tips))
            {
                if (m_FreeList.Count > 0)
                {
                    tips = m_FreeList[m_FreeList.Count - 1];
                    m_FreeList.RemoveAt(m_FreeList.Count - 1);
                }
                else
                {
                    tips = CreateTips();
                }
                m_ActiveTips[go] = tips;
            }
            tips.Bind(go, contentMask, alwaysDisplay);
            tips.Touch(headTipsLifeTime);
        }

        /// <summary>
        /// Takes the creature's tip back into the pool.
        /// </summary>
        public void CollectHeadTips(GameObject go)
        {
            HeadTipsObject tips;
            if (go == null || !m_ActiveTips.TryGetValue(go, out tips))
            {
                return;
            }
            m_ActiveTips.Remove(go);
            Free(tips);
        }

        public void CollectHeadTipsAll()
        {
            foreach (HeadTipsObject tips in m_ActiveTips.Values)
            {
                Free(tips);
            }
            m_ActiveTips.Clear();
        }

        /// <summary>
        /// Shows the creature's tip for its life time again.
        /// </summary>
        public void TouchHeadTips(GameObject go)
        {
            HeadTipsObject tips = Find(go);
            if (tips != null)
            {
                tips.Touch(headTipsLifeTime);
            }
        }

        /// <summary>
        /// Sets the name on the creature's tip; false when it has none.
        /// </summary>
        public bool ChangeName(GameObject go, string showName, Color color)
        {
            HeadTipsObject tips = Find(go);
            if (tips == null)
            {
                return false;
            }
            tips.SetName(showName, color);
            return true;
        }

        /// <summary>
        /// Sets the HP on the creature's tip and shows it; false when it has none.
        /// </summary>
        public bool ChangeHP(GameObject go, float hp, Color color)
        {
            HeadTipsObject tips = Find(go);
            if (tips == null)
            {
                return false;
            }
            tips.SetHP(hp, color);
            tips.Touch(headTipsLifeTime);
            return true;
        }

        /// <summary>
        /// Each frame: tips of destroyed creatures go back into the pool, the others follow their
        /// creature and count their life down.
        /// </summary>
        public void Update()
        {
            List<GameObject> gone = null;
            foreach (KeyValuePair<GameObject, HeadTipsObject> item in m_ActiveTips)
            {
                if (item.Key == null)
                {
                    if (gone == null)
                    {
                        gone = new List<GameObject>();
                    }
                    gone.Add(item.Key);
                }
                else if (item.Value != null)
                {
                    item.Value.UpdateTip(Time.deltaTime);
                }
            }
            if (gone != null)
            {
                for (int i = 0; i < gone.Count; ++i)
                {
                    Free(m_ActiveTips[gone[i]]);
                    m_ActiveTips.Remove(gone[i]);
                }
            }
        }

        /// <summary>
        /// Destroys every tip.
        /// </summary>
        public void Shutdown()
        {
            foreach (HeadTipsObject tips in m_ActiveTips.Values)
            {
                if (tips != null)
                {
                    Object.Destroy(tips.gameObject);
                }
            }
            for (int i = 0; i < m_FreeList.Count; ++i)
            {
                if (m_FreeList[i] != null)
                {
                    Object.Destroy(m_FreeList[i].gameObject);
                }
            }
            m_ActiveTips.Clear();
            m_FreeList.Clear();
        }

        private HeadTipsObject Find(GameObject go)
        {
            HeadTipsObject tips;
            if (go == null || !m_ActiveTips.TryGetValue(go, out tips))
            {
                return null;
            }
            return tips;
        }

        private HeadTipsObject CreateTips()
        {
            GameObject go = (GameObject)Object.Instantiate(m_Template.gameObject);
            go.transform.parent = m_Parent;
            go.SetActive(false);
            return go.GetComponent<HeadTipsObject>();
        }

        private void Free(HeadTipsObject tips)
        {
            if (tips == null)
            {
                return;
            }
            tips.Unbind();
            m_FreeList.Add(tips);
        }
    }
}
