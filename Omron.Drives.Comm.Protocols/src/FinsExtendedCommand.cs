/*
 * Builds a FINS command that writes the slave station address as a 16-bit value, high byte first.
 * Everything else comes from FinsCommand, and the public constructor always passes false for the
 * controller-command flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Omron.Drives.Comm.Protocols;


namespace Omron.Drives.Comm.Protocols
{
    #region FinsExtendedCommand
    
    /// <summary>
    /// This command supports 16 bit slave address.
    /// </summary>
    public class FinsExtendedCommand : FinsCommand
    {
        #region Constructor
        public FinsExtendedCommand(FinsCommandCode commandCode, int masterAddress, int plcMasterAddress, int slaveStationAddress) 
            : this(commandCode, masterAddress, plcMasterAddress, slaveStationAddress, false)
        {
        }
        
        private FinsExtendedCommand(FinsCommandCode commandCode, int masterAddress, int plcMasterAddress, int slaveStationAddress, bool controllerCommand)
            : base(commandCode, masterAddress, plcMasterAddress, slaveStationAddress, controllerCommand)
        {
        }
        
        public const int ResponseHeaderLength = 17;

        #endregion

        #region Method
        /// <summary>
        /// Copies the bytes built so far, appends Slave as two bytes reversed from BitConverter's
        /// order, and wraps the list again. On a little-endian host 258 becomes 0x01, 0x02.
        /// Convert.ToInt16 throws OverflowException for values outside -32768 to 32767.
        /// </summary>
        protected override void SetSlaveAddressBytes()
        {
            var command = this.CommandDataToSet.ToList();
            command.AddRange(BitConverter.GetBytes(Convert.ToInt16(this.Slave)).Reverse());
            this.CommandDataToSet = new System.Collections.ObjectModel.ReadOnlyCollection<byte>(command);
        }
        
        #endregion
    }

    #endregion
}
