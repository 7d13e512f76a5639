// Stand-in for the maker's framework library (Pridevex.Framework.UI.Controls), which cannot be had here: what a
// TreeView2D shows for one object: a node's text and image, and its child nodes.
using System.Collections.Generic;

namespace Pridevex.Framework.UI.Controls
{
	public class PrefetchedObject
	{
		private string mText;
		private int mImageIndex;
		private readonly List<PrefetchedObject> mChildren = new List<PrefetchedObject>();

		public string Text
		{
			get { return mText; }
			set { mText = value; }
		}

		public int ImageIndex
		{
			get { return mImageIndex; }
			set { mImageIndex = value; }
		}

		public List<PrefetchedObject> Children
		{
			get { return mChildren; }
		}
	}
}
