/*
 * Keeps the routing view's source and destination route lists, each holding RouteItem entries
 * keyed by device id, plus one selected route for each side. The add methods replace any entry
 * with the same device id, so each id appears once as long as the lists change only through these
 * methods. Every change raises RouteCollectionChanged. Destination list work runs under oLock,
 * while source list work takes no lock. Setting either selected route raises its own change event.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Pridevex.UI;
using Pridevex.ZWave.Devices;
using Pridevex.PCController.Controllers;

namespace Pridevex.PCController.Models
{
	#region RoutesCollection

    public class RoutesCollection
    {
        #region Variables

        public event EventHandler<System.EventArgs> SelectedSourceRouteChanged;
        public event EventHandler<System.EventArgs> SelectedDestinationRouteChanged;

        public event EventHandler<EventArgs> RouteCollectionChanged;

        private List<RouteItem> mSourceRoutes = new List<RouteItem>();
        private List<RouteItem> mDestinationRoutes = new List<RouteItem>();

        private RouteItem mSelectedSourceRoute = null;
        private RouteItem mSelectedDestinationRoute = null;

		private Object oLock = new Object();

		#endregion //Variables

		#region Properties

        /// <summary>
        /// Returns the live list, so changes made through it raise no events and skip the duplicate
        /// check.
        /// </summary>
        public List<RouteItem> SourceRoutes
        {
            get { return this.mSourceRoutes; }
        }

        public List<RouteItem> DestinationRoutes
        {
            get { return this.mDestinationRoutes; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Adding a device that is already present removes the old entry and appends a new one at
        /// the end. This raises RouteCollectionChanged twice, once from RemoveSourceRoute and once
        /// here. Example: routes [3, 7, 9] plus device 7 give [3, 9, 7].
        /// </summary>
        public void AddSourceRoute(IDeviceInfo device)
        {
            byte? id = null;
            foreach (RouteItem existingRoute in this.mSourceRoutes)
            {
                if (existingRoute.Device.Id == device.Id)
                {
                    id = device.Id;
                }
            }

            if (id != null)
            {
                this.RemoveSourceRoute(id.Value);
            }

            this.mSourceRoutes.Add(new RouteItem(device));
            if (this.RouteCollectionChanged != null)
                this.RouteCollectionChanged(this, System.EventArgs.Empty);

        }

        /// <summary>
        /// An id that is not in the list changes nothing and raises no event.
        /// </summary>
        public void RemoveSourceRoute(byte deviceId)
        {
            RouteItem itemToRemove = null;
            foreach (RouteItem existingRoute in this.mSourceRoutes)
            {
                if (existingRoute.Device.Id == deviceId)
                {
                    itemToRemove = existingRoute;
                }
            }

            if (itemToRemove != null)
            {
                this.mSourceRoutes.Remove(itemToRemove);
                if (this.RouteCollectionChanged != null)
                    this.RouteCollectionChanged(this, System.EventArgs.Empty);
            }
        }

        public void AddDestinationRoute(IDeviceInfo device)
        {
			// RemoveDestinationRoute takes the same lock again, which does not block because C#
			// locks are re-entrant on the owning thread. Handlers of RouteCollectionChanged run
			// while the lock is held.
			lock (this.oLock)
			{
				byte? id = null;
				foreach (RouteItem existingRoute in this.mDestinationRoutes)
				{
					if (existingRoute.Device.Id == device.Id)
					{
						id = device.Id;
					}
				}

				if (id != null)
				{
					this.RemoveDestinationRoute(id.Value);
				}

				this.mDestinationRoutes.Add(new RouteItem(device));
				if (this.RouteCollectionChanged != null)
					this.RouteCollectionChanged(this, System.EventArgs.Empty);
			}
        }

        public void RemoveDestinationRoute(byte deviceId)
        {
			lock (this.oLock)
			{
				RouteItem itemToRemove = null;
				foreach (RouteItem existingRoute in this.mDestinationRoutes)
				{
					if (existingRoute.Device.Id == deviceId)
					{
						itemToRemove = existingRoute;
					}
				}

				if (itemToRemove != null)
				{
					this.mDestinationRoutes.Remove(itemToRemove);

					if (this.RouteCollectionChanged != null)
						this.RouteCollectionChanged(this, System.EventArgs.Empty);
				}
			}
        }

        /// <summary>
        /// Raises RouteCollectionChanged once, even when both lists were already empty.
        /// </summary>
        public void ClearRoutes()
        {
            this.mSourceRoutes.Clear();
            lock (this.oLock) this.mDestinationRoutes.Clear();

            if (this.RouteCollectionChanged != null)
                this.RouteCollectionChanged(this, System.EventArgs.Empty);
        }

        #endregion

        #region Accessors

        public RouteItem SelectedSourceRoute
        {
            get { return this.mSelectedSourceRoute; }
            // The event fires on every assignment, including null and a repeat of the same value.
            set
            {
                this.mSelectedSourceRoute = value;
                if (this.SelectedSourceRouteChanged != null)
                {
                    this.SelectedSourceRouteChanged(this, System.EventArgs.Empty);
                }
            }
        }

        public RouteItem SelectedDestinationRoute
        {
            get { return this.mSelectedDestinationRoute; }
            set
            {
                this.mSelectedDestinationRoute = value;
                if (this.SelectedDestinationRouteChanged != null)
                {
                    this.SelectedDestinationRouteChanged(this, System.EventArgs.Empty);
                }
            }
        }
	#endregion //Accessors
    }

	#endregion //RoutesCollection
}
