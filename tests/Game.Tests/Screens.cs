using Host;
using UnityEngine;
using UserInterface.Basis;

namespace Game.Tests
{
    /// <summary>What the tests do on the screen: the host's screen commands, and the labels read back.</summary>
    internal static class Screens
    {
        /// <summary>Runs the screen commands, a frame after each.</summary>
        internal static void Run(params string[] lines)
        {
            ScreenCommands commands = ScreenCommands.Of(lines);
            while (!commands.Done)
            {
                commands.Step();
                PlayerLoop.RunFrame(0.1f);
            }
        }

        /// <summary>Whether the window of the type is live and shown.</summary>
        internal static bool Shown<T>() where T : UIWindow
        {
            return UIManager.Window<T>() != null && UIManager.Window<T>().IsShow();
        }

        /// <summary>The text of the label at that path under the UI root.</summary>
        internal static string Text(string path)
        {
            return GameObject.Find("UIRoot").transform.Find(path).GetComponent<UILabel>().text;
        }

        /// <summary>The text of the shown label at that path under the window's object.</summary>
        internal static string Text(UIWindow window, string path)
        {
            foreach (UILabel label in window.GetComponentsInChildren<UILabel>())
            {
                string at = label.name;
                for (Transform t = label.transform.parent; t != null && t != window.transform; t = t.parent)
                    at = t.name + "/" + at;
                if (at == path && label.gameObject.activeInHierarchy)
                    return label.text;
            }
            return null;
        }
    }
}
