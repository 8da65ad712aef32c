/*
 * Decodes the absolute encoder's monitor block into the monitor properties of an encoder context.
 * The constructor saves the device and context, then Initialize collects the context's parameters
 * and finds the encoder parameter, so both are set before ReadStatus runs. Each ReadStatus call
 * reads the block at that parameter's address and slices out four fields, starting at the
 * subclass's EncoderArrayDataStartIndex. Each field goes to ProcessMultipleStatusOperation, which
 * writes it into the properties whose description matches a parameter with that field's role.
 */
using Omron.Common.DataModel;
using Omron.Drives.BaseClasses;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System;

namespace Omron.Drives.Core
{
    /// <summary>
    /// Strategy for encoder monitoring for g5 and Etc parameter profile
    /// </summary>
    abstract class G5EtcMonitorEncoderStrategy : IMonitorStrategy
    {

        /// <summary>
        /// get array data start index
        /// </summary>
        protected abstract int EncoderArrayDataStartIndex { get; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="device">device</param>
        /// <param name="context">context</param>
        public G5EtcMonitorEncoderStrategy(ICoreDevice device, ICAMonitorContext context)
        {
            // The context is cast to MonitorContext here, so any other ICAMonitorContext
            // implementation throws InvalidCastException at construction.
            this.device = device;
            this.context = (MonitorContext)context;
            Initialize();
        }

        /// <summary>
        /// Read Encoder complete access status parameters and process it
        /// </summary>
        public void ReadStatus()
        {
            // When the device is offline nothing is read and the properties keep their last
            // values.
            if (device.IsOnline)
            {
                var data = device.CommManager.ReadParameterCompleteAccess
                    ((int)((Address)absoluteEncoderParameter.Address).Value);
                if (data != null && data.Count() > 0)
                {
                    // Fields are little-endian: the low byte comes first and the next byte is
                    // shifted into bits 8 to 15, so bytes 0x34, 0x12 give 0x1234.
                    short dummy = data.ElementAt(EncoderArrayDataStartIndex);
                    dummy |= (short)Convert.ToUInt16(data.ElementAt(EncoderArrayDataStartIndex + 1) << 8);
                    ProcessMultipleStatusOperation("GENC_ID", dummy, false);

                    // The status word is the only field passed with isONOFFFields true, so each
                    // matching property gets one bit of it instead of the whole word.
                    short status = data.ElementAt(EncoderArrayDataStartIndex + 2);
                    status |= (short)Convert.ToUInt16(data.ElementAt(EncoderArrayDataStartIndex + 3) << 8);
                    ProcessMultipleStatusOperation("GENC_STATUS", status, true);

                    // This field uses three bytes, giving a 24-bit value held in an int.
                    int encstuData = data.ElementAt(EncoderArrayDataStartIndex + 4);
                    encstuData |= data.ElementAt(EncoderArrayDataStartIndex + 5) << 8;
                    encstuData |= data.ElementAt(EncoderArrayDataStartIndex + 6) << 16;
                    ProcessMultipleStatusOperation("GENC_STU_DATA", encstuData, false);

                    short mtuData = data.ElementAt(EncoderArrayDataStartIndex + 7);
                    mtuData |= (short)Convert.ToUInt16(data.ElementAt(EncoderArrayDataStartIndex + 8) << 8);
                    ProcessMultipleStatusOperation("GENC_MTU_DATA", mtuData, false);
                }
            }
        }
        
        /// <summary>
        /// this method would allow to obtain the role and set the correct value and description 
        /// for parameters with more than one status field
        /// </summary>
        private void ProcessMultipleStatusOperation(string role, long data, bool isONOFFFields)
        {
            List<Parameter> contextParameters = ParameterHelper.FindParametersByRole<Parameter>
               (role, this.contextParameters);
            foreach (Parameter item in contextParameters) 
            {
                // A property is matched to a parameter when its Description equals the parameter's
                // ShortDescription, so one parameter can update several properties.
                foreach (MonitorProperty currentItem in this.context.Properties.Where(pr => pr.Description == item.ShortDescription))
                {
                    if (isONOFFFields)
                    {
                        // MaskAddress is parsed as hex, so a mask of "0004" with status 0x0006
                        // gives 0x0004 > 0 and the property is set to 1.
                        long mask = long.Parse(item.Address.MaskAddress, NumberStyles.AllowHexSpecifier);
                        currentItem.Value = ((data & mask) > 0) ? 1 : 0;
                    }
                    else
                    {
                        // Non-bit fields are stored as the whole decoded number.
                        currentItem.Value = data;
                    }
                }
            }
        }

        /// <summary>
        /// Initialize context parameters and encoder parameter
        /// </summary>
        private void Initialize()
        {
            this.contextParameters = ParameterHelper.FindParametersByRole<ICAParameter>(this.context.Role, this.device.Parameters.Values);
            this.absoluteEncoderParameter = ParameterHelper.FindParameterByRole<ICAParameter>("ABS_ENCODER_MONITOR", this.device.Parameters.Values);
        }

        MonitorContext context;
        private List<Parameter> contextParameters;
        private ICoreDevice device;
        private Parameter absoluteEncoderParameter;
    }
}
