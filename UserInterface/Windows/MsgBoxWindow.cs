using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
    /// <summary>
    /// What a message box shows: texts are localization keys; type gives its buttons.
    /// </summary>
    public class MsgBoxInfo
    {
        /// <summary>
        /// The buttons, as MsgBoxElementMask bits.
        /// </summary>
        public enum ButtonType
        {
            Ok = MsgBoxElementMask.Ok,
            OkCancel = MsgBoxElementMask.Ok | MsgBoxElementMask.Cancel,
        }

        public string title = string.Empty;
        public string message = string.Empty;
        public string ok = "MsgBox_Ok";
        public string cancel = "MsgBox_Cancel";
        public ButtonType type = ButtonType.Ok;
    }

    /// <summary>
    /// The box of a message: its texts and the buttons its mask turns on. The buttons' dispatchers
    /// name the handlers of the window that holds it.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/MsgBoxObject")]
    public class MsgBoxObject : MonoBehaviour
    {
        [SerializeField]
        private UILabel titleLabel = null;
        [SerializeField]
        private UILabel messageLabel = null;
        [SerializeField]
        private GameObject okButton = null;
        [SerializeField]
        private GameObject cancelButton = null;
        [SerializeField]
        private GameObject retryButton = null;

        public string title
        {
            set { if (titleLabel != null) titleLabel.text = Localization.Get(value); }
        }

        public string message
        {
            get { return messageLabel != null ? messageLabel.text : string.Empty; }
            set { if (messageLabel != null) messageLabel.text = Localization.Get(value); }
        }

        /// <summary>
        /// MsgBoxElementMask bits of the buttons shown.
        /// </summary>
        public int buttonMask
        {
            set
            {
                if (okButton != null) okButton.SetActive((value & (int)MsgBoxElementMask.Ok) != 0);
                if (cancelButton != null) cancelButton.SetActive((value & (int)MsgBoxElementMask.Cancel) != 0);
                if (retryButton != null) retryButton.SetActive((value & (int)MsgBoxElementMask.Retry) != 0);
            }
        }
    }

    /// <summary>
    /// 消息框: shows a MsgBoxInfo; OK or Cancel hides it and runs the handlers added to OnOkEvent
    /// or OnCancelEvent for this box, once: both lists are emptied at each answer.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/MsgBoxWindow")]
    public class MsgBoxWindow : UIWindow
    {
        public delegate void ButtonEventHandler(MsgBoxObject itemObject, object itemData);

        public static event ButtonEventHandler OnOkEvent;

        public static event ButtonEventHandler OnCancelEvent;

        [SerializeField]
        private MsgBoxObject box = null;

        /// <summary>
        /// Shows the box; style names the view's layout (one here), icon is not drawn.
        /// </summary>
        public static void Show(string style, string icon, MsgBoxInfo info)
        {
            UIManager.Show<MsgBoxWindow>(style, icon, info);
        }

        protected override void OnRefresh()
        {
            base.OnRefresh();
            MsgBoxInfo info = requestDataArray[2] as MsgBoxInfo;
            box.title = info.title;
            box.message = info.message;
            box.buttonMask = (int)info.type;
        }

        private void OnOkClick(UIEventDispatcher sender)
        {
            Answer(OnOkEvent);
        }

        private void OnCancelClick(UIEventDispatcher sender)
        {
            Answer(OnCancelEvent);
        }

        private void Answer(ButtonEventHandler handler)
        {
            object data = requestDataArray[2];
            OnOkEvent = null;
            OnCancelEvent = null;
            Hide();
            if (handler != null)
                handler(box, data);
        }
    }
}
