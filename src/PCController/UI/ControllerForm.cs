/*
 * Dockable controller view whose whole client area is one ControllerViewControl. The properties
 * hand out that control's learn-mode, new-primary, reset, shift and update buttons, its assign
 * button and its info tree view. Action code can then attach handlers and change state through the
 * form without reaching into the inner control. Each getter reads the inner control on every call,
 * so it works only after InitializeComponent has run.
 */
using System.Windows.Forms;
using Pridevex.PCController.Classes;

namespace Pridevex.PCController.UI
{
    /// <summary>
    /// The Pridevex PC Controller.
    /// </summary>
    public partial class ControllerForm : DockableView
    {
        #region Constructors
        public ControllerForm()
        {
            // Double buffering is switched on before the designer code adds the child control.
            this.DoubleBuffered = true;
            InitializeComponent();
        }

        #endregion //Constructors

        #region TreeView TreeViewData

        public ToolStripButton vcStartLearnModeToolStripButton
        {
            get
            {
                return this.controllerViewControl.vcStartLearnModeToolStripButton;
            }
        }

        public ToolStripButton vcCreateNewPrimaryToolStripButton
        {
            get
            {
                return this.controllerViewControl.vcCreateNewPrimaryToolStripButton;
            }
        }

        public ToolStripButton vcResetToolStripButton
        {
            get
            {
                return this.controllerViewControl.vcResetToolStripButton;
            }
        }

        public ToolStripButton vcShiftToolStripButton
        {
            get
            {
                return this.controllerViewControl.vcShiftToolStripButton;
            }
        }

        public ToolStripButton vcRequestUpdateToolStripButton
        {
            get
            {
                return this.controllerViewControl.vcRequestUpdateToolStripButton;
            }
        }

        public Button vcCmdAssign
        {
            get
            {
                return this.controllerViewControl.vcCmdAssign;
            }
        }

        public TreeView vcControllerInfoTreeView
        {
            get
            {
                return this.controllerViewControl.vcControllerInfoTreeView;
            }
        }
        #endregion
    }
}
