/*
 * Keeps two queues of requests keyed by group name. Waits show an animated note once their
 * threshold has passed and turn into a dialog when they time out; dialogs show a message with ok,
 * cancel or retry buttons. Each frame, OnUpdate advances only the last element of one queue, using
 * unscaled time: the dialog queue whenever it is non-empty, otherwise the wait queue. Every entry
 * moves from Preparing to Playing to Stoping. ProcessWait and ProcessDialog make these moves, and
 * the click handlers act on m_CurrentDialog and m_CurrentWait. A request for a group already
 * queued updates that entry in place instead of adding another.
 */
namespace UserInterface.Windows
{
    using System;
    using System.Collections.Generic;
    using CoreSystem;
    using CoreSystem.App;
    using CoreSystem.Assistant;
    using CoreSystem.Basis;
    using UserInterface.Basis;
    using UserInterface.Controls;
    using GameObj;
    using GameData;
    using GameCommon;
    using UnityEngine;

    [AddComponentMenu("SylaNo/UIPanels/WaittingWindow")]
    public class WaitingWindow : UIWindow, UIWaitingBase
    {
        [SerializeField]
        protected GameObject waitRoot = null;

        [SerializeField]
        protected UILabel waitNote = null;

        [SerializeField]
        protected MsgBoxObject dialogRoot = null;

        /// <summary>
        /// The number of dots drawn after the note cycles from 1 up to this count and back to 1.
        /// </summary>
        [SerializeField]
        protected int m_SignTotalCount = 6;
        /// <summary>
        /// Seconds of unscaled time between two dot increments.
        /// </summary>
        [SerializeField]
        protected float m_SignRefreshTime = 0.5f;

        protected List<WaitData> m_WaitQueue = new List<WaitData>();
        protected List<DialogData> m_DialogQueue = new List<DialogData>();

        protected int m_SignCurrentCount = 1;
        protected float m_SignElapseTime = 0.0f;

        /// <summary>
        /// The wait most recently made Playing. It is kept after a timeout so that a retry can
        /// restart the same wait.
        /// </summary>
        protected WaitData m_CurrentWait = null;
        protected DialogData m_CurrentDialog = null;

        protected enum WaitState
        {
            Preparing,
            /// <summary>
            /// 等待中
            /// </summary>
            Playing,
            /// <summary>
            /// 停止计时
            /// </summary>
            Stoping,
        }

        /// <summary>
        /// threshold is the number of seconds elapse must reach before the note is shown. timeout
        /// is the elapse at which the wait stops and becomes a dialog; it only counts when it is
        /// greater than threshold, so 0 means the wait runs until Stop.
        /// </summary>
        protected class WaitData
        {
            public WaitState state;
            public string group;
            public float threshold;
            public float timeout;
            public float elapse;

            public string note;
            public string message;
            public int buttonMask;
            public DefaultHandler retryHandler;
            public DefaultHandler okHandler;
        }

        protected class DialogData
        {
            public WaitState state;
            public string group;
            public string message;
            public int buttonMask;
            public DefaultHandler retryHandler;
            public DefaultHandler okHandler;
        }

        public WaitingWindow()
        {

        }

        /// <summary>
        /// Queues or updates a wait that may end in a dialog built from message, buttonMask and the
        /// two handlers.
        /// </summary>
        public void Wait(
            string group,
            float threshold,
            float timeout,
            string note,
            string message,
            int buttonMask,
            DefaultHandler retryHandler,
            DefaultHandler okHandler)
        {
            this.EnqueueWait(
                group,
                threshold,
                timeout,
                note,
                message,
                buttonMask,
                retryHandler,
                okHandler);
        }

        public void Dialog(
            string group,
            string message,
            int buttonMask,
            DefaultHandler retryHandler,
            DefaultHandler okHandler)
        {
            this.EnqueueDialog(
                group,
                message,
                buttonMask,
                retryHandler,
                okHandler);
        }

