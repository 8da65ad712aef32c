using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Implements the drive device.
    /// </summary>
    [Serializable]
    public class Device : BaseDevice, IDevice
    {
        /// <summary>
        /// Base constructor.
        /// </summary>
        public Device()
        {
        }

        #region IDevice Members                                               

        /// <summary>
        /// Gets the monitor manager.
        /// </summary>
        /// <value>
        /// The monitor manager.
        /// </value>
        public MonitorManager MonitorManager
        {
            get
            {
                return this.monitorManager;
            }

            set
            {
                this.monitorManager = value;
            }
        }

        /// <summary>
        /// GetParameterGroupId
        /// </summary>
        public int ParameterGroupId { get; set; }

        /// <summary>
        /// Gets the auto tune manager.
        /// </summary>
        /// <value>
        /// The auto tune manager.
        /// </value>
        public ICAAutoTuneManager AutoTuneManager { get; internal set; }

        /// <summary>
        /// Gets the motor manager.
        /// </summary>
        /// <value>
        /// The motor manager.
        /// </value>
        public ICAMotorManager MotorManager { get; internal set; }

        /// <summary>
        /// Gets the alarm manager.
        /// </summary>
        /// <value>
        /// The alarm manager.
        /// </value>
        public ICAAlarmManager AlarmManager { get; internal set; }

        /// <summary>
        /// Gets the data trace manager.
        /// </summary>
        /// <value>
        /// The data trace manager.
        /// </value>
        public ICADataTraceManager DataTraceManager { get; internal set; }

        /// <summary>
        /// Gets the FFT manager.
        /// </summary>
        /// <value>
        /// The FFT manager.
        /// </value>
        public ICADataTraceManager FFTManager { get; internal set; }

        /// <summary>
        /// Gets the real time trace manager.
        /// </summary>
        /// <value>
        /// The real time trace manager.
        /// </value>
        public ICADataTraceManager RealTimeTraceManager { get; internal set; }

        /// <summary>
        /// Gets the encoder manager.
        /// </summary>
        /// <value>
        /// The encoder manager.
        /// </value>
        public ICAEncoderManager EncoderManager { get; internal set; }

        /// <summary>
        /// Gets the status information code manager.
        /// </summary>
        /// <value>
        /// The status information code manager.
        /// </value>
        public ICAStatusManager StatusManager { get; internal set; }

        /// <summary>
        /// Gets the FunctionCommunication manager.
        /// </summary>
        /// <value>
        /// The FunctionCommunication manager.
        /// </value>
        public IFunctionCommunicationManager FunctionCommunicationManager { get; internal set; }

        /// <summary>
        /// Gets the function block code parameters (role FBCODE), which are kept apart from the device's parameters.
        /// </summary>
        internal List<Parameter> FunctionBlockCode { get; } = new List<Parameter>();

        /// <summary>
        /// Gets the motor information.
        /// </summary>
        /// <value>
        /// The motor information.
        /// </value>
        public MotorInfo MotorInfo
        {
            get
            {
                // Motor information is offered only while online; offline it reads as null even if
                // it was loaded earlier.
                if (this.IsOnline)
                {
                    return this.motorInfo;
                }

                return null;
            }
        }

        #endregion

        #region internal Members                                              

        /// <summary>
        /// Gets or sets a value indicating whether [init drive rules].
        /// </summary>
        /// <value>
        /// <c>true</c> if [init drive rules]; otherwise, <c>false</c>.
        /// </value>
        internal bool InitDriveRules { get; set; }

        /// <summary>
        /// Gets or sets the compiled script assembly path.
        /// </summary>
        /// <value>
        /// The compiled script assembly path.
        /// </value>
        internal string CompiledScriptAssemblyPath { get; set; }

        /// <summary>
        /// Gets or sets the access level parameter.
        /// </summary>
        /// <value>
        /// The access level parameter.
        /// </value>
        internal ICAParameter AccessLevelParameter { get; set; }

        /// <summary>
        /// Gets or sets the control method parameter.
        /// </summary>
        /// <value>
        /// The control method parameter.
        /// </value>
        internal ICAParameter ControlMethodParameter { get; set; }

        #endregion

        #region Private Members

        /// <summary>
        /// The motor information.
        /// </summary>
        [NonSerialized]
        private MotorInfo motorInfo;

        /// <summary>
        /// The monitor manager.
        /// </summary>
        [NonSerialized]
        private MonitorManager monitorManager;

        #endregion               

        #region Public Methods                                                        

        #region IDisposable Members

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Managers are released on a background thread, so Dispose returns before they are
                // actually released, and the thread is not waited on.
                var thread = new Thread(() =>
                {
                    try
                    {
                        // AlarmManager is injected into the device and need to check if the type disposable  
                        if (this.AlarmManager != null)
                        {
                            // The alarm manager type need not implement IDisposable, so it is
                            // checked before the cast; if it does not, the reference is kept.
                            var types = new List<Type>(this.AlarmManager.GetType().GetInterfaces());
                            if (types.Contains(typeof(IDisposable)))
                            {
                                ((IDisposable)this.AlarmManager).Dispose();
                                this.AlarmManager = null;
                            }
                        }

                        if (this.DataTraceManager != null)
                        {
                            this.DataTraceManager.Dispose();
                            this.DataTraceManager = null;
                        }

                        if (this.FFTManager != null)
                        {
                            this.FFTManager.Dispose();
                            this.FFTManager = null;
                        }

                        if (this.RealTimeTraceManager != null)
                        {
                            this.RealTimeTraceManager.Dispose();
                            this.RealTimeTraceManager = null;
                        }

                        if (this.AutoTuneManager != null)
                        {
                            this.AutoTuneManager.Dispose();
                            this.AutoTuneManager = null;
                        }

                        if (this.Provider != null)
                        {
                            this.Provider.Dispose();
                            this.Provider = null;
                        }

                        // The communication manager is released last, after the managers above are
                        // disposed.
                        this.DisposeCommManager();
                    }
                    catch (Exception ex)
                    {
                        // One exception stops the remaining releases; it is only traced and never
                        // reaches the caller.
                        Trace.TraceError(ex.Message);
                    }
                });

                thread.Start();
            }
        }
        #endregion

        #endregion

        #region Internal Methods

        /// <summary>
        /// Raises the <see cref="E:DriveGetsConnected" /> event.
        /// </summary>
        protected override void OnDriveGetsConnected()
        {
            base.OnDriveGetsConnected();

            // Motor information is read after base connection handling, since it uses the
            // communication manager's motor name.
            this.InitializeMotorInformation();
        }

        /// <summary>
        /// Initializes the motor information.
        /// </summary>
        private void InitializeMotorInformation()
        {
            try
            {
                // The field is assigned before settings load, so a failure inside
                // InitializeMotorSettings still leaves a partly set up instance.
                this.motorInfo = new MotorInfo(this);
                this.motorInfo.InitializeMotorSettings(this.CommManager.MotorName);
            }
            catch (Exception ex)
            {
                // Failures are traced and swallowed so that a motor information error does not
                // break the connection handling.
                Trace.TraceError(ex.Message);
            }
        }
        #endregion
    }
}
