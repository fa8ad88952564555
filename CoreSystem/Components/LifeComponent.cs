namespace CoreSystem.Components
{
    using CoreSystem.Assistant;
    using CoreSystem.Basis;
    using UnityEngine;

    ///<summary>
    ///Component that manages the life time.
    ///</summary>
    [AddComponentMenu("SylaNo/Basis/LifeComponent")]
    public sealed class LifeComponent : MonoBehaviour
    {
        ///<summary>
        ///Destroy method that allows to extends.
        ///</summary>
        public Param1Handler<GameObject> destroyMethod = null;

        ///<summary>
        ///Logical function for detect lift time.
        ///</summary>
        public Param1ReturnHandler<LifeComponent, bool> detectMethod = null;

        ///<summary>
        ///The live frame of the game object.
        ///</summary>
        public int lifeFrame = -1;

        ///<summary>
        ///The live time seconds of the game object.
        ///</summary>
        public float lifeTime = -1f;

        ///<summary>
        ///LifeComponent will wait the child is none, and then destroy self.
        ///</summary>
        public bool mustNoChildren = false;

        ///<summary>
        ///True if calculate the life time scale.
        ///</summary>
        public bool timeScale = true;

        ///<summary>
        ///True if destroy LifeComponent instead of destroy gameObject.
        ///</summary>
        public bool destroySelf = false;

        /// <summary>
        /// Only the callback matching this value runs the life check; the other callbacks still
        /// raise their events.
        /// </summary>
        public CheckTime checkTime = CheckTime.Normal;

        public enum CheckTime
        {
            Normal,
            Fixed,
            Late,
            /// <summary>
            /// Checks once when the component is enabled and once when it is disabled, so a timed
            /// life only counts down on those two moments.
            /// </summary>
            Actived,
        }

        public event DefaultHandler StartEvent;
        public event Param1Handler<bool> ActivedEvent;
        public event DefaultHandler UpdateEvent;
        public event DefaultHandler FixedUpdateEvent;
        public event DefaultHandler LateUpdateEvent;
        public event DefaultHandler LifeOverEvent;
        public event DefaultHandler DestroyEvent;

        private void Awake()
        {
            // Seeds the unscaled clock so the first unscaled countdown step measures from Awake
            // rather than from zero.
            m_LastTime = Time.realtimeSinceStartup;
        }

        private void Start()
        {
            if (StartEvent != null)
                StartEvent();
        }

        private void Update()
        {
            if (UpdateEvent != null)
                UpdateEvent();

            if (checkTime == CheckTime.Normal)
                ProcessLife();
        }

        private void FixedUpdate()
        {
            if (FixedUpdateEvent != null)
                FixedUpdateEvent();

            if (checkTime == CheckTime.Fixed)
                ProcessLife();
        }

        private void LateUpdate()
        {
            if (LateUpdateEvent != null)
                LateUpdateEvent();

            if (checkTime == CheckTime.Late)
                ProcessLife();
        }

        private void OnEnable()
        {
            if (ActivedEvent != null)
                ActivedEvent(true);

            if (checkTime == CheckTime.Actived)
                ProcessLife();
        }

        private void OnDisable()
        {
            if (ActivedEvent != null)
                ActivedEvent(false);

            if (checkTime == CheckTime.Actived)
                ProcessLife();
        }

        private void OnDestroy()
        {
            if (DestroyEvent != null)
                DestroyEvent();
        }

        private void ProcessLife()
        {
            // Once waiting on children, the timer and detect method are no longer consulted; only
            // an empty child list ends the life.
            if (m_WaitingChildren)
            {
                // Waiting children destroy to be over.
                if (this.transform.childCount == 0)
                    DoLifeOver();
            }
            else if (detectMethod != null)
            {
                // Detect by the detect method.
                if (!detectMethod(this))
                    OnLifeOver();
            }
            else if (lifeTime >= 0f)
            {
                // Detect by the life time value.
                if (timeScale)
                {
                    // Detect by the time counting.
                    lifeTime -= Time.deltaTime;
                }
                else
                {
                    // Detect by the unscaled time counting.
                    lifeTime -= Time.realtimeSinceStartup - m_LastTime;
                    // Each unscaled step subtracts real seconds since the previous check, so
                    // pausing via timeScale does not stop the countdown.
                    m_LastTime = Time.realtimeSinceStartup;
                }
                if (lifeTime <= 0f)
                {
                    // Clamped to zero so the branch stays taken on later checks while waiting on
                    // children.
                    lifeTime = 0f;
                    OnLifeOver();
                }
            }
            else if (lifeFrame >= 0)
            {
                // Detect by the life frame value.
                lifeFrame--;
                // Decrement happens before the test, so lifeFrame 3 ends on the third check and 0
                // ends on the first.
                if (lifeFrame <= 0)
                {
                    lifeFrame = 0;
                    OnLifeOver();
                }
            }
            else
            {
                // Live over.
                OnLifeOver();
            }
        }

        private void OnLifeOver()
        {
            // Defers destruction until every child is gone; later checks then go through the
            // waiting branch.
            if (mustNoChildren && this.transform.childCount != 0)
            {
                // Waiting children to be none.
                m_WaitingChildren = true;
            }
            else
            {
                DoLifeOver();
            }
        }

        private void DoLifeOver()
        {
            if (LifeOverEvent != null)
                LifeOverEvent();

            // A custom destroy method replaces both destroy options, so destroySelf is ignored
            // when one is set.
            if (destroyMethod != null)
            {
                destroyMethod(this.gameObject);
            }
            else
            {
                // Destroy component or game object.
                if (destroySelf)
                    CoreUtility.Destroy(this);
                else
                    CoreUtility.Destroy(this.gameObject);
            }
        }

        private float m_LastTime = 0f;
        private bool m_WaitingChildren = false;
    }
}
