namespace Omron.Drives.Core
{
    using Omron.Common.DataModel;

    /// <summary>
    /// An address created by the address managers.
    /// </summary>
    public interface IAddress : ICAAddress
    {
    }
}
