using Omron.Common.DataModel;
using Omron.Drives.Comm.BaseCommProviders;
using Omron.Drives.Comm.Direct;
using Omron.Drives.Comm.Nex;
using Omron.Drives.Comm.TJ1;
using Omron.Drives.Comm.TJ2;

namespace Omron.Drives.Comm
{
	/// <summary>
	/// Creates the comm provider written for the protocol of a connection.
	/// </summary>
	public class CommProviderFactory
	{
		/// <summary>
		/// Singleton instance
		/// </summary>
		public static CommProviderFactory Instance
		{
			get { return instance; }
		}

		/// <summary>
		/// Creates the comm provider for the connection's protocol. Does not open it.
		/// </summary>
		/// <param name="connection">Communication settings.</param>
		/// <param name="logger">Logger where to log communication.</param>
		/// <returns>The provider, or null when no provider is written for the protocol.</returns>
		public ICommProvider Create(ICADeviceConnection connection, ICALogger logger)
		{
			BaseCommProvider provider = null;
			switch (connection.Type)
			{
				// EtherCAT drives behind the motion controller, FINS over UDP (the alarm manager of
				// EtherCat_Tcp_MPI is the TJ2 one, and so is the encoder strategy of EtherCat).
				case ProtocolType.EtherCat_Tcp_MPI:
				case ProtocolType.EtherCat:
				case ProtocolType.ServoNC81:
				case ProtocolType.InverterNC81:
					provider = new TJ2SocketCommProvider(connection);
					break;
				case ProtocolType.ServoMCXECT:
				case ProtocolType.InverterMCXECT:
					provider = new TJ2RawFinsCommProvider(connection);
					break;
				case ProtocolType.InputOutputMCXECT:
					provider = new TJ2GXRawFinsCommProvider(connection);
					break;
				case ProtocolType.SPI:
				case ProtocolType.Servo_FINS_SPI:
					provider = new TJ2SPIRawFinsCommProvider(connection);
					break;

				// MLII drives behind the motion controller.
				case ProtocolType.Umac_Tcp_MPI:
				case ProtocolType.Servo_Ethernet_MPI:
				case ProtocolType.MLII_TCPDrive:
					provider = new TJ1SocketCommProvider(connection);
					break;
				case ProtocolType.ServoTJ:
					provider = new TJ1CXServerCommProvider(connection);
					break;
				case ProtocolType.InverterTJ:
				case ProtocolType.Umac_Inverter_Tcp_MPI:
					provider = new TJ1MX2CXServerCommProvider(connection);
					break;
				case ProtocolType.InputOutputTJ:
					provider = new TJ1IORawFinsCommProvider(connection);
					break;
				case ProtocolType.EtherNetIP:
					provider = new TJ1RawFinsCommProvider(connection);
					break;
				case ProtocolType.HCommands:
					provider = new TJ1HRawFinsCommProvider(connection);
					break;

				// Drives behind the NEX web service.
				case ProtocolType.NEX:
					provider = new NexCommProvider(connection);
					break;
				case ProtocolType.G5Nex:
				case ProtocolType.EtherCat_Tcp_Singlecast:
					provider = new NexG5LCommProvider(connection);
					break;

				// Drives on a direct (USB) link.
				case ProtocolType.GMonitor:
				case ProtocolType.GDirect:
				case ProtocolType.GCommandsUsb:
					provider = new GCommProvider(connection);
					break;
				case ProtocolType.EtherCat_G5ControlDevice_Direct:
					provider = new GCommG5LProvider(connection);
					break;
				case ProtocolType.USB:
				case ProtocolType.ModbusUsb:
				case ProtocolType.UsbAdvModbus:
					provider = new ModbusUsbCommProvider(connection);
					break;
			}

			if (provider != null)
			{
				provider.Logger = logger;
			}

			return provider;
		}

		/// <summary>
		/// Sits after Instance, but is a static field initialiser, so it runs before any static
		/// member is used.
		/// </summary>
		private static CommProviderFactory instance = new CommProviderFactory();

		private CommProviderFactory()
		{
		}
	}
}
