using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using System.Collections.Generic;

namespace EngineCommon.Basis
{
    /// <summary>
    /// Input manager
    /// </summary>
    public class InputManager
    {
        /// <summary>
        /// Single shared instance. Update is internal and virtual, so something in this assembly
        /// has to call it once per frame.
        /// </summary>
        static public InputManager Instance = new InputManager();

        /// <summary>
        /// Time interval of a single click, which is used to distinguish a click or hold 
        /// </summary>
        public float clickInterval = 0.35f;

        /// <summary>
        /// The interval of multi-clicking, used to determine whether multi-clicking event happened
        /// </summary>
        public float multiClickInterval = 0.35f;

        /// <summary>
        /// The interval of double-clicking, used to determine whether double-clicking event happened
        /// </summary>
        public float doubleClickInterval = 0.35f;

        // holding event related

        /// <summary>
        /// (In <i>holding</i> state) Time interval of the duration that new point and old point being compared, used to determine whether sliding
        /// gesture happened
        /// </summary>
        public float slidingMinTime = 0.1f;

        /// <summary>
        /// (In <i>holding</i> state) Points count of the duration that new point and old point being compared, used to determine whether sliding
        /// gesture happened
        /// </summary>
        public int slidingMinPixel = 100;

        /// <summary>
        /// Time of triggering HoldEvent if stayed in the same position and not exceeding holdTolerance
        /// </summary>
        public float holdingMinTime = 0.4f;

        /// <summary>
        /// If true, no longer trigger HoldEvent, once the gesture is detected to be sliding gesture ( which means sliding is intended ),
        /// new SlidingEvent will be continuousely triggered until touch is released
        /// </summary>
        public bool holdingTosliding = true;

        /// <summary>
        /// Enable or disable input manager
        /// </summary>
        public bool enableInput = true;

        public bool debugMessage = false;

        /// <summary>
        /// Viewport coordinates, 0 to 1 on both axes, so the default covers the whole camera
        /// viewport. Only presses and moves are checked against it; releases are always processed.
        /// </summary>
        public Rect validRect = new Rect(0, 0, 1, 1);

        protected Camera m_Camera = null;

        /// <summary>
        /// Every list except m_MultiClickEvents is cleared at the start of each Update.
        /// m_MultiClickEvents keeps entries across frames until they are older than
        /// multiClickInterval.
        /// </summary>
        protected List<PositionInfo> m_UpEvents = new List<PositionInfo>();
        protected List<PositionInfo> m_DownEvents = new List<PositionInfo>();
        protected List<PositionInfo> m_ClickEvents = new List<PositionInfo>();
        protected List<PositionInfo> m_DoubleClickEvents = new List<PositionInfo>();
        protected List<PositionInfo> m_HoldingEvents = new List<PositionInfo>();
        protected List<PositionInfo> m_SlidingEvents = new List<PositionInfo>();
        protected List<PositionInfo> m_MultiClickEvents = new List<PositionInfo>();
        /// <summary>
        /// Keyed by touch fingerId, or by mouse button 0 to 2 when no touches exist, so a finger
        /// and a mouse button with the same number share one StateInfo.
        /// </summary>
        protected Map<int, StateInfo> m_StateInfoMap = new Map<int, StateInfo>();

        /// <summary>
        /// StateInfo of each touch
        /// </summary>
        protected class StateInfo
        {
            /// <summary>
            /// These times start at the moment this StateInfo is created, which is the first frame
            /// its id is seen, not at a real press.
            /// </summary>
            public float downTime = Time.realtimeSinceStartup;
            public Vector3 downPos = Vector3.zero;
            public Vector3 lastDownPos = Vector3.zero;

            /// <summary>
            /// Time of the last accepted click or double click. Double-click timing is measured
            /// from here; before the first click there is none, so the first is no double click.
            /// </summary>
            public float clickTime = float.NegativeInfinity;

            public float slidingTime = Time.realtimeSinceStartup;

            public bool holdingState = false;
            public bool slidingState = false;

            public GameObject pickObject = null;
            public GameObject lastPickObject = null;

            // Record only points within a certain time duration ( holdInterval ), where the earliest is in the beginning of the queue. If <sliding>, clear the queue.
            public Queue<HoldInfo> holdingQueue = new Queue<HoldInfo>();
        };

