using System.Collections.Generic;
using Omron.Common.DataModel;

namespace Omron.Drives
{
	/// <summary>
	/// Interface to be implemented by all the Communication providers. Along with <see cref="IFunctionCommunicationManager"/>
    /// these interfaces allows the IDevice to use functionality directly 
	/// provided by the hardware.
	/// </summary>
	public interface ICommProvider : System.IDisposable
	{
		/// <summary>
		/// Gets the downloading options available.
		/// </summary>
		Dictionary<CommProviderOptions, object> Options { get;}

		/// <summary>
		/// Gets or sets the Logger to be used by the CommProvider.
		/// </summary>
		ICALogger Logger { get; set; }

		/// <summary>
		/// Gets or sets the connected Vendor Model.
		/// </summary>
		string VendorModel { get; set; }

		/// <summary>
		/// Gets or sets the connected Vendor Firmware.
		/// </summary>
		string VendorFirmware { get; set; }

		/// <summary>
		/// Gets the Motor Name code of the connected device.
		/// </summary>
		string MotorName { get; }

		/// <summary>
		/// Gets or sets the ProductId connected to the CommProvider.
		/// </summary>
		string ProductCode { get; set; }

		/// <summary>
		/// Gets the Motor Number code of the connected device.
		/// </summary>
		string MotorNumber { get; }

		/// <summary>
		/// Gets or sets the state of the connected device.
		/// </summary>
		DeviceStateType DeviceState { get; set;  }

		/// <summary>
		/// Opens the communications.
		/// </summary>
		bool Open();

		/// <summary>
		/// Closes the communications.
		/// </summary>
		void Close();

		/// <summary>
		/// Reads the parameter values using absolute memory addresses.
		/// </summary>
		/// <param name="address">The address where data should be read.</param>
		/// <param name="count">The number of bytes to be read.</param>
		/// <returns>Array containing the data requested from the drive.</returns>
		byte[] ReadParameter(long address, int count);

		/// <summary>
		/// Writes the specified bytes into the assigned addresses.
		/// </summary>
		/// <param name="address">The address where data should be written.</param>
		/// <param name="values">List of values to be written in the memory addresses provided.</param>
		void WriteParameter(long address, byte[] values);

		/// <summary>
		/// Monitors the parameters memory addresses provided and retrieve its values.
		/// </summary>
		/// <param name="addresses">Address to monitor, no justification needed.</param>
		/// <returns>Array with the values of each address provided.</returns>
		long[] MonitorParameters(byte[] addresses);

		/// <summary>
		/// Sends the commmand requested by the application. 
		/// </summary>
		/// <param name="command">Command to be sent.</param>
		/// <param name="args">Arguments required by the command.</param>
		/// <returns>If command recognized and with output, returns array of bytes with the output. <br />Returns empty array if otherwise.<br />Throws exception in case of error.</returns>
		byte[] SendCommmand(CommProviderCommand command, byte[] args);

		/// <summary>
		/// Any commands sent here will return true if the current communications support them.
		/// </summary>
		/// <param name="command">Command parameter to be passed to Send. </param>
		/// <returns>True if the CommProvider handles the command. False otherwise</returns>
		bool SupportCommand(CommProviderCommand command);

		/// <summary>
		/// Validates loopback connection was successful.
		/// </summary>
		/// <returns>True if the loopback connection is working.</returns>
		bool Loopback();

		/// <summary>
		/// Commits the pending commands to the device.
		/// </summary>
		void Commit();
	}
}
