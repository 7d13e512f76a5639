using System.Linq;
using System.Windows.Forms;
using Pridevex.PCController.UI;
using Pridevex.ZWave.Enums;
using Xunit;

namespace Pridevex.PCController.Tests
{
    public class ControllerViewTests : ViewTest
    {
        ControllerForm F => cm.ControllerForm;
        string Tree => string.Join("|", F.vcControllerInfoTreeView.Nodes.Cast<TreeNode>().Select(n => n.Text));

        public ControllerViewTests() { cm.ShowView(typeof(ControllerForm), true); }

        [Fact]
        public void ButtonsNeedAController()
        {
            Assert.True(F.vcResetToolStripButton.Enabled && cm.NodeForm.vcToolStripMain.Enabled);
            cm.DocumentModel.SetUpController(null);
            Assert.False(F.vcResetToolStripButton.Enabled || F.vcCmdAssign.Enabled || cm.NodeForm.vcToolStripMain.Enabled);
            Assert.Empty(F.vcControllerInfoTreeView.Nodes);
        }

        [Fact]
        public void ResetClearsNetworkAndDrawsNewHomeId()
        {
            F.vcResetToolStripButton.PerformClick();
            Assert.NotEqual(new byte[] { 0xC0, 0xFF, 0xEE, 0x01 }, C.HomeId);
            Assert.Equal(new byte[] { 1 }, NetIds);
            Assert.Equal(new byte[] { 1 }, Ids);
            Assert.NotEqual("C0 FF EE 01", cm.MainForm.LabelHomeIdText);
            Assert.Contains("Home Id: " + cm.MainForm.LabelHomeIdText, Tree);
        }

        [Fact]
        public void LearnModeJoinsOfferedNetworkOnceThenNoneAnswers()
        {
            F.vcStartLearnModeToolStripButton.PerformClick();
            Assert.Equal("D0 0D FE ED", cm.MainForm.LabelHomeIdText);
            Assert.Equal(3, C.Id);
            Assert.Equal(new byte[] { 1, 3 }, NetIds);
            Assert.Equal(new byte[] { 1, 3 }, Ids);
            Assert.False(Logged(Properties.Resources.ErrLearnMode));
            F.vcStartLearnModeToolStripButton.PerformClick();
            Assert.True(Logged(Properties.Resources.ErrLearnMode));
        }

        [Fact]
        public void AssignSetsChosenNetworkRole()
        {
            F.controllerViewControl.vcSisRadioButton.PerformClick();
            F.vcCmdAssign.PerformClick();
            Assert.True((C.NetworkRole & ControllerRoles.SIS) != 0);
            Assert.Contains("Network Role: " + C.NetworkRole, Tree);
            F.controllerViewControl.vcNoneRadioButton.PerformClick();
            F.vcCmdAssign.PerformClick();
            Assert.Equal(0, C.GetSUCNodeID());
            Assert.Contains("SUC Node Id: 000", Tree);
        }

        [Fact]
        public void SaveThenLoadCommandClassesThroughDeviceMemory()
        {
            cm.DocumentModel.ExternalCommandClassesStorage = new byte[] { 0x20, 0x85, 0 };
            F.controllerViewControl.vcBtnSaveCClassesToDeviceMemory.PerformClick();
            Assert.Equal(new byte[] { 0x20, 0x85, 0 }, C.Memory.ReadBuffer(0, 3));
            cm.DocumentModel.ExternalCommandClassesStorage = new byte[3];
            F.controllerViewControl.vcBtnLoadCClassesFromDeviceMemory.PerformClick();
            Assert.Equal(new byte[] { 0x20, 0x85, 0 }, cm.DocumentModel.ExternalCommandClassesStorage);
            Assert.Contains("COMMAND_CLASS_ASSOCIATION", string.Join("|", F.vcControllerInfoTreeView.Nodes.Cast<TreeNode>().Last().Nodes.Cast<TreeNode>().Select(n => n.Text)));
        }
    }
}
