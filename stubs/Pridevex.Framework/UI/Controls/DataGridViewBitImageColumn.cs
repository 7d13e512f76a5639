// Stand-in for the maker's framework library (Pridevex.Framework.UI.Controls), which cannot be had here: a read-only
// grid column for a bool value; a true cell shows Images.Images[TrueImageIndex], a false cell stays empty.
using System.Drawing;
using System.Windows.Forms;

namespace Pridevex.Framework.UI.Controls
{
	public class DataGridViewBitImageColumn : DataGridViewColumn
	{
		private ImageList mImages;
		private int mTrueImageIndex;

		public DataGridViewBitImageColumn()
			: base(new DataGridViewBitImageCell())
		{
			ReadOnly = true;
		}

		public ImageList Images
		{
			get { return mImages; }
			set { mImages = value; }
		}

		public int TrueImageIndex
		{
			get { return mTrueImageIndex; }
			set { mTrueImageIndex = value; }
		}
	}

	public class DataGridViewBitImageCell : DataGridViewTextBoxCell
	{
		public override System.Type ValueType
		{
			get { return typeof(bool); }
		}

		protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
			DataGridViewElementStates cellState, object value, object formattedValue, string errorText,
			DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
		{
			base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, "", errorText, cellStyle, advancedBorderStyle, paintParts);
			if (!(value is bool) || !(bool)value)
				return;

			DataGridViewBitImageColumn column = (DataGridViewBitImageColumn)OwningColumn;
			Image image = column.Images.Images[column.TrueImageIndex];
			graphics.DrawImage(image, cellBounds.X + (cellBounds.Width - image.Width) / 2, cellBounds.Y + (cellBounds.Height - image.Height) / 2, image.Width, image.Height);
		}
	}
}
