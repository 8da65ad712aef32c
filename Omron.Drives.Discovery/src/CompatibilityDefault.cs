namespace Omron.Drives.Discovery
{
   using System;
   using System.Collections.Generic;
   using System.Data;
   using System.Globalization;
   using System.Linq;
   using System.Text.RegularExpressions;
   using Omron.Common.DataModel;

   /// <summary>
   /// Class representing the common behavior for devices' compatibility.
   /// </summary>
   internal class CompatibilityDefault : IDeviceCompatibilityStrategy
   {
      /// <summary>
      /// 192 and 64 share bit 0x40, so any compatible match has that bit set and an exact match
      /// scores higher than a merely older catalogue firmware.
      /// </summary>
      protected const int FullCompatibility = 0xC0; // 192
      protected const int CompatibilityValue = 0x40; // 64
      protected const int NoCompatibility = 0;
      private CompatibilityDetail compatibility;

      /// <summary>
      /// Initializes a new instance of the CompatibilityDefault class.
      /// </summary>
      /// <param name="detail">Type that defines how to select the compatible device.</param>
      public CompatibilityDefault(CompatibilityDetail detail)
      {
         this.compatibility = detail;
      }

      #region Properties
      /// <summary>
      /// Gets or sets the compatibility detail level.
      /// </summary>
      public CompatibilityDetail Compatibility
      {
         get { return this.compatibility; }
         set { this.compatibility = value; }
      }
      #endregion

      #region Implementation / Methods

      public virtual string ApplyDeviceModelChanges(string currentVendorName, string currentVendorFirmware)
      {
         return currentVendorName;
      }

      /// <summary>
      /// Gets the device reference based on the device model.
      /// </summary>
      /// <param name="currentDevice">Device that is going to behave the search.</param>
      /// <param name="productCode">Code of the model to substitute the device model name based on firmware number or similar.</param>
      /// <param name="currentVendorName">Current Vendor Model Name</param>
      /// <returns>The vendor model reference that should be used to select the proper eds settings for the device.</returns>
      public virtual string GetDeviceModelByProductCode(ICABaseDevice currentDevice, string productCode, string currentVendorName)
      {
         return currentVendorName;
      }

      /// <summary>
      /// Gets the device settings based on the settings paramenters.
      /// </summary>
      /// <param name="coreDevSettings">Core device settings, containing model series, voltage, capacity and firmware.</param>
      /// <param name="identificatorSetup"> Protocol, application and zone of the device.</param>
      /// <returns>The settings that match the module. It should be only one, but is the developer responsability to assure the uniquity.</returns>
      public virtual ICompleteDeviceDetails GetDeviceSettings(ICoreDeviceSettings coreDevSettings, MISetupStruct identificatorSetup)
      {
         if (coreDevSettings == null)
         {
            return null;
         }

         if (DriveConstants.DevicesInfoDataSet == null)
         {
            //...The device info dataset could not be loaded
            return null;
         }

         List<ICompleteDeviceDetails> internalCompleteDeviceDetailsList = new List<ICompleteDeviceDetails>();

         // Getting the appropiate devices from database catalogue
         DataView internalCompleteDevices = DriveConstants.DevicesInfoDataSet.Tables["CompleteDevices"].DefaultView;

         // Set the order for the firmware number, the comparison is correct because it is a fixed-len string of integers
         string orderByFilter = "FirmwareNumber DESC, TypeOption DESC, Voltage DESC, MotorCapacity DESC, Specifications DESC, SpecialSpecifications DESC";

         string rowFilter = string.Empty;
         switch (this.compatibility)
         {
            case CompatibilityDetail.ModelSearch:
               rowFilter += this.ExactModelMatchingFilter(coreDevSettings);
               break;
            default:
               rowFilter += this.ExactModelMatchingFilter(coreDevSettings);
               // A protocol value of 0 means no protocol filter is added, so rows for every CodeID
               // stay in the view.
               if (Convert.ToInt32(identificatorSetup.Protocol) != 0)
               {
                  rowFilter += " AND " + string.Format(CultureInfo.InvariantCulture, "CodeID = {0}", (int)identificatorSetup.Protocol);
               }

               break;
         }

         // The filter and sort are set on the table's shared DefaultView, so each search replaces
         // whatever view state a previous search left behind.
         internalCompleteDevices.RowFilter = rowFilter;
         internalCompleteDevices.Sort = orderByFilter;

         foreach (DataRowView row in internalCompleteDevices)
         {
            // Check if the Ctl is compatible
            DataRow dr = row.Row;
            int moduleApplicationMask = Convert.ToInt32(dr["ApplicationMask"]);
            int moduleZoneMask = Convert.ToInt32(dr["ZoneMask"]);
            // Application and zone ids are 1-based bit positions: id 3 gives mask 4 (binary 100).
            // An id of 0 gives 2^-1, which Convert rounds to 0, so that row never matches.
            int dbCompletedeviceDriveMask = Convert.ToInt32(Math.Pow(2, identificatorSetup.Application.Id - 1));
            int dbCompletedeviceNetworkMask = Convert.ToInt32(Math.Pow(2, identificatorSetup.Zone.Id - 1));

            bool applicationCompatible = (((dbCompletedeviceDriveMask & moduleApplicationMask) != 0) == true);
            bool zoneCompatible = (((dbCompletedeviceNetworkMask & moduleZoneMask) != 0) == true);

            if (applicationCompatible && zoneCompatible)
            {
               // A compatible device has been found
               CompleteDeviceDetails cdd = new CompleteDeviceDetails(row.Row);
               // Only the firmware number is copied across; case number and version do not affect
               // the score.
               CompleteFirmware cf = new CompleteFirmware();
               cf.FirmwareNumber = coreDevSettings.FirmwareNumber;
               cdd.QuantifiedCompatibility = this.FirmwareCompatibilityQuantifier(cf, cdd);
               internalCompleteDeviceDetailsList.Add(cdd);
            } //else Look for the next
         }

         return this.GetDeviceDetailsFromCompatibleDeviceList(internalCompleteDeviceDetailsList);
      }

      /// <summary>
      /// Gets the device settings based on the device value.
      /// </summary>
      /// <param name="devModelString">String containing the device series name.</param>
      /// <param name="devFirmware">Firmware of the device.</param>
      /// <param name="identificatorSetup"> Protocol, application and zone of the device.</param>
      /// <returns>
      /// The settings that match the module. It should be only one, but is the developer responsibility to assure the uniqueness.
      /// </returns>
      public virtual ICompleteDeviceDetails GetDeviceSettings(string devModelString, CompleteFirmware devFirmware, MISetupStruct identificatorSetup)
      {
         List<ICompleteDeviceDetails> notExactModelMatchDetailsList = null;
         List<ICompleteDeviceDetails> internalCompleteDeviceDetailsList = this.GetDevicesSettings(devModelString, ref devFirmware, ref identificatorSetup, ref notExactModelMatchDetailsList);

         if (internalCompleteDeviceDetailsList.Count == 0)
         {
            // Near-name matches are used only when no exact name match was found, so an exact
            // match always wins even with a lower firmware score.
            internalCompleteDeviceDetailsList.AddRange(notExactModelMatchDetailsList);
         }

         return this.GetDeviceDetailsFromCompatibleDeviceList(internalCompleteDeviceDetailsList);
      }

      /// <summary>
      /// Gets the device model name based on the device value.
      /// </summary>
      /// <param name="devModelString">String containing the device series name.</param>
      /// <param name="identificatorSetup">Protocol, application and zone of the device.</param>
      /// <returns>
      /// Settings that match the module. It should be only one, but is the developer responsibility to assure the uniqueness.
      /// </returns>
      public virtual string GetDeviceModelName(string devModelString, MISetupStruct identificatorSetup)
      {
         string devModelName = string.Empty;
         // A default firmware of 0 scores every catalogue entry with a positive firmware as
         // incompatible, so in ranked mode this may return null; model search mode takes the first
         // row regardless of score.
         ICompleteDeviceDetails compatibleModel = this.GetDeviceSettings(devModelString, new CompleteFirmware(), identificatorSetup);

         if (compatibleModel != null)
         {
            devModelName = compatibleModel.Devices_ModelName;
         }

         return devModelName;
      }

      /// <summary>
      /// Gets the name of the device model.
      /// </summary>
      /// <param name="devModelString">String containing the device series name.</param>
      /// <param name="identificatorSetup">The protocol, application and zone.</param>
      /// <param name="settingsStrategy">Settings given by the device.</param>
      /// <returns>
      /// The settings that match the module. It should be only one, but is the developer responsibility to assure the unicity.
      /// </returns>
      public virtual string GetDeviceModelName(string devModelString, MISetupStruct identificatorSetup, ISettingsProvider settingsStrategy)
      {
         string devModelName = string.Empty;
         // An empty firmware string is passed because only the model is needed for a model search.
         ICoreDeviceSettings coreSettings = settingsStrategy.GetSettings(devModelString, string.Empty, identificatorSetup.FirmwareFormat, CompatibilityDetail.ModelSearch);
         ICompleteDeviceDetails compatibleModel = this.GetDeviceSettings(coreSettings, identificatorSetup);

         if (compatibleModel != null)
         {
            devModelName = compatibleModel.Devices_ModelName;
         }

         return devModelName;
      }

      /// <summary>
      /// Gets a value indicating whether the devices selected is compatible in respect on which levels (firmware).
      /// </summary>
      /// <param name="currentDevice">Vendor device object for the current device.</param>
      /// <param name="connectedDevice">Device that has been extracted from the physical device and matches the table's data.</param>
      /// <returns>Compatibility detail.</returns>
      public virtual FirmwareCompatibility CheckFirmwareComaptibility(ICABaseDevice currentDevice, ICompleteDeviceDetails connectedDevice)
      {
         FirmwareCompatibility firmwareCompatibility = FirmwareCompatibility.None;

         CompleteFirmware devSettings = new CompleteFirmware(currentDevice.Connection.Firmware);
         int attributeCompatibility = this.FirmwareCompatibilityQuantifier((long)connectedDevice.DeviceVariations_FirmwareNumber, (long)devSettings.FirmwareNumber);

         // Scores other than 0, 64 and 192 leave the result as None.
         switch (attributeCompatibility)
         {
            case CompatibilityValue:
               firmwareCompatibility = FirmwareCompatibility.Compatibles;
               break;
            case NoCompatibility:
               firmwareCompatibility = FirmwareCompatibility.NoCompatibles;
               break;
            case FullCompatibility:
               firmwareCompatibility = FirmwareCompatibility.SameFirmware;
               break;
            default:
               break;
         }

         return firmwareCompatibility;
      }
      #endregion

      /// <summary>
      /// Gets the device settings based on the device value.
      /// </summary>
      /// <param name="devModelString">String containing the device series name.</param>
      /// <param name="devFirmware">Firmware of the device.</param>
      /// <param name="identificatorSetup">Protocol, application and zone of the device.</param>
      /// <param name="notExactModelMatchDetailsList">Set of devices with compatible firmware but not with exact model match.</param>
      /// <returns>The settings that match the module. It should be only one, but is the developer responsability to assure the uniqueness.</returns>
      /// <exception cref="T:System.ArgumentNullException">The returned device model string cannot be null.</exception>
      internal List<ICompleteDeviceDetails> GetDevicesSettings(string devModelString, ref CompleteFirmware devFirmware, ref MISetupStruct identificatorSetup, ref List<ICompleteDeviceDetails> notExactModelMatchDetailsList)
      {
         if (string.IsNullOrEmpty(devModelString))
         {
            throw new ArgumentNullException("devModelString", "The returned device model string cannot be null or empty");
         }

         List<ICompleteDeviceDetails> completeDeviceDetailsList = new List<ICompleteDeviceDetails>();
         notExactModelMatchDetailsList = new List<ICompleteDeviceDetails>();

         if (DriveConstants.DevicesInfoDataSet == null)
         {
            //...The device info dataset could not be loaded
            return completeDeviceDetailsList;
         }

         // Getting the appropiate devices from database catalogue
         DataView currentCompleteDevices = DriveConstants.DevicesInfoDataSet.Tables["CompleteDevices"].DefaultView;
         // Under model search the filter is empty, so every catalogue row is tested for
         // application and zone compatibility.
         string rowFilter = this.GetFilterFromConnection(identificatorSetup);

         currentCompleteDevices.RowFilter = rowFilter.Trim();

         // Derived classes may adjust the view here, after the protocol filter and before rows are
         // read.
         this.OnPreDeviceSettingsFiltering(currentCompleteDevices, identificatorSetup.Protocol);

         foreach (DataRowView row in currentCompleteDevices)
         {
            // Check if the Ctl is compatible

            DataRow dr = row.Row;

            bool isCompatible = (((Convert.ToInt32(Math.Pow(2, identificatorSetup.Application.Id - 1)) & Convert.ToInt32(dr["ApplicationMask"])) != 0) == true);
            isCompatible &= (((Convert.ToInt32(Math.Pow(2, identificatorSetup.Zone.Id - 1)) & Convert.ToInt32(dr["ZoneMask"])) != 0) == true);

            if (isCompatible)
            {
               // A compatible device has been found
               this.ApplyCompatibility(devModelString, devFirmware, completeDeviceDetailsList, notExactModelMatchDetailsList, row);
            } // else Look for the next
         }

         return completeDeviceDetailsList;
      }

      /// <summary>
      /// Gets the unique model which is compatible and it is the first compatible in the list with less compatibility.
      /// </summary>
      /// <param name="completeDeviceDetailsList">List of compatible items.</param>
      /// <returns>Return the first compaitble item found on the database.</returns>
      protected static ICompleteDeviceDetails GetCompleteDeviceDetailsFromList(List<ICompleteDeviceDetails> completeDeviceDetailsList)
      {
         // Max throws on an empty list; callers must ensure at least one entry, as
         // GetDeviceDetailsFromCompatibleDeviceList does.
         int linqmaxscore = completeDeviceDetailsList.Select(currentDevice => currentDevice.QuantifiedCompatibility).Max();

         // A best score of 0 means no candidate has compatible firmware, so nothing is returned
         // rather than an incompatible device.
         if (linqmaxscore == 0)
         {
            return null;
         }

         // Among equally scored devices the highest firmware, then voltage, then motor capacity
         // wins; for example scores 64 with firmware 0x0110 and 0x0120 pick 0x0120.
         var dev = from currentDevice in completeDeviceDetailsList
                   where currentDevice.QuantifiedCompatibility == linqmaxscore
                   orderby currentDevice.DeviceVariations_FirmwareNumber descending,
                   currentDevice.Devices_Voltage descending,
                   currentDevice.Devices_MotorCapacity descending
                   select currentDevice;

         var completeDeviceDetailsQuantifiedList = new List<ICompleteDeviceDetails>(dev);

         return completeDeviceDetailsQuantifiedList.ElementAt(0);
      }

      /// <summary>
      /// Quantify the device from a list of values into a defined range of values.
      /// </summary>
      /// <param name="devModelString">String containing the device series name.</param>
      /// <param name="devFirmware">Device firmware.</param>
      /// <param name="completeDeviceDetailsList">List of compatible devices.</param>
      /// <param name="notExactModelMatchDetailsList">List of devices with compatible firmware but no exact model match.</param>
      /// <param name="row">Row with the item info.</param>
      protected virtual void ApplyCompatibility(string devModelString, CompleteFirmware devFirmware, List<ICompleteDeviceDetails> completeDeviceDetailsList, List<ICompleteDeviceDetails> notExactModelMatchDetailsList, DataRowView row)
      {
         // Removing the maintained name for the device
         string regularExpression = @"\b" + row["DeviceCommsName"].ToString().Replace("-", string.Empty) + @"\b";


         // Removing the maintained name for the device
         string regularExpression2 = @"\b" + devModelString.Replace("-", string.Empty) + @"\b";
         // Dashes are removed on both sides so "JEPMC-W2" and "JEPMCW2" compare equal. The
         // catalogue name is used as a regex pattern without escaping, so regex characters in it
         // act as pattern syntax.
         string regularExpressionAux = string.Format(CultureInfo.InvariantCulture, "({0})", row["DeviceCommsName"].ToString().Replace("-", string.Empty));

         /* First search, matches exact model name by checking in the devcice model string.
          * Second search, matches exact model name by checking the exact model name in the fw table. Also, sets the exact 
          * model name as compatible model name.
          */
         if (Regex.Match(devModelString.Replace("-", string.Empty), regularExpression, RegexOptions.CultureInvariant).Success ||
                     Regex.Match(row["DeviceCommsName"].ToString().Replace("-", string.Empty), regularExpression2, RegexOptions.CultureInvariant).Success)
         {
            ICompleteDeviceDetails completeDeviceDetails = new CompleteDeviceDetails(row.Row);
            // The exact match is kept for ranking even if its firmware score is 0;
            // GetCompleteDeviceDetailsFromList later discards a list whose best score is 0.
            completeDeviceDetails.QuantifiedCompatibility = this.FirmwareCompatibilityQuantifier(devFirmware, completeDeviceDetails);
            completeDeviceDetailsList.Add(completeDeviceDetails);
         }
         /*
         * Third search, matches model name when names are close (missing FW, secure ect)
         * It does not set the compatible model name as devce, for instance: If searching a JEPMC-W2
         * more close model found in catalogue is JEPMC-W2** so only this model will be returned.
         */
         else if (Regex.Match(devModelString.Replace("-", string.Empty), regularExpressionAux, RegexOptions.CultureInvariant).Success)
         {
            ICompleteDeviceDetails completeDeviceDetails = new CompleteDeviceDetails(row.Row);
            completeDeviceDetails.QuantifiedCompatibility = this.FirmwareCompatibilityQuantifier(devFirmware, completeDeviceDetails);
            notExactModelMatchDetailsList.Add(completeDeviceDetails);
         }
      }

      /// <summary>
      /// Quantify the device from a list of values into a defined range of values.
      /// </summary>
      /// <param name="devFirmware">Firmware of the Device.</param>
      /// <param name="compatibleitem">Information of the suitable device.</param>
      /// <returns>
      /// Complatibility degree between 0 (no compatibility), 64 (proper compatibility) and 192 (highest degree of compatibility).
      /// </returns>
      protected virtual int FirmwareCompatibilityQuantifier(CompleteFirmware devFirmware, ICompleteDeviceDetails compatibleitem)
      {
         return this.FirmwareCompatibilityQuantifier((long)devFirmware.FirmwareNumber, (long)compatibleitem.DeviceVariations_FirmwareNumber);
      }

      /// <summary>
      /// Gets the model from the device compatibilities.
      /// </summary>
      /// <param name="completeDeviceDetailsList">List of compatible devices according a given criteria.</param>
      /// <returns>Complete details from a compatible item in the list.</returns>
      protected virtual ICompleteDeviceDetails GetDeviceDetailsFromCompatibleDeviceList(List<ICompleteDeviceDetails> completeDeviceDetailsList)
      {
         if (completeDeviceDetailsList.Count == 0)
         {
            return null;
         }

         switch (this.compatibility)
         {
            case CompatibilityDetail.ModelSearch:
               // Model search takes the first row in view order and ignores firmware scores
               // entirely.
               return completeDeviceDetailsList.ElementAt(0);
            default:
               return CompatibilityDefault.GetCompleteDeviceDetailsFromList(completeDeviceDetailsList);
         }
      }

      /// <summary>
      /// Allows to modify the data view prior to filtering.
      /// </summary>
      /// <param name="currentCompleteDevices">DataView containing the current devices.</param>
      /// <param name="protocol">Protocol used for that device.</param>
      protected virtual void OnPreDeviceSettingsFiltering(DataView currentCompleteDevices, ProtocolType protocol)
      {
      }

      /// <summary>
      /// Gets the exact model matching filter.
      /// </summary>
      /// <param name="coreDevSettings">Devices core settings.</param>
      /// <returns>Filter for devices that need an exact model match.</returns>
      protected virtual string ExactModelMatchingFilter(ICoreDeviceSettings coreDevSettings)
      {
         string modelMatchFilter = string.Format(CultureInfo.InvariantCulture, "FamilyCode = '{0}'", EscapeFilterValue(coreDevSettings.SeriesName));
         // Empty type option or voltage and a zero motor capacity are treated as unknown and left
         // out, widening the match rather than requiring empty values.
         if (coreDevSettings.TypeOption.Length > 0)
         {
            modelMatchFilter += string.Format(CultureInfo.InvariantCulture, " AND TypeOption = '{0}'", EscapeFilterValue(coreDevSettings.TypeOption));
         }

         if (coreDevSettings.Voltage.Length > 0)
         {
            modelMatchFilter += string.Format(CultureInfo.InvariantCulture, " AND Voltage = '{0}'", EscapeFilterValue(coreDevSettings.Voltage));
         }

         if (coreDevSettings.MotorCapacity != 0)
         {
            modelMatchFilter += string.Format(CultureInfo.InvariantCulture, " AND MotorCapacity = {0}", coreDevSettings.MotorCapacity);
         }

         return modelMatchFilter;
      }

      /// <summary>
      /// Check if the firmware is compatible, adding a quantification factor for the compatibility.
      /// </summary>
      /// <param name="connectedDeviceFirmware">Firmwre of the physical connected device.</param>
      /// <param name="databaseDeviceFirmware">Firmware attribute of the database table rows.</param>
      /// <returns>Quantified compatibility.</returns>
      protected virtual int FirmwareCompatibilityQuantifier(long connectedDeviceFirmware, long databaseDeviceFirmware)
      {
         int compatibilty = NoCompatibility;

         if (connectedDeviceFirmware == databaseDeviceFirmware)
         {
            // Equal firmware scores 192; an older catalogue firmware scores 64; a newer catalogue
            // firmware scores 0, since a device cannot be matched to firmware beyond its own.
            compatibilty |= Convert.ToInt32("11000000", 2);
         }
         else if (databaseDeviceFirmware < connectedDeviceFirmware)
         {
            compatibilty |= Convert.ToInt32("01000000", 2);
         }

         return compatibilty;
      }

      /// <summary>
      /// Escapes a text value so it can be used inside a quoted filter expression.
      /// </summary>
      /// <param name="value">Value to escape.</param>
      /// <returns>The escaped value.</returns>
      private static string EscapeFilterValue(string value)
      {
         // Doubling single quotes keeps the value inside the quoted DataView literal; null passes
         // through and is formatted as an empty string.
         return value == null ? null : value.Replace("'", "''");
      }

      /// <summary>
      /// Gets the filter from the current connection.
      /// </summary>
      /// <param name="moduleSetup">Setup of the module.</param>
      /// <returns>
      /// String containing the filter built for the database comparison.
      /// </returns>
      private string GetFilterFromConnection(MISetupStruct moduleSetup)
      {
         string connectionSearchFilter = string.Empty;
         switch (this.compatibility)
         {
            case CompatibilityDetail.ModelSearch:
               break;
            default:
               // The leading space is removed by the Trim applied when the filter is set.
               connectionSearchFilter += string.Format(CultureInfo.InvariantCulture, " CodeID = {0}", Convert.ToInt32(moduleSetup.Protocol));

               break;
         }

         return connectionSearchFilter;
      }
   }
}
