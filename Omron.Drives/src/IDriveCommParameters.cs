namespace Omron.Drives
{
    /// <summary>
    /// This interface helps dealing with the VendorModel of the Drive and extract its meaning.
    /// </summary>
    public interface IDriveCommParameters
    {
        /// <summary>
        /// Fields decoded from the drive's VendorModel; the two display values are read-only.
        /// </summary>
        string SeriesName { get; set; }
        int VoltageCode { get; set; }
        int VoltageDisplay { get; }
        int MotorDisplay { get; }
        int MotorCode { get; set; }
        string TypeOption { get; set; }
        string Specifications { get; set; }
        string SpecialSpecifications { get; set; }
    }
}
