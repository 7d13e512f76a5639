/*
 * Base drawing shape for the topology map. It stores colour, location, bounds, the owning canvas,
 * pen, label and font, and leaves Paint empty for subclasses to override.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Pridevex.PCController.Controls.Drawing
{
    public class TopologyMapShape
    {
        private Color mBackColor = Color.White;

        public Color BackColor
        {
            get { return mBackColor; }
            set { mBackColor = value; }
        }
        private Point mLocation = new Point(0, 0);

        public Point Location
        {
            get { return mLocation; }
            set { mLocation = value; }
        }
        /// <summary>
        /// Starts empty and changes only through the setter. Location and bounds are stored
        /// separately, and nothing here keeps them in step.
        /// </summary>
        private System.Drawing.Rectangle mBounds = Rectangle.Empty;

        public System.Drawing.Rectangle Bounds
        {
            get { return mBounds; }
            set { mBounds = value; }
        }
        private TopologyMapCanvas mSite = null;

        public TopologyMapCanvas Site
        {
            get { return mSite; }
            set { mSite = value; }
        }
        private Pen mDefaultPen = new Pen(Color.Black);

        public Pen DefaultPen
        {
            get { return mDefaultPen; }
            set { mDefaultPen = value; }
        }
        private string mLabel = string.Empty;

        public string Label
        {
            get { return mLabel; }
            set { mLabel = value; }
        }
        /// <summary>
        /// Each shape gets its own Font and Pen instance from these initialisers unless a caller
        /// replaces them through the setters.
        /// </summary>
        private Font mDefaultFont = new Font("Microsoft Sans Serif", 8.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0xCC)));

        public Font DefaultFont
        {
            get { return mDefaultFont; }
            set { mDefaultFont = value; }
        }

        /// <summary>
        /// Does nothing here, so a plain TopologyMapShape draws nothing.
        /// </summary>
        public virtual void Paint(Graphics graphics)
        {
        }
    }
}
