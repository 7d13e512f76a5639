/*
 * Dockable window base for the application's views. It exposes itself as the IView container and
 * keeps a DockStyle value that layout sets to Left when the view is docked on the left.
 */
using System.Windows.Forms;
using Pridevex.ZWave.Devices;
using Pridevex.ZWave.CommandClasses;
using Pridevex.ZWave;
using System.Xml.Serialization;

using WeifenLuo.WinFormsUI;
using WeifenLuo.WinFormsUI.Docking;

using Pridevex.PCController.Interfaces;

namespace Pridevex.PCController.Classes
{
	public class DockableView : DockContent, IView
	{
		#region Variables and Properties

		public DockStyle mDockStyle = DockStyle.None;
		public Form ViewContainer
		{
			get { return this; }
		}

		public DockStyle DockStyle
		{
			get { return this.mDockStyle; }
			set { this.mDockStyle = value; }
		}

		#endregion //Variables and Properties

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);

			// DockStyle is updated only when the view is docked left. Any other dock state keeps
			// the earlier value, which is never reset to None here.
			if (levent.AffectedControl is DockableView)
			{
				DockState ds = this.DockState;
				if (ds != DockState.DockLeft)
				{
					return;
				}

				this.DockStyle = DockStyle.Left;
			}
		}
	}
}
