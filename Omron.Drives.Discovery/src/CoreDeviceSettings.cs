namespace Omron.Drives.Discovery
{
   using System.Linq;

   /// <summary>
   /// Defines if the set of settings extracted from the device can be stored.
   /// </summary>
   public class CoreDeviceSettings : ICoreDeviceSettings
   {
      /// <summary>
      /// Initializes a new instance of the CoreDeviceSettings class.
      /// </summary>
      /// <param name="seriesName">Name of the device series.</param>
      /// <param name="typeOption">Name of the device type option and their specifications.</param>
      /// <param name="voltage">Voltage of the device.</param>
      /// <param name="capacity">Capacity of the motor.</param>
      /// <param name="specifications">Specifications in the open and closed loop.</param>
      /// <param name="specialspecifications">Special motor capacity and motor voltages.</param>
      /// <param name="firmwareNumber">In bit mask format: FFFE where F is the special firmware number and E the encrypted firmware.</param>
      public CoreDeviceSettings(string seriesName, string typeOption, string voltage, int capacity, string specifications, string specialspecifications, int firmwareNumber)
      {
         // Values are stored as given; ExactModelMatchingFilter reads TypeOption and Voltage
         // lengths, so null for either makes a search throw.
         this.SeriesName = seriesName;
         this.TypeOption = typeOption;
         this.Voltage = voltage;
         this.MotorCapacity = capacity;
         this.Specifications = specifications;
         this.SpecialSpecifications = specialspecifications;
         // The firmware number is compared directly with catalogue firmware numbers when scoring
         // compatibility.
         this.FirmwareNumber = firmwareNumber;
      }

      #region Properties

      /// <summary>
      /// Gets or sets the name of the device series.
      /// </summary>
      public string SeriesName { get; private set; }

      /// <summary>
      /// Gets or sets the name of the device type option and their specifications.
      /// </summary>
      public string TypeOption { get; private set; }

      /// <summary>
      /// Gets or sets the voltage of the device.
      /// </summary>
      public string Voltage { get; private set; }

      /// <summary>
      /// Gets or sets the capacity of the motor.
      /// </summary>
      public int MotorCapacity { get; private set; }

      /// <summary>
      /// Gets or sets the specifications in the open and closed loop.
      /// </summary>
      public string Specifications { get; private set; }

      /// <summary>
      /// Gets or sets the special motor capacity and motor voltages.
      /// </summary>
      public string SpecialSpecifications { get; private set; }

      /// <summary>
      /// Gets or sets the firmware number in bit mask format: FFFE where F is the special firmware number and E the encrypted firmware.
      /// </summary>
      public int FirmwareNumber { get; private set; }
      #endregion
   }
}