        /// <summary>
        /// Store the position as well as the occuring-moment of each touch while holding
        /// </summary>
        protected struct HoldInfo
        {
            public float time;
            public Vector3 pos;
            public HoldInfo(float time, Vector3 pos)
            {
                this.time = time;
                this.pos = pos;
            }
        }

        /// <summary>
        /// Sets the camera.
        /// </summary>
        /// <value>The camera.</value>
        public Camera camera
        {
            get
            {
                if (m_Camera == null)
                {
                    m_Camera = Camera.main;
                }
                return m_Camera;
            }
            set
            {
                m_Camera = value;
            }
        }

        /// <summary>
        /// Returns the object under a screen position, or null. When it is null, every position
        /// counts as the same object.
        /// </summary>
        public Param1ReturnHandler<Vector3, GameObject> pickSelector;

        /// <summary>
        /// Mouse Down / Touch Down Events
        /// </summary>
        public event Param1Handler<List<PositionInfo>> DownEvent;

        /// <summary>
        /// Mouse Up / Touch Up Events
        /// </summary>
        public event Param1Handler<List<PositionInfo>> UpEvent;

        /// <summary>
        /// Mouse Click event / Touch Click event
        /// </summary>
        public event Param1Handler<List<PositionInfo>> ClickEvent;

        /// <summary>
        /// Consecutive Mouse Click events / Consecutive Touch Click events, assuming consecutive clicks
        /// </summary>
        public event Param1Handler<List<PositionInfo>> MultiClickEvent;

        /// <summary>
        /// Double Mouse Click event / Double Touch Click event, only triggered once consecutive clicks happened twice
        /// </summary>
        public event Param1Handler<List<PositionInfo>> DoubleClickEvent;

        /// <summary>
        /// Holding event, as Mouse / Touch down for a while ( holdTime is large ) and states stable ( holdTolerance is small )
        /// </summary>
        public event Param1Handler<List<PositionInfo>> HoldingEvent;

        /// <summary>
        /// Sliding event, as Mouse / Touch down for a while ( holdTime is large ) and states sliding ( holdTolerance is large )
        /// </summary>
        public event Param1Handler<List<PositionInfo>> SlidingEvent;

