/*
 * Drives the tool views (return-route setup, firmware update, topology map, polling and ERTT)
 * through their buttons against the simulated network, and checks both what the views show and
 * what the simulated controller or nodes report back. Each test gets a freshly started program
 * from ViewTest's constructor and the recorded log for its checks. Helpers select nodes in the
 * node view, choose route endpoints, open the firmware view on one device, read its meta data and
 * write Intel HEX files. Results that depend on background work are awaited with TestApp.WaitFor,
 * which pumps window messages until they appear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.Controls;
using Pridevex.PCController.Models;
using Pridevex.PCController.UI;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;
using Xunit;

namespace Pridevex.PCController.Tests
{
    public class ViewJobTests : ViewTest
    {
        /// <summary>
        /// Stays null unless SetHexFile ran, and Dispose deletes the file only in that case.
        /// </summary>
        string hexFile;

        public override void Dispose()
        {
            // Ends any poll before base.Dispose, while the program's forms are still open.
            cm.Actions.PollFormActions.OnStopClick(null, null);
            base.Dispose();
            if (hexFile != null) File.Delete(hexFile);
        }

        void SelectNodes(params byte[] ids)
        {
            cm.ShowView(typeof(NodeForm), true);
            foreach (DataGridViewRow row in cm.NodeForm.vcNodesListView.Rows)
                row.Selected = ids.Contains(((IDeviceInfo)row.DataBoundItem).Id);
        }

        static string Items(ListView list) => string.Join(",", list.Items.Cast<ListViewItem>().Select(i => i.Text));

        /// <summary>
        /// Single throws unless each id appears exactly once in its list, so a missing source fails
        /// the helper at once.
        /// </summary>
        SetupRouteForm Route(byte source, byte destination)
        {
            cm.ShowView(typeof(SetupRouteForm), true);
            SetupRouteForm f = cm.SetupRouteForm;
            f.vcSourceListView.Items.Cast<ListViewItem>().Single(i => i.Text == source.ToString()).Selected = true;
            f.vcDestinationListView.Items.Cast<ListViewItem>().Single(i => i.Text == destination.ToString()).Selected = true;
            // Lets the view handle the selection-change messages before the caller presses a
            // button.
            TestApp.Pump(50);
            return f;
        }

        [Fact]
        public void SetupRouteAssignThenDeleteChangesListeningSourcesReturnRoutes()
        {
            cm.ShowView(typeof(SetupRouteForm), true);
            // Only node 4 starts as a source; the destination list holds every other node.
            Assert.Equal("4|1,2,3,6,7", Items(cm.SetupRouteForm.vcSourceListView) + "|" + Items(cm.SetupRouteForm.vcDestinationListView));
            // Node 2 has to be added as a source first, or Route(2, 3) finds no item for it.
            cm.DocumentModel.RoutesCollection.AddSourceRoute(cm.DocumentModel.Devices.Single(d => d.Id == 2));
            SetupRouteForm f = Route(2, 3);
            f.vcAssignToolStripButton.PerformClick();
            Assert.Equal(new byte[] { 3 }, C.GetReturnRoutes(2));
            f.vcDeleteToolStripButton.PerformClick();
            Assert.Empty(C.GetReturnRoutes(2));
        }

        [Fact]
        public void SleepingSourcesRequestsWaitInQueueAndRunInOrderAtWakeUp()
        {
            SetupRouteForm f = Route(4, 2);
            int wakeUps = 0;
            // Counts frames from node 4 whose first two bytes are 0x84 0x07 as wake-ups.
            C.ApplicationCommandReceived += (id, frame) => { if (id == 4 && frame[0] == 0x84 && frame[1] == 0x07) wakeUps++; };
            bool otherRan = false;
            // An action queued under id 9 gives a second queue that node 4's wake-up must leave
            // alone.
            cm.AddQueueCommand(9, new QueueAction(new Action(() => otherRan = true), null, "", false, 0, "Other", 0));
            // Waiting for the first wake-up makes the delete and assign below queue behind it
            // rather than run at once.
            Assert.True(TestApp.WaitFor(() => wakeUps > 0));
            f.vcDeleteToolStripButton.PerformClick();
            f.vcAssignToolStripButton.PerformClick();
            Assert.Equal(new[] { "Remove Return Route", "Assign Return Route" }, cm.FramesToSend[4].Select(a => a.ActionName));
            // Three is the two node-4 requests plus the id-9 action.
            Assert.Equal("Command Queue: 3", cm.MainForm.LabelCommandQueueText);
            Assert.True(Logged("Assign Return Route added to command queue for Node 4."));
            Assert.Empty(C.GetReturnRoutes(4));
            cm.DocumentModel.RoutesCollection.AddSourceRoute(cm.DocumentModel.Devices.Single(d => d.Id == 2));
            Route(2, 3); // the waiting requests keep the nodes selected when they were queued
            // At the next wake-up both node-4 requests run in queue order, delete then assign, and
            // the count falls to 1, the id-9 action.
            Assert.True(TestApp.WaitFor(() => wakeUps > 1 && cm.MainForm.LabelCommandQueueText == "Command Queue: 1"));
            Assert.Equal(new byte[] { 2 }, C.GetReturnRoutes(4));
            Assert.Empty(C.GetReturnRoutes(2));
            // The node-4 entry is removed once its queue has run, not left empty.
            Assert.False(cm.FramesToSend.ContainsKey(4));
            Assert.Single(cm.FramesToSend[9]);
            Assert.False(otherRan);
        }

        FirmwareUpdateForm Fw(byte id)
        {
            // The firmware view works on the current device, chosen by moving the currency manager
            // to that device's index in Devices.
            cm.DocumentModel.DevicesCurrencyManager.Position = cm.DocumentModel.Devices.ToList().FindIndex(d => d.Id == id);
            cm.ShowView(typeof(FirmwareUpdateForm), true);
            FirmwareUpdateForm f = cm.FirmwareUpdateForm;
            f.GetButton.PerformClick();
            f.UpdateTimer.Enabled = false;
            TestApp.Pump(50);
            return f;
        }

        /// <summary>
        /// Keeps the text after the first colon of the info label, so "...: supported version 2"
        /// gives " supported version 2" with its leading space, then joins the text boxes with '|'.
        /// </summary>
        static string Meta(FirmwareUpdateForm f, params Control[] more) => string.Join("|", new[] { f.LabelInfo.Text.Split(':')[1] }
            .Concat(new Control[] { f.ManufacturerIdTextBox, f.FirmawareIdTextBox, f.ChecksumTextBox }.Concat(more).Select(c => c.Text)));

        string Md(byte id) => string.Concat(Get(id, 0x7A, 0x01)
            .Skip(6).Take(2).Select(b => b.ToString("X2")));

        void SetHexFile(FirmwareUpdateForm f, int size, string target = "TargetZwave")
        {
            // The target name sits between double underscores in the file name, as in
            // "<guid>__TargetMcu2__1.hex".
            hexFile = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + "__" + target + "__1.hex");
            List<string> lines = new List<string>();
            // Each record carries 16 data bytes, so a size of 128 writes 8 records.
            for (int a = 0; a < size; a += 16)
            {
                // Byte count 16, the address as high then low byte, and record type 0 for data.
                List<byte> r = new List<byte> { 16, (byte)(a >> 8), (byte)a, 0 };
                r.AddRange(Enumerable.Range(a, 16).Select(i => (byte)(i * 7)));
                // The checksum makes all record bytes sum to 0 mod 256; for the first record the
                // bytes sum to 16 + 840 = 856, and (byte)-856 is 168, with 856 + 168 = 1024.
                r.Add((byte)-r.Sum(b => b));
                lines.Add(":" + string.Concat(r.Select(b => b.ToString("X2"))));
            }
            // The image ends with the end-of-file record.
            File.WriteAllLines(hexFile, lines.Concat(new[] { ":00000001FF" }));
            f.FileNameTextBox.Text = hexFile;
        }

        [Fact]
        public void FirmwareGetShowsV2AndV3MetaDataOrNotSupported()
        {
            FirmwareUpdateForm f = Fw(3);
            Assert.Equal(" supported version 2|00 86|00 03|1D 0F", Meta(f));
            Fw(2);
            // Version 3 meta data adds the upgradable flag, target count, maximum fragment size
            // and firmware ids to the version 2 fields.
            Assert.Equal(" supported version 3|00 86|00 02|5A 3C|Firmware Upgradable: Yes|01|40|01 02",
                Meta(f, f.FwUpgradableLabel, f.NumOfTargetsTextBox, f.MaxFragmentSizeTextBox, f.FirmwareIdsTextBox));
            Fw(6);
            Assert.EndsWith("is not supported", f.LabelInfo.Text);
        }

        [Fact]
        public void FirmwareUpdateStoresImageChecksumAndWrongChecksumFails()
        {
            FirmwareUpdateForm f = Fw(3);
            SetHexFile(f, 128);
            f.UpdateButton.PerformClick();
            // "[0xFF] " in the log marks the end of the update; the node's checksum must then
            // equal the one the form computed.
            Assert.True(TestApp.WaitFor(() => Logged("[0xFF] ")));
            Assert.Equal(f.ChecksumUpdateTextBox.Text, Md(3));
            // Sends three bytes with checksum 0x12 0x34 straight through the HAL; the test expects
            // "[0x00] " and the node keeping the checksum from the first update.
            CustomLoader.ControllerViewActions.FirmwareMetaDataUpdateAction(C, cm.DocumentModel.CurrentDevice, new byte[] { 1, 2, 3 }, 0x00, 0x86, 0x00, 0x03, 0x12, 0x34);
            Assert.True(TestApp.WaitFor(() => Logged("[0x00] ")));
            Assert.Equal(f.ChecksumUpdateTextBox.Text, Md(3));
        }

        [Fact]
        public void FirmwareFileForATargetTheNodeLacksIsRefused()
        {
            FirmwareUpdateForm f = Fw(2);
            SetHexFile(f, 16, "TargetMcu2"); // node 2 reports one target beside the Z-Wave chip
            string caption = null;
            // The refusal is a modal box captioned "Warning", closed at once so the click can
            // return.
            TestApp.OnNextDialog(box => { caption = box.Text; box.Close(); });
            f.UpdateButton.PerformClick();
            Assert.Equal("Warning", caption);
            // No status line logged means no transfer started.
            Assert.False(Logged("[0x"));
        }

        [Fact]
        public void FirmwareCancelStopsBeforeLastFragment()
        {
            FirmwareUpdateForm f = Fw(3);
            SetHexFile(f, 128);
            int last = 0;
            ManualResetEventSlim atFirst = new ManualResetEventSlim(), go = new ManualResetEventSlim();
            // Blocks the thread reporting progress at fragment 1 until go is set, or for at most 5
            // s, leaving time to press cancel.
            EventHandler<FirmwareMDUpdateProgressChangedEventArgs> slow = (s, e) => { last = e.Current; if (last == 1) { atFirst.Set(); go.Wait(5000); } };
            CustomLoader.ControllerViewActions.FirmwareMetaDataUpdateProgressChanged += slow;
            try
            {
                f.UpdateButton.PerformClick();
                Assert.True(atFirst.Wait(5000));
                f.FwuCancelButton.PerformClick();
                go.Set();
                Assert.True(TestApp.WaitFor(() => Logged("cancelled")));
            }
            finally
            {
                // Set again here so a failed assertion above cannot leave the progress thread
                // blocked.
                go.Set();
                CustomLoader.ControllerViewActions.FirmwareMetaDataUpdateProgressChanged -= slow;
            }
            // Progress never passed fragment 1, no status was logged and the node's checksum is
            // unchanged.
            Assert.Equal(1, last);
            Assert.False(Logged("[0x"));
            Assert.Equal("1D0F", Md(3));
        }

        static string Elements(TopologyMapCanvas map) => string.Join(" ", map.Elements.Select(e => e.Item.Device.Id));

        [Fact]
        public void TopologyMapLinksNeighboursAndDropsRemovedNode()
        {
            cm.ShowView(typeof(RoutingTableForm), true);
            TopologyMapCanvas map = cm.RoutingTableForm.vcTopologyMapCanvas;
            Assert.Equal("1 2 3 4 6 7", Elements(map));
            // One element selected and another hovered, so the comparer is checked for opposite
            // signs when their states differ.
            map.Elements[0].Selected = map.Elements[1].Hovered = true;
            var comparer = new Pridevex.PCController.Controls.Drawing.TopologyMapElementComparer();
            Assert.Equal(-Math.Sign(comparer.Compare(map.Elements[0], map.Elements[1])), Math.Sign(comparer.Compare(map.Elements[1], map.Elements[0])));
            // Each pair is listed once, lower id first, and kept only when AreLinked says the two
            // are neighbours.
            Assert.Equal("1-2 1-3 1-7 2-3 2-4", string.Join(" ", from a in map.Elements from b in map.Elements
                where a.Item.Device.Id < b.Item.Device.Id && TopologyMapCanvas.AreLinked(a.Item, b.Item) select a.Item.Device.Id + "-" + b.Item.Device.Id));
            // With nothing selected, the remove button takes node 7 off the network, and the map
            // drops its element.
            SelectNodes();
            cm.NodeForm.vcRemoveNodeToolStripButton.PerformClick();
            TestApp.Pump(50);
            Assert.Equal("1 2 3 4 6", Elements(map));
        }

        [Fact]
        public void TopologyColoursFollowSavedSettingAndDefaults()
        {
            cm.ShowView(typeof(RoutingTableForm), true);
            RoutingTableForm f = cm.RoutingTableForm;
            var node2 = f.vcTopologyMapCanvas.Elements.Single(e => e.Item.Device.Id == 2);
            // Compared by ARGB because Color equality also compares the colour's name, and a
            // colour built from values does not equal Color.LimeGreen.
            Assert.Equal(Color.LimeGreen.ToArgb(), node2.BackColor.ToArgb());
            ((NodeTypeColors)f.vcNodeTypeColorsPropertyGrid.SelectedObject).SwitchBinaryNodeColor = Color.Red;
            f.vcSaveColorsButton.PerformClick();
            Assert.Equal(Color.Red, node2.Item.GetColorByDeviceType());
            Assert.Equal(Color.Red, node2.BackColor);
            f.vcDefaultColorsButton.PerformClick();
            Assert.Equal(Color.LimeGreen.ToArgb(), node2.BackColor.ToArgb());
        }

        [Fact]
        public void PollRecordsValuesAndFailuresUntilStop()
        {
            // Sends 0x63 (99) to node 2 first so its polled row shows 99.
            C.SendData(2, new byte[] { 0x20, 0x01, 0x63 }, TransmitOptions.TRANSMIT_OPTION_ACK);
            SelectNodes(2, 3, 6);
            cm.ShowView(typeof(PollForm), true);
            PollForm f = cm.PollForm;
            // Rows sorted by node id, every cell but colType joined with '|', rows joined with
            // spaces.
            Func<string> rows = () => string.Join(" ", f.PollDataGridView.Rows.Cast<DataGridViewRow>().OrderBy(r => r.Cells[0].Value)
                .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Where(c => c.OwningColumn.Name != "colType").Select(c => c.Value))));
            f.StartButton.PerformClick();
            // Nodes 2 and 3 give values, while node 6's row has a 1 in its third cell and no
            // value, the failure the test name refers to.
            Assert.True(TestApp.WaitFor(() => rows() == "2|1|0|99 3|1|0|0 6|1|1|"), rows());
            f.StopButton.PerformClick();
            // Pumping for 1.2 s after Stop and finding the rows unchanged shows no further polls
            // ran.
            TestApp.Pump(1200);
            Assert.Equal("2|1|0|99 3|1|0|0 6|1|1|", rows());
        }

        ErttForm Ertt(params byte[] ids)
        {
            SelectNodes(ids);
            cm.ShowView(typeof(ErttForm), true);
            return cm.ErttForm;
        }

        [Theory]
        [InlineData(false, 2)]
        [InlineData(true, 4)]
        public void ErttCountsSentSuccessAndErrorsPerNode(bool byModule, int testCmd)
        {
            ErttForm f = Ertt(2, 6);
            f.TestIterationsNumericUpDown.Value = 2;
            f.TxControlledByModuleCheckBox.Checked = byModule;
            f.CbTestCmd.SelectedIndex = testCmd;
            f.StartButton.PerformClick();
            // Two iterations to two nodes give 4 packets sent; an enabled setup panel shows the
            // run has ended.
            Assert.True(TestApp.WaitFor(() => f.SetupPanel.Enabled && f.PacketSentLabel.Text == "4"), f.PacketSentLabel.Text);
            // Two received and no UART errors: node 2 completed with 0 failures and node 6 failed
            // twice; rows sorted by Tag.
            Assert.Equal("2|0|002 ActionCompleted 0 006 ActionFailed 2", f.PacketReceivedLabel.Text + "|" + f.UartErrorsLabel.Text + "|" + string.Join(" ",
                f.ReportDataGridView.Rows.Cast<DataGridViewRow>().OrderBy(r => r.Tag).Select(r => r.Cells[0].Value + " " + r.Cells[2].Value + " " + r.Cells[3].Value)));
        }

        [Fact]
        public void ErttStopOnErrorEndsAtFirstError()
        {
            ErttForm f = Ertt(6);
            f.TestIterationsNumericUpDown.Value = 3;
            f.StopOnErrorCheckBox.Checked = true;
            f.StartButton.PerformClick();
            // Node 6 fails, so with stop-on-error only the first of three packets goes out.
            Assert.True(TestApp.WaitFor(() => f.SetupPanel.Enabled && f.PacketSentLabel.Text != "0"));
            // Pumping longer shows no late packet follows.
            TestApp.Pump(600);
            Assert.Equal("1", f.PacketSentLabel.Text);
        }

        [Fact]
        public void ErttStartAgainStopsAForeverRun()
        {
            ErttForm f = Ertt(2);
            f.RunForewerCheckBox.Checked = true;
            f.StartButton.PerformClick();
            f.StartButton.PerformClick(); // at once, before the run's worker thread is under way
            TestApp.Pump(1200);
            // The setup panel enabled again means the second click stopped the forever run.
            Assert.True(f.SetupPanel.Enabled);
            f.StartButton.PerformClick();
            Assert.True(TestApp.WaitFor(() => !f.SetupPanel.Enabled));
            f.StartButton.PerformClick();
            Assert.True(TestApp.WaitFor(() => f.SetupPanel.Enabled));
            // The sent count taken after the stop must not grow during a further 600 ms of
            // pumping.
            string sent = f.PacketSentLabel.Text;
            TestApp.Pump(600);
            Assert.Equal(sent, f.PacketSentLabel.Text);
        }
    }
}
