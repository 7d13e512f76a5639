/*
 * Tests of the node view, which lists the nodes in a grid and runs node actions from its toolbar.
 * Row finds a grid row by the bound device's id. Select makes the first id the current cell, then
 * marks every id selected. Basic reads each node's BASIC value, or null where Get gives none.
 * Requests to node 4 wait in FramesToSend instead of going out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.UI;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;
using Xunit;

namespace Pridevex.PCController.Tests
{
    public class NodeViewTests : ViewTest
    {
        NodeForm F => cm.NodeForm;
        DataGridView Grid => F.vcNodesListView;

        public NodeViewTests() { cm.ShowView(typeof(NodeForm), true); }

        DataGridViewRow Row(byte id) => Grid.Rows.Cast<DataGridViewRow>().Single(r => ((IDeviceInfo)r.DataBoundItem).Id == id);

        void Select(params byte[] ids)
        {
            Grid.CurrentCell = Row(ids[0]).Cells[0];
            foreach (byte id in ids) Row(id).Selected = true;
        }

        byte?[] Basic(params byte[] ids) => ids.Select(id => Get(id, 0x20, 0x02)?[2]).ToArray();

        [Fact]
        public void GridListsNodesTreeShowsSelected()
        {
            Assert.Equal(new byte[] { 1, 2, 3, 4, 6, 7 }, Grid.Rows.Cast<DataGridViewRow>().Select(r => (byte)r.Cells["colId"].Value));
            Assert.Equal("Id,Type,Listening,Queue Overrided,Virtual", string.Join(",", Grid.Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText)));
            Select(4);
            Assert.Equal(4, cm.DocumentModel.CurrentDevice.Id);
            TestApp.Pump(50);
            string tree = Text(F.vcNodeInfoTreeView);
            Assert.StartsWith("Id: 4;", tree);
            Assert.Contains("COMMAND_CLASS_WAKE_UP", tree);
        }

        [Fact]
        public void AddNodeUntilNoneWaits()
        {
            // The first add fills the gap at id 5 and registers the node in the list, the network,
            // the association sources and the destination routes.
            F.vcAddNodeToolStripButton.PerformClick();
            Assert.Contains((byte)5, Ids);
            Assert.Contains((byte)5, NetIds);
            Assert.Contains(cm.DocumentModel.AssociativeDevices, d => d.Id == 5);
            Assert.Contains(cm.DocumentModel.RoutesCollection.DestinationRoutes, r => r.Device.Id == 5);
            Assert.True(Logged("Node added to the network..."));
            Assert.Equal("Ok", cm.MainForm.LabelStatusText);
            // Of the next two adds, one succeeds and one fails; the fourth finds no node, so the
            // list ends at 8: the six at the start plus the two added.
            F.vcAddNodeToolStripButton.PerformClick();
            F.vcAddNodeToolStripButton.PerformClick();
            Assert.True(Logged("Add Node to the network failed..."));
            F.vcAddNodeToolStripButton.PerformClick();
            Assert.Equal(8, Ids.Length);
            Assert.True(Logged("Add Node: no node answered."));
        }

        [Fact]
        public void AddNodeNwiUntilCancel()
        {
            // PerformClick blocks while the network-wide add keeps adding, so a second thread
            // cancels it after 1.5 s.
            new Thread(() => { Thread.Sleep(1500); cm.ProgressActionCanceled = true; }).Start();
            F.vcAddNodeNetworkWideToolStripButton.PerformClick();
            Assert.Equal(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, NetIds);
            Assert.Equal(8, Ids.Length);
        }

        [Fact]
        public void RemoveNodeOnce()
        {
            F.vcRemoveNodeToolStripButton.PerformClick();
            Assert.DoesNotContain((byte)7, Ids);
            Assert.DoesNotContain((byte)7, NetIds);
            Assert.DoesNotContain(cm.DocumentModel.RoutesCollection.DestinationRoutes, r => r.Device.Id == 7);
            F.vcRemoveNodeToolStripButton.PerformClick();
            Assert.Equal(5, Ids.Length);
            Assert.True(Logged("Remove Node: no node answered."));
        }

        [Fact]
        public void NodeInfoNowOrQueued()
        {
            cm.DocumentModel.Devices.Remove(cm.DocumentModel.Devices.Single(d => d.Id == 3));
            Hal.NodeInfoAction(C, 3, null); // info of a node the list no longer holds replaces no other node
            Assert.Equal(new byte[] { 1, 2, 4, 6, 7 }, Ids);
            Select(2);
            // Node 2 answers at once. Node 4's request goes to FramesToSend and is only logged
            // once the queue runs, which WaitFor waits for; after that the queue is empty.
            F.vcNodeInfoToolStripButton.PerformClick();
            Assert.True(Logged("Node 2: node information received"));
            Select(4);
            F.vcNodeInfoToolStripButton.PerformClick();
            Assert.True(cm.FramesToSend.ContainsKey(4));
            Assert.True(TestApp.WaitFor(() => Logged("Node 4: node information received")));
            Assert.Empty(cm.FramesToSend);
        }

        [Fact]
        public void SetOnOffSelectedAndAll()
        {
            Select(3, 7);
            F.vcSetOnToolStripButton.PerformClick();
            // Set On touches only the selected nodes 3 and 7, leaving node 2 at 0; Set All On then
            // switches all three.
            Assert.Equal(new byte?[] { 0, 0xFF, 0xFF }, Basic(2, 3, 7));
            F.vcSetAllOnToolStripButton.PerformClick();
            Assert.Equal(new byte?[] { 0xFF, 0xFF, 0xFF }, Basic(2, 3, 7));
            // Set Off again uses the selection, so node 2 keeps the 0xFF from Set All On while
            // nodes 3 and 7 go to 0.
            F.vcSetOffToolStripButton.PerformClick();
            Assert.Equal(new byte?[] { 0xFF, 0, 0 }, Basic(2, 3, 7));
            F.vcSetAllOffToolStripButton.PerformClick();
            Assert.Equal((byte?)0, Basic(2)[0]);
        }

        [Fact]
        public void IsFailedMarksRemoveFailedRemoves()
        {
            Select(2);
            // Node 2 passes the failed check, so removing it as failed leaves it in place. Node 6
            // is marked failed and its row is recoloured; it is then removed from both the list
            // and the network.
            F.vcIsFailedNodeToolStripButton.PerformClick();
            F.vcRemoveFailedNodeToolStripButton.PerformClick();
            Select(6);
            F.vcIsFailedNodeToolStripButton.PerformClick();
            TestApp.Pump(50);
            Assert.NotEqual(Row(2).DefaultCellStyle.BackColor, Row(6).DefaultCellStyle.BackColor);
            F.vcRemoveFailedNodeToolStripButton.PerformClick();
            Assert.Equal(new byte[] { 1, 2, 3, 4, 7 }, Ids);
            Assert.Equal(new byte[] { 1, 2, 3, 4, 7 }, NetIds);
        }

        [Fact]
        public void ReplaceFailedKeepsId()
        {
            Select(6);
            F.vcIsFailedNodeToolStripButton.PerformClick();
            // Replacing node 6 keeps its id: the node is no longer failed, its node info now lists
            // ASSOCIATION (0x85), and its row gets the same colour as node 2.
            F.vcReplaceFailedNodeToolStripButton.PerformClick();
            TestApp.Pump(50);
            Assert.False(C.IsFailedNode(6));
            Assert.Contains((byte)0x85, cm.DocumentModel.Devices.Single(d => d.Id == 6).SupportedCommandClasses);
            Assert.Equal(Row(2).DefaultCellStyle.BackColor, Row(6).DefaultCellStyle.BackColor);
        }

        [Fact]
        public void NeighborUpdateDoneOrFailed()
        {
            Select(2);
            // The first byte of node 2's routing info goes from 0x0D to 0x05, so the neighbor
            // update rewrote it; for node 6 the update fails, and only a log line shows it.
            Assert.Equal(0x0D, C.GetRoutingInfo(2)[0]);
            F.vcRequestNodeNeighborUpdateToolStripButton.PerformClick();
            Assert.Equal(0x05, C.GetRoutingInfo(2)[0]);
            Assert.True(Logged("Request Neighbors Update Done"));
            Select(6);
            F.vcRequestNodeNeighborUpdateToolStripButton.PerformClick();
            Assert.True(Logged("Request Neighbor Update Failed"));
        }

        [Fact]
        public void WakeUpIntervalCheckedAndQueued()
        {
            Select(4);
            // An empty interval and 279620 are both refused before anything is queued; 30 seconds
            // is queued for node 4.
            F.vcWakeUpIntervalToolStripTextBox.Text = "";
            F.vcSetWakeUpIntervalToolStripButton.PerformClick();
            F.vcWakeUpIntervalToolStripTextBox.Text = "279620";
            F.vcSetWakeUpIntervalToolStripButton.PerformClick();
            Assert.Empty(cm.FramesToSend);
            F.vcWakeUpIntervalToolStripTextBox.Text = "30";
            F.vcSetWakeUpIntervalToolStripButton.PerformClick();
            Assert.True(cm.FramesToSend.ContainsKey(4));
            byte[] r = null; // read back at the same wake-up
            // A Wake Up Interval Get (0x84 0x05) that waits for the report 0x84 0x06 is queued
            // behind the set. The report holds the seconds in bytes 2 to 4, high byte first, so
            // byte 4 is 30.
            cm.AddQueueCommand(4, new QueueAction(new Action(() => r = Hal.RequestData(C, 4, new byte[] { 0x84, 0x05 }, 0x84, 0x06, 1000)), null, "", false, 0, "", 0));
            Assert.True(TestApp.WaitFor(() => r != null));
            Assert.Equal(30, r[4]);
        }

        [Fact]
        public void BasicToggleOnSelected()
        {
            Select(3);
            F.vcBasicToggleToolStripButton.PerformClick();
            // The first click opens the toggle task for node 3, whose sends include BASIC_SET 0
            // (20 01 00). The second click closes the task, and node 2, which is not selected,
            // never gets a set.
            Assert.True(CustomLoader.Instance.BasicGetToggleTestTask.IsOpen);
            Assert.True(TestApp.WaitFor(() => Logged("Send data to Node 3: 20 01 00")));
            F.vcBasicToggleToolStripButton.PerformClick();
            Assert.False(CustomLoader.Instance.BasicGetToggleTestTask.IsOpen);
            Assert.False(Logged("Send data to Node 2: 20 01"));
        }

        [Fact]
        public void SetSisSucOnControllerOnly()
        {
            Select(1);
            // Setting SIS on node 1 makes it SUC id 1 with the SIS role; setting SUC on node 2
            // fails, and the SUC id stays 1.
            F.vcSetSisToolStripMenuItem.PerformClick();
            Assert.Equal(1, C.GetSUCNodeID());
            Assert.True((C.NetworkRole & ZWave.Enums.ControllerRoles.SIS) != 0);
            Select(2);
            F.vcSetSucToolStripMenuItem.PerformClick();
            Assert.Equal(1, C.GetSUCNodeID());
            Assert.True(Logged("Set SUC on Node 2 did not succeed."));
        }

        [Fact]
        public void QueueOverrideSendsAtOnce()
        {
            Select(4);
            // Column 3 is Queue Overrided; clicking node 4's cell there by reflection turns the
            // override on, so node info is sent at once and nothing is queued.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Grid, new object[] { new DataGridViewCellEventArgs(3, Row(4).Index) });
            Assert.True(cm.DocumentModel.CurrentDevice.IsCommandQueueOverrided);
            F.vcNodeInfoToolStripButton.PerformClick();
            Assert.Empty(cm.FramesToSend);
        }
    }
}
