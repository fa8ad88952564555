/*
 * Exercises the UI layer against view files written into the data folder at run time. Views copies
 * the shipped ui prefabs and adds JSON prefabs for the window types declared here, each naming its
 * component type and window group, so UIManager can load them by type. RecordingWindow and its
 * subclasses append every lifecycle hook to one static list, which tests compare with the expected
 * order. ListWindow and NumberRow cover list binding and click dispatch. Clicks are simulated by
 * sending OnClick to a GameObject, and each test body runs through Isolated.Run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Windows;
using Xunit;

namespace Game.Tests
{
    /// <summary>A window that writes down its lifecycle calls.</summary>
    public class RecordingWindow : UIWindow
    {
        /// <summary>
        /// Shared by every RecordingWindow subclass, so each entry carries its type name as a
        /// prefix. Only Rollback clears it here, and Lifecycle compares the whole list, so
        /// Lifecycle needs it to start empty.
        /// </summary>
        public static List<string> calls = new List<string>();

        private void Log(string call)
        {
            // GetType gives the most derived type, so a SecondWindow logs
            // "SecondWindow.OnPreShow", not "RecordingWindow.OnPreShow".
            calls.Add(GetType().Name + "." + call);
        }

        protected override void OnLoaded() { Log("OnLoaded"); }
        protected override bool OnInitialized() { Log("OnInitialized"); return true; }
        protected override bool OnPrepared() { Log("OnPrepared"); return true; }
        /// <summary>
        /// UIManager.IsRollback tells a show that comes off the rollback stack from a plain one;
        /// Rollback expects the " rollback" suffix when the first window reappears.
        /// </summary>
        protected override void OnPreShow() { Log("OnPreShow" + (UIManager.IsRollback(this) ? " rollback" : string.Empty)); }
        /// <summary>
        /// requestDataArray holds the arguments given to Show or Refresh: Show(1, "a") logs
        /// "OnRefresh 1,a", Refresh("b") logs "OnRefresh b", and a rollback show logs "OnRefresh
        /// back".
        /// </summary>
        protected override void OnRefresh() { Log("OnRefresh " + string.Join(",", Array.ConvertAll(requestDataArray, a => Convert.ToString(a)))); }
        protected override void OnPostShow() { Log("OnPostShow"); }
        protected override void OnUpdate() { Log("OnUpdate"); }
        protected override void OnLateUpdate() { Log("OnLateUpdate"); }
        /// <summary>
        /// requestData is the single argument of Command, so Command(7) logs "OnCommand 7".
        /// </summary>
        protected override void OnCommand() { Log("OnCommand " + requestData); }
        protected override void OnPreHide() { Log("OnPreHide"); }
        protected override void OnPostHide() { Log("OnPostHide"); }
        protected override void OnShutdown() { Log("OnShutdown"); }
        /// <summary>
        /// Supplies the data the window is refreshed with when it comes back off the rollback
        /// stack, which Rollback checks as "OnRefresh back".
        /// </summary>
        protected override object OnRequestShowByRollback() { return new object[] { "back" }; }
    }

    /// <summary>
    /// A second type in the Window group, shown on top of RecordingWindow to push it onto the
    /// rollback stack.
    /// </summary>
    public class SecondWindow : RecordingWindow
    {
    }

    /// <summary>
    /// Its view puts it in the Popup group, so ShutdownGroup can close it apart from
    /// RecordingWindow.
    /// </summary>
    public class PopupWindow : RecordingWindow
    {
    }

    /// <summary>A window with a list view and a button, as the game's windows hold them.</summary>
    public class ListWindow : UIWindow
    {
        /// <summary>
        /// Filled from the view, whose "list" entry points this field at the "List" child.
        /// </summary>
        public UIListView list = null;
        public List<string> clicks = new List<string>();

        /// <summary>
        /// Reached by name: the "Ok" child's dispatcher has functionName OnOk and paramGo List, so
        /// a click records "Ok List".
        /// </summary>
        private void OnOk(UIEventDispatcher sender, GameObject go)
        {
            clicks.Add(sender.name + " " + go.name);
        }
    }

    /// <summary>A row that shows its index.</summary>
    public class NumberRow : UIListViewItem
    {
        [SerializeField]
        private UILabel label = null;

        public override bool BindData(GameObject go, int index)
        {
            // Item 4 shows "#4", which ListBinding reads back after scrolling.
            label.text = "#" + index;
            return true;
        }
    }

    public class UiTests
    {
        /// <summary>
        /// {0} and {1} are plain markers that RecordingView swaps with Replace, for the window type
        /// and its window group; the view text uses single-quoted strings throughout.
        /// </summary>
        private const string Recording = "'components':[{'type':'Game.Tests.{0}','windowGroup':'{1}'}]";

        /// <summary>A data folder holding the game's views and the given ones (pairs of a window type name and its fields).</summary>
        private static void Views(params string[] namesAndObjects)
        {
            EffectTests.WriteResources();
            string views = Path.Combine(Application.dataPath, "Resources/ui");
            Directory.CreateDirectory(views);
            // Shipped views are copied first, so windows the game opens itself, such as
            // FlyTipsWindow, WaitingWindow and MsgBoxWindow, find theirs. File.Copy without
            // overwrite throws if a file of that name is already in the folder.
            foreach (string file in Directory.GetFiles(Path.Combine(DataFolder(), "Resources/ui")))
                File.Copy(file, Path.Combine(views, Path.GetFileName(file)));
            // Arguments come in pairs, a name and then its fields. "RecordingWindow" gives
            // recordingwindow.prefab, holding one GameObject of that name. An odd count throws at
            // namesAndObjects[i + 1].
            for (int i = 0; i < namesAndObjects.Length; i += 2)
                File.WriteAllText(Path.Combine(views, namesAndObjects[i].ToLowerInvariant() + ".prefab"),
                    "{'assets':[{'type':'UnityEngine.GameObject','name':'" + namesAndObjects[i] + "'," + namesAndObjects[i + 1] + "}]}");
        }

        private static string RecordingView(string type, string group)
        {
            // For example, ("PopupWindow", "Popup") gives a component of type
            // Game.Tests.PopupWindow in window group Popup.
            return Recording.Replace("{0}", type).Replace("{1}", group);
        }

        private static string DataFolder()
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs from the test binaries' folder until one holds data/Resources. TrimEnd drops
            // a trailing '/' so GetDirectoryName moves up a level instead of returning the same
            // folder. If no ancestor has it, the loop ends in an exception at the root.
            while (!Directory.Exists(Path.Combine(folder, "data/Resources")))
                folder = Path.GetDirectoryName(folder.TrimEnd('/'));
            return Path.Combine(folder, "data");
        }

        private static void Click(GameObject go)
        {
            // DontRequireReceiver keeps a GameObject with no OnClick handler from raising an
            // error.
            go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        }

        [Fact]
        public void AWindowIsLoadedShownRefreshedCommandedAndHiddenInItsLifecycleOrder()
        {
            Isolated.Run(Lifecycle);
        }

        private static void Lifecycle()
        {
            Views("RecordingWindow", RecordingView("RecordingWindow", "Window"));
            List<string> calls = RecordingWindow.calls;
            // Show passes 1 and "a" as request data; load, initialize, prepare, pre-show, refresh
            // and post-show are all logged before the frame's OnUpdate.
            UIManager.Show<RecordingWindow>(1, "a");
            // One 0.1 s frame adds exactly one OnUpdate and one OnLateUpdate to the log.
            PlayerLoop.RunFrame(0.1f);
            UIManager.Refresh<RecordingWindow>("b");
            UIManager.Command<RecordingWindow>(7);
            // Hiding logs OnPreHide, OnPostHide and then OnShutdown, and leaves no RecordingWindow
            // for UIManager.Window to return.
            UIManager.Hide<RecordingWindow>();
            // The "RecordingWindow." prefix is cut off each entry before comparing, so the list
            // must hold only this type's calls.
            Assert.Equal(new[] {
                "OnLoaded", "OnInitialized", "OnPrepared", "OnPreShow", "OnRefresh 1,a", "OnPostShow",
                "OnUpdate", "OnLateUpdate", "OnRefresh b", "OnCommand 7", "OnPreHide", "OnPostHide", "OnShutdown"
            }, calls.ConvertAll(c => c.Substring("RecordingWindow.".Length)).ToArray());
            Assert.Null(UIManager.Window<RecordingWindow>());
        }

        [Fact]
        public void ShowingAWindowKeepsTheOneBeforeOnTheRollbackStackAndHidingItShowsThatOneAgain()
        {
            Isolated.Run(Rollback);
        }

        private static void Rollback()
        {
            Views("RecordingWindow", RecordingView("RecordingWindow", "Window"),
                "SecondWindow", RecordingView("SecondWindow", "Window"));
            UIManager.Show<RecordingWindow>("first");
            // Showing SecondWindow in the same Window group hides RecordingWindow and puts it on
            // the rollback stack.
            UIManager.Show<SecondWindow>();
            RecordingWindow first = UIManager.Window<RecordingWindow>();
            Assert.False(first.IsShow());
            // PeekRoolback lists the stack without popping it; here it holds exactly the first
            // window.
            Assert.Equal(new UIWindow[] { first }, UIManager.PeekRoolback());

            // Cleared so the checks below see only calls made by the hide and the rollback show.
            RecordingWindow.calls.Clear();
            // Hiding SecondWindow pops the stack: the first window is shown again as a rollback,
            // refreshed with OnRequestShowByRollback's data, and SecondWindow is gone entirely.
            UIManager.Hide<SecondWindow>();
            Assert.True(first.IsShow());
            Assert.Empty(UIManager.PeekRoolback());
            Assert.Contains("RecordingWindow.OnPreShow rollback", RecordingWindow.calls);
            Assert.Contains("RecordingWindow.OnRefresh back", RecordingWindow.calls);
            Assert.Null(UIManager.Window<SecondWindow>());
        }

        [Fact]
        public void ShutdownGroupClosesTheWindowsOfThatGroupOnly()
        {
            Isolated.Run(ShutdownGroup);
        }

        private static void ShutdownGroup()
        {
            Views("RecordingWindow", RecordingView("RecordingWindow", "Window"),
                "PopupWindow", RecordingView("PopupWindow", "Popup"));
            UIManager.Show<RecordingWindow>();
            UIManager.Show<PopupWindow>();
            // Only the Popup group closes; the RecordingWindow in the Window group stays shown.
            UIManager.ShutdownGroup(UIWindowGroup.Popup);
            Assert.Null(UIManager.Window<PopupWindow>());
            Assert.True(UIManager.Window<RecordingWindow>().IsShow());
            // The close goes through PopupWindow's own OnShutdown, logged under its type name.
            Assert.Contains("PopupWindow.OnShutdown", RecordingWindow.calls);
        }

        /// <summary>
        /// A ListWindow whose "List" child holds a UIListView of 3 rows built from the inactive
        /// template List/Row. The template's NumberRow label points at List/Row/Label, and an "Ok"
        /// child's dispatcher calls OnOk with the List object.
        /// </summary>
        private const string ListView =
            "'components':[{'type':'Game.Tests.ListWindow','list':'List'}],'children':[" +
            "{'name':'List','components':[{'type':'UserInterface.Controls.UIListView','template':'List/Row','rows':3}]," +
            "'children':[{'name':'Row','active':false,'components':[{'type':'Game.Tests.NumberRow','label':'List/Row/Label'}]," +
            "'children':[{'name':'Label','components':[{'type':'UILabel'}]}]}]}," +
            "{'name':'Ok','components':[{'type':'UserInterface.Controls.UIEventDispatcher','functionName':'OnOk','paramGo':'List'}]}]";

        [Fact]
        public void AListViewBindsTheRowsOfTheItemsItShowsAndAClickSelectsOne()
        {
            Isolated.Run(ListBinding);
        }

        private static void ListBinding()
        {
            Views("ListWindow", ListView);
            UIManager.Show<ListWindow>();
            UIListView list = UIManager.Window<ListWindow>().list;
            List<int> bound = new List<int>();
            // Logs every index the list binds, alongside NumberRow writing its label.
            list.dataBinder += (sender, go, index) => { bound.Add(index); return true; };
            int selected = -1;
            list.selectItemEvent += (go, index) => selected = index;

            // Five items from index 0, but only 3 rows, so items 0 to 2 get a row and GetItem(3)
            // is null.
            list.Refresh(0, 5);
            Assert.Equal("#0", list.GetItem(0).GetComponentInChildren<UILabel>().text);
            Assert.Null(list.GetItem(3));
            // With BeginIndex 2 the rows hold items 2, 3 and 4, and item 2 is bound again, so the
            // log reads 0,1,2,2,3,4.
            list.BeginIndex = 2;
            Assert.Equal("#4", list.GetItem(4).GetComponentInChildren<UILabel>().text);
            Assert.Equal(new[] { 0, 1, 2, 2, 3, 4 }, bound.ToArray());
            // Clicking the row of item 3 fires selectItemEvent with 3 and sets SelectIndex to 3.
            Click(list.GetItem(3));
            Assert.Equal(3, selected);
            Assert.Equal(3, list.SelectIndex);
        }

        [Fact]
        public void AClickCallsTheHandlerItsDispatcherNamesWithItsParameter()
        {
            Isolated.Run(DispatcherClick);
        }

        private static void DispatcherClick()
        {
            Views("ListWindow", ListView);
            UIManager.Show<ListWindow>();
            ListWindow win = UIManager.Window<ListWindow>();
            // The sender is the Ok object and go is the List object named by paramGo.
            Click(win.transform.Find("Ok").gameObject);
            Assert.Equal(new[] { "Ok List" }, win.clicks.ToArray());
        }

        [Fact]
        public void FlyTipsWindowOpensOnAPushedTipAndShowsIt()
        {
            Isolated.Run(FlyTips);
        }

        private static void FlyTips()
        {
            // With no arguments only the shipped views are copied, so FlyTipsWindow uses its own.
            Views();
            // Pushing a tip is enough to open and show FlyTipsWindow.
            FlyTipsWindow.PushFlyTips("你好");
            FlyTipsWindow win = UIManager.Window<FlyTipsWindow>();
            Assert.True(win.IsShow());
            // After a 0.6 s frame the first slot, Tips/Tip0, is active and carries the pushed
            // text.
            PlayerLoop.RunFrame(0.6f);
            Transform tip = win.transform.Find("Tips/Tip0");
            Assert.True(tip.gameObject.activeSelf);
            Assert.Equal("你好", tip.Find("Label").GetComponent<UILabel>().text);
        }

        [Fact]
        public void AWaitShowsItsNoteAfterTheThresholdThenTimesOutToADialogWhoseOkRunsTheHandler()
        {
            Isolated.Run(WaitTimeout);
        }

        private static void WaitTimeout()
        {
            Views();
            int ok = 0;
            // The two times, 1 s and 3 s, are checked against the 0.5 s frames below; the last
            // argument counts how often the OK handler runs.
            UIManager.Wait("net", 1.0f, 3.0f, "Connecting", "Failed", 1, null, () => ++ok);
            WaitingWindow win = UIManager.Window<WaitingWindow>();
            GameObject wait = win.transform.Find("Wait").gameObject;
            GameObject dialog = win.transform.Find("Dialog").gameObject;
            PlayerLoop.RunFrame(0.5f);
            PlayerLoop.RunFrame(0.5f);
            // Two frames make 1 s, and the Wait part is still hidden.
            Assert.False(wait.activeSelf);
            PlayerLoop.RunFrame(0.5f);
            PlayerLoop.RunFrame(0.5f);
            // At 2 s the note shows, and its label starts with the note followed by a dot.
            Assert.True(wait.activeSelf);
            Assert.StartsWith("Connecting.", win.transform.Find("Wait/Note").GetComponent<UILabel>().text);
            // The dialog comes once the wait has run its 3 s, not sooner.
            for (int i = 0; i < 3; ++i)
                PlayerLoop.RunFrame(0.5f);
            // After three more frames, 3.5 s in all, there is still no dialog.
            Assert.False(dialog.activeSelf);
            // Up to two more frames, stopping as soon as the dialog appears, so it must come by
            // 4.5 s in all.
            for (int i = 0; i < 2 && !dialog.activeSelf; ++i)
                PlayerLoop.RunFrame(0.5f);
            // The dialog takes the wait's place: Wait is hidden and Message holds the failure
            // text.
            Assert.True(dialog.activeSelf);
            Assert.False(wait.activeSelf);
            Assert.Equal("Failed", dialog.transform.Find("Message").GetComponent<UILabel>().text);
            Click(dialog.transform.Find("Ok").gameObject);
            Assert.Equal(1, ok);
            // OK runs the handler once and closes the dialog.
            Assert.False(dialog.activeSelf);
        }

        [Fact]
        public void MsgBoxOkRunsTheHandlerOfTheBoxShownOnce()
        {
            Isolated.Run(MsgBoxOk);
        }

        private static void MsgBoxOk()
        {
            Views();
            int first = 0, second = 0;
            MsgBoxInfo info = new MsgBoxInfo();
            info.message = "Sure?";
            info.type = MsgBoxInfo.ButtonType.OkCancel;
            // OnOkEvent is static; this handler is added before the first show.
            MsgBoxWindow.OnOkEvent += (box, data) => ++first;
            MsgBoxWindow.Show("HOkCanel", "Warning", info);
            GameObject ok = UIManager.Window<MsgBoxWindow>().transform.Find("Box/Ok").gameObject;
            // After this click, first is 1; a second handler is then added and the box shown
            // again.
            Click(ok);
            MsgBoxWindow.OnOkEvent += (box, data) => ++second;
            MsgBoxWindow.Show("HOkCanel", "Warning", info);
            // The second click raises second but not first again, so OK runs only the handler
            // added for that show. The box is hidden afterwards.
            Click(ok);
            Assert.Equal(1, first);
            Assert.Equal(1, second);
            Assert.False(UIManager.Window<MsgBoxWindow>().IsShow());
        }

        [Fact]
        public void ATalkRowShowsItsTasksNameUnderlinedAndItsClickRunsItsEvents()
        {
            Isolated.Run(TalkRow);
        }

        private static void TalkRow()
        {
            // The game is started in town first; the name checked below is the one the data gives
            // task 1.
            WorldTests.StartInTown();
            GameObject row = new GameObject("Row");
            // The row stays inactive until both private label fields are set by reflection, so
            // whatever the component does when activated finds them filled.
            row.SetActive(false);
            TalkListItem item = row.AddComponent<TalkListItem>();
            UILabel text = new GameObject("Text").AddComponent<UILabel>();
            UILabel line = new GameObject("Line").AddComponent<UILabel>();
            // The line label starts as one "_" and, after binding the four-character task name,
            // holds "____".
            line.text = "_";
            typeof(TalkListItem).GetField("_textLabel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(item, text);
            typeof(TalkListItem).GetField("_lineLabel", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(item, line);
            row.SetActive(true);
            int runs = 0;
            TalkListItemData data = new TalkListItemData();
            data._elemType = TalkElementTypes.TASK_ITEM;
            TalkElementTaskItem task = new TalkElementTaskItem();
            task.taskID = 1;
            // One event whose callback counts its runs, with an empty parameter array.
            task.events.Add(new EventCallType((runParams, parameters) => ++runs), new object[0]);
            data._elemBase = task;
            item.SetItemData(data);
            Assert.Equal("竹林初探", text.text);
            Assert.Equal("____", line.text);
            // SetItemData also stores the task ID on the item.
            Assert.Equal(1, item._taskID);
            // Clicking the row runs the task's events once.
            Click(row);
            Assert.Equal(1, runs);
        }
    }
}
