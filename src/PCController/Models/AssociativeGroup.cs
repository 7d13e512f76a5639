/*
 * Holds one association group id and an observable list of member node ids, together with a
 * currency manager that tracks a current position in that list.
 */
using System.Windows.Forms;
using Pridevex.Framework;
using Pridevex.ZWave.ZWaveHAL.Actions;

namespace Pridevex.PCController.Models
{
	/// <summary>
	/// An association group of the current associative device and the ids of the nodes in it.
	/// </summary>
	public class AssociativeGroup : IAssociativeGroup
	{
		#region Variables

		private byte mGroupId;
		private ObservableCollection<byte> mDeviceIds = new ObservableCollection<byte>();
		private CurrencyManager mDeviceIdsCurrencyManager;

		#endregion //Variables

		#region Constructors

		public AssociativeGroup()
		{
			// A fresh BindingContext gives this list a currency manager of its own. A control
			// bound to DeviceIds through another context moves a different manager, not this one,
			// and so does not change CurrentDeviceId.
			mDeviceIdsCurrencyManager = (CurrencyManager)new BindingContext()[mDeviceIds];
		}

		#endregion //Constructors

		#region Properties

		public byte GroupId
		{
			get { return mGroupId; }
			set { mGroupId = value; }
		}

		public ObservableCollection<byte> DeviceIds
		{
			get { return mDeviceIds; }
		}

		public CurrencyManager DeviceIdsCurrencyManager
		{
			get { return mDeviceIdsCurrencyManager; }
		}

		public byte CurrentDeviceId
		{
			get
			{
				// Returns 0 when there is no valid position, for example an empty list whose
				// Position is -1.
				if (mDeviceIdsCurrencyManager.Position > -1 && mDeviceIdsCurrencyManager.Position < mDeviceIds.Count)
				{
					return mDeviceIds[mDeviceIdsCurrencyManager.Position];
				}
				return 0;
			}
		}

		#endregion //Properties
	}
}
