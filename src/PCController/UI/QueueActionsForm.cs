using System.Windows.Forms;

namespace Pridevex.PCController.UI
{
    public partial class QueueActionsForm : Form
    {
        #region Constructors

        public QueueActionsForm()
        {
            InitializeComponent();
        }

        #endregion //Constructors

        #region Properties

        public TreeView TreeViewActions
        {
            get { return this.treeViewActions; }
        }

        #endregion //Properties
    }
}
