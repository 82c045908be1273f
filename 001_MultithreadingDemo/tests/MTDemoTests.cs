/*
 * Checks the main window's menus: each Demo entry, clicked twice, opens a new MDI child of the
 * matching form type that the Window menu lists, and Exit, run in its own message loop, ends that
 * loop.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace MultithreadingDemo.Tests
{
    public class MTDemoTests : FormTest
    {
        [Fact]
        public void EachDemoEntryOpensANewChildThatTheWindowMenuLists()
        {
            string[] entries = { "miTasks", "miSync", "miConcurrency", "miWinUI", "miAsyncAwait" };
            Type[] forms = { typeof(frmTasks), typeof(frmSync), typeof(frmConcurrent), typeof(frmWinUI), typeof(frmAsync) };
            // Concat clicks the five entries twice over, so ten children are expected in click
            // order.
            foreach (string entry in entries.Concat(entries))
                DemoItem(Main, entry).PerformClick();
            Application.DoEvents();

            Assert.Equal(forms.Concat(forms), Main.MdiChildren.Select(child => child.GetType()));
            Assert.All(Main.MdiChildren, child => Assert.True(child.Visible));
            ToolStripMenuItem window = (ToolStripMenuItem)Main.MainMenuStrip.Items["miWindow"];
            // The Window items are read while the drop-down is shown, after a pump; EndsWith lets
            // text precede each child's title.
            window.ShowDropDown();
            Application.DoEvents();
            string[] listed = window.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text).ToArray();
            window.HideDropDown();
            Assert.All(Main.MdiChildren, child => Assert.Contains(listed, text => text.EndsWith(child.Text)));
        }

        [Fact]
        public void ExitEndsTheMessageLoop()
        {
            // A separate STA thread gets its own Application.Run, so Exit can end that loop
            // without the shared test form; Join fails the test after 30 seconds.
            Thread program = new Thread(() =>
            {
                MTDemo main = new MTDemo();
                main.Shown += (sender, e) => DemoItem(main, "miExit").PerformClick();
                Application.Run(main);
            });
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            Assert.True(program.Join(30000));
        }
    }
}
