/*
 * Builds the topology map by reading each device's routing info through the controller. It keeps
 * the map's items in step with the node list. A read replaces the whole item collection and the
 * canvas data source, while list change events edit the current collection in place. Removed nodes
 * have their routing info kept in mLeftRoutingInfo and get it back if they return. Added nodes are
 * inserted in Id order. Node type colours are edited in a property grid, then saved or reset.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Pridevex.PCController.Classes;
using Pridevex.PCController.Controllers;
using Pridevex.PCController.Models;
using Pridevex.PCController.Properties;
using Pridevex.PCController.UI;
using Pridevex.ZWave.Devices;

namespace Pridevex.PCController.Actions
{
	public class RoutingTableFormActions : BaseAction
	{
		#region Variables

		/// <summary>
		/// Always the same object as the canvas DataSource; it is replaced on each read.
		/// </summary>
		private TopologyMapItemCollection mTopologyMapItems = new TopologyMapItemCollection();
		private readonly NodeTypeColors mNodeTypeColors = new NodeTypeColors();
		// routing info of the nodes that left the node list, for when they come back (a node's row is replaced by remove + insert)
		private readonly Dictionary<byte, byte[]> mLeftRoutingInfo = new Dictionary<byte, byte[]>();

		#endregion //Variables

		public RoutingTableFormActions(ControllerManager controller)
			: base(controller)
		{
			// Subscribed before the window exists; the handler only edits the item collection.
			controller.DocumentModel.Devices.ListChanged += new ListChangedEventHandler(this.Devices_ListChanged);
		}

		#region Form Events

		public void OnFormLoad(object sender, EventArgs e)
		{
			ControllerManager.RoutingTableForm.vcNodeTypeColorsPropertyGrid.SelectedObject = mNodeTypeColors;
			ReadRoutingInfo();
		}

		public void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			ControllerManager.ShowView(typeof(RoutingTableForm), false);
			e.Cancel = true;
		}

		public void OnRefreshClick(object sender, EventArgs e)
		{
			ReadRoutingInfo();
		}

		public void OnSaveColorsClick(object sender, EventArgs e)
		{
			mNodeTypeColors.Save();
			ControllerManager.RoutingTableForm.vcTopologyMapCanvas.UpdateColors();
		}

		public void OnDefaultColorsClick(object sender, EventArgs e)
		{
			mNodeTypeColors.Defaults();
			ControllerManager.RoutingTableForm.vcNodeTypeColorsPropertyGrid.Refresh();
			ControllerManager.RoutingTableForm.vcTopologyMapCanvas.UpdateColors();
		}

		#endregion //Form Events

		#region Methods

		/// <summary>
		/// Reads the routing info (neighbour bitmask) of every node and shows the map of them.
		/// </summary>
		private void ReadRoutingInfo()
		{
			TopologyMapItemCollection items = new TopologyMapItemCollection();
			IController controller = ControllerManager.DocumentModel.Controller;
			if (controller != null)
			{
				// A copy of the list, so the worker iterates a fixed set even if the node list
				// changes meanwhile.
				List<IDeviceInfo> devices = new List<IDeviceInfo>(ControllerManager.DocumentModel.Devices);
				// DoAction returns only after the worker ends, so items is complete when it is
				// handed to the canvas.
				ControllerManager.DoAction(delegate(object o, EventArgs x)
				{
					foreach (IDeviceInfo device in devices)
					{
						items.Add(new TopologyMapItem(device, controller.GetRoutingInfo(device.Id), ControllerManager.XmlDataManager));
					}
				}, null, Resources.MsgReLoadingTopology, false);
			}
			// A fresh read supersedes any routing info kept for nodes that left.
			mLeftRoutingInfo.Clear();
			mTopologyMapItems = items;
			ControllerManager.RoutingTableForm.vcTopologyMapCanvas.DataSource = items;
		}

		/// <summary>
		/// Keeps the map's nodes those of the node list: a node that leaves it leaves the map.
		/// </summary>
		private void Devices_ListChanged(object sender, ListChangedEventArgs e)
		{
			IList<IDeviceInfo> devices = ControllerManager.DocumentModel.Devices;
			// Other change types, such as an item changing, leave the map as it is.
			if (e.ListChangedType == ListChangedType.Reset)
			{
				mLeftRoutingInfo.Clear();
				mTopologyMapItems.Clear();
			}
			else if (e.ListChangedType == ListChangedType.ItemDeleted)
			{
				// Iterates over a copy because matching items are removed from the collection
				// inside the loop.
				foreach (TopologyMapItem item in new List<TopologyMapItem>(mTopologyMapItems))
				{
					if (!Contains(devices, item.Device.Id))
					{
						mLeftRoutingInfo[item.Device.Id] = item.DeviceRoutingInfo;
						mTopologyMapItems.RemoveByDeviceId(item.Device.Id);
					}
				}
			}
			else if (e.ListChangedType == ListChangedType.ItemAdded)
			{
				IDeviceInfo device = devices[e.NewIndex];
				byte[] routingInfo;
				// A node seen for the first time gets null routing info until the next refresh.
				mLeftRoutingInfo.TryGetValue(device.Id, out routingInfo);
				mLeftRoutingInfo.Remove(device.Id);
				// Removes an existing item with the same Id so the node never appears twice.
				mTopologyMapItems.RemoveByDeviceId(device.Id);
				int index = 0;
				// Finds the first item with a higher Id. With Ids 2, 5 and 9, a new 6 goes in at
				// index 2.
				while (index < mTopologyMapItems.Count && mTopologyMapItems[index].Device.Id < device.Id)
				{
					index++;
				}
				mTopologyMapItems.Insert(index, new TopologyMapItem(device, routingInfo, ControllerManager.XmlDataManager));
			}
		}

		/// <summary>
		/// A linear search by node Id.
		/// </summary>
		private static bool Contains(IList<IDeviceInfo> devices, byte id)
		{
			foreach (IDeviceInfo device in devices)
			{
				if (device.Id == id)
				{
					return true;
				}
			}
			return false;
		}

		#endregion //Methods
	}
}
