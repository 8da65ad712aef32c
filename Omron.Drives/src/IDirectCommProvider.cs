using System.Collections.Generic;

namespace Omron.Drives
{
	/// <summary>
	/// Interface for the Direct Communication Providers.
	/// </summary>
	public interface IDirectCommProvider : ICommProvider, System.IDisposable
	{
		/// <summary>
		/// Reads the parameter values using absolute memory addresses.
		/// </summary>
		/// <param name="addresses">List os the addresses where data should be read.</param>
		/// <param name="count">The number of bytes to read.</param>
		/// <returns>Array containing the data requested from the drive.</returns>
		byte[] ReadParameters(List<long> addresses, int count);

		/// <summary>
		/// Writes the specified bytes into the assigned addresses.
		/// </summary>
		/// <param name="addresses">List os the addresses where data should be written.</param>
		/// <param name="values">List of values to be written in the memory addresses provided.</param>
		void WriteParameters(List<long> addresses, byte[] values);
	}
}
