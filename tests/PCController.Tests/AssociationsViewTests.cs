/*
 * Tests of the associations view, driven through its controls. Open picks a source node and lets
 * the view load its groups, Tree flattens the groups tree the view shows, and Members asks the
 * node itself which ids a group holds, so each test can compare the view with the node.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pridevex.PCController.UI;
using Xunit;

namespace Pridevex.PCController.Tests
{
    public class AssociationsViewTests : ViewTest
    {
        AssociationsForm Open(byte nodeId)
        {
            cm.ShowView(typeof(AssociationsForm), true);
            DataGridView grid = cm.AssociationsForm.vcSourceListView;
            // The row index is the node's place in AssociativeDevices, so the grid is taken to
            // list them in that order; an id it does not hold gives -1, and the Rows indexer
            // throws.
            int row = cm.DocumentModel.AssociativeDevices.ToList().FindIndex(d => d.Id == nodeId);
            grid.CurrentCell = grid.Rows[row].Cells[0];
            // OnCellContentClick is protected and setting CurrentCell raises no click, so it is
            // called by reflection for the row's first cell.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
            TestApp.Pump(50);
            return cm.AssociationsForm;
        }

        static string Tree(AssociationsForm form)
        {
            // Groups are joined by ';' and each group's members follow it after ',', e.g. "Group:
            // 1,Node: 1;Group: 2".
            return string.Join(";", form.vcGroupsTreeView.Nodes.Cast<TreeNode>()
                .Select(g => g.Text + string.Concat(g.Nodes.Cast<TreeNode>().Select(n => "," + n.Text))));
        }

        byte[] Members(byte nodeId, byte group)
        {
            // Sends an association get for the group and skips the report's first five bytes
            // (class, command, group, max nodes, reports to follow), leaving only the member ids.
            return Get(nodeId, 0x85, 0x02, group).Skip(5).ToArray();
        }

        [Fact]
        public void ClickingANodeShowsItsGroupsFromTheNetworkFile()
        {
            Assert.Equal("Group: 1,Node: 1;Group: 2", Tree(Open(2)));
        }

        [Fact]
        public void CreateThenRemoveChangesTheNodesGroup()
        {
            AssociationsForm form = Open(2);
            cm.DocumentModel.DevicesCurrencyManager.Position = cm.DocumentModel.Devices.ToList().FindIndex(d => d.Id == 3);
            form.vcGroupsTreeView.SelectedNode = form.vcGroupsTreeView.Nodes.Cast<TreeNode>().First(n => n.Text == "Group: 2");
            form.vcCreateToolStripButton.PerformClick();
            Assert.Equal(new byte[] { 3 }, Members(2, 2));
            Assert.Equal("Group: 1,Node: 1;Group: 2,Node: 3", Tree(form));
            form.vcGroupsTreeView.SelectedNode = form.vcGroupsTreeView.Nodes[1].Nodes[0];
            form.vcRemoveToolStripButton.PerformClick();
            Assert.Empty(Members(2, 2));
            Assert.Equal("Group: 1,Node: 1;Group: 2", Tree(form));
        }

        [Fact]
        public void SleepingNodesRequestIsQueuedNotSent()
        {
            Open(4);
            Assert.Equal("Get Associations", cm.FramesToSend[4].Single().ActionName);
            Assert.Empty(cm.DocumentModel.AssociativeGroups);
        }
    }
}
