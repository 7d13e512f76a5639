/*
 * Shows the destination routes of a RoutesCollection as rows of node id and device type, with each
 * row's Tag holding its RouteItem. Selection runs both ways: a user selection is written to the
 * collection's SelectedDestinationRoute, and a change raised by the collection is mirrored back
 * through SelectNode. Collection events may arrive on any thread, so the list rebuild and the
 * reselect are marshalled onto the UI thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Pridevex.PCController.Models;

namespace Pridevex.PCController.Controls
{
    public class ListRouteDestinationsView : ListView
    {        
        private RoutesCollection dataSource;

        private void BuildList()
        {
            // BeginUpdate and EndUpdate suppress redrawing while the items are cleared and
            // refilled from DestinationRoutes.
            lock (this)
            {
                this.BeginUpdate();
                Items.Clear();
                ListViewItem listViewItem;

                foreach (RouteItem route in dataSource.DestinationRoutes)
                {
                    listViewItem = new ListViewItem(new string[] { route.Device.Id.ToString(), route.Device.Type });
                    listViewItem.Tag = route;
                    Items.Add(listViewItem);
                }
                this.EndUpdate();
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (this.SelectedItems != null && this.SelectedItems.Count > 0)
            {
                // Only the first selected item is pushed to the model; with nothing selected, the
                // model's destination is cleared to null.
                dataSource.SelectedDestinationRoute = GetRow(this.SelectedItems[0]);
            }
            else
            {
                dataSource.SelectedDestinationRoute = null;
            }
        }

        /// <summary>
        /// Returns null when the item's Tag is not a RouteItem.
        /// </summary>
        public RouteItem GetRow(ListViewItem listViewItem)
        {
            return (listViewItem.Tag as RouteItem);
        }

        /// <summary>
        /// Matches by Device.Id rather than by reference, so it still finds the row after a rebuild
        /// has created new items. Skipping the item that is already selected prevents a second
        /// selection change. That matters because selecting raises OnSelectedIndexChanged, which
        /// writes back to the model and raises SelectedDestinationRouteChanged again. A null
        /// routeItem deselects every row.
        /// </summary>
        public void SelectNode(RouteItem routeItem)
        {

            if (routeItem != null)
            {
                ListViewItem listViewItem;
                foreach (var item in Items)
                {
                    listViewItem = (ListViewItem)item;

                    if (GetRow(listViewItem).Device.Id == routeItem.Device.Id)
                    {
                        if (this.SelectedItems.Count == 0 || listViewItem != this.SelectedItems[0])
                        {
                            listViewItem.Selected = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (ListViewItem listViewItem in Items)
                {
                    listViewItem.Selected = false;
                }
            }
        }

        [Category("Data")]
        public RoutesCollection DataSource
        {
            get
            {
                return dataSource;
            }
            // A null value is ignored and keeps the current source. The old source's handlers are
            // removed before the new ones are added, so assigning the same collection twice does
            // not double the handlers. The list is built before subscribing.
            set
            {
                if (value != null)
                {
                    if (dataSource != null)
                    {
                        dataSource.RouteCollectionChanged -= new EventHandler<EventArgs>(dataSource_RouteCollectionChanged);
                        dataSource.SelectedDestinationRouteChanged -= new EventHandler<EventArgs>(dataSource_SelectedDestinationRouteChanged);
                    }
                    dataSource = value;
                    this.BuildList();
                    dataSource.RouteCollectionChanged += new EventHandler<EventArgs>(dataSource_RouteCollectionChanged);
                    dataSource.SelectedDestinationRouteChanged += new EventHandler<EventArgs>(dataSource_SelectedDestinationRouteChanged);
                }
            }
        }

        /// <summary>
        /// Unhooks from the data source so the collection stops calling into a disposed control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (dataSource != null)
            {
                dataSource.RouteCollectionChanged -= new EventHandler<EventArgs>(dataSource_RouteCollectionChanged);
                dataSource.SelectedDestinationRouteChanged -= new EventHandler<EventArgs>(dataSource_SelectedDestinationRouteChanged);
            }
        }

        private void dataSource_SelectedDestinationRouteChanged(object sender, EventArgs e)
        {
            this.ReSelectNode(dataSource.SelectedDestinationRoute);
        }

        private void dataSource_RouteCollectionChanged(object sender, EventArgs e)
        {
            this.ReBuildList();
        }


        private void ReBuildList()
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ReBuildListDelegate(this.ReBuildList));
            }
            else
            {
                this.BuildList();
            }
        }

        private void ReSelectNode(RouteItem routeItem)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ReSelectNodeDelegate(this.ReSelectNode), new object[] { routeItem });
            }
            else
            {
                this.SelectNode(routeItem);
            }
        }

        private delegate void ReBuildListDelegate();
        private delegate void ReSelectNodeDelegate(RouteItem routeItem);
    }
}
