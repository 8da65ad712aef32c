namespace Omron.Drives.Core
{
  using System;
  using System.Collections.Generic;
  using System.Globalization;
  using System.Linq;

  using Omron.Common.DataModel;
  using Omron.Drives.BaseClasses;

  /// <summary>
  /// G5EtcStatusWordMonitorStrategy an on - off monitor strategy for the 00B1 dec parameter.
  /// </summary>
  internal class G5EtcStatusWordMonitorStrategy : G5EtcDefaultOnOffMonitorStatusStrategy
  {
    /// <summary>
    /// Bit composed parameter object that contains all the BIT_COMPOSED parameters addresses.
    /// </summary>
    private Parameter composedBitsParameter;

    /// <summary>
    /// Initializes a new instance of the G5EtcStatusWordMonitorStrategy class.
    /// </summary>
    /// <param name="device"> Associated device.</param>
    /// <param name="context"> Monitor context.</param>
    /// <param name="statusCategoryName"> Status category name. </param>
    public G5EtcStatusWordMonitorStrategy(ICoreDevice device, ICAMonitorContext context, string statusCategoryName)
      : base(device, context, statusCategoryName)
    {
    }

    /// <summary>
    /// Implementation of the monitor strategy.
    /// </summary>
    public override void ReadStatus()
    {
      // The base status is read first so that StatusDataParameter.DriveValue is current before the
      // bits are decoded.
      base.ReadStatus();

      if (this.Device.IsOnline)
      {
        ////Update status bit composed flags
        List<Parameter> paramlist = ParameterHelper.FindParametersByRole<ICAParameter>("BIT_COMPOSED", this.Device.Parameters.Values);

        int statusDataValue = Convert.ToInt32(this.StatusDataParameter.DriveValue);
        // Each BIT_COMPOSED parameter is found by the role BIT_COMPOSED1, BIT_COMPOSED2 and so on,
        // using a one-based position in the list.
        for (int index = 0; index < paramlist.Count; index++)
        {
          string bCNumber = "BIT_COMPOSED" + (index + 1).ToString(CultureInfo.InvariantCulture);
          Parameter currentBParameter = ParameterHelper.FindParameterByRole<Parameter>(bCNumber, paramlist);

          if (currentBParameter != null)
          {
            int bParamValue = this.GetBitComposedParameterValue(statusDataValue, index + 1);
            // Monitor properties are matched to the parameter through its short description text,
            // so renaming that description breaks the update.
            var propCol = this.Context.Properties.Where(pr => pr.Description == currentBParameter.ShortDescription);
            foreach (ICAMonitorProperty property in propCol)
            {
              // The mask address is parsed as hex; a property reads 1 when any of the mask bits is
              // set in the decoded value.
              long mask = long.Parse(currentBParameter.Address.MaskAddress, System.Globalization.NumberStyles.AllowHexSpecifier);
              ((MonitorProperty)property).Value = ((bParamValue & mask) > 0) ? 1 : 0;
            }
          }
        }
      }
    }

    /// <summary>
    /// Initialize the strategy implementation.
    /// </summary>
    /// <exception cref="System.InvalidOperationException">Thrown when no parameter with the BIT_COMPOSED role is found.</exception>
    protected override void Initialize()
    {
      base.Initialize();

      // Initialize fails when the device has no parameter with the BIT_COMPOSED role, so this
      // strategy needs at least one.
      this.composedBitsParameter = ParameterHelper.FindParameterByRole<ICAParameter>("BIT_COMPOSED", this.Device.Parameters.Values);
      if (composedBitsParameter == null)
      {
        throw new System.InvalidOperationException(string.Format("Cannot find parameter with role '{0}'", "BIT_COMPOSED"));
      }
    }

    /// <summary>
    /// Method that calculates each Bit composed parameter values based on the statusDataValue.
    /// </summary>
    /// <param name="statusDataValue">Status data value.</param>
    /// <param name="bitComposedNumber">Bit composed parameter number index.</param>
    /// <returns>Bit composed parameter value.</returns>
    private int GetBitComposedParameterValue(int statusDataValue, int bitComposedNumber)
    {
      // The decoded value is 1 when the status bits match the pattern for that number, and 0
      // otherwise or for a number outside 1 to 7.
      int value = 0;

      // delayBits holds the low 4 bits and stateBits bits 4 and 5; cases 4 and 5 replace
      // stateBits with bits 4 to 6.
      int delayBits = (statusDataValue & (0x0f << 0));
      int stateBits = (statusDataValue & (0x03 << 4)) >> 4;

      int number = bitComposedNumber;
      switch (number)
      {
        case 1:                              //// Neutral
          if ((delayBits == 0) && (stateBits == 0))
          {
            value = 1;
          }

          break;
        case 2:                              //// Positive
          if ((delayBits == 0) && (stateBits == 3))
          {
            value = 1;
          }

          break;
        case 3:                              //// Negative
          if ((delayBits == 1) && (stateBits == 1))
          {
            value = 1;
          }

          break;
        case 4:                              //// Regeneration 
          stateBits = (statusDataValue & (7 << 4)) >> 4;
          if ((delayBits == 3) && (stateBits == 3))
          {
            value = 1;
          }

          break;
        case 5:                             //// Power supply
          stateBits = (statusDataValue & (7 << 4)) >> 4;
          if ((delayBits == 7) && (stateBits == 3))
          {
            value = 1;
          }

          break;
        case 6:                             //// Horming done
          if ((delayBits == 15) && (stateBits == 1))
          {
            value = 1;
          }

          break;
        case 7:                             //// Break relased
          if ((delayBits == 8) && (stateBits == 1))
          {
            value = 1;
          }

          break;
        default:
          break;
      }

      return value;
    }
  }
}
