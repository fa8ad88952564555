using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 公告板: the board of the game's notices.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/BulletinBoardWindow")]
    public sealed class BulletinBoardWindow : UIWindow
    {
    }
}
