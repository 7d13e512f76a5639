// Stand-in for the maker's framework library (Pridevex.Framework.UI.Controls), which cannot be had here: a TreeView
// bound to a list (DataSource). Each item becomes a node through CreatePrefetchedObject (its Children become child
// nodes). With GetInnerDataSource set, every item is shown and the items of its inner list become its child nodes;
// without it, only the current item of the list's CurrencyManager is shown. The nodes are rebuilt on the UI thread
// whenever a list or the current item changes. Selecting a node moves the CurrencyManagers to its item, then raises
// SelectedChanged.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pridevex.Framework.UI.Controls
{
	public class TreeView2D : TreeView
	{
		#region Delegates and Events

		public delegate PrefetchedObject CreatePrefetchedObjectDelegate(object obj);
		public delegate IBindingList GetInnerDataSourceDelegate(object obj);
		public delegate CurrencyManager GetInnerCurrencyManagerDelegate(object obj);

		public event EventHandler SelectedChanged;

		#endregion //Delegates and Events

		#region Variables and Properties

		private object mDataSource;
		private IBindingList mList;
		private CurrencyManager mCurrencyManager;
		private readonly List<IBindingList> mInnerLists = new List<IBindingList>();
		private CreatePrefetchedObjectDelegate mCreatePrefetchedObject;
		private GetInnerDataSourceDelegate mGetInnerDataSource;
		private GetInnerCurrencyManagerDelegate mGetInnerCurrencyManager;

		public CreatePrefetchedObjectDelegate CreatePrefetchedObject
		{
			get { return mCreatePrefetchedObject; }
			set { mCreatePrefetchedObject = value; RequestRebuild(); }
		}

		public GetInnerDataSourceDelegate GetInnerDataSource
		{
			get { return mGetInnerDataSource; }
			set { mGetInnerDataSource = value; RequestRebuild(); }
		}

		public GetInnerCurrencyManagerDelegate GetInnerCurrencyManager
		{
			get { return mGetInnerCurrencyManager; }
			set { mGetInnerCurrencyManager = value; }
		}

		public object DataSource
		{
			get { return mDataSource; }
			set
			{
				if (mList != null)
					mList.ListChanged -= OnListChanged;
				mDataSource = value;
				mList = value as IBindingList;
				if (mList != null)
					mList.ListChanged += OnListChanged;
				RequestRebuild();
			}
		}

		#endregion //Variables and Properties

		#region Building

		private class ItemTag
		{
			public object Item;
			public int Index;
			public ItemTag Owner;
		}

		private CurrencyManager GetCurrencyManager()
		{
			CurrencyManager cm = null;
			if (mDataSource != null && BindingContext != null)
				cm = BindingContext[mDataSource] as CurrencyManager;
			if (cm != mCurrencyManager)
			{
				if (mCurrencyManager != null)
					mCurrencyManager.CurrentChanged -= OnCurrentChanged;
				mCurrencyManager = cm;
				if (cm != null)
					cm.CurrentChanged += OnCurrentChanged;
			}
			return cm;
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			RequestRebuild();
		}

		private void OnCurrentChanged(object sender, EventArgs e)
		{
			if (mGetInnerDataSource == null)
				RequestRebuild();
		}

		protected override void OnBindingContextChanged(EventArgs e)
		{
			base.OnBindingContextChanged(e);
			RequestRebuild();
		}

		private void RequestRebuild()
		{
			if (IsDisposed)
				return;
			if (InvokeRequired)
				BeginInvoke(new MethodInvoker(Rebuild));
			else
				Rebuild();
		}

		private void Rebuild()
		{
			if (IsDisposed)
				return;
			foreach (IBindingList inner in mInnerLists)
				inner.ListChanged -= OnListChanged;
			mInnerLists.Clear();

			BeginUpdate();
			Nodes.Clear();
			if (mList != null && mCreatePrefetchedObject != null)
			{
				CurrencyManager cm = GetCurrencyManager();
				if (mGetInnerDataSource == null)
				{
					if (cm != null && cm.Position >= 0 && cm.Position < mList.Count)
						Nodes.Add(CreateItemNode(mList[cm.Position], cm.Position, null));
				}
				else
				{
					for (int i = 0; i < mList.Count; i++)
					{
						TreeNode node = CreateItemNode(mList[i], i, null);
						IBindingList inner = mGetInnerDataSource(mList[i]);
						if (inner != null)
						{
							inner.ListChanged += OnListChanged;
							mInnerLists.Add(inner);
							for (int j = 0; j < inner.Count; j++)
								node.Nodes.Add(CreateItemNode(inner[j], j, (ItemTag)node.Tag));
						}
						Nodes.Add(node);
					}
				}
			}
			ExpandAll();
			EndUpdate();
		}

		private TreeNode CreateItemNode(object item, int index, ItemTag owner)
		{
			TreeNode node = CreateNode(mCreatePrefetchedObject(item));
			ItemTag tag = new ItemTag();
			tag.Item = item;
			tag.Index = index;
			tag.Owner = owner;
			node.Tag = tag;
			return node;
		}

		private static TreeNode CreateNode(PrefetchedObject prefetched)
		{
			TreeNode node = new TreeNode(prefetched.Text, prefetched.ImageIndex, prefetched.ImageIndex);
			foreach (PrefetchedObject child in prefetched.Children)
				node.Nodes.Add(CreateNode(child));
			return node;
		}

		#endregion //Building

		#region Selection

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);

			TreeNode node = e.Node;
			while (node != null && node.Tag == null)
				node = node.Parent;
			if (node != null)
			{
				ItemTag tag = (ItemTag)node.Tag;
				ItemTag top = tag.Owner ?? tag;
				CurrencyManager cm = GetCurrencyManager();
				if (cm != null && top.Index < cm.Count)
					cm.Position = top.Index;
				if (tag.Owner != null && mGetInnerCurrencyManager != null)
				{
					CurrencyManager inner = mGetInnerCurrencyManager(tag.Owner.Item);
					if (inner != null && tag.Index < inner.Count)
						inner.Position = tag.Index;
				}
			}

			if (SelectedChanged != null)
				SelectedChanged(this, EventArgs.Empty);
		}

		#endregion //Selection
	}
}
