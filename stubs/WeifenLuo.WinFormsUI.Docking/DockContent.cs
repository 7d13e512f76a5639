// Stand-in for DockPanel Suite (WeifenLuo.WinFormsUI.Docking), which no registry here serves: a form shown as a tab
// of a DockPanel area. Hiding it (Hide(), Visible = false) removes its tab; showing it again re-adds it.
using System;
using System.Windows.Forms;

namespace WeifenLuo.WinFormsUI.Docking
{
	public class DockContent : Form, IDockContent
	{
		#region Variables and Properties

		private DockPanel mDockPanel;
		private DockState mDockState = DockState.Unknown;
		private DockState mVisibleState = DockState.Unknown;
		private DockState mShowHint = DockState.Unknown;
		private string mTabText;
		private TabPage mPage;

		public string TabText
		{
			get { return mTabText ?? Text; }
			set { mTabText = value; }
		}

		public DockState ShowHint
		{
			get { return mShowHint; }
			set { mShowHint = value; }
		}

		public DockPanel DockPanel
		{
			get { return mDockPanel; }
		}

		public bool IsHidden
		{
			get { return mDockState == DockState.Hidden; }
		}

		public DockState DockState
		{
			get { return mDockState; }
		}

		internal TabPage Page
		{
			get
			{
				if (mPage == null)
				{
					mPage = new TabPage(TabText);
					mPage.Tag = this;
					TopLevel = false;
					FormBorderStyle = FormBorderStyle.None;
					Dock = DockStyle.Fill;
					mPage.Controls.Add(this);
					// Mono keeps a non-toplevel form at its own size: fit it to the page
					mPage.Layout += delegate { Bounds = mPage.DisplayRectangle; };
				}
				return mPage;
			}
		}

		#endregion //Variables and Properties

		#region Show and Hide

		public void Show(DockPanel dockPanel)
		{
			DockState state = DockState.Document;
			if (mVisibleState != DockState.Unknown)
				state = mVisibleState;
			else if (mShowHint != DockState.Unknown)
				state = mShowHint;
			Show(dockPanel, state);
		}

		public void Show(DockPanel dockPanel, DockState dockState)
		{
			mDockPanel = dockPanel;
			mDockState = dockState;
			mVisibleState = dockState;
			dockPanel.AddContent(this);
			base.SetVisibleCore(true);
		}

		protected override void SetVisibleCore(bool value)
		{
			if (mDockPanel != null && !IsDisposed)
			{
				if (value && mDockState == DockState.Hidden)
				{
					mDockState = mVisibleState;
					mDockPanel.AddContent(this);
				}
				else if (!value && mDockState != DockState.Hidden)
				{
					mDockState = DockState.Hidden;
					mDockPanel.RemoveContent(this);
				}
			}
			base.SetVisibleCore(value);
		}

		/// <summary>
		/// The user closed the tab: raise FormClosing; unless cancelled, the content is closed and disposed.
		/// </summary>
		internal void CloseByUser()
		{
			FormClosingEventArgs e = new FormClosingEventArgs(CloseReason.UserClosing, false);
			OnFormClosing(e);
			if (e.Cancel)
				return;
			OnFormClosed(new FormClosedEventArgs(CloseReason.UserClosing));
			Dispose();
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (mPage != null)
				mPage.Text = TabText;
		}

		protected override void Dispose(bool disposing)
		{
			// a content disposed on its own leaves the panel; one disposed with the panel leaves it alone
			bool leave = disposing && mDockPanel != null && !mDockPanel.Disposing && !mDockPanel.IsDisposed;
			if (leave)
				mDockPanel.RemoveContent(this);
			base.Dispose(disposing);
			if (leave)
				mPage.Dispose();
		}

		#endregion //Show and Hide
	}
}