        /// <summary>
        /// Queues a wait with no threshold and no timeout. It shows its note on the first Playing
        /// frame and lasts until Stop or StopAll.
        /// </summary>
        public void Waiting(string group, string message)
        {
            this.EnqueueWait(group, 0.0f, 0.0f, message, string.Empty, 0, null, null);
        }

        /// <summary>
        /// Marks the group's wait as Stoping and zeroes its timeout, so ProcessWait removes it
        /// without raising a dialog. An unknown group is ignored.
        /// </summary>
        public void Stop(string group)
        {
            WaitData waitData = this.GetWaitByGroup(group);
            if (waitData != null)
            {
                waitData.state = WaitState.Stoping;
                waitData.timeout = 0.0f;
            }
        }

        /// <summary>
        /// Drops every wait and dialog, resets the dot animation and hides both roots at once,
        /// without calling any handler.
        /// </summary>
        public void StopAll()
        {
            this.m_WaitQueue.Clear();
            this.m_DialogQueue.Clear();
            this.m_SignCurrentCount = 1;
            this.m_SignElapseTime = 0.0f;
            this.m_CurrentWait = null;
            this.m_CurrentDialog = null;
            CoreUtility.SetActive(this.waitRoot, false);
            CoreUtility.SetActive(this.dialogRoot, false);
        }

        protected override bool OnPrepared()
        {
            CoreUtility.SetActive(this.waitRoot, false);
            CoreUtility.SetActive(this.dialogRoot, false);
            return base.OnPrepared();
        }

        protected override void OnUpdate()
        {
            base.OnUpdate();

            // While any dialog is queued, waits are not processed, so their elapse does not grow.
            if (this.m_DialogQueue.Count > 0)
                this.ProcessDialog(Time.unscaledDeltaTime);
            else if (this.m_WaitQueue.Count != 0)
                this.ProcessWait(Time.unscaledDeltaTime);
        }

        /// <summary>
        /// On the first frame of a dialog, ProcessDialog records it as current, writes its message
        /// and swaps the wait note for the dialog. Its buttons are set from the entry's mask.
        /// </summary>
        protected void ProcessDialog(float deltaTime)
        {
            DialogData currentData = this.m_DialogQueue[this.m_DialogQueue.Count - 1];

            if (currentData.state == WaitState.Preparing)
            {
                this.m_CurrentDialog = currentData;
                currentData.state = WaitState.Playing;

                this.dialogRoot.message = currentData.message;
                CoreUtility.SetActive(this.waitRoot, false);
                CoreUtility.SetActive(this.dialogRoot, true);

                // Bit 4 of the mask is the retry button.
                bool hasRetry = (currentData.buttonMask & 4) != 0;

                int buttonMask = 2;
                // When there is no retry handler, the retry bit is dropped. For example, mask 6
                // with a null handler becomes 2.
                if (currentData.retryHandler == null && hasRetry)
                    buttonMask = currentData.buttonMask & (~4);
                else
                    buttonMask = currentData.buttonMask;

                // The mask is at least 1. For example, mask 4 with no retry handler becomes 0
                // above and then 1 here.
                this.dialogRoot.buttonMask = Math.Max(1, buttonMask);
            }
            else if (currentData.state == WaitState.Stoping)
            {
                CoreUtility.SetActive(this.dialogRoot, false);
                this.m_DialogQueue.Remove(currentData);
                this.m_CurrentWait = null;
                this.m_CurrentDialog = null;
            }
        }

