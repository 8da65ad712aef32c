namespace Omron.Drives.Core
{
    using System;
    using System.Collections.Generic;
    using Omron.Common.DataModel;
    using System.Diagnostics;
    using System.Linq;

    /// <summary>
    /// Communication manager that reads and writes parameter blocks directly.
    /// </summary>
    public class CommManagerG : CommManager
    {
        /// <summary>
        /// The number of bytes used by a parameter.
        /// </summary>
        private const int ParameterBlockSize = 16;

        /// <summary>
        /// Gets the direct provider.
        /// </summary>
        /// <value>The direct provider.</value>
        private IDirectCommProvider directProvider
        {
            // Yields null when the provider does not implement IDirectCommProvider, so the read
            // and write paths below depend on the provider being of that kind.
            get { return Provider as IDirectCommProvider; }
        }

        #region Communication management

        /// <summary>
        /// Reads the parameter from drive.
        /// The drive replies with a block of 16 bytes for each parameter. For each parameter
        /// we are interested only in the 4 bytes of data following the first 2 bytes, that we store into the <see cref="Omron.Drives.Core.Parameter.DriveValue"/>
        /// </summary>
        /// <param name="parameters">The parameters collection to be updated with drive parameter value.</param>
        public void ReadParameters(List<Parameter> parameters)
        {
            // Fails fast on a null or empty list, so no drive request is ever sent with no
            // addresses. When offline, the method returns without touching any DriveValue.
            byte[] array;
            if ((parameters == null) || (parameters.Count == 0))
            {
                throw new ArgumentNullException("parameter", "Parameter is null or empty.");
            }

            if (this.Provider == null)
            {
                throw new InvalidOperationException("The Provider is not set.");
            }

            if (this.IsOnline)
            {
                // Locking on the provider serializes this address-list request and its reply
                // against other users of the same provider instance.
                lock (this.Provider)
                {
                    List<long> addresses = new List<long>();
                    parameters.ForEach(p => addresses.Add(((Address)p.Address).Value));
                    // The reply holds one 16-byte block per requested address, in the same order
                    // as the addresses list.
                    array = this.directProvider.ReadParameters(addresses, 0);
                    if ((array != null) && (array.Length > 0))
                    {
                        // This is a 1-based position of the block for the parameter being decoded.
                        // It advances after each parameter, whether or not decoding it succeeds.
                        int parameterDataIndex = 1;
                        var values = new List<byte>(array);
                        parameters.ForEach(parameter =>
                            {
                                try
                                {
                                    //// The offset contains the first byte belonging to a parameter in a group of 16 bytes.
                                    IEnumerable<byte> byteGroup1 = values.Skip((parameterDataIndex - 1) * CommManagerG.ParameterBlockSize).Take(CommManagerG.ParameterBlockSize).Skip(2).Take(4);
                                    long value = ByteConversionHelper.ByteConverter(byteGroup1.ToArray(), typeof(int));

                                    Address adr = (Address)parameter.Address;
                                    // A parameter whose Minimum is not negative is treated as
                                    // unsigned and is cut to its bit field by BitMask and
                                    // BitShift. A signed parameter keeps the whole 4-byte value
                                    // and is not masked.
                                    bool positiveOnly = parameter.Minimum >= 0;
                                    if (positiveOnly)
                                    {
                                        var unsignedValue = ((ulong)value & (ulong)adr.BitMask) >> adr.BitShift;
                                        parameter.DriveValue = ConvertULongToDouble(unsignedValue, parameter.Precision);
                                    }
                                    else
                                    {
                                        var longValue = (long)value;
                                        parameter.DriveValue = ConvertLongToDouble(longValue, parameter.Precision);
                                    }
                                }
                                catch (Exception e)
                                {
                                    // A failure on one parameter is only traced. The loop goes on
                                    // with the others, and that parameter keeps its earlier
                                    // DriveValue.
                                    Trace.WriteLine(e.Message);
                                }
                                finally
                                {
                                    parameterDataIndex++;
                                }
                            });
                    }
                }
            }
        }
        #endregion

        #region WriteParameter

        /// <summary>
        /// Writes the parameter to cm.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <exception cref="Omron.Common.DataModel.ConnectionErrorException">
        /// The parameter values could not be sent because of a connection error.
        /// </exception>
        public void WriteParameters(List<Parameter> parameters)
        {
            // Addresses and value bytes are built in list order. The provider pairs address k with
            // the k-th 4-byte group of parameterValues.
            if ((parameters == null) || (parameters.Count == 0))
            {
                throw new ArgumentNullException("parameters", "Parameters list is null or empty.");
            }

            if (this.Provider == null)
            {
                throw new InvalidOperationException("The Provider is not set.");
            }

            List<long> parameterAddresses = new List<long>();
            List<byte> parameterValues = new List<byte>();

            parameters.ForEach(x =>
                {
                    parameterAddresses.Add(((Address)x.Address).Value);
                    parameterValues.AddRange(this.GetParameterValueBytes(x));
                });
            try
            {
                this.directProvider.WriteParameters(parameterAddresses, parameterValues.ToArray());
                // DriveValue is synced to CurrentValue only after the write call returns normally.
                parameters.ForEach(par => par.DriveValue = par.CurrentValue);
            }
            catch (AlarmDetectedException e)
            {
                // A drive alarm raised during the write is reported as an event and not rethrown.
                // In that case DriveValue is left unchanged.
                this.RaiseAlarmDetected(e.AlarmType);
            }
            catch (ConnectionErrorException e)
            {
                this.RaiseCommunicationError(e);
                // A connection error is reported and then rethrown, so callers still see the
                // failure.
                throw;
            }
        }
        /// <summary>
        /// Gets the parameter value bytes, based on the parameter data type.
        /// </summary>
        /// <param name="parameter">The parameter.</param>
        /// <returns>
        /// the value bytes.
        /// </returns>
        private byte[] GetParameterValueBytes(Parameter parameter)
        {
            // CurrentValue is scaled by Precision into an integer before it is split into bytes.
            var value = ConvertDoubleToLong(parameter.CurrentValue, parameter.Precision);

            // Every parameter contributes exactly 4 bytes, least significant first. A mask length
            // other than 4 or 8 gives four zero bytes.
            var stream = new byte[4];
            if (parameter.Address.MaskAddress.Length == 4)
            {
                stream = new byte[4];
                // With a 4-character mask only the low 16 bits are sent. For example, 0x1234
                // becomes {0x34, 0x12, 0, 0}.
                stream[0] = (byte)(0x00000000FF & value);
                stream[1] = (byte)((0x000000FF00 & value) >> 8);
                stream[2] = 0;
                stream[3] = 0;
            }
            else if (parameter.Address.MaskAddress.Length == 8)
            {
                stream = new byte[4];
                // With an 8-character mask all 32 bits are sent little-endian. For example,
                // 0x12345678 becomes {0x78, 0x56, 0x34, 0x12}.
                stream[0] = (byte)(0x00000000FF & value);
                stream[1] = (byte)((0x000000FF00 & value) >> 8);
                stream[2] = (byte)((0x0000FF0000 & value) >> 16);
                stream[3] = (byte)((0xFF000000 & value) >> 24);
            }

            return stream;
        }
        #endregion

       
    }
}
