/*
 * Restores and stores the main window's size, state and dock layout through the application
 * settings. OnLoad applies the saved height, width and window state, then rebuilds the dock panel
 * from the saved user layout XML, falling back to the default layout XML when the saved one is
 * rejected. OnClose writes the current dock layout as XML into the settings and saves them, then
 * copies the form's size and state into the settings.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.Properties;
using WeifenLuo.WinFormsUI.Docking;

namespace Pridevex.PCController.Layout
{
    /// <summary>
    /// LayoutManager class
    /// </summary>
    public static class LayoutManager
    {
        /// <summary>
        /// Load User Layout and View Size
        /// </summary>
        /// <param name="Controller">Controller instance</param>
        internal static void OnLoad(ControllerManager Controller, DeserializeDockContent DeserializeDockContent)
        {
            // A NullReferenceException partway through leaves whichever of height, width and state
            // were already assigned, and the rest stay at their previous values.
            try
            {
                Controller.MainForm.Height = Settings.Default.FormHeight;
                Controller.MainForm.Width = Settings.Default.FormWidth;
                Controller.MainForm.WindowState = Settings.Default.FormState;
            }
            catch (NullReferenceException)
            {
                // Just ignore formatting errors and use defaults.
            }

            TextReader Reader = null;
            try
            {
                // The saved layout is read from a string in memory. A parse failure (XmlException)
                // or a rejected argument (ArgumentException) triggers a second load from the
                // default layout string, and that second load has no handler of its own.
                Reader = new StringReader(Settings.Default.UserLayout);
                Controller.MainForm.DockPanelMain.LoadFromXml(Reader, DeserializeDockContent, true);
            }
            catch (XmlException)
            {
                // Just ignore formatting errors and use defaults.
                Reader = new StringReader(Settings.Default.DefaultLayout);
                Controller.MainForm.DockPanelMain.LoadFromXml(Reader, DeserializeDockContent, true);
            }
            catch (ArgumentException)
            {
                // Just ignore formatting errors and use defaults.
                Reader = new StringReader(Settings.Default.DefaultLayout);
                Controller.MainForm.DockPanelMain.LoadFromXml(Reader, DeserializeDockContent, true);
            }
            finally
            {
                // Reader holds whichever reader was created last, so after a fallback only the
                // default-layout reader is closed here.
                if (Reader != null)
                    Reader.Close();
            }
        }

        /// <summary>
        /// Store User layout and View Size
        /// </summary>
        /// <param name="Controller">Controller instance</param>
        internal static void OnClose(ControllerManager Controller)
        {
            try
            {
                // The layout is collected in memory first, so if SaveAsXml throws an IOException,
                // UserLayout keeps its previous value.
                var writer = new StringBuilder();
                using (TextWriter Writer = new StringWriter(writer))
                {
                    Controller.MainForm.DockPanelMain.SaveAsXml(Writer);
                    Writer.Close();
                }
                Settings.Default.UserLayout = writer.ToString();
                Settings.Default.Save();
            }
            catch (IOException)
            {
            }

            // These assignments run even when saving the layout failed.
            Settings.Default.FormHeight = Controller.MainForm.Height;
            Settings.Default.FormWidth = Controller.MainForm.Width;
            Settings.Default.FormState = Controller.MainForm.WindowState;
        }
    }
}
