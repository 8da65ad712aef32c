using System.Collections.ObjectModel;
namespace Omron.Drives.Comm.Protocols
{
    #region IBaseCommand Interface

    /// <summary>
    /// Nex is derived from Fins, making it 0x100, so a change to Fins also changes Nex.
    /// </summary>
    public enum ProtocolType
    {
        None = 0x0,
        Fins = 0xFF,
        Nex = (Fins + 1),
        MLII = 0x08,
        Ethercat = 0x14,
        Telnet = 0x17,
        GCommandUsb = 0x1E,
        SPI = 0x23,
    }

    public interface IBaseCommand
    {
        /// <summary>
        /// Gets the command's protocol type. 
        /// </summary>
        ProtocolType ProtocolType { get; }

        /// <summary>
        /// Gets the command's data. This is the ReadOnly data that
        /// is going to be written into the network stream.
        /// </summary>
        ReadOnlyCollection<byte> CommandData { get; }

        int CommandCode { get; }        
    }

    #endregion

}
