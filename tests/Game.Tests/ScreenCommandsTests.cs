/*
 * Checks that the host's ScreenCommands, stepped by hand, click a message box button by its path
 * and reach its OK handler.
 */
using GameWorld;
using Host;
using UserInterface.Basis;
using UserInterface.Windows;
using Xunit;

namespace Game.Tests
{
    /// <summary>The host's screen commands on the game started in local mode.</summary>
    public class ScreenCommandsTests
    {
        [Fact]
        public void AClickCommandReachesTheHandlerOfTheButtonAtItsPath()
        {
            Isolated.Run(() =>
            {
                WorldTests.StartInTown();
                int ok = 0;
                MsgBoxInfo info = new MsgBoxInfo();
                info.message = "Sure?";
                info.type = MsgBoxInfo.ButtonType.OkCancel;
                MsgBoxWindow.OnOkEvent += (box, data) => ++ok;
                MsgBoxWindow.Show("HOkCanel", "Warning", info);

                // After one Step the click has landed and the box is hidden. The "frames 2" line
                // then keeps Done false until two more Steps have run.
                ScreenCommands commands = ScreenCommands.Of("show", "click MsgBox/MsgBoxWindow/Box/Ok", "frames 2");
                commands.Step();
                Assert.Equal(1, ok);
                Assert.False(UIManager.Window<MsgBoxWindow>().IsShow());
                Assert.False(commands.Done);
                commands.Step();
                commands.Step();
                Assert.True(commands.Done);
            });
        }
    }
}
