/*
 * Starts the program on the simulated network and checks its startup paths: reconnecting to the
 * last used device, telling an empty port from a non-controller library, cancelling settings after
 * a detect, falling back from a bad saved layout, and showing log lines written on another thread.
 * All five tests stop their program in a finally block, so the main form is closed and disposed
 * even when an assertion fails and the next test starts clean.
 */
using System.Linq;
using System.Windows.Forms;
using Pridevex.PCController.Controllers;
using Xunit;

namespace Pridevex.PCController.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartReconnectsToLastUsedDeviceAndListsItsNodes()
        {
            // Default start uses "COM1" as the last used device, so the program connects while the
            // form is shown.
            ControllerManager cm = TestApp.Start();
            try
            {
                // Ids come from the simulated network file, read back through the document model
                // in list order.
                Assert.Equal(new byte[] { 1, 2, 3, 4, 6, 7 }, cm.DocumentModel.Devices.Select(d => d.Id).ToArray());
                // Home ID shows as spaced hex bytes and the node id as three zero-padded digits.
                Assert.Equal("C0 FF EE 01", cm.MainForm.LabelHomeIdText);
                Assert.Equal("001", cm.MainForm.LabelNodeIdText);
                // The role line only appears once startup has queried the connected controller.
                Assert.Contains(cm.LogForm.vcLogListBox.Items.Cast<object>(), item => item.ToString().Contains("Controller Network Role: "));
            }
            finally
            {
                TestApp.Stop(cm);
            }
        }

        [Fact]
        public void DetectDeviceTellsNoDeviceFromNonControllerLibrary()
        {
            ControllerManager cm = TestApp.Start(null);
            try
            {
                Assert.Null(cm.Actions.CommonActions.DetectDevice("COM3", false));
                Pridevex.ZWave.Devices.IController slave = cm.Actions.CommonActions.DetectDevice("COM2", false);
                Assert.NotNull(slave);
                Assert.False(cm.Actions.MainFormActions.IsControllerLibrary(slave.Version.Library));
                Assert.Null(cm.DocumentModel.Controller);
            }
            finally
            {
                TestApp.Stop(cm);
            }
        }

        [Fact]
        public void SettingsDetectThenCancelLeavesTheControllerOpen()
        {
            ControllerManager cm = TestApp.Start();
            try
            {
                // Registered before the click because PerformClick blocks inside the modal
                // settings window; the timer fires from that window's own message loop.
                TestApp.OnNextDialog(settings =>
                {
                    ((Button)settings.Controls.Find("detectButton", true)[0]).PerformClick();
                    settings.Close();
                });
                cm.MainForm.SettingsToolStripMenuItem.PerformClick();
                Assert.NotEqual(Pridevex.ZWave.Enums.ConnectionStatuses.Closed, cm.DocumentModel.Controller.ConnectionStatus);
            }
            finally
            {
                TestApp.Stop(cm);
            }
        }

        [Theory]
        [InlineData("<DockPanel")]
        [InlineData("<Layout />")]
        public void BadUserLayoutFallsBackToDefaultLayout(string userLayout)
        {
            // Null device keeps the run off the network, so only layout loading is tested.
            ControllerManager cm = TestApp.Start(null, userLayout);
            try
            {
                Assert.True(cm.NodeForm.Visible);
                Assert.True(cm.ControllerForm.Visible);
                Assert.True(cm.LogForm.Visible);
                Assert.True(cm.MainForm.NodeToolStripMenuItem.Checked);
            }
            finally
            {
                TestApp.Stop(cm);
            }
        }

        [Fact]
        public void LogViewShowsLinesLoggedOnOtherThreads()
        {
            ControllerManager cm = TestApp.Start();
            try
            {
                // The message is logged off the UI thread, and the list box update arrives through
                // the message queue, so WaitFor has to pump until the line appears.
                System.Threading.Thread worker = new System.Threading.Thread(() => cm.LogManager.LogMessage("from the worker"));
                worker.Start();
                worker.Join();
                Assert.True(TestApp.WaitFor(() => cm.LogForm.vcLogListBox.Items.Cast<object>().Last().ToString().EndsWith("from the worker")));
            }
            finally
            {
                TestApp.Stop(cm);
            }
        }
    }
}