        /// <summary>
        /// update event
        /// </summary>
        virtual internal void Update()
        {
            // When input is disabled or there is no camera, the previous frame's lists stay as
            // they were and no events fire.
            if (!enableInput || camera == null)
                return;

            // clear all the events of last frame
            m_DownEvents.Clear();
            m_UpEvents.Clear();
            m_ClickEvents.Clear();
            m_DoubleClickEvents.Clear();
            m_HoldingEvents.Clear();
            m_SlidingEvents.Clear();

            //检查touch状态
            if (Input.touchCount > 0)
            {
                // Each touch is handled independently by its fingerId, so several fingers can
                // produce events in the same frame.
                for (int i = 0; i < Input.touchCount; ++i)
                {
                    Touch touchInfo = Input.GetTouch(i);
                    ProcessInputTouch(touchInfo.fingerId, touchInfo.phase, touchInfo.position);
                }
            }
            else
            {
                // Mouse buttons are read only when there are no touches. The same cursor position
                // is used for all three buttons.
                ProcessInputTouch(0, GetMouseTouchState(0), Input.mousePosition);
                ProcessInputTouch(1, GetMouseTouchState(1), Input.mousePosition);
                ProcessInputTouch(2, GetMouseTouchState(2), Input.mousePosition);
            }

            // This must run after the touch processing, so this frame's clicks are merged into the
            // multi-click list before the events are raised.
            ProcessMultiClick();

            // trigger the events
            if (m_DownEvents.Count != 0 && DownEvent != null)
            {
                DownEvent(m_DownEvents);
            }
            if (m_UpEvents.Count != 0 && UpEvent != null)
            {
                UpEvent(m_UpEvents);
            }
            if (m_ClickEvents.Count != 0 && ClickEvent != null)
            {
                ClickEvent(m_ClickEvents);
            }
            if (m_MultiClickEvents.Count != 0 && MultiClickEvent != null)
            {
                MultiClickEvent(m_MultiClickEvents);
            }
            if (m_DoubleClickEvents.Count != 0 && DoubleClickEvent != null)
            {
                DoubleClickEvent(m_DoubleClickEvents);
            }
            if (m_HoldingEvents.Count != 0 && HoldingEvent != null)
            {
                HoldingEvent(m_HoldingEvents);
            }
            if (m_SlidingEvents.Count != 0 && SlidingEvent != null)
            {
                SlidingEvent(m_SlidingEvents);
            }

            // debug info
            if (debugMessage)
            {
                if (m_DownEvents.Count != 0)
                {
                    for (int i = 0; i < m_DownEvents.Count; ++i)
                    {
                        PositionInfo pos = m_DownEvents[i];
                        DebugHelper.LogWarning("Down: Id=" + pos.id + " Pos=" + pos.current);
                    }
                }
                if (m_UpEvents.Count != 0)
                {
                    for (int i = 0; i < m_UpEvents.Count; ++i)
                    {
                        PositionInfo pos = m_UpEvents[i];
                        DebugHelper.LogWarning("Up: Id=" + pos.id + " Pos=" + pos.current);
                    }
                }
                if (m_ClickEvents.Count != 0)
                {
                    for (int i = 0; i < m_ClickEvents.Count; ++i)
                    {
                        PositionInfo pos = m_ClickEvents[i];
                        DebugHelper.LogWarning("Click: Id=" + pos.id + " Pos=" + pos.current);
                    }
                }
                if (m_MultiClickEvents.Count != 0)
                {
                    for (int i = 0; i < m_MultiClickEvents.Count; ++i)
                    {
                        PositionInfo pos = m_MultiClickEvents[i];
                        DebugHelper.LogWarning("MultiClick: Id=" + pos.id + " Pos=" + pos.current);
                    }
                }
                if (m_DoubleClickEvents.Count != 0)
                {
                    for (int i = 0; i < m_DoubleClickEvents.Count; ++i)
                    {
                        PositionInfo pos = m_DoubleClickEvents[i];
                        DebugHelper.LogWarning("DClick: Id=" + pos.id + " Pos=" + pos.current);
                    }
                }
                if (m_HoldingEvents.Count != 0)
                {
                    for (int i = 0; i < m_HoldingEvents.Count; ++i)
                    {
                        PositionInfo pos = m_HoldingEvents[i];
                        DebugHelper.LogWarning("Holding: Id=" + pos.id + " Pos=" + pos.current);
                    }
                }
                if (m_SlidingEvents.Count != 0)
                {
                    for (int i = 0; i < m_SlidingEvents.Count; ++i)
                    {
                        PositionInfo pos = m_SlidingEvents[i];
                        DebugHelper.LogWarning("Sliding: Id=" + pos.id + " Begin=" + pos.start + " End=" + pos.current);
                    }
                }
            }

        }

