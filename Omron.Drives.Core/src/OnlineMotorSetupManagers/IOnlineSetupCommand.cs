namespace Omron.Drives.Core.OnlineMotorSetupManagers
{
    /// <summary>
    /// A command of the online motor setup.
    /// </summary>
    public interface IOnlineSetupCommand
    {
        /// <summary>
        /// Executes the command.
        /// </summary>
        void Execute();

        /// <summary>
        /// Undoes the command.
        /// </summary>
        void Undo();
    }
}
