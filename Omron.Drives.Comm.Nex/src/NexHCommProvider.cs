/*
 * Identifies drives reached through the Nex provider by reading fixed parameter addresses instead
 * of the base model and firmware strings. InitializeDeviceProperties runs a fixed sequence: series
 * name, firmware, motor code, voltage code, type option and specifications, then blanks the motor
 * and model strings. Each numeric value comes from a two-byte read decoded low byte first. Device
 * state becomes a plain stored property and Commit sends nothing, so neither reaches the drive.
 * Two concrete providers supply the series name; one also derives its type option from the motor
 * code, and the other builds its firmware text from two reads.
 */
namespace Omron.Drives.Comm.Nex
{
    using global::Omron.Common.DataModel;
    using Omron.Drives.Comm;
    using Omron.Drives.Comm.ErrorManaging;
    using Omron.Drives.Comm.Protocols;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;

    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Not a complex class")]
    public abstract class NexHCommProvider : NexCommProvider, IDriveCommParameters
    {
        protected const int HFwCoreAdrress = 0x30109600;
        protected const int HFwIOAdrress = 0x30109700;
        protected const int HMotorCodeAdrress = 0x3014F100;
        protected const int HVoltageCodeAdrress = 0x3014F200;
        protected const string HTypeOption = "A";
        protected const string HSpecs = "";

        public NexHCommProvider(ICADeviceConnection connection) : base(connection) 
        {
            // DeviceState is a stored property in this class, so this only sets a value and sends
            // nothing to the drive.
            this.DeviceState = DeviceStateType.Enabled;
        }

        #region Properties
        public string SeriesName { get; set; }

        public int VoltageCode { get; set; }

        public int MotorCode { get; set; }

        public string TypeOption { get; set; }

        public string Specifications { get; set; }

        public string SpecialSpecifications { get; set; }

        /// <summary>
        /// Fixed display values, the same for every instance: 0 for voltage and 3 for motor.
        /// </summary>
        public int VoltageDisplay { get { return 0; } }

        public int MotorDisplay { get { return 3; } }

        /// <summary>
        /// Replaces the base device-state round trip with an auto-property, so the value is never
        /// read from or written to the drive.
        /// </summary>
        public override DeviceStateType DeviceState { get; set; }
        #endregion
        
        #region Methods

        /// <summary>
        /// Called first during identification; implementations set SeriesName.
        /// </summary>
        protected abstract void GetSeriesName();
        
        /// <summary>
        /// Empty, so these providers send no commit order.
        /// </summary>
        public override void Commit()
        {
        }
        #endregion

        #region Protected Methods

        protected override void InitializeDeviceProperties()
        {
            this.CheckCommProviderIsOpen();

            try
            {
                // Order matters here: a derived GetTypeOption can read MotorCode, so GetMotorCode
                // must run before it.
                this.GetSeriesName();
                this.GetFirmwareNumber();
                this.GetMotorCode();
                this.GetVoltage();
                this.GetTypeOption();
                this.GetSpecifications();

                this.MotorNumber = string.Empty;
                this.MotorName = string.Empty;
                this.VendorModel = string.Empty;
            }
            catch (MiddlewareProviderException ex)
            {
                throw new CommProviderException("Communication error detected initializing Device properties", ex);
            }
        }

        protected virtual void GetFirmwareNumber()
        {
            var result = this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.Clear, HFwCoreAdrress, 2);
            // The low byte comes first. For example, {0x2C, 0x01} gives 0x012C, which is stored as
            // "300".
            int aux = (result[1] << 8) | result[0];
            this.VendorFirmware = aux.ToString(CultureInfo.InvariantCulture);

        }

        protected virtual void GetMotorCode()
        {
            var result = this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.Clear, HMotorCodeAdrress, 2);
            this.MotorCode = (result[1] << 8) | result[0];
        }

        protected virtual void GetVoltage()
        {
            var result = this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.Clear, HVoltageCodeAdrress, 2);
            this.VoltageCode = (result[1] << 8) | result[0];
        }

        protected virtual void GetTypeOption()
        {
            this.TypeOption = HTypeOption;
        }

        protected virtual void GetSpecifications()
        {
            this.SpecialSpecifications = HSpecs;
            this.Specifications = HSpecs;
        }

        #endregion
    }

    public class NexRxCommProvider : NexHCommProvider
    {
        #region Constants
        /// <summary>
        /// A MotorCode of 16 or more selects type option B, while lower codes keep the base value
        /// A.
        /// </summary>
        protected const int SmallerLargeModelMotorCode = 16;
        protected const string RXLargeModelsTypeOption = "B";
        #endregion

        #region Constructor
        public NexRxCommProvider(ICADeviceConnection connection) : base(connection)
        {
            this.DeviceState = DeviceStateType.Enabled;
        }
        #endregion

        #region Methods
        protected override void GetSeriesName()
        {
            this.SeriesName = "3G3RX";
        }

        protected override void GetTypeOption()
        {
            base.GetTypeOption();

            if (this.MotorCode >= SmallerLargeModelMotorCode)
            {
                this.TypeOption = RXLargeModelsTypeOption;
            }
        }
        #endregion
    }

    public class NexMx2CommProvider : NexHCommProvider
    {
        #region Constructor
        public NexMx2CommProvider(ICADeviceConnection connection) : base(connection)
        {
            this.DeviceState = DeviceStateType.Enabled;
        }
        #endregion

        #region Methods
        protected override void GetSeriesName()
        {
            this.SeriesName = "3G3MX2";
        }

        protected override void GetFirmwareNumber()
        {
            // Firmware text is the core version followed by the IO version, both in decimal with
            // no separator. For example, core 101 and IO 23 give "10123".
            var result = this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.Clear, HFwCoreAdrress, 2);
            int coreVersion = (result[1] << 8) | result[0];
            result = this.SendAndReceive(ECatCommandCode.ReadOrder, EcatOperation.Clear, HFwIOAdrress, 2);
            int ioVersion = (result[1] << 8) | result[0];

            this.VendorFirmware = coreVersion.ToString(CultureInfo.InvariantCulture) + ioVersion.ToString(CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
