/*
 * Adapts the inherited parameter strategy to an inverter whose drive runs in one of four modes,
 * read live as 0 to 3. The document instead stores a mode plus a duty submode. Download, upload
 * and compare each load ParametersList, check the document mode against the drive, remove the
 * parameters tied to the drive's mode, convert RC (and, on download, PID) values, and return a new
 * list through the ref argument. On a mismatch, download reinitialises the drive, upload rewrites
 * the document's mode and compare throws.
 */
using System.Collections.Generic;
using Omron.Common.DataModel;
using System;
using System.ComponentModel;
using Omron.Common.Resources;
using Omron.Drives.Comm;
using System.Diagnostics;
using System.Threading;

namespace Omron.Drives.Core
{
    internal class ParameterStrategyMX2 : ParameterStrategyH
    {
        /// <summary>
        /// Parsed from the text of the document mode parameter's value; the numbers 1 to 3 are also
        /// the drive mode codes for LowFrequency 1 and for 2 and 3.
        /// </summary>
        private enum Mx2DocInverterMode : short
        {
            NotApplicable = 0,
            LowFrequency = 1,
            HighFrequency = 2,
            PermanentMagnet = 3
        }

        /// <summary>
        /// HeavyDuty 0 and NormalDuty 1 line up with drive modes 0 and 1 under LowFrequency; 9
        /// marks an absent or unrecognised submode.
        /// </summary>
        private enum Mx2DocInverterSubMode : short
        {
            HeavyDuty = 0,
            NormalDuty = 1,
            NotApplicable = 9
        }

        /// <summary>
        /// Document and drive mode parameters found by role in the constructor; either stays null
        /// when its role is absent.
        /// </summary>
        private readonly ICAParameter paramDocIM;
        private readonly Parameter paramDriveIM;
        /// <summary>
        /// Cached by GetDocInverterMode, which every mode check calls first; InitializeDevice
        /// relies on this cache being filled by the check that precedes it.
        /// </summary>
        private Mx2DocInverterMode docInverterMode;
        private Mx2DocInverterSubMode docInverterSubMode;

        public ParameterStrategyMX2(ICoreDevice device)
            : base(device)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            //Specific for MX2
            this.paramDocIM = ParameterHelper.FindParameterByRole<ICAParameter>(CoreConstants.PRDOCINVERTERMODE, this.Device.Parameters.Values);
            // A role lookup that finds nothing leaves the field null; the drive mode field is read
            // unguarded by GetDeviceInverterMode.
            this.paramDriveIM = ParameterHelper.FindParameterByRole<ICAParameter>(CoreConstants.PRDRIVEINVERTERMODE, this.Device.Parameters.Values);
            this.paramDocSubMode = ParameterHelper.FindParameterByRole<ICAParameter>(CoreConstants.PRDOCINVERTERSUBMODE, this.Device.Parameters.Values);
        }
 
        /// <summary>
        /// Unlike upload and compare, the caller's list is assigned without being copied first; the
        /// order of steps below is fixed.
        /// </summary>
        public override void PreProcessDownload(ref List<IParameter> parametersList)
        {
            if (parametersList == null)
            {
                throw new InvalidOperationException("Parameter 'parameterList' can not be null");
            }

            ParametersList = parametersList;
            // The document mode is checked first because that call fills docInverterMode, which
            // InitializeDevice writes to the drive. RemoveModeParameters then reads the drive mode
            // again, after any reinitialisation.
            if (!CheckDocumentDriveInverterMode())
            {
                InitializeDevice();
            }

            RemoveModeParameters();

            // PID conversion info and range sorting are set up before the PID and RC conversions
            // that use the list.
            SetPIDConversionInfo();
            SortRangeParameters();

            ConvertPIDParameters(true);
            ConvertRCParameters(false, true, false);

            // A fresh copy is handed back, so the caller does not hold the strategy's working
            // list.
            parametersList = new List<IParameter>(ParametersList);
        }

