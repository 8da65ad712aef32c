/*
 * Converts parameter lists around download, upload and compare with the device. Parameters with
 * certain roles are swapped for scaled virtual clones on the way in and mapped back on the way
 * out. Each download, upload and compare Pre or Post method takes the caller's list into
 * ParametersList and runs ConvertRCParameters; download also sorts range parameters and runs
 * ConvertPIDParameters. Each then hands a new list back through the ref argument. A Pre call must
 * come before its Post call, because pre-processing stores the original parameters by Index in two
 * dictionaries that post-processing reads back. Several steps read live values from the device
 * through its CommManager.
 */
using Omron.Common.DataModel;
using Omron.Common.Resources;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace Omron.Drives.Core
{
    internal class ParameterStrategyH : IParameterStrategy
    {
        /// <summary>
        /// Bounds given to virtual, scaled parameters in both conversions, replacing the original
        /// Min and Max so a scaled value is not held to the original parameter's range.
        /// </summary>
        private const double Maximum = 65536d;
        private const double Minimum = -65536d;
        /// <summary>
        /// Milliseconds that ProcessDownload blocks the calling thread.
        /// </summary>
        private const int DefaultCommitTime = 1000;

        /// <summary>
        /// Originals of RCREL parameters keyed by Index. A pre-processing ConvertRCParameters pass
        /// fills it and the following post-processing pass reads it; entries are overwritten, never
        /// cleared.
        /// </summary>
        private readonly Dictionary<string, Parameter> listConvertParameters = new Dictionary<string, Parameter>();
        /// <summary>
        /// Same role for PID-affected parameters: filled by ConvertPIDWithPreProcessing and read by
        /// ConvertPIDWithoutPreProcessing.
        /// </summary>
        private readonly Dictionary<string, Parameter> listPIDConvertParameters = new Dictionary<string, Parameter>();
        /// <summary>
        /// Set by SetPIDConversionInfo during PreProcessDownload; until then its default has
        /// Enabled false, so ConvertPIDParameters does nothing.
        /// </summary>
        private PIDConversionInfo conversionInfoPID;
        /// <summary>
        /// Working list that each Pre and Post method fills and that the conversion helpers replace
        /// with new lists.
        /// </summary>
        private List<IParameter> parametersList;
        private ICoreDevice device;
        /// <summary>
        /// Device parameter with role DUTYSELECTOR, looked up once here; PreProcessCompare checks
        /// its options and current value against the drive's reading.
        /// </summary>
        internal ICAParameter paramDocSubMode;

        public ParameterStrategyH(ICoreDevice device)
        {
            this.device = device;
            if (device == null)
            {
                throw new ArgumentNullException("device", "device cannot be null.");
            }

            // Subscribes so the PID scaling parameters are re-read each time the device comes
            // online.
            this.Device.CommManager.PropertyChanged += OnDeviceOnlineChange;
            paramDocSubMode = ParameterHelper.FindParameterByRole<ICAParameter>("DUTYSELECTOR", this.Device.Parameters.Values);
        }

        public IParameterManager ParameterManager { get; set; }

        protected ICoreDevice Device
        {
            get
            {
                return device;
            }

            set
            {
                device = value;
            }
        }

        protected List<IParameter> ParametersList
        {
            get
            {
                return parametersList;
            }

            set
            {
                parametersList = value;
            }
        }

        /// <summary>
        /// Reorders each DWNRANGEMIN/DWNRANGEMAX pair for i from 1 to 5, depending on whether the
        /// start parameter's default lies within its own Min and Max. A one-element list is
        /// returned unchanged, and pairs with either role missing are skipped.
        /// </summary>
        public void ResetToDefault(ref List<IParameter> parametersList)
        {
            if (parametersList.Count() == 1)
            {
                return;
            }

            for (int i = 1; i <= 5; i++)
            {
                string startRoleName = "DWNRANGEMIN" + i;
                string endRoleName = "DWNRANGEMAX" + i;

                var resetStartDriveParameter = ParameterHelper.FindParameterByRole<IParameter>(startRoleName, parametersList);
                var resetEndDriveParameter = ParameterHelper.FindParameterByRole<IParameter>(endRoleName, parametersList);
                if (resetStartDriveParameter != null && resetEndDriveParameter != null)
                {
                    int indexStart = parametersList.IndexOf(resetStartDriveParameter);
                    int indexEnd = parametersList.IndexOf(resetEndDriveParameter);
                    if (resetStartDriveParameter.Default <= resetStartDriveParameter.Max &&
                        resetStartDriveParameter.Default >= resetStartDriveParameter.Min)
                    {
                        // With the default in range and the end before the start, the end moves to
                        // just after the start. For example, [E, X, S] becomes [X, S, E], because
                        // Remove drops the first occurrence, which is the copy just inserted.
                        if (indexEnd < indexStart)
                        {
                            parametersList.Remove(resetEndDriveParameter);
                            parametersList.Insert(indexEnd, resetStartDriveParameter);
                            parametersList.Remove(resetStartDriveParameter);
                            parametersList.Insert(indexStart, resetEndDriveParameter);
                        }
                    }
                    else
                    {
                        // With the default out of range and the start first, the start moves to
                        // just after the end the same way, so [S, X, E] becomes [X, E, S].
                        if (indexStart < indexEnd)
                        {
                            parametersList.Remove(resetStartDriveParameter);
                            parametersList.Insert(indexStart, resetEndDriveParameter);
                            parametersList.Remove(resetEndDriveParameter);
                            parametersList.Insert(indexEnd, resetStartDriveParameter);
                        }
                    }
                }
            }
        }

        public void ProcessDownload(ref List<IParameter> parameterList)
        {
                // Blocks for DefaultCommitTime and leaves the list untouched.
                Thread.Sleep(DefaultCommitTime);
        }

        public void ProcessUpload(ref List<IParameter> parameterList)
        {
        }

        /// <summary>
        /// Prepares a list for download: reads PID settings from the device, reorders range
        /// parameters, then swaps PID-affected and RCREL parameters for scaled virtual clones.
        /// </summary>
        public virtual void PreProcessDownload(ref List<IParameter> parametersList)
        {
            if (parametersList == null)
            {
                throw new InvalidOperationException("Parameter 'parameterList' can not be null");
            }

            // The caller's list itself is assigned here, not a copy. The in-place moves and
            // insertions of SortRangeParameters therefore also change that list object before the
            // ref argument is replaced at the end.
            this.ParametersList = parametersList;

            // Obtain all the relationship, change parameters, conversion conditions
            SetPIDConversionInfo();

            // Sort target range parameters
            SortRangeParameters();

            // Must run after SetPIDConversionInfo, which supplies Enabled, the scale factor and
            // the maximum frequencies used here.
            ConvertPIDParameters(true);

            ConvertRCParameters(false, true, false);

            parametersList = new List<IParameter>(this.ParametersList);
        }

        /// <summary>
        /// Reverses PreProcessDownload in the opposite order, RC first and then PID, putting the
        /// stored originals back in place of the virtual clones. It relies on the dictionaries and
        /// conversionInfoPID that call left behind.
        /// </summary>
        public void PostProcessDownload(ref List<IParameter> parametersList)
        {
            if (parametersList == null)
            {
                throw new InvalidOperationException("Parameter 'parameterList' can not be null");
            }

            this.ParametersList = new List<IParameter>(parametersList);

            ConvertRCParameters(false, false, false);
            ConvertPIDParameters(false);

            parametersList = new List<IParameter>(this.ParametersList);
        }

        /// <summary>
        /// Acts only on IsOnline changes. When the device is online it reads the five PID settings
        /// so their device parameters hold current drive values; the returned values are discarded.
        /// </summary>
        public virtual void OnDeviceOnlineChange(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != "IsOnline")
            {
                return;
            }

            if (this.Device.IsOnline == true)
            {
                GetDeviceParameterValue("PID_MODE");
                GetDeviceParameterValue("PID_SCALE_CONVERSION");
                GetDeviceParameterValue("PID_MAXFREQ1");
                GetDeviceParameterValue("PID_MAXFREQ2");
                GetDeviceParameterValue("PID_MAXFREQ3");
            }
        }

        /// <summary>
        /// Upload pre-processing passes uploading as true, so RCREL clones keep their value and
        /// range and only get DriveValue set to NaN.
        /// </summary>
        public virtual void PreProcessUpload(ref List<IParameter> parametersList)
        {
            if (parametersList == null)
            {
                throw new InvalidOperationException("Parameter 'parameterList' can not be null");
            }

            this.ParametersList = new List<IParameter>(parametersList);
            ConvertRCParameters(true, true, false);

            parametersList = new List<IParameter>(this.ParametersList);
        }

        /// <summary>
        /// Processes the list of parameters before comparing them with the list of the drive data.
        /// </summary>
        /// <param name="parametersList">The list of parameters to be processed.</param>
        public virtual void PreProcessCompare(ref List<IParameter> parametersList)
        {        
            if (parametersList == null)
            {
                throw new InvalidOperationException("Parameter 'parameterList' can not be null");
            }

            this.ParametersList = new List<IParameter>(parametersList);

            string driveMode, docMode;

            // Throws before any conversion when the drive's duty selector differs from the
            // document's; the message puts the document caption first and the drive caption
            // second.
            if (!CheckDocumentDriveInverterSubmode(out driveMode, out docMode))
            {
                throw new WrongComparisonModeException(string.Format(Resources.ParameterEditorView_CompareWrongMode, docMode, driveMode));
            }

            ConvertRCParameters(true, true, true);

            parametersList = new List<IParameter>(this.ParametersList);
        }

        public void PostProcessUpload(ref List<IParameter> parametersList)
        {
            if (parametersList == null)
            {
                throw new InvalidOperationException("Parameter 'parameterList' can not be null");
            }

            this.ParametersList = new List<IParameter>(parametersList);

            // Maps the drive values of RCREL clones back into both CurrentValue and DriveValue of
            // the stored originals.
            ConvertRCParameters(true, false, false);

            parametersList = new List<IParameter>(this.ParametersList);
        }

        public void PostProcessCompare(ref List<IParameter> parametersList)
        {
            if (parametersList == null)
            {
                throw new InvalidOperationException("Parameter 'parameterList' can not be null");
            }

            this.ParametersList = new List<IParameter>(parametersList);

            // In comparing mode only the originals' DriveValue is overwritten, so the document's
            // CurrentValue remains for the comparison.
            ConvertRCParameters(true, false, true);

            parametersList = new List<IParameter>(this.ParametersList);
        }

        public void PreProcessImport(ICollection<ICAParameter> parametersList)
        {
        }

        /// <summary>
        /// Reads one device parameter found by role and returns its DriveValue after the read.
        /// Returns 0 when no parameter has the role or the read throws. The exception is only
        /// traced, and since only the read can throw, paramToRead is non-null in the handler.
        /// </summary>
        protected double GetDeviceParameterValue(string parameterRole)
        {
            var paramToRead = ParameterHelper.FindParameterByRole<ICAParameter>(parameterRole, this.Device.Parameters.Values);

            try
            {
                if (paramToRead != null)
                {
                    this.Device.CommManager.ReadParameter(paramToRead);
                    return paramToRead.DriveValue;
                }
            }
            catch (Exception excp)
            {
                Trace.WriteLine(string.Format("Error reading parameter {0}. Error: {1}", paramToRead.Index, excp.Message));
            }

            return 0;
        }

        /// <summary>
        /// When PID conversion is enabled, rebuilds ParametersList with each PID_AFFECTED0-3
        /// parameter replaced: by a scaled clone before download, by its stored original after.
        /// Other parameters keep their order, and when conversion is disabled the list is left as
        /// is.
        /// </summary>
        protected void ConvertPIDParameters(bool usePreProcessing)
        {
            var listModParameters = new List<Parameter>();
            Parameter virtualParameter = null;

            if (conversionInfoPID.Enabled)
            {
                bool isPIDAffected;

                foreach (Parameter par in ParametersList)
                {
                    isPIDAffected = par.Roles.Contains("PID_AFFECTED0")
                                       || par.Roles.Contains("PID_AFFECTED1")
                                       || par.Roles.Contains("PID_AFFECTED2")
                                       || par.Roles.Contains("PID_AFFECTED3");   

                    if (isPIDAffected == false)
                    {
                        listModParameters.Add(par);
                    }
                    else if (usePreProcessing)
                    {
                        ConvertPIDWithPreProcessing(listModParameters, par, ref virtualParameter);
                    }
                    else
                    {
                        ConvertPIDWithoutPreProcessing(listModParameters, par);
                    }
                }

                ParametersList = new List<IParameter>(listModParameters.Cast<IParameter>());
            }
        }

        /// <summary>
        /// Rebuilds ParametersList with each RCREL parameter replaced: by a virtual clone when
        /// usePreProcessing is true, by its stored original otherwise. Outside uploading, the
        /// clone's value is scaled by SCALINGFACTOR over the drive's INVRC value, and
        /// post-processing applies the inverse.
        /// </summary>
        protected void ConvertRCParameters(bool uploading, bool usePreProcessing, bool comparing)
        {
            var listModParameters = new List<Parameter>();
            Parameter virtualParameter = null;

            // Called for its side effect: the read refreshes DriveValue on the INVRC device
            // parameter used below.
            GetDeviceParameterValue("INVRC");

            var rcParameter = ParameterHelper.FindParameterByRole<ICAParameter>("INVRC", this.Device.Parameters.Values);
            var scaleFactorParameter = ParameterHelper.FindParameterByRole<ICAParameter>("SCALINGFACTOR", this.Device.Parameters.Values);

            // Without either device parameter the list is left unchanged, and earlier stored
            // originals stay in the dictionary.
            if (rcParameter == null || scaleFactorParameter == null)
            {
                return;
            }

            foreach (Parameter par in ParametersList)
            {
                if (!par.Roles.Contains("RCREL"))
                {
                    listModParameters.Add(par);
                }
                else if (usePreProcessing)
                {
                    // Stores the original so the post-processing pass can restore it, while the
                    // clone stands in for it in the list.
                    listConvertParameters[par.Index] = par;
                    virtualParameter = par.Clone();

                    //Modify max and min parameter
                    if (!uploading)
                    {
                        double rcCP = par.CurrentValue;
                        double rcDV = rcParameter.DriveValue;
                        double scaleFacCP = scaleFactorParameter.CurrentValue;
                        // Example: current value 50, scaling factor 100 and drive INVRC value 200
                        // give 50 * (100 / 200) = 25.
                        double newrcCP = rcCP * (scaleFacCP / rcDV);

                        virtualParameter.CurrentValue = newrcCP;
                        virtualParameter.Max = Maximum;
                        virtualParameter.Min = Minimum;
                    }

                    // NaN marks the clone as having no drive value yet; post-processing converts
                    // back only when a real drive value has replaced it.
                    virtualParameter.DriveValue = Double.NaN;
                    listModParameters.Add(virtualParameter);
                }
                else
                {
                    Parameter convertPar = null;
                    // Needs a prior pre-processing pass for the same Index, since the Dictionary
                    // indexer throws KeyNotFoundException for an absent key.
                    convertPar = listConvertParameters[par.Index];
                    
                    if (convertPar != null)
                    {
                        if (!Double.IsNaN(par.DriveValue))
                        {
                            double rcCP = par.DriveValue;
                            double rcDV = rcParameter.DriveValue;
                            double scaleFacCP = scaleFactorParameter.CurrentValue;
                            // Inverse of the pre-processing scale: drive value 25 with INVRC 200
                            // and scaling factor 100 gives 25 * (200 / 100) = 50.
                            double newrcCP = rcCP * (rcDV / scaleFacCP);

                            if (!comparing)
                            {
                                convertPar.CurrentValue = newrcCP;
                                convertPar.DriveValue = convertPar.CurrentValue;
                            }
                            else
                            {
                                convertPar.DriveValue = newrcCP;
                            }
                        }

                        listModParameters.Add(convertPar);
                    }
                }
            }

            this.ParametersList = new List<IParameter>(listModParameters.Cast<IParameter>());
        }

        /// <summary>
        /// Moves parameters holding any of the five PID setting roles to the front, keeping the
        /// relative order within both groups.
        /// </summary>
        protected void SortPIDParameters()
        {
            var resetParameters = new List<Parameter>();
            var others = new List<Parameter>();

            foreach (Parameter par in ParametersList)
            {
                if (par.Roles.Contains("PID_MODE")
                    || par.Roles.Contains("PID_SCALE_CONVERSION")
                    || par.Roles.Contains("PID_MAXFREQ1")
                    || par.Roles.Contains("PID_MAXFREQ2")
                    || par.Roles.Contains("PID_MAXFREQ3"))
                {
                    resetParameters.Add(par);
                }
                else
                {
                   others.Add(par);
                }
            }

            resetParameters.AddRange(others);
            ParametersList = new List<IParameter>(resetParameters.Cast<IParameter>());
        }

        /// <summary>
        /// Works in place on ParametersList for i from 1 to 7. Puts a range's maximum ahead of its
        /// minimum when the new minimum exceeds the maximum currently in the drive, and inserts
        /// reset copies of range selector parameters.
        /// </summary>
        protected void SortRangeParameters()
        {
            for (int i = 1; i <= 7; i++)
            {
                var minRole = "DWNRANGEMIN" + i;
                var maxRole = "DWNRANGEMAX" + i;
                var rel = "DWNRANGESET" + i;
                var minParameter = ParameterHelper.FindParameterByRole<IParameter>(minRole, ParametersList);
                var maxParameter = ParameterHelper.FindParameterByRole<IParameter>(maxRole, ParametersList);
                
                if (minParameter != null && maxParameter != null)
                {
                    // Reads the maximum from the device so the comparison below uses its current
                    // drive value rather than the document value.
                    this.Device.CommManager.ReadParameter(maxParameter);
                    if (minParameter.CurrentValue > maxParameter.DriveValue)
                    {
                        int indexMinParameter = ParametersList.IndexOf(minParameter);
                        int indexMaxParameter = ParametersList.IndexOf(maxParameter);

                        // Same remove-and-insert pattern as ResetToDefault: [Min, X, Max] becomes
                        // [X, Max, Min], moving the minimum to just after the maximum.
                        if (indexMinParameter < indexMaxParameter)
                        {
                            ParametersList.Remove(minParameter);
                            ParametersList.Insert(indexMinParameter, maxParameter);
                            ParametersList.Remove(maxParameter);
                            ParametersList.Insert(indexMaxParameter, minParameter);
                        }
                    }
                }

                // Collected before any insertion, so the loop walks only the original selectors.
                var rangeSelectorList = ParameterHelper.FindParametersByRole<IParameter>(rel, ParametersList);
                if (rangeSelectorList.Count > 0)
                {
                    // Each clone, set to its parameter's Min, is inserted at this position, so
                    // clones land in reverse order ahead of the originals. For example, selectors
                    // A then B yield B', A', A, and later B.
                    int indexRangeSelParameter = ParametersList.IndexOf(rangeSelectorList[0]);

                    foreach (Parameter parm in rangeSelectorList)
                    {
                        Parameter resetPar = parm.Clone();
                        resetPar.CurrentValue = parm.Min;
                        ParametersList.Insert(indexRangeSelParameter, resetPar);
                    }
                }
            }
        }

        /// <summary>
        /// Reads PID_MODE from the device, and conversion is enabled only for a value above 0. Only
        /// then are the scale factor and three maximum frequencies read; otherwise they stay 0.
        /// </summary>
        protected void SetPIDConversionInfo()
        {
            // PID enable/disable checking
            conversionInfoPID = new PIDConversionInfo() { Enabled = GetDeviceParameterValue("PID_MODE") > 0 };

            if (conversionInfoPID.Enabled)
            {
                conversionInfoPID.ScaleFactor = GetDeviceParameterValue("PID_SCALE_CONVERSION");
                conversionInfoPID.MaximumFrequency1 = GetDeviceParameterValue("PID_MAXFREQ1");
                conversionInfoPID.MaximumFrequency2 = GetDeviceParameterValue("PID_MAXFREQ2");
                conversionInfoPID.MaximumFrequency3 = GetDeviceParameterValue("PID_MAXFREQ3");
            }
        }

        /// <summary>
        /// Restores the stored original for a PID-affected parameter. When the drive returned a
        /// value, the original's DriveValue is set to its own CurrentValue rather than converting
        /// the returned value back. Needs a stored entry for par.Index, as the Dictionary indexer
        /// throws otherwise.
        /// </summary>
        private void ConvertPIDWithoutPreProcessing(List<Parameter> listModParameters, Parameter par)
        {
            Parameter convertPar = null;
            convertPar = listPIDConvertParameters[par.Index];

            if (convertPar != null)
            {
                if (!Double.IsNaN(par.DriveValue))
                {
                    convertPar.DriveValue = convertPar.CurrentValue;
                }

                listModParameters.Add(convertPar);
            }
        }

        /// <summary>
        /// Stores the original and adds a clone whose value is CurrentValue * maxFreq / (100 *
        /// ScaleFactor), with one more digit of precision and bounds of ±65536. For example, 50
        /// with maxFreq 60 and ScaleFactor 1 gives 30.
        /// </summary>
        private void ConvertPIDWithPreProcessing(List<Parameter> listModParameters, Parameter par, ref Parameter virtualParameter)
        {
            listPIDConvertParameters[par.Index] = par;
            virtualParameter = par.Clone();

            double maxFreq = SetMaximumFrequency(par);
            double cpValue = (double)(par.CurrentValue * maxFreq / (100 * conversionInfoPID.ScaleFactor));
            virtualParameter.ParameterDataManager.Precision += 1;
            virtualParameter.ParameterDataManager.CurrentValue = cpValue;

            virtualParameter.ParameterDataManager.Max = Maximum;
            virtualParameter.ParameterDataManager.Min = Minimum;
            virtualParameter.DriveValue = Double.NaN;
            
            listModParameters.Add(virtualParameter);
        }

        /// <summary>
        /// Picks the maximum frequency for a parameter's PID role: the largest of the three for
        /// PID_AFFECTED0, or the matching one for roles 1 to 3. The final 0 is not reached from
        /// ConvertPIDParameters, which only passes parameters holding one of these roles.
        /// </summary>
        private double SetMaximumFrequency(Parameter par)
        {
            double maxFreq = 0;
            if (par.Roles.Contains("PID_AFFECTED0"))
            {
                maxFreq = Math.Max(Math.Max(conversionInfoPID.MaximumFrequency1, conversionInfoPID.MaximumFrequency2), conversionInfoPID.MaximumFrequency3);
            }
            else if (par.Roles.Contains("PID_AFFECTED1"))
            {
                maxFreq = conversionInfoPID.MaximumFrequency1;
            }
            else if (par.Roles.Contains("PID_AFFECTED2"))
            {
                maxFreq = conversionInfoPID.MaximumFrequency2;
            }
            else if (par.Roles.Contains("PID_AFFECTED3"))
            {
                maxFreq = conversionInfoPID.MaximumFrequency3;
            }
            else
            {
                maxFreq = 0;
            }
           
            return maxFreq;
        }

        /// <summary>
        /// Returns false, filling both option captions, when the drive's DUTYSELECTOR value differs
        /// from the document parameter's current value. Each caption is picked by using the value
        /// as a position in the options list, so drive 1 and document 0 take Options[1] and
        /// Options[0].
        /// </summary>
        private bool CheckDocumentDriveInverterSubmode(out string driveModeString, out string docModeString)
        {
            IList<ICAOption> docSubModeList = new List<ICAOption>(this.paramDocSubMode.Options);

            bool comparisonMode = true;
            int docSubMode = 0;
            docModeString = string.Empty;
            driveModeString = string.Empty;

            try
            {
                docSubMode = (int)GetDeviceParameterValue("DUTYSELECTOR");
            }
            catch (Exception excp)
            {
                Trace.WriteLine(string.Format("Error reading initialize parameters. {0}", excp.Message));
                throw excp;
            }

            if (docSubMode != (int)this.paramDocSubMode.CurrentValue)
            {
                driveModeString = docSubModeList[docSubMode].Caption;
                docModeString = docSubModeList[(int)this.paramDocSubMode.CurrentValue].Caption;
                comparisonMode = false;
            }

            return comparisonMode;
        }

        /// <summary>
        /// PID scaling settings read from the device; every field but Enabled stays 0 when PID_MODE
        /// is not above 0.
        /// </summary>
        private struct PIDConversionInfo
        {
            public bool Enabled;
            public double ScaleFactor;
            public double MaximumFrequency1;
            public double MaximumFrequency2;
            public double MaximumFrequency3;
        }
    }
}
