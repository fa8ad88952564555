/*
 * Fills one chat row from a ChatInfo: the sender name with a full-width colon, the level after
 * "Lv.", the message text and the send time.
 */
using UnityEngine;
using UserInterface.Basis;
using GameCommon.Time;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/ChatTemplate")]
    public class ChatTemplate : MonoBehaviour
    {
        [SerializeField]
        UILabel kingnameLabel = null;
        [SerializeField]
        UILabel lvLabel = null;
        [SerializeField]
        UILabel chatLabel = null;
        [SerializeField]
        UILabel timeLabel = null;

        public void SetChatTemplate(ChatInfo chatmessage)
        {
            string timestring = string.Empty;
            // send_time_ becomes a GameTime, and its baseDate shows as a 24-hour HH:mm:ss clock.
            // ChatWindow.SendLocalMessage stores this value as seconds since the Unix epoch.
            GameTime gameTime = new GameTime(chatmessage.send_time_);
            timestring = gameTime.baseDate.ToString("HH:mm:ss");
            kingnameLabel.text = chatmessage.sender_name_ + "：";
            lvLabel.text = "Lv." + chatmessage.sender_level_;
            chatLabel.text = chatmessage.msg_content_;
            timeLabel.text = timestring;
        }

    }
}
