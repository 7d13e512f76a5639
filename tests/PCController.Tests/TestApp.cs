using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.Properties;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.ZWaveHAL;
using Pridevex.ZWave.ZWaveHAL.Actions;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Pridevex.PCController.Tests
{
    /// <summary>
    /// Starts the program as ControllerManager.Start joins it (without Application.Run), on the tests' simulated network.
    /// </summary>
    internal static class TestApp
    {
        /// <summary>
        /// Reloads the same simulated network every time, so each started program sees the starting
        /// nodes whatever earlier tests changed.
        /// </summary>
        public static ControllerManager Start(string lastUsedDevice = "COM1", string userLayout = "")
        {
            SimulatedHardware.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "test-network.xml"));
            // the HAL's view actions live for the whole process: drop the handlers of programs started by earlier tests
            foreach (object hal in new object[] { CustomLoader.NodesViewActions, CustomLoader.AssociationsViewActions, CustomLoader.ControllerViewActions, CustomLoader.CommandClassViewActions })
            {
                // Clears every delegate-typed non-public instance field, which includes event
                // backing fields. Private fields declared on base types are not returned with
                // these flags.
                foreach (FieldInfo field in hal.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance))
                {
                    if (typeof(Delegate).IsAssignableFrom(field.FieldType))
                        field.SetValue(hal, null);
                }
            }
            Settings.Default.LastUsedDevice = lastUsedDevice;
            Settings.Default.UserLayout = userLayout;
            // Settings are saved before the manager is built, so the program reads them at start.
            Settings.Default.Save();
            ControllerManager controllerManager = new ControllerManager();
            controllerManager.MainForm.Show();
            // Lets start-up work posted to the message queue run before a test reads state.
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
            // Runs at least once, even for 0 ms.
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            }
            while (DateTime.Now < end);
        }

        /// <summary>Hands the next modal window to the action once it shows (the window's own message loop runs the timer).</summary>
        public static void OnNextDialog(Action<Form> action)
        {
            // A Windows Forms timer ticks only while a message loop runs on its thread, here the
            // modal window's own loop. If no modal window ever shows, it keeps ticking.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate
            {
                // The last modal form in OpenForms is the one most recently shown.
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog != null)
                {
                    // Disposed before the action, so it cannot tick again while the action closes
                    // the window.
                    timer.Dispose();
                    action(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>Processes window messages until the condition holds or the time is up.</summary>
        public static bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // The condition is checked before the deadline, so one already true succeeds even with
            // 0 ms. A false return is left for the caller to assert.
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Pump(20);
            }
            return true;
        }
    }

    /// <summary>A test that runs against a started program and records what it logs.</summary>
    public abstract class ViewTest : IDisposable
    {
        protected readonly ControllerManager cm;
        readonly List<string> log = new List<string>();
        protected ViewTest()
        {
            cm = TestApp.Start();
            // Messages can be logged on other threads, so the list is locked on every add and
            // read.
            cm.LogManager.MessageLogged += (s, e) => { lock (log) log.Add(e.Message); };
        }
        public virtual void Dispose() => TestApp.Stop(cm);
        protected static NodesViewActions Hal => CustomLoader.NodesViewActions;
        protected IController C => cm.DocumentModel.Controller;
        protected bool Logged(string text) { lock (log) return log.Any(m => m.Contains(text)); }
        protected byte[] Ids => cm.DocumentModel.Devices.Select(d => d.Id).ToArray();
        protected static string Text(TreeView t) => string.Join("|", t.Nodes.Cast<TreeNode>().SelectMany(Flat).Select(n => n.Text));
        static IEnumerable<TreeNode> Flat(TreeNode n) => new[] { n }.Concat(n.Nodes.Cast<TreeNode>().SelectMany(Flat));
        /// <summary>Sends a GET to the node and returns its report (the command after the GET).</summary>
        protected byte[] Get(byte nodeId, params byte[] request) => Hal.RequestData(C, nodeId, request, request[0], (byte)(request[1] + 1), 1000);
        /// <summary>
        /// GetNodes refreshes the controller's node list before IncludedNodes is read.
        /// </summary>
        protected byte[] NetIds { get { C.GetNodes(); return C.IncludedNodes.Select(d => d.Id).ToArray(); } }
    }
}
