using System;

using Pridevex.PCController.Controllers;

namespace Pridevex.PCController
{
    /// <summary>
    /// Entry point class of the application.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Runs on the STA main thread; command-line arguments are passed through unchanged.
            ControllerManager.Start(args);
        }
    }
}
