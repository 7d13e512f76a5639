/*
 * Places one element per topology item evenly on an ellipse, draws a line between every pair of
 * nodes where either lists the other as a neighbour, and draws the elements on top. Setting
 * DataSource, or any change to that list, rebuilds the element list while reusing the elements of
 * items still present, then lays them out again and repaints. List changes raised on another
 * thread are handed to the UI thread. Mouse moves set the hovered element and clicks set the
 * selected one. Both are found by hit testing in reverse drawing order, and links touching either
 * are drawn with the thicker red pen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Pridevex.PCController.Controls.Drawing;
using Pridevex.PCController.Models;

namespace Pridevex.PCController.Controls
{
	/// <summary>
	/// Draws the nodes of a TopologyMapItemCollection on a circle and a line between every two neighbours.
	/// </summary>
	public class TopologyMapCanvas : Control
	{
		private const int ElementMargin = 8;

		#region Variables

		private TopologyMapItemCollection mDataSource;
		private readonly List<TopologyMapElement> mElements = new List<TopologyMapElement>();
		private readonly TopologyMapElementComparer mComparer = new TopologyMapElementComparer();
		private readonly Pen mLinkPen = new Pen(Color.DarkGray, 1);
		private readonly Pen mMarkedLinkPen = new Pen(Color.Red, 2);

		#endregion //Variables

		public TopologyMapCanvas()
		{
			// Painting happens only in WM_PAINT, into a double buffer, and the whole control is
			// redrawn on every resize, which avoids flicker.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			BackColor = Color.White;
		}

		#region Properties

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TopologyMapItemCollection DataSource
		{
			get { return mDataSource; }
			set
			{
				// The old collection is unsubscribed first so it no longer triggers rebuilds; null
				// is allowed and leaves an empty canvas.
				if (mDataSource != null)
				{
					mDataSource.ListChanged -= new ListChangedEventHandler(DataSource_ListChanged);
				}
				mDataSource = value;
				if (mDataSource != null)
				{
					mDataSource.ListChanged += new ListChangedEventHandler(DataSource_ListChanged);
				}
				BuildElements();
			}
		}

		/// <summary>
		/// The elements in the order of the data source.
		/// </summary>
		public List<TopologyMapElement> Elements
		{
			get { return mElements; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// True when either node has the other among its neighbours (bit id-1 of its routing info).
		/// </summary>
		public static bool AreLinked(TopologyMapItem a, TopologyMapItem b)
		{
			return HasNeighbour(a, b.Device.Id) || HasNeighbour(b, a.Device.Id);
		}

		private static bool HasNeighbour(TopologyMapItem item, byte nodeId)
		{
			byte[] routingInfo = item.DeviceRoutingInfo;
			// Node id n sits at bit (n-1)%8 of byte (n-1)/8. For id 10, index = 9>>3 = 1 and the
			// mask is 1<<(9&7) = 2. The nodeId > 0 test comes first, so id 0, whose index would be
			// -1, never reaches the array. A null or too short array means no neighbour.
			int index = (nodeId - 1) >> 3;
			return nodeId > 0 && routingInfo != null && index < routingInfo.Length && (routingInfo[index] & (1 << ((nodeId - 1) & 7))) != 0;
		}

		/// <summary>
		/// Takes the elements' colours again from their device types (after the colour settings changed).
		/// </summary>
		public void UpdateColors()
		{
			foreach (TopologyMapElement element in mElements)
			{
				element.BackColor = element.Item.GetColorByDeviceType();
			}
			Invalidate();
		}

		private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
		{
			// The handler may be raised off the UI thread; the rebuild is then queued there with
			// BeginInvoke.
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(BuildElements));
			}
			else
			{
				BuildElements();
			}
		}

		/// <summary>
		/// One element per item; an item that already had an element keeps it (and its marks).
		/// </summary>
		private void BuildElements()
		{
			List<TopologyMapElement> elements = new List<TopologyMapElement>();
			if (mDataSource != null)
			{
				foreach (TopologyMapItem item in mDataSource)
				{
					// Items are matched by reference, so an element keeps its Hovered and Selected
					// state across rebuilds. Elements of items no longer in the source are dropped
					// when the list is replaced below.
					TopologyMapElement element = mElements.Find(delegate(TopologyMapElement x) { return x.Item == item; });
					elements.Add(element ?? new TopologyMapElement(item));
				}
			}
			mElements.Clear();
			mElements.AddRange(elements);
			LayoutElements();
			Invalidate();
		}

		/// <summary>
		/// Places the elements on an ellipse that keeps the largest one inside the canvas.
		/// </summary>
		private void LayoutElements()
		{
			Size largest = Size.Empty;
			foreach (TopologyMapElement element in mElements)
			{
				Size size = element.Measure();
				largest = new Size(Math.Max(largest.Width, size.Width), Math.Max(largest.Height, size.Height));
			}
			Point center = new Point(ClientSize.Width / 2, ClientSize.Height / 2);
			// The margin plus half the largest element stays free on each side. For example, a
			// width of 400 and a largest element 60 wide give radiusX = (400-60)/2 - 8 = 162. On a
			// canvas too small for this the radius is clamped to 0 and every element lands on the
			// centre.
			int radiusX = Math.Max(0, (ClientSize.Width - largest.Width) / 2 - ElementMargin);
			int radiusY = Math.Max(0, (ClientSize.Height - largest.Height) / 2 - ElementMargin);
			for (int i = 0; i < mElements.Count; i++)
			{
				// The angle starts at -pi/2, which is the top because screen y grows downward, and
				// steps evenly clockwise. With 4 elements the angles are -90, 0, 90 and 180
				// degrees: top, right, bottom, left.
				double angle = -Math.PI / 2 + 2 * Math.PI * i / mElements.Count;
				mElements[i].PlaceAt(new Point(center.X + (int)(radiusX * Math.Cos(angle)), center.Y + (int)(radiusY * Math.Sin(angle))));
			}
		}

		/// <summary>
		/// The elements in drawing order: selected and hovered ones last, on top.
		/// </summary>
		private List<TopologyMapElement> GetDrawingOrder()
		{
			// OrderBy is a stable sort, so elements the comparer treats as equal keep their data
			// source order.
			return mElements.OrderBy(x => x, mComparer).ToList();
		}

		private TopologyMapElement HitTest(Point point)
		{
			List<TopologyMapElement> ordered = GetDrawingOrder();
			// The search walks back from the element drawn last, so the one on top wins where
			// bounds overlap.
			for (int i = ordered.Count - 1; i >= 0; i--)
			{
				if (ordered[i].Bounds.Contains(point))
				{
					return ordered[i];
				}
			}
			return null;
		}

		#endregion //Methods

		#region Overrides

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			// Only a new layout is needed here; ResizeRedraw, set in the constructor, causes the
			// repaint.
			LayoutElements();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
			// Each unordered pair is tested once, and links are drawn before the elements so the
			// elements cover the line ends.
			for (int i = 0; i < mElements.Count; i++)
			{
				for (int j = i + 1; j < mElements.Count; j++)
				{
					TopologyMapElement a = mElements[i];
					TopologyMapElement b = mElements[j];
					if (AreLinked(a.Item, b.Item))
					{
						bool isMarked = a.Hovered || a.Selected || b.Hovered || b.Selected;
						e.Graphics.DrawLine(isMarked ? mMarkedLinkPen : mLinkPen, a.Location, b.Location);
					}
				}
			}
			foreach (TopologyMapElement element in GetDrawingOrder())
			{
				element.Paint(e.Graphics);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			TopologyMapElement hit = HitTest(e.Location);
			bool isChanged = false;
			foreach (TopologyMapElement element in mElements)
			{
				// Invalidate is called only when some element's hover state actually changed, not
				// on every mouse move.
				if (element.Hovered != (element == hit))
				{
					element.Hovered = element == hit;
					isChanged = true;
				}
			}
			if (isChanged)
			{
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			foreach (TopologyMapElement element in mElements)
			{
				element.Hovered = false;
			}
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			TopologyMapElement hit = HitTest(e.Location);
			foreach (TopologyMapElement element in mElements)
			{
				// A click on empty space leaves hit null and so clears the selection.
				element.Selected = element == hit;
			}
			Invalidate();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Assigning null detaches the ListChanged handler, so the collection no longer
				// refers to this control.
				DataSource = null;
				mLinkPen.Dispose();
				mMarkedLinkPen.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion //Overrides
	}
}
