/*
 * Tests of the controller view; each test shows the view first and reads its info tree as text
 * through Tree. They check that the toolbars depend on a controller being set up. They also check
 * that reset, learn mode, role assignment and saving or loading command classes change both the
 * controller and what the view shows.
 */
using Pridevex.PCController.UI;
using Pridevex.ZWave.Enums;
using Xunit;

namespace Pridevex.PCController.Tests
{
    public class ControllerViewTests : ViewTest
    {
        ControllerForm F => cm.ControllerForm;
        string Tree => Text(F.vcControllerInfoTreeView);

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
        public void ResetClearsNetwork()
        {
            F.vcResetToolStripButton.PerformClick();
            Assert.Equal(new byte[] { 1 }, NetIds);
            Assert.Equal(new byte[] { 1 }, Ids);
            Assert.NotEqual("C0 FF EE 01", cm.MainForm.LabelHomeIdText);
            Assert.Contains("Home Id: " + cm.MainForm.LabelHomeIdText, Tree);
        }

        [Fact]
        public void LearnModeJoinsOnceThenNoneAnswers()
        {
            F.vcStartLearnModeToolStripButton.PerformClick();
            // The two labels read the home id, then the node id in three digits, so joining as
            // node 3 shows "003"; the second learn mode finds no network to join and logs
            // ErrLearnMode.
            Assert.Equal("D0 0D FE ED 003", cm.MainForm.LabelHomeIdText + " " + cm.MainForm.LabelNodeIdText);
            Assert.Equal(new byte[] { 1, 3 }, NetIds);
            Assert.Equal(new byte[] { 1, 3 }, Ids);
            Assert.False(Logged(Properties.Resources.ErrLearnMode));
            F.vcStartLearnModeToolStripButton.PerformClick();
            Assert.True(Logged(Properties.Resources.ErrLearnMode));
        }

        [Fact]
        public void AssignSetsRole()
        {
            F.controllerViewControl.vcSisRadioButton.PerformClick();
            F.vcCmdAssign.PerformClick();
            Assert.True((C.NetworkRole & ControllerRoles.SIS) != 0);
            Assert.Contains("Network Role: " + C.NetworkRole, Tree);
            // Assigning with None takes the SUC role away, so the SUC node id reads 0 and the tree
            // prints it as "000".
            F.controllerViewControl.vcNoneRadioButton.PerformClick();
            F.vcCmdAssign.PerformClick();
            Assert.Equal(0, C.GetSUCNodeID());
            Assert.Contains("SUC Node Id: 000", Tree);
        }

        [Fact]
        public void SaveThenLoadCommandClasses()
        {
            // Saving writes the storage bytes at offset 0 of the controller memory. Clearing the
            // storage to three zeros before loading shows that the load restores them from memory,
            // and the tree then names 0x20 and 0x85 as BASIC and ASSOCIATION.
            cm.DocumentModel.ExternalCommandClassesStorage = new byte[] { 0x20, 0x85, 0 };
            F.controllerViewControl.vcBtnSaveCClassesToDeviceMemory.PerformClick();
            Assert.Equal(new byte[] { 0x20, 0x85, 0 }, C.Memory.ReadBuffer(0, 3));
            cm.DocumentModel.ExternalCommandClassesStorage = new byte[3];
            F.controllerViewControl.vcBtnLoadCClassesFromDeviceMemory.PerformClick();
            Assert.Equal(new byte[] { 0x20, 0x85, 0 }, cm.DocumentModel.ExternalCommandClassesStorage);
            Assert.Contains("Command Classes|COMMAND_CLASS_BASIC|COMMAND_CLASS_ASSOCIATION", Tree);
        }
    }
}
