/*
 * Holds the state the views share: the controller, observable lists of devices, poll devices,
 * associative devices and groups, and the routes. One BindingContext maps each list to its
 * currency manager, and the Current properties read the position from there, so whatever control
 * is bound through this context decides what is current. DocumentModelStateChanged is raised after
 * device adds and removes, after controller setup and when the selected route changes.
 * ControllerChanged is raised on every Controller assignment.
 */
using System;
using System.Windows.Forms;
using Pridevex.Framework;
using Pridevex.ZWave.Devices;

namespace Pridevex.PCController.Models
{
	/// <summary>
	/// The data the views show: the connected controller, its nodes, associations and routes.
	/// </summary>
	public class DocumentModel
	{
		#region Variables

		public byte[] ExternalCommandClassesStorage;

		private IController mController;
		/// <summary>
		/// Asking this one context twice for the same list returns the same CurrencyManager, so a
		/// grid bound through it and the Current properties agree on the position.
		/// </summary>
		private readonly BindingContext mBindingContext = new BindingContext();
		private readonly ObservableCollection<IDeviceInfo> mDevices = new ObservableCollection<IDeviceInfo>();
		private readonly ObservableCollection<IDeviceInfo> mPollDevices = new ObservableCollection<IDeviceInfo>();
		private readonly ObservableCollection<IDeviceInfo> mAssociativeDevices = new ObservableCollection<IDeviceInfo>();
		private readonly ObservableCollection<AssociativeGroup> mAssociativeGroups = new ObservableCollection<AssociativeGroup>();
		private readonly RoutesCollection mRoutesCollection = new RoutesCollection();

		#endregion //Variables

		#region Events

		public event EventHandler<EventArgs> DocumentModelStateChanged;
		public event EventHandler ControllerChanged;

		#endregion //Events

		public DocumentModel()
		{
			// the Setup Route view enables Assign / Delete from the selected routes
			mRoutesCollection.SelectedSourceRouteChanged += delegate { SetDocumentModelStateChanged(); };
			mRoutesCollection.SelectedDestinationRouteChanged += delegate { SetDocumentModelStateChanged(); };
		}

		#region Properties

		public IController Controller
		{
			get { return mController; }
			set
			{
				// Raised even when the same controller, or null, is assigned again; unlike
				// SetUpController this does not raise DocumentModelStateChanged.
				mController = value;
				if (ControllerChanged != null)
					ControllerChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// The binding context of the grids and lists bound to the collections below: their current rows are the current items here.
		/// </summary>
		public BindingContext BindingContext
		{
			get { return mBindingContext; }
		}

		public ObservableCollection<IDeviceInfo> Devices
		{
			get { return mDevices; }
		}

		public ObservableCollection<IDeviceInfo> PollDevices
		{
			get { return mPollDevices; }
		}

		public ObservableCollection<IDeviceInfo> AssociativeDevices
		{
			get { return mAssociativeDevices; }
		}

		public ObservableCollection<AssociativeGroup> AssociativeGroups
		{
			get { return mAssociativeGroups; }
		}

		public RoutesCollection RoutesCollection
		{
			get { return mRoutesCollection; }
		}

		public CurrencyManager DevicesCurrencyManager
		{
			get { return (CurrencyManager)mBindingContext[mDevices]; }
		}

		public IDeviceInfo CurrentDevice
		{
			get { return (IDeviceInfo)CurrentOf(mDevices); }
		}

		public IDeviceInfo CurrentAssociativeDevice
		{
			get { return (IDeviceInfo)CurrentOf(mAssociativeDevices); }
		}

		public AssociativeGroup CurrentAssociativeGroup
		{
			get { return (AssociativeGroup)CurrentOf(mAssociativeGroups); }
		}

		#endregion //Properties

		#region Methods

		private object CurrentOf(object list)
		{
			CurrencyManager manager = (CurrencyManager)mBindingContext[list];
			// Returns null when nothing is current, for example in an empty list whose Position is
			// -1.
			return manager.Position > -1 && manager.Position < manager.Count ? manager.Current : null;
		}

		public void AddDevice(IDeviceInfo device)
		{
			mDevices.Add(device);
			SetDocumentModelStateChanged();
		}

		public void RemoveDevice(byte id)
		{
			RemoveById(mDevices, id);
			SetDocumentModelStateChanged();
		}

		public void RemoveAssociativeDevice(byte id)
		{
			// Unlike RemoveDevice, this does not raise DocumentModelStateChanged.
			RemoveById(mAssociativeDevices, id);
		}

		private static void RemoveById(ObservableCollection<IDeviceInfo> devices, byte id)
		{
			// The loop walks backwards so RemoveAt does not shift entries still to be checked.
			// Every entry with the id is removed, and an id that is not present removes nothing.
			for (int i = devices.Count - 1; i >= 0; i--)
			{
				if (devices[i].Id == id)
					devices.RemoveAt(i);
			}
		}

		public AssociativeGroup CreateAssociativeGroup()
		{
			// The new group is not added to AssociativeGroups here.
			return new AssociativeGroup();
		}

		public void SetUpController(IController controller)
		{
			// Setting the property raises ControllerChanged first, and DocumentModelStateChanged
			// follows.
			Controller = controller;
			SetDocumentModelStateChanged();
		}

		public void SetDocumentModelStateChanged()
		{
			if (DocumentModelStateChanged != null)
				DocumentModelStateChanged(this, EventArgs.Empty);
		}

		#endregion //Methods
	}
}
