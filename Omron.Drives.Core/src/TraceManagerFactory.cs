/*
 * Chooses the data trace manager for a device from a function number and the device's family code.
 * Create first checks that every link from the device down to the family code is non-null, then
 * picks a class. Functions 7 and 21 serve four servo families and split on whether the connection
 * is G5Nex. Function 6 picks an inverter class by family and falls back to RealTimeTraceManager.
 * Any created manager gets the device's logger; every other case yields null.
 */
using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
    /// <summary>
    /// This class is specialized in multiple product 
    /// </summary>
    internal class TraceManagerFactory
    {
        #region Member Variables

        /// <summary>
        /// Created when the type is initialized; the factory holds no other state, so one instance
        /// serves all callers.
        /// </summary>
        private static readonly TraceManagerFactory instance = new TraceManagerFactory();

        #endregion

        #region Properties
        public static TraceManagerFactory Instance
        {
            get { return instance; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Create an instance of the trace manager needed for the requested function.
        /// </summary>
        /// <returns>TraceManager an instance of the trace manager based on a series selected.</returns>
        public ICADataTraceManager Create(ICoreDevice device, int function)
        {
            // Test validity
            TestDeviceValidity(device);

            ICADataTraceManager currentDataTrace = null;

            // Cannot be null here, because TestDeviceValidity has already thrown for any null link
            // in this chain.
            string familyType = device.Connection.Firmware.Model.Family.Code;
            // Function numbers not handled here, for example 5, leave the result null.
            switch (function)
            {
                // Realtime monitoring
                case 7:
                    // R88D-KT-L is accepted here but is not in the StatusManagerFactory servo
                    // list. Other family codes fall through with no manager.
                    if (familyType == "R88D-KN" || familyType == "R88D-KN-L" || familyType == "R88D-KT-L" ||
                        familyType == "R88D-KN-SK")
                    {
                        // Any connection type other than G5Nex gets the plain G5 manager.
                        if (device.Connection.Type == ProtocolType.G5Nex)
                        {
                            currentDataTrace = new DataTraceManagerServoG5Nex(device);
                        }
                        else
                        {
                            currentDataTrace = new DataTraceManagerServoG5(device);
                        }
                    }
                    break;

                // Gain setting
                case 21:
                    if (familyType == "R88D-KN" || familyType == "R88D-KN-L" || familyType == "R88D-KT-L" ||
                        familyType == "R88D-KN-SK")
                    {
                        if (device.Connection.Type == ProtocolType.G5Nex)
                        {
                            currentDataTrace = new FFTManagerServoG5Nex(device);
                        }
                        else
                        {
                            currentDataTrace = new FFTManagerServoG(device);
                        }
                    }
                    break;

                // Search the Real time manager based on the device connected at the current Session
                case 6:
                    // Function 6 does not check for an inverter: a servo code such as R88D-KN
                    // reaches the default branch and gets a RealTimeTraceManager.
                    switch (familyType)
                    {
                        case "3G3MX2":
                            currentDataTrace = new RealTimeTraceManagerMX2(device);
                            break;
                        case "3G3MX":
                            currentDataTrace = new RealTimeTraceManagerMX(device);
                            break;
                        case "3G3LX":
                            currentDataTrace = new RealTimeTraceManagerLX(device);
                            break;
                        case "3G3RX":
                            currentDataTrace = new RealTimeTraceManagerRX(device);
                            break;
                        case "3G3JX":
                            currentDataTrace = new RealTimeTraceManagerJX(device);
                            break;
                        default:
                            // Reatime input trace is ok for all the rest of inverters
                            currentDataTrace = new RealTimeTraceManager(device);
                            break;
                    }
                    break;
            }

            // Skipped when nothing was created, since there is no manager to receive the logger.
            if (currentDataTrace != null)
            {
                // Share the same logger
                currentDataTrace.Logger = device.Logger;
            }

            return currentDataTrace;
        }

        /// <summary>
        /// Checks the chain from the outside in and throws ArgumentNullException naming the first
        /// null link. Example: a device whose Connection.Firmware is null throws with parameter
        /// name Firmware, before Model is looked at.
        /// </summary>
        private static void TestDeviceValidity(ICoreDevice device)
        {
            if (device == null)
            {
                throw new System.ArgumentNullException("device", "device cannot be null.");
            }

            if (device.Connection == null)
            {
                throw new System.ArgumentNullException("Connection", "Connection cannot be null.");
            }

            if (device.Connection.Firmware == null)
            {
                throw new System.ArgumentNullException("Firmware", "Firmware cannot be null.");
            }

            if (device.Connection.Firmware.Model == null)
            {
                throw new System.ArgumentNullException("Model", "Model cannot be null.");
            }

            if (device.Connection.Firmware.Model.Family == null)
            {
                throw new System.ArgumentNullException("Family", "Family cannot be null.");
            }

            if (device.Connection.Firmware.Model.Family.Code == null)
            {
                throw new System.ArgumentNullException("Code", "Code cannot be null.");
            }
        }
        #endregion
    }
}
