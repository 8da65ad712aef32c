/*
 * Chooses the resource caption for a grid's value column from the device type.
 */
using Omron.Common.DataModel;
using Omron.Common.Resources;

namespace Omron.Drives.BaseClasses
{
    public class GridHelper
    {
        #region Functions

        public static string GetDriveValueCaption(EnDeviceType deviceType)
        {
            // The drive caption is the default, so any device type without a case below keeps it.
            string caption = Resources.Controls_Grid_ColumnDriveValueCaption;
            switch (deviceType)
            {
                case EnDeviceType.EnSmartSensor:
                    caption = Resources.Controls_Grid_ColumnIOValueCaption;
                    break;
                case EnDeviceType.EnInverter:
                    caption = Resources.Controls_Grid_ColumnInverterValueCaption;
                    break;
                case EnDeviceType.EnServo:
                    caption = Resources.Controls_Grid_ColumnServoValueCaption;
                    break;
                case EnDeviceType.EnSensor:
                    caption = Resources.Controls_Grid_ColumnSensorValueCaption;
                    break;
            }
            return caption;
        }

        #endregion
    }
}
