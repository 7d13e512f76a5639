/*
 * Tests of the command class view. Open shows the view and makes a node current through the
 * devices currency manager. Pick chooses a combo box entry by its text, and PickBasicSet fills in
 * a BASIC_SET through the parameter grid's property descriptors. Each test then sends from the
 * view and reads the node's BASIC value back with Get.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pridevex.PCController.UI;
using Pridevex.ZWave.Enums;
using Xunit;

namespace Pridevex.PCController.Tests
{
    public class CommandClassViewTests : ViewTest
    {
        CommandClassForm Open(byte nodeId)
        {
            cm.ShowView(typeof(CommandClassForm), true);
            cm.DocumentModel.DevicesCurrencyManager.Position = cm.DocumentModel.Devices.ToList().FindIndex(d => d.Id == nodeId);
            TestApp.Pump(50);
            return cm.CommandClassForm;
        }

        static void Pick(ComboBox box, string name)
        {
            box.SelectedItem = box.Items.Cast<object>().First(i => i.ToString() == name);
        }

        static void PickBasicSet(CommandClassForm form, string value)
        {
            Pick(form.vcCommandClassesComboBox, "COMMAND_CLASS_BASIC");
            Pick(form.vcCommandNameComboBox, "BASIC_SET");
            object parameters = form.vcParametersGrid.SelectedObject;
            TypeDescriptor.GetProperties(parameters)["Value"].SetValue(parameters, value);
        }

        [Fact]
        public void SendBasicSetReachesTheNode()
        {
            CommandClassForm form = Open(2);
            PickBasicSet(form, "63");
            form.vcSendButton.PerformClick();
            // "63" is taken as hex: the BASIC report is [0x20, 0x03, value], so byte 2 must be
            // 0x63.
            Assert.Equal(0x63, Get(2, 0x20, 0x02)[2]);
        }

        [Fact]
        public void SendCrc16IsCheckedByTheNode()
        {
            CommandClassForm form = Open(3);
            PickBasicSet(form, "63");
            form.vcSendCRC16Button.PerformClick();
            Assert.Equal(0x63, Get(3, 0x20, 0x02)[2]);
            // A CRC-16 encapsulated BASIC_SET to 0x10 is sent straight to node 3, with a checksum
            // one off and its high byte first; the node must drop it, so its value stays at the
            // 0x63 from the button's send.
            List<byte> frame = new List<byte> { 0x56, 0x01, 0x20, 0x01, 0x10 };
            short crc = (short)(cm.Actions.CommandClassFormActions.CommandClassHAL.CalcCrc16(frame) + 1);
            frame.AddRange(new[] { (byte)(crc >> 8), (byte)crc });
            cm.Actions.CommandClassFormActions.CommandClassHAL.SendCommand(C, 3, frame.ToArray(), SubstituteModes.Off);
            Assert.Equal(0x63, Get(3, 0x20, 0x02)[2]);
        }

        [Fact]
        public void ReloadXmlPicksUpChangedDefinitions()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZWave_cmd_classes.xml");
            string original = File.ReadAllText(path);
            try
            {
                CommandClassForm form = Open(2);
                // Renames BASIC_GET in the definitions file next to the tests; the finally block
                // writes the original back, so later tests read the usual names.
                File.WriteAllText(path, original.Replace("\"BASIC_GET\"", "\"BASIC_GET_RELOADED\""));
                form.vcReloadXmlButton.PerformClick();
                Pick(form.vcCommandClassesComboBox, "COMMAND_CLASS_BASIC");
                Assert.Contains("BASIC_GET_RELOADED", form.vcCommandNameComboBox.Items.Cast<object>().Select(i => i.ToString()));
            }
            finally
            {
                File.WriteAllText(path, original);
            }
        }
    }
}