        /// <summary>
        /// The Preparing frame only marks the wait as Playing and current, and elapse starts
        /// growing on the next frame. Take threshold 0.5 and timeout 10: the note stays hidden
        /// until elapse reaches 0.5 and is shown until elapse reaches 10; the wait then turns
        /// Stoping and is replaced by its dialog on the next frame.
        /// </summary>
        protected void ProcessWait(float deltaTime)
        {
            WaitData currentWait = this.m_WaitQueue[this.m_WaitQueue.Count - 1];
            if (currentWait.state == WaitState.Preparing)
            {
                currentWait.state = WaitState.Playing;
                this.m_CurrentWait = currentWait;
            }
            else if (currentWait.state == WaitState.Stoping)
            {
                // A wait that reached its timeout is moved to the dialog queue and stays in
                // m_CurrentWait for a retry. A wait stopped before its timeout is simply cleared.
                if (currentWait.timeout > 0 && currentWait.elapse >= currentWait.timeout)
                    this.EnqueueDialog(currentWait);
                else
                    this.m_CurrentWait = null;
                this.m_SignCurrentCount = 1;
                CoreUtility.SetActive(this.waitRoot, false);
                this.m_WaitQueue.Remove(currentWait);
            }
            else if (currentWait.state == WaitState.Playing)
            {
                currentWait.elapse += deltaTime;
                if (currentWait.elapse < currentWait.threshold) return;
                CoreUtility.SetActive(this.waitRoot, true);
                this.ProcessSign(currentWait.note, deltaTime);
                if (currentWait.timeout > currentWait.threshold && currentWait.elapse >= currentWait.timeout)
                    currentWait.state = WaitState.Stoping;
            }
        }

        /// <summary>
        /// Counts elapsed time and adds a dot each time it passes m_SignRefreshTime. With total 6,
        /// the dots run 1 to 6 and back to 1; the note is localized again on every frame before the
        /// dots are added.
        /// </summary>
        protected void ProcessSign(string message, float deltaTime)
        {
            this.m_SignElapseTime += deltaTime;
            if (this.m_SignElapseTime > this.m_SignRefreshTime)
            {
                this.m_SignElapseTime = 0.0f;
                this.m_SignCurrentCount++;
            }

            if (this.m_SignCurrentCount > this.m_SignTotalCount)
                this.m_SignCurrentCount = 1;

            message = Localization.Get(message);
            for (int loopi = 0; loopi < this.m_SignCurrentCount; loopi++)
                message += ".";
            this.waitNote.text = message;
        }

        /// <summary>
        /// A new group is added as Preparing, with elapse 0. For a group that is already Playing,
        /// elapse jumps to threshold so the note stays visible, and a positive timeout is counted
        /// from that point. For example, threshold 1 and timeout 5 give elapse 1 and timeout 6; a
        /// timeout of 0 or less keeps the old one. In any other state, elapse restarts at 0 and the
        /// timeout is replaced, and the state is left as it is.
        /// </summary>
        protected void EnqueueWait(
            string group,
            float threshold,
            float timeout,
            string note,
            string message,
            int buttonMask,
            DefaultHandler retryHandler,
            DefaultHandler okHandler)
        {
            WaitData data = this.GetWaitByGroup(group);

            if (data == null)
            {
                data = new WaitData();
                this.m_WaitQueue.Add(data);
                data.state = WaitState.Preparing;
                data.timeout = timeout;
            }
            else if (data.state == WaitState.Playing)
            {
                data.elapse = data.threshold;
                if (timeout > 0) data.timeout = timeout + data.elapse;
            }
            else
            {
                data.elapse = 0;
                data.timeout = timeout;
            }

            // The remaining fields are overwritten in every case, including the threshold used by
            // the next frame.
            data.group = group;
            data.threshold = threshold;
            data.note = note;
            data.message = message;
            data.buttonMask = buttonMask;
            data.retryHandler = retryHandler;
            data.okHandler = okHandler;
        }

        /// <summary>
        /// Builds a dialog from the timed-out wait's group, message, buttons and handlers.
        /// </summary>
        protected void EnqueueDialog(WaitData data)
        {
            this.EnqueueDialog(
                data.group,
                data.message,
                data.buttonMask,
                data.retryHandler,
                data.okHandler);
        }

