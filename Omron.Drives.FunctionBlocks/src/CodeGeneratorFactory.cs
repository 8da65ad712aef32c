using System;
using Omron.Common.DataModel;

namespace Omron.Drives.FunctionBlocks
{
    /// <summary>
    /// CodeGeneratorFactory is used to create <see cref="ICodeGenerator"/> instances.
    /// </summary>
    public static class CodeGeneratorFactory
    {
        /// <summary>
        /// Create a new code generator for <paramref name="device"/>.
        /// </summary>
        /// <param name="device">The device which code should be generated.</param> 
        /// <returns>A code generator instance for <paramref name="device"/>.</returns>
        public static ICodeGenerator Create(ICADevice device)
        {
            string series = device.Connection.Firmware.Model.Family.Series;
            
            switch (series)
            {
                case "R88D-KT":
                    return new GenericCodeGenerator(device);
                case "MX2":
                case "3G3MX2":
                case "RX":
                case "3G3RX":
                case "3G3LX":
                    EzSQCodeGenerator codeGenerator = new EzSQCodeGenerator(device);
                    // Stays null when the device supports no Label block, and the generator is
                    // then given no label descriptor.
                    ICABlockDescriptor label = null;
                    foreach (ICABlockDescriptor desc in device.FunctionManager.SupportedFunctions)
                    {
                        if (desc.Type == BlockType.Label)
                        {
                            label = desc;
                            // Only the first Label descriptor is used.
                            break;
                        }
                    }

                    codeGenerator.LabelDescriptor = label;
                    return codeGenerator;
                default:
                    // Callers must handle null for any series not listed.
                    return null;
            }
        }
    }
}
