namespace Omron.Drives.Core
{
  using System.Collections.Generic;
  using Omron.Common.DataModel;
  using Omron.Common.Resources;
  using Omron.Drives.Catalog;
  using Omron.Drives.Db;
  using System.Data.Common;


  /// <summary>
  /// This Class is responsable of getting Id variations recursively.
  /// </summary>
  internal class VariationManager
  {
    /// <summary>
    /// Limit to avoid a potential infinite loop loading variations at the user level.
    /// </summary>
    private const int MaxFwInheritanceVariations = 1000;

    /// <summary>
    /// Database object
    /// </summary>
    private DbCore provider;

    /// <summary>
    /// Protocol object
    /// </summary>
    private ICADeviceConnection protocol;

    /// <summary>
    /// Initializes a new instance of the VariationManager class.
    /// </summary>
    /// <param name="dataprovider"> data provider object </param>
    /// <param name="protocol"> protocol object </param>
    public VariationManager(DbCore dataprovider, ICADeviceConnection protocol)
    {
      if (dataprovider == null)
      {
        throw new System.ArgumentNullException("dataprovider", "dataprovider cannot be null.");
      }

      if (protocol == null)
      {
        throw new System.ArgumentNullException("protocol", "protocol cannot be null.");
      }

      this.provider = dataprovider;
      this.protocol = protocol;
    }

    /// <summary>
    /// VariationTypes enum
    /// </summary>
    public enum VariationTypes
    {
      /// <summary>
      /// Device Base variation
      /// </summary>
      DeviceBaseVariation = 0,

      /// <summary>
      /// Device variation
      /// </summary>
      DeviceVariation = 1,

      /// <summary>
      /// Board base variation
      /// </summary>
      OptionBoardBaseVariation = 2,

      /// <summary>
      /// Board variation
      /// </summary>
      OptionBoardVariation = 3
    }

    /// <summary>
    /// Gets the variations at the time protocol was created from database
    /// </summary>
    /// <param name="variationvec"> Array of variations</param>
    public void GetVariationInheritance(ref Stack<Variation> variationvec)
    {
      // The stack is filled so that the device variations end up on top of the base variation,
      // which in turn sits above any option board variations.
      Variation basevar = new Variation();
      Variation prevar = new Variation();
      int previous = -1;

      // Get base variation
      this.GetVariation(VariationTypes.DeviceBaseVariation, 0, 0, ref basevar);

      // Option board variations are loaded only when the connection names a board, and they are
      // tagged with the device group id.
      if (!string.IsNullOrEmpty(((DeviceConnection)this.protocol).BoardName))
      {
        // SI ES OPCIONAL OBTENER LAS VARIACIONES BASE
        prevar = new Variation();
        this.GetVariation(VariationTypes.OptionBoardBaseVariation, 0, basevar.ParameterGroupId, ref prevar);
        
        prevar.GroupId = ((DeviceFirmware)this.protocol.Firmware).DeviceGroupId;
        variationvec.Push(prevar);

        // GET PREVIOUS VARIATIONS
        previous = prevar.PreviousId;

        // The PreviousId chain ends at 0; the stack count limit stops a cyclic chain at 1000
        // entries, and that limit also covers the board entries.
        while (previous != 0 && variationvec.Count < MaxFwInheritanceVariations)
        {
          prevar = new Variation();
          this.GetVariation(VariationTypes.OptionBoardVariation, previous, 0, ref prevar);
          prevar.GroupId = ((DeviceFirmware)this.protocol.Firmware).DeviceGroupId;
          variationvec.Push(prevar);
          previous = prevar.PreviousId;
        }
      }

      variationvec.Push(basevar);

      // GET PREVIOUS VARIATIONS
      previous = basevar.PreviousId;
      while (previous != 0 && variationvec.Count < MaxFwInheritanceVariations)
      {
        prevar = new Variation();
        this.GetVariation(VariationTypes.DeviceVariation, previous, 0, ref prevar);
        variationvec.Push(prevar);
        previous = prevar.PreviousId;
      }
    }

    /// <summary>
    /// Gets Variation of the selected device from the catalog
    /// </summary>
    /// <param name="variationType">variation type</param>
    /// <param name="variationId">The variation id.</param>
    /// <param name="baseparamgroupId">parameter group id</param>
    /// <param name="variation">Variation object as reference</param>
    private void GetVariation(VariationTypes variationType, int variationId, int baseparamgroupId, ref Variation variation)
    {
      bool success = false;
      switch (variationType)
      {
        case VariationTypes.DeviceBaseVariation:

          success = this.provider.GetDeviceBaseVariation(((DeviceFirmware)this.protocol.Firmware).DeviceGroupId, ((DeviceFirmware)this.protocol.Firmware).Version, ((DeviceFirmware)this.protocol.Firmware).CaseNumber, ((DeviceFirmware)this.protocol.Firmware).CaseVersion, ref variation);
          break;
        case VariationTypes.OptionBoardBaseVariation:
          success = this.provider.GetOptionBoardBaseVariation(((DeviceConnection)this.protocol).BoardGroupId, ((DeviceConnection)this.protocol).BoardFirmware, baseparamgroupId, ref variation);
          break;
        case VariationTypes.DeviceVariation:
          success = this.provider.GetDeviceVariation(variationId, ref variation);
          break;
        case VariationTypes.OptionBoardVariation:
          success = this.provider.GetOptionBoardVariation(variationId, ref variation);
          break;
      }

      // Any lookup that fails throws, leaving the partially filled stack behind for the caller.
      if (!success)
      {
        throw new CAException("Error getting variation from database");
      }
    }
  }
}
