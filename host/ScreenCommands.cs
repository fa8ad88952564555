// Screen commands, as a player's touches would come, one a line, run once the app is up:
//   show              prints each shown window: its path, its labels' texts, its buttons' paths
//   click PATH        the NGUI click on that object (its UIEventDispatcher, UIEventListener, OnClick)
//   type PATH TEXT    sets the UIInput's value there and submits it (the keyboard's Enter)
//   drag PATH N       N NGUI drags of that object upward (negative: downward), e.g. of a list
//   frames N          runs N frames before the next command
// Paths are those the screen printer prints (from under the UI root, e.g. HUD/safehudwindow/...).
// Empty lines and lines starting with '#' are skipped.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UserInterface.Basis;

namespace Host
{
    public class ScreenCommands
    {
        private readonly Queue<string> m_Commands = new Queue<string>();
        private int m_Wait = 0;

        /// <summary>The commands of a file, or of standard input for "-".</summary>
        public static ScreenCommands Read(string file)
        {
            ScreenCommands commands = new ScreenCommands();
            TextReader reader = file == "-" ? Console.In : new StreamReader(file);
            for (string line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                line = line.Trim();
                if (line.Length > 0 && !line.StartsWith("#"))
                    commands.m_Commands.Enqueue(line);
            }
            return commands;
        }

        public static ScreenCommands Of(params string[] lines)
        {
            ScreenCommands commands = new ScreenCommands();
            foreach (string line in lines)
                commands.m_Commands.Enqueue(line);
            return commands;
        }

        public bool Done
        {
            get { return m_Commands.Count == 0 && m_Wait == 0; }
        }

        /// <summary>Called once a frame: runs the commands up to the next wait.</summary>
        public void Step()
        {
            if (m_Wait > 0)
            {
                --m_Wait;
                return;
            }
            while (m_Commands.Count > 0 && m_Wait == 0)
                Run(m_Commands.Dequeue());
        }

        public void Run(string line)
        {
            Console.WriteLine(string.Format("[{0,4}] > {1}", Time.frameCount, line));
            string[] parts = line.Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            switch (parts[0])
            {
            case "show":
                Show();
                break;
            case "frames":
                m_Wait = int.Parse(parts[1]);
                break;
            case "click":
                GameObject button = Find(parts.Length > 1 ? parts[1] : string.Empty);
                if (button != null)
                    button.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
                break;
            case "type":
                GameObject field = Find(parts.Length > 1 ? parts[1] : string.Empty);
                UIInput input = field != null ? field.GetComponent<UIInput>() : null;
                if (input == null)
                {
                    Console.WriteLine("no input at " + (parts.Length > 1 ? parts[1] : string.Empty));
                    break;
                }
                input.value = parts.Length > 2 ? parts[2] : string.Empty;
                input.Submit();
                break;
            case "drag":
                GameObject dragged = Find(parts.Length > 1 ? parts[1] : string.Empty);
                int drags = parts.Length > 2 ? int.Parse(parts[2]) : 1;
                for (int i = 0; dragged != null && i < Math.Abs(drags); ++i)
                    dragged.SendMessage("OnDrag", new Vector2(0f, Math.Sign(drags)), SendMessageOptions.DontRequireReceiver);
                break;
            default:
                Console.WriteLine("unknown command " + parts[0]);
                break;
            }
        }

        private static void Show()
        {
            foreach (UIWindow window in UnityEngine.Object.FindObjectsOfType<UIWindow>())
            {
                if (!window.IsShow() || !window.gameObject.activeInHierarchy)
                    continue;
                Console.WriteLine("window " + ScreenPrinter.Path(window.transform) + " (" + window.GetType().Name + ")");
                foreach (UILabel label in window.GetComponentsInChildren<UILabel>())
                    Console.WriteLine("  label " + ScreenPrinter.Path(label.transform) + ": " + label.text);
                foreach (Transform node in window.GetComponentsInChildren<Transform>())
                {
                    if (IsButton(node.gameObject))
                        Console.WriteLine("  button " + ScreenPrinter.Path(node));
                }
            }
        }

        private static bool IsButton(GameObject go)
        {
            return go.GetComponent<UserInterface.Controls.UIEventDispatcher>() != null
                || go.GetComponent<UIEventListener>() != null
                || go.GetComponent<UIButton>() != null;
        }

        /// <summary>The active object at that path, as the printer writes it.</summary>
        private static GameObject Find(string path)
        {
            foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject>())
            {
                if (go.activeInHierarchy && ScreenPrinter.Path(go.transform) == path)
                    return go;
            }
            Console.WriteLine("nothing at " + path);
            return null;
        }
    }
}
