using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 任务: the task window (requestDataArray: its page, 0 the daily tasks, 1 the achievements).
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/TaskWindow")]
    public sealed class TaskWindow : UIWindow
    {
    }
}
