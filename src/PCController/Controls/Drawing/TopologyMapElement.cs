using System.Drawing;
using System.Windows.Forms;
using Pridevex.PCController.Models;

namespace Pridevex.PCController.Controls.Drawing
{
	/// <summary>
	/// A node on the topology map: a label with its id and type on its device type's colour.
	/// </summary>
	public class TopologyMapElement : TopologyMapShape
	{
		private const int TextPadding = 6;
		private const int MaxTextWidth = 110;
		private const TextFormatFlags LabelFormat = TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;

		#region Variables

		private TopologyMapItem mItem;
		private bool mHovered;
		private bool mSelected;

		#endregion //Variables

		public TopologyMapElement(TopologyMapItem item)
		{
			mItem = item;
			// The id is padded to three digits, for example 7 becomes "007", and the type goes on
			// a second line.
			Label = item.Device.Id.ToString("000") + "\n" + item.Device.Type;
			BackColor = item.GetColorByDeviceType();
		}

		#region Properties

		public TopologyMapItem Item
		{
			get { return mItem; }
		}

		public bool Hovered
		{
			get { return mHovered; }
			set { mHovered = value; }
		}

		public bool Selected
		{
			get { return mSelected; }
			set { mSelected = value; }
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// The size of the element: its label with a margin.
		/// </summary>
		public Size Measure()
		{
			// Width is capped at MaxTextWidth, and WordBreak wraps longer text so height grows
			// instead. Padding is added on each side; for example, 80x30 text gives a 92x42
			// element.
			Size textSize = TextRenderer.MeasureText(Label, DefaultFont, new Size(MaxTextWidth, 0), LabelFormat);
			return new Size(textSize.Width + 2 * TextPadding, textSize.Height + 2 * TextPadding);
		}

		/// <summary>
		/// Centres the element on the point, sized to its label.
		/// </summary>
		public void PlaceAt(Point center)
		{
			Size size = Measure();
			Location = center;
			// Location keeps the centre point. Integer halving puts the extra pixel of an odd size
			// on the right or bottom; for example, width 93 starts at X - 46.
			Bounds = new Rectangle(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width, size.Height);
		}

		public override void Paint(Graphics graphics)
		{
			using (SolidBrush brush = new SolidBrush(BackColor))
			{
				graphics.FillRectangle(brush, Bounds);
			}
			if (Selected || Hovered)
			{
				// Selection wins over hover in colour.
				using (Pen pen = new Pen(Selected ? Color.Red : Color.RoyalBlue, 3))
				{
					graphics.DrawRectangle(pen, Bounds);
				}
			}
			else
			{
				graphics.DrawRectangle(DefaultPen, Bounds);
			}
			// White text on backgrounds darker than brightness 0.45, black otherwise.
			Color textColor = BackColor.GetBrightness() < 0.45f ? Color.White : Color.Black;
			TextRenderer.DrawText(graphics, Label, DefaultFont, Bounds, textColor, LabelFormat);
		}

		#endregion //Methods
	}
}
