/*
 * Exposes 21 color properties that read and write the application's Settings.Default directly.
 * Nothing is cached here, so a change is seen at once by any other reader of those settings. The
 * Category, DisplayName and Description attributes are what a PropertyGrid uses to group, label
 * and describe each entry. Setters change only the in-memory settings; Save writes them out and
 * Defaults restores the defaults.
 */
using System.ComponentModel;
using System.Drawing;
using Pridevex.ZWave.ZWaveHAL.ZWaveTables;

namespace Pridevex.PCController.Models
{
    public class NodeTypeColors
    {
        /// <summary>
        /// All 21 properties share the Common category, so a PropertyGrid with its default sorting
        /// lists them in one group ordered by DisplayName rather than by declaration order.
        /// </summary>
        [Category("Common")]
        [DisplayName("AV Control Point")]
        [Description("AV Control Point.")]
        public Color AvControlPointNodeColor
        {
            get
            {
                // Returns whatever Settings.Default currently holds, including a value assigned
                // earlier but never saved.
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeAvControlPoint_NodeColor;
            }
            set
            {
                // Assigning here changes the in-memory setting only; the value is not persisted
                // unless Save runs.
                Pridevex.PCController.Properties.Settings.Default.GenericTypeAvControlPoint_NodeColor = value;
            }
        }
        /// <summary>
        /// Each property follows the same pattern, so adding a color means adding a matching
        /// writable setting in the Settings class as well as a property here.
        /// </summary>
        [Category("Common")]
        [DisplayName("Entry Control")]
        [Description("Entry Control.")]
        public Color EntryControlNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeEntryControl_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeEntryControl_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Generic Controller")]
        [Description("Generic Controller.")]
        public Color GenericControllerNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeGenericController_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeGenericController_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Meter")]
        [Description("Meter.")]
        public Color MeterNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeMeter_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeMeter_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Meter Pulse")]
        [Description("Meter Pulse.")]
        public Color MeterPulseNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeMeterPulse_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeMeterPulse_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Non Interoperable")]
        [Description("Non Interoperable.")]
        public Color NonInteroperableNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeNonInteroperable_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeNonInteroperable_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Repeater Slave")]
        [Description("Repeater Slave.")]
        public Color RepeaterSlaveNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeRepeaterSlave_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeRepeaterSlave_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Semi Interoperable")]
        [Description("Semi Interoperable.")]
        public Color SemiInteroperableNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeSemiInteroperable_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeSemiInteroperable_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Sensor Alarm")]
        [Description("Sensor Alarm.")]
        public Color SensorAlarmNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeSensorAlarm_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeSensorAlarm_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Sensor Binary")]
        [Description("Sensor Binary.")]
        public Color SensorBinaryNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeSensorBinary_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeSensorBinary_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Sensor MultiLevel")]
        [Description("Sensor MultiLevel.")]
        public Color SensorMultilevelNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeSensorMultilevel_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeSensorMultilevel_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Static Controller")]
        [Description("Static Controller.")]
        public Color StaticControllerNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeStaticController_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeStaticController_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Switch Binary")]
        [Description("Switch Binary.")]
        public Color SwitchBinaryNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeSwitchBinary_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeSwitchBinary_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Switch MultiLevel")]
        [Description("Switch MultiLevel.")]
        public Color SwitchMultilevelNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeSwitchMultilevel_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeSwitchMultilevel_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Switch Remote")]
        [Description("Switch Remote.")]
        public Color SwitchRemoteNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeSwitchRemote_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeSwitchRemote_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Switch Toggle")]
        [Description("Switch Toggle.")]
        public Color SwitchToggleNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeSwitchToggle_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeSwitchToggle_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Thermostat")]
        [Description("Thermostat.")]
        public Color ThermostatNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeThermostat_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeThermostat_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Window Covering")]
        [Description("Window Covering.")]
        public Color WindowCoveringNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeWindowCovering_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeWindowCovering_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Z/IP Gateway")]
        [Description("Z/IP Gateway.")]
        public Color ZipGatewayNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeZipGateway_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeZipGateway_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Z/IP Node")]
        [Description("Z/IP Node.")]
        public Color ZipNodeNodeColor
        {
            get
            {
                return Pridevex.PCController.Properties.Settings.Default.GenericTypeZipNode_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.GenericTypeZipNode_NodeColor = value;
            }
        }
        [Category("Common")]
        [DisplayName("Unknown")]
        [Description("Unknown.")]
        public Color UnknownNodeColor
        {
            get
            {
                // Unlike the other properties, this one uses the Unknown_NodeColor setting, whose
                // name has no GenericType prefix.
                return Pridevex.PCController.Properties.Settings.Default.Unknown_NodeColor;
            }
            set
            {
                Pridevex.PCController.Properties.Settings.Default.Unknown_NodeColor = value;
            }
        }

        /// <summary>
        /// Settings.Default is shared, so this persists every changed setting of that class, not
        /// only the colors set through this object.
        /// </summary>
        public void Save()
        {
            Pridevex.PCController.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Reset acts on the whole Settings.Default object, so every setting it holds returns to
        /// its default, not just these colors.
        /// </summary>
        public void Defaults()
        {
            Pridevex.PCController.Properties.Settings.Default.Reset();
        }
    }

}
