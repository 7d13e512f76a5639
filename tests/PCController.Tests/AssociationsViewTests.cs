using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.UI;
using Pridevex.ZWave.ZWaveHAL;
using Xunit;

namespace Pridevex.PCController.Tests
{
    public class AssociationsViewTests
    {
        static AssociationsForm Open(ControllerManager cm, byte nodeId)
        {
            cm.ShowView(typeof(AssociationsForm), true);
            DataGridView grid = cm.AssociationsForm.vcSourceListView;
            int row = cm.DocumentModel.AssociativeDevices.ToList().FindIndex(d => d.Id == nodeId);
            grid.CurrentCell = grid.Rows[row].Cells[0];
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(0, row) });
            TestApp.Pump(50);
            return cm.AssociationsForm;
        }

        static string Tree(AssociationsForm form)
        {
            return string.Join(";", form.vcGroupsTreeView.Nodes.Cast<TreeNode>()
                .Select(g => g.Text + string.Concat(g.Nodes.Cast<TreeNode>().Select(n => "," + n.Text))));
        }

        static byte[] Members(ControllerManager cm, byte nodeId, byte group)
        {
            return CustomLoader.NodesViewActions.RequestData(cm.DocumentModel.Controller, nodeId, new byte[] { 0x85, 0x02, group }, 0x85, 0x03, 1000).Skip(5).ToArray();
        }

        [Fact]
        public void ClickingANodeShowsItsGroupsFromTheNetworkFile()
        {
            ControllerManager cm = TestApp.Start();
            try
            {
                Assert.Equal("Group: 1,Node: 1;Group: 2", Tree(Open(cm, 2)));
            }
            finally
            {
                TestApp.Stop(cm);
            }
        }

        [Fact]
        public void CreateThenRemoveChangesTheNodesGroup()
        {
            ControllerManager cm = TestApp.Start();
            try
            {
                AssociationsForm form = Open(cm, 2);
                cm.DocumentModel.DevicesCurrencyManager.Position = cm.DocumentModel.Devices.ToList().FindIndex(d => d.Id == 3);
                form.vcGroupsTreeView.SelectedNode = form.vcGroupsTreeView.Nodes.Cast<TreeNode>().First(n => n.Text == "Group: 2");
                form.vcCreateToolStripButton.PerformClick();
                Assert.Equal(new byte[] { 3 }, Members(cm, 2, 2));
                Assert.Equal("Group: 1,Node: 1;Group: 2,Node: 3", Tree(form));
                form.vcGroupsTreeView.SelectedNode = form.vcGroupsTreeView.Nodes[1].Nodes[0];
                form.vcRemoveToolStripButton.PerformClick();
                Assert.Empty(Members(cm, 2, 2));
                Assert.Equal("Group: 1,Node: 1;Group: 2", Tree(form));
            }
            finally
            {
                TestApp.Stop(cm);
            }
        }

        [Fact]
        public void SleepingNodesRequestIsQueuedNotSent()
        {
            ControllerManager cm = TestApp.Start();
            try
            {
                Open(cm, 4);
                Assert.Equal("Get Associations", cm.FramesToSend[4].Single().ActionName);
                Assert.Empty(cm.DocumentModel.AssociativeGroups);
            }
            finally
            {
                TestApp.Stop(cm);
            }
        }
    }
}
