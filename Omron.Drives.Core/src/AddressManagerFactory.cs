using System;
using Omron.Common.DataModel;

namespace Omron.Drives.Core
{
	/// <summary>
	/// This class manages the instances of AddressManager, creating the proper one for the protocol.
	/// </summary>
	internal class AddressManagerFactory
	{
        /// <summary>
        /// The result is stored in a field of the shared singleton, so calls to Create from more
        /// than one thread can overwrite each other's result.
        /// </summary>
        private ICoreAddressManager manager;

		/// <summary>
		/// Singleton instance
		/// </summary>
		public static AddressManagerFactory Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Creates an adress manager instance based in the specified protocol.
		/// </summary>
		/// <param name="protocol">The protocol used to select the addresso manager.</param>
        /// <param name="hexAddress">The hexadecimal address value.</param>
        /// <param name="deviceNetAddress">The hexadecimal address value for FINSNet.</param>
        /// <param name="mask">The hexadecimal mask</param>
        /// <param name="specs">Function specification identified which mode the function is in.</param>
		/// <returns>The address manager instance.</returns>
		public ICoreAddressManager Create(ProtocolType protocol, string hexAddress, string deviceNetAddress, string mask, string specs)
		{
            if (hexAddress == null)
            {
                throw new ArgumentNullException("hexAddress", "hexAddress cannot be null.");
            }

            if (deviceNetAddress == null)
            {
                throw new ArgumentNullException("deviceNetAddress", "deviceNetAddress cannot be null.");
            }

            if (mask == null)
            {
                throw new ArgumentNullException("mask", "mask cannot be null.");
            }
            switch (protocol)
            {
                case ProtocolType.FINS_Network:
                    {
                        // If protocol if FINS ethernet, the deviceNetAddress is using for access DeviceNet device.
                        // That is, it is necessary to set the Ethernet/IP address. 
                        // On the other hands, the mask is unnecessary to set.
                        manager = new GenericAddressManager(hexAddress, deviceNetAddress, mask);
                        break;
                    }
                case ProtocolType.EtherCat_G5_Direct:
                case ProtocolType.EtherCat_Tcp_G5_Direct:
                case ProtocolType.EtherCat_Tcp_MPI:
                case ProtocolType.EtherCat_Network:
                case ProtocolType.EtherCat_CIP_Support_Serial:
                    {
                        // ETG would like to support ADO access of ESA information at EtherCAT Network 
                        // and G5 direct to create common specifications for software and device.
                        manager = new EthercatAddressManager(hexAddress, deviceNetAddress, mask);
                        break;
                    }
                case ProtocolType.EtherCat_G5ControlDevice_Direct:
                    {
                        // This protocol passes hexAddress in the deviceNetAddress slot, and
                        // deviceNetAddress is not used.
                        manager = new GenericAddressManager(hexAddress, hexAddress, mask);
                        break;
                    }
                default:
                    {
                        // Convert hex string param address to EtherCAT ADO address.
                        if ((specs.Equals("ECT")) ||
                            (specs.Equals("ECT-L")) ||
                            (specs.Equals("ECT-SK")))
                        {
                            //If ECT equip, ESA is processed as USER parameter.
                            manager = new EthercatAddressManager(hexAddress, deviceNetAddress, mask);
                        }
                        else
                        {
                            manager = new GenericAddressManager(hexAddress, hexAddress, mask);
                        }
                        break;
                    }
            }
			return manager;
		}

        /// <summary>
        /// Sits after Instance, but is a static field initialiser, so it runs before any static
        /// member is used.
        /// </summary>
        private static AddressManagerFactory instance = new AddressManagerFactory();

        private AddressManagerFactory()
        {
        }

    }
}
