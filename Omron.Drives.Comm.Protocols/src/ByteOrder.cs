/*
 * Names the two byte positions, Low and High, plus alias names that share their values.
 */
using Omron.Drives.Comm.Protocols;

 namespace Omron.Drives.Comm.Protocols
 {
     #region Enumerations

    public enum ByteOrder
    {
        Low = 0,
        High = 1,
        LowerOrFirst = Low,
        HigherOrSecond = High,
        BigEndian = Low
    }
    #endregion
}
