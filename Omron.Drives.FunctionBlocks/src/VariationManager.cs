/*
 * Builds the firmware variation inheritance chain for the connected device from variation records
 * that the data provider supplies. GetVariationInheritance loads the device base variation first.
 * When an option board is fitted, it pushes that board's base variation and follows its PreviousId
 * links, and then pushes the device variation and follows the device's links. GetVariation chooses
 * the provider query by variation type and builds each Variation from the returned reader. Each
 * walk stops at a PreviousId of zero or at the stack cap.
 */
namespace Omron.Drives.FunctionBlocks
{
    using System.Collections.Generic;
    using System.Data.Common;
    using Omron.Drives.Db;
    using Omron.Common.DataModel;
    using Omron.Drives.Catalog;

    internal class VariationManager
    {
        private const int OptionBoardNone = 1;
        /// <summary>
        /// Bounds both PreviousId walks; the cap is checked against the whole stack's count, which
        /// includes entries already in the caller's stack.
        /// </summary>
        private const int MaxFwInheritanceVariations = 1000;

        public enum VariationTypes
        {
            DeviceBaseVariation,
            DeviceVariation,
            OptionBoardBaseVariation,
            OptionBoardVariation
        }

        private IDataProvider provider;
        private ICADeviceConnection protocol;

        public VariationManager(IDataProvider dataprovider, ICADeviceConnection protocol)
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
        /// The stack is only pushed to, so the device chain ends up above the option board chain.
        /// Example: device base D with PreviousId 5 and board base B with PreviousId 0 give, from
        /// bottom to top, B, D, variation 5.
        /// </summary>
        public void GetVariationInheritance(ref Stack<Variation> variationvec)
        {
            Variation deviceVariation = new Variation();
            Variation tmpVariation = new Variation();
            int variationId = -1;

            GetVariation(VariationTypes.DeviceBaseVariation, 0, 0, ref deviceVariation);

            // The casts require protocol to be a DeviceConnection whose Firmware is a
            // DeviceFirmware; a BoardId equal to OptionBoardNone skips the board chain.
            if (((protocol as DeviceConnection).BoardId != OptionBoardNone))   // Option board variation required
            {
                tmpVariation = new Variation();
                // The board base lookup is keyed on the device base variation's ParameterGroupId,
                // which is why the device base is fetched before this branch.
                GetVariation(VariationTypes.OptionBoardBaseVariation, 0, deviceVariation.ParameterGroupId, ref tmpVariation);

                // keep variation group id same as device group id
                tmpVariation.GroupId = (protocol.Firmware as DeviceFirmware).DeviceGroupId;
                variationvec.Push(tmpVariation);

                variationId = tmpVariation.PreviousId;
                while (variationId != 0 && variationvec.Count < MaxFwInheritanceVariations)
                {
                    tmpVariation = new Variation();
                    GetVariation(VariationTypes.OptionBoardVariation, variationId, 0, ref tmpVariation);

                    // keep variation group id same as device group id
                    tmpVariation.GroupId = (protocol.Firmware as DeviceFirmware).DeviceGroupId;
                    variationvec.Push(tmpVariation);
                    variationId = tmpVariation.PreviousId;
                }
            }

            variationvec.Push(deviceVariation);

            variationId = deviceVariation.PreviousId;
            while (variationId != 0 && variationvec.Count < MaxFwInheritanceVariations)
            {
                tmpVariation = new Variation();
                GetVariation(VariationTypes.DeviceVariation, variationId, 0, ref tmpVariation);

                variationvec.Push(tmpVariation);
                variationId = tmpVariation.PreviousId;
            }

            return;
        }

        private void GetVariation(VariationTypes variationType, int variationId, int baseparamgroupId, ref Variation variation)
        {
            DeviceFirmware deviceFirmware;
            DbDataReader reader = null;
            switch (variationType)
            {
                case VariationTypes.DeviceBaseVariation:
                    deviceFirmware = protocol.Firmware as DeviceFirmware;
                    reader = provider.GetDeviceVariation(deviceFirmware.DeviceGroupId, deviceFirmware.Version, deviceFirmware.CaseNumber, deviceFirmware.CaseVersion);
                    break;

                case VariationTypes.OptionBoardBaseVariation:
                    reader = provider.GetOptionBoardVariation((protocol as DeviceConnection).BoardGroupId, (protocol as DeviceConnection).BoardFirmware, baseparamgroupId);
                    break;

                case VariationTypes.DeviceVariation:
                    reader = provider.GetDeviceVariation(variationId);
                    break;

                case VariationTypes.OptionBoardVariation:
                    reader = provider.GetOptionBoardVariation(variationId);
                    break;
            }

            // When the provider returns no reader, the caller's Variation is left as passed in,
            // and a PreviousId of zero then ends the walk.
            if (reader != null)
            {
                // The flag is true only for the two device types, because they come before
                // OptionBoardBaseVariation in the enum's declaration order.
                variation = new Variation(reader, variationType < VariationTypes.OptionBoardBaseVariation);
                reader.Close();
            }

        }
    }
}
