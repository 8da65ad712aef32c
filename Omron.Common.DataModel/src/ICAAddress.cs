namespace Omron.Common.DataModel
{
	/// <summary>
	/// Where a parameter lives on the device.
	/// </summary>
	public interface ICAAddress
	{
		/// <summary>
		/// True when the mask selects single bits.
		/// </summary>
		bool IsDigital { get; }

		string HexAddress { get; }

		string DeviceAddress { get; }

		string MaskAddress { get; }
	}
}