        /// <summary>
        /// A group that is already queued keeps its state. Because the message and buttons are only
        /// pushed to dialogRoot in the Preparing branch, new values for a dialog already on screen
        /// are only stored.
        /// </summary>
        protected void EnqueueDialog(
            string group,
            string message,
            int buttonMask,
            DefaultHandler retryHandler,
            DefaultHandler okHandler)
        {
            DialogData data = this.GetDialogByGroup(group);
            if (data == null)
            {
                data = new DialogData();
                data.state = WaitState.Preparing;
                this.m_DialogQueue.Add(data);
            }

            data.group = group;
            data.message = message;
            data.buttonMask = buttonMask;
            data.retryHandler = retryHandler;
            data.okHandler = okHandler;
        }

        /// <summary>
        /// Returns the first queued wait whose group matches by StringHelper.IEquals, or null.
        /// </summary>
        protected WaitData GetWaitByGroup(string group)
        {
            for (int loopi = 0; loopi < this.m_WaitQueue.Count; loopi++)
            {
                WaitData data = this.m_WaitQueue[loopi];
                if (StringHelper.IEquals(data.group, group))
                    return data;
            }
            return null;
        }

        protected DialogData GetDialogByGroup(string group)
        {
            for (int loopi = 0; loopi < this.m_DialogQueue.Count; loopi++)
            {
                DialogData data = this.m_DialogQueue[loopi];
                if (StringHelper.IEquals(data.group, group))
                    return data;
            }
            return null;
        }

        /// <summary>
        /// Removes and hides the dialog on screen, so the next queued dialog, or else the waits,
        /// run from the next frame.
        /// </summary>
        protected void StopCurrentDialog()
        {
            if (this.m_CurrentDialog != null)
            {
                this.m_DialogQueue.Remove(this.m_CurrentDialog);
                CoreUtility.SetActive(this.dialogRoot, false);
                this.m_CurrentDialog = null;
            }
        }

        /// <summary>
        /// Reads the ok handler before StopCurrentDialog clears m_CurrentDialog. A current wait
        /// that is no longer queued, such as one that timed out, is forgotten. With no ok handler,
        /// the application quits.
        /// </summary>
        private void OnOkClick(UIEventDispatcher sender)
        {
            DefaultHandler handler = this.m_CurrentDialog.okHandler;
            this.StopCurrentDialog();
            if (!this.m_WaitQueue.Contains(this.m_CurrentWait))
                this.m_CurrentWait = null;
            if (handler != null)
                handler();
            else
                AppInstance.Quit();
        }

        /// <summary>
        /// Closes the dialog without calling a handler, and forgets the current wait if it is no
        /// longer queued.
        /// </summary>
        private void OnCancelClick(UIEventDispatcher sender)
        {
            this.StopCurrentDialog();
            if (!this.m_WaitQueue.Contains(this.m_CurrentWait))
                this.m_CurrentWait = null;
        }

        /// <summary>
        /// Without a retry handler, this only closes the dialog and keeps m_CurrentWait. With one,
        /// the current wait is put back at the end of the queue as Preparing, with elapse set to
        /// threshold, so its note shows on the next Playing frame. For example, threshold 1 and
        /// timeout 10 leave 9 more seconds before it times out again; the handler runs after the
        /// wait is re-queued.
        /// </summary>
        private void OnRetryClick(UIEventDispatcher sender)
        {
            DefaultHandler handler = this.m_CurrentDialog.retryHandler;
            this.StopCurrentDialog();

            if (handler == null)
                return;

            if (this.m_CurrentWait != null)
            {
                this.m_CurrentWait.state = WaitState.Preparing;
                this.m_CurrentWait.elapse = this.m_CurrentWait.threshold;
                this.m_WaitQueue.Remove(this.m_CurrentWait);
                this.m_WaitQueue.Add(this.m_CurrentWait);
            }

            handler();
        }
    }
}
