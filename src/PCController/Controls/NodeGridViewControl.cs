/*
 * Keeps a list of failed node ids and colours their rows in the nodes grid red, or dark red when
 * selected. Marking, unmarking and each completed data binding all recolour every row from that
 * list, so rows created by a new binding get the colours too. A repaint requested from another
 * thread is queued onto the UI thread.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Pridevex.ZWave.Devices;

namespace Pridevex.PCController.Controls
{
	/// <summary>
	/// The body of the Node view: the node operations tool strip, the grid of nodes and the node info tree.
	/// </summary>
	public partial class NodeGridViewControl : UserControl
	{
		#region Variables

		/// <summary>
		/// Each id is held at most once because MarkFailedNode skips duplicates, so the single
		/// Remove in UnMarkFailedNode clears an id fully.
		/// </summary>
		private List<byte> mFailedNodes = new List<byte>();

		#endregion //Variables

		#region Constructors

		public NodeGridViewControl()
		{
			InitializeComponent();
			Images.Images.Add(CreateImage(Color.LimeGreen));
			Images.Images.Add(CreateImage(Color.SteelBlue));
			Images.Images.Add(CreateImage(Color.DimGray));
			Images.Images.Add(CreateImage(Color.DarkOrange));
			Images.Images.Add(CreateImage(Color.Khaki));
			nodesGridView.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(OnNodesGridViewDataBindingComplete);
		}

		#endregion //Constructors

		#region Methods

		internal static Bitmap CreateImage(Color color)
		{
			// A 16x16 bitmap with a 10-pixel filled circle inset 3 pixels from each side, used as
			// a status icon in the image lists; the caller owns the bitmap.
			Bitmap bitmap = new Bitmap(16, 16);
			using (Graphics g = Graphics.FromImage(bitmap))
			using (Brush brush = new SolidBrush(color))
			{
				g.FillEllipse(brush, 3, 3, 10, 10);
			}
			return bitmap;
		}

		public void MarkFailedNode(byte id)
		{
			if (!mFailedNodes.Contains(id))
			{
				mFailedNodes.Add(id);
			}
			PaintFailedNodes();
		}

		public void UnMarkFailedNode(byte id)
		{
			mFailedNodes.Remove(id);
			PaintFailedNodes();
		}

		private void OnNodesGridViewDataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
		{
			PaintFailedNodes();
		}

		private void PaintFailedNodes()
		{
			// BeginInvoke queues this same method on the UI thread and returns without waiting for
			// it.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(PaintFailedNodes));
				return;
			}
			foreach (DataGridViewRow row in nodesGridView.Rows)
			{
				// Rows not bound to an IDeviceInfo count as not failed; Color.Empty lets the
				// grid's own default colours show again.
				IDeviceInfo device = row.DataBoundItem as IDeviceInfo;
				bool isFailed = device != null && mFailedNodes.Contains(device.Id);
				row.DefaultCellStyle.BackColor = isFailed ? Color.Red : Color.Empty;
				row.DefaultCellStyle.SelectionBackColor = isFailed ? Color.DarkRed : Color.Empty;
			}
		}

		#endregion //Methods
	}
}
