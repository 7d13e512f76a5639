using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.UI;
using Pridevex.ZWave.Enums;
using Pridevex.ZWave.ZWaveHAL;
using Xunit;

namespace Pridevex.PCController.Tests
{
    public class CommandClassViewTests
    {
        static CommandClassForm Open(ControllerManager cm, byte nodeId)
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

        static byte BasicValue(ControllerManager cm, byte nodeId)
        {
            return CustomLoader.NodesViewActions.RequestData(cm.DocumentModel.Controller, nodeId, new byte[] { 0x20, 0x02 }, 0x20, 0x03, 1000)[2];
        }

        [Fact]
        public void SendBasicSetReachesTheNode()
        {
            ControllerManager cm = TestApp.Start();
            try
            {
                CommandClassForm form = Open(cm, 2);
                PickBasicSet(form, "63");
                form.vcSendButton.PerformClick();
                Assert.Equal(0x63, BasicValue(cm, 2));
            }
            finally
            {
                TestApp.Stop(cm);
            }
        }

        [Fact]
        public void SendCrc16IsCheckedByTheNode()
        {
            ControllerManager cm = TestApp.Start();
            try
            {
                CommandClassForm form = Open(cm, 3);
                PickBasicSet(form, "63");
                form.vcSendCRC16Button.PerformClick();
                Assert.Equal(0x63, BasicValue(cm, 3));
                List<byte> frame = new List<byte> { 0x56, 0x01, 0x20, 0x01, 0x10 };
                short crc = (short)(cm.Actions.CommandClassFormActions.CommandClassHAL.CalcCrc16(frame) + 1);
                frame.AddRange(new[] { (byte)(crc >> 8), (byte)crc });
                cm.Actions.CommandClassFormActions.CommandClassHAL.SendCommand(cm.DocumentModel.Controller, 3, frame.ToArray(), SubstituteModes.Off);
                Assert.Equal(0x63, BasicValue(cm, 3));
            }
            finally
            {
                TestApp.Stop(cm);
            }
        }

        [Fact]
        public void ReloadXmlPicksUpChangedDefinitions()
        {
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ZWave_cmd_classes.xml");
            string original = File.ReadAllText(path);
            ControllerManager cm = TestApp.Start();
            try
            {
                CommandClassForm form = Open(cm, 2);
                File.WriteAllText(path, original.Replace("\"BASIC_GET\"", "\"BASIC_GET_RELOADED\""));
                form.vcReloadXmlButton.PerformClick();
                Pick(form.vcCommandClassesComboBox, "COMMAND_CLASS_BASIC");
                Assert.Contains("BASIC_GET_RELOADED", form.vcCommandNameComboBox.Items.Cast<object>().Select(i => i.ToString()));
            }
            finally
            {
                File.WriteAllText(path, original);
                TestApp.Stop(cm);
            }
        }
    }
}
