namespace Omron.Drives.Discovery
{
   using System;
   using System.Data;

   using System.Globalization;
   using System.Linq;
   using Omron.Common.DataModel;

   /// <summary>
   /// Helper class that consists on a collection of static methods (for code reuse purposes).
   /// </summary>
   public class ConversionHelper
   {
      /// <summary>
      /// Gets the voltage from a given family and display type. It returns the device voltage for the selected device.
      /// </summary>
      /// <param name="familyCode">Family Code used for the device.</param>
      /// <param name="displayType">Type used for the display.</param>
      /// <param name="code">Device code.</param>
      /// <returns>Voltage that the given family and display type takes.</returns>
      /// <exception cref="T:System.InvalidOperationException">Catalogue dataset are not loaded when the catalog was opened.</exception>
      public static string GetVoltageFromCode(string familyCode, int displayType, string code)
      {
         string voltage = string.Empty;
         if (DriveConstants.DevicesInfoDataSet == null)
         {
            throw new InvalidOperationException("Devices dataset were not loaded when the catalog was opened.");
         }

         DataTable temporalTable = DriveConstants.DevicesInfoDataSet.Tables["VoltageTable"];
         // Values are quoted and escaped for the DataTable filter. When several rows match, the
         // first one returned is used.
         string selectFilter = string.Format(CultureInfo.InvariantCulture, "FamilyCode = '{0}' AND DisplayType = '{1}' AND Code = '{2}'", EscapeFilterValue(familyCode), displayType, EscapeFilterValue(code));
         DataRow[] altDesc = temporalTable.Select(selectFilter);

         if (altDesc != null && altDesc.Count() > 0)
         {
            voltage = altDesc.ElementAt(0)["Voltage"].ToString();
         }

         // An empty string means no voltage row matched; the dataset being unloaded throws instead
         // of returning empty.
         return voltage;
      }

      /// <summary>
      /// Gets the motor capacity for device for the given family and display type.
      /// </summary>
      /// <param name="familyCode">Family Code used for the device.</param>
      /// <param name="displayType">Type used for the display.</param>
      /// <param name="code">Device code.</param>
      /// <returns>Motor capacity for the given family code.</returns>
      /// <exception cref="T:System.InvalidOperationException">Catalogue dataset are not loaded when the catalog was opened.</exception>
      public static int GetMotorCapacityFromCode(string familyCode, int displayType, string code)
      {
         int capacity = 0;
         if (DriveConstants.DevicesInfoDataSet == null)
         {
            throw new InvalidOperationException("Devices dataset were not loaded when the catalog was opened.");
         }

         DataTable temporalTable = DriveConstants.DevicesInfoDataSet.Tables["CapacityTable"];
         string selectFilter = string.Format(CultureInfo.InvariantCulture, "FamilyCode = '{0}' AND DisplayType = '{1}' AND Code = '{2}'", EscapeFilterValue(familyCode), displayType, EscapeFilterValue(code));
         DataRow[] altDesc = temporalTable.Select(selectFilter);

         if (altDesc != null && altDesc.Count() > 0)
         {
            // The value is converted from the row's MotorCapacity column; a DBNull value there
            // makes the conversion throw.
            capacity = Convert.ToInt32(altDesc.ElementAt(0)["MotorCapacity"]);
         }

         // Zero means no matching row, which ExactModelMatchingFilter treats as unknown capacity.
         return capacity;
      }

      /// <summary>
      /// Escapes a text value so it can be used inside a quoted filter expression.
      /// </summary>
      /// <param name="value">Value to escape.</param>
      /// <returns>The escaped value.</returns>
      private static string EscapeFilterValue(string value)
      {
         return value == null ? null : value.Replace("'", "''");
      }
   }
}
