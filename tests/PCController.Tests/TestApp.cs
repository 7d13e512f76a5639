using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.Properties;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.ZWaveHAL;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Pridevex.PCController.Tests
{
    /// <summary>
    /// Starts the program as ControllerManager.Start joins it (without Application.Run), on the tests' simulated network.
    /// </summary>
    internal static class TestApp
    {
        public static ControllerManager Start(string lastUsedDevice = "COM1", string userLayout = "")
        {
            SimulatedHardware.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-network.xml"));
            // the HAL's view actions live for the whole process: drop the handlers of programs started by earlier tests
            foreach (object hal in new object[] { CustomLoader.NodesViewActions, CustomLoader.AssociationsViewActions, CustomLoader.ControllerViewActions, CustomLoader.CommandClassViewActions })
            {
                foreach (FieldInfo field in hal.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                        field.SetValue(hal, null);
                }
            }
            Settings.Default.LastUsedDevice = lastUsedDevice;
            Settings.Default.UserLayout = userLayout;
            Settings.Default.Save();
            ControllerManager controllerManager = new ControllerManager();
            controllerManager.MainForm.Show();
            Pump(100);
            return controllerManager;
        }

        public static void Stop(ControllerManager controllerManager)
        {
            controllerManager.MainForm.Close();
            controllerManager.MainForm.Dispose();
        }

        /// <summary>Processes window messages (BeginInvoke calls) for the given time.</summary>
        public static void Pump(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            while (DateTime.Now < end);
        }

        /// <summary>Processes window messages until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Pump(20);
            }
            return true;
        }
    }
}
