/*
 * Holds topology-map entries that pair a device with its routing bytes, and picks a node color for
 * each entry from its generic device type. The collection finds entries by device id with a linear
 * scan and removes the first match. Each entry keeps the XML data manager it was built with.
 * Whenever a color is requested, the entry looks up generic device definitions by name in that
 * manager and compares their key ids with the device's Generic value.
 */
using System.Collections.Generic;
using Pridevex.ZWave.Devices;
using System.Drawing;
using Pridevex.PCController.Properties;
using Pridevex.Framework;
using Pridevex.ZWave;

namespace Pridevex.PCController.Models
{
    public class TopologyMapItemCollection : Pridevex.Framework.ObservableCollection<TopologyMapItem>
    {
        /// <summary>
        /// Does nothing when no entry has a device with this id. When several entries share the id,
        /// only the first one found is removed per call.
        /// </summary>
        public void RemoveByDeviceId(byte id)
        {
            TopologyMapItem removedItem = FindByDeviceId(id);

            if (removedItem != null)
                this.Remove(removedItem);
        }

        /// <summary>
        /// Scans in collection order and stops at the first hit, returning null when nothing
        /// matches. Entries whose Device is null are skipped rather than dereferenced.
        /// </summary>
        private TopologyMapItem FindByDeviceId(byte id)
        {
            TopologyMapItem foundItem = null;
            foreach (TopologyMapItem item in this.Items)
            {
                if (item.Device != null && item.Device.Id == id)
                {
                    foundItem = item;
                    break;
                }
            }

            return foundItem;
        }
    }

    public class TopologyMapItem
    {
        /// <summary>
        /// Source of the generic device definitions used by GetColorByDeviceType. It is protected,
        /// so derived types can see it as well.
        /// </summary>
        protected XmlDataManager mXmlDataManager;

        /// <summary>
        /// The array reference passed in is stored as is, so changes the caller makes to that array
        /// show through DeviceRoutingInfo.
        /// </summary>
        private byte[] mDeviceRoutingInfo;
        private IDeviceInfo mDevice;

        public TopologyMapItem(IDeviceInfo device, byte[] deviceRoutingInfo, XmlDataManager xmlDataManager)
        {
            mDevice = device;
            mDeviceRoutingInfo = deviceRoutingInfo;
            mXmlDataManager = xmlDataManager;
        }

        public byte[] DeviceRoutingInfo
        {
            get
            {
                return mDeviceRoutingInfo;
            }
            set
            {
                mDeviceRoutingInfo = value;
            }
        }

        /// <summary>
        /// Settable after construction. Setting it to null makes the entry unfindable by id and
        /// gives it the unknown color.
        /// </summary>
        public IDeviceInfo Device
        {
            get
            {
                return mDevice;
            }
            set
            {
                mDevice = value;
            }
        }

        /// <summary>
        /// Checks named generic types in a fixed order and returns the configured color of the
        /// first one whose key id equals Device.Generic. It falls back to the unknown color when
        /// nothing matches or Device is null. Each branch makes its own FindGenericDevice call, so
        /// a meter device costs four lookups (AV control point, entry control, generic controller,
        /// meter) before its color is returned. Adding a type means adding both a branch and a
        /// matching setting.
        /// </summary>
        public Color GetColorByDeviceType()
        {
            if (Device != null)
            {
                // Order only matters if two names share a key id: in that case the earlier branch
                // wins.
                if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_AV_CONTROL_POINT").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeAvControlPoint_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_ENTRY_CONTROL").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeEntryControl_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_GENERIC_CONTROLLER").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeGenericController_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_METER").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeMeter_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_METER_PULSE").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeMeterPulse_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_NON_INTEROPERABLE").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeNonInteroperable_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_REPEATER_SLAVE").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeRepeaterSlave_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_SEMI_INTEROPERABLE").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeSemiInteroperable_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_SENSOR_ALARM").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeSensorAlarm_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_SENSOR_BINARY").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeSensorBinary_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_SENSOR_MULTILEVEL").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeSensorMultilevel_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_STATIC_CONTROLLER").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeStaticController_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_SWITCH_BINARY").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeSwitchBinary_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_SWITCH_MULTILEVEL").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeSwitchMultilevel_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_SWITCH_REMOTE").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeSwitchRemote_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_SWITCH_TOGGLE").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeSwitchToggle_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_THERMOSTAT").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeThermostat_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_WINDOW_COVERING").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeWindowCovering_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_ZIP_GATEWAY").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeZipGateway_NodeColor;
                else if (mXmlDataManager.FindGenericDevice("GENERIC_TYPE_ZIP_NODE").KeyId == Device.Generic)
                    return Settings.Default.GenericTypeZipNode_NodeColor;
                else
                    return Settings.Default.Unknown_NodeColor;
            }
            else
                return Settings.Default.Unknown_NodeColor;
        }
    }    
} 