        public override void OnDeviceOnlineChange(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                // Only the online flag matters; other property changes are ignored.
                if (e.PropertyName == "IsOnline")
                {
                    if (this.Device.IsOnline)
                    {
                        // Both reads happen only when the device goes online; any exception here
                        // is caught below and logged as a warning rather than rethrown.
                        InitializeInverterModeParameters();

                        // Read those PID parameters to make sure their value is updated on the drive.
                        GetDeviceParameterValue(CoreConstants.PRPIDMODE);
                        GetDeviceParameterValue(CoreConstants.PRPIDSCALECONV);
                        GetDeviceParameterValue(CoreConstants.PRPIDMAXFREQ1);
                        GetDeviceParameterValue(CoreConstants.PRPIDMAXFREQ2);
                        GetDeviceParameterValue(CoreConstants.PRPIDMAXFREQ3);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceWarning("Cannot initialize MX2 drive parameters: {0}", ex.Message);
            }
        }
       
        public override void PreProcessUpload(ref List<IParameter> parametersList)
        {
            if (parametersList == null)
            {
                throw new InvalidOperationException("Parameter 'parameterList' can not be null");
            }

            // Upload works on a copy, so the caller's list is changed only through the final
            // assignment.
            ParametersList = new List<IParameter>(parametersList);
            if (!CheckDocumentDriveInverterMode())
            {
                // On a mismatch the document's mode parameters are rewritten from the drive's
                // mode; the drive is not touched.
                InitializeDocument();
            }

            RemoveModeParameters();
            ConvertRCParameters(true, true, false);

            parametersList = new List<IParameter>(ParametersList);
        }

        public override void PreProcessCompare(ref List<IParameter> parametersList)
        {
            if (parametersList == null)
            {
                throw new InvalidOperationException("Parameter 'parameterList' can not be null");
            }
            ParametersList = new List<IParameter>(parametersList);
            string strAppMode, strDocMode;
            // Compare uses the stricter check that includes the duty submode, and a mismatch
            // throws with both mode captions in the message.
            if (!CheckDocumentDriveInverterModeAndSubmode(out strAppMode, out strDocMode))
            {
                throw new WrongComparisonModeException(string.Format(Resources.ParameterEditorView_CompareWrongMode, strDocMode, strAppMode));
            }

            RemoveModeParameters();
            ConvertRCParameters(true, true,true);

            parametersList = new List<IParameter>(ParametersList);
        }

        #region Implementation Details

        private void InitializeInverterModeParameters()
        {
            try
            {
                GetDeviceParameterValue(CoreConstants.PRDRIVEINVERTERMODE);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(string.Format("Error reading initialize parameters. {0}", ex.Message));
            }
        }

        /// <summary>
        /// Drops every parameter tagged NO_Mn for the drive's current mode; for example, drive mode
        /// 2 removes the NO_M2 parameters. Any mode outside 0 to 3 leaves the role empty and
        /// removes nothing.
        /// </summary>
        private void RemoveModeParameters()
        {
            string parameterToRemove = string.Empty;
            switch (GetDeviceInverterMode())
            {
                case 0:
                    parameterToRemove = CoreConstants.PRNOM0;
                    break;
                case 1:
                    parameterToRemove = CoreConstants.PRNOM1;
                    break;
                case 2:
                    parameterToRemove = CoreConstants.PRNOM2;
                    break;
                case 3:
                    parameterToRemove = CoreConstants.PRNOM3;
                    break;
            }

            if (parameterToRemove != string.Empty)
            {
                List<IParameter> paramsList = ParametersList;
                ParameterHelper.RemoveParametersByRole(parameterToRemove, ref paramsList);
                ParametersList = paramsList;
            }
        }

        /// <summary>
        /// Enum.Parse throws when the value text names no member, but accepts an undefined number.
        /// For the submode, IsDefined catches such a number, so a value of 5 becomes NotApplicable.
        /// </summary>
        private void GetDocInverterMode()
        {
            if (this.paramDocIM == null)
            {
                this.docInverterMode = Mx2DocInverterMode.NotApplicable;
                this.docInverterSubMode = Mx2DocInverterSubMode.NotApplicable ;
            }
            else
            {
                this.docInverterMode = (Mx2DocInverterMode)Enum.Parse(typeof(Mx2DocInverterMode), this.paramDocIM.CurrentValue.ToString());
                if (this.paramDocSubMode != null)
                {
                    if (Enum.IsDefined(typeof(Mx2DocInverterSubMode), (Mx2DocInverterSubMode)(Enum.Parse(typeof(Mx2DocInverterSubMode), this.paramDocSubMode.CurrentValue.ToString()))))
                    {
                        this.docInverterSubMode = (Mx2DocInverterSubMode)(Enum.Parse(typeof(Mx2DocInverterSubMode), this.paramDocSubMode.CurrentValue.ToString()));
                    }
                    else
                    {
                        this.docInverterSubMode = Mx2DocInverterSubMode.NotApplicable;
                    }

                }
                else
                {
                    this.docInverterSubMode = Mx2DocInverterSubMode.NotApplicable;
                }
            }
        }
        /// <summary>
        /// Captions come from the submode parameter's options, indexed by mode, so paramDocSubMode
        /// must be set and list at least as many options as the highest mode. For example, a
        /// LowFrequency/NormalDuty document with drive mode 1 returns true with both captions taken
        /// from index 1.
        /// </summary>
        private bool CheckDocumentDriveInverterModeAndSubmode(out string driveModeString, out string docModestring)
        {
            bool check = false;
            docModestring = string.Empty;
            driveModeString = string.Empty;

            // Use DutySelector Synonym text as index of drive mode array

            IList<ICAOption> selectorList = new List<ICAOption>(this.paramDocSubMode.Options);
            int docModeIndex = 0;  // This is design constraint (Drive Mode 0 & 1 for V0)

            // Get Drive Inverter Mode
            int docMode = GetDeviceInverterMode();
            GetDocInverterMode();
            // A drive mode beyond the option list makes the indexer throw
            // ArgumentOutOfRangeException.
            driveModeString = selectorList[docMode].Caption;
            switch (this.docInverterMode)
            {
                case Mx2DocInverterMode.LowFrequency:
                    {
                        switch (this.docInverterSubMode)
                        {
                            case Mx2DocInverterSubMode.HeavyDuty:
                                {
                                    docModeIndex = 0;
                                    check = (docMode == 0);
                                    break;
                                }
                            case Mx2DocInverterSubMode.NormalDuty:
                                {
                                    docModeIndex = 1;
                                    check = (docMode == 1);
                                    break;
                                }
                            case Mx2DocInverterSubMode.NotApplicable:
                                {
                                    throw new InvalidOperationException("The MX2 Doc Inverter SubMode cannot be NotApplicable");
                                }
                        }
                        break;
                    }
                case Mx2DocInverterMode.HighFrequency:
                    {
                        docModeIndex = 2;
                        check = (docMode == 2);
                        break;
                    }
                case Mx2DocInverterMode.PermanentMagnet:
                    {
                        docModeIndex = 3;
                        check = (docMode == 3);
                        break;
                    }
                case Mx2DocInverterMode.NotApplicable:
                    {
                        throw new InvalidOperationException("The MX2 Doc Inverter Mode cannot be NotApplicable");
                    }
            }

            docModestring = selectorList[docModeIndex].Caption;
            Console.WriteLine("Drive Mode = " + driveModeString + "    Doc Mode = " + docModestring);
            return check;
        }
        /// <summary>
        /// Ignores the submode, so a LowFrequency document accepts drive mode 0 or 1. A
        /// HighFrequency document accepts only 2, and a mode value matching no case returns false.
        /// </summary>
        private bool CheckDocumentDriveInverterMode()
        {
            bool check = false;
            int driveMode = GetDeviceInverterMode();
            GetDocInverterMode();

            switch (this.docInverterMode)
            {
                case Mx2DocInverterMode.LowFrequency:
                    {
                        check = (driveMode == 0 || driveMode == 1);
                        break;
                    }
                case Mx2DocInverterMode.HighFrequency:
                    {
                        check = (driveMode == 2);
                        break;
                    }
                case Mx2DocInverterMode.PermanentMagnet:
                    {
                        check = (driveMode == 3);
                        break;
                    }
                case Mx2DocInverterMode.NotApplicable:
                    {
                        throw new InvalidOperationException("The MX2 Doc Inverter Mode cannot be NotApplicable");
                    }
            }
            return check;
        }

        /// <summary>
        /// Copies the drive mode into the document. Modes 0 and 1 become LowFrequency with the
        /// submode set to the drive mode, and modes 2 and 3 are stored as they are, since they
        /// equal HighFrequency and PermanentMagnet. The cache is then refreshed. Nothing happens
        /// when either mode parameter is null.
        /// </summary>
        private void InitializeDocument()
        {
            if ((this.paramDocIM != null) &&
                (this.paramDriveIM != null))
            {
                int driveMode = GetDeviceInverterMode();

                if ((driveMode == 0) || 
                    (driveMode == 1))
                {
                    this.paramDocIM.CurrentValue = (short)Mx2DocInverterMode.LowFrequency;
                    this.paramDocSubMode.CurrentValue = driveMode;
                }
                else
                {
                    this.paramDocIM.CurrentValue = driveMode;
                }

                GetDocInverterMode();
            }
        }

        /// <summary>
        /// Collects the initialisation parameters in a fixed order, with the run flag last, then
        /// writes each one straight to the drive.
        /// </summary>
        private void InitializeDevice()
        {
            //3G3MX2 Specific
            List<ICAParameter> parametersToUpdate = new List<ICAParameter>();
            ICAParameter param;

            param = ParameterHelper.FindParameterByRole<ICAParameter>(CoreConstants.PRINITIALIZATIONMODE, this.Device.Parameters.Values);
            if (param != null)
            {
                // Writes the cached document mode numerically, so a document set to HighFrequency
                // sends 2.
                param.CurrentValue = (short)this.docInverterMode; // Value is related to drive IM 
                parametersToUpdate.Add(param);
            }
        
            param = ParameterHelper.FindParameterByRole<ICAParameter>(CoreConstants.PRINITIALIZATIONMODE2, this.Device.Parameters.Values);
            if (param != null)
            {
                param.CurrentValue = 2; // Factory setting is used to default mode.
                parametersToUpdate.Add(param);
            }
        
            param = ParameterHelper.FindParameterByRole<ICAParameter>(CoreConstants.PRINITIALIZATIONMODE3, this.Device.Parameters.Values);
            if (param != null)
            {
                param.CurrentValue = 0; // Values are 30VA, 55KW, V600, 7 - Models 
                parametersToUpdate.Add(param);
            }

            param = ParameterHelper.FindParameterByRole<ICAParameter>(CoreConstants.PRINITIALIZATIONMODE4, this.Device.Parameters.Values);
            if (param != null)
            {
                // For V200, V400
                ICAParameter param2 = ParameterHelper.FindParameterByRole<ICAParameter>(CoreConstants.PRINITIALIZATIONMODE4PARAMETER, this.Device.Parameters.Values);
                if (param2 != null)
                {
                    // The fourth mode parameter is sent only when its companion role exists,
                    // taking that companion's current value.
                    param.CurrentValue = param2.CurrentValue;
                    parametersToUpdate.Add(param);
                }
            }
            param = ParameterHelper.FindParameterByRole<ICAParameter>(CoreConstants.PRINITALIZATIONRUN, this.Device.Parameters.Values);
            if (param != null)
            {
                param.CurrentValue = 1;
                parametersToUpdate.Add(param);
            }

            // Apply Initialization Values
            foreach (Parameter param3 in parametersToUpdate)
            {
                // Write directly to the device, so the instance in the document is not updated.
                // Then if the user uploads the drive or restore the inverter document version, it
                // will be correct.
                this.Device.CommManager.WriteParameter(param3);
                // After any write whose DownloadOrder is above zero, the parameters are committed
                // and the thread waits 1 s. With the final 5 s wait, the calling thread blocks for
                // at least 5 s plus 1 s per committed write.
                if (param3.DownloadOrder > 0)
                {
                    // Commit command is sent to the drive, allow some time to complete.
                    this.ParameterManager.CommitParameters();
                    Thread.Sleep(1000);
                }
            }
            Thread.Sleep(5000);
        }

        private int GetDeviceInverterMode()
        {
            // Read without catching, so a failed read stops the caller instead of a stale value
            // deciding.
            this.Device.CommManager.ReadParameter(this.paramDriveIM);
            IParameter param = paramDriveIM;
            // DriveValue, cast to int, is the 0 to 3 mode that the checks and RemoveModeParameters
            // switch on.
            return (int)param.DriveValue;
        }
        #endregion
    }
}
