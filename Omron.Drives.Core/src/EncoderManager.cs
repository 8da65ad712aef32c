using System;
using System.Collections.Generic;
using System.Linq;
using Omron.Common.DataModel;
using Omron.Drives.BaseClasses;
using Omron.Common.Resources;
using Omron.Controls.ParameterSetup;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Encoder monitor manager for a single encoder monitor category. It also supports clearing the
    /// encoder and the encoder battery alarm, and is the encoder manager the parameter setup reads.
    /// </summary>
    class EncoderManager : StatusManager, ICAEncoderManager, IParameterSetupEncoderManager
    {
        #region Private members
        /// <summary>
        /// Defines unique role name for the clear Encoder parameter
        /// </summary>
        private string clearEncoderRole;

        /// <summary>
        /// Defines unique role name for the clear Encoder Battery parameter
        /// </summary>
        private string clearBatteryRole;

        private Parameter clearEncoderParameter;

        /// <summary>
        /// A separate field from the base class device field; both hold the same device reference.
        /// </summary>
        private Device device;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new Encoder Class using the supplied device and from the input roles.
        /// </summary>
        public EncoderManager(Device device, string encoderMonitorCategory, string encoderClearEncoderRole, string encoderClearBatteryRole) : base(device, new List<string> { encoderMonitorCategory })
        {
            this.device = device;
            // Only the two clear roles are checked; the monitor category may be empty.
            if (String.IsNullOrEmpty(encoderClearEncoderRole) || String.IsNullOrEmpty(encoderClearBatteryRole))
            {
                throw new ArgumentException("The parameters 'encoderClearEncoderRole' and 'encoderClearBatteryRole' must be not null and not empty");
            }

            this.clearBatteryRole = encoderClearBatteryRole;
            this.clearEncoderRole = encoderClearEncoderRole;
            // The clear encoder parameter is looked up once. If no parameter has that role, the
            // field stays null.
            this.InitializeParameters();
        }

        #endregion

        #region ICAEncoderManager Members

        /// <summary>
        /// Reinitializes the encoder on the device.
        /// </summary>
        public void ClearEncoder()
        {
            if (!device.IsOnline)
            {
                throw new InvalidOperationException("Device must be online for clearing the encoder");
            }
            try
            {
                // An option board failure raises an option alarm and shows a warning to the user.
                // Any other CAException is only logged, so the caller gets no report of a failed
                // clear.
                device.CommManager.WriteParameter(this.clearEncoderParameter, true);
            }
            catch (OptionBoardException)
            {
                device.CommManager.RaiseAlarmDetected(AlarmType.Option);
                device.Messages.Show(DeviceFactory.Instance.CurrentApplication.ToString(), Resources.Core_EncoderManager_CleanEncoderError,
                    CAMessageBoxButtons.OK, CAMessageBoxIcon.Warning);
            }
            catch (CAException e)
            {
                device.Logger.LogWarning("General error while Cleaning Encoder: {0}.", e.Message);
            }
        }

        /// <summary>
        /// Resets the encoder battery by clearing the device alarms.
        /// </summary>
        public void ClearBattery()
        {
            if (!device.IsOnline)
            {
                throw new InvalidOperationException("Device must be online for clearing the encoder");
            }
            try
            {
                // Clearing the battery does not write a parameter; it clears all device alarms.
                this.device.AlarmManager.ClearAlarm();
            }
            catch (CAException e)
            {
                device.Logger.LogWarning("General error while Cleaning Encoder: {0}.", e.Message);
            }
        }

        /// <summary>
        /// Initialize encoder monitoring dialog
        /// </summary>
        public override void StartMonitor(string statusCategoryName)
        {
            // The category argument is ignored; the manager always works on its single configured
            // category.
            base.StartMonitor(this.SupportedMonitorCategories.FirstOrDefault());
        }

        /// <summary>
        /// Stop encoder monitoring dialog
        /// </summary>
        public override void StopMonitor(string statusCategoryName)
        {
            base.StopMonitor(this.SupportedMonitorCategories.FirstOrDefault());
        }
        #endregion        

        #region IParameterSetupEncoderManager Members

        /// <summary>
        /// True when the drive is online and its encoder monitor, read once, reports an encoder id:
        /// only an absolute encoder answers with one.
        /// </summary>
        public bool IsPhysicalAbsoluteEncoder
        {
            get
            {
                if (!device.IsOnline)
                {
                    return false;
                }

                string category = this.SupportedMonitorCategories.FirstOrDefault();
                ICAMonitorContext context = this.GetMonitorContext(category);
                this.device.MonitorManager.Read(category);
                Parameter encoderId = ParameterHelper.FindParameterByRole(CoreConstants.PRENCODERID, this.device.Parameters.Values);
                ICAMonitorProperty property = context.Properties.FirstOrDefault(p => encoderId != null && p.Description == encoderId.ShortDescription);
                return property != null && property.Value != null && Convert.ToInt64(property.Value) != 0;
            }
        }

        /// <summary>
        /// Asks whether to set up the absolute encoder; on Yes its multi-turn data and errors are cleared.
        /// </summary>
        /// <returns>true if the encoder was set up.</returns>
        public bool ShowAbsoluteEncoderDialog()
        {
            if (device.Messages.Show(DeviceFactory.Instance.CurrentApplication.ToString(), Resources.Core_EncoderManager_SetupAbsoluteEncoder,
                CAMessageBoxButtons.YesNo, CAMessageBoxIcon.Question) != CADialogResult.Yes)
            {
                return false;
            }

            this.ClearEncoder();
            return true;
        }

        #endregion

        #region Override methods

        /// <summary>
        /// Initializes the monitor based on role. Returns the monitor context.
        /// </summary>
        protected override ICAMonitorContext InitializeMonitorContext(string role)
        {
            List<Parameter> parameters = ParameterHelper.FindParametersByRole(role, this.device.Parameters.Values);

            MonitorContext context = new MonitorContext();
            context.Role = role;
            context.ContextType = MonitorContext.MonitorContextType.Encoder;

            foreach (Parameter parameter in parameters)
            {
                MonitorProperty prop = new MonitorProperty();
                prop.Description = parameter.ShortDescription;
                prop.Index = parameter.Index;
                prop.FieldType = parameter.Format;
                // The caption of the first option is added after the unit, for example "rev
                // (Multi)". A parameter without options shows no unit at all.
                if (parameter.Options.Count != 0)
                {
                    string lastOption = parameter.Options.FirstOrDefault().Caption;
                    prop.Options = parameter.Unit + " (" + lastOption + ")";
                }
                else
                {
                    prop.Options = String.Empty;
                }
                context.Properties.Add(prop);
            }
            return context;
        }
        #endregion

        #region

        /// <summary>
        /// Looks up the clear encoder parameter by its role
        /// </summary>
        private void InitializeParameters()
        {
            this.clearEncoderParameter = ParameterHelper.FindParameterByRole(this.clearEncoderRole, this.device.Parameters.Values);
        }
        #endregion
    }
}
