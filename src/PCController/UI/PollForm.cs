/*
 * Polling view with start and stop buttons above a read-only node grid. Internal properties expose
 * these designer-created controls to code in the same assembly.
 */
#region Using Directives

using System.Windows.Forms;

using Pridevex.ZWave.Devices;
using Pridevex.ZWave.CommandClasses;
using Pridevex.ZWave.ZWaveHAL;

using Pridevex.PCController.Classes;

#endregion //Using Directives

namespace Pridevex.PCController.UI
{
    public partial class PollForm : DockableView
    {
        public PollForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Disposes the designer's components container, when there is one, before the base
        /// DockContent cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Properties

        internal Button StartButton
        {
            get { return this.startButton; }
        }

        internal Button StopButton
        {
            get { return this.stopButton; }
        }

        internal DataGridView PollDataGridView
        {
            get { return this.nodesGridView; }
        }
        #endregion
    }
}
