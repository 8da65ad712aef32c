using Omron.Common.DataModel;

namespace Omron.Controls.MotorSetup
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Windows.Threading;

    /// <summary>
    /// Define a Linear Motor Setup Wizard model
    /// </summary>
    /// <seealso cref="Omron.Common.DataModel.PropertyChangedBase" />
    public class LinearMotorSetupWizardModel : PropertyChangedBase
    {
        /// <summary>
        /// Flag indicating whether online or offline
        /// </summary>
        private bool isOnline;

        /// <summary>
        /// The device object
        /// </summary>
        private ICADevice device;

        /// <summary>
        /// Language ID
        /// </summary>
        private int languageID;

        /// <summary>
        /// Online Motor Setup Manager
        /// </summary>
        private ICAOnlineMotorSetupManager onlineMotorManager;

        /// <summary>
        /// Device instances
        /// </summary>
        private ICollection<ICADeviceCurrent> deviceInfos;

        /// <summary>
        /// Motor information
        /// </summary>
        private ICADeviceMotor selectedMotorInfo;

        /// <summary>
        /// Device information
        /// </summary>
        private ICADeviceCurrent selectedDeviceInfo;

        /// <summary>
        /// ICADevice Motor Setup Manager
        /// </summary>
        private ICAMotorSetupManager motorSetupManager;

        /// <summary>
        /// Applocation Culture
        /// </summary>
        private CultureInfo currentCulture;

        /// <summary>
        /// Parent Application Type
        /// </summary>
        private ApplicationType parentApplication;

        /// <summary>
        /// Encoder type and valid methods Dictionary
        /// </summary>
        private readonly Dictionary<EncoderType, int[]> encoderTypeValidMethods = new Dictionary<EncoderType, int[]>();

        /// <summary>
        /// Encoder type and suggested values Dictionary
        /// </summary>
        private readonly Dictionary<EncoderType, double> encoderSuggestedValues = new Dictionary<EncoderType, double>();

        /// <summary>
        /// The device state
        /// </summary>
        private DeviceStateType state = DeviceStateType.Init;

        /// <summary>
        /// Encoder type and suggested resolutions values Dictionary
        /// </summary>
        private readonly Dictionary<EncoderType, double> encoderSuggestedResolutionsValues =
                                                               new Dictionary<EncoderType, double>();

        /// <summary>
        /// List of Motor Selection Parameters
        /// </summary>
        private List<ICAParameter> listOfParametersMotorSelection = new List<ICAParameter>();

        /// <summary>
        /// List of Magnetic Pole Settings Parameters
        /// </summary>
        private List<ICAParameter> listOfParametersMagneticPoleSettings = new List<ICAParameter>();

        /// <summary>
        /// Resolution
        /// </summary>
        private double resolution = -1.0;

        /// <summary>
        /// Initializes a new instance of the <see cref="LinearMotorSetupWizardModel"/> class.
        /// </summary>
        public LinearMotorSetupWizardModel(Dispatcher dispatcher)
        {
            // Each encoder type maps to the method numbers the wizard accepts for it; every
            // EncoderType value used by SetDefaultEncoderResolution must have an entry in all
            // three tables or the lookup throws KeyNotFoundException.
            this.encoderTypeValidMethods[EncoderType.Absolute_Absolute] = new[] { 2 };
            this.encoderTypeValidMethods[EncoderType.Absolute_LinearIncremental] = new[]
                                                                                   {
                                                                                       1,
                                                                                       2
                                                                                   };
            this.encoderTypeValidMethods[EncoderType.Incremental_Absolute] = new[]
                                                                             {
                                                                                 2
                                                                             };
            this.encoderTypeValidMethods[EncoderType.Incremental_Incremental] = new[]
                                                                                {
                                                                                    2,
                                                                                    3
                                                                                };

            this.encoderTypeValidMethods[EncoderType.Incremental_AbsoluteNotSupported] = new[]
                                                                                         {
                                                                                             1,
                                                                                             2,
                                                                                             3
                                                                                         };

            this.encoderSuggestedValues[EncoderType.Absolute_Absolute] = 5.0;
            // Float literals widen to double with rounding, so this value is stored as about
            // 0.0500000007 rather than exactly 0.05; the same applies to the other f-suffixed
            // entries.
            this.encoderSuggestedValues[EncoderType.Absolute_LinearIncremental] = 0.05f;
            this.encoderSuggestedValues[EncoderType.Incremental_Absolute] = 0.1f;
            this.encoderSuggestedValues[EncoderType.Incremental_Incremental] = 0.05f;
            // Zero for this type means no suggested value and no step.
            this.encoderSuggestedValues[EncoderType.Incremental_AbsoluteNotSupported] = 0.0;

            this.encoderSuggestedResolutionsValues[EncoderType.Absolute_Absolute] = 1.0;
            this.encoderSuggestedResolutionsValues[EncoderType.Absolute_LinearIncremental] = 0.01f;
            this.encoderSuggestedResolutionsValues[EncoderType.Incremental_Absolute] = 0.1f;
            this.encoderSuggestedResolutionsValues[EncoderType.Incremental_Incremental] = 0.01f;
            this.encoderSuggestedResolutionsValues[EncoderType.Incremental_AbsoluteNotSupported] = 0.0;
            // Dispatcher is a member not declared in this file.
            this.Dispatcher = dispatcher;
        }

        /// <summary>
        /// Gets List of Magnetic Pole Setting Parameters
        /// </summary>
        public List<ICAParameter> ParametersMagneticPoleSettings
        {
            get
            {
                return this.listOfParametersMagneticPoleSettings;
            }
        }
        /// <summary>
        /// Gets or sets Device state
        /// </summary>
        public DeviceStateType DeviceState
        {
            get
            {
                return this.state;
            }

            set
            {
                if (this.state != value)
                {
                    this.state = value;
                    // Change notification fires only on a real change, so rebinding the same state
                    // raises nothing.
                    this.NotifyOfPropertyChange(() => this.DeviceState);
                }
            }
        }

        /// <summary>
        /// Gets or sets language ID
        /// </summary>
        public int LanguageID
        {
            get
            {
                return this.languageID;
            }

            set
            {
                if (this.languageID != value)
                {
                    // Unlike DeviceState, this setter raises no change notification, so bindings
                    // will not see updates.
                    this.languageID = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets logger object
        /// </summary>
        public ICALogger Logger { get; set; }

        /// <summary>
        /// Gets or sets current culture objec
        /// </summary>
        public CultureInfo CurrentCulture
        {
            get
            {
                return this.currentCulture;
            }

            set
            {
                this.currentCulture = value;
            }
        }

        /// <summary>
        /// Gets or sets parent application
        /// </summary>
        public ApplicationType ParentApplication
        {
            get
            {
                return this.parentApplication;
            }

            set
            {
                this.parentApplication = value;
            }
        }

        /// <summary>
        /// Gets motor type
        /// </summary>
        public MotorType MotorType
        {
            get
            {
                MotorType motorType = default(MotorType);
                // Only the first parameter with the role is read; with none, the default MotorType
                // is returned.
                ICAParameter motorTypeParameter = this.FindParameterByRole("MOTORTYPE");
                if (motorTypeParameter != null)
                {
                    // The parameter value is truncated to int before the enum cast.
                    motorType = (MotorType)(int)motorTypeParameter.CurrentValue;
                }

                return motorType;
            }
        }

        /// <summary>
        /// Gets or sets resolution
        /// </summary>
        public double Resolution
        {
            get
            {
                ICAParameter encoderResolution;
                // Each read refreshes the cached value from the device when it reports a
                // resolution; otherwise the last set value, or the initial -1.0, is returned.
                // MotorSetupManager must be set before the first read.
                if (this.MotorSetupManager.TryGetEncoderResolution(out encoderResolution))
                {
                    this.resolution = encoderResolution.CurrentValue;
                }
                return this.resolution;
            }

            set
            {
                // The device write and notification happen only when the value differs exactly, so
                // re-entering the same double writes nothing.
                if (this.resolution != value)
                {
                    this.resolution = value;
                    this.MotorSetupManager.SetEncoderResolution(this.resolution);
                    this.NotifyOfPropertyChange("Resolution");
                }
            }
        }

        /// <summary>
        /// Gets or sets device object
        /// </summary>
        public ICADevice Device
        {
            get
            {
                return this.device;
            }

            set
            {
                this.device = value;
            }
        }

        /// <summary>
        /// Gets or sets online motor Manager
        /// </summary>
        public ICAOnlineMotorSetupManager OnlineMotorManager
        {
            get
            {
                return this.onlineMotorManager;
            }

            set
            {
                this.onlineMotorManager = value;
            }
        }

        /// <summary>
        /// Gets or sets motor setup manager
        /// </summary>
        public ICAMotorSetupManager MotorSetupManager
        {
            get
            {
                return this.motorSetupManager;
            }

            set
            {
                this.motorSetupManager = value;
            }
        }

        /// <summary>
        /// Gets or sets device instance
        /// </summary>
        public ICollection<ICADeviceCurrent> DeviceInfos
        {
            get
            {
                return this.deviceInfos;
            }

            set
            {
                this.deviceInfos = value;
            }
        }

        /// <summary>
        /// Gets or sets selected device information
        /// </summary>
        public ICADeviceCurrent SelectedDeviceInfo
        {
            get
            {
                return this.selectedDeviceInfo;
            }

            set
            {
                this.selectedDeviceInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets selected motor information
        /// </summary>
        public ICADeviceMotor SelectedMotorInfo
        {
            get
            {
                return this.selectedMotorInfo;
            }

            set
            {
                this.selectedMotorInfo = value;
            }
        }

        /// <summary>
        /// Gets or sets zone
        /// </summary>
        public ICAZone Zone { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether online
        /// </summary>
        public bool IsOnline
        {
            get
            {
                return this.isOnline;
            }

            set
            {
                if (this.isOnline != value)
                {
                    this.isOnline = value;
                    this.NotifyOfPropertyChange(() => this.IsOnline);
                }
            }
        }

        /// <summary>
        /// Gets if the device's protocol is EtherCat
        /// </summary>
        public bool IsEtherCat
        {
            get
            {
                // Throws if Device or its Connection is null; the protocol is checked against
                // every listed EtherCAT variant.
                bool isEtherCat = this.Device.Connection.Type == ProtocolType.EtherCAT_Direct ||
                                    this.Device.Connection.Type == ProtocolType.EtherCAT_HostOperation ||
                                    this.Device.Connection.Type == ProtocolType.EtherCAT_Host ||
                                    this.Device.Connection.Type == ProtocolType.EtherCAT_Protocol ||
                                    this.Device.Connection.Type == ProtocolType.EtherCAT_Sercos_PE ||
                                    this.Device.Connection.Type == ProtocolType.EtherCAT_Sercos_Host;

                return isEtherCat;
            }
        }
        public Dictionary<EncoderType, int[]> EncoderTypeValidMethods
        {
            get
            {
                return this.encoderTypeValidMethods;
            }
        }
        /// <summary>
        /// Finds the parameter.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <returns>A parameter from the device whose role name matches the provided value</returns>
        private ICAParameter FindParameterByRole(string role)
        {
            ICAParameter encoderResolutionParameter = null;
            // Device and its ParameterManager must be set; a null or empty result yields null.
            var foundParameters = this.Device.ParameterManager.FindParametersByRole(role);
            if (foundParameters != null && foundParameters.Count > 0)
            {
                // The result collection is assumed to also implement IList so the first entry can
                // be indexed.
                encoderResolutionParameter = (foundParameters as IList)[0] as ICAParameter;
            }

            return encoderResolutionParameter;
        }

        /// <summary>
        /// This method sets default encoder resolution
        /// </summary>
        /// <param name="defaultValue">Resolutions default value</param>
        /// <param name="increment">Resolutions increment value</param>
        /// <param name="resetResolution">Flag indicating resolution reset</param>
        public void SetDefaultEncoderResolution(out double defaultValue, out double increment, bool resetResolution)
        {
            // These defaults stand when no motor is selected or the motor is rotary: value 0.0,
            // step 1.
            defaultValue = 0.0;
            increment = 1;

            if (this.SelectedMotorInfo != null)
            {
                // A missing specification counts as not rotary, so the linear defaults apply.
                bool isRotary = this.SelectedMotorInfo.MotorSpecification != null && this.SelectedMotorInfo.MotorSpecification.Type == MotorType.Rotary;
                if (!isRotary)
                {
                    EncoderType encoderType;
                    // The success result is ignored; on failure the out value is the enum default,
                    // which then must itself be a key in the tables.
                    this.MotorSetupManager.TryGetEncoderType(out encoderType);
                    defaultValue = this.encoderSuggestedValues[encoderType];
                    increment = this.encoderSuggestedResolutionsValues[encoderType];
                    if (resetResolution)
                    {
                        // Assigning through the property pushes the suggested value to the device
                        // via SetEncoderResolution when it differs.
                        this.Resolution = defaultValue;
                    }
                }
            }
        }
    }
}
