/*
 * Extends the base device initialization with one more step. After the inherited properties are
 * set, it reads one parameter at a fixed address, takes the first four bytes of the reply as an
 * integer and stores it as the ProductCode string. A CommProviderException from that read is
 * logged and rethrown, so initialization fails instead of going on without a product code.
 */
using System;
using System.Globalization;
using Omron.Common.DataModel;
namespace Omron.Drives.Comm.TJ2
{
    /// <summary>
    /// TJ2 implementation of RawFinsCommProvider.
    /// </summary>
    public class TJ2GXRawFinsCommProvider : TJ2RawFinsCommProvider
    {
        #region local variables
        private long productCodeAddress = 0x10180200;
        #endregion
        #region constructors

        /// <summary>
        /// Constructs a TJ2GXRawFinsCommProvider object with the specified ICADeviceConnection.
        /// </summary>
        public TJ2GXRawFinsCommProvider(ICADeviceConnection conn)
            : base (conn)
        {
        }
        #endregion

        #region communication
        /// <summary>
        /// Initialize device specific properties
        /// </summary>
        protected override void InitializeDeviceProperties()
        {
            base.InitializeDeviceProperties();
            GetProductCode();
        }

        private void GetProductCode()
        {
            try
            {
                byte[] response = ReadParameter((long)productCodeAddress, 1);
                // BitConverter uses the host's byte order. A reply shorter than four bytes throws
                // an ArgumentException here, which the catch below does not handle.
                Int32 productCode = BitConverter.ToInt32(response, 0);

                this.ProductCode = productCode.ToString(CultureInfo.InvariantCulture);
            }
            catch (CommProviderException ex)
            {
                this.Logger.LogError("TJ2GXRawFinsCommProvider", String.Format(CultureInfo.InvariantCulture, "Error in getting product code: {0}", ex.Message));
                throw (ex);
            }
        }
        #endregion
    }
}