        /// <summary>
        /// Process user input
        /// </summary>
        /// <param name="buttonId">mouse button Id or touch finger Id</param>
        /// <param name="touchState">mouse or touch state</param>
        /// <param name="mousePosition">mouse position</param>
        protected void ProcessInputTouch(int buttonId, TouchPhase touchState, Vector3 mousePosition)
        {
            // state info
            StateInfo stateInfo = null;
            // State is created lazily and never removed, so every id ever seen keeps its entry.
            if (!m_StateInfoMap.TryGetValue(buttonId, out stateInfo))
            {
                stateInfo = new StateInfo();
                m_StateInfoMap.Add(buttonId, stateInfo);
            }

            // mouse or touch released
            if (touchState == TouchPhase.Ended)
            {
                // The up event fires regardless of validRect or picking, and holding and sliding
                // are always reset, so a release outside the area still ends the gesture.
                m_UpEvents.Add(new PositionInfo(buttonId, mousePosition));
                // Clicks count only if the pointer is still over the object picked at press time.
                if (PickObject(stateInfo, mousePosition))
                {
                    // double click
                    if (stateInfo.pickObject == stateInfo.lastPickObject && IsTouchDoubleClick(stateInfo))
                    {
                        stateInfo.clickTime = Time.realtimeSinceStartup;
                        m_DoubleClickEvents.Add(new PositionInfo(buttonId, mousePosition, stateInfo.downPos));
                    }
                    // click
                    else if (IsTouchClick(stateInfo))
                    {
                        stateInfo.clickTime = Time.realtimeSinceStartup;
                        m_ClickEvents.Add(new PositionInfo(buttonId, mousePosition, stateInfo.downPos));
                    }
                }
                stateInfo.holdingState = false;
                stateInfo.slidingState = false;
            }
            else
            {
                // Presses and moves outside validRect are ignored entirely. A press there never
                // updates downTime or downPos.
                if (!ValidScreenPos(mousePosition))
                    return;

                // mouse or touch down
                if (touchState == TouchPhase.Began)
                {
                    stateInfo.holdingQueue.Clear();
                    stateInfo.holdingState = false;
                    stateInfo.slidingState = false;
                    stateInfo.downTime = Time.realtimeSinceStartup;
                    // The previous press position and object are kept. The object is what the
                    // double-click comparison uses.
                    stateInfo.lastDownPos = stateInfo.downPos;
                    stateInfo.downPos = mousePosition;
                    stateInfo.lastPickObject = stateInfo.pickObject;
                	stateInfo.pickObject = pickSelector == null ? null : pickSelector( mousePosition );

                    m_DownEvents.Add(new PositionInfo(buttonId, mousePosition));
                }
                // mouse or touch down / holding
                else if (touchState == TouchPhase.Moved || touchState == TouchPhase.Stationary)
                {
                    // Only Points Where < Now Time - Hold Interval > can be recorded for the first point;
                    stateInfo.holdingQueue.Enqueue(new HoldInfo(Time.realtimeSinceStartup, mousePosition));
                    // The entry just enqueued has a time difference of 0, so this loop stops at it
                    // at the latest and Peek never runs on an empty queue.
                    HoldInfo first = stateInfo.holdingQueue.Peek();
                    while (Time.realtimeSinceStartup - first.time > slidingMinTime)  // holding interval threshold
                    {
                        stateInfo.holdingQueue.Dequeue();
                        first = stateInfo.holdingQueue.Peek();
                    }

                    // sliding state
                    if (stateInfo.slidingState)
                    {
                        m_SlidingEvents.Add(new PositionInfo(buttonId, mousePosition, stateInfo.downPos, true));
                    }
                    // holding state
                    else if (stateInfo.holdingState)
                    {
                        m_HoldingEvents.Add(new PositionInfo(buttonId, mousePosition, stateInfo.downPos, true));
                    }

                    // Detection happens only while the pointer stays over the object picked at
                    // press.
                    if (PickObject(stateInfo, mousePosition))
                    {
                        // sliding state
                        if (IsTouchSliding(stateInfo, mousePosition))
                        {
                            stateInfo.slidingState = true;
                            m_SlidingEvents.Add(new PositionInfo(buttonId, mousePosition, stateInfo.downPos, false));
                        }
                        // holding state
                        else if (IsTouchHolding(stateInfo))
                        {
                            stateInfo.holdingState = true;
                            m_HoldingEvents.Add(new PositionInfo(buttonId, mousePosition, stateInfo.downPos, false));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps at most one entry per id, the latest click, and drops entries older than
        /// multiClickInterval.
        /// </summary>
        private void ProcessMultiClick()
        {
            // remove timeout clicks
            for (int i = 0; i < m_MultiClickEvents.Count; ++i)
            {
                PositionInfo pos = m_MultiClickEvents[i];
                if (Time.realtimeSinceStartup - pos.time > multiClickInterval)
                {
                    // Stepping i back after RemoveAt keeps the next element from being skipped.
                    m_MultiClickEvents.RemoveAt(i);
                    --i;
                }
            }

            // add click event
            for (int i = 0; i < m_ClickEvents.Count; ++i)
            {
                PositionInfo pos = m_ClickEvents[i];
                bool replace = false;
                for (int j = 0; j < m_MultiClickEvents.Count; ++j)
                {
                    if (m_MultiClickEvents[j].id == pos.id)
                    {
                        replace = true;
                        // Replacing the entry keeps one per id while refreshing its time. A newer
                        // click within the interval therefore extends the multi-click chain.
                        m_MultiClickEvents[j] = pos;

                        break;
                    }
                }
                if (!replace)
                {
                    m_MultiClickEvents.Add(pos);
                }
            }
        }

        /// <summary>
        /// When in a mouse state that cannot pick object directly, such as holding,
        /// for convenience we always need to pick the same object. Intended to enable users to
        /// override this method flexibly
        /// </summary>
        /// <returns><c>true</c>, if object was successfully picked, <c>false</c> otherwise.</returns>
        /// <param name="stateInfo">State info.</param>
        /// <param name="mousePosition">Current click position.</param>
        virtual protected bool PickObject(StateInfo stateInfo, Vector3 mousePosition)
        {
            // The selector runs again on every call, so its cost is paid each frame a touch is
            // held or moved.
            if (pickSelector != null && stateInfo.pickObject != pickSelector(mousePosition) )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Check whether click or not
        /// </summary>
        /// <returns><c>true</c>, if touch click was ised, <c>false</c> otherwise.</returns>
        /// <param name="stateInfo">State info.</param>
        protected bool IsTouchClick(StateInfo stateInfo)
        {
            // In sliding state?
            if (stateInfo.slidingState)
            {
                return false;
            }
            else
            {
                // Measured from the press of this same touch, so a release 0.35 s or less after
                // pressing is a click at the defaults.
                float deltaTime = Time.realtimeSinceStartup - stateInfo.downTime;
                // In clicking time?
                return (deltaTime <= clickInterval);
            }
        }

        /// <summary>
        /// Check whether double click or not
        /// </summary>
        /// <returns><c>true</c>, if touch double click was ised, <c>false</c> otherwise.</returns>
        /// <param name="stateInfo">State info.</param>
        protected bool IsTouchDoubleClick(StateInfo stateInfo)
        {
            if (!IsTouchClick(stateInfo))
            {
                return false;
            }

            // Also requires this release to qualify as a click. Time is counted from the last
            // click of this id, for example a click at 10.0 s and a second release at 10.3 s gives
            // 0.3, which is within 0.35.
            float deltaTime = Time.realtimeSinceStartup - stateInfo.clickTime;
            return (deltaTime <= doubleClickInterval);
        }

        /// <summary>
        /// Check whether holding or not
        /// </summary>
        /// <returns><c>true</c>, if touch holding was ised, <c>false</c> otherwise.</returns>
        /// <param name="stateInfo">State info.</param>
        protected bool IsTouchHolding(StateInfo stateInfo)
        {
            // Already holding or sliding
            if (stateInfo.holdingState || stateInfo.slidingState)
            {
                // Holding starts only once per press. Continuing frames are reported by the caller
                // from holdingState.
                return false;
            }
            else
            {
                float deltaTime = Time.realtimeSinceStartup - stateInfo.downTime;
                // Based on time since the press only. Movement below the sliding threshold does
                // not stop holding.
                if (deltaTime >= holdingMinTime)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Check whether sliding or not
        /// </summary>
        /// <returns><c>true</c>, if touch sliding was ised, <c>false</c> otherwise.</returns>
        /// <param name="stateInfo">State info.</param>
        /// <param name="currPos">Current position.</param>
        protected bool IsTouchSliding(StateInfo stateInfo, Vector3 currPos)
        {
            if (stateInfo.slidingState)
            {
                return false;
            }

            // The queue is never empty here, because the caller enqueues before calling.
            HoldInfo first = stateInfo.holdingQueue.Peek();
            // Squared lengths avoid a square root. With 100 pixels the limit is 10000, so moving
            // 100 pixels within slidingMinTime, 0.1 s by default, starts sliding.
            if ((currPos - first.pos).sqrMagnitude >= slidingMinPixel * slidingMinPixel)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Mouse state
        /// </summary>
        /// <returns>The mouse touch state.</returns>
        /// <param name="buttonId">mouse button Id</param>
        virtual protected TouchPhase GetMouseTouchState(int buttonId)
        {

            // Canceled means the button is idle. ProcessInputTouch then does nothing except create
            // state and check validRect.
            TouchPhase touchState = TouchPhase.Canceled;

            if (Input.GetMouseButtonUp(buttonId))
            {
                touchState = TouchPhase.Ended;
            }
            else if (Input.GetMouseButtonDown(buttonId))
            {
                touchState = TouchPhase.Began;
            }
            else if (Input.GetMouseButton(buttonId))
            {
                // A held button reports Moved every frame even when the cursor is still, so
                // holding and the sliding queue advance each frame.
                touchState = TouchPhase.Moved;
            }

            return touchState;
        }

        /// <summary>
        /// determine whether position is in validRect of camera viewport rect.
        /// </summary>
        /// <returns><c>true</c>, if screen position was valided, <c>false</c> otherwise.</returns>
        /// <param name="pos">Position.</param>
        virtual protected bool ValidScreenPos(Vector3 pos)
        {
            // Screen pixels are converted to this camera's viewport space before the test against
            // validRect.
            return validRect.Contains(this.camera.ScreenToViewportPoint(pos));
        }
    }
}
